/*
 * Looks up warehouse inspection data for a partner by forwarding calls to integration service
 * clients. Each method creates a new client, passes its arguments through, and then either
 * deserializes the JSON reply into model lists or returns the dynamic reply unchanged. The
 * grade-detail lookups log any exception and return null, while the other methods let exceptions
 * reach the caller. Only the constructor that takes a settings object sets up the cache manager
 * and the stored partner ID.
 */
using CacheManager;
using SelsaNor_ModelLayer;
using FileLogger;
using BussinessLayer.IChannel;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using DocumentFormat.OpenXml;
using IntegrationService;
using System;
using System.Collections.Generic;
using System.Web;
using System.Dynamic;

namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : ISelsaNorWarehouse
    {
        /// <summary>
        /// Set only by the settings constructor, so it is null after parameterless construction.
        /// </summary>
        ICacheManager cm;
        FileLogger.FileLogger loger = FileLogger.FileLogger.SingleInstance;
        /// <summary>
        /// The methods below take their own EnterprisePartnerID parameter, which hides this field
        /// inside them.
        /// </summary>
        int EnterprisePartnerID;

        public blSelsaNor_Warehouse()
        {

        }

        public blSelsaNor_Warehouse(dynamic obj)
        {
            // If the settings object lacks one of these members, the call fails at runtime; a null
            // value converts to 0.
            int CacheManagerID = Convert.ToInt32(obj.CacheManagerID);
            EnterprisePartnerID = Convert.ToInt32(obj.EnterprisePartnerID);
            cm = new ManageCache(CacheManagerID, EnterprisePartnerID, 0);
        }

        public List<WarehouseGrading> InspectionTestDetails(int EnterpriseID, int EnterprisePartnerID, int McheckInformationID, int DeviceCategoryID, int DeviceCategoryType, string OrderDate, int LanguageID = 1)
        {
            msEnterprisesConfiguration ms = new msEnterprisesConfiguration();

            dynamic result = ms.InspectionTestDetails(EnterpriseID, EnterprisePartnerID, McheckInformationID, DeviceCategoryID, DeviceCategoryType, OrderDate, LanguageID);

            // The result is dynamic, so this call is bound at runtime and fails if the reply is
            // not a string. A JSON null gives null, and any exception reaches the caller.
            return JsonConvert.DeserializeObject<List<WarehouseGrading>>(result);
        }

        public List<DeviceInspectionGrade> InspectionDeviceInspectionGradeDetails(int EnterpriseID, int EnterprisePartnerID, int McheckInformationID)
        {
            try {
                msEnterprisesConfiguration ms = new msEnterprisesConfiguration();

                dynamic result = ms.InspectionDeviceInspectionGradeDetails(EnterpriseID, EnterprisePartnerID, McheckInformationID);

                return JsonConvert.DeserializeObject<List<DeviceInspectionGrade>>(result);

            }
            catch (Exception ex)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : InspectionDeviceInspectionGradeDetails" +
                       ", Exception : " + ex.Message +
                       ", Trace:" + ex.StackTrace, MessageType.Unhandled); 
                // Callers get null both here and when the service replies with JSON null, so they
                // must check for it.
                return null;
            }
        }

        public List<DeviceInspectionGrade> InspectionDeviceInspectionGradeDetails_Frank(int EnterpriseID, int EnterprisePartnerID, int McheckInformationID)
        {
            try
            {
                msEnterprisesConfiguration ms = new msEnterprisesConfiguration();

                // Same flow as the method above, but it calls the service's matching variant.
                dynamic result = ms.InspectionDeviceInspectionGradeDetails_Frank(EnterpriseID, EnterprisePartnerID, McheckInformationID);

                return JsonConvert.DeserializeObject<List<DeviceInspectionGrade>>(result);

            }
            catch (Exception ex)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : InspectionDeviceInspectionGradeDetails_Frank" +
                       ", Exception : " + ex.Message +
                       ", Trace:" + ex.StackTrace, MessageType.Unhandled);
                return null;
            }
        }

        public List<DeviceInspectionGrade> InspectionDeviceInspectionGradeDetails_Tortevio(int EnterpriseID, int EnterprisePartnerID,
            int McheckInformationID, int DeviceCategoryID)
        {
            try
            {
                msEnterprisesConfiguration ms = new msEnterprisesConfiguration();

                // This variant also filters by device category.
                dynamic result = ms.InspectionDeviceInspectionGradeDetails_Tortevio(EnterpriseID, EnterprisePartnerID,
                    McheckInformationID, DeviceCategoryID);

                return JsonConvert.DeserializeObject<List<DeviceInspectionGrade>>(result);

            }
            catch (Exception ex)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : InspectionDeviceInspectionGradeDetails_Tortevio" +
                       ", Exception : " + ex.Message +
                       ", Trace:" + ex.StackTrace, MessageType.Unhandled);
                return null;
            }
        }

        /// <summary>
        /// Returns the service reply unparsed, so its shape is whatever the service sends.
        /// </summary>
        public dynamic MCheckDetails(int McheckInformationID) {
            msTransaction_MS ms = new IntegrationService.MsServices.msTransaction_MS();
            return ms.MCheckDetails(McheckInformationID);
        }

        public dynamic GetDummyIMEI()
        {
            msTransaction_MS ms = new IntegrationService.MsServices.msTransaction_MS();
            return ms.GetDummyIMEI();
        }

        public dynamic SearchOrderDetails(dynamic headers, dynamic obj) {
            msTransaction_MS ms = new msTransaction_MS();
            // A null flag converts to false, and the strings "true" and "false" parse. For
            // example, with IsFMIPStolenNeeded = "true", the caller's own obj loses its IMEI and
            // SerialNumber before it is forwarded.
            if (Convert.ToBoolean(obj.IsFMIPStolenNeeded))
            {
                obj.IMEI = null;
                obj.SerialNumber = null;
            }
            return ms.SearchOrderDetails(headers, obj);
        }
    }
}
