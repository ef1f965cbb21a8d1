/*
 * Holds per-partner settings such as quote and return-kit day limits, currency and the IsRecipero
 * switch, and keeps any JSON property without a matching member in Fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaNor_ModelLayer
{
    public class EnterpriseChannelMappingDetails
    {
        /// <summary>
        /// Nullable, so an absent value (null) stays distinct from 0, unlike the plain int day
        /// counts below.
        /// </summary>
        public int? QuoteAutoAcceptDays { get; set; }
        public int EnterprisePartnerID { get; set; }
        public string CurrencySymbol { get; set; }
        public int ReturnKitRequestDays { get; set; }
        public int ReturnKitAllowedRequestTime { get; set; }
        public int ReturnKitRequestExpiredDays { get; set; }
        /// <summary>
        /// A string, though the other day counts are ints.
        /// </summary>
        public string QuoteExpireDays { get; set; }
        public int? UnresolvedFMipDays { get; set; }
        public int CurrencyID { get; set; }
        public bool IsRecipero { get; set; }
        public string EnterprisePartner { get; set; }
        public int? PaymentWithinDays { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
