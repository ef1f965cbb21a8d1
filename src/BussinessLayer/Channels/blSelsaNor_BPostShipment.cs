/*
 * Creates a parcel order with the bpost shipping API, fetches its label, records the shipment and
 * stores the label either as a shipment document or as PDF files on an SFTP server.
 * CreateShipmentOrderBPost drives the flow: CreateShipment loads the per-partner defaults (cache
 * first, then the service), overlays the sender data, POSTs an XML order built from a template
 * file and, on a "Created" status, GETs the label, converts its XML to a BPostLabelResponse and
 * saves the shipment through AddShipmentDetails. The API base URI, account number, password,
 * reference ID and last HTTP response live in instance fields that CreateShipment sets and the
 * other methods read, so CreateShipment must run before PostShipment, GenerateLabel or
 * AddShipmentDetails on the same instance. A separate path renders an HTML instruction template to
 * PDF and uploads it per language.
 */
#region using directives
using CacheManager;
using SelsaNor_ModelLayer;
using static SelsaNor_ModelLayer.Enums;
using FileLogger;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Xml;
#endregion
namespace BussinessLayer.Channels
{
    public class blSelsaNor_BPostShipment
    {
        #region Variables
        /// <summary>
        /// Passed on to the shipment helper created in CreateShipmentOrderBPost and used with
        /// CacheManagerID to build the cache.
        /// </summary>
        private int EnterprisePartnerID;
        private int CacheManagerID;
        /// <summary>
        /// Cache handle created once in the constructor and read and written by
        /// GetBPostShipmentDefaults.
        /// </summary>
        private ICacheManager cm;
        private FileLogger.FileLogger loger = FileLogger.FileLogger.SingleInstance;
        /// <summary>
        /// API_URI, ACCOUNT_NO and API_PWD stay empty until CreateShipment copies them from the
        /// defaults; CreateAPIURL and both Basic auth headers read them.
        /// </summary>
        private string API_URI = string.Empty;
        private string ACCOUNT_NO = string.Empty;
        private string API_PWD = string.Empty;
        /// <summary>
        /// Application-relative path of the XML order template that PostShipment fills in.
        /// </summary>
        private string BPostXMLPath = System.Configuration.ConfigurationManager.AppSettings["BPostXMLPath"];
        private string shipment = "/orders";
        /// <summary>
        /// New GUID on each CreateShipment call; it is sent as the order reference, used in the
        /// label URL and saved as the shipment_id by AddShipmentDetails.
        /// </summary>
        private string refrenceID = string.Empty;
        /// <summary>
        /// Shared by PostShipment and GenerateLabel, so each call overwrites the response the
        /// previous one stored.
        /// </summary>
        HttpWebResponse response;
        #endregion

        public blSelsaNor_BPostShipment(int EnterprisePartnerID, int CacheManagerID)
        {
            this.EnterprisePartnerID = EnterprisePartnerID;
            this.CacheManagerID = CacheManagerID;
            // The trailing 0 is passed through to ManageCache unchanged.
            cm = new ManageCache(CacheManagerID, EnterprisePartnerID, 0);
        }

        /// <summary>
        /// Description : Generate Bpost Response and upload in FTP server.
        /// </summary>
        /// <param name="obj"></param>
        ///  <returns></returns>

        public void CreateShipmentOrderBPost(CreateShipmentOrder obj)
        {
            // A failure anywhere below is logged and rethrown, so the caller sees the original
            // exception.
            try
            {
                loger.LogMessage("APIController : ShipmentController , Method : CreateShipmentOrderSwissPost", MessageType.Info);
                // GenerateBase64String logistic label response........
                var base64StringResponse = CreateShipment(obj);
                // If CreateShipment returned null (no "Created" status, or a label failure it
                // swallowed), this dereference throws, and the catch logs and rethrows it.
                var base64StringLogisticLabel = base64StringResponse.labels.label.bytes;
                // upload base64 string in ftp server...
                blSelsaNor_Shipment objShipment = new blSelsaNor_Shipment(EnterprisePartnerID, CacheManagerID);
                // Return shipping kits hand the label string to the shipment helper to store as a
                // document; any other choice splits it into PDF files uploaded under the order
                // detail ID.
                if (obj.LogisticChoiceKey == ShipmentAppSettings.ReturnShippingKit)
                {
                    objShipment.UpdateShipmentDocument(obj, base64StringLogisticLabel);
                }
                else
                {
                    UploadtoSftp(base64StringLogisticLabel, obj.OrderDetailId.ToString());

                }

            }
            catch (Exception ex)
            {
                loger.LogMessage("ShipmentController, Method: CreateShipmentOrderSwissPost, Exception: " + ex.Message.ToString(), MessageType.Error);
                throw;
            }
        }


