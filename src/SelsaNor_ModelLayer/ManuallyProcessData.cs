namespace SelsaNor_ModelLayer
{
    public class ManuallyProcessData
    {
    }
}
