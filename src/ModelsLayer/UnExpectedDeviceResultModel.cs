namespace ModelsLayer
{
    public class UnExpectedDeviceResultModel
    {
    }
}
