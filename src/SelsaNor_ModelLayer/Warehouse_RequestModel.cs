namespace SelsaNor_ModelLayer
{
    public class Warehouse_RequestModel
    {
    }
}
