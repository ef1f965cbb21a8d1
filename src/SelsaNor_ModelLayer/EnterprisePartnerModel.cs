/*
 * Pairs a partner id with a string-valued default-price setting.
 */
namespace SelsaNor_ModelLayer
{
    public class EnterprisePartnerModel
    {
        public int EnterprisePartnerID { get; set; }
        public string IsAllowedMcheckDefaultPrice { get; set; }
    }
}
