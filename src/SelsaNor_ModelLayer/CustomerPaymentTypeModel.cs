namespace SelsaNor_ModelLayer
{
    public class CustomerPaymentTypeModel
    {
    }
}
