namespace SelsaNor_ModelLayer
{
    public class PaymentIntegrationData
    {
    }
}
