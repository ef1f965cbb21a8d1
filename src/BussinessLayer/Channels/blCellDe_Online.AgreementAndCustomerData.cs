/*
 * Uploads a sale agreement PDF over SFTP and passes customer and condition-image requests to
 * msTransaction_MS, turning some JSON replies into model objects. The SFTP connection settings are
 * read from app settings into static fields when the class is first used, and each upload opens
 * and closes its own connection. The two methods that parse JSON catch exceptions and return a
 * one-item list of OrderSuccess marked "Failed". Callers therefore get a different object shape on
 * success and on failure.
 */
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using System;
using System.Collections.Generic;
using System.IO;
using IntegrationService.MsServices;
using System.Configuration;
using Newtonsoft.Json;
using Renci.SshNet;
using FileLogger;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Online : ICellDe_Online
    {
        private FileLogger.FileLogger loger = FileLogger.FileLogger.SingleInstance;
        
        #region variable star
        /// <summary>
        /// Each of these keys must be present in app settings, and ftpPort must parse as an
        /// integer, or the static initialization of the class fails.
        /// </summary>
        private static string ftp = ConfigurationManager.AppSettings["ftp"].ToString();
        private static int ftpPort = Convert.ToInt32(ConfigurationManager.AppSettings["ftpPort"].ToString());
        private static string ftpUserName = ConfigurationManager.AppSettings["ftpUserName"].ToString();
        private static string ftpPassword = ConfigurationManager.AppSettings["ftpPassword"].ToString();
        private static string ftpBufferSize = ConfigurationManager.AppSettings["ftpBufferSize"].ToString();
        private static string skippedTests = ConfigurationManager.AppSettings["skippedTests"].ToString();


        #endregion variable end

        #region Method star

        public bool UploadSalesAggrementtoSftp(string base64LogisticLabel, int OrderDetailId)
        {
            string folderName = ConfigurationManager.AppSettings["ftpOrderLabelFolder"].ToString();
            // Removes literal "undefined" text and trailing '#' separators before splitting. Only
            // the first segment is uploaded, so "A#B#" sends the decoded bytes of "A" alone.
            base64LogisticLabel = base64LogisticLabel.Replace("undefined", "");
            base64LogisticLabel = base64LogisticLabel.TrimEnd('#');
            string[] parts = base64LogisticLabel.Split('#');
            bool IsDone = false;
            string fileTo = string.Empty;
            String FileType = "pdf";
            // For OrderDetailId 42 this gives "SaleAgreement_42.pdf" inside the configured label
            // folder.
            fileTo = "SaleAgreement_" + OrderDetailId + "." + FileType;

            using (SftpClient sftp = new SftpClient(ftp, ftpPort, ftpUserName, ftpPassword))
            {
                try
                {
                    sftp.Connect();
                    // Text that is not valid base64 throws here, and the catch block turns that
                    // into a false return.
                    byte[] data = Convert.FromBase64String(parts[0]);
                    // Creates only the last folder level, so any parent path must already exist on
                    // the server.
                    if (!sftp.Exists(folderName))
                    {
                        sftp.CreateDirectory(folderName);
                    }
                    using (MemoryStream ms = new MemoryStream(data))
                    {
                        ms.Position = 0;
                        sftp.UploadFile(ms, folderName + "/" + fileTo);
                    }
                    // Set only after UploadFile returns, so true means the stream was fully sent.
                    IsDone = true;
                    loger.LogMessage("blJalriRa_Online, Method : UploadtoSftp :=============== File Upload ===========", MessageType.Info);
                    return IsDone;
                }
                catch (Exception ex)
                {
                    loger.LogMessage("blJalriRa_Online, Method : UploadtoSftp, Exception: " + ex.Message.ToString(), MessageType.Fatal);
                    return IsDone;

                }
                finally
                {
                    // Runs on both the success and the failure path before the value is returned,
                    // so the connection is closed on each call.
                    sftp.Disconnect();
                    loger.LogMessage("blJalriRa_Online, Method : UploadtoSftp :=============== END===========", MessageType.Debug);
                }
            }
        }

        /// <summary>
        /// Plain pass-through: the service result is returned without checks or conversion.
        /// </summary>
        public object GetCustomerDetails(OrderDetails obj)
        {
            return new msTransaction_MS().GetCustomerName(obj);
        }

        public object UpdateCustomerDetails(OnlineCustomerRequestModal obj)
        {
            return new msTransaction_MS().AddCustomer(obj);
        }

        public object GetCustomerEncryptedData(string orderdetailid)
        {
            try
            {
                var response = new msTransaction_MS().GetCustomerEncryptedData(orderdetailid);
                List<CustomerEncryptDocument> obj = new List<CustomerEncryptDocument>();
                // A null reply yields an empty list rather than null.
                if (response != null)
                {
                    // The service reply is expected to be a JSON array of CustomerEncryptDocument;
                    // malformed JSON falls to the catch block.
                    obj = JsonConvert.DeserializeObject<List<CustomerEncryptDocument>>(response);
                }
                return obj;
            }
            catch (Exception ex)
            {
                OrderSuccess obj = new OrderSuccess();
                obj.OrderDetailID = 0;
                obj.ErrorMessage = "Exception Occur " + ex.Message.ToString();
                obj.OrderStatus = "Failed";
                return new List<OrderSuccess>() { obj };
            }

        }

        public object CapturingConditionImages(CapturingdeviceconditionModel objCondition)
        {
            try
            {
                var response = new msTransaction_MS().CapturingConditionImages(objCondition);
                ResponseMessage1 responseMessage = new ResponseMessage1();
                // With a null reply, a ResponseMessage1 is still returned, but IsSuccess keeps its
                // default and Data is not set.
                if (response != null)
                {
                    CapturingdeviceconditionModel model = JsonConvert.DeserializeObject<CapturingdeviceconditionModel>(response);
                    responseMessage.IsSuccess = true;
                    responseMessage.Data = model;
                }
                return responseMessage;
            }
            catch (Exception ex)
            {
                // The failure result mirrors GetCustomerEncryptedData, even though the success
                // path returns a ResponseMessage1.
                OrderSuccess obj = new OrderSuccess();
                obj.OrderDetailID = 0;
                obj.ErrorMessage = "Exception Occur " + ex.Message.ToString();
                obj.OrderStatus = "Failed";
                return new List<OrderSuccess>() { obj };
            }
        }

        public object GetImageCapturedReportByID(dynamic obj)
        {
            // Because obj is dynamic, the service overload is bound at run time and its result is
            // returned unchanged.
            var response = new msTransaction_MS().GetImageCapturedReportByID(obj);
            return response;
        }
       
        #endregion
    }
}
