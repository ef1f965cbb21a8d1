/*
 * Builds a VAT form as a PDF from a VATFormModel and can push that PDF to an SFTP server.
 * GetVATFormPDF loads an HTML template named in app settings and turns each model field into a row
 * of fixed-size one-character input boxes. It substitutes those rows, plus some plain encoded
 * text, into {{...}} placeholders and hands the finished HTML to Common.ConvertHtmlStringPDF.
 * uploadVATFormPDF calls GetVATFormPDF first, then uploads the bytes under the order detail ID and
 * reports success as a bool. Both methods log through one shared FileLogger instance.
 */
using System;
using System.Linq;
using System.Text;
using SelsaNor_ModelLayer;
using System.Configuration;
using System.Web.Configuration;
using System.IO;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Renci.SshNet;
using static SelsaNor_ModelLayer.Enums;
using IntegrationService.MsServices;

namespace BussinessLayer.Channels
{
    public class blSelsaNor_VATForm
    {
        /// <summary>
        /// Single shared logger instance; every error and upload step in this class is written
        /// through it.
        /// </summary>
        private FileLogger.FileLogger loger = FileLogger.FileLogger.SingleInstance;

        /// <summary>
        /// Encodes one character for HTML, so a character such as &lt; or &amp; placed in a box's
        /// value attribute is shown as text instead of breaking the markup.
        /// </summary>
        private static string HtmlChar(char c)
        {
            return HttpUtility.HtmlEncode(c.ToString());
        }

