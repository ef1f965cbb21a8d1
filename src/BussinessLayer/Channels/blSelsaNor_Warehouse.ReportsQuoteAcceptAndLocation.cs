/*
 * Forwards report, boxing, price, test-failure, customer and location lookups to the
 * IntegrationService.MsServices classes, builds and queues the quote-accept email, and checks an
 * IMEI against a lost/stolen API. Most public methods create a fresh service object on each call
 * and return its result unchanged. SendQuoteAccept needs a live HttpContext, several app settings
 * and a WebsiteURL.json file per partner and language folder, and it only queues the mail.
 * CheckFMIP logs each successful lookup through msDeviceMaster before returning the parsed model.
 */
using System.Collections.Generic;
using IntegrationService.MsServices;
using ModelLayer_Transaction;
using Newtonsoft.Json;
using System;
using FileLogger;
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using System.Configuration;
using IntegrationService;
using System.Web;
using System.IO;
using BarcodeLib;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;
using System.Linq;
using System.Dynamic;
using System.Xml.Serialization;
using Renci.SshNet;

namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse :ISelsaNorWarehouse
    {
        /// <summary>
        /// Cleans a model name for display, for example model "Apple iPad 64 GB", vendor "Apple",
        /// capacity 64, unit "GB" gives "iPad", because "Apple" is removed and then "64" and "GB"
        /// are removed since the name contains "ipad".
        /// </summary>
        public string DeviceModel(string model,string vendor, int? capacity, string MeasurementUnitType)
        {
            //remove vendor from model
            string[] words = model.Split(' ');
            string strModel = string.Empty;
            for (int i = 0; i < words.Length; i++)
            {
                // The vendor is removed from the first word only, and the match is case-sensitive,
                // so a vendor name later in the model stays.
                if (i == 0)
                    strModel += words[i].Replace(vendor, "") + " ";
                else
                    strModel += words[i] +" ";
            }
            
            //removed Capacity from model for ipad only.
            strModel = strModel.ToLower().Contains("ipad") && capacity.HasValue ? strModel.Replace(capacity.ToString(), "").Replace(MeasurementUnitType,"") : strModel;
            // Trim drops the space appended after every word, plus any left where the vendor or
            // capacity text was removed.
            return strModel.Trim();
        }

        /// <summary>
        /// Like the wrappers below, this builds a new service object per call and passes the
        /// dynamic request through, so the payload shape is defined by the service method.
        /// </summary>
        public object GetDeviceReport(dynamic obj)
        {
            IntegrationService.MsServices.msTransaction_MS Obj = new IntegrationService.MsServices.msTransaction_MS();
            return Obj.GetDeviceReport(obj);
        }

        public object GetQuotedHistoryReport(dynamic obj)
        {
            IntegrationService.MsServices.msTransaction_MS Obj = new IntegrationService.MsServices.msTransaction_MS();
            return Obj.GetQuotedHistoryReport(obj);
        }

        public object GetLocationHistoryReport(dynamic obj)
        {
            IntegrationService.MsServices.msTransaction_MS Obj = new IntegrationService.MsServices.msTransaction_MS();
            return Obj.GetLocationHistoryReport(obj);
        }
        public object GetVarianceReport(dynamic obj)
        {
            IntegrationService.MsServices.msTransaction_MS Obj = new IntegrationService.MsServices.msTransaction_MS();
            return Obj.GetVarianceReport(obj);
        }
        public object GetImageCapturedReport(dynamic obj)
        {
            IntegrationService.MsServices.msTransaction_MS Obj = new IntegrationService.MsServices.msTransaction_MS();
            return Obj.GetImageCapturedReport(obj);
        }
        /// <summary>
        /// Unlike its neighbours this returns a string rather than object, as does
        /// GetPriceForWarehouseCatalogPriceID.
        /// </summary>
        public string GetReInspectionReport(dynamic obj)
        {
            IntegrationService.MsServices.msTransaction_MS Obj = new IntegrationService.MsServices.msTransaction_MS();
            return Obj.GetReInspectionReport(obj);
        }
        public object GetBackOfficeDeviceReport(dynamic obj)
        {
            IntegrationService.MsServices.msTransaction_MS Obj = new IntegrationService.MsServices.msTransaction_MS();
            return Obj.GetBackOfficeDeviceReport(obj);
        }
        /// <summary>
        /// Boxing and box-creation calls go to msEnterprisesConfiguration, not msTransaction_MS.
        /// </summary>
        public object GetBoxingDetails(dynamic obj)
        {
            IntegrationService.MsServices.msEnterprisesConfiguration Obj = new IntegrationService.MsServices.msEnterprisesConfiguration();
            return Obj.GetBoxingDetails(obj);
        }
        public string GetPriceForWarehouseCatalogPriceID(dynamic obj)
        {
            IntegrationService.MsServices.msPriceConfiguration Obj = new IntegrationService.MsServices.msPriceConfiguration();
            return Obj.GetPriceForWarehouseCatalogPriceID(obj);
        }
        public object GetCreateWarehouseBoxNotExists(dynamic obj)
        {
            IntegrationService.MsServices.msEnterprisesConfiguration Obj = new IntegrationService.MsServices.msEnterprisesConfiguration();
            return Obj.GetCreateWarehouseBoxNotExists(obj);
        }
        public object SaveTestFailedImageDetail(dynamic obj)
        {
            IntegrationService.MsServices.msTransaction_MS Obj = new IntegrationService.MsServices.msTransaction_MS();
            return Obj.SaveTestFailedImageDetail(obj);
        }
        public object SearchTestFailedImageDetail(dynamic obj)
        {
            IntegrationService.MsServices.msTransaction_MS Obj = new IntegrationService.MsServices.msTransaction_MS();
            return Obj.SearchTestFailedImageDetail(obj);
        }
        public object InspectionTestFailedDetail(dynamic obj)
        {
            IntegrationService.MsServices.msTransaction_MS Obj = new IntegrationService.MsServices.msTransaction_MS();
            return Obj.InspectionTestFailedDetail(obj);
        }

       /// <summary>
       /// Any exception, including a missing template file or setting, is logged and swallowed, so
       /// the caller cannot tell whether the mail was queued.
       /// </summary>
       public void SendQuoteAccept(WarehouseInspected obj, string FailedTestNames)
        {
            try
            {
                // Scheme, host and port of the current request; outside a web request
                // HttpContext.Current is null and the catch below handles it.
                string strWebsiteUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";

                loger.LogMessage("============= QuoteAccept Mail Queue Process Start  ====== ", MessageType.Success);

                string strEmailFrom = "";
                string strEmailTo = "";
                string strTemplatePath = "";
                string TemplateFolderPath = ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                string strQuoteAcceptRejectUrl = ConfigurationManager.AppSettings["QuoteAcceptRejectUrl"].ToString();
                //LanguageID
                int LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;
                // Device categories above 1 read templates from a folder with the "_ITAD" suffix,
                // for example "1_ITAD" instead of "1".
                string strFolder = (obj.DeviceCategoryID > 1) ? "_ITAD" : "";
                // This runs before the partner check, so even partner 0 needs a folder, for
                // example "~/Templates/" + 0 + "/1/WebsiteURL.json"; the file is read as
                // ISO-8859-1.
                WebsiteCommon objWebsiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(new System.IO.StreamReader(HttpContext.Current.Server.MapPath(TemplateFolderPath + obj.EnterprisePartnerID + "/" + LanguageID + strFolder + "/" + "WebsiteURL.json"), System.Text.Encoding.GetEncoding("iso-8859-1")).ReadToEnd());
                if (obj.EnterprisePartnerID > 0)
                {
                    // BER orders use the BER template setting; both are appended to the
                    // partner/language folder path.
                    string emailpath = obj.IsBER ? ConfigurationManager.AppSettings["BERQuoteAcceptTemplatepath"].ToString() : ConfigurationManager.AppSettings["QuoteAcceptTemplatepath"].ToString();
                    strTemplatePath = TemplateFolderPath + obj.EnterprisePartnerID + "/" + LanguageID + strFolder + emailpath;

                    // The sender value comes from the JSON's WebsiteURL field and ContactEmail is
                    // shown in the template; the mail itself goes to obj.EmailAddress.
                    strEmailFrom = objWebsiteCommon.WebsiteURL;
                    strEmailTo = objWebsiteCommon.ContactEmail;

                    // The IDs are Base64-encoded before replacing the {{EnterprisePartnerID}} and
                    // {{OrderDetailID}} placeholders in the configured link.
                    var encodedEnterprisePartnerID = Common.Base64Encode(obj.EnterprisePartnerID.ToString());
                    var encodedOrderDetailID = Common.Base64Encode(obj.OrderDetailID.ToString());
                    strQuoteAcceptRejectUrl = strQuoteAcceptRejectUrl.Replace("{{EnterprisePartnerID}}", encodedEnterprisePartnerID);
                    strQuoteAcceptRejectUrl = strQuoteAcceptRejectUrl.Replace("{{OrderDetailID}}", encodedOrderDetailID);
                }
                else
                {
                    // With no partner, the default template is used, the link placeholders are
                    // left as configured and the from/contact values stay empty.
                    strTemplatePath = TemplateFolderPath + "DefaultTemplate" + ConfigurationManager.AppSettings["QuoteAcceptTemplatepath"].ToString();
                }

                // ExpiryDate is "Not available" for zero or negative auto-accept days, otherwise
                // today in UTC plus those days in the current culture's short date format.
                TemplateObject_QuoteAccept objTemplateAttributes = new TemplateObject_QuoteAccept()
                {
                    ExpiryDate = obj.QuoteAutoAcceptDays <= 0 ? "Not available" : DateTime.UtcNow.AddDays(obj.QuoteAutoAcceptDays).ToShortDateString(),
                    appBaseUrl = strWebsiteUrl + TemplateFolderPath.TrimStart(new[] { '~', '/' }) + obj.EnterprisePartnerID + "/" + LanguageID,
                    TemplatePath = strTemplatePath,
                    ContactEmail = strEmailTo,
                    ActualPrice = obj.RevisedQuoteAmount,
                    QuotedPrice = Convert.ToInt32(obj.QuoteAmount),
                    OrderDetailID = obj.OrderDetailID,
                    Model = obj.DeviceQuoted,
                    WebsiteURL = strEmailFrom,
                    QuoteAcceptRejectUrl = strQuoteAcceptRejectUrl,
                    InspectedPrice = obj.RevisedQuoteAmount,
                    FailedTest = String.Join(", ", FailedTestNames),
                    PaymentWithinDays = obj.PaymentWithinDays,
                    QuoteAutoAcceptDays = obj.QuoteAutoAcceptDays
                };

                objTemplateAttributes.UserName = Convert.ToString(obj.EmailAddress);

                //Getting the attachment Paths
                msEnterprisesConfiguration objImageDetails = new msEnterprisesConfiguration();
                // Image file names stored for this order detail become the mail attachments.
                List<FileNameModel> objImageName = objImageDetails.WarehouseGetFileName(obj.OrderDetailID.ToString());

                objTemplateAttributes.CustomerName = obj.ClientName;
                objTemplateAttributes.CurrencyCode = obj.CurrencyCode;

                EmailQueue emailQueue = new EmailQueue();
                emailQueue.EmailTo = Convert.ToString(obj.EmailAddress);

                string strMailSubject = obj.IsBER ? objWebsiteCommon.BERTradeInValueRevisedSubject : objWebsiteCommon.EmailQuoteAcceptSubject;

                // The subject template's {XXXX} placeholder is replaced with the order detail ID,
                // for example "{XXXX}" becomes "1234".
                strMailSubject = strMailSubject.Replace("{XXXX}", obj.OrderDetailID.ToString());
                emailQueue.EmailSubject = strMailSubject;

                emailQueue.OrderDetailID = obj.OrderDetailID;
                emailQueue.EmailBodyContent = Common.ConvertHTML_QuoteAccept(objTemplateAttributes);
                emailQueue.EventId = Convert.ToInt32(Events.QuoteAcceptOrReject);

                List<AttachmentsFiles> olstAttachments = new List<AttachmentsFiles>();

                //Images
                if (objImageName != null)
                {
                    foreach (FileNameModel item in objImageName)
                    {
                        AttachmentsFiles ObjAttachmentsFiles = new AttachmentsFiles();
                        ObjAttachmentsFiles.FileName = item.ImageName;
                        // Each attachment path is the imageUrl setting followed directly by the
                        // file name, so the setting must end with a separator.
                        ObjAttachmentsFiles.FilePath = ConfigurationManager.AppSettings["imageUrl"] + item.ImageName;
                        olstAttachments.Add(ObjAttachmentsFiles);
                    }
                }

                emailQueue.Attachments = olstAttachments;

                SendEmail objSendEmail = new SendEmail();
                // The message is only added to the queue here; delivery happens elsewhere.
                objSendEmail.AddToMailQueue(emailQueue);

                loger.LogMessage("********************** QuoteAccept Mail Queue Process END ********************** ", MessageType.Success);
            }
            catch (Exception ex)
            {
                loger.LogMessage("API:blJalriRa_Warehouse, Method : SendQuoteAccept, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, MessageType.Error);
            }
        }

        /// <summary>
        /// Reads a whole file into memory; on any failure, such as a missing file, the exception is
        /// ignored and null is returned.
        /// </summary>
        private static byte[] FileToByteArray(string fileName)
        {
            byte[] buff = null;
            try
            {
                FileStream fs = new FileStream(fileName,
            FileMode.Open,
            FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                // The length comes from FileInfo and is cast to int, so the read size is limited
                // to int range.
                long numBytes = new FileInfo(fileName).Length;
                buff = br.ReadBytes((int)numBytes);
                fs.Close();
                fs.Dispose();
                br.Close();
                return buff;
            }
            catch (Exception ex)
            {

            }
            return buff;

        }

        public List<CustomerModel> getCustomerDetailsByEmail(OrderDetails obj)
        {
            msTransaction_MS objTransaction = new msTransaction_MS();
            // The service returns JSON text, which is parsed into a list of customers.
            var customer = objTransaction.GetCustomerName(obj);
            return JsonConvert.DeserializeObject<List<CustomerModel>>(customer);

        }

        public LocationModel GetDeviceLocation(LocationModel obj)
        {
            msEnterprisesConfiguration objEnterprisesConfiguration = new msEnterprisesConfiguration();
            return objEnterprisesConfiguration.GetDeviceLocation(obj);
        }

        /// <summary>
        /// Each location variant forwards to the service method with the same suffix and returns
        /// its model.
        /// </summary>
        public LocationModel GetDeviceLocation_Frank(LocationModel obj)
        {
            msEnterprisesConfiguration objEnterprisesConfiguration = new msEnterprisesConfiguration();
            return objEnterprisesConfiguration.GetDeviceLocation_Frank(obj);
        }

        public LocationModel GetDeviceLocation_Tortevio(LocationModel obj)
        {
            msEnterprisesConfiguration objEnterprisesConfiguration = new msEnterprisesConfiguration();
            return objEnterprisesConfiguration.GetDeviceLocation_Tortevio(obj);
        }

        public FMIPModel CheckFMIP(string IMEI)
        {
            using (var client = new System.Net.Http.HttpClient())
            {
                var fmip = System.Configuration.ConfigurationManager.AppSettings["fmipApi"];
                FMIPModel request = new FMIPModel();
                // This JSON body is built only for the log record; the IMEI is sent in the URL.
                request.RequestBody = "{\"IMEI\":\"" + IMEI + "\"}";
                // Blocking on Result makes the call synchronous; the HttpClient is disposed when
                // the using block ends.
                var response = client.PostAsync($"{fmip}LostStolen/{IMEI}", null).Result;

                if (response.IsSuccessStatusCode)
                {
                    var result = response.Content.ReadAsStringAsync().Result;
                    FMIPModel model = JsonConvert.DeserializeObject<FMIPModel>(result);

                    msDeviceMaster objmsDeviceMaster = new msDeviceMaster();
                    request.ResponseBody = result;
                    // IsFmip is true only when the response's fmip field is exactly "activated",
                    // compared case-sensitively.
                    request.IsFmip = model.fmip == "activated";
                    objmsDeviceMaster.SaveFMIPLogs(request);

                    return model;                    
                }

                // Non-success responses return null and write no log record.
                return null;
            }
        }
    }
}
