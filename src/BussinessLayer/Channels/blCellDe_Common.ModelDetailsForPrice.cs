/*
 * Builds the list of phone models offered for pricing in one device category. It reads price model
 * rows from the price service and loads the category's phone models. It can narrow those models to
 * a partner's override SKUs, drops the configured zero-value model, then left-joins the result
 * against the price rows. Any exception is logged and yields null.
 */
using BarcodeLib;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Web;

namespace BussinessLayer.Channels
{
    using BussinessLayer.IChannel;
    using System.Net.Http;
    using System.Web.Security;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Security.Cryptography;
    using System.Data;
    using IntegrationService;
    using IntegrationService.MsServices;
    using SelsaNor_ModelLayer;
    using System;
    using System.Runtime.Serialization.Json;
    using System.ServiceModel.Web;
    using System.ServiceModel.Channels;
    using System.Dynamic;
    using System.Web.Script.Serialization;
    using System.ServiceModel;
    using System.Data.SqlClient;

    public partial class blCellDe_Common : ICellDe_Common
    {
        public object getModelDetailsForPrice(dynamic obj, int EnterPrisePartnerID = 0)
        {
            try
            {
                msPriceConfiguration service = new msPriceConfiguration();
                msEnterprisesConfiguration enterprise = new msEnterprisesConfiguration();
                var responses = service.getModelDetailsForPrice(obj);
                List<DeviceModel> deviceModelResponses = JsonConvert.DeserializeObject<List<DeviceModel>>(responses);
                int deviceCategoryID = obj.DeviceCategoryID;

                List<PhoneModel> models = GetDeviceModel(deviceCategoryID);
                // obj is dynamic, so IsModelOverride is checked for null before reading Value.
                // Only an explicit true applies the override filter, and the partner ID here comes
                // from obj, not from the EnterPrisePartnerID parameter.
                if (obj.IsModelOverride != null && obj.IsModelOverride.Value == true)
                {
                    OverridePhoneModelsRequest request = new OverridePhoneModelsRequest();
                    request.EnterprisePartnerID = Convert.ToInt32(obj.EnterprisePartnerID.Value);
                    var modelResponse = getOverridePhoneModelSku(request);
                    // An empty or null override response leaves the category list unfiltered.
                    if (!String.IsNullOrEmpty(modelResponse))
                    {
                        List<OverridePhoneModelsResponse> OverridePhoneModel = JsonConvert.DeserializeObject<List<OverridePhoneModelsResponse>>(modelResponse);
                        // Inner join, so a model stays only if some override row shares its SKUID.
                        // A model matching two override rows appears twice until Distinct at the
                        // end.
                        models = models.ToList().Join(OverridePhoneModel, p => p.SKUID, o => o.SKUID, (p, o) => p).ToList();
                    }
                }
                models = models.Where(x => x.DeviceModelID != Convert.ToInt32(IntegrationService.Config.ZeroValueDeviceModelID)).ToList();
                var currencyConfigResponses = enterprise.GetCurrencyByPartner(EnterPrisePartnerID);
                List<CurrencyModel> currencyConfigResponse = JsonConvert.DeserializeObject<List<CurrencyModel>>(currencyConfigResponses);
                // DefaultIfEmpty makes this a left join, so every model is kept whether or not a
                // price row has a matching StorageModelID. Repeats from several matches are
                // collapsed by Distinct.
                return (from f in models
                        join s in deviceModelResponses on f.SKUID equals s.StorageModelID into gr
                        from a in gr.DefaultIfEmpty()
                        select f).Distinct().ToList();

            }
            catch (Exception ex)
            {
                logger.LogMessage("blSelsaNor_Common, Method: getModelDetailsForPrice, Exception: " + ex.Message, FileLogger.MessageType.Error);
                // Callers get null, not an empty list, on any failure.
                return null;
            }
        }
    }
}
