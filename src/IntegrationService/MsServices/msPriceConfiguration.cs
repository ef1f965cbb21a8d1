
/*
 * Forwards price configuration requests to the configured service. Every method takes a dynamic
 * payload, so each Post call is bound at run time and its result is converted to string only then.
 */
namespace IntegrationService.MsServices
{
    public class msPriceConfiguration : BaseServices
    {
        public msPriceConfiguration() : base(Config.PriceConfigurationServiceURL + "/api/PriceConfiguration/")
        {
        }

        public string GetPartnerPriceList(dynamic obj)
        {
            return Post("GetPartnerPriceList", obj);
        }

        public string GetPriceForWarehouseCatalogPriceID(dynamic obj)
        {
            return Post("GetPriceForWarehouseCatalogPriceID", obj);
        }

        /// <summary>
        /// Differs from GetPriceForWarehouseCatalogPriceID only in the action string it sends.
        /// </summary>
        public string GetPriceForWarehouse_xCatalogPriceID(dynamic obj)
        {
            return Post("GetPriceForWarehouse_xCatalogPriceID", obj);
        }

        public string getModelDetailsForPrice(dynamic obj)
        {
            return Post("getModelDetailsForPrice", obj);
        }

        public string uploadPrice(dynamic obj)
        {
            return Post("uploadPrice", obj);
        }
    }
}
