/*
 * Links a SKU id and a catalog partner pricing id to a full device price kept as text.
 */
namespace SelsaNor_ModelLayer
{
    public class CatalogPriceForOrder
    {
        public int SKUID { get; set; }
        public int CatalogPartnerPricingID { get; set; }
        public string DeviceFullPrice { get; set; }
    }
}
