/*
 * Holds a SKU ID and category ID with order total and created date strings.
 */
namespace SelsaNor_ModelLayer
{
    public class TradingDevicesModel
    {
        public int SKUID { get; set; }
        public string TotalOrder { get; set; }
        public int DeviceCategoryID { get; set; }
        public string CreatedDate { get; set; }
    }
}
