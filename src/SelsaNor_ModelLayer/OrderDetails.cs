/*
 * Gathers the full state of one order detail: order, customer, SKU, model and partner identifiers,
 * quoted, inspected and actual prices, test outcomes, grading, location and status text, and a
 * long run of flags for FMIP, lost-stolen, zero value, warehouse and manual IMEI handling.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class OrderDetails
    {
        public decimal InspectedPrice { get; set; }
        public int StorageCapacity { get; set; }
        public int EnterprisePartnerID { get; set; }
        public int OrderDetailID { get; set; }
        public string DeviceModel { get; set; }
        public decimal QuotedPrice { get; set; }
        public int LanguageID { get; set; }
        public int DeviceCategoryID { get; set; }
        public bool SkipWarehouseInspection { get; set; }
        public bool IsEncrypted { get; set; }
        /// <summary>
        /// IsRecieved is a string, not a bool, so its values are text rather than true or false.
        /// </summary>
        public string IsRecieved { get; set; }
        public bool IsFMIPStolenNeeded { get; set; }
        public bool IsDummyIMEI { get; set; }
        public bool IsWarehouse_xRequest { get; set; }
        public string IMEI { get; set; }
        public int DeviceCategoryType { get; set; }
        public bool IsCustomFMIP { get; set; }
        public bool IsCustomLostStolen { get; set; }
        public bool IsFMIPCustomaize { get; set; }
        public bool IsLostStolenCustomaize { get; set; }
        public int ExtraPriseValue { get; set; }
        public bool IsLostStolen { get; set; }
        public bool IsFMIPLocked { get; set; }
        public string OrderDetailStatus { get; set; }
        public int CustomerID { get; set; }
        public int OrderID { get; set; }
        public int OrderDetailStatusID { get; set; }
        public int SKUID { get; set; }
        public int CatalogPartnerPricingID { get; set; }
        public string DeviceStatus { get; set; }
        /// <summary>
        /// Failed and passed tests are each one string; any list format inside them is left to the
        /// code that builds them.
        /// </summary>
        public string FailedTest { get; set; }
        public string PassedTest { get; set; }
        public int UserID { get; set; }
        public int LocationID { get; set; }
        public bool IsDamage { get; set; }
        public int McheckInformationID { get; set; }
        public int PercentageDeduction { get; set; }
        public string DeviceVendor { get; set; }
        public int EnterpriseID { get; set; }
        public string DeviceColor { get; set; }
        public string MeasurementUnitType { get; set; }
        public string SerialNumber { get; set; }
        public int CosmeticGradeID { get; set; }
        /// <summary>
        /// Per-test grading rows as WarehouseGrading objects; null unless a caller assigns a list,
        /// as the class has no initializer.
        /// </summary>
        public List<WarehouseGrading> diagnosticResultWithName { get; set; }
        public int ErrorLine { get; set; }
        public string DeviceLocation { get; set; }
        public string PhoneGrade { get; set; }
        public bool IsManualIMEI { get; set; }
        /// <summary>
        /// Order status ID and device location ID are strings, though OrderDetailStatusID is an
        /// int.
        /// </summary>
        public string OrderStatusID { get; set; }
        public string OrderStatus { get; set; }
        public string DeviceVendorID { get; set; }
        public bool IsZeroValue { get; set; }
        public int DeviceModelID { get; set; }
        public bool IsZeroValuePDF { get; set; }
        public string FMIPMessage { get; set; }
        public string PDFImage { get; set; }
        /// <summary>
        /// Nullable, so a missing day count stays null rather than becoming zero as the
        /// non-nullable ints here would.
        /// </summary>
        public int? UnresolvedFMipDays { get; set; }
        public int PhoneGradeID { get; set; }
        public string DeviceLocationID { get; set; }
        public bool QuoteExpireStatus { get; set; }
        public string RecievedDateUTC { get; set; }
        public string OrderDate { get; set; }
        /// <summary>
        /// ActualPrice and ActualQuotedPrice are ints while QuotedPrice and InspectedPrice are
        /// decimals, and an explicit cast from decimal truncates the fraction, so 149.99 becomes
        /// 149.
        /// </summary>
        public int ActualPrice { get; set; }
        public int CurrencyID { get; set; }
        public string FailedTestNames { get; set; }
        public bool IsReciproWorking { get; set; }
        public int ActualQuotedPrice { get; set; }
    }
}
