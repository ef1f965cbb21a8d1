/*
 * Carries a price lookup result: device and diagnostic DataTables, partner, SKU, model and pricing
 * IDs, full model name and price, a validity window and a call-function flag.
 */
using System;
using System.Data;

namespace SelsaNor_ModelLayer
{
    public class TradeInProPriceResponse
    {
        public DataTable DeviceInformation { get; set; }
        public int EnterprisePartnerID { get; set; }
        public DataTable DiagnosticInformation { get; set; }
        public int SKUID { get; set; }
        public int DeviceModelID { get; set; }
        public int CatalogPartnerPricingID { get; set; }
        public string DeviceModelFullName { get; set; }
        public string DeviceFullPrice { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string DeviceModel { get; set; }
        public bool IsCallFunction { get; set; }
    }
}
