/*
 * Forwards warehouse, customer, identity-type, payment and report requests to the service clients
 * and shapes some of the results. The quote accept/reject flow calls the service, then gathers the
 * channel mapping, the customer and the device text, and passes them to SendQuoteAcceptRejectMail
 * to queue a confirm or reject email. SaveLabelPDF fills an HTML label template, turns it into a
 * PDF and hands the bytes to UploadtoSftp. Both template paths are built from the
 * MailTemplateFolder app setting, the partner ID, a language ID that falls back to 1, and an
 * "_ITAD" suffix when DeviceCategoryID is above 1. They read HttpContext.Current, so they need a
 * live web request, and they share the loger field for logging.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using SelsaNor_ModelLayer;
using static SelsaNor_ModelLayer.Enums;
using CryptoLib;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using FileLogger;
using IntegrationService.MsServices;
using ModelsLayer;
using ModelLayer_Transaction;
using Newtonsoft.Json;
using Renci.SshNet;
using Document = iTextSharp.text.Document;
using Font = iTextSharp.text.Font;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Path = System.IO.Path;
using Run = DocumentFormat.OpenXml.Wordprocessing.Run;
using Text = DocumentFormat.OpenXml.Wordprocessing.Text;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Online : IChannel.ICellDe_Online
    {
        /// <summary>
        /// Returns the service client's result unchanged; the other one-line members here forward
        /// their arguments the same way.
        /// </summary>
        public object GetWarehouseDetail(object _Enterprise)
        {
            return new msEnterprisesConfiguration().GetWarehouseDetail(_Enterprise);
        }
        public object AddCustomer(OnlineCustomerRequestModal obj)
        {
            return new msTransaction_MS().AddCustomer(obj);
        }
        /// <summary>
        /// Has no try block, so a failing service call, lookup or deserialization reaches the
        /// caller. A failure while sending the mail is logged inside SendQuoteAcceptRejectMail and
        /// does not change the returned response.
        /// </summary>
        public object WarehouseQuoteAcceptReject(WarehouseQuoteRequestModel obj, int EnterPrisePartnerID)
        {
            dynamic response = new msEnterprisesConfiguration().WarehouseQuoteAcceptReject(obj);
            // The service returns JSON, and the FailedTestNames and LanguageID read from it go
            // into the mail model below.
            WarehouseQuoteReponseModel jsonResponse = JsonConvert.DeserializeObject<WarehouseQuoteReponseModel>(response);
            string failedTestNames = jsonResponse.FailedTestNames;
            blCellDe_Common common = new blCellDe_Common();
            EnterpriseChannelMappingDetails channelmapping = new EnterpriseChannelMappingDetails();
            channelmapping.EnterprisePartnerID = obj.EnterprisePartnerID;
            // The channel mapping is looked up by obj.EnterprisePartnerID, while the customer
            // lookup and the mail use the EnterPrisePartnerID parameter.
            channelmapping = common.GetEnterpriseChannelMappingDetails(channelmapping);
            msTransaction_MS ms = new msTransaction_MS();
            OrderDetails orderDetails = new OrderDetails();
            orderDetails.CustomerID = obj.CustomerID;
            orderDetails.EnterprisePartnerID = EnterPrisePartnerID;
            dynamic customer = ms.GetCustomerName(orderDetails);
            // The customer service returns a JSON list, and the first entry supplies the email
            // address and first name for the mail.
            dynamic deserializecustomer = JsonConvert.DeserializeObject<List<CustomerModel>>(customer);
            // When a SKU is given, the caller's DeviceQuoted text is replaced with text built from
            // the first catalogue device that has that SKUID. Otherwise the caller's text is kept.
            if (obj.SKUID > 0)
            {
                blCellDe_Common blcom = new blCellDe_Common();
                List<SelsaNor_ModelLayer.PhoneModel> devices = blcom.GetDeviceModel();
                devices = devices.Where(x => x.SKUID == obj.SKUID).ToList();
                obj.DeviceQuoted = blcom.ReturnDeviceInfo(devices[0]);
            }
            WarehouseQuoteConfirmModel quoteConfirm = new WarehouseQuoteConfirmModel();
            {
                quoteConfirm.EnterprisePartnerID = EnterPrisePartnerID;
                quoteConfirm.EmailAddress = deserializecustomer[0].EmailAddress;
                quoteConfirm.ClientName = deserializecustomer[0].FirstName;
                quoteConfirm.OrderDetailID = obj.OrderDetailID;
                quoteConfirm.LanguageID = jsonResponse.LanguageID;
                quoteConfirm.Status = obj.StatusType;
                quoteConfirm.FailedTest = failedTestNames;
                quoteConfirm.CurrencySymbol = obj.CurrencySymbol;
                quoteConfirm.DeviceQuoted = obj.DeviceQuoted;
                quoteConfirm.QuotedPrice = obj.QuotedPrice;
                quoteConfirm.InspectedPrice = obj.InspectedPrice;
                // The null-conditional leaves PaymentWithinDays null when no channel mapping comes
                // back.
                quoteConfirm.PaymentWithinDays = channelmapping?.PaymentWithinDays;
                quoteConfirm.DeviceCategoryID = obj.DeviceCategoryID;
            };
            SendQuoteAcceptRejectMail(quoteConfirm);
            loger.LogMessage(@"********************** API:blCellDe_Online , Call to SendLocationNotification , Method:" +
                             "WarehouseQuoteAcceptReject" + " ********************** ",
                MessageType.Success);
            return jsonResponse;
        }

        /// <summary>
        /// Unlike the expected-quote path, this one only deserializes and returns the service
        /// response and sends no mail.
        /// </summary>
        public object WarehouseUnexpectedQuoteAcceptReject(WarehouseQuoteRequestModel obj, int EnterPrisePartnerID)
        {
            dynamic response = new msEnterprisesConfiguration().WarehouseUnexpectedQuoteAcceptReject(obj);
            WarehouseUnexpectedQuoteReponseModel jsonResponse = JsonConvert.DeserializeObject<WarehouseUnexpectedQuoteReponseModel>(response);
            return jsonResponse;
        }
        public List<IdentityTypeModel> GetIndentityType(int EnterprisePartnerID, int? LanguageID = null)
        {
            msTransaction_MS msTransaction = new msTransaction_MS();
            return msTransaction.GetIdentityType(EnterprisePartnerID, LanguageID);
        }
        public List<PaymentIntegrationData> GetPaymentIntegrationType(PaymentIntegrationModel obj)
        {
            msEnterprisesConfiguration msEnterprises = new msEnterprisesConfiguration();
            return msEnterprises.GetPaymentIntegrationType(obj);
        }
        /// <summary>
        /// Decrypts the personal fields of each service row into a new Reports object.
        /// </summary>
        public List<Reports> GetReports(Reports obj)
        {
            msEnterprisesConfiguration msEnterprises = new msEnterprisesConfiguration();
            var res = msEnterprises.GetReports(obj);
            List<Reports> reports = new List<Reports>();

            // The result list is declared outside the try, so an exception partway through logs
            // the error and returns the rows built so far. A null service result fails at
            // res.Count and gives an empty list.
            try
            {
                for (int i = 0; i < res.Count; i++)
                {
                    Reports rpt = new Reports();

                    // Only non-empty values are decrypted; null or empty values pass through as
                    // they are. If LastName is null, CompleteName becomes the first name followed
                    // by a trailing space.
                    var firstName = !string.IsNullOrEmpty(res[i].FirstName)
                        ? Crypto.DecryptString(res[i].FirstName)
                        : res[i].FirstName;
                    var LastName = !string.IsNullOrEmpty(res[i].LastName)
                        ? Crypto.DecryptString(res[i].LastName)
                        : res[i].LastName;
                    rpt.CompleteName = firstName + " " + LastName;
                    rpt.EmailAddress = !string.IsNullOrEmpty(res[i].EmailAddress)
                        ? Crypto.DecryptString(res[i].EmailAddress)
                        : res[i].EmailAddress;
                    rpt.CreatedDateUTC = res[i].CreatedDateUTC;
                    rpt.DeviceInformation = res[i].DeviceInformation;
                    // An empty or null IMEI is shown as "N/A".
                    rpt.IMEI1 = !string.IsNullOrEmpty(res[i].IMEI1) ? res[i].IMEI1 : "N/A";
                    rpt.PaymentType = res[i].PaymentType;
                    rpt.PercentageDeduction = res[i].PercentageDeduction;
                    rpt.QuotedPrice = res[i].QuotedPrice;
                    rpt.RequestFrom = res[i].RequestFrom;
                    rpt.OrderDetailStatus = res[i].OrderDetailStatus;
                    rpt.OrderDetailId = res[i].OrderDetailId;
                    reports.Add(rpt);
                }

                return reports;
            }
            catch (Exception ex)
            {
                loger.LogMessage(
                    "API:blCelleDe_Online" + ", Method : " + "GetReports" + ", Exception : " + ex.Message + ", Trace:" +
                    ex.StackTrace, MessageType.Exception);
            }

            return reports;
        }
        /// <summary>
        /// Combines three lookups into one model: payment integrations from the service, logistic
        /// choices from the common layer, and account types keyed only by EnterprisePartnerID. Any
        /// failure reaches the caller.
        /// </summary>
        public ModelsLayer.PaymentShipmentTypeModel GetPaymentShipmentType(PaymentIntegrationModel obj)
        {
            msEnterprisesConfiguration msEnterprises = new msEnterprisesConfiguration();
            var paymentIntegrationList = msEnterprises.GetPaymentIntegrationType(obj);

            ModelsLayer.PaymentShipmentTypeModel paymentShipmentTypeModel =
                new ModelsLayer.PaymentShipmentTypeModel() { PaymentIntegrationList = paymentIntegrationList };

            blCellDe_Common blc = new blCellDe_Common();
            var multipleChoicesLogistic = blc.GetMultipleChoicesLogisitc(obj);
            paymentShipmentTypeModel.LogisticChoiceList = multipleChoicesLogistic;

            AccountTypeModel accountTypeModel = new AccountTypeModel();
            accountTypeModel.EnterprisePartnerID = obj.EnterprisePartnerID;
            var account = blc.GetAccountType(accountTypeModel);
            paymentShipmentTypeModel.AccountTypeList = account;
            return paymentShipmentTypeModel;
        }
        public List<PaymentIntegrationData> AddCustomerPaymentInformation(PaymentInformation obj)
        {
            msEnterprisesConfiguration msEnterprises = new msEnterprisesConfiguration();
            return msEnterprises.AddCustomerPaymentInformation(obj);
        }
        /// <summary>
        /// Catches and logs every exception, so the caller cannot tell whether the mail was queued.
        /// </summary>
        public void SendQuoteAcceptRejectMail(WarehouseQuoteConfirmModel obj)
        {

            try
            {
                string mailTemplateFolder = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                // A language ID of 0 falls back to 1. For example, partner 5, language 0 and
                // category 2 read "<MailTemplateFolder>5/1_ITAD/WebsiteURL.json".
                int LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;

                var ITADFolderName = obj.DeviceCategoryID > 1 ? "_ITAD" : "";
                var filePath = HttpContext.Current.Server.MapPath(mailTemplateFolder + obj.EnterprisePartnerID + '/' + LanguageID + ITADFolderName + "/WebsiteURL.json");
                // The JSON settings file is read as ISO-8859-1, not with the default UTF-8
                // detection.
                var jsonTxt = System.IO.File.ReadAllText(filePath, System.Text.Encoding.GetEncoding("iso-8859-1"));
                WebsiteCommon websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(jsonTxt);
                EmailQueue modelEmailQueue = new EmailQueue();
                modelEmailQueue.EmailTo = obj.EmailAddress;

                // A true Status picks the confirm subject and event; false picks the reject ones.
                string Subject = (obj.Status) ? websiteCommon.QuoteConfirmSubject : websiteCommon.QuoteRejectSubject;

                // WebsiteURL and ContactEmail are copied onto the model before
                // ConvertHTML_QuoteAcceptReject builds the body, so this assignment must stay
                // above that call.
                obj.WebsiteURL = websiteCommon.WebsiteURL;
                obj.ContactEmail = websiteCommon.ContactEmail;
                // The "{XXXX}" token in the subject becomes the order detail ID.
                Subject = Subject.Replace("{XXXX}", obj.OrderDetailID.ToString());
                modelEmailQueue.EmailSubject = Subject;

                modelEmailQueue.EmailBodyContent = Common.ConvertHTML_QuoteAcceptReject(obj);
                modelEmailQueue.OrderDetailID = obj.OrderDetailID;
                var eventType = (obj.Status) ? Events.QuoteConfirmMail : Events.QuoteRejectMail;
                modelEmailQueue.EventId = Convert.ToInt32(eventType);
                SendEmail objSendEmail = new SendEmail();
                objSendEmail.AddToMailQueue(modelEmailQueue);

                loger.LogMessage(@"********************** Quote Confirmed Mail Sent END ********************** ",
                MessageType.Success);

            }
            catch (Exception ex)
            {
                loger.LogMessage(
                    "API:blCelleDe_Online" + ", Method : " + "SendQuoteAcceptMail" + ", Exception : " + ex.Message + ", Trace:" +
                    ex.StackTrace, MessageType.Exception);

            }

        }
        /// <summary>
        /// Returns the result of UploadtoSftp, or false when any step throws.
        /// </summary>
        public bool SaveLabelPDF(OnlineCustomerRequestModal obj, int OrderDetailId, WarehouseDetail _WarehouseDetail, string ftpFolder)
        {
            try
            {
                loger.LogMessage(@"API : blCelleDe_Online, Method : SaveLabelPDF , Message - OrderDetailId - " + OrderDetailId, MessageType.Success);
                string htmlToPdfExePath = System.Configuration.ConfigurationManager.AppSettings["HtmltoPdfExePath"];
                var path = "";
                string mailTemplateFolder =
                    System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                int languageId = obj.LanguageID == 0 ? 1 : obj.LanguageID;
                var ITADFolderName = obj.DeviceCategoryID > 1 ? "_ITAD" : "";
                // A positive partner ID selects that partner's language folder, with the "_ITAD"
                // suffix when it applies, plus the CompleteLabeltemplatepath setting. Otherwise
                // the DefaultTemplate folder is used.
                if (obj.EnterprisePartnerID > 0)
                {
                    path = mailTemplateFolder + obj.EnterprisePartnerID + "/" + languageId + ITADFolderName +
                           System.Configuration.ConfigurationManager.AppSettings["CompleteLabeltemplatepath"]
                               .ToString();
                    var filePath = HttpContext.Current.Server.MapPath(mailTemplateFolder + obj.EnterprisePartnerID +
                        "/" + languageId + "/WebsiteURL.json");
                    var jsonTxt = System.IO.File.ReadAllText(filePath);
                    WebsiteCommon websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(jsonTxt);
                }
                else
                {
                    path = mailTemplateFolder + "DefaultTemplate" +
                        System.Configuration.ConfigurationManager.AppSettings["CompleteLabeltemplatepath"].ToString();

                }
                string appBaseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
                appBaseUrl = appBaseUrl + mailTemplateFolder.TrimStart('~', '/') + obj.EnterprisePartnerID + "/" +
                             languageId;
                var labelHtml = System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(path));
                blSelsaNor_Shipment blShipment = new blSelsaNor_Shipment(obj.EnterprisePartnerID, obj.CacheManagerID);
                // The barcode result is placed after a base64 PNG data-URI prefix, so it is used
                // as a base64 string.
                var orderDetailIdbarCode = Common.BarcodeAsBytes(OrderDetailId.ToString(), BarcodeType.Code128, "100");
                // The IMEI wins over the serial number, and a value of "N/A" counts as absent.
                // Each branch sets the three display placeholders so that exactly one row is
                // "table-row". The barcode placeholder of a hidden row stays unreplaced.
                if (obj.IMEI != "N/A" && !string.IsNullOrEmpty(obj.IMEI))
                {
                    var IMEIbarCode = Common.BarcodeAsBytes(obj.IMEI, BarcodeType.Code128, "100");
                    labelHtml = labelHtml.Replace("{{IMEIBarcode}}", "data:image/png;base64," + IMEIbarCode);
                    labelHtml = labelHtml.Replace("{{IMEIDisplay}}", "table-row");
                    labelHtml = labelHtml.Replace("{{SerialNumberBarcodeDisplay}}", "none");
                    labelHtml = labelHtml.Replace("{{NoIMEISerialNumberDisplay}}", "none");
                }
                else if ((obj.SerialNumber != "N/A") && !string.IsNullOrEmpty(obj.SerialNumber))
                {
                    var serialNumberBarcode = Common.BarcodeAsBytes(obj.SerialNumber, BarcodeType.Code128, "100");
                    labelHtml = labelHtml.Replace("{{SerialNumberBarcode}}", "data:image/png;base64," + serialNumberBarcode);
                    labelHtml = labelHtml.Replace("{{SerialNumberBarcodeDisplay}}", "table-row");
                    labelHtml = labelHtml.Replace("{{IMEIDisplay}}", "none");
                    labelHtml = labelHtml.Replace("{{NoIMEISerialNumberDisplay}}", "none");
                }
                else
                {
                    labelHtml = labelHtml.Replace("{{NoIMEISerialNumberDisplay}}", "table-row");
                    labelHtml = labelHtml.Replace("{{IMEIDisplay}}", "none");
                    labelHtml = labelHtml.Replace("{{SerialNumberBarcodeDisplay}}", "none");
                }
                // Customer and warehouse values are HTML-encoded and appBaseUrl is
                // attribute-encoded. Barcodes, the date and the order ID are inserted as they are.
                labelHtml = labelHtml.Replace("{{IMEI}}", HttpUtility.HtmlEncode(obj.IMEI));
                labelHtml = labelHtml.Replace("{{SerialNumber}}", HttpUtility.HtmlEncode(obj.SerialNumber));
                labelHtml = labelHtml.Replace("{{OrderDetailIdBarcode}}", "data:image/png;base64," + orderDetailIdbarCode);
                labelHtml = labelHtml.Replace("{{appBaseUrl}}", HttpUtility.HtmlAttributeEncode(appBaseUrl));
                labelHtml = labelHtml.Replace("{{FirstName}}", HttpUtility.HtmlEncode(obj.FirstName));
                labelHtml = labelHtml.Replace("{{LastName}}", HttpUtility.HtmlEncode(obj.LastName));
                labelHtml = labelHtml.Replace("{{MiddleName}}", HttpUtility.HtmlEncode(obj.MiddleName));
                labelHtml = labelHtml.Replace("{{FromAddress1}}", HttpUtility.HtmlEncode(obj.Address1));
                // A comma is appended only to non-empty address lines, so a missing line leaves no
                // stray comma.
                string Address2 = string.IsNullOrEmpty(obj.Address2) ? obj.Address2 : obj.Address2 + ',';
                string Address3 = string.IsNullOrEmpty(obj.Address3) ? obj.Address3 : obj.Address3 + ',';
                labelHtml = labelHtml.Replace("{{FromAddress2}}", HttpUtility.HtmlEncode(Address2));
                labelHtml = labelHtml.Replace("{{FromAddress3}}", HttpUtility.HtmlEncode(Address3));
                labelHtml = labelHtml.Replace("{{EmailAddress}}", HttpUtility.HtmlEncode(obj.EmailAddress));
                labelHtml = labelHtml.Replace("{{FromContactNumber}}", HttpUtility.HtmlEncode(obj.ContactNumber));
                labelHtml = labelHtml.Replace("{{FromCity}}", HttpUtility.HtmlEncode(obj.City));
                labelHtml = labelHtml.Replace("{{FromState}}", HttpUtility.HtmlEncode(obj.StateCode));
                labelHtml = labelHtml.Replace("{{ToState}}", HttpUtility.HtmlEncode(_WarehouseDetail.State));
                labelHtml = labelHtml.Replace("{{FromPostCode}}", HttpUtility.HtmlEncode(obj.PostCode));
              
                // Capacity is added only when its digits and dots parse to a number above zero;
                // for example, "64 GB" becomes "64" and the name ends in "64 GB". A capacity with
                // no digits gives an empty string, which Convert.ToDecimal rejects, so the catch
                // returns false.
                if (!string.IsNullOrEmpty(obj.Capacity) && obj.Capacity != "0 GB")
                {
                    labelHtml = labelHtml.Replace("{{DeviceModelName}}", HttpUtility.HtmlEncode(obj.Make + " " + obj.Model + " " + (Convert.ToDecimal(System.Text.RegularExpressions.Regex.Replace(obj.Capacity, "[^0-9.]", ""), System.Globalization.CultureInfo.InvariantCulture) > 0 ? obj.Capacity : "")));
                }
                else
                {
                    labelHtml = labelHtml.Replace("{{DeviceModelName}}", HttpUtility.HtmlEncode(obj.Make + " " + obj.Model));
                }

                labelHtml = labelHtml.Replace("{{CurrencySymbol}}", HttpUtility.HtmlEncode(obj.CurrencySymbol));
                // In a custom format, "/" is the culture's date separator, so any '-' it produces
                // is turned back into '/'. The date is taken in UTC.
                labelHtml = labelHtml.Replace("{{CreatedDate}}", DateTime.UtcNow.ToString("dd/MM/yyyy").Replace('-', '/'));
                labelHtml = labelHtml.Replace("{{QuotedPrice}}", HttpUtility.HtmlEncode(obj.QuotedPrice));
                labelHtml = labelHtml.Replace("{{OrderDetailID}}", OrderDetailId.ToString());
                labelHtml = labelHtml.Replace("{{ToWarehouse}}", HttpUtility.HtmlEncode(_WarehouseDetail.Warehouse));
                labelHtml = labelHtml.Replace("{{ToAddress1}}", HttpUtility.HtmlEncode(_WarehouseDetail.Address1));
                labelHtml = labelHtml.Replace("{{ToAddress2}}", HttpUtility.HtmlEncode(_WarehouseDetail.Address2));
                labelHtml = labelHtml.Replace("{{ToAddress3}}", HttpUtility.HtmlEncode(_WarehouseDetail.Address3));
                labelHtml = labelHtml.Replace("{{ToCity}}", HttpUtility.HtmlEncode(_WarehouseDetail.City));
                labelHtml = labelHtml.Replace("{{ToPostCode}}", HttpUtility.HtmlEncode(_WarehouseDetail.PostCode));

                // The PDF is named after the order detail ID, and the converter's bytes are
                // base64-encoded before UploadtoSftp receives them with the same ID and target
                // folder.
                var file = OrderDetailId + ".pdf";
                var filebyte = Common.ConvertHtmlStringPDF(labelHtml, htmlToPdfExePath, file, "", "", "");

                return UploadtoSftp(Convert.ToBase64String(filebyte), OrderDetailId, ftpFolder);
            }
            catch (Exception ex)
            {
                // The whole exception text, including its stack trace, is logged before false is
                // returned.
                loger.LogMessage(@"API : blCelleDe_Online, Method : SaveLabelPDF , Exception - " + ex, MessageType.Exception);
                return false;
            }
        }
    }
}
