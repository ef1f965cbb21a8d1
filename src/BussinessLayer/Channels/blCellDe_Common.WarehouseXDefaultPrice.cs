/*
 * Finds the current default price for one SKU. It inner-joins phone model records with partner
 * price records on SKUID and keeps rows for the requested SKUID whose date window contains the
 * current UTC time. Of those, it returns the row with the highest CatalogPartnerPricingID. Errors
 * inside the lookup are logged and reported in the response instead of being thrown. DropPartnerDB
 * returns the result of cm.Remove().
 */
using System;
using System.Collections.Generic;
using BussinessLayer.IChannel;
using CacheManager;
using Ghostscript.NET;
using RestSharp;
using RestSharp.Authenticators;
using SelsaNor_ModelLayer;
using FileLogger;
using Newtonsoft.Json;
using System.ServiceModel;
using CryptoLib;
using System.Linq;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
    {

        public PriceResponseMessage GetDefaultPriceForWarehouse_x(dynamic obj)
        {
            logger.LogMessage("API:CelleDe_Gateway, Method : GetDefaultPriceForWarehouse_x ", MessageType.INFO);
            // Captured once so every row is compared against the same instant; both window bounds
            // are inclusive.
            DateTime _currentDateTime = DateTime.UtcNow;
            // This runs before the try block, so a missing or non-numeric SKUID throws to the
            // caller instead of producing an error response.
            long SKUID = Convert.ToInt64(obj.SKUID.Value);
            PriceResponseMessage response = new PriceResponseMessage();
            try
            {
                List<PhoneModel> objphonemodeldata = GetAllPhoneModelList(obj);
                List<Price> objPrice = GetPartnerPriceList(obj);
                // Because the join is inner, models with no price and prices with no matching
                // model are dropped before the SKUID filter runs.
                List<TradeInProPriceResponse> objTradeInProPriceResponse = (from f in objphonemodeldata
                                                                            join s in objPrice on f.SKUID equals s.SKUID
                                                                            select new TradeInProPriceResponse()
                                                                            {
                                                                                SKUID = s.SKUID,
                                                                                DeviceModelID = f.DeviceModelID,
                                                                                CatalogPartnerPricingID = s.CatalogPartnerPricingID,
                                                                                DeviceModelFullName = f.DeviceModelFullName,
                                                                                DeviceFullPrice = s.DeviceFullPrice,
                                                                                StartDate = s.StartDate,
                                                                                EndDate = s.EndDate
                                                                            }).Distinct().ToList().Where(x => x.SKUID == SKUID).ToList();
                /*Time condition starts*/
                objTradeInProPriceResponse = objTradeInProPriceResponse.Where(x => x.StartDate <= _currentDateTime && x.EndDate >= _currentDateTime).ToList();
                /*Time condition ends*/
                
                /* to handle if we get multiple price against same SKUID*/
                if (objTradeInProPriceResponse == null || objTradeInProPriceResponse.Count == 0)
                {
                    // An empty result is reported as a normal failure response, not an exception.
                    response.Data = null;
                    response.IsSuccess = false;
                    response.Message = "No Record Found";
                }
                else
                {
                   //sorting on the basis of highest CatalogPartnerPricingID to get latest price enetered in CatalogPartnerPricing
               objTradeInProPriceResponse = (from x in objTradeInProPriceResponse orderby x.CatalogPartnerPricingID descending select x).ToList();
                response.IsSuccess = true;
                response.Message = "Record Found";
                // If rows with pricing IDs 12 and 15 are both current, 15 is returned. OrderBy is
                // stable, so equal IDs keep their join order.
                response.Data = objTradeInProPriceResponse[0];
                }

                logger.LogMessage("API:CelleDe_Gateway, Method : GetDefaultPriceForWarehouse_x , Success", MessageType.INFO);
            }
            catch (Exception e)
            {
                // This also catches failures from the two list fetches. Data is left unset in that
                // case.
                logger.LogMessage("API:CelleDe_Gateway, Method : GetDefaultPriceForWarehouse_x " + e.Message.ToString(), MessageType.ERROR);
                response.IsSuccess = false;
                response.Message = "Error Occured";
                response.Error = e.Message;
            }

            return response;
        }
        public bool DropPartnerDB()
        {
            // Passes cm.Remove()'s boolean through unchanged.
            return cm.Remove();
        }
    }
}
