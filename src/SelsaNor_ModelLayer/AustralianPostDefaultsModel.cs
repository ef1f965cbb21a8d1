/*
 * Holds default settings for a postal label service: sender name, address and contact, the API
 * scheme, host, port, base URL, key, password and account number, and label layout options.
 */
namespace SelsaNor_ModelLayer
{
    public class AustralianPostDefaultsModel
    {
        public string suburb { get; set; }
        public string state { get; set; }
        public string API_SCHEME { get; set; }
        public string API_KEY { get; set; }
        /// <summary>
        /// The port is kept as text, so it must be parsed before use as a number.
        /// </summary>
        public string API_PORT { get; set; }
        public string API_PWD { get; set; }
        public string API_BASE_URL { get; set; }
        public string API_HOST { get; set; }
        public string ACCOUNT_NO { get; set; }
        public string wait_for_label_url { get; set; }
        public string name { get; set; }
        public string business_name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string postcode { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public string branded { get; set; }
        public string layout { get; set; }
        /// <summary>
        /// Label offsets are also strings; a caller needing numbers has to parse them and handle
        /// text that does not parse.
        /// </summary>
        public string left_offset { get; set; }
        public string top_offset { get; set; }
        public string LabelFormat { get; set; }
        public string labelType { get; set; }
    }
}
