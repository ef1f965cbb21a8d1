/*
 * Builds a device sale contract PDF for one order detail and passes it to an SFTP upload.
 * DeviceSaleContract chooses an HTML template path from configuration, the enterprise partner, the
 * language and the device category, then reads the template. It fills the placeholders with a
 * barcode image, store details and customer fields, some of them HTML-encoded. An external
 * converter, whose path comes from configuration, renders the HTML to PDF. Any exception is logged
 * and the method returns false.
 */
using SelsaNor_ModelLayer;
using FileLogger;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Configuration;
using System.IO;
using System.Web;
using System.Collections.Concurrent;
using BarcodeLib;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Online : IChannel.ICellDe_Online
    {
        #region Country specific temaplate
        /// <summary>
        /// Returns the upload result, or false if any step throws. orderdetailsObj supplies the
        /// barcode value, while the OrderDetailId string names the PDF and must parse as an int.
        /// </summary>
        public bool DeviceSaleContract(OnlineCustomerRequestModal obj, OrderSuccess orderdetailsObj, string OrderDetailId)
        {
            try
            {
                loger.LogMessage("API : blJalriRa_Online, Method : DeviceSaleContract , Message - OrderDetailId - " + OrderDetailId + "");
                string exePath = ConfigurationManager.AppSettings["HtmltoPdfExePath"];

                string sourceOfTemplate = "";
                var mailTemplateFolder = ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                string contract = "";
                string websiteBaseURL = "";
                // A language of 0 falls back to 1, so LanguageID 0 reads templates from the
                // partner's "1" folder.
                int languageId = obj.LanguageID == 0 ? 1 : obj.LanguageID;

                string ITADFolderName = "";
                // Categories above 1 add "_ITAD" to the language folder. For example, partner 7,
                // language 2 and category 3 give mailTemplateFolder + "7/2_ITAD" followed by the
                // CompleteOrderContract setting.
                if (obj.DeviceCategoryID > 1)
                {
                    ITADFolderName = "_ITAD";
                }
                else
                {
                    ITADFolderName = "";

                }

                string jsonPath = "";
                if (obj.EnterprisePartnerID > 0)
                {
                    // The partner template path is set before WebsiteURL.json is read. If reading
                    // or parsing that file fails, the catch replaces the path with
                    // DefaultTemplate.
                    try
                    {
                        jsonPath = mailTemplateFolder + obj.EnterprisePartnerID + "/" + languageId + "/WebsiteURL.json";
                        sourceOfTemplate = mailTemplateFolder + obj.EnterprisePartnerID + "/" + languageId + ITADFolderName + ConfigurationManager.AppSettings["CompleteOrderContract"].ToString();
                        WebsiteCommon websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(jsonPath)));
                        websiteBaseURL = websiteCommon.WebsiteURL;
                    }
                    catch (Exception Ex)
                    {
                        sourceOfTemplate = mailTemplateFolder + "DefaultTemplate" + ConfigurationManager.AppSettings["CompleteOrderContract"].ToString();
                        loger.LogMessage("API : blJalriRa_Online, Method : SaveLabelPDF default template used", MessageType.Warning);
                    }
                }
                else
                {
                    sourceOfTemplate = mailTemplateFolder + "DefaultTemplate" + ConfigurationManager.AppSettings["CompleteOrderContract"].ToString();
                }
                // The URL read from JSON is overwritten here. It is rebuilt from the request's
                // scheme and host, the template folder with leading '~' and '/' trimmed, the
                // partner ID and the language. A folder of "~/T/" with partner 7 and language 2
                // gives host + "/T/7/2".
                websiteBaseURL = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
                websiteBaseURL = websiteBaseURL + (mailTemplateFolder.TrimStart(new char[] { '~', '/' })) + obj.EnterprisePartnerID + "/" + languageId;
                // Needs HttpContext.Current to map the virtual path. Outside a request this
                // throws, and the method returns false.
                contract = System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(sourceOfTemplate));
                #region Barcode generating


                #region ConvertBarCodeToBASE64
                string base64StringBarcode = string.Empty;
                if (orderdetailsObj.OrderDetailID.ToString().Length > 0)
                {
                    var orderDetailId = orderdetailsObj.OrderDetailID;
                    // Encodes the order detail ID as a UCC-128 barcode and embeds it as a PNG data
                    // URI.
                    base64StringBarcode = Common.BarcodeAsBytes(orderDetailId.ToString(), Enums.BarcodeType.ucc128, "100");
                    contract = contract.Replace("{{OrderDetailBarcode}}", "data:image/png;base64," + base64StringBarcode);
                    contract = contract.Replace("{{WrapperData.OrderDetailID}}", orderdetailsObj.OrderDetailID.ToString());
                }
                contract = contract.Replace("{{appBaseUrl}}", websiteBaseURL);
                contract = contract.Replace("{{WrapperData.FirstName}}", HttpUtility.HtmlEncode(obj.FirstName));
                contract = contract.Replace("{{WrapperData.LastName}}", HttpUtility.HtmlEncode(obj.LastName));
                contract = contract.Replace("{{WrapperData.EmailAddress}}", HttpUtility.HtmlEncode(obj.EmailAddress));
                #endregion

                #region capacity
                // Capacity is kept only when its digits and dots parse above zero. "512 GB" stays,
                // while "0.0 GB" becomes empty. A value with no digits makes Convert.ToDecimal
                // throw, so the method returns false.
                if (!string.IsNullOrEmpty(obj.Capacity) && obj.Capacity != "0 GB")
                {
                    contract = contract.Replace("{{WrapperData.Capacity}}", Convert.ToDecimal(System.Text.RegularExpressions.Regex.Replace(obj.Capacity, "[^0-9.]", ""), System.Globalization.CultureInfo.InvariantCulture) > 0 ? obj.Capacity : "");
                }
                else
                {
                    contract = contract.Replace("{{WrapperData.Capacity}}", "");
                }
                #endregion
                contract = contract.Replace("{{WrapperData.IdentityType}}", HttpUtility.HtmlEncode(obj.IdentityValue));
                contract = contract.Replace("{{WrapperData.ContactNumber}}", HttpUtility.HtmlEncode(obj.ContactNumber));


                contract = contract.Replace("{{WrapperData.OrderDetailID}}", Convert.ToString(orderdetailsObj.OrderDetailID));
                contract = contract.Replace("{{WrapperData.Make}}", obj.Make);
                contract = contract.Replace("{{WrapperData.Model}}", obj.Model);
                // A null serial number or IMEI prints "N/A". An empty string is encoded and stays
                // blank.
                contract = contract.Replace("{{WrapperData.SerialNumber}}", (obj.SerialNumber== null) ? "N/A" : HttpUtility.HtmlEncode(obj.SerialNumber));
                contract = contract.Replace("{{WrapperData.IMEI}}", (obj.IMEI == null) ? "N/A" : HttpUtility.HtmlEncode(obj.IMEI));
                contract = contract.Replace("{{WrapperData.CurrencySymbol}}", obj.CurrencySymbol);
                // The search text includes a leading space. Only occurrences preceded by a space
                // are filled, and that space is removed with the token.
                contract = contract.Replace(" {{WrapperData.QuotedPrice}}", obj.QuotedPrice);
                contract = contract.Replace("{{StoreInfo.StoreID}}", Convert.ToString(obj.StoreID));
                contract = contract.Replace("{{StoreInfo.Store}}", obj.Store);
                contract = contract.Replace("{{StoreInfo.EnterprisePartner}}", obj.EnterprisePartner);

                // A non-numeric OrderDetailId still names the PDF but makes Convert.ToInt32 throw
                // before the upload.
                string fileName = OrderDetailId + ".pdf";
                byte[] pdfBuf = Common.ConvertHtmlStringPDF(contract, exePath, fileName, "", "margin", "");

                // The PDF bytes are handed to the upload as a Base64 string.
                return UploadSalesAggrementtoSftp(Convert.ToBase64String(pdfBuf), Convert.ToInt32(OrderDetailId));
                #endregion
            }
            catch (Exception ex)
            {
                // The full exception goes to the log, while the caller sees only false.
                loger.LogMessage("API : blJalriRa_Online, Method : SaveLabelPDF , Exception - " + ex + "", MessageType.Error);
                return false;
            }
        }
        #endregion

    }
}
