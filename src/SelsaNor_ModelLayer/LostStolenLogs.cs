/*
 * Records one order detail's IMEI, serial number and lost-or-stolen flag together.
 */
namespace SelsaNor_ModelLayer
{
    public class LostStolenLogs
    {
        public int OrderdetailId { get; set; }
        public string IMEI { get; set; }
        public string SerialNumber { get; set; }
        public bool IsLostStolen { get; set; }
    }
}
