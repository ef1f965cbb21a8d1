/*
 * Runs a lost-device check for one order line, either by reusing a cached due-diligence record or
 * by asking a ReciperoManager about the device's IMEI or serial number. Both methods follow the
 * same path. They look up the application for the device and enterprise, turn "N/A" identifiers on
 * the order into null, then branch on whether an application with a positive ID exists. With an
 * application, a still-valid cached record skips the remote check; otherwise the remote result is
 * logged, applied to the order and saved as a new due-diligence record. Without one, the remote
 * result is only logged and applied.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using FileLogger;
using IntegrationService;
using IntegrationService.MsServices;
using Newtonsoft.Json;

namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : ISelsaNorWarehouse
    {
     

        /// <summary>
        /// Changes obj in place: IMEI and SerialNumber become null when they were "N/A", and
        /// IsReciproWorking may become true. It is never set back to false here, so an earlier true
        /// value stays.
        /// </summary>
        public void CheckLostandFMIP(OrderDetails obj)
        {
            msDeviceMaster objDeviceMaster = new msDeviceMaster();
            blCellDe_Common objblCellDe_Common = new blCellDe_Common();
            Duediligence objDueDiligence = new Duediligence();

            try
            {
                // These are copied before the "N/A" step below, so the application lookup receives
                // the raw order values, "N/A" included.
                objDueDiligence.IMEI = obj.IMEI;
                objDueDiligence.SerialNumber = obj.SerialNumber;
                objDueDiligence.EnterPriseID = obj.EnterpriseID;
                objDueDiligence.EnterPrisePartnerID = obj.EnterprisePartnerID;

                // The result is a JSON string; a null result skips every later step, so no check
                // runs and nothing is saved for this order.
                var Application = objblCellDe_Common.GetApplicationDetailsduediligence(objDueDiligence);
                obj.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;

                obj.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;

                if (Application != null)
                {
                    List<Duediligence> ApplicationData = JsonConvert.DeserializeObject<List<Duediligence>>(Application);
                    // Only the first list element is read; an empty list or an ApplicationID of
                    // zero or less goes to the else branch.
                    if (ApplicationData != null && ApplicationData.Count > 0 && ApplicationData[0].ApplicationID > 0)
                    {
                        loger.LogMessage("=============blCellde_Warehouse,Method:CheckLostandFMIP,Application ID is not Null====== ", MessageType.Success);
                        // Convert.ToInt32 turns a missing setting (null) into 0 and throws
                        // FormatException on non-numeric text, which ends in the catch block.
                        int ReciperoStoreID = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["ReciperoStoreID"]);

                        objDueDiligence.ApplicationID = ApplicationData[0].ApplicationID;
                        // obj is already normalized at this point, so these assignments replace
                        // the raw identifiers used by the application lookup with the normalized
                        // ones.
                        objDueDiligence.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;
                        objDueDiligence.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;
                        objDueDiligence.EnterPriseID = obj.EnterpriseID;
                        objDueDiligence.EnterPrisePartnerID = obj.EnterprisePartnerID;
                        // Reads the stored due-diligence record for this application and device,
                        // which serves as a cache of an earlier remote check.
                        var DueData = objDeviceMaster.GetApplicationDuediligenceConstraints(objDueDiligence);
                        Duediligence objmodleData = JsonConvert.DeserializeObject<Duediligence>(DueData);
                        if (objmodleData != null)
                        {
                            // The cache is used only when the stored record holds a real IMEI or
                            // serial number and ValidityMinute is above zero. For example, IMEI
                            // "N/A", an empty serial and ValidityMinute 30 still force a fresh
                            // remote call.
                            if ((!string.IsNullOrEmpty(objmodleData.IMEI) && objmodleData.IMEI != "N/A" )|| (!string.IsNullOrEmpty(objmodleData.SerialNumber) && objmodleData.SerialNumber != "N/A"))
                         {

                                if (objmodleData.ValidityMinute > 0)
                                {
                                    loger.LogMessage("=============blCellde_Warehouse,Method:CheckLostandFMIP,IMEI/ Serial Number (Recipero) use from DB Caching====== ", MessageType.Success);

                                    // Applies the cached _Fmip to the order. This path skips
                                    // SaveFMIPLogs and SETDuediligenceMaster and leaves
                                    // IsReciproWorking unchanged.
                                    FMIPResultFailed(obj, objmodleData._Fmip);


                                    // Marks the saved row as served from the cache rather than
                                    // from a remote call.
                                    objmodleData.IsReciperoAPICalled = false;
                                    objmodleData.OrderDetailID = obj.OrderDetailID;
                                    objmodleData.ReciprostoreID = ReciperoStoreID;


                                    SaveDuediligence(objmodleData);

                                    // Returning here keeps the remote call and the master update
                                    // below from running.
                                    return;

                                }
                            }
                        }
                        ReciperoManager objRecipero = new ReciperoManager(obj.EnterprisePartnerID);
                        // If neither identifier can be used, this default instance is kept. It is
                        // still logged and passed to FMIPResultFailed below.
                        FMIPModel objFmips = new FMIPModel();
                        // IMEI comes first; the serial number is tried only when the IMEI is empty
                        // or was "N/A".
                        if (!string.IsNullOrEmpty(obj.IMEI) && obj.IMEI != "N/A")
                        {
                            objFmips = objRecipero.CheckFMIP(obj.IMEI);
                        }
                        else if (!string.IsNullOrEmpty(obj.SerialNumber) && obj.SerialNumber != "N/A")
                        {
                            objFmips = objRecipero.CheckFMIP(obj.SerialNumber);
                        }
                        if (objFmips != null)
                        {

                            // A non-null fmip value is taken as a sign that the remote service
                            // answered.
                            if (objFmips.fmip != null)
                            {
                                obj.IsReciproWorking = true;
                            }
                            // The comparison is exact and case-sensitive: only "activated" sets
                            // IsFmip, while null or "Activated" leave it false.
                            objFmips.IsFmip = objFmips.fmip == "activated";
                            objDeviceMaster.SaveFMIPLogs(objFmips);
                            FMIPResultFailed(obj, objFmips);
                        }

                        msEnterprisesConfiguration msEnterprisesConfiguration = new msEnterprisesConfiguration();
                        loger.LogMessage("=============blCellde_Warehouse,Method:CheckLostandFMIP, SETDuediligenceMaster====== ", MessageType.Success);
                        // A new instance means only the fields set below, plus defaults, reach the
                        // save; nothing from the stored row read earlier is carried over.
                        objmodleData = new Duediligence();

                        objmodleData._Fmip = objFmips;
                        objmodleData.IsReciperoAPICalled = true;



                        objmodleData.ApplicationID = objDueDiligence.ApplicationID;
                        objmodleData.IMEI = objDueDiligence.IMEI;
                        objmodleData.SerialNumber = objDueDiligence.SerialNumber;
                        // IsStolen follows the remote lock flag and is false when CheckFMIP
                        // returned null.
                        objmodleData.IsStolen = objFmips != null && objFmips.isLocked;



                        objmodleData.OrderDetailID = obj.OrderDetailID;
                        objmodleData.ReciprostoreID = ReciperoStoreID;
                        // The master record is set before SaveDuediligence stores the per-order
                        // row, and both receive the same object.
                        msEnterprisesConfiguration.SETDuediligenceMaster(objmodleData);
                        SaveDuediligence(objmodleData);
                    }
                    else
                    {
                        // Without an application ID there is no cache and nothing is saved beyond
                        // the FMIP log; the result is only applied to the order.
                        ReciperoManager objRecipero = new ReciperoManager(obj.EnterprisePartnerID);
                        FMIPModel objFmips = new FMIPModel();
                        if (!string.IsNullOrEmpty(obj.IMEI) && obj.IMEI != "N/A")
                        {
                            objFmips = objRecipero.CheckFMIP(obj.IMEI);
                        }
                        else if (!string.IsNullOrEmpty(obj.SerialNumber) && obj.SerialNumber != "N/A")
                        {
                            objFmips = objRecipero.CheckFMIP(obj.SerialNumber);
                        }
                        // Here null is tested within the same condition, with the same effect on
                        // IsReciproWorking as in the branch above.
                        if (objFmips != null && objFmips.fmip != null)
                        {
                            obj.IsReciproWorking = true;
                        }
                        if (objFmips != null)
                        {
                            objFmips.IsFmip = objFmips.fmip == "activated";
                            objDeviceMaster.SaveFMIPLogs(objFmips);
                            FMIPResultFailed(obj, objFmips);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs only the message, then passes the exception to the caller, so a failed
                // lookup, save or settings read ends the whole check.
                loger.LogMessage("BusinessLayer:blCellDe_Warehouse, Method : CheckLostandFMIP, Exception : " + ex.Message, MessageType.Exception);
                throw ex;
            }
        }


        /// <summary>
        /// Step for step the same flow as CheckLostandFMIP, but both cached and fresh results go to
        /// FMIPResultFailed_Frank, and log entries carry this method's name.
        /// </summary>
        public void CheckLostandFMIP_Frank(OrderDetails obj)
        {
            msDeviceMaster objDeviceMaster = new msDeviceMaster();
            blCellDe_Common objblCellDe_Common = new blCellDe_Common();
            Duediligence objDueDiligence = new Duediligence();

            try
            {
                objDueDiligence.IMEI = obj.IMEI;
                objDueDiligence.SerialNumber = obj.SerialNumber;
                objDueDiligence.EnterPriseID = obj.EnterpriseID;
                objDueDiligence.EnterPrisePartnerID = obj.EnterprisePartnerID;

                // The lookup again sees the identifiers before "N/A" becomes null; a null result
                // ends the method with no check at all.
                var Application = objblCellDe_Common.GetApplicationDetailsduediligence(objDueDiligence);
                obj.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;

                obj.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;

                if (Application != null)
                {
                    List<Duediligence> ApplicationData = JsonConvert.DeserializeObject<List<Duediligence>>(Application);
                    // An empty list or a first ApplicationID of zero or less leads to the remote
                    // check without caching or saving.
                    if (ApplicationData != null && ApplicationData.Count > 0 && ApplicationData[0].ApplicationID > 0)
                    {
                        loger.LogMessage("=============blCellde_Warehouse,Method:CheckLostandFMIP_Frank,Application ID is not Null====== ", MessageType.Success);
                        int ReciperoStoreID = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["ReciperoStoreID"]);

                        objDueDiligence.ApplicationID = ApplicationData[0].ApplicationID;
                        objDueDiligence.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;
                        objDueDiligence.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;
                        objDueDiligence.EnterPriseID = obj.EnterpriseID;
                        objDueDiligence.EnterPrisePartnerID = obj.EnterprisePartnerID;
                        // The record returned here decides between reusing a cached result and
                        // calling the remote service.
                        var DueData = objDeviceMaster.GetApplicationDuediligenceConstraints(objDueDiligence);
                        Duediligence objmodleData = JsonConvert.DeserializeObject<Duediligence>(DueData);
                        if (objmodleData != null)
                        {
                            // Cache reuse needs a usable IMEI or serial number in the stored
                            // record; a record holding only "N/A" or empty values is ignored.
                            if ((!string.IsNullOrEmpty(objmodleData.IMEI) && objmodleData.IMEI != "N/A") || (!string.IsNullOrEmpty(objmodleData.SerialNumber) && objmodleData.SerialNumber != "N/A"))
                            {

                                // A ValidityMinute of zero or below counts as expired, so control
                                // continues to the remote call.
                                if (objmodleData.ValidityMinute > 0)
                                {
                                    loger.LogMessage("=============blCellde_Warehouse,Method:CheckLostandFMIP_Frank,IMEI/ Serial Number (Recipero) use from DB Caching====== ", MessageType.Success);


                                    // The cached result goes to FMIPResultFailed_Frank; the FMIP
                                    // log and master update are not written on this path.
                                    FMIPResultFailed_Frank(obj, objmodleData._Fmip);


                                    objmodleData.IsReciperoAPICalled = false;
                                    objmodleData.OrderDetailID = obj.OrderDetailID;
                                    objmodleData.ReciprostoreID = ReciperoStoreID;


                                    SaveDuediligence(objmodleData);

                                    // Ends the method so the cached row is saved once and no
                                    // remote call follows.
                                    return;

                                }
                            }
                        }
                        ReciperoManager objRecipero = new ReciperoManager(obj.EnterprisePartnerID);
                        FMIPModel objFmips = new FMIPModel();
                        // The serial number is used only when the IMEI is unusable; with neither,
                        // the empty FMIPModel created above goes on.
                        if (!string.IsNullOrEmpty(obj.IMEI) && obj.IMEI != "N/A")
                        {
                            objFmips = objRecipero.CheckFMIP(obj.IMEI);
                        }
                        else if (!string.IsNullOrEmpty(obj.SerialNumber) && obj.SerialNumber != "N/A")
                        {
                            objFmips = objRecipero.CheckFMIP(obj.SerialNumber);
                        }
                        if (objFmips != null)
                        {

                            if (objFmips.fmip != null)
                            {
                                obj.IsReciproWorking = true;
                            }
                            // IsFmip is true only for the exact text "activated".
                            objFmips.IsFmip = objFmips.fmip == "activated";
                            objDeviceMaster.SaveFMIPLogs(objFmips);
                            FMIPResultFailed_Frank(obj, objFmips);
                        }

                        msEnterprisesConfiguration msEnterprisesConfiguration = new msEnterprisesConfiguration();
                        loger.LogMessage("=============blCellde_Warehouse,Method:CheckLostandFMIP_Frank, SETDuediligenceMaster====== ", MessageType.Success);
                        // Built fresh so the saved row holds only this call's remote result and
                        // identifiers.
                        objmodleData = new Duediligence();

                        objmodleData._Fmip = objFmips;
                        objmodleData.IsReciperoAPICalled = true;



                        objmodleData.ApplicationID = objDueDiligence.ApplicationID;
                        objmodleData.IMEI = objDueDiligence.IMEI;
                        objmodleData.SerialNumber = objDueDiligence.SerialNumber;
                        // A null remote result gives IsStolen false rather than an error.
                        objmodleData.IsStolen = objFmips != null && objFmips.isLocked;



                        objmodleData.OrderDetailID = obj.OrderDetailID;
                        objmodleData.ReciprostoreID = ReciperoStoreID;
                        // Same order as the first method: master record first, then the per-order
                        // save.
                        msEnterprisesConfiguration.SETDuediligenceMaster(objmodleData);
                        SaveDuediligence(objmodleData);
                    }
                    else
                    {
                        // No application means the remote result is logged and applied but no
                        // due-diligence row is written.
                        ReciperoManager objRecipero = new ReciperoManager(obj.EnterprisePartnerID);
                        FMIPModel objFmips = new FMIPModel();
                        if (!string.IsNullOrEmpty(obj.IMEI) && obj.IMEI != "N/A")
                        {
                            objFmips = objRecipero.CheckFMIP(obj.IMEI);
                        }
                        else if (!string.IsNullOrEmpty(obj.SerialNumber) && obj.SerialNumber != "N/A")
                        {
                            objFmips = objRecipero.CheckFMIP(obj.SerialNumber);
                        }
                        if (objFmips != null && objFmips.fmip != null)
                        {
                            obj.IsReciproWorking = true;
                        }
                        if (objFmips != null)
                        {
                            // The default FMIPModel also reaches this step when no identifier was
                            // usable, so it is logged as well.
                            objFmips.IsFmip = objFmips.fmip == "activated";
                            objDeviceMaster.SaveFMIPLogs(objFmips);
                            FMIPResultFailed_Frank(obj, objFmips);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged with this method's name and passed on to the caller.
                loger.LogMessage("BusinessLayer:blCellDe_Warehouse, Method : CheckLostandFMIP_Frank, Exception : " + ex.Message, MessageType.Exception);
                throw ex;
            }
        }

    }
}
