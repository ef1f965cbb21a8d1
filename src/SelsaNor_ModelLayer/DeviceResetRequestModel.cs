/*
 * Names a device by IMEI with its location and order detail ids.
 */
namespace SelsaNor_ModelLayer
{
    public class DeviceResetRequestModel
    {
        public string IMEI { get; set; }
        public int LocationID { get; set; }
        public int OrderDetailID { get; set; }
    }
}
