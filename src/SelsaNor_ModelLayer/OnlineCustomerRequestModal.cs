/*
 * Collects one customer's name, contact and address fields with the device's IMEI, serial, make,
 * model, capacity and quoted price, plus user, store, partner, language and category IDs. Under
 * Newtonsoft, JSON properties matching no named member are not dropped but gathered into Fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaNor_ModelLayer
{
    public class OnlineCustomerRequestModal
    {
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public int Supervisor_UserID { get; set; }
        public bool IsEncrypted { get; set; }
        public int UserID { get; set; }
        public string CurrencySymbol { get; set; }
        /// <summary>
        /// Typed as a list of object, so each entry keeps whatever shape the deserializer gives it,
        /// such as a JObject under Newtonsoft.
        /// </summary>
        public List<object> Declarations { get; set; }
        public int CustomerID { get; set; }
        public int LanguageID { get; set; }
        public int DeviceCategoryID { get; set; }
        public int EnterprisePartnerID { get; set; }
        public int CacheManagerID { get; set; }
        public string IMEI { get; set; }
        public string SerialNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string Address1 { get; set; }
        public string EmailAddress { get; set; }
        public string ContactNumber { get; set; }
        public string City { get; set; }
        public string StateCode { get; set; }
        public string PostCode { get; set; }
        public string Capacity { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        /// <summary>
        /// QuotedPrice is a string here, unlike the decimal in OrderDetailModel, so it needs
        /// parsing before arithmetic.
        /// </summary>
        public string QuotedPrice { get; set; }
        public string IdentityValue { get; set; }
        public int StoreID { get; set; }
        public string Store { get; set; }
        public string EnterprisePartner { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
