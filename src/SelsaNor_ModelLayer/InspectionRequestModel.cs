/*
 * Carries one inspection request: device and diagnostic data as DataTables, named diagnostic
 * results, the device's identity and grade, order, customer, store and user ids, price and
 * deduction, test lists and status fields. The DataTables and list stay null until set.
 */
using System.Collections.Generic;
using System.Data;

namespace SelsaNor_ModelLayer
{
    public class InspectionRequestModel
    {
        /// <summary>
        /// DeviceInformation and DiagnosticInformation are System.Data tables, so their columns are
        /// defined by whoever fills them, not by this type.
        /// </summary>
        public DataTable DeviceInformation { get; set; }
        public string StorageCapacity { get; set; }
        public DataTable DiagnosticInformation { get; set; }
        public List<DiagnosticData1> diagnosticResultWithName { get; set; }
        public int LanguageID { get; set; }
        public string StoreID { get; set; }
        public int EnterprisePartnerID { get; set; }
        public string UDI { get; set; }
        public int CacheManagerID { get; set; }
        public int SKUID { get; set; }
        public int LocationID { get; set; }
        public int UserID { get; set; }
        public int OrderDetailID { get; set; }
        public bool IsDefaultApp { get; set; }
        public bool IsWMSReset { get; set; }
        public string IMEI { get; set; }
        public int McheckInformationID { get; set; }
        /// <summary>
        /// FailedTest and PassedTest are single strings, so several tests must be packed into one
        /// value by the caller.
        /// </summary>
        public string FailedTest { get; set; }
        public string PassedTest { get; set; }
        public string DeviceStatus { get; set; }
        public string Warehouse_XDeviceProcessID { get; set; }
        /// <summary>
        /// Status is held twice, as text and as an int id, with nothing here linking them.
        /// </summary>
        public string OrderDetailStatus { get; set; }
        public int OrderDetailStatusID { get; set; }
        public string CosmeticGradeID { get; set; }
        public int OrderID { get; set; }
        public int CatalogPartnerPricingID { get; set; }
        public decimal QuotedPrice { get; set; }
        public int PercentageDeduction { get; set; }
        public string DeviceOS { get; set; }
        public string Manufacturer { get; set; }
        public int EnterpriseID { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceColor { get; set; }
        public int CustomerID { get; set; }
        public string originalserialNo { get; set; }
        public string SerialNumber { get; set; }
        public bool IsCustomLostStolen { get; set; }
        public int ExtraPriseValue { get; set; }
        public string DiagnosticStatus { get; set; }
        public string CosmeticGradeName { get; set; }
    }
}
