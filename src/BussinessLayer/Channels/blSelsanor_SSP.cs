/*
 * Builds the order, inspection and return-kit views for a customer channel by calling transaction
 * and enterprise-configuration services, deserializing their JSON replies, and joining the rows
 * with device model lists from blCellDe_Common so each row gets a readable model name. Order and
 * inspection history are inner joins on SKUID, so rows without a matching device model are left
 * out. Failed-test reporting merges the service's test mapping with the failed child and parent
 * IDs it is given and the configured skip list. The static settings are read once, when the type
 * is first used, and each method creates its own service clients.
 */
using SelsaNor_ModelLayer;
using IntegrationService.MsServices;
using ModelLayer_Transaction;
using ModelsLayer;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;

namespace BussinessLayer.Channels
{
    public class blSelsanor_SSP
    {
        /// <summary>
        /// These values are read when the type is first used, and .ToString() is called on each
        /// one, so a missing key makes the static initializer throw and the class cannot be used;
        /// ftpPort must also be a valid integer.
        /// </summary>
        private static string ftpFolder = System.Configuration.ConfigurationManager.AppSettings["ftpFolderNameFaultImages"].ToString();
        private static string ftp = System.Configuration.ConfigurationManager.AppSettings["ftp"].ToString();
        private static int ftpPort = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["ftpPort"].ToString());
        private static string ftpUserName = System.Configuration.ConfigurationManager.AppSettings["ftpUserName"].ToString();
        private static string ftpPassword = System.Configuration.ConfigurationManager.AppSettings["ftpPassword"].ToString();
        private static string ftpBufferSize = System.Configuration.ConfigurationManager.AppSettings["ftpBufferSize"].ToString();
        /// <summary>
        /// This is a comma-separated list of test IDs. GetFailedTestNames drops any failed child
        /// test whose ID matches an entry exactly as a string, so an entry with a stray space does
        /// not match.
        /// </summary>
        private static string skippedTests = System.Configuration.ConfigurationManager.AppSettings["skippedTests"].ToString();
        FileLogger.FileLogger loger = FileLogger.FileLogger.SingleInstance;

        public List<OrderHistoryModel> GetOrderHistoryDetails(OrderHistoryModel obj)
        {
            msTransaction_MS objms_transaction = new msTransaction_MS();
            var orderHistoryDetails = objms_transaction.GetOrderHistoryDetails(obj);
            blCellDe_Common objcomm = new blCellDe_Common();
            PaymentIntegrationModel objPayment = new PaymentIntegrationModel();
            objPayment.EnterprisePartnerID = obj.EnterprisePartnerID;
            var MultipleLogistic = objcomm.GetMultipleChoicesLogisitc(objPayment);
            // The device list and the order details are joined with an inner join on SKUID, and
            // the logistic choices with a group join plus DefaultIfEmpty, which keeps an order
            // that has no logistic choice and gives it key "" and ID 0.
            var orderHistory = (from f in objcomm.GetDeviceModel(null)
                       join s in orderHistoryDetails on f.SKUID equals s.SKUID
                       join g in MultipleLogistic on s.LogisticChoiceID equals g.LogisticChoiceID into gr
                       from x in gr.DefaultIfEmpty()
                       select new OrderHistoryModel
                       {
                           SKUID = f.SKUID,

                           ModelName = s.IsZeroValue ? s.DeviceVendor + " " + s.DeviceModel : objcomm.ReturnDeviceInfo(f),
                           OrderDetailID = s.OrderDetailID,
                           OrderDate = s.OrderDate,
                           QuotedPrice = s.QuotedPrice,
                           OrderStatus = s.OrderStatus,
                           InspectedPrice = s.InspectedPrice,
                           IMEI = s.IMEI,
                           InspectedDate = s.InspectedDate,
                           Application = s.Application,
                           flag = s.flag,
                           SerialNumber = s.SerialNumber,
                           LogisticChoiceKey = x == null ? "" : x.LogisticChoiceKey,
                           LogisticChoiceID = x == null ? 0 : x.LogisticChoiceID,
                           IsZeroValue = s.IsZeroValue,
                           QuoteExpireDate = s.QuoteExpireDate,
                           DeviceCategoryID = s.DeviceCategoryID,
                           DeviceCategoryType = s.DeviceCategoryType,


                       }).ToList();
            // Rows are returned with the highest OrderDetailID first.
            return orderHistory.OrderByDescending(x => x.OrderDetailID).ToList();
        }

