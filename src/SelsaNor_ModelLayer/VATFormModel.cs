/*
 * Holds every VAT form field as a string, from names and address to price, dates, order ID and
 * currency, so no numeric or date checks happen here.
 */
namespace SelsaNor_ModelLayer
{
    public class VATFormModel
    {
        public string PlaceNumber { get; set; }
        public string DeviceFUllName { get; set; }
        public string QuotedPrice { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address2 { get; set; }
        public string StateCode { get; set; }
        public string CreatedDate { get; set; }
        public string PaymentGeneratedDate { get; set; }
        public string OrderDetailID { get; set; }
        public string IDnumber { get; set; }
        public string Address1 { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string Currency { get; set; }
    }
}
