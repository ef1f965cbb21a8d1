/*
 * Looks up phone models by a caller-supplied model name and optional capacity, and keeps only
 * models whose start/end window includes the current UTC time. The request text and each
 * candidate's names both pass through ReplaceAllSpecialChar before they are compared. An exact
 * match on the full or standardised name is tried first. A substring match over three name fields
 * is used only when the exact match finds nothing. For an IsMcheckSearch by a partner allowed
 * default pricing, an empty result is replaced by one default model, and any exception is logged
 * and turned into null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using CryptoLib;
using System.Net.Http;
#region Using External Dll
using CacheManager;
using FileLogger;
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;

#endregion
namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
    {
        #region GetPhoneModelInfoByModelName
        public object GetPhoneModelInfoByModelName(object obj, bool IsMcheckSearch = false)
        {
            List<PhoneModel> _PhoneModelLst = null;
            // The timestamp is taken once so every validity check in this call compares against
            // the same instant.
            DateTime _currentDateTime = DateTime.UtcNow;
            try
            {
                dynamic ParaList = obj;
                string PartnerDetail = GetPartnerDetail(ParaList);
                // Single throws if the partner list has no entry, or more than one, for
                // EnterprisePartnerID; the catch below then makes the whole call return null.
                bool IsAllowedDefaultPrice = Convert.ToBoolean(JsonConvert.DeserializeObject<List<EnterprisePartnerModel>>(PartnerDetail).Single(x => x.EnterprisePartnerID == EnterprisePartnerID).IsAllowedMcheckDefaultPrice);
                _PhoneModelLst = GetAllPhoneModelList(ParaList);
                // With a blank model name, the unfiltered list from GetAllPhoneModelList is
                // returned, without the date-window check.
                if (!string.IsNullOrWhiteSpace(ParaList.ModelName.Value))
                {
                    string DeviceFullname = ParaList.ModelName.Value;
                    if (!string.IsNullOrWhiteSpace(ParaList.Capacity.Value))
                        DeviceFullname = ParaList.ModelName.Value + " " + ParaList.Capacity.Value;
                    DeviceFullname = ReplaceAllSpecialChar(DeviceFullname);

                    var _PhoneModel = _PhoneModelLst.Where(x => ReplaceAllSpecialChar(x.DeviceModelFullName) == DeviceFullname || ReplaceAllSpecialChar(x.StandardisedFullName) == DeviceFullname).ToList();
                    _PhoneModel = _PhoneModel.Where(x => (x.StartDate <= _currentDateTime && x.EndDate >= _currentDateTime)).ToList();

                    if (_PhoneModel.Count == 0)
                    {
                        _PhoneModelLst = _PhoneModelLst.Where(
                            x => ReplaceAllSpecialChar(x.DeviceModelFullName).Contains(DeviceFullname)
                            || ReplaceAllSpecialChar(x.DeviceModel).Contains(DeviceFullname) 
                            || ReplaceAllSpecialChar(x.StandardisedFullName).Contains(DeviceFullname)).ToList();
                        //For Validate device is valid or not before we return response
                        _PhoneModelLst = _PhoneModelLst.Where(x => (x.StartDate <= _currentDateTime && x.EndDate >= _currentDateTime)).ToList();
                    }
                    else
                    {
                        _PhoneModelLst = _PhoneModel;
                    }
                    // The fallback entry is marked IsMcheckDeviceAvailable = false so callers can
                    // tell it apart from a real catalogue match.
                    if (IsMcheckSearch && IsAllowedDefaultPrice && _PhoneModelLst.Count == 0)
                    {
                        PhoneModel objPhone = GetMcheckDefaultDetails(ParaList);
                        objPhone.IsMcheckDeviceAvailable = false;
                        _PhoneModelLst = new List<PhoneModel>();
                        _PhoneModelLst.Add(objPhone);
                        return _PhoneModelLst;
                    }
                }
                return _PhoneModelLst;
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: Post, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Error);
                return null;
            }

        }
        #endregion GetPhoneModelInfoByModelName

    }
}
