namespace SelsaNor_ModelLayer
{
    public class EraseInspectStatusModel
    {
    }
}
