namespace SelsaNor_ModelLayer
{
    public class EraseInspectModel
    {
    }
}
