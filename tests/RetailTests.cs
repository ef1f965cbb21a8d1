/*
 * Integration tests for the retail store endpoints: completing and searching store orders,
 * recording lost devices and assets, grouping test results with their price, rejecting temporary
 * orders, stock-on-hand views and closing a box. Orders of partner 2 and the stock of store 1 come
 * from data the service already holds. The first and fourth tests create their own order or
 * temporary order and then read it back through the listing endpoints.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class RetailTests
    {
        private const string Retail = "/api/blCellDe_Retail/";

        [Fact]
        public void AStoreOrderIsSavedAndLostOrAssetDevicesAreRecorded()
        {
            // A new order for partner 2 yields the OrderDetailID that every later call in this
            // test keys on.
            int orderDetail = (int)Call(Retail + "OrderCompleteTransaction", new { EnterprisePartnerID = 2, CustomerID = 1, SKUID = 101, IMEI = "356938035643809", QuotedPrice = 320 })[0]["OrderDetailID"];
            // Searching by "OrderID" with that id returns the one order, with its model name
            // joined in from the SKU.
            Assert.Equal("Apple iPhone X 64 GB", (string)Call(Retail + "GetEnterpriseStoreOrderDetails", new { EnterprisePartnerID = 2, SearchBy = "OrderID", SearchText = orderDetail.ToString() }).Single()["DeviceModel"]);
            // A random store id, so GetLostDevices below sees only the device lost here.
            int store = new Random().Next(100, 1000);
            Assert.Equal("Success", (string)Call(Retail + "SaveLostDevice", new { OrderDetailID = orderDetail, StoreID = store, IMEI = "356938035643809", Reason = "Missing at box close" })[0]["OrderStatus"]);
            Assert.Equal(orderDetail, (int)Call(Retail + "GetLostDevices", new { StoreID = store }).Single()["OrderDetailID"]);
            // SaveAssetsDetails answers with the order detail it tagged, which must be the same
            // id.
            Assert.Equal(orderDetail, (int)Call(Retail + "SaveAssetsDetails", new { OrderDetailID = orderDetail, AssetTag = "AS-1001" })[0]["OrderDetailID"]);
        }

        [Fact]
        public void StoreOrdersAreDecryptedJoinedToTheirModelAndSearched()
        {
            // Empty SearchBy and SearchText list every order of partner 2. Customer name and email
            // come back readable, and the model name is joined per SKU.
            JToken orders = Call(Retail + "GetEnterpriseStoreOrderDetails", new { EnterprisePartnerID = 2, CacheManagerID = 1, SearchBy = "", SearchText = "" });
            JToken eva = orders.Single(o => (int)o["OrderDetailID"] == 21);
            Assert.Equal("Eva Lind", (string)eva["CompleteName"]);
            Assert.Equal("eva.lind@example.com", (string)eva["EmailAddress"]);
            Assert.Equal("Apple iPhone X 64 GB", (string)eva["DeviceModel"]);
            // Order detail 22 holds a serial that is not all digits, and it is returned as stored.
            Assert.Equal("R58M12345", (string)orders.Single(o => (int)o["OrderDetailID"] == 22)["IMEI"]);
            Assert.Equal(new[] { 22 }, Call(Retail + "GetEnterpriseStoreOrderDetails", new { EnterprisePartnerID = 2, SearchBy = "Name", SearchText = "Per" }).Select(o => (int)o["OrderDetailID"]));
            Assert.Equal(new[] { 21 }, Call(Retail + "GetEnterpriseStoreOrderDetails", new { EnterprisePartnerID = 2, SearchBy = "OrderID", SearchText = "21" }).Select(o => (int)o["OrderDetailID"]));
            // An "OrderID" search with non-numeric text does not throw; the first row reports
            // OrderStatus "Failed".
            Assert.Equal("Failed", (string)Call(Retail + "GetEnterpriseStoreOrderDetails", new { EnterprisePartnerID = 2, SearchBy = "OrderID", SearchText = "abc" })[0]["OrderStatus"]);
        }

        [Fact]
        public void TestResultsAreGroupedWithThePrice()
        {
            // Each parent test of order detail 22 appears once, in the order Power, Screen,
            // Camera, with its scan result. Every row repeats the price of pricing row 4.
            JToken groups = Call(Retail + "GetDeviceOrderDetailTestGrouping", new { EnterprisePartnerID = 1, CatalogPartnerPricingID = 4, OrderDetailID = 22 });
            Assert.Equal(new[] { "Power:Pass", "Screen:Pass", "Camera:Fail" }, groups.Select(g => (string)g["ParentTest"] + ":" + (string)g["QuandoK50ScanStatus"]));
            Assert.All(groups, g => Assert.Equal("250", (string)g["ActualPrice"]));
            // The grouping table sits under Data, CelldeTestGroup and Table, and holds three
            // groups for partner 1.
            Assert.Equal(3, Call(Retail + "GetCelldeTestGrouping", new { EnterprisePartnerID = 1 })["Data"]["CelldeTestGroup"]["Table"].Count());
            Assert.Equal("Fail", (string)Call(Retail + "GetMcheckInfoDiagnosticResult", new { IMEI = "352099001761481" }).Single(t => (int)t["TestID"] == 3)["DeviceScanResult"]);
        }

        [Fact]
        public void ARejectedTempOrderLeavesTheStoreList()
        {
            // The temporary order is created through the online endpoint, and its id is read from
            // Data.
            int tempOrder = (int)Call("/api/blCellDe_Online/SaveCompleteOrderInfoTemporarily", new { EnterprisePartnerID = 2, StoreID = 5, QuotedPrice = 320 })["Data"]["TempOrderID"];
            Assert.True((bool)Call(Retail + "TempRetailOrderRejected", new { TempOrderID = tempOrder })[0]["IsRejected"]);
            // Once rejected, the order must be gone from the temporary list of the store.
            Assert.DoesNotContain(Call("/api/blCellDe_Online/GetTempRetailOrderDetails", new { StoreID = 5 }), t => (int)t["TempOrderID"] == tempOrder);
        }

        [Fact]
        public void StockOnHandByStatus()
        {
            // Store 1's stock-on-hand has three rows. The lost, aged and status views each pick a
            // subset: one lost IMEI, one device aged 45 days, and rows 1 and 3 marked InStore.
            Assert.Equal(3, Call(Retail + "getBOHDetail", new { StoreID = 1 }).Count());
            Assert.Equal("352099001761481", (string)Call(Retail + "GetLostDevices", new { StoreID = 1 }).Single()["IMEI"]);
            Assert.Equal(45, (int)Call(Retail + "GetAgedDevices", new { StoreID = 1 }).Single()["DaysInStore"]);
            Assert.Equal(new[] { 1, 3 }, Call(Retail + "GetStatusForBOH", new { StoreID = 1, Status = "InStore" }).Select(b => (int)b["BOHID"]));
            Assert.Single(Call(Retail + "getBohNotificationDetails", new { StoreID = 1 }));
        }

        [Fact]
        public void ClosingABoxClosesItsBag()
        {
            // Closing a box with IsShippingLabelGenerate "false" returns the new box OrderID, and
            // the bag with the same id is set to "Closed". The key in the BagClose record is
            // spelled OrderId.
            int box = (int)Call(Retail + "getBoxClose", new { EnterprisePartnerID = 2, CacheManagerID = 1, IsShippingLabelGenerate = "false", Name = "Store Oslo" })[0]["OrderID"];
            Assert.Equal("Closed", (string)Records("BagClose").Single(b => (int)b["OrderId"] == box)["Status"]);
            // A value that is neither "true" nor "false" gives a null reply rather than an error.
            Assert.Equal(JTokenType.Null, Call(Retail + "getBoxClose", new { EnterprisePartnerID = 2, IsShippingLabelGenerate = "maybe" }).Type);
        }
    }
}
