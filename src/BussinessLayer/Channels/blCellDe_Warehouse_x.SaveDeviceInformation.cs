/*
 * Registers a scanned device for the warehouse flow and returns an InsertDeviceResponseModel that
 * reports the outcome of each stage. The stages run in a fixed order: catalogue alias lookup, UDI
 * generation, an optional order lookup by IMEI with partner and model checks, saving diagnostic
 * data, an optional lost/stolen and FMIP check, and an optional warehouse-receive status update.
 * The request object is changed as it moves through these stages (MarketingName, UDI,
 * OrderDetailID, DiagnosticData), and later stages read those changes, so the steps cannot be
 * reordered freely. If UDI generation fails, none of the later stages run.
 */
using BussinessLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using IntegrationService;
using CryptoLib;
using Newtonsoft.Json;
using System.Data;
using System.Text.RegularExpressions;
using SelsaNor_ModelLayer;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Office2013.Excel;
using Microsoft.Win32;
using FileLogger;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Warehouse_x : BussinessLayer.IChannel.ICellDeWarehouse_x
    {
        /// <summary>
        /// Always returns the InsertDeviceResponseModel built here, typed as object. Service
        /// failures are written into its status fields rather than stopping the flow, except for a
        /// failed UDI, which ends processing early.
        /// </summary>
        public object SaveDeviceInformation(Warehouse_xDeviceModel obj)
        {
            // Becomes true only when the alias lookup finds a usable catalogue entry. The order
            // lookup, the lost/stolen check and the warehouse receive all require it, and its
            // value is also copied into the response at the end.
            bool IsModelExistInDb = false;
            // Holds the search row whose OrderDetailID matches the looked-up order; the
            // lost/stolen block reads its flags and status from this row.
            OrderDetails orderDetailsLostStolen = null;
            // The response accumulates fields as each stage finishes. Nothing in this method sets
            // IsSuccess to true, and it is set to false only on a save failure or a UDI failure.
            InsertDeviceResponseModel device = new InsertDeviceResponseModel();
            device.SerialNumber = obj.SerialNumber;
            // Forced to true on the request before it goes to UDI generation and to the save call,
            // whatever the caller sent.
            obj.SkipWarehouseInspection = true;
            blSelsaNor_Warehouse blWarehouse = new blSelsaNor_Warehouse();
            IntegrationService.MsServices.msMcheck objMcheck = new IntegrationService.MsServices.msMcheck();
            IntegrationService.MsServices.msTransaction_MS msTransaction = new IntegrationService.MsServices.msTransaction_MS();
            OrderDetailModel orderDetailModel = new OrderDetailModel();
            // The caller's modelnumber is copied to TechnicalName on both the request and the
            // response, so the model number the caller sent is echoed back.
            obj.TechnicalName = obj.modelnumber;
            device.TechnicalName = obj.modelnumber;
            device.originalserialNo = obj.originalserialNo;
            // Empty or null inputs become "" so the lookup never receives nulls. ModelName and
            // Model both take modelnumber, and Capacity takes storagePercent.
            PriceRequest priceRequest = new PriceRequest
            {
                IMEI = string.IsNullOrEmpty(obj.IMEI1) ? "" : obj.IMEI1,
                Make = string.IsNullOrEmpty(obj.Make) ? "" : obj.Make,
                ModelName = string.IsNullOrEmpty(obj.modelnumber) ? "" : obj.modelnumber,
                Model = string.IsNullOrEmpty(obj.modelnumber) ? "" : obj.modelnumber,
                Capacity = string.IsNullOrEmpty(obj.storagePercent) ? "" : obj.storagePercent
            };
            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call To GetAllPhoneModelWithALias", MessageType.Information);
            // The alias lookup returns a JSON string, which is read as a list of SKU rows.
            var PhoneModelResult = new IntegrationService.MsServices.msDeviceMaster().GetAllPhoneModelWithALias(priceRequest);
            List<ReciperoSKU> GetModel = JsonConvert.DeserializeObject<List<ReciperoSKU>>(PhoneModelResult);
            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call To GetAllPhoneModelWithALias", MessageType.Information);
            // Only the first row is used, and it counts only when both DeviceModelID and SKUID are
            // positive. An empty list or zero IDs take the failure branch.
            if (GetModel != null && GetModel.Count > 0 && GetModel[0].DeviceModelID > 0 && GetModel[0].SKUID > 0)
            {
                // The catalogue's DeviceModel replaces the caller's MarketingName on the request.
                // Later, the model match and the Model diagnostic entry compare or store this
                // catalogue name.
                device.MarketingName = GetModel[0].DeviceModel;
                obj.MarketingName = GetModel[0].DeviceModel;
                IsModelExistInDb = true;
                device.IsCallFunction = GetModel[0].IsCallFunction;
                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Success To GetAllPhoneModelWithALias", MessageType.Success);
            }
            else
            {
                // On failure MarketingName keeps the caller's value, and IsModelExistInDb stays
                // false, which turns off every order-related stage below.
                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Failed To GetAllPhoneModelWithALias", MessageType.Failure);
            }
            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call to generate UDIID", MessageType.Information);
            // Runs after the alias step, so the UDI service receives the request with
            // TechnicalName and MarketingName already set.
            var result = objMcheck.Warehouse_xGenerateUDIID(obj);
            // A null service result becomes a null response and goes to the "UDIID Not Generated"
            // branch.
            Warehouse_xResponseMessage udiResponse = (result == null ? null : JsonConvert.DeserializeObject<Warehouse_xResponseMessage>(result));
            if (udiResponse != null && udiResponse.IsSuccess)
            {
                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , UDIID Generated Successfully", MessageType.Information);
                // Data is turned back into text and read as a UDIDModel. The UDI is stored on both
                // the request, so the save call carries it, and the response.
                var UdiidDetails = JsonConvert.DeserializeObject<UDIDModel>((udiResponse.Data).ToString());
                obj.UDI = UdiidDetails.UDI;
                device.UDI = UdiidDetails.UDI;
                // The order lookup runs only when the caller asks for it, the caller is not the
                // default app, and the alias step matched a catalogue model.
                if ((obj.IsOrderDetailCheck) && (!obj.IsDefaultApp) && (IsModelExistInDb))
                {
                    if (!string.IsNullOrEmpty(obj.IMEI1))
                    {
                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call to get OrderdetailID From IMEI", MessageType.Information);
                        // The helper's result is treated as JSON text; a null result makes
                        // orderDetailModel null.
                        dynamic strOrderDetail = getOrderDetailFromIMEI(obj);
                        orderDetailModel = strOrderDetail == null ? null : JsonConvert.DeserializeObject<OrderDetailModel>(strOrderDetail);
                        // PartnerIDs is null only when the caller sent no list. An empty list is
                        // not null, so it enters the first branch and then fails the partner
                        // check.
                        var PartnerIDs = obj.EnterprisePartnerList != null ? obj.EnterprisePartnerList.ToList() : null;
                        if (orderDetailModel != null && PartnerIDs != null)
                        {
                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Sucess To Get OrderDetailID", MessageType.Success);
                            // The order must belong to one of the caller's enterprise partners.
                            // Otherwise the response is marked as an invalid user, and no order
                            // details are copied.
                            if (PartnerIDs.Any(x => x == orderDetailModel.EnterprisePartnerID))
                            {
                                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Sucess To Get OrderDetailID (Valid Partner User)", MessageType.Success);
                                // Writing OrderDetailID onto the request is what allows the
                                // lost/stolen check and the warehouse receive further down.
                                obj.OrderDetailID = orderDetailModel.OrderDetailID;
                                device.SKUID = orderDetailModel.SKUID;
                                device.UserID = orderDetailModel.UserID;
                                device.StoreID = orderDetailModel.StoreID;
                                device.OrderID = orderDetailModel.OrderID;
                                device.OrderDetailID = orderDetailModel.OrderDetailID;
                                device.LocationID = orderDetailModel.LocationID;
                                device.EnterprisePartnerID = orderDetailModel.EnterprisePartnerID;
                                device.CustomerID = orderDetailModel.CustomerID;
                                device.QuotedPrice = orderDetailModel.QuotedPrice;
                                device.PercentageDeduction = orderDetailModel.PercentageDeduction;
                                device.CatalogPartnerPricingID = orderDetailModel.CatalogPartnerPricingID;
                                device.LanguageID = orderDetailModel.LanguageID;
                                device.IsValidUser = true;
                                device.OrderDetailIDStatus = "OrderDetailID Gets Successfully";
                                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call To Get All Device Models", MessageType.Information);
                                blCellDe_Common objCommon = new blCellDe_Common();
                                // The whole phone catalogue is fetched on each call and then
                                // narrowed to the order's SKUID in memory.
                                var phoneModelsJson = objCommon.Warehouse_XGetAllPhoneModels();
                                List<PhoneModel> phoneModelList = phoneModelsJson == null ? null : JsonConvert.DeserializeObject<List<PhoneModel>>(phoneModelsJson);
                                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Check Model is valid or not", MessageType.Information);
                                if (phoneModelList != null)
                                {
                                    var phoneModels = phoneModelList.Where(x => x.SKUID == orderDetailModel.SKUID).ToList();
                                    if (phoneModels != null)
                                    {
                                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , phoneModel Gets Successfully" + phoneModels, MessageType.Information);
                                        // Each non-matching entry sets IsModelMatch to false and
                                        // the first match sets it to true and stops, so the result
                                        // is true if any entry matches. If no entries exist for
                                        // the SKUID, the loop assigns nothing.
                                        foreach (var phoneModel in phoneModels)
                                        {
                                            // An entry is only compared when it has a DeviceModel
                                            // and the request has a modelnumber. The comparison
                                            // itself uses MarketingName.
                                            if (!string.IsNullOrEmpty(phoneModel.DeviceModel) && !string.IsNullOrEmpty(obj.modelnumber))
                                            {
                                                // A match needs the name to equal DeviceModel or
                                                // ModelAlias, ignoring case, and also a storage
                                                // match. StorageCapacity 0 accepts any storage.
                                                // Otherwise the first run of digits in
                                                // storagePercent must equal the capacity: "128 GB"
                                                // gives 128 and matches 128, while "64GB" does not
                                                // match 128.
                                                if (((phoneModel.DeviceModel.ToLower() == obj.MarketingName.ToLower()) ||
                                                    (string.IsNullOrEmpty(phoneModel.ModelAlias) ? false : phoneModel.ModelAlias.ToLower() == obj.MarketingName.ToLower())) &&
                                                    (phoneModel.StorageCapacity == 0 || (!string.IsNullOrEmpty(phoneModel.StorageCapacity.ToString()) && !string.IsNullOrEmpty(obj.storagePercent) && phoneModel.StorageCapacity == Convert.ToInt16(Regex.Match(obj.storagePercent, @"\d+").Value))))
                                                {
                                                    device.IsModelMatch = true;
                                                    device.IsValidDevice = "Valid Device";
                                                    logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Model Is Valid", MessageType.Success);
                                                    break;
                                                }
                                                else
                                                {
                                                    device.IsModelMatch = false;
                                                    device.IsValidDevice = "Device not Match , Invalid Device";
                                                    logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Model Is InValid", MessageType.Success);
                                                }
                                            }
                                            else
                                            {
                                                device.IsModelMatch = false;
                                                device.IsValidDevice = "Device not Match , Invalid Device";
                                                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Model Is InValid", MessageType.Success);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        device.IsModelMatch = false;
                                        device.IsValidDevice = "Device is not available in database";
                                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Device is not available in database", MessageType.Success);
                                    }
                                }
                                else
                                {
                                    device.IsModelMatch = false;
                                    device.IsValidDevice = "Device is not available in database";
                                    logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Device List is Unavailable.", MessageType.Success);
                                }
                            }
                            else
                            {
                                // When the partner does not match, IsModelMatch is set to true and
                                // obj.OrderDetailID is not assigned here, so any value the caller
                                // sent stays on the request.
                                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Sucess To Get OrderDetailID (Invalid Partner User)", MessageType.Success);
                                device.IsValidUser = false;
                                device.OrderDetailIDStatus = "Not a Valid OrderDetailID";
                                device.IsModelMatch = true;
                            }
                        }
                        else if (PartnerIDs != null && orderDetailModel == null)
                        {
                            // Reached when a partner list exists but no order was found for the
                            // IMEI. IsApiBroke marks this for the caller.
                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Failed To Get OrderDetailID", MessageType.Failure);
                            device.OrderDetailIDStatus = "Failed Or OrderDetailID Not Available ";
                            device.IsApiBroke = true;
                        }
                        else
                        {
                            // Reached when the caller sent no partner list. No response status
                            // fields are set in this case.
                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Partner List is Empty", MessageType.Failure);
                        }
                    }
                    else
                    {
                        // With no IMEI, IsModelMatch is set to true. The warehouse receive still
                        // needs an IMEI, so it does not run.
                        device.IsModelMatch = true;
                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , IMEI Not available , ", MessageType.Failure);
                    }
                }
                // These diagnostic entries replace any DiagnosticData the request carried.
                List<DiagnosticData> diagnosticDatas = new List<DiagnosticData>();
                diagnosticDatas.Add(new DiagnosticData { DiagnosticID = (int)SelsaNor_ModelLayer.Enums.DiagnosticID.IMEI1, DiagnosticResult = obj.IMEI1 });
                diagnosticDatas.Add(new DiagnosticData { DiagnosticID = (int)SelsaNor_ModelLayer.Enums.DiagnosticID.IMEI2, DiagnosticResult = obj.IMEI2 });
                // Falls back to SerialNumber when no original serial number is given.
                diagnosticDatas.Add(new DiagnosticData { DiagnosticID = (int)SelsaNor_ModelLayer.Enums.DiagnosticID.OriginalSerialNumber, DiagnosticResult = string.IsNullOrEmpty(obj.originalserialNo) ? obj.SerialNumber : obj.originalserialNo });
                diagnosticDatas.Add(new DiagnosticData { DiagnosticID = (int)SelsaNor_ModelLayer.Enums.DiagnosticID.DeviceOSTypeAndMakeModelYear, DiagnosticResult = obj.DeviceOS });
                diagnosticDatas.Add(new DiagnosticData { DiagnosticID = (int)SelsaNor_ModelLayer.Enums.DiagnosticID.DeviceOSVersion, DiagnosticResult = obj.OS_Version });
                diagnosticDatas.Add(new DiagnosticData { DiagnosticID = (int)SelsaNor_ModelLayer.Enums.DiagnosticID.Vendor, DiagnosticResult = obj.Manufacturer });
                // Uses the catalogue name when the alias step set MarketingName, and otherwise the
                // raw model number.
                diagnosticDatas.Add(new DiagnosticData { DiagnosticID = (int)SelsaNor_ModelLayer.Enums.DiagnosticID.Model, DiagnosticResult = string.IsNullOrEmpty(obj.MarketingName) ? obj.modelnumber : obj.MarketingName });
                diagnosticDatas.Add(new DiagnosticData { DiagnosticID = (int)SelsaNor_ModelLayer.Enums.DiagnosticID.DeviceSize, DiagnosticResult = obj.storagePercent });
                // The colour entry is added only when a colour was sent, so the list has eight or
                // nine entries.
                if (obj.DeviceColor != null)
                {
                    diagnosticDatas.Add(new DiagnosticData { DiagnosticID = (int)SelsaNor_ModelLayer.Enums.DiagnosticID.DeviceColour, DiagnosticResult = obj.DeviceColor });
                }
                obj.DiagnosticData = diagnosticDatas;
                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call To Save DeviceInformation In Selsanor", MessageType.Information);
                // The save runs whenever a UDI was generated, whatever the outcome of the order,
                // partner or model checks.
                var DeviceInfo = msTransaction.SaveDeviceInforInSelsanor(obj);
                Warehouse_xResponseMessage SuccessMessage = (DeviceInfo == null ? null : JsonConvert.DeserializeObject<Warehouse_xResponseMessage>(DeviceInfo));
                // A failed save marks the response but does not stop the lost/stolen check or the
                // receive step below.
                if (SuccessMessage != null && SuccessMessage.IsSuccess)
                {
                    logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,DeviceInformation  Saved Successfully In Selsanor", MessageType.Success);
                    device.DeviceID = SuccessMessage.DeviceID;
                    device.LogTimeID = SuccessMessage.LogTimeID;
                    // Taken from the save response. The receive step below can overwrite it with 0
                    // or 1.
                    device.DeviceAlreadyProcessed = SuccessMessage.DeviceAlreadyProcessed;
                    device.SaveInformationStatus = "Device Information Saved SuceessFully";
                }
                else
                {
                    logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Failed To Save DeviceInformation In Selsanor", MessageType.Failure);
                    device.IsSuccess = false;
                    device.Message = "Failed To Save Device Information";
                    device.SaveInformationStatus = "Device Information Saved Failed";
                }
                if (((obj.IsStolenCheck || obj.IsFmipCheck)) && (obj.IsOrderDetailCheck && obj.OrderDetailID != 0) && (!obj.IsDefaultApp) && (IsModelExistInDb))
                {
                    Dictionary<string, string> ClientInfo = new Dictionary<string, string>();
                    ClientInfo.Add("EnterpriseID", obj.EnterpriseID.ToString());
                    // The partner IDs are sent as one comma-and-space separated string in the
                    // client info.
                    ClientInfo.Add("EnterprisePartnerList", string.Join(", ", obj.EnterprisePartnerList));
                    // Fixed flags for a warehouse-inspection search of this single order detail.
                    // Partner ID 0 and a non-dummy IMEI are passed with the request's IMEI.
                    OrderDetails objOrderDetails = new OrderDetails()
                    {
                        OrderDetailID = obj.OrderDetailID,
                        SkipWarehouseInspection = true,
                        IsEncrypted = false,
                        IsRecieved = "warehouseinspection",
                        EnterprisePartnerID = 0,
                        IsFMIPStolenNeeded = false,
                        IsDummyIMEI = false,
                        IsWarehouse_xRequest = true,
                        IMEI = string.IsNullOrEmpty(obj.IMEI1) ? string.Empty : obj.IMEI1,
                        DeviceCategoryID = (int)SelsaNor_ModelLayer.Enums.DeviceCategory.MobilePhones,
                        DeviceCategoryType = 0,
                        IsCustomFMIP = false,
                        IsCustomLostStolen = false,
                        IsFMIPCustomaize = false,
                        IsLostStolenCustomaize = false
                    };
                    List<OrderDetails> orderCheckDetail = null;
                    logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call To SearchOrderDetailsMiddleCode_Tortevio , To Check FMIP/Loststolen", MessageType.Information);
                    orderCheckDetail = blWarehouse.SearchOrderDetailsMiddleCode_Tortevio(ClientInfo, objOrderDetails, null);
                    // Both the search result and the order model must be non-null. The model is
                    // the initial empty instance when the order-lookup block did not run.
                    if (orderCheckDetail != null && orderDetailModel != null)
                    {
                        // The row is chosen by the looked-up order's OrderDetailID, not by the
                        // request's OrderDetailID.
                        orderDetailsLostStolen = orderCheckDetail.Where(x => x.OrderDetailID == orderDetailModel.OrderDetailID).FirstOrDefault();
                        if (orderDetailsLostStolen != null)
                        {
                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Success response from Lost stolen api", MessageType.Success);
                            device.ExtraPriseValue = orderDetailsLostStolen.ExtraPriseValue;
                            // An empty IsRecieved means the boolean IsLostStolen and IsFMIPLocked
                            // flags decide the outcome. Otherwise the row's OrderDetailStatus text
                            // is compared, ignoring case, against the warehouse status names.
                            if (string.IsNullOrEmpty(orderDetailsLostStolen.IsRecieved))
                            {
                                if (orderDetailsLostStolen.IsLostStolen || orderDetailsLostStolen.IsFMIPLocked)
                                {
                                    obj.OrderDetailID = 0;
                                    device.LostStolenStatus = "LostStolen Status : " + orderDetailsLostStolen.IsLostStolen;
                                    device.FmipLockedStatus = "Fmip Locked Status : " + orderDetailsLostStolen.IsFMIPLocked;
                                    device.IsLoststolen = orderDetailsLostStolen.IsLostStolen;
                                    device.IsFmipLocked = orderDetailsLostStolen.IsFMIPLocked;
                                }
                            }
                            else
                            {
                                // Either FMIP locked or FMIP unlock pending counts as blocked and
                                // zeroes the OrderDetailID.
                                if (orderDetailsLostStolen.OrderDetailStatus.ToLower() == SelsaNor_ModelLayer.Enums.WarehouseStatus.WarehouseFMIPLocked.ToLower() || orderDetailsLostStolen.OrderDetailStatus.ToLower() == SelsaNor_ModelLayer.Enums.WarehouseStatus.WarehouseFMIPUnLockedPending.ToLower())
                                {
                                    obj.OrderDetailID = 0;
                                    device.LostStolenStatus = "LostStolen Status : " + orderDetailsLostStolen.IsLostStolen;
                                    device.FmipLockedStatus = "Fmip Locked Status : " + orderDetailsLostStolen.IsFMIPLocked;
                                    device.IsLoststolen = orderDetailsLostStolen.IsLostStolen;
                                    device.IsFmipLocked = orderDetailsLostStolen.IsFMIPLocked;
                                }
                                else if (orderDetailsLostStolen.OrderDetailStatus.ToLower() == SelsaNor_ModelLayer.Enums.WarehouseStatus.WarehouseLostStolen.ToLower())
                                {
                                    obj.OrderDetailID = 0;
                                    device.LostStolenStatus = "LostStolen Status : " + orderDetailsLostStolen.IsLostStolen;
                                    device.FmipLockedStatus = "Fmip Locked Status : " + orderDetailsLostStolen.IsFMIPLocked;
                                    device.IsLoststolen = orderDetailsLostStolen.IsLostStolen;
                                    device.IsFmipLocked = orderDetailsLostStolen.IsFMIPLocked;
                                }
                                else
                                {
                                    device.LostStolenStatus = "LostStolen Status : " + orderDetailsLostStolen.IsLostStolen;
                                    device.FmipLockedStatus = "Fmip Locked Status : " + orderDetailsLostStolen.IsFMIPLocked;
                                    device.IsLoststolen = false;
                                    device.IsFmipLocked = false;
                                }
                            }
                        }
                        else
                        {
                            // The search returned rows, but none for this order detail.
                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Null response from Lost stolen api", MessageType.Failure);
                            device.LostStolenStatus = "Failed To Check LostStolen";
                        }
                    }
                    else
                    {
                        // Reached when the search returned null, or when the order model is null.
                        // No response status is set here.
                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Null response from Lost stolen api", MessageType.Failure);
                    }
                }
                // The device is received into the warehouse only when every check holds. These
                // include a non-zero OrderDetailID that survived the lost/stolen step, an IMEI, a
                // model match, a successful order lookup, and the caller's IsWMSReceived flag.
                if (obj.OrderDetailID != 0 && !string.IsNullOrEmpty(obj.IMEI1) && device.IsModelMatch && orderDetailModel.IsSuccess && obj.IsWMSReceived && obj.IsOrderDetailCheck && !obj.IsDefaultApp && IsModelExistInDb)
                {
                    DeviceReceiveRequestModel deviceReceiveRequestModel = new DeviceReceiveRequestModel();
                    // The single order detail ID is sent as text in the OrderDetailIds field.
                    deviceReceiveRequestModel.OrderDetailIds = orderDetailModel.OrderDetailID.ToString();
                    deviceReceiveRequestModel.OrderId = orderDetailModel.OrderID;
                    deviceReceiveRequestModel.status = SelsaNor_ModelLayer.Enums.WarehouseStatus.WarehouseReceived.ToString();
                    // The caller's VendorId is recorded as the user making the status change.
                    deviceReceiveRequestModel.UserId = obj.VendorId;
                    logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call To Warehouse Device Receive API", MessageType.Information);
                    var resultdata = blWarehouse.UpdateOrderDetailStatus(deviceReceiveRequestModel);
                    List<Warehouse_xResponseMessage> success = resultdata == null ? null : JsonConvert.DeserializeObject<List<Warehouse_xResponseMessage>>(resultdata);
                    // Only the first element of the response list decides success.
                    if (success != null && success.Count > 0 && success[0].IsSuccess)
                    {
                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,Success Recived Device in Warehouse", MessageType.Success);
                        // A successful receive overrides DeviceAlreadyProcessed from the save step
                        // and resets it to 0.
                        device.DeviceAlreadyProcessed = 0;
                        device.ReceidInWarehouseStatus = "Successfully Received In Warehouse";
                        WarehouseProcessRequestLogModel warehouseProcessRequestLogModel = new WarehouseProcessRequestLogModel();
                        warehouseProcessRequestLogModel.Apllication = "Warehouse-x";
                        warehouseProcessRequestLogModel.OrderDetailID = obj.OrderDetailID;
                        warehouseProcessRequestLogModel.Process = SelsaNor_ModelLayer.Enums.WarehouseStatus.WarehouseReceived.ToString();
                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,Call To Warehouse Device Receive Logs", MessageType.Information);
                        // Records a WarehouseReceived process-log entry for the Warehouse-x
                        // application against the request's OrderDetailID.
                        var logs = WarehouseProcessLogs(warehouseProcessRequestLogModel);
                        WarehouseProcessResponseModel sucessready = JsonConvert.DeserializeObject<WarehouseProcessResponseModel>(logs);
                        if (warehouseProcessRequestLogModel != null)
                        {
                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,Success Warehouse Device Receive Logs", MessageType.Success);
                        }
                        else
                        {
                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,Failed Warehouse Device Receive Logs", MessageType.Failure);
                        }
                    }
                    else if (success == null)
                    {
                        device.DeviceAlreadyProcessed = 1;
                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,Failed Warehouse to Save Device Information", MessageType.Failure);
                    }
                }
                // These fields echo the request back to the caller. DeviceModel is the raw model
                // number, not the catalogue name.
                device.WarehouseAdminID = obj.WarehouseAdminID;
                device.UDI = UdiidDetails.UDI;
                device.IMEI = obj.IMEI1;
                device.DeviceVendor = obj.Manufacturer;
                device.DeviceModel = obj.modelnumber;
                device.DeviceColor = obj.DeviceColor;
                device.StorageCapacity = obj.storagePercent;
            }
            else
            {
                // Without a UDI, the save, lost/stolen and receive stages are all skipped. The
                // response then carries only fields set before this point, plus the failure
                // message.
                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,Failed To Generate UDIID", MessageType.Failure);
                device.IsSuccess = false;
                device.Message = "UDIID Not Generated";
            }
            // Set on both paths, so the caller always learns whether the alias lookup matched a
            // catalogue model.
            device.IsMOdelExistsInDB = IsModelExistInDb;
            return device;
        }
    }
}
