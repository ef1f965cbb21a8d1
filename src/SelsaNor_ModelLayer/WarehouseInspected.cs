/*
 * Gathers what is known about one inspected order detail: quote and revised amounts, client
 * contact, device identifiers, location statuses and site links.
 */
using System;

namespace SelsaNor_ModelLayer
{
    public class WarehouseInspected
    {
        /// <summary>
        /// Amounts are decimal, so RevisedQuoteAmount can be compared with QuoteAmount without
        /// binary rounding; the currency comes separately in CurrencyCode.
        /// </summary>
        public decimal QuoteAmount { get; set; }
        public DateTime QuotedDate { get; set; }
        public int OrderDetailID { get; set; }
        public string EmailAddress { get; set; }
        public string ClientName { get; set; }
        public string DeviceQuoted { get; set; }
        public decimal RevisedQuoteAmount { get; set; }
        public int EnterprisePartnerID { get; set; }
        public int LanguageID { get; set; }
        public string CurrencyCode { get; set; }
        public int DeviceCategoryID { get; set; }
        public int QuoteAutoAcceptDays { get; set; }
        public bool IsBER { get; set; }
        /// <summary>
        /// Nullable, so "no value" stays distinct from zero days; UnresolvedFMipDays works the same
        /// way.
        /// </summary>
        public int? PaymentWithinDays { get; set; }
        public string NewDeviceModel { get; set; }
        /// <summary>
        /// Text, unlike the integer OrderDetailID above; OrderDetailIDs is text as well.
        /// </summary>
        public string NewOrderDetailID { get; set; }
        public string OrderDetailStatus { get; set; }
        public string WebsiteUrl { get; set; }
        public string ContactEmail { get; set; }
        public int? UnresolvedFMipDays { get; set; }
        public string IMEI { get; set; }
        public string SerialNumber { get; set; }
        public string OldLocationStatus { get; set; }
        public string NewLocationStatus { get; set; }
        public string warehouseWebsiteURL { get; set; }
        public string OrderDetailIDs { get; set; }
    }
}
