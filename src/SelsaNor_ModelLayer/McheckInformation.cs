/*
 * Carries device details for one partner and store in two forms: whole DeviceInformation and
 * DiagnosticInformation tables, and flat strings such as both IMEIs, serial number, model, colour
 * and operating system.
 */
using System.Data;

namespace SelsaNor_ModelLayer
{
    public class McheckInformation
    {
        public int PartnerID { get; set; }
        public string StoreID { get; set; }
        /// <summary>
        /// Test data is one string rather than a list, so its layout rests on whoever writes and
        /// reads it.
        /// </summary>
        public string listMcheckInformationTest { get; set; }
        public DataTable DeviceInformation { get; set; }
        public DataTable DiagnosticInformation { get; set; }
        public string IMEI1 { get; set; }
        public string SerialNumber { get; set; }
        public string _OperatingSystem { get; set; }
        public string CDMAGSM { get; set; }
        public string IMEI2 { get; set; }
        public string Capacity { get; set; }
        public string MPN { get; set; }
        public string WiFiAddress { get; set; }
        public string Model { get; set; }
        public string Color { get; set; }
        public string BatteryCondition { get; set; }
        public string Manufacturer { get; set; }
        public string OperatingSystemVersion { get; set; }
        public string SimLessDevice { get; set; }
        public string MACAddress { get; set; }
        public string FMIP { get; set; }
        public string UDIID { get; set; }
        public int McheckInformationId { get; set; }
    }
}
