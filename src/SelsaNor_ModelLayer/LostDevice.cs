namespace SelsaNor_ModelLayer
{
    public class LostDevice
    {
    }
}
