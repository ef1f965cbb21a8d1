/*
 * Identifies a partner and cache manager and carries a SearchBy selector with the text to match.
 */
namespace SelsaNor_ModelLayer
{
    public class EnterpriseStoreOrderInfoRequestModel
    {
        public int EnterprisePartnerID { get; set; }
        public int CacheManagerID { get; set; }
        public string SearchBy { get; set; }
        public string SearchText { get; set; }
    }
}
