/*
 * Takes a device's diagnostics result for a warehouse inspection and builds an
 * InspectionResponseModel from it. When the request is not from the default app, it can first
 * reset the device in the warehouse. It then flattens the device-information table into an
 * McheckInformation record and saves it. For non-default apps it groups the mapped tests by TestID
 * and sorts them into pass and fail ID lists from the scan results. It then reads the order-detail
 * status, saves the inspection with a grading list, fetches a print label and updates the
 * inspection status. Default apps only get the inspection-status update. The incoming request
 * object is changed along the way, so later steps read values set by earlier ones.
 */
using BussinessLayer.IChannel;
using FileLogger;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net.Http.Headers;
using System.Web;

using SelsaNor_ModelLayer;
using System.Dynamic;
using Newtonsoft.Json;
using static SelsaNor_ModelLayer.Enums;
using DocumentFormat.OpenXml.Wordprocessing;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Warehouse_x : ICellDeWarehouse_x
    {
        /// <summary>
        /// Runs every step in sequence, and responseMessage is changed in place. The returned
        /// response always carries OrderDetailID, but IsSuccess is set only on the non-default-app
        /// path. On the default-app path, and on the early return when no mapped tests come back,
        /// IsSuccess keeps its default.
        /// </summary>
        public object InsertDiagnosticsTests(InspectionRequestModel responseMessage, HttpRequestHeaders headers)
        {
            // Prefix for every log line in this method, so entries can be traced back to this
            // gateway call.
            const string methodName = "API:CelleDe_Gateway, Method : InsertDiagnosticsTests ,";
            InspectionResponseModel response = new InspectionResponseModel();
            // Copied first so that even the early return further down reports which order detail
            // it concerns.
            response.OrderDetailID = responseMessage.OrderDetailID;

            // The warehouse reset runs only when both conditions hold: the request is not from the
            // default app and IsWMSReset is set. A failed reset is only logged and does not stop
            // the rest of the inspection.
            if (!responseMessage.IsDefaultApp)
            {
                if (responseMessage.IsWMSReset)
                {
                    DeviceResetRequestModel _deviceReset = new DeviceResetRequestModel();
                    _deviceReset.IMEI = responseMessage.IMEI;
                    _deviceReset.LocationID = responseMessage.LocationID;
                    _deviceReset.OrderDetailID = responseMessage.OrderDetailID;

                    var objWarehouse = new blSelsaNor_Warehouse();
                    logger.LogMessage(methodName + " Call to Reset Device in warehouse", MessageType.Debug);
                    var resetResponse = objWarehouse.WarehouseResetDevice(_deviceReset);

                    // The reset call returns JSON for a list of results. The check below reads the
                    // first element only, so a successful reply must hold at least one item, and
                    // an ErrorLine of 0 counts as success.
                    List<DeviceResetResponseModel> deviceResponseModel = resetResponse != null ? JsonConvert.DeserializeObject<List<DeviceResetResponseModel>>(resetResponse) : null;
                    if (deviceResponseModel != null && deviceResponseModel[0].ErrorLine == 0)
                    {
                        logger.LogMessage(methodName + " Successfully Reset Device in warehouse", MessageType.Information);
                        // The braces after this statement form an ordinary block, not an object
                        // initializer. The three assignments run in order on the object just
                        // built.
                        WarehouseProcessRequestLogModel processLog = new WarehouseProcessRequestLogModel();
                        {
                            processLog.Apllication = "Warehouse-x";
                            processLog.OrderDetailID = responseMessage.OrderDetailID;
                            processLog.Process = WarehouseStatus.Reset.ToString();
                        };
                        logger.LogMessage(methodName + "Call To Warehouse Device Reset Logs", MessageType.Debug);
                        // Records that the Reset process ran for this order detail. The
                        // deserialized reply is not used further in this method.
                        var responseWHProcessLog = WarehouseProcessLogs(processLog);
                        var diagResponseMessage = responseWHProcessLog != null ? JsonConvert.DeserializeObject<WarehouseProcessResponseModel>(responseWHProcessLog) : null;
                        if (processLog != null)
                        {
                            logger.LogMessage(methodName + "Success Warehouse Device Reset Logs", MessageType.Information);
                        }
                        else
                        {
                            logger.LogMessage(methodName + "Failed Warehouse Device Reset Logs", MessageType.Error);
                        }
                    }
                    else
                    {
                        logger.LogMessage(methodName + " Failed to Reset Device in warehouse", MessageType.Error);
                    }
                }
            }
            // Always built, but it is filled and saved only when DeviceInformation is present.
            // Without it, McheckInformationID stays unset and the later save passes whatever the
            // request already held.
            var checkModel = new McheckInformation();


            if (responseMessage.DeviceInformation != null)
            {
                checkModel.StoreID = responseMessage.StoreID.ToString();
                checkModel.PartnerID = responseMessage.EnterprisePartnerID;

                // Any test list on this model is cleared before the save, so only the device and
                // diagnostic tables and the scalar fields below are sent.
                checkModel.listMcheckInformationTest = null;
                if (responseMessage.DeviceInformation != null)
                {
                    checkModel.DeviceInformation = null;
                    checkModel.DiagnosticInformation = null;
                    // A serialize and deserialize round trip through Json.NET produces fresh
                    // DataTable copies for the save. A null DiagnosticInformation becomes JSON
                    // null and comes back as null.
                    checkModel.DeviceInformation = JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(responseMessage.DeviceInformation));
                    checkModel.DiagnosticInformation = JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(responseMessage.DiagnosticInformation));
                    // DataTable.Select on a table without the DiagnosticName column would throw,
                    // so the lookups run only when the table has columns. Each lookup takes the
                    // first row whose DiagnosticName matches and copies its DiagnosticValue. A
                    // missing name leaves that field at its default.
                    if (responseMessage.DeviceInformation.Columns.Count > 0)
                    {
                        DataRow[] dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('IMEI1')");
                        if (dataRows.Length > 0)
                            checkModel.IMEI1 = Convert.ToString(dataRows[0]["DiagnosticValue"]);

                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('SerialNumber')");
                        if (dataRows.Length > 0)
                            checkModel.SerialNumber = Convert.ToString(dataRows[0]["DiagnosticValue"]);

                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('OperatingSystem')");
                        if (dataRows.Length > 0)
                            checkModel._OperatingSystem = Convert.ToString(dataRows[0]["DiagnosticValue"]);

                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('CDMAGSM')");
                        if (dataRows.Length > 0)
                            checkModel.CDMAGSM = Convert.ToString(dataRows[0]["DiagnosticValue"]);

                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('IMEI2')");
                        if (dataRows.Length > 0)
                            checkModel.IMEI2 = Convert.ToString(dataRows[0]["DiagnosticValue"]);

                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('Capacity')");
                        if (dataRows.Length > 0)
                        {
                            // A value already written with a unit, such as "64 GB", is stored as
                            // is; the check ignores case.
                            if (dataRows[0]["DiagnosticValue"].ToString().ToLower().Contains("gb"))
                            {
                                checkModel.Capacity = dataRows[0]["DiagnosticValue"].ToString();
                            }
                            else
                            {
                                // Otherwise the value is taken as a byte count and divided by 2^30
                                // with integer division. For example, 68719476736 gives 64, and
                                // 63999999999 truncates to 59. Text that is neither numeric nor
                                // contains "gb" makes Convert.ToInt64 throw.
                                var gb = Convert.ToInt64(dataRows[0]["DiagnosticValue"].ToString()) / 1073741824;
                                checkModel.Capacity = returnStorage(gb).ToString();
                            }
                        }

                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('MPN')");
                        if (dataRows.Length > 0)
                            checkModel.MPN = Convert.ToString(dataRows[0]["DiagnosticValue"]);


                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('WiFiAddress')");
                        if (dataRows.Length > 0)
                            checkModel.WiFiAddress = Convert.ToString(dataRows[0]["DiagnosticValue"]);

                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('Model')");
                        // Pipe characters are stripped from the model text before it is stored.
                        if (dataRows.Length > 0)
                            checkModel.Model = Convert.ToString(dataRows[0]["DiagnosticValue"]).Replace("|", "");

                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('Color')");
                        if (dataRows.Length > 0)
                            checkModel.Color = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('BatteryCondition')");
                        if (dataRows.Length > 0)
                            checkModel.BatteryCondition = Convert.ToString(dataRows[0]["DiagnosticValue"]);


                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('Manufacturer')");
                        if (dataRows.Length > 0)
                            checkModel.Manufacturer = Convert.ToString(dataRows[0]["DiagnosticValue"]);

                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('OperatingSystemVersion')");
                        if (dataRows.Length > 0)
                            checkModel.OperatingSystemVersion = Convert.ToString(dataRows[0]["DiagnosticValue"]);

                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('SimLessDevice')");
                        if (dataRows.Length > 0)
                            checkModel.SimLessDevice = Convert.ToString(dataRows[0]["DiagnosticValue"]);

                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('MACAddress')");
                        if (dataRows.Length > 0)
                            checkModel.MACAddress = Convert.ToString(dataRows[0]["DiagnosticValue"]);

                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('FMIP')");
                        if (dataRows.Length > 0)
                            checkModel.FMIP = Convert.ToString(dataRows[0]["DiagnosticValue"]);

                        dataRows = responseMessage.DeviceInformation.Select("DiagnosticName in ('UDID')");
                        if (dataRows.Length > 0)
                            checkModel.UDIID = Convert.ToString(dataRows[0]["DiagnosticValue"]);
                    }
                    // This assignment always runs after the lookups, so UDIID ends up holding
                    // responseMessage.UDI whatever the UDID row held.
                    checkModel.UDIID = responseMessage.UDI;
                    logger.LogMessage(methodName + " Call To Save Data in McheckinfoTable", MessageType.Debug);
                    IntegrationService.MsServices.msTransaction_MS objMsTransaction = new IntegrationService.MsServices.msTransaction_MS();
                    // The service returns JSON for a table whose first cell is the id of the saved
                    // McheckInformation row.
                    DataTable responsedt = JsonConvert.DeserializeObject<DataTable>(objMsTransaction.McheckInformation(checkModel));
                    if (responsedt != null && responsedt.Rows.Count > 0)
                    {
                        // Only a positive id is accepted. A zero or negative id leaves every id
                        // field untouched and logs nothing. Only a null or empty table logs the
                        // failure below.
                        int checktransid = Convert.ToInt32(responsedt.Rows[0][0]);
                        if (checktransid > 0)
                        {
                            checkModel.McheckInformationId = checktransid;
                            response.McheckInformationID = checktransid;
                            // Stored on the request as well, because the OrderDetails built for
                            // the inspection save reads McheckInformationID from responseMessage.
                            responseMessage.McheckInformationID = checktransid;
                            logger.LogMessage(methodName + " Success TO Save Mcheck Tests in McheckinfoTable", MessageType.Information);
                        }
                    }
                    else
                    {
                        logger.LogMessage(methodName + " Failed TO Save Mcheck Tests in McheckinfoTable", MessageType.Error);
                    }
                }
            }
            // The grading, status lookup, inspection save and label steps run only for non-default
            // apps. The else branch at the end only updates the inspection status.
            if (!responseMessage.IsDefaultApp)
            {
                logger.LogMessage(methodName + "Call to Get Warehouse_X Cellde Mapped Tests", MessageType.Debug);
                IntegrationService.MsServices.msTransaction_MS objMsTransaction = new IntegrationService.MsServices.msTransaction_MS();
                var warehouseXTest = objMsTransaction.GetWarehouse_XCelldeMapTests(responseMessage);

                // A null reply from the mapped-tests service ends the method early with a response
                // that has no pass or fail lists.
                List<Warehouse_XCelldeTestsModel> mapedCelleDeTests = warehouseXTest != null ? JsonConvert.DeserializeObject<List<Warehouse_XCelldeTestsModel>>(warehouseXTest) : null;

                if (mapedCelleDeTests != null)
                {
                    // Distinct uses the default equality of Warehouse_XCelldeTestsModel to drop
                    // repeated rows before grouping.
                    mapedCelleDeTests = mapedCelleDeTests.Distinct().ToList();
                    logger.LogMessage(methodName + "Success To Get Warehouse_X Cellde Mapped Tests", MessageType.Information);
                }
                else
                {
                    logger.LogMessage(methodName + "Failed To Get Warehouse_X Cellde Mapped Tests", MessageType.Error);
                    return response;
                }
                logger.LogMessage(methodName + "Calculating Failed and Pass Tests", MessageType.Debug);

                // The pass list starts from the WarehousePowerTestID setting, so those IDs are
                // reported as passed before any test is checked. A missing setting throws here.
                string passTestIds = ConfigurationManager.AppSettings["WarehousePowerTestID"].ToString();
                List<WarehouseGrading> warehouseGrading = new List<WarehouseGrading>();
                // Starts empty so the first ID is added without a leading comma. The checks below
                // use this to decide whether to prepend a separator.
                string orgFailTestid = "";
                int childTestCount = 0, voidTest = 0;
                bool IsChildtest = false;
                // SkippedTests must be a comma-separated list of integers. A missing setting, or
                // any entry int.Parse can't read, throws before grading starts.
                var skipTestIds = ConfigurationManager.AppSettings["SkippedTests"].Split(',').Select(int.Parse).ToList();

                // Parent TestIDs already graded. The outer loop visits every mapping row, but each
                // TestID group must be handled once.
                List<int> iscompleted = new List<int>();

                foreach (Warehouse_XCelldeTestsModel item in mapedCelleDeTests)
                {
                    // All mapping rows that share the current TestID form one group. Each row
                    // points at one McheckTestID and possibly a child test ID. Where never returns
                    // null, so only the completed check below filters.
                    var testInfoList = mapedCelleDeTests.Where(x => x.TestID == item.TestID).ToList();
                    // List.Find returns 0 when the ID is absent, so val == 0 means this TestID has
                    // not been handled yet.
                    int val = iscompleted.Find(x => x == item.TestID);
                    if (testInfoList != null && val == 0)
                    {
                        iscompleted.Add(item.TestID);
                        // A group with more than one row is treated as a parent with child tests.
                        // A single row is graded under the parent's own name and ID.
                        childTestCount = testInfoList.Count;
                        if (childTestCount > 1 && childTestCount != 0)
                            IsChildtest = true;
                        else if (childTestCount == 1)
                            IsChildtest = false;
                        // Reset per group. Each child that passes adds 1 and each child that fails
                        // subtracts 1. A child with no matching diagnostic row adds nothing, so
                        // the total equals the group size only if every child passed.
                        voidTest = 0;
                        foreach (Warehouse_XCelldeTestsModel currentitem in testInfoList)
                        {
                            int currentchild = currentitem.CellDeChildTestId;
                            // Finds the device's result row for this mapped test. The ID is
                            // written directly into the filter text, for example "DiagnosticID in
                            // ( 42)".
                            DataRow[] testDetails = responseMessage.DiagnosticInformation.Select("DiagnosticID in ( " + currentitem.McheckTestID + ")");
                            if (testDetails != null && testDetails.Length > 0)
                            {
                                var testResultValue = Convert.ToInt16(testDetails[0]["DeviceScanResult"]);
                                // A DeviceScanResult of 1 or -2 counts as a pass. Any other value
                                // is handled as a failure in the else branch.
                                if (testResultValue == 1 || testResultValue == -2)
                                {
                                    voidTest += 1;
                                    if (currentchild != 0)
                                    {
                                        // A passing child with a nonzero child ID is added to the
                                        // pass list unless that exact ID is already there. The
                                        // Split and compare matches whole IDs, so 1 does not match
                                        // 12.
                                        if (!passTestIds.Split(',').Any(x => x == currentchild.ToString()))
                                            passTestIds += "," + currentchild.ToString();
                                    }
                                }
                                else
                                {
                                    if (IsChildtest)
                                    {
                                        // Looks up the display name for the failed child by
                                        // comparing TestID, converted to Int16, with the
                                        // McheckTestID. When nothing matches, the grading entry
                                        // gets an empty name.
                                        DiagnosticData1 diagnosticResult = responseMessage.diagnosticResultWithName.Where(x => Convert.ToInt16(x.TestID) == currentitem.McheckTestID).FirstOrDefault();

                                        // Child tests listed in SkippedTests still count as failed
                                        // in the ID lists but are left out of the grading table.
                                        // Single-row tests are never checked against the skip
                                        // list.
                                        if (skipTestIds.FindIndex(x => x == currentitem.McheckTestID) == -1)//not in skip tests,then add to grading table
                                        {
                                            WarehouseGrading result = new WarehouseGrading
                                            {
                                                Test = diagnosticResult != null ? diagnosticResult.Test : "",
                                                TestID = Convert.ToInt16(currentitem.McheckTestID)
                                            };
                                            warehouseGrading.Add(result);
                                        }
                                    }
                                    else
                                    {
                                        // For a single-row group, the grading entry uses the
                                        // parent item's name and TestID rather than the
                                        // McheckTestID.
                                        WarehouseGrading result = new WarehouseGrading
                                        {
                                            Test = item.Test,
                                            TestID = item.TestID
                                        };
                                        warehouseGrading.Add(result);
                                    }

                                    voidTest -= 1;
                                    if (currentchild != 0)
                                    {
                                        // The failing child's ID is added to the fail list once,
                                        // with a comma only when the list is not empty.
                                        if (!orgFailTestid.Split(',').Any(x => x == currentchild.ToString()))
                                            orgFailTestid = orgFailTestid != "" ? orgFailTestid + "," + currentchild.ToString() : currentchild.ToString();
                                    }
                                }
                            }

                        }
                        // The parent passes only when every child passed. For example, three
                        // children all passing give 3 == 3, and the TestID goes to the pass list.
                        // Two passes and one failure give 1. When the TestID is already in the
                        // pass list, for instance from the WarehousePowerTestID setting, this
                        // condition is false and the else branch runs.
                        if (voidTest == childTestCount && childTestCount != 0 && !passTestIds.Split(',').Any(x => x == item.TestID.ToString()))
                        {
                            passTestIds = passTestIds + "," + item.TestID;
                        }

                        else if (!orgFailTestid.Split(',').Any(x => x == item.TestID.ToString()))
                        {
                            orgFailTestid = orgFailTestid != "" ? orgFailTestid + "," + item.TestID : item.TestID.ToString();
                        }
                    }
                }
                // The final lists go both to the caller's response and onto the request. The
                // OrderDetails built below reads FailedTest and PassedTest from the request.
                response.EnterprisePartnerID = responseMessage.EnterprisePartnerID;
                response.FailTestId = orgFailTestid;
                response.PassTestId = passTestIds;

                responseMessage.FailedTest = orgFailTestid;
                responseMessage.PassedTest = passTestIds;
                responseMessage.DeviceStatus = WarehouseStatus.WarehouseInspected.ToString();
                responseMessage.LocationID = 2;
                logger.LogMessage(methodName + "Call To GetOrderDetailStatus", MessageType.Debug);

                var objOrderDetailStatus = new Warehouse_xDeviceModel()
                {
                    Warehouse_XDeviceProcessID = responseMessage.Warehouse_XDeviceProcessID,
                    OrderDetailID = responseMessage.OrderDetailID
                };
                // The reply supplies the current order-detail status. If it is null, the status
                // fields keep whatever the request already carried.
                var detailStatusObj = objMsTransaction.GetOrderDetailStatus(objOrderDetailStatus);

                var responseWarehouseDevice = detailStatusObj != null ? JsonConvert.DeserializeObject<Warehouse_xDeviceResponseModel>(detailStatusObj) : null;
                if (responseWarehouseDevice != null)
                {
                    responseMessage.OrderDetailStatus = responseWarehouseDevice.OrderDetailStatus;
                    responseMessage.OrderDetailStatusID = responseWarehouseDevice.OrderDetailStatusID;
                    logger.LogMessage(methodName + "Success To GetOrderDetailStatus", MessageType.Information);
                }
                else
                {
                    logger.LogMessage(methodName + "Failed To GetOrderDetailStatus", MessageType.Error);
                }
                logger.LogMessage(methodName + " Call to SaveInspection", MessageType.Debug);

                blSelsaNor_Warehouse objWarehouse = new blSelsaNor_Warehouse();
                // Takes the first run of digits from the grade text. For example, "Grade 3" gives
                // 3. Text with no digits gives an empty match, and Convert.ToInt16 throws a
                // FormatException.
                int cosmeticGradeID = Convert.ToInt16(System.Text.RegularExpressions.Regex.Match(responseMessage.CosmeticGradeID, @"\d+").Value);
                // FailedTest adds the cosmetic grade ID to the end of the fail list. For example,
                // "12,15" with grade 3 gives "12,15,3", and an empty list gives just "3".
                // StorageCapacity takes the first digit run, so "256 GB" gives 256 with unit GB,
                // and "1TB" gives 1 with unit TB. LocationID comes from the WarehouseLocationID
                // setting, not from the value set on the request above. DeviceVendor becomes
                // "Apple" for iOS devices and otherwise uses Manufacturer.
                var _orderdetailobj = new OrderDetails()
                {
                    OrderID = responseMessage.OrderID,
                    OrderDetailID = responseMessage.OrderDetailID,
                    OrderDetailStatusID = responseMessage.OrderDetailStatusID,
                    OrderDetailStatus = responseMessage.OrderDetailStatus,
                    IMEI = responseMessage.IMEI,
                    EnterprisePartnerID = responseMessage.EnterprisePartnerID,
                    SKUID = responseMessage.SKUID,
                    CatalogPartnerPricingID = responseMessage.CatalogPartnerPricingID,
                    DeviceStatus = WarehouseStatus.WarehouseInspected.ToString(),
                    FailedTest = responseMessage.FailedTest != "" ? orgFailTestid + "," + cosmeticGradeID : cosmeticGradeID.ToString(),
                    PassedTest = responseMessage.PassedTest,
                    UserID = responseMessage.UserID,
                    LocationID = Convert.ToInt16(ConfigurationManager.AppSettings["WarehouseLocationID"]),
                    IsDamage = false,
                    QuotedPrice = responseMessage.QuotedPrice,
                    McheckInformationID = responseMessage.McheckInformationID,
                    PercentageDeduction = responseMessage.PercentageDeduction,
                    DeviceVendor = responseMessage.DeviceOS.ToLower().Trim() == "ios" ? "Apple" : responseMessage.Manufacturer,
                    EnterpriseID = responseMessage.EnterpriseID,
                    DeviceModel = responseMessage.DeviceModel,
                    DeviceColor = responseMessage.DeviceColor,
                    StorageCapacity = Convert.ToInt16(System.Text.RegularExpressions.Regex.Match(responseMessage.StorageCapacity, @"\d+").Value),
                    MeasurementUnitType = responseMessage.StorageCapacity.Contains("TB") ? "TB" : "GB",
                    CustomerID = responseMessage.CustomerID,
                    SerialNumber = string.IsNullOrEmpty(responseMessage.originalserialNo) ? responseMessage.SerialNumber : responseMessage.originalserialNo,
                    LanguageID = responseMessage.LanguageID,
                    CosmeticGradeID = cosmeticGradeID,
                    IsWarehouse_xRequest = true,
                    diagnosticResultWithName = warehouseGrading,
                    IsCustomLostStolen = responseMessage.IsCustomLostStolen,
                    ExtraPriseValue = responseMessage.ExtraPriseValue,
                    DeviceCategoryID = (int)DeviceCategory.MobilePhones,
                    DeviceCategoryType = DeviceCategoryType.MOBILE
                };

                List<OrderDetails> getResponse = null;
                // An exception from serialization or from the save is logged as a warning and
                // leaves getResponse null. The method then takes the failure branch instead of
                // throwing.
                try
                {
                    string inputObj = Newtonsoft.Json.JsonConvert.SerializeObject(_orderdetailobj);
                    logger.LogMessage(methodName + "Call to SaveInspection_Tortevio", MessageType.Debug);
                    logger.LogMessage(methodName + "Object Pass : " + inputObj, MessageType.Debug);
                    var responseData = objWarehouse.SaveInspection_Tortevio(_orderdetailobj, headers);
                    getResponse = responseData != null ? JsonConvert.DeserializeObject<List<OrderDetails>>(responseData) : null;
                }
                catch (Exception ex)
                {
                    logger.LogMessage(methodName + "Error SaveInspection" + ex.Message.ToString() + "  " + ex.InnerException?.ToString(), MessageType.Warning);
                }

                // Success needs a non-null list whose first entry has ErrorLine 0. Only then are
                // the location, grade and label copied to the response.
                if (getResponse != null && getResponse[0].ErrorLine == 0)
                {
                    response.DeviceLocation = getResponse[0].DeviceLocation;
                    response.PhoneGrade = getResponse[0].PhoneGrade;

                    var shipobj = new blSelsaNor_Shipment();
                    labelModel labelmodel = new labelModel();
                    logger.LogMessage(methodName + "Call to Get PDf Image", MessageType.Debug);
                    // Fetches the label for the same OrderDetails object that was just saved. A
                    // null label leaves PDFImage unset on the response.
                    labelmodel.PDFImage = shipobj.GetPrintLabel(_orderdetailobj, null);
                    if (labelmodel.PDFImage != null)
                    {
                        response.PDFImage = labelmodel.PDFImage;
                        logger.LogMessage(methodName + "Success to Get PDf Image", MessageType.Information);
                    }
                    else
                    {
                        logger.LogMessage(methodName + "Success to Get PDf Image", MessageType.Information);
                    }
                    // The inspection counts as successful once the save succeeds, whatever
                    // happened to the label.
                    response.IsSuccess = true;
                    logger.LogMessage(methodName + "Failed to Get PDf Image", MessageType.Information);
                    logger.LogMessage(methodName + "Call To Update inspection Status / End Date", MessageType.Debug);

                    // Unlike the default-app branch, this status update also sends the cosmetic
                    // grade name.
                    var objInspectionStatus = new Warehouse_xDeviceModel()
                    {
                        Warehouse_XDeviceProcessID = responseMessage.Warehouse_XDeviceProcessID,
                        DiagnosticStatus = responseMessage.DiagnosticStatus,
                        OrderDetailID = responseMessage.OrderDetailID,
                        CosmeticGradeName = responseMessage.CosmeticGradeName
                    };
                    // The status update result is only logged and does not change IsSuccess.
                    var updateInspectionStatus = objMsTransaction.UpdateInspectionStatus(objInspectionStatus);

                    var updateInspectionStatusResponse = updateInspectionStatus != null ? JsonConvert.DeserializeObject<Warehouse_xResponseMessage>(updateInspectionStatus) : null;
                    if (updateInspectionStatusResponse != null)
                    {
                        logger.LogMessage(methodName + "Success To Update Inspection End / Status", MessageType.Information);
                    }
                    else
                    {
                        logger.LogMessage(methodName + "Failed To Update Inspection End / Status", MessageType.Error);
                    }
                }
                else
                {
                    // A failed or throwing save marks the response unsuccessful and skips the
                    // label and the status update.
                    response.IsSuccess = false;
                    logger.LogMessage(methodName + " Failed TO Saveinspection In Cellde", MessageType.Error);
                }

            }
            else
            {
                // Default-app requests skip grading and the inspection save. They only record the
                // diagnostic status for the device process, and IsSuccess keeps its default.
                logger.LogMessage(methodName + "Call To Update inspection Status / End Date", MessageType.Debug);
                IntegrationService.MsServices.msTransaction_MS objMsTransaction = new IntegrationService.MsServices.msTransaction_MS();
                var objInspectionStatus = new Warehouse_xDeviceModel()
                {
                    Warehouse_XDeviceProcessID = responseMessage.Warehouse_XDeviceProcessID,
                    DiagnosticStatus = responseMessage.DiagnosticStatus,
                    OrderDetailID = responseMessage.OrderDetailID
                };
                var updateInspectionStatus = objMsTransaction.UpdateInspectionStatus(objInspectionStatus);

                var updateInspectionStatusResponse = updateInspectionStatus != null ? JsonConvert.DeserializeObject<Warehouse_xResponseMessage>(updateInspectionStatus) : null;
                if (updateInspectionStatusResponse != null)
                {
                    logger.LogMessage(methodName + "Success To Update Inspection End / Status", MessageType.Information);
                }
                else
                {
                    logger.LogMessage(methodName + "Failed To Update Inspection End / Status", MessageType.Error);
                }
            }
            // Both branches end here, returning whatever fields the path taken has set.
            return response;
        }

    }
}
