namespace SelsaNor_ModelLayer
{
    public class PartnerChannelInfo
    {
    }
}
