/*
 * Runs device checks and pricing for a trade-in flow. FmipValidate and LostStolenValidate each GET
 * a status from the wrapper API and turn it into a ValidateResult. GetToken and DetailsFromUDI
 * talk to the diagnostic service, picking the 2.0 or 3.0 endpoint from the McheckAPI flag.
 * DetailsFromUDI flattens the returned device rows into a McheckInformation and stores it, using
 * returnStorage to round byte capacities. GetPriceForTradeInPro first runs a duplicate IMEI or
 * serial check. It then joins phone models with partner prices, matches on the normalized model
 * name and a date window, and falls back to GetReciperoModel when nothing matches.
 */
using System;
using System.Net;
using System.IO;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using FileLogger;
using Newtonsoft.Json;
using IntegrationService;
using SelsaNor_ModelLayer;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common: BussinessLayer.IChannel.ICellDe_Common
    {
        /// <summary>
        /// Blocks the device only when the wrapper answers with status 200 and isLocked true, and
        /// then uses the service's Description as the error text. Any other status passes the
        /// device. If deserialization yields null, or an exception is caught and logged, the method
        /// returns the ValidateResult exactly as it was constructed.
        /// </summary>
        public SelsaNor_ModelLayer.ValidateResult FmipValidate(string IMEI, int EnterprisePartnerID)
        {
            ValidateResult _ValidateResult = new ValidateResult();
            SelsaNor_ModelLayer.FMIPModel objFMIPModel = new FMIPModel();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(IntegrationService.Config.WrapperApiURL + "api/FMIP/GetFMIPLockStatus?IMEI=" + IMEI + "&EnterprisePartnerID=" + EnterprisePartnerID);
                request.Method = "GET";
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    // The whole body is read into a string before deserializing. A body of JSON
                    // null gives a null model, and the status checks below are then skipped.
                    objFMIPModel = JsonConvert.DeserializeObject<SelsaNor_ModelLayer.FMIPModel>(reader.ReadToEnd());
                    reader.Close();
                    dataStream.Close();
                }
                if (objFMIPModel != null)
                {
                    // A status other than 200 counts as a pass, so when the lock service fails to
                    // answer properly the trade-in is not stopped.
                    if (objFMIPModel.status == 200)
                    {                        
                        if (objFMIPModel.isLocked == true)
                        {
                            _ValidateResult.IsValid = false;
                            _ValidateResult.ErrorMessage = objFMIPModel.Description;
                        }
                        else
                        {
                            _ValidateResult.IsValid = true;
                            _ValidateResult.ErrorMessage = string.Empty;
                        }
                    }
                    else
                    {
                        _ValidateResult.IsValid = true;
                        _ValidateResult.ErrorMessage = string.Empty;
                    }

                }
                
            }
            catch (Exception ex)
            {
                logger.LogMessage("blSelsaNor_Common, Method: Post, Exception: " + ex.Message.ToString(), MessageType.Error);
            }

            return _ValidateResult;
        }

        /// <summary>
        /// Follows the same pattern as FmipValidate against the lost/stolen endpoint. The result is
        /// invalid only for status 200 with isLostStolen true, the description becomes the message,
        /// and every other answer passes.
        /// </summary>
        public SelsaNor_ModelLayer.ValidateResult LostStolenValidate(string IMEI, int EnterprisePartnerID)
        {
            ValidateResult _ValidateResult = new ValidateResult();
            SelsaNor_ModelLayer.LostStolenModel objLostStolenModel = new LostStolenModel();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(IntegrationService.Config.WrapperApiURL + "api/LostStolen/GetLostStolenStatus?IMEI=" + IMEI + "&EnterprisePartnerID=" + EnterprisePartnerID);
                request.Method = "GET";
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    objLostStolenModel = JsonConvert.DeserializeObject<SelsaNor_ModelLayer.LostStolenModel>(reader.ReadToEnd());
                    reader.Close();
                    dataStream.Close();
                }
                if (objLostStolenModel != null)
                {
                    // As in FmipValidate, a non-200 status from the lost/stolen service leaves the
                    // device valid rather than rejecting it.
                    if (objLostStolenModel.status==200)
                    {
                        if (objLostStolenModel.isLostStolen == true)
                        {
                            _ValidateResult.IsValid = false;
                            _ValidateResult.ErrorMessage = objLostStolenModel.Description;
                        }
                        else
                        {
                            _ValidateResult.IsValid = true;
                            _ValidateResult.ErrorMessage = string.Empty;
                        }
                    }
                    else
                    {
                        _ValidateResult.IsValid = true;
                        _ValidateResult.ErrorMessage = string.Empty;
                    }
                        
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. The caller receives the default ValidateResult and
                // cannot tell that the lookup failed.
                logger.LogMessage("blSelsaNor_Common, Method: Post, Exception: " + ex.Message.ToString(), MessageType.Error);
            }

            return _ValidateResult;
        }

        /// <summary>
        /// Returns null when a WebException is caught. Any other exception type is not caught here
        /// and reaches the caller.
        /// </summary>
        public TokenData GetToken(McheckUser obj)
        {
            TokenData res = null;
            string Url = string.Empty;
            string DefaultParams = string.Empty;
            try
            {
                BaseServices bserv = new BaseServices();
                // McheckAPI equal to 1 selects the 2.0 base URL. Every other value, including 0,
                // selects the 3.0 one.
                if (obj.McheckAPI == 1)
                {
                    Url = IntegrationService.Config.MCheck2Point0ApiURL;
                }
                else 
                {
                    Url = IntegrationService.Config.MCheck3Point0ApiURL;
                }
                // Builds a form-style body, for example Username=u&Password=p&grant_type=password,
                // which is posted with the "token" path argument and an empty auth argument.
                DefaultParams = "Username=" + obj.Username + "&Password=" + obj.Password + "&grant_type=" + obj.grant_type;
                string strResponse = bserv.MCheckPost(Url, DefaultParams, "", "token");

                res = JsonConvert.DeserializeObject<TokenData>(strResponse);
            }
            catch (WebException ex)
            {
                logger.LogMessage("blSelsaNor_Common, Method: Post, Web-Exception: " + ex.Message.ToString(), MessageType.Error);
            }

            return res;
        }

        /// <summary>
        /// call Mcheck service to get device and diagnostic information
        /// </summary>
        public Object DetailsFromUDI(McheckRequest _McheckRequest)
        {
            // The result is typed as Object, so callers get either a McheckInformation or null.
            // Null comes back only when an exception is caught.
            McheckInformation _McheckInformation = new McheckInformation();
            
            string Url = string.Empty;
            try
            {
                string strResponse = string.Empty;
                BaseServices bserv = new BaseServices();
                ResponseMessage _McheckResponse;
                 // For version 1 the UDI reference and product URL are placed into the GET path.
                 // For any other version they go into a JSON body posted to the diagnostic-data
                 // path, and only that branch trims UDIRefcode.
                 if (_McheckRequest.McheckAPI == 1)
                 {
                     Url = IntegrationService.Config.MCheck2Point0ApiURL + "api/GetDetailsFromUDI/" + _McheckRequest.UDIRefcode + "/" + _McheckRequest.RequestProductURL;
                      strResponse = bserv.McheckGet(Url, _McheckRequest.Auth, "");
                 }
                 else 
                 {
                     Url = IntegrationService.Config.MCheck3Point0ApiURL;

                     DiagnosticResultRequest objdiagnosticResultRequest = new DiagnosticResultRequest();
                     objdiagnosticResultRequest.UDIRefcode = _McheckRequest.UDIRefcode.Trim();
                     objdiagnosticResultRequest.SubscriberProductCode = _McheckRequest.SubscriberProductCode;
                     objdiagnosticResultRequest.RequestProductURL = _McheckRequest.RequestProductURL;
                     var jsonRequest = JsonConvert.SerializeObject(objdiagnosticResultRequest);
                     strResponse = bserv.MCheckPost(Url, jsonRequest, _McheckRequest.Auth, "api/get-diagnostic-data/");
                 }              
                // If IsSuccess is not true, or DeviceInformation is null, the method returns a
                // McheckInformation with no fields filled, not even StoreID.
                _McheckResponse = JsonConvert.DeserializeObject<ResponseMessage>(strResponse);
                if (_McheckResponse.IsSuccess == true)
                {
                    if (_McheckResponse.Data.DeviceInformation != null)
                    {
                        _McheckInformation.StoreID = _McheckRequest.StoreID;
                        _McheckInformation.listMcheckInformationTest = null;

                        if (_McheckResponse.Data.DeviceInformation != null)
                        {
                            _McheckInformation.DeviceInformation = null;
                            _McheckInformation.DiagnosticInformation = null;
                            // The JSON round trip builds new DataTable instances from the response
                            // tables, so the returned object holds its own tables.
                            _McheckInformation.DeviceInformation = JsonConvert.DeserializeObject<System.Data.DataTable>(JsonConvert.SerializeObject(_McheckResponse.Data.DeviceInformation));
                            _McheckInformation.DiagnosticInformation = JsonConvert.DeserializeObject<System.Data.DataTable>(JsonConvert.SerializeObject(_McheckResponse.Data.DiagnosticInformation));
                            DataRow[] foundRows;
                            // Each lookup uses a DataTable.Select filter on DiagnosticName and
                            // takes the DiagnosticValue of the first matching row. A name with no
                            // row leaves its field unset.
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('IMEI1')");
                            if (foundRows.Length > 0) { _McheckInformation.IMEI1 = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('SerialNumber')");
                            if (foundRows.Length > 0) { _McheckInformation.SerialNumber = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('OperatingSystem')");
                            if (foundRows.Length > 0) { _McheckInformation._OperatingSystem = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('CDMAGSM')");
                            if (foundRows.Length > 0) { _McheckInformation.CDMAGSM = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('IMEI2')");
                            if (foundRows.Length > 0) { _McheckInformation.IMEI2 = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('Capacity')");
                            if (foundRows.Length > 0)
                            {                               
                                // Values that already contain "gb" in any letter case are kept as
                                // text. Any other value is treated as a byte count.
                                if (foundRows[0]["DiagnosticValue"].ToString().ToLower().Contains("gb"))
                                {
                                    _McheckInformation.Capacity = foundRows[0]["DiagnosticValue"].ToString();
                                }
                                else
                                {
                                    // Integer division by 2^30 gives whole GiB, rounded down. For
                                    // example, 63999999999 bytes gives 59, and returnStorage(59)
                                    // returns 64. A non-numeric value without "gb" throws, which
                                    // makes the whole method return null.
                                    long Storage = (Convert.ToInt64(foundRows[0]["DiagnosticValue"].ToString()) / 1073741824);
                                    _McheckInformation.Capacity = returnStorage(Storage).ToString();
                                }
                                
                            }                            
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('MPN')");
                            if (foundRows.Length > 0) { _McheckInformation.MPN = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('WiFiAddress')");
                            if (foundRows.Length > 0) { _McheckInformation.WiFiAddress = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('Model')");
                            // Pipe characters are stripped from the model name before it is
                            // stored.
                            if (foundRows.Length > 0) { _McheckInformation.Model = Convert.ToString(foundRows[0]["DiagnosticValue"]).Replace("|", ""); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('Color')");
                            if (foundRows.Length > 0) { _McheckInformation.Color = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('BatteryCondition')");
                            if (foundRows.Length > 0) { _McheckInformation.BatteryCondition = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('Manufacturer')");
                            if (foundRows.Length > 0) { _McheckInformation.Manufacturer = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('OperatingSystemVersion')");
                            if (foundRows.Length > 0) { _McheckInformation.OperatingSystemVersion = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('SimLessDevice')");
                            if (foundRows.Length > 0) { _McheckInformation.SimLessDevice = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('MACAddress')");
                            if (foundRows.Length > 0) { _McheckInformation.MACAddress = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('FMIP')");
                            if (foundRows.Length > 0) { _McheckInformation.FMIP = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            foundRows = _McheckResponse.Data.DeviceInformation.Select("DiagnosticName in ('UDID')");
                            if (foundRows.Length > 0) { _McheckInformation.UDIID = Convert.ToString(foundRows[0]["DiagnosticValue"]); }
                            // Data.UDI from the response envelope overrides any value read from a
                            // UDID row above.
                            _McheckInformation.UDIID = _McheckResponse.Data.UDI;
                            IntegrationService.MsServices.msTransaction_MS msServices = new IntegrationService.MsServices.msTransaction_MS();
                            // Stores the collected information through the transaction service,
                            // which answers with a DataTable in JSON. The first cell of its first
                            // row is taken as the new record id.
                            DataTable dtreturn = JsonConvert.DeserializeObject<DataTable>(msServices.McheckInformation(_McheckInformation));
                            if (dtreturn != null && dtreturn.Rows.Count > 0)
                            {

                                Int32 McheckInformationId = Convert.ToInt32(dtreturn.Rows[0][0]);
                                // Only a positive id is copied back, so a zero or negative result
                                // leaves McheckInformationId at its default.
                                if (McheckInformationId > 0)
                                {
                                    _McheckInformation.McheckInformationId = McheckInformationId;
                                }
                            }



                        }


                    }
                    

                }
                
            }
            catch (Exception ex)
            {
                logger.LogMessage("blSelsaNor_Common, Method: DetailsFromUDI, Exception: " + ex.Message.ToString(), MessageType.Error);
                return null;
            }

            return _McheckInformation;

            
        }

        /// <summary>
        /// Rounds a GiB count up to a standard storage size. The comparisons are strict, so 59
        /// becomes 64 and an exact 64 becomes 128, while 0 or a negative value becomes 1.
        /// </summary>
        public int returnStorage(Int64 storage)
        {
            if (storage < 1)
            {
                return 1;
            }
            if (storage < 2)
            {
                return 2;
            }
            if (storage < 4)
            {
                return 4;
            }
            if (storage < 8)
            {
                return 8;
            }
            if (storage < 16)
            {
                return 16;
            }
            if (storage < 32)
            {
                return 32;
            }
            if (storage < 64)
            {
                return 64;
            }
            if (storage < 128)
            {
                return 128;
            }
            if (storage < 256)
            {
                return 256;
            }
            if (storage < 512)
            {
                return 512;
            }
            if (storage < 1024)
            {
                return 1024;
            }
            if (storage < 2048)
            {
                return 2048;
            }
            // Any value of 2048 or more falls through every threshold and returns 32.
            return 32;
        }

        /// <summary>
        /// Get Price using TradeInPro
        /// </summary>
        public PriceResponseMessage GetPriceForTradeInPro(PriceRequest obj)
        {
            // UTC now is taken once so that every price window below is checked against the same
            // instant.
            DateTime _currentDateTime = DateTime.UtcNow;
            // The requested model name goes through the same ReplaceAllSpecialChar normalization
            // as the catalog names, so the comparison below is made on matching forms.
            string DeviceFullname = ReplaceAllSpecialChar(obj.ModelName);
            PriceResponseMessage _TradeInProPrice = new PriceResponseMessage();
            try
            {
                // Uses a separate instance built for the request's partner and cache manager to
                // load channel settings and run the duplicate check.
                blCellDe_Common objCommon = new blCellDe_Common(obj.EnterprisePartnerID, obj.CacheManagerID);
                ValidateResult _ValidateResult = new ValidateResult();
                EnterpriseChannelMappingDetails _EnterpriseChannelMappingDetails = new EnterpriseChannelMappingDetails();
                _EnterpriseChannelMappingDetails.EnterprisePartnerID = obj.EnterprisePartnerID;
                _EnterpriseChannelMappingDetails = objCommon.GetEnterpriseChannelMappingDetails(_EnterpriseChannelMappingDetails);
                // The duplicate check runs only when an IMEI or a serial number is supplied.
                // Otherwise _ValidateResult keeps its constructed values.
                if (!string.IsNullOrEmpty(obj.IMEI) || !string.IsNullOrEmpty(obj.SerialNumber))
                {
                    _ValidateResult = objCommon.IMEIDuplicateValidate(obj);
                }

                // A failed duplicate check returns the earlier order's details and validity days
                // instead of a price.
                if (_ValidateResult.IsValid == false)
                {
                    _TradeInProPrice.IsSuccess = false;
                    _TradeInProPrice.Message = _ValidateResult.ErrorMessage;
                    if (_ValidateResult.OrderDetail != null)
                    {
                        _TradeInProPrice.PendingTradeInValidityDays = _ValidateResult.OrderDetail.PendingTradeInValidityDays;
                    }
                    _TradeInProPrice.OrderDetail = _ValidateResult.OrderDetail;
                    if (_TradeInProPrice.OrderDetail != null)
                    {
                        //Add currency symbol in case of duplicate IMEI / S.N. in QuoteDetails / OrderDetails / SoftBlock
                        _TradeInProPrice.OrderDetail.CurrencySymbol = _EnterpriseChannelMappingDetails.CurrencySymbol;
                        // For an earlier order that was not zero-value, the device model name is
                        // looked up by SKUID in the full phone model list, which is deserialized
                        // from JSON.
                        if (_TradeInProPrice.OrderDetail.IsZeroValue == false)
                        {
                            var objresult = getPhoneModelList();
                            List<PhoneModel> objPhoneModelList = JsonConvert.DeserializeObject<List<PhoneModel>>(objresult);

                            // If no model shares the SKUID, the list is empty and DeviceModel
                            // stays as it was.
                            objPhoneModelList = objPhoneModelList.Where(x => x.SKUID == _TradeInProPrice.OrderDetail.SKUID).ToList();

                            if (objPhoneModelList != null && objPhoneModelList.Count > 0)
                            {
                                _TradeInProPrice.OrderDetail.DeviceModel = objPhoneModelList[0].DeviceModel;
                            }

                        }
                    }

                }
                else
                {
                    // The join is an inner join on SKUID, so models without a partner price and
                    // prices without a model are dropped. Distinct relies on the equality defined
                    // by TradeInProPriceResponse.
                    List<PhoneModel> objPhoneModelList = GetAllPhoneModelList(obj);
                    List<Price> objPriceList = GetPartnerPriceList(obj);
                    List<TradeInProPriceResponse> _listTradeInProPriceResponse =
                    objPhoneModelList.Join(objPriceList,
                    f => f.SKUID,
                    s => s.SKUID,
                    (f, s) => new TradeInProPriceResponse
                    {
                        SKUID = s.SKUID,
                        DeviceModelID = f.DeviceModelID,
                        CatalogPartnerPricingID = s.CatalogPartnerPricingID,
                        DeviceModelFullName = f.DeviceModelFullName,
                        DeviceModel = f.DeviceModel,
                        DeviceFullPrice = s.DeviceFullPrice,
                        StartDate=s.StartDate,
                        EndDate=s.EndDate,
                        IsCallFunction=f.IsCallFunction
                    }).Distinct().ToList();

                    // A catalog name matches when its normalized form equals or contains the
                    // requested name. A shorter requested name can therefore match several longer
                    // catalog names, and the first one in list order is used below.
                    List<TradeInProPriceResponse> _FinalResult = _listTradeInProPriceResponse.Where(x => ReplaceAllSpecialChar(x.DeviceModelFullName) == DeviceFullname || ReplaceAllSpecialChar(x.DeviceModelFullName).Contains(DeviceFullname)).ToList();

                    // Both ends of the date window are inclusive: a price whose EndDate equals the
                    // current instant still counts.
                    _FinalResult = _FinalResult.Where(x => x.StartDate <= _currentDateTime && x.EndDate >= _currentDateTime).ToList();
                    if (_FinalResult.Count == 0)
                    {
                        // When no entry matches both the name and the date window, pricing falls
                        // back to GetReciperoModel with the full joined list, and its result is
                        // returned as is.
                        _TradeInProPrice = GetReciperoModel(obj, _listTradeInProPriceResponse, _EnterpriseChannelMappingDetails);
                        return _TradeInProPrice;
                    }
                    else
                    {
                        _listTradeInProPriceResponse = _FinalResult;
                    }

                    if (_listTradeInProPriceResponse != null && _listTradeInProPriceResponse.Count > 0)
                    {
                        _TradeInProPrice.IsSuccess = true;
                        // The first remaining entry supplies the model, the call flag and the
                        // returned price data.
                        _TradeInProPrice.DeviceModel = _listTradeInProPriceResponse[0].DeviceModel;
                        _TradeInProPrice.IsCallFunction=_listTradeInProPriceResponse[0].IsCallFunction;
                        _TradeInProPrice.Message = "Record Found";
                        _TradeInProPrice.Data = _listTradeInProPriceResponse[0];

                    }
                    else
                    {
                        _TradeInProPrice = GetReciperoModel(obj, _listTradeInProPriceResponse, _EnterpriseChannelMappingDetails);
                    }
                }



            }
            catch (Exception ex)
            {

                // Any exception turns into a failed response that carries the exception message.
                // Unlike the other methods here, it is not logged.
                _TradeInProPrice.IsSuccess = false;
                _TradeInProPrice.Message = "Error Occured";
                _TradeInProPrice.Error = ex.Message;
            }
            return _TradeInProPrice;
        }
    }
}
