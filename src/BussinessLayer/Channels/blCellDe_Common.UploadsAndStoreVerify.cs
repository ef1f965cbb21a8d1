/*
 * Forwards upload and store-verification requests to the price and enterprise configuration
 * services and parses each JSON reply into a DataTable. uploadPrice and UploadLocation return that
 * table unchanged. Verify_Store reads the first row into a dynamic object. Every method returns
 * null when any step throws.
 */
using BussinessLayer.IChannel;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Dynamic;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
    {
        /// <summary>
        /// Returns the service reply parsed as a DataTable, or null if the call or the parsing
        /// throws.
        /// </summary>
        public object uploadPrice(dynamic obj)
        {
            try
            {
                msPriceConfiguration objmsPriceConfiguration = new msPriceConfiguration();
                dynamic result = objmsPriceConfiguration.uploadPrice(obj);
                return JsonConvert.DeserializeObject<DataTable>(result);
            }
            catch (Exception)
            {

                return null;
            }
        }
        /// <summary>
        /// Follows the same pattern as uploadPrice, through the enterprise configuration service.
        /// </summary>
        public object UploadLocation(dynamic obj)
        {
            try
            {
                msEnterprisesConfiguration objmsEnterprisesConfiguration = new msEnterprisesConfiguration();
                dynamic result = objmsEnterprisesConfiguration.UploadLocation(obj);
                return JsonConvert.DeserializeObject<DataTable>(result);
            }
            catch (Exception)
            {

                return null;
            }
        }
        public object Verify_Store(dynamic obj)
        {
            try
            {

                dynamic data = new ExpandoObject();
                // IsSuccess starts as false, so a caller gets false rather than a missing member
                // when the table is null or empty.
                data.IsSuccess = false;
                msEnterprisesConfiguration objmsEnterprisesConfiguration = new msEnterprisesConfiguration();
                dynamic result = objmsEnterprisesConfiguration.Verify_Store(obj);
                DataTable DTResult = JsonConvert.DeserializeObject<DataTable>(result);
                if (DTResult != null && DTResult.Rows.Count > 0)
                {
                    // The check compares strings, so only the exact text "true" counts. "True" or
                    // "1" leave IsSuccess false and the store fields unset.
                    if (DTResult.Rows[0]["IsSuccess"].ToString() == "true")
                    {
                        data.IsSuccess = true;
                        data.CurrencyName = DTResult.Rows[0]["CurrencyName"].ToString();
                        data.CurrencySymbol = DTResult.Rows[0]["CurrencySymbol"].ToString();
                        data.StoreID = DTResult.Rows[0]["StoreID"].ToString();
                        data.UserID = DTResult.Rows[0]["UserID"].ToString();
                        data.CacheManagerID = DTResult.Rows[0]["CacheManagerID"].ToString();
                        data.LocationID = DTResult.Rows[0]["LocationID"].ToString();
                        data.EnterprisePartnerID = DTResult.Rows[0]["EnterprisePartnerID"].ToString();
                        data.QuoteExpireDays = DTResult.Rows[0]["QuoteExpireDays"].ToString();
                        data.TradeInValidityDays = DTResult.Rows[0]["TradeInValidityDays"].ToString();
                        // Convert.ToBoolean accepts "true" or "false" in any case. Any other text
                        // throws, and the method then returns null.
                        data.IsDumyIMEI = Convert.ToBoolean(DTResult.Rows[0]["IsDumyIMEI"].ToString());
                        data.DummyIMEI = DTResult.Rows[0]["DummyIMEI"].ToString();
                    }
                    // StoreType is read from the first row whether or not verification succeeded,
                    // so it is set even on failure.
                    data.StoreType = DTResult.Rows[0]["StoreType"].ToString();
                }
                return data;
            }
            catch (Exception)
            {

                // A null return means an exception was thrown, such as a missing column. A failed
                // verification instead returns an object with IsSuccess false.
                return null;
            }
        }
    }
}
