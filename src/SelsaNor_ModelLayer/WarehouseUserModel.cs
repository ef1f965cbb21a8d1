namespace SelsaNor_ModelLayer
{
    public class WarehouseUserModel
    {
    }
}
