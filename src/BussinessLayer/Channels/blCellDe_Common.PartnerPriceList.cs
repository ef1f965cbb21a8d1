/*
 * Returns the partner prices that are active at the current UTC time, served from a cache when
 * possible. A cached audit entry records the UTC day the prices were last loaded. On the first
 * call of a new UTC day, the pricing, trade-in and audit cache entries are emptied. When the
 * pricing entry is null or "[]", prices are fetched from msPriceConfiguration and cached in full
 * with a new audit entry; otherwise the cached list is used. Either way the list goes through
 * Distinct and is then filtered by its date range.
 */
using BussinessLayer.IChannel;
using CacheManager;
using SelsaNor_ModelLayer;
using FileLogger;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
    {
        public List<Price> GetPartnerPriceList(dynamic obj)
        {
            try
            {
                dynamic ce = null;
                // A failed cache read is only logged; ce stays null, so the daily reset below is
                // skipped for this call.
                try
                {
                    ce = cm.Get<dynamic>(CacheConstant.PricingCacheAudit);
                }
                catch (Exception ex)
                {
                    logger.LogMessage("blSelsaNor_Common, Method: GetPartnerPriceList, Exception: " + ex.Message, MessageType.Critical);
                }

                List<ChacheAuditModel> chacheAuditModel = new List<ChacheAuditModel>();
                var priceList = new List<Price>();
                var auditObj = new ChacheAuditModel();
                if (ce != null && ce != "[]")
                {
                    chacheAuditModel = JsonConvert.DeserializeObject<List<ChacheAuditModel>>(ce);
                    if (chacheAuditModel != null && chacheAuditModel.Count > 0)
                    {
                        auditObj = chacheAuditModel[0];
                        // Only the first audit entry's date is checked; an entry dated on an
                        // earlier UTC day triggers the reset.
                        if (auditObj.ChacheAuditDate.Date != DateTime.UtcNow.Date)
                        {
                            try
                            {
                                // priceList is still empty here, so this blanks the cached prices;
                                // the later null-or-"[]" check is what treats such an entry as a
                                // miss and reloads.
                                cm.Set<IEnumerable<Price>>(CacheConstant.PricingDetails, priceList);
                                var listTradeInPrices = new List<TradeInDevicePriceModel>();
                                cm.Set<IEnumerable<TradeInDevicePriceModel>>(CacheConstant.TradeInDevices, listTradeInPrices);
                                // Starting a fresh audit list means a reload below stores exactly
                                // one audit entry.
                                chacheAuditModel = new List<ChacheAuditModel>();
                                cm.Set<IEnumerable<ChacheAuditModel>>(CacheConstant.PricingCacheAudit, chacheAuditModel);
                            }
                            catch (Exception ex)
                            {
                                logger.LogMessage("blSelsaNor_Common, Method: GetPartnerPriceList, Exception: " + ex.Message, MessageType.Critical);
                            }
                        }
                    }
                }

                IntegrationService.MsServices.msPriceConfiguration pricingConfigurationManager = new IntegrationService.MsServices.msPriceConfiguration();
                dynamic priceListCache = null;

                try
                {
                    priceListCache = cm.Get<dynamic>(CacheConstant.PricingDetails);
                }
                catch (Exception ex)
                {
                    logger.LogMessage("blSelsaNor_Common, Method: GetPartnerPriceList, Exception: " + ex.Message, MessageType.Critical);
                }

                // A single timestamp is used for both filter paths, so every row is judged against
                // the same instant.
                DateTime _currentDateTime = DateTime.UtcNow;
                
                if (priceListCache == null || priceListCache == "[]")
                {
                    // This call sits outside the inner try, so a failure here reaches the outer
                    // catch, where it is logged and rethrown.
                    var loadPriceListData = pricingConfigurationManager.GetPartnerPriceList(obj);
                    try
                    {
                        priceList = JsonConvert.DeserializeObject<List<Price>>(loadPriceListData);
                        priceList = priceList.Distinct().ToList();

                        // The cache keeps the full list, not the filtered one, so later calls can
                        // apply the date filter at their own current time.
                        cm.Set<IEnumerable<Price>>(CacheConstant.PricingDetails, priceList);
                        auditObj = new ChacheAuditModel();
                        // The entry is added before its fields are set; the fields set next are
                        // still stored, because the list holds that same object.
                        chacheAuditModel.Add(auditObj);
                        auditObj.IsSuccess = true;
                        auditObj.ChacheAuditDate = DateTime.UtcNow.Date;
                        cm.Set<IEnumerable<ChacheAuditModel>>(CacheConstant.PricingCacheAudit, chacheAuditModel);

                        if (priceList != null && priceList.Count > 0)
                        {
                            // Both bounds are inclusive: a row whose StartDate is one day ago and
                            // whose EndDate is exactly now is kept.
                            priceList = priceList.Where(x => x.StartDate <= _currentDateTime && x.EndDate >= _currentDateTime).ToList();
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
                else
                {
                    // On a cache hit no audit entry is written, so the audit date changes only
                    // when the prices are reloaded.
                    priceList = JsonConvert.DeserializeObject<List<Price>>(priceListCache);
                    priceList = priceList.Distinct().ToList();
                    if (priceList != null && priceList.Count > 0)
                    {
                        priceList = priceList.Where(x => x.StartDate <= _currentDateTime && x.EndDate >= _currentDateTime).ToList();
                    }
                }

                return priceList;
            }
            catch (Exception ex)
            {
                logger.LogMessage("blSelsaNor_Common, Method: GetPartnerPriceList, Exception: " + ex.Message, MessageType.Critical);
                // The bare throw keeps the original stack trace after logging.
                throw;
            }
        }
    }
}
