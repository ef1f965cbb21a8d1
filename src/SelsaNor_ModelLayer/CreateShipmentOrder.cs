/*
 * Collects the inputs for creating one shipment: order detail, language, device category, partner
 * and box ids, a sender address spread over from-prefixed fields, the item list, and customer,
 * device and amount details. Numeric ids default to 0 and the items list to null when unset.
 */
using System.Collections.Generic;

namespace SelsaNor_ModelLayer
{
    public class CreateShipmentOrder
    {
        /// <summary>
        /// A string key; its accepted values are not fixed by this type.
        /// </summary>
        public string LogisticChoiceKey { get; set; }
        public int OrderDetailId { get; set; }
        public int LanguageID { get; set; }
        public int DeviceCategoryID { get; set; }
        public int EnterprisePartnerID { get; set; }
        public string fromName { get; set; }
        public string fromAddress1 { get; set; }
        public string fromAddress2 { get; set; }
        public string fromPostcode { get; set; }
        public string fromCity { get; set; }
        public string fromCountry { get; set; }
        public string fromEmail { get; set; }
        public string fromPhone { get; set; }
        public int BoxID { get; set; }
        public string ProductID { get; set; }
        /// <summary>
        /// Each ItemResponseModel pairs an item reference with its description.
        /// </summary>
        public List<ItemResponseModel> items { get; set; }
        /// <summary>
        /// fromPlaceNumber is an int while the other sender fields are strings; fromAddress3,
        /// fromSuburb and fromState extend the earlier address block.
        /// </summary>
        public int fromPlaceNumber { get; set; }
        public string fromAddress3 { get; set; }
        public string fromSuburb { get; set; }
        public string fromState { get; set; }
        public string FirstName { get; set; }
        public string DeviceModelName { get; set; }
        public string CurrencySymbol { get; set; }
        /// <summary>
        /// TransactionAmount and ValidUpto are text, so any amount or date formatting comes from
        /// the caller.
        /// </summary>
        public string TransactionAmount { get; set; }
        public string ValidUpto { get; set; }
        public string DeviceVendor { get; set; }
        public string LastName { get; set; }
        public string CountryName { get; set; }
        public string fromBusinessname { get; set; }
    }
}
