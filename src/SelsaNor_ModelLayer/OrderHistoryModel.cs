/*
 * Represents one row of order history: partner, SKU, model and customer, dates and prices, status,
 * IMEI and serial, logistics choice and device category, plus encrypted forms of two IDs.
 */
namespace SelsaNor_ModelLayer
{
    public class OrderHistoryModel
    {
        public int EnterprisePartnerID { get; set; }
        public int SKUID { get; set; }
        public string ModelName { get; set; }
        public int OrderDetailID { get; set; }
        /// <summary>
        /// Dates here are strings, so they keep whatever format the source wrote.
        /// </summary>
        public string OrderDate { get; set; }
        public decimal QuotedPrice { get; set; }
        public string OrderStatus { get; set; }
        public decimal InspectedPrice { get; set; }
        public string IMEI { get; set; }
        public string InspectedDate { get; set; }
        public string Application { get; set; }
        public string flag { get; set; }
        public string SerialNumber { get; set; }
        public string LogisticChoiceKey { get; set; }
        public int LogisticChoiceID { get; set; }
        public bool IsZeroValue { get; set; }
        public string QuoteExpireDate { get; set; }
        public int DeviceCategoryID { get; set; }
        public int DeviceCategoryType { get; set; }
        /// <summary>
        /// Encrypted string counterparts of OrderDetailID and EnterprisePartnerID, kept beside the
        /// plain integer values.
        /// </summary>
        public string EncryptOrderDetailID { get; set; }
        public string EncryptEnterprisePartnerID { get; set; }
        public int CustomerID { get; set; }
        public string DeviceVendor { get; set; }
        public string DeviceModel { get; set; }
    }
}
