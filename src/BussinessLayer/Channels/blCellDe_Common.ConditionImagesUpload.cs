/*
 * Uploads a batch of base64 images to an SFTP server and returns their generated file names. The
 * input holds '#'-separated data-URI style items. Each item is parsed for its extension and
 * payload, then uploaded under a random name over its own connection, built from the static
 * settings below. A failed item is logged and skipped, so the returned string lists only the
 * uploads that succeeded.
 */
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using FileLogger;
using IntegrationService;
using Renci.SshNet;
using System;
using System.Configuration;
using System.IO;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
    {
        public string UploadCapturingconditionImagestoSftp(string base64CustomerDocument)
        {
            // This local hides the static ftpFolder field, so uploads go to the folder named by
            // ftpFolderNameCapturingconditionImages.
            string ftpFolder = ConfigurationManager.AppSettings["ftpFolderNameCapturingconditionImages"].ToString();

            logger.LogMessage("blSelsaNor_Common, Method : UploadtoSftpPath :=============== Start===========", MessageType.FLOW);

            // Trimming the trailing '#' keeps Split from yielding a final empty item. An empty
            // input still yields one empty item, which fails parsing below and is skipped.
            base64CustomerDocument = base64CustomerDocument.Replace("undefined", "");
            base64CustomerDocument = base64CustomerDocument.TrimEnd('#');
            string[] img = base64CustomerDocument.Split('#');
            string imageName = "";

            foreach (var item in img)
            {
                // Each image gets a new connection, and the finally block disconnects it even when
                // the upload fails.
                using (var client = new SftpClient(ftp, ftpPort, ftpUserName, ftpPassword))
                {
                    try
                    {
                        // The extension is the text between the first '/' and the first ';', so
                        // "data:image/png;base64,AAAA" gives "png". An item without '/' throws and
                        // is skipped.
                        string fileExtn = item.Split(';')[0].Split('/')[1];
                        string fileNameRand = Common.RandomString(10) + "." + fileExtn;
                        client.Connect();
                        // The payload is the text after the first comma. Invalid base64 throws
                        // FormatException, and the item is skipped.
                        byte[] documentData = Convert.FromBase64String(item.Split(',')[1]);

                        if (!client.Exists(ftpFolder))
                        {
                            client.CreateDirectory(ftpFolder);
                        }

                        using (var ms = new MemoryStream(documentData))
                        {
                            ms.Position = 0;
                            client.UploadFile(ms, ftpFolder + "/" + fileNameRand);

                            // Two uploads give "name1.png/name2.jpg/", which keeps a trailing
                            // slash. If every item fails, the result is "".
                            imageName = imageName + fileNameRand + "/";

                        }
                        logger.LogMessage("blSelsaNor_Common, Method : UploadtoSftpPath :=============== File Upload ===========", MessageType.SUCCESS);
                    }
                    catch (Exception ex)
                    {
                        logger.LogMessage("blSelsaNor_Common, Method : Exception " + ex.Message.ToString(), MessageType.ERROR);
                        continue;
                    }
                    finally
                    {
                        client.Disconnect();

                        logger.LogMessage("blSelsaNor_Common, Method : UploadtoSftpPath :=============== END===========", MessageType.FLOW);
                    }
                }
            }
            return imageName;
        }


        #region Private Variable Declaration

        /// <summary>
        /// These fields are read when the type initializes, so a missing key or a non-numeric
        /// ftpPort throws on first use of the class.
        /// </summary>
        private static string ftp = ConfigurationManager.AppSettings["ftp"].ToString();
        private static int ftpPort = Convert.ToInt32(ConfigurationManager.AppSettings["ftpPort"].ToString());
        private static string ftpUserName = ConfigurationManager.AppSettings["ftpUserName"].ToString();
        private static string ftpPassword = ConfigurationManager.AppSettings["ftpPassword"].ToString();
        private static string ftpBufferSize = ConfigurationManager.AppSettings["ftpBufferSize"].ToString();
        private static string ftpFolder = ConfigurationManager.AppSettings["ftpFolderName"].ToString();

        #endregion
    }
}
