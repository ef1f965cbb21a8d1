namespace SelsaNor_ModelLayer
{
    public class RolesModel
    {
    }
}
