/*
 * Feeds a quote-acceptance template: original and revised quote amounts, inspected, actual and
 * quoted prices, deduction, device and order details, accept-reject URL, failed tests, expiry,
 * auto-accept and payment days, and an inspection reason.
 */
namespace SelsaNor_ModelLayer
{
    public class TemplateObject_QuoteAccept
    {
        /// <summary>
        /// Mixes decimal prices with string amounts; this class does not derive the string amounts
        /// from the decimals.
        /// </summary>
        public decimal InspectedPrice { get; set; }
        public string QuoteAmount { get; set; }
        public string RevisedQuoteAmount { get; set; }
        public string TemplatePath { get; set; }
        public string appBaseUrl { get; set; }
        public string IMEI { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Capacity { get; set; }
        public decimal ActualPrice { get; set; }
        public int PercentageDeduction { get; set; }
        public decimal QuotedPrice { get; set; }
        public int OrderDetailID { get; set; }
        public string OrderDate { get; set; }
        public string WebsiteURL { get; set; }
        public string QuoteAcceptRejectUrl { get; set; }
        public string CurrencyCode { get; set; }
        public string CustomerName { get; set; }
        public string UserName { get; set; }
        public string FailedTest { get; set; }
        public string ExpiryDate { get; set; }
        public string ContactEmail { get; set; }
        public int QuoteAutoAcceptDays { get; set; }
        /// <summary>
        /// Nullable, so a missing payment day limit stays null, while QuoteAutoAcceptDays defaults
        /// to zero.
        /// </summary>
        public int? PaymentWithinDays { get; set; }
        public string InspectionCycle { get; set; }
        public string DeviceInspected { get; set; }
        public string Reason { get; set; }
    }
}
