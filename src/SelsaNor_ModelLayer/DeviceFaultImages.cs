namespace SelsaNor_ModelLayer
{
    public class DeviceFaultImages
    {
    }
}
