/*
 * Feeds a completed-order template: order ID, price and deduction, device IMEI, make, model and
 * capacity, currency symbol, dates, warehouse and customer address, contact details, terms and a
 * logistics choice key.
 */
namespace SelsaNor_ModelLayer
{
    public class TemplateObject_CompleteOrder
    {
        /// <summary>
        /// Prices, deduction and order ID are strings, so any number formatting must be done before
        /// assignment.
        /// </summary>
        public string PercentageDeduction { get; set; }
        public string QuotedPrice { get; set; }
        public string OrderDetailID { get; set; }
        public string TemplatePath { get; set; }
        public string appBaseUrl { get; set; }
        public string IMEI { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Capacity { get; set; }
        public string CurrencySymbol { get; set; }
        public string ActualPrice { get; set; }
        public string OrderDate { get; set; }
        public string Warehouse { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string City { get; set; }
        public string PostCode { get; set; }
        public string UserName { get; set; }
        public string CustomerName { get; set; }
        public string WebsiteURL { get; set; }
        public string ExpiryDate { get; set; }
        public string TermsNCondition { get; set; }
        public int DeviceCategoryID { get; set; }
        public int LanguageID { get; set; }
        public string ContactEmail { get; set; }
        public string LogisticChoiceKey { get; set; }
        public string ContactNumber { get; set; }
        /// <summary>
        /// Nullable, so an absent receive-day count stays null instead of zero.
        /// </summary>
        public int? ReturnKitReceiveDays { get; set; }
        public string ClientName { get; set; }
    }
}
