/*
 * Gathers everything for one label request in a single flat object: endpoint and account
 * credentials, sender fields prefixed From, receiver fields and label options. Only OrderDetailID
 * is numeric; every other value, weight included, is a string, so parsing and formatting fall to
 * the code that fills or reads it.
 */
namespace SelsaNor_ModelLayer
{
    public class BpostDefaultsModel
    {
        public string Uri { get; set; }
        public string AccountID { get; set; }
        public string Password { get; set; }
        public string FromName { get; set; }
        public string FromStreetName { get; set; }
        public string FromPostalCode { get; set; }
        public string FromLocality { get; set; }
        public string FromCountryCode { get; set; }
        public string FromEmailAddress { get; set; }
        public string FromPhoneNumber { get; set; }
        public string ReferenceID { get; set; }
        public int OrderDetailID { get; set; }
        public string Remark { get; set; }
        public string LabelLayout { get; set; }
        public string ProductCode { get; set; }
        public string FromCompany { get; set; }
        public string FromNumber { get; set; }
        /// <summary>
        /// Held as text, so its unit and number format are whatever the producer writes.
        /// </summary>
        public string Weight { get; set; }
        /// <summary>
        /// Receiver fields start here; only ToName and ToBusinessName carry a To prefix, the rest
        /// are unprefixed.
        /// </summary>
        public string ToName { get; set; }
        public string ToBusinessName { get; set; }
        public string StreetName { get; set; }
        public string Number { get; set; }
        public string Box { get; set; }
        public string PostCode { get; set; }
        public string Locality { get; set; }
        public string CountryCode { get; set; }
        public string EmailAddress { get; set; }
        public string ContactNumber { get; set; }
        public string LabelFormat { get; set; }
    }
}
