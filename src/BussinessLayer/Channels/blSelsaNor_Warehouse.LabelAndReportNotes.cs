/*
 * Builds a warehouse label PDF for one order detail, and passes transaction report notes through
 * to the transaction service client. GetLabelInfo fetches label data as JSON and picks a
 * partner-specific HTML template, falling back to a default one. It fills the template's
 * placeholders with barcodes and device fields, converts the HTML to a PDF and returns it
 * base64-encoded in a response model. Failures in GetLabelInfo are logged and reported through
 * IsSuccess = false instead of being thrown. The two notes methods hand their argument to a new
 * msTransaction_MS and rethrow after logging.
 */
using BussinessLayer.IChannel;
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using SelsaNor_ModelLayer;
using System.Xml.Serialization;
using System.IO;
using System.Net.Http.Headers;
using System.Xml.XPath;
using CryptoLib;
using IntegrationService.MsServices;
using System.Web;
using System.Configuration;
using System.Security.Cryptography;
using static SelsaNor_ModelLayer.Enums;
using FileLogger;

namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : ISelsaNorWarehouse
    {
        #region Interface_Methods

        #region Generate PDF Label
        /// <summary>
        /// Every exception inside is caught below, so callers only see a response. OrderDetailID is
        /// always the argument, and Label stays an empty string unless the PDF was produced.
        /// </summary>
        public GetLabelResponseModel GetLabelInfo(int OrderDetailId)
        {
            GetLabelResponseModel response = new GetLabelResponseModel();
            string base64Doc = "";
            try
            {

                loger.LogMessage("API : blCelleDe_Warehouse, Method : GetLabelInfo , Message - OrderDetailId - " + OrderDetailId + "", MessageType.Information);
                msTransaction_MS _objmsTransaction = new msTransaction_MS();

                string labelInfoJson = _objmsTransaction.getLabelInfo(OrderDetailId);

                OrderDetails orderinfo = new OrderDetails();
                // Deserializes only non-empty JSON, and only the first element of the list is used
                // afterwards.
                List<OrderDetails> orderlist = labelInfoJson != null && labelInfoJson != "" ? JsonConvert.DeserializeObject<List<OrderDetails>>(labelInfoJson) : null;

                if (labelInfoJson != null && labelInfoJson != "" && orderlist != null && orderlist.Count > 0)
                {
                    orderinfo = orderlist[0];
                    string htmlToPdfExePath = ConfigurationManager.AppSettings["HtmltoPdfExePath"];
                    string labelpath = "";
                    string mailtemplatefolder = ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                    // LanguageID is fixed at 1, so the partner path always goes through language
                    // folder "1".
                    int LanguageID = 1;
                    string WarehouseLabeltemplatepath = "";
                    if (orderinfo.EnterprisePartnerID > 0)
                    {
                        try
                        {
                            // For partner 7 the path is MailTemplateFolder + "7/1" + the
                            // WarehouseLabeltemplatepath setting; the local
                            // WarehouseLabeltemplatepath is empty and adds nothing.
                            labelpath = mailtemplatefolder + orderinfo.EnterprisePartnerID + "/" + LanguageID.ToString() + WarehouseLabeltemplatepath + ConfigurationManager.AppSettings["WarehouseLabeltemplatepath"].ToString();
                            // labelpath is set before this read, so a missing WebsiteURL.json or a
                            // failed deserialize drops into the catch, which replaces labelpath
                            // with the default template.
                            string json = System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(mailtemplatefolder + orderinfo.EnterprisePartnerID + "/" + LanguageID.ToString() + "/WebsiteURL.json"));
                            WebsiteCommon websiteCommon = JsonConvert.DeserializeObject<WebsiteCommon>(json);
                            string webSiteUrl = websiteCommon.WebsiteURL;
                        }
                        catch (Exception ex)
                        {
                            labelpath = mailtemplatefolder + "DefaultTemplate" + ConfigurationManager.AppSettings["WarehouseLabeltemplatepath"].ToString();
                            loger.LogMessage("API : blCelleDe_Online, Method : SaveLabelPDF default template used", MessageType.Normal);
                        }
                    }
                    else
                    {
                        labelpath = mailtemplatefolder + "DefaultTemplate" + ConfigurationManager.AppSettings["WarehouseLabeltemplatepath"].ToString();
                    }
                    // Scheme, host and port of the current request, plus "/"; needs
                    // HttpContext.Current, like the MapPath calls.
                    string appBaseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";

                    // Trimming '~' and '/' turns a virtual folder such as "~/Templates/" into
                    // "Templates/". The partner and language segments are appended even when the
                    // default template was chosen, including partner 0.
                    appBaseUrl = appBaseUrl + mailtemplatefolder.TrimStart('~', '/') + orderinfo.EnterprisePartnerID + "/" + LanguageID.ToString() + WarehouseLabeltemplatepath;

                    string templateHtml = System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(labelpath));

                    // The transaction barcode encodes the OrderDetailId argument as CODE128 and
                    // comes back as a base64 string, used below in a PNG data URI.
                    string transactionID_BarCode = Common.BarcodeAsBytes(OrderDetailId.ToString(), SelsaNor_ModelLayer.Enums.BarcodeType.CODE128, "100");
                    string imei_BarCode = string.Empty;
                    // The second barcode prefers IMEI, then SerialNumber; a value of "N/A" counts
                    // as missing just like null or empty.
                    if (!string.IsNullOrEmpty(orderinfo.IMEI) && orderinfo.IMEI != "N/A")
                    {
                        imei_BarCode = Common.BarcodeAsBytes(orderinfo.IMEI, SelsaNor_ModelLayer.Enums.BarcodeType.CODE128, "100");
                        templateHtml = templateHtml.Replace("{{IMEIBarcode}}", "data:image/png;base64," + imei_BarCode);
                        templateHtml = templateHtml.Replace("{{IMEIDisplay}}", "block");
                        templateHtml = templateHtml.Replace("{{IMEINUMBER}}", orderinfo.IMEI);
                    }
                    else if (!string.IsNullOrEmpty(orderinfo.SerialNumber) && orderinfo.SerialNumber != "N/A")
                    {
                        imei_BarCode = Common.BarcodeAsBytes(orderinfo.SerialNumber, SelsaNor_ModelLayer.Enums.BarcodeType.CODE128, "100");
                        templateHtml = templateHtml.Replace("{{IMEINUMBER}}", orderinfo.SerialNumber);
                        templateHtml = templateHtml.Replace("{{IMEIBarcode}}", "data:image/png;base64," + imei_BarCode);
                        templateHtml = templateHtml.Replace("{{IMEIDisplay}}", "block");
                        // Relabels every literal "IMEI:" in the template, since the serial number
                        // reuses the IMEI slots.
                        templateHtml = templateHtml.Replace("IMEI:", "Serial Number:");
                    }
                    else
                    {
                        // With neither identifier, the block is hidden via display none. A null
                        // IMEI makes Replace remove the placeholder text.
                        templateHtml = templateHtml.Replace("{{IMEINUMBER}}", orderinfo.IMEI);
                        templateHtml = templateHtml.Replace("{{IMEIDisplay}}", "none");
                    }


                    // string.Replace with a null value removes the placeholder, so a missing
                    // FMIPMessage leaves that spot blank.
                    templateHtml = templateHtml.Replace("{{FMIPMessage}}", orderinfo.FMIPMessage);
                    templateHtml = templateHtml.Replace("{{TRANSACTIONIDBarcode}}", "data:image/png;base64," + transactionID_BarCode);


                    templateHtml = templateHtml.Replace("{{appBaseUrl}}", appBaseUrl);
                    templateHtml = templateHtml.Replace("{{MODELNAME}}", orderinfo.DeviceModel);
                    // An empty location or grade is printed as "N/A" instead of leaving the
                    // placeholder blank.
                    templateHtml = templateHtml.Replace("{{LOCATIONID}}", ((string.IsNullOrEmpty(orderinfo.DeviceLocation)) ? "N/A" : orderinfo.DeviceLocation));
                    templateHtml = templateHtml.Replace("{{GRADEID}}", ((string.IsNullOrEmpty(orderinfo.PhoneGrade)) ? "N/A" : orderinfo.PhoneGrade));
                    // The printed transaction ID comes from the fetched record, while the barcode
                    // and file name use the method argument.
                    templateHtml = templateHtml.Replace("{{TRANSACTIONID}}", Convert.ToString(orderinfo.OrderDetailID));

                    String PDFFilename = OrderDetailId + ".pdf";

                    // The HTML goes to the converter at the configured executable path, named
                    // after the order detail (for example "42.pdf"), and the returned bytes are
                    // base64-encoded into the label.
                    base64Doc = Convert.ToBase64String(Common.ConvertHtmlStringPDF(templateHtml, htmlToPdfExePath, PDFFilename, "", "margin", ""));
                    response.IsSuccess = true;
                    response.Label = base64Doc;
                    response.OrderDetailID = OrderDetailId;

                }
                else
                {
                    // No JSON or an empty list is logged as information rather than as an error,
                    // and still returns a failed response.
                    response.IsSuccess = false;
                    response.Label = base64Doc;
                    response.OrderDetailID = OrderDetailId;
                    loger.LogMessage("API : blCelleDe_Warehouse, Method : GetLabelInfo , Message - Null or No record response while getting label Info  ", MessageType.Information);

                }
            }
            catch (Exception ex)
            {
                // The whole exception, stack trace included, is logged; the response keeps the
                // empty label.
                loger.LogMessage("API : blCelleDe_warehouse, Method : GetLabelInfo , Exception - " + ex + "", MessageType.Error);
                response.IsSuccess = false;
                response.Label = base64Doc;
                response.OrderDetailID = OrderDetailId;
            }

            return response;
        }
        #endregion

        /// <summary>
        /// Returns whatever the service client returns, unchanged; only the exception message is
        /// logged before the exception is rethrown.
        /// </summary>
        public object AddTransactionReportNotes(TransactionReportNotes obj)
        {
            try
            {
                return new msTransaction_MS().AddTransactionReportNotes(obj);
            }
            catch (Exception ex)
            {
                loger.LogMessage("BusinessLayer:blCellDe_Warehouse, Method : AddUnexpectedDevice, Exception : " + ex.Message, MessageType.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Same pass-through pattern as AddTransactionReportNotes, with the same log text, so the
        /// logged method name does not tell the two apart.
        /// </summary>
        public object GetTransactionReportNotes(TransactionReportNotes obj)
        {
            try
            {
                return new msTransaction_MS().GetTransactionReportNotes(obj);
            }
            catch (Exception ex)
            {
                loger.LogMessage("BusinessLayer:blCellDe_Warehouse, Method : AddUnexpectedDevice, Exception : " + ex.Message, MessageType.Error);
                throw ex;
            }
        }
        #endregion


    }

}
