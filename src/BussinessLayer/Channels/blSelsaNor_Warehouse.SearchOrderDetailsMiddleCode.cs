/*
 * Fetches an order's detail rows through SearchOrderDetails, fills in device data from the phone
 * model catalog, and returns the rows sorted by OrderDetailID from highest to lowest. When
 * warehouse inspection is skipped, the last row after sorting (the lowest OrderDetailID) goes
 * either to zero-value handling or to the lost and FMIP check, with manual IMEI and serial values
 * applied when the request asks for them. For warehouse requests, a flagged last row gets a
 * message, a saved label PDF and a print label image. Both later blocks read and change only the
 * row at index Count - 1, so the sort has to run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using SelsaNor_ModelLayer;
using System.Net.Http.Headers;


namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : IChannel.ISelsaNorWarehouse 
    {
        public List<OrderDetails> SearchOrderDetailsMiddleCode(dynamic headers, dynamic obj, HttpRequestHeaders optionalheaders = null)
        {
            bool SkipWarehouseInspection = obj.SkipWarehouseInspection;
            string IMEI = string.Empty;
            string SerialNumber = string.Empty;
            bool IsManualIMEI = false;
            // The manual IMEI, serial and flag are read only when the stolen check is requested.
            // Otherwise they stay empty or false, and they are applied to a row only under the
            // same condition.
            if (Convert.ToBoolean(obj.IsFMIPStolenNeeded))
            {
                IMEI = Convert.ToString(obj.IMEI);
                SerialNumber = Convert.ToString(obj.SerialNumber);
                IsManualIMEI = Convert.ToBoolean(obj.IsManualIMEI);
            }
            bool IsEncrypted = Convert.ToBoolean(ConfigurationManager.AppSettings["IsEncrypted"]);
            // The setting is written onto the request object before SearchOrderDetails is called,
            // so that call can read it from obj.
            obj.IsEncrypted = IsEncrypted;

            dynamic result = SearchOrderDetails(headers, obj);

            List<OrderDetails> orderDetails = Newtonsoft.Json.JsonConvert.DeserializeObject<List<OrderDetails>>(result);
            blCellDe_Common objCommon = new blCellDe_Common();

            dynamic phoneModelList = objCommon.getPhoneModelList();

            List<PhoneModel> phoneModel = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PhoneModel>>(phoneModelList);

            // Join is an inner join, so a detail row whose SKUID has no catalog match is dropped.
            // Rows with SKUID 0 are set aside here and appended afterwards without catalog data.
            List<OrderDetails> newOrders = orderDetails.Where(x => x.SKUID == 0).ToList();

            // Vendor and model come from the catalog unless the row is zero value. In that case
            // the row keeps its own values, and when inspection is not skipped its model is cut at
            // the first comma: "A,B" becomes "A". An empty IMEI or serial becomes "N/A", and
            // UserID and EnterpriseID are taken from the request.
            List<OrderDetails> orderList = orderDetails.Join(phoneModel, f => f.SKUID, s => s.SKUID, (f, s) => new OrderDetails()
            {
                OrderID = f.OrderID,
                OrderDetailID = f.OrderDetailID,
                OrderStatusID = f.OrderStatusID,
                OrderStatus = f.OrderStatus,
                OrderDetailStatusID = f.OrderDetailStatusID,
                OrderDetailStatus = f.OrderDetailStatus,
                QuotedPrice = f.QuotedPrice,
                IMEI = string.IsNullOrEmpty(f.IMEI) ? "N/A" : f.IMEI,
                SerialNumber = string.IsNullOrEmpty(f.SerialNumber) ? "N/A" : f.SerialNumber,
                DeviceVendorID = s.DeviceVendorID,
                DeviceVendor = f.IsZeroValue ? f.DeviceVendor : s.DeviceVendor,
                DeviceModelID = s.DeviceModelID,
                DeviceModel = f.IsZeroValue ? SkipWarehouseInspection ? f.DeviceModel : f.DeviceModel.Split(',')[0] : s.DeviceModel,
                StorageCapacity = s.StorageCapacity,
                MeasurementUnitType = s.MeasurementUnitType,
                IsRecieved = f.IsRecieved,
                EnterprisePartnerID = f.EnterprisePartnerID,
                SKUID = f.SKUID,
                McheckInformationID = f.McheckInformationID,
                CatalogPartnerPricingID = f.CatalogPartnerPricingID,
                CustomerID = f.CustomerID,
                DeviceColor = s.DeviceColor,
                UserID = obj.UserID,
                LanguageID = f.LanguageID,
                IsDummyIMEI = f.IsDummyIMEI,

                EnterpriseID = obj.EnterpriseID,
                IsZeroValue = f.IsZeroValue,
                ExtraPriseValue = f.ExtraPriseValue
            }).ToList();
            // The appended rows keep their IMEI and serial exactly as returned, which may be empty
            // rather than "N/A".
            orderList.AddRange(newOrders);
            // Example: the IDs 12, 10, 11 sort to 12, 11, 10, so the row with ID 10 is the one the
            // steps below act on.
            orderList =
            (from a in orderList
             orderby a.OrderDetailID descending
             select a).ToList();


            if (SkipWarehouseInspection)
            {
                int count = orderList.Count;
                for (int i = 0; i < count; i++)
                {
                    // Only the final index is acted on, and only while its IsRecieved text is
                    // empty.
                    if (i == count - 1 && string.IsNullOrEmpty(orderList[i].IsRecieved))
                    {
                        if (orderList[i].IsZeroValue)
                        {
                            // Example: "A,B" becomes "A B" before the row is marked for a
                            // zero-value PDF.
                            orderList[i].DeviceModel = orderList[i].DeviceModel.Replace(',', ' ');
                            orderList[i].IsZeroValuePDF = true;
                            ZeroValueResult(orderList[i]);
                        }
                        else if (!string.IsNullOrEmpty(orderList[i].SerialNumber) && orderList[i].SerialNumber != "N/A")
                        {
                            // A real serial is enough to run the check, unless the request marks
                            // the IMEI as a dummy.
                            if (!Convert.ToBoolean(obj.IsDummyIMEI))
                            {
                                CheckLostandFMIP(orderList[i]);
                            }
                        }
                        else
                        {
                            // This branch is reached only when the serial is empty or "N/A", so in
                            // practice hasIMEIOrSerial depends on the IMEI.
                            bool hasIMEIOrSerial = (!string.IsNullOrEmpty(orderList[i].SerialNumber) && orderList[i].SerialNumber != "N/A") || (!string.IsNullOrEmpty(orderList[i].IMEI) && orderList[i].IMEI != "N/A");

                            if (hasIMEIOrSerial || Convert.ToBoolean(obj.IsFMIPStolenNeeded))
                            {
                                if (Convert.ToBoolean(obj.IsFMIPStolenNeeded))
                                {
                                    // The manual values replace the row's own values, and an empty
                                    // string is stored as null.
                                    orderList[i].IMEI = string.IsNullOrEmpty(IMEI) ? null : IMEI;
                                    orderList[i].SerialNumber = string.IsNullOrEmpty(SerialNumber) ? null : SerialNumber;
                                    orderList[i].IsManualIMEI = IsManualIMEI;
                                }
                                if (!Convert.ToBoolean(obj.IsDummyIMEI))
                                {
                                    CheckLostandFMIP(orderList[i]);
                                }
                            }
                        }
                    }
                }
            }
            if (Convert.ToBoolean(obj.IsWarehouse_xRequest) && orderList.Count > 0)
            {
                // A label is built only for the last row, when it is FMIP locked, lost or stolen,
                // or zero value with its PDF flag set.
                if (orderList[orderList.Count-1].IsFMIPLocked || orderList[orderList.Count - 1].IsLostStolen || (orderList[orderList.Count - 1].IsZeroValue && orderList[orderList.Count - 1].IsZeroValuePDF))
                {
                    blCellDe_Online OnlineBL = new blCellDe_Online();
                    blSelsaNor_Shipment ShipmentBL = new blSelsaNor_Shipment();
                    OrderDetails Order = orderList[orderList.Count - 1];

                    // The message follows this priority: an FMIP lock first, then lost or stolen,
                    // then zero value.
                    if (orderList[orderList.Count - 1].IsFMIPLocked)
                    {
                        Order.FMIPMessage = "This device is FMIP locked.";
                    }
                    else if (orderList[orderList.Count - 1].IsLostStolen)
                    {
                        Order.FMIPMessage = "This device has found Lost & Stolen.";
                    }
                    else if (orderList[orderList.Count - 1].IsZeroValue)
                    {
                        Order.FMIPMessage = "Recycled device - zero value scrap.";
                    }
                    // The request's OrderDetailID is passed, not the row's. The print label is
                    // attached only when the save reports success.
                    if (OnlineBL.SaveWarehouseLabelPDF(Order, Convert.ToInt32(obj.OrderDetailID)))
                    {
                        string label = ShipmentBL.GetPrintLabel(Order, optionalheaders);
                        // Order and this element are the same object, so the label is returned
                        // inside orderList.
                        orderList[orderList.Count - 1].PDFImage = label;
                    }
                }
            }
            return orderList;
        }
    }
}
