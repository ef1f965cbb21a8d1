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

                blCellDe_Common commondevice = new blCellDe_Common(obj.EnterprisePartnerID, obj.CacheManagerID);
                var price= commondevice.GetPartnerPriceList(obj).Where(x => x.SKUID == obj.SKUID).FirstOrDefault();
                if(price!=null && price.SKUID>0)
                {
                    obj.CatalogPartnerPricingID = price.CatalogPartnerPricingID;
                    var DeviceFullPrice = price.DeviceFullPrice;
                    obj.ActualQuotedPrice = Convert.ToInt32(Math.Ceiling(decimal.Parse(DeviceFullPrice + "")));
                    int PriseValue=obj.ExtraPriseValue;
                    decimal ExtraPer= Convert.ToDecimal(price.DeviceFullPrice) + (Convert.ToDecimal(price.DeviceFullPrice) *PriseValue) / 100;
                    obj.QuotedPrice =Math.Ceiling (decimal.Parse(ExtraPer+""));
                }
                obj.LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;
                dynamic result = serviceTrans.AddUnexpectedDevice(obj);

                var list = JsonConvert.DeserializeObject<List<UnExpectedDeviceResultModel>>(result);

                var warehouseInspected = new OrderDetails
                {
                    CustomerID = obj.CustomerID,
                    EnterprisePartnerID = obj.EnterprisePartnerID,
                    LanguageID = obj.LanguageID,
                    OrderDetailID = obj.OrderDetailID,
                    QuotedPrice = obj.QuotedPrice,
                    DeviceModel = obj.DeviceModelFullName
                };

               var model= GetWarehouseInspected(warehouseInspected);

                model.DeviceCategoryID = obj.DeviceCategoryID;
                model.NewDeviceModel = obj.NewDeviceModelFullName;
                if (list != null)
                {
                    model.NewOrderDetailID = list[0].OrderDetailID;
                    model.QuotedDate = list[0].QuotedDate;
                }
                string BrareroExpressPartnerID = ConfigurationManager.AppSettings["RetailSites"];
                string partnerId = Convert.ToString(obj.EnterprisePartnerID);
                if (!BrareroExpressPartnerID.Split(',').Contains(partnerId))
                {
                    SendUnExpectedMail(model);
                }



                return result;

            }
            catch (Exception ex)
            {
                loger.LogMessage("BusinessLayer:blSelsaNor_Warehouse, Method : AddUnexpectedDevice, Exception : " + ex.Message, FileLogger.MessageType.Error);
                throw ex;
            }
        }

        public object AddUnexpectedDevice_Selsanor(UnexpectedDeviceModel obj)
        {
            try
            {
                msTransaction_MS serviceTrans = new msTransaction_MS();

                blCellDe_Common commondevice = new blCellDe_Common(obj.EnterprisePartnerID, obj.CacheManagerID);
                var price = commondevice.GetPartnerPriceList(obj).Where(x => x.SKUID == obj.SKUID).FirstOrDefault();
                if (price != null && price.SKUID > 0)
                {
                    obj.CatalogPartnerPricingID = price.CatalogPartnerPricingID;
                    obj.QuotedPrice = Convert.ToDecimal(price.DeviceFullPrice);
                }
                dynamic result = serviceTrans.AddUnexpectedDevice_Selsanor(obj);

                var list = JsonConvert.DeserializeObject<List<UnExpectedDeviceResultModel>>(result);

                var warehouseInspected = new OrderDetails
                {
                    CustomerID = obj.CustomerID,
                    EnterprisePartnerID = obj.EnterprisePartnerID,
                    LanguageID = obj.LanguageID,
                    OrderDetailID = obj.OrderDetailID,
                    QuotedPrice = obj.QuotedPrice,
                    DeviceModel = obj.DeviceModelFullName
                };

                var model = GetWarehouseInspected(warehouseInspected);
                model.NewDeviceModel = obj.NewDeviceModelFullName;
                if (list != null)
                {
                    model.NewOrderDetailID = list[0].OrderDetailID;
                    model.QuotedDate = list[0].QuotedDate;
                    model.QuoteAmount = list[0].OlQuoteddPrice;
                    model.RevisedQuoteAmount = obj.QuotedPrice;
                }
                string BrareroExpressPartnerID = ConfigurationManager.AppSettings["RetailSites"];
                string partnerId = Convert.ToString(obj.EnterprisePartnerID);
                if (!BrareroExpressPartnerID.Split(',').Contains(partnerId))
                {
                    SendUnExpectedMail(model);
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
