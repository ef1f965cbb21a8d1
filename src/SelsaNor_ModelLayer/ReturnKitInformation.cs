/*
 * Holds return kit day and time limits and quote expiry days as a string; any other JSON
 * properties go to Fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaNor_ModelLayer
{
    public class ReturnKitInformation
    {
        public int ReturnKitRequestDays { get; set; }
        public int ReturnKitAllowedRequestTime { get; set; }
        public int ReturnKitRequestExpiredDays { get; set; }
        public string QuoteExpireDays { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
