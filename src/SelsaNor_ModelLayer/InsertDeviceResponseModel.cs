/*
 * Carries the result of inserting one device: its identity and names, the order, location, partner
 * and customer it joined, the quoted price and deduction, and a set of status fields. Outcomes are
 * split between bools such as IsSuccess, IsModelMatch and IsApiBroke and strings such as
 * OrderDetailIDStatus, SaveInformationStatus and IsValidDevice.
 */
namespace SelsaNor_ModelLayer
{
    public class InsertDeviceResponseModel
    {
        public string StorageCapacity { get; set; }
        public string SerialNumber { get; set; }
        public string TechnicalName { get; set; }
        public string originalserialNo { get; set; }
        public string MarketingName { get; set; }
        public bool IsCallFunction { get; set; }
        public string UDI { get; set; }
        public int SKUID { get; set; }
        public int UserID { get; set; }
        public string StoreID { get; set; }
        public int OrderID { get; set; }
        public int OrderDetailID { get; set; }
        public int LocationID { get; set; }
        public int EnterprisePartnerID { get; set; }
        public int CustomerID { get; set; }
        public decimal QuotedPrice { get; set; }
        public int PercentageDeduction { get; set; }
        public int CatalogPartnerPricingID { get; set; }
        public int LanguageID { get; set; }
        public bool IsValidUser { get; set; }
        public string OrderDetailIDStatus { get; set; }
        public bool IsModelMatch { get; set; }
        /// <summary>
        /// A string, not a bool, despite sitting among the bool checks.
        /// </summary>
        public string IsValidDevice { get; set; }
        public bool IsApiBroke { get; set; }
        public string DeviceID { get; set; }
        public string LogTimeID { get; set; }
        /// <summary>
        /// An int, 0 when unset.
        /// </summary>
        public int DeviceAlreadyProcessed { get; set; }
        public string SaveInformationStatus { get; set; }
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public int ExtraPriseValue { get; set; }
        /// <summary>
        /// Lost-or-stolen and FMIP results appear twice, as status strings and as bools, and
        /// nothing here keeps each pair in step.
        /// </summary>
        public string LostStolenStatus { get; set; }
        public string FmipLockedStatus { get; set; }
        public bool IsLoststolen { get; set; }
        public bool IsFmipLocked { get; set; }
        public string ReceidInWarehouseStatus { get; set; }
        public string WarehouseAdminID { get; set; }
        public string IMEI { get; set; }
        public string DeviceVendor { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceColor { get; set; }
        public bool IsMOdelExistsInDB { get; set; }
    }
}
