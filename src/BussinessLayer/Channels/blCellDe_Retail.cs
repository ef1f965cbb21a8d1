/*
 * Retail-channel business operations that forward request models to the transaction service and
 * either return its result unchanged or turn its JSON into model lists. Each method builds its own
 * service client per call, and the singleton logger is the only shared state. Most methods catch
 * every exception and return a one-element OrderSuccess list marked "Failed"; getBoxClose returns
 * null instead, and the BOH readers let exceptions propagate. getBoxClose chains three steps: box
 * close, an optional BPost shipment order, then a bag-close status update.
 * GetEnterpriseStoreOrderDetails and GetDeviceOrderDetailTestGrouping join service rows with
 * master phone models or partner test groups to build their results.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using SelsaNor_ModelLayer;
using BussinessLayer.IChannel;
using Newtonsoft.Json;
using Renci.SshNet;
using BussinessLayer.Channels;
using FileLogger;
using CryptoLib;

namespace BussinessLayer.Channels
{
    /// <summary>
    /// Holds no per-call state. Each method creates new service or business objects, so instances
    /// can be reused across requests.
    /// </summary>
    public class blCellDe_Retail : ICellDe_Retail
    {
        /// <summary>
        /// Process-wide logger instance. In this class it is written to only when the BPost
        /// shipment step inside getBoxClose fails.
        /// </summary>
        FileLogger.FileLogger loger = FileLogger.FileLogger.SingleInstance;
        /// <summary>
        /// use: To get BOH Detail
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public dynamic getBOHDetail(dynamic obj)
        {
            // No try/catch here, so a service failure reaches the caller as an exception rather
            // than as the "Failed" OrderSuccess list.
            IntegrationService.MsServices.msTransaction_MS objtransaction = new IntegrationService.MsServices.msTransaction_MS();
            var ds = objtransaction.getBOHDetail(obj);
            return ds;
        }


        /// <summary>
        /// Returns the raw JSON string from the box-close service call. The shipment and bag-close
        /// steps only run when that JSON holds at least one row, and any exception outside the
        /// inner shipment try makes the method return null.
        /// </summary>
        public dynamic getBoxClose(BoxModel obj)
        {
            try
            {

                LogisticMock objlm = new LogisticMock();
                IntegrationService.MsServices.msTransaction_MS objtransaction = new IntegrationService.MsServices.msTransaction_MS();
                var ds = objtransaction.getBoxClose(obj);
                // Newtonsoft turns the JSON array into a DataTable; an empty array gives zero rows
                // and skips every later step.
                DataTable dt = JsonConvert.DeserializeObject<DataTable>(ds);
                if (dt.Rows.Count > 0)
                {
                    // The first column of the first row is taken as the order id and reused below
                    // as both BoxID and OrderDetailId. A non-numeric value throws here and the
                    // outer catch returns null.
                    objlm.OrderID = Convert.ToInt32(dt.Rows[0][0]);

                    // The shipment label is requested only when the model asks for one; the
                    // bag-close update below runs either way.
                    if (Convert.ToBoolean(obj.IsShippingLabelGenerate) == true)
                    {
                        blSelsaNor_BPostShipment blBPostShipment = new blSelsaNor_BPostShipment(obj.EnterprisePartnerID, obj.CacheManagerID);
                        try
                        {

                            // The sender details come entirely from the box model, and City fills
                            // both fromCity and fromSuburb.
                            SelsaNor_ModelLayer.CreateShipmentOrder objShipmentOrder = new SelsaNor_ModelLayer.CreateShipmentOrder()
                            {

                                fromName = obj.Name,
                                fromBusinessname = obj.Name,
                                fromAddress1 = obj.Address1,
                                fromAddress2 = obj.Address2,
                                fromAddress3 = obj.Address3,
                                fromEmail = obj.EmailAddress,
                                fromCity = obj.City,
                                fromPostcode = obj.PostCode,
                                fromPhone = obj.ContactNumber,
                                fromSuburb = obj.City,
                                BoxID = objlm.OrderID,
                                OrderDetailId = objlm.OrderID,
                                LanguageID = obj.LanguageID,
                                fromCountry = System.Enum.GetName(typeof(Enums.Country), obj.CountryID)
                            };

                            // The shipment order always carries exactly one item, a
                            // default-constructed ItemResponseModel with no values set here.
                            ItemResponseModel objItem = new ItemResponseModel();
                            List<ItemResponseModel> lstItems = new List<ItemResponseModel>();
                            lstItems.Add(objItem);
                            objShipmentOrder.items = lstItems;

                            objShipmentOrder.EnterprisePartnerID = obj.EnterprisePartnerID;
                            blBPostShipment.CreateShipmentOrderBPost(objShipmentOrder);
                        }
                        catch (Exception ex)
                        {
                            // A shipment failure is only logged and then swallowed. Because of
                            // that, the bag-close status update below still runs and the box-close
                            // JSON is still returned.
                            loger.LogMessage("Controller : OnlineCOntroller, Method : OrderCompleteTransaction, Exception :  " + ex.Message.ToString(), MessageType.Error);

                        }

                    }

                    // The bag-close status update is keyed only by the order id read from the
                    // first row.
                    OrderWarehouse objOrderWarehouse = new OrderWarehouse();
                    objOrderWarehouse.OrderId = objlm.OrderID;
                    objtransaction.BagCloseStatusDetail(objOrderWarehouse);
                }
                return ds;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Created by: 24-9-2018
        /// Use: To save Lost Device
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public dynamic SaveLostDevice(LostDevice obj)
        {
            try
            {


                IntegrationService.MsServices.msTransaction_MS objtransaction = new IntegrationService.MsServices.msTransaction_MS();
                var ds = objtransaction.SaveLostDevice(obj);

                // A success response is expected to be a JSON array of OrderSuccess. Bad JSON
                // throws, and the catch below turns that into the failure entry.
                return JsonConvert.DeserializeObject<List<OrderSuccess>>(ds);
            }
            catch (Exception)
            {
                // Fallback result: one OrderSuccess with OrderDetailID 0 and OrderStatus "Failed".
                // Callers can test OrderStatus to tell it apart from a real response.
                OrderSuccess obj_order = new OrderSuccess();
                obj_order.OrderDetailID = 0;
                obj_order.ErrorMessage = "Exception Occur";
                obj_order.OrderStatus = "Failed";
                return new List<OrderSuccess>() { obj_order };
            }
        }

        /// <summary>
        /// Use: To complete online order transaction
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public dynamic OrderCompleteTransaction(OnlineCustomerRequestModal obj)
        {
            try
            {
                IntegrationService.MsServices.msTransaction_MS objtransaction = new IntegrationService.MsServices.msTransaction_MS();
                var ds = objtransaction.OrderCompleteTransaction(obj);

                // The result is parsed the same way as in SaveLostDevice. Service errors and parse
                // errors both end in the single "Failed" entry below.
                return JsonConvert.DeserializeObject<List<OrderSuccess>>(ds);
            }
            catch (Exception)
            {
                OrderSuccess obj_order = new OrderSuccess();
                obj_order.OrderDetailID = 0;
                obj_order.ErrorMessage = "Exception Occur";
                obj_order.OrderStatus = "Failed";
                return new List<OrderSuccess>() { obj_order };
            }
        }

        /// <summary>
        /// Use : To get Enterprise Store Order Details
        /// Date : 18-9-2018
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public dynamic GetEnterpriseStoreOrderDetails(EnterpriseStoreOrderInfoRequestModel obj)
        {
            try
            {

                IntegrationService.MsServices.msTransaction_MS objtransaction = new IntegrationService.MsServices.msTransaction_MS();
                var ds = objtransaction.GetEnterpriseStoreOrderDetails(obj);
                IntegrationService.MsServices.msDeviceMaster objDeviceMaster = new IntegrationService.MsServices.msDeviceMaster();
                var _PhoneModels = objDeviceMaster.GetPhoneModels();
                // The master phone-model list is fetched on every call and used only to enrich the
                // order rows through the SKUID join below.
                MasterPhoneModelList masterPhoneModels = JsonConvert.DeserializeObject<MasterPhoneModelList>(_PhoneModels);

                var _phone = masterPhoneModels.Table;

                // Inner join on SKUID. An order whose SKUID has no phone model is dropped, and an
                // SKUID listed under several models yields one output row per match. Personal
                // fields are decrypted only when non-empty, so null or "" pass through unchanged.
                // IMEI falls back to SerialNumber when empty. DeviceModel for vendor "V", model
                // "M", capacity 64 and unit "GB" is "V M 64 GB"; with capacity 0 it is "V M " and
                // StorageCapacity becomes "NA". Type becomes "N/A" when OSName is empty.
                List<EnterpriseStoreOrderInfoResponseModel> outPut = JsonConvert.DeserializeObject<EnterpriseStoreOrderInfoResponseModelList>(ds).Table.Join(_phone, e => e.SKUID, phone => phone.SKUID,
                            (e, phone) => new EnterpriseStoreOrderInfoResponseModel
                            {
                                OrderID = e.OrderID,
                                OrderDetailID = e.OrderDetailID,
                                TransactionAmount = e.TransactionAmount,
                                CustomerID = e.CustomerID,
                                CreatedDateUTC = e.CreatedDateUTC,
                                EmailAddress = !string.IsNullOrEmpty(e.EmailAddress) ?  Crypto.DecryptString(e.EmailAddress) : e.EmailAddress,
                                FirstName = !string.IsNullOrEmpty(e.FirstName) ?  Crypto.DecryptString(e.FirstName) : e.FirstName,
                                LastName = !string.IsNullOrEmpty(e.LastName) ?  Crypto.DecryptString(e.LastName) : e.LastName,
                                Address1 = !string.IsNullOrEmpty(e.Address1) ?  Crypto.DecryptString(e.Address1) : e.Address1,
                                Address2 = !string.IsNullOrEmpty(e.Address2) ?  Crypto.DecryptString(e.Address2) : e.Address2,
                                Address3 = !string.IsNullOrEmpty(e.Address3) ?  Crypto.DecryptString(e.Address3) : e.Address3,
                                ContactNumber = !string.IsNullOrEmpty(e.ContactNumber) ?  Crypto.DecryptString(e.ContactNumber) : e.ContactNumber,
                                StateCode = e.StateCode,
                                City = e.City,
                                SKUID = e.SKUID,
                                IMEI = string.IsNullOrEmpty(e.IMEI) ? e.SerialNumber : e.IMEI,
                                DeviceModel = phone.DeviceVendor + " " + phone.DeviceModel + " " + (phone.StorageCapacity != 0 ? phone.StorageCapacity + " " + phone.MeasurementUnitType : ""),
                                CompleteName = (!string.IsNullOrEmpty(e.FirstName) ?  Crypto.DecryptString(e.FirstName) : e.FirstName) + " " + (!string.IsNullOrEmpty(e.LastName) ?  Crypto.DecryptString(e.LastName) :e.LastName),
                                Type = !string.IsNullOrEmpty(phone.OSName) ? phone.OSName : "N/A",
                                SerialNumber = e.SerialNumber,
                                EnterprisePartnerID = e.EnterprisePartnerID,
                                DeviceModelName = phone.DeviceModel,
                                MeasurementUnitType = phone.MeasurementUnitType,
                                DeviceVendor = phone.DeviceVendor,
                                Make = phone.DeviceVendor,
                                Model = phone.DeviceModel,
                                QuotedPrice = e.QuotedPrice,
                                PercentageDeduction = e.PercentageDeduction,
                                StorageCapacity = phone.StorageCapacity != 0 ? phone.StorageCapacity + " " + phone.MeasurementUnitType : "NA",
                                DeviceStatus = e.DeviceStatus,
                                QuotedDate = e.QuotedDate,
                                OrderCreatedOn = e.OrderCreatedOn,
                                IdentityType = Convert.ToString(e.IdentityType),
                                IdentityNumber = e.IdentityNumber,
                                CatalogPartnerPricingID = e.CatalogPartnerPricingID
                            }).ToList();

                // SearchBy is matched exactly and case-sensitively, so at most one of these
                // filters applies; an unknown SearchBy or empty SearchText returns every joined
                // row. This one compares the text with OrderDetailID, and non-numeric text throws
                // inside the lambda, which gives the "Failed" result.
                if (obj.SearchBy == "OrderID" && obj.SearchText != "")
                {
                    outPut = outPut.Where(x => x.OrderDetailID == Convert.ToInt32(obj.SearchText)).ToList();
                }
                if (obj.SearchBy == "Name" && obj.SearchText != "")
                {
                    // string.Contains is ordinal and case-sensitive, so "smith" does not match
                    // "Smith". CompleteName is never null because it is built by concatenation.
                    outPut = outPut.Where(x => x.CompleteName.Contains(obj.SearchText)).ToList();
                }
                if (obj.SearchBy == "Operating System" && obj.SearchText != "")
                {
                    outPut = outPut.Where(x => x.Type.Contains(obj.SearchText)).ToList();
                }
                if (obj.SearchBy == "IMEI" && obj.SearchText != "")
                {
                    // IMEI is null only when both IMEI and SerialNumber were null; such a row
                    // makes Contains throw, which ends in the catch below.
                    outPut = outPut.Where(x => x.IMEI.Contains(obj.SearchText)).ToList();
                }
                if (obj.SearchBy == "Make" && obj.SearchText != "")
                {
                    outPut = outPut.Where(x => x.Make.Contains(obj.SearchText)).ToList();
                }
                if (obj.SearchBy == "Model" && obj.SearchText != "")
                {
                    outPut = outPut.Where(x => x.Model.Contains(obj.SearchText)).ToList();
                }
                if (obj.SearchBy == "Capacity" && obj.SearchText != "")
                {
                    // This filter matches against the built text such as "64 GB" or "NA", not the
                    // raw number, so "64" matches "64 GB".
                    outPut = outPut.Where(x => x.StorageCapacity.Contains(obj.SearchText)).ToList();
                }

                // On success the result is a list of EnterpriseStoreOrderInfoResponseModel. On
                // failure it is a list of OrderSuccess, so callers of this dynamic result must
                // handle both shapes.
                return outPut;
            }
            catch (Exception)
            {
                OrderSuccess obj_order = new OrderSuccess();
                obj_order.OrderDetailID = 0;
                obj_order.ErrorMessage = "Exception Occur";
                obj_order.OrderStatus = "Failed";
                return new List<OrderSuccess>() { obj_order };
            }
        }

        /// <summary>
        /// Created by: 26-9-2018
        /// Use: To compare Testsand deduction 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public dynamic GetDeviceOrderDetailTestGrouping(OrderDetailTestGroupingRequestModel obj)
        {
            try
            {
                IntegrationService.MsServices.msTransaction_MS objtransaction = new IntegrationService.MsServices.msTransaction_MS();
                var testGroupingResult = objtransaction.GetDeviceOrderDetailTestGrouping(obj);

                IntegrationService.MsServices.msDeviceMaster objDevice = new IntegrationService.MsServices.msDeviceMaster();
                // The phone models are fetched and deserialized, but the joined output below draws
                // only on test groups, order details and the price.
                var _PhoneModels = objDevice.GetPhoneModels();
                blSelsaNor_SupportTool objSupportTool = new blSelsaNor_SupportTool();
                // Test groups are loaded for the request's EnterprisePartnerID, so the deduction
                // and parent-test values depend on the partner.
                var testGroups = JsonConvert.DeserializeObject<RootObject>(objSupportTool.SelsaNorTestGroups(obj.EnterprisePartnerID));
                var masterPhoneModels = JsonConvert.DeserializeObject<MasterPhoneModelList>(_PhoneModels);
                var _phone = masterPhoneModels.Table;
                blSelsaNor_Warehouse objWarehouse = new blSelsaNor_Warehouse();
                OrderDetails objD = new OrderDetails();
                objD.CatalogPartnerPricingID = obj.CatalogPartnerPricingID;
                objD.QuoteExpireStatus = false;
                // Price lookup by the request's catalog pricing id. Only the first returned entry
                // is used.
                var catalogPrices = JsonConvert.DeserializeObject<List<CatalogPriceForOrder>>(objWarehouse.GetPriceForWarehouseCatalogPriceID(obj));

                CatalogPriceForOrder _pricedetail = new CatalogPriceForOrder();
                // With no catalog price, _pricedetail keeps its default values, and ActualPrice
                // below becomes the string form of the default DeviceFullPrice.
                if (catalogPrices.Count > 0)
                {
                    _pricedetail.SKUID = catalogPrices[0].CatalogPartnerPricingID;
                    _pricedetail.CatalogPartnerPricingID = catalogPrices[0].CatalogPartnerPricingID;
                    _pricedetail.DeviceFullPrice = catalogPrices[0].DeviceFullPrice;
                }

                List<EnterpriseStoreOrderInfoResponseModel> _orderdetails = JsonConvert.DeserializeObject<List<EnterpriseStoreOrderInfoResponseModel>>(testGroupingResult);

                // Inner join of partner test groups with the order's test results on TestID. The
                // group's TestID is converted with Convert.ToInt32, so a non-numeric id throws and
                // gives the "Failed" result. Tests present on only one side are left out, and
                // every row carries the same ActualPrice. The rows are of an anonymous type, so
                // they can only be read through the dynamic return value.
                var output = testGroups.Data.CelldeTestGroup.Table.Join(_orderdetails,
                                  tg => Convert.ToInt32(tg.TestID),
                                  od => od.TestID,
                                  (tg, od) => new
                                  {
                                      TestID = od.TestID,
                                      DiagnosticName = od.DiagnosticName,
                                      ParentID = tg.ParentID,
                                      ParentTest = tg.ParentTest,
                                      Deduction = tg.Deduction,
                                      TestSequenceID = tg.TestSequenceID,
                                      bgClass = tg.bgClass,
                                      QuandoK50ScanStatus = od.DeviceScanResult,
                                      ActualPrice = Convert.ToString(_pricedetail.DeviceFullPrice)
                                  }).ToList();

                return output;
            }
            catch (Exception)
            {
                OrderSuccess obj_order = new OrderSuccess();
                obj_order.OrderDetailID = 0;
                obj_order.ErrorMessage = "Exception Occur";
                obj_order.OrderStatus = "Failed";
                return new List<OrderSuccess>() { obj_order };
            }
        }

        /// <summary>
        /// Created by : 26-9-2018
        /// Use : To get CelldeTestGrouping
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public dynamic GetCelldeTestGrouping(OrderDetailTestGroupingRequestModel obj)
        {
            try
            {
                blSelsaNor_SupportTool objSupportTool = new blSelsaNor_SupportTool();
                // Returns the deserialized test-group tree as is, with no join or filtering, for
                // the partner in the request.
                var testGroups = JsonConvert.DeserializeObject<RootObject>(objSupportTool.SelsaNorTestGroups(obj.EnterprisePartnerID));
                return testGroups;
            }
            catch (Exception)
            {
                OrderSuccess obj_order = new OrderSuccess();
                obj_order.OrderDetailID = 0;
                obj_order.ErrorMessage = "Exception Occur";
                obj_order.OrderStatus = "Failed";
                return new List<OrderSuccess>() { obj_order };
            }
        }

        /// <summary>
        /// Created by : 3-10-2018
        /// Use : To get mcheck Info
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public dynamic GetMcheckInfoDiagnosticResult(DeviceScanRequestModel obj)
        {
            try
            {

                IntegrationService.MsServices.msTransaction_MS objtransaction = new IntegrationService.MsServices.msTransaction_MS();
                // The service result is returned unchanged; only exceptions thrown by the call are
                // turned into the "Failed" list.
                var ds = objtransaction.GetMcheckInfoDiagnosticResult(obj);

                return ds;
            }
            catch (Exception)
            {
                OrderSuccess obj_order = new OrderSuccess();
                obj_order.OrderDetailID = 0;
                obj_order.ErrorMessage = "Exception Occur";
                obj_order.OrderStatus = "Failed";
                return new List<OrderSuccess>() { obj_order };
            }
        }
        /// <summary>
        /// Created by : 5-10-2018
        /// Use : To Save assets details
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public dynamic SaveAssetsDetails(AssetsDetail obj)
        {
            try
            {

                IntegrationService.MsServices.msTransaction_MS objtransaction = new IntegrationService.MsServices.msTransaction_MS();
                // Same pass-through as GetMcheckInfoDiagnosticResult: the result shape depends on
                // the service, and only exceptions are replaced by the failure entry.
                var ds = objtransaction.SaveAssetsDetails(obj);

                return ds;
            }
            catch (Exception)
            {
                OrderSuccess obj_order = new OrderSuccess();
                obj_order.OrderDetailID = 0;
                obj_order.ErrorMessage = "Exception Occur";
                obj_order.OrderStatus = "Failed";
                return new List<OrderSuccess>() { obj_order };
            }
        }

        /// <summary>
        /// Created by : 06-10-2018
        /// Use : To reject temporary retail order
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public dynamic TempRetailOrderRejected(TempRetailOrderRejected obj)
        {
            try
            {

                IntegrationService.MsServices.msTransaction_MS objtransaction = new IntegrationService.MsServices.msTransaction_MS();
                // The rejection result is passed through unchanged; a thrown exception becomes the
                // single "Failed" OrderSuccess.
                var ds = objtransaction.TempRetailOrderRejected(obj);

                return ds;
            }
            catch (Exception)
            {
                OrderSuccess obj_order = new OrderSuccess();
                obj_order.OrderDetailID = 0;
                obj_order.ErrorMessage = "Exception Occur";
                obj_order.OrderStatus = "Failed";
                return new List<OrderSuccess>() { obj_order };
            }
        }

        /// <summary>
        /// use: To get lost devices
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public List<BOH> GetLostDevices(dynamic obj)
        {
            IntegrationService.MsServices.msTransaction_MS objtransaction = new IntegrationService.MsServices.msTransaction_MS();
            // Because obj is dynamic, this call is bound at runtime and the result is converted to
            // List<BOH> only at return. A result that cannot be converted throws
            // RuntimeBinderException, and with no try/catch that exception, like a service
            // failure, reaches the caller.
            var ds = objtransaction.getLostDevices(obj);
            return ds;
        }
        /// <summary>
        /// use: To get aged devices
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public List<BOH> GetAgedDevices(dynamic obj)
        {
            IntegrationService.MsServices.msTransaction_MS objtransaction = new IntegrationService.MsServices.msTransaction_MS();
            // Same runtime binding and conversion to List<BOH> as GetLostDevices, with no
            // exception handling.
            var ds = objtransaction.getAgedDevices(obj);
            return ds;
        }
        /// <summary>
        /// use: To get status for BOH
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public List<BOH> GetStatusForBOH(dynamic obj)
        {
            IntegrationService.MsServices.msTransaction_MS objtransaction = new IntegrationService.MsServices.msTransaction_MS();
            // Same runtime-bound call and List<BOH> conversion as the other BOH readers; errors
            // propagate.
            var ds = objtransaction.GetStatusForBOH(obj);
            return ds;
        }


        public dynamic getBohNotificationDetails(BohNotificationModel obj)
        {
            try
            {
                IntegrationService.MsServices.msTransaction_MS objtransaction = new IntegrationService.MsServices.msTransaction_MS();
                // The notification details are returned straight from the service. Only a thrown
                // exception switches the result to the "Failed" list below.
                return objtransaction.getBohNotificationDetails(obj);
            }
            catch (Exception)
            {
                OrderSuccess obj_order = new OrderSuccess();
                obj_order.OrderDetailID = 0;
                obj_order.ErrorMessage = "Exception Occur";
                obj_order.OrderStatus = "Failed";
                return new List<OrderSuccess>() { obj_order };
            }
        }

    }
}
