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
        private FileLogger.FileLogger loger = FileLogger.FileLogger.SingleInstance;

        private static string HtmlChar(char c)
        {
            return HttpUtility.HtmlEncode(c.ToString());
        }

        public byte[] GetVATFormPDF(SelsaNor_ModelLayer.VATFormModel model)
        {
            try
            {
                string FolderPath = ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                string FinalTemplate = ConfigurationManager.AppSettings["VATFormHTML"].ToString();
                string ExePath = ConfigurationManager.AppSettings["HtmltoPdfExePath"];
                string basePath = HttpContext.Current.Server.MapPath(FolderPath);
                string MailText = Convert.ToString(File.ReadAllText(HttpContext.Current.Server.MapPath(FolderPath + FinalTemplate)));
                MailText = MailText.Replace("{{appBaseUrl}}", basePath.Replace("\\", "/"));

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
                var CityVlaues = new System.Text.StringBuilder();
                var PostalCode = new System.Text.StringBuilder();
                var ModelModel = new System.Text.StringBuilder();
                var QuotedPrices = new System.Text.StringBuilder();
                var OrderId = new System.Text.StringBuilder();
                var currentDateval = new System.Text.StringBuilder();
                var generateDateVal = new System.Text.StringBuilder();
                var suburbAdd = model.Address2 + " " + model.StateCode;
                string fnamevalueAddr = sCustomerName.Length > 35 ? sCustomerName.Substring(35, sCustomerName.Length - 35) : "";
                string lnamevalue1Name = sCustomerName.Length > 32 ? sCustomerName.Substring(32, sCustomerName.Length - 32) : "";

                for (int textValueGenerationCounter = 0; textValueGenerationCounter < 35; textValueGenerationCounter++)
                {

                    if (fnamevalueAddr.Length > 0 && textValueGenerationCounter < fnamevalueAddr.Length)
                        lnamevalue.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(fnamevalueAddr[textValueGenerationCounter]) + "'/>");
                    else
                        lnamevalue.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");

                    if (textValueGenerationCounter < sCustomerName.Length)
                        fnamevalue1.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(sCustomerName[textValueGenerationCounter]) + "'/>");
                    else
                        fnamevalue1.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;'/>");

                    if (textValueGenerationCounter < sCustomerName.Length && textValueGenerationCounter < 32)
                        fnamevalue11.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(sCustomerName[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 33)
                        fnamevalue11.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;'/>");

                    if (textValueGenerationCounter < lnamevalue1Name.Length && lnamevalue1Name.Length > 0 && textValueGenerationCounter < 33)
                        lnamevalue1.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(lnamevalue1Name[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 33)
                        lnamevalue1.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;'/>");

                    if (textValueGenerationCounter < model.CreatedDate.Length)
                        currentDateval.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.CreatedDate[textValueGenerationCounter]) + "'/>");

                    if (!string.IsNullOrEmpty(model.PaymentGeneratedDate) && textValueGenerationCounter < model.PaymentGeneratedDate.Length)
                        generateDateVal.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.PaymentGeneratedDate[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 8)
                        generateDateVal.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");



                    if (!string.IsNullOrEmpty(model.OrderDetailID) && textValueGenerationCounter < model.OrderDetailID.Length)
                        OrderId.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.OrderDetailID[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 13)
                        OrderId.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");

                    if (!string.IsNullOrEmpty(model.QuotedPrice) && textValueGenerationCounter < model.QuotedPrice.Length)
                        QuotedPrices.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.QuotedPrice[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 11)
                        QuotedPrices.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");

                  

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
                        CityVlaues.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.City[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 27)
                        CityVlaues.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");

                    if (textValueGenerationCounter < model.PostalCode.Length)
                        PostalCode.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.PostalCode[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 4)
                        PostalCode.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");

                    if (textValueGenerationCounter < model.DeviceFUllName?.Length)
                        ModelModel.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' value='" + HtmlChar(model.DeviceFUllName[textValueGenerationCounter]) + "'/>");
                    else if (textValueGenerationCounter < 35)
                        ModelModel.Append("<input type='text' style='border: 1px solid #010202; width:17px; height:17px;' />");
                }
                MailText = MailText.Replace("{{FNametxtBox}}", fnamevalue1.ToString().Replace("'", "\""));
                MailText = MailText.Replace("{{FNametxtBox1}}", fnamevalue11.ToString().Replace("'", "\""));
                MailText = MailText.Replace("{{LNametxtBox}}", lnamevalue.ToString().Replace("'", "\""));
                MailText = MailText.Replace("{{LNametxtBox1}}", lnamevalue1.ToString().Replace("'", "\""));
                MailText = MailText.Replace("{{LastName}}", HttpUtility.HtmlEncode(fnamevalue));
                MailText = MailText.Replace("{{FirstName1}}", HttpUtility.HtmlEncode(firstnameVal));
                MailText = MailText.Replace("{{LastName1}}", HttpUtility.HtmlEncode(lastnamevalue));
                MailText = MailText.Replace("{{IDnumber}}", IDnumber.ToString());
                MailText = MailText.Replace("{{PlaceNumber}}", PlaceNumber.ToString());
                MailText = MailText.Replace("{{Address1}}", addressValues.ToString());
                MailText = MailText.Replace("{{Suburb}}", SuburbValues.ToString());
                MailText = MailText.Replace("{{City}}", CityVlaues.ToString());
                MailText = MailText.Replace("{{PostalCode}}", PostalCode.ToString());
                MailText = MailText.Replace("{{MakeNModel}}", ModelModel?.ToString().Replace("\"", "”"));
                MailText = MailText.Replace("{{QuotedPrice}}", QuotedPrices.ToString());
                MailText = MailText.Replace("{{OrderDetailID}}", OrderId.ToString());
                MailText = MailText.Replace("{{Currency}}", HttpUtility.HtmlEncode(model.Currency));
                MailText = MailText.Replace("{{CurrentDate}}", currentDateval.ToString());
                MailText = MailText.Replace("{{PaymentGeneratedDate}}", generateDateVal.ToString());
                MailText = MailText.Replace("{{CustomerName}}", HttpUtility.HtmlEncode(sCustomerName));
                string FileName = string.Empty;
                Random random = new Random();
                FileName = FileName + random.Next(5) + ".pdf";
                return Common.ConvertHtmlStringPDF(MailText, ExePath, FileName, "Portrait ", "2mm", "Legal ");
            }
            catch (Exception ex)
            {
                loger.LogMessage("blSelsaNor_VATForm, Method: GetVatFormPDF, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Error);
                throw;
            }
        }
        public bool uploadVATFormPDF(VATFormModel obj)
        {
            var vatPdfInfo = GetVATFormPDF(obj);
            using (var diag = new SftpClient(ShipmentAppSettings.ftp, ShipmentAppSettings.ftpPort,
                ShipmentAppSettings.ftpUserName, ShipmentAppSettings.ftpPassword))
            {                
                try
                {
                    var invoicefile = ShipmentAppSettings.ftpVATFormFolder + "/" + obj.OrderDetailID + ".pdf";
                    diag.Connect();
                    if (!diag.Exists(ShipmentAppSettings.ftpVATFormFolder))
                    {
                        diag.CreateDirectory(ShipmentAppSettings.ftpVATFormFolder);
                    }
                    using (var ms = new MemoryStream(vatPdfInfo))
                    {
                        var sw = new StreamWriter(ms);
                        sw.Flush();
                        ms.Position = 0;
                        diag.UploadFile(ms, invoicefile);
                    }
                    loger.LogMessage("blSelsaNor_VATForm, Method : uploadVATFormPDF :=============== File Upload ===========", FileLogger.MessageType.Normal);
                    return true;
                }
                catch (Exception ex)
                {
                    loger.LogMessage("blSelsaNor_VATForm, Method : uploadVATFormPDF, Exception: " + ex.Message.ToString(), FileLogger.MessageType.Error);
                    return false;
                }
                finally
                {
                    diag.Disconnect();
                    loger.LogMessage("blSelsaNor_VATForm, Method : uploadVATFormPDF :=============== END===========", FileLogger.MessageType.Entry);
                }
            }
        }
    }
}
