/*
 * Holds a single storage model id.
 */
namespace SelsaNor_ModelLayer
{
    public class DeviceModel
    {
        public int StorageModelID { get; set; }
    }
}
