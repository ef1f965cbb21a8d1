/*
 * Forwards login, credential-check and phone model/SKU requests to integration service objects and
 * returns their results unchanged. Each method builds a new service instance per call, so no
 * service state carries over between calls. The constructors record the enterprise partner and
 * build a cache manager for it; the parameterless one leaves both unset.
 */
using System;

using System.Data.SqlClient;
using System.Runtime.Remoting;
using CacheManager;
using DocumentFormat.OpenXml.Spreadsheet;
using BussinessLayer.IChannel;
using FileLogger;
using IntegrationService.MsServices;
using SelsaNor_ModelLayer;
using IntegrationService;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
    {
        #region Basic Struct
        private ICacheManager cm;
        public blCellDe_Common() { }
        /// <summary>
        /// Reads both IDs from the dynamic argument's Value members through Convert.ToInt32, so a
        /// non-numeric string throws FormatException before any cache manager is built.
        /// </summary>
        public blCellDe_Common(dynamic obj)
        {
            int CacheManagerID = Convert.ToInt32(obj.CacheManagerID.Value);
            // Set before the cache manager is created, because the field is passed to its
            // constructor on the next line.
            this.EnterprisePartnerID = Convert.ToInt32(obj.EnterprisePartnerID.Value);
            cm = new ManageCache(CacheManagerID, EnterprisePartnerID, 0);
        }
        public blCellDe_Common(int EnterprisePartnerID, int CacheManagerID)
        {
            this.EnterprisePartnerID = EnterprisePartnerID;
            cm = new ManageCache(CacheManagerID, EnterprisePartnerID, 0);
        }

        /// <summary>
        /// Takes the shared single logger instance rather than creating one per object.
        /// </summary>
        private FileLogger.FileLogger logger = FileLogger.FileLogger.SingleInstance;
        private int EnterprisePartnerID;

        #endregion
        public object getUserLogin(dynamic obj)
        {
            msEnterprisesConfiguration msSP = new msEnterprisesConfiguration();
            return msSP.getUserLogin(obj);
        }
        public object VerifyUserCredential(dynamic obj)
        {
            msEnterprisesConfiguration msSP = new msEnterprisesConfiguration();
            return msSP.VerifyUserCredential(obj);
        }
        /// <summary>
        /// Hands back the service's string as is, with no parsing or caching at this level.
        /// </summary>
        public string getPhoneModelList()
        {
            msDeviceMaster msSP = new msDeviceMaster();
            return msSP.getPhoneModelList();
        }
        public string getOverridePhoneModelSku(OverridePhoneModelsRequest obj)
        {
            msDeviceMaster msSP = new msDeviceMaster();
            return msSP.getOverridePhoneModelSku(obj);
        }
        public string Warehouse_XGetAllPhoneModels()
        {
            msDeviceMaster msSP = new msDeviceMaster();
            return msSP.Warehouse_XGetAllPhoneModels();
        }
        public string Warehouse_XInsertSKU(InsertSkuModel obj)
        {
            msDeviceMaster msSP = new msDeviceMaster();
            return msSP.Warehouse_XInsertSKU(obj);
        }
        public string getPhoneModelTacList()
        {
            msDeviceMaster msSP = new msDeviceMaster();
            return msSP.getPhoneModelTacList();
        }
    }
}
