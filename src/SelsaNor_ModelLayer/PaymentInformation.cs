namespace SelsaNor_ModelLayer
{
    public class PaymentInformation
    {
    }
}
