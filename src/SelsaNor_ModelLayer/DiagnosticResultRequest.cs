/*
 * Holds a UDI reference code, a subscriber product code and a request URL, all strings.
 */
namespace SelsaNor_ModelLayer
{
    public class DiagnosticResultRequest
    {
        public string UDIRefcode { get; set; }
        public string SubscriberProductCode { get; set; }
        public string RequestProductURL { get; set; }
    }
}