        /// <summary>
        /// Any exception, including a null model field read by Length in the loop below, is logged
        /// with its message and rethrown, so callers see the original exception.
        /// </summary>
        public byte[] GetVATFormPDF(SelsaNor_ModelLayer.VATFormModel model)
        {
            try
            {
                string FolderPath = ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                string vatFormTemplate = ConfigurationManager.AppSettings["VATFormHTML"].ToString();
                string ExePath = ConfigurationManager.AppSettings["HtmltoPdfExePath"];
                // Template paths are resolved with Server.MapPath, so this needs
                // HttpContext.Current; outside a web request it throws, and the catch below logs
                // and rethrows that.
                string basePath = HttpContext.Current.Server.MapPath(FolderPath);
                string formHtml = File.ReadAllText(HttpContext.Current.Server.MapPath(FolderPath + vatFormTemplate));
                // basePath is the physical template folder; its backslashes become forward slashes
                // before it replaces {{appBaseUrl}}, so references in the template point at local
                // files when the HTML is converted.
                formHtml = formHtml.Replace("{{appBaseUrl}}", basePath.Replace("\\", "/"));

                // The full name is split at fixed positions for different parts of the form. For a
                // 40-character name, firstnameVal is characters 0–30, lastnamevalue is 31–39 and
                // fnamevalue is 34–39; a name of 32 characters or fewer goes wholly into
                // firstnameVal and leaves both tails empty.
                string sCustomerName = model.FirstName + " " + model.LastName;
                string fnamevalue = sCustomerName.Length > 34 ? sCustomerName.Substring(34, sCustomerName.Length - 34) : "";
                string firstnameVal = sCustomerName.Length > 32 ? sCustomerName.Substring(0, 31) : sCustomerName;
                string lastnamevalue = sCustomerName.Length > 32 ? sCustomerName.Substring(31, sCustomerName.Length - 31) : "";
                var fnamevalue1 = new System.Text.StringBuilder();
                var fnamevalue11 = new System.Text.StringBuilder();
                var lnamevalue = new System.Text.StringBuilder();
                var lnamevalue1 = new System.Text.StringBuilder();
                var IDnumber = new System.Text.StringBuilder();
                var PlaceNumber = new System.Text.StringBuilder();
                var addressValues = new System.Text.StringBuilder();
                var SuburbValues = new System.Text.StringBuilder();
                var CityValues = new System.Text.StringBuilder();
                var PostalCode = new System.Text.StringBuilder();
                var makeAndModel = new System.Text.StringBuilder();
                var QuotedPrices = new System.Text.StringBuilder();
                var OrderId = new System.Text.StringBuilder();
                var currentDateval = new System.Text.StringBuilder();
                var generateDateVal = new System.Text.StringBuilder();
                // Joins Address2 and StateCode with a space; a null in either just becomes an
                // empty part and does not throw.
                var suburbAdd = model.Address2 + " " + model.StateCode;
                // Two more tails of the name: fnamevalueAddr starts at index 35 and
                // lnamevalue1Name at index 32, and each is empty unless the name is longer than
                // that index.
                string fnamevalueAddr = sCustomerName.Length > 35 ? sCustomerName.Substring(35, sCustomerName.Length - 35) : "";
                string lnamevalue1Name = sCustomerName.Length > 32 ? sCustomerName.Substring(32, sCustomerName.Length - 32) : "";

                // One pass over positions 0–34 fills every box row at once. At each position a
                // field gets a box holding its character if the field is that long; otherwise it
                // gets an empty box while the position is below that field's fixed box count. Rows
                // with no such count (CreatedDate, IDnumber) get boxes only for existing
                // characters, and no row goes past 35 boxes.
                for (int textValueGenerationCounter = 0; textValueGenerationCounter < 35; textValueGenerationCounter++)
                {

                    // lnamevalue always gets 35 boxes, filled from the name tail after index 35.
                    if (fnamevalueAddr.Length > 0 && textValueGenerationCounter < fnamevalueAddr.Length)
                        lnamevalue.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(fnamevalueAddr[textValueGenerationCounter]) + "'/>");
                    else
                        lnamevalue.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");

                    if (textValueGenerationCounter < sCustomerName.Length)
                        fnamevalue1.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(sCustomerName[textValueGenerationCounter]) + "'/>");
                    else
                        fnamevalue1.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;'/>");

                    // Holds at most the first 32 characters and always ends at 33 boxes; for
                    // example, a 10-character name gives 10 filled boxes and 23 empty ones.
                    if (textValueGenerationCounter < sCustomerName.Length && textValueGenerationCounter < 32)
                        fnamevalue11.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(sCustomerName[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 33)
                        fnamevalue11.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;'/>");

                    // Up to 33 boxes from the tail after index 32; a name of 32 characters or
                    // fewer yields 33 empty boxes.
                    if (textValueGenerationCounter < lnamevalue1Name.Length && lnamevalue1Name.Length > 0 && textValueGenerationCounter < 33)
                        lnamevalue1.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(lnamevalue1Name[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 33)
                        lnamevalue1.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;'/>");

                    // CreatedDate must be non-null; its row has no padding, so a shorter date
                    // yields fewer boxes.
                    if (textValueGenerationCounter < model.CreatedDate.Length)
                        currentDateval.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.CreatedDate[textValueGenerationCounter]) + "'/>");

                    // A null or empty payment date gives 8 empty boxes; a date longer than 8
                    // characters gets one box per character, up to 35.
                    if (!string.IsNullOrEmpty(model.PaymentGeneratedDate) && textValueGenerationCounter < model.PaymentGeneratedDate.Length)
                        generateDateVal.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.PaymentGeneratedDate[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 8)
                        generateDateVal.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");



                    // A null or empty order ID gives 13 empty boxes; QuotedPrice below follows the
                    // same rule with 11.
                    if (!string.IsNullOrEmpty(model.OrderDetailID) && textValueGenerationCounter < model.OrderDetailID.Length)
                        OrderId.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.OrderDetailID[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 13)
                        OrderId.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");

                    if (!string.IsNullOrEmpty(model.QuotedPrice) && textValueGenerationCounter < model.QuotedPrice.Length)
                        QuotedPrices.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.QuotedPrice[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 11)
                        QuotedPrices.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");

                  

                    // IDnumber, PlaceNumber, Address1, City and PostalCode are read without null
                    // checks, so any of them being null throws here.
                    if (textValueGenerationCounter < model.IDnumber.Length)
                        IDnumber.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.IDnumber[textValueGenerationCounter]) + "'/>");

                    if (textValueGenerationCounter < model.PlaceNumber.Length)
                        PlaceNumber.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.PlaceNumber[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 5)
                        PlaceNumber.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");

