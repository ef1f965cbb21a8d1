/*
 * Builds a zero-price quote for a partner and formats device descriptions for display.
 * getZerovaluePrice loads gradings, phone models and partner prices, joins prices to models on
 * SKUID, keeps only the configured zero-value device model, and returns a dynamic result whose
 * declarations are filtered by operating system. The two ReturnDeviceInfo methods build text from
 * a PhoneModel based on DeviceCategoryID, and the slider variant leaves out vendor and model. The
 * remaining methods hand off to service classes or run a substring test.
 */
using SelsaNor_ModelLayer;
using IntegrationService;
using IntegrationService.MsServices;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Dynamic;
using Newtonsoft.Json;
using BussinessLayer.IChannel;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
    {
        public object getZerovaluePrice(ZeroValuePriceRequest obj)
        {
            try
            {
                // IsSuccess starts false and the other fields are only added when a matching price
                // exists, so a failed lookup returns an object carrying nothing but IsSuccess.
                dynamic JSresult = new ExpandoObject();
                JSresult.IsSuccess = false;
                // A LanguageID of 0 in the request means unset, so gradings fall back to language
                // 1.
                int LanguageID = 1;
                if (obj.LanguageID != 0)
                {
                    LanguageID = obj.LanguageID;
                }
                // Grading lookup runs on a new instance built from the request's partner and cache
                // IDs rather than on this instance.
                blCellDe_Common objCommon = new blCellDe_Common(obj.EnterprisePartnerID, obj.CacheManagerID);
                dynamic Partnerobj = new ExpandoObject();
                Partnerobj.EnterprisePartnerID = obj.EnterprisePartnerID;

                // getGradingDetail returns object, and the cast throws if it is not a
                // List<Grading>; the catch below then turns that into a null result.
                List<Grading> GradingList = ((List<Grading>)objCommon.getGradingDetail(Partnerobj)).Where(x => x.LanguageID == LanguageID).ToList();
                List<PhoneModel> phoneModelList = GetAllPhoneModelList(obj);
                List<Price> PartnerPriceList = GetPartnerPriceList(obj);
                // Inner join on SKUID: prices whose SKU has no phone model are dropped, and a SKU
                // shared by several models yields one row per model.
                List<Price> PriceList = PartnerPriceList.Join(phoneModelList, f => f.SKUID, s => s.SKUID, (f, s) => new Price { EnterprisePartnerID = f.EnterprisePartnerID, CatalogPartnerPricingID = f.CatalogPartnerPricingID, DeviceFullPrice = f.DeviceFullPrice, StartDate = f.StartDate, EndDate = f.EndDate, DeviceModelID = s.DeviceModelID, SKUID = s.SKUID }).Distinct().ToList();
                // Only rows for the configured zero-value device model survive, so the quote is
                // always for that model regardless of what the request names.
                PriceList = PriceList.Where(x => x.DeviceModelID == Config.ZeroValueDeviceModelID).ToList();
                // A missing app setting makes AppSettings return null and ToString throw, which
                // ends in the catch and a null result.
                string _MemoryCardRemoveTestID = ConfigurationManager.AppSettings["MemoryCardRemoveID"].ToString();
                string _AccountLockID = ConfigurationManager.AppSettings["AccountLockID"].ToString();
                // Only gradings with TestTypeID 2 become declarations, and every declaration
                // starts unchecked.
                var Declarations = GradingList.Where(x => x.TestTypeID == 2).Select(x => new { DeclarationID = x.TestID, Declaration = x.Test, DeclarationDetail = x.TestDetail, IsChecked = false }).ToList();
                // Any value other than exactly "Android", including null, drops the memory-card
                // declaration; Android drops the account-lock one instead. A non-numeric setting
                // makes Convert.ToInt32 throw.
                if (obj.OperatingSystem != "Android")
                {
                    Declarations = Declarations.Where(x => x.DeclarationID != Convert.ToInt32(_MemoryCardRemoveTestID)).ToList();
                }
                else
                {
                    Declarations = Declarations.Where(x => x.DeclarationID != Convert.ToInt32(_AccountLockID)).ToList();
                }
                if (PriceList != null && PriceList.Count > 0)
                {
                    // The row with the highest CatalogPartnerPricingID wins, e.g. IDs 12 and 30
                    // give the price with 30.
                    Price price = PriceList.OrderByDescending(s => s.CatalogPartnerPricingID).ToList().First();
                    JSresult.IsSuccess = true;
                    // QuotedPrice is the string "0" while PercentageDeduction is the number 0.
                    JSresult.QuotedPrice = "0";
                    JSresult.PercentageDeduction = 0;
                    JSresult.SKUID = price.SKUID;
                    JSresult.CatalogPartnerPricingID = price.CatalogPartnerPricingID;
                    JSresult.McheckInformationID = 0;
                    JSresult.FailTestId = "";
                    JSresult.PassTestId = "";
                    JSresult.Declarations = Declarations;
                }
                return JSresult;
            }
            catch (Exception ex)
            {
                // Every failure is logged and returns null, so callers must tell null apart from a
                // result with IsSuccess false.
                logger.LogMessage("blSelsaNor_Common, Method: getZerovaluePrice, Exception: " + ex.Message, FileLogger.MessageType.Error);
                return null;
            }
        }

        /// <summary>
        /// A new service object is created on each call and its result is returned unchanged.
        /// </summary>
        public object SaveNewsletterSubscriber(NewsletterSubscriberModel obj)
        {
            return new msTransaction_MS().SaveNewsletterSubscribers(obj);
        }
        public List<PhoneModel> GetDeviceModel(int? DeviceCategoryID = null)
        {
            return new msDeviceMaster().GetDeviceModel(DeviceCategoryID);
        }

        public string ReturnDeviceInfo(PhoneModel _obj)
        {
            // Parts are joined with single spaces and nothing is trimmed, so empty or zero parts
            // leave stray spaces.
            string Device_info = "";
            switch (_obj.DeviceCategoryID)
            {
                case 1:
                    // With vendor "A", model "B", capacity 64 and unit "GB" this gives "A B 64
                    // GB"; capacity 0 gives "A B " with a trailing space.
                    Device_info = _obj.DeviceVendor + " " + _obj.DeviceModel + " " + (_obj.StorageCapacity == 0 ? "" : (_obj.StorageCapacity + " " + _obj.MeasurementUnitType));
                    break;
                case 2:
                    // HDD, SSD and FusionDrive are concatenated with no separator between them.
                    Device_info = _obj.DeviceVendor + " " + _obj.DeviceModel + " " + _obj.ScreenSize + " " + _obj.RAM + " " + _obj.HDD + _obj.SSD + _obj.FusionDrive + " " + _obj.MeasurementUnitType;
                    break;

                case 3:
                    Device_info = _obj.DeviceVendor + " " + _obj.DeviceModel + " " + _obj.DeviceConnectionType + " " + _obj.DeviceCasing + " " + _obj.DeviceSize;
                    break;
                case 4:
                    Device_info = _obj.DeviceVendor + " " + _obj.DeviceModel + " " + _obj.ScreenSize + " " + _obj.DeviceManufactureYear + " " + _obj.RAM + " " + _obj.SSD;
                    break;
                case 5:
                    Device_info = _obj.DeviceVendor + " " + _obj.DeviceModel + " " + _obj.DeviceConnectionType;
                    break;
                case 6:
                    Device_info = _obj.DeviceVendor + " " + _obj.DeviceModel + " " + _obj.DeviceConnectionType + " " + _obj.StorageCapacity + " " + _obj.MeasurementUnitType;
                    break;
                case 7:
                    Device_info = _obj.DeviceVendor + " " + _obj.DeviceModel;
                    break;
                case 8:
                    Device_info = _obj.DeviceVendor + " " + _obj.DeviceModel + " " + _obj.DeviceType;
                    break;
                case 9:
                    Device_info = _obj.DeviceVendor + " " + _obj.DeviceModel + " " + _obj.DeviceSize + " " + _obj.DeviceAperture;
                    break;

                // Unknown categories get vendor and model only.
                default:
                    Device_info = (_obj.DeviceVendor + " " + _obj.DeviceModel);
                    break;
            }

            return Device_info;
        }
        /// <summary>
        /// Uses the same per-category parts as ReturnDeviceInfo without the vendor and model
        /// prefix; category 7 and unknown categories give an empty string.
        /// </summary>
        public string ReturnDeviceInfo_Slider(PhoneModel _obj)
        {
            string Device_info = "";
            switch (_obj.DeviceCategoryID)
            {
                case 1:
                    Device_info = (_obj.StorageCapacity == 0 ? "" : (_obj.StorageCapacity + " " + _obj.MeasurementUnitType));
                    break;
                case 2:
                    Device_info = _obj.ScreenSize + " " + _obj.RAM + " " + _obj.HDD + _obj.SSD + _obj.FusionDrive + " " + _obj.MeasurementUnitType;
                    break;

                case 3:
                    Device_info = _obj.DeviceConnectionType + " " + _obj.DeviceCasing + " " + _obj.DeviceSize;
                    break;
                case 4:
                    Device_info = _obj.ScreenSize + " " + _obj.DeviceManufactureYear + " " + _obj.RAM + " " + _obj.SSD;
                    break;
                case 5:
                    Device_info = _obj.DeviceConnectionType;
                    break;
                case 6:
                    Device_info = _obj.DeviceConnectionType + " " + _obj.StorageCapacity + " " + _obj.MeasurementUnitType;
                    break;
                case 7:
                    Device_info = "";
                    break;
                case 8:
                    Device_info = _obj.DeviceType;
                    break;
                case 9:
                    Device_info = _obj.DeviceSize + " " + _obj.DeviceAperture;
                    break;
                default:
                    Device_info = "";
                    break;
            }

            return Device_info;
        }

        /// <summary>
        /// Plain substring test on the raw text, so "Color" matches inside "BackgroundColor"; a
        /// null settings string throws.
        /// </summary>
        public static bool IsPropertyExist(string settings, string name)
        {
            if (settings.Contains(name))
                return true;

            return false;
        }

    }
}
