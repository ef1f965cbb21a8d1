namespace SelsaNor_ModelLayer
{
    public class SecretCodeModel
    {
    }
}
