/*
 * Handles return shipments for one enterprise partner. It loads carrier settings through a cache,
 * builds and posts shipment requests with Basic authentication, records results through
 * msTransaction_MS, moves label and document PDFs to and from an SFTP server, and renders HTML
 * templates into PDFs that PdfSharp merges. ValidateSuburbAddress and GetShipmentDetailsForApi
 * copy the settings into instance fields, and PostShipment and CreateAPIURL read those fields, so
 * one of the two must run first on the same instance. SFTP files are named by OrderDetailId plus
 * ".pdf", so what UploadtoSftp and MergedDocUploadtoSftp write is what GetShipmentLabel,
 * DownloadShipmentDocument and GetPrintingDocumentPDF read. Most failures are logged and become an
 * empty string, zero or false; GetShipmentDetailsForApi, UploadtoSftp and UpdateShipmentDocument
 * log and rethrow instead.
 */
using CacheManager;
using SelsaNor_ModelLayer;
using static SelsaNor_ModelLayer.Enums;
using FileLogger;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using RestSharp;
using Renci.SshNet;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.IO;
using Ghostscript.NET;
using System.Configuration;
using System.Linq;

namespace BussinessLayer.Channels
{
    /// <summary>
    /// Instances carry state in the connection fields below. Those fields are rewritten each time a
    /// method loads the partner defaults, and later requests on the same instance read them.
    /// </summary>
    public class blSelsaNor_Shipment
    {
        /// <summary>
        /// Shared file logger that every catch block in this class writes to.
        /// </summary>
        FileLogger.FileLogger loger = FileLogger.FileLogger.SingleInstance;
        /// <summary>
        /// Only the two-argument constructor sets this. With the parameterless constructor it stays
        /// null. GetShipmentDefaultsDetails still works then: the null-reference errors from Get
        /// and Set are caught and logged, and the defaults come straight from the service.
        /// </summary>
        private ICacheManager cm;

        /// <summary>
        /// Carrier connection settings, copied from the partner defaults. They are empty strings
        /// until ValidateSuburbAddress or GetShipmentDetailsForApi runs. CreateAPIURL and the
        /// request-building code in ValidateSuburbAddress and PostShipment read them.
        /// </summary>
        string API_SCHEME = string.Empty;
        string API_KEY = string.Empty;
        string API_PWD = string.Empty;
        string ACCOUNT_NO = string.Empty;
        string API_HOST = string.Empty;
        string API_PORT = string.Empty;
        string API_BASE_URL = string.Empty;
        /// <summary>
        /// Selects which defaults are loaded and which partner template folder is used. It stays
        /// zero with the parameterless constructor, which sends CreateCustomLabelForAustralianPost
        /// to the DefaultTemplate folder.
        /// </summary>
        private int EnterprisePartnerID;
        /// <summary>
        /// Holds the last HTTP response from PostShipment; it stays on the instance after its body
        /// has been read.
        /// </summary>
        HttpWebResponse response = null;

        /// <summary>
        /// Leaves EnterprisePartnerID at zero and cm null. Only the methods that need neither field
        /// are fully usable on an instance built this way.
        /// </summary>
        public blSelsaNor_Shipment()
        {

        }

        /// <summary>
        /// Both IDs are passed to ManageCache, and the partner ID is kept for the defaults lookups
        /// and template paths below.
        /// </summary>
        public blSelsaNor_Shipment(int EnterprisePartnerID, int CacheManagerID)
        {
            this.EnterprisePartnerID = EnterprisePartnerID;
            cm = new ManageCache(CacheManagerID, EnterprisePartnerID, 0);
        }

        /// <summary>
        /// Flattens the items of the first shipment into ItemResponse rows and sends the whole
        /// model to the service. It returns the new record ID on success and 0 otherwise.
        /// </summary>
        public int AddShipmentDetails(CreateShipmentsModel obj)
        {
            int result = 0;
            IntegrationService.MsServices.msTransaction_MS msTransaction_MS = new IntegrationService.MsServices.msTransaction_MS();
            ItemResponse created = null;            
            List<ItemResponse> ItemRes = new List<ItemResponse>();
            // Only shipments[0] is read; an empty shipments list throws here, before any service
            // call.
            List<Item> lstItems = obj.shipments[0].items;
            int itemscnt = lstItems.Count;

            // Each carrier item becomes one ItemResponse holding its IDs, status and tracking
            // numbers; an empty item list yields an empty ItemRes.
            for (int i = 0; i < itemscnt; i++)
            {
                created = new ItemResponse();
                created.ItemId = lstItems[i].item_id;
                created.ItemReference = lstItems[i].item_reference;
                created.ItemStatus = lstItems[i].item_summary.status;
                created.ProductId = lstItems[i].product_id;
                created.ArticleId = lstItems[i].tracking_details.article_id;
                created.ConsignmentId = lstItems[i].tracking_details.consignment_id;
                created.BarcodeId = lstItems[i].tracking_details.barcode_id;
                created.ItemDescription = lstItems[i].item_description;
                ItemRes.Add(created);
            }
            // The flattened rows and the partner ID are attached to the same model that is sent,
            // so the service receives both the raw items and ItemRes.
            obj.shipments[0].ItemRes = ItemRes;
            obj.shipments[0].EnterprisePartnerID = EnterprisePartnerID;
            var response = msTransaction_MS.AddShipmentDetails(obj);
            // The service answers with a JSON table. Column 0 of the first row is the ID and
            // column 1 a status text. For example, a first row of 57 and "Shipment Created"
            // returns 57, while 0 and "Failed" leaves result at 0.
            DataTable dt = JsonConvert.DeserializeObject<System.Data.DataTable>(response);
            if (dt.Rows[0].ItemArray[1].ToString() == "Shipment Created")
            {
                result = Convert.ToInt32(dt.Rows[0].ItemArray[0]);
            }
            return result;
        }

        /// <summary>
        /// Passes the tracking request through to the service and returns its raw text.
        /// </summary>
        public string GetTrackingDetails(TrackingModel obj)
        {
            return new IntegrationService.MsServices.msTransaction_MS().GetShipmentTrackingDetails(obj);
        }

        /// <summary>
        /// Passes the lookup through to the service and returns its raw text.
        /// </summary>
        public string GetShipmentDetails(ShipmentDetails obj)
        {
            return new IntegrationService.MsServices.msTransaction_MS().GetShipmentDetails(obj);
        }

