/*
 * Builds a quote for failed-test images by taking a quoted price from the transaction service,
 * adding the device full price from the catalog pricing service and a currency symbol from the
 * enterprise channel mapping. The other methods pass the request straight through to the device
 * master, enterprise configuration or transaction services. Each method creates its own service
 * objects, so no state carries over between calls except through the class's logger.
 */
using System;
using System.Collections.Generic;
using System.Web;
using IntegrationService;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using SelsaNor_ModelLayer;
using FileLogger;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Warehouse_x:IChannel.ICellDeWarehouse_x
    {
        #region GetPriceValue

        /// <summary>
        /// This Method is used to  Generate 
        ///  Price Specific to Warehouse_x 
        /// </summary>
        public CommonImagePriceResponseModel GetPrice_Tests_FailedTestImagesWarehouse_x(dynamic obj)
        {
            logger.LogMessage("API:CelleDe_Gateway, Method : GetPrice_Tests_FailedTestImagesWarehouse_x In blCelldewarehouse_x", MessageType.Information);
            CommonImagePriceResponseModel commonImagePriceResponseModel = null;
            Warehouse_xPhonemodelQuotedPriceResponse quotedPriceResponse = new Warehouse_xPhonemodelQuotedPriceResponse();
            // Both IDs go through Convert.ToInt16, so values outside the Int16 range throw
            // OverflowException before any service is called. The helper is only used when the
            // partner ID is positive.
            blCellDe_Common objCommon = new blCellDe_Common(Convert.ToInt16(obj.EnterprisePartnerID), Convert.ToInt16(obj.CacheManagerID));
            msPriceConfiguration warehouse_xPriceService = new msPriceConfiguration();
            msTransaction_MS transaction_Ms = new msTransaction_MS();
            // The quote service returns JSON text. If it deserializes to null, the method logs an
            // error and returns null instead of throwing.
            var result = transaction_Ms.GetQuoteInspectPrice_TestImages(obj);
            commonImagePriceResponseModel = JsonConvert.DeserializeObject<CommonImagePriceResponseModel>(result);
            if (commonImagePriceResponseModel != null)
            {
                quotedPriceResponse = commonImagePriceResponseModel.priceModel;
                // The pricing ID from the quote is written back onto the request because the
                // catalog price lookup on the next line reads it from obj, so these two steps must
                // stay in this order.
                obj.CatalogPartnerPricingID = quotedPriceResponse.CatalogPartnerPricingID;
                string JSONGetPriceForWarehouse_xCatalogPriceID = warehouse_xPriceService.GetPriceForWarehouse_xCatalogPriceID(obj);
                List<WarehousePricing> phonemodel_Warehouse_XPricingDetail = JsonConvert.DeserializeObject<List<WarehousePricing>>(JSONGetPriceForWarehouse_xCatalogPriceID);
                if (phonemodel_Warehouse_XPricingDetail != null && phonemodel_Warehouse_XPricingDetail.Count > 0)
                {
                    // Only the first pricing row is used; with rows priced 300 and 320 the full
                    // price becomes 300. With no rows, DeviceFullPrice keeps the value from the
                    // quote and only an error is logged.
                    quotedPriceResponse.DeviceFullPrice = phonemodel_Warehouse_XPricingDetail[0].DeviceFullPrice;
                }
                else
                {
                    logger.LogMessage("API:CelleDe_Gateway, Method : GetQuoteInspectPriceNew ,Failed /Not Available Full Price, To Get Default Price", MessageType.Error);
                }
                // A partner ID of zero or less skips the mapping lookup and gets the literal
                // symbol "N/A".
                if (Convert.ToInt32(obj.EnterprisePartnerID) > 0)
                {
                    var enterpriseChannelMappingDetails = new EnterpriseChannelMappingDetails { EnterprisePartnerID = obj.EnterprisePartnerID };
                    enterpriseChannelMappingDetails = objCommon.GetEnterpriseChannelMappingDetails(enterpriseChannelMappingDetails);
                    quotedPriceResponse.CurrencySymbol = enterpriseChannelMappingDetails.CurrencySymbol;
                }
                else
                {
                    quotedPriceResponse.CurrencySymbol = "N/A";
                }
                // The enriched quote is stored back on the response, so callers read the full
                // price and currency from priceModel.
                commonImagePriceResponseModel.priceModel = quotedPriceResponse;
            }
            else
            {
                logger.LogMessage("API:CelleDe_Gateway, Method : GetQuoteInspectPriceNew ,Failed /Not Available , To Get Qoted Price", MessageType.Error);
            }
            return commonImagePriceResponseModel;
        }
        #endregion

        #region GetPhoneVendorDetail
        /// <summary>
        /// Forwards the request unchanged to the device master service and returns its result as
        /// is.
        /// </summary>
        public dynamic getPhoneVendorDetail(dynamic obj)
        {
            msDeviceMaster deviceMaster = new msDeviceMaster();
            return deviceMaster.getPhoneVendorDetail(obj);
        }
        #endregion
        #region GetWarehouseAdminID
        /// <summary>
        /// Forwards the request unchanged to the enterprise configuration service.
        /// </summary>
        public dynamic getWarehouseAdminID(dynamic obj)
        {
            msEnterprisesConfiguration enterprisesConfiguration = new msEnterprisesConfiguration();
            return enterprisesConfiguration.getWarehouseAdminID(obj);
        }
        #endregion
        #region GetWarehouseDetail
        /// <summary>
        /// Uses the same enterprise configuration service as the admin ID lookup, but a different
        /// call.
        /// </summary>
        public dynamic getWarehouseDetail(dynamic obj)
        {
            msEnterprisesConfiguration enterprisesConfiguration = new msEnterprisesConfiguration();
            return enterprisesConfiguration.getWarehouseDetail(obj);
        }
        #endregion
        #region WarehouseProcessLogs
        /// <summary>
        /// Forwards the request to the transaction service and returns its result without checking
        /// it.
        /// </summary>
        public dynamic WarehouseProcessLogs(dynamic obj)
        {
            msTransaction_MS transaction = new msTransaction_MS();
            return transaction.WarehouseProcessLogs(obj);
        }

        #endregion
    }
}
