/*
 * Combines a SKU's quoted price and pricing window with one test's ID, name, sequence and
 * percentage deduction, plus the IDs of passed tests.
 */
using System;

namespace SelsaNor_ModelLayer
{
    public class Price
    {
        public string QuotedPrice { get; set; }
        public int SKUID { get; set; }
        public int CatalogPartnerPricingID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int EnterprisePartnerID { get; set; }
        public string DeviceFullPrice { get; set; }
        public int DeviceModelID { get; set; }
        public int TestID { get; set; }
        public string Test { get; set; }
        public int TestSequenceID { get; set; }
        public int PercentageDeduction { get; set; }
        /// <summary>
        /// Passed test IDs are packed into a single string rather than a list.
        /// </summary>
        public string PassTestIDs { get; set; }
        public string ITADStatus { get; set; }
    }
}
