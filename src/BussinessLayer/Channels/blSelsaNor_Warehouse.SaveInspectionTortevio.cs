/*
 * Records a device's warehouse inspection. It parses the passed and failed test IDs and matches
 * them against the partner's test and cosmetic-grade definitions. From those it computes the
 * deducted inspected price, resolves the device location and currency, and saves the result
 * through the transaction service. The incoming OrderDetails is mutated throughout, so later steps
 * read the prices, grade, location and failed-test text written by earlier ones, and the same
 * object is saved and mailed. After saving, one notification is chosen based on whether the order
 * is a re-inspection and whether the quote exceeds the inspected price; partners listed as retail
 * sites get none. The save call's raw JSON is returned, and any exception is logged and rethrown.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Configuration;
using System.IO;
using CryptoLib;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;
using System.Web.UI.WebControls;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using SelsaNor_ModelLayer;
using BarcodeLib;
using System.Drawing;
using System.Web.UI;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using System.Data.SqlTypes;
using System.Data.OleDb;
using FileLogger;
using IntegrationService.MsServices;

#endregion

namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : BussinessLayer.IChannel.ISelsaNorWarehouse
    {
        public string SaveInspection_Tortevio(OrderDetails obj, HttpRequestHeaders headers)
        {
            bool IsPartner = false;
            try
            {
                bool IsDamage = false;
                IsPartner = false;

                msTransaction_MS objms = new msTransaction_MS();

                // LanguageID 0 is treated as 1 only for choosing the mail template folder;
                // InspectionTestDetails below still receives the raw obj.LanguageID.
                int LanguageID = obj.LanguageID == 0 ? 1 : obj.LanguageID;
                // The expiry lookup returns a JSON array and only its first row is read, so an
                // empty array makes the indexing throw and aborts the whole save through the catch
                // block.
                var expireStatus = JsonConvert.DeserializeObject<List<dynamic>>(objms.GetQuoteExpiredStatus(obj));
                obj.QuoteExpireStatus = expireStatus[0].QuoteExpireStatus;
                obj.RecievedDateUTC = expireStatus[0].RecievedDateUTC;

                // Catalog price rows for this order; only the first row is read, and only when
                // CatalogPartnerPricingID is non-zero.
                var jsonResult = GetPriceForWarehouseCatalogPriceID(obj);
                List<WarehousePricing> lstWarehousePrice = JsonConvert.DeserializeObject<List<WarehousePricing>>(jsonResult);

                List<TestData> failed = new List<TestData>();
                // IDs arrive as text such as "3,7,12,": the trailing comma is trimmed before
                // splitting, but an empty or non-numeric entry in the middle, as in "3,,7", makes
                // Convert.ToInt32 throw.
                if (!string.IsNullOrWhiteSpace(obj.FailedTest))
                {
                    failed = obj.FailedTest.TrimEnd(',').Split(',').Select(sValue => new TestData()
                    {
                        TestID = Convert.ToInt32(sValue),
                        TestResult = false
                    }).ToList();
                }

                List<TestData> passed = new List<TestData>();
                if (!string.IsNullOrWhiteSpace(obj.PassedTest))
                {
                    passed = obj.PassedTest.TrimEnd(',').Split(',').Select(sValue => new TestData()
                    {
                        TestID = Convert.ToInt32(sValue),
                        TestResult = true
                    }).ToList();
                }

                // lstTest is the same list object as failed, so the passed results are appended to
                // it and failed ends up holding both outcomes.
                List<TestData> lstTest = failed;
                foreach (TestData objtest in passed)
                {
                    TestData test = new TestData();
                    test.TestID = objtest.TestID;
                    test.TestResult = objtest.TestResult;
                    lstTest.Add(test);
                }

                // Test definitions for this partner and device category, supplying TestTypeID,
                // TestParentID, DefectCategory and PercentageDeduction to the joins below.
                List<WarehouseGrading> lstWarehouse_testGrading = InspectionTestDetails(
                   obj.EnterpriseID,
                   obj.EnterprisePartnerID,
                   obj.McheckInformationID,
                   obj.DeviceCategoryID,
                   obj.DeviceCategoryType,
                   "", obj.LanguageID);
                // Cosmetic grade definitions, matched to obj.CosmeticGradeID through their TestID.
                var lstWarehouse_InspectionGrade = InspectionDeviceInspectionGradeDetails_Tortevio(
                    obj.EnterpriseID,
                    obj.EnterprisePartnerID,
                    obj.McheckInformationID,
                    obj.DeviceCategoryID);
                var ListtestResult = new List<WarehouseGrading>();
                // Request-supplied diagnostic names are used only when both the request flag and
                // the IsWarehouse_xRequest setting are true; a missing setting converts to false,
                // and a null list leaves no functional failures.
                bool isWarehouse_xRequest = Convert.ToBoolean(ConfigurationManager.AppSettings["IsWarehouse_xRequest"]);
                if (obj.IsWarehouse_xRequest && isWarehouse_xRequest)
                {
                    if (obj.diagnosticResultWithName != null)
                    {
                        ListtestResult = obj.diagnosticResultWithName;
                    }
                }
                else
                {
                    // Otherwise functional failures are derived by joining only TestTypeID 1
                    // definitions to tests reported as failed, each named by its DefectCategory.
                    ListtestResult = (from resultlist in lstWarehouse_testGrading.Where(x => x.TestTypeID == 1)
                                      join testresult in lstTest on resultlist.TestID equals testresult.TestID
                                      where testresult.TestResult == false
                                      select new WarehouseGrading()
                                      {
                                          TestID = testresult.TestID,
                                          TestResult = testresult.TestResult,
                                          Test = resultlist.DefectCategory,
                                          TestParentID = resultlist.TestParentID,
                                          DefectCategory = resultlist.DefectCategory,
                                      }).ToList();

                    // Drops a top-level test when one of its children also failed, so only the
                    // more specific child is named. Example: parent 10 has children 11 and 12;
                    // failures 10 and 11 leave only 11, while a lone failure of 10 is kept.
                    var parentTest    = lstWarehouse_testGrading.Where(x => x.TestTypeID == 1).Where(x => x.TestParentID == 0).Select(x => x.TestID).ToList();
                    var parentTestWithChild = ListtestResult.Where(x => parentTest.Contains(x.TestParentID)).Select(x => x.TestParentID).Distinct().ToList();
                    ListtestResult = ListtestResult.Where(x => !parentTestWithChild.Contains(x.TestID)).ToList();
                }


                // The deduction comes from the single failed top-level test with the highest
                // PercentageDeduction, across all test types; IsDamage is false here, so the
                // filter matches failed results. With no such failure the deduction stays 0.
                var ResultDamageDv = (from resultlist in lstWarehouse_testGrading
                                      join testresult in lstTest on resultlist.TestID equals testresult.TestID
                                      where testresult.TestResult == IsDamage && resultlist.TestParentID == 0
                                      orderby resultlist.PercentageDeduction descending
                                      select new
                                      {
                                          PercentageDeduction = resultlist.PercentageDeduction,
                                          Test = resultlist.Test
                                      }).Take(1).ToList();
                int PercentageDeductionDv = 0;
                List<WarehouseGrading> ListDamageTest = new List<WarehouseGrading>();
                if (ResultDamageDv != null && ResultDamageDv.Count > 0)
                {
                    PercentageDeductionDv = ResultDamageDv[0].PercentageDeduction;
                }

                bool isgradeBER = false;
                if (lstWarehouse_InspectionGrade != null && lstWarehouse_InspectionGrade.Count > 0)
                {
                    // A cosmetic grade named exactly BER replaces the test-based deduction with
                    // the grade's own percentage and marks the order as BER for the quote-accept
                    // and re-inspection mails.
                    if (lstWarehouse_InspectionGrade.Where(x => x.TestID == obj.CosmeticGradeID).Select(x => x.GradeName).ToList().Contains("BER"))
                    {
                        PercentageDeductionDv = lstWarehouse_InspectionGrade.Where(x => x.TestID == obj.CosmeticGradeID).ToList()[0].PercentageDeduction;
                        isgradeBER = true;
                    }
                }

                dynamic DeviceFullPrice = 0;
                // With no catalog pricing ID the full price is 0, so every derived price below is
                // 0. Otherwise the first price row supplies both the pricing ID and the full
                // price, and an empty price list throws here.
                if (obj.CatalogPartnerPricingID == 0)
                {
                    DeviceFullPrice = 0;
                }
                else
                {
                    obj.CatalogPartnerPricingID = lstWarehousePrice[0].CatalogPartnerPricingID;
                    DeviceFullPrice = lstWarehousePrice[0].DeviceFullPrice;
                }
                decimal InspectedPrice = 0;
                // Example: a full price of 999 with a 15 percent deduction gives 999 - 149.85 =
                // 849.15, rounded up to 850 for ActualQuotedPrice. An ExtraPriseValue of 2 then
                // adds 17 to give 867, which becomes InspectedPrice.
                dynamic discountedPrice = Convert.ToDecimal(DeviceFullPrice) - (Convert.ToDecimal(DeviceFullPrice) * PercentageDeductionDv / 100);
                obj.ActualQuotedPrice = Convert.ToInt32(Math.Ceiling(decimal.Parse(discountedPrice + "")));
                discountedPrice = Math.Ceiling(decimal.Parse(discountedPrice + ""));
                discountedPrice = discountedPrice + (discountedPrice * obj.ExtraPriseValue / 100);

                if (IsPartner == false)
                    InspectedPrice = Math.Ceiling(decimal.Parse(discountedPrice + ""));
                else
                {
                    PercentageDeductionDv = 0;
                    InspectedPrice = Math.Floor(DeviceFullPrice);
                }
                // ActualPrice keeps the undeducted catalog price, while ActualQuotedPrice is the
                // deducted price before the extra percentage.
                obj.ActualPrice = Convert.ToInt32(DeviceFullPrice);

                obj.IsDamage = IsDamage;
                obj.InspectedPrice = Convert.ToInt32(InspectedPrice);
                obj.PercentageDeduction = PercentageDeductionDv;

                // Device attributes and test strings for the location lookup. When the lookup
                // returns a result, its grade and location overwrite the order's values.
                LocationModel objlocation = new LocationModel();
                objlocation.Capacity = obj.StorageCapacity + "" + obj.MeasurementUnitType;
                objlocation.Make = obj.DeviceVendor;
                objlocation.Model = obj.DeviceModel;
                objlocation.Color = obj.DeviceColor;
                objlocation.FailedTest = obj.FailedTest;
                objlocation.PassedTest = obj.PassedTest;
                objlocation.DeviceCategoryID = obj.DeviceCategoryID;

                if (lstWarehouse_InspectionGrade != null && lstWarehouse_InspectionGrade.Count > 0)
                {
                    // Cosmetic defects are the definitions whose TestID equals the selected grade,
                    // named by DefectCategory; they feed the cosmetic part of FailedTestNames.
                    var testGrade = lstWarehouse_InspectionGrade.Where(x => x.TestID == obj.CosmeticGradeID).ToList();

                    ListDamageTest = (from resultlist in lstWarehouse_testGrading
                                      join testresult in testGrade on resultlist.TestID equals testresult.TestID
                                      select new WarehouseGrading()
                                      {
                                          TestID = testresult.TestID,
                                          TestResult = false,
                                          TestParentID = resultlist.TestParentID,
                                          Test = resultlist.DefectCategory
                                      }).ToList();

                    // An unmatched CosmeticGradeID leaves GradeID 0 and Grade null for the
                    // location lookup.
                    objlocation.GradeID = lstWarehouse_InspectionGrade.Where(x => x.TestID == obj.CosmeticGradeID).FirstOrDefault()?.GradeID ?? 0;
                    objlocation.Grade = lstWarehouse_InspectionGrade.Where(x => x.TestID == obj.CosmeticGradeID).FirstOrDefault()?.GradeName;
                }

                LocationModel location = GetDeviceLocation_Tortevio(objlocation);
                if (location != null)
                {
                    obj.PhoneGradeID = location.GradeID;
                    obj.PhoneGrade = location.Grade;
                    obj.DeviceLocationID = location.DeviceLocationID;
                    obj.DeviceLocation = location.DeviceLocation;
                }

                var objUserData = new EnterpriseChannelMappingDetails();
                objUserData.EnterprisePartnerID = obj.EnterprisePartnerID;
                blCellDe_Common objc = new blCellDe_Common();
                // The partner's channel mapping supplies the currency, used only when positive,
                // and PaymentWithinDays for the mails. A null mapping leaves the currency
                // unchanged and passes null days.
                objUserData = objc.GetEnterpriseChannelMappingDetails(objUserData);
                if (objUserData != null)
                {
                    if (objUserData.CurrencyID > 0)
                    {
                        obj.CurrencyID = objUserData.CurrencyID;
                    }
                }

                blCellDe_Online objonline = new blCellDe_Online();
                // The label PDF is built from obj before the N/A IMEI and serial values are
                // cleared below, so the label sees them as received.
                objonline.SaveWarehouseLabelPDF(obj, Convert.ToInt32(obj.OrderDetailID));

                // IMEI and Serial number filtering .

                obj.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;
                obj.SerialNumber =  obj.SerialNumber == "N/A" ? null : obj.SerialNumber;

                // Categories above 1 read templates from the language folder with an _ITAD suffix;
                // for example, partner 5 with language 2 reads MailTemplateFolder +
                // "5/2_ITAD/WebsiteURL.json". A missing MailTemplateFolder setting throws on
                // ToString.
                string ITADFolderName = obj.DeviceCategoryID > 1 ? "_ITAD" : "";

                string strTemplateFolder = ConfigurationManager.AppSettings["MailTemplateFolder"].ToString();
                var websitecommon = JsonConvert.DeserializeObject<WebsiteCommon>(File.ReadAllText(HttpContext.Current.Server.MapPath(strTemplateFolder + obj.EnterprisePartnerID + "/" + LanguageID + ITADFolderName + "/WebsiteURL.json"), System.Text.Encoding.GetEncoding("iso-8859-1")));

                // The functional prefix and names, followed by an HTML line break, appear only
                // when functional failures exist; the cosmetic prefix is always added, even when
                // the cosmetic list is empty.
                obj.FailedTestNames = ((ListtestResult.Count > 0 ? websitecommon.FunctionalContent +
                                       string.Join(", ", ListtestResult.Select(x => x.Test).ToList()) + "<br/>" : "")
                                  + websitecommon.CosmeticContent + string.Join(", ", ListDamageTest.Select(x => x.Test).ToList()));

                // The text is URL-encoded only for the save call and decoded again right after it,
                // so the mails below receive the plain text.
                obj.FailedTestNames = obj.FailedTestNames != null ? HttpUtility.UrlEncode(obj.FailedTestNames) : obj.FailedTestNames;

                var inspectionResult = objms.SaveInspection(obj);

                List<SaveInspectionResponseModel> inspectionResponse = null;

                // The save returns JSON. A null, empty string or empty array leaves DeviceLocation
                // as set by the location lookup and is only logged.
                if (inspectionResult != null && inspectionResult != "[]" && inspectionResult != "")
                {
                    inspectionResponse = JsonConvert.DeserializeObject<List<SaveInspectionResponseModel>>(inspectionResult);
                    obj.DeviceLocation = inspectionResponse[0].DeviceLocation;
                }
                else
                {
                    loger.LogMessage("null response from saveinspection , Method : SaveInspection_Tortevio ", MessageType.Info);
                }
                
                obj.FailedTestNames = obj.FailedTestNames != null ? HttpUtility.UrlDecode(obj.FailedTestNames) : obj.FailedTestNames;
                // RetailSites is a comma-separated list of partner IDs matched as exact strings,
                // and listed partners get no mail. Every mail branch below splits it, so a missing
                // setting throws once a branch is reached.
                string retail_Sites = ConfigurationManager.AppSettings["RetailSites"];
                string partnerId = Convert.ToString(obj.EnterprisePartnerID);

                WarehouseInspected objinspect = new WarehouseInspected();
                // For a normal inspection, a quote above the inspected price triggers the
                // quote-accept request carrying the failed-test text; otherwise the plain
                // inspected mail is sent. The two status checks are exact opposites, so only one
                // of the two blocks runs.
                if (obj.OrderDetailStatus != Convert.ToString(ConfigurationManager.AppSettings["ReInspection"]))
                {
                    if (obj.QuotedPrice > obj.InspectedPrice)
                    {
                        if (!retail_Sites.Split(',').Contains(partnerId))
                        {
                            objinspect = GetWarehouseInspected(obj);
                            objinspect.DeviceCategoryID = obj.DeviceCategoryID; 
                            objinspect.PaymentWithinDays = objUserData?.PaymentWithinDays;
                            objinspect.IsBER = isgradeBER;
                            SendQuoteAccept(objinspect, obj.FailedTestNames);
                        }
                    }
                    else
                    {
                        if (!retail_Sites.Split(',').Contains(partnerId))
                        {
                            objinspect = GetWarehouseInspected(obj);
                            objinspect.PaymentWithinDays = objUserData?.PaymentWithinDays;
                            SendWarehouseInspectedMail(objinspect);
                        }
                    }
                }
                // A re-inspection compares the quote with the local InspectedPrice, the same
                // rounded value stored on obj; when the quote is higher, a variance report is
                // built for the mail.
                if (obj.OrderDetailStatus == Convert.ToString(ConfigurationManager.AppSettings["ReInspection"]))
                {
                    loger.LogMessage("Call to SendLocationNotification (ReInspection) , Method : SaveInspection_Tortevio ", MessageType.Info);
                    if (obj.QuotedPrice > InspectedPrice)
                    {
                        SelsaNor_ModelLayer.DeviceStatusRequest objdevice = new DeviceStatusRequest();
                        objdevice.SearchText = Convert.ToString(obj.OrderDetailID);
                        var reInspectionReport = GetReInspectionReport(objdevice);
                        blCellDe_Common objcomm = new blCellDe_Common();
                        var PhoneModels = objcomm.GetDeviceModel(null);
                        List<VarianceReportResponse> reportList = JsonConvert.DeserializeObject<List<VarianceReportResponse>>(reInspectionReport);

                        // Report rows are joined to the device model list by SKUID, so rows whose
                        // SKU has no model are dropped; the quoted and inspected device text both
                        // come from that one model.
                        var lstVarianceReport = (from f in reportList
                                            join s in PhoneModels on f.SKUID equals s.SKUID
                                            select new VarianceReportResponse
                                            {
                                                OrderDetailID = f.OrderDetailID,
                                                QuotedDevice = objcomm.ReturnDeviceInfo(s),
                                                InspectedDevice = objcomm.ReturnDeviceInfo(s),
                                                QuotedValue = f.QuotedValue,
                                                InspectedValue = f.InspectedValue,
                                                WarehouseINSPECTIONRESULT = objcomm.GetTestList(f.WarehouseINSPECTIONRESULT, null),
                                                FailedTest = f.FailedTest,
                                            }).ToList();

                        if (!retail_Sites.Split(',').Contains(partnerId))
                        {
                            objinspect = GetWarehouseInspected(obj);
                            objinspect.IsBER = isgradeBER;
                            objinspect.PaymentWithinDays = objUserData?.PaymentWithinDays;
                            Send_TortevioWarehouseReInspectedMail(objinspect, lstVarianceReport);
                        }
                    }
                    else
                    {
                        // This path sends the plain inspected mail without setting
                        // PaymentWithinDays or IsBER on objinspect here.
                        if (!retail_Sites.Split(',').Contains(partnerId))
                        {
                            objinspect = GetWarehouseInspected(obj);
                            SendWarehouseInspectedMail(objinspect);
                        }
                    }
                }
                // Returns the raw JSON from the save call, which may be empty or null, whether or
                // not a mail was sent.
                return inspectionResult;
            }
            catch (Exception e)
            {
                loger.LogMessage("API:blCelleDe_Warehouse, Method : SaveInspection, Exception : " + e.Message + ", Trace:" + e.StackTrace, MessageType.Error);
                // A bare throw rethrows the original exception with its stack after logging, so
                // callers still see the failure.
                throw;
            }
        }
    }
}
