/*
 * Carries a quote confirmation for one order detail: prices, language, category and partner IDs,
 * contact details and any failed tests.
 */
namespace ModelLayer_Transaction
{
    public class WarehouseQuoteConfirmModel
    {
        /// <summary>
        /// Both prices are held as text, so any arithmetic needs parsing first.
        /// </summary>
        public string QuotedPrice { get; set; }
        public string InspectedPrice { get; set; }
        public int LanguageID { get; set; }
        public int DeviceCategoryID { get; set; }
        public bool Status { get; set; }
        public int EnterprisePartnerID { get; set; }
        public int OrderDetailID { get; set; }
        public string ClientName { get; set; }
        public string EmailAddress { get; set; }
        public string WebsiteURL { get; set; }
        public string ContactEmail { get; set; }
        public string FailedTest { get; set; }
        public string CurrencySymbol { get; set; }
        public string DeviceQuoted { get; set; }
        /// <summary>
        /// Nullable, so null means unset, while the int fields default to 0.
        /// </summary>
        public int? PaymentWithinDays { get; set; }
    }
}
