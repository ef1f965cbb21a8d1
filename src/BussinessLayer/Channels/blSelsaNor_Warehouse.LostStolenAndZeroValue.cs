/*
 * Handles devices that warehouse inspection finds to be FMIP locked, reported lost or stolen, or
 * of zero value. CheckLost_FMIP queries Recipero for an IMEI, logs the raw result and returns the
 * order flagged as locked or lost/stolen. FMIPResultFailed and ZeroValueResult prepare an order
 * and dispatch to the matching device handler. Those handlers set a status, get a grade and
 * storage location from GetDeviceLocation (or GetDeviceLocation_Frank in the _Frank variants),
 * overwrite the order's grade and location, persist through msTransaction_MS, and for locked or
 * stolen devices mail the client unless the partner is listed in the RetailSites setting.
 */
namespace BussinessLayer.Channels
{
    #region NameSpaces
    using BussinessLayer.IChannel;
    using SelsaNor_ModelLayer;
    using static SelsaNor_ModelLayer.Enums;
    using FileLogger;
    using IntegrationService.MsServices;
    using Newtonsoft.Json;
    using PdfSharp.Pdf;
    using PdfSharp.Pdf.Advanced;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.Web.Configuration;
    #endregion NameSpaces

    /// <summary>
    /// Business Logic Layer for Recipero Channel
    /// </summary>
    public partial class blSelsaNor_Warehouse : ISelsaNorWarehouse
    {
        /// <summary>
        /// This methos is used for checking the device is lost/stolen or fmip
        /// </summary>
        /// <param name="headers">Header Information</param>
        /// <param name="obj">Order Details</param>
        /// <returns>Order Details</returns>
        public object CheckLost_FMIP(object headers, dynamic obj)
        {
            // Used only to save the FMIP check log below.
            msDeviceMaster objDeviceMaster = new msDeviceMaster();
            OrderDetails order = new OrderDetails();
            List<OrderDetails> objOrderDetails = new List<OrderDetails>();
            try
            {
                // obj is read through dynamic member access, so a missing or malformed IMEI or
                // EnterprisePartnerID fails at runtime and lands in the catch block.
                order.IMEI = Convert.ToString(obj.IMEI.Value);
                // Convert.ToInt16 limits the partner ID to the short range, so an ID such as 40000
                // throws OverflowException instead of being widened to int.
                int EnterprisePartnerID = Convert.ToInt16(obj.EnterprisePartnerID.Value);
                ReciperoManager recipero = new ReciperoManager(EnterprisePartnerID);
                FMIPModel objFMIP = new FMIPModel();
                // With an empty or "N/A" IMEI, Recipero is not called and objFMIP keeps its newly
                // constructed values; a log is still saved for it.
                if (!string.IsNullOrEmpty(order.IMEI) && order.IMEI != "N/A")
                {
                    objFMIP = recipero.CheckFMIP(order.IMEI);
                }
                // FmipDescription.activated.ToString() yields the member name "activated", so
                // IsFmip and the test below agree on what counts as activated.
                objFMIP.IsFmip = objFMIP.fmip == "activated";
                objDeviceMaster.SaveFMIPLogs(objFMIP);
                // The activated test runs first, so a device that is both locked and reported
                // stolen is flagged only as FMIP locked.
                if (objFMIP.fmip == FmipDescription.activated.ToString())
                {
                    order.IsFMIPLocked = true;
                    order.IsLostStolen = false;
                }
                else if (objFMIP.result == FmipResults.YES.ToString())
                {
                    order.IsLostStolen = true;
                    order.IsFMIPLocked = false;
                }
                // The caller receives a one-element list typed as object, not a single
                // OrderDetails.
                objOrderDetails.Add(order);
            }
            catch (Exception ex)
            {
                this.loger.LogMessage("BusinessLayer:blSelsaNor_Warehouse, Method : CheckLostandFMIP, Exception : " + ex.Message, MessageType.Error);
                throw ex;
            }

            return objOrderDetails;
        }