        /// <summary>
        /// Description :Create Shipment Instruction PDF
        /// </summary>
        /// <param name="obj"></param>
        ///  <returns></returns>

        public bool CreateShipMentInstructionPDF(CreateShipmentOrder obj)
        {
            // Stays false unless conversion and upload both succeed; any exception is logged and
            // also yields false.
            bool isPdfGenerated = false;
            try
            {
                loger.LogMessage("APIController : ShipmentController , Method : CreateShipMentInstructionPDF", MessageType.Info);
                string HtmlExePath = ConfigurationManager.AppSettings["HtmltoPdfExePath"];
                string mailTemplateFolder = ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                string shipmentInstructionTemplate = ConfigurationManager.AppSettings["ShipMentInstructionPDF"].ToString();
                // A LanguageID of 0 falls back to language 1 for the template folder.
                int languageId = Convert.ToInt32(obj.LanguageID == 0 ? 1 : obj.LanguageID);
                // Device categories above 1 use a sibling folder with the "_ITAD" suffix, e.g.
                // category 3 with partner 7 and language 2 gives the folder "7/2_ITAD".
                string ITADFolderName = (obj.DeviceCategoryID > 1) ? "_ITAD" : "";
                // Requires a live HTTP request, because the base URL comes from the current
                // request's scheme, host and port.
                string appBaseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
                // With a folder setting of "~/Templates/", the leading "~" and "/" are stripped,
                // giving authority + "/Templates/7/2_ITAD" after the next line.
                appBaseUrl = appBaseUrl + mailTemplateFolder.TrimStart(new char[] { '~', '/' });
                appBaseUrl = appBaseUrl + "/" + obj.EnterprisePartnerID + "/" + languageId + ITADFolderName;

                // The folder setting, partner, language folder and template name are joined with
                // no separators added, so the folder setting must end with "/" and the template
                // setting must carry its own leading separator; every "{{appBaseUrl}}" in the
                // template becomes the URL built above, so relative assets resolve over HTTP.
                string body = File.ReadAllText(HttpContext.Current.Server.MapPath(mailTemplateFolder + obj.EnterprisePartnerID + "/" + languageId + ITADFolderName + shipmentInstructionTemplate)).Replace("{{appBaseUrl}}", appBaseUrl);
                //string to store destination path of pdf
                string DestinationPDFpath = HttpContext.Current.Server.MapPath(mailTemplateFolder) + "ShipMentInstruction.pdf";

                // Converts through the external HTML-to-PDF executable from configuration, writing
                // to DestinationPDFpath, and returns the PDF bytes.
                byte[] instructionPDF = Common.ConvertHtmlStringPDF(body, HtmlExePath, DestinationPDFpath, "Portrait ", "", "Legal ");
                if (!string.IsNullOrEmpty(Convert.ToString(instructionPDF)))
                {
                    // UpLoad Converted converted PDF bytes....
                    isPdfGenerated = UploadShippingInstructionPDF(instructionPDF, obj);
                }
                else
                {
                    // Leaves the result false when the converter yields nothing.
                    isPdfGenerated = false;
                }

            }
            catch (Exception ex)
            {
                // The exception is logged but not rethrown, so callers see only the false result.
                loger.LogMessage("ShipmentController, Method: CreateShipMentInstructionPDF, Exception: " + ex.Message.ToString(), MessageType.Error);
            }

            return isPdfGenerated;
        }

