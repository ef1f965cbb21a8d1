/*
 * Describes one order line for a store lookup: order and customer ids, contact and address, device
 * identity, make and model, quoted price and deduction, status, dates, identity document fields,
 * pricing id and one diagnostic test result. Dates come in two forms: CreatedDateUTC and
 * OrderCreatedOn are strings, QuotedDate a DateTime.
 */
using System;

namespace SelsaNor_ModelLayer
{
    public class EnterpriseStoreOrderInfoResponseModel
    {
        public string StorageCapacity { get; set; }
        public int OrderID { get; set; }
        public int OrderDetailID { get; set; }
        public string TransactionAmount { get; set; }
        public int CustomerID { get; set; }
        public string CreatedDateUTC { get; set; }
        public string EmailAddress { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string ContactNumber { get; set; }
        public string StateCode { get; set; }
        public string City { get; set; }
        public int SKUID { get; set; }
        public string IMEI { get; set; }
        public string DeviceModel { get; set; }
        public string CompleteName { get; set; }
        public string Type { get; set; }
        public string SerialNumber { get; set; }
        public int EnterprisePartnerID { get; set; }
        public string DeviceModelName { get; set; }
        public string MeasurementUnitType { get; set; }
        public string DeviceVendor { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        /// <summary>
        /// A decimal, while TransactionAmount above is a string, so the two need parsing before
        /// comparison.
        /// </summary>
        public decimal QuotedPrice { get; set; }
        /// <summary>
        /// A whole-number int, so fractional percentages cannot be held.
        /// </summary>
        public int PercentageDeduction { get; set; }
        public string DeviceStatus { get; set; }
        public DateTime QuotedDate { get; set; }
        public string OrderCreatedOn { get; set; }
        public string IdentityType { get; set; }
        public string IdentityNumber { get; set; }
        public int CatalogPartnerPricingID { get; set; }
        /// <summary>
        /// TestID, DiagnosticName and DeviceScanResult describe a single test, so each instance
        /// carries one test result.
        /// </summary>
        public int TestID { get; set; }
        public string DiagnosticName { get; set; }
        public string DeviceScanResult { get; set; }
    }
}
