/*
 * Holds one quote history row; dates, quoted and inspected values and device quantity are all
 * strings, so they need parsing before comparison or arithmetic.
 */
namespace SelsaNor_ModelLayer
{
    public class QuoteHistoryModel
    {
        public int SKUID { get; set; }
        public int OrderID { get; set; }
        public string CreatedDate { get; set; }
        public string QuotedValue { get; set; }
        public string InspectedValue { get; set; }
        public string Orderstatus { get; set; }
        public string ModifiedDate { get; set; }
        public string DeviceQuantity { get; set; }
        public int CustomerID { get; set; }
    }
}
