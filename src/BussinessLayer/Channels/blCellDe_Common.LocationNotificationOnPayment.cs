/*
 * Queues one location-notification email per warehouse user after a payment is generated, and
 * returns an anonymous Success/Message object instead of throwing. The partner, language and
 * device category on the dynamic input pick a WebsiteURL.json under the mail template folder. That
 * file supplies the subject and the site and contact values, which are copied onto the input
 * before it becomes the email body. The warehouse recipients come from the warehouse_Users app
 * setting.
 */
using System;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Win32;
using System.IO;
using System.Configuration;
using SelsaNor_ModelLayer;

using System.Messaging;  // Add the System.Messaging.dll reference
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Web.Security;
using System.Data.Common;
using DocumentFormat.OpenXml.Spreadsheet;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.ServiceModel.Security;
using FileLogger;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CacheManager;
using System.Web;

using BussinessLayer;
using Renci.SshNet;



namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : IChannel.ICellDe_Common
    {
        public object SendLocationNotificationOnPaymentGenration(dynamic obj)
        {            
            try
            {
                logger.LogMessage("**********************API:blSelsaNor_Common , SendLocationNotificationOnPaymentGenration Start  ****************** ", FileLogger.MessageType.INFORMATION);
				                
                EmailQueue objEmail =  new EmailQueue();

                string MailtemplateFolder = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();

                // Split on commas only, so entries are not trimmed and any spaces around the
                // commas stay in the addresses.
                string[] arrWarehouseUserEmails = System.Configuration.ConfigurationManager.AppSettings["warehouse_Users"].ToString().Split(',');

                // A LanguageID of 0 falls back to language 1.
                int languageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;

                // Categories above 1 use the "_ITAD" template variant.
                string ITADFolderName = obj.DeviceCategoryID > 1 ? "_ITAD" : "";

                // For example, partner 5, language 0 and category 2 read MailTemplateFolder +
                // "5/1_ITAD/WebsiteURL.json" as ISO-8859-1.
                WebsiteCommon websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(File.ReadAllText(HttpContext.Current.Server.MapPath(MailtemplateFolder + obj.EnterprisePartnerID + "/" + languageID + ITADFolderName + "/WebsiteURL.json"), Encoding.GetEncoding("iso-8859-1")));
                string emailSubject = websiteCommon.LocationNotificationSubjectforPayment;

                objEmail.EventId = Convert.ToInt32(Events.SendLocationNotification_ForPayments);
                objEmail.EmailSubject = emailSubject;

                // These must be set before the JObject conversion below so that the
                // WarehouseInspected used for the body carries them.
                obj.WebsiteUrl = websiteCommon.WebsiteURL;
                obj.warehouseWebsiteURL = websiteCommon.warehouseWebsiteURL;
                obj.ContactEmail = websiteCommon.ContactEmail;
                objEmail.EmailBodyContent = Common.ConvertHTML_LocationNotificationOnPayment(Newtonsoft.Json.Linq.JObject.FromObject(obj).ToObject<WarehouseInspected>()); 
                objEmail.OrderDetailID = obj.OrderDetailID;
                
                SendEmail sendEmail = new SendEmail();
                // One EmailQueue instance is reused for every recipient, and only EmailTo is
                // reassigned before each AddToMailQueue call.
                foreach (string warehouseUserEmail in arrWarehouseUserEmails)
                {
                    objEmail.EmailTo = warehouseUserEmail;
                    sendEmail.AddToMailQueue(objEmail);                    
                }

                var result = new
                {
                   Success = true,
                   Message = "Notification Send Successfully"
                };
                logger.LogMessage("**********************API:blSelsaNor_Common , SendLocationNotificationOnPaymentGenration Process END ********************** ", FileLogger.MessageType.INFORMATION);
                return result; 
          
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing setting or template file, returns Success=false
                // with the exception message. Addresses queued before the failure stay queued.
                var result = new {
                    Success = false,
                    Message = ex.Message.ToString()
                };
                logger.LogMessage("API:blSelsaNor_Common, Method : SendLocationNotificationOnPaymentGenration, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, FileLogger.MessageType.ERROR);
                return result;
            }
        }

    }
}
