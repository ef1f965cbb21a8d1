/*
 * Covers the warehouse intake station: scanning orders, device checks, lookups, station
 * timestamps, fault images and status changes. The Scan helper posts an order ID with default
 * user, enterprise and skip-inspection fields, lets a flags object override or add fields, and
 * insists on exactly one result row. Tests then read the OrderDetail, LostStolenLog,
 * DueDiligenceLog and DueDiligenceCache records to see what each scan wrote. Orders 5 to 8 and 999
 * serve as fixed cases, and several tests write to the same orders 6, 7 and 8.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class WarehouseIntakeTests
    {
        private const string Warehouse = "/api/blSelsaNor_Warehouse/";

        /// <summary>
        /// Single throws unless the response array holds exactly one row, so calls expected to
        /// return nothing go through Call directly. JObject.Merge overwrites default fields with
        /// any flag values of the same name.
        /// </summary>
        private static JToken Scan(string method, int orderDetail, object flags = null)
        {
            JObject body = JObject.FromObject(new { OrderDetailID = orderDetail, UserID = 21, EnterpriseID = 1, SkipWarehouseInspection = true });
            if (flags != null)
            {
                body.Merge(JObject.FromObject(flags));
            }
            return Call(Warehouse + method, body.ToString()).Single();
        }

        [Fact]
        public void ScanningAnOrderChecksFmipLostStolenAndZeroValue()
        {
            // Order 5 is FMIP-locked, so the scan sends it to the quarantine location and also
            // sets the stored DeviceStatus.
            JToken locked = Scan("SearchOrderDetailsMiddleCode", 5);
            Assert.True((bool)locked["IsFMIPLocked"]);
            Assert.Equal("Quarantine FMIP", (string)locked["DeviceLocation"]);
            Assert.Equal("WarehouseFMIPLocked", (string)Records("OrderDetail").Single(o => (int)o["OrderDetailID"] == 5)["DeviceStatus"]);
            JToken stolen = Scan("SearchOrderDetailsMiddleCode", 6);
            Assert.True((bool)stolen["IsLostStolen"]);
            // The log's ID field is spelled OrderdetailId, unlike OrderDetailID elsewhere.
            Assert.Contains(Records("LostStolenLog"), l => (int)l["OrderdetailId"] == 6);
            JToken zero = Scan("SearchOrderDetailsMiddleCode", 7);
            // Order 7 is the zero-value case: it is sent to Recycling and reports the model text
            // shown.
            Assert.Equal("iPhone 4 iPhone 4S", (string)zero["DeviceModel"]);
            Assert.Equal("Recycling", (string)zero["DeviceLocation"]);
            JToken clean = Scan("SearchOrderDetailsMiddleCode", 8);
            Assert.False((bool)clean["IsFMIPLocked"] || (bool)clean["IsLostStolen"]);
            // An unknown order gives an empty array both with and without the IsWarehouse_xRequest
            // flag.
            Assert.Empty(Call(Warehouse + "SearchOrderDetailsMiddleCode", new { OrderDetailID = 999, SkipWarehouseInspection = true }));
            Assert.Empty(Call(Warehouse + "SearchOrderDetailsMiddleCode", new { OrderDetailID = 999, SkipWarehouseInspection = true, IsWarehouse_xRequest = true }));
        }

        [Fact]
        public void TheChannelVariantsRouteToTheirOwnChecks()
        {
            // With the custom lost/stolen flag set, order 8, which scans clean through the plain
            // route, is reported as lost or stolen by this variant.
            JToken custom = Scan("SearchOrderDetailsMiddleCode_Frank", 8, new { IsFMIPStolenNeeded = true, IsCustomLostStolen = true, IMEI = "356938035643809" });
            Assert.True((bool)custom["IsLostStolen"]);
            // Every custom switch is false here, so the variant runs its standard checks on order
            // 6 and returns the vendor-prefixed model name.
            var flags = new { IsFMIPStolenNeeded = true, IMEI = "490154203237518", IsCustomFMIP = false, IsFMIPCustomaize = false, IsLostStolenCustomaize = false, IsCustomLostStolen = false };
            JToken stolen = Scan("SearchOrderDetailsMiddleCode_Tortevio", 6, flags);
            Assert.Equal("Samsung Galaxy S9 64 GB", (string)stolen["DeviceModel"]);
            Assert.True((bool)stolen["IsLostStolen"]);
            Assert.True((bool)Scan("SearchOrderDetailsMiddleCode_Frank", 5, new { IsFMIPStolenNeeded = true, IMEI = "353918057519240" })["IsFMIPLocked"]);
        }

        [Fact]
        public void ADirectCheckFlagsActivatedFmipAndLostStolen()
        {
            Assert.True((bool)Call(Warehouse + "CheckLost_FMIP", new { IMEI = "353918057519240", EnterprisePartnerID = 1 })[0]["IsFMIPLocked"]);
            Assert.True((bool)Call(Warehouse + "CheckLost_FMIP", new { IMEI = "490154203237518", EnterprisePartnerID = 1 })[0]["IsLostStolen"]);
            JToken clean = Call(Warehouse + "CheckLost_FMIP", new { IMEI = "356938035643809", EnterprisePartnerID = 1 })[0];
            Assert.False((bool)clean["IsFMIPLocked"] || (bool)clean["IsLostStolen"]);
            // CheckFMIP takes the IMEI as a bare JSON string and answers with an object holding an
            // fmip field.
            Assert.Equal("activated", (string)Call(Warehouse + "CheckFMIP", "\"353918057519240\"")["fmip"]);
        }

        [Fact]
        public void ARepeatedScanTakesTheFmipResultFromTheDueDiligenceCache()
        {
            // A new order carries the IMEI that CheckLost_FMIP reports as lost or stolen, so both
            // scans must flag it.
            int orderDetail = (int)Call("/api/blCellDe_Retail/OrderCompleteTransaction", new { EnterprisePartnerID = 1, CustomerID = 2, SKUID = 103, IMEI = "490154203237518", QuotedPrice = 250, OrderDate = "2026-12-08" })[0]["OrderDetailID"];
            Assert.True((bool)Scan("SearchOrderDetailsMiddleCode", orderDetail)["IsLostStolen"]);
            Assert.True((bool)Scan("SearchOrderDetailsMiddleCode", orderDetail)["IsLostStolen"]);
            JToken[] checks = Records("DueDiligenceLog").Where(d => (int)d["OrderDetailID"] == orderDetail).ToArray();
            Assert.Equal(2, checks.Length);
            // The two scans write two log rows; the second records that the external API was not
            // called, so its result came from the cache.
            Assert.False((bool)checks[1]["IsReciperoAPICalled"]);
            // Every cache row for that IMEI must hold a validity of 60 minutes.
            Assert.All(Records("DueDiligenceCache").Where(c => (string)c["IMEI"] == "490154203237518"), c => Assert.Equal(60, (int)c["ValidityMinute"]));
        }

        [Fact]
        public void LookupsForTheWarehouse()
        {
            Assert.Contains(Call(Warehouse + "SearchOrderDetails", new { IMEI = "490154203237518" }), o => (int)o["OrderDetailID"] == 6);
            Assert.Equal("352099001761481", (string)Call(Warehouse + "ReinspectionIMEIDetails", new { OrderDetailID = 2 }).Single()["IMEI"]);
            // Posts an empty object; the two warehouses must come back in this order.
            Assert.Equal(new[] { "Oslo warehouse", "Bergen warehouse" }, Call(Warehouse + "SearchOrderDetailsForWarehouse", new { }).Select(w => (string)w["WarehouseName"]));
            Assert.Equal(2, Call(Warehouse + "GetWarehouseData").Count());
            Assert.Equal(2, Call(Warehouse + "GetDummyIMEI").Count());
            Assert.Equal("Camera", (string)Call(Warehouse + "InspectionTestFailedDetail", new { OrderDetailID = 2 })[0]["Test"]);
            Call(Warehouse + "SaveTestFailedImageDetail", new { OrderDetailID = 7, TestID = 3, ImageName = "cam.jpg" });
            // The image saved for order 7 must be the last one listed, so earlier images for that
            // order may come before it.
            Assert.Equal("cam.jpg", (string)Call(Warehouse + "SearchTestFailedImageDetail", new { OrderDetailID = 7 }).Last()["ImageName"]);
        }

        [Fact]
        public void StationStepsAreRecordedOnTheOrder()
        {
            Assert.True((bool)Call(Warehouse + "UpdateEraserStartDate", new { OrderDetailID = 8 })[0]["Status"]);
            Call(Warehouse + "UpdateInspectStartDate", new { OrderDetailID = 8 });
            Call(Warehouse + "UpdateErasedStatus", new { OrderDetailID = 8, IsErased = true });
            Call(Warehouse + "UpdateContentAfterErase", new { OrderDetailID = 8, EraseStatus = "Photos found after erase" });
            Call(Warehouse + "UpdateDevicesColor", new { OrderDetailID = 8, DeviceColor = "Silver" });
            Call(Warehouse + "UpdateCustomIMEI", new { OrderDetailID = 8, IMEI = "356938035643809" });
            JToken order = Records("OrderDetail").Single(o => (int)o["OrderDetailID"] == 8);
            // Casting to string turns a JSON null into null, so this check fails if the erase
            // start date was never set.
            Assert.NotNull((string)order["EraseStartDate"]);
            Assert.True((bool)order["IsErased"]);
            Assert.Equal("Photos found after erase", (string)order["EraseStatus"]);
            Assert.Equal("Silver", (string)order["DeviceColor"]);
            // Resetting order 8 returns it to Received and, as the next check shows, sets
            // EraseStartDate back to a JSON null.
            Assert.Equal("Received", (string)Call(Warehouse + "WarehouseResetDevice", new { OrderDetailID = 8 })[0]["OrderDetailStatus"]);
            Assert.Equal(JTokenType.Null, Records("OrderDetail").Single(o => (int)o["OrderDetailID"] == 8)["EraseStartDate"].Type);
            // An unknown order yields Status false instead of an empty result.
            Assert.False((bool)Call(Warehouse + "UpdateInspectStartDate", new { OrderDetailID = 999 })[0]["Status"]);
            Assert.True((bool)Call(Warehouse + "ValidateBatchID", new { BatchID = "BATCH-002" })[0]["IsValid"]);
            Assert.False((bool)Call(Warehouse + "ValidateBatchID", new { BatchID = "NOPE" })[0]["IsValid"]);
        }

        [Fact]
        public void FaultImagesAreAddedListedAndReset()
        {
            // Both images go in one call as a JSON array; GetFaultyImages takes the order ID as a
            // raw string body.
            Call(Warehouse + "InsertFaultyImages", new[] { new { OrderDetailID = 6, TestID = 3, ImageName = "a.jpg" }, new { OrderDetailID = 6, TestID = 2, ImageName = "b.jpg" } });
            Assert.Equal(2, Call(Warehouse + "GetFaultyImages", "6").Count());
            // Resetting with TestID 3 removes only that test's image, which leaves b.jpg from test
            // 2.
            Call(Warehouse + "Warehouse_xResetFailTestImage", new { OrderDetailID = 6, TestID = 3 });
            Assert.Equal("b.jpg", (string)Call(Warehouse + "GetFaultyImages", "6").Single()["ImageName"]);
            // A second reset is sent with only the order ID; its outcome isn't checked.
            Call(Warehouse + "Warehouse_xResetFailTestImage", new { OrderDetailID = 6 });
        }

        [Fact]
        public void OrderStatusChangesAndReturns()
        {
            // The order IDs go in a string field named OrderDetailIds with a lower-case status
            // key. The three calls move order 7 from WarehouseReceived to ReturnToSeller to
            // ReInspection.
            Assert.Equal("WarehouseReceived", (string)Call(Warehouse + "UpdateOrderDetailStatus", new { OrderDetailIds = "7", status = "WarehouseReceived", UserId = 21 })[0]["OrderDetailStatus"]);
            Assert.Equal("ReturnToSeller", (string)Call(Warehouse + "ReturnToSeller", new { OrderDetailID = 7 })[0]["OrderDetailStatus"]);
            Assert.Equal("ReInspection", (string)Call(Warehouse + "WarehouseDeviceReInspection", new { OrderDetailID = 7 })[0]["OrderDetailStatus"]);
        }
    }
}
