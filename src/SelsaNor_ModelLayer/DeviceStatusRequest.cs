/*
 * Carries one free-text search string for a device status lookup.
 */
namespace SelsaNor_ModelLayer
{
    public class DeviceStatusRequest
    {
        public string SearchText { get; set; }
    }
}
