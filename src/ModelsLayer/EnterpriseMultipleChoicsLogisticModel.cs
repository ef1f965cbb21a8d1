/*
 * Holds a logistic choice ID and key; JSON properties matching neither are collected into Fields
 * by Newtonsoft extension data and written back when serialized.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ModelsLayer
{
    public class EnterpriseMultipleChoicsLogisticModel
    {
        public int LogisticChoiceID { get; set; }
        public string LogisticChoiceKey { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
