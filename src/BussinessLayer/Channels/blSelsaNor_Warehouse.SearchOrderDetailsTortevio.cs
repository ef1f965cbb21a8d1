/*
 * Searches order details for a warehouse request and enriches them for display. If the first row
 * is in reinspection status, it takes its IMEI and serial from the reinspection records. Rows are
 * then joined to a phone model catalogue for vendor, model, storage and colour, and sorted by
 * OrderDetailID descending. When warehouse inspection is skipped, only the last row is run through
 * zero-value or FMIP/lost-stolen checks, and only if it is not yet received. For warehouse
 * requests, a flagged last row gets a message, a saved label PDF and a print label image.
 */
using SelsaNor_ModelLayer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Services;
using static SelsaNor_ModelLayer.Enums;
namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : IChannel.ISelsaNorWarehouse
    {
        /// <summary>
        /// headers and obj go to SearchOrderDetails and ReinspectionIMEIDetails, and obj is read
        /// throughout for request flags; optionalheaders is used only when fetching the print
        /// label.
        /// </summary>
        public List<OrderDetails> SearchOrderDetailsMiddleCode_Tortevio(object headers, dynamic obj, HttpRequestHeaders optionalheaders = null)
        {
            // This flag is read once and steers two places: how zero-value DeviceModel text is
            // built in the join, and whether the inspection loop runs at all.
            bool SkipWarehouseInspection = obj.SkipWarehouseInspection;
            string IMEI = string.Empty;
            string SerialNumber = string.Empty;
            bool isManualIMEI = false;
            // The manually entered IMEI, serial and manual flag are captured only when an
            // FMIP/stolen check is requested; they are used only inside that same branch later.
            if (Convert.ToBoolean(obj.IsFMIPStolenNeeded))
            {
                IMEI = Convert.ToString(obj.IMEI);
                SerialNumber = Convert.ToString(obj.SerialNumber);
                isManualIMEI = Convert.ToBoolean(obj.IsManualIMEI);
            }
            Boolean IsEncrypted = Convert.ToBoolean(ConfigurationManager.AppSettings["IsEncrypted"]);
            // The encryption setting is written onto obj before obj is handed to
            // SearchOrderDetails.
            obj.IsEncrypted = IsEncrypted;
            var result = SearchOrderDetails(headers, obj);
            List<OrderDetails> orderdetail = JsonConvert.DeserializeObject<List<OrderDetails>>(result);
            if (orderdetail.Count > 0)
            {
                // Only the first row's status is compared with the configured reinspection status,
                // and only that row gets the reinspected IMEI and serial; empty values become
                // "N/A".
                if (orderdetail[0].OrderDetailStatus == Convert.ToString(ConfigurationManager.AppSettings["ReInspection"]))
                {
                    var imeiresult = ReinspectionIMEIDetails(headers, obj);
                    List<ReispectedIMEI> ReinspectionIMEIDetail = JsonConvert.DeserializeObject<List<ReispectedIMEI>>(imeiresult);
                    if (ReinspectionIMEIDetail.Count > 0)
                    {
                        orderdetail[0].IMEI = string.IsNullOrEmpty(ReinspectionIMEIDetail[0].IMEI) ? "N/A" : ReinspectionIMEIDetail[0].IMEI;
                        orderdetail[0].SerialNumber = string.IsNullOrEmpty(ReinspectionIMEIDetail[0].SerialNumber) ? "N/A" : ReinspectionIMEIDetail[0].SerialNumber;
                    }
                }
            }

            var phonelist = new List<PhoneModel>();
            blCellDe_Common objCommon = new blCellDe_Common();
            // The catalogue source depends on whether any order rows came back: GetDeviceModel
            // when there are rows, otherwise the JSON list from getPhoneModelList.
            if (orderdetail.Count > 0)
                phonelist = objCommon.GetDeviceModel();
            else
                phonelist = JsonConvert.DeserializeObject<List<PhoneModel>>(objCommon.getPhoneModelList());

            // Rows with SKUID 0 are set aside because the inner join below would drop them. They
            // are appended later as they are, without "N/A" filling or catalogue fields.
            var filteredQuerybyReprice = orderdetail.Where(x => x.SKUID == 0).ToList();
            // This is an inner join, so a row whose SKUID has no catalogue entry is dropped, and a
            // SKUID that matches several entries yields one output row per match.
            var filteredQuery =
            (from f in orderdetail
             join s in phonelist on
             f.SKUID equals s.SKUID
             select new OrderDetails()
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
                 DeviceVendor = f.IsZeroValue? f.DeviceVendor :s.DeviceVendor,
                 DeviceModelID = s.DeviceModelID,
                 DeviceModel = (f.IsZeroValue) ? (!SkipWarehouseInspection ? f.DeviceModel.Split(',')[0] : f.DeviceModel) : objCommon.ReturnDeviceInfo(s),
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
                 DeviceCategoryID = f.DeviceCategoryID,
                 DeviceCategoryType = (f.DeviceCategoryID == (int)SelsaNor_ModelLayer.Enums.DeviceCategory.Accessories) ? s.DeviceTypeID : 0,
                 IsCustomFMIP = obj.IsCustomFMIP,
                 IsCustomLostStolen = obj.IsCustomLostStolen,
                 IsFMIPCustomaize = obj.IsFMIPCustomaize,
                 IsLostStolenCustomaize = obj.IsLostStolenCustomaize,
                 LanguageID = f.LanguageID,
                 IsDummyIMEI=f.IsDummyIMEI,
                 EnterpriseID= obj.EnterpriseID,
                 IsZeroValue = f.IsZeroValue,
                 ExtraPriseValue=f.ExtraPriseValue
             }
             ).ToList();
            filteredQuery.AddRange(filteredQuerybyReprice);
            // After this descending sort, the last index holds the lowest OrderDetailID; for
            // example, IDs 5, 9, 7 become 9, 7, 5, and the row with ID 5 is the one processed
            // below.
            filteredQuery = filteredQuery.OrderByDescending(x => x.OrderDetailID).ToList();
            if (SkipWarehouseInspection)
            {
                var ttlCount = filteredQuery.Count;
                // Every index is visited, but work is done only on the final one; all earlier
                // indices hit continue.
                for (int i = 0; i < ttlCount; i++)
                {
                    if (i == ttlCount - 1)
                    {
                        if (String.IsNullOrEmpty(filteredQuery[i].IsRecieved))
                        {
                            if (filteredQuery[i].IsZeroValue)
                            {
                                filteredQuery[i].DeviceModel = filteredQuery[i].DeviceModel.Replace(',', ' ');
                                filteredQuery[i].IsZeroValuePDF = true;
                                ZeroValueResult_Rematra(filteredQuery[i]);
                            }
                            else
                            {
                                // Because && binds tighter than ||, this passes when the serial is
                                // real, the IMEI is real, or an FMIP/stolen check is requested;
                                // the inner block still requires that request.
                                if ((!string.IsNullOrEmpty(filteredQuery[i].SerialNumber) && filteredQuery[i].SerialNumber != "N/A" || (!string.IsNullOrEmpty(filteredQuery[i].IMEI) && filteredQuery[i].IMEI != "N/A")) || Convert.ToBoolean(obj.IsFMIPStolenNeeded))
                                {
                                    if (Convert.ToBoolean(obj.IsFMIPStolenNeeded))
                                    {
                                        // Manually entered values overwrite the row; empty ones
                                        // become null here, not "N/A".
                                        filteredQuery[i].IMEI = String.IsNullOrEmpty(IMEI) ? null : IMEI;
                                        filteredQuery[i].SerialNumber = String.IsNullOrEmpty(SerialNumber) ? null : SerialNumber;
                                        filteredQuery[i].IsManualIMEI = isManualIMEI;
                                        FMIPModel fmipmodel = new FMIPModel();
                                        // Any dummy IMEI skips all checks. The full check runs
                                        // when neither custom flag is set and not both customize
                                        // flags are true. It also runs when only custom FMIP is
                                        // set. If only custom lost-stolen is set, the row is
                                        // marked Locked and passed to the lost-stolen handler. If
                                        // both custom flags are set, nothing runs.
                                        if ((!Convert.ToBoolean(obj.IsFMIPCustomaize) || !Convert.ToBoolean(obj.IsLostStolenCustomaize)) && !Convert.ToBoolean(obj.IsCustomFMIP) && !Convert.ToBoolean(obj.IsCustomLostStolen) && !Convert.ToBoolean(obj.IsDummyIMEI))
                                            CheckLostandFMIP_Rematra(filteredQuery[i]);
                                        else if (Convert.ToBoolean(obj.IsCustomFMIP) && !Convert.ToBoolean(obj.IsCustomLostStolen) && !Convert.ToBoolean(obj.IsDummyIMEI))
                                            CheckLostandFMIP_Rematra(filteredQuery[i]);
                                        else if (Convert.ToBoolean(obj.IsCustomLostStolen) && !Convert.ToBoolean(obj.IsCustomFMIP) && !Convert.ToBoolean(obj.IsDummyIMEI))
                                        {
                                            fmipmodel.result = FmipResults.Locked.ToString();
                                            LostLostenDevice_Rematra(filteredQuery[i], fmipmodel);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                        continue;
                }
            }

            if (Convert.ToBoolean(obj.IsWarehouse_xRequest))
            {
                // The last row qualifies only if it is FMIP locked, lost or stolen, or zero value
                // with IsZeroValuePDF set, which the zero-value branch above sets.
                if (filteredQuery != null && filteredQuery.Count > 0 && (filteredQuery[filteredQuery.Count - 1].IsFMIPLocked || filteredQuery[filteredQuery.Count - 1].IsLostStolen || (filteredQuery[filteredQuery.Count - 1].IsZeroValue && filteredQuery[filteredQuery.Count - 1].IsZeroValuePDF)))
                {
                    blCellDe_Online objcellde = new blCellDe_Online();
                    blSelsaNor_Shipment objShipment = new blSelsaNor_Shipment();
                    var Order = filteredQuery[filteredQuery.Count - 1];
                    // The message follows a fixed precedence: FMIP locked, then lost or stolen,
                    // then zero value.
                    if (filteredQuery[filteredQuery.Count - 1].IsFMIPLocked)
                    {
                        Order.FMIPMessage = "This device is FMIP locked.";
                    }
                    else if (filteredQuery[filteredQuery.Count - 1].IsLostStolen)
                    {
                        Order.FMIPMessage = "This device has found Lost & Stolen.";
                    }
                    else if (filteredQuery[filteredQuery.Count - 1].IsZeroValue)
                    {
                        Order.FMIPMessage = "Recycled device - zero value scrap.";
                    }
                    // The OrderDetailID comes from the request, not from the row. The print label
                    // is fetched only when saving the label PDF reports success.
                    if (objcellde.SaveWarehouseLabelPDF(Order, Convert.ToInt32(obj.OrderDetailID)))
                    {
                        string PDFImage = objShipment.GetPrintLabel(Order, optionalheaders);
                        filteredQuery[filteredQuery.Count - 1].PDFImage = PDFImage;
                    }
                }
            }
            return filteredQuery;
        }

    }
}
