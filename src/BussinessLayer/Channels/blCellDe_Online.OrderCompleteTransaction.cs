/*
 * Completes an online order in two calls to the transaction service: it first adds or updates the
 * customer, then, only if that reply reports success with message "Added" or "Updated", places the
 * order under the returned customer ID and returns the service's JSON reply as a list of
 * OrderSuccess. A rejected customer or an exception inside the try yields a single "Failed" entry
 * with OrderDetailID 0.
 */
using BarcodeLib;
using System;
using System.Collections.Generic;
using SelsaNor_ModelLayer;
using IntegrationService;
using Newtonsoft.Json;
using CryptoLib;
using FileLogger;
using System.Configuration;
using System.Linq.Expressions;
using BarcodeLib.Barcode;
using System.Web;
using System.IO.Compression;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Online : IChannel.ICellDe_Online
    {
    
        public dynamic OnlineOrderCompleteTransaction(OnlineCustomerRequestModal obj)
        {
            IntegrationService.MsServices.msTransaction_MS objmsTransaction_MS = new IntegrationService.MsServices.msTransaction_MS();
            // A missing IsEncrypted setting converts to false.
            bool IsEncrypted = Convert.ToBoolean(ConfigurationManager.AppSettings["IsEncrypted"]);
            obj.IsEncrypted = IsEncrypted;
            obj.Supervisor_UserID = obj.UserID;
            // AddCustomer and the parsing of its reply run outside the try, so exceptions from
            // them reach the caller.
            dynamic CustomerDetails = objmsTransaction_MS.AddCustomer(obj);
            // Encoded after AddCustomer, so only the order call receives the URL-encoded symbol.
            obj.CurrencySymbol = HttpUtility.UrlEncode(obj.CurrencySymbol);
            dynamic customerQuery = JsonConvert.DeserializeObject<List<dynamic>>(CustomerDetails);
            try
            {
                // Only the first reply element is read; an empty list throws here and ends in the
                // catch.
                dynamic customerSuccess = customerQuery[0].Success.Value;
                dynamic customerMessage = customerQuery[0].Message.Value;
                if (customerSuccess == "True" && (customerMessage == "Added" || customerMessage == "Updated"))
                {
                    // An empty declarations list is sent to the order call as null.
                    if (obj.Declarations.Count == 0)
                    {
                        obj.Declarations = null;
                    }
                    obj.CustomerID = Convert.ToInt32(customerQuery[0].CustomerID.Value);
                    var orderResult = new IntegrationService.MsServices.msTransaction_MS().OnlineOrderCompleteTransaction(obj);
                    List<OrderSuccess> resultOrder = JsonConvert.DeserializeObject<List<OrderSuccess>>(orderResult);
                    return resultOrder;
                }
                else
                {
                    // Carries the customer service's own message, such as a rejection reason.
                    var resultOrder = new List<OrderSuccess>()
                    {
                        new OrderSuccess()
                        {
                            OrderDetailID = 0,
                            ErrorMessage = customerQuery[0].Message.Value,
                            OrderStatus = "Failed",
                        }
                    };
                    return resultOrder;
                }
            }
            catch (Exception ex)
            {
                // The exception text is prefixed with "Exception Occur " so callers see it in
                // ErrorMessage.
                var resultOrder = new List<OrderSuccess>()
                {
                    new OrderSuccess()
                    {
                        OrderDetailID = 0,
                        ErrorMessage = "Exception Occur " + ex.Message.ToString(),
                        OrderStatus = "Failed",
                    }
                };
                return resultOrder;
            }
        }

    }
}
