/*
 * Bundles text used to build messages: site URLs, a contact address, amounts, subject lines and
 * content blocks, all strings that are null until set.
 */
namespace SelsaNor_ModelLayer
{
    public class WebsiteCommon
    {
        public string LocationNotificationSubjectforPayment { get; set; }
        public string WebsiteURL { get; set; }
        public string warehouseWebsiteURL { get; set; }
        public string ContactEmail { get; set; }
        /// <summary>
        /// These amounts are strings, unlike the decimal QuoteAmount in WarehouseInspected, so a
        /// decimal must be converted to text when copied in.
        /// </summary>
        public string QuoteAmount { get; set; }
        public string RevisedQuoteAmount { get; set; }
        public string BERTradeInValueRevisedSubject { get; set; }
        public string EmailQuoteAcceptSubject { get; set; }
        public string TradeInComplete { get; set; }
        public string ReInspectedSubject { get; set; }
        public string InspectionCycle { get; set; }
        public string DeviceInspected { get; set; }
        public string Reason { get; set; }
        public string BERReInspectedSubject { get; set; }
        public string FMIPLockedSubject { get; set; }
        public string FMIPLockedUnResolvedSubject { get; set; }
        public string AddUnexpectedSubject { get; set; }
        public string OTPCodeSubject { get; set; }
        public string StolenDeviceSubject { get; set; }
        public string LocationNotificationSubject { get; set; }
        public string TradebleSubject { get; set; }
        public string QuoteConfirmSubject { get; set; }
        public string QuoteRejectSubject { get; set; }
        public string FunctionalContent { get; set; }
        public string CosmeticContent { get; set; }
    }
}
