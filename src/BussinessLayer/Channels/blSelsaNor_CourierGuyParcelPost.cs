/*
 * Books a parcel collection with a courier's SOAP service and records the result.
 * CreateCourierGuyParcelPost logs the order and calls requestQuote. requestQuote loads per-partner
 * defaults (credentials, account, delivery address) through
 * GetCourierGuyParcelPostShipmentDefaults, gets a token through getSalt and getSecureToken,
 * requests a quote and turns it into a collection with quoteToCollection. On success the shipment
 * is stored through msTransaction_MS and the returned base64 labels are uploaded as PDF files over
 * SFTP. UserName and UserPassword are instance fields filled from the defaults before each token
 * request, so any method that fetches a token must load the defaults first.
 */
#region Namespaces

using BussinessLayer.com.pperfect.zenvobex;
using CacheManager;
using SelsaNor_ModelLayer;
using static SelsaNor_ModelLayer.Enums;
using FileLogger;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using Renci.SshNet;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;


#endregion
namespace BussinessLayer.Channels
{
    public class blSelsaNor_CourierGuyParcelPost
    {
        #region Members
        /// <summary>
        /// Shared logger instance, taken from the FileLogger singleton and used by every method for
        /// error, debug and progress messages.
        /// </summary>
        FileLogger.FileLogger loger = FileLogger.FileLogger.SingleInstance;
        /// <summary>
        /// SOAP proxy created once per instance and reused by every service call made through this
        /// object.
        /// </summary>
        com.pperfect.zenvobex.EcomSoapService objClient = new  com.pperfect.zenvobex.EcomSoapService();
        /// <summary>
        /// UserName and UserPassword stay empty until a public entry method copies them from the
        /// partner defaults; getSalt and getSecureToken read them, so calling those first sends
        /// empty credentials.
        /// </summary>
        string UserName = string.Empty;
        string UserPassword = string.Empty;
        /// <summary>
        /// Only the parameterized constructor assigns cm. With the parameterless constructor it
        /// stays null, so cm.Get and cm.Set throw and are logged in
        /// GetCourierGuyParcelPostShipmentDefaults, which then loads from the service on every
        /// call.
        /// </summary>
        ICacheManager cm;
        /// <summary>
        /// Set by the parameterized constructor only; the methods below use the partner ID passed
        /// to them or carried on the order instead of this field.
        /// </summary>
        private int EnterprisePartnerID;
        #endregion
        /// <summary>
        /// Public Constructor
        /// </summary>
        public blSelsaNor_CourierGuyParcelPost()
        {
        }

        /// <summary>
        /// Parameterized Constructor
        /// </summary>
        /// <param name="EnterprisePartnerID"></param>
        /// <param name="CacheManagerID"></param>
        public blSelsaNor_CourierGuyParcelPost(int EnterprisePartnerID, int CacheManagerID)
        {
            this.EnterprisePartnerID = EnterprisePartnerID;
            // The cache is built from the cache manager ID and partner ID given here, with 0 as
            // the third argument.
            cm = new ManageCache(CacheManagerID, EnterprisePartnerID, 0);
        }

        /// <summary>
        /// Returns the collection response from the service, or null when no quote number came
        /// back; exceptions from requestQuote propagate to the caller. The shipment ID and upload
        /// result stay local and are not returned.
        /// </summary>
        public async Task<object> CreateCourierGuyParcelPost(SelsaNor_ModelLayer.CreateShipmentOrder obj)
        {
            // Awaited, so an exception from the log write propagates and no quote is requested.
            await SaveLogisticRequestResponse(JsonConvert.SerializeObject(obj), "POST", "Request", "Shipment", obj.OrderDetailId).ConfigureAwait(false);
            Collection_quoteToCollection_Response objClientResponse = requestQuote(obj);
            // Only a positive errorcode is logged as an error; a negative one matches neither
            // branch, so it is neither logged nor saved.
            if (objClientResponse != null && objClientResponse.errorcode > 0)
            {
                ErrorModel error = new ErrorModel();
                error.code = objClientResponse.errorcode.ToString();
                error.message = objClientResponse.errormessage;
                error.OrderDetailId = obj.OrderDetailId;
                LogError(error);
            }
            // Only errorcode 0 counts as success. The code reads results[0], so it needs at least
            // one result entry.
            if (objClientResponse != null && objClientResponse.errorcode == 0)
            {
                // The shipment is saved before the labels are uploaded, so if UploadtoSftp throws,
                // the shipment record already exists and the exception reaches the caller.
                int addshipment = AddShipmentDetails(objClientResponse, obj);
                var base64LogisticLabel = objClientResponse.results[0].labelsBase64;
                var uploadsftp = UploadtoSftp(base64LogisticLabel, obj.OrderDetailId.ToString());
            }
            return objClientResponse;
           
        }
        #region API Call - common

