/*
 * Holds the UDI and enterprise client inspection type ids before and after inspection, all as
 * strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaNor_ModelLayer
{
    public class InspectionReportUDIDetail
    {
        public string UDIBeforeInspection { get; set; }
        public string EnterPriseClientBeforeInspectionTypeID { get; set; }
        public string UDIAfterInspection { get; set; }
        public string EnterPriseClientAfterInspectionTypeID { get; set; }

        /// <summary>
        /// Json.NET fills this with any incoming JSON property not mapped to the four named ones.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
