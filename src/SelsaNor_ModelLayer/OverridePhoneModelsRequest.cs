/*
 * Holds a single integer EnterprisePartnerID and nothing else.
 */
namespace SelsaNor_ModelLayer
{
    public class OverridePhoneModelsRequest
    {
        public int EnterprisePartnerID { get; set; }
    }
}
