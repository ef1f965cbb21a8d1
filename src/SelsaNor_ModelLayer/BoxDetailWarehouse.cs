/*
 * Pairs an integer enterprise partner id with a device vendor's id and name as strings.
 */
namespace SelsaNor_ModelLayer
{
    public class BoxDetailWarehouse
    {
        public int EnterprisePartnerID { get; set; }
        public string DeviceVendorID { get; set; }
        public string DeviceVendor { get; set; }
    }
}
