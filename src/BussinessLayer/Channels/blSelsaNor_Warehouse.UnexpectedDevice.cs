/*
 * Both methods record an unexpected device against an existing order and notify about it. Each
 * looks up the partner's price row for the device's SKU and writes the pricing onto the model. It
 * then posts the model to the transaction service and parses the JSON reply. It builds the
 * warehouse-inspection record with GetWarehouseInspected from the order details. It fills in that
 * record from the first reply entry and mails it unless the partner is listed in the RetailSites
 * setting. The raw service reply is returned, and any exception is logged and rethrown.
 */
using SelsaNor_ModelLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using BussinessLayer.IChannel;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using System.Configuration;
using ModelsLayer;
using System.Data.SqlClient;
using System.Data;
namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : ISelsaNorWarehouse
    {
        public object AddUnexpectedDevice(UnexpectedDeviceModel obj)
        {
            try
            {
                msTransaction_MS serviceTrans = new msTransaction_MS();

                blCellDe_Common objCommon = new blCellDe_Common(obj.EnterprisePartnerID, obj.CacheManagerID);
                // Only the first price row whose SKUID matches is used. If none matches, the
                // model's existing price fields are sent unchanged.
                var price= objCommon.GetPartnerPriceList(obj).Where(x => x.SKUID == obj.SKUID).FirstOrDefault();
                if(price!=null && price.SKUID>0)
                {
                    obj.CatalogPartnerPricingID = price.CatalogPartnerPricingID;
                    var DeviceFullPrice = price.DeviceFullPrice;
                    // The unmarked full price is rounded up to a whole number, so 1234.20 is
                    // stored as 1235.
                    obj.ActualQuotedPrice = Convert.ToInt32(Math.Ceiling(decimal.Parse(DeviceFullPrice + "")));
                    int PriseValue=obj.ExtraPriseValue;
                    // ExtraPriseValue is a whole percentage added on top of the full price. For
                    // example, a price of 999.5 with a value of 10 gives 999.5 + 99.95 = 1099.45,
                    // which is rounded up to 1100.
                    decimal PriceWithExtra= Convert.ToDecimal(price.DeviceFullPrice) + (Convert.ToDecimal(price.DeviceFullPrice) *PriseValue) / 100;
                    obj.QuotedPrice =Math.Ceiling (decimal.Parse(PriceWithExtra+""));
                }
                // A LanguageID of zero is replaced with 1 before the service call. The order
                // details and mail built below use this replaced value.
                obj.LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;
                dynamic result = serviceTrans.AddUnexpectedDevice(obj);

                // A JSON null reply leaves list null, which skips the new-order fields below. Only
                // the first entry is read.
                var list = JsonConvert.DeserializeObject<List<UnExpectedDeviceResultModel>>(result);

                var objOrderDetails = new OrderDetails
                {
                    CustomerID = obj.CustomerID,
                    EnterprisePartnerID = obj.EnterprisePartnerID,
                    LanguageID = obj.LanguageID,
                    OrderDetailID = obj.OrderDetailID,
                    QuotedPrice = obj.QuotedPrice,
                    DeviceModel = obj.DeviceModelFullName
                };

               // The order details carry the quoted price computed above, not the price the
               // service may have stored.
               var objWarehouseInspected= GetWarehouseInspected(objOrderDetails);

                objWarehouseInspected.DeviceCategoryID = obj.DeviceCategoryID;
                objWarehouseInspected.NewDeviceModel = obj.NewDeviceModelFullName;
                if (list != null)
                {
                    objWarehouseInspected.NewOrderDetailID = list[0].OrderDetailID;
                    objWarehouseInspected.QuotedDate = list[0].QuotedDate;
                }
                string RetailSites = ConfigurationManager.AppSettings["RetailSites"];
                string partnerId = Convert.ToString(obj.EnterprisePartnerID);
                // The setting is split on commas with no trimming, so an entry must exactly match
                // the partner ID's text to suppress the mail. If the setting is absent,
                // RetailSites is null and Split throws into the catch block.
                if (!RetailSites.Split(',').Contains(partnerId))
                {
                    SendUnExpectedMail(objWarehouseInspected);
                }



                return result;

            }
            catch (Exception ex)
            {
                loger.LogMessage("BusinessLayer:blSelsaNor_Warehouse, Method : AddUnexpectedDevice, Exception : " + ex.Message, FileLogger.MessageType.Error);
                throw ex;
            }
        }

        /// <summary>
        /// This variant quotes the plain full price, with no extra percentage and no rounding. It
        /// sets no ActualQuotedPrice, no LanguageID default and no DeviceCategoryID. It calls the
        /// service's Selsanor endpoint instead.
        /// </summary>
        public object AddUnexpectedDevice_Selsanor(UnexpectedDeviceModel obj)
        {
            try
            {
                msTransaction_MS serviceTrans = new msTransaction_MS();

                blCellDe_Common objCommon = new blCellDe_Common(obj.EnterprisePartnerID, obj.CacheManagerID);
                var price = objCommon.GetPartnerPriceList(obj).Where(x => x.SKUID == obj.SKUID).FirstOrDefault();
                if (price != null && price.SKUID > 0)
                {
                    obj.CatalogPartnerPricingID = price.CatalogPartnerPricingID;
                    obj.QuotedPrice = Convert.ToDecimal(price.DeviceFullPrice);
                }
                dynamic result = serviceTrans.AddUnexpectedDevice_Selsanor(obj);

                var list = JsonConvert.DeserializeObject<List<UnExpectedDeviceResultModel>>(result);

                var objOrderDetails = new OrderDetails
                {
                    CustomerID = obj.CustomerID,
                    EnterprisePartnerID = obj.EnterprisePartnerID,
                    LanguageID = obj.LanguageID,
                    OrderDetailID = obj.OrderDetailID,
                    QuotedPrice = obj.QuotedPrice,
                    DeviceModel = obj.DeviceModelFullName
                };

                var objWarehouseInspected = GetWarehouseInspected(objOrderDetails);
                objWarehouseInspected.NewDeviceModel = obj.NewDeviceModelFullName;
                if (list != null)
                {
                    objWarehouseInspected.NewOrderDetailID = list[0].OrderDetailID;
                    objWarehouseInspected.QuotedDate = list[0].QuotedDate;
                    // The mail shows the earlier quote returned by the service next to the new
                    // quoted price, so the change is visible.
                    objWarehouseInspected.QuoteAmount = list[0].OlQuoteddPrice;
                    objWarehouseInspected.RevisedQuoteAmount = obj.QuotedPrice;
                }
                string RetailSites = ConfigurationManager.AppSettings["RetailSites"];
                string partnerId = Convert.ToString(obj.EnterprisePartnerID);
                if (!RetailSites.Split(',').Contains(partnerId))
                {
                    SendUnExpectedMail(objWarehouseInspected);
                }



                return result;

            }
            catch (Exception ex)
            {
                loger.LogMessage("BusinessLayer:blSelsaNor_Warehouse, Method : AddUnexpectedDevice, Exception : " + ex.Message, FileLogger.MessageType.Error);
                throw ex;
            }
        }


    }
}