        public List<OrderDetailStatus> GetOrderDetailStatus(OrderDetailStatus obj)
        {
            msTransaction_MS objms_transaction = new msTransaction_MS();
            // The service returns a JSON string, which is deserialized here without any further
            // filtering.
            List<OrderDetailStatus> OrderDetailStatus = JsonConvert.DeserializeObject<List<OrderDetailStatus>>(objms_transaction.GetOrderDetailStatus(obj));

            return OrderDetailStatus;
        }

        public dynamic GetOrderDetailByID(OrderHistoryModel obj)
        {
            // Both IDs are decoded in place before the lookup, so after the call the caller's
            // object holds the decoded values.
            obj.EncryptOrderDetailID = Common.Base64Decode(obj.EncryptOrderDetailID);

            obj.EncryptEnterprisePartnerID = Common.Base64Decode(obj.EncryptEnterprisePartnerID);
            msTransaction_MS objms_transaction = new msTransaction_MS();
            List<OrderHistoryModel> orderHistoryDetails = objms_transaction.GetOrderDetailByID(obj);

            blCellDe_Common objcomm = new blCellDe_Common();

            dynamic data = objcomm.getPhoneModelList();
            // The phone model list comes back as JSON and is joined on SKUID. The name is built
            // from its fields, and storage is added only when it is above zero: vendor "V", model
            // "M", capacity 64 and unit "GB" give "V M 64 GB".
            return (from f in (List<PhoneModel>)JsonConvert.DeserializeObject<List<PhoneModel>>(data)
                    join s in orderHistoryDetails on f.SKUID equals s.SKUID
                    select new OrderHistoryModel
                    {
                        SKUID = f.SKUID,
                        ModelName = f.DeviceVendor + " " + f.DeviceModel + (f.StorageCapacity > 0 ? " " + f.StorageCapacity + " " + f.MeasurementUnitType : ""),
                        OrderDetailID = s.OrderDetailID,
                        OrderDate = s.OrderDate,
                        QuotedPrice = s.QuotedPrice,
                        OrderStatus = s.OrderStatus,
                        InspectedPrice = s.InspectedPrice,
                        IMEI = s.IMEI,
                        InspectedDate = s.InspectedDate,
                        CustomerID = s.CustomerID,
                        SerialNumber = s.SerialNumber,
                        DeviceCategoryID = s.DeviceCategoryID,
                    }).ToList();
        }

        public dynamic GetInspectionHistory(dynamic obj)
        {
            msTransaction_MS objms_transaction = new msTransaction_MS();
            dynamic inspectionHistoryDetails = objms_transaction.GetInspectionHistoryDetails(obj);
            List<InspectionHistoryModel> data = JsonConvert.DeserializeObject<List<InspectionHistoryModel>>(inspectionHistoryDetails);
            // The failed test names of the first record are copied onto every returned row. They
            // are null when the service returns no records.
            var failedTestNames = data.Count > 0 ? data[0].FailedTestNames : null;
            blCellDe_Common obj_common = new blCellDe_Common();
            List<PhoneModel> DeviceModelData = obj_common.GetDeviceModel(null);
            // The result is a list of anonymous objects returned as dynamic, so callers can read
            // its members only by name.
            var inspectionHistory = (from e in data
                      join g in DeviceModelData on e.SKUID equals g.SKUID


                      select new
                      {
                          e.OrderID,
                          e.OrderDetailID,
                          e.OrderDetailStatus,
                          e.QuoteDate,
                          e.QuotedValue,
                          e.OrderDetailBoxID,
                          e.InspectedDate,
                          e.InspectedValue,
                          e.InspectedTest,
                          ModelName = obj_common.ReturnDeviceInfo(g),
                          FailedTestNames = failedTestNames,

                          e.ExtraPriseValue,
                          e.QuotedDeviceValue,
                          e.InspectedDeviceValue,
                      }).ToList();
            return inspectionHistory;
        }

