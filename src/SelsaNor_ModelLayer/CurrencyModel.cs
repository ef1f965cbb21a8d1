namespace SelsaNor_ModelLayer
{
    public class CurrencyModel
    {
    }
}
