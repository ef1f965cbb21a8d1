/*
 * Describes a customer record: ids, names, contact and address fields, the partner and enterprise
 * it belongs to, login fields and status. Several values that read like numbers or flags, such as
 * CountryID, QuoteQuantityLimit and IsActive, are strings, so callers parse or compare text.
 */
namespace SelsaNor_ModelLayer
{
    public class CustomerModel
    {
        public int CustomerID { get; set; }
        public string CountryID { get; set; }
        public string FirstName { get; set; }
        public string EnterprisePartner { get; set; }
        public string CurrencySymbol { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string ContactNumber { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string City { get; set; }
        public string PostCode { get; set; }
        /// <summary>
        /// Passcode and Password are separate string fields with no check here.
        /// </summary>
        public string Passcode { get; set; }
        public string Password { get; set; }
        public string QuoteQuantityLimit { get; set; }
        /// <summary>
        /// An int defaulting to 0, while StoreID is a string.
        /// </summary>
        public int Supervisor_UserID { get; set; }
        public string StoreID { get; set; }
        public int EnterprisePartnerID { get; set; }
        public int EnterpriseID { get; set; }
        public string IsActive { get; set; }
        public string UserName { get; set; }
        public string CreateBy { get; set; }
    }
}