        // Combine failed parent test names with failed child test names

        public string GetFailedTestNames(string failedChildIDs, string failedChildNames, string failedParentIDs, dynamic obj)
        {
            // Split the failed test FailedTestNames and failedChildIDs by commas
            string[] failedTests = failedChildNames.Split(',');
            // Names and IDs are paired by index, so both strings must list the tests in the same
            // order, and the names must have at least as many entries as the IDs. Empty IDs are
            // skipped, and each remaining ID must parse as a 16-bit integer.
            string[] failedTestIds = failedChildIDs.Split(',');

            // Create a list to hold corresponding test names
            List<WarehouseGrading> failedTest = new List<WarehouseGrading>();

            // Loop through the failed test IDs and add corresponding test names to the list
            for (int i = 0; i < failedTestIds.Length; i++)
                if (failedTestIds[i] != "" && !(skippedTests.Split(',').Contains(failedTestIds[i])))
                    failedTest.Add(new WarehouseGrading() { Test = failedTests[i], TestID = Convert.ToInt16(failedTestIds[i]) });

            // Load the test mapping
            msTransaction_MS objms_transaction = new msTransaction_MS();
            // Mapping rows are grouped by TestID, and only TestIDs that appear once are kept as
            // parent tests. A failed child whose ID equals such a row's McheckTestID is then
            // removed from the child list, so it is reported only under its parent name.
            List<Warehouse_XSelsanorTestsModel> data = JsonConvert.DeserializeObject<List<Warehouse_XSelsanorTestsModel>>(objms_transaction.GetWarehouse_XSelsanorMapTests(obj));

            // Keep tests that occur only once in the mapping
            var parentTestFailed = data
            .GroupBy(x => x.TestID)
            .Where(g => g.Count() == 1)  // Keep only groups with a single occurrence
            .SelectMany(s => s)
            .Select(p => new { p.TestID, p.Test, p.McheckTestID })
            .ToList();

            // Checking test which is either existing in child test or parent tests
            failedTest = failedTest
            .Where(x => !parentTestFailed
            .Select(y => y.McheckTestID)
            .ToList()
            .Contains(x.TestID))
            .ToList();

            // Filtering failed parent tests
            var failedResultParentTests = "";
            // A parent name is used only when its TestID is among failedParentIDs. For example,
            // failedParentIDs "3,7" with single mapping rows for TestIDs 3 and 9 gives only the
            // name of test 3.
            if (parentTestFailed.Any(x => failedParentIDs.Split(',').Contains(x.TestID.ToString())))
            {
                failedResultParentTests = string.Join(", ", parentTestFailed.Where(y => failedParentIDs.Split(',').Contains(y.TestID.ToString())).Select(x => x.Test));
            }

            var failedResultChildTests = string.Join(", ", failedTest.Select(x => x.Test).ToList());
            // Parent and child parts are always joined with ", ". For example, parent "P" and
            // children "A, B" give "P, A, B".
            failedChildNames = failedResultParentTests + ", " + failedResultChildTests;

            // Trim(',') removes commas only at the ends, not spaces. With no parents and children
            // "A, B", the string ", A, B" becomes " A, B", and with neither part it becomes " ".
            return failedChildNames.Trim(',');
        }

