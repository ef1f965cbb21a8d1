/*
 * Integration tests for the report endpoints of the warehouse, warehouse-x, online and payment
 * controllers. Most assertions read rows the service already holds. Some tests first write their
 * own rows through other endpoints and then read them back: an order and its re-inspection,
 * transaction notes, scanned devices, a captured image or a payment file. Random order ids and a
 * random enterprise make it unlikely that rows from earlier runs reach the Single and Sum checks.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class ReportTests
    {
        private const string Warehouse = "/api/blSelsaNor_Warehouse/";
        private const string WarehouseX = "/api/blCellDe_Warehouse_x/";
        private const string Payments = "/api/blCellDe_PaymentGeneration/";

        [Fact]
        public void WarehouseReportsHoldTheRecordsThatTheRequestSelects()
        {
            // An unfiltered call for partner 1 includes order detail 1. Adding OrderDetailStatus
            // narrows every row to that status, and partner 9 has no devices at all.
            JToken devices = Call(Warehouse + "GetDeviceReport", new { EnterprisePartnerID = 1 });
            Assert.Contains(devices, d => (int)d["OrderDetailID"] == 1);
            Assert.All(Call(Warehouse + "GetDeviceReport", new { EnterprisePartnerID = 1, OrderDetailStatus = "Shipped" }), d => Assert.Equal("Shipped", (string)d["OrderDetailStatus"]));
            Assert.Empty(Call(Warehouse + "GetDeviceReport", new { EnterprisePartnerID = 9 }));
            Assert.Equal("Per", (string)Call(Warehouse + "GetBackOfficeDeviceReport", new { EnterprisePartnerID = 1, OrderDetailID = 6 }).Single()["FirstName"]);
            // Assert.Subset takes the superset first: the quoted history may hold more orders, but
            // it must hold both 31 and 32.
            Assert.Subset(Call(Warehouse + "GetQuotedHistoryReport", new { EnterprisePartnerID = 1 }).Select(q => (int)q["OrderID"]).ToHashSet(), new[] { 31, 32 }.ToHashSet());
            Assert.Equal("Holm", (string)Call(Warehouse + "GetQuotedHistoryReportCustomerData", new { OrderID = 32 }).Single()["LastName"]);
            // Location history comes back in move order, so the last entry is the latest shelf.
            Assert.Equal(new[] { "Shelf A", "Shelf B" }, Call(Warehouse + "GetLocationHistoryReport", new { OrderDetailID = 1 }).Select(l => (string)l["ToLocation"]));
            Assert.Equal("175", (string)Call(Warehouse + "GetVarianceReport", new { OrderDetailID = 2 }).Single()["InspectedValue"]);
            // A fresh order quoted at 410 gets an order detail of its own, so the re-inspection
            // report below can be searched for exactly one row.
            int reInspected = (int)Call("/api/blCellDe_Retail/OrderCompleteTransaction", new { EnterprisePartnerID = 1, CustomerID = 2, SKUID = 101, QuotedPrice = 410, CatalogPartnerPricingID = 3, OrderDate = "2026-12-07" })[0]["OrderDetailID"];
            // Saving the inspection with test 3 failed and status ReInspection is what makes the
            // report list this order. It then shows an inspected value of 348 instead of the
            // quoted 410.
            Call(Warehouse + "SaveInspection", new { OrderDetailID = reInspected, EnterpriseID = 1, EnterprisePartnerID = 1, CustomerID = 2, DeviceCategoryID = 1, LanguageID = 1, SKUID = 101, CatalogPartnerPricingID = 3, QuotedPrice = 410, FailedTest = "3", PassedTest = "1,2", OrderDetailStatus = "ReInspection" });
            Assert.Equal(348, (int)Call(Warehouse + "GetReInspectionReport", new { SearchText = reInspected.ToString() }).Single()["InspectedValue"]);
            // The notice for this order is picked out of MailQueue by its subject. Its body must
            // show the quoted 410 and must not show 272.
            string mail = (string)Records("MailQueue").Single(m => (int?)m["OrderDetailID"] == reInspected && ((string)m["EmailSubject"]).Contains("re-inspected"))["EmailBodyContent"];
            Assert.Contains("410", mail);
            Assert.DoesNotContain("272", mail);
            Assert.Equal(new[] { "Nordic Refurb AS", "Baltic Phones OU" }, Call(Warehouse + "GetDeviceSalesReport", new { EnterprisePartnerID = 1 }).Select(s => (string)s["Buyer"]));
            // This random order detail id comes from a range no other test here draws from, so the
            // single captured image read below belongs to this run.
            int order = new Random().Next(70000, 80000);
            Call("/api/blCellDe_Online/CapturingConditionImages", new { OrderDetailID = order, Condition = "Cracked back" });
            Assert.Equal("Cracked back", (string)Call(Warehouse + "GetImageCapturedReport", new { OrderDetailID = order }).Single()["Condition"]);
            // Customer 2 resolves to one readable email address; an unknown customer gives an
            // empty list rather than an error.
            Assert.Equal("per.holm@example.com", (string)Call(Warehouse + "getCustomerDetailsByEmail", new { CustomerID = 2 }).Single()["EmailAddress"]);
            Assert.Empty(Call(Warehouse + "getCustomerDetailsByEmail", new { CustomerID = 77 }));
        }

        [Fact]
        public void TransactionReportNotesAreAddedAndReadBack()
        {
            // Notes go to a random order detail, so the read-back sees only the two notes added
            // here, in the order they were added.
            int order = new Random().Next(80000, 90000);
            Assert.Equal("Added", (string)Call(Warehouse + "AddTransactionReportNotes", new { OrderDetailID = order, Notes = "Customer called about the camera", UserID = 21 })[0]["Message"]);
            Call(Warehouse + "AddTransactionReportNotes", new { OrderDetailID = order, Notes = "Camera replaced", UserID = 22 });
            Assert.Equal(new[] { "Customer called about the camera", "Camera replaced" }, Call(Warehouse + "GetTransactionReportNotes", new { OrderDetailID = order }).Select(n => (string)n["Notes"]));
        }

        [Fact]
        public void WarehouseXReportsShowTheScannedDevicesAndTheLiteInspections()
        {
            // An IMEI for this run. Ticks has 18 digits for current dates, so dropping the first
            // five leaves 13, and with "35" in front the IMEI has 15 characters. The other two
            // devices append "1" and "2".
            string imei = "35" + DateTime.UtcNow.Ticks.ToString().Substring(5);
            // an enterprise of this test alone: the figures are those of its devices
            int enterprise = new Random().Next(1000, 100000);
            string day = DateTime.UtcNow.ToString("yyyy-MM-dd");
            // The first two devices share a manufacturer, with inspections of five and three
            // minutes; the third device is saved without inspection times.
            Call(WarehouseX + "SaveDeviceInformation_Warehouse_X_Lite", new { IMEI1 = imei, Manufacturer = "Apple", modelnumber = "iPhone X", storagePercent = "64 GB", IsOrderDetailCheck = false, EnterprisePartnerList = new[] { 1 }, EnterpriseID = enterprise, InspectionStartTime = "10:00:00", InspectionEndTime = "10:05:00" });
            Call(WarehouseX + "SaveDeviceInformation_Warehouse_X_Lite", new { IMEI1 = imei + "1", Manufacturer = "Apple", modelnumber = "iPhone X", storagePercent = "64 GB", IsOrderDetailCheck = false, EnterprisePartnerList = new[] { 1 }, EnterpriseID = enterprise, InspectionStartTime = "11:00:00", InspectionEndTime = "11:03:00" });
            Call(WarehouseX + "SaveDeviceInformation_Warehouse_X_Lite", new { IMEI1 = imei + "2", Manufacturer = "Samsung", modelnumber = "Galaxy S9", storagePercent = "64 GB", IsOrderDetailCheck = false, EnterprisePartnerList = new[] { 1 }, EnterpriseID = enterprise });
            Assert.Equal("iPhone X", (string)Call(WarehouseX + "GetWarehouse_xReport", new { EnterpriseID = enterprise, IMEI1 = imei }).Single()["modelnumber"]);
            Assert.Single(Call(WarehouseX + "GetWarehouse_x_Lite_Full_Report", new { EnterpriseID = enterprise, IMEI1 = imei }));
            JToken average = Call(WarehouseX + "GetAverageReport", new { EnterpriseID = enterprise });
            // Averages are grouped by manufacturer. The first two devices took 300 and 180
            // seconds, giving 240; the third has no times, so its average is empty.
            Assert.Equal(new[] { "Apple:2:240", "Samsung:1:" }, average.Select(a => a["Manufacturer"] + ":" + a["Devices"] + ":" + a["AverageInspectionSeconds"]));
            // All three saves fall on today's UTC date, so the hourly counts sum to 3 whatever
            // hour each lands in; another day has none.
            Assert.Equal(3, Call(WarehouseX + "GetHourlyReport", new { EnterpriseID = enterprise, Day = day }).Sum(h => (int)h["Devices"]));
            Assert.Empty(Call(WarehouseX + "GetHourlyReport", new { EnterpriseID = enterprise, Day = "2026-12-08" }));
            // Lite inspections of device L-1 come as a list: the first entry succeeds with
            // inspection type "1" and the second does not. For L-9, every entry has a null Data.
            JToken inspections = Call(WarehouseX + "GetWarehouse_xliteReport", new { DeviceID = "L-1" });
            Assert.True((bool)inspections[0]["IsSuccess"]);
            Assert.Equal("1", (string)inspections[0]["EnterPriseClientInspectionTypeID"]);
            Assert.False((bool)inspections[1]["IsSuccess"]);
            Assert.All(Call(WarehouseX + "GetWarehouse_xliteReport", new { DeviceID = "L-9" }), i => Assert.Equal(JTokenType.Null, i["Data"].Type));
        }

        [Fact]
        public void OnlineReportsShowTheDecryptedCustomer()
        {
            // An empty body lists every online report in the order below, with names and email in
            // readable form.
            JToken reports = Call("/api/blCellDe_Online/GetReports", new { });
            Assert.Equal(new[] { "Eva Lind", "Per Holm" }, reports.Select(r => (string)r["CompleteName"]));
            Assert.Equal("eva.lind@example.com", (string)reports[0]["EmailAddress"]);
            // A report without an IMEI shows "N/A" in IMEI1; its device information is a nested
            // list.
            Assert.Equal("N/A", (string)reports[1]["IMEI1"]);
            Assert.Equal("Galaxy S9", (string)reports[1]["DeviceInformation"][0]["Model"]);
            // RequestFrom "Retail" narrows the list to one report, order detail 2; note the key is
            // spelled OrderDetailId here.
            Assert.Equal(2, (int)Call("/api/blCellDe_Online/GetReports", new { RequestFrom = "Retail" }).Single()["OrderDetailId"]);
        }

        [Fact]
        public void APaymentFileIsRecordedWithItsPaymentsAndItsStatus()
        {
            // Partner 1 offers two payment types in this order, and one customer holds an account
            // of the second type.
            Assert.Equal(new[] { "Bank transfer", "PayPal" }, Call(Payments + "GetPaymentTypes", new { EnterprisePartnerID = 1 }).Select(t => (string)t["PaymentType"]));
            Assert.Equal("Per Holm", (string)Call(Payments + "GetCustomerPaymentType", new { EnterprisePartnerID = 1, PaymentType = "PayPal" }).Single()["AccountHolder"]);
            // The payment file covers order detail 2 for 175, and the single row of the reply
            // holds the new PaymentFileID.
            JToken file = Call(Payments + "AddPAymentFileDetails", new { EnterprisePartnerID = 1, PaymentType = "PayPal", FileName = Unique("paypal") + ".csv", OrderDetailIDs = "2", TotalAmount = 175 }).Single();
            int id = (int)file["PaymentFileID"];
            Assert.Equal("Generated", (string)Call(Payments + "GetPaymentFileDetails", new { PaymentFileID = id }).Single()["Status"]);
            // The whole returned file row is sent as the request body, so GetPaymentDetails finds
            // the payments from the fields that row carries.
            Assert.Equal(175, (int)Call(Payments + "GetPaymentDetails", file).Single()["Amount"]);
            // The status moves from "Generated" to "Paid" through UpdateFilePaymentStatus. A file
            // id that does not exist updates nothing and returns an empty list.
            Call(Payments + "UpdateFilePaymentStatus", new { PaymentFileID = id, Status = "Paid" });
            Assert.Equal("Paid", (string)Call(Payments + "GetPaymentStatus", new { PaymentFileID = id }).Single()["Status"]);
            Assert.Empty(Call(Payments + "UpdateFilePaymentStatus", new { PaymentFileID = 999999, Status = "Paid" }));
            // GetPhoneModel takes no body and lists the models by SKU.
            Assert.Contains(Call(Payments + "GetPhoneModel"), m => (int)m["SKUID"] == 101);
        }
    }
}
