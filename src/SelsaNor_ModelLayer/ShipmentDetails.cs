namespace SelsaNor_ModelLayer
{
    public class ShipmentDetails
    {
    }
}
