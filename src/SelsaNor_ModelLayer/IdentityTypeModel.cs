namespace SelsaNor_ModelLayer
{
    public class IdentityTypeModel
    {
    }
}
