/*
 * Carries credentials, an account id and a recipient's address, phone numbers, town, business,
 * contact person and post code for a parcel request.
 */
namespace SelsaNor_ModelLayer
{
    public class CourierGuyParcelPostmodel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string AccountID { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string PhoneNumber { get; set; }
        public string CellNumber { get; set; }
        /// <summary>
        /// The only integer here, 0 when unset; the three address lines stay strings.
        /// </summary>
        public int PlaceNumber { get; set; }
        public string Town { get; set; }
        public string ToBusinessName { get; set; }
        public string ToContactPersonName { get; set; }
        public string PostCode { get; set; }
    }
}
