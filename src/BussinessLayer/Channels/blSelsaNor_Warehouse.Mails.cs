/*
 * Builds warehouse notification emails for trade-in orders and hands them to an email queue. Most
 * methods follow the same path: build a per-partner, per-language folder path, read
 * WebsiteURL.json from it through the current HTTP request, deserialize it into WebsiteCommon, and
 * take the subject text, site URL and contact address from it. They then replace the {XXXX}
 * subject placeholder with the order detail ID, render the body through a Common.ConvertHTML_*
 * helper, tag the EmailQueue with an Events value, and pass it to SendEmail.AddToMailQueue. Every
 * mail method catches and logs its own exceptions, so a failure means no mail is queued and the
 * caller is not told. GetDeviceSalesReport only forwards to msTransaction_MS.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Configuration;
using System.IO;
using FileLogger;
using System.Web;
using SelsaNor_ModelLayer;
using IntegrationService;
using IntegrationService.MsServices;
using BarcodeLib.Barcode;
using System.Drawing.Imaging;
using System.Text;
using System.Collections;
using Ghostscript.NET;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Data.SqlClient;
using System.Transactions;
using Newtonsoft.Json;
using BussinessLayer.IChannel;

namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : ISelsaNorWarehouse
    {
        /// <summary>
        /// Queues the trade-in-complete email for one order; the subject comes from the
        /// TradeInComplete text in the partner's WebsiteURL.json and the body from the inspected
        /// order itself.
        /// </summary>
        public void SendWarehouseInspectedMail(WarehouseInspected obj)
        {
            try
            {
                EmailQueue _EmailQueue = new EmailQueue();
                _EmailQueue.EmailTo = obj.EmailAddress;
                //send to email user
                string _TemplatePath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                // A language of 0 falls back to 1, so the folder path always has a language
                // segment.
                int LanguageID = (obj.LanguageID == 0) ? 1 : obj.LanguageID;
                // Device categories above 1 use the "_ITAD" variant of the language folder, e.g.
                // category 2 with language 3 reads from folder "3_ITAD".
                string ITADFolderName = obj.DeviceCategoryID > 1 ? "_ITAD" : "";
                // Plain concatenation, so MailTemplateFolder must end with a slash; with partner
                // 12, language 0 and category 1 this gives MailTemplateFolder +
                // "12/1/WebsiteURL.json".
                string URLjsonPath = _TemplatePath + obj.EnterprisePartnerID + "/" + LanguageID + ITADFolderName + "/WebsiteURL.json";
                // MapPath needs HttpContext.Current; outside a web request this throws, the catch
                // below logs it, and nothing is queued.
                URLjsonPath = System.Web.HttpContext.Current.Server.MapPath(URLjsonPath);
                // The JSON is decoded as ISO-8859-1, so the file must be saved in that encoding;
                // UTF-8 accented characters would come out as two wrong characters each.
                StreamReader r = new StreamReader(URLjsonPath, System.Text.Encoding.GetEncoding("iso-8859-1"));
                string jsonString = r.ReadToEnd();
                // A missing file or bad JSON throws here and ends the method in the catch block
                // without queueing anything.
                var websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(jsonString);
                var ESubject = websiteCommon.TradeInComplete;
                // The subject text carries a {XXXX} placeholder, e.g. "Order {XXXX} complete" with
                // OrderDetailID 5001 becomes "Order 5001 complete"; if the JSON lacks this text
                // the value is null, Replace throws, and no mail is queued.
                ESubject = ESubject.Replace("{XXXX}", obj.OrderDetailID.ToString());
                _EmailQueue.EmailSubject = ESubject;
                _EmailQueue.EmailBodyContent = Common.ConvertHTML_WarehouseInspected(obj);
                // The event ID records which kind of notification this queue entry is.
                _EmailQueue.EventId = Convert.ToInt32(Events.Warehouse_TradeInComplete);
                _EmailQueue.OrderDetailID = obj.OrderDetailID;
                SendEmail _SendEmail = new SendEmail();
                // The mail is only queued here, not sent over SMTP.
                _SendEmail.AddToMailQueue(_EmailQueue);
                loger.LogMessage("********************** Warehouse Inspected Status Process END ********************** ", MessageType.Information);
            }
            catch (Exception ex)
            {
                // Only logged; the caller cannot tell whether the mail was queued.
                loger.LogMessage("API:blCelleDe_Warehouse, Method : SendWarehouseInspectedMail, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, MessageType.Error);
            }
        }
        /// <summary>
        /// Queues the re-inspection email that presents a revised quote, with the variance rows in
        /// _DeviceStatusResponse rendered into the body next to the quote details.
        /// </summary>
        public void SendWarehouseReInspectedMail(WarehouseInspected obj, List<VarianceReportResponse> _DeviceStatusResponse)
        {
            try
            { 
            string URLPrefix = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            loger.LogMessage("============= SendWarehouseReInspected Mail Queue Process Start  ====== ", MessageType.Information);
            string _buyBackURL = "", WebsiteEmail = "";
            string strTemplatePath = "";
            string _TemplatePath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            // This setting is a URL template holding the {{EnterprisePartnerID}} and
            // {{OrderDetailID}} placeholders that are filled in below.
            string strQuoteAcceptRejectUrl = System.Configuration.ConfigurationManager.AppSettings["QuoteAcceptRejectUrl"].ToString();
            int LanguageID = (obj.LanguageID == 0) ? 1 : obj.LanguageID;
            string ITADFolderName = obj.DeviceCategoryID > 1 ? "_ITAD" : "";
            string URLjsonPath = _TemplatePath + obj.EnterprisePartnerID + "/" + LanguageID + ITADFolderName + "/WebsiteURL.json";
            // The JSON is read before the partner check, so even a partner ID of 0 needs a
            // "0/<language>" folder holding WebsiteURL.json, or the method fails here.
            URLjsonPath = System.Web.HttpContext.Current.Server.MapPath(URLjsonPath);
            StreamReader r = new StreamReader(URLjsonPath, System.Text.Encoding.GetEncoding("iso-8859-1"));
            string jsonString = r.ReadToEnd();
            var websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(jsonString);
            // A positive partner ID uses that partner's language template, site URL, contact
            // address and filled-in accept/reject link. Otherwise the default template is used,
            // the URL and email stay empty, and the link keeps its placeholders.
            if (obj.EnterprisePartnerID > 0)
            {
                // ReInspectedTemplatePath is appended straight after the language folder, so the
                // setting must begin with a separator.
                strTemplatePath = _TemplatePath + obj.EnterprisePartnerID + "/" + LanguageID + ITADFolderName + System.Configuration.ConfigurationManager.AppSettings["ReInspectedTemplatePath"].ToString();
                _buyBackURL = websiteCommon.WebsiteURL;
                WebsiteEmail = websiteCommon.ContactEmail;
                var encodedEnterprisePartnerID = Common.Base64Encode(obj.EnterprisePartnerID.ToString());
                var encodedOrderDetailID = Common.Base64Encode(obj.OrderDetailID.ToString());
                // Both IDs are passed through Common.Base64Encode before they go into the link.
                // Each Replace changes every occurrence of its placeholder.
                strQuoteAcceptRejectUrl = strQuoteAcceptRejectUrl.Replace("{{EnterprisePartnerID}}", encodedEnterprisePartnerID);
                strQuoteAcceptRejectUrl = strQuoteAcceptRejectUrl.Replace("{{OrderDetailID}}", encodedOrderDetailID);
            }
            else
            {
                // The default template ignores language and the ITAD folder suffix.
                strTemplatePath = _TemplatePath + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["ReInspectedTemplatePath"].ToString();
            }
            // ExpiryDate is now (UTC) plus QuoteAutoAcceptDays, in the server culture's short date
            // format. For example, 7 days from a UTC morning gives the date one week later. Zero
            // or a negative value shows "Not available".
            var _TemplateObject_QuoteAccept = new TemplateObject_QuoteAccept()
            {
                
                ExpiryDate = ((obj.QuoteAutoAcceptDays > 0) ? DateTime.UtcNow.AddDays(obj.QuoteAutoAcceptDays).ToShortDateString() : "Not available")
            };

            _TemplateObject_QuoteAccept.appBaseUrl = URLPrefix + _TemplatePath.TrimStart('~', '/') + obj.EnterprisePartnerID + "/" + LanguageID;
            _TemplateObject_QuoteAccept.TemplatePath = strTemplatePath;
            _TemplateObject_QuoteAccept.ContactEmail = WebsiteEmail;
            // ActualPrice and InspectedPrice both take the revised amount; QuotedPrice keeps the
            // original quote.
            _TemplateObject_QuoteAccept.ActualPrice = obj.RevisedQuoteAmount;
            // If QuoteAmount is a double or decimal, Convert.ToInt32 rounds half to even, e.g.
            // 99.5 becomes 100 and 100.5 also becomes 100.
            _TemplateObject_QuoteAccept.QuotedPrice = Convert.ToInt32(obj.QuoteAmount);
            _TemplateObject_QuoteAccept.OrderDetailID = obj.OrderDetailID;
            _TemplateObject_QuoteAccept.Model = obj.DeviceQuoted;
            _TemplateObject_QuoteAccept.WebsiteURL = _buyBackURL;
            _TemplateObject_QuoteAccept.QuoteAcceptRejectUrl = strQuoteAcceptRejectUrl;
            _TemplateObject_QuoteAccept.InspectedPrice = obj.RevisedQuoteAmount;
            // The template's user name is the customer's email address.
            _TemplateObject_QuoteAccept.UserName = obj.EmailAddress;
            _TemplateObject_QuoteAccept.CustomerName = obj.ClientName;
            _TemplateObject_QuoteAccept.CurrencyCode = obj.CurrencyCode;
            EmailQueue _EmailQueue = new EmailQueue();
            _EmailQueue.EmailTo = obj.EmailAddress;
            //send to email user

            var EmailSubject = websiteCommon.ReInspectedSubject;
            // Same {XXXX} replacement as the other subjects, using ReInspectedSubject from the
            // JSON.
            EmailSubject = EmailSubject.Replace("{XXXX}", obj.OrderDetailID.ToString());
            _EmailQueue.EmailSubject = EmailSubject;
            _EmailQueue.OrderDetailID = obj.OrderDetailID;
            // The body combines the filled template object with the variance rows.
            _EmailQueue.EmailBodyContent = Common.ConvertHTML_WarehouseReInspected(_TemplateObject_QuoteAccept, _DeviceStatusResponse);
            // This method and Send_TortevioWarehouseReInspectedMail log the same
            // Warehouse_ReInspected event.
            _EmailQueue.EventId = Convert.ToInt32(Events.Warehouse_ReInspected);
            SendEmail _SendEmail = new SendEmail();
            _SendEmail.AddToMailQueue(_EmailQueue);
            loger.LogMessage("********************** SendWarehouseReInspectedMail Queue Process END ********************** ", MessageType.Information);
          }
            catch (Exception ex)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : SendWarehouseReInspectedMail, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, MessageType.Error);
            }
        }
     
         /// <summary>
         /// Queues a re-inspection email like SendWarehouseReInspectedMail, with extra inputs.
         /// IsBER chooses a separate template and subject. Field label texts from the JSON go onto
         /// the template object, as do the payment and auto-accept day counts.
         /// </summary>
         public void Send_TortevioWarehouseReInspectedMail(WarehouseInspected obj, List<VarianceReportResponse> _DeviceStatusResponse)
        {
            try
            {

            var URLPrefix = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";

            loger.LogMessage("============= SendWarehouseReInspected Mail Queue Process Start  ====== ", MessageType.Information);
            string _buyBackURL = "", WebsiteEmail = "";
            string strTemplatePath = "";
            string _TemplatePath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
            string strQuoteAcceptRejectUrl = System.Configuration.ConfigurationManager.AppSettings["QuoteAcceptRejectUrl"].ToString();
            int LanguageID = (obj.LanguageID == 0) ? 1 : obj.LanguageID;
            string ITADFolderName = obj.DeviceCategoryID > 1 ? "_ITAD" : "";
            string URLjsonPath = _TemplatePath + obj.EnterprisePartnerID + "/" + LanguageID + ITADFolderName + "/WebsiteURL.json";
            URLjsonPath = System.Web.HttpContext.Current.Server.MapPath(URLjsonPath);
            StreamReader r = new StreamReader(URLjsonPath, System.Text.Encoding.GetEncoding("iso-8859-1"));
            string jsonString = r.ReadToEnd();
            var websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(jsonString);

            // Created before the branch so the partner branch can copy label texts onto it; the
            // ExpiryDate set later overwrites nothing set here.
            var _TemplateObject_QuoteAccept = new TemplateObject_QuoteAccept();
            if (obj.EnterprisePartnerID > 0)
            {
                // Only the partner branch consults IsBER; the default-template branch below always
                // uses ReInspectedTemplatePath.
                var ReInspectedTemplatePath = obj.IsBER ? System.Configuration.ConfigurationManager.AppSettings["BERReInspectedTemplatePath"].ToString() 
                    : System.Configuration.ConfigurationManager.AppSettings["ReInspectedTemplatePath"].ToString();
                strTemplatePath = _TemplatePath + obj.EnterprisePartnerID + "/" + LanguageID + ITADFolderName + ReInspectedTemplatePath;
                _buyBackURL = websiteCommon.WebsiteURL;
                WebsiteEmail = websiteCommon.ContactEmail;

                // The label texts come from the partner JSON, so in the default-template branch
                // they are never set.
                _TemplateObject_QuoteAccept.InspectionCycle = websiteCommon.InspectionCycle;
                _TemplateObject_QuoteAccept.DeviceInspected = websiteCommon.DeviceInspected;
                _TemplateObject_QuoteAccept.QuoteAmount = websiteCommon.QuoteAmount;
                _TemplateObject_QuoteAccept.RevisedQuoteAmount = websiteCommon.RevisedQuoteAmount;
                _TemplateObject_QuoteAccept.Reason = websiteCommon.Reason;

                var encodedEnterprisePartnerID = Common.Base64Encode(obj.EnterprisePartnerID.ToString());
                var encodedOrderDetailID = Common.Base64Encode(obj.OrderDetailID.ToString());
                strQuoteAcceptRejectUrl = strQuoteAcceptRejectUrl.Replace("{{EnterprisePartnerID}}", encodedEnterprisePartnerID);
                strQuoteAcceptRejectUrl = strQuoteAcceptRejectUrl.Replace("{{OrderDetailID}}", encodedOrderDetailID);
            }
            else
            {
                strTemplatePath = _TemplatePath + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["ReInspectedTemplatePath"].ToString();
            }
            // ExpiryDate follows the same rule as in SendWarehouseReInspectedMail: UTC now plus
            // QuoteAutoAcceptDays, or "Not available" when that count is not positive.
            _TemplateObject_QuoteAccept.ExpiryDate = ((obj.QuoteAutoAcceptDays > 0) ? DateTime.UtcNow.AddDays(obj.QuoteAutoAcceptDays).ToShortDateString() : "Not available");
            _TemplateObject_QuoteAccept.appBaseUrl = URLPrefix + _TemplatePath.TrimStart('~', '/') + obj.EnterprisePartnerID + "/" + LanguageID;
            _TemplateObject_QuoteAccept.TemplatePath = strTemplatePath;
            _TemplateObject_QuoteAccept.ContactEmail = WebsiteEmail;
            _TemplateObject_QuoteAccept.ActualPrice = obj.RevisedQuoteAmount;
            _TemplateObject_QuoteAccept.QuotedPrice = Convert.ToInt32(obj.QuoteAmount);
            _TemplateObject_QuoteAccept.OrderDetailID = obj.OrderDetailID;
            _TemplateObject_QuoteAccept.Model = obj.DeviceQuoted;
            _TemplateObject_QuoteAccept.WebsiteURL = _buyBackURL;
            _TemplateObject_QuoteAccept.QuoteAcceptRejectUrl = strQuoteAcceptRejectUrl;
            _TemplateObject_QuoteAccept.InspectedPrice = obj.RevisedQuoteAmount;
            _TemplateObject_QuoteAccept.UserName = obj.EmailAddress;
            // Unlike SendWarehouseReInspectedMail, the raw day counts are also handed to the
            // template for the Tortevio renderer.
            _TemplateObject_QuoteAccept.PaymentWithinDays = obj.PaymentWithinDays;
            _TemplateObject_QuoteAccept.QuoteAutoAcceptDays = obj.QuoteAutoAcceptDays;
            _TemplateObject_QuoteAccept.CustomerName = obj.ClientName;
            _TemplateObject_QuoteAccept.CurrencyCode = obj.CurrencyCode;
            EmailQueue _EmailQueue = new EmailQueue();
            _EmailQueue.EmailTo = obj.EmailAddress;
            //send to email user

            var EmailSubject = obj.IsBER ? websiteCommon.BERReInspectedSubject : websiteCommon.ReInspectedSubject;
            EmailSubject = EmailSubject.Replace("{XXXX}", obj.OrderDetailID.ToString());
            _EmailQueue.EmailSubject = EmailSubject;
            _EmailQueue.OrderDetailID = obj.OrderDetailID;
            // The Tortevio renderer receives the template object with its label texts, plus the
            // variance rows.
            _EmailQueue.EmailBodyContent = Common.ConvertHTML_TortevioWarehouseReInspected(_TemplateObject_QuoteAccept, _DeviceStatusResponse);
            _EmailQueue.EventId = Convert.ToInt32(Events.Warehouse_ReInspected);
            SendEmail _SendEmail = new SendEmail();
            _SendEmail.AddToMailQueue(_EmailQueue);
            loger.LogMessage("********************** SendWarehouseReInspectedMail Queue Process END ********************** ", MessageType.Information);
          }
            catch (Exception ex)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : SendWarehouseReInspectedMail, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, MessageType.Error);
            }
        }
        /// <summary>
        /// Queues the email about an FMIP-locked device. The order's status picks between the
        /// locked notice and the notice sent once the device has been unlocked.
        /// </summary>
        public void SendFMIPLockedMail(WarehouseInspected obj)
        {
            try
            {
                EmailQueue _EmailQueue = new EmailQueue();
                _EmailQueue.EmailTo = obj.EmailAddress;
                //send to email user
                string _TemplatePath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                int LanguageID = (obj.LanguageID == 0) ? 1 : obj.LanguageID;
                string ITADFolderName = obj.DeviceCategoryID > 1 ? "_ITAD" : "";
                string URLjsonPath = _TemplatePath + obj.EnterprisePartnerID + "/" + LanguageID + ITADFolderName + "/WebsiteURL.json";
                URLjsonPath = System.Web.HttpContext.Current.Server.MapPath(URLjsonPath);
                StreamReader r = new StreamReader(URLjsonPath, System.Text.Encoding.GetEncoding("iso-8859-1"));
                string jsonString = r.ReadToEnd();
                var websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(jsonString);
                var ESubject = string.Empty;
                // Exact, case-sensitive comparison: only the status "WarehouseFMIPUnLocked"
                // selects the unresolved subject and the FMIPUnLocked_Confirmed event. Any other
                // value, null included, sends the locked subject and the Warehouse_FMIPLocked
                // event.
                if (obj.OrderDetailStatus != "WarehouseFMIPUnLocked")
                {
                    ESubject = websiteCommon.FMIPLockedSubject;
                    _EmailQueue.EventId = Convert.ToInt32(Events.Warehouse_FMIPLocked);
                }
                else
                {
                    ESubject = websiteCommon.FMIPLockedUnResolvedSubject;
                    _EmailQueue.EventId = Convert.ToInt32(Events.FMIPUnLocked_Confirmed);
                }
                ESubject = ESubject.Replace("{XXXX}", obj.OrderDetailID.ToString());
                _EmailQueue.EmailSubject = ESubject;
                // The site URL and contact address are written onto the caller's obj, because
                // ConvertHTML_FMIPLocked takes only obj; the caller sees these changes after the
                // call.
                obj.WebsiteUrl = websiteCommon.WebsiteURL;
                obj.ContactEmail = websiteCommon.ContactEmail;
                _EmailQueue.EmailBodyContent = Common.ConvertHTML_FMIPLocked(obj);
                _EmailQueue.OrderDetailID = obj.OrderDetailID;
                SendEmail _SendEmail = new SendEmail();
                _SendEmail.AddToMailQueue(_EmailQueue);
                loger.LogMessage("********************** Warehouse Inspected Status Process END ********************** ", MessageType.Information);
            }
            catch (Exception ex)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : SendFMIPLockedMail, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, MessageType.Error);
            }
        }
        // ADD Unexpected
        public void SendUnExpectedMail(WarehouseInspected obj)
        {
            // SendUnExpectedMail queues the email for an unexpected device status, using
            // AddUnexpectedSubject and the Unexpected body renderer. It reads the same per-partner
            // JSON as the other mails.
            try
            {
                EmailQueue _EmailQueue = new EmailQueue();
                _EmailQueue.EmailTo = obj.EmailAddress;
                //send to email user
                string _TemplatePath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                int LanguageID = (obj.LanguageID == 0) ? 1 : obj.LanguageID;
                string ITADFolderName = obj.DeviceCategoryID > 1 ? "_ITAD" : "";
                string URLjsonPath = _TemplatePath + obj.EnterprisePartnerID + "/" + LanguageID + ITADFolderName + "/WebsiteURL.json";
                URLjsonPath = System.Web.HttpContext.Current.Server.MapPath(URLjsonPath);
                StreamReader r = new StreamReader(URLjsonPath, System.Text.Encoding.GetEncoding("iso-8859-1"));
                string jsonString = r.ReadToEnd();
                var websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(jsonString);
                var ESubject = websiteCommon.AddUnexpectedSubject;
                ESubject = ESubject.Replace("{XXXX}", obj.OrderDetailID.ToString());
                _EmailQueue.EmailSubject = ESubject;
                // As in SendFMIPLockedMail, the caller's object gets the site URL and contact
                // address so the renderer can read them from obj.
                obj.WebsiteUrl = websiteCommon.WebsiteURL;
                obj.ContactEmail = websiteCommon.ContactEmail;
                _EmailQueue.EmailBodyContent = Common.ConvertHTML_Unexpected(obj);
                _EmailQueue.OrderDetailID = obj.OrderDetailID;
               // Tagged with Warehouse_UnExpectedStatus.
               _EmailQueue.EventId = Convert.ToInt32(Events.Warehouse_UnExpectedStatus);
                SendEmail _SendEmail = new SendEmail();
                _SendEmail.AddToMailQueue(_EmailQueue);
                loger.LogMessage("********************** Warehouse Inspected Status Process END ********************** ", MessageType.Information);
            }
            catch (Exception ex)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : SendFMIPLockedMail, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, MessageType.Error);
            }
        }
    
        /// <summary>
        /// Sends the reset-password email with the password from obj. A resend sends it at once
        /// over SMTP; otherwise it goes to the mail queue.
        /// </summary>
        public void SendPasswordMail(ResetPasswordModel obj)
        {
            try
            {
                // A fresh WarehouseInspected is used only to carry the contact address, site URL
                // and user name into ConvertHTML_ResetPassword.
                WarehouseInspected _WarehouseInspected = new WarehouseInspected();
                EmailQueue _EmailQueue = new EmailQueue();
                _EmailQueue.EmailTo = obj.EmailAddress;
                //send to email user
                string _TemplatePath = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"]);
                // Always the DefaultTemplate JSON: no partner, language or ITAD folder applies to
                // this mail.
                string URLjsonPath = _TemplatePath + "DefaultTemplate/WebsiteURL.json";
                URLjsonPath = System.Web.HttpContext.Current.Server.MapPath(URLjsonPath);
                StreamReader r = new StreamReader(URLjsonPath, System.Text.Encoding.GetEncoding("iso-8859-1"));
                string jsonString = r.ReadToEnd();
                var websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(jsonString);
                var ESubject = websiteCommon.OTPCodeSubject;
                _EmailQueue.EmailSubject = ESubject;
                _WarehouseInspected.ContactEmail = websiteCommon.ContactEmail;
                _WarehouseInspected.WebsiteUrl = websiteCommon.WebsiteURL;
                _WarehouseInspected.ClientName = obj.UserName;
                // With the resend flag the mail bypasses the queue, so no event ID or queue entry
                // is recorded for it; otherwise it is queued under Warehouse_ForgotPassword.
                if (obj.IsResendButtonClicked)
                {
                    using (MailMessage mailMessage = new MailMessage())
                    {
                        // Asks the mail server for a delivery status notice only when delivery
                        // fails.
                        mailMessage.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                        mailMessage.IsBodyHtml = true;
                        mailMessage.Subject = ESubject;
                        mailMessage.Priority = MailPriority.Normal;
                        mailMessage.Body = Common.ConvertHTML_ResetPassword(_WarehouseInspected, obj.Password);
                        // EmailFrom serves as both the sender address and the SMTP user name
                        // below.
                        mailMessage.From = new MailAddress(ConfigurationManager.AppSettings["EmailFrom"], ConfigurationManager.AppSettings["EmailDisplayName"]);
                        mailMessage.To.Add(obj.EmailAddress);
                        // Host and port come from app settings; a missing EmailPort converts to 0.
                        using (SmtpClient smtp = new SmtpClient(ConfigurationManager.AppSettings["EmailHost"], Convert.ToInt32(ConfigurationManager.AppSettings["EmailPort"])))
                        {
                            smtp.UseDefaultCredentials = false;
                            NetworkCredential networkCredential = new NetworkCredential(ConfigurationManager.AppSettings["EmailFrom"], ConfigurationManager.AppSettings["EmailPassword"]);
                            smtp.Credentials = networkCredential;
                            // A missing Email_EnableSsl setting converts to false, so the
                            // connection is made without SSL.
                            smtp.EnableSsl = Convert.ToBoolean(ConfigurationManager.AppSettings["Email_EnableSsl"]);
                            smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                            // After a failed send it tries once more. If that second attempt also
                            // throws, the log line after it is skipped and the outer catch logs
                            // the error.
                            try
                            {
                                smtp.Send(mailMessage);
                            }
                            catch (Exception ex)
                            {
                                smtp.Send(mailMessage);
                                loger.LogMessage("Controller : OnlineCOntroller, Method : SendSecretCode, Exception :  " + ex.Message.ToString(), MessageType.Error);
                            }
                        }
                    }
                }
                else
                {
                    // The queued variant carries no OrderDetailID, because the request is tied to
                    // a user rather than an order.
                    _EmailQueue.EmailSubject = ESubject;
                    _EmailQueue.EmailBodyContent = Common.ConvertHTML_ResetPassword(_WarehouseInspected, obj.Password);
                    _EmailQueue.EventId = Convert.ToInt32(Events.Warehouse_ForgotPassword);
                    SendEmail _SendEmail = new SendEmail();
                    _SendEmail.AddToMailQueue(_EmailQueue);
                }
                loger.LogMessage("********************** Warehouse Inspected Status Process END ********************** ", MessageType.Information);
            }
            catch (Exception ex)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : SendFMIPLockedMail, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, MessageType.Error);
            }
        }
        /// <summary>
        /// Queues the licence-usage alert for an enterprise client. The recipient comes from the
        /// nested _WarehouseLite_VolumeConsume object, so if that is null the
        /// NullReferenceException is logged and no mail is queued.
        /// </summary>
        public void SendLicenCeVolumeConsumedMail(WarehouseLite_VolumeConsume_EmailModel obj)
        {
            try
            {
                EmailQueue _EmailQueue = new EmailQueue();
                _EmailQueue.EmailTo = obj._WarehouseLite_VolumeConsume.EnterPriseClientEmailAddress;
                // Here the subject is taken directly from app settings rather than partner JSON,
                // so this method needs no HTTP context; a missing setting leaves the subject null.
                var ESubject = System.Configuration.ConfigurationManager.AppSettings["WarehouseXLite_CreditUsageAlert_LicenceConsumed_Subject"];
                _EmailQueue.EmailSubject = ESubject;
                _EmailQueue.EmailBodyContent = Common.ConvertHTML_WarehouseXLitePercentageUsed(obj);
                _EmailQueue.EventId = Convert.ToInt32(Events.Warehouse_XLiteLicencePercentUsed);
                SendEmail _SendEmail = new SendEmail();
                _SendEmail.AddToMailQueue(_EmailQueue);
                loger.LogMessage("********************** Warehouse Inspected Status Process END ********************** ", MessageType.Information);
            }
            catch (Exception ex)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : SendFMIPLockedMail, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, MessageType.Error);
            }
        }
     
            /// <summary>
            /// Same flow as SendLicenCeVolumeConsumedMail, but with the full-consumption subject
            /// setting, renderer and event.
            /// </summary>
            public void EnterpriseClientEmailSendFullLicenceConsumed(WarehouseLite_VolumeConsume_EmailModel obj)
        {
            try
            {
                EmailQueue _EmailQueue = new EmailQueue();
                _EmailQueue.EmailTo = obj._WarehouseLite_VolumeConsume.EnterPriseClientEmailAddress;
                var ESubject = System.Configuration.ConfigurationManager.AppSettings["WarehouseXLite_CreditUsageAlert_LicenceFullConsumed_Subject"];
                _EmailQueue.EmailSubject = ESubject;
                _EmailQueue.EmailBodyContent = Common.ConvertHTML_WarehouseXLiteFullLicenceUsed(obj);
                _EmailQueue.EventId = Convert.ToInt32(Events.Warehouse_XLiteLicenceFullConsumed);
                SendEmail _SendEmail = new SendEmail();
                _SendEmail.AddToMailQueue(_EmailQueue);
                loger.LogMessage("********************** Warehouse Inspected Status Process END ********************** ", MessageType.Information);
            }
            catch (Exception ex)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : EnterpriseClientEmailSendFullLicenceConsumed, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, MessageType.Error);
            }
        }
     
        /// <summary>
        /// Queues the account-details email for a newly created enterprise client user. The subject
        /// comes from the WarehouseXLite_UserAccountDetails setting and the body from obj.
        /// </summary>
        public void EnterpriseClientUserCreation(SelsaNor_ModelLayer.WarehouseXLite_EnterpriseModel obj)
        {
            try
            {
                EmailQueue _EmailQueue = new EmailQueue();
                _EmailQueue.EmailTo = obj.EmailAddress;
                var ESubject = System.Configuration.ConfigurationManager.AppSettings["WarehouseXLite_UserAccountDetails"];
                _EmailQueue.EmailSubject = ESubject;
                _EmailQueue.EmailBodyContent = Common.ConvertHTML_EnterpriseClientUserCreation(obj);
                // Tagged with Warehouse_XLiteEnterpriseUserRegistration.
                _EmailQueue.EventId = Convert.ToInt32(Events.Warehouse_XLiteEnterpriseUserRegistration);
                SendEmail _SendEmail = new SendEmail();
                _SendEmail.AddToMailQueue(_EmailQueue);
                loger.LogMessage("********************** Warehouse Inspected Status Process END ********************** ", MessageType.Information);
            }
            catch (Exception ex)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : EnterpriseClientUserCreation, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, MessageType.Error);
            }
        }
        /// <summary>
        /// Queues the lost-or-stolen device email, using StolenDeviceSubject and the partner and
        /// language JSON as in the other order mails.
        /// </summary>
        public void SendStolenMail(WarehouseInspected obj)
        {
            try
            {
                EmailQueue _EmailQueue = new EmailQueue();
                _EmailQueue.EmailTo = obj.EmailAddress;
                //send to email user
                string _TemplatePath = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                int LanguageID = (obj.LanguageID == 0) ? 1 : obj.LanguageID;
                string ITADFolderName = obj.DeviceCategoryID > 1 ? "_ITAD" : "";
                string URLjsonPath = _TemplatePath + obj.EnterprisePartnerID + "/" + LanguageID + ITADFolderName + "/WebsiteURL.json";
                URLjsonPath = System.Web.HttpContext.Current.Server.MapPath(URLjsonPath);
                StreamReader r = new StreamReader(URLjsonPath, System.Text.Encoding.GetEncoding("iso-8859-1"));
                string jsonString = r.ReadToEnd();
                var websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(jsonString);
                var ESubject = websiteCommon.StolenDeviceSubject;
                ESubject = ESubject.Replace("{XXXX}", obj.OrderDetailID.ToString());
                _EmailQueue.EmailSubject = ESubject;
               // The caller's obj is modified so that ConvertHTML_LostStolen can read the contact
               // address and site URL from it.
               obj.ContactEmail= websiteCommon.ContactEmail;
                obj.WebsiteUrl= websiteCommon.WebsiteURL;
                _EmailQueue.EmailBodyContent = Common.ConvertHTML_LostStolen(obj);
                _EmailQueue.OrderDetailID = obj.OrderDetailID;
                // Tagged with Warehouse_SentEmailOnLostOrStolen.
                _EmailQueue.EventId = Convert.ToInt32(Events.Warehouse_SentEmailOnLostOrStolen);
                SendEmail _SendEmail = new SendEmail();
                _SendEmail.AddToMailQueue(_EmailQueue);
                loger.LogMessage("********************** Warehouse Inspected Status Process END ********************** ", MessageType.Information);
            }
            catch (Exception ex)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : SendStolenMail, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, MessageType.Error);
            }
        }
        /// <summary>
        /// Forwards the untyped report request to msTransaction_MS and returns its result as is.
        /// Unlike the mail methods it has no try/catch, so exceptions reach the caller.
        /// </summary>
        public object GetDeviceSalesReport(object obj)
        {
            msTransaction_MS _msTransaction_MS = new msTransaction_MS();
            return _msTransaction_MS.GetDeviceSalesReport(obj);
        }
    }
}
