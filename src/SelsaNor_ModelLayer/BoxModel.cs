/*
 * Groups an enterprise partner and cache-manager id with a recipient's name, address lines,
 * contact details, language and country; the numeric ids default to 0 when unset.
 */
namespace SelsaNor_ModelLayer
{
    public class BoxModel
    {
        /// <summary>
        /// Kept as a string rather than a bool, so its accepted values are set by the code that
        /// reads it.
        /// </summary>
        public string IsShippingLabelGenerate { get; set; }
        public int EnterprisePartnerID { get; set; }
        public int CacheManagerID { get; set; }
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string EmailAddress { get; set; }
        public string City { get; set; }
        public string PostCode { get; set; }
        public string ContactNumber { get; set; }
        public int LanguageID { get; set; }
        public int CountryID { get; set; }
    }
}
