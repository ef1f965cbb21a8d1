namespace SelsaNor_ModelLayer
{
    public class TempRetailOrderRejected
    {
    }
}
