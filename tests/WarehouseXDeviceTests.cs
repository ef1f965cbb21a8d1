/*
 * These tests follow a device through intake. A retail order is placed with an IMEI, and a scanned
 * device with that IMEI is saved and matched to it. The device is then bulk-checked for lost,
 * stolen and lock flags, and finally its diagnostics are inserted, graded and labelled. Side
 * effects are confirmed by reading stored rows through Records. New IMEIs are built from the clock
 * so every run creates fresh orders. The fixed IMEIs belong to seeded orders 6 and 5.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class WarehouseXDeviceTests
    {
        /// <summary>
        /// This is the route prefix shared by all the device endpoints.
        /// </summary>
        private const string WarehouseX = "/api/blCellDe_Warehouse_x/";

        /// <summary>
        /// Places a completed order for customer 2 with SKU 103 at 250 for the given IMEI. It
        /// returns the first row's OrderDetailID so that a later scan of the same IMEI has an order
        /// to match.
        /// </summary>
        private static int NewOrder(string imei)
        {
            return (int)Call("/api/blCellDe_Retail/OrderCompleteTransaction", new { EnterprisePartnerID = 1, CustomerID = 2, SKUID = 103, IMEI = imei, QuotedPrice = 250, LanguageID = 1, CatalogPartnerPricingID = 4 })[0]["OrderDetailID"];
        }

        [Fact]
        public void AScannedDeviceIsMatchedToItsOrderSavedAndReceived()
        {
            // The number is "35" plus the tick count from its sixth digit on. With an 18-digit
            // tick count this gives 2 + 13 = 15 digits.
            string imei = "35" + DateTime.UtcNow.Ticks.ToString().Substring(5);
            int orderDetail = NewOrder(imei);
            // The scan is sent with IsWMSReceived true. The test then expects the matched order to
            // move to WarehouseReceived.
            JToken device = Call(WarehouseX + "SaveDeviceInformation", new { IMEI1 = imei, Make = "Samsung", Manufacturer = "Samsung", modelnumber = "Galaxy S9", storagePercent = "64 GB", IsOrderDetailCheck = true, IsWMSReceived = true, EnterprisePartnerList = new[] { 1 }, EnterpriseID = 1, SubscriberProductID = 1, VendorId = 21 });
            Assert.Equal(orderDetail, (int)device["OrderDetailID"]);
            Assert.Equal("Valid Device", (string)device["IsValidDevice"]);
            Assert.StartsWith("UDI-W", (string)device["UDI"]);
            Assert.Equal("WarehouseReceived", (string)Records("OrderDetail").Single(o => (int)o["OrderDetailID"] == orderDetail)["OrderDetailStatus"]);
            // Saving also writes a ProcessLog row for the order and a WarehouseXDevice row under
            // the returned UDI.
            Assert.Contains(Records("ProcessLog"), l => (int)l["OrderDetailID"] == orderDetail);
            Assert.Contains(Records("WarehouseXDevice"), d => (string)d["UDI"] == (string)device["UDI"]);
            // The same IMEI under partner 2 finds no order, because the order was placed for
            // partner 1. The Lite reply reports this through OrderDetailIDStatus.
            JToken otherPartner = Call(WarehouseX + "SaveDeviceInformation_Warehouse_X_Lite", new { IMEI1 = imei, Manufacturer = "Samsung", modelnumber = "Galaxy S9", storagePercent = "64 GB", IsOrderDetailCheck = true, EnterprisePartnerList = new[] { 2 }, EnterpriseID = 1 });
            Assert.Equal("Not a Valid OrderDetailID", (string)otherPartner["OrderDetailIDStatus"]);
        }

        [Fact]
        public void OrderAndDiagnosticLookups()
        {
            // Seeded IMEI 490154203237518 belongs to order 6. An unknown IMEI returns a JSON null
            // rather than an empty array.
            Assert.Equal(6, (int)Call(WarehouseX + "getOrderDetailFromIMEI", new { IMEI1 = "490154203237518" })["OrderDetailID"]);
            Assert.Equal(JTokenType.Null, Call(WarehouseX + "getOrderDetailFromIMEI", new { IMEI1 = "111" }).Type);
            Assert.Single(Call(WarehouseX + "getOrderDetailStatusWarehouse_X", new { OrderDetailID = 6 }));
            Assert.Equal(3, Call(WarehouseX + "Warehouse_xGetDiagnosticTests", new { SubscriberProductID = 1 }).Count());
            // The body here is a bare JSON string, not an object, which is why the quotes are
            // escaped.
            Assert.True((bool)Call(WarehouseX + "GetDiagnostic", "\"UDI-0001\"")["IsSuccess"]);
        }

        [Fact]
        public void ABulkScanFlagsLostStolenAndFmipLockedDevices()
        {
            // a device beyond economic repair (BER) first: it is inspected and marked, and the devices after it are still checked
            string imei = "35" + DateTime.UtcNow.Ticks.ToString().Substring(5);
            // This fresh order is the BER case, and it is listed first in the bulk payload.
            int berOrder = NewOrder(imei);
            string ber = (string)Call(WarehouseX + "SaveDeviceInformation_Warehouse_X_Lite", new { IMEI1 = imei, Manufacturer = "Samsung", modelnumber = "Galaxy S9", storagePercent = "64 GB", IsOrderDetailCheck = true, IsWMSReceived = false, EnterprisePartnerList = new[] { 1 }, EnterpriseID = 1 })["DeviceID"];
            // This seeded IMEI is order 6, which the bulk check is expected to flag as lost or
            // stolen.
            string stolen = (string)Call(WarehouseX + "SaveDeviceInformation", new { IMEI1 = "490154203237518", Make = "Samsung", Manufacturer = "Samsung", modelnumber = "Galaxy S9", storagePercent = "64 GB", IsOrderDetailCheck = true, EnterprisePartnerList = new[] { 1 }, EnterpriseID = 1 })["DeviceID"];
            // This seeded IMEI is order 5, which is expected to come back FMIP locked.
            string locked = (string)Call(WarehouseX + "SaveDeviceInformation", new { IMEI1 = "353918057519240", Make = "Apple", Manufacturer = "Apple", modelnumber = "iPhone X", storagePercent = "64 GB", IsOrderDetailCheck = true, EnterprisePartnerList = new[] { 1 }, EnterpriseID = 1 })["DeviceID"];
            // The same payload feeds both the lookup and the update. Only the first entry carries
            // IsBer, CosmeticGradeID and DeviceOS. BerTest supplies the grade name later stored
            // for that order.
            var bulk = new { EnterprisePartnerList = new[] { 1 }, EnterpriseID = 1, UserID = 21, WarehouseID = "1", SubscriberProductID = "1", BatchManagementID = "BATCH-001", IsStolenCheck = true, IsOrderDetailCheck = true, BerTest = "BER screen", bulkOrderDetail = new object[] { new { DeviceID = ber, MarketingName = "Samsung Galaxy S9 64GB", TechnicalName = "Galaxy S9", storagePercent = "64 GB", IsBer = true, CosmeticGradeID = "3", DeviceOS = "android", Manufacturer = "Samsung" }, new { DeviceID = stolen, MarketingName = "Samsung Galaxy S9 64GB", TechnicalName = "Galaxy S9", storagePercent = "64 GB" }, new { DeviceID = locked, MarketingName = "iPhone X", TechnicalName = "iPhone X", storagePercent = "64 GB" } } };
            JToken found = Call(WarehouseX + "getOrderDetailsFromIMEIOrOrderDetailID", bulk);
            Assert.True((bool)found.Single(o => (string)o["DeviceID"] == stolen)["IsLoststolen"]);
            Assert.True((bool)found.Single(o => (string)o["DeviceID"] == locked)["IsFmipLocked"]);
            JToken updated = Call(WarehouseX + "UpdateLostStolenStatus", bulk);
            // The update returns entries in payload order, so [BER order, 6, 5] shows that the BER
            // entry is handled without stopping the two after it.
            Assert.Equal(new[] { berOrder, 6, 5 }, updated.Select(o => (int)o["OrderDetailID"]));
            Assert.All(updated, o => Assert.True((bool)o["IsDataSaveForLostStolen"]));
            // The first entry is the BER device, so its inspection save is checked there.
            Assert.True((bool)updated[0]["IsInspectionSaveForBER"]);
            // The BerTest text ends up as the order's CosmeticGradeName.
            Assert.Equal("BER screen", (string)Records("OrderDetail").Single(o => (int)o["OrderDetailID"] == berOrder)["CosmeticGradeName"]);
            // The locked device's stored row still holds the IMEI it was scanned with.
            Assert.Equal("353918057519240", (string)Records("WarehouseXDevice").Single(d => (string)d["DeviceID"] == locked)["IMEI"]);
        }

        [Fact]
        public void ABulkEntryWithoutATechnicalNameIsNotMatchedAndTheBatchGoesOn()
        {
            string[] devices = new string[2];
            for (int i = 0; i < 2; i++)
            {
                string imei = "35" + DateTime.UtcNow.Ticks.ToString().Substring(5);
                NewOrder(imei);
                devices[i] = (string)Call(WarehouseX + "SaveDeviceInformation_Warehouse_X_Lite", new { IMEI1 = imei, Manufacturer = "Samsung", modelnumber = "Galaxy S9", storagePercent = "64 GB", IsOrderDetailCheck = true, EnterprisePartnerList = new[] { 1 }, EnterpriseID = 1 })["DeviceID"];
            }
            // The first entry has no TechnicalName and a MarketingName without the maker. The
            // second has both fields.
            var bulk = new { EnterprisePartnerList = new[] { 1 }, EnterpriseID = 1, UserID = 21, WarehouseID = "1", SubscriberProductID = "1", BatchManagementID = "BATCH-002", IsStolenCheck = true, IsOrderDetailCheck = true, bulkOrderDetail = new object[] { new { DeviceID = devices[0], MarketingName = "Galaxy S9 64GB", storagePercent = "64 GB" }, new { DeviceID = devices[1], MarketingName = "Samsung Galaxy S9 64GB", TechnicalName = "Galaxy S9", storagePercent = "64 GB" } } };
            // Both endpoints get the same payload and must agree. The first device is unmatched
            // while the second still matches, so the batch continues past a failed entry.
            foreach (string job in new[] { "getOrderDetailsFromIMEIOrOrderDetailID", "UpdateLostStolenStatus" })
            {
                JToken found = Call(WarehouseX + job, bulk);
                Assert.False((bool)found.Single(o => (string)o["DeviceID"] == devices[0])["IsModelMatch"]);
                Assert.True((bool)found.Single(o => (string)o["DeviceID"] == devices[1])["IsModelMatch"]);
            }
        }

        [Fact]
        public void DiagnosticsAreMappedToTestsGradedAndLabelled()
        {
            // This order has no IMEI. It uses SKU 101 at 320, which gives the diagnostics call an
            // order to attach to.
            int orderDetail = (int)Call("/api/blCellDe_Retail/OrderCompleteTransaction", new { EnterprisePartnerID = 1, CustomerID = 2, SKUID = 101, QuotedPrice = 320, OrderDate = "2026-12-08" })[0]["OrderDetailID"];
            // A JObject is used so that single fields can be changed between the later calls. The
            // scan results mark diagnostic 3 as failed (0) and 2 and 4 as passed (1).
            JObject diagnostics = JObject.FromObject(new
            {
                OrderDetailID = orderDetail, OrderID = orderDetail, EnterprisePartnerID = 1, EnterpriseID = 1, CustomerID = 2, SKUID = 101, CatalogPartnerPricingID = 2, QuotedPrice = 320, LanguageID = 1, UserID = 21, StoreID = "1",
                IMEI = "356938035643809", UDI = "UDI-W9", DeviceOS = "ios", Manufacturer = "Apple", DeviceModel = "iPhone X", StorageCapacity = "64", CosmeticGradeID = "2", CosmeticGradeName = "B", DiagnosticStatus = "Completed",
                DeviceInformation = new[] { new { DiagnosticName = "IMEI1", DiagnosticValue = "356938035643809" }, new { DiagnosticName = "Capacity", DiagnosticValue = "63000000000" } },
                DiagnosticInformation = new[] { new { DiagnosticID = 2, DeviceScanResult = 1 }, new { DiagnosticID = 3, DeviceScanResult = 0 }, new { DiagnosticID = 4, DeviceScanResult = 1 } },
                diagnosticResultWithName = new[] { new { TestID = "3", Test = "Rear camera" } }
            });
            JToken result = Call(WarehouseX + "InsertDiagnosticsTests", diagnostics);
            // Test IDs come back as comma-joined strings. The failed list includes 3, the test
            // named in diagnosticResultWithName.
            Assert.Equal("31,3", (string)result["FailTestId"]);
            Assert.Equal("1,2,32", (string)result["PassTestId"]);
            Assert.Equal("Shelf B", (string)result["DeviceLocation"]);
            // "JVBER" is the base64 form of a PDF header, so the label arrives as an encoded PDF.
            Assert.StartsWith("JVBER", (string)result["PDFImage"]);
            // MCheckDetails takes the record ID as a bare string body. The stored Capacity is
            // "64", as sent in StorageCapacity.
            JToken mcheck = Call("/api/blSelsaNor_Warehouse/MCheckDetails", ((int)result["McheckInformationID"]).ToString()).Single();
            Assert.Equal("64", (string)mcheck["Capacity"]);
            Assert.Equal("Completed", (string)Records("OrderDetail").Single(o => (int)o["OrderDetailID"] == orderDetail)["DiagnosticStatus"]);
            // A capacity with a unit suffix is still accepted, and the order's StorageCapacity is
            // stored as the number 64.
            diagnostics["StorageCapacity"] = "64 GB";
            Assert.True((bool)Call(WarehouseX + "InsertDiagnosticsTests", diagnostics)["IsSuccess"]);
            Assert.Equal(64, (int)Records("OrderDetail").Single(o => (int)o["OrderDetailID"] == orderDetail)["StorageCapacity"]);
            // An order ID with no order behind it makes the insert report IsSuccess false.
            diagnostics["OrderDetailID"] = 999999;
            Assert.False((bool)Call(WarehouseX + "InsertDiagnosticsTests", diagnostics)["IsSuccess"]);
        }

        [Fact]
        public void StorageIsRoundedUpToTheNextSize()
        {
            // The expected results are 100 rounding up to 128 and 9 rounding up to 16.
            Assert.Equal(128, (int)Call(WarehouseX + "returnStorage", new { storage = 100 }));
            Assert.Equal(16, (int)Call(WarehouseX + "returnStorage", new { storage = 9 }));
        }
    }
}
