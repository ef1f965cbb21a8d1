/*
 * Describes one order detail line: partner, order, customer, SKU, location and pricing IDs, the
 * quoted price with a percentage deduction, the device's IMEI and serial, and flags for validity,
 * lost-stolen, FMIP lock, model match and inspection saves.
 */
namespace SelsaNor_ModelLayer
{
    public class OrderDetailModel
    {
        public int EnterprisePartnerID { get; set; }
        public int OrderDetailID { get; set; }
        public int SKUID { get; set; }
        public int UserID { get; set; }
        /// <summary>
        /// StoreID is a string while the other IDs here are ints.
        /// </summary>
        public string StoreID { get; set; }
        public int OrderID { get; set; }
        public int LocationID { get; set; }
        public int CustomerID { get; set; }
        public decimal QuotedPrice { get; set; }
        public int PercentageDeduction { get; set; }
        public int CatalogPartnerPricingID { get; set; }
        public int LanguageID { get; set; }
        public bool IsSuccess { get; set; }
        public bool IsValidUser { get; set; }
        public string DeviceID { get; set; }
        public string IMEI { get; set; }
        public bool IsReceived { get; set; }
        public string DeviceSerialNumber { get; set; }
        public bool IsCustomLostStolen { get; set; }
        public int ExtraPriseValue { get; set; }
        public bool IsLoststolen { get; set; }
        public bool IsFmipLocked { get; set; }
        public bool IsModelMatch { get; set; }
        /// <summary>
        /// IsValidDevice is a string, not a bool like the other Is flags, so callers compare its
        /// text.
        /// </summary>
        public string IsValidDevice { get; set; }
        public bool IsBer { get; set; }
        public bool IsDataSaveForLostStolen { get; set; }
        public string DeviceLocation { get; set; }
        public string PhoneGrade { get; set; }
        public bool IsInspectionSaveForBER { get; set; }
        public string PDFImage { get; set; }
    }
}
