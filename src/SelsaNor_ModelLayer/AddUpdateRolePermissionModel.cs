namespace SelsaNor_ModelLayer
{
    public class AddUpdateRolePermissionModel
    {
    }
}
