/*
 * Carries one row comparing a quoted and an inspected device: value pairs and results as text,
 * with SKU and order detail keys as integers.
 */
namespace SelsaNor_ModelLayer
{
    public class VarianceReportResponse
    {
        public string InspectedDevice { get; set; }
        public string QuotedValue { get; set; }
        public string InspectedValue { get; set; }
        public string FailedTest { get; set; }
        public int SKUID { get; set; }
        public int OrderDetailID { get; set; }
        public string QuotedDevice { get; set; }
        public string WarehouseINSPECTIONRESULT { get; set; }
    }
}
