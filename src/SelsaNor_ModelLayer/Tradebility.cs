/*
 * Base for TemplateObject_DeviceTradeable: UDI, model, email ID, IMEI and comments strings.
 */
namespace SelsaNor_ModelLayer
{
    public class Tradebility
    {
        public string UDI { get; set; }
        public string DeviceModel { get; set; }
        public string EmailID { get; set; }
        public string IMEI { get; set; }
        public string Comments { get; set; }
    }
}
