/*
 * Registers a scanned device for warehouse processing and builds one InsertDeviceResponseModel
 * describing every step's outcome. The method runs in a fixed order: optional SKU insert, UDI
 * generation, order-detail lookup with partner and model checks, saving device diagnostics, an iOS
 * lost/stolen and FMIP check, and finally marking the order detail as received. Each later step
 * reads fields written into the incoming Warehouse_xDeviceModel by earlier steps, chiefly UDI,
 * OrderDetailID and DiagnosticData. If UDI generation fails, every step after it is skipped. In
 * every path the caller gets a response object rather than an exception raised by this method.
 */
using BussinessLayer;
using SelsaNor_ModelLayer;
using FileLogger;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Warehouse_x : IChannel.ICellDeWarehouse_x
    {
        /// <summary>
        /// Calls the remote services one after another and records each outcome on the response.
        /// Failures in the SKU, lookup, lost/stolen and receive steps are logged and flagged, and
        /// processing continues. IsSuccess is set to false only when UDI generation or the device
        /// save fails.
        /// </summary>
        public object SaveDeviceInformation_Warehouse_X_Lite(Warehouse_xDeviceModel obj)
        {

            #region Variables
            // Stays null unless the order-detail search finds a row whose OrderDetailID matches
            // the looked-up order detail.
            OrderDetails lost_stolen_and_fmip_status = null;
            InsertDeviceResponseModel warehouse_device_res = new InsertDeviceResponseModel();
            // The serial number is copied before any remote call, so even a UDI failure returns it
            // to the caller.
            warehouse_device_res.SerialNumber = obj.SerialNumber;
            // Forced on the incoming model before it is passed to the UDI and save services, so
            // those calls always see it as true.
            obj.SkipWarehouseInspection = true;
            blSelsaNor_Warehouse BL_selsanor_warehouse = new blSelsaNor_Warehouse();
            msMcheck ms_mcheck = new msMcheck();
            msTransaction_MS ms_transaction = new msTransaction_MS();
            // Starts as an empty instance, not null, and is replaced only when the IMEI lookup
            // runs. The receive step reads IsSuccess from whichever instance is left here.
            OrderDetailModel order_detail_model = new OrderDetailModel();
            #endregion


            // Default-app requests skip the SKU insert. The insert result is only logged, so a
            // failed insert does not change the response.
            if (!obj.IsDefaultApp)
            {
                var insert_sku_message = new InsertSkuModel
                {
                    #region Mapping
                    IMEI = string.IsNullOrEmpty(obj.IMEI1) ? "" : obj.IMEI1,
                    DeviceManufacturer = string.IsNullOrEmpty(obj.Manufacturer) ? "" : obj.Manufacturer,
                    DeviceModelName = string.IsNullOrEmpty(obj.modelnumber) ? "" : obj.modelnumber,
                    StorageCapacity = string.IsNullOrEmpty(obj.storagePercent) ? 0 : Convert.ToInt16(Regex.Match(obj.storagePercent, @"\d+").Value),
                    TAC = string.IsNullOrEmpty(obj.IMEI1) ? "" : obj.IMEI1.Substring(0, 8),
                    DeviceModelAliasName = string.IsNullOrEmpty(obj.modelnumber) ? "" : obj.modelnumber
                    #endregion
                };

                #region Insert SKU To Selsanor And MCheck
                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call To Insert SKU",MessageType.Information);
                blCellDe_Common BL_selsanor_com = new blCellDe_Common();
                var insert_sku_to_selsanor = BL_selsanor_com.Warehouse_XInsertSKU(insert_sku_message);
                // A null service reply leaves the list null, and that is reported as a failed
                // insert.
                List<InsertSkuModel> insert_sku_response = insert_sku_to_selsanor != null ? JsonConvert.DeserializeObject<List<InsertSkuModel>>(insert_sku_to_selsanor) : null;

                if (insert_sku_response != null)
                {
                    logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Success To Insert SKU",MessageType.Response);
                }
                else
                {
                    logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Failed To Insert SKU", MessageType.Error);
                }
                #endregion
            }

            #region Generate UDIID
            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call to generate UDIID", MessageType.Information);
            // The whole model is sent, with SkipWarehouseInspection already forced to true.
            var generate_UDIID = ms_mcheck.Warehouse_xGenerateUDIID(obj);
            // When the service returns null, the ternary passes that null through, which sends
            // control to the UDI failure branch.
            Warehouse_xResponseMessage generate_UDIID_Response = generate_UDIID != null ? JsonConvert.DeserializeObject<Warehouse_xResponseMessage>(generate_UDIID) : generate_UDIID;

            // Every remaining step, including the device save, depends on a successful UDI.
            // Without one, the method returns with only the serial number and the failure message.
            if( generate_UDIID_Response != null && generate_UDIID_Response.IsSuccess)
            {
                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , UDIID Generated Successfully",MessageType.Information);
                // The UDI is taken from the response's Data payload and written onto obj, so the
                // save call further down sends it to the service.
                var UDIID_Model = JsonConvert.DeserializeObject<UDIDModel>(generate_UDIID_Response.Data.ToString());
                obj.UDI = UDIID_Model.UDI;

                #region Order Detail Id
                warehouse_device_res.UDI = UDIID_Model.UDI;
                // The order-detail lookup and validation run only when the caller asks for the
                // check and the request is not from the default app. Otherwise OrderDetailID keeps
                // its incoming value.
                if (obj.IsOrderDetailCheck && !obj.IsDefaultApp)
                {
                    if (!string.IsNullOrEmpty(obj.IMEI1))
                    {
                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call to get OrderdetailID From IMEI",MessageType.Information);
                        var get_orderdetail_id = getOrderDetailFromIMEI(obj);
                        // A null reply turns order_detail_model into null, which the branches
                        // below treat as a failed lookup.
                        order_detail_model = get_orderdetail_id != null ? JsonConvert.DeserializeObject<OrderDetailModel>(get_orderdetail_id) : null;

                        // The list is copied so it can be searched below. A null partner list
                        // stays null and falls through to the "Partner List is Empty" branch.
                        var partner_list = obj.EnterprisePartnerList != null ? obj.EnterprisePartnerList.ToList() : null;
                        
                        if (order_detail_model != null && partner_list != null)
                        {
                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Sucess To Get OrderDetailID",MessageType.Response);
                            // The order detail is accepted only when its EnterprisePartnerID is
                            // one of the caller's partners. Otherwise the caller is marked as an
                            // invalid user.
                            if (partner_list.Any(x => x == order_detail_model.EnterprisePartnerID))
                            {
                                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Sucess To Get OrderDetailID (Valid Partner User)", MessageType.Response);
                                // Writing OrderDetailID onto obj is what later enables the
                                // lost/stolen search and the warehouse-received update, since both
                                // require a non-zero value.
                                obj.OrderDetailID = order_detail_model.OrderDetailID;
                                
                                #region Mapping OrderDetail_Response To WarehouseDeviceResponse
                                warehouse_device_res.SKUID = order_detail_model.SKUID;
                                warehouse_device_res.UserID = order_detail_model.UserID;
                                warehouse_device_res.StoreID = order_detail_model.StoreID;
                                warehouse_device_res.OrderID = order_detail_model.OrderID;
                                warehouse_device_res.OrderDetailID = order_detail_model.OrderDetailID;
                                warehouse_device_res.LocationID = order_detail_model.LocationID;
                                warehouse_device_res.EnterprisePartnerID = order_detail_model.EnterprisePartnerID;
                                warehouse_device_res.CustomerID = order_detail_model.CustomerID;
                                warehouse_device_res.QuotedPrice = order_detail_model.QuotedPrice;
                                warehouse_device_res.PercentageDeduction = order_detail_model.PercentageDeduction;
                                warehouse_device_res.CatalogPartnerPricingID = order_detail_model.CatalogPartnerPricingID;
                                warehouse_device_res.IsValidUser = true;
                                warehouse_device_res.OrderDetailIDStatus = "OrderDetailID Gets Successfully";
                                #endregion

                                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call To Get All Device Models",MessageType.Information);
                                blCellDe_Common BL_selsanor_common = new blCellDe_Common();
                                // All phone models are fetched and then filtered in memory by the
                                // order's SKUID.
                                var phone_model_list = BL_selsanor_common.Warehouse_XGetAllPhoneModels();
                                List<PhoneModel> phone_model_list_res = phone_model_list != null ? JsonConvert.DeserializeObject<List<PhoneModel>>(phone_model_list) : null;

                                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Check Model is valid or not",MessageType.Information);
                                if (phone_model_list_res != null)
                                {   
                                    var orderdetail_skuid = phone_model_list_res.Where(x => x.SKUID == order_detail_model.SKUID).ToList();
                                    if ( orderdetail_skuid != null)
                                    {
                                        logger.LogMessage($"API:JalriRa_Gateway, Method : SaveDeviceInformation , phoneModel Gets Successfully{orderdetail_skuid}", MessageType.Information);
                                        // An item that fails the checks writes the invalid-device
                                        // result. A later item that matches overwrites it and
                                        // breaks out of the loop. The final value therefore
                                        // reflects whether any model with this SKUID matched. An
                                        // empty list sets neither field.
                                        foreach (var item in orderdetail_skuid)
                                        {
                                            if (!string.IsNullOrEmpty(item.DeviceModel) && !string.IsNullOrEmpty(obj.modelnumber))
                                            {
                                                // Matching ignores case and accepts either name
                                                // containing the other, for the model name or for a
                                                // non-empty alias. For example, the catalog name
                                                // "Galaxy S21 Ultra" matches the reported "galaxy
                                                // s21".
                                                if (item.DeviceModel.ToLower().Contains(obj.modelnumber.ToLower()) ||
                                                obj.modelnumber.ToLower().Contains(item.DeviceModel.ToLower()) ||
                                                item.DeviceModel.ToLower() == obj.modelnumber.ToLower() ||
                                                ((!string.IsNullOrEmpty(item.ModelAlias)) && (item.ModelAlias.ToLower().Contains(obj.modelnumber.ToLower()) ||
                                                obj.modelnumber.ToLower().Contains(item.ModelAlias.ToLower()) ||
                                                item.ModelAlias.ToLower() == obj.modelnumber.ToLower()))
                                                )
                                                {
                                                    // A catalog storage of 0 matches any storage.
                                                    // Otherwise it must equal the digits parsed from
                                                    // storagePercent, so 128 matches "128 GB" but not
                                                    // "256GB".
                                                    if (item.StorageCapacity == 0 || (!string.IsNullOrEmpty(item.StorageCapacity.ToString())  && !string.IsNullOrEmpty(obj.storagePercent) && item.StorageCapacity == Convert.ToInt16(Regex.Match(obj.storagePercent, @"\d+").Value)))
                                                    {
                                                        warehouse_device_res.IsModelMatch = true;
                                                        warehouse_device_res.IsValidDevice = "Valid Device";
                                                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Model Is Valid",MessageType.Response);
                                                        // Breaking here skips the invalid-device assignments
                                                        // below, so the valid result stands.
                                                        break;
                                                    }
                                                }
                                            }
                                            warehouse_device_res.IsModelMatch = false;
                                            warehouse_device_res.IsValidDevice = "Device not Match , Invalid Device";
                                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Model Is InValid", MessageType.Response);
                                        }
                                    }
                                    else
                                    {
                                        warehouse_device_res.IsModelMatch = false;
                                        warehouse_device_res.IsValidDevice = "Device is not available in database";
                                        logger.LogMessage($"API:JalriRa_Gateway, Method : SaveDeviceInformation , Device is not available in database", MessageType.Response);
                                    }
                                }
                                else
                                {
                                    warehouse_device_res.IsModelMatch = false;
                                    warehouse_device_res.IsValidDevice = "Device is not available in database";
                                    logger.LogMessage($"API:JalriRa_Gateway, Method : SaveDeviceInformation , Device List is Unavailable.", MessageType.Response);
                                }
                            }
                            else
                            {
                                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Sucess To Get OrderDetailID (Invalid Partner User)", MessageType.Response);
                                warehouse_device_res.IsValidUser = false;
                                warehouse_device_res.OrderDetailIDStatus = "Not a Valid OrderDetailID";
                                // Here the caller is an invalid partner user, yet IsModelMatch is
                                // set to true. obj.OrderDetailID is not assigned in this branch.
                                warehouse_device_res.IsModelMatch = true;
                            }
                        }
                        else if(partner_list != null && order_detail_model == null)
                        {
                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Failed To Get OrderDetailID",MessageType.Error);
                            warehouse_device_res.OrderDetailIDStatus = "Failed Or OrderDetailID Not Available " ;
                            warehouse_device_res.IsApiBroke = true;
                        }
                        else
                        {
                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Partner List is Empty",MessageType.Error);
                        }
                    }
                    else
                    {
                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , IMEI Not available , ",MessageType.Error);
                    }
                }
                #endregion

                #region Diagnostic Request Message To Save Device Info in Selsanor
                // Eight entries are always added, including ones whose values are null or empty,
                // such as a missing IMEI2. Color is added only when it is non-null.
                List<DiagnosticData> diagnostic_List = new List<DiagnosticData>();
                diagnostic_List.Add(new DiagnosticData { DiagnosticID = (int)DiagnosticDataType.IMEI1, DiagnosticResult = obj.IMEI1 });
                diagnostic_List.Add(new DiagnosticData { DiagnosticID = (int)DiagnosticDataType.IMEI2, DiagnosticResult = obj.IMEI2 });
                diagnostic_List.Add(new DiagnosticData { DiagnosticID = (int)DiagnosticDataType.SerialNumber, DiagnosticResult = obj.SerialNumber});
                diagnostic_List.Add(new DiagnosticData { DiagnosticID = (int)DiagnosticDataType.DeviceOS, DiagnosticResult = obj.DeviceOS});
                diagnostic_List.Add(new DiagnosticData { DiagnosticID = (int)DiagnosticDataType.OS_Version, DiagnosticResult = obj.OS_Version});
                diagnostic_List.Add(new DiagnosticData { DiagnosticID = (int)DiagnosticDataType.Manufacturer, DiagnosticResult = obj.Manufacturer});
                diagnostic_List.Add(new DiagnosticData { DiagnosticID = (int)DiagnosticDataType.Model, DiagnosticResult = obj.modelnumber});
                diagnostic_List.Add(new DiagnosticData { DiagnosticID = (int)DiagnosticDataType.StorageCapacity, DiagnosticResult = obj.storagePercent});
                if(obj.DeviceColor != null)
                {
                   diagnostic_List.Add(new DiagnosticData { DiagnosticID = (int)DiagnosticDataType.Color, DiagnosticResult = obj.DeviceColor });
                }

                // This replaces any diagnostic data the caller sent, so the saved device carries
                // exactly this list.
                obj.DiagnosticData = diagnostic_List;
                #endregion

                #region Save Device Information in Selsanor
                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call To Save DeviceInformation In Selsanor",MessageType.Information);
                // The save happens before the lost/stolen check, so it is sent the OrderDetailID
                // as it stands at this point.
                var device_info_incellde = ms_transaction.SaveDeviceInforInSelsanor_X_Lite(obj);
                Warehouse_xResponseMessage device_info_response = device_info_incellde != null ? JsonConvert.DeserializeObject<Warehouse_xResponseMessage>(device_info_incellde) : null;
                if(device_info_response != null && device_info_response.IsSuccess)
                {
                    logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,DeviceInformation  Saved Successfully In Selsanor", MessageType.Response);
                    warehouse_device_res.DeviceID = device_info_response.DeviceID;
                    warehouse_device_res.LogTimeID = device_info_response.LogTimeID;
                    // The save service's flag is copied here. A successful warehouse receive later
                    // resets it to 0, and a null receive response sets it to 1.
                    warehouse_device_res.DeviceAlreadyProcessed = device_info_response.DeviceAlreadyProcessed;
                    warehouse_device_res.SaveInformationStatus = "Device Information Saved SuceessFully";
                }
                else
                {
                    logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Failed To Save DeviceInformation In Selsanor", MessageType.Error);
                    // A failed save does not stop the lost/stolen or receive steps that follow.
                    warehouse_device_res.IsSuccess = false;
                    warehouse_device_res.Message = "Failed To Save Device Information";
                    warehouse_device_res.SaveInformationStatus = "Device Information Saved Failed";
                }
                #endregion

                // The comparison ignores case, so "iOS" and "IOS" both qualify.
                if (!string.IsNullOrEmpty(obj.DeviceOS) && (obj.DeviceOS.ToLower()) == "ios")
                {
                    if (obj.IsStolenCheck || obj.IsFmipCheck)
                    {
                        // These are the same request conditions as the lookup, plus a non-zero
                        // OrderDetailID. So the check runs only for a valid partner's order
                        // detail, or one supplied already set by the caller.
                        if (obj.IsOrderDetailCheck && obj.OrderDetailID != 0 && !string.IsNullOrEmpty(obj.IMEI1) && !obj.IsDefaultApp)
                        {
                            #region "Search OrderDetails For 'MiddleCode'"

                            Dictionary<string, string> search_orderdetail = new Dictionary<string, string>();
                            search_orderdetail.Add("EnterpriseID", obj.EnterpriseID.ToString());
                            // The partner IDs are sent as a single comma-and-space separated
                            // string, for example "12, 40".
                            search_orderdetail.Add("EnterprisePartnerList", string.Join(", ", obj.EnterprisePartnerList));
                            // The search criteria are fixed apart from the order detail ID, which
                            // is what the search is asked to find.
                            var orderdetail_model = new OrderDetails            //For Searching OrderDetails
                            {
                                OrderDetailID = obj.OrderDetailID,
                                SkipWarehouseInspection = true,
                                IsEncrypted = false,
                                IsRecieved = "warehouseinspection",
                                EnterprisePartnerID = 0,
                                IsFMIPStolenNeeded = false,
                                IsDummyIMEI = false,
                            };
                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call To Check Loststolen",MessageType.Information);
                            List<OrderDetails> res = BL_selsanor_warehouse.SearchOrderDetailsMiddleCode(search_orderdetail, orderdetail_model, null);
                            if (res != null && order_detail_model != null)
                            {
                                // Only the row for the looked-up order detail is used. Other
                                // returned rows are ignored.
                                lost_stolen_and_fmip_status = res
                                    .Where(x => x.OrderDetailID == order_detail_model.OrderDetailID)
                                    .FirstOrDefault();
                            }

                            if (lost_stolen_and_fmip_status != null)
                            {
                                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Success response from Lost stolen api",MessageType.Response);
                                if (lost_stolen_and_fmip_status.IsLostStolen || lost_stolen_and_fmip_status.IsFMIPLocked)
                                {
                                    // Zeroing OrderDetailID blocks the warehouse-received update
                                    // below, which requires a non-zero ID. The device save has
                                    // already run with the earlier value.
                                    obj.OrderDetailID = 0;
                                }
                                // The status strings embed the boolean text, giving values such as
                                // "LostStolen Status : True".
                                warehouse_device_res.LostStolenStatus = "LostStolen Status : " + lost_stolen_and_fmip_status.IsLostStolen;
                                warehouse_device_res.FmipLockedStatus = "Fmip Locked Status : " + lost_stolen_and_fmip_status.IsFMIPLocked;
                                warehouse_device_res.IsLoststolen = lost_stolen_and_fmip_status.IsLostStolen;
                                warehouse_device_res.IsFmipLocked = lost_stolen_and_fmip_status.IsFMIPLocked;
                            }
                            else
                            {
                                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Null response from Lost stolen api",MessageType.Error);
                                warehouse_device_res.LostStolenStatus = "Failed To Check LostStolen";
                            }
                            #endregion
                        }
                    }
                }
                #region Device Has Been Received At Warehouse
                // Receiving requires every one of these: a set order detail, an IMEI, a model
                // match, a successful lookup, the caller's WMS and order-detail flags, and a
                // request that is not from the default app.
                if (obj.OrderDetailID != 0 && !string.IsNullOrEmpty(obj.IMEI1) && warehouse_device_res.IsModelMatch
                    && order_detail_model.IsSuccess && obj.IsWMSReceived && obj.IsOrderDetailCheck && !obj.IsDefaultApp)
                {
                    // The order detail ID is sent as text in OrderDetailIds, and the caller's
                    // VendorId is recorded as the acting user.
                    var WmsDeviceReceive_Msg = new DeviceReceiveRequestModel()
                    {
                        OrderDetailIds = order_detail_model.OrderDetailID.ToString(),
                        OrderId = order_detail_model.OrderID,
                        status = Enums.WarehouseStatus.WarehouseReceived.ToString(),
                        UserId = obj.VendorId
                    };
                    logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation , Call To Warehouse Device Receive API",MessageType.Information);
                    var DeviceReceive_Response = BL_selsanor_warehouse.UpdateOrderDetailStatus(WmsDeviceReceive_Msg);
                    List<Warehouse_xResponseMessage> res = DeviceReceive_Response != null ? JsonConvert.DeserializeObject<List<Warehouse_xResponseMessage>>(DeviceReceive_Response) : null;
                    // Success is judged only by the first element of the returned list.
                    if (res != null && res.Count > 0 && res[0].IsSuccess)
                    {
                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,Success Recived Device in Warehouse",MessageType.Response);
                        warehouse_device_res.DeviceAlreadyProcessed = 0;
                        warehouse_device_res.ReceidInWarehouseStatus = "Successfully Received In Warehouse";
                        // The process log is written only after a successful receive. Its result
                        // is logged but does not change the response.
                        WarehouseProcessRequestLogModel warehouse_log = new WarehouseProcessRequestLogModel()
                        {
                            Apllication = "Warehouse-x", //Device application name
                            OrderDetailID = obj.OrderDetailID,
                            Process = Enums.WarehouseStatus.WarehouseReceived.ToString(), //Process Name
                        };
                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,Call To Warehouse Device Receive Logs",MessageType.Information);
                        WarehouseProcessResponseModel log_response = JsonConvert.DeserializeObject<WarehouseProcessResponseModel>(WarehouseProcessLogs(warehouse_log));
                        if (log_response != null)
                        {
                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,Success Warehouse Device Receive Logs",MessageType.Response);
                        }
                        else
                        {
                            logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,Failed Warehouse Device Receive Logs",MessageType.Error);
                        }
                    }
                    else if(res == null)
                    {
                        warehouse_device_res.DeviceAlreadyProcessed = 1;
                        logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,Failed Warehouse to Save Device Information",MessageType.Error);
                    }
                }
                #endregion
                #region Device Response Mapping
                warehouse_device_res.WarehouseAdminID = obj.WarehouseAdminID;
                // The same UDI already set after generation is written again, together with the
                // device details echoed from the request.
                warehouse_device_res.UDI = UDIID_Model.UDI;
                warehouse_device_res.IMEI = obj.IMEI1;
                warehouse_device_res.DeviceVendor = obj.Manufacturer;
                warehouse_device_res.DeviceModel = obj.modelnumber;
                warehouse_device_res.DeviceColor = obj.DeviceColor;
                warehouse_device_res.StorageCapacity = obj.storagePercent;
                #endregion
            }
            else 
            {
                logger.LogMessage("API:JalriRa_Gateway, Method : SaveDeviceInformation ,Failed To Generate UDIID", MessageType.Error);
                warehouse_device_res.IsSuccess = false;
                warehouse_device_res.Message = "UDIID Not Generated";
            }
            #endregion
            // The same response object is returned on every path, with whichever step results were
            // filled in.
            return warehouse_device_res;
        }
    }
}
