/*
 * Describes one device with its trade-in figures: SKU, category and model IDs, vendor and model
 * names, storage with unit, specification strings such as screen, RAM and drives, full names,
 * product type and full price.
 */
namespace SelsaNor_ModelLayer
{
    public class TradeInDevicePriceModel
    {
        /// <summary>
        /// TotalOrder and CreatedDate are strings, the same pairing as in TradingDevicesModel,
        /// whose four fields this class repeats.
        /// </summary>
        public string TotalOrder { get; set; }
        public int SKUID { get; set; }
        public int DeviceCategoryID { get; set; }
        public string CreatedDate { get; set; }
        public int DeviceModelID { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceVendor { get; set; }
        public int StorageCapacity { get; set; }
        public string ScreenSize { get; set; }
        public string RAM { get; set; }
        public string HDD { get; set; }
        public string SSD { get; set; }
        public string FusionDrive { get; set; }
        public string DeviceConnectionType { get; set; }
        public string DeviceCasing { get; set; }
        public string DeviceSize { get; set; }
        public string DeviceManufactureYear { get; set; }
        public string DeviceType { get; set; }
        public string DeviceAperture { get; set; }
        public string DeviceInfo { get; set; }
        public string MeasurementUnitType { get; set; }
        public string StandardisedFullName { get; set; }
        public string DeviceModelFullName { get; set; }
        public string ProductType { get; set; }
        public int DeviceCategoryType { get; set; }
        /// <summary>
        /// Full price is a string and needs parsing before use in sums.
        /// </summary>
        public string DeviceFullPrice { get; set; }
    }
}
