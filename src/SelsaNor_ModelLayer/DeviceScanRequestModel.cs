namespace SelsaNor_ModelLayer
{
    public class DeviceScanRequestModel
    {
    }
}
