/*
 * Records a location notification through a transaction service, then emails the first returned
 * inspection record to every configured warehouse user. The service's JSON reply drives the flow:
 * an empty reply or empty list returns a failure object. A non-empty list loads per-partner,
 * per-language settings from a template file, copies URLs and the contact email onto the record,
 * renders the body and queues one message per address. Every path, exceptions included, writes a
 * log line and returns an anonymous object with status and Msg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SelsaNor_ModelLayer;
using System.IO;
using RestSharp.Extensions;
using Newtonsoft.Json;
using System.Configuration;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Net.Mail;
using System.ServiceModel.Channels;
using System.Web;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : BussinessLayer.IChannel.ICellDe_Common
    {
       

        public dynamic SendLocationNotification(dynamic obj)
        {
            try
            {
                IntegrationService.MsServices.msTransaction_MS msTrans = new IntegrationService.MsServices.msTransaction_MS();
                // The service call both saves the log and returns, as a JSON string, the records
                // to notify about.
                var strOrder = (string)msTrans.InsertLocationNotificationLogs(obj);
                var lst= JsonConvert.DeserializeObject<List<WarehouseInspected>>(strOrder);
                if (strOrder != null && strOrder != "" && lst !=null && lst.Count > 0) 
                {
                    // Only the first record is used, and obj is replaced, so later dynamic lookups
                    // read WarehouseInspected fields rather than the incoming request.
                    obj = lst[0];
                    var emailQueue = new EmailQueue();
                    var templateFolder = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                    string[] arrWarehouseUserEmails= System.Configuration.ConfigurationManager.AppSettings["warehouse_Users"].ToString().Split(',');
                    // Language 0 falls back to 1, and a category above 1 adds "_ITAD"; for example
                    // partner 7, language 0, category 2 reads "7/1_ITAD/WebsiteURL.json" under the
                    // template folder.
                    int LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;
                    string ITADFolderName = obj.DeviceCategoryID > 1 ? "_ITAD" : "";
                    var websiteCommon= JsonConvert.DeserializeObject<WebsiteCommon>(File.ReadAllText(HttpContext.Current.Server.MapPath(templateFolder + obj.EnterprisePartnerID +"/"+ LanguageID + ITADFolderName + "/WebsiteURL.json"), Encoding.GetEncoding("iso-8859-1")));
                    string strMsgSubject = websiteCommon.LocationNotificationSubject;
                    emailQueue.EventId = Convert.ToInt32(Events.LocationNotificationSent);
                    // The {XXXX} placeholder in the configured subject becomes the order detail
                    // ID.
                    strMsgSubject = strMsgSubject.Replace("{XXXX}", obj.OrderDetailID.ToString());
                    emailQueue.EmailSubject = strMsgSubject;
                    // These settings go onto the record before the body is rendered from it.
                    obj.WebsiteUrl = websiteCommon.WebsiteURL;
                    obj.warehouseWebsiteURL = websiteCommon.warehouseWebsiteURL;
                    obj.ContactEmail = websiteCommon.ContactEmail;
                    emailQueue.EmailBodyContent = Common.ConvertHTML_LocationNotification(obj);
                    emailQueue.OrderDetailID = obj.OrderDetailID;
                    SendEmail objSendEmail = new SendEmail();
                    // Each comma-separated entry in warehouse_Users gets its own queue call,
                    // passing the same EmailQueue object with only EmailTo changed.
                    foreach (var warehouserEmail in arrWarehouseUserEmails)
                    {
                        emailQueue.EmailTo = warehouserEmail;
                        objSendEmail.AddToMailQueue(emailQueue);
                    }
                    var result = new { status = true, Msg = "Notification Send Successfully" };
                    logger.LogMessage("**********************API:blCellDe_Common , SendLocationNotification Process END ********************** ", FileLogger.MessageType.Inf);
                    return result;
                }
                // Reached when the service returns an empty string or an empty list.
                var failResult = new { status = false, Msg = "Error while sending notification" };
                logger.LogMessage("**********************API:blCellDe_Common , SendLocationNotification , Null or no response from Db while saving Log ", FileLogger.MessageType.ERR1);
                return failResult;
          
            }
            catch (Exception ex)
            {
                // The exception text goes back to the caller as Msg instead of being rethrown.
                dynamic returnValue = new { status = false, Msg = ex.Message.ToString() };
                logger.LogMessage("API:blCellDe_Common, Method : SendLocationNotification, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, FileLogger.MessageType.ERR2);
                return returnValue;
            }
        }
    }
}
