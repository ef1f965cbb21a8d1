/*
 * Looks up the phone models that match an IMEI by taking its first eight digits (the TAC), finding
 * the device model for that TAC, and keeping the partner's phone models for that device that are
 * active now, optionally narrowed to one storage capacity. If no TAC matches, the partner allows
 * mcheck default pricing and the call is an mcheck search, it falls back to a lookup by model name
 * or to mcheck default details. Rejections come back as a one-element list holding a model with
 * IsValid false and an error message. A duplicate-IMEI check runs before the model filtering. Any
 * exception is logged and yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using CacheManager;
using System.Web.Services;
using System.ServiceModel;
using System.Data;
using Newtonsoft.Json;
using System.Net.Http;
using RestSharp;
using BarcodeLib;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
    {
        #region GetPhoneModelInfoByIMEI
        /// <summary>
        /// This Webmethod will get all the Phone Model Informations by passing IMEI.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object GetPhoneModelInfoByIMEI(dynamic obj, bool IsMcheckSearch = false)
        {
            List<TACDetail> _listtacData = null;
            List<PhoneModel> _listPhoneModel = null;
            ValidateResult _objvalidate = null;
            DateTime _currentDateTime = DateTime.UtcNow;
            try
            {
                var data = GetPartnerDetail(obj);
                // Single takes the partner entry whose ID equals EnterprisePartnerID and throws if
                // there are zero or several, which the catch turns into a null result. The flag it
                // reads turns on the mcheck fallback below.
                bool IsMcheck = Convert.ToBoolean(((List<EnterprisePartnerModel>)JsonConvert.DeserializeObject<List<EnterprisePartnerModel>>(data)).Single(x => x.EnterprisePartnerID == EnterprisePartnerID).IsAllowedMcheckDefaultPrice);
                _listtacData = GetPhoneModelTacList(obj);
                _listPhoneModel = GetAllPhoneModelList(obj);
                if (_listPhoneModel != null && _listtacData != null)
                {
                    // For example, IMEI "356938035643809" gives TAC "35693803". Substring throws
                    // if the IMEI is shorter than eight characters.
                    _listtacData = _listtacData.Where(x => x.TAC == obj.IMEI.Value.Substring(0, 8)).Distinct().ToList();
                    // The fallback needs all three: no TAC match, the partner flag and an mcheck
                    // search.
                    if ((_listtacData == null || !(_listtacData.Count > 0)) && IsMcheck && IsMcheckSearch)
                    {
                        _listPhoneModel = GetPhoneModelInfoByModelName(obj, IsMcheckSearch);
                        // Only an unambiguous model-name match is returned as it is; zero or
                        // several matches go on to the default path.
                        if (_listPhoneModel != null && _listPhoneModel.Count == 1)
                        {
                           return _listPhoneModel.OrderBy(x => x.StorageCapacity).ToList();
                        }
                        else
                        {
                            // With no model name there is nothing to look up defaults by, so the
                            // device is rejected.
                            if (string.IsNullOrWhiteSpace(obj.ModelName.Value))
                            {
                                PhoneModel _model = new PhoneModel() { IsValid = false, ErrorMessage = "This Device is not eligible for Trade-in" };
                                _listPhoneModel = new List<PhoneModel>();
                                _listPhoneModel.Add(_model);
                                return _listPhoneModel;
                            }
                            PhoneModel mcheckdefaultdata = GetMcheckDefaultDetails(obj);
                            // Clearing this flag lets callers tell default pricing apart from a
                            // real device match.
                            mcheckdefaultdata.IsMcheckDeviceAvailable = false;
                            _listPhoneModel = new List<PhoneModel>();
                            _listPhoneModel.Add(mcheckdefaultdata);
                            return _listPhoneModel;
                        }

                    }
                    else if (_listtacData == null || _listtacData.Count <= 0)
                    {
                        // When the partner allows mcheck but this is not an mcheck search, control
                        // falls through. The duplicate check still runs, and the empty TAC list
                        // then ends in the not-eligible branch further down.
                        if (!IsMcheck)
                        {
                            PhoneModel _model = new PhoneModel() { IsValid = false, ErrorMessage = "This Device is not eligible for Trade-in" };
                            _listPhoneModel = new List<PhoneModel>();
                            _listPhoneModel.Add(_model);
                            return _listPhoneModel;
                        }
                    }
                    _objvalidate = IMEIDuplicateValidate(obj);
                    if (_objvalidate != null && !_objvalidate.IsValid)
                    {
                        // The validator's own failure state and message are copied into the single
                        // error model.
                        PhoneModel _model = new PhoneModel() { IsValid = _objvalidate.IsValid, ErrorMessage = _objvalidate.ErrorMessage };
                        _listPhoneModel = new List<PhoneModel>();
                        _listPhoneModel.Add(_model);
                        return _listPhoneModel;
                    }
                    else
                    {
                        if (_listtacData != null && _listtacData.Count > 0)
                        {
                            _listPhoneModel = _listPhoneModel.Where(x =>
                            {
                                // Only the first TAC row's DeviceModelID is used. The model's date
                                // window must contain the UTC time captured at entry, and both
                                // ends are inclusive.
                                if (x.DeviceModelID == _listtacData[0].DeviceModelID && (x.StartDate <= _currentDateTime && x.EndDate >= _currentDateTime))
                                    return true;
                                else
                                {
                                    return false;
                                }
                            }).Distinct().OrderBy(x => x.StorageCapacity).ToList();


                            #region Filter phone models by the requested storage capacity
                            if (IsMcheckSearch && _listPhoneModel.Count > 0)
                            {
                                // The list is already ordered by capacity, so a zero here means
                                // the smallest entry has no capacity set, and filtering is
                                // skipped. Otherwise a value like "64 GB" becomes "64" and then
                                // 64. A non-numeric value throws, and the caller gets null.
                                if (_listPhoneModel[0].StorageCapacity != 0)
                                {
                                    _listPhoneModel = _listPhoneModel.Where(x => x.StorageCapacity == Convert.ToInt32(obj.Capacity.Value.ToString().Replace(" ", "").Replace("GB", ""))).ToList();
                                }
                            }
                            #endregion


                        }
                        else
                        {
                            PhoneModel _model = new PhoneModel() { IsValid = false, ErrorMessage = "This Device is not eligible for Trade-in" };
                            _listPhoneModel = new List<PhoneModel>();
                            _listPhoneModel.Add(_model);
                            return _listPhoneModel;
                        }
                    }
                }
                else
                {
                    // This is reached when either the TAC list or the phone model list could not
                    // be loaded.
                    PhoneModel _model = new PhoneModel() { IsValid = false, ErrorMessage = "This Device is not eligible for Trade In" };
                    _listPhoneModel = new List<PhoneModel>();
                    _listPhoneModel.Add(_model);
                }
                return _listPhoneModel;
            }
            catch (Exception exp)
            {
                // Only the exception message is logged, so callers must handle null as well as the
                // error-model lists.
                logger.LogMessage("blCellDe_Common, Method: Post, Exception: " + exp.Message.ToString(), FileLogger.MessageType.Error);
                return null;
            }
        }
        #endregion
    }
}
