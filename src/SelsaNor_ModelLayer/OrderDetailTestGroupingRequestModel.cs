/*
 * Carries a partner and pricing ID; any other JSON properties in the request land in the Fields
 * dictionary.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaNor_ModelLayer
{
    public class OrderDetailTestGroupingRequestModel
    {
        public int EnterprisePartnerID { get; set; }
        public int CatalogPartnerPricingID { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
