/*
 * Reads JSON text from the shared `cm` cache and turns it into typed lists, and checks whether the
 * pricing cache is stale. `checkPriceCacheAudit` compares the stored audit date with today's UTC
 * date and clears the cache through `cm.Remove()` when the dates differ. `McheckInformation` hands
 * its argument to a new `msTransaction_MS`. Failures in the cache methods are written to `logger`,
 * not thrown.
 */
using BussinessLayer.IChannel;
using FileLogger;
using SelsaNor_ModelLayer;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using CacheManager;
using IntegrationService.MsServices;
namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
    {
        #region Makemodel

        public List<PhoneModel> GetAllPhoneModelList_AllCategory()
        {
            dynamic _phoneModelDetails = null;
            List<PhoneModel> returnResult = null;
            // Any exception, including unreadable or missing cache text, is logged and leaves
            // `returnResult` null, so callers must handle a null list.
            try
            {
                _phoneModelDetails = cm.Get<Object>(CacheConstant.PhoneModelDetails);
                returnResult = JsonConvert.DeserializeObject<List<PhoneModel>>(_phoneModelDetails);
            }
            catch (Exception e)
            {
                logger.LogMessage("blCellDe_Common, Method: GetAllPhoneModelList, _checkPriceCacheAudit:false, Exception: " + e.Message, MessageType.Exception);
            }
            return returnResult;
        }

        #endregion

        #region Self Pricing

        public bool checkPriceCacheAudit()
        {
            bool result = false;
            dynamic _currentPriceRecords = null;
            try
            {
                logger.LogMessage("blCellDe_Common, Method: checkPriceCacheAudit, Check Current date ", MessageType.Normal);
                _currentPriceRecords = cm.Get<Object>(CacheConstant.PricingCacheAudit);
                List<ChacheAuditModel> _cacheAuditList = new List<ChacheAuditModel>();
                ChacheAuditModel _cacheAudit = new ChacheAuditModel();
                // A missing entry or the literal empty JSON array returns true without calling
                // `Remove`.
                if (_currentPriceRecords != null && _currentPriceRecords != "[]")
                {
                    _cacheAuditList = JsonConvert.DeserializeObject<List<ChacheAuditModel>>(_currentPriceRecords);
                    if (_cacheAuditList != null && _cacheAuditList.Count > 0)
                    {
                        // Only the first audit record decides the outcome; any later entries are
                        // ignored.
                        _cacheAudit = _cacheAuditList[0];
                        logger.LogMessage("blCellDe_Common, Method: checkPriceCacheAudit, ChacheAuditDate:" + _cacheAudit.ChacheAuditDate.Date + ", Utc date" + DateTime.UtcNow.Date, MessageType.Normal);
                        // The check compares calendar dates only. An audit stamped late yesterday
                        // differs from today's date, so the cache is cleared. One stamped earlier
                        // today matches, so the result stays false.
                        if (_cacheAudit.ChacheAuditDate.Date != DateTime.UtcNow.Date)
                        {
                            result = cm.Remove();
                        }
                    }
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception e)
            {
                logger.LogMessage("blCellDe_Common, Method: checkPriceCacheAudit, Exception: " + e.Message, MessageType.Exception);
            }
            return result;
        }

        #endregion

        #region Send data to Queue
        public object McheckInformation(object obj)
        {
            // A new transaction object is made on each call, and `obj` is passed through as is.
            msTransaction_MS objTransaction = new msTransaction_MS();
            return objTransaction.McheckInformation(obj);

        }
        #endregion
       
    }
}
