/*
 * Returns a device price as text with its pricing ID and currency symbol; extra JSON properties
 * are kept in Fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaNor_ModelLayer
{
    public class Warehouse_xPhonemodelQuotedPriceResponse
    {
        public int CatalogPartnerPricingID { get; set; }
        public string DeviceFullPrice { get; set; }
        public string CurrencySymbol { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
