/*
 * Links a TAC string to one device model ID.
 */
namespace SelsaNor_ModelLayer
{
    public class TACDetail
    {
        public string TAC { get; set; }
        public int DeviceModelID { get; set; }
    }
}
