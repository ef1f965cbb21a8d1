namespace SelsaNor_ModelLayer
{
    public class TemporarilyCompleteOrderModel
    {
    }
}