        public dynamic GetOrderDetailStatusHistory(OrderDetailStatusHistoryRequestModel obj)
        {
            msTransaction_MS objms_transaction = new msTransaction_MS();
            var orderDetailStatusHistory = objms_transaction.GetOrderDetailStatusHistory(obj);

            // The service result is passed back as it is.
            return orderDetailStatusHistory;
        }


        /// <summary>
        /// File names are looked up by OrderDetailID. Test names come from the inspection test list
        /// requested for the enterprise, partner, category and language, with 0 and "" for the
        /// remaining arguments.
        /// </summary>
        public List<AttachmentsFiles> GetWarehouseUploadedImages(FaultedImageRequestModel obj)
        {
            msEnterprisesConfiguration msEnterpriseFiles = new msEnterprisesConfiguration();
            List<AttachmentsFiles> attachmentsFiles = new List<AttachmentsFiles>();
            List<FileNameModel> filesnames = msEnterpriseFiles.WarehouseGetFileName(obj.OrderDetailID.ToString());

            msEnterprisesConfiguration msenterprise = new msEnterprisesConfiguration();
            List<WarehouseGrading> warehouseGrading = new List<WarehouseGrading>();
            var InspectionTestDetails = msenterprise.InspectionTestDetails(obj.EnterpriseID, obj.EnterprisePartnerID, 0, obj.DeviceCategoryID, obj.DeviceCategoryType, "", obj.LanguageID);
            warehouseGrading = JsonConvert.DeserializeObject<List<WarehouseGrading>>(InspectionTestDetails);

            // When the file lookup returns null, an empty list is returned.
            if (filesnames != null)
            {
                foreach (var item in filesnames)
                {
                    AttachmentsFiles file = new AttachmentsFiles();
                    file.FileName = item.ImageName;
                    // An image whose TestID matches no inspection test gets a null TestName and is
                    // still returned.
                    file.TestName = warehouseGrading.FirstOrDefault(r => r.TestID == item.TestID)?.Test;
                    attachmentsFiles.Add(file);
                }
            }


            return attachmentsFiles;
        }

        public SuccessStatus UpdateReturnKitRequestInformation(ReturnKitInformation obj, int EnterprisePartnerID, int CacheManagerID)
        {
            msTransaction_MS objms_transaction = new msTransaction_MS();
            blCellDe_Common objcomm = new blCellDe_Common(EnterprisePartnerID, CacheManagerID);
            EnterpriseChannelMappingDetails enterpriseMapping = new EnterpriseChannelMappingDetails();
            enterpriseMapping.EnterprisePartnerID = EnterprisePartnerID;
            enterpriseMapping = objcomm.GetEnterpriseChannelMappingDetails(enterpriseMapping);
            // The three return-kit settings are overwritten only when the channel mapping has them
            // set, so otherwise the values on the incoming request are kept.
            if (enterpriseMapping.ReturnKitRequestDays != null)
            {
                obj.ReturnKitRequestDays = Convert.ToInt32(enterpriseMapping.ReturnKitRequestDays);
            }
            if (enterpriseMapping.ReturnKitAllowedRequestTime != null)
            {
                obj.ReturnKitAllowedRequestTime = Convert.ToInt32(enterpriseMapping.ReturnKitAllowedRequestTime);
            }
            if (enterpriseMapping.ReturnKitRequestExpiredDays != null)
            {
                obj.ReturnKitRequestExpiredDays = Convert.ToInt32(enterpriseMapping.ReturnKitRequestExpiredDays);
            }
            // QuoteExpireDays is always copied from the mapping, whether or not it is set.
            obj.QuoteExpireDays = enterpriseMapping.QuoteExpireDays;
            var content = objms_transaction.UpdateReturnKitRequestInformation(obj);
            // Only the first status in the returned list is used. An empty list makes the indexer
            // throw.
            return JsonConvert.DeserializeObject<List<SuccessStatus>>(content)[0];
        }
    }
}
