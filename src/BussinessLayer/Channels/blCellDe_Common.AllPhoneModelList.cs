/*
 * Builds the list of priced device models for one device category, either by joining the device
 * catalogue with partner prices or by reading a previously cached copy. The category comes from
 * the input object when it carries a positive DeviceCategoryID; otherwise it defaults to mobile
 * phones. When checkPriceCacheAudit returns true, the full joined list is rebuilt and written to
 * the cache under PhoneModelDetails. Otherwise the cached JSON is deserialized instead. Only after
 * that is the list narrowed to the chosen category, so the list this method caches covers every
 * category.
 */
using BarcodeLib;
using BussinessLayer.IChannel;
using CacheManager;
using SelsaNor_ModelLayer;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Spreadsheet;
using FileLogger;
using IntegrationService;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Linq;
using System.Web.Script.Serialization;
using Renci.SshNet;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.XPath;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using ccConstant = CacheManager.CacheConstant;
using PhoneModel = SelsaNor_ModelLayer.PhoneModel;
using RestSharp;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
    {
        /// <summary>
        /// Returns null if the rebuild fails, if the cache read fails, or if an unexpected step
        /// throws. Returns an empty list when no entry matches the category, and otherwise the
        /// entries whose DeviceCategoryID equals the chosen one, ordered by SKUID when freshly
        /// built.
        /// </summary>
        public List<PhoneModel> GetAllPhoneModelList(dynamic obj)
        {
            try
            {
                // This default applies when obj has no usable DeviceCategoryID, including when the
                // value is null, zero or negative.
                int DeviceCategoryID = (int)Enums.DeviceCategory.MobilePhones;

                try
                {
                    // The property check runs first against obj's string form. If that finds
                    // nothing, it runs against the dynamic object itself. A positive value found
                    // by either route replaces the default.
                    if (IsPropertyExist(obj.ToString(), "DeviceCategoryID"))
                    {
                        if (obj.DeviceCategoryID != null && obj.DeviceCategoryID > 0)
                        {
                            DeviceCategoryID = obj.DeviceCategoryID;
                        }
                    }
                    else
                    {
                        if (IsPropertyExist_Dynamic(obj, "DeviceCategoryID"))
                        {
                            if (obj.DeviceCategoryID != null && obj.DeviceCategoryID > 0)
                            {
                                DeviceCategoryID = obj.DeviceCategoryID;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure while reading the category is only logged, and the method carries
                    // on with the mobile-phone default.
                    logger.LogMessage("blCellDe_Common, Method: GetAllPhoneModelList, DeviceCategoryID, Exception: " + ex.Message, MessageType.Exception);
                }

                // True means the price-joined list is rebuilt from source data; false means the
                // cached copy is reused.
                bool _checkPriceCacheAudit = checkPriceCacheAudit();
                List<PhoneModel> _TempphoneModelResult = null;
                try
                {
                    if (_checkPriceCacheAudit)
                    {
                        List<PhoneModel> _phoneModelResult = GetDeviceModel();

                        // Partner prices are fetched with the same input object, so which prices
                        // apply depends on obj.
                        List<Price> _PartnerPriceList = GetPartnerPriceList(obj);

                        // This is an inner join on SKUID, so a model with no price row, or a price
                        // row with no model, is dropped. For each SKU, only joined rows whose
                        // StartDate equals that SKU's latest StartDate are kept; with rows
                        // starting on two different days, only the later one survives. Price comes
                        // from the row with the highest CatalogPartnerPricingID among all partner
                        // rows for the SKU, not only the kept ones; for example, rows 5 and 7 give
                        // row 7's DeviceFullPrice. Grouping on every copied field except
                        // DeviceTypeID then collapses entries that are otherwise identical into
                        // one.
                        _TempphoneModelResult = _PartnerPriceList.Join(_phoneModelResult, f => f.SKUID, s => s.SKUID, (f, s) => new { f, s })
                        .Where(a => Convert.ToDateTime(a.f.StartDate) == Convert.ToDateTime(_PartnerPriceList.Join(_phoneModelResult, e => e.SKUID, b => b.SKUID, (f, b) => new { f, b }).Where(g => g.f.SKUID == a.f.SKUID).Select(j => new { j.f.StartDate }).Max(x => x.StartDate)))
                        .Select(a => new PhoneModel
                        {
                            SKUID = a.s.SKUID,
                            DeviceModelID = a.s.DeviceModelID,
                            DeviceCategoryID = a.s.DeviceCategoryID,
                            DeviceCategory = a.s.DeviceCategory,
                            DeviceVendorID = a.s.DeviceVendorID,
                            DeviceModel = a.s.DeviceModel,
                            DeviceVendor = a.s.DeviceVendor,
                            StorageCapacity = a.s.StorageCapacity,
                            MeasurementUnitType = a.s.MeasurementUnitType,
                            StandardisedFullName = a.s.StandardisedFullName,
                            DeviceModelFullName = a.s.DeviceModelFullName,
                            ProductType = a.s.ProductType,
                            StartDate = a.f.StartDate,
                            EndDate = a.f.EndDate,
                            IsCallFunction = a.s.IsCallFunction,
                            Price = _PartnerPriceList.Where(x => x.SKUID == a.f.SKUID).OrderByDescending(x => x.CatalogPartnerPricingID).ToList().Select(x => x.DeviceFullPrice).FirstOrDefault(),
                            ScreenSize = a.s.ScreenSize,
                            ProcessorSpeed = a.s.ProcessorSpeed,
                            CPU = a.s.CPU,
                            VideoCard = a.s.VideoCard,
                            HDD = a.s.HDD,
                            SSD = a.s.SSD,
                            FusionDrive = a.s.FusionDrive,
                            RAM = a.s.RAM,
                            DeviceSize = a.s.DeviceSize,
                            DeviceConnectionType = a.s.DeviceConnectionType,
                            DeviceCasing = a.s.DeviceCasing,
                            DeviceColor = a.s.DeviceColor,
                            DeviceSpecification = a.s.DeviceSpecification,
                            OperatingSystem = a.s.OperatingSystem,
                            DeviceManufactureYear = a.s.DeviceManufactureYear,
                            DeviceType = a.s.DeviceType,
                            DeviceVideoQuality = a.s.DeviceVideoQuality,
                            DeviceAperture = a.s.DeviceAperture,
                            DeviceDisplayType = a.s.DeviceDisplayType,
                            DeviceKeyboardType = a.s.DeviceKeyboardType,
                            DeviceTypeID = a.s.DeviceTypeID
                        }).GroupBy(o => new
                        {
                            o.SKUID,
                            o.DeviceModelID,
                            o.DeviceCategoryID,
                            o.DeviceCategory,
                            o.DeviceVendorID,
                            o.DeviceModel,
                            o.DeviceVendor,
                            o.StorageCapacity,
                            o.MeasurementUnitType,
                            o.StandardisedFullName,
                            o.DeviceModelFullName,
                            o.ProductType,
                            o.StartDate,
                            o.EndDate,
                            o.IsCallFunction,
                            o.Price,
                            o.ScreenSize,
                            o.ProcessorSpeed,
                            o.CPU,
                            o.VideoCard,
                            o.HDD,
                            o.SSD,
                            o.FusionDrive,
                            o.RAM,
                            o.DeviceSize,
                            o.DeviceConnectionType,
                            o.DeviceCasing,
                            o.DeviceColor,
                            o.DeviceSpecification,
                            o.OperatingSystem,
                            o.DeviceManufactureYear,
                            o.DeviceType,
                            o.DeviceVideoQuality,
                            o.DeviceAperture,
                            o.DeviceDisplayType,
                            o.DeviceKeyboardType
                        }).Select(o => o.FirstOrDefault()).OrderBy(x => x.SKUID).ToList();

                        try
                        {
                            // Stores the unfiltered list. If the cache write fails, the error is
                            // logged and the freshly built list is still filtered and returned.
                            cm.Set<IEnumerable<PhoneModel>>(ccConstant.PhoneModelDetails, _TempphoneModelResult);
                        }
                        catch (Exception ex)
                        {
                            logger.LogMessage("blCellDe_Common, Method: GetAllPhoneModelList, _checkPriceCacheAudit:true, Exception: " + ex.Message, MessageType.Exception);
                        }
                    }
                    else
                    {
                        dynamic _temphoneModelResult = null;
                        try
                        {
                            // The cached value is read as an object and expected to be JSON text
                            // for a PhoneModel list. If reading or deserializing fails, the error
                            // is logged and the result stays null, which skips the category
                            // filter.
                            _temphoneModelResult = cm.Get<object>(ccConstant.PhoneModelDetails);
                            _TempphoneModelResult = JsonConvert.DeserializeObject<List<PhoneModel>>(_temphoneModelResult);
                        }
                        catch (Exception ex)
                        {
                            logger.LogMessage("blCellDe_Common, Method: GetAllPhoneModelList, _checkPriceCacheAudit:false, Exception: " + ex.Message, MessageType.Exception);
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.LogMessage("blCellDe_Common, Method: GetAllPhoneModelList, Exception: " + ex.Message, MessageType.Exception);
                    // An exception anywhere in the rebuild, such as from GetDeviceModel,
                    // GetPartnerPriceList or the date conversions, ends the method with null.
                    return null;
                }
                // A null or empty result skips the filter and is returned unchanged.
                if (_TempphoneModelResult != null && _TempphoneModelResult.Count > 0)
                {
                    // Keeps only entries of the chosen category. If none match, the result is an
                    // empty list rather than null.
                    _TempphoneModelResult = _TempphoneModelResult.Where(x => x.DeviceCategoryID == DeviceCategoryID).ToList();
                }
                return _TempphoneModelResult;
            }
            catch (Exception ex)
            {
                // This catches anything thrown outside the inner try blocks, such as a failure in
                // checkPriceCacheAudit, and the caller gets null.
                logger.LogMessage("blCellDe_Common, Method: GetAllPhoneModelList, Exception: " + ex.Message, MessageType.Exception);
                return null;
            }
        }
    }
}
