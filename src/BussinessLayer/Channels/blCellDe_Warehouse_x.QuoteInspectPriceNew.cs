using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using FileLogger;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Warehouse_x : ICellDeWarehouse_x
    {
        #region "GetQuotedPriceInspectResultForPhoneModelNew"
        /// <summary>
        /// Fetches the quote, then fills in DeviceFullPrice from price configuration and
        /// CurrencySymbol from the enterprise channel mapping. Returns null, with no enrichment,
        /// when the quote service returns JSON that deserializes to null.
        /// </summary>
        public Warehouse_xPhonemodelQuotedPriceResponse GetQuoteInspectPriceNew(dynamic obj)
        {
            logger.LogMessage("API:JalriRa_Gateway, Method : GetQuoteInspectPriceNew In blCelldewarehouse_x", MessageType.Info);
            // Convert.ToInt16 throws OverflowException outside -32768..32767, while the check
            // further down reads the same field as Int32.
            var enterprisePartnerId = Convert.ToInt16(obj.EnterprisePartnerID);
            var CacheManagerId = Convert.ToInt16(obj.CacheManagerID);
            var objSelsaNorCommon = new blCellDe_Common(enterprisePartnerId, CacheManagerId);
            List<SelsaNor_ModelLayer.WarehousePricing> warehousePricingList = null;
            Warehouse_xPhonemodelQuotedPriceResponse warehouse_XQuotedResponse = null;
            var objPriceConfiguration = new msPriceConfiguration();
            var objTransaction_MS = new msTransaction_MS();
            dynamic outputWarehouse_XQtdPriceResponse = objTransaction_MS.GetQuoteInspectPrice(obj);
            warehouse_XQuotedResponse = JsonConvert.DeserializeObject<Warehouse_xPhonemodelQuotedPriceResponse>(outputWarehouse_XQtdPriceResponse);
            if (warehouse_XQuotedResponse != null)
            {
                // Must run before the price lookup, which reads CatalogPartnerPricingID from the
                // same request object.
                obj.CatalogPartnerPricingID = warehouse_XQuotedResponse.CatalogPartnerPricingID;

                string JSONGetPriceForWarehouse_xCatalogPriceID = objPriceConfiguration.GetPriceForWarehouse_xCatalogPriceID(obj);
                warehousePricingList = JsonConvert.DeserializeObject<List<SelsaNor_ModelLayer.WarehousePricing>>(JSONGetPriceForWarehouse_xCatalogPriceID);
                if (warehousePricingList != null && warehousePricingList.Count > 0)
                {
                    // Only the first pricing row is used. With no rows, DeviceFullPrice keeps
                    // whatever the quote JSON carried.
                    warehouse_XQuotedResponse.DeviceFullPrice = warehousePricingList[0].DeviceFullPrice;
                }
                else
                {
                    logger.LogMessage("API:JalriRa_Gateway, Method : GetQuoteInspectPriceNew ,Failed /Not Available Full Price, To Get Default Price", MessageType.Error);
                }

                // A partner ID of zero or below gets the literal "N/A" instead of a mapped
                // currency symbol.
                if (Convert.ToInt32(obj.EnterprisePartnerID) > 0)
                {
                    SelsaNor_ModelLayer.EnterpriseChannelMappingDetails enterpriseChannelMappingDetails = new SelsaNor_ModelLayer.EnterpriseChannelMappingDetails();
                    enterpriseChannelMappingDetails.EnterprisePartnerID = obj.EnterprisePartnerID;
                    enterpriseChannelMappingDetails = objSelsaNorCommon.GetEnterpriseChannelMappingDetails(enterpriseChannelMappingDetails);
                    warehouse_XQuotedResponse.CurrencySymbol = enterpriseChannelMappingDetails.CurrencySymbol;
                }
                else
                {
                    warehouse_XQuotedResponse.CurrencySymbol = "N/A";
                }
                
            }
            else
            {
                logger.LogMessage("API:JalriRa_Gateway, Method : GetQuoteInspectPriceNew ,Failed /Not Available , To Get Qoted Price", MessageType.Error);
            }
            return warehouse_XQuotedResponse;
        }
        #endregion
    }
}
