/*
 * Holds a warehouse's name and address as plain text, with three separate address lines; every
 * property is a string and is null until set.
 */
namespace SelsaNor_ModelLayer
{
    public class WarehouseDetail
    {
        public string State { get; set; }
        public string Warehouse { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string City { get; set; }
        public string PostCode { get; set; }
    }
}
