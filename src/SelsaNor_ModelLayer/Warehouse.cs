/*
 * Holds one warehouse record: its identity and name, admin and enterprise keys, and address.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaNor_ModelLayer
{
    public class Warehouse
    {
        public string WarehouseID { get; set; }
        public string WarehouseName { get; set; }
        public int WarehouseAdminID { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string PostCode { get; set; }
        public string Country { get; set; }
        public int EnterpriseID { get; set; }

        /// <summary>
        /// On deserialization Newtonsoft puts each JSON property that matches no other member here,
        /// and on serialization writes these entries back out as top-level properties.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
