/*
 * Checks the pricing and grading routes by sending requests through Gateway.Call and comparing the
 * JSON that comes back with expected test lists, deductions and quoted prices. Most routes take
 * the Cache query string after the method name, and the direct calculation routes do not. Each
 * quote test has a twin route with a suffixed name, and the expected prices of a twin differ by
 * one: one rounds the deducted price down, the other up. The expected values rest on the partner 1
 * seed data, such as test 3 being named Camera and SKU 103 pricing, which other test classes also
 * read.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class GradingTests
    {
        private const string Common = "/api/blCellDe_Common/";
        /// <summary>
        /// Query string appended after the method name of the cached lookups; the
        /// CalculatePricingByPassTestID routes are called without it.
        /// </summary>
        private const string Cache = "?EnterprisePartnerID=1&CacheManagerID=51";

        [Fact]
        public void GradingRulesOfACategory()
        {
            // Category 1 has grading rows for tests 1, 2, 3, 7 and 8 in that order, and category 2
            // has one row with a 25 percent deduction.
            Assert.Equal(new[] { 1, 2, 3, 7, 8 }, Call(Common + "getGradingDetail" + Cache, new { EnterprisePartnerID = 1, DeviceCategoryID = 1 }).Select(g => (int)g["TestID"]));
            Assert.Equal(new[] { 25 }, Call(Common + "getGradingDetail" + Cache, new { EnterprisePartnerID = 1, DeviceCategoryID = 2 }).Select(g => (int)g["PercentageDeduction"]));
        }

        [Theory]
        [InlineData("GetAllPhonePriceList")]
        [InlineData("GetAllPhonePriceList_Tortevio")]
        public void TheQuoteDeductsTheLargestFailedTest(string method)
        {
            // Passing tests 1 and 3 leaves test 2 as the failed test that sets the deduction. The
            // expected 175 fits a 250 base less 30 percent, and the 212/213 pair in
            // AnMCheckResultIsGradedIntoAQuote fits the same base less 15 percent: 250 × 0.85 =
            // 212.5.
            JToken quote = Call(Common + method + Cache, new { EnterprisePartnerID = 1, DeviceCategoryID = 1, SKUID = 103, PassTestIDs = "1,3", IsMcheckDeviceAvailable = true, IsAllowedMcheckDefaultPrice = true }).Single();
            Assert.Equal(2, (int)quote["TestID"]);
            Assert.Equal(30, (int)quote["PercentageDeduction"]);
            Assert.Equal("175", (string)quote["QuotedPrice"]);
        }

        [Fact]
        public void WithoutTestsThePriceListIsReturnedAsItIs()
        {
            JToken prices = Call(Common + "GetAllPhonePriceList" + Cache, new { EnterprisePartnerID = 1, DeviceCategoryID = 1 });
            // Without PassTestIDs every price row comes back unquoted, and duplicate SKU 101 rows
            // are both kept.
            Assert.Equal(new[] { 101, 101, 102, 103, 199 }, prices.Select(p => (int)p["SKUID"]));
            Assert.All(prices, p => Assert.Equal(JTokenType.Null, p["QuotedPrice"].Type));
        }

        /// <summary>
        /// Two pricing rows for the same SKU and full price that differ only in test and deduction,
        /// so they show which deduction is chosen when both tests fail.
        /// </summary>
        private static readonly object[] FailedTests =
        {
            new { SKUID = 101, DeviceFullPrice = "333", CatalogPartnerPricingID = 2, TestID = 2, PercentageDeduction = 30 },
            new { SKUID = 101, DeviceFullPrice = "333", CatalogPartnerPricingID = 2, TestID = 3, PercentageDeduction = 15 }
        };

        [Fact]
        public void TheTwinCalculationsRoundDownAndUp()
        {
            // Only test 1 passes, so tests 2 and 3 both fail and the larger 30 percent applies:
            // 333 × 0.70 = 233.1, giving 233 here and 234 from the suffixed twin.
            Assert.Equal("233", (string)Call(Common + "CalculatePricingByPassTestID", new { obj = new { PassTestIDs = "1" }, _listPricing = FailedTests })[0]["QuotedPrice"]);
            Assert.Equal("234", (string)Call(Common + "CalculatePricingByPassTestID_Tortevio", new { obj = new { PassTestIDs = "1" }, _listPricing = FailedTests })[0]["QuotedPrice"]);
            // An empty pass list fails both rows, and the deduction is still 30, the largest, not
            // the sum 45.
            Assert.Equal(30, (int)Call(Common + "CalculatePricingByPassTestID", new { obj = new { PassTestIDs = "" }, _listPricing = FailedTests })[0]["PercentageDeduction"]);
        }

        [Fact]
        public void AnEmptyPriceListQuotesNothing()
        {
            Assert.Empty((JArray)Call(Common + "CalculatePricingByPassTestID", new { obj = new { PassTestIDs = "1,3" }, _listPricing = new object[0] }));
            Assert.Empty((JArray)Call(Common + "CalculatePricingByPassTestID_Tortevio", new { obj = new { PassTestIDs = "1,3" }, _listPricing = new object[0] }));
        }

        /// <summary>
        /// Builds a success envelope whose Data holds the device readings and one passed Power
        /// diagnostic, in the shape the getPriceByUDID routes accept; only the SKU varies.
        /// </summary>
        private static object Diagnostics(int skuid)
        {
            return new
            {
                IsSuccess = true,
                Data = new
                {
                    EnterprisePartnerID = 1, CacheManagerID = 52, SKUID = skuid, LanguageID = 1, StoreID = "1", UserID = 11, LocationID = 1, UDI = "UDI-0001",
                    DeviceInformation = new object[]
                    {
                        new { DiagnosticName = "IMEI1", DiagnosticValue = "356938035643809" },
                        new { DiagnosticName = "SerialNumber", DiagnosticValue = "F2LXK1ABCD12" },
                        new { DiagnosticName = "OperatingSystem", DiagnosticValue = "iOS" },
                        new { DiagnosticName = "Capacity", DiagnosticValue = "64 GB" },
                        new { DiagnosticName = "UDID", DiagnosticValue = "UDI-0001" }
                    },
                    DiagnosticInformation = new object[] { new { DiagnosticID = 1, DiagnosticName = "Power", DiagnosticResult = "Pass" } }
                }
            };
        }

        [Theory]
        [InlineData("getPriceByUDID", "IsChecked")]
        [InlineData("getPriceByUDID_Tortevio", "IsSelected")]
        public void AnMCheckResultIsGradedIntoAQuote(string method, string checkedField)
        {
            JToken quote = Call(Common + method + Cache, Diagnostics(103));
            Assert.True((bool)quote["IsSuccess"]);
            // Test 3 fails with a 15 percent deduction, giving 212 when rounded down and 213 when
            // rounded up.
            Assert.Equal("1,2", (string)quote["PassTestId"]);
            Assert.Equal("3", (string)quote["FailTestId"]);
            Assert.Equal(15, (int)quote["PercentageDeduction"]);
            Assert.Equal(method == "getPriceByUDID" ? "212" : "213", (string)quote["QuotedPrice"]);
            Assert.Equal("356938035643809", (string)quote["IMEI"]);
            Assert.Equal(8, (int)quote["Declarations"].Single()["DeclarationID"]);
            Assert.False((bool)quote["Declarations"][0][checkedField]);
        }

        [Fact]
        public void MCheckGradingDefaultPricesTestNamesAndToolTips()
        {
            Assert.Equal(new[] { "B", "C" }, Call(Common + "GetMcheckPhoneGradingDetail", new { EnterprisePartnerID = 1 }).Select(g => (string)g["Grade"]));
            Assert.Equal("50", (string)Call(Common + "GetMcheckDefaultPricing", new { EnterprisePartnerID = 1 })[0]["DefaultPrice"]);
            // GetTestList returns the names of the ids after "-f_", joined with ", ", and an empty
            // string when there is no such part; here test 3 is Camera, and 1 and 2 are Power and
            // Screen.
            Assert.Equal("Camera", (string)Call(Common + "GetTestList", new { TestIds = "q_1,2-f_3" }));
            Assert.Equal("Power, Screen", (string)Call(Common + "GetTestList", new { TestIds = "q_3-f_1,2" }));
            Assert.Equal("", (string)Call(Common + "GetTestList", new { TestIds = "q_1,2" }));
            Assert.Equal(new[] { 2, 3 }, Call(Common + "GetTestToolTip", new { LanguageID = 1 }).Select(t => (int)t["TestID"]));
        }
    }
}
