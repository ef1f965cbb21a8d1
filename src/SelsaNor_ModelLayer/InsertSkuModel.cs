/*
 * Carries an IMEI, its TAC and the manufacturer, model name, alias and storage capacity for adding
 * a SKU; only capacity is an int.
 */
namespace SelsaNor_ModelLayer
{
    public class InsertSkuModel
    {
        public string IMEI { get; set; }
        public string DeviceManufacturer { get; set; }
        public string DeviceModelName { get; set; }
        public int StorageCapacity { get; set; }
        public string TAC { get; set; }
        public string DeviceModelAliasName { get; set; }
    }
}
