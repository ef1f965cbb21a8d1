namespace SelsaNor_ModelLayer
{
    public class TempRetailOrderDetailModel
    {
    }
}