        /// <summary>
        /// Description :Upload Pdf on FTP Server
        /// </summary>
        /// <param name="data"></param>
        /// <param name="obj"></param>
        ///  <returns></returns>
        public bool UploadShippingInstructionPDF(Byte[] data, CreateShipmentOrder obj)
        {
            // A new SFTP client per call; the using block disposes it after the finally block
            // disconnects.
            using (Renci.SshNet.SftpClient sshnetClient = new Renci.SshNet.SftpClient(ShipmentAppSettings.ftp, ShipmentAppSettings.ftpPort, ShipmentAppSettings.ftpUserName, ShipmentAppSettings.ftpPassword))
            {
                try
                {
                    // The target is <instruction folder>/<LanguageID>/ShipmentInstruction.pdf,
                    // using the raw LanguageID, so language 0 lands under "/0" even though the
                    // template lookup treated it as 1.
                    var fileName = ShipmentAppSettings.ftpShipMentInstructionFolder + "/" + obj.LanguageID + "/ShipmentInstruction.pdf";
                    sshnetClient.Connect();
                    // The language subfolder is created on first use; only that one level is
                    // created, so the instruction folder itself must already exist.
                    if (!sshnetClient.Exists(ShipmentAppSettings.ftpShipMentInstructionFolder + "/" + obj.LanguageID) == true)
                    {
                        sshnetClient.CreateDirectory(ShipmentAppSettings.ftpShipMentInstructionFolder + "/" + obj.LanguageID);
                    }

                    using (var memoryFileStream = new MemoryStream(data))
                    {
                        // Rewinds the stream so the upload starts from the first byte.
                        memoryFileStream.Position = 0;
                        sshnetClient.UploadFile(memoryFileStream, fileName);
                    }
                    loger.LogMessage("beSelsaNor_SwissShipment, Method : UploadtoSftp :=============== File Upload ===========", MessageType.Info);
                    return true;
                }
                catch (Exception ex)
                {
                    // Errors are logged and reported as false rather than thrown.
                    loger.LogMessage("beSelsaNor_SwissShipment, Method : UploadtoSftp, Exception: " + ex.Message.ToString(), MessageType.Error);
                    return false;
                }
                finally
                {
                    sshnetClient.Disconnect();
                    loger.LogMessage("beSelsaNor_SwissShipment, Method : UploadtoSftp :=============== END===========", MessageType.Debug);
                }
            }
        }



