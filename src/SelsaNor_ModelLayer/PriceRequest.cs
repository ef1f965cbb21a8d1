/*
 * Carries IMEI, serial, make, model, model name and capacity strings, with partner, cache manager
 * and language IDs and free-text comments.
 */
namespace SelsaNor_ModelLayer
{
    public class PriceRequest
    {
        public string IMEI { get; set; }
        public string Make { get; set; }
        public string ModelName { get; set; }
        public string Model { get; set; }
        public string Capacity { get; set; }
        public int EnterprisePartnerID { get; set; }
        public int CacheManagerID { get; set; }
        public string SerialNumber { get; set; }
        public string Comments { get; set; }
        public int LanguageID { get; set; }
    }
}
