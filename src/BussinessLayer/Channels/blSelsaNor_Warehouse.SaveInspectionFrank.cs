/*
 * Prices and records one warehouse inspection of a traded-in device, then sends the matching
 * customer mail. The order's quote-expiry status and catalog pricing are loaded first, and the
 * comma-separated failed and passed test IDs are parsed into one list of results. Those results
 * and the partner's test and cosmetic-grade tables then give a percentage deduction and a list of
 * failed test names. The inspected price is the floored quoted price less that percentage. Grade,
 * storage location and currency are copied onto the order, a label PDF is saved, and the
 * inspection is saved through the transaction service, whose result is returned.
 */
using SelsaNor_ModelLayer;
using IntegrationService.MsServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using FileLogger;
using BussinessLayer;
using BussinessLayer.IChannel;
using BussinessLayer.Channels;

namespace BussinessLayer.Channels
{
    public partial class blSelsaNor_Warehouse : IChannel.ISelsaNorWarehouse
    {
        public object SaveInspection_Frank(OrderDetails obj, HttpRequestHeaders headers)
        {
            var msg = JsonConvert.SerializeObject(obj);
            loger.LogMessage("API:CelleDe_Gateway, Method : SaveInspection_Frank ,Object Pass : " + msg, MessageType.Info);
            try
            {
                bool IsDamage = false;
                bool IsEstimationError = false;
                IntegrationService.MsServices.msTransaction_MS msClient = new IntegrationService.MsServices.msTransaction_MS();
                // The expiry status and received date are read from the first element of the
                // returned JSON array, so the service must return at least one row.
                var _expire = msClient.GetQuoteExpiredStatus(obj);
                List<dynamic> _expirestatuslist = JsonConvert.DeserializeObject<List<dynamic>>(_expire);
                obj.QuoteExpireStatus = _expirestatuslist[0].QuoteExpireStatus;
                obj.RecievedDateUTC = _expirestatuslist[0].RecievedDateUTC;

                dynamic price = GetPriceForWarehouseCatalogPriceID(obj);

                List<WarehousePricing> _listwarehousePrice = JsonConvert.DeserializeObject<List<WarehousePricing>>(price);
                List<TestData> results = new List<TestData>();
                // Parsing trims one trailing comma, so "3,5," gives tests 3 and 5; an empty entry
                // such as in "3,,5" makes Convert.ToInt32 throw, which reaches the catch below.
                if (!(string.IsNullOrWhiteSpace(obj.FailedTest)))
                {
                    results = obj.FailedTest.TrimEnd(',').Split(',').Select(sValue => new TestData
                    {
                        TestID = Convert.ToInt32(sValue),
                        TestResult = false
                    }).ToList();
                }
                List<TestData> resultP = new List<TestData>();
                if (!(string.IsNullOrWhiteSpace(obj.PassedTest)))
                {
                    resultP = obj.PassedTest.TrimEnd(',').Split(',').Select(sValue => new TestData
                    {
                        TestID = Convert.ToInt32(sValue),
                        TestResult = true
                    }).ToList();
                }
                // Passed results are copied after the failed ones, so results holds every reported
                // test, with failed entries first.
                foreach (var data in resultP)
                {
                    TestData instance = new TestData();

                    instance.TestID = data.TestID;
                    instance.TestResult = data.TestResult;
                    
                    results.Add(instance);
                }
                List<WarehouseGrading> _testGrading = InspectionTestDetails(obj.EnterpriseID, obj.EnterprisePartnerID, obj.McheckInformationID, obj.DeviceCategoryID, obj.DeviceCategoryType, "", 1);
                List<DeviceInspectionGrade> _gradelist = InspectionDeviceInspectionGradeDetails_Frank(obj.EnterpriseID, obj.EnterprisePartnerID, obj.McheckInformationID);
                List<WarehouseGrading> _testGradingResult = new List<WarehouseGrading>();
                loger.LogMessage("API:CelleDe_Gateway, Method : SaveInspection_Frank , : Check Warehouse-x Request or not", MessageType.Info);
                // A missing setting converts to false; the caller's diagnostic list is used only
                // when both the request flag and this setting are true.
                var IsWarehouseXRequest = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsWarehouse_xRequest"]);
                loger.LogMessage("API:CelleDe_Gateway, Method : SaveInspection_Frank , : Check Warehouse-x Request or not , IsWarehouse_xRequest : " + IsWarehouseXRequest.ToString(), MessageType.Info);
                if (obj.IsWarehouse_xRequest && IsWarehouseXRequest)
                {
                    loger.LogMessage("API:CelleDe_Gateway, Method : SaveInspection_Frank , : Inside Warehouse-x Check", MessageType.Info);
                    _testGradingResult = obj.diagnosticResultWithName;
                }
                else
                {
                    // Only failed tests that also exist in the partner's grading table are kept,
                    // each paired with its name and parent ID.
                    _testGradingResult =
                   (from e in _testGrading
                    join d in results on e.TestID equals d.TestID
                    where d.TestResult == false
                    select new WarehouseGrading
                    {
                        TestID = d.TestID,
                        TestResult = d.TestResult,
                        Test = e.Test,
                        TestParentID = e.TestParentID
                    }).ToList();

                    // Top-level tests are those with TestParentID 0.
                    List<int> parentTest = _testGrading.Where(x => x.TestParentID == 0).Select(x => x.TestID).ToList();

                    List<int> parentTestWithChild = _testGradingResult.Where(x => parentTest.Contains(x.TestParentID)).Select(x => x.TestParentID).Distinct().ToList();

                    // A failed parent is dropped when one of its children also failed, so only the
                    // more specific name is reported. Example: parent 10 and child 11 (parent 10)
                    // both fail; 10 is in parentTestWithChild, so only 11 remains.
                    _testGradingResult = _testGradingResult.Where(x => !parentTestWithChild.Contains(x.TestID)).ToList();
                }

                // IsDamage is false here, so this picks failed top-level tests and keeps only the
                // single largest deduction rather than a sum. Failed parents worth 20 and 35
                // percent give 35.
                var _resultPercentage =
                 (from e in _testGrading
                  join d in results on e.TestID equals d.TestID
                  where d.TestResult == IsDamage
                         && e.TestParentID == 0
                  orderby e.PercentageDeduction descending
                  select new
                  {
                      PercentageDeduction = e.PercentageDeduction,
                      Test = e.Test
                  }).Take(1).ToList();

                loger.LogMessage("API:CelleDe_Gateway, Method : SaveInspection_Frank , :  _resultPercentage : " + _resultPercentage, MessageType.Info);
                int _percentage = 0;
                // With no failed top-level test the deduction stays 0 and the device keeps its
                // full quoted price.
                if (_resultPercentage != null && _resultPercentage.Count > 0)
                {
                    _percentage = _resultPercentage[0].PercentageDeduction;
                }
                if (_gradelist != null && _gradelist.Count > 0)
                {
                    // A cosmetic grade named "BER" overrides the test-based deduction with the
                    // grade's own percentage. It also replaces the failed-test list with the
                    // grading-table entries joined on that grade's TestID. The Contains check
                    // ensures _gradedetails has at least one row before index 0 is read.
                    if (_gradelist.Where(x => x.TestID == obj.CosmeticGradeID).Select(x => x.GradeName).ToList().Contains("BER"))
                    {
                        var _gradedetails = _gradelist.Where(x => x.TestID == obj.CosmeticGradeID).ToList();
                        _percentage = _gradedetails[0].PercentageDeduction;

                        _testGradingResult =
                           (from e in _testGrading
                            join d in _gradedetails on e.TestID equals d.TestID
                            select new WarehouseGrading
                            {
                                TestID = d.TestID,
                                TestResult = false,
                                Test = e.Test,
                                TestParentID = e.TestParentID
                            }
                           ).ToList();
                    }
                }

                dynamic _quotedprice = 0;
                // A zero CatalogPartnerPricingID forces a quoted price of 0. Otherwise the first
                // pricing row supplies both the pricing ID written back to the order and the full
                // device price.
                if (obj.CatalogPartnerPricingID == 0)
                    _quotedprice = 0;
                else
                {
                    obj.CatalogPartnerPricingID = _listwarehousePrice[0].CatalogPartnerPricingID;
                    _quotedprice = _listwarehousePrice[0].DeviceFullPrice;
                }

                decimal _price = 0;
                // Example: a quoted price of 999 with a 15 percent deduction gives 999 - 149.85 =
                // 849.15.
                dynamic _discountedprice = Convert.ToDecimal(_quotedprice) - ((Convert.ToDecimal(_quotedprice) * _percentage) / 100);
                loger.LogMessage("API:CelleDe_Gateway, Method : SaveInspection_Frank , :  price : " + _discountedprice, MessageType.Info);
                // IsEstimationError is false here, so the discounted price is floored, 849.15
                // becoming 849. The other branch would floor the quoted price and clear the
                // deduction.
                if (!IsEstimationError)
                {
                    _price = Math.Floor(_discountedprice);

                }
                else
                {
                    _percentage = 0;
                    _price = Math.Floor(_quotedprice);
                }
                loger.LogMessage("API:CelleDe_Gateway, Method : SaveInspection_Frank , :  InspectedPrice : " + _price, MessageType.Info);
                msg = JsonConvert.SerializeObject(new BoxDetailWarehouse
                {
                    EnterprisePartnerID = obj.EnterprisePartnerID,
                    DeviceVendorID = obj.DeviceVendorID,
                    DeviceVendor = obj.DeviceVendor
                });
                loger.LogMessage("API:CelleDe_Gateway, Method : SaveInspection_Frank , :  _BoxDetailWarehouse : " + msg, MessageType.Info);
                // ActualPrice keeps the undiscounted quote, InspectedPrice the floored result and
                // PercentageDeduction the percentage applied. These are the values passed to
                // SaveInspection.
                obj.ActualPrice = Convert.ToInt32(_quotedprice);
                obj.IsDamage = IsDamage;
                obj.InspectedPrice = Convert.ToInt32(_price);
                obj.PercentageDeduction = _percentage;

                LocationModel _location = new LocationModel();
                // Capacity is the storage capacity joined directly to its measurement unit.
                _location.Capacity = obj.StorageCapacity + obj.MeasurementUnitType;
                _location.Make = obj.DeviceVendor;
                _location.Model = obj.DeviceModel;
                _location.Color = obj.DeviceColor;
                _location.FailedTest = obj.FailedTest;
                _location.PassedTest = obj.PassedTest;

                msg = JsonConvert.SerializeObject(_location);
                loger.LogMessage("API:CelleDe_Gateway, Method : SaveInspection_Frank , :  Location Model  : " + msg, MessageType.Info);
                if (_gradelist != null && _gradelist.Count > 0)
                {
                    // When no grade matches CosmeticGradeID, GradeID falls back to 0 and Grade to
                    // null.
                    _location.GradeID = _gradelist.Where(x => x.TestID == obj.CosmeticGradeID).FirstOrDefault()?.GradeID ?? 0;
                    _location.Grade = _gradelist.Where(x => x.TestID == obj.CosmeticGradeID).FirstOrDefault()?.GradeName;
                }
                msg = JsonConvert.SerializeObject(_location);
                loger.LogMessage("API:CelleDe_Gateway, Method : SaveInspection_Frank , :  Location Model With Grade  : " + msg, MessageType.Info);
                var objDeviceLocation = GetDeviceLocation_Frank(_location);
                // The order's grade and location fields are overwritten only when a location is
                // found; otherwise they keep their incoming values.
                if (objDeviceLocation != null)
                {
                    obj.PhoneGradeID = objDeviceLocation.GradeID;
                    obj.PhoneGrade = objDeviceLocation.Grade;
                    obj.DeviceLocationID = objDeviceLocation.DeviceLocationID;
                    obj.DeviceLocation = objDeviceLocation.DeviceLocation;
                }
                loger.LogMessage("API:CelleDe_Gateway, Method : SaveInspection_Frank , :  GetDeviceLocation_Frank  : " + objDeviceLocation, MessageType.Info);

                blCellDe_Common objCommonBl = new blCellDe_Common();
                EnterpriseChannelMappingDetails objDetailMapping = new EnterpriseChannelMappingDetails();
                objDetailMapping.EnterprisePartnerID = obj.EnterprisePartnerID;
                objDetailMapping = objCommonBl.GetEnterpriseChannelMappingDetails(objDetailMapping);
                if (objDetailMapping != null)
                {
                    // The partner's currency replaces the order's only when the mapping exists and
                    // has a positive CurrencyID.
                    if (objDetailMapping.CurrencyID > 0)
                    {
                        obj.CurrencyID = objDetailMapping.CurrencyID;
                    }
                }

                blCellDe_Online objOnline = new blCellDe_Online();
                // The label is saved before the "N/A" placeholders are cleared, so it receives
                // IMEI and serial number as sent.
                objOnline.SaveWarehouseLabelPDF(obj, Convert.ToInt32(obj.OrderDetailID));
                obj.IMEI = obj.IMEI == "N/A" ? null : obj.IMEI;
                obj.SerialNumber = obj.SerialNumber == "N/A" ? null : obj.SerialNumber;
                // FailedTestNames comes from whichever list won above: the Warehouse-x
                // diagnostics, the filtered failed tests or the BER grade entry. It is saved with
                // the order and passed to the quote mail.
                obj.FailedTestNames = string.Join(", ", _testGradingResult.Select(x => x.Test).ToList());
                msg = JsonConvert.SerializeObject(obj);
                loger.LogMessage("API:CelleDe_Gateway, Method : SaveInspection_Frank , :  Call SaveInspection  With: " + msg, MessageType.Info);
                // The inspection is saved before any mail is sent. A failure in the later mail or
                // report steps still throws from this method even though the save has already
                // happened.
                var inspectionResult = msClient.SaveInspection(obj);
                var _retailsites = ConfigurationManager.AppSettings["RetailSites"];
                loger.LogMessage("API:CelleDe_Gateway, Method : SaveInspection_Frank , :  RetailSites " + _retailsites, MessageType.Info);
                var _enterprisepartnerid = Convert.ToString(obj.EnterprisePartnerID);
                // Outside re-inspection, a price below the customer's quote sends a quote-accept
                // request with the failed test names; any other price sends the plain inspected
                // mail. The partner ID must exactly match an entry of the comma-separated
                // RetailSites setting to suppress either mail, so a space next to a comma prevents
                // a match.
                if (obj.OrderDetailStatus != Convert.ToString(ConfigurationManager.AppSettings["ReInspection"]))
                {
                    if (obj.QuotedPrice > _price && !_retailsites.Split(',').Contains(_enterprisepartnerid))
                    {
                        var objWarehouseInspected = GetWarehouseInspected(obj);
                        SendQuoteAccept(objWarehouseInspected, obj.FailedTestNames);
                    }
                    else
                    {
                        if (!_retailsites.Split(',').Contains(_enterprisepartnerid))
                        {
                            var objWarehouseInspected = GetWarehouseInspected(obj);
                            SendWarehouseInspectedMail(objWarehouseInspected);
                        }
                    }
                }

                // For a re-inspection, a variance report is built from the re-inspection rows
                // before deciding on mail, so it is also built for retail partners, who receive
                // nothing.
                if (obj.OrderDetailStatus == Convert.ToString(ConfigurationManager.AppSettings["ReInspection"]))
                {
                    DeviceStatusRequest _obj = new DeviceStatusRequest();
                    _obj.SearchText = Convert.ToString(obj.OrderDetailID);
                    dynamic _reinspdata = GetReInspectionReport(_obj);
                    blCellDe_Common objcomm = new blCellDe_Common();
                    dynamic _model = objcomm.getPhoneModelList();
                    List<PhoneModel> _listmodel = JsonConvert.DeserializeObject<List<PhoneModel>>(_model);
                    List<VarianceReportResponse> _list = JsonConvert.DeserializeObject<List<VarianceReportResponse>>(_reinspdata);
                    // Rows whose SKUID has no phone model are dropped by the join. QuotedDevice
                    // and InspectedDevice both take the same model name, and the inspection result
                    // is turned into a test list by the common layer.
                    List<VarianceReportResponse> _listvariancereport = (from f in _list
                                                                        join s in _listmodel on f.SKUID equals s.SKUID
                                                                        select new VarianceReportResponse
                                                                        {
                                                                            OrderDetailID = f.OrderDetailID,
                                                                            QuotedDevice = s.DeviceModelFullName,
                                                                            InspectedDevice = s.DeviceModelFullName,
                                                                            QuotedValue = f.QuotedValue,
                                                                            InspectedValue = f.InspectedValue,
                                                                            WarehouseINSPECTIONRESULT = objcomm.GetTestList(f.WarehouseINSPECTIONRESULT, null),
                                                                            FailedTest = f.FailedTest
                                                                        }).ToList();
                    if (!_retailsites.Split(',').Contains(_enterprisepartnerid))
                    {
                        var objWarehouseInspected = GetWarehouseInspected(obj);
                        SendWarehouseReInspectedMail(objWarehouseInspected, _listvariancereport);
                    }
                }
                return inspectionResult;
            }
            catch (Exception ex)
            {
                // The error is logged with message and stack trace, and the bare throw rethrows it
                // with its original stack intact.
                loger.LogMessage("API:blCelleDe_Warehouse, Method : SaveInspection, Exception : " + ex.Message + ", Trace:" + ex.StackTrace, MessageType.Error);
                throw;
            }
        }
    }
}
