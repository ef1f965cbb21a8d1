/*
 * Builds the order-detail list for a warehouse order search. It fetches order rows for the
 * request, takes IMEI and serial number from reinspection data when the first row is in the
 * configured reinspection status, and joins the rows to the phone model catalogue by SKUID. It
 * keeps rows with SKUID 0 and sorts everything by OrderDetailID, highest first. When inspection is
 * skipped, the last row can go through zero-value, lost/stolen or FMIP handling. For warehouse
 * requests, a flagged last row gets a status message, a saved label PDF and a print-label image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using System.Web.Services.Description;
using System.Configuration;
using static SelsaNor_ModelLayer.Enums;
using System.Net.Http.Headers;
using System.Data;
using System.Data.SqlClient;

namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : ISelsaNorWarehouse
    {
    
        public object SearchOrderDetailsMiddleCode_Frank(object headers, dynamic obj, HttpRequestHeaders optionalheaders = null)
        {
            bool SkipWarehouseInspection = obj.SkipWarehouseInspection;
            string IMEI = string.Empty;
            string SerialNumber = string.Empty;
            bool IsManualIMEI = false;
            // The request's IMEI, serial number and manual flag are captured only when FMIP/stolen
            // checking is requested. Otherwise they stay empty and false, and they are used again
            // only under that same flag.
            if (Convert.ToBoolean(obj.IsFMIPStolenNeeded))
            {
                IMEI = Convert.ToString(obj.IMEI);
                SerialNumber = Convert.ToString(obj.SerialNumber);
                IsManualIMEI = Convert.ToBoolean(obj.IsManualIMEI);
            }
            // The config flag is copied onto obj before obj is passed to SearchOrderDetails and
            // ReinspectionIMEIDetails, so both calls receive it.
            bool IsEncrypted = Convert.ToBoolean(ConfigurationManager.AppSettings["IsEncrypted"]);
            obj.IsEncrypted = IsEncrypted;
            var jsonObject = SearchOrderDetails(headers, obj);
            List<OrderDetails> orderDetails = Newtonsoft.Json.JsonConvert.DeserializeObject<List<OrderDetails>>(jsonObject);
            // Only the first row's status is compared with the ReInspection setting, and only that
            // row takes reinspected values. An empty result skips the block.
            if (orderDetails.Count > 0 && orderDetails[0].OrderDetailStatus == Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ReInspection"]))
            {
                var jsonObjectReinspection = ReinspectionIMEIDetails(headers, obj);
                List<ReispectedIMEI> reinspectedIMEI = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ReispectedIMEI>>(jsonObjectReinspection);
                if (reinspectedIMEI.Count > 0)
                {
                    // Missing reinspected values become the "N/A" placeholder, which the check
                    // further down treats as having no identifier.
                    orderDetails[0].IMEI = String.IsNullOrEmpty(reinspectedIMEI[0].IMEI) ? "N/A" : reinspectedIMEI[0].IMEI;
                    orderDetails[0].SerialNumber = String.IsNullOrEmpty(reinspectedIMEI[0].SerialNumber) ? "N/A" : reinspectedIMEI[0].SerialNumber;
                }
            }
            blCellDe_Common objCommon = new blCellDe_Common();
            dynamic phoneModelList = objCommon.getPhoneModelList();
            List<PhoneModel> result = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PhoneModel>>(phoneModelList);
            // SKUID 0 rows have no catalogue entry and would be dropped by the inner join below.
            // They are kept here as they are, without "N/A" substitution.
            List<OrderDetails> orderDetailsIMEI = orderDetails.Where(x => x.SKUID == 0).ToList();
            // This is an inner join: a non-zero SKUID absent from the catalogue loses its row, and
            // a SKUID listed twice in the catalogue yields two rows. For zero-value rows the
            // stored vendor and model win. Unless inspection is skipped, the model is cut at the
            // first comma, so "A,B" becomes "A".
            List<OrderDetails> orderDetailsPhone = orderDetails.Join(result, f => f.SKUID, s => s.SKUID, (f, s) => new OrderDetails
            {
                OrderID = f.OrderID,
                OrderDetailID = f.OrderDetailID,
                OrderStatusID = f.OrderStatusID,
                OrderStatus = f.OrderStatus,
                OrderDetailStatusID = f.OrderDetailStatusID,
                OrderDetailStatus = f.OrderDetailStatus,
                QuotedPrice = f.QuotedPrice,
                IMEI = String.IsNullOrEmpty(f.IMEI) ? "N/A" : f.IMEI,
                SerialNumber = String.IsNullOrEmpty(f.SerialNumber) ? "N/A" : f.SerialNumber,
                DeviceVendorID = s.DeviceVendorID,
                DeviceVendor = f.IsZeroValue ? f.DeviceVendor : s.DeviceVendor,
                DeviceModelID = s.DeviceModelID,
                DeviceModel = f.IsZeroValue ? (SkipWarehouseInspection ? f.DeviceModel : f.DeviceModel.Split(',')[0]) : s.DeviceModel,
                StorageCapacity = s.StorageCapacity,
                MeasurementUnitType = s.MeasurementUnitType,
                IsRecieved = f.IsRecieved,
                EnterprisePartnerID = f.EnterprisePartnerID,
                SKUID = f.SKUID,
                McheckInformationID = f.McheckInformationID,
                CatalogPartnerPricingID = f.CatalogPartnerPricingID,
                CustomerID = f.CustomerID,
                UserID = obj.UserID,
                DeviceColor = s.DeviceColor,
                LanguageID = f.LanguageID,
                IsDummyIMEI = f.IsDummyIMEI,
                EnterpriseID = obj.EnterpriseID,
                IsZeroValue = f.IsZeroValue
            }).ToList();
            orderDetailsPhone.AddRange(orderDetailsIMEI);
            // After the descending sort, the last element holds the lowest OrderDetailID. Both the
            // inspection loop and the warehouse block act only on that element.
            orderDetailsPhone = orderDetailsPhone.OrderByDescending(x => x.OrderDetailID).ToList();
            if (SkipWarehouseInspection)
            {
                int cnt = orderDetailsPhone.Count;
                for (int i = 0; i < cnt; i++)
                {
                    // Only the final index passes this test, and only while that row is not yet
                    // marked received.
                    if (i == cnt - 1 && String.IsNullOrEmpty(orderDetailsPhone[i].IsRecieved))
                    {
                        if (orderDetailsPhone[i].IsZeroValue)
                        {
                            // The full comma list is kept when inspection is skipped and turned
                            // into readable text, so "A,B" becomes "A B". IsZeroValuePDF marks the
                            // row for the label step below.
                            orderDetailsPhone[i].DeviceModel = orderDetailsPhone[i].DeviceModel.Replace(',', ' ');
                            orderDetailsPhone[i].IsZeroValuePDF = true;
                            ZeroValueResult_Frank(orderDetailsPhone[i]);
                        }
                        else
                        {
                            // The row is skipped when neither the serial number nor the IMEI has a
                            // real value other than "N/A", unless FMIP/stolen checking was
                            // requested.
                            if (!(((!string.IsNullOrEmpty(orderDetailsPhone[i].SerialNumber) && orderDetailsPhone[i].SerialNumber != "N/A") || (!string.IsNullOrEmpty(orderDetailsPhone[i].IMEI) && orderDetailsPhone[i].IMEI != "N/A")) || Convert.ToBoolean(obj.IsFMIPStolenNeeded)))
                                continue;

                            if (Convert.ToBoolean(obj.IsFMIPStolenNeeded))
                            {
                                // Values from the request replace the row's values. Empty ones
                                // become null here, not "N/A".
                                orderDetailsPhone[i].IMEI = string.IsNullOrEmpty(IMEI) ? null : IMEI;
                                orderDetailsPhone[i].SerialNumber = string.IsNullOrEmpty(SerialNumber) ? null : SerialNumber;
                                orderDetailsPhone[i].IsManualIMEI = IsManualIMEI;

                                FMIPModel fmip = new FMIPModel();
                                // A custom lost/stolen request is recorded as
                                // Non_FMIP_but_Lost_And_Stolen. Otherwise the FMIP/lost check
                                // runs, except for dummy IMEIs, which get neither call.
                                if (Convert.ToBoolean(obj.IsCustomLostStolen))
                                {
                                    fmip.result = FmipResults.Non_FMIP_but_Lost_And_Stolen.ToString();
                                    LostLostenDevice_Frank(orderDetailsPhone[i], fmip);
                                }
                                if (!Convert.ToBoolean(obj.IsCustomLostStolen) && !Convert.ToBoolean(obj.IsDummyIMEI))
                                {
                                    CheckLostandFMIP_Frank(orderDetailsPhone[i]);
                                }
                            }
                        }
                    }
                }
            }
            if (Convert.ToBoolean(obj.IsWarehouse_xRequest))
            {
                // The last row qualifies when it is FMIP locked, lost/stolen, or zero value with
                // the PDF flag. In the code shown, that flag is set only in the zero-value branch
                // above.
                if (orderDetailsPhone.Count > 0 && ((orderDetailsPhone[orderDetailsPhone.Count - 1].IsFMIPLocked || orderDetailsPhone[orderDetailsPhone.Count - 1].IsLostStolen) ||
                   ((orderDetailsPhone[orderDetailsPhone.Count - 1].IsZeroValue && orderDetailsPhone[orderDetailsPhone.Count - 1].IsZeroValuePDF))))
                {
                    blCellDe_Online objOnline = new blCellDe_Online();
                    blSelsaNor_Shipment objShipment = new blSelsaNor_Shipment();
                    OrderDetails Order = orderDetailsPhone[orderDetailsPhone.Count - 1];

                    // The message follows a fixed precedence: FMIP lock first, then lost/stolen,
                    // then zero value.
                    if (orderDetailsPhone[orderDetailsPhone.Count - 1].IsFMIPLocked)
                    {
                        Order.FMIPMessage = "This device is FMIP locked.";
                    }
                    else if (orderDetailsPhone[orderDetailsPhone.Count - 1].IsLostStolen)
                    {
                        Order.FMIPMessage = "This device has found Lost & Stolen.";
                    }
                    else if (orderDetailsPhone[orderDetailsPhone.Count - 1].IsZeroValue)
                    {
                        Order.FMIPMessage = "Recycled device - zero value scrap.";
                    }

                    // The label is saved under the request's OrderDetailID, not the row's. The
                    // print-label image is fetched only when the save reports success.
                    if (objOnline.SaveWarehouseLabelPDF(Order, Convert.ToInt32(obj.OrderDetailID)))
                    {
                        string PDFimage = objShipment.GetPrintLabel(Order, optionalheaders);
                        orderDetailsPhone[orderDetailsPhone.Count - 1].PDFImage = PDFimage;
                    }
                }
            }

            // Returns the list object itself, not a JSON string.
            return orderDetailsPhone;
        }    
    }
} 
