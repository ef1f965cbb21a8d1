/*
 * Describes one quote with its basket: customer, order, partner and enterprise IDs, store ID,
 * dates, quoted and inspected values, and both order and basket status.
 */
namespace SelsaNor_ModelLayer
{
    public class QuoteModel
    {
        public int CustomerID { get; set; }
        public string BasketID { get; set; }
        public int OrderID { get; set; }
        public int EnterprisePartnerID { get; set; }
        public string StoreID { get; set; }
        public string OrderDate { get; set; }
        public string InspectedValue { get; set; }
        public string Orderstatus { get; set; }
        public string BasketOrderStatus { get; set; }
        public string CreatedDate { get; set; }
        /// <summary>
        /// Status IDs are strings here even though the order ID is an int.
        /// </summary>
        public string OrderStatusID { get; set; }
        public string BasketStatusID { get; set; }
        public int EnterpriseID { get; set; }
        public string QuotedValue { get; set; }
    }
}
