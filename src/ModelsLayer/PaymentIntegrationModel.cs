/*
 * Carries only the enterprise partner ID, which defaults to 0 when unset.
 */
namespace ModelsLayer
{
    public class PaymentIntegrationModel
    {
        public int EnterprisePartnerID { get; set; }
    }
}
