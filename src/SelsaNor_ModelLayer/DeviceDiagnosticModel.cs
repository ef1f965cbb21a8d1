/*
 * Carries language, partner, store and user details plus a diagnostic URL; only LanguageID is an
 * int, the ids are strings.
 */
namespace SelsaNor_ModelLayer
{
    public class DeviceDiagnosticModel
    {
        public int LanguageID { get; set; }
        public string EnterprisePartnerID { get; set; }
        public string DeviceDiagnosticURL { get; set; }
        public string StoreID { get; set; }
        public string StoreType { get; set; }
        public string UserID { get; set; }
    }
}
