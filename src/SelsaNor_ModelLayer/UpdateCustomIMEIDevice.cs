namespace SelsaNor_ModelLayer
{
    public class UpdateCustomIMEIDevice
    {
    }
}
