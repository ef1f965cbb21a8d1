/*
 * Holds an enterprise partner ID plus any unmatched JSON properties, which Newtonsoft collects
 * into Fields as extension data.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ModelsLayer
{
    public class AccountTypeModel
    {
        public int EnterprisePartnerID { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
