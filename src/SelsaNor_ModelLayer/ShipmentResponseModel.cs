/*
 * Holds shipment and label status strings, an FTP path and a label ID.
 */
namespace SelsaNor_ModelLayer
{
    public class ShipmentResponseModel
    {
        public string ShipmentStatus { get; set; }
        public string LabelStatus { get; set; }
        public string FTPPath { get; set; }
        public string LabelId { get; set; }
    }
}