        /// <summary>
        /// Method to get Salt
        /// </summary>
        /// <returns></returns>
        public string getSalt()
        {
            // Any failure, including an empty results array, is logged and turned into an empty
            // salt, so getSecureToken then hashes the password alone.
            try
            {

                com.pperfect.zenvobex.Auth_getSalt_Request objRequest = new com.pperfect.zenvobex.Auth_getSalt_Request();
                objRequest.email = UserName;
                string result = this.objClient.Auth_getSalt(objRequest).results[0].salt;
                return result;

            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method: getSalt, Exception : " + ex.Message.ToString(), MessageType.Error);

                return "";
            }
        }
        /// <summary>
        /// Method to get Secure Token inorder to excute further request
        /// </summary>
        /// <returns></returns>
        ///
        public string getSecureToken()
        {
            try
            {
                com.pperfect.zenvobex.Auth_getSecureToken_Request objRequest = new com.pperfect.zenvobex.Auth_getSecureToken_Request();
                objRequest.email = UserName;
                // The password is sent as the MD5 hex of password plus salt; for example, password
                // "abc" and salt "xy" send the hash of "abcxy".
                objRequest.password = MD5Hash(UserPassword + getSalt());
                string result = this.objClient.Auth_getSecureToken(objRequest).results[0].token_id;
                return result;

            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method: getSecureToken, Exception : " + ex.Message.ToString(), MessageType.Error);
                // On failure an empty token is returned, and callers pass it to the service
                // unchanged.
                return "";
            }
        }

        #endregion

        #region Address Verifiction
        /// <summary>
        /// Method to get Place Number by Postcode
        /// </summary>

