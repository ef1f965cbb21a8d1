/*
 * Builds a printable label for one order detail and returns it as base64 PDF data. Label fields
 * are fetched as JSON through the integration service, written into a bpac.Document template
 * created through COM, and exported to a BMP file. That BMP is turned into a one-page PDF,
 * encoded, and handed to blCellDe_Online for the SFTP upload. The temporary BMP and PDF files are
 * named after the order detail id inside the configured template folder. IsPropertyExist_Dynamic
 * is a standalone helper for checking members on dynamic objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : IChannel.ICellDe_Common
    {
        /// <summary>
        /// An ExpandoObject keeps its members in a dictionary, so reflection on its type would not
        /// find them and the key lookup is used instead. Any other object is checked by reflection
        /// for a public property, so a field of that name returns false.
        /// </summary>
        public static bool IsPropertyExist_Dynamic(dynamic settings, string name)
        {
            if (settings is System.Dynamic.ExpandoObject)
                return ((IDictionary<string, object>)settings).ContainsKey(name);

            return settings.GetType().GetProperty(name) != null;
        }

        /// <summary>
        /// Reads the whole file into memory. Here it is used on the generated PDF, not only on
        /// images.
        /// </summary>
        protected static string GetBase64StringForImage(string imgPath)
        {
            byte[] imageBytes = System.IO.File.ReadAllBytes(imgPath);
            return Convert.ToBase64String(imageBytes);
        }

        /// <summary>
        /// The page takes the bitmap's pixel size and has zero margins, so the image fills exactly
        /// one page. The Bitmap is disposed before iTextSharp reads the same file.
        /// </summary>
        public static void ConvertImageToPdf(string srcFilename, string dstFilename)
        {
            iTextSharp.text.Rectangle pageSize = null;

            using (var srcImage = new System.Drawing.Bitmap(srcFilename))
            {
                pageSize = new iTextSharp.text.Rectangle(0, 0, srcImage.Width, srcImage.Height);
            }
            using (var ms = new MemoryStream())
            {
                var document = new iTextSharp.text.Document(pageSize, 0, 0, 0, 0);
                var writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, ms);
                writer.SetFullCompression();
                document.Open();
                var image = iTextSharp.text.Image.GetInstance(srcFilename);
                document.Add(image);
                // Close finishes writing the PDF into the memory stream, so ToArray must come
                // after it.
                document.Close();

                System.IO.File.WriteAllBytes(dstFilename, ms.ToArray());
            }
        }

        /// <summary>
        /// Every path, including exceptions, returns a response whose OrderDetailID is the input.
        /// IsSuccess is true only when the template opened and the upload reported success.
        /// </summary>
        public SelsaNor_ModelLayer.GetLabelResponseModel CreateBPACLabel(int OrderDetailId)
        {
            SelsaNor_ModelLayer.GetLabelResponseModel getLabelResponseModel = new SelsaNor_ModelLayer.GetLabelResponseModel();
            string base64Label = "";
            try
            {
                logger.LogMessage("API : blCelleDe_Common, Method : CreateBPACLabel , Message - OrderDetailId - " + OrderDetailId, FileLogger.MessageType.Error);
                // If a setting key is missing, ToString on null throws, and the catch below turns
                // that into a failed response.
                string MailTemplateFolder = System.Configuration.ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                string strTemplateFile = System.Configuration.ConfigurationManager.AppSettings["BrotherPrinterTemplatePath"].ToString();
                // MapPath goes through HttpContext.Current, so this needs a live HTTP request;
                // without one the exception is caught like any other.
                string TemplatePath = System.Web.HttpContext.Current.Server.MapPath(strTemplateFile);
                // For id 123, this gives MailTemplateFolder + "123.bmp" and MailTemplateFolder +
                // "123.pdf", both mapped to physical paths.
                string BmpPath = System.Web.HttpContext.Current.Server.MapPath(MailTemplateFolder + OrderDetailId.ToString() + ".bmp");
                string PdfPath = System.Web.HttpContext.Current.Server.MapPath(MailTemplateFolder + OrderDetailId.ToString() + ".pdf");
                IntegrationService.MsServices.msTransaction_MS objmsTransaction_MS = new IntegrationService.MsServices.msTransaction_MS();
                string LabelDetail = objmsTransaction_MS.getLabelInfo(OrderDetailId);
                SelsaNor_ModelLayer.OrderDetails itemOrderdetail = new SelsaNor_ModelLayer.OrderDetails();
                List<SelsaNor_ModelLayer.OrderDetails> lstOrderdetail = new List<SelsaNor_ModelLayer.OrderDetails>();
                // A null or empty reply skips deserialization, so the list stays empty and the
                // no-record branch runs.
                if (LabelDetail != null && LabelDetail != "")
                {
                    lstOrderdetail = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SelsaNor_ModelLayer.OrderDetails>>(LabelDetail);
                }
                if (LabelDetail != null && LabelDetail != "" && lstOrderdetail != null && lstOrderdetail.Count > 0)
                {
                    // Only the first record is used when the service returns several.
                    itemOrderdetail = lstOrderdetail[0];

                    Type objclsType = Type.GetTypeFromCLSID(new Guid("B940C105-7F01-46FE-BF41-E040B9BDA83D"));
                    bpac.Document oLabel = (bpac.Document)Activator.CreateInstance(objclsType);

                    if (oLabel.Open(TemplatePath) != false)
                    {
                        // An IMEI of "N/A" counts as missing. In that case the serial number fills
                        // both the text field and the barcode, and the caption changes to match.
                        if (!string.IsNullOrEmpty(itemOrderdetail.IMEI) && (itemOrderdetail.IMEI != "N/A"))
                        {
                            oLabel.GetObject("txtIMEISerial").Text = "IMEI:";
                            oLabel.GetObject("txtIMEI").Text = itemOrderdetail.IMEI;
                            oLabel.GetObject("barIMEIImage").Text = itemOrderdetail.IMEI;
                        }
                        else
                        {
                            oLabel.GetObject("txtIMEISerial").Text = "SerialNumber:";
                            oLabel.GetObject("txtIMEI").Text = itemOrderdetail.SerialNumber;
                            oLabel.GetObject("barIMEIImage").Text = itemOrderdetail.SerialNumber;
                        }

                        // Only one message is shown, chosen in priority order. A device that is
                        // both FMIP locked and zero value gets the FMIP message.
                        if (itemOrderdetail.IsFMIPLocked)
                        {
                            oLabel.GetObject("txtMessage").Text = "This device is FMIP locked.";
                        }
                        else if (itemOrderdetail.IsLostStolen)
                        {
                            oLabel.GetObject("txtMessage").Text = "This device has found Lost & Stolen.";
                        }
                        else if (itemOrderdetail.IsZeroValue)
                        {
                            oLabel.GetObject("txtMessage").Text = "Recycled device - zero value scrap.";
                        }
                        else
                        {
                            oLabel.GetObject("txtMessage").Text = "";
                        }

                        oLabel.GetObject("txtOrderDetailID").Text = OrderDetailId.ToString();
                        oLabel.GetObject("barOrderDetailID").Text = OrderDetailId.ToString();
                        // Blank grade, location and model values print as "N/A" instead of leaving
                        // the field empty.
                        oLabel.GetObject("txtGrade").Text = string.IsNullOrEmpty(itemOrderdetail.PhoneGrade) ? "N/A" : itemOrderdetail.PhoneGrade;
                        oLabel.GetObject("txtLocation").Text = string.IsNullOrEmpty(itemOrderdetail.DeviceLocation) ? "N/A" : itemOrderdetail.DeviceLocation;
                        oLabel.GetObject("txtModel").Text = string.IsNullOrEmpty(itemOrderdetail.DeviceModel) ? "N/A" : itemOrderdetail.DeviceModel;
                        // The template must be closed only after the export, because the BMP is
                        // the only output carried forward to the PDF step.
                        oLabel.Export(bpac.ExportType.bexBmp, BmpPath, 1000);
                        oLabel.Close();
                        ConvertImageToPdf(BmpPath, PdfPath);
                        // The PDF bytes are encoded, not the BMP, so Label holds PDF content.
                        base64Label = GetBase64StringForImage(PdfPath);
                        blCellDe_Online objOnline = new blCellDe_Online();
                        // IsSuccess reflects only the upload result; the encoded label is returned
                        // whether or not the upload succeeds.
                        getLabelResponseModel.IsSuccess = objOnline.UploadWarehouiseLabeltoSftp(base64Label, OrderDetailId);
                        getLabelResponseModel.Label = base64Label;
                        getLabelResponseModel.OrderDetailID = OrderDetailId;

                        // Both temporary files are removed once the encoded label is held in
                        // memory.
                        if (System.IO.File.Exists(PdfPath))
                        {
                            System.IO.File.Delete(PdfPath);
                        }
                        if (System.IO.File.Exists(BmpPath))
                        {
                            System.IO.File.Delete(BmpPath);
                        }
                    }
                    else
                    {
                        // A template that fails to open yields an empty Label with IsSuccess
                        // false.
                        getLabelResponseModel.IsSuccess = false;
                        getLabelResponseModel.Label = base64Label;
                        getLabelResponseModel.OrderDetailID = OrderDetailId;
                        logger.LogMessage("API : blCelleDe_Common, Method : CreateBPACLabel , Message : Failed to open Label Template.", FileLogger.MessageType.Error);
                    }
                }
                else
                {
                    getLabelResponseModel.IsSuccess = false;
                    getLabelResponseModel.Label = base64Label;
                    getLabelResponseModel.OrderDetailID = OrderDetailId;
                    logger.LogMessage("API : blCelleDe_Common, Method : CreateBPACLabel , Message - Null or No record response while getting label Info  ", FileLogger.MessageType.Error);
                }
            }
            catch (Exception ex)
            {
                // base64Label may already be filled here. For example, if the upload throws after
                // encoding, the response carries the label but IsSuccess is false.
                logger.LogMessage("API : blCelleDe_Common, Method : CreateBPACLabel , Exception - " + ex, FileLogger.MessageType.Exception);
                getLabelResponseModel.IsSuccess = false;
                getLabelResponseModel.Label = base64Label;
                getLabelResponseModel.OrderDetailID = OrderDetailId;
            }

            return getLabelResponseModel;
        }
    }
}
