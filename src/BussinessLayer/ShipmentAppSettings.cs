/*
 * Exposes the SFTP connection settings, target folder names and the return-kit choice as static
 * properties read from appSettings. Each getter looks its key up on every access and keeps no
 * copy. A missing key comes back as null, except for the port.
 */
using System;
using System.Configuration;

namespace BussinessLayer
{
    /// <summary>
    /// the SFTP server and folders the shipment documents go to, and the return-kit logistic choice, from the configuration
    /// </summary>
    public static class ShipmentAppSettings
    {
        public static string ftp
        {
            get { return ConfigurationManager.AppSettings["ftp"]; }
        }

        public static int ftpPort
        {
            // Convert.ToInt32 turns a missing key into 0. A non-numeric value such as "22a" throws
            // FormatException when the property is read.
            get { return Convert.ToInt32(ConfigurationManager.AppSettings["ftpPort"]); }
        }

        public static string ftpUserName
        {
            get { return ConfigurationManager.AppSettings["ftpUserName"]; }
        }

        public static string ftpPassword
        {
            get { return ConfigurationManager.AppSettings["ftpPassword"]; }
        }

        /// <summary>
        /// The folder getters return the setting exactly as stored, with no trimming or separator
        /// added, so any slash between folder and file name comes from the caller.
        /// </summary>
        public static string ftpFolder
        {
            get { return ConfigurationManager.AppSettings["ftpFolder"]; }
        }

        public static string ftpFolderName
        {
            get { return ConfigurationManager.AppSettings["ftpFolderName"]; }
        }

        public static string ftpDocumentprintingFolder
        {
            get { return ConfigurationManager.AppSettings["ftpDocumentprintingFolder"]; }
        }

        public static string ftpInspectedLabelFolder
        {
            get { return ConfigurationManager.AppSettings["ftpInspectedLabelFolder"]; }
        }

        public static string ftpShipMentInstructionFolder
        {
            get { return ConfigurationManager.AppSettings["ftpShipMentInstructionFolder"]; }
        }

        public static string ftpVATFormFolder
        {
            get { return ConfigurationManager.AppSettings["ftpVATFormFolder"]; }
        }

        public static string ReturnShippingKit
        {
            // Returned as raw text; any parsing of the logistic choice happens in the caller.
            get { return ConfigurationManager.AppSettings["ReturnShippingKit"]; }
        }
    }
}
