/*
 * Gathers an order detail's customer, address, device and status fields with document and upload
 * flags and the enterprise partners in scope. Dates are mixed: CreatedDateUTC is a string while
 * QuotedDate is a DateTime that defaults to DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class DocumentShipmentModel
    {
        public string StorageCapacity { get; set; }
        public int OrderDetailID { get; set; }
        public int SKUID { get; set; }
        public string TransactionAmount { get; set; }
        public int CustomerID { get; set; }
        public string CreatedDateUTC { get; set; }
        public string EmailAddress { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string ContactNumber { get; set; }
        public string StateCode { get; set; }
        public string City { get; set; }
        public string PostCode { get; set; }
        public string IMEI { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// IsDocumentGenerated and IsUploaded are strings, unlike the bool IsEncrypted, so their
        /// states are text values chosen by the code that sets them.
        /// </summary>
        public string IsDocumentGenerated { get; set; }
        public string IsUploaded { get; set; }
        public string DeviceModel { get; set; }
        public int LanguageID { get; set; }
        public int EnterprisePartnerID { get; set; }
        public string DeviceModelName { get; set; }
        public string MeasurementUnitType { get; set; }
        public string DeviceVendor { get; set; }
        public string DeviceStatus { get; set; }
        public DateTime QuotedDate { get; set; }
        public bool IsEncrypted { get; set; }
        /// <summary>
        /// Null until assigned, so readers must set or check it before enumerating.
        /// </summary>
        public List<int> EnterprisePartnerList { get; set; }
    }
}
