namespace SelsaNor_ModelLayer
{
    public class Warehouse_xPhonemodelQuotedPriceResponse
    {
        public int CatalogPartnerPricingID { get; set; }
        public string DeviceFullPrice { get; set; }
        public string CurrencySymbol { get; set; }
    }
}
