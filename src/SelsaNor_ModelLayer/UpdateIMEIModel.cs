namespace SelsaNor_ModelLayer
{
    /// <summary>
    /// Pairs an order detail and device ID with an IMEI string.
    /// </summary>
    public class UpdateIMEIModel
    {
        public string DeviceID { get; set; }
        public int OrderDetailID { get; set; }
        public string IMEI { get; set; }
    }
}