        public SelsaNor_ModelLayer.AddressValidationResponse getPlacesByPostcode(SelsaNor_ModelLayer.Address obj, int EnterprisePartnerID)
        {

            // Defaults are loaded outside the try block, so a failure here reaches the caller,
            // while failures in the service call below are only logged.
            SelsaNor_ModelLayer.CourierGuyParcelPostmodel shipmentDefaults = GetCourierGuyParcelPostShipmentDefaults(EnterprisePartnerID);
            UserName = shipmentDefaults.UserName;
            UserPassword = shipmentDefaults.Password;
            SelsaNor_ModelLayer.AddressValidationResponse result = new SelsaNor_ModelLayer.AddressValidationResponse();
            try
            {
                com.pperfect.zenvobex.Quote_getPlacesByPostcode_Response objPlaceResponse = new com.pperfect.zenvobex.Quote_getPlacesByPostcode_Response();
                com.pperfect.zenvobex.Quote_getPlacesByPostcode_Request _request = new com.pperfect.zenvobex.Quote_getPlacesByPostcode_Request();
                _request.postcode = obj.postcode;
                //check token id
                string tokenid = getSecureToken();
                objPlaceResponse = this.objClient.Quote_getPlacesByPostcode(tokenid, _request);
                // A null results array would throw here; the catch below logs it and the result is
                // returned as constructed, with PlaceList not assigned.
                if (objPlaceResponse.results.Count() > 0)
                {
                    loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method: getPlacesByPostcode, Place number Count : " + objPlaceResponse.results.Count(), MessageType.Normal);
                    result.PlaceList = new List<int>();
                    result.found = true;
                    foreach (com.pperfect.zenvobex.Quote_getPlacesByPostcode_Results quote in objPlaceResponse.results)
                    {
                        result.PlaceList.Add(quote.place);
                    }
                }
                else
                {
                    loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method: getPlacesByPostcode, Place number Count : 0", MessageType.Error);
                }

            }

            catch (Exception ex)
            {
                string msg = ex.Message;
                // The log text names ValidateSuburbAddress, not this method, so search the logs
                // for that name.
                loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method: ValidateSuburbAddress, Exception : " + ex.Message.ToString(), MessageType.Error);
            }
            return result;
        }
        /// <summary>
        /// Ref: OutboundWebServiceDocu.pdf | https://support.microsoft.com/en-ca/kb/310090
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string MD5Hash(string text)
        {
            // Text is encoded as ASCII, so any character outside ASCII becomes '?' before hashing.
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            //compute hash from the bytes of text
            md5.ComputeHash(Encoding.ASCII.GetBytes(text));

            //get hash result after compute it
            byte[] result = md5.Hash;

            StringBuilder strBuilder = new StringBuilder();
            // Each of the 16 hash bytes becomes two lowercase hex digits, giving 32 characters;
            // for example, byte 0x0A appends "0a".
            for (int i = 0; i < result.Length; i++)
            {
                //change it into 2 hexadecimal digits
                //for each byte
                strBuilder.Append(result[i].ToString("x2"));
            }

            return strBuilder.ToString();
        }
        #endregion
        #region Logistic Methods


