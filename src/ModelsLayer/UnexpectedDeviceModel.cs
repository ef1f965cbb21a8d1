/*
 * Describes an unexpected device on an order: partner, cache, SKU, pricing and customer IDs, old
 * and new model names, and the quoted amounts.
 */
namespace ModelsLayer
{
    public class UnexpectedDeviceModel
    {
        public int EnterprisePartnerID { get; set; }
        public int CacheManagerID { get; set; }
        public int SKUID { get; set; }
        public int CatalogPartnerPricingID { get; set; }
        /// <summary>
        /// ActualQuotedPrice and ExtraPriseValue are int and hold only whole amounts, unlike the
        /// decimal QuotedPrice.
        /// </summary>
        public int ActualQuotedPrice { get; set; }
        public int ExtraPriseValue { get; set; }
        public decimal QuotedPrice { get; set; }
        public int LanguageID { get; set; }
        public int CustomerID { get; set; }
        public int OrderDetailID { get; set; }
        public string DeviceModelFullName { get; set; }
        public int DeviceCategoryID { get; set; }
        public string NewDeviceModelFullName { get; set; }
    }
}
