/*
 * Checks a batch of devices against their orders and the phone catalogue. It then records
 * warehouse receipt and lost/stolen and FMIP lock results, and for BER devices it saves an
 * inspection, a print label and a BER status. It loads the catalogue and the order details for the
 * request, builds one IMEI update request carrying the warehouse user IDs, and walks each order
 * detail in turn: reseller check, model and storage match against the bulk row with the same
 * DeviceID, receipt, then either the plain lookup or the BER lookup plus inspection. All results
 * are written onto the order detail objects themselves, and the collected IMEI updates go out in a
 * single call after the loop.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SelsaNor_ModelLayer;
using System.Drawing;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Net.Http;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Warehouse_x : IChannel.ICellDeWarehouse_x
    {
        /// <summary>
        /// Returns the order details list, not a status object, with per-device flags filled in. It
        /// returns null when the order detail lookup gave nothing or failed to deserialize, or when
        /// an exception is thrown before that list exists.
        /// </summary>
        public object UpdateLostStolenStatus(CommonBulkOrderDetailModel obj, HttpRequestHeaders headers)
        {
            List<OrderDetailModel> orderdetails = new List<OrderDetailModel>();
            try
            {
                // This instance serves the receive, lost/stolen lookup and inspection calls inside
                // the loop.
                blSelsaNor_Warehouse blWarehouse = new blSelsaNor_Warehouse();
                // Shared by the non-BER and BER lookups below; each lookup overwrites it with the
                // row it picks for the current item.
                OrderDetails model = null;
                orderdetails = null;
                blCellDe_Common objCommon = new blCellDe_Common();
                logger.LogMessage("Gateway : blCellDe_Warehouse_x ,Method : UpdateLostStolenStatus , Call To Get All Phone Model List", FileLogger.MessageType.Debug);
                var models = objCommon.Warehouse_XGetAllPhoneModels();
                // A null catalogue response leaves phones null, which later sends the method to
                // the "failed to get all devices" branch without touching any order detail.
                List<PhoneModel> phones = models != null ? JsonConvert.DeserializeObject<List<PhoneModel>>(models) : null;
                msTransaction_MS objms = new msTransaction_MS();
                logger.LogMessage("Gateway : blCellDe_Warehouse_x ,Method : UpdateLostStolenStatus , Call To MS (getOrderDetailsFromIMEIOrOrderDetailID)", FileLogger.MessageType.Debug);
                // The whole bulk request is passed through, so which order details come back is
                // decided by that call from the request's IMEIs or order detail IDs.
                var OrderDetailsList = objms.getOrderDetailsFromIMEIOrOrderDetailID(obj);
                orderdetails = OrderDetailsList != null ? JsonConvert.DeserializeObject<List<OrderDetailModel>>(OrderDetailsList) : null;
                // Filled during the loop and sent once through UpdateIMEI after it; the batch ID
                // ties all entries to the same bulk run.
                UpdateIMEIRequestModel request = new UpdateIMEIRequestModel();
                request.BatchManagementID = obj.BatchManagementID;
                request.list = new List<UpdateIMEIModel>();
                // Copied into a list for the reseller check in the loop. A null
                // EnterprisePartnerList makes ToList throw, which the outer catch logs, and the
                // method then returns null.
                List<int> resellerEnterpriseIDs = obj.EnterprisePartnerList.ToList();
                blSelsaNor_Warehouse warehouse = new blSelsaNor_Warehouse();
                // Only user, warehouse and subscriber product are passed, so the user list
                // returned is scoped by those three values.
                Warehouse_UserModel userModel = new Warehouse_UserModel { UserID = obj.UserID, WarehouseID = obj.WarehouseID, SubscriberProductID = obj.SubscriberProductID };
                logger.LogMessage("Gateway : blCellDe_Warehouse_x ,Method : UpdateLostStolenStatus , Call To Get All Users", FileLogger.MessageType.Debug);
                // The response wraps its payload in Data, which is deserialized a second time
                // below into the role/user model.
                Warehouse_xResponseMessage UserMessage = JsonConvert.DeserializeObject<Warehouse_xResponseMessage>(warehouse.GetAllUsers(userModel));
                CommonRoleEUserModel rolemodel = null;
                if (UserMessage != null && UserMessage.IsSuccess && UserMessage.Data != null)
                {
                    // Data is turned back into a JSON string and parsed again as
                    // CommonRoleEUserModel to reach its users collection.
                    rolemodel = JsonConvert.DeserializeObject<CommonRoleEUserModel>(UserMessage.Data.ToString());
                    // Only the user IDs are kept; a missing users collection leaves request.Users
                    // unset rather than empty.
                    int[] UserIds = rolemodel.users == null ? null : rolemodel.users.Select(x => x.UserID).ToList().ToArray();
                    if (UserIds != null)
                    {
                        // Joined with a bare comma, e.g. users 5, 9 and 12 become "5,9,12" on the
                        // IMEI update request.
                        string UsersIds = string.Join(",", UserIds);
                        request.Users = UsersIds;
                        logger.LogMessage("Gateway : blCellDe_Warehouse_x ,Method : UpdateLostStolenStatus , Success", FileLogger.MessageType.Success);
                    }
                }
                // Both the order details and the catalogue are needed for matching; if either is
                // missing, no device is processed and no IMEI update is sent.
                if (orderdetails != null && phones != null)
                {
                    logger.LogMessage("Gateway : blCellDe_Warehouse_x ,Method : UpdateLostStolenStatus , Success From All Phone Model and getOrderDetailsFromIMEIOrOrderDetailID ", FileLogger.MessageType.Success);
                    foreach (OrderDetailModel item in orderdetails)
                    {
                        //Check Valid reseller
                        if (resellerEnterpriseIDs.Any(x => x == (item.EnterprisePartnerID)))
                        {
                            item.IsValidUser = true;
                            // The bulk row supplies the names and storage that the order detail is
                            // matched on. When no row has this DeviceID, the value is null and the
                            // name check below cannot pass.
                            var bulkOrderDetailModel = obj.bulkOrderDetail.Where(x => x.DeviceID == item.DeviceID).FirstOrDefault();
                            logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus , Check Model is valid or not", FileLogger.MessageType.Debug);
                            if (phones.Where(x => x.SKUID == item.SKUID).ToList() != null)
                            {
                                // Several catalogue entries may share a SKU, so each is tried
                                // until one matches by name and storage.
                                List<PhoneModel> modelList = phones.Where(x => x.SKUID == item.SKUID).ToList();
                                foreach (var phone in modelList)
                                {
                                    // The match ignores case. The catalogue DeviceModel must equal
                                    // the bulk MarketingName, or the catalogue ModelAlias must
                                    // equal either MarketingName or TechnicalName. MarketingName
                                    // must be non-empty even when only the alias-to-TechnicalName
                                    // test would match.
                                    if (!string.IsNullOrEmpty(phone.DeviceModel) && !string.IsNullOrEmpty(bulkOrderDetailModel?.MarketingName) && (phone.DeviceModel.ToLower() == bulkOrderDetailModel.MarketingName.ToLower() || (!string.IsNullOrEmpty(phone.ModelAlias) && (phone.ModelAlias.ToLower() == bulkOrderDetailModel.MarketingName.ToLower() || phone.ModelAlias.ToLower() == bulkOrderDetailModel.TechnicalName?.ToLower()))))
                                    {
                                        // && binds tighter than ||, so a catalogue capacity of 0
                                        // accepts any storage. Otherwise the first run of digits
                                        // in storagePercent must equal the capacity, e.g. "128 GB"
                                        // gives 128. If storagePercent is non-empty but has no
                                        // digits, the empty match makes Convert.ToInt16 throw, and
                                        // the outer catch ends the whole batch.
                                        if ((phone.StorageCapacity == 0 || !string.IsNullOrEmpty(phone.StorageCapacity.ToString()) && !string.IsNullOrEmpty(bulkOrderDetailModel.storagePercent) && phone.StorageCapacity == Convert.ToInt16(Regex.Match(bulkOrderDetailModel.storagePercent, @"\d+").Value)))
                                        {
                                            // The device joins the IMEI update as soon as its
                                            // model matches, before and regardless of the receipt,
                                            // lost/stolen or inspection outcomes below.
                                            UpdateIMEIModel imei = new UpdateIMEIModel { DeviceID = item.DeviceID, OrderDetailID = item.OrderDetailID, IMEI = item.IMEI };
                                            request.list.Add(imei);
                                            // Receipt is recorded only for items not yet received,
                                            // so repeating a batch does not receive the same order
                                            // detail twice.
                                            if (!item.IsReceived)
                                            {
                                                // One order detail per call; its ID is sent as a
                                                // string, e.g. 4711 becomes "4711".
                                                var deviceReceive = new DeviceReceiveRequestModel { OrderDetailIds = (item.OrderDetailID).ToString(), OrderId = item.OrderID, status = Enums.WarehouseStatus.WarehouseReceived.ToString(), UserId = obj.UserID };
                                                logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus , Call To Warehouse Device Receive API", FileLogger.MessageType.Debug);
                                                var resReceive = blWarehouse.UpdateOrderDetailStatus(deviceReceive);
                                                List<Warehouse_xResponseMessage> responseReceive = resReceive == null ? null : JsonConvert.DeserializeObject<List<Warehouse_xResponseMessage>>(resReceive);
                                                // Success is read from the first entry only; a
                                                // non-null but failed response is neither logged nor
                                                // retried.
                                                if (responseReceive != null && responseReceive.Count > 0 && responseReceive[0].IsSuccess)
                                                {
                                                    logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Success Received Device in Warehouse OrderdetailID : " + item.OrderDetailID, FileLogger.MessageType.Success);
                                                    // Writes a process log entry for the receipt through
                                                    // WarehouseProcessLogs. Its result only decides
                                                    // which log line is written and does not affect the
                                                    // item.
                                                    WarehouseProcessRequestLogModel processRequestLogModel = new WarehouseProcessRequestLogModel { Apllication = "Warehouse-x", OrderDetailID = item.OrderDetailID, Process = Enums.WarehouseStatus.WarehouseReceived.ToString() };
                                                    logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Call To Warehouse Device Receive Logs OrderDetailID : " + item.OrderDetailID, FileLogger.MessageType.Debug);
                                                    var resObj = WarehouseProcessLogs(processRequestLogModel);
                                                    WarehouseProcessResponseModel processResponseModel = JsonConvert.DeserializeObject<WarehouseProcessResponseModel>(resObj);
                                                    if (processResponseModel != null)
                                                    {
                                                        logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Success Warehouse Device Receive Logs OrderDetailID : " + item.OrderDetailID, FileLogger.MessageType.Success);
                                                    }
                                                    else
                                                    {
                                                        logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Failed Warehouse Device Receive Logs OrderDetailID : " + item.OrderDetailID, FileLogger.MessageType.Failed);
                                                    }
                                                }
                                                else if (responseReceive == null)
                                                {
                                                    logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Failed To Receive Device In Warehouse Of Order" + item.OrderDetailID + "\n" + responseReceive, FileLogger.MessageType.Failed);
                                                }
                                            }

                                            BulkOrderDetailModel bulkDeviceDetail = obj.bulkOrderDetail.ToList().Where(x => x.DeviceID == item.DeviceID).FirstOrDefault();
                                            if (bulkDeviceDetail != null)
                                            {
                                                item.IsBer = bulkDeviceDetail.IsBer;
                                                item.IsCustomLostStolen = bulkDeviceDetail.IsCustomLostStolen;
                                                item.ExtraPriseValue = bulkDeviceDetail.ExtraPriseValue;
                                            }
                                            // Non-BER path. It needs both the stolen check and the
                                            // order detail check set to true, and it does not run
                                            // for the default app. A flag that is false or not set
                                            // to true skips the lookup, and the lost/stolen flags
                                            // keep their incoming values.
                                            if (!item.IsBer && obj.IsStolenCheck == true && obj.IsOrderDetailCheck == true && !obj.IsDefaultApp)
                                            {
                                                // A null IMEI is normalized to an empty string
                                                // before it is copied into the lookup request.
                                                item.IMEI = string.IsNullOrEmpty(item.IMEI) ? string.Empty : item.IMEI;
                                                // An order detail ID of 0 has no order to look up,
                                                // so the check is skipped.
                                                if (item.OrderDetailID != 0)
                                                {
                                                    // Client context for the lookup. The partner IDs are
                                                    // joined with a comma and a space, e.g. 3 and 7 give
                                                    // "3, 7".
                                                    Dictionary<string, string> ClientInfo = new Dictionary<string, string>();
                                                    ClientInfo.Add("EnterpriseID", obj.EnterpriseID.ToString());
                                                    ClientInfo.Add("EnterprisePartnerList", string.Join(", ", obj.EnterprisePartnerList));
                                                    // The lookup asks for FMIP and stolen status
                                                    // (IsFMIPStolenNeeded) with a manually entered IMEI.
                                                    // It skips warehouse inspection and passes the bulk
                                                    // row's custom lost/stolen choice.
                                                    var searchOrderDetails = new OrderDetails
                                                    {
                                                        OrderDetailID = item.OrderDetailID,
                                                        SkipWarehouseInspection = true,
                                                        IsEncrypted = false,
                                                        IsRecieved = "warehouseinspection",
                                                        EnterprisePartnerID = item.EnterprisePartnerID,
                                                        IsFMIPStolenNeeded = true,
                                                        IsDummyIMEI = false,
                                                        SerialNumber = item.DeviceSerialNumber,
                                                        IsManualIMEI = true,
                                                        IMEI = item.IMEI,
                                                        IsCustomLostStolen = item.IsCustomLostStolen,
                                                        IsWarehouse_xRequest = true,
                                                        UserID = obj.UserID,
                                                        DeviceCategoryID = (int)Enums.DeviceCategory.MobilePhones,
                                                        DeviceCategoryType = 0
                                                    };
                                                    List<OrderDetails> details = null;
                                                    logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus , Call To SearchOrderDetailsMiddleCode_Tortevio , To Check FMIP/Loststolen", FileLogger.MessageType.Debug);
                                                    // Request headers are forwarded unchanged to the
                                                    // lookup.
                                                    details = blWarehouse.SearchOrderDetailsMiddleCode_Tortevio(ClientInfo, searchOrderDetails, headers);
                                                    if (details != null)
                                                    {
                                                        // Any non-null list counts as saved data, even one
                                                        // with no row for this order detail. In that case
                                                        // the lost/stolen and FMIP flags are left as they
                                                        // were.
                                                        item.IsDataSaveForLostStolen = true;
                                                        logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus , Success response from Lost stolen api", FileLogger.MessageType.Success);
                                                        model = details.Where(x => x.OrderDetailID == item.OrderDetailID).FirstOrDefault();
                                                        if (model != null)
                                                        {
                                                            item.ExtraPriseValue = model.ExtraPriseValue;
                                                            // An empty IsRecieved on the returned row means the
                                                            // lookup's own IsLostStolen and IsFMIPLocked flags
                                                            // are used as they are. Otherwise the order detail
                                                            // status decides the two flags, and at most one of
                                                            // them is set.
                                                            if (string.IsNullOrEmpty(model.IsRecieved))
                                                            {
                                                                item.IsLoststolen = model.IsLostStolen;
                                                                item.IsFmipLocked = model.IsFMIPLocked;
                                                            }
                                                            else if (model.OrderDetailStatus.ToLower() == Enums.WarehouseStatus.WarehouseFMIPLocked.ToLower() || (model.OrderDetailStatus.ToLower() == Enums.WarehouseStatus.WarehouseFMIPUnLockedPending.ToLower()))
                                                            {
                                                                item.IsLoststolen = false;
                                                                item.IsFmipLocked = true;
                                                            }
                                                            else if (model.OrderDetailStatus.ToLower() == Enums.WarehouseStatus.WarehouseLostStolen.ToLower())
                                                            {
                                                                item.IsLoststolen = true;
                                                                item.IsFmipLocked = false;
                                                            }
                                                            else
                                                            {
                                                                item.IsLoststolen = false;
                                                                item.IsFmipLocked = false;
                                                            }

                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A null lookup result marks the data as not saved.
                                                        // The BER inspection step keys on this flag, but on
                                                        // this non-BER path it is only reported back on the
                                                        // item.
                                                        item.IsDataSaveForLostStolen = false;
                                                        logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus , Null response from Lost stolen api", FileLogger.MessageType.Failed);
                                                    }
                                                }
                                            }
                                            // BER path. It runs only for BER devices with the
                                            // order detail check set and a real order detail ID,
                                            // so at most one of the two lookup paths runs per
                                            // item.
                                            if (item.IsBer && obj.IsOrderDetailCheck == true && item.OrderDetailID != 0)
                                            {
                                                // The BER lookup runs if either the FMIP check or
                                                // the stolen check is requested, unlike the non-BER
                                                // path, which needs the stolen check.
                                                if (obj.IsFmipCheck == true || obj.IsStolenCheck == true)
                                                {
                                                    if (obj.IsOrderDetailCheck == true && !obj.IsDefaultApp)
                                                    {
                                                        item.IMEI = string.IsNullOrEmpty(item.IMEI) ? string.Empty : item.IMEI;
                                                        if (item.OrderDetailID != 0)
                                                        {
                                                            Dictionary<string, string> ClientInfo = new Dictionary<string, string>();
                                                            ClientInfo.Add("EnterpriseID", obj.EnterpriseID.ToString());
                                                            ClientInfo.Add("EnterprisePartnerList", string.Join(", ", obj.EnterprisePartnerList));
                                                            // Same request as the non-BER lookup, except custom
                                                            // lost/stolen is always false for BER devices.
                                                            var searchOrderDetails = new OrderDetails
                                                            {
                                                                OrderDetailID = item.OrderDetailID,
                                                                SkipWarehouseInspection = true,
                                                                IsEncrypted = false,
                                                                IsRecieved = "warehouseinspection",
                                                                EnterprisePartnerID = item.EnterprisePartnerID,
                                                                IsFMIPStolenNeeded = true,
                                                                IsDummyIMEI = false,
                                                                SerialNumber = item.DeviceSerialNumber,
                                                                IsManualIMEI = true,
                                                                IMEI = item.IMEI,
                                                                IsCustomLostStolen = false,
                                                                IsWarehouse_xRequest = true,
                                                                UserID = obj.UserID,
                                                                DeviceCategoryID = (int)Enums.DeviceCategory.MobilePhones,
                                                                DeviceCategoryType = 0
                                                            };
                                                            List<OrderDetails> details = null;
                                                            logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus , Call To SearchOrderDetailsMiddleCode_Tortevio , To Check FMip/LostStolen in case of BER", FileLogger.MessageType.Debug);
                                                            details = blWarehouse.SearchOrderDetailsMiddleCode_Tortevio(ClientInfo, searchOrderDetails, headers);
                                                            if (details != null)
                                                            {
                                                                item.IsDataSaveForLostStolen = true;
                                                                logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus , Success response from Fmip Check in BER api", FileLogger.MessageType.Success);
                                                                model = details.Where(x => x.OrderDetailID == item.OrderDetailID).FirstOrDefault();
                                                                if (model != null)
                                                                {
                                                                    // The lookup's ExtraPriseValue is later copied into
                                                                    // the inspection request, so it overrides the bulk
                                                                    // row value for BER devices.
                                                                    item.ExtraPriseValue = model.ExtraPriseValue;
                                                                    if (string.IsNullOrEmpty(model.IsRecieved))
                                                                    {
                                                                        item.IsLoststolen = model.IsLostStolen;
                                                                        item.IsFmipLocked = model.IsFMIPLocked;
                                                                    }
                                                                    else if (model.OrderDetailStatus.ToLower() == Enums.WarehouseStatus.WarehouseFMIPLocked.ToLower() || (model.OrderDetailStatus.ToLower() == Enums.WarehouseStatus.WarehouseFMIPUnLockedPending.ToLower()))
                                                                    {
                                                                        item.IsLoststolen = false;
                                                                        item.IsFmipLocked = true;
                                                                    }
                                                                    else if (model.OrderDetailStatus.ToLower() == Enums.WarehouseStatus.WarehouseLostStolen.ToLower())
                                                                    {
                                                                        item.IsLoststolen = true;
                                                                        item.IsFmipLocked = false;
                                                                    }
                                                                    else
                                                                    {
                                                                        item.IsLoststolen = false;
                                                                        item.IsFmipLocked = false;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // With the data flag false, the inspection below is
                                                                // skipped for this item.
                                                                item.IsDataSaveForLostStolen = false;
                                                                logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus , Null response from Fmip Check in BER api", FileLogger.MessageType.Failed);
                                                            }
                                                        }
                                                    }
                                                }
                                                // Inspection runs only after a saved lookup that
                                                // found the device neither FMIP locked nor
                                                // lost/stolen. If no lookup ran, the flags from the
                                                // order details decide.
                                                if (item.IsDataSaveForLostStolen == true && item.IsFmipLocked == false && item.IsLoststolen == false)
                                                {
                                                    // inspection Begins
                                                    int cosmeticGradeId = Convert.ToInt16(System.Text.RegularExpressions.Regex.Match(bulkDeviceDetail.CosmeticGradeID, @"\d+").Value);
                                                    // Built from the order detail for IDs, pricing and
                                                    // customer, and from the bulk row for vendor, model
                                                    // name, storage and serial number. The status is set
                                                    // to inspected.
                                                    var inspectionOrderDetails = new OrderDetails
                                                    {
                                                        OrderID = item.OrderID,
                                                        OrderDetailID = item.OrderDetailID,
                                                        OrderDetailStatusID = 0,
                                                        OrderDetailStatus = "",
                                                        IMEI = item.IMEI,
                                                        EnterprisePartnerID = item.EnterprisePartnerID,
                                                        SKUID = item.SKUID,
                                                        CatalogPartnerPricingID = item.CatalogPartnerPricingID,
                                                        DeviceStatus = Enums.WarehouseStatus.WarehouseInspected.ToString(),
                                                        FailedTest = cosmeticGradeId.ToString(),
                                                        PassedTest = "",
                                                        UserID = obj.UserID,
                                                        LocationID = 2,
                                                        IsDamage = false,
                                                        QuotedPrice = item.QuotedPrice,
                                                        McheckInformationID = 0,
                                                        PercentageDeduction = item.PercentageDeduction,
                                                        DeviceVendor = (bulkDeviceDetail.DeviceOS.ToLower().Trim() == "ios") ? "Apple" : bulkDeviceDetail.Manufacturer,
                                                        EnterpriseID = obj.EnterpriseID,
                                                        DeviceModel = (string.IsNullOrEmpty(bulkDeviceDetail.MarketingName) ? bulkDeviceDetail.TechnicalName : bulkDeviceDetail.MarketingName),
                                                        StorageCapacity = Convert.ToInt16(System.Text.RegularExpressions.Regex.Match(bulkDeviceDetail.storagePercent, @"\d+").Value),
                                                        MeasurementUnitType = (bulkDeviceDetail.storagePercent.Contains("TB")) ? "TB" : "GB",
                                                        CustomerID = item.CustomerID,
                                                        SerialNumber = (string.IsNullOrEmpty(bulkDeviceDetail.originalserialNo)) ? bulkDeviceDetail.serialnumber : bulkDeviceDetail.originalserialNo,
                                                        LanguageID = item.LanguageID,
                                                        CosmeticGradeID = cosmeticGradeId,
                                                        IsWarehouse_xRequest = true,
                                                        diagnosticResultWithName = null,
                                                        IsCustomLostStolen = false,
                                                        ExtraPriseValue = item.ExtraPriseValue,
                                                        DeviceCategoryID = (int)Enums.DeviceCategory.MobilePhones,
                                                        DeviceCategoryType = 0
                                                    };
                                                    var inspectionResult = new List<OrderDetails>();
                                                    // Serialized only for the debug log below; the call
                                                    // itself takes the object.
                                                    var strOrderDetails = JsonConvert.SerializeObject(inspectionOrderDetails);
                                                    logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Call to SaveInspection_Tortevio , For BER Device", FileLogger.MessageType.Debug);
                                                    logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Object Pass : " + strOrderDetails, FileLogger.MessageType.Debug);
                                                    var jsonSaveInspection = blWarehouse.SaveInspection_Tortevio(inspectionOrderDetails, headers);
                                                    inspectionResult = jsonSaveInspection == null ? null : JsonConvert.DeserializeObject<List<OrderDetails>>(jsonSaveInspection);
                                                    // Success is an ErrorLine of 0 on the first returned
                                                    // row. An empty list makes the index throw, and the
                                                    // outer catch ends the batch.
                                                    if (inspectionResult != null && inspectionResult[0].ErrorLine == 0)
                                                    {
                                                        logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Success to SaveInspection For BER Device", FileLogger.MessageType.Success);
                                                        // Location and grade come from the inspection
                                                        // result, so the caller sees where the device was
                                                        // placed and how it was graded.
                                                        item.DeviceLocation = inspectionResult[0].DeviceLocation;
                                                        item.PhoneGrade = inspectionResult[0].PhoneGrade;
                                                        item.IsInspectionSaveForBER = true;
                                                        blSelsaNor_Shipment shipment = new blSelsaNor_Shipment();
                                                        labelModel labelModel = new labelModel();
                                                        logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Call to Get PDf Image", FileLogger.MessageType.Debug);
                                                        // The label is generated from the same inspection
                                                        // details that were just saved, and it is stored on
                                                        // the item as PDFImage when present.
                                                        labelModel.PDFImage = shipment.GetPrintLabel(inspectionOrderDetails, null);
                                                        if (labelModel.PDFImage != null)
                                                        {
                                                            item.PDFImage = labelModel.PDFImage;
                                                            logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Success to Get PDf Image", FileLogger.MessageType.Success);
                                                        }
                                                        else
                                                        {
                                                            logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Failed to Get PDf Image", FileLogger.MessageType.Success);
                                                        }
                                                        if (item.IsBer == true)
                                                        {
                                                            logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Call To Save BER Status", FileLogger.MessageType.Debug);
                                                            // The item's DeviceID serves as the process ID, and
                                                            // the request's BerTest is saved as the cosmetic
                                                            // grade name.
                                                            var warehouseBerDevice = new Warehouse_xDeviceModel { Warehouse_XDeviceProcessID = item.DeviceID, OrderDetailID = item.OrderDetailID, CosmeticGradeName = obj.BerTest };
                                                            msTransaction_MS microServiceObj = new msTransaction_MS();
                                                            var resSaveStatusForBER = microServiceObj.UpdateBERStatus(warehouseBerDevice);
                                                            var objforBer = resSaveStatusForBER != null ? JsonConvert.DeserializeObject<Warehouse_xResponseMessage>(resSaveStatusForBER) : null;
                                                            // Any non-null response is logged as success; its
                                                            // contents are not checked.
                                                            if (objforBer != null)
                                                            {
                                                                logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Success To Save Status", FileLogger.MessageType.Success);
                                                            }
                                                            else
                                                            {
                                                                logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus ,Failed To Save BER Status", FileLogger.MessageType.Failed);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Marks the BER inspection as not saved so the
                                                        // caller can tell which devices need attention.
                                                        item.IsInspectionSaveForBER = false;
                                                        logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus , Failed TO Saveinspection In Cellde", FileLogger.MessageType.Failed);
                                                    }
                                                }
                                                else
                                                {
                                                    // Reached when the device is locked or lost/stolen,
                                                    // or when the lookup returned nothing; no
                                                    // inspection, label or BER status is written.
                                                    logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus , Device is FMipLocked/Loststolen/APi Break", FileLogger.MessageType.Debug);
                                                }
                                                // inspection ends
                                            }
                                            // The model match result is recorded on the item, and
                                            // break stops trying further catalogue entries for
                                            // this SKU.
                                            item.IsModelMatch = true;
                                            // The IMEI is appended directly after the word "IMEI",
                                            // with no separator.
                                            item.IsValidDevice = "Valid Device : IMEI" + item.IMEI;
                                            logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus , Model Is Valid", FileLogger.MessageType.Success);
                                            break;
                                        }
                                    }
                                    item.IsModelMatch = false;
                                    item.IsValidDevice = "Device not Match , Invalid Device : IMEI" + item.IMEI;
                                    logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus , Model Is InValid", FileLogger.MessageType.Success);
                                }

                            }
                            else
                            {
                                item.IsModelMatch = false;
                                item.IsValidDevice = "Device is not available in database : IMEI" + item.IMEI;
                                logger.LogMessage("API:CelleDe_Gateway, Method : UpdateLostStolenStatus , Device is not available in database", FileLogger.MessageType.Success);
                            }

                        }
                        else
                        {
                            // Items from resellers outside the request's partner list are only
                            // flagged and get no match, receipt or lookup.
                            item.IsValidUser = false;
                        }

                    }
                    logger.LogMessage("Gateway : blCellDe_Warehouse_x ,Method : UpdateLostStolenStatus , Call To Update IMEI ", FileLogger.MessageType.Debug);
                    // Sent once for the whole batch with every matched device collected above. It
                    // is sent even when no device matched and the list is empty.
                    var updateresponse = objms.UpdateIMEI(request);
                    WarehouseProcessResponseModel processModel = JsonConvert.DeserializeObject<WarehouseProcessResponseModel>(updateresponse);
                    // Only the logged outcome depends on this result; the returned order details
                    // are not changed by it.
                    if (processModel != null && processModel.IsSuccess)
                    {
                        logger.LogMessage("Gateway, Method : UpdateLostStolenStatus ,Success To Update Device IMEI ", FileLogger.MessageType.Success);
                    }
                    else
                    {
                        logger.LogMessage("Gateway, Method : UpdateLostStolenStatus ,Failed To Update Device IMEI ", FileLogger.MessageType.Failed);
                    }
                }
                else if (phones == null)
                {
                    logger.LogMessage("Gateway, Method : UpdateLostStolenStatus ,Failed TO get All Device Drom MasterDB ", FileLogger.MessageType.Failed);
                }
                else
                {
                    // Reached when the catalogue loaded but the order details did not; the method
                    // returns null.
                    logger.LogMessage("Gateway, Method : UpdateLostStolenStatus ,Failed TO get response from getOrderDetailsFromIMEIOrOrderDetailID ", FileLogger.MessageType.Failed);
                }


            }
            catch (Exception e)
            {
                // Every exception is logged and swallowed. Items already processed keep the flags
                // set so far, and the IMEI update is not sent.
                logger.LogMessage("Gateway : blCellDe_Warehouse_x, Method : UpdateLostStolenStatus : ," + e.ToString(), FileLogger.MessageType.Exception);
            }
            // The same objects that were mutated in the loop are returned, so a partial run still
            // reports the results reached before the failure.
            return orderdetails;
        }
    }
}
