/*
 * Maps a device model ID and name to a SKU ID, with an IsCallFunction flag.
 */
namespace SelsaNor_ModelLayer
{
    public class ReciperoSKU
    {
        public int DeviceModelID { get; set; }
        public int SKUID { get; set; }
        public string DeviceModel { get; set; }
        public bool IsCallFunction { get; set; }
    }
}