        /// <summary>
        /// Description : Generate Bpost Response
        /// </summary>
        /// <param name="obj"></param>
        ///  <returns></returns>
        ///
        public BPostLabelResponse CreateShipment(CreateShipmentOrder obj)
        {
            FileLogger.FileLogger.SingleInstance.LogMessage("Start : blSelsaNor_BPostShipment, Method : CreateShipment", MessageType.Debug);
            BPostLabelResponse responseLabel = null;
            // Defaults come from the cache or the service; an exception from either path
            // propagates out of CreateShipment.
            BpostDefaultsModel _shipmentDefaults = GetBPostShipmentDefaults(obj.EnterprisePartnerID);
            #region  Create New Model For Data Sending From and To and BOX Sending 
            // These three fields must be set before PostShipment and GenerateLabel, which build
            // the URL and Basic auth header from them.
            API_URI = _shipmentDefaults.Uri;
            ACCOUNT_NO = _shipmentDefaults.AccountID;
            API_PWD = _shipmentDefaults.Password;
            BpostDefaultsModel _obj = new BpostDefaultsModel();
            // The new instance is replaced, so the sender fields below are written onto the
            // defaults object itself.
            _obj = _shipmentDefaults;
            _obj.FromName = obj.fromName;
            // Both address lines are joined with a single space into one street field.
            _obj.FromStreetName = obj.fromAddress1 + " " + obj.fromAddress2;
            _obj.FromPostalCode = obj.fromPostcode;
            _obj.FromLocality = obj.fromCity;
            _obj.FromCountryCode = obj.fromCountry;
            _obj.FromEmailAddress = obj.fromEmail;
            _obj.FromPhoneNumber = obj.fromPhone;
            // Generates a fresh reference and keeps it in the field so AddShipmentDetails can
            // reuse it later.
            refrenceID = Guid.NewGuid().ToString();
            _obj.ReferenceID = refrenceID;
            _obj.OrderDetailID = obj.OrderDetailId;
            // Non-zero BoxID gives "Box ID :" and zero gives "Transaction ID : "; both prefixes
            // are followed by OrderDetailId.
            _obj.Remark = (obj.BoxID != 0) ? ("Box ID :" + obj.OrderDetailId) : ("Transaction ID : " + obj.OrderDetailId);
            // Copies the model to JSON and removes the Password property, so the credential is not
            // written to the request log.
            var logRequest = Newtonsoft.Json.Linq.JObject.FromObject(_obj);
            logRequest.Remove("Password");
            // The returned task is not awaited, so the shipment continues while the log write
            // runs.
            SaveLogisticRequestResponse(logRequest.ToString(Newtonsoft.Json.Formatting.None), "POST", "Request", "Shipment", obj.OrderDetailId).ConfigureAwait(false);
            #endregion

            #region Calling PostShipment HTTP Methods
            // A WebException from the POST is rethrown out of CreateShipment; other failures come
            // back as the response field's current value.
            HttpWebResponse responsePostShipment = PostShipment(shipment, BPostXMLPath, _obj);
            // The label is fetched only when the status description is exactly "Created"; any
            // other reply leaves responseLabel null.
            if (responsePostShipment != null && responsePostShipment.StatusDescription == "Created")
            {
                try
                {
                    // Builds "/orders/<reference GUID>/labels/<LabelLayout>", which CreateAPIURL
                    // prefixes with the base URI and account number.
                    var GenerateLabelPath = "/orders" + "/" + _obj.ReferenceID + "/" + "labels" + "/" + _obj.LabelLayout;
                    SaveLogisticRequestResponse(null, "GET", "Request", "Label", obj.OrderDetailId).ConfigureAwait(false);
                    var responceLabelXML = GenerateLabel(GenerateLabelPath, _obj);
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(responceLabelXML);
                    // The XML label is converted to JSON with SerializeXmlNode and then bound to
                    // BPostLabelResponse, so its property names must follow the XML element names.
                    responseLabel = JsonConvert.DeserializeObject<BPostLabelResponse>(JsonConvert.SerializeXmlNode(doc));
                    // Must precede AddShipmentDetails, which copies ProductID into the saved item.
                    obj.ProductID = _obj.ProductCode;
                    AddShipmentDetails(responseLabel, obj);
                }
                catch (Exception ex)
                {
                    // Label, parse and save failures are logged and swallowed, so the caller
                    // receives null.
                    loger.LogMessage("blSelsaNor_BPostShipment, Method: Post, Exception: " + ex.Message.ToString(), MessageType.Error);
                }
            }
            // Closes the order response whether or not the label step ran.
            responsePostShipment?.Close();
            #endregion
            FileLogger.FileLogger.SingleInstance.LogMessage("END : blSelsaNor_BPostShipment, Method : CreateShipment", MessageType.Debug);
            return responseLabel;
        }

        /// <summary>
        /// Description : Fetch  Defaults API detils
        /// </summary>
        /// <param name="EnterprisePartnerID"></param>
        /// <returns></returns>
        public BpostDefaultsModel GetBPostShipmentDefaults(int EnterprisePartnerID)
        {
            List<BpostDefaultsModel> lst = new List<BpostDefaultsModel>();
            IntegrationService.MsServices.msEnterprisesConfiguration ms = new IntegrationService.MsServices.msEnterprisesConfiguration();
            BpostDefaultsModel result = null;
            // Typed dynamic so the cached value can be compared with "[]" and passed to
            // JsonConvert as a JSON string.
            dynamic res = null;
            try
            {
                // A cache read failure is only logged; res stays null and the service is queried
                // instead.
                res = cm.Get<object>(CacheManager.CacheConstant.LogisticsDefault);
            }
            catch (Exception ex)
            {

                loger.LogMessage("blSelsaNor_BPostShipment, Method: GetShipmentDefaultsDetails, Exception: " + ex.Message, MessageType.Error);
            }
            // Both a missing entry and a cached empty JSON array count as a miss.
            if (res == null || res == "[]")
            {
                result = ms.GetBPostShipmentDefaults(EnterprisePartnerID);
                // The single service result is wrapped in a list so the cache stores the same list
                // shape that is read back below.
                lst.Add(result);
                try
                {
                    // A cache write failure is logged; the fetched defaults are still returned.
                    cm.Set<IEnumerable<BpostDefaultsModel>>(CacheManager.CacheConstant.LogisticsDefault, lst);
                }
                catch (Exception ex)
                {
                    loger.LogMessage("blSelsaNor_BPostShipment, Method: GetBPostShipmentDefaults , Exception: " + ex.Message, MessageType.Error);
                }
            }
            else
            {
                lst = JsonConvert.DeserializeObject<List<BpostDefaultsModel>>(res);
            }

            // Returns the first entry; a cached non-empty list yields its first element whatever
            // partner it was stored for.
            return lst[0];
        }

