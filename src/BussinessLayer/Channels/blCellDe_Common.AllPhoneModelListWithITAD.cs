/*
 * Builds the phone model catalogue with partner ITAD prices and keeps it in a shared cache. When
 * checkPriceCacheAudit reports true, models from GetDeviceModel are joined by SKUID with the
 * partner price list, reduced to each SKU's latest price rows, priced and written to the cache
 * under PhoneModelDetails. Otherwise the list is read back from that cache entry as JSON. Failures
 * are logged rather than thrown, so callers receive null instead of an exception.
 */
using SelsaNor_ModelLayer;
using FileLogger;
using BussinessLayer.IChannel;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using CacheManager;

namespace BussinessLayer.Channels
{
    /// <summary>
    /// Purpose : Get master data helps to moving product.
    /// </summary>
    public partial class blCellDe_Common : ICellDe_Common
    {
        /// <summary>
        /// obj is passed unchanged to GetPartnerPriceList. The result is sorted by SKUID, or is
        /// null when building or reading the list fails.
        /// </summary>
        public List<PhoneModel> GetAllPhoneModelListWithITAD(dynamic obj)
        {
            try
            {
                // True means the cached list is rebuilt from the price and model sources; false
                // means the cached copy is used.
                var _checkPriceCacheAudit = checkPriceCacheAudit();
                List<PhoneModel> _finalresult = null;
                if (_checkPriceCacheAudit == true)
                {
                    var _phoneModelResult = GetDeviceModel(null);
                    List<Price> _priceResult = GetPartnerPriceList(obj);
                    // A price row is kept only when its StartDate equals the largest StartDate
                    // among rows of the same SKU that also match a model, so SKUs with no model
                    // drop out. Price is taken from all of that SKU's price rows: the
                    // DeviceFullPrice of the ITADStatus "Y" row with the highest
                    // CatalogPartnerPricingID. For example, rows 10 (Y, 500), 11 (Y, 550) and 12
                    // (N, 600) give 550; with no "Y" row, Price is the type's default. Grouping
                    // and taking each group's first row removes rows that are equal in the grouped
                    // fields, such as two price rows sharing the latest StartDate and EndDate.
                    _finalresult =
                        (from m in (from f in _priceResult
                                    join s in _phoneModelResult on f.SKUID equals s.SKUID
                                    where Convert.ToDateTime(f.StartDate) == Convert.ToDateTime((from e in _priceResult
                                                                                                join b in _phoneModelResult on e.SKUID equals b.SKUID
                                                                                                where e.SKUID == f.SKUID
                                                                                                select new { e.StartDate }).Max(x => x.StartDate))
                                    select new PhoneModel { SKUID = s.SKUID, DeviceModelID = s.DeviceModelID, DeviceCategoryID = s.DeviceCategoryID, DeviceCategory = s.DeviceCategory, DeviceVendorID = s.DeviceVendorID, DeviceModel = s.DeviceModel, DeviceVendor = s.DeviceVendor, StorageCapacity = s.StorageCapacity, MeasurementUnitType = s.MeasurementUnitType, StandardisedFullName = s.StandardisedFullName, DeviceModelFullName = s.DeviceModelFullName, ProductType = s.ProductType, StartDate = f.StartDate, EndDate = f.EndDate, IsCallFunction = s.IsCallFunction, Price = (from x in (from x in _priceResult where x.SKUID == f.SKUID && x.ITADStatus == "Y" orderby x.CatalogPartnerPricingID descending select x).ToList() select x.DeviceFullPrice).FirstOrDefault(), ScreenSize = s.ScreenSize, ProcessorSpeed = s.ProcessorSpeed, CPU = s.CPU, VideoCard = s.VideoCard, HDD = s.HDD, SSD = s.SSD, FusionDrive = s.FusionDrive, RAM = s.RAM, DeviceSize = s.DeviceSize, DeviceConnectionType = s.DeviceConnectionType, DeviceCasing = s.DeviceCasing, DeviceColor = s.DeviceColor, DeviceSpecification = s.DeviceSpecification, OperatingSystem = s.OperatingSystem, DeviceManufactureYear = s.DeviceManufactureYear, DeviceType = s.DeviceType, DeviceVideoQuality = s.DeviceVideoQuality, DeviceAperture = s.DeviceAperture, DeviceDisplayType = s.DeviceDisplayType, DeviceKeyboardType = s.DeviceKeyboardType, DeviceTypeID = s.DeviceTypeID })
                         group m by new { m.SKUID, m.DeviceModelID, m.DeviceCategoryID, m.DeviceCategory, m.DeviceVendorID, m.DeviceModel, m.DeviceVendor, m.StorageCapacity, m.MeasurementUnitType, m.StandardisedFullName, m.DeviceModelFullName, m.ProductType, m.StartDate, m.EndDate, m.IsCallFunction, m.Price, m.ScreenSize, m.ProcessorSpeed, m.CPU, m.VideoCard, m.HDD, m.SSD, m.FusionDrive, m.RAM, m.DeviceSize, m.DeviceConnectionType, m.DeviceCasing, m.DeviceColor, m.DeviceSpecification, m.OperatingSystem, m.DeviceManufactureYear, m.DeviceType, m.DeviceVideoQuality, m.DeviceAperture, m.DeviceDisplayType, m.DeviceKeyboardType } into o
                         select o.FirstOrDefault()).OrderBy(x => x.SKUID).ToList();
                    try
                    {
                        // A failed cache write is only logged, and the freshly built list is still
                        // returned.
                        cm.Set<IEnumerable<PhoneModel>>(CacheManager.CacheConstant.PhoneModelDetails, _finalresult);
                    }
                    catch (Exception ex)
                    {
                        logger.LogMessage("blCellDe_Common, Method: GetAllPhoneModelList, _checkPriceCacheAudit:true, Exception: " + ex.Message, MessageType.Error);
                    }
                }
                else
                {
                    dynamic cacheResult = null;
                    try
                    {
                        cacheResult = cm.Get<dynamic>(CacheManager.CacheConstant.PhoneModelDetails);
                        // The cached value must be a JSON string. If reading or deserializing
                        // fails, the error is logged and _finalresult stays null.
                        _finalresult = JsonConvert.DeserializeObject<List<PhoneModel>>(cacheResult);
                    }
                    catch (Exception ex)
                    {
                        logger.LogMessage("blCellDe_Common, Method: GetAllPhoneModelList, _checkPriceCacheAudit:false, Exception: " + ex.Message, MessageType.Error);
                    }
                }
                return _finalresult;
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: GetAllPhoneModelList, Exception: " + ex.Message, MessageType.Error);
                // This is reached for failures outside the two inner try blocks, such as in
                // checkPriceCacheAudit, the source lookups or the query.
                return null;
            }
        }
    }
}
