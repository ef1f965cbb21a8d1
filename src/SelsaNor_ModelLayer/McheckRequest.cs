/*
 * Groups an Auth string, an integer McheckAPI value, reference and product codes, a URL and a
 * store ID.
 */
namespace SelsaNor_ModelLayer
{
    public class McheckRequest
    {
        public string Auth { get; set; }
        public int McheckAPI { get; set; }
        public string UDIRefcode { get; set; }
        public string RequestProductURL { get; set; }
        public string SubscriberProductCode { get; set; }
        public string StoreID { get; set; }
    }
}
