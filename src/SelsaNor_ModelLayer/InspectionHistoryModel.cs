/*
 * Records one order detail's inspection history: quote date and value, inspection date, value and
 * test, failed tests, box id and status.
 */
namespace SelsaNor_ModelLayer
{
    public class InspectionHistoryModel
    {
        public string FailedTestNames { get; set; }
        public int SKUID { get; set; }
        public int OrderID { get; set; }
        public int OrderDetailID { get; set; }
        public string OrderDetailStatus { get; set; }
        public string QuoteDate { get; set; }
        /// <summary>
        /// QuotedValue, QuotedDeviceValue, InspectedValue and InspectedDeviceValue are all strings,
        /// so comparing quote against inspection needs parsing first.
        /// </summary>
        public string QuotedValue { get; set; }
        public string OrderDetailBoxID { get; set; }
        public string InspectedDate { get; set; }
        public string InspectedValue { get; set; }
        public string InspectedTest { get; set; }
        public int ExtraPriseValue { get; set; }
        public string QuotedDeviceValue { get; set; }
        public string InspectedDeviceValue { get; set; }
    }
}
