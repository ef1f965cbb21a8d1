/*
 * Builds a price list for phones by joining partner price rows with phone models on SKUID, then
 * optionally charging deductions for the grading tests a device did not pass. The same dynamic
 * request object is passed to every helper and read for its pass-test IDs, SKU filter and two
 * device flags. When pass-test IDs are present, each price row is matched with the partner's
 * grading tests that were not passed, and when the flags require it the rows go through
 * CalculatePricingByPassTestID. Any exception makes the method return null.
 */
using BussinessLayer.IChannel;
using SelsaNor_ModelLayer;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common: ICellDe_Common
    {
        /// <summary>
        /// The members PassTestIDs, SKUID, IsMcheckDeviceAvailable and IsAllowedMcheckDefaultPrice
        /// are read through .Value, so each must be null or carry a Value property.
        /// </summary>
        public List<Price> GetAllPhonePriceList(dynamic obj)
        {
            List<Price> _PriceList = null;
            List<Price> _PriceListFinal = null;
            try
            {
                List<PhoneModel> _PhoneModelList = GetAllPhoneModelList(obj);
                List<Price> _PartnerPriceList = GetPartnerPriceList(obj);
                List<Grading> _GradingList = getGradingDetail(obj);
                // A missing setting converts to 0 rather than throwing.
                var TestTypeID = Convert.ToInt16(ConfigurationManager.AppSettings["TestTypeID"]); // pass test type id. 
                // Keeps grading rows of test type 1 plus the configured type; if the setting is
                // also 1, only type 1 remains.
                var _GradingTestType = _GradingList.Where(x => x.TestTypeID == 1 || x.TestTypeID == TestTypeID).ToList();
                if (obj.PassTestIDs != null)
                {
                    if (obj.SKUID != null)
                    {
                        // The SKU filter applies only on the pass-test path; the else branch
                        // prices every SKU.
                        _PartnerPriceList = _PartnerPriceList.Where(x => x.SKUID == obj.SKUID.Value).ToList();
                    }
                    // For example, "3,5," splits into "3", "5" and "", and the empty entry is
                    // skipped below; a non-numeric entry throws in Convert.ToInt32 and ends in the
                    // catch.
                    string[] PassTestIDs = obj.PassTestIDs.Value.Split(',');
                    List<PassTest> passTests = new List<PassTest>();
                    foreach (var item in PassTestIDs)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            var pass = new PassTest()
                            {
                                TestID = Convert.ToInt32(item)
                            };
                            passTests.Add(pass);
                        }
                    }
                    // With passed tests 3 and 5, grading rows for tests 3 and 5 drop out, leaving
                    // only failed or untested ones.
                    _GradingTestType = _GradingTestType.Where(ds => !passTests.Any(db => db.TestID == ds.TestID)).ToList();
                    // GroupJoin with DefaultIfEmpty is a left join: a price row yields one Price
                    // per remaining grading test of the same partner, or one row with test fields
                    // zeroed or empty when none remain.
                    _PriceList = (from f in _PartnerPriceList
                                  join s in _PhoneModelList on f.SKUID equals s.SKUID
                                  select new { f, s }).GroupJoin(
                                                          _GradingTestType,
                                                         a => a.f.EnterprisePartnerID,
                                                         g => g.EnterprisePartnerID,
                                                         (a, gr) => new { a, gr }).SelectMany(

                                    x => x.gr.DefaultIfEmpty(), (a, g) => new Price()
                                    {
                                        EnterprisePartnerID = a.a.f.EnterprisePartnerID,
                                        CatalogPartnerPricingID = a.a.f.CatalogPartnerPricingID,
                                        DeviceFullPrice = a.a.f.DeviceFullPrice,
                                        StartDate = a.a.f.StartDate,
                                        EndDate = a.a.f.EndDate,
                                        DeviceModelID = a.a.s.DeviceModelID,
                                        SKUID = a.a.s.SKUID,
                                        TestID = g == null ? 0 : g.TestID,
                                        Test = g == null ? "" : g.Test,
                                        TestSequenceID = g == null ? 0 : g.TestSequenceID,
                                        PercentageDeduction = g == null ? 0 : g.PercentageDeduction,
                                        PassTestIDs = obj.PassTestIDs
                                    }).Distinct()
                                              .ToList();
                }
                else
                {
                        // Without pass-test IDs the test fields are left unset.
                        _PriceList = (from f in _PartnerPriceList
                                      join s in _PhoneModelList on f.SKUID equals s.SKUID
                                      select new Price() { EnterprisePartnerID = f.EnterprisePartnerID, CatalogPartnerPricingID = f.CatalogPartnerPricingID, DeviceFullPrice = f.DeviceFullPrice, StartDate = f.StartDate, EndDate = f.EndDate, DeviceModelID = s.DeviceModelID, SKUID = s.SKUID }).Distinct()
                                               .ToList();
                }
                // Recalculates only when both flags are present and either default pricing is
                // disallowed or the device is available; an empty list here leaves the result
                // null.
                if(obj.IsMcheckDeviceAvailable != null && obj.IsAllowedMcheckDefaultPrice != null && (!Convert.ToBoolean(obj.IsAllowedMcheckDefaultPrice.Value) || Convert.ToBoolean(obj.IsMcheckDeviceAvailable.Value)))
                {
                    if (_PriceList != null && _PriceList.Count > 0)
                    {
                        _PriceListFinal = CalculatePricingByPassTestID(obj, _PriceList);
                    }
                }
                else
                {
                    _PriceListFinal = _PriceList;
                }
                return _PriceListFinal;
            }
            catch (Exception ex)
            {
                // Callers cannot tell a failure from the null returned for an empty list above.
                return null;
            }
        }
    }
}