        /// <summary>
        /// Method to call API for Request for a Quote
        /// </summary>
        /// <returns></returns>
        public com.pperfect.zenvobex.Collection_quoteToCollection_Response requestQuote(SelsaNor_ModelLayer.CreateShipmentOrder obj)
        {

            try
            {
                // The collection origin comes from the order and the destination comes from the
                // partner defaults, so each parcel goes from the sender to the partner's
                // configured address.
                SelsaNor_ModelLayer.CourierGuyParcelPostmodel shipmentDefaults = GetCourierGuyParcelPostShipmentDefaults(obj.EnterprisePartnerID);
                UserName = shipmentDefaults.UserName;
                UserPassword = shipmentDefaults.Password;
                com.pperfect.zenvobex.Quote_requestQuote_Response objQuoteResponse = new com.pperfect.zenvobex.Quote_requestQuote_Response();
                com.pperfect.zenvobex.Quote_requestQuote_Request Quote_Request = new com.pperfect.zenvobex.Quote_requestQuote_Request();
                com.pperfect.zenvobex.Quote_requestQuote_Request_Details Quote_Request_details = new com.pperfect.zenvobex.Quote_requestQuote_Request_Details();
                // The AppSettings key must exist, or ToString throws and the catch rethrows. The
                // placeholder is filled with the order ID, so "Ref {{TransactionID}}" becomes "Ref
                // 1234" for order 1234.
                Quote_Request_details.specinstruction = System.Configuration.ConfigurationManager.AppSettings["CourierGuySpecinstruction"].ToString().Replace("{{TransactionID}}", obj.OrderDetailId.ToString());
                loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method : requestQuote CourierGuySpecinstruction:" + Quote_Request_details.specinstruction, MessageType.Debug);
                Quote_Request_details.reference = obj.OrderDetailId.ToString(); //TransationID
                Quote_Request_details.accnum = shipmentDefaults.AccountID;  // CPP Account Number
                Quote_Request_details.origperadd1 = obj.fromAddress1; ;  // Collection Address 1
                Quote_Request_details.origperadd2 = obj.fromAddress2;
                Quote_Request_details.origperadd3 = "";
                Quote_Request_details.origperadd4 = "";
                Quote_Request_details.origperphone = obj.fromPhone;
                Quote_Request_details.origpercell = obj.fromPhone;
                Quote_Request_details.origplace = obj.fromPlaceNumber;   // Collection Place Number
                Quote_Request_details.origpers = obj.fromName;   // Collection business Name
                Quote_Request_details.origpercontact = obj.fromName;  // Collection Person Name
                Quote_Request_details.origperpcode = obj.fromPostcode;
                // This flag makes the XML serializer include origplace; without it the value-type
                // field would be left out of the request.
                Quote_Request_details.origplaceSpecified = true;
                Quote_Request_details.destperadd1 = shipmentDefaults.Address1;
                Quote_Request_details.destperadd2 = shipmentDefaults.Address2;
                Quote_Request_details.destperadd3 = shipmentDefaults.Address3;
                Quote_Request_details.destperadd4 = "";
                Quote_Request_details.destperphone = shipmentDefaults.PhoneNumber;
                Quote_Request_details.destpercell = shipmentDefaults.CellNumber;
                Quote_Request_details.destplace = shipmentDefaults.PlaceNumber;  // Delivery Place Number
                Quote_Request_details.desttown = shipmentDefaults.Town;
                Quote_Request_details.destpers = shipmentDefaults.ToBusinessName;  // Delivery Business Name
                Quote_Request_details.destpercontact = shipmentDefaults.ToContactPersonName;   // Delivery person Name
                Quote_Request_details.destperpcode = shipmentDefaults.PostCode; // Delivery Post Code

                Quote_Request.details = Quote_Request_details;

                com.pperfect.zenvobex.Quote_requestQuote_Request_Contents Quote_Request_Contents = new com.pperfect.zenvobex.Quote_requestQuote_Request_Contents();

                // A single content line with one piece and 1×1×1 dimensions is sent for every
                // order, whatever the real parcel is.
                Quote_Request_Contents.item = 1;               //Constatnt for all request
                Quote_Request_Contents.description = "Transaction ID: " + obj.OrderDetailId;
                Quote_Request_Contents.pieces = 1;             //Constatnt for all request
                Quote_Request_Contents.dim1 = 1;               //Constatnt for all request
                Quote_Request_Contents.dim2 = 1;               //Constatnt for all request
                Quote_Request_Contents.dim3 = 1;               //Constatnt for all request

                List<com.pperfect.zenvobex.Quote_requestQuote_Request_Contents> listContents = new List<com.pperfect.zenvobex.Quote_requestQuote_Request_Contents>();
                listContents.Add(Quote_Request_Contents);
                Quote_Request.contents = listContents.ToArray();
                // One token is fetched and reused for both the quote and the collection call.
                string _tokenID = getSecureToken();
                objQuoteResponse = this.objClient.Quote_requestQuote(_tokenID, Quote_Request);
                // The returned task is not awaited, so the quote flow goes on without waiting for
                // this log write.
                SaveLogisticRequestResponse(JsonConvert.SerializeObject(objQuoteResponse), "POST", "Response", "Quote_requestQuote", obj.OrderDetailId).ConfigureAwait(false);
                com.pperfect.zenvobex.Collection_quoteToCollection_Response quoteToCollectionResponse = null;
                // A null quoteno would throw here; the catch logs and rethrows it. With no results
                // or an empty quote number, null is returned.
                if (objQuoteResponse.results.Count() > 0 && objQuoteResponse.results[0].quoteno.Length > 0)
                {
                    quoteToCollectionResponse = quoteToCollection(_tokenID, objQuoteResponse.results[0].quoteno);
                }
                return quoteToCollectionResponse;
            }
            catch (Exception ex)
            {
                loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method: requestQuote , Exception: " + ex.Message, MessageType.Error);
                throw;
            }

        }
        /// <summary>
        /// Method to get Default Address
        /// </summary>
        /// <returns></returns>
        public SelsaNor_ModelLayer.CourierGuyParcelPostmodel GetCourierGuyParcelPostShipmentDefaults(int EnterprisePartnerID)
        {
            List<CourierGuyParcelPostmodel> _list = new List<CourierGuyParcelPostmodel>();
            msEnterprisesConfiguration _ms = new msEnterprisesConfiguration();
            SelsaNor_ModelLayer.CourierGuyParcelPostmodel _obj = null;
            dynamic _value = null;
            try
            {
                // Cache read errors are logged and treated as a miss, because _value stays null.
                _value = cm.Get<dynamic>(CacheConstant.LogisticsDefault);
            }
            catch (Exception ex)
            {
                loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method: GetCourierGuyParcelPostShipmentDefaults, Exception: " + ex.Message, MessageType.Error);
            }

            // The cached value is compared as a string, so a cached "[]" counts as a miss and the
            // service is called.
            if (_value == null || _value == "[]")
            {
                // The key is CacheConstant.LogisticsDefault alone; the EnterprisePartnerID
                // parameter reaches only this service fallback.
                _obj = _ms.GetCourierGuyParcelPostShipmentDefaults(EnterprisePartnerID);
                _list.Add(_obj);
                try
                {
                    // The one-item list is cached; a failure to store it is logged, and the
                    // freshly loaded value is still returned.
                    cm.Set<IEnumerable<SelsaNor_ModelLayer.CourierGuyParcelPostmodel>>(CacheConstant.LogisticsDefault, _list);
                }
                catch (Exception ex)
                {
                    loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method: GetCourierGuyParcelPostShipmentDefaults , Exception: " + ex.Message, MessageType.Error);
                }
            }
            else
            {
                // On a hit the cached value is expected to be the JSON of a list of models.
                _list = JsonConvert.DeserializeObject<List<CourierGuyParcelPostmodel>>(_value);
            }
            // If the service returned null, the list holds null and null is returned, so callers
            // fail when they read UserName.
            return _list[0];
        }
        /// <summary>
        /// Method to update Service in quote
        /// </summary>
        /// <returns></returns>
        public void updateServiceforQuote(string _tokenID, string quoteno, string service)
        {
            // Sets a service code on an existing quote. Errors are logged and swallowed, so the
            // caller cannot tell whether the update succeeded.
            try
            {
                com.pperfect.zenvobex.Quote_updateService_Request objRequest = new com.pperfect.zenvobex.Quote_updateService_Request();
                objRequest.quoteno = quoteno;
                objRequest.service = service;
                this.objClient.Quote_updateService(_tokenID, objRequest);
            }
            catch (Exception ex)
            {

                string msg = ex.Message;
                loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method: updateServiceforQuote, Exception : " + ex.Message.ToString(), MessageType.Error);


            }
        }