        /// <summary>
        /// Description :Save Shipment Details in Database
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="objmodel"></param>
        public int AddShipmentDetails(BPostLabelResponse obj, CreateShipmentOrder objmodel)

        {
            // Stays 0 unless the service reports "Shipment Created".
            int result = 0;
            IntegrationService.MsServices.msTransaction_MS ms = new IntegrationService.MsServices.msTransaction_MS();

            ItemResponse item = null;
            List<ItemResponse> _lstItem = new List<ItemResponse>();
            // set ItemResponse properties in context of model --->
            item = new ItemResponse();
            // Requires at least one item on the order; only the first item's reference is saved.
            item.ItemReference = objmodel.items[0].itemReference;
            item.ProductId = objmodel.ProductID;
            // Ties the saved item to the barcode from the label response.
            item.BarcodeId = obj.labels.label.barcode;
            _lstItem.Add(item);
            // set shipment data in context of Model for sending it regular sehipment flow
            CreateShipmentsModel _CreateShipment = new CreateShipmentsModel();
            _CreateShipment.shipments = new List<Shipment>();
            Shipment _Shipment = new Shipment();
            // Reads the reference set by the latest CreateShipment on this instance, so calling
            // this method on its own saves an empty ID.
            _Shipment.shipment_id = refrenceID;
            // Creation time is stored in UTC to minute precision.
            _Shipment.shipment_creation_date = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm");
            _Shipment.EnterprisePartnerID = objmodel.EnterprisePartnerID;
            _Shipment.shipment_reference = objmodel.OrderDetailId.ToString();
            _Shipment.shipment_summary = new ShipmentSummary();
            _Shipment.shipment_summary.status = "created";
            _Shipment.ItemRes = _lstItem;

            _CreateShipment.shipments.Add(_Shipment);
            // send data to DB
            var shipmentResult = ms.AddShipmentDetails(_CreateShipment);
            // The service reply is JSON for a table; the first row is read with column 1 as the
            // status text and column 0 as the new ID.
            DataTable dtShipment = JsonConvert.DeserializeObject<DataTable>(shipmentResult);
            if (dtShipment.Rows[0].ItemArray[1].ToString() == "Shipment Created")
            {
                result = Convert.ToInt32(dtShipment.Rows[0].ItemArray[0]);
            }
            return result;


        }

