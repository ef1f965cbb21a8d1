using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class WarehouseXDeviceTests
    {
        private const string WarehouseX = "/api/blCellDe_Warehouse_x/";

        private static int NewOrder(string imei)
        {
            return (int)Call("/api/blCellDe_Retail/OrderCompleteTransaction", new { EnterprisePartnerID = 1, CustomerID = 2, SKUID = 103, IMEI = imei, QuotedPrice = 250, LanguageID = 1, CatalogPartnerPricingID = 4 })[0]["OrderDetailID"];
        }

        [Fact]
        public void AScannedDeviceIsMatchedToItsOrderSavedAndReceived()
        {
            string imei = "35" + DateTime.UtcNow.Ticks.ToString().Substring(5);
            int orderDetail = NewOrder(imei);
            JToken device = Call(WarehouseX + "SaveDeviceInformation", new { IMEI1 = imei, Make = "Samsung", Manufacturer = "Samsung", modelnumber = "Galaxy S9", storagePercent = "64 GB", IsOrderDetailCheck = true, IsWMSReceived = true, EnterprisePartnerList = new[] { 1 }, EnterpriseID = 1, SubscriberProductID = 1, VendorId = 21 });
            Assert.Equal(orderDetail, (int)device["OrderDetailID"]);
            Assert.Equal("Valid Device", (string)device["IsValidDevice"]);
            Assert.StartsWith("UDI-W", (string)device["UDI"]);
            Assert.Equal("WarehouseReceived", (string)Records("OrderDetail").Single(o => (int)o["OrderDetailID"] == orderDetail)["OrderDetailStatus"]);
            Assert.Contains(Records("ProcessLog"), l => (int)l["OrderDetailID"] == orderDetail);
            Assert.Contains(Records("WarehouseXDevice"), d => (string)d["UDI"] == (string)device["UDI"]);
            JToken otherPartner = Call(WarehouseX + "SaveDeviceInformation_Warehouse_X_Lite", new { IMEI1 = imei, Manufacturer = "Samsung", modelnumber = "Galaxy S9", storagePercent = "64 GB", IsOrderDetailCheck = true, EnterprisePartnerList = new[] { 2 }, EnterpriseID = 1 });
            Assert.Equal("Not a Valid OrderDetailID", (string)otherPartner["OrderDetailIDStatus"]);
        }

        [Fact]
        public void OrderAndDiagnosticLookups()
        {
            Assert.Equal(6, (int)Call(WarehouseX + "getOrderDetailFromIMEI", new { IMEI1 = "490154203237518" })["OrderDetailID"]);
            Assert.Equal(JTokenType.Null, Call(WarehouseX + "getOrderDetailFromIMEI", new { IMEI1 = "111" }).Type);
            Assert.Single(Call(WarehouseX + "getOrderDetailStatusWarehouse_X", new { OrderDetailID = 6 }));
            Assert.Equal(3, Call(WarehouseX + "Warehouse_xGetDiagnosticTests", new { SubscriberProductID = 1 }).Count());
            Assert.True((bool)Call(WarehouseX + "GetDiagnostic", "\"UDI-0001\"")["IsSuccess"]);
        }

        [Fact]
        public void StorageIsRoundedUpToTheNextSize()
        {
            Assert.Equal(128, (int)Call(WarehouseX + "returnStorage", new { storage = 100 }));
            Assert.Equal(16, (int)Call(WarehouseX + "returnStorage", new { storage = 9 }));
        }
    }
}
