/*
 * Builds a warehouse label for one order line and stores it on an SFTP server. The label HTML
 * comes from a template chosen by enterprise partner, language and device category, with a default
 * template as fallback. Its placeholders are filled with order data and Code128 barcodes embedded
 * as base64 PNG data URIs. The HTML is then rendered to PDF and uploaded under the order detail
 * id, replacing any earlier file. The remaining methods forward requests to service clients and
 * deserialize their JSON replies; several return object, so callers get either the expected data
 * or a one-item failure list.
 */
using SelsaNor_ModelLayer;
using FileLogger;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using BarcodeLib;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using BussinessLayer.IChannel;
using static SelsaNor_ModelLayer.Enums;
using System.IO;
using Renci.SshNet;
using System.Security.Cryptography;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Online : ICellDe_Online
    {
        /// <summary>
        /// Runs only inside a web request, because it uses HttpContext.Current for MapPath and the
        /// request URL. Any exception is logged and returns false instead of propagating. This
        /// covers a missing template, a missing config key or a failed render, and also a
        /// config-key failure from the upload step.
        /// </summary>
        public bool SaveWarehouseLabelPDF(OrderDetails obj, int OrderDetailId)
        {
            try
            {
                #region create pdf
                string loggerVariables = "API : blCelleDe_Online, Method : SaveLabelPDF , Message - OrderDetailId - " + OrderDetailId;
                loger.LogMessage(loggerVariables, MessageType.Information);
                string HtmltoPdfExePath = System.Configuration.ConfigurationManager.AppSettings["HtmltoPdfExePath"];
                string path = "";
                string mailTemplateFolder = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();

                // A LanguageID of 0 falls back to language 1, so partner 7 with language 0 uses
                // the folder "7/1".
                int language = obj.LanguageID == 0 ? 1 : obj.LanguageID;
                // DeviceCategoryID 0 or 1 uses the plain language folder, and anything above 1
                // appends "_ITAD". For example, partner 7, language 2, category 3 gives
                // "7/2_ITAD".
                string ITADFolderName = obj.DeviceCategoryID > 1 ? "_ITAD" : "";

                if (obj.EnterprisePartnerID > 0)
                {
                    try
                    {
                        path = mailTemplateFolder + obj.EnterprisePartnerID + "/" + language + ITADFolderName + System.Configuration.ConfigurationManager.AppSettings["WarehouseLabeltemplatepath"].ToString();
                        // This read serves as a probe whose result is not used further. If the
                        // partner's WebsiteURL.json cannot be read or parsed, the catch switches
                        // to the default template. It reads the language folder without the ITAD
                        // suffix, so it does not check the ITAD folder that path points to.
                        string websiteUrl = JsonConvert.DeserializeObject<WebsiteCommon>(System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(mailTemplateFolder + obj.EnterprisePartnerID + "/" + language + "/" + "WebsiteURL.json"))).WebsiteURL;
                    }
                    catch (Exception)
                    {
                        // Fallback when the partner folder lacks the probe file; a warning is
                        // logged so partners on the default template can be spotted.
                        path = mailTemplateFolder + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["WarehouseLabeltemplatepath"].ToString();
                        loggerVariables = "API : blCelleDe_Online, Method : SaveLabelPDF default template used";
                        loger.LogMessage(loggerVariables, MessageType.Warning);
                    }
                }
                else
                {
                    // A partner id of 0 or below always uses the default template, without a
                    // probe.
                    path = mailTemplateFolder + "DefaultTemplate" + System.Configuration.ConfigurationManager.AppSettings["WarehouseLabeltemplatepath"].ToString();
                }
                string appBaseUrl = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/";

                appBaseUrl = appBaseUrl + (mailTemplateFolder.TrimStart(new Char[] { '~', '/' }) + obj.EnterprisePartnerID + "/" + language + ITADFolderName);
                string labelHtml = System.IO.File.ReadAllText(HttpContext.Current.Server.MapPath(path));
                // The transaction barcode encodes the OrderDetailId argument. The printed
                // {{TRANSACTIONID}} text further down uses obj.OrderDetailID instead.
                string barcodeBytes = Common.BarcodeAsBytes(Convert.ToString(OrderDetailId), SelsaNor_ModelLayer.Enums.BarcodeType.Code128, "100");
                string IMEIBarcodeBytes = string.Empty;
                // IMEI takes priority over serial number; the literal "N/A" is treated the same as
                // an empty value.
                if (!string.IsNullOrEmpty(obj.IMEI) && obj.IMEI != "N/A")
                {
                    IMEIBarcodeBytes = Common.BarcodeAsBytes(obj.IMEI, SelsaNor_ModelLayer.Enums.BarcodeType.Code128, "100"); // value in base64 format
                    labelHtml = labelHtml.Replace("{{IMEIBarcode}}", "data:image/png;base64," + IMEIBarcodeBytes); // generate image url                
                    labelHtml = labelHtml.Replace("{{IMEIDisplay}}", "block");
                    labelHtml = labelHtml.Replace("{{IMEINUMBER}}", HttpUtility.HtmlEncode(obj.IMEI));
                }
                else if (!string.IsNullOrEmpty(obj.SerialNumber) && obj.SerialNumber != "N/A") {
                    IMEIBarcodeBytes = Common.BarcodeAsBytes(obj.SerialNumber, SelsaNor_ModelLayer.Enums.BarcodeType.Code128, "100"); // value in base64 format
                    labelHtml = labelHtml.Replace("{{IMEINUMBER}}", HttpUtility.HtmlEncode(obj.SerialNumber));
                    labelHtml = labelHtml.Replace("{{IMEIBarcode}}", "data:image/png;base64," + IMEIBarcodeBytes); // generate image url                 
                    labelHtml = labelHtml.Replace("{{IMEIDisplay}}", "block");
                    labelHtml = labelHtml.Replace("IMEI:", "Serial Number:");
                }
                else
                {
                    // With neither identifier present, the block is hidden via display none and
                    // the {{IMEIBarcode}} placeholder is left in the HTML.
                    labelHtml = labelHtml.Replace("{{IMEINUMBER}}", HttpUtility.HtmlEncode(obj.IMEI));
                    labelHtml = labelHtml.Replace("{{IMEIDisplay}}", "none");
                }
                labelHtml = labelHtml.Replace("{{FMIPMessage}}", obj.FMIPMessage);
                labelHtml = labelHtml.Replace("{{TRANSACTIONIDBarcode}}", "data:image/png;base64," + barcodeBytes); // generate image url
                labelHtml = labelHtml.Replace("{{appBaseUrl}}", appBaseUrl);
                labelHtml = labelHtml.Replace("{{MODELNAME}}", HttpUtility.HtmlEncode(obj.DeviceModel));
                // An empty location prints as "N/A" so the label never shows a blank field.
                labelHtml = labelHtml.Replace("{{LOCATIONID}}", string.IsNullOrEmpty(obj.DeviceLocation) ? "N/A" : HttpUtility.HtmlEncode(obj.DeviceLocation));
                labelHtml = labelHtml.Replace("{{GRADEID}}", HttpUtility.HtmlEncode(obj.PhoneGrade));
                labelHtml = labelHtml.Replace("{{TRANSACTIONID}}", Convert.ToString(obj.OrderDetailID));
                // File name and later SFTP name are both "<OrderDetailId>.pdf", e.g. "1234.pdf".
                string fileName = OrderDetailId + ".pdf";
                var pdfBytes = Common.ConvertHtmlStringPDF(labelHtml, HtmltoPdfExePath, fileName, "", "margin", "");
                #endregion
                // The PDF bytes are encoded to base64 only because the upload method takes a
                // base64 string and decodes it back.
                return UploadWarehouiseLabeltoSftp(Convert.ToBase64String(pdfBytes),OrderDetailId);
            }
            catch (Exception ex)
            {
                loger.LogMessage("API : blCelleDe_Online, Method : SaveLabelPDF , Exception - " + ex, MessageType.Error);
                return false;
            }

        }
        /// <summary>
        /// Uploads to a caller-chosen folder and returns true or false rather than throwing. The
        /// input may hold several base64 segments joined by '#'. "undefined" is stripped, trailing
        /// '#' are removed, and only the first segment is uploaded: "AAA#BBB#" uploads AAA. An
        /// existing file of the same name is not deleted first.
        /// </summary>
        public bool UploadtoSftp(string base64LogisticLabel, Int32 OrderDetailId,string ftpFolder)
        {
            base64LogisticLabel = base64LogisticLabel.Replace("undefined", "");
            base64LogisticLabel = base64LogisticLabel.TrimEnd('#');
            var base64LogisticLabels = base64LogisticLabel.Split('#');

            bool isSuccess = false;
            string fileName = string.Empty;
            string fileExtension = "pdf";
            fileName = OrderDetailId + "." + fileExtension;

            // Each call opens its own connection from the class's connection fields, and the using
            // block disposes it.
            using (SftpClient sftp = new SftpClient(ftp, ftpPort, ftpUserName, ftpPassword))
            {
                try
                {
                    sftp.Connect();

                    // Decoding happens after connecting, so invalid base64 raises a
                    // FormatException that the catch turns into false.
                    byte[] data = System.Convert.FromBase64String(base64LogisticLabels[0]);

                    // Only the final folder level is created; a missing parent folder makes
                    // CreateDirectory throw and the upload return false.
                    if (!sftp.Exists(ftpFolder))
                    {
                        sftp.CreateDirectory(ftpFolder);
                    }

                    using (MemoryStream ms = new MemoryStream(data))
                    {
                        ms.Position = 0;
                        sftp.UploadFile(ms, ftpFolder + "/" + fileName);
                    }
                    isSuccess = true;
                    loger.LogMessage("blCelleDe_Online, Method : UploadtoSftp :=============== File Upload ===========", MessageType.Success);
                    return isSuccess;
                }
                catch (Exception exp)
                {
                    loger.LogMessage("blCelleDe_Online, Method : UploadtoSftp, Exception: " + exp.Message.ToString(), MessageType.Error);
                    // Only the exception message is logged, not the stack trace, and isSuccess is
                    // still false here.
                    return isSuccess;
                }
                finally
                {

                    // Finally also runs after the return statements, so every path disconnects and
                    // logs END.
                    sftp.Disconnect();
                    loger.LogMessage("blCelleDe_Online, Method : UploadtoSftp :=============== END===========", MessageType.Information);

                }
            }
        }
        /// <summary>
        /// Same flow as UploadtoSftp, but the folder comes from the ftpInspectedLabelFolder setting
        /// and an existing file is deleted first, so a regenerated label replaces the old one. The
        /// setting is read outside the try, so a missing key throws to the caller.
        /// </summary>
        public bool UploadWarehouiseLabeltoSftp(string base64LogisticLabel, Int32 OrderDetailId)
        {
            loger.LogMessage("blCelleDe_Online, Method : UploadtoSftp :=============== File Upload Start ===========", MessageType.Information);
            string ftpFolder = System.Configuration.ConfigurationManager.AppSettings["ftpInspectedLabelFolder"].ToString();
            base64LogisticLabel = base64LogisticLabel.Replace("undefined", "");
            base64LogisticLabel = base64LogisticLabel.TrimEnd('#');
            var base64LogisticLabels = base64LogisticLabel.Split('#');

            bool isSuccess = false;
            string fileName = string.Empty;
            string fileExtension = "pdf";
            fileName = OrderDetailId + "." + fileExtension;

            using (SftpClient sftp = new SftpClient(ftp, ftpPort, ftpUserName, ftpPassword))
            {
                try
                {
                    sftp.Connect();
                    byte[] data = System.Convert.FromBase64String(base64LogisticLabels[0]);

                    if (!sftp.Exists(ftpFolder))
                    {
                        sftp.CreateDirectory(ftpFolder);
                    }
                    // Deleting first means a failed upload after this point leaves no label at all
                    // for that order.
                    if (sftp.Exists(ftpFolder + "/" + fileName))
                    {
                        sftp.DeleteFile(ftpFolder + "/" + fileName);
                    }
                    using (MemoryStream ms = new MemoryStream(data))
                    {
                        ms.Position = 0;
                        sftp.UploadFile(ms, ftpFolder + "/" + fileName);
                    }
                    isSuccess = true;
                    loger.LogMessage("blCelleDe_Online, Method : UploadtoSftp :=============== File Upload ===========", MessageType.Success);
                    return isSuccess;
                }
                catch (Exception exp)
                {
                    loger.LogMessage("blCelleDe_Online, Method : UploadtoSftp, Exception: " + exp.Message.ToString(), MessageType.Error);
                    return isSuccess;
                }
                finally
                {

                    sftp.Disconnect();
                    loger.LogMessage("blCelleDe_Online, Method : UploadtoSftp :=============== END===========", MessageType.Information);

                }
            }
        }
        /// <summary>
        /// Forwards to the transaction service and deserializes its JSON string; unlike the
        /// object-returning methods below, exceptions propagate to the caller.
        /// </summary>
        public List<DocumentShipmentModel> UpdateReturnKitInformation(DocumentShipmentModel obj)
        {
            String strReturnKitInformation = new msTransaction_MS().UpdateReturnKitInformation(obj);
            return JsonConvert.DeserializeObject<List<DocumentShipmentModel>>(strReturnKitInformation);

        }
        public MasterPhoneModelList GetPhoneModels()
        {
            // The device master service returns JSON text, which is turned into the typed list
            // here.
            var masterPhoneModels = new msDeviceMaster().GetPhoneModels();

            return JsonConvert.DeserializeObject<MasterPhoneModelList>(masterPhoneModels);
        }
        /// <summary>
        /// The configuration service already returns typed results, so this and the following
        /// pass-through methods add no handling.
        /// </summary>
        public List<LanguageModel> GetLanguage(int EnterprisePartnerID)
        {
            return new msEnterprisesConfiguration().GetLanguage(EnterprisePartnerID);
        }

        public List<CurrencyOnlineModel> GetCurrency(int EnterprisePartnerID, int? LanguageID)
        {
            return new msEnterprisesConfiguration().GetCurrency(EnterprisePartnerID, LanguageID);
        }

        /// <summary>
        /// Returns a ResponseMessage1 holding the saved order when the service replies. A null
        /// reply returns the message as constructed, with IsSuccess not set here. An exception
        /// returns a List&lt;OrderSuccess&gt; instead, so callers must check the runtime type.
        /// </summary>
        public object SaveCompleteOrderInfoTemporarily(TemporarilyCompleteOrderModel obj)
        {
            try
            {
                ResponseMessage1 responseMsg = new ResponseMessage1();

                var saveOrder = new msTransaction_MS().SaveCompleteOrderInfoTemporarily(obj);

                if (saveOrder != null)
                {
                    TemporarilyCompleteOrderModel responseData = JsonConvert.DeserializeObject<TemporarilyCompleteOrderModel>(saveOrder);

                    responseMsg.IsSuccess = true;
                    responseMsg.Data = responseData;

                }

                return responseMsg;
            }
            catch (Exception ex)
            {
                // Failure shape shared by the object-returning methods: one entry with
                // OrderDetailID 0, OrderStatus "Failed" and the exception message.
                var res = new OrderSuccess();
                res.OrderDetailID = 0;
                res.ErrorMessage = "Exception Occur " + ex.Message.ToString();
                res.OrderStatus = "Failed";
                return new List<OrderSuccess>() { res };
            }
        }

        /// <summary>
        /// Success returns a List&lt;TemporarilyCompleteOrderModel&gt;, failure a
        /// List&lt;OrderSuccess&gt;; both are lists, so the element type tells them apart.
        /// </summary>
        public object GetTempOrder(TempOrderModel obj)
        {
            try
            {
                var response = new msTransaction_MS().GetTempOrder(obj);
                List<TemporarilyCompleteOrderModel> responseData = JsonConvert.DeserializeObject<List<TemporarilyCompleteOrderModel>>(response);
                return responseData;
            }
            catch (Exception ex)
            {
                var res = new OrderSuccess();
                res.OrderDetailID = 0;
                res.ErrorMessage = "Exception Occur " + ex.Message.ToString();
                res.OrderStatus = "Failed";
                return new List<OrderSuccess>() { res };
            }
        }

        /// <summary>
        /// Same contract as GetTempOrder, using the retail temp-order query.
        /// </summary>
        public object GetTempRetailOrderDetails(TempRetailOrderDetailModel obj)
        {
            try
            {
                var response = new msTransaction_MS().GetTempRetailOrderDetails(obj);
                List<TemporarilyCompleteOrderModel> responseData = JsonConvert.DeserializeObject<List<TemporarilyCompleteOrderModel>>(response);
                return responseData;
            }
            catch (Exception ex)
            {
                var res = new OrderSuccess();
                res.OrderDetailID = 0;
                res.ErrorMessage = "Exception Occur " + ex.Message.ToString();
                res.OrderStatus = "Failed";
                return new List<OrderSuccess>() { res };
            }
        }
        /// <summary>
        /// Success already returns List&lt;OrderSuccess&gt; from the service, so success and
        /// failure share a type. A caller must read OrderStatus, or OrderDetailID 0, to detect the
        /// exception case.
        /// </summary>
        public object UploadOrderImages(SelsaNor_ModelLayer.UploadInspectionImages obj)
        {
            try
            {
                var response = new msTransaction_MS().UploadOrderImages(obj);

                List<OrderSuccess> responseData = JsonConvert.DeserializeObject<List<OrderSuccess>>(response);
                return responseData;

            }
            catch (Exception ex)
            {
                var res = new OrderSuccess();
                res.OrderDetailID = 0;
                res.ErrorMessage = "Exception Occur " + ex.Message.ToString();
                res.OrderStatus = "Failed";
                return new List<OrderSuccess>() { res };
            }
        }

        public List<StateCodeModel> GetStateCode(StateCodeModel obj)
        {
            return new msEnterprisesConfiguration().GetStateCode(obj);
        }

        /// <summary>
        /// The boolean comes straight from the configuration service; no exception handling is
        /// added here.
        /// </summary>
        public bool SaveImeiManually(ManuallyProcessData obj)
        {
            return new msEnterprisesConfiguration().SaveImeiManually(obj);
        }
    }
}
