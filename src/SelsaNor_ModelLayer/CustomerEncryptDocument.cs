namespace SelsaNor_ModelLayer
{
    public class CustomerEncryptDocument
    {
    }
}
