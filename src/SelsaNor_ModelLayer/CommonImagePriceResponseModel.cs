/*
 * Holds a price model and, through JsonExtensionData, every JSON property Json.NET cannot map to
 * priceModel.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaNor_ModelLayer
{
    public class CommonImagePriceResponseModel
    {
        public Warehouse_xPhonemodelQuotedPriceResponse priceModel { get; set; }

        /// <summary>
        /// On serialization Json.NET writes these entries back as top-level properties.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