        /// <summary>
        /// Asks the carrier API whether a suburb, state and postcode combination is valid. It
        /// returns the response body, the error body on an HTTP error, or an empty string on other
        /// failures.
        /// </summary>
        public string ValidateSuburbAddress(Address obj)
        {
            // Loading defaults here also overwrites the instance connection fields, so a later
            // PostShipment on this instance uses these same values.
            AustralianPostDefaultsModel objShipmentDefaultModel = GetShipmentDefaultsDetails(EnterprisePartnerID);
            API_SCHEME = objShipmentDefaultModel.API_SCHEME;
            API_KEY = objShipmentDefaultModel.API_KEY;
            API_PORT = objShipmentDefaultModel.API_PORT;
            API_PWD = objShipmentDefaultModel.API_PWD;
            API_BASE_URL = objShipmentDefaultModel.API_BASE_URL;
            API_HOST = objShipmentDefaultModel.API_HOST;
            ACCOUNT_NO = objShipmentDefaultModel.ACCOUNT_NO;
            string response_text = string.Empty;
            // An empty path gives the bare base URL, and the address query is appended to it. Each
            // value is upper-cased first, so "abc" is sent as "ABC". A null suburb, state or
            // postcode throws before the try block.
            string WebApiUrl = CreateAPIURL(string.Empty);
            WebApiUrl += ("address?suburb=" + obj.suburb.ToUpper() +
                "&state=" + obj.state.ToUpper() +
                "&postcode=" + obj.postcode.ToUpper());
            try
            {
                HttpWebRequest httprequest = (HttpWebRequest)WebRequest.Create(WebApiUrl);
                httprequest.Method = "GET";
                httprequest.ContentType = "application/json";
                httprequest.Headers.Add("account-number", ACCOUNT_NO);
                // Basic authentication: key and password are joined with a colon and
                // Base64-encoded from the bytes of Encoding.Default, the system's default code
                // page.
                String encoded = API_KEY + ":" + API_PWD;
                encoded = Convert.ToBase64String(Encoding.Default.GetBytes(encoded));
                // The Host header is set explicitly to API_HOST, and the account number travels in
                // its own header.
                httprequest.Host = API_HOST;
                httprequest.Accept = "*/*";
                httprequest.Headers["Authorization"] = "Basic " + encoded;

                // The whole body is read as text. A non-success HTTP status raises WebException,
                // which is handled below.
                var httpResponse = (HttpWebResponse)httprequest.GetResponse();
                var streamReader = new StreamReader(httpResponse.GetResponseStream());
                response_text = streamReader.ReadToEnd();

            }
            catch (WebException ex)
            {

                // On an HTTP error the carrier's error body becomes the return value. When there
                // is no response at all, such as a failed connection, Stream.Null reads as an
                // empty string.
                using (StreamReader sr = new StreamReader(ex.Response?.GetResponseStream() ?? Stream.Null))
                {
                    response_text = sr.ReadToEnd();
                }
                loger.LogMessage("blSelsaNor_Shipment, Method: ValidateSuburbAddress, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
            }
            catch (System.Exception ex)
            {
                // Any other failure leaves response_text empty and is only logged.
                loger.LogMessage("blSelsaNor_Shipment, Method: ValidateSuburbAddress, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
            }


            return response_text;
        }

        /// <summary>
        /// Follows the same reply convention as AddShipmentDetails, but expects "Label Updated" in
        /// column 1. It returns the ID from column 0, or 0 for any other status.
        /// </summary>
        public int UpdateShipmentLabelDetails(CreateLabelModel obj)
        {
            int result = 0;
            var response = new IntegrationService.MsServices.msTransaction_MS().UpdateShipmentLabelDetails(obj);
            DataTable dt = JsonConvert.DeserializeObject<System.Data.DataTable>(response);
            if (dt.Rows[0].ItemArray[1].ToString() == "Label Updated")
            {
                result = Convert.ToInt32(dt.Rows[0].ItemArray[0]);
            }

            return result;
        }
        /// <summary>
        /// Wraps one logged request or response body with its headers and method name under the
        /// order ID, and awaits the service call that stores it.
        /// </summary>
        public async Task SaveLogisticRequestResponse(string body, string header, string bodyType, string methodName, int OrderDetailId)
        {
            LogisticRequestResponseModel logisticRequestResponse = new LogisticRequestResponseModel
            {
                Body = body,
                BodyType = bodyType,
                Header = header,
                MethodName = methodName,
                OrderDetailId = OrderDetailId
            };
            await new msTransaction_MS().SaveLogisticRequestResponse(logisticRequestResponse);
        }

        /// <summary>
        /// Uncached lookup of the partner defaults. GetShipmentDefaultsDetails calls it only on a
        /// cache miss.
        /// </summary>
        public AustralianPostDefaultsModel GetShipmentDefaults(int EnterprisePartnerID)
        {
            return new msEnterprisesConfiguration().GetShipmentDefaults(EnterprisePartnerID);
        }

       
        /// <summary>
        /// Returns null instead of throwing when the logging service call fails, so callers must
        /// allow a null result.
        /// </summary>
        public ErrorModel LogError(ErrorModel error)
        {
            try
            {
                return new msTransaction_MS().loggerror(error);
            }
            catch (Exception)
            {

                return null;
            }

        }
        /// <summary>
        /// Fills the two caller-supplied request models in place and returns nothing. It also
        /// refreshes the connection fields that a later PostShipment reads.
        /// </summary>
        public void GetShipmentDetailsForApi(CreateShipmentOrder obj, CreateShipmentsModel _createShipments, CreateLabelModel _createLabel)
        {
            try
            {
                var objShipmentDefaultModel = GetShipmentDefaultsDetails(EnterprisePartnerID);

                Address from = new Address();

                Address to = new Address();

                PreferencesLabel prefs = new PreferencesLabel();

                GroupsLabel group = new GroupsLabel();

                List<GroupsLabel> groupList = new List<GroupsLabel>();

                List<Item> items = new List<Item>();

                Item itm = new Item();

                Shipment shipment = new Shipment(from, to);
                List<Shipment> shipments = new List<Shipment>();
                API_SCHEME = objShipmentDefaultModel.API_SCHEME;
                API_KEY = objShipmentDefaultModel.API_KEY;
                API_PORT = objShipmentDefaultModel.API_PORT;
                API_PWD = objShipmentDefaultModel.API_PWD;
                API_BASE_URL = objShipmentDefaultModel.API_BASE_URL;
                API_HOST = objShipmentDefaultModel.API_HOST;
                ACCOUNT_NO = objShipmentDefaultModel.ACCOUNT_NO;
                groupList.Add(group);
                prefs.setGroupList(groupList);
                _createLabel.preferences = prefs;
                _createLabel.wait_for_label_url = objShipmentDefaultModel.wait_for_label_url;

                // The sender is the customer. Non-empty address lines are added in order, up to
                // three, and suburb and state are upper-cased. A null suburb or state throws, and
                // the error is logged and rethrown.
                from.name = obj.fromName;
                if (!string.IsNullOrEmpty(obj.fromAddress1))
                { from.addLine(obj.fromAddress1); }
                if (!string.IsNullOrEmpty(obj.fromAddress2))
                { from.addLine(obj.fromAddress2); }
                if (!string.IsNullOrEmpty(obj.fromAddress3))
                { from.addLine(obj.fromAddress3); }
                from.suburb = obj.fromSuburb.ToUpper();
                from.email = obj.fromEmail;
                from.postcode = obj.fromPostcode;
                from.state = obj.fromState.ToUpper();
                from.phone = obj.fromPhone;

                // The receiver is the partner's configured return address from the defaults, not
                // anything in the order.
                to.name = objShipmentDefaultModel.name;
                to.business_name = objShipmentDefaultModel.business_name;
                if (!string.IsNullOrEmpty(objShipmentDefaultModel.Address1))
                { to.addLine(objShipmentDefaultModel.Address1); }
                if (!string.IsNullOrEmpty(objShipmentDefaultModel.Address2))
                { to.addLine(objShipmentDefaultModel.Address2); }
                if (!string.IsNullOrEmpty(objShipmentDefaultModel.Address3))
                { to.addLine(objShipmentDefaultModel.Address3); }
                to.suburb = objShipmentDefaultModel.suburb;
                to.postcode = objShipmentDefaultModel.postcode;
                to.email = objShipmentDefaultModel.email;
                to.state = objShipmentDefaultModel.state;
                to.phone = objShipmentDefaultModel.phone;


                // Each order line becomes one item with product_id "PR". movement_type is set
                // inside the loop, so an order with no lines leaves it unset.
                foreach (var item in obj.items)
                {
                    itm = new Item();
                    shipment.movement_type = "RETURN";
                    itm.product_id = "PR";
                    itm.item_reference = item.itemReference;
                    itm.item_description = item.itemDescription;
                    items.Add(itm);
                }

                // Both references carry the order ID: order 1234 gives shipment_reference "1234"
                // and customer_reference_1 "Transaction ID : 1234".
                shipment.shipment_reference = obj.OrderDetailId.ToString();
                shipment.customer_reference_1 = "Transaction ID : " + obj.OrderDetailId.ToString();

                // Label layout, branding and offsets come from the defaults, and the group name is
                // always "Parcel Post".
                group.branded = objShipmentDefaultModel.branded;
                group.layout = objShipmentDefaultModel.layout;
                group.left_offset = objShipmentDefaultModel.left_offset;
                group.top_offset = objShipmentDefaultModel.top_offset;
                group.group = "Parcel Post";

                prefs.format = objShipmentDefaultModel.LabelFormat;
                prefs.type = objShipmentDefaultModel.labelType;

                // Exactly one shipment is produced. This matches AddShipmentDetails and
                // CreateCustomLabelForAustralianPost, which read only shipments[0].
                shipment.setItemList(items);
                shipments.Add(shipment);

                _createShipments.setShipments(shipments);
            }
            catch (Exception ex)
            {
                // Unlike most methods here it rethrows, so a bad order aborts the caller instead
                // of sending a half-built request.
                loger.LogMessage("blSelsaNor_Shipment, Method: GetShipmentDetailsForApi, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
                throw;
            }
        }

        /// <summary>
        /// WebApiUrl is a path relative to the configured base. The connection fields must already
        /// be loaded, or the URL and credentials are built from empty strings. It returns the
        /// success body, the error body, or an empty string.
        /// </summary>
        public string PostShipment(string WebApiUrl, dynamic obj)
        {
            string response_text = string.Empty;
            WebApiUrl = CreateAPIURL(WebApiUrl);
            try
            {
                HttpWebRequest httprequest = (HttpWebRequest)WebRequest.Create(WebApiUrl);
                httprequest.Method = "POST";
                httprequest.ContentType = "application/json";
                httprequest.Headers.Add("account-number", ACCOUNT_NO);
                string encoded = API_KEY + ":" + API_PWD;
                encoded = Convert.ToBase64String(Encoding.Default.GetBytes(encoded));
                httprequest.Host = API_HOST;
                httprequest.Accept = "*";
                httprequest.Headers["Authorization"] = "Basic " + encoded;

                // Json.NET serializes obj, and the body is sent as UTF-8. Content-Length is set to
                // the byte count, which differs from the character count once non-ASCII text is
                // present.
                dynamic jsonObject = JsonConvert.SerializeObject(obj);
                var byteArray = Encoding.UTF8.GetBytes(jsonObject);
                httprequest.ContentLength = byteArray.Length;
                using (Stream stream_Data = httprequest.GetRequestStream())
                {
                    stream_Data.Write(byteArray, 0, byteArray.Length);
                }

                response = (HttpWebResponse)httprequest.GetResponse();
                response_text = new StreamReader(response.GetResponseStream()).ReadToEnd();

            }
            catch (WebException ex)
            {
                // Same error handling as ValidateSuburbAddress: an HTTP error body is returned,
                // and a missing response gives an empty string.
                using (StreamReader sr = new StreamReader(ex.Response?.GetResponseStream() ?? Stream.Null))
                {
                    response_text = sr.ReadToEnd();
                }
                loger.LogMessage("blSelsaNor_Shipment, Method: Post, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
            }
            catch (System.Exception ex)
            {
                loger.LogMessage("blSelsaNor_Shipment, Method: Post, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
            }
            return response_text;
        }

        /// <summary>
        /// Plain concatenation that inserts only ":" between host and port. The stored scheme must
        /// therefore already end in "://", and the base URL must carry its own slashes.
        /// </summary>
        private string CreateAPIURL(string s_path)
        {
            return API_SCHEME + API_HOST + ":" + API_PORT + API_BASE_URL + (s_path);
        }

        /// <summary>
        /// Uploads one or more Base64 PDFs, separated by '#', to ftpFolder as OrderDetailId-named
        /// files. It returns fixed success statuses and throws on the first failed upload.
        /// </summary>
        public async Task<ShipmentResponseModel> UploadtoSftp(string base64LogisticLabel, string OrderDetailId,string labelId)
        {
            //Remove Undefined
            base64LogisticLabel = base64LogisticLabel.Replace("undefined", "");
            // Trailing separators are dropped so no empty final part is uploaded; "A#B#" becomes
            // "A#B" and splits into two parts.
            base64LogisticLabel = base64LogisticLabel.TrimEnd('#');
            string[] allBase64StringArray = base64LogisticLabel.Split('#');
            ShipmentResponseModel shipmentResponseModel = new ShipmentResponseModel();
            string fileName = string.Empty;
            string uploadedSftpFileName = "";
            int part = 0;
            foreach (string singleBase64String in allBase64StringArray)
            {
                string shipmentFileExtension = "pdf";
                // The first part keeps the plain name and later parts get a suffix. For order 1234
                // and three parts, part counts 1, 2 and 3 give 1234.pdf, 1234_2.pdf and
                // 1234_3.pdf.
                fileName = OrderDetailId + (++part > 1 ? "_" + part : "") + "." + shipmentFileExtension;
                // A new SFTP connection is opened and closed for every part.
                using (SftpClient client = new SftpClient(ShipmentAppSettings.ftp, ShipmentAppSettings.ftpPort,
                   ShipmentAppSettings.ftpUserName, ShipmentAppSettings.ftpPassword))
                {
                    try
                    {
                        client.Connect();
                        byte[] bytes = Convert.FromBase64String(singleBase64String);
                        // The target folder is created on first use, so the first upload to a
                        // fresh server does not fail on a missing directory.
                        if (!client.Exists(ShipmentAppSettings.ftpFolder))
                        {
                            client.CreateDirectory(ShipmentAppSettings.ftpFolder);
                        }
                        using (MemoryStream ms = new MemoryStream(bytes))
                        {
                            ms.Position = 0;
                            client.UploadFile(ms, ShipmentAppSettings.ftpFolder + "/" + fileName);
                            uploadedSftpFileName += fileName + "/";
                        }
                        loger.LogMessage("blSelsaNor_Shipment, Method : UploadtoSftp :=============== File Upload ===========", FileLogger.MessageType.Information);
                    }
                    catch (Exception ex)
                    {
                        loger.LogMessage("blSelsaNor_Shipment, Method : UploadtoSftp, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
                        // A failed part ends the loop and propagates. Parts uploaded before it
                        // stay on the server.
                        throw;
                    }
                    finally
                    {
                        client.Disconnect();
                        loger.LogMessage("blSelsaNor_Shipment, Method : UploadtoSftp :=============== END===========", FileLogger.MessageType.Completion);
                    }
                }
            }

            // The statuses are fixed strings. FTPPath names only the last file written, for
            // example ftpFolder/1234_3.pdf when there are three parts.
            shipmentResponseModel.ShipmentStatus = "Shipment Created";
            shipmentResponseModel.LabelStatus = "Label Generated";
            shipmentResponseModel.LabelId = labelId;
            shipmentResponseModel.FTPPath = ShipmentAppSettings.ftpFolder + "/" + fileName;
            return shipmentResponseModel;
        }

        /// <summary>
        /// Downloads ftpFolderName/imageName and returns its bytes as Base64. Unlike the other
        /// readers, which build OrderDetailId.pdf names, it takes the file name from the request.
        /// </summary>
        public string GetIdentityTypeLabel(CreateIdentityTypeOrder obj, HttpRequestHeaders _request)
        {
            try
            {
                string ftpFolder = ShipmentAppSettings.ftpFolderName + "/" + obj.imageName.ToString();
                using (SftpClient client = new SftpClient(ShipmentAppSettings.ftp, ShipmentAppSettings.ftpPort,
                   ShipmentAppSettings.ftpUserName, ShipmentAppSettings.ftpPassword))
                {
                    try
                    {
                        client.Connect();

                        // The file is downloaded into memory, and the buffer becomes the Base64
                        // result; nothing is written to local disk.
                        MemoryStream ms = new MemoryStream();
                        ms.Position = 0;
                        client.DownloadFile(ftpFolder, ms);

                        byte[] buffer = ms.ToArray();
                        return Convert.ToBase64String(buffer);
                    }
                    catch (Exception ex)
                    {
                        loger.LogMessage("blSelsaNor_Shipment, Method : GetIdentityTypeLabel, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
                        // Failures inside and outside the connection block both return an empty
                        // string, so callers cannot tell a missing file from a connection error.
                        return string.Empty;
                    }
                    finally
                    {
                        client.Disconnect();
                    }
                }
            }
            catch (Exception ex)
            {
                loger.LogMessage("blSelsaNor_Shipment, Method: Post, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads ftpFolder/OrderDetailId.pdf, the name UploadtoSftp gives a single label or the
        /// first part of several. It returns Base64, or an empty string on any failure.
        /// </summary>
        public string GetShipmentLabel(CreateShipmentOrder obj, HttpRequestHeaders _request)
        {
            try
            {
                string ftpFolder = ShipmentAppSettings.ftpFolder + "/" + obj.OrderDetailId.ToString() + ".pdf";
                using (SftpClient client = new SftpClient(ShipmentAppSettings.ftp, ShipmentAppSettings.ftpPort,
                   ShipmentAppSettings.ftpUserName, ShipmentAppSettings.ftpPassword))
                {
                    try
                    {
                        client.Connect();

                        MemoryStream ms = new MemoryStream();
                        ms.Position = 0;
                        client.DownloadFile(ftpFolder, ms);

                        byte[] buffer = ms.ToArray();
                        return Convert.ToBase64String(buffer);
                    }
                    catch (Exception ex)
                    {
                        loger.LogMessage("blSelsaNor_Shipment, Method : GetShipmentLabel, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
                        return string.Empty;
                    }
                    finally
                    {
                        client.Disconnect();
                    }
                }
            }
            catch (Exception ex)
            {
                loger.LogMessage("blSelsaNor_Shipment, Method: Post, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
                return string.Empty;
            }
        }

        /// <summary>
        /// Same pattern as GetShipmentLabel, but it reads from ftpInspectedLabelFolder.
        /// </summary>
        public string GetPrintLabel(OrderDetails obj, HttpRequestHeaders _request)
        {
            MemoryStream ms = new MemoryStream();
            try
            {
                string ftpFolder = ShipmentAppSettings.ftpInspectedLabelFolder + "/" + obj.OrderDetailID.ToString() + ".pdf";
                using (SftpClient client = new SftpClient(ShipmentAppSettings.ftp, ShipmentAppSettings.ftpPort,
                   ShipmentAppSettings.ftpUserName, ShipmentAppSettings.ftpPassword))
                {
                    try
                    {
                        client.Connect();
                        ms.Position = 0;
                        client.DownloadFile(ftpFolder, ms);

                        byte[] buffer = ms.ToArray();
                        return Convert.ToBase64String(buffer);
                    }
                    catch (Exception ex)
                    {
                        loger.LogMessage("blSelsaNor_Shipment, Method : GetShipmentLabel, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
                        return string.Empty;
                    }
                    finally
                    {
                        client.Disconnect();
                    }
                }
            }
            catch (Exception ex)
            {
                loger.LogMessage("blSelsaNor_Shipment, Method: Post, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns, as Base64, the merged document that MergedDocUploadtoSftp stored under
        /// ftpDocumentprintingFolder for this order, or an empty string on failure.
        /// </summary>
        public string DownloadShipmentDocument(DocumentShipmentModel obj, HttpRequestHeaders _request)
        {
            try
            {
                string ftpFolder = ShipmentAppSettings.ftpDocumentprintingFolder + "/" + obj.OrderDetailID.ToString() + ".pdf";
                using (SftpClient client = new SftpClient(ShipmentAppSettings.ftp, ShipmentAppSettings.ftpPort,
                   ShipmentAppSettings.ftpUserName, ShipmentAppSettings.ftpPassword))
                {
                    try
                    {
                        client.Connect();

                        MemoryStream ms = new MemoryStream();

                        ms.Position = 0;
                        client.DownloadFile(ftpFolder, ms);

                        byte[] buffer = ms.ToArray();
                        ms.Flush();
                        return Convert.ToBase64String(buffer);
                    }
                    catch (Exception ex)
                    {
                        loger.LogMessage("blSelsaNor_Shipment, Method : DownloadShipmentDocument, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
                        return string.Empty;
                    }
                    finally
                    {
                        client.Disconnect();
                    }
                }
            }
            catch (Exception ex)
            {
                loger.LogMessage("blSelsaNor_Shipment, Method: Post, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
                return string.Empty;
            }
        }

        /// <summary>
        /// Downloads each order's merged document and appends all their pages into one PDF in list
        /// order. It returns the result as Base64, or an empty string if opening, merging or saving
        /// fails.
        /// </summary>
        public string GetPrintingDocumentPDF(List<DocumentShipmentModel> objList, HttpRequestHeaders _request)
        {
            string encodedString = string.Empty;
            byte[] buffer = null;
            var ftpFolder = ShipmentAppSettings.ftpDocumentprintingFolder;
            try
            {
                //Code to merge different pdf coming from multiple sftp paths
                using (PdfSharp.Pdf.PdfDocument finalPDF = new PdfDocument())
                {
                    for (int x = 0; x < objList.Count; x++)
                    {
                        // Each entry maps to ftpDocumentprintingFolder/OrderDetailID.pdf, the file
                        // MergedDocUploadtoSftp writes.
                        string orderDetailId = objList[x].OrderDetailID.ToString();
                        string ftpPath = ftpFolder + "/" + orderDetailId + ".pdf";

                        // Every entry opens its own SFTP connection, which is closed in the
                        // finally block.
                        using (SftpClient client = new SftpClient(ShipmentAppSettings.ftp, ShipmentAppSettings.ftpPort,
                           ShipmentAppSettings.ftpUserName, ShipmentAppSettings.ftpPassword))
                        {
                            try
                            {
                                client.Connect();

                                MemoryStream ms = new MemoryStream();

                                ms.Position = 0;
                                client.DownloadFile(ftpPath, ms);

                                buffer = ms.ToArray();
                                ms.Flush();

                            }
                            catch (Exception ex)
                            {
                                loger.LogMessage("blSelsaNor_Shipment, Method : GetPrintingDocumentPDF, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
                                // continue skips the merge for this entry, so a missing or
                                // unreadable file only drops that order's pages and does not reuse
                                // the previous buffer.
                                continue;
                            }
                            finally
                            {
                                client.Disconnect();
                            }
                        }

                        using (MemoryStream ms1 = new MemoryStream(buffer))
                        {
                            // The source is opened in Import mode because PdfSharp only allows
                            // pages from an import-mode document to be added to another document.
                            using (PdfSharp.Pdf.PdfDocument pdfFile = PdfSharp.Pdf.IO.PdfReader.Open(ms1, PdfDocumentOpenMode.Import))
                            {
                                CopyPages(pdfFile, finalPDF);
                            }
                        }
                    }

                    // Content streams are compressed before saving to keep the merged file
                    // smaller.
                    finalPDF.Options.CompressContentStreams = true;
                    finalPDF.Options.NoCompression = false;

                    using (MemoryStream ms1 = new MemoryStream())
                    {
                        finalPDF.Save(ms1);
                        encodedString = Convert.ToBase64String(ms1.ToArray());
                    }
                    return encodedString;
                }
            }
            catch (Exception ex)
            {
                loger.LogMessage("blSelsaNor_Shipment, Method: GetPrintingDocumentPDF, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
                return string.Empty;
            }
        }

        /// <summary>
        /// Appends every page of from to the end of to, in order. Both callers open from in Import
        /// mode, which PdfSharp requires for this.
        /// </summary>
        void CopyPages(PdfDocument from, PdfDocument to)
        {
            for (int i = 0; i < from.PageCount; i++)
            {
                to.AddPage(from.Pages[i]);
            }
        }
         /// <summary>
         /// Returns the partner's carrier and label defaults. It reads the cached JSON list when
         /// present and otherwise loads from the service and caches the result as a one-element
         /// list.
         /// </summary>
         public AustralianPostDefaultsModel GetShipmentDefaultsDetails( int EnterprisePartnerID)
        {
            List<AustralianPostDefaultsModel> _shipmentDefaultsModelList = new List<AustralianPostDefaultsModel>();
            AustralianPostDefaultsModel _shipmentDefaultsModel = null;           
            dynamic result = null;
            try
            {
                // Cache errors are only logged. A failed read leaves result null, which is then
                // treated as a miss.
                result = cm.Get<object>(CacheManager.CacheConstant.LogisticsDefault);
            }
            catch(Exception ex)
            {
                loger.LogMessage("blSelsaNor_Shipment, Method: GetShipmentDefaultsDetails, Exception: " + ex.Message, FileLogger.MessageType.Exception);
            }
            
            // A miss is either null or the literal text "[]", an empty cached list.
            if (result == null || result == "[]")
            {
                // If the service returns null, the cached list holds a single null, and null is
                // returned to the caller.
                _shipmentDefaultsModel = GetShipmentDefaults(EnterprisePartnerID);

                _shipmentDefaultsModelList.Add(_shipmentDefaultsModel);
                try
                {
                    // A failed cache write is only logged; the freshly loaded defaults are still
                    // returned.
                    cm.Set<IEnumerable<AustralianPostDefaultsModel>>(CacheManager.CacheConstant.LogisticsDefault, _shipmentDefaultsModelList);
                }
                catch (Exception ex)
                {
                    loger.LogMessage("blSelsaNor_Shipment, Method: GetShipmentDefaultsDetails SET, Exception: " + ex.Message, FileLogger.MessageType.Exception);
                }
            }
            else
            {
                // A hit is JSON text for a list, and only its first element is returned below.
                _shipmentDefaultsModelList = JsonConvert.DeserializeObject<List<AustralianPostDefaultsModel>>(result);
            }
            return _shipmentDefaultsModelList[0];
        }

        /// <summary>
        /// Loads document rows for the request and enriches each with phone-model details, matched
        /// on SKUID.
        /// </summary>
        public List<DocumentShipmentModel> GetShipmentDocumentDetails(DocumentShipmentModel obj)
        {
            var result = JsonConvert.DeserializeObject<List<DocumentShipmentModel>>(new IntegrationService.MsServices.msTransaction_MS().GetShipmentDocumentDetails(obj));
            msDeviceMaster _msDeviceMaster = new msDeviceMaster();
            var phoneModels = _msDeviceMaster.GetPhoneModels();
            var itemsModel = JsonConvert.DeserializeObject<MasterPhoneModelList>(phoneModels).Table;
            // This is an inner join: rows whose SKUID has no phone model are dropped. IMEI falls
            // back to SerialNumber when empty. For vendor "V", model "M", capacity 64 and unit
            // "GB", DeviceModel is "V M 64 GB" and StorageCapacity is "64 GB". With capacity 0,
            // DeviceModel ends after "V M " and StorageCapacity is "N.A.".
            return result.Join(itemsModel, c => c.SKUID, i => i.SKUID,
                           (c, i) => new DocumentShipmentModel
                           {
                               OrderDetailID = c.OrderDetailID,
                               TransactionAmount = c.TransactionAmount,
                               CustomerID = c.CustomerID,
                               CreatedDateUTC = c.CreatedDateUTC,
                               EmailAddress = c.EmailAddress,
                               FirstName = c.FirstName,
                               MiddleName = c.MiddleName,
                               LastName = c.LastName,
                               Address1 = c.Address1,
                               Address2 = c.Address2,
                               Address3 = c.Address3,
                               ContactNumber = c.ContactNumber,
                               StateCode = c.StateCode,
                               City = c.City,
                               PostCode = c.PostCode,
                               SKUID = c.SKUID,
                               IMEI = string.IsNullOrEmpty(c.IMEI) ? c.SerialNumber : c.IMEI,
                               IsDocumentGenerated = c.IsDocumentGenerated,
                               IsUploaded = c.IsUploaded,
                               DeviceModel = i.DeviceVendor + " " + i.DeviceModel + " " + (i.StorageCapacity!=0? i.StorageCapacity + " " + i.MeasurementUnitType : ""),
                               LanguageID = c.LanguageID,
                               SerialNumber = c.SerialNumber,
                               EnterprisePartnerID = c.EnterprisePartnerID,
                               DeviceModelName = i.DeviceModel,
                               MeasurementUnitType = i.MeasurementUnitType,
                               DeviceVendor = i.DeviceVendor,
                               StorageCapacity = i.StorageCapacity != 0 ? i.StorageCapacity + " " + i.MeasurementUnitType : "N.A.",
                               DeviceStatus = c.DeviceStatus,
                               QuotedDate = c.QuotedDate,
                           }).ToList();
        }

        /// <summary>
        /// Passes the request through and deserializes the service's JSON into document rows.
        /// </summary>
        public List<DocumentShipmentModel> GetShipmentDownloadedDocument(DocumentShipmentModel obj)
        {
            return JsonConvert.DeserializeObject<List<DocumentShipmentModel>>(new IntegrationService.MsServices.msTransaction_MS().GetShipmentDownloadedDocument(obj));
        }

        /// <summary>
        /// Builds a return-kit PDF from an HTML cover page and the carrier label PDF, then stores
        /// it via MergedDocUploadtoSftp. Any failure is logged and rethrown. It needs
        /// HttpContext.Current, so it only works inside an ASP.NET request.
        /// </summary>
        public void UpdateShipmentDocument(CreateShipmentOrder item, string base64LogisticLabel)
        {
            byte[] buffer = null;
            var pagenumberList = new List<int>();
            try
            {
                string htmlToPdfExePath = System.Configuration.ConfigurationManager.AppSettings["HtmltoPdfExePath"];
                string templatePath = "";
                string templateBasePath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                // Language 0 falls back to 1, and DeviceCategoryID above 1 adds "_ITAD". For
                // partner 5, language 0 and category 2, the first page is read from
                // MailTemplateFolder + "5/1_ITAD" + ReturnKitFirstPage.
                int languageCode = item.LanguageID == 0 ? 1 : item.LanguageID;
                string ITADFolderName = item.DeviceCategoryID > 1 ? "_ITAD": "";
                if (item.EnterprisePartnerID > 0)
                {
                    templatePath = templateBasePath + item.EnterprisePartnerID + "/" + languageCode + ITADFolderName + System.Configuration.ConfigurationManager.AppSettings["ReturnKitFirstPage"].ToString();
                    string webBaseUrl = JsonConvert.DeserializeObject<WebsiteCommon>(System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(templateBasePath + item.EnterprisePartnerID + "/" + languageCode+"/WebsiteURL.json"))).WebsiteURL;
                }
                else
                {
                    templatePath = templateBasePath + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["ReturnKitFirstPage"].ToString();
                }

                // Combines the current request's scheme, host and port with the template folder,
                // minus its leading '~' and '/', then partner and language. This gives templates
                // an absolute base for {{appBaseUrl}}.
                string appBaseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
                appBaseUrl = appBaseUrl + templateBasePath.TrimStart(new char[] { '~', '/' }) + item.EnterprisePartnerID + "/" + languageCode;

                string firstPageHtmlContent = System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));

                string webBaseUrlSecondPageTemplatePath = string.Empty;
                // The second-page path never takes the "_ITAD" suffix. The variable set here
                // finally holds ContactEmail, and it fills {{ContactEmail}} on the first page.
                if (item.EnterprisePartnerID > 0)
                {
                    templatePath = templateBasePath + item.EnterprisePartnerID + "/" + languageCode + System.Configuration.ConfigurationManager.AppSettings["ReturnKitSecondPage"].ToString();
                    WebsiteCommon websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(templateBasePath + item.EnterprisePartnerID + "/" + languageCode + "/WebsiteURL.json")));
                    webBaseUrlSecondPageTemplatePath = websiteCommon.WebsiteURL;
                    webBaseUrlSecondPageTemplatePath = websiteCommon.ContactEmail;
                }
                else
                {
                    templatePath = templateBasePath + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["ReturnKitSecondPage"].ToString();
                }

                string secondPageHtmlContent = System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));

                // Code 128 barcode image of the order ID, returned as a Base64 string and embedded
                // below as a data URI.
                string returnTypeBarcode = Common.BarcodeAsBytes(item.OrderDetailId.ToString(), BarcodeType.CODE128, "100");

                // User-entered names and address parts are HTML-encoded; model, currency, price
                // and country are inserted as they are.
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{CustomerName}}", HttpUtility.HtmlEncode(item.FirstName));
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{OrderDetailID}}", item.OrderDetailId.ToString());
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{Model}}", item.DeviceModelName);
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{CurrencySymbol}}", item.CurrencySymbol);
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{QuotedPrice}}", item.TransactionAmount);
                // The date is today's UTC date as day/month/year, for example "05/03/2024".
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{CreatedDate}}", DateTime.UtcNow.ToString("dd/MM/yyyy"));
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{ContactEmail}}", webBaseUrlSecondPageTemplatePath);
                // Dashes in ValidUpto become slashes. A null ValidUpto passes null to Replace,
                // which removes the placeholder.
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{ValidUpto}}", item.ValidUpto?.Replace('-', '/'));
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{appBaseUrl}}", appBaseUrl);
                // The two display values are opposites chosen by a substring test on DeviceVendor,
                // so exactly one of the two table rows is shown. A null DeviceVendor throws.
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{IsFMIPDisplay}}", item.DeviceVendor.Contains("Apple") ? "table-row" : "none");
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{DisplayMemoryCard}}", item.DeviceVendor.Contains("Apple") ? "none" : "table-row");
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{FirstName}}", HttpUtility.HtmlEncode(item.FirstName));
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{LastName}}", HttpUtility.HtmlEncode(item.LastName));
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{FromAddress1}}", HttpUtility.HtmlEncode(item.fromAddress1));
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{FromAddress2}}", HttpUtility.HtmlEncode(item.fromAddress2));
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{FromCity}}", HttpUtility.HtmlEncode(item.fromCity));
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{FromState}}", HttpUtility.HtmlEncode(item.fromState));
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{FromPostCode}}", HttpUtility.HtmlEncode(item.fromPostcode));
                firstPageHtmlContent = firstPageHtmlContent.Replace("{{FromCountry}}", item.CountryName);
                // The second template gets the label and the order barcode as PNG data URIs.
                secondPageHtmlContent = secondPageHtmlContent.Replace("{{SwissPostShipmentLabel}}", "data:image/png;base64," + base64LogisticLabel);

                secondPageHtmlContent = secondPageHtmlContent.Replace("{{OrderDetailID}}", item.OrderDetailId.ToString());
                secondPageHtmlContent = secondPageHtmlContent.Replace("{{OrderDetailIdBarcode}}", "data:image/png;base64," + returnTypeBarcode);

                // For order 1234 the converter is given the name "1234.pdf".
                string filepath = string.Empty;
                filepath += item.OrderDetailId;
                filepath += ".pdf";//for the first pdf

                // Only the first page is rendered from HTML. The label bytes are used directly as
                // the second PDF, so base64LogisticLabel must be the Base64 text of a PDF.
                byte[] firstHtmlPageContent = Common.ConvertHtmlStringPDF(firstPageHtmlContent, htmlToPdfExePath, filepath, "", "", "");
                byte[] secondHtmlPageContent = System.Convert.FromBase64String(base64LogisticLabel);

                using (MemoryStream ms1 = new MemoryStream(firstHtmlPageContent))
                {
                    using (MemoryStream ms2 = new MemoryStream(secondHtmlPageContent))
                    {
                        using (PdfSharp.Pdf.PdfDocument demopdfFile = PdfSharp.Pdf.IO.PdfReader.Open(ms1, PdfDocumentOpenMode.Import))
                        {
                            using (PdfSharp.Pdf.PdfDocument pdfFile = PdfSharp.Pdf.IO.PdfReader.Open(ms2, PdfDocumentOpenMode.Import))
                            {

                                using (PdfSharp.Pdf.PdfDocument outputDocument = new PdfSharp.Pdf.PdfDocument())
                                {
                                    // Cover pages come first, then all label pages, in their
                                    // original order.
                                    CopyPages(demopdfFile, outputDocument);
                                    CopyPages(pdfFile, outputDocument);

                                    outputDocument.Options.CompressContentStreams = true;
                                    outputDocument.Options.NoCompression = false;

                                    using (MemoryStream secms = new MemoryStream())
                                    {
                                        outputDocument.Save(secms);
                                        buffer = secms.ToArray();
                                    }
                                }
                            }
                        }
                    }
                }

                // A false result from the upload becomes an exception, so the caller sees the
                // failure through the rethrow below.
                var encdocstring = System.Convert.ToBase64String(buffer);
                if (!MergedDocUploadtoSftp(encdocstring, item.OrderDetailId))
                {
                    throw new Exception("the document of " + item.OrderDetailId + " was not uploaded");
                }
            }
            catch (Exception ex)
            {
                loger.LogMessage("blSelsaNor_Shipment, Method: UpdateShipmentDocument SET, Exception: " + ex.Message, FileLogger.MessageType.Exception);
                throw;
            }
            return;
        }

        /// <summary>
        /// Sends the status update to the service and always returns a new empty list, whatever the
        /// service answers.
        /// </summary>
        public List<DocumentShipmentModel> UpdateShipmentDocumentStatus(List<DocumentShipmentModel> objList)
        {
            new msTransaction_MS().UpdateShipmentDocument(objList);
            return new List<DocumentShipmentModel>();
        }

        /// <summary>
        /// Sends the status update, then reloads document details for the partners of the first
        /// entry with IsEncrypted set. objList must hold at least one element, or indexing [0]
        /// throws.
        /// </summary>
        public List<DocumentShipmentModel> GetShipmentDocumentStatus(List<DocumentShipmentModel> objList)
        {
            var result = JsonConvert.DeserializeObject<List<DocumentShipmentModel>>(new IntegrationService.MsServices.msTransaction_MS().UpdateShipmentDocument(objList));
            DocumentShipmentModel doc = new DocumentShipmentModel();
            doc.IsEncrypted = true;
            doc.EnterprisePartnerList = objList[0].EnterprisePartnerList;
            return GetShipmentDocumentDetails(doc);
        }

        /// <summary>
        /// Writes a Base64 PDF to ftpDocumentprintingFolder/OrderDetailId.pdf, creating the folder
        /// if needed and replacing any earlier file of that name. It returns false on any failure
        /// instead of throwing.
        /// </summary>
        public bool MergedDocUploadtoSftp(string encodedString, int OrderDetailId)
        {
            string fileName = string.Empty;
            string uploadedSftpFileName = "";
            string shipmentFileExtension = "pdf";
            var isSuccess = false;
            fileName = OrderDetailId + "." + shipmentFileExtension;
            using (SftpClient client = new SftpClient(ShipmentAppSettings.ftp, ShipmentAppSettings.ftpPort,
               ShipmentAppSettings.ftpUserName, ShipmentAppSettings.ftpPassword))
            {
                try
                {
                    client.Connect();
                    byte[] bytes = Convert.FromBase64String(encodedString);
                    if (!client.Exists(ShipmentAppSettings.ftpDocumentprintingFolder))
                    {
                        client.CreateDirectory(ShipmentAppSettings.ftpDocumentprintingFolder);
                    }
                    using (MemoryStream ms = new MemoryStream(bytes))
                    {
                        ms.Position = 0;
                        client.UploadFile(ms, ShipmentAppSettings.ftpDocumentprintingFolder + "/" + fileName);
                        uploadedSftpFileName += fileName + "/";
                    }
                    // Set only after the upload completes, so an error in decoding, connecting or
                    // writing leaves the result false.
                    isSuccess = true;
                    loger.LogMessage("blSelsaNor_Shipment, Method : MergedDocUploadtoSftp :=============== File Upload ===========", FileLogger.MessageType.Information);
                }
                catch (Exception ex)
                {
                    loger.LogMessage("blSelsaNor_Shipment, Method : MergedDocUploadtoSftp, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
                }
                finally
                {
                    client.Disconnect();
                    loger.LogMessage("blSelsaNor_Shipment, Method : MergedDocUploadtoSftp :=============== END===========", FileLogger.MessageType.Completion);
                }
            }
            return isSuccess;
        }
        /// <summary>
        /// Renders the first page of a Base64 PDF to a PNG with Ghostscript and returns the PNG as
        /// Base64, or an empty string on failure. It uses files under
        /// ShipmentDocumentTemplateFolder/GeneratedDocuments, named by order ID, and deletes them
        /// afterwards.
        /// </summary>
        public string PDF2ImageConversion(string pdfEncodedString, string OrderDetailId)
        {
            string shipmentGeneratedDirectory = System.Configuration.ConfigurationManager.AppSettings["ShipmentDocumentTemplateFolder"].ToString() + "GeneratedDocuments/";
            string filename = HttpContext.Current.Server.MapPath(shipmentGeneratedDirectory + OrderDetailId + ".png");
            string tempfile = HttpContext.Current.Server.MapPath(shipmentGeneratedDirectory + OrderDetailId + ".pdf");
            // The PDF is written before the try block, so a bad Base64 string or an unwritable
            // folder throws to the caller.
            File.WriteAllBytes(tempfile, Convert.FromBase64String(pdfEncodedString));
            string base64String = string.Empty;
            try
            {
                // If a PNG of that name already exists, it is read as is and not rendered again.
                if (!new FileInfo(filename).Exists.Equals(true))
                {
                    // Png16m is Ghostscript's 24-bit colour PNG device. Only page 1 is rendered,
                    // at 200 dpi on both axes, with anti-aliasing on text and graphics.
                    GhostscriptPngDevice device = new GhostscriptPngDevice(GhostscriptPngDeviceType.Png16m);

                    device.GraphicsAlphaBits = GhostscriptImageDeviceAlphaBits.V_2;
                    device.TextAlphaBits = GhostscriptImageDeviceAlphaBits.V_2;
                    device.ResolutionXY = new GhostscriptImageDeviceResolution(200, 200);
                    device.InputFiles.Add(tempfile);
                    //pages to convert
                    device.Pdf.FirstPage = 1;
                    device.Pdf.LastPage = 1;
                    device.PostScript = string.Empty;
                    device.OutputPath = filename;
                    device.Process();
                }
                base64String = Convert.ToBase64String(File.ReadAllBytes(filename));


            }
            catch (Exception ex)
            {
                loger.LogMessage("blSelsaNor_Shipment, Method : PDF2ImageConversion, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Exception);
            }
            finally
            {
                // Both working files are removed whether the conversion succeeded or not, so
                // nothing is left in the folder after a call.
                if (File.Exists(tempfile))
                {
                    File.Delete(tempfile);
                }
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
            }
            return base64String;
        }

        /// <summary>
        /// Renders a custom label PDF from the partner template, carrying an order-ID barcode and a
        /// barcode of the prefixed article ID. It returns Base64, or an empty string on any
        /// failure.
        /// </summary>
        public string CreateCustomLabelForAustralianPost(CreateShipmentsModel obj, int OrderDetailId, string DefaultPrefixString)
        {
            try
            {
                loger.LogMessage("API : blSelsaNor_Shipment, Method : CreateCustomLabel , Message - OrderDetailId - " + OrderDetailId, FileLogger.MessageType.Completion);
                string htmlToPdfExePath = System.Configuration.ConfigurationManager.AppSettings["HtmltoPdfExePath"];
                string templatePath = "";
                string webBaseUrl = string.Empty;
                // Reads the article ID of the first item in the first shipment; an empty shipment
                // or item list fails into the catch block.
                var articleId = obj.shipments[0].items[0].tracking_details.article_id;
                string templateBasePath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                // Always uses language 1 and the instance's EnterprisePartnerID, with the
                // DefaultTemplate folder when that ID is zero.
                int languageCode = 1;
                if (EnterprisePartnerID > 0)
                {
                    templatePath = templateBasePath + EnterprisePartnerID + "/" + languageCode + System.Configuration.ConfigurationManager.AppSettings["CustomAuspostLabelTemplatePath"].ToString();
                    webBaseUrl = JsonConvert.DeserializeObject<WebsiteCommon>(System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(templateBasePath + EnterprisePartnerID + "/" + languageCode + "/WebsiteURL.json"))).WebsiteURL;
                }
                else
                {
                    templatePath = templateBasePath + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["CustomAuspostLabelTemplatePath"].ToString();
                }

                string appBaseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
                appBaseUrl = appBaseUrl + templateBasePath.TrimStart(new char[] { '~', '/' }) + EnterprisePartnerID + "/" + languageCode;

                string pdfcontent = System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));

                string returnTypeBarcode = Common.BarcodeAsBytes(OrderDetailId.ToString(), BarcodeType.CODE128, "100");
                // The prefix appears only in the barcode. With DefaultPrefixString "P" and article
                // "A1", the barcode encodes "PA1", while {{CustomArticleId}} shows "A1".
                string article_id_barcode = Common.BarcodeAsBytes(DefaultPrefixString+ articleId, BarcodeType.CODE128, "100");

                string htmlString = pdfcontent.Replace("{{appBaseUrl}}", appBaseUrl)
                    .Replace("{{OrderDetailID}}", OrderDetailId.ToString())
                    .Replace("{{article_id_barcode}}", "data:image/png;base64," + article_id_barcode)
                    .Replace("{{OrderDetailIdBarcode}}", "data:image/png;base64," + returnTypeBarcode)
                    .Replace("{{CustomArticleId}}", articleId);

                string filepath = string.Empty;
                filepath += OrderDetailId;
                filepath += ".pdf";
                // The order ID names the converter's output, for example "1234.pdf"; the returned
                // bytes are the rendered PDF.
                byte[] bytes = Common.ConvertHtmlStringPDF(htmlString, htmlToPdfExePath, filepath, "", "", "");

                return Convert.ToBase64String(bytes);
            }
            catch (Exception ex)
            {
                // The whole exception is logged, not just its message, and the empty string tells
                // the caller no label was made.
                loger.LogMessage("API : blSelsaNor_Shipment, Method : CreateCustomLabel , Exception - " + ex, FileLogger.MessageType.Exception);
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same label template setting as CreateCustomLabelForAustralianPost but takes the
        /// partner from obj. It returns Base64, or an empty string on failure.
        /// </summary>
        public string CreateCustomLabelForDHLPost(CreateShipmentOrder obj, int OrderDetailId)
        {
            try
            {
                loger.LogMessage("API : blSelsaNor_Shipment, Method : CreateCustomLabel , Message - OrderDetailId - " + OrderDetailId, FileLogger.MessageType.Completion);
                string htmlToPdfExePath = System.Configuration.ConfigurationManager.AppSettings["HtmltoPdfExePath"];
                string templatePath = "";
                string webBaseUrl = string.Empty;
                string templateBasePath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                int languageCode = 1;
                if (obj.EnterprisePartnerID > 0)
                {
                    templatePath = templateBasePath + obj.EnterprisePartnerID + "/" + languageCode + System.Configuration.ConfigurationManager.AppSettings["CustomAuspostLabelTemplatePath"].ToString();
                    webBaseUrl = JsonConvert.DeserializeObject<WebsiteCommon>(System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(templateBasePath + obj.EnterprisePartnerID + "/" + languageCode + "/WebsiteURL.json"))).WebsiteURL;
                }
                else
                {
                    templatePath = templateBasePath + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["CustomAuspostLabelTemplatePath"].ToString();
                }

                string appBaseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
                appBaseUrl = appBaseUrl + templateBasePath.TrimStart(new char[] { '~', '/' }) + obj.EnterprisePartnerID + "/" + languageCode;

                string pdfcontent = System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(templatePath));

                string returnTypeBarcode = Common.BarcodeAsBytes(OrderDetailId.ToString(), BarcodeType.CODE128, "100");
                // Both barcodes encode the order ID here; no article ID is involved.
                string article_id_barcode = Common.BarcodeAsBytes(OrderDetailId.ToString(), BarcodeType.CODE128, "100");

                // {{CustomArticleId}} is not replaced, so it stays in the output if the template
                // contains it.
                string htmlString = pdfcontent.Replace("{{appBaseUrl}}", appBaseUrl)
                    .Replace("{{OrderDetailID}}", OrderDetailId.ToString())
                    .Replace("{{article_id_barcode}}", "data:image/png;base64," + article_id_barcode)
                    .Replace("{{OrderDetailIdBarcode}}", "data:image/png;base64," + returnTypeBarcode);

                string filepath = string.Empty;
                filepath += OrderDetailId;
                filepath += ".pdf";
                byte[] bytes = Common.ConvertHtmlStringPDF(htmlString, htmlToPdfExePath, filepath, "", "", "");

                return Convert.ToBase64String(bytes);
            }
            catch (Exception ex)
            {
                loger.LogMessage("API : blSelsaNor_Shipment, Method : CreateCustomLabel , Exception - " + ex, FileLogger.MessageType.Exception);
                return string.Empty;
            }
        }

        /// <summary>
        /// Passes the request through and deserializes the service's JSON into document rows.
        /// </summary>
        public List<DocumentShipmentModel> GetReturnShipmentBatchOrderDetail(DocumentShipmentModel objList)
        {
            return JsonConvert.DeserializeObject<List<DocumentShipmentModel>>(new IntegrationService.MsServices.msTransaction_MS().GetReturnShipmentBatchOrderDetail(objList));
        }
    }
}
