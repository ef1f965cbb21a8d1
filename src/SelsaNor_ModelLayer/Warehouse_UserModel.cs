/*
 * Links a user ID to a warehouse and product ID; JSON properties that match no member land in
 * Fields through Newtonsoft's extension data.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaNor_ModelLayer
{
    public class Warehouse_UserModel
    {
        public int UserID { get; set; }
        public string WarehouseID { get; set; }
        public string SubscriberProductID { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; }
    }
}
