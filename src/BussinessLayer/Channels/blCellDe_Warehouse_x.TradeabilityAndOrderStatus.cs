/*
 * Checks whether a requested phone model can be traded in by looking it up through the
 * device-master service, and passes IMEI and status order lookups straight to the transaction
 * service. The constructors build a cache manager from a cache manager ID and an enterprise
 * partner ID. The tradeability check reports its outcome through flags on the response rather than
 * by throwing.
 */
using BussinessLayer.IChannel;
using CacheManager;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;
using FileLogger;
using IntegrationService.MsServices;
using SelsaNor_ModelLayer;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Warehouse_x : ICellDeWarehouse_x
    {
        ICacheManager cm = null;
        int EnterprisePartnerID;
        FileLogger.FileLogger logger = FileLogger.FileLogger.SingleInstance;
        public blCellDe_Warehouse_x()
        {
        }
        /// <summary>
        /// The dynamic argument must expose CacheManagerID and EnterprisePartnerID; if a member is
        /// missing, dynamic binding throws at runtime.
        /// </summary>
        public blCellDe_Warehouse_x(dynamic obj)
        {

            int CacheManagerID = Convert.ToInt32(obj.CacheManagerID);
            EnterprisePartnerID = Convert.ToInt32(obj.EnterprisePartnerID);
            cm = new ManageCache(CacheManagerID, EnterprisePartnerID);
        }

        /// <summary>
        /// The EnterprisePartnerID parameter shadows the field, so this overload leaves the field
        /// at its default of 0.
        /// </summary>
        public blCellDe_Warehouse_x(int EnterprisePartnerID, int CacheManagerID)
        {

            cm = new ManageCache(CacheManagerID, EnterprisePartnerID);

        }

        /// <summary>
        /// A new response is returned on every path; after a failed lookup or an exception,
        /// IsSuccess and IsMakeModelExists keep their default false.
        /// </summary>
        public PriceResponseMessage Warehouse_xCheckTradeability(PriceRequest obj)
        {
            PriceResponseMessage returnResult = new PriceResponseMessage();
            try
            {
                if (obj != null)
                {
                    // Only the logging is skipped for a null request; the lookup below still runs
                    // with it.
                    var JSONSTRING = JsonConvert.SerializeObject(obj);
                    logger.LogMessage("API:CelleDe_Gateway, Method : Warehouse_xCheckTradeability ,Call To GetAllPhoneModelWithALias , Object Pass : " + JSONSTRING, MessageType.Information);
                }
                var PhoneModelResult = new msDeviceMaster().GetAllPhoneModelWithALias(obj);
                List<ReciperoSKU> PhoneModel = JsonConvert.DeserializeObject<List<ReciperoSKU>>(PhoneModelResult);
                // Only the first match counts, and it needs positive IDs: a result with
                // DeviceModelID 12 and SKUID 0 is treated as not found.
                if (PhoneModel != null && PhoneModel.Count > 0 && PhoneModel[0].DeviceModelID > 0 && PhoneModel[0].SKUID > 0)
                {
                    returnResult.DeviceModel = PhoneModel[0].DeviceModel;
                    returnResult.IsSuccess = true;
                    returnResult.IsMakeModelExists = true;
                    returnResult.IsCallFunction = PhoneModel[0] != null ? PhoneModel[0].IsCallFunction : false;
                    logger.LogMessage("API:CelleDe_Gateway, Method : Warehouse_xCheckTradeability , Success To GetAllPhoneModelWithALias", MessageType.Success);
                }
                else
                {
                    logger.LogMessage("API:CelleDe_Gateway, Method : Warehouse_xCheckTradeability , Failed To GetAllPhoneModelWithALias", MessageType.FAILED);
                }
            }
            catch (Exception ex)
            {
                logger.LogMessage("API:CelleDe_Gateway, Method : Warehouse_xCheckTradeability , Exception : " + ex.Message.ToString(), MessageType.Error);
            }
            return returnResult;
        }
        /// <summary>
        /// Each call creates a new transaction service and returns its result unchanged.
        /// </summary>
        public dynamic getOrderDetailFromIMEI(dynamic obj)
        {
            msTransaction_MS objServices = new msTransaction_MS();
            return objServices.getOrderDetailFromIMEI(obj);
        }
        /// <summary>
        /// Passes the dynamic request through as is, like the IMEI lookup above.
        /// </summary>
        public dynamic getOrderDetailStatusWarehouse_X(dynamic obj)
        {
            msTransaction_MS objServices = new msTransaction_MS();
            return objServices.getOrderDetailStatusWarehouse_X(obj);
        }
    }
}
