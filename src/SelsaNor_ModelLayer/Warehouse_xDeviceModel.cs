/*
 * Carries what is reported about one device in warehouse processing: identifiers, make and OS,
 * check flags, erase and inspection status, and timestamps.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class Warehouse_xDeviceModel
    {
        /// <summary>
        /// Lists are null until assigned, so callers must create EnterprisePartnerList and
        /// DiagnosticData before adding to them.
        /// </summary>
        public List<int> EnterprisePartnerList { get; set; }
        /// <summary>
        /// IsErased and IsDiagnostic are integers rather than booleans, so values other than 0 and
        /// 1 can be stored.
        /// </summary>
        public int IsErased { get; set; }
        public int IsDiagnostic { get; set; }
        public string SerialNumber { get; set; }
        public bool SkipWarehouseInspection { get; set; }
        public string TechnicalName { get; set; }
        /// <summary>
        /// Some names start lower-case (modelnumber, originalserialNo, storagePercent); Newtonsoft
        /// matches JSON keys to them case-insensitively on read but writes them exactly as spelled.
        /// </summary>
        public string modelnumber { get; set; }
        public string originalserialNo { get; set; }
        public string IMEI1 { get; set; }
        public string Make { get; set; }
        public string storagePercent { get; set; }
        public string MarketingName { get; set; }
        public string UDI { get; set; }
        public bool IsOrderDetailCheck { get; set; }
        public bool IsDefaultApp { get; set; }
        public int OrderDetailID { get; set; }
        public string IMEI2 { get; set; }
        public string DeviceOS { get; set; }
        public string OS_Version { get; set; }
        public string Manufacturer { get; set; }
        public string DeviceColor { get; set; }
        public string SubscriberProductID { get; set; }
        public List<DiagnosticData> DiagnosticData { get; set; }
        public bool IsStolenCheck { get; set; }
        public bool IsFmipCheck { get; set; }
        public int EnterpriseID { get; set; }
        public bool IsWMSReceived { get; set; }
        public int VendorId { get; set; }
        /// <summary>
        /// A string here, while Warehouse.WarehouseAdminID is an int, so moving a value between
        /// them needs conversion.
        /// </summary>
        public string WarehouseAdminID { get; set; }
        public string Warehouse_XDeviceProcessID { get; set; }
        public string DiagnosticStatus { get; set; }
        public string CosmeticGradeName { get; set; }
        public string EraseStatus { get; set; }
        public string OrderDetailStatus { get; set; }
        public string Username { get; set; }
        public string DeviceName { get; set; }
        public string BatchManagementID { get; set; }
        /// <summary>
        /// Dates and times are kept as separate strings for creation, erase and inspection, so any
        /// ordering or duration needs each pair parsed and joined.
        /// </summary>
        public string CreatedDate { get; set; }
        public string CreatedTime { get; set; }
        public string EraseStartDate { get; set; }
        public string EraseStartTime { get; set; }
        public string EraseEndDate { get; set; }
        public string EraseEndTime { get; set; }
        public string InspectionStartDate { get; set; }
        public string InspectionStartTime { get; set; }
        public string InspectionEndDate { get; set; }
        public string InspectionEndTime { get; set; }
        public string Storage { get; set; }
        public string EraseId { get; set; }
    }
}