        /// <summary>
        /// This method is used to handle the failed FMIP check result of the order
        /// </summary>
        /// <param name="obj">Order Details</param>
        /// <param name="fmipResult">FMIP Check Result</param>
        public void FMIPResultFailed(OrderDetails obj, FMIPModel fmipResult)
        {
            try
            {
                if (fmipResult != null)
                {
                    blCellDe_Common blSelsaNorCommon = new blCellDe_Common();
                    EnterpriseChannelMappingDetails mapping = new EnterpriseChannelMappingDetails();
                    mapping.EnterprisePartnerID = obj.EnterprisePartnerID;
                    // A partner ID of 0 skips the mapping lookup, so UnresolvedFMipDays keeps
                    // whatever value the order already carried.
                    if (mapping.EnterprisePartnerID != 0)
                    {
                        mapping = blSelsaNorCommon.GetEnterpriseChannelMappingDetails(mapping);
                        // Copied onto the order so FMIPLockedDevice can pass it into the
                        // WarehouseInspected mail model.
                        obj.UnresolvedFMipDays = mapping.UnresolvedFMipDays;
                    }

                    // Same priority as CheckLost_FMIP: activated wins over a lost/stolen result,
                    // and if neither matches nothing is saved or mailed.
                    if (fmipResult.fmip == FmipDescription.activated.ToString())
                    {
                        this.FMIPLockedDevice(obj, fmipResult);
                    }
                    else if (fmipResult.result == FmipResults.YES.ToString())
                    {
                        this.LostLostenDevice(obj, fmipResult);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same mapping lookup as FMIPResultFailed, but only the activated case is handled; a
        /// lost/stolen result causes no action here.
        /// </summary>
        public void FMIPResultFailed_Frank(OrderDetails obj, FMIPModel fmipResult)
        {
            try
            {
                if (fmipResult != null)
                {
                    blCellDe_Common blSelsaNorCommon = new blCellDe_Common();
                    EnterpriseChannelMappingDetails mapping = new EnterpriseChannelMappingDetails();
                    mapping.EnterprisePartnerID = obj.EnterprisePartnerID;
                    if (mapping.EnterprisePartnerID != 0)
                    {
                        mapping = blSelsaNorCommon.GetEnterpriseChannelMappingDetails(mapping);
                        obj.UnresolvedFMipDays = mapping.UnresolvedFMipDays;
                    }

                    if (fmipResult.fmip == FmipDescription.activated.ToString())
                    {
                        this.FMIPLockedDevice_Frank(obj, fmipResult);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method is used to update the zeroValue device
        /// </summary>
        /// <param name="obj">Order Details</param>
        public void ZeroValueResult(OrderDetails obj)
        {
            try
            {
                if (obj != null)
                {
                    // "N/A" placeholders become null so the saved record holds no identifier
                    // rather than the literal text.
                    obj.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;
                    obj.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;
                    this.ZeroValueDevice(obj);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same normalisation as ZeroValueResult, but routes to ZeroValueDevice_Frank and its
        /// location lookup.
        /// </summary>
        public void ZeroValueResult_Frank(OrderDetails obj)
        {
            try
            {
                if (obj != null)
                {
                    obj.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;
                    obj.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;
                    this.ZeroValueDevice_Frank(obj);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method is used to send the licence volume consumed mail to client
        /// </summary>
        /// <param name="obj">Enterprise Email</param>
        public void EnterpriseClientEmailSendLicenceConsumed(WarehouseLite_VolumeConsume_EmailModel obj)
        {
            // Any exception from sending the mail is swallowed, so the caller gets no sign that
            // the mail failed.
            try
            {
                this.SendLicenCeVolumeConsumedMail(obj);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This method is used to Save FMIPLocked Device
        /// </summary>
        /// <param name="obj">OrderDetail Obj</param>
        /// <param name="fmipResult">FMIP Result Obj</param>
        public void FMIPLockedDevice(OrderDetails obj, FMIPModel fmipResult)
        {
            // Set before the save below, which persists this status with the order.
            obj.DeviceStatus = WarehouseStatus.WarehouseFMIPLocked.ToString();
            msTransaction_MS transaction = new msTransaction_MS();
            // Capacity joins the two fields; when both are text, "64" and "GB" give "64GB". The
            // null-conditional reads leave FMIP and Stolen null when no FMIP result is passed.
            LocationModel objLocation = new LocationModel()
            {
                Capacity = obj.StorageCapacity + obj.MeasurementUnitType,
                Grade = obj.PhoneGrade,
                Make = obj.DeviceVendor,
                Model = obj.DeviceModel,
                Color = obj.DeviceColor,
                FailedTest = obj.FailedTest,
                PassedTest = obj.PassedTest,
                FMIP = fmipResult?.fmip,
                Stolen = fmipResult?.result
            };
            LocationModel responseLocation = GetDeviceLocation(objLocation);
            // The original grade has already been captured in objLocation; the order's text grade
            // is then replaced by "N/A" and only the returned GradeID is kept.
            obj.PhoneGrade = "N/A";
            obj.PhoneGradeID = responseLocation.GradeID;
            obj.DeviceLocationID = responseLocation.DeviceLocationID;
            obj.DeviceLocation = responseLocation.DeviceLocation;
            obj.IsFMIPLocked = true;
            // Saved before GetWarehouseInspected, which builds the mail model from this updated
            // order.
            transaction.SaveInspectionFmipCheck(obj);
            WarehouseInspected warehouseInspected = GetWarehouseInspected(obj);
            warehouseInspected.UnresolvedFMipDays = obj.UnresolvedFMipDays;
            // RetailSites is read as a comma-separated list of partner IDs compared as exact
            // strings, so entries must not carry surrounding spaces.
            string retailSites = ConfigurationManager.AppSettings["RetailSites"];
            string enterprise = Convert.ToString(obj.EnterprisePartnerID);
            // With RetailSites "12,34", partner 34 gets no mail while partner 5 does.
            if (!retailSites.Split(',').Contains(enterprise))
            {
                this.SendFMIPLockedMail(warehouseInspected);
            }
        }

        /// <summary>
        /// Mirrors FMIPLockedDevice step for step but takes grade and location from
        /// GetDeviceLocation_Frank.
        /// </summary>
        public void FMIPLockedDevice_Frank(OrderDetails obj, FMIPModel fmipResult)
        {
            obj.DeviceStatus = WarehouseStatus.WarehouseFMIPLocked.ToString();
            msTransaction_MS transaction = new msTransaction_MS();
            LocationModel objLocation = new LocationModel()
            {
                Capacity = obj.StorageCapacity + obj.MeasurementUnitType,
                Grade = obj.PhoneGrade,
                Make = obj.DeviceVendor,
                Model = obj.DeviceModel,
                Color = obj.DeviceColor,
                FailedTest = obj.FailedTest,
                PassedTest = obj.PassedTest,
                FMIP = fmipResult?.fmip,
                Stolen = fmipResult?.result
            };
            LocationModel responseLocation = GetDeviceLocation_Frank(objLocation);
            obj.PhoneGrade = "N/A";
            obj.PhoneGradeID = responseLocation.GradeID;
            obj.DeviceLocationID = responseLocation.DeviceLocationID;
            obj.DeviceLocation = responseLocation.DeviceLocation;
            obj.IsFMIPLocked = true;
            transaction.SaveInspectionFmipCheck(obj);
            WarehouseInspected warehouseInspected = GetWarehouseInspected(obj);
            warehouseInspected.UnresolvedFMipDays = obj.UnresolvedFMipDays;
            string retailSites = ConfigurationManager.AppSettings["RetailSites"];
            string enterprise = Convert.ToString(obj.EnterprisePartnerID);
            if (!retailSites.Split(',').Contains(enterprise))
            {
                this.SendFMIPLockedMail(warehouseInspected);
            }
        }

        /// <summary>
        /// This method is used to Save ZeroValue Device
        /// </summary>
        /// <param name="obj">OrderDetail Obj</param>

        public void ZeroValueDevice(OrderDetails obj)
        {
            // A literal "ZeroValue" status is used here rather than a WarehouseStatus member, and
            // the same marker goes into the location request.
            obj.DeviceStatus = "ZeroValue";
            msTransaction_MS transaction = new msTransaction_MS();
            LocationModel objLocation = new LocationModel()
            {
                Capacity = obj.StorageCapacity + obj.MeasurementUnitType,
                Grade = obj.PhoneGrade,
                Make = obj.DeviceVendor,
                Model = obj.DeviceModel,
                Color = obj.DeviceColor,
                FailedTest = obj.FailedTest,
                PassedTest = obj.PassedTest,
                ZeroValue = "ZeroValue"
            };
            LocationModel responseLocation = GetDeviceLocation(objLocation);
            obj.PhoneGrade = "N/A";
            obj.PhoneGradeID = responseLocation.GradeID;
            obj.DeviceLocationID = responseLocation.DeviceLocationID;
            obj.DeviceLocation = responseLocation.DeviceLocation;
            // Unlike the locked and stolen handlers, no flag is set and no mail is sent for
            // zero-value devices.
            transaction.SaveInspectionZeroValueDevice(obj);
        }

        /// <summary>
        /// Mirrors ZeroValueDevice but takes grade and location from GetDeviceLocation_Frank.
        /// </summary>
        public void ZeroValueDevice_Frank(OrderDetails obj)
        {
            obj.DeviceStatus = "ZeroValue";
            msTransaction_MS transaction = new msTransaction_MS();
            LocationModel objLocation = new LocationModel()
            {
                Capacity = obj.StorageCapacity + obj.MeasurementUnitType,
                Grade = obj.PhoneGrade,
                Make = obj.DeviceVendor,
                Model = obj.DeviceModel,
                Color = obj.DeviceColor,
                FailedTest = obj.FailedTest,
                PassedTest = obj.PassedTest,
                ZeroValue = "ZeroValue"
            };
            LocationModel responseLocation = GetDeviceLocation_Frank(objLocation);
            obj.PhoneGrade = "N/A";
            obj.PhoneGradeID = responseLocation.GradeID;
            obj.DeviceLocationID = responseLocation.DeviceLocationID;
            obj.DeviceLocation = responseLocation.DeviceLocation;
            transaction.SaveInspectionZeroValueDevice(obj);
        }

        /// <summary>
        /// This method is used to Save LostAndStolen Device
        /// </summary>
        /// <param name="obj">OrderDetail Obj</param>
        /// <param name="fmipResult">FMIP Result Obj</param>
        public void LostLostenDevice(OrderDetails obj, FMIPModel fmipResult)
        {
            // Normalised here as well because this handler can be reached from FMIPResultFailed
            // without ZeroValueResult's cleanup, and the log below stores these identifiers.
            obj.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;
            obj.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;
            msTransaction_MS transaction = new msTransaction_MS();
            obj.DeviceStatus = WarehouseStatus.WarehouseLostStolen.ToString();
            // Only this handler passes DeviceCategoryID into the location request.
            LocationModel objLocation = new LocationModel()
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

            LocationModel responseLocation = GetDeviceLocation(objLocation);
            obj.PhoneGrade = "N/A";
            obj.PhoneGradeID = responseLocation.GradeID;
            obj.DeviceLocationID = responseLocation.DeviceLocationID;
            obj.DeviceLocation = responseLocation.DeviceLocation;
            // Set before the save so both the inspection record and the lost/stolen log carry
            // true.
            obj.IsLostStolen = true;
            transaction.SaveInspectionFmipCheck(obj);
            // A separate log row links the order detail to the identifiers that were reported lost
            // or stolen.
            LostStolenLogs logs = new LostStolenLogs();
            logs.OrderdetailId = obj.OrderDetailID;
            logs.IMEI = obj.IMEI;
            logs.SerialNumber = obj.SerialNumber;
            logs.IsLostStolen = obj.IsLostStolen;
            transaction.SaveLostStolenLogs(logs);
            WarehouseInspected warehouseInspected = GetWarehouseInspected(obj);
            string retailSites = ConfigurationManager.AppSettings["RetailSites"];
            string enterprise = Convert.ToString(obj.EnterprisePartnerID);
            // Mail needs both conditions: a non-retail partner and a mobile phone, so a non-retail
            // tablet, for example, gets no stolen mail.
            if (!retailSites.Split(',').Contains(enterprise) && obj.DeviceCategoryID == (int)DeviceCategory.MobilePhones)
            {
                this.SendStolenMail(warehouseInspected);
            }
        }

        /// <summary>
        /// Mirrors LostLostenDevice but omits DeviceCategoryID from the location request and mails
        /// every non-retail partner regardless of device category.
        /// </summary>
        public void LostLostenDevice_Frank(OrderDetails obj, FMIPModel fmipResult)
        {
            obj.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;
            obj.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;
            msTransaction_MS transaction = new msTransaction_MS();
            obj.DeviceStatus = WarehouseStatus.WarehouseLostStolen.ToString();
            LocationModel objLocation = new LocationModel()
            {
                Capacity = obj.StorageCapacity + obj.MeasurementUnitType,
                Grade = obj.PhoneGrade,
                Make = obj.DeviceVendor,
                Model = obj.DeviceModel,
                Color = obj.DeviceColor,
                FailedTest = obj.FailedTest,
                PassedTest = obj.PassedTest,
                FMIP = fmipResult?.fmip,
                Stolen = fmipResult?.result
            };

            LocationModel responseLocation = GetDeviceLocation_Frank(objLocation);
            obj.PhoneGrade = "N/A";
            obj.PhoneGradeID = responseLocation.GradeID;
            obj.DeviceLocationID = responseLocation.DeviceLocationID;
            obj.DeviceLocation = responseLocation.DeviceLocation;
            obj.IsLostStolen = true;
            transaction.SaveInspectionFmipCheck(obj);
            LostStolenLogs logs = new LostStolenLogs();
            logs.OrderdetailId = obj.OrderDetailID;
            logs.IMEI = obj.IMEI;
            logs.SerialNumber = obj.SerialNumber;
            logs.IsLostStolen = obj.IsLostStolen;
            transaction.SaveLostStolenLogs(logs);
            WarehouseInspected warehouseInspected = GetWarehouseInspected(obj);
            string retailSites = ConfigurationManager.AppSettings["RetailSites"];
            string enterprise = Convert.ToString(obj.EnterprisePartnerID);
            if (!retailSites.Split(',').Contains(enterprise))
            {
                this.SendStolenMail(warehouseInspected);
            }
        }

        public void SaveDuediligence(Duediligence obj)
        {
            try
            {
                // A null object or an OrderDetailID of 0 or less is ignored, and any save
                // exception is swallowed, so the caller cannot tell whether anything was stored.
                if (obj != null && obj.OrderDetailID > 0)
                {
                    msTransaction_MS transaction = new msTransaction_MS();
                    transaction.SaveDuediligence(obj);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
