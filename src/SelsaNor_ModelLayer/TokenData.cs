namespace SelsaNor_ModelLayer
{
    public class TokenData
    {
    }
}
