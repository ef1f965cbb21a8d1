/*
 * Describes one shipment item with ids, reference, product and description, plus nested summary
 * and tracking details objects.
 */
namespace SelsaNor_ModelLayer
{
    public class Item
    {
        public ItemSummary item_summary { get; set; }
        public TrackingDetails tracking_details { get; set; }
        public string item_id { get; set; }
        public string item_reference { get; set; }
        public string product_id { get; set; }
        public string item_description { get; set; }
    }
}
