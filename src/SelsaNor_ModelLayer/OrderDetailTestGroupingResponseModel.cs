namespace SelsaNor_ModelLayer
{
    public class OrderDetailTestGroupingResponseModel
    {
    }
}
