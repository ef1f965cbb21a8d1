/*
 * Returns the grading entries for one device category, and optionally one category type, from a
 * shared cache. On a cache miss the cache is filled from the enterprise configuration service. The
 * full grading list is cached under a single key for every request, and the filters are applied
 * after each read. Failures while reading the filters or using the cache are logged, and the
 * method carries on with defaults or a service call.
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
        public List<Grading> getGradingDetail(dynamic obj)
        {
            msEnterprisesConfiguration ms = new msEnterprisesConfiguration();
            int DeviceCategoryID = (int)Enums.DeviceCategory.MobilePhones;
            try
            {
                // The property is looked for first in the object's string form, then through the
                // dynamic check; only a positive value replaces the MobilePhones default.
                if (IsPropertyExist(obj.ToString(), "DeviceCategoryID"))
                {
                    if (obj.DeviceCategoryID != null && obj.DeviceCategoryID > 0)
                    {
                        DeviceCategoryID = obj.DeviceCategoryID;
                    }
                }
                else
                {
                    if (IsPropertyExist_Dynamic(obj, "DeviceCategoryID"))
                    {
                        if (obj.DeviceCategoryID != null && obj.DeviceCategoryID > 0)
                        {
                            DeviceCategoryID = obj.DeviceCategoryID;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: GetAllPhoneModelList, DeviceCategoryID, Exception: " + ex.Message, MessageType.Error);
            }
            #region "Get gradinglist from cache."
            List<Grading> gradinglist = null;
            dynamic gradingobj = null;
            try
            {
                gradingobj = cm.Get<dynamic>(CacheConstant.GradingDetails);
            }
            catch (System.Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: getGradingDetail, Exception: " + ex.Message, MessageType.Error);
            }

            // An empty JSON array string also counts as a miss, so an empty stored result makes a
            // fresh service call.
            if ((gradingobj == null) || (gradingobj != null && (gradingobj == null || gradingobj == "[]")))
            {
                gradingobj = ms.getGradingDetail(obj);
                gradinglist = JsonConvert.DeserializeObject<List<Grading>>(gradingobj);
                gradinglist = gradinglist.Distinct().ToList();
                #region "Push gradingdetail to cache."
                try
                {
                    // The whole deduplicated list is stored, not a filtered subset, so requests
                    // for other categories can reuse it.
                    cm.Set(CacheConstant.GradingDetails, gradinglist);
                }
                catch (System.Exception ex)
                {
                    logger.LogMessage("blCellDe_Common, Method: GetAllPhoneModelList, GradingDetails mongo Set, Exception: " + ex.Message, MessageType.Error);
                }
                #endregion
            }
            // This deserializes gradingobj whether it came from the cache or from the service call
            // above.
            gradinglist = JsonConvert.DeserializeObject<List<Grading>>(gradingobj);
            // For example, a request without DeviceCategoryID keeps only the entries whose
            // DeviceCategoryID equals the MobilePhones value.
            gradinglist = gradinglist.Distinct().Where(x => x.DeviceCategoryID == DeviceCategoryID).ToList();
            try
            {
                // Null or zero skips the type filter; if the value cannot be read or converted,
                // the error is logged and the category-filtered list is returned.
                if (Convert.ToInt16(obj.DeviceCategoryType) > 0)
                {
                    gradinglist = gradinglist.Distinct().Where(x => x.DeviceCategoryType == Convert.ToInt16(obj.DeviceCategoryType)).ToList();
                }
            }
            catch (System.Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: getGradingDetail, Exception: " + ex.Message, MessageType.Error);
            }
            #endregion
            return gradinglist;
        }
    }
}
