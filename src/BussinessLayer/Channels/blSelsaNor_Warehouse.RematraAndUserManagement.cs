/*
 * Checks warehouse devices for an active find-my-phone (FMIP) lock or a lost/stolen flag, routes
 * flagged devices to a storage location, and saves the outcome. The rest of the file passes role,
 * inspection-date, image, team, user and report calls straight to the data-layer managers.
 * CheckLostandFMIP_Rematra first looks up a due-diligence application for the device. With an
 * application, it reuses a still-valid cached result or calls ReciperoManager.CheckFMIP, then
 * records the due-diligence outcome. Either way the FMIP result goes to FMIPResultFailed_Rematra,
 * or to the custom variant. That handler picks FMIPLockedDevice_Rematra or
 * LostLostenDevice_Rematra, and each writes the resolved grade and location back into the shared
 * OrderDetails before saving it and possibly sending mail. The literal "N/A" marks an absent IMEI
 * or serial number and is turned into null before identifiers are stored.
 */
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using FileLogger;
using IntegrationService;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Collections.Generic;

using System.Data.SqlClient;
using System.Xml.Serialization;
using static SelsaNor_ModelLayer.Enums;
using System.Linq;

namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : ISelsaNorWarehouse
    {
        #region Warehouse
        /// <summary>
        /// Check for Lost in real time in offline method(Callback in RematraService)
        /// </summary>
        /// <param name="obj"></param>
        public void CheckLostandFMIP_Rematra(OrderDetails obj)
        {
            var objDeviceManager = new msDeviceMaster();
            var objCommon = new blCellDe_Common();
            var objDueDiligence = new SelsaNor_ModelLayer.Duediligence();
            try
            {
                // The identifiers are copied before "N/A" is cleared, so this first application
                // lookup receives the raw values, including the literal "N/A".
                objDueDiligence.IMEI = obj.IMEI;
                objDueDiligence.SerialNumber = obj.SerialNumber;
                objDueDiligence.EnterPriseID = obj.EnterpriseID;
                objDueDiligence.EnterPrisePartnerID = obj.EnterprisePartnerID;
                dynamic Application = objCommon.GetApplicationDetailsduediligence(objDueDiligence);

                // From here on an absent identifier is null rather than "N/A", so the Recipero
                // checks below skip it and saved records hold null.
                obj.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;
                obj.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;
                // When the lookup returns null, nothing else happens: no FMIP check runs, nothing
                // is logged to the FMIP tables and no due-diligence record is saved.
                if (Application != null)
                {
                    // The lookup result is treated as a JSON array of application rows, and only
                    // the first row's ApplicationID decides the path. An empty list, a null list
                    // or an ID of zero or less falls to the else branch.
                    List<Duediligence> getduediligenceapplication = JsonConvert.DeserializeObject<List<Duediligence>>(Application);
                    if (getduediligenceapplication != null && getduediligenceapplication.Count > 0 && getduediligenceapplication[0].ApplicationID > 0)
                    {
                        loger.LogMessage("=============blCellde_Warehouse,Method:CheckLostandFMIP_Rematra,Application ID is not Null====== ", FileLogger.MessageType.Information);
                        // Convert.ToInt32 turns a missing ReciperoStoreID setting into 0. A
                        // non-numeric value throws, which the outer catch logs and rethrows.
                        int ReciperoStoreID = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["ReciperoStoreID"]);
                        objDueDiligence.ApplicationID = getduediligenceapplication[0].ApplicationID;
                        // objDueDiligence is refilled with the normalized identifiers, so the
                        // constraints query sees null where the first lookup saw "N/A".
                        objDueDiligence.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;
                        objDueDiligence.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;
                        objDueDiligence.EnterPriseID = obj.EnterpriseID;
                        objDueDiligence.EnterPrisePartnerID = obj.EnterprisePartnerID;
                        dynamic DueData = objDeviceManager.GetApplicationDuediligenceConstraints(objDueDiligence);
                        // The constraints come back as one JSON object holding a previously stored
                        // result for this application and device, including its FMIP model.
                        SelsaNor_ModelLayer.Duediligence lostresult = JsonConvert.DeserializeObject<SelsaNor_ModelLayer.Duediligence>(DueData);

                        if (lostresult != null)
                        {
                            // A stored row is only reused if it carries a real IMEI or serial
                            // number. A row where both are empty or "N/A" always forces a live
                            // check.
                            if ((!string.IsNullOrEmpty(lostresult.IMEI) && lostresult.IMEI != "N/A") || (!string.IsNullOrEmpty(lostresult.SerialNumber) && lostresult.SerialNumber != "N/A"))
                            {
                                // A positive ValidityMinute means the stored result may be reused.
                                // For example, 15 reuses it, while 0 or a negative value falls
                                // through to a live Recipero call.
                                if (lostresult.ValidityMinute > 0)
                                {
                                    loger.LogMessage("=============blCellde_Warehouse,Method:CheckLostandFMIP_Rematra,IMEI/ Serial Number (Recipero) use from DB Caching====== ", FileLogger.MessageType.Information);
                                    // The cached FMIP model is dispatched exactly as a live one
                                    // would be, then saved with IsReciperoAPICalled false. The
                                    // return skips the live call, the FMIP log and
                                    // SETDuediligenceMaster.
                                    FMIPResultFailed_Rematra(obj, lostresult._Fmip);
                                    lostresult.IsReciperoAPICalled = false;
                                    lostresult.OrderDetailID = obj.OrderDetailID;
                                    lostresult.ReciprostoreID = ReciperoStoreID;
                                    SaveDuediligence(lostresult);
                                    return;
                                }
                            }
                        }
                        var recipero = new ReciperoManager(obj.EnterprisePartnerID);
                        var result = new SelsaNor_ModelLayer.FMIPModel();
                        // The IMEI is preferred over the serial number. If neither is usable,
                        // result stays the empty model created above, with a null fmip.
                        if (!string.IsNullOrEmpty(obj.IMEI) && obj.IMEI != "N/A")
                        {
                            result = recipero.CheckFMIP(obj.IMEI);
                        }
                        else if (!string.IsNullOrEmpty(obj.SerialNumber) && obj.SerialNumber != "N/A")
                        {
                            result = recipero.CheckFMIP(obj.SerialNumber);
                        }
                        // The null check covers CheckFMIP returning null. In that case no FMIP log
                        // is written and no handler runs, but the due-diligence record below is
                        // still saved.
                        if (result != null)
                        {
                            if (result.fmip != null)
                            {
                                // IsReciproWorking is set true only when the service returned an
                                // fmip value. This branch never sets it false.
                                obj.IsReciproWorking = true;
                            }
                            // IsFmip is true only for the exact lowercase string "activated". Any
                            // other value, including null, gives false.
                            result.IsFmip = result.fmip == "activated";
                            // The log is written before dispatch, so it is stored even if the lock
                            // or lost/stolen handling throws afterwards.
                            objDeviceManager.SaveFMIPLogs(result);
                            FMIPResultFailed_Rematra(obj, result);
                        }
                        var objEnterprisesConfiguration = new msEnterprisesConfiguration();
                        loger.LogMessage("=============blCellde_Warehouse,Method:CheckLostandFMIP_Rematra, SETDuediligenceMaster====== ", FileLogger.MessageType.Information);
                        // A fresh record is built for the live result rather than reusing the
                        // cached one. It is written both to the master table through
                        // SETDuediligenceMaster and through SaveDuediligence.
                        SelsaNor_ModelLayer.Duediligence duediligenceAPIData = new SelsaNor_ModelLayer.Duediligence();
                        duediligenceAPIData._Fmip = result;
                        duediligenceAPIData.IsReciperoAPICalled = true;
                        duediligenceAPIData.ApplicationID = objDueDiligence.ApplicationID;
                        duediligenceAPIData.IMEI = objDueDiligence.IMEI;
                        duediligenceAPIData.SerialNumber = objDueDiligence.SerialNumber;
                        // IsStolen comes from the isLocked flag of the live result, and is false
                        // when the service returned nothing.
                        duediligenceAPIData.IsStolen = result != null && result.isLocked;
                        duediligenceAPIData.OrderDetailID = obj.OrderDetailID;
                        duediligenceAPIData.ReciprostoreID = ReciperoStoreID;
                        objEnterprisesConfiguration.SETDuediligenceMaster(duediligenceAPIData);
                        SaveDuediligence(duediligenceAPIData);
                    }
                    else
                    {
                        // This path runs when no positive application ID was found. It never saves
                        // a due-diligence record.
                        var recipero = new ReciperoManager(obj.EnterprisePartnerID);
                        var result = new SelsaNor_ModelLayer.FMIPModel();
                        // Both flags must convert to true. Convert.ToBoolean gives false for a
                        // null object, so unset flags fall to the live check.
                        if (Convert.ToBoolean(obj.IsFMIPCustomaize) && Convert.ToBoolean(obj.IsCustomFMIP))
                        {
                            // A synthetic "activated" result is built without calling Recipero or
                            // writing an FMIP log. It goes to the custom handler, which sends it
                            // to the locked-device path.
                            result.fmip = "activated";
                            result.IsFmip = true;
                            FMIPResultFailed_RematraCustom(obj, result);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(obj.IMEI) && obj.IMEI != "N/A")
                            {
                                result = recipero.CheckFMIP(obj.IMEI);
                            }
                            else if (!string.IsNullOrEmpty(obj.SerialNumber) && obj.SerialNumber != "N/A")
                            {
                                result = recipero.CheckFMIP(obj.SerialNumber);
                            }
                            // When the service returns nothing or no fmip value, an empty model
                            // replaces the result and IsReciproWorking is set false. The log and
                            // dispatch below then still run with a non-null model.
                            if (result != null && result.fmip != null)
                            {
                                obj.IsReciproWorking = true;
                                result.IsFmip = result.fmip == "activated";
                            }
                            else
                            {
                                result = new SelsaNor_ModelLayer.FMIPModel();
                                obj.IsReciproWorking = false;
                            }
                            objDeviceManager.SaveFMIPLogs(result);
                            FMIPResultFailed_Rematra(obj, result);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                loger.LogMessage("BusinessLayer:blCellDe_Warehouse, Method : CheckLostandFMIP_Rematra, Exception : " + ex.Message, FileLogger.MessageType.Error);
                throw ex;
            }
        }
        /// <summary>
        /// Check for Lost in real time in offline method(Callback in RematraService)(Customised)
        /// </summary>
        /// <param name="obj"></param>
        public void FMIPResultFailed_RematraCustom(SelsaNor_ModelLayer.OrderDetails obj, SelsaNor_ModelLayer.FMIPModel fmipResult)
        {
            try
            {
                // A null result is ignored silently. When EnterprisePartnerID is 0 the mapping
                // lookup is skipped and UnresolvedFMipDays keeps whatever value obj already had.
                if (fmipResult != null)
                {
                    var objblCellDe_Common = new blCellDe_Common();
                    var objenterpriseMappingModel = new EnterpriseChannelMappingDetails();
                    objenterpriseMappingModel.EnterprisePartnerID = obj.EnterprisePartnerID;
                    if (objenterpriseMappingModel.EnterprisePartnerID != 0)
                    {
                        // The mapping object is replaced by the returned one, and only its
                        // UnresolvedFMipDays is copied back onto the order for use in the
                        // locked-device mail.
                        objenterpriseMappingModel = objblCellDe_Common.GetEnterpriseChannelMappingDetails(objenterpriseMappingModel);
                        obj.UnresolvedFMipDays = objenterpriseMappingModel.UnresolvedFMipDays;
                    }
                    // Unlike FMIPResultFailed_Rematra, this ignores IsFMIPCustomaize and never
                    // considers the lost/stolen result. Only an "activated" value, matched by enum
                    // member name, triggers the locked path.
                    if (fmipResult.fmip == SelsaNor_ModelLayer.Enums.FmipDescription.activated.ToString())
                    {
                        FMIPLockedDevice_Rematra(obj, fmipResult);
                    }
                }
            }
            catch (Exception oException)
            {
                throw oException;
            }
        }
        /// <summary>
        /// Check for lost devices in community service
        /// </summary>
        /// <param name="obj"></param>
        public void FMIPResultFailed_Rematra(SelsaNor_ModelLayer.OrderDetails obj, SelsaNor_ModelLayer.FMIPModel fmipResult)
        {
            try
            {
                if (fmipResult != null)
                {
                    var objblCellDe_Common = new blCellDe_Common();
                    var objenterpriseMappingModel = new EnterpriseChannelMappingDetails();
                    objenterpriseMappingModel.EnterprisePartnerID = obj.EnterprisePartnerID;
                    if (objenterpriseMappingModel.EnterprisePartnerID != 0)
                    {
                        objenterpriseMappingModel = objblCellDe_Common.GetEnterpriseChannelMappingDetails(objenterpriseMappingModel);
                        obj.UnresolvedFMipDays = objenterpriseMappingModel.UnresolvedFMipDays;
                    }
                    // The FMIP lock takes precedence. The lost/stolen branch runs only when fmip
                    // is not "activated" or FMIP handling is customized. For example, fmip
                    // "activated" with IsFMIPCustomaize true, result "YES" and
                    // IsLostStolenCustomaize false goes to LostLostenDevice_Rematra.
                    if (fmipResult.fmip == SelsaNor_ModelLayer.Enums.FmipDescription.activated.ToString() && !Convert.ToBoolean(obj.IsFMIPCustomaize))
                    {
                        FMIPLockedDevice_Rematra(obj, fmipResult);
                    }
                    else if (fmipResult.result == SelsaNor_ModelLayer.Enums.FmipResults.YES.ToString() && !Convert.ToBoolean(obj.IsLostStolenCustomaize))
                    {
                        LostLostenDevice_Rematra(obj, fmipResult);
                    }
                }
            }
            catch (Exception oException)
            {
                throw oException;
            }
        }
        /// <summary>
        /// Check for lost in EOL
        /// </summary>
        /// <param name="obj"></param>
        public void ZeroValueResult_Rematra(OrderDetails obj)
        {
            try
            {
                // A null order is ignored. Otherwise "N/A" identifiers are cleared before the
                // zero-value save so they are stored as null.
                if (obj != null)
                {
                    obj.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;
                    obj.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;
                    ZeroValueDevice_Rematra(obj);
                }
            }
            catch (Exception oException)
            {
                throw oException;
            }
        }
        /// <summary>
        /// Save result when device is locked
        /// </summary>
        /// <param name="obj"></param>
        public void FMIPLockedDevice_Rematra(SelsaNor_ModelLayer.OrderDetails obj, SelsaNor_ModelLayer.FMIPModel fmipResult)
        {
            // DeviceStatus is set first so the inspection save below stores the locked status.
            obj.DeviceStatus = SelsaNor_ModelLayer.Enums.WarehouseStatus.WarehouseFMIPLocked.ToString();
            var objTransManager = new msTransaction_MS();
            LocationModel objStatus = new LocationModel
            {
                Capacity = obj.StorageCapacity + obj.MeasurementUnitType,
                Grade = obj.PhoneGrade,
                Make = obj.DeviceVendor,
                Model = obj.DeviceModel,
                Color = obj.DeviceColor,
                FailedTest = obj.FailedTest,
                PassedTest = obj.PassedTest,
                FMIP = fmipResult?.fmip,
                Stolen = fmipResult?.result,
                DeviceCategoryID = obj.DeviceCategoryID
            };
            // The location lookup uses the real grade and the FMIP and stolen values. The grade is
            // overwritten with "N/A" only afterwards, so these two steps cannot be swapped.
            LocationModel objLocationInfo = GetDeviceLocation_Tortevio(objStatus);
            obj.PhoneGrade = "N/A";
            obj.PhoneGradeID = objLocationInfo.GradeID;
            obj.DeviceLocationID = objLocationInfo.DeviceLocationID;
            obj.DeviceLocation = objLocationInfo.DeviceLocation;
            obj.IsFMIPLocked = true;
            // The order is saved only after grade, location and IsFMIPLocked have been written
            // back, so the stored row reflects the resolved location.
            objTransManager.SaveInspectionFmipCheck(obj);
            // GetWarehouseInspected builds the mail data from the saved order. Category,
            // unresolved FMIP days and order status are then copied in explicitly.
            var objWarehouseInspected = GetWarehouseInspected(obj);
            objWarehouseInspected.DeviceCategoryID = obj.DeviceCategoryID;
            objWarehouseInspected.UnresolvedFMipDays = obj.UnresolvedFMipDays;
            objWarehouseInspected.OrderDetailStatus = obj.OrderDetailStatus;
            string retailSites = ConfigurationManager.AppSettings["RetailSites"];
            string orderDetailPartnerid = Convert.ToString(obj.EnterprisePartnerID);
            // RetailSites must be present, because Split is called on it directly. Entries are
            // compared exactly as text, so the setting "12,34" matches partner 34, while "12, 34"
            // does not. Partners in the list get no locked-device mail.
            if (!retailSites.Split(',').Contains(orderDetailPartnerid))
            {
                SendFMIPLockedMail(objWarehouseInspected);
            }
        }
        /// <summary>
        /// Save result when device value is 0(At EOL station) 
        /// </summary>
        /// <param name="obj"></param>
        public void ZeroValueDevice_Rematra(SelsaNor_ModelLayer.OrderDetails obj)
        {
            // A literal status string is used here rather than a WarehouseStatus member, and it is
            // stored as given.
            obj.DeviceStatus = "ZeroValue";
            var objTransManager = new msTransaction_MS();
            LocationModel objStatus = new LocationModel
            {
                Capacity = obj.StorageCapacity + obj.MeasurementUnitType,
                Grade = obj.PhoneGrade,
                Make = obj.DeviceVendor,
                Model = obj.DeviceModel,
                Color = obj.DeviceColor,
                FailedTest = obj.FailedTest,
                PassedTest = obj.PassedTest,
                ZeroValue = "ZeroValue",
                DeviceCategoryID = obj.DeviceCategoryID
            };
            LocationModel objLocationInfo = GetDeviceLocation_Tortevio(objStatus);
            obj.PhoneGrade = "N/A";
            //Model with 0 value is not going to any grade
            obj.PhoneGradeID = objLocationInfo.GradeID;
            obj.DeviceLocationID = objLocationInfo.DeviceLocationID;
            obj.DeviceLocation = objLocationInfo.DeviceLocation;
            // This save differs from the FMIP check save. No mail is sent and no lock or stolen
            // flag is set on the order.
            objTransManager.SaveInspectionZeroValueDevice(obj);
        }
        /// <summary>
        /// Save result when device is stolen
        /// </summary>
        /// <param name="obj"></param>
        public void LostLostenDevice_Rematra(SelsaNor_ModelLayer.OrderDetails obj, SelsaNor_ModelLayer.FMIPModel fmipResult)
        {
            // Normalization is repeated here because FMIPResultFailed_Rematra may pass an order
            // whose identifiers still hold "N/A". This way both the inspection row and the log row
            // store null instead.
            obj.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;
            obj.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;
            var objTransManager = new msTransaction_MS();
            obj.DeviceStatus = SelsaNor_ModelLayer.Enums.WarehouseStatus.WarehouseLostStolen.ToString();
            LocationModel objStatus = new LocationModel
            {
                Capacity = obj.StorageCapacity + obj.MeasurementUnitType,
                Grade = obj.PhoneGrade,
                Make = obj.DeviceVendor,
                Model = obj.DeviceModel,
                Color = obj.DeviceColor,
                FailedTest = obj.FailedTest,
                PassedTest = obj.PassedTest,
                FMIP = fmipResult?.fmip,
                Stolen = fmipResult?.result,
                DeviceCategoryID = obj.DeviceCategoryID
            };
            // As in the locked path, the location is resolved with the real grade before the grade
            // is replaced with "N/A".
            LocationModel objLocationInfo = GetDeviceLocation_Tortevio(objStatus);
            obj.PhoneGrade = "N/A";
            obj.PhoneGradeID = objLocationInfo.GradeID;
            obj.DeviceLocationID = objLocationInfo.DeviceLocationID;
            obj.DeviceLocation = objLocationInfo.DeviceLocation;
            obj.IsLostStolen = true;
            objTransManager.SaveInspectionFmipCheck(obj);
            // The lost/stolen log is written after the inspection save and copies IsLostStolen,
            // which was just set true, together with the normalized identifiers.
            SelsaNor_ModelLayer.LostStolenLogs objLostStolenLogs = new LostStolenLogs();
            objLostStolenLogs.OrderdetailId = obj.OrderDetailID;
            objLostStolenLogs.IMEI = obj.IMEI;
            objLostStolenLogs.SerialNumber = obj.SerialNumber;
            objLostStolenLogs.IsLostStolen = obj.IsLostStolen;
            objTransManager.SaveLostStolenLogs(objLostStolenLogs);
            var objWarehouseInspected = GetWarehouseInspected(obj);
            string retailSites = ConfigurationManager.AppSettings["RetailSites"];
            string orderDetailPartnerid = Convert.ToString(obj.EnterprisePartnerID);
            // Both conditions must hold before mail is sent. The partner must be absent from
            // RetailSites and the device category must equal MobilePhones.
            if (!retailSites.Split(',').Contains(orderDetailPartnerid) && obj.DeviceCategoryID == (int)DeviceCategory.MobilePhones) //This check is applied because EOL job is concurrently doing the similar untz saved.
            {
                SendStolenMail(objWarehouseInspected);
            }
        }
        #endregion

        #region Roles, devices, teams and users
        /// <summary>
        /// Get Warehouse User Roles
        /// </summary>
        /// <returns>returns roles</returns>
        public object GetRoles()
        {
            try
            {
                var objCommon = new blCellDe_Common();

                // Returns whatever blCellDe_Common produces without reshaping. Failures are logged
                // and rethrown to the caller.
                return objCommon.GetRoles();
            }
            catch (Exception ex)
            {
                loger.LogMessage("BusinessLayer:blCellDe_Warehouse, Method : AddUnexpectedDevice, Exception : " + ex.Message, FileLogger.MessageType.Error);
                throw ex;
            }
        }
        /// <summary>
        /// Get Channel Type Details
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string GetChannelTypeDetails(PartnerChannelInfo obj)
        {
            try
            {
                var objEnterprisesConfiguration = new msEnterprisesConfiguration();
                // Any exception from the configuration manager is swallowed and turned into a null
                // result, so callers must treat null as a failed lookup.
                return objEnterprisesConfiguration.GetChannelTypeDetails(obj);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Add or Update Warehouse User Roles
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Success or Failure</returns>
        public object AddUpdateRoles(AddUpdateRolePermissionModel obj)
        {
            var objCommon = new blCellDe_Common();

            // Role changes go straight to blCellDe_Common with no checks or exception handling in
            // this layer, so data-layer errors reach the caller unchanged.
            return objCommon.AddUpdateRoles(obj);
        }
        /// <summary>
        /// Delete/Reset Warehouse User Roles
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Success or Failure</returns>
        public object DeleteResetRoles(RolesModel obj)
        {
            var objCommon = new blCellDe_Common();

            return objCommon.DeleteResetRoles(obj);
        }
        /// <summary>
        /// Update Custom IMEI
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>true/false</returns>
        public object UpdateCustomIMEI(UpdateCustomIMEIDevice obj)
        {
            var objDataManger = new msTransaction_MS();

            // Like the calls below, this forwards the model to msTransaction_MS and returns its
            // result as is. Any validation happens in the data layer.
            return objDataManger.UpdateCustomIMEI(obj);
        }
        /// <summary>
        /// Update Erase Start Date
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>true/false</returns>
        public object UpdateEraserStartDate(EraseInspectModel obj)
        {
            var objDataManger = new msTransaction_MS();

            return objDataManger.UpdateEraserStartDate(obj);
        }
        /// <summary>
        /// Validate Warehouse BatchID
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Success or Failure</returns>
        public object ValidateBatchID(Warehouse_xBatchModel obj)
        {
            var objDataManger = new msTransaction_MS();

            // Whether the batch ID is valid is decided entirely by
            // msTransaction_MS.ValidateBatchID. This method adds no rules of its own.
            return objDataManger.ValidateBatchID(obj);
        }
        /// <summary>
        /// Update Inspect Start Date
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>true/false</returns>
        public object UpdateInspectStartDate(EraseInspectModel obj)
        {
            var objDataManger = new msTransaction_MS();

            return objDataManger.UpdateInspectStartDate(obj);
        }
        /// <summary>
        /// Update Inspect Start Date for XLite
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>true/false</returns>
        public object UpdateInspectStartDate_X_Lite(EraseInspectModel obj)
        {
            var objDataManger = new msTransaction_MS();

            // The X-Lite start date goes through its own data-layer method, separate from
            // UpdateInspectStartDate, even though both take the same EraseInspectModel.
            return objDataManger.UpdateInspectStartDate_X_Lite(obj);
        }
        /// <summary>
        /// Update Inspect Single Start Date
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>true/false</returns>
        public object UpdateInspectSingleStartDate(EraseInspectStatusModel obj)
        {
            var objDataManger = new msTransaction_MS();

            return objDataManger.UpdateInspectSingleStartDate(obj);
        }
        /// <summary>
        /// Update Error Status
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Success or Failure</returns>
        public object UpdateErrorStatus(ErrorSatusModel obj)
        {
            var objDataManger = new msTransaction_MS();

            return objDataManger.UpdateErrorStatus(obj);
        }
        /// <summary>
        /// Update Erased Status
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Success or Failure</returns>
        public object UpdateErasedStatus(EraseInspectStatusModel obj)
        {
            var objDataManger = new msTransaction_MS();

            return objDataManger.UpdateErasedStatus(obj);
        }
        /// <summary>
        /// Update Content After Erase
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Success or Failure</returns>
        public object UpdateContentAfterErase(Warehouse_xDeviceModel obj)
        {
            var objDataManger = new msTransaction_MS();

            return objDataManger.UpdateContentAfterErase(obj);
        }
        /// <summary>
        /// Get User Manual
        /// </summary>
        /// <returns>Success or Failure</returns>
        public object GetUserManual()
        {
            var objEnterprisesConfiguration = new msEnterprisesConfiguration();

            return objEnterprisesConfiguration.GetUserManual();
        }
        /// <summary>
        /// Get User Guide
        /// </summary>
        /// <returns>Success or Failure</returns>
        public object GetUserGuide()
        {
            var objEnterprisesConfiguration = new msEnterprisesConfiguration();

            return objEnterprisesConfiguration.GetUserGuide();
        }
        /// <summary>
        /// Update Devices Color
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Success or Failure</returns>
        public object UpdateDevicesColor(DeviceColorModel obj)
        {
            var objDataManger = new msTransaction_MS();

            return objDataManger.UpdateDevicesColor(obj);
        }
        /// <summary>
        /// Insert Images 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Success or Failure</returns>
        public object InsertFaultyImages(DeviceFaultImages[] obj)
        {
            var objDataManager = new msTransaction_MS();

            // The whole image array is handed over in one call. Empty or null arrays are left to
            // the data layer to handle.
            return objDataManager.InsertFaultyImages(obj);
        }
        /// <summary>
        /// Delete Images 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Success or Failure</returns>
        public object Warehouse_xResetFailTestImage(WarehouseFaultyImagesResetModel obj)
        {
            var objDataManager = new msTransaction_MS();

            return objDataManager.Warehouse_xResetFailTestImage(obj);
        }
        /// <summary>
        /// Get Images 
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Success or Failure</returns>
        public object GetFaultyImages(int id)
        {
            var objDataManager = new msTransaction_MS();

            // The id is passed through unchecked, so a zero or negative id reaches the data layer
            // as given.
            return objDataManager.GetFaultyImages(id);
        }
        /// <summary>
        /// Get All Teams
        /// </summary>
        /// <param name="user"></param>
        /// <returns>Success or Failure</returns>
        public object GetAllTeams(Warehouse_UserModel user)
        {
            var objDataManger = new msEnterprisesConfiguration();

            // Team queries and changes use msEnterprisesConfiguration rather than
            // msTransaction_MS, so they share that manager's data access.
            return objDataManger.GetAllTeams(user);
        }
        /// <summary>
        /// Add/Update Teams
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Success or Failure</returns>
        public object AddUpdateTeams(TeamModel obj)
        {
            var objDataManger = new msEnterprisesConfiguration();

            return objDataManger.AddUpdateTeams(obj);
        }
        /// <summary>
        /// Reset Team
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Success or Failure</returns>
        public object ResetTeam(TeamModel obj)
        {
            var objDataManger = new msEnterprisesConfiguration();

            // The reset is delegated in full. The same TeamModel type serves both add/update and
            // reset.
            return objDataManger.ResetTeam(obj);
        }
        #region User Management
        /// <summary>
        /// Get Users Based on Supplier or Retailer
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Users</returns>
        public object GetUsersBySupplier(WarehouseUserModel obj)
        {
            var objDataManger = new msEnterprisesConfiguration();

            return objDataManger.GetUsersBySupplier(obj);
        }
        /// <summary>
        /// Get All Users
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Users</returns>
        public string GetAllUsers(Warehouse_UserModel obj)
        {
            var objDataManger = new msEnterprisesConfiguration();

            // Unlike most calls here, this returns a string, which is the data layer's result
            // passed through unchanged.
            return objDataManger.GetAllUsers(obj);
        }
        /// <summary>
        /// Get All Users By UserID
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Users</returns>
        public object GetAllUsersByUserID(Warehouse_UserModel obj)
        {
            var objDataManger = new msEnterprisesConfiguration();

            return objDataManger.GetAllUsersByUserID(obj);
        }
        /// <summary>
        /// Add/Update User Management
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Success or Failure</returns>
        public object AddUpdateUsers(Warehouse_UserModel obj)
        {
            var objEnterprisesConfiguration = new msEnterprisesConfiguration();

            // Adding and updating share one call, so the data layer decides which one applies from
            // the model it receives.
            return objEnterprisesConfiguration.AddUpdateUsers(obj);
        }
        /// <summary>
        /// Reset/Update User Management
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Success or Failure</returns>
        public object DeleteResetUsers(Warehouse_RequestModel obj)
        {
            var objEnterprisesConfiguration = new msEnterprisesConfiguration();

            // Delete and reset take a generic Warehouse_RequestModel rather than a user model, and
            // the operation is chosen in the data layer.
            return objEnterprisesConfiguration.DeleteResetUsers(obj);
        }

        #endregion
        #endregion

        #region Quoted History Report
        /// <summary>
        /// Get GetQuotedHistoryReportCustomerData 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>QuotedHistoryReportModel</returns>
        public object GetQuotedHistoryReportCustomerData(Object obj)
        {
            msTransaction_MS objDal = new msTransaction_MS();
            // The untyped argument is forwarded as is to msTransaction_MS, which alone decides how
            // to read it and shape the report data.
            return objDal.GetQuotedHistoryReportCustomerData(obj);
        }
        #endregion
    }

}
