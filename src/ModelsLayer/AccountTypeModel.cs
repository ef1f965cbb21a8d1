namespace ModelsLayer
{
    public class AccountTypeModel
    {
        public int EnterprisePartnerID { get; set; }
    }
}
