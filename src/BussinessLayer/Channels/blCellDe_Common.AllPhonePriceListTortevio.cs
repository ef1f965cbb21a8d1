/*
 * Builds a phone price list for a partner by joining partner prices to phone models on SKUID. When
 * pass-test IDs are supplied, each row is expanded with the grading tests the device did not pass.
 * Grading rows are limited to test type 1 or the configured TestTypeID. The joined rows are either
 * priced by pass test or returned as they are, and any exception is logged and gives null.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using SelsaNor_ModelLayer;
using BussinessLayer.IChannel;
using System.Data;
using System.Net.Mail;
using System.Web;
namespace BussinessLayer.Channels
{
    #region Cell Channel Class
    public partial class blCellDe_Common : BussinessLayer.IChannel.ICellDe_Common
    {
          public List<Price> GetAllPhonePriceList_Tortevio(dynamic obj)
        {
            List<Price> PriceList = null;
            List<Price> PriceListFinal = null;
            try
            {
                List<PhoneModel> _models = GetAllPhoneModelList(obj);
                List<Price> _priceList = GetPartnerPriceList(obj);
                List<Grading> getGrading = getGradingDetail(obj);
                // A non-numeric setting throws here, and the catch then returns null.
                int TestTypeID = Convert.ToInt16(ConfigurationManager.AppSettings["TestTypeID"]);
                var _GradingTestType = getGrading.Where(x => x.TestTypeID == 1 || x.TestTypeID == TestTypeID).ToList();
                if (obj.PassTestIDs != null)
                {
                    if (obj.SKUID != null)
                    {
                        // The SKU filter is applied only in the pass-test branch.
                        _priceList = _priceList.Where(x => x.SKUID == obj.SKUID.Value).ToList();
                    }
                    // Empty entries are skipped below, so "3,,5," yields tests 3 and 5, while a
                    // non-integer entry makes Convert.ToInt32 throw.
                    string[] PassTest = obj.PassTestIDs.Value.Split(',');
                    List<PassTest> PassTestIDs = new List<PassTest>();
                    foreach (string test in PassTest)
                    {
                        if (!string.IsNullOrEmpty(test))
                        {
                            PassTest passtest = new PassTest();
                            passtest.TestID = Convert.ToInt32(test);
                            PassTestIDs.Add(passtest);
                        }
                    }
                    // Grading tests the device passed are dropped, so only the remaining tests and
                    // their percentage deductions reach the price rows.
                    _GradingTestType = _GradingTestType.Where(ds => !(PassTestIDs.Any(db => db.TestID == ds.TestID))).ToList();
                    // This is a left join: each price-model pair gets one row per remaining
                    // grading test of the same EnterprisePartnerID, or a single row with TestID 0,
                    // an empty Test and zero deduction when none remain.
                    PriceList = _priceList.Join(_models, f => f.SKUID, s => s.SKUID, (f, s) => new { f, s }).GroupJoin(_GradingTestType, a => a.f.EnterprisePartnerID, g => g.EnterprisePartnerID, (a, gr) => new { a, gr }).SelectMany(a => a.gr.DefaultIfEmpty(), (a, g) => new Price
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
                            PassTestIDs = (string)obj.PassTestIDs,
                        }
                    ).Distinct().ToList();
                }
                else
                {
                    // Without pass tests, each row carries only price and model fields, and its
                    // test fields keep their defaults.
                    PriceList = _priceList.Join(_models, f => f.SKUID, s => s.SKUID, (f, s) => new { f, s }).Select(a => new Price
                    {
                        EnterprisePartnerID = a.f.EnterprisePartnerID,
                        CatalogPartnerPricingID = a.f.CatalogPartnerPricingID,
                        DeviceFullPrice = a.f.DeviceFullPrice,
                        StartDate = a.f.StartDate,
                        EndDate = a.f.EndDate,
                        DeviceModelID = a.s.DeviceModelID,
                        SKUID = a.s.SKUID,
                    }).Distinct().ToList();
                }
                // Both flags must be present, and either default pricing is disallowed or the
                // device is available. For example, IsAllowedMcheckDefaultPrice false gives true
                // whatever the availability, and a missing flag gives false, so the joined list is
                // returned unchanged.
                dynamic isMcheckDevice = obj.IsMcheckDeviceAvailable != null && obj.IsAllowedMcheckDefaultPrice != null && (!Convert.ToBoolean(obj.IsAllowedMcheckDefaultPrice.Value) || Convert.ToBoolean(obj.IsMcheckDeviceAvailable.Value));
                if (isMcheckDevice)
                {
                    // An empty joined list leaves PriceListFinal null, so callers get null rather
                    // than an empty list.
                    if (PriceList != null && PriceList.Count > 0)
                    {
                        PriceListFinal = CalculatePricingByPassTestID_Tortevio(obj, PriceList);
                    }
                }
                else
                {
                    PriceListFinal = PriceList;
                }
                return PriceListFinal;
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: GetAllPhonePriceList_Tortevio, Exception: " + ex.Message, FileLogger.MessageType.Error);
                // Callers cannot tell a failure from an empty result on this path, since both give
                // null.
                return null;
            }
        }
    }
    #endregion
}
