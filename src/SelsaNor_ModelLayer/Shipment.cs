/*
 * Describes one shipment with ID, creation date, reference, movement type, summary, items, item
 * responses and from and to addresses.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class Shipment
    {
        public string shipment_id { get; set; }
        public string shipment_creation_date { get; set; }
        public int EnterprisePartnerID { get; set; }
        public string shipment_reference { get; set; }
        public ShipmentSummary shipment_summary { get; set; }
        public List<ItemResponse> ItemRes { get; set; }
        public string movement_type { get; set; }
        public string customer_reference_1 { get; set; }
        public List<Item> items { get; set; }

        public Address from { get; set; }
        public Address to { get; set; }

        /// <summary>
        /// Leaves every member null or zero, for serializers that create an object first and fill
        /// it after.
        /// </summary>
        public Shipment()
        {
        }

        /// <summary>
        /// Sets only the two addresses; items and the other fields stay null.
        /// </summary>
        public Shipment(Address from, Address to)
        {
            this.from = from;
            this.to = to;
        }

        /// <summary>
        /// Stores the caller's list reference, not a copy.
        /// </summary>
        public void setItemList(List<Item> itemList)
        {
            items = itemList;
        }
    }
}
