/*
 * Keeps every JSON property of a deserialized object as a name-to-token dictionary, since no named
 * member claims any of them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaNor_ModelLayer
{
    public class LostDevice
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
