/*
 * Extends Tradebility with template path, base URL, device marketing name and support email.
 */
namespace SelsaNor_ModelLayer
{
    public class TemplateObject_DeviceTradeable : Tradebility
    {
        public string TemplatePath { get; set; }
        public string appBaseUrl { get; set; }
        public string DeviceMarketingName { get; set; }
        public string SupportEmail { get; set; }
    }
}
