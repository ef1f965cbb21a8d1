/*
 * Reads service base URLs and one model ID from appSettings as static properties, looking each key
 * up on every access. Service classes join these values to their own API paths, which begin with a
 * slash, such as "/api/MailQueue/". A missing URL key yields null.
 */
using System;
using System.Configuration;

namespace IntegrationService
{
    public static class Config
    {
        /// <summary>
        /// Convert.ToInt32 gives 0 for a missing key and throws FormatException for non-numeric
        /// text.
        /// </summary>
        public static int ZeroValueDeviceModelID
        {
            get { return Convert.ToInt32(ConfigurationManager.AppSettings["ZeroValueDeviceModelID"]); }
        }

        public static string WrapperApiURL
        {
            get { return ConfigurationManager.AppSettings["WrapperApiURL"]; }
        }

        public static string MCheck2Point0ApiURL
        {
            get { return ConfigurationManager.AppSettings["MCheck2Point0ApiURL"]; }
        }

        public static string MCheck3Point0ApiURL
        {
            get { return ConfigurationManager.AppSettings["MCheck3Point0ApiURL"]; }
        }

        public static string MCheck3Point0ApiURL_MS
        {
            get { return ConfigurationManager.AppSettings["MCheck3Point0ApiURL_MS"]; }
        }

        public static string TransactionServiceURL
        {
            get { return ConfigurationManager.AppSettings["TransactionServiceURL"]; }
        }

        /// <summary>
        /// Base of msEnterprisesConfiguration, which appends "/api/EnterprisesConfiguration/".
        /// </summary>
        public static string EnterprisesConfigurationServiceURL
        {
            get { return ConfigurationManager.AppSettings["EnterprisesConfigurationServiceURL"]; }
        }

        /// <summary>
        /// Base of msDeviceMaster, which appends "/api/DeviceMaster/".
        /// </summary>
        public static string DeviceMasterServiceURL
        {
            get { return ConfigurationManager.AppSettings["DeviceMasterServiceURL"]; }
        }

        public static string PriceConfigurationServiceURL
        {
            get { return ConfigurationManager.AppSettings["PriceConfigurationServiceURL"]; }
        }

        public static string SupportToolServiceURL
        {
            get { return ConfigurationManager.AppSettings["SupportToolServiceURL"]; }
        }

        public static string McheckServiceURL
        {
            get { return ConfigurationManager.AppSettings["McheckServiceURL"]; }
        }

        public static string PaymentGenerationServiceURL
        {
            get { return ConfigurationManager.AppSettings["PaymentGenerationServiceURL"]; }
        }

        public static string MailQueueServiceURL
        {
            get { return ConfigurationManager.AppSettings["MailQueueServiceURL"]; }
        }

        /// <summary>
        /// Base of ReciperoManager, which appends "/api/Recipero/".
        /// </summary>
        public static string ReciperoURL
        {
            get { return ConfigurationManager.AppSettings["ReciperoURL"]; }
        }
    }
}