        /// <summary>
        /// Description : Create Shipment API
        /// </summary>
        /// <param name="WebApiUrl"></param>
        /// <param name="xmlPath"></param>
        /// <param name="_model"></param>
        /// <returns></returns>
        public HttpWebResponse PostShipment(string WebApiUrl, string xmlPath, BpostDefaultsModel _model)
        {
            FileLogger.FileLogger.SingleInstance.LogMessage("Start : blSelsaNor_BPostShipment , Method : PostShipment", MessageType.Info);
            string responseResult = string.Empty;
            // Turns the relative path into base URI + account number + path.
            WebApiUrl = CreateAPIURL(WebApiUrl);
            try
            {
                var httpRequest = (HttpWebRequest)WebRequest.Create(WebApiUrl);
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/vnd.bpost.shm-order-v3.3+XML";

                //Create Basic Authentication
                string uname = ACCOUNT_NO + ":" + API_PWD;
                // Basic auth encodes "account:password" to Base64 using the system default
                // encoding.
                uname = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(uname));
                httpRequest.Headers["Authorization"] = "Basic " + uname;

                //Pass Xml Data in Post Body Method
                string _RequestPerameter = File.ReadAllText(HttpContext.Current.Server.MapPath(xmlPath));
                _RequestPerameter = _RequestPerameter.Replace("{{AccountID}}", EscapeXml(_model.AccountID));
                _RequestPerameter = _RequestPerameter.Replace("{{ReferenceID}}", EscapeXml(Convert.ToString(_model.ReferenceID)));
                _RequestPerameter = _RequestPerameter.Replace("{{FromName}}", EscapeXml(_model.FromName));
                _RequestPerameter = _RequestPerameter.Replace("{{FromCompany}}", EscapeXml(_model.FromCompany));
                _RequestPerameter = _RequestPerameter.Replace("{{FromStreetName}}", EscapeXml(_model.FromStreetName));
                _RequestPerameter = _RequestPerameter.Replace("{{FromNumber}}", EscapeXml(_model.FromNumber));
                _RequestPerameter = _RequestPerameter.Replace("{{FromPostalCode}}", EscapeXml(_model.FromPostalCode));
                _RequestPerameter = _RequestPerameter.Replace("{{FromLocality}}", EscapeXml(_model.FromLocality));
                _RequestPerameter = _RequestPerameter.Replace("{{FromCountryCode}}", EscapeXml(_model.FromCountryCode));
                _RequestPerameter = _RequestPerameter.Replace("{{FromEmailAddress}}", EscapeXml(_model.FromEmailAddress));
                _RequestPerameter = _RequestPerameter.Replace("{{FromPhoneNumber}}", EscapeXml(_model.FromPhoneNumber));
                _RequestPerameter = _RequestPerameter.Replace("{{ProductCode}}", EscapeXml(_model.ProductCode));
                _RequestPerameter = _RequestPerameter.Replace("{{FromPhoneNumber}}", EscapeXml(_model.FromPhoneNumber));
                _RequestPerameter = _RequestPerameter.Replace("{{Weight}}", EscapeXml(Convert.ToString(_model.Weight)));
                _RequestPerameter = _RequestPerameter.Replace("{{ToName}}", EscapeXml(_model.ToName));
                _RequestPerameter = _RequestPerameter.Replace("{{ToBusinessName}}", EscapeXml(_model.ToBusinessName));
                _RequestPerameter = _RequestPerameter.Replace("{{StreetName}}", EscapeXml(_model.StreetName));
                _RequestPerameter = _RequestPerameter.Replace("{{Number}}", EscapeXml(_model.Number));
                _RequestPerameter = _RequestPerameter.Replace("{{Box}}", EscapeXml(_model.Box));
                _RequestPerameter = _RequestPerameter.Replace("{{PostCode}}", EscapeXml(Convert.ToString(_model.PostCode)));
                _RequestPerameter = _RequestPerameter.Replace("{{Locality}}", EscapeXml(_model.Locality));
                _RequestPerameter = _RequestPerameter.Replace("{{CountryCode}}", EscapeXml(_model.CountryCode));
                _RequestPerameter = _RequestPerameter.Replace("{{EmailAddress}}", EscapeXml(_model.EmailAddress));
                _RequestPerameter = _RequestPerameter.Replace("{{ContactNumber}}", EscapeXml(_model.ContactNumber));
                _RequestPerameter = _RequestPerameter.Replace("{{Remark}}", EscapeXml(_model.Remark));

                // The filled template is sent as UTF-8 bytes.
                byte[] byteArray = Encoding.UTF8.GetBytes(_RequestPerameter);
                using (Stream dataStream = httpRequest.GetRequestStream())
                {
                    dataStream.Write(byteArray, 0, byteArray.Length);

                }
                //Get HTTP Response
                response = (HttpWebResponse)httpRequest.GetResponse();
                FileLogger.FileLogger.SingleInstance.LogMessage("END : blSelsaNor_BPostShipment , Method : PostShipment", MessageType.Info);
                return response;
            }
            catch (WebException ex)
            {
                // Reads the error body when the server sent one; without a response it reads
                // Stream.Null, giving an empty message.
                using (var streamReader = new StreamReader(ex.Response?.GetResponseStream() ?? Stream.Null))
                {
                    responseResult = streamReader.ReadToEnd();
                }
                ErrorModel error = new ErrorModel();
                error.message = responseResult;
                error.RequestApiUrl = LogisticsName.BPost.ToString();
                error.OrderDetailId = _model.OrderDetailID;
                // Records the API error with the carrier name and order detail ID before
                // rethrowing.
                LogError(error);
                loger.LogMessage("blSelsaNor_BPostShipment, Method: PostShipment, Exception: " + ex.Message.ToString(), MessageType.Error);
                throw;
            }
            catch (Exception ex)
            {
                // Non-web exceptions are logged but not rethrown.
                loger.LogMessage("blSelsaNor_BPostShipment, Method: PostShipment, Exception: " + ex.Message.ToString(), MessageType.Error);
            }
            // Reached only after a non-web exception; it returns the shared response field, which
            // is null unless an earlier call on this instance set it.
            return response;
        }

