/*
 * Describes one device SKU: vendor, model and full names, storage with its unit, category and type
 * IDs, and many optional specification strings for screen, memory, drives, processor, casing,
 * colour and operating system. It also carries a price, a StartDate-EndDate window, and IsValid
 * with ErrorMessage so a lookup can report failure in the same object.
 */
using System;

namespace SelsaNor_ModelLayer
{
    public class PhoneModel
    {
        /// <summary>
        /// StorageCapacity is a bare number whose unit is given separately by MeasurementUnitType.
        /// </summary>
        public int StorageCapacity { get; set; }
        public int SKUID { get; set; }
        public string DeviceVendor { get; set; }
        public string DeviceModel { get; set; }
        public string MeasurementUnitType { get; set; }
        public int DeviceModelID { get; set; }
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
        public string StandardisedFullName { get; set; }
        public string DeviceModelFullName { get; set; }
        public string ProductType { get; set; }
        public int DeviceCategoryID { get; set; }
        public int DeviceTypeID { get; set; }
        public string DeviceCategory { get; set; }
        public string DeviceVendorID { get; set; }
        /// <summary>
        /// StartDate and EndDate are non-nullable DateTime, so an unset value is DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool IsCallFunction { get; set; }
        /// <summary>
        /// Price is a string, so it needs parsing before arithmetic.
        /// </summary>
        public string Price { get; set; }
        public string ProcessorSpeed { get; set; }
        public string CPU { get; set; }
        public string VideoCard { get; set; }
        public string DeviceColor { get; set; }
        public string DeviceSpecification { get; set; }
        public string OperatingSystem { get; set; }
        public string DeviceVideoQuality { get; set; }
        public string DeviceDisplayType { get; set; }
        public string DeviceKeyboardType { get; set; }
        public string ModelAlias { get; set; }
        public bool IsValid { get; set; }
        public string ErrorMessage { get; set; }
        public bool IsMcheckDeviceAvailable { get; set; }
        public string OSName { get; set; }
    }
}
