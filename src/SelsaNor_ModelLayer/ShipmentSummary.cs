/*
 * Holds just a status string for a shipment summary.
 */
namespace SelsaNor_ModelLayer
{
    public class ShipmentSummary
    {
        public string status { get; set; }
    }
}
