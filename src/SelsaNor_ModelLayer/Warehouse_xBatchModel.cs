namespace SelsaNor_ModelLayer
{
    public class Warehouse_xBatchModel
    {
    }
}
