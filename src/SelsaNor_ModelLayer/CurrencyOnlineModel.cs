namespace SelsaNor_ModelLayer
{
    public class CurrencyOnlineModel
    {
    }
}
