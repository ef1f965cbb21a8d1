/*
 * Builds a quoted inspection price for a device. It first asks a common helper, built from the
 * partner and cache IDs in the dynamic input, for a default price. Only if that succeeds does it
 * call the transaction service for a quote, deserialize the JSON and overlay the default full
 * price and the partner's currency symbol. A failure at either step is logged and returns null.
 */
using System;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using SelsaNor_ModelLayer;
using System.Data.SqlClient;
using System.Net.Http;
using Renci.SshNet;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.ServiceModel;
using FileLogger;
using System.Security.Cryptography;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Warehouse_x : BussinessLayer.IChannel.ICellDeWarehouse_x
    {
        public Warehouse_xPhonemodelQuotedPriceResponse GetQuoteInspectPrice(dynamic obj)
        {
            logger.LogMessage("API:CelleDe_Gateway, Method : GetQuoteInspectPrice In blCelldewarehouse_x", MessageType.Info);
            blCellDe_Common common = new blCellDe_Common(Convert.ToInt16(obj.EnterprisePartnerID), Convert.ToInt16(obj.CacheManagerID));
            PriceResponseMessage res = null;
            Warehouse_xPhonemodelQuotedPriceResponse result = null;
            // The default price gates the quote, so a null or unsuccessful response skips the
            // transaction service call.
            res = common.GetDefaultPriceForWarehouse_x(obj);
            if (res != null && res.IsSuccess)
            {
                var srv = new msTransaction_MS();
                var getQuote = srv.GetQuoteInspectPrice(obj);
                result = JsonConvert.DeserializeObject<Warehouse_xPhonemodelQuotedPriceResponse>(getQuote);
                if (result != null)
                {
                    // Overwrites any full price from the quote JSON with the default price value.
                    result.DeviceFullPrice = res.Data.DeviceFullPrice;

                    EnterpriseChannelMappingDetails enterpriseChannelMappingDetails = new EnterpriseChannelMappingDetails();
                    enterpriseChannelMappingDetails.EnterprisePartnerID = (int)obj.EnterprisePartnerID;
                    // The mapping lookup is keyed only by the EnterprisePartnerID set just above.
                    enterpriseChannelMappingDetails = common.GetEnterpriseChannelMappingDetails(enterpriseChannelMappingDetails);
                    result.CurrencySymbol = enterpriseChannelMappingDetails.CurrencySymbol;
                }
                else
                {
                    logger.LogMessage("API:CelleDe_Gateway, Method : GetQuoteInspectPrice ,Failed /Not Available , To Get Qoted Price", MessageType.Error);
                }

            }
            else
            {
                logger.LogMessage("API:CelleDe_Gateway, Method : GetQuoteInspectPrice ,Failed /Not Available , To Get Default Price", MessageType.Error);
            }
            // Null whenever either step fails, so callers must check it.
            return result;
        }
    }
}
