namespace SelsaNor_ModelLayer
{
    public class OrderDetailStatusHistoryRequestModel
    {
    }
}
