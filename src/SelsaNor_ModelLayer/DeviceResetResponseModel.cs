/*
 * Returns only an ErrorLine integer, which is 0 when never set.
 */
namespace SelsaNor_ModelLayer
{
    public class DeviceResetResponseModel
    {
        public int ErrorLine { get; set; }
    }
}
