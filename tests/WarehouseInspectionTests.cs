/*
 * Drives warehouse inspection pricing end to end. Orders are first created through the retail
 * channel's OrderCompleteTransaction. The Inspect helper then posts a full inspection body for one
 * order, with comma-separated failed and passed test IDs. The returned row gives the inspected
 * price, grade and shelf, and the tests read the stored OrderDetail and MailQueue records through
 * Records to check what was persisted. Other tests cover the grade, price, location and mail
 * lookups, the model-name trimming, and the unexpected-device route that opens a replacement
 * order.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class WarehouseInspectionTests
    {
        private const string Warehouse = "/api/blSelsaNor_Warehouse/";

        /// <summary>
        /// Builds the inspection body from fixed defaults for an iPhone X quoted at 320 under
        /// partner 1, then merges the extra object over it. JObject.Merge replaces values with the
        /// same name, which is how the tablet calls swap in category 2, SKU 104 and a 180 quote.
        /// Returns the first element of the response array.
        /// </summary>
        private static JToken Inspect(string method, int orderDetail, string failed, string passed, object extra = null)
        {
            JObject body = JObject.FromObject(new { OrderDetailID = orderDetail, EnterpriseID = 1, EnterprisePartnerID = 1, CustomerID = 2, DeviceCategoryID = 1, LanguageID = 1, SKUID = 101, CatalogPartnerPricingID = 2, QuotedPrice = 320, DeviceVendor = "Apple", DeviceModel = "iPhone X", StorageCapacity = 64, MeasurementUnitType = "GB", FailedTest = failed, PassedTest = passed });
            if (extra != null)
            {
                body.Merge(JObject.FromObject(extra));
            }
            // The body is sent as the JSON text from ToString rather than as an anonymous object.
            return Call(Warehouse + method, body.ToString())[0];
        }

        [Fact]
        public void AnInspectionGradesPricesAndPlacesTheDevice()
        {
            int orderDetail = (int)Call("/api/blCellDe_Retail/OrderCompleteTransaction", new { EnterprisePartnerID = 1, CustomerID = 2, SKUID = 101, QuotedPrice = 320, OrderDate = "2026-12-07" })[0]["OrderDetailID"];
            // Test 3 fails while 1 and 2 pass, and test 3 carries a 15 percent deduction, so 320 ×
            // 85 / 100 = 272, grade B, shelf B.
            JToken failed = Inspect("SaveInspection", orderDetail, "3", "1,2");
            Assert.Equal(272, (int)failed["InspectedPrice"]);
            Assert.Equal("B", (string)failed["PhoneGrade"]);
            Assert.Equal("Shelf B", (string)failed["DeviceLocation"]);
            JToken saved = Records("OrderDetail").Single(o => (int)o["OrderDetailID"] == orderDetail);
            Assert.Equal("Camera", (string)saved["FailedTestNames"]);
            Assert.Equal(15, (int)saved["PercentageDeduction"]);
            // The reduced price must also leave a queued mail for this order whose subject
            // contains "revised".
            Assert.Contains(Records("MailQueue"), m => (int?)m["OrderDetailID"] == orderDetail && ((string)m["EmailSubject"]).Contains("revised"));
            // Inspecting the same order again with every test passed restores the full 320 and
            // grade A, so a later inspection overrides the earlier result.
            JToken passed = Inspect("SaveInspection", orderDetail, "", "1,2,3");
            Assert.Equal(320, (int)passed["InspectedPrice"]);
            Assert.Equal("A", (string)passed["PhoneGrade"]);
            int tablet = (int)Call("/api/blCellDe_Retail/OrderCompleteTransaction", new { EnterprisePartnerID = 1, CustomerID = 2, SKUID = 104, QuotedPrice = 180, OrderDate = "2026-12-07" })[0]["OrderDetailID"];
            // The tablet fails test 4 and comes out at 162, a 10 percent cut from 180, yet keeps
            // grade A.
            JToken housing = Inspect("SaveInspection", tablet, "4", "", new { DeviceCategoryID = 2, SKUID = 104, CatalogPartnerPricingID = 5, QuotedPrice = 180, DeviceModel = "iPad Air 2" });
            Assert.Equal(162, (int)housing["InspectedPrice"]);
            Assert.Equal("A", (string)housing["PhoneGrade"]);
        }

        [Fact]
        public void TheVariantsTakeTheCosmeticGradeAndTheExtraPercentage()
        {
            int orderDetail = (int)Call("/api/blCellDe_Retail/OrderCompleteTransaction", new { EnterprisePartnerID = 1, CustomerID = 2, SKUID = 101, QuotedPrice = 320, OrderDate = "2026-12-07" })[0]["OrderDetailID"];
            // With test 2 failed and cosmetic grade 2, the price is 224, which is 320 less 30
            // percent.
            JToken frank = Inspect("SaveInspection_Frank", orderDetail, "2", "1,3", new { CosmeticGradeID = 2 });
            Assert.Equal(224, (int)frank["InspectedPrice"]);
            Assert.Equal("Shelf B", (string)frank["DeviceLocation"]);
            JToken tortevio = Inspect("SaveInspection_Tortevio", orderDetail, "3", "1,2", new { ExtraPriseValue = 10, CosmeticGradeID = 2 });
            Assert.Equal(300, (int)tortevio["InspectedPrice"]);
            // The stored ActualQuotedPrice stays at 272, the 15 percent deduction alone, while the
            // response shows 300 once the extra percentage is applied.
            Assert.Equal(272, (int)Records("OrderDetail").Single(o => (int)o["OrderDetailID"] == orderDetail)["ActualQuotedPrice"]);
            // Switching the cosmetic grade from 2 to 4 leaves the price at 300.
            Assert.Equal(300, (int)Inspect("SaveInspection_Tortevio", orderDetail, "3", "1,2", new { ExtraPriseValue = 10, CosmeticGradeID = 4 })["InspectedPrice"]);
            int tablet = (int)Call("/api/blCellDe_Retail/OrderCompleteTransaction", new { EnterprisePartnerID = 1, CustomerID = 2, SKUID = 104, QuotedPrice = 180, OrderDate = "2026-12-07" })[0]["OrderDetailID"];
            Assert.Equal(162, (int)Inspect("SaveInspection_Frank", tablet, "4", "", new { DeviceCategoryID = 2, SKUID = 104, CatalogPartnerPricingID = 5, QuotedPrice = 180, DeviceModel = "iPad Air 2", CosmeticGradeID = 4 })["InspectedPrice"]);
        }

        [Fact]
        public void InspectionLookups()
        {
            // The deductions for category 1 come back as 100, 30 and 15 in that order; the 15
            // matches the deduction saved for the failed camera test above.
            Assert.Equal(new[] { 100, 30, 15 }, Call(Warehouse + "InspectionTestDetails", new { EnterpriseID = 1, EnterprisePartnerID = 1, McheckInformationID = 0, DeviceCategoryID = 1, DeviceCategoryType = 0, OrderDate = "", LanguageID = 1 }).Select(t => (int)t["PercentageDeduction"]));
            Assert.Equal(4, Call(Warehouse + "InspectionDeviceInspectionGradeDetails_Tortevio", new { EnterpriseID = 1, EnterprisePartnerID = 1, McheckInformationID = 0, DeviceCategoryID = 1 }).Count());
            // Enterprise 2 has no grade rows, so the route answers with an empty array.
            Assert.Empty(Call(Warehouse + "InspectionDeviceInspectionGradeDetails_Frank", new { EnterpriseID = 2, EnterprisePartnerID = 1, McheckInformationID = 0 }));
            Assert.Equal("410", (string)Call(Warehouse + "GetPriceForWarehouseCatalogPriceID", new { CatalogPartnerPricingID = 3 })[0]["DeviceFullPrice"]);
            // GetDeviceLocation answers with a single object, read by key without [0].
            Assert.Equal("Shelf C", (string)Call(Warehouse + "GetDeviceLocation", new { Grade = "C" })["DeviceLocation"]);
            // For a quote that drops from 250 to 175, the route returns the customer's mail
            // address and the number of auto-accept days.
            JToken mail = Call(Warehouse + "GetWarehouseInspected", new { OrderDetailID = 2, CustomerID = 1, EnterprisePartnerID = 1, DeviceModel = "Galaxy S9", QuotedPrice = 250, InspectedPrice = 175 });
            Assert.Equal("eva.lind@example.com", (string)mail["EmailAddress"]);
            Assert.Equal(5, (int)mail["QuoteAutoAcceptDays"]);
        }

        [Fact]
        public void DeviceModelDropsTheVendorAndAnIpadsCapacity()
        {
            // The leading vendor and the trailing "64 GB" are both removed from the iPad name. In
            // the second case the model doesn't start with its vendor and isn't an iPad, so it
            // comes back unchanged. The body keys here are lower-case.
            Assert.Equal("iPad Air 2", (string)Call(Warehouse + "DeviceModel", new { model = "Apple iPad Air 2 64 GB", vendor = "Apple", capacity = 64, MeasurementUnitType = "GB" }));
            Assert.Equal("Galaxy S10 128 GB", (string)Call(Warehouse + "DeviceModel", new { model = "Galaxy S10 128 GB", vendor = "Samsung", capacity = 128, MeasurementUnitType = "GB" }));
        }

        [Fact]
        public void AnUnexpectedDeviceGetsANewOrderPricedFromThePartnerList()
        {
            // Replaces order 5's device with SKU 103. The partner price of 250 lands in
            // ActualQuotedPrice, and ExtraPriseValue 10 lifts QuotedPrice to 250 × 110 / 100 =
            // 275.
            JToken added = Call(Warehouse + "AddUnexpectedDevice", new { EnterprisePartnerID = 1, CacheManagerID = 1, SKUID = 103, ExtraPriseValue = 10, CustomerID = 1, OrderDetailID = 5, DeviceModelFullName = "Apple iPhone X 64 GB", NewDeviceModelFullName = "Samsung Galaxy S9 64 GB", DeviceCategoryID = 1 })[0];
            JToken order = Records("OrderDetail").Single(o => (int)o["OrderDetailID"] == (int)added["OrderDetailID"]);
            Assert.Equal(275, (int)order["QuotedPrice"]);
            Assert.Equal(250, (int)order["ActualQuotedPrice"]);
            // The new order points back to order 5, and the customer mail about a different device
            // is keyed to 5, not to the new ID.
            Assert.Equal(5, (int)order["ReplacesOrderDetailID"]);
            Assert.Contains(Records("MailQueue"), m => (int?)m["OrderDetailID"] == 5 && ((string)m["EmailSubject"]).Contains("different device"));
            // This variant is sent no extra value, so its new order is quoted at the plain 250.
            JToken selsanor = Call(Warehouse + "AddUnexpectedDevice_Selsanor", new { EnterprisePartnerID = 1, CacheManagerID = 1, SKUID = 103, CustomerID = 2, OrderDetailID = 6 })[0];
            Assert.Equal(250, (int)Records("OrderDetail").Single(o => (int)o["OrderDetailID"] == (int)selsanor["OrderDetailID"])["QuotedPrice"]);
        }
    }
}
