/*
 * Builds the data for a warehouse-inspected notice on an order. It reads the customer through
 * msTransaction_MS and deserializes the JSON reply. It looks up the enterprise partner's channel
 * mapping for the currency and the quote auto-accept days. It then merges these with the order's
 * device, quoted price and inspected price.
 */
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using FileLogger;
using IntegrationService.MsServices;
using System.Drawing.Imaging;
namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : ISelsaNorWarehouse
    {
        public WarehouseInspected GetWarehouseInspected(OrderDetails obj)
        {
            dynamic customer = new msTransaction_MS().GetCustomerName(obj);
            // The reply must hold at least one customer, because only the first entry's email
            // address and first name are read.
            var customerlist = JsonConvert.DeserializeObject<List<CustomerModel>>(customer);
            EnterpriseChannelMappingDetails entPartnerDetails = new EnterpriseChannelMappingDetails();
            blCellDe_Common objCommon = new blCellDe_Common();
            entPartnerDetails.EnterprisePartnerID = obj.EnterprisePartnerID;
            // The lookup is keyed only by EnterprisePartnerID, and its result replaces the request
            // object, so entPartnerDetails may be null from here.
            entPartnerDetails = objCommon.GetEnterpriseChannelMappingDetails(entPartnerDetails);
            // When no mapping comes back, the currency stays an empty string instead of null.
            string currencyCode = string.Empty;
            if (entPartnerDetails != null)
            {
                currencyCode = entPartnerDetails.CurrencySymbol;
            }
            WarehouseInspected retValues = new WarehouseInspected()
            {
                OrderDetailID = obj.OrderDetailID,
                EmailAddress = customerlist[0].EmailAddress,
                ClientName = customerlist[0].FirstName,
                DeviceQuoted = obj.DeviceModel,
                QuoteAmount = obj.QuotedPrice,
                RevisedQuoteAmount = obj.InspectedPrice,
                EnterprisePartnerID = obj.EnterprisePartnerID,
                LanguageID = obj.LanguageID,
                CurrencyCode = currencyCode,
                DeviceCategoryID = obj.DeviceCategoryID
            };
            // Without a mapping or a set value, QuoteAutoAcceptDays keeps the WarehouseInspected
            // default.
            if (entPartnerDetails != null && entPartnerDetails.QuoteAutoAcceptDays != null)
            {
                retValues.QuoteAutoAcceptDays = Convert.ToInt32(entPartnerDetails.QuoteAutoAcceptDays);
            }
            return retValues;
        }
    }
}