        /// <summary>
        /// Method to  Convert Quote to Collection Request
        /// </summary>
        /// <returns></returns>
        public com.pperfect.zenvobex.Collection_quoteToCollection_Response quoteToCollection(string _tokenID, string quoteno)
        {
            try
            {
                com.pperfect.zenvobex.Collection_quoteToCollection_Request Collection_Request = new com.pperfect.zenvobex.Collection_quoteToCollection_Request();
                // Asking for printed labels is what fills labelsBase64 in the response, which
                // UploadtoSftp later reads.
                Collection_Request.printLabels = 1;
                Collection_Request.printLabelsSpecified = true;  //Constatnt for all request

                Collection_Request.quoteno = quoteno;
                Collection_Request.ttype = "I";                  //Constatnt for all request

                return this.objClient.Collection_quoteToCollection(_tokenID, Collection_Request);

            }
            catch (Exception ex)
            {
                loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method: quoteToCollection , Exception: " + ex.Message, MessageType.Error);
                // Logged here and rethrown, so requestQuote logs the same failure a second time
                // before rethrowing.
                throw;
            }

        }

        #endregion
        /// <summary>
        /// Upload file to SFTP server and return Status, Labels, FTP Path after to update db in validate shipping
        /// </summary>
        /// <param name="base64LogisticLabel"></param>
        /// <param name="OrderDetailId"></param>
        /// <returns></returns>
        public ShipmentResponseModel UploadtoSftp(string base64LogisticLabel, string OrderDetailId)
        {
            // Literal "undefined" text and trailing '#' are removed before splitting, so the last
            // label does not produce an empty element; a null input throws here.
            base64LogisticLabel = base64LogisticLabel.Replace("undefined", "");
            base64LogisticLabel = base64LogisticLabel.TrimEnd('#');
            // Split always yields at least one element, so at least one upload is tried; an empty
            // string decodes to zero bytes and uploads an empty file.
            string[] files = base64LogisticLabel.Split('#');
            ShipmentResponseModel obj = new ShipmentResponseModel();
            string fileName = string.Empty;
            int part = 0;
            foreach (var item in files)
            {
                string extension = "pdf";
                // The pre-increment names files in order; for order "500" with three labels this
                // gives 500.pdf, 500_2.pdf and 500_3.pdf.
                fileName = OrderDetailId + (++part > 1 ? "_" + part : "") + "." + extension;
                // A new SFTP connection is opened for each label file and closed again in the
                // finally block.
                using (SftpClient client = new SftpClient(ShipmentAppSettings.ftp, ShipmentAppSettings.ftpPort, ShipmentAppSettings.ftpUserName, ShipmentAppSettings.ftpPassword))
                {
                    try
                    {
                        client.Connect();
                        byte[] data = Convert.FromBase64String(item);
                        // Only the configured folder itself is created if it is missing; missing
                        // parent folders are not created.
                        if (!client.Exists(ShipmentAppSettings.ftpFolder))
                        {
                            client.CreateDirectory(ShipmentAppSettings.ftpFolder);
                        }
                        using (MemoryStream ms = new MemoryStream(data))
                        {
                            ms.Position = 0;
                            client.UploadFile(ms, ShipmentAppSettings.ftpFolder + "/" + fileName);
                        }
                        loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method : UploadtoSftp :=============== File Upload ===========", MessageType.Normal);
                     }
                    catch (Exception ex)
                    {
                        loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method : UploadtoSftp, Exception: " + ex.Message.ToString(), MessageType.Error);
                        // Files uploaded before the failing one stay on the server when the
                        // exception propagates.
                        throw;
                    }
                    finally
                    {
                        client.Disconnect();
                        loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method : UploadtoSftp :=============== END===========", MessageType.Info);
                    }
                }
            }
            obj.ShipmentStatus = "Shipment Created";
            obj.LabelStatus = "Label Generated";
            // FTPPath points to the last file written, such as 500_3.pdf when there are three
            // labels.
            obj.FTPPath = ShipmentAppSettings.ftpFolder + "/" + fileName;
            return obj;
        }
        public ErrorModel LogError(ErrorModel error)
        {
            try
            {
                // Any exception from the logging service is swallowed and null is returned, so
                // failures stay invisible to callers.
                return new msTransaction_MS().loggerror(error);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public int AddShipmentDetails(com.pperfect.zenvobex.Collection_quoteToCollection_Response obj, CreateShipmentOrder objmodel)
        {
            int Shipment_ID = 0;
            msTransaction_MS _ms = new msTransaction_MS();
            ItemResponse itemResponse = null;
            List<ItemResponse> itemList = new List<ItemResponse>();
           
                // Exactly one item is recorded, built from the first order item and the first
                // result's waybill number used as the barcode.
                itemResponse = new ItemResponse();
                itemResponse.ItemReference = objmodel.items[0].itemReference;
                itemResponse.ProductId = objmodel.ProductID;
                itemResponse.BarcodeId = obj.results[0].waybillno;
                itemList.Add(itemResponse);
          
            CreateShipmentsModel shipmentDetail = new CreateShipmentsModel();
            shipmentDetail.shipments = new List<Shipment>();
            Shipment shipment = new Shipment();
            shipment.shipment_id = objmodel.OrderDetailId.ToString();
            // The creation time is taken in UTC and formatted to the minute, for example
            // "2024-01-05 14:30" style text.
            shipment.shipment_creation_date = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm");
            shipment.EnterprisePartnerID = objmodel.EnterprisePartnerID;
            shipment.shipment_reference = objmodel.OrderDetailId.ToString();
            shipment.shipment_summary = new ShipmentSummary();
            shipment.shipment_summary.status = "created";
            shipment.ItemRes = itemList;
            shipmentDetail.shipments.Add(shipment);
            var res = _ms.AddShipmentDetails(shipmentDetail);
            // The service reply is JSON for a table whose first row holds the new ID in column 0
            // and a status in column 1.
            DataTable _value = JsonConvert.DeserializeObject<DataTable>(res);

            // The ID is returned only when the status is exactly "Shipment Created"; any other
            // status returns 0, and an empty table throws.
            if (_value.Rows[0].ItemArray[1].ToString() == "Shipment Created")
            {
                Shipment_ID = Convert.ToInt32(_value.Rows[0].ItemArray[0]);
            }
            return Shipment_ID;
        }
        /// <summary>
        /// Wraps one request or response body with its method name and order ID and stores it
        /// through msTransaction_MS.
        /// </summary>
        public async Task SaveLogisticRequestResponse(string body, string header, string bodyType, string methodName, int OrderDetailId)
        {
            LogisticRequestResponseModel _model = new LogisticRequestResponseModel();
            _model.Body = body;
            _model.BodyType = bodyType;
            _model.Header = header;
            _model.MethodName = methodName;
            _model.OrderDetailId = OrderDetailId;
            await new msTransaction_MS().SaveLogisticRequestResponse(_model);
        }
        /// <summary>
        /// Method to get Place Number by Name if postcode is not available
        /// </summary>

        public SelsaNor_ModelLayer.AddressValidationResponse getPlacesByName(SelsaNor_ModelLayer.Address obj, int EnterprisePartnerID)
        {

            // Used as the fallback when no postcode is available; it follows the same defaults,
            // token and catch flow as getPlacesByPostcode but searches by place name.
            SelsaNor_ModelLayer.CourierGuyParcelPostmodel shipmentDefaults = GetCourierGuyParcelPostShipmentDefaults(EnterprisePartnerID);
            UserName = shipmentDefaults.UserName;
            UserPassword = shipmentDefaults.Password;
            SelsaNor_ModelLayer.AddressValidationResponse result = new SelsaNor_ModelLayer.AddressValidationResponse();
            try
            {
                com.pperfect.zenvobex.Quote_getPlacesByName_Response objPlaceResponse = new com.pperfect.zenvobex.Quote_getPlacesByName_Response();
                com.pperfect.zenvobex.Quote_getPlacesByName_Request _request = new com.pperfect.zenvobex.Quote_getPlacesByName_Request();
                _request.name = obj.name;
                //check token id
                string tokenid = getSecureToken();
                objPlaceResponse = this.objClient.Quote_getPlacesByName(tokenid, _request);
                if (objPlaceResponse.results.Count() > 0)
                {
                    loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method: getPlacesByName, Place number Count : " + objPlaceResponse.results.Count(), MessageType.Normal);
                    result.PlaceList = new List<int>();
                    result.found = true;
                    foreach (com.pperfect.zenvobex.Quote_getPlacesByName_Results quote in objPlaceResponse.results)
                    {
                        result.PlaceList.Add(quote.place);
                    }
                }
                else
                {
                    loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method: getPlacesByName, Place number Count : 0", MessageType.Error);
                }

            }

            catch (Exception ex)
            {
                string msg = ex.Message;
                // Service failures are logged under ValidateSuburbAddress(getPlacesByName), and
                // the result is returned with PlaceList not assigned.
                loger.LogMessage("blSelsaNor_CourierGuyParcelPost, Method: ValidateSuburbAddress(getPlacesByName), Exception : " + ex.Message.ToString(), MessageType.Error);
            }
            return result;
        }
    }
}