                    if (textValueGenerationCounter < model.Address1.Length)
                        addressValues.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.Address1[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 25)
                        addressValues.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");

                   
                    if (textValueGenerationCounter < suburbAdd.Length)
                        SuburbValues.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(suburbAdd[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 35)
                        SuburbValues.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");

                    if (textValueGenerationCounter < model.City.Length)
                        CityValues.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.City[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 27)
                        CityValues.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");

                    if (textValueGenerationCounter < model.PostalCode.Length)
                        PostalCode.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.PostalCode[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 4)
                        PostalCode.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");

                    // The null-conditional Length makes the comparison false for a null device
                    // name, so the row then gets 35 empty boxes instead of throwing.
                    if (textValueGenerationCounter < model.DeviceFUllName?.Length)
                        makeAndModel.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.DeviceFUllName[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 35)
                        makeAndModel.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");
                }
                // The name rows are built with single-quoted attributes and are switched to double
                // quotes here before insertion; the other rows keep single quotes.
                formHtml = formHtml.Replace("{{FNametxtBox}}", fnamevalue1.ToString().Replace("'", "\""));
                formHtml = formHtml.Replace("{{FNametxtBox1}}", fnamevalue11.ToString().Replace("'", "\""));
                formHtml = formHtml.Replace("{{LNametxtBox}}", lnamevalue.ToString().Replace("'", "\""));
                formHtml = formHtml.Replace("{{LNametxtBox1}}", lnamevalue1.ToString().Replace("'", "\""));
                // Plain-text placeholders are HTML-encoded as a whole, unlike the box rows, whose
                // characters were encoded one at a time.
                formHtml = formHtml.Replace("{{LastName}}", HttpUtility.HtmlEncode(fnamevalue));
                formHtml = formHtml.Replace("{{FirstName1}}", HttpUtility.HtmlEncode(firstnameVal));
                formHtml = formHtml.Replace("{{LastName1}}", HttpUtility.HtmlEncode(lastnamevalue));
                formHtml = formHtml.Replace("{{IDnumber}}", IDnumber.ToString());
                formHtml = formHtml.Replace("{{PlaceNumber}}", PlaceNumber.ToString());
                formHtml = formHtml.Replace("{{Address1}}", addressValues.ToString());
                formHtml = formHtml.Replace("{{Suburb}}", SuburbValues.ToString());
                formHtml = formHtml.Replace("{{City}}", CityValues.ToString());
                formHtml = formHtml.Replace("{{PostalCode}}", PostalCode.ToString());
                formHtml = formHtml.Replace("{{MakeNModel}}", makeAndModel?.ToString().Replace("\"", "”"));
                formHtml = formHtml.Replace("{{QuotedPrice}}", QuotedPrices.ToString());
                formHtml = formHtml.Replace("{{OrderDetailID}}", OrderId.ToString());
                formHtml = formHtml.Replace("{{Currency}}", HttpUtility.HtmlEncode(model.Currency));
                formHtml = formHtml.Replace("{{CurrentDate}}", currentDateval.ToString());
                formHtml = formHtml.Replace("{{PaymentGeneratedDate}}", generateDateVal.ToString());
                formHtml = formHtml.Replace("{{CustomerName}}", HttpUtility.HtmlEncode(sCustomerName));
                // random.Next(5) gives 0 to 4, so FileName is one of 0.pdf to 4.pdf; it is passed
                // to ConvertHtmlStringPDF together with the orientation, margin and page-size
                // strings, all unchanged.
                Random random = new Random();
                string FileName = random.Next(5) + ".pdf";
                return Common.ConvertHtmlStringPDF(formHtml, ExePath, FileName, "Portrait ", "2mm", "Legal ");
            }
            catch (Exception ex)
            {
                loger.LogMessage("blSelsaNor_VATForm, Method: GetVatFormPDF, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Error);
                throw;
            }
        }
        /// <summary>
        /// PDF generation runs before the try below, so a failure there propagates as an exception
        /// instead of returning false.
        /// </summary>
        public bool uploadVATFormPDF(VATFormModel obj)
        {
            var vatPdfInfo = GetVATFormPDF(obj);
            using (var sftp = new SftpClient(ShipmentAppSettings.ftp, ShipmentAppSettings.ftpPort,
                ShipmentAppSettings.ftpUserName, ShipmentAppSettings.ftpPassword))
            {                
                try
                {
                    // The remote file is named after OrderDetailID inside the configured VAT
                    // folder; for example, order 123 becomes ftpVATFormFolder/123.pdf.
                    var invoicefile = ShipmentAppSettings.ftpVATFormFolder + "/" + obj.OrderDetailID + ".pdf";
                    sftp.Connect();
                    // The target folder is created on the first upload if it does not exist yet.
                    if (!sftp.Exists(ShipmentAppSettings.ftpVATFormFolder))
                    {
                        sftp.CreateDirectory(ShipmentAppSettings.ftpVATFormFolder);
                    }
                    using (var ms = new MemoryStream(vatPdfInfo))
                    {
                        ms.Position = 0;
                        sftp.UploadFile(ms, invoicefile);
                    }
                    loger.LogMessage("blSelsaNor_VATForm, Method : uploadVATFormPDF :=============== File Upload ===========", FileLogger.MessageType.Normal);
                    return true;
                }
                catch (Exception ex)
                {
                    // Any connection, folder or upload error is logged and reported as false
                    // rather than thrown.
                    loger.LogMessage("blSelsaNor_VATForm, Method : uploadVATFormPDF, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Error);
                    return false;
                }
                finally
                {
                    // Disconnect runs on success and failure alike, before the using block
                    // disposes the client.
                    sftp.Disconnect();
                    loger.LogMessage("blSelsaNor_VATForm, Method : uploadVATFormPDF :=============== END===========", FileLogger.MessageType.Entry);
                }
            }
        }
    }
}
