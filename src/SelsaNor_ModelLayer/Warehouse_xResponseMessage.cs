/*
 * Wraps a reply with a success flag and an untyped Data payload that callers must cast;
 * DeviceAlreadyProcessed is an integer, not a bool.
 */
namespace SelsaNor_ModelLayer
{
    public class Warehouse_xResponseMessage
    {
        public object Data { get; set; }
        public bool IsSuccess { get; set; }
        public string DeviceID { get; set; }
        public string LogTimeID { get; set; }
        public int DeviceAlreadyProcessed { get; set; }
        public string EnterPriseClientInspectionTypeID { get; set; }
    }
}
