namespace SelsaNor_ModelLayer
{
    public class OrderDetailStatus
    {
    }
}