        /// <summary>
        /// Description : Generate Lable 
        /// </summary>
        /// <param name="WebApiUrl"></param>
        /// <param name="_model"></param>
        /// <returns></returns>
        public string GenerateLabel(string WebApiUrl, BpostDefaultsModel _model)
        {
            FileLogger.FileLogger.SingleInstance.LogMessage("Start : blSelsaNor_BPostShipment , Method : GenerateLabel", MessageType.Info);
            string responseResult = string.Empty;
            WebApiUrl = CreateAPIURL(WebApiUrl);
            try
            {
                var httpRequest = (HttpWebRequest)WebRequest.Create(WebApiUrl);
                httpRequest.Method = "GET";
                httpRequest.ContentType = "application/vnd.bpost.shm-labelRequest-v3+XML";
                // The requested label format goes into the Accept media type, e.g. a LabelFormat
                // of "PDF" gives "application/vnd.bpost.shm-label-PDF-v3+XML".
                httpRequest.Accept = "application/vnd.bpost.shm-label-" + _model.LabelFormat + "-v3+XML";

                //Create Basic Authentication
                string uname = ACCOUNT_NO + ":" + API_PWD;
                uname = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(uname));
                httpRequest.Headers["Authorization"] = "Basic " + uname;

                //Get HTTP Response
                response = (HttpWebResponse)httpRequest.GetResponse();
                // Reads the whole label XML body as a string for CreateShipment to parse.
                responseResult = new StreamReader(response.GetResponseStream()).ReadToEnd();
                FileLogger.FileLogger.SingleInstance.LogMessage("Start : blSelsaNor_BPostShipment , Method : GenerateLabel", MessageType.Info);
                return responseResult;
            }
            catch (WebException ex)
            {
                // Same error capture as PostShipment: the error body, or an empty string when
                // there is no response, is logged to the database and the exception rethrown.
                using (StreamReader streamReader = new StreamReader(ex.Response?.GetResponseStream() ?? Stream.Null))
                {
                    responseResult = streamReader.ReadToEnd();
                }
                ErrorModel error = new ErrorModel();
                error.message = responseResult;
                error.RequestApiUrl = LogisticsName.BPost.ToString();
                error.OrderDetailId = _model.OrderDetailID;
                LogError(error);
                loger.LogMessage("blSelsaNor_BPostShipment, Method: GenerateLabel, Exception: " + ex.Message.ToString(), MessageType.Error);
                throw;

            }
            catch (Exception ex)
            {
                // Other exceptions are logged, and the method returns whatever responseResult
                // holds.
                loger.LogMessage("blSelsaNor_BPostShipment, Method: GenerateLabel, Exception: " + ex.Message.ToString(), MessageType.Error);
            }
            return responseResult;
        }
        /// <summary>
        /// Description : Create API URL
        /// </summary>
        /// <param name="s_path"></param>
        /// <returns></returns>
        private string CreateAPIURL(string s_path)
        {
            // Plain concatenation, e.g. base "api/" + account "123456" + "/orders" gives
            // "api/123456/orders", so the configured URI must end with a separator.
            return API_URI + ACCOUNT_NO + s_path;
        }

        private static string EscapeXml(string value)
        {
            // SecurityElement.Escape replaces &, <, >, quote and apostrophe with XML entities.
            return System.Security.SecurityElement.Escape(value);
        }

        /// <summary>
        /// Description : Upload BPost Response to ftp server
        /// </summary>
        /// <param name="base64LogisticLabel"></param>
        /// <param name="OrderDetailId"></param>
        /// <returns></returns>
        public ShipmentResponseModel UploadtoSftp(string base64LogisticLabel, string OrderDetailId)
        {
            // Removes every "undefined" fragment and trailing '#' separators before splitting the
            // label string into Base64 parts.
            base64LogisticLabel = base64LogisticLabel.Replace("undefined", "");
            base64LogisticLabel = base64LogisticLabel.TrimEnd(new char[] { '#' });
            // Each '#'-separated part is one file, e.g. "AAA#BBB#" becomes two parts.
            string[] bytes = base64LogisticLabel.Split('#');
            ShipmentResponseModel _ShipmentResponseModel = new ShipmentResponseModel();
            var fileName = string.Empty;
            var _OrderDetailIdWithImageExt = "";
            int part = 0;
            foreach (String str in bytes)
            {
                string imageType = "pdf";
                // The first part is named "<OrderDetailId>.pdf" and later ones add "_<n>", so
                // order 42 with two parts gives "42.pdf" and "42_2.pdf".
                fileName = OrderDetailId + (++part > 1 ? "_" + part : "") + "." + imageType;
                // Each part opens and closes its own SFTP connection.
                using (Renci.SshNet.SftpClient sshnetClient = new Renci.SshNet.SftpClient(ShipmentAppSettings.ftp, ShipmentAppSettings.ftpPort, ShipmentAppSettings.ftpUserName, ShipmentAppSettings.ftpPassword))
                {
                    try
                    {
                        sshnetClient.Connect();
                        // Invalid Base64 throws here; the exception is rethrown, and parts already
                        // uploaded remain on the server.
                        var splitStr = Convert.FromBase64String(str);
                        // The label folder is created on first use.
                        if (!sshnetClient.Exists(ShipmentAppSettings.ftpFolder))
                        {
                            sshnetClient.CreateDirectory(ShipmentAppSettings.ftpFolder);
                        }

                        using (var memoryFileStream = new MemoryStream(splitStr))
                        {
                                memoryFileStream.Position = 0;
                            sshnetClient.UploadFile(memoryFileStream, ShipmentAppSettings.ftpFolder + "/" + fileName);
                            // Collects the uploaded names joined by "/".
                            _OrderDetailIdWithImageExt = _OrderDetailIdWithImageExt + fileName + "/";
                        }
                        loger.LogMessage("beSelsaNor_SwissShipment, Method : UploadtoSftp :=============== File Upload ===========", MessageType.Info);
                    }
                    catch (Exception ex)
                    {
                        loger.LogMessage("beSelsaNor_SwissShipment, Method : UploadtoSftp, Exception: " + ex.Message.ToString(), MessageType.Error);
                        throw;
                    }
                    finally
                    {
                        sshnetClient.Disconnect();
                        loger.LogMessage("beSelsaNor_SwissShipment, Method : UploadtoSftp :=============== END===========", MessageType.Debug);
                    }
                }
            }
            _ShipmentResponseModel.ShipmentStatus = "Shipment Created";
            _ShipmentResponseModel.LabelStatus = "Label Generated";
            // Reports the path of the last uploaded part only.
            _ShipmentResponseModel.FTPPath = ShipmentAppSettings.ftpFolder + "/" + fileName;
            return _ShipmentResponseModel;
        }

        /// <summary>
        /// Description : Log Exception at DB level
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public ErrorModel LogError(ErrorModel error)
        {
            try
            {

                IntegrationService.MsServices.msTransaction_MS ms = new IntegrationService.MsServices.msTransaction_MS();
                var response = ms.loggerror(error);
                return response;
            }
            catch (Exception ex)
            {
                // Any logging failure yields null, so error logging never throws into the caller.
                return null;
            }
        }
        /// <summary>
        /// Description : Log Request and Response at DB level
        /// </summary>
        /// <param name="body"></param>
        /// <param name="header"></param>
        /// <param name="bodyType"></param>
        /// <param name="methodName"></param>
        /// <param name="OrderDetailId"></param>
        /// <returns></returns>
        public async Task SaveLogisticRequestResponse(string body, string header, string bodyType, string methodName, int OrderDetailId)
        {
            LogisticRequestResponseModel _LogisticRequestResponseModel = new LogisticRequestResponseModel();
            _LogisticRequestResponseModel.Body = body;
            _LogisticRequestResponseModel.BodyType = bodyType;
            _LogisticRequestResponseModel.Header = header;
            _LogisticRequestResponseModel.MethodName = methodName;
            _LogisticRequestResponseModel.OrderDetailId = OrderDetailId;
            IntegrationService.MsServices.msTransaction_MS ms = new IntegrationService.MsServices.msTransaction_MS();
            // Completes when the service call finishes; callers that do not await it get no
            // completion or error signal.
            await ms.SaveLogisticRequestResponse(_LogisticRequestResponseModel);
        }

    }
}
