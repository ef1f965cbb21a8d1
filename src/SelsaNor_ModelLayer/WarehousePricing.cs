/*
 * Holds a price as text together with its integer pricing ID.
 */
namespace SelsaNor_ModelLayer
{
    public class WarehousePricing
    {
        public string DeviceFullPrice { get; set; }
        public int CatalogPartnerPricingID { get; set; }
    }
}
