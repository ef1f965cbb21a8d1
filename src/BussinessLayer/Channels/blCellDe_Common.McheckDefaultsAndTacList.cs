/*
 * Builds phone data for the cell channel. A PhoneModel is filled from a dynamic IMEI lookup
 * record, and a TAC list is read from the cache or, on a miss, rebuilt by joining partner prices
 * to TAC rows by SKUID. The rebuilt list keeps one entry per model and TAC, is sorted by model ID
 * and is written back to the cache. Failures are logged or swallowed and return null rather than
 * throwing.
 */
using BussinessLayer.IChannel;
using CacheManager;
using SelsaNor_ModelLayer;
using FileLogger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Data;
using System.Dynamic;
using RestSharp;
using System.Data.OleDb;
using CryptoLib;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : ICellDe_Common
    {
        private PhoneModel GetMcheckDefaultDetails(dynamic iMEIData)
        {
            try
            {
                PhoneModel phoneModel = new PhoneModel();
                // A null DeviceModelID casts to a null int? and is stored as 0.
                phoneModel.DeviceModelID = (int?)iMEIData.DeviceModelID ?? 0;
                phoneModel.DeviceModel = iMEIData.ModelName;
                phoneModel.DeviceVendor = iMEIData.BrandName;
                // Capacity is split on spaces, so "64 GB" gives 64 and "GB". A value with no space
                // leaves both fields unset, and a non-numeric first part throws into the catch
                // below.
                string[] storageCapacity = iMEIData.Capacity.Value.Split(' ');
                if (storageCapacity.Length > 1)
                {
                    phoneModel.StorageCapacity = Convert.ToInt32(storageCapacity[0]);
                    phoneModel.MeasurementUnitType = storageCapacity[1];
                }
                phoneModel.StandardisedFullName = iMEIData.ModelName;
                phoneModel.DeviceModelFullName = iMEIData.ModelName;
                phoneModel.IsValid = true;
                return phoneModel;
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: Post, Exception: " + ex.Message.ToString(), MessageType.Exception);
                // Any mapping failure yields null instead of a partly filled model, so callers
                // must check for null.
                return null;
            }
        }

        public List<TACDetail> GetPhoneModelTacList(object obj)
        {
            try
            {
                List<TACDetail> allTacDetails = null;
                dynamic tacFromCache = null;
                try
                {
                    // A failed cache read is only logged and then falls through to a rebuild, the
                    // same as a miss.
                    tacFromCache = cm.Get<dynamic>(CacheConstant.PhoneModelTac);
                }
                catch (Exception ex)
                {
                    logger.LogMessage("blCellDe_Common, Method: GetPhoneModelTacList, Exception: " + ex.Message, MessageType.Exception);
                }
                // A cached empty JSON array "[]" also counts as a miss and triggers a rebuild.
                if (tacFromCache == null || tacFromCache == "[]")
                {
                    var tacResponse = getPhoneModelTacList();
                    List<tacData> tacList = JsonConvert.DeserializeObject<List<tacData>>(tacResponse);
                    List<Price> partnerPriceList = GetPartnerPriceList(obj);
                    // The inner join drops TAC rows whose SKUID has no partner price. Grouping
                    // then collapses SKUs that share a model and TAC, so two priced SKUs for model
                    // 5 with TAC X yield one (5, X) entry.
                    allTacDetails = partnerPriceList.Join(tacList,
                                           f => f.SKUID,
                                           s => s.SKUID,
                                           (f, s) => new TACDetail
                                           {
                                               DeviceModelID = s.DeviceModelID,
                                               TAC = s.TAC
                                           })
                                           .GroupBy(o => new { o.DeviceModelID, o.TAC })
                                           .Select(o => o.FirstOrDefault())
                                           .ToList()
                                           .OrderBy(x => x.DeviceModelID).ToList();

                    try
                    {
                        // Cache write failures are ignored, and the freshly built list is still
                        // returned.
                        cm.Set<IEnumerable<TACDetail>>(CacheConstant.PhoneModelTac, allTacDetails);
                    }
                    catch (Exception)
                    {
                    }
                    return allTacDetails;
                }
                else
                {
                    // A cache hit is treated as a JSON string of TACDetail objects.
                    allTacDetails = JsonConvert.DeserializeObject<List<TACDetail>>(tacFromCache);
                    return allTacDetails;
                }
            }
            catch (Exception)
            {
                // Any failure in the rebuild returns null, including the service call,
                // deserialization or price lookup.
                return null;
            }
        }
    }
}
