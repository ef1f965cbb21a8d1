/*
 * Holds only a device location string.
 */
namespace SelsaNor_ModelLayer
{
    public class SaveInspectionResponseModel
    {
        public string DeviceLocation { get; set; }
    }
}
