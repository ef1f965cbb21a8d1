using System;
using System.Collections.Generic;
using System.Configuration;
using SelsaNor_ModelLayer;
using IntegrationService.MsServices;
using System.Web;
using System.Net.Http;
using System.Linq;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Data;

namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : IChannel.ISelsaNorWarehouse
    {
        /// <summary>
        /// Derives the grade and inspected price from the test results, saves the inspection, then
        /// queues the customer email. Exceptions are logged and rethrown. IsDamage and
        /// Isconfigpricingsite are never changed here, so the deduction branch always runs and only
        /// failed tests drive the price.
        /// </summary>
        public object SaveInspection(OrderDetails obj, HttpRequestHeaders headers)
        {
            bool IsDamage = false;
            bool Isconfigpricingsite = false;
            try
            {
                msTransaction_MS objTransaction = new msTransaction_MS();
                List<dynamic> orderResult = JsonConvert.DeserializeObject<List<dynamic>>(objTransaction.GetQuoteExpiredStatus(obj));
                // Assumes the lookup returns at least one row; an empty result throws.
                obj.QuoteExpireStatus = orderResult[0].QuoteExpireStatus;
                obj.RecievedDateUTC = orderResult[0].RecievedDateUTC;
                dynamic PricingResult = GetPriceForWarehouseCatalogPriceID(obj);
                var objdate = Convert.ToDateTime(orderResult[0].CreatedDateUTC);
                if (Convert.ToString(objdate) != "" && Convert.ToString(objdate) != null)
                {
                    obj.OrderDate = Convert.ToDateTime(objdate).ToString("yyyy-MM-dd HH:mm:ss.fff");
                }

                
                List<WarehousePricing> lstWarehousePrice = JsonConvert.DeserializeObject<List<WarehousePricing>>(PricingResult);

                List<TestData> TestData = new List<TestData>();
                if (!string.IsNullOrWhiteSpace(obj.FailedTest))
                {
                    // TrimEnd drops a trailing comma, so "3,5," gives 3 and 5. An empty or
                    // non-numeric entry such as in "3,,5" throws FormatException.
                    TestData = obj.FailedTest.TrimEnd(',').Split(',').Select(sValue => new TestData { TestID = Convert.ToInt32(sValue), TestResult = false }).ToList();
                }
                List<TestData> TestPassedData = new List<TestData>();
                if (!string.IsNullOrWhiteSpace(obj.PassedTest))
                {
                    TestPassedData = obj.PassedTest.TrimEnd(',').Split(',').Select(sValue => new TestData { TestID = Convert.ToInt32(sValue), TestResult = true }).ToList();
                }
                // Passed tests are appended after the failed ones, so one list carries both
                // results for the joins below.
                foreach (var ob in TestPassedData)
                {
                    TestData objTestData = new TestData();
                    objTestData.TestID = ob.TestID;
                    objTestData.TestResult = ob.TestResult;
                    TestData.Add(objTestData);
                }
                List<WarehouseGrading> InspectionTestDetailsResult = InspectionTestDetails(obj.EnterpriseID, obj.EnterprisePartnerID, obj.McheckInformationID, obj.DeviceCategoryID, obj.DeviceCategoryType, obj.OrderDate, 1);

                List<DeviceInspectionGrade> InspectionDeviceInspectionGradeDetailsResult = InspectionDeviceInspectionGradeDetails(obj.EnterpriseID, obj.EnterprisePartnerID, obj.McheckInformationID);

                List<WarehouseGrading> diagnosticResultfortest = new List<WarehouseGrading>();
                bool IsWarehouse_xRequest = Convert.ToBoolean(ConfigurationManager.AppSettings["IsWarehouse_xRequest"]);
                // Caller-supplied diagnostic names are used only when both the request flag and
                // the config setting are true.
                if (obj.IsWarehouse_xRequest && IsWarehouse_xRequest)
                {
                    diagnosticResultfortest = obj.diagnosticResultWithName;
                }
                else
                {
                    diagnosticResultfortest = (from e in InspectionTestDetailsResult
                                               join d in TestData on e.TestID equals d.TestID
                                               where !(d.TestResult)
                                               select new WarehouseGrading { TestID = d.TestID, TestResult = d.TestResult, Test = e.Test, TestParentID = e.TestParentID })
                                    .ToList();

                    // A TestParentID of 0 marks a top-level test.
                    List<int> parentTest = InspectionTestDetailsResult.Where(x => x.TestParentID == 0).Select(x => x.TestID).ToList();

                    List<int> parentTestWithChild = (from x in diagnosticResultfortest where parentTest.Contains(x.TestParentID) select x.TestParentID).Distinct().ToList();

                    // A failed parent is dropped when one of its children also failed, so only the
                    // child is named. Example: parent 10 and child 11 both failed, so only 11
                    // remains.
                    diagnosticResultfortest = diagnosticResultfortest.Where(x => !parentTestWithChild.Contains(x.TestID)).ToList();
                }

                // Picks the failed top-level test with the largest deduction. That single test
                // sets the whole price deduction.
                var diagnosticResultfortestNames = (from e in InspectionTestDetailsResult
                                                    join d in TestData on e.TestID equals d.TestID
                                                    where d.TestResult == IsDamage && e.TestParentID == 0
                                                    orderby e.PercentageDeduction descending
                                                    select new { e.PercentageDeduction, e.Test })
                                     .Take(1)
                                     .ToList();
                DeviceInspectionGrade objGrade = new DeviceInspectionGrade();
                if (diagnosticResultfortestNames != null && diagnosticResultfortestNames.Count > 0)
                {
                    // Uses the lowest grade sequence among failed tests and falls back to the
                    // highest sequence when none match. Max throws if no grades are configured.
                    var gradeSequence = (from e in InspectionDeviceInspectionGradeDetailsResult
                                            join d in TestData on e.TestID equals d.TestID
                                            where !(d.TestResult)
                                            select new DeviceInspectionGrade { TestID = e.TestID, GradeID = e.GradeID, GradeName = e.GradeName, TestGradeSequence = e.TestGradeSequence, PercentageDeduction = e.PercentageDeduction })
                                    .Min(x => (int?)x.TestGradeSequence) ?? InspectionDeviceInspectionGradeDetailsResult.Max(x => x.TestGradeSequence);
                    objGrade = InspectionDeviceInspectionGradeDetailsResult.Where(x => x.TestGradeSequence == gradeSequence).FirstOrDefault();
                }
                else
                {
                    int maxGrade = InspectionDeviceInspectionGradeDetailsResult.Max(x => x.TestGradeSequence);
                    objGrade = InspectionDeviceInspectionGradeDetailsResult.Where(x => x.TestGradeSequence == maxGrade).FirstOrDefault();
                }


                dynamic DevicefullPrice = 0;
                // The price list is used only when a pricing ID is set. The ID is then replaced by
                // the first row's ID. A zero ID gives a full price of 0.
                if (obj.CatalogPartnerPricingID != 0)
                {
                    obj.CatalogPartnerPricingID = lstWarehousePrice[0].CatalogPartnerPricingID;
                    DevicefullPrice = lstWarehousePrice[0].DeviceFullPrice;
                }
                else
                {
                    DevicefullPrice = 0;
                }


                decimal InspectedPrice = new Decimal();
                int PercentageDeduction = 0;
                if (diagnosticResultfortestNames != null && diagnosticResultfortestNames.Count > 0)
                {
                    PercentageDeduction = diagnosticResultfortestNames[0].PercentageDeduction;
                }

                // Example: full price 999.5 with a 15% deduction gives 149.925, and Floor gives an
                // inspected price of 849.
                decimal DeductionAmount = (Convert.ToDecimal(DevicefullPrice) * PercentageDeduction) / 100;
                if (!Isconfigpricingsite)
                {
                    InspectedPrice = Convert.ToDecimal(Math.Floor(Convert.ToDecimal(DevicefullPrice) - DeductionAmount));
                }
                else
                {
                    PercentageDeduction = 0;
                    InspectedPrice = Convert.ToDecimal(Math.Floor(Convert.ToDecimal(DevicefullPrice)));
                }


                // Convert.ToInt32 rounds fractional prices to the nearest whole number, with
                // halves going to the even number.
                obj.ActualPrice = Convert.ToInt32(DevicefullPrice);
                obj.IsDamage = IsDamage;
                obj.InspectedPrice = Convert.ToInt32(InspectedPrice);
                obj.PercentageDeduction = PercentageDeduction;

                LocationModel DeviceLocationObj = new LocationModel
                {
                    Capacity = obj.StorageCapacity + obj.MeasurementUnitType,
                    Grade = obj.PhoneGrade,
                    Make = obj.DeviceVendor,
                    Model = obj.DeviceModel,
                    Color = obj.DeviceColor,
                    FailedTest = obj.FailedTest,
                    PassedTest = obj.PassedTest
                };

                // The grading result replaces the caller's grade only when it has a real GradeID.
                // Otherwise the location lookup uses PhoneGrade.
                if (objGrade != null && objGrade.GradeID > 0)
                {
                    DeviceLocationObj.GradeID = objGrade.GradeID;
                    DeviceLocationObj.Grade = objGrade.GradeName;
                }
                LocationModel DeviceLocation = GetDeviceLocation(DeviceLocationObj);
                obj.PhoneGradeID = DeviceLocation.GradeID;
                obj.PhoneGrade = DeviceLocation.Grade;
                obj.DeviceLocationID = DeviceLocation.DeviceLocationID;
                obj.DeviceLocation = DeviceLocation.DeviceLocation;
                // Whenever a grade object exists, its values override the grade returned by the
                // location lookup, even when its GradeID is 0.
                if (objGrade != null)
                {
                    obj.PhoneGradeID = objGrade.GradeID;
                    obj.PhoneGrade = objGrade.GradeName;
                }


                EnterpriseChannelMappingDetails enterpriseChannelMappingDetails = new EnterpriseChannelMappingDetails();
                enterpriseChannelMappingDetails.EnterprisePartnerID = obj.EnterprisePartnerID;
                blCellDe_Common objcom = new blCellDe_Common();
                enterpriseChannelMappingDetails = objcom.GetEnterpriseChannelMappingDetails(enterpriseChannelMappingDetails);
                if (enterpriseChannelMappingDetails != null)
                {
                    if (enterpriseChannelMappingDetails.CurrencyID > 0)
                    {
                        obj.CurrencyID = enterpriseChannelMappingDetails.CurrencyID;
                    }
                }

                //BOX PDF
                blCellDe_Online objOnline = new blCellDe_Online();
                // The label PDF is generated before IMEI and serial are normalised, so it still
                // sees "N/A".
                objOnline.SaveWarehouseLabelPDF(obj, Convert.ToInt32(obj.OrderDetailID));

                // "N/A" is stored as null.
                obj.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;
                obj.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;
                obj.FailedTestNames = string.Join(", ", diagnosticResultfortest.Select(x => x.Test).ToList());
                object inspectionResult = objTransaction.SaveInspection(obj);
                string RetailSiteList = ConfigurationManager.AppSettings["RetailSites"];
                string EnterprisePartnerID = Convert.ToString(obj.EnterprisePartnerID);
                // A quote above the inspected price triggers the quote-accept email; otherwise the
                // inspected email is sent. Partners listed in RetailSites get neither. Matching is
                // exact, so spaces in the setting prevent a match.
                if (obj.QuotedPrice > InspectedPrice)
                {
                    if (!RetailSiteList.Split(',').Contains(EnterprisePartnerID))
                    {
                        WarehouseInspected objWarehouseInspected = GetWarehouseInspected(obj);
                        SendQuoteAccept(objWarehouseInspected, obj.FailedTestNames);
                    }
                }
                else
                {
                    if (!RetailSiteList.Split(',').Contains(EnterprisePartnerID))
                    {
                        WarehouseInspected objWarehouseInspected = GetWarehouseInspected(obj);
                        SendWarehouseInspectedMail(objWarehouseInspected);
                    }
                }
                // The report is fetched after the save, so it includes this inspection.
                if (obj.OrderDetailStatus == Convert.ToString(ConfigurationManager.AppSettings["ReInspection"]))
                {
                    DeviceStatusRequest objRequest = new DeviceStatusRequest();
                    objRequest.SearchText = Convert.ToString(obj.OrderDetailID);
                    dynamic Re_InspectionReport = GetReInspectionReport(objRequest);

                    blCellDe_Common objcomm = new blCellDe_Common();
                    var DevicesDetails = objcomm.GetDeviceModel();
                    List<VarianceReportResponse> Re_InspectionReportList = JsonConvert.DeserializeObject<List<VarianceReportResponse>>(Re_InspectionReport);
                    // This is an inner join on SKUID, so report rows with no matching device are
                    // dropped. Quoted and inspected device text both come from the same SKU.
                    List<VarianceReportResponse> Re_Inspectionvariance = Re_InspectionReportList.Join(DevicesDetails, f => f.SKUID, s => s.SKUID, (f, s) => new VarianceReportResponse
                    {
                        OrderDetailID = f.OrderDetailID,
                        QuotedDevice = objcomm.ReturnDeviceInfo(s),
                        InspectedDevice = objcomm.ReturnDeviceInfo(s),
                        QuotedValue = f.QuotedValue,
                        InspectedValue = f.InspectedValue,
                        WarehouseINSPECTIONRESULT = objcomm.GetTestList(f.WarehouseINSPECTIONRESULT)
                    }).ToList();

                    if (!RetailSiteList.Split(',').Contains(EnterprisePartnerID))
                    {
                        WarehouseInspected objWarehouseInspected = GetWarehouseInspected(obj);
                        SendWarehouseReInspectedMail(objWarehouseInspected, Re_Inspectionvariance);
                    }
                }
                return inspectionResult;
            }
            catch (Exception ex)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : SaveInspection, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, FileLogger.MessageType.ERROR);
                throw;
            }
        }
    }
}
