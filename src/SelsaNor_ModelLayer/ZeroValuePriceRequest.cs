/*
 * A plain request body: three integer IDs and an operating-system name, bound by property name.
 */
namespace SelsaNor_ModelLayer
{
    public class ZeroValuePriceRequest
    {
        public int LanguageID { get; set; }
        public int EnterprisePartnerID { get; set; }
        public int CacheManagerID { get; set; }
        public string OperatingSystem { get; set; }
    }
}
