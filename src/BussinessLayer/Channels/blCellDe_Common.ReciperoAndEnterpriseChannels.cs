/*
 * Prices a device for a trade-in request and manages enterprise channel settings, mostly by
 * calling msDeviceMaster and msEnterprisesConfiguration and deserializing the JSON they return.
 * GetReciperoModel resolves the request to one SKU, first by a local alias lookup and then, for
 * channels flagged for it, by an external IMEI lookup whose results are saved and matched to the
 * price list. It then picks that SKU's price row. When no price is found it calls
 * SendNonTradableDeviceMail, which reads the current HTTP request and queues a support email built
 * from a channel or default template. IsInsideFolder keeps that template choice within the
 * template folder. The remaining methods are thin wrappers that log and swallow failures, or pass
 * calls straight through.
 */
using BussinessLayer.IChannel;
using FileLogger;
using IntegrationService;
using IntegrationService.MsServices;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using ModelsLayer;
using SelsaNor_ModelLayer;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
    {
        /// <summary>
        /// Returns a response whose Data is the matching entry of _listTradeInProPrice, or a
        /// failure message. Any exception is logged and the response is returned as filled so far,
        /// so callers should rely on IsSuccess rather than on Data. _ChaneelDetails must be
        /// non-null, because its partner ID and IsRecipero flag are read.
        /// </summary>
        public PriceResponseMessage GetReciperoModel(PriceRequest obj, List<TradeInProPriceResponse> _listTradeInProPrice, EnterpriseChannelMappingDetails _ChaneelDetails)
        {
            PriceResponseMessage res = new PriceResponseMessage();

            try
            {
                // The external lookup client is scoped to the channel's partner ID. It is created
                // on every call, even when only the local alias lookup runs.
                ReciperoManager oReciperoManager = new ReciperoManager(_ChaneelDetails.EnterprisePartnerID);
                Make objMake = new Make();
                ReceperoDataModel objReciperoData = new ReceperoDataModel();

                logger.LogMessage("blCellDe_Common, Method : GetReciperoModel, Model Details:" + obj.Make + " " + obj.Model + obj.Capacity + "(" + obj.ModelName + ")" + obj.IMEI, MessageType.Normal);

                // SKUID stays 0 unless a lookup succeeds, and 0 later means "model not known".
                int SKUID = 0;
                string _DeviceModel = "";
                // With an IMEI, the local alias lookup is tried first, and the external IMEI
                // lookup is tried only if that finds no model.
                if (!string.IsNullOrEmpty(obj.IMEI))
                {
                    msDeviceMaster oMSMaster = new msDeviceMaster();
                    List<ReciperoSKU> _phoneModelResult = JsonConvert.DeserializeObject<List<ReciperoSKU>>(oMSMaster.GetAllPhoneModelWithALias(obj));

                    // A hit needs a first row with DeviceModelID above 0. Only that first row's
                    // SKU and model are used.
                    if (_phoneModelResult != null && _phoneModelResult.Count > 0 && _phoneModelResult[0].DeviceModelID > 0)
                    {
                        SKUID = _phoneModelResult[0].SKUID;
                        _DeviceModel = _phoneModelResult[0].DeviceModel;

                        logger.LogMessage("blCellDe_Common, Method : GetReciperoModel, _phoneModelResult: " + _phoneModelResult.Count.ToString() + ", DeviceModelID:" + _phoneModelResult[0].DeviceModelID + ", SKUID:" + SKUID, MessageType.Normal);
                    }
                    else
                    {
                        // This app setting is only logged. The branch below is decided by the
                        // channel's own IsRecipero flag.
                        bool IsRecipero = Convert.ToBoolean(ConfigurationManager.AppSettings["IsRecipero"]);

                        logger.LogMessage("blCellDe_Common, Method : GetReciperoModel, IsRecipero: " + IsRecipero.ToString(), MessageType.Normal);

                        if (_ChaneelDetails.IsRecipero)
                        {

                            if (!string.IsNullOrEmpty(obj.IMEI))
                            {
                                GetModelResponse modelResponse = oReciperoManager.GetAllModels(obj.IMEI);
                                logger.LogMessage("blCellDe_Common, Method : GetReciperoModel, res.makes.Count: " + modelResponse?.makes?.Count(), MessageType.Normal);
                                if (modelResponse != null && modelResponse.makes != null && modelResponse.makes.Count() > 0)
                                {
                                    {
                                        // Only the first make returned is used, together with its
                                        // first serial.
                                        objMake = modelResponse.makes[0];

                                        objReciperoData.Make = objMake.make;
                                        objReciperoData.Category = objMake.category;
                                        objReciperoData.Serials = objMake.serials[0];
                                        objReciperoData.Models = objMake.models;
                                        objReciperoData.RequestBody = modelResponse.requestBody;
                                        objReciperoData.ResponseBody = modelResponse.responseBody;
                                        // The partner ID and the alias stored with the external
                                        // data come from the request, not from _ChaneelDetails.
                                        objReciperoData.EnterprisePartnerID = obj.EnterprisePartnerID;
                                        objReciperoData.DeviceModelAlias = obj.Model;
                                        objReciperoData.Capacity = obj.Capacity;


                                        logger.LogMessage("blCellDe_Common, Method : GetReciperoModel, res.makes.Count: " + modelResponse.makes.Count(), MessageType.Normal);
                                        // The external lookup data is saved through the device
                                        // master. The SKU list it returns is matched against the
                                        // prices below.
                                        List<ReciperoSKU> modelResult = oMSMaster.SaveReciperoData(objReciperoData);
                                        if (modelResult != null && modelResult.Count > 0)
                                        {
                                            // The join keeps only candidate SKUs that have a price
                                            // row. Distinct compares all three projected fields,
                                            // so duplicate price rows for one SKU collapse into
                                            // one entry.
                                            var _lst = modelResult.Join(_listTradeInProPrice, f => f.SKUID, s => s.SKUID, (f, s) => new
                                            {
                                                DeviceFullPrice = s.DeviceFullPrice,
                                                SKUID = s.SKUID,
                                                DeviceModel = s.DeviceModel
                                            }).Distinct().ToList();

                                            // The cheapest matching SKU wins. For example,
                                            // candidates 11 at "300" and 12 at "250" give SKUID
                                            // 12. Both lines use the same stable ordering, so the
                                            // SKU and the model come from the same entry. An empty
                                            // join gives 0, which is reported as not tradable. A
                                            // price that is not numeric throws and is caught
                                            // below.
                                            SKUID = _lst.OrderBy(x => Convert.ToDecimal(x.DeviceFullPrice)).Select(x => x.SKUID).ToList().FirstOrDefault();
                                            _DeviceModel = _lst.OrderBy(x => Convert.ToDecimal(x.DeviceFullPrice)).Select(x => x.DeviceModel).ToList().FirstOrDefault();
                                            logger.LogMessage("blCellDe_Common, Method : GetReciperoModel, _lst.Count: " + modelResult.Count(), MessageType.Normal);

                                        }
                                    }

                                }
                            }
                            else
                            {
                                logger.LogMessage("blCellDe_Common, Method : GetReciperoModel, IMEI: is not available for this device" , MessageType.Normal);
                            }
                        }
                    }
                }
                else
                {
                    // A missing IMEI is normalised to an empty string before the alias lookup.
                    // That empty value is also what any mail shows.
                    obj.IMEI = "";
                    msDeviceMaster oMSMaster = new msDeviceMaster();
                    List<ReciperoSKU> _phoneModelResult = JsonConvert.DeserializeObject<List<ReciperoSKU>>(oMSMaster.GetAllPhoneModelWithALias(obj));

                    if (_phoneModelResult != null && _phoneModelResult.Count > 0 && _phoneModelResult[0].DeviceModelID > 0)
                    {
                        SKUID = _phoneModelResult[0].SKUID;
                        _DeviceModel = _phoneModelResult[0].DeviceModel;
                        logger.LogMessage("blCellDe_Common, Method : GetReciperoModel, IsDumyIMEI: True, _phoneModelResult: " + _phoneModelResult.Count.ToString() + ", DeviceModelID:" + _phoneModelResult[0].DeviceModelID + ", SKUID:" + SKUID, MessageType.Normal);
                    }
                }
                
                logger.LogMessage("blCellDe_Common, Method : GetReciperoModel, SKUID: " + SKUID, MessageType.Normal);
                if (SKUID > 0)
                {
                    // The price list is narrowed to the chosen SKU. ToList builds a new list, so
                    // the caller's list is not changed.
                    _listTradeInProPrice = _listTradeInProPrice.Where(x => (x.SKUID == SKUID)).ToList();
                    
                    if (_listTradeInProPrice != null && _listTradeInProPrice.Count > 0)
                    {
                        res.IsSuccess = true;
                        res.DeviceModel = _listTradeInProPrice[0].DeviceModel;
                        res.IsCallFunction = _listTradeInProPrice[0].IsCallFunction;
                        res.Message = "Record Found";
                        res.Data = _listTradeInProPrice[0];
                    }
                    else
                    {
                        // The model is known but has no price, so IsMakeModelExists is true and
                        // the model name comes from the lookup rather than the price list.
                        res.IsSuccess = false;
                        res.DeviceModel =  _DeviceModel;
                        res.IsMakeModelExists = true;
                        res.Message = "Your device is not tradable in our system";
                    }
                }
                else
                {
                    res.IsSuccess = false;
                    res.IsMakeModelExists = false;
                    res.Message = "Your device is not tradable in our system";
                }

                // The comment records which failure happened. It is read only by the mail sent on
                // failure.
                obj.Comments = res.IsMakeModelExists? "Price does not present" : "Model does not exists";

                if (!res.IsSuccess)
                {
                    // A mail failure throws into the catch below, so the response built above is
                    // still returned.
                    SendNonTradableDeviceMail(obj);
                }
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: GetReciperoModel, Exception: " + ex.Message, MessageType.Error);
            }

            return res;
        }

        /// <summary>
        /// Needs a live HttpContext, because the headers, host and file paths all come from the
        /// current request. Missing app settings or a missing WebsiteURL.json throw to the caller.
        /// </summary>
        public void SendNonTradableDeviceMail(PriceRequest obj)
        {
            string Subject = "";
            string Domain = "";
            string TemplatePath = "";

            var Request = HttpContext.Current.Request;
            string subscriberproductid, channel = "";
            // The headers are optional. A missing SubscriberProductID or EnterPrisePartnerID gives
            // an empty string, and an empty channel forces the default template.
            subscriberproductid = Request.Headers["SubscriberProductID"] != null ? Request.Headers.GetValues("SubscriberProductID").FirstOrDefault() : string.Empty;
            channel = Request.Headers["EnterPrisePartnerID"] != null ? Request.Headers.GetValues("EnterPrisePartnerID").FirstOrDefault() : string.Empty;
            // Keeps only the scheme, host and port of the request URL, with a trailing slash added
            // for building the asset base URL.
            Domain = Request.Url.GetLeftPart(UriPartial.Authority) + "/";

            string templateFolder = ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            // LanguageID 0 is treated as language 1 for every path built here.
            int LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;

            // The site settings, including the subject, are read from the folder named by the
            // request's EnterprisePartnerID. The body template, by contrast, follows the header
            // channel.
            WebsiteCommon websiteInfo = JsonConvert.DeserializeObject<WebsiteCommon>(File.ReadAllText(HttpContext.Current.Server.MapPath(templateFolder + obj.EnterprisePartnerID + "/" + LanguageID + "/WebsiteURL.json")));

            // For example, template folder "~/T/", channel "5" and language 1 give "~/T/5/1"
            // followed by the configured template suffix.
            string channelTemplatePath = templateFolder + channel + "/" + LanguageID + ConfigurationManager.AppSettings["TradebleTemplatepath"].ToString();
            // A channel template is used only if the header is present and the path resolves
            // inside the template folder. Otherwise DefaultTemplate is used. The existence of the
            // file is not checked here.
            if (channel != "" && IsInsideFolder(templateFolder, channelTemplatePath))
            {
                TemplatePath = channelTemplatePath;
            }
            else
            {
                TemplatePath = templateFolder + "DefaultTemplate" + ConfigurationManager.AppSettings["TradebleTemplatepath"].ToString();
            }

            string SupportEmail = ConfigurationManager.AppSettings["TradebleSupportEmail"].ToString();
            Subject = websiteInfo.TradebleSubject;

            TemplateObject_DeviceTradeable objemailTemplate = new TemplateObject_DeviceTradeable();
            // TrimStart removes the leading "~" and "/" so the virtual folder can follow the host.
            // With the values above this gives the host, then "T/5/1".
            objemailTemplate.appBaseUrl = Domain + templateFolder.TrimStart('~', '/') + channel + "/" + LanguageID;
            objemailTemplate.TemplatePath = TemplatePath;
            objemailTemplate.SupportEmail = SupportEmail;

            // This mail has no UDI or customer email, so fixed placeholders are used.
            objemailTemplate.UDI = "N/A";
            objemailTemplate.DeviceModel = obj.Make + " " + obj.Model + " " + obj.Capacity;
            objemailTemplate.EmailID = "";
            objemailTemplate.IMEI = obj.IMEI;
            objemailTemplate.Comments = obj.Comments;

            EmailQueue emailQueue = new EmailQueue();
            emailQueue.EmailTo = objemailTemplate.SupportEmail;
            emailQueue.EmailSubject = Subject;
            // The template is rendered to HTML now. The message is queued rather than sent, and it
            // is tagged with the PriceNotFoundNotification event.
            emailQueue.EmailBodyContent = Common.ConvertHTML_DeviceTradeble(objemailTemplate);
            emailQueue.EventId = Convert.ToInt16(Events.PriceNotFoundNotification);
            SendEmail objSendEmail = new SendEmail();

            objSendEmail.AddToMailQueue(emailQueue);
        }

        /// <summary>
        /// Checks whether a virtual path resolves to a location under a base virtual folder. Any
        /// failure to map or normalise either path gives false, which selects the default template.
        /// </summary>
        private static bool IsInsideFolder(string baseVirtualPath, string virtualPath)
        {
            try
            {
                // GetFullPath collapses ".." segments. So "~/T/../X" resolves outside the base and
                // fails the prefix check.
                string basePath = Path.GetFullPath(HttpContext.Current.Server.MapPath(baseVirtualPath));
                string fullPath = Path.GetFullPath(HttpContext.Current.Server.MapPath(virtualPath));
                // A separator is added to the base so that a sibling such as "...\TX" does not
                // count as inside "...\T".
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    basePath += Path.DirectorySeparatorChar;
                }
                // The comparison ignores case, matching Windows path behaviour.
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Posts the serialized model to the configured inspection service route and returns the
        /// parsed diagnostics. Any error, including a failed request or bad JSON, is swallowed and
        /// gives null.
        /// </summary>
        public List<DiagnosticInformation> GetInspectionWarehouseResultDetails(InspectionResultModel obj)
        {
            List<DiagnosticInformation> Result = null;
            try
            {
                BaseServices baseService = new BaseServices();
                var json = JsonConvert.SerializeObject(obj);

                Result = JsonConvert.DeserializeObject<List<DiagnosticInformation>>(baseService.PostForMcheckMS(Config.MCheck3Point0ApiURL_MS, json, "api/InspectionWarehouseResultDetails"));
            }
            catch (Exception)
            {
            }
            return Result;
        }

        /// <summary>
        /// Returns the first mapping for the given criteria, or null when the service returns none.
        /// Errors are logged and leave the list empty.
        /// </summary>
        public EnterpriseChannelMappingDetails GetEnterpriseChannelMappingDetails(EnterpriseChannelMappingDetails obj)
        {
            List<EnterpriseChannelMappingDetails> _Result = new List<EnterpriseChannelMappingDetails>();
            try
            {
                msEnterprisesConfiguration oEnterprisesConfiguration = new msEnterprisesConfiguration();
                _Result = JsonConvert.DeserializeObject<List<EnterpriseChannelMappingDetails>>(oEnterprisesConfiguration.GetEnterpriseChannelMappingDetails(obj));
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: GetEnterpriseChannelMappingDetails, Exception: " + ex.Message, MessageType.Error);
            }

            return _Result.FirstOrDefault();
        }

        /// <summary>
        /// Looks up a partner's channel name. An empty result makes the indexer throw, which is
        /// caught, so the method returns an empty string for unknown partners as well as for
        /// failures.
        /// </summary>
        public string GetEnterpriseChannel(int EnterprisePartnerId)
        {
            List<EnterpriseChannelMappingDetails> _Result = new List<EnterpriseChannelMappingDetails>();
            string _EnterpriseChannelValue = string.Empty;
            EnterpriseChannelMappingDetails obj = new EnterpriseChannelMappingDetails();
            try
            {
                obj.EnterprisePartnerID = EnterprisePartnerId;
                msEnterprisesConfiguration oEnterprisesConfiguration = new msEnterprisesConfiguration();
                _Result = JsonConvert.DeserializeObject<List<EnterpriseChannelMappingDetails>>(oEnterprisesConfiguration.GetEnterpriseChannelMappingDetails(obj));
                if (_Result != null)
                {
                    _EnterpriseChannelValue = _Result[0].EnterprisePartner;
                }
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: GetEnterpriseChannelMappingDetails, Exception: " + ex.Message, MessageType.Error);
            }
            return _EnterpriseChannelValue;
        }
        /// <summary>
        /// Sends an empty filter object to fetch every partner channel mapping. On error an empty
        /// list is returned.
        /// </summary>
        public List<EnterpriseChannelMappingDetails> GetEnterpriseChannels()
        {
            List<EnterpriseChannelMappingDetails> _Result = new List<EnterpriseChannelMappingDetails>();
            EnterpriseChannelMappingDetails obj = new EnterpriseChannelMappingDetails();
            try
            {
                msEnterprisesConfiguration oEnterprisesConfiguration = new msEnterprisesConfiguration();
                _Result = JsonConvert.DeserializeObject<List<EnterpriseChannelMappingDetails>>(oEnterprisesConfiguration.GetAllPartnerChannelMappingDetails(obj));
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: GetEnterpriseChannelMappingDetails, Exception: " + ex.Message, MessageType.Error);
            }

            return _Result;
        }

        /// <summary>
        /// TestIds is expected to look like "A_1,2-B_3,4". It is split on "-" into two segments,
        /// and each segment's text after its first "_" is sent as the test IDs. Only the second
        /// segment's lookup sets the result, here for "3,4". If a "-" or "_" is missing, an index
        /// error is caught and logged, and the result stays empty. The getAllTest flag is passed
        /// through unchanged.
        /// </summary>
        public string GetTestList(string TestIds, bool? getAllTest = null)
        {
            TestList obj = new TestList();
            string Result = string.Empty;
            obj.GetAllTest = getAllTest;
            msEnterprisesConfiguration oEnterprisesConfiguration = new msEnterprisesConfiguration();
            try
            {
                if (!String.IsNullOrEmpty(TestIds))
                {
                    string[] TestIdsList = TestIds.Split('-');
                    if (!string.IsNullOrEmpty(TestIdsList[0]))
                    {
                        string[] _questionIds = TestIdsList[0].Split('_');
                        if (!string.IsNullOrEmpty(_questionIds[1]))
                        {
                            obj.TestIds = _questionIds[1];
                            // The result of this first lookup is not kept. Only the call itself
                            // happens.
                            JsonConvert.DeserializeObject<List<TestList>>(oEnterprisesConfiguration.GetTestList(obj));
                        }
                    }
                    if (!string.IsNullOrEmpty(TestIdsList[1]))
                    {
                        string[] _questionIds = TestIdsList[1].Split('_');
                        if (!string.IsNullOrEmpty(_questionIds[1]))
                        {
                            obj.TestIds = _questionIds[1];
                            // Only the Tests string of the first returned row is used. An empty
                            // list throws and is caught.
                            Result = JsonConvert.DeserializeObject<List<TestList>>(oEnterprisesConfiguration.GetTestList(obj))[0].Tests;
                        }
                    }
                }
                else
                {
                    Result = "";
                }
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: GetEnterpriseChannelMappingDetails, Exception: " + ex.Message, MessageType.Error);
            }

            return Result;
        }

        /// <summary>
        /// Fetches the logistics choices for the payment model. On error an empty list is returned,
        /// and a JSON null comes back as null.
        /// </summary>
        public List<EnterpriseMultipleChoicsLogisticModel> GetMultipleChoicesLogisitc(PaymentIntegrationModel obj)
        {
            List<EnterpriseMultipleChoicsLogisticModel> _Result = new List<EnterpriseMultipleChoicsLogisticModel>();
            try
            {
                msEnterprisesConfiguration oEnterprisesConfiguration = new msEnterprisesConfiguration();
                _Result = JsonConvert.DeserializeObject<List<EnterpriseMultipleChoicsLogisticModel>>(oEnterprisesConfiguration.GetMultipleChoicesLogisitc(obj));
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: GetMultipleChoicesLogisitc, Exception: " + ex.Message, MessageType.Error);
            }

            return _Result;
        }

        /// <summary>
        /// Fetches the account types matching the model. On error an empty list is returned.
        /// </summary>
        public List<AccountTypeModel> GetAccountType(AccountTypeModel obj)
        {
            List<AccountTypeModel> _Result = new List<AccountTypeModel>();
            try
            {
                msEnterprisesConfiguration oEnterprisesConfiguration = new msEnterprisesConfiguration();
                _Result = JsonConvert.DeserializeObject<List<AccountTypeModel>>(oEnterprisesConfiguration.GetAccountType(obj));
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: GetAccountType, Exception: " + ex.Message, MessageType.Error);
            }

            return _Result;
        }

        /// <summary>
        /// GetRoles, AddUpdateRoles and DeleteResetRoles pass their calls straight through with no
        /// error handling, so exceptions reach the caller.
        /// </summary>
        public object GetRoles()
        {
            return new msEnterprisesConfiguration().GetRole();
        }

        public object AddUpdateRoles(AddUpdateRolePermissionModel obj)
        {
            msEnterprisesConfiguration oEnterprisesConfiguration = new msEnterprisesConfiguration();
            return oEnterprisesConfiguration.AddUpdateRoles(obj);
        }

        public object DeleteResetRoles(RolesModel obj)
        {
            msEnterprisesConfiguration oEnterprisesConfiguration = new msEnterprisesConfiguration();
            return oEnterprisesConfiguration.DeleteResetRoles(obj);
        }

        /// <summary>
        /// Reports whether the alias lookup finds a model. The success rule is the same as in
        /// GetReciperoModel: the first row must have DeviceModelID above 0.
        /// </summary>
        public SuccessStatus CheckModelExists(PriceRequest obj)
        {
            SuccessStatus res = new SuccessStatus();
            msDeviceMaster oMSMaster = new msDeviceMaster();

            try
            {
                
                List<ReciperoSKU> _phoneModelResult = JsonConvert.DeserializeObject<List<ReciperoSKU>>(oMSMaster.GetAllPhoneModelWithALias(obj));
                // On no match or an exception, the status object is returned as newly constructed,
                // with no message.
                if (_phoneModelResult != null && _phoneModelResult.Count > 0 && _phoneModelResult[0].DeviceModelID > 0)
                {
                    res.Status = true;
                    res.Message = "Success, DeviceModelID:" + _phoneModelResult[0].DeviceModelID;

                    logger.LogMessage("blCellDe_Common, Method : CheckModelExists, DeviceModelID:" + _phoneModelResult[0].DeviceModelID, MessageType.Normal);
                }
            }
            catch(Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method : CheckModelExists, Exception:" +ex.ToString(), MessageType.Error);
            }
            return res;
        }
    }
}
