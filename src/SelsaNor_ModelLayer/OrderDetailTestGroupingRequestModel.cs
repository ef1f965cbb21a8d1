namespace SelsaNor_ModelLayer
{
    public class OrderDetailTestGroupingRequestModel
    {
        public int EnterprisePartnerID { get; set; }
        public int CatalogPartnerPricingID { get; set; }
    }
}
