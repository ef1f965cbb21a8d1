/*
 * Holds one IMEI and serial number string pair.
 */
namespace SelsaNor_ModelLayer
{
    public class ReispectedIMEI
    {
        public string IMEI { get; set; }
        public string SerialNumber { get; set; }
    }
}
