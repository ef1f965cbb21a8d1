namespace SelsaNor_ModelLayer
{
    public class DeviceColorModel
    {
    }
}
