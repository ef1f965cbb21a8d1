namespace SelsaNor_ModelLayer
{
    public class GetpaymentFileDetailsModel
    {
    }
}
