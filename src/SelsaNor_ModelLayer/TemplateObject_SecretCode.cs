/*
 * Supplies template path, base URL, secret code, contact email and customer name for one message.
 */
namespace SelsaNor_ModelLayer
{
    public class TemplateObject_SecretCode
    {
        public string TemplatePath { get; set; }
        public string appBaseUrl { get; set; }
        public string SecretCode { get; set; }
        public string ContactEmail { get; set; }
        public string CustomerName { get; set; }
    }
}
