namespace SelsaNor_ModelLayer
{
    public class TempOrderModel
    {
    }
}
