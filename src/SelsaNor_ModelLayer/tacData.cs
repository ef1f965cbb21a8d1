/*
 * Links a TAC string to one SKU ID and one device model ID.
 */
namespace SelsaNor_ModelLayer
{
    public class tacData
    {
        public int SKUID { get; set; }
        public int DeviceModelID { get; set; }
        public string TAC { get; set; }
    }
}
