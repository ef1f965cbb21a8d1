/*
 * Validates a batch of devices received at a warehouse against their order lines and a master
 * catalog of phone models. It fetches the order lines for the request, the catalog and the
 * warehouse's users. Each line whose enterprise partner belongs to the request is then checked by
 * SKU, model name and storage. Each matching line is marked received if it was not yet, and
 * optionally gets a lost/stolen and FMIP lock lookup. All matched devices are then sent in one
 * batched IMEI update tagged with the user IDs. The order lines are returned with their validity
 * flags filled in.
 */
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using static SelsaNor_ModelLayer.Enums;
using FileLogger;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using BussinessLayer.Channels;
using Ghostscript.NET;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Data;
using System.Net.Http.Headers;
using BarcodeLib;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Warehouse_x : ICellDeWarehouse_x
    {
        /// <summary>
        /// Method to get order details based on IMEI or OrderDetailID
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="headers"></param>
        /// <returns>List<OrderDetailModel></returns>
        public List<OrderDetailModel> getOrderDetailsFromIMEIOrOrderDetailID(CommonBulkOrderDetailModel obj, HttpRequestHeaders headers)
        {
            // This instance serves the receive-status update and the lost/stolen lookup; the
            // separate instance created further down is used only to read the warehouse users.
            blSelsaNor_Warehouse blWarehouse = new blSelsaNor_Warehouse();
            // Holds the order detail picked from the most recent lost/stolen lookup. It is
            // overwritten for each item that reaches that lookup.
            OrderDetails details = null;

            var isValid = false;
            List<OrderDetailModel> orderDetailResult = new List<OrderDetailModel>();
            // Work is done only when a request with a bulk detail list is given; otherwise the
            // empty list created above is returned as is.
            if (obj != null && obj.bulkOrderDetail != null && !isValid)
            {
                // From here the result is whatever the order-detail service returns, so a null
                // service response leads to a null return rather than an empty list.
                orderDetailResult = null;


                blCellDe_Common objCommon = new blCellDe_Common();
                List<PhoneModel> masterDbDevice = null;
                logger.LogMessage("Gateway : blCellde_Warehouse_x , Method : getOrderDetailsFromIMEIOrOrderDetailID , Call to get all phone model list", MessageType.debug);
                // The catalog comes back as a JSON string. A null string leaves masterDbDevice
                // null, which skips all per-item checks and the IMEI update further down.
                var phoneModels = objCommon.Warehouse_XGetAllPhoneModels();
                masterDbDevice = phoneModels != null ? JsonConvert.DeserializeObject<List<PhoneModel>>(phoneModels) : null;

                IntegrationService.MsServices.msTransaction_MS ms = new IntegrationService.MsServices.msTransaction_MS();
                logger.LogMessage("Gateway : blCellde_Warehouse_x , Method : getOrderDetailsFromIMEIOrOrderDetailID, Call to MS (getOrderDetailsFromIMEIOrOrderDetailID) ", MessageType.debug);
                var msResult = ms.getOrderDetailsFromIMEIOrOrderDetailID(obj);
                // A null service response stays null. Otherwise the JSON is turned into one
                // OrderDetailModel per order line found for the given IMEIs or order detail IDs.
                orderDetailResult = msResult != null ? JsonConvert.DeserializeObject<List<OrderDetailModel>>(msResult) : msResult;
                // Collects every device that passes the model check so that one batched IMEI
                // update can be sent after the loop, tagged with this batch's BatchManagementID.
                UpdateIMEIRequestModel updateIMEIObj = new UpdateIMEIRequestModel();
                updateIMEIObj.BatchManagementID = obj.BatchManagementID;
                updateIMEIObj.list = new List<UpdateIMEIModel>();

                // Partner IDs are copied into a list and used below to decide whether each
                // returned order line belongs to a partner the caller may handle.
                List<int> NewPartnerList = obj.EnterprisePartnerList.ToList();

                blSelsaNor_Warehouse bl_warehouse = new blSelsaNor_Warehouse();
                Warehouse_UserModel warehouse_UserModel = new Warehouse_UserModel();
                warehouse_UserModel.UserID = obj.UserID;
                warehouse_UserModel.WarehouseID = obj.WarehouseID;
                warehouse_UserModel.SubscriberProductID = obj.SubscriberProductID;
                logger.LogMessage("Gateway : blCellDe_Warehouse_x ,Method : getOrderDetailsFromIMEIOrOrderDetailID , Call To Get All Users", MessageType.debug);
                // GetAllUsers returns a JSON envelope whose Data holds another JSON document with
                // the user list. Users are looked up by user, warehouse and subscriber product.
                Warehouse_xResponseMessage result_Msg = JsonConvert.DeserializeObject<Warehouse_xResponseMessage>(bl_warehouse.GetAllUsers(warehouse_UserModel));
                CommonRoleEUserModel response = null;
                if (result_Msg != null && result_Msg.IsSuccess && result_Msg.Data != null)
                {
                    response =JsonConvert.DeserializeObject<CommonRoleEUserModel>(result_Msg.Data.ToString());
                    // User IDs are joined with commas for the IMEI update; for example, users 5
                    // and 9 give "5,9". If there are no users, or the lookup fails, Users is left
                    // unset.
                    var userIDs = response.users?.Select(x => x.UserID).ToList().ToArray();
                    if (userIDs != null)
                    {
                        updateIMEIObj.Users = string.Join(",", userIDs);
                        logger.LogMessage("Gateway : blCellDe_Warehouse_x ,Method : getOrderDetailsFromIMEIOrOrderDetailID , Success", MessageType.info);
                    }
                }
                // Per-item checks need both the order lines and the catalog. When either is
                // missing, the catalog failure is logged first, then the order-detail failure.
                if (orderDetailResult != null && masterDbDevice != null)
                {
                    logger.LogMessage("Gateway : blCellde_Warehouse_x , Method : getOrderDetailsFromIMEIOrOrderDetailID, Get Phone Models and (getOrderDetailsFromIMEIOrOrderDetailID) ", MessageType.info);

                    foreach (var item in orderDetailResult)
                    {
                        // Lines from partners outside the request's list only get IsValidUser =
                        // false. They skip the model check, the receive call and the IMEI update.
                        var IsValidPartnerId = NewPartnerList.Any(x => x == item.EnterprisePartnerID);
                        if (IsValidPartnerId)
                        {
                            item.IsValidUser = true;
                            // Pairs the order line with the caller's bulk entry by DeviceID. If no
                            // entry shares the DeviceID, its MarketingName is treated as missing
                            // and no catalog row can match.
                            BulkOrderDetailModel bulkOrderDetailModel = obj.bulkOrderDetail.Where(x => x.DeviceID == item.DeviceID)?.FirstOrDefault();

                            logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID , Check Model is valid or not", MessageType.debug);
                            // Catalog rows are matched by SKU first. When no row shares the SKU
                            // the loop below runs zero times, and the line's match fields keep the
                            // values deserialized from the service.
                            var matchedSkus = masterDbDevice.Where(o => o.SKUID == item.SKUID)?.ToList();
                            if (matchedSkus != null)
                            {
                                foreach (var matchedSku in matchedSkus)
                                {
                                    // Names are compared case-insensitively and a MarketingName is
                                    // required. For example, MarketingName "IPHONE 12" matches
                                    // DeviceModel "iPhone 12". It also matches when the row's
                                    // ModelAlias equals either the MarketingName or the
                                    // TechnicalName.
                                    var modelmatch = !String.IsNullOrEmpty(matchedSku.DeviceModel) && !String.IsNullOrEmpty(bulkOrderDetailModel?.MarketingName)
                                        && (matchedSku.DeviceModel.ToLower() == bulkOrderDetailModel.MarketingName.ToLower()
                                        || (!String.IsNullOrEmpty(matchedSku.ModelAlias) && (matchedSku.ModelAlias.ToLower() == bulkOrderDetailModel.MarketingName.ToLower() || matchedSku.ModelAlias.ToLower() == bulkOrderDetailModel.TechnicalName?.ToLower())));

                                    // A catalog StorageCapacity of 0 accepts any storage.
                                    // Otherwise the first run of digits in storagePercent must
                                    // equal the capacity; for example, "128GB" yields 128 and
                                    // matches a capacity of 128.
                                    if (modelmatch && (matchedSku.StorageCapacity == 0 || (!String.IsNullOrEmpty(matchedSku.StorageCapacity.ToString()) && !String.IsNullOrEmpty(bulkOrderDetailModel.storagePercent) && matchedSku.StorageCapacity == Convert.ToInt16(Regex.Match(bulkOrderDetailModel.storagePercent, @"\d+").Value))))
                                    {

                                        // Only matched devices are queued for the IMEI update,
                                        // with their device ID, order detail ID and IMEI as they
                                        // came from the order line.
                                        UpdateIMEIModel updateIMEIModel = new UpdateIMEIModel
                                        {
                                            DeviceID = item.DeviceID,
                                            OrderDetailID = item.OrderDetailID,
                                            IMEI = item.IMEI
                                        };
                                        updateIMEIObj.list.Add(updateIMEIModel);

                                        //Warehouse_X Receive API
                                        if (!item.IsReceived)
                                        {
                                            // Marks this single order line as WarehouseReceived on
                                            // behalf of the calling user. Lines already flagged
                                            // IsReceived are not sent again.
                                            DeviceReceiveRequestModel deviceReceiveObj = new DeviceReceiveRequestModel();
                                            deviceReceiveObj.OrderDetailIds = item.OrderDetailID.ToString();
                                            deviceReceiveObj.OrderId = item.OrderID;
                                            deviceReceiveObj.status = WarehouseStatus.WarehouseReceived.ToString();
                                            deviceReceiveObj.UserId = obj.UserID;
                                            logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID , Call To Warehouse Device Receive API", MessageType.debug);
                                            var deviceReceiveResponse = blWarehouse.UpdateOrderDetailStatus(deviceReceiveObj);                                            
                                            // The status service answers with a list; only its
                                            // first entry's IsSuccess decides whether the receive
                                            // step is logged as a process step.
                                            List<Warehouse_xResponseMessage> receiveResponseList = deviceReceiveResponse != null ? JsonConvert.DeserializeObject<List<Warehouse_xResponseMessage>>(deviceReceiveResponse) : deviceReceiveResponse;
                                            if (receiveResponseList != null && receiveResponseList.Count > 0 && receiveResponseList[0].IsSuccess)
                                            {
                                                logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID ,Success Received Device in Warehouse OrderdetailID : " + item.OrderDetailID, MessageType.info);

                                                //Log API Started

                                                WarehouseProcessRequestLogModel logObj = new WarehouseProcessRequestLogModel();
                                                // Records the receive step for this order detail
                                                // under the warehouse application name through
                                                // WarehouseProcessLogs. Any non-null parsed reply
                                                // counts as success.
                                                logObj.Apllication = "Warehouse-x";
                                                logObj.OrderDetailID = item.OrderDetailID;
                                                logObj.Process = WarehouseStatus.WarehouseReceived.ToString();
                                                logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID ,Call To Warehouse Device Receive Logs OrderDetailID : " + item.OrderDetailID, MessageType.debug);
                                                var result = WarehouseProcessLogs(logObj);
                                                WarehouseProcessResponseModel response_log = JsonConvert.DeserializeObject<WarehouseProcessResponseModel>(result);
                                                if (response_log != null)
                                                {
                                                    logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID ,Success Warehouse Device Receive Logs OrderDetailID : " + item.OrderDetailID, MessageType.info);
                                                }
                                                else
                                                {
                                                    logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID ,Failed Warehouse Device Receive Logs OrderDetailID : " + item.OrderDetailID, MessageType.error);
                                                }
                                                //Log API End
                                            }
                                            else if (receiveResponseList == null)
                                            {
                                                logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID ,Failed To Erceive Device In Warehouse Of Order" + item.OrderDetailID + "\n" + receiveResponseList, MessageType.error);
                                            }
                                        }

                                        // The lost/stolen and FMIP lookup runs only if a stolen or
                                        // FMIP check is requested, order detail checking is on and
                                        // the default app is off. The line must also have a
                                        // non-zero OrderDetailID.
                                        if (obj.IsStolenCheck || obj.IsFmipCheck)
                                        {
                                            if (obj.IsOrderDetailCheck && !obj.IsDefaultApp)
                                            {
                                                // A null IMEI is replaced by an empty string, so the
                                                // lookup request and the returned line carry ""
                                                // rather than null.
                                                item.IMEI = (String.IsNullOrEmpty(item.IMEI)) ? String.Empty : item.IMEI;
                                                if (item.OrderDetailID != 0)
                                                {
                                                    // The enterprise and its partner list go in a
                                                    // separate client info map. The partner IDs are
                                                    // joined with ", ", so partners 3 and 7 give "3, 7".
                                                    Dictionary<string, string> ClientInfo = new Dictionary<string, string>();
                                                    ClientInfo.Add("EnterpriseID", obj.EnterpriseID.ToString());
                                                    ClientInfo.Add("EnterprisePartnerList", string.Join(", ", obj.EnterprisePartnerList));
                                                    // Builds the lookup for one order detail from the
                                                    // line's serial number, IMEI and custom lost/stolen
                                                    // flag. The inspection and request-source flags are
                                                    // set to fixed values.
                                                    var objOrderDetails = new OrderDetails
                                                    {
                                                        OrderDetailID = item.OrderDetailID,
                                                        SkipWarehouseInspection = true,
                                                        IsEncrypted = false,
                                                        IsRecieved = "warehouseinspection",
                                                        EnterprisePartnerID = 0,
                                                        IsFMIPStolenNeeded = true,
                                                        IsDummyIMEI = false,
                                                        SerialNumber = item.DeviceSerialNumber,
                                                        IsManualIMEI = true,
                                                        IMEI = item.IMEI,
                                                        IsCustomLostStolen = item.IsCustomLostStolen,
                                                        IsWarehouse_xRequest = true,
                                                        UserID = obj.UserID,
                                                        DeviceCategoryID = (int)DeviceCategory.MobilePhones,
                                                        DeviceCategoryType = 0
                                                    };
                                                    logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID , Call To Check Loststolen", MessageType.debug);
                                                    List<OrderDetails> response_OrderDetails = null;
                                                    logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID , Call To SearchOrderDetailsMiddleCode_Tortevio", MessageType.debug);
                                                    // The request headers are only used here, passed
                                                    // through to the lookup together with the client
                                                    // info and the order detail.
                                                    response_OrderDetails = blWarehouse.SearchOrderDetailsMiddleCode_Tortevio(ClientInfo, objOrderDetails, headers);
                                                    if (response_OrderDetails != null)
                                                    {
                                                        logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID , Success response from Lost stolen api", MessageType.info);
                                                        // The lookup may return several order details, so
                                                        // the one with this line's OrderDetailID is chosen;
                                                        // if none is found the line's flags stay unchanged.
                                                        details = response_OrderDetails.Where(x => x.OrderDetailID == item.OrderDetailID)?.FirstOrDefault();
                                                        if (details != null)
                                                        {
                                                            item.ExtraPriseValue = details.ExtraPriseValue;
                                                            // With an empty IsRecieved the lookup's own flags
                                                            // are copied. Otherwise the flags come from
                                                            // OrderDetailStatus: FMIP locked or unlock pending
                                                            // sets only IsFmipLocked, lost/stolen sets only
                                                            // IsLoststolen, and any other status clears both.
                                                            if (String.IsNullOrEmpty(details.IsRecieved))
                                                            {
                                                                item.IsLoststolen = details.IsLostStolen;
                                                                item.IsFmipLocked = details.IsFMIPLocked;
                                                            }
                                                            else
                                                            {
                                                                if (details.OrderDetailStatus.ToLower() == WarehouseStatus.WarehouseFMIPLocked.ToLower() || details.OrderDetailStatus.ToLower() == WarehouseStatus.WarehouseFMIPUnLockedPending.ToLower())
                                                                {
                                                                    item.IsLoststolen = false;
                                                                    item.IsFmipLocked = true;
                                                                }
                                                                else if (details.OrderDetailStatus.ToLower() == WarehouseStatus.WarehouseLostStolen.ToLower())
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
                                                    }
                                                    else
                                                    {
                                                        logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID , Null response from Lost stolen api", MessageType.error);
                                                    }
                                                }
                                            }
                                        }

                                        // Reached only on a match. The break stops scanning
                                        // further catalog rows, so a device is queued, received
                                        // and looked up at most once even if several rows share
                                        // its SKU.
                                        item.IsModelMatch = true;
                                        item.IsValidDevice = "Valid Device : IMEI" + item.IMEI;
                                        logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID , Model Is Valid", MessageType.info);

                                    
                                        break;
                                    }
                                    // Runs for each catalog row that fails the check. If no row
                                    // matches, the failure from the last row is what remains on
                                    // the line.
                                    item.IsModelMatch = false;
                                    item.IsValidDevice = "Device not Match , Invalid Device : IMEI" + item.IMEI;
                                    logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID , Model Is InValid", MessageType.info);
                                }
                            }
                            else
                            {
                                // Sets the line to invalid with a "not available in database"
                                // message when matchedSkus is null.
                                item.IsModelMatch = false;
                                item.IsValidDevice = "Device is not available in database : IMEI" + item.IMEI;
                                logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID , Device is not available in database", MessageType.info);
                            }
                        }
                        else
                        {
                            item.IsValidUser = false;
                        }
                    }


                    //Update_IMEI_API!
                    logger.LogMessage("Gateway : blCellde_Warehouse_x , Method : getOrderDetailsFromIMEIOrOrderDetailID, Call to Update IMEI ", MessageType.debug);
                    // Sent once per request after all lines are handled, with whatever devices
                    // were queued; the list may be empty. The outcome is only logged and does not
                    // change the returned lines.
                    var updateIMEIresult = ms.UpdateIMEI(updateIMEIObj);
                    WarehouseProcessResponseModel updateIMEIresponse = JsonConvert.DeserializeObject<WarehouseProcessResponseModel>(updateIMEIresult);
                    if (updateIMEIresponse != null && updateIMEIresponse.IsSuccess)
                    {
                        logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID ,Success To Update Device IMEI ", MessageType.info);
                    }
                    else
                    {
                        logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID ,Failed To Update Device IMEI ", MessageType.error);
                    }
                }
                else if (masterDbDevice == null)
                {
                    logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID ,Failed TO get All Device Drom MasterDB ", MessageType.error);
                }
                else
                {
                    logger.LogMessage("API:CelleDe_Gateway, Method : getOrderDetailsFromIMEIOrOrderDetailID ,Failed TO get response from getOrderDetailsFromIMEIOrOrderDetailID ", MessageType.error);
                }
            }
            // Returns the order lines with IsValidUser, IsModelMatch, IsValidDevice and any
            // lost/stolen, FMIP and extra price values set above. Returns null if the order-detail
            // service gave nothing, or the initial empty list if no request was given.
            return orderDetailResult;
        }
    }
}
