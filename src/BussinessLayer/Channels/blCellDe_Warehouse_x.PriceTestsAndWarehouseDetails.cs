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
            Warehouse_xPhonemodelQuotedPriceResponse xPhonemodelQuotedPriceResponse1 = new Warehouse_xPhonemodelQuotedPriceResponse();
            blCellDe_Common callrequestqueue = new blCellDe_Common(Convert.ToInt16(obj.EnterprisePartnerID), Convert.ToInt16(obj.CacheManagerID));
            msPriceConfiguration warehouse_xPriceService = new msPriceConfiguration();
            msTransaction_MS transaction_Ms = new msTransaction_MS();
            var result = transaction_Ms.GetQuoteInspectPrice_TestImages(obj);
            commonImagePriceResponseModel = JsonConvert.DeserializeObject<CommonImagePriceResponseModel>(result);
            if (commonImagePriceResponseModel != null)
            {
                xPhonemodelQuotedPriceResponse1 = commonImagePriceResponseModel.priceModel;
                obj.CatalogPartnerPricingID = xPhonemodelQuotedPriceResponse1.CatalogPartnerPricingID;
                string DataBase_CeClPnSpID = warehouse_xPriceService.GetPriceForWarehouse_xCatalogPriceID(obj);
                List<WarehousePricing> phonemodel_Warehouse_XPricingDetail = JsonConvert.DeserializeObject<List<WarehousePricing>>(DataBase_CeClPnSpID);
                if (phonemodel_Warehouse_XPricingDetail != null && phonemodel_Warehouse_XPricingDetail.Count > 0)
                {
                    xPhonemodelQuotedPriceResponse1.DeviceFullPrice = phonemodel_Warehouse_XPricingDetail[0].DeviceFullPrice;
                }
                else
                {
                    logger.LogMessage("API:CelleDe_Gateway, Method : GetQuoteInspectPriceNew ,Failed /Not Available Full Price, To Get Default Price", MessageType.Error);
                }
                if (Convert.ToInt32(obj.EnterprisePartnerID) > 0)
                {
                    var enterpriseChannelMappingDetails = new EnterpriseChannelMappingDetails { EnterprisePartnerID = obj.EnterprisePartnerID };
                    enterpriseChannelMappingDetails = callrequestqueue.GetEnterpriseChannelMappingDetails(enterpriseChannelMappingDetails);
                    xPhonemodelQuotedPriceResponse1.CurrencySymbol = enterpriseChannelMappingDetails.CurrencySymbol;
                }
                else
                {
                    xPhonemodelQuotedPriceResponse1.CurrencySymbol = "N/A";
                }
                commonImagePriceResponseModel.priceModel = xPhonemodelQuotedPriceResponse1;
            }
            else
            {
                logger.LogMessage("API:CelleDe_Gateway, Method : GetQuoteInspectPriceNew ,Failed /Not Available , To Get Qoted Price", MessageType.Error);
            }
            return commonImagePriceResponseModel;
        }
        #endregion

        #region GetPhoneVendorDetail
        public dynamic getPhoneVendorDetail(dynamic obj)
        {
            msDeviceMaster deviceMaster = new msDeviceMaster();
            return deviceMaster.getPhoneVendorDetail(obj);
        }
        #endregion
        #region GetWarehouseAdminID
        public dynamic getWarehouseAdminID(dynamic obj)
        {
            msEnterprisesConfiguration deviceMaster = new msEnterprisesConfiguration();
            return deviceMaster.getWarehouseAdminID(obj);
        }
        #endregion
        #region GetWarehouseDetail
        public dynamic getWarehouseDetail(dynamic obj)
        {
            msEnterprisesConfiguration deviceMaster = new msEnterprisesConfiguration();
            return deviceMaster.getWarehouseDetail(obj);
        }
        #endregion
        #region WarehouseProcessLogs
        public dynamic WarehouseProcessLogs(dynamic obj)
        {
            msTransaction_MS deviceMaster = new msTransaction_MS();
            return deviceMaster.WarehouseProcessLogs(obj);
        }

        #endregion
    }
}
