/*
 * Carries a quoted and an inspected price for one order detail, with partner, customer, SKU and
 * device category keys and a status flag.
 */
namespace SelsaNor_ModelLayer
{
    public class WarehouseQuoteRequestModel
    {
        /// <summary>
        /// Both prices are text, as is CurrencySymbol, so comparing them needs parsing first.
        /// </summary>
        public string QuotedPrice { get; set; }
        public string InspectedPrice { get; set; }
        public int EnterprisePartnerID { get; set; }
        public int CustomerID { get; set; }
        public int SKUID { get; set; }
        public string DeviceQuoted { get; set; }
        public int OrderDetailID { get; set; }
        public bool StatusType { get; set; }
        public string CurrencySymbol { get; set; }
        public int DeviceCategoryID { get; set; }
    }
}
