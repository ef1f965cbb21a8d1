/*
 * These tests check the warehouse-X login and account lookups against seeded data. The seeded
 * values include wh.bergen1 in warehouse 2, wh.oslo2 in enterprise 1, admin 23 for warehouse 2,
 * and a firmware package for product 2.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class WarehouseXLoginTests
    {
        [Fact]
        public void WarehouseXLoginChecksThePassword()
        {
            // WarehouseID comes back as the string "2", not a number.
            Assert.Equal("2", (string)Call("/api/blCellDe_Warehouse_x/Warehouse_xLogin", new { UserName = "wh.bergen1", Password = "wh3-pass" })[0]["WarehouseID"]);
            // A wrong password still returns a row, with IsSuccess false.
            Assert.False((bool)Call("/api/blCellDe_Warehouse_x/Warehouse_xLogin", new { UserName = "wh.bergen1", Password = "nope" })[0]["IsSuccess"]);
        }

        [Fact]
        public void TheUsersEnterpriseAndItsPartners()
        {
            Assert.Equal(1, (int)Call("/api/blCellDe_Warehouse_x/CheckUserFromWhichEnterprise", new { UserName = "wh.oslo2" })[0]["EnterpriseID"]);
            // Enterprise 1 must list exactly one partner, with ID 1.
            Assert.Equal(new[] { 1 }, Call("/api/blCellDe_Warehouse_x/GetAllPartners", new { EnterpriseID = 1 }).Select(p => (int)p["EnterprisePartnerID"]));
        }

        [Fact]
        public void WarehouseAdminAndDetail()
        {
            // This reply is a single object, while the detail call below returns an array.
            Assert.Equal(23, (int)Call("/api/blCellDe_Warehouse_x/getWarehouseAdminID", new { WarehouseID = "2" })["WarehouseAdminID"]);
            Assert.Equal("Oslo warehouse", (string)Call("/api/blCellDe_Warehouse_x/getWarehouseDetail", new { WarehouseID = "1" })[0]["WarehouseName"]);
        }

        [Fact]
        public void FirmwareDownloadPathOfTheProduct()
        {
            // Only the file name at the end of the path is checked, so the host and folder can
            // differ.
            Assert.EndsWith("WarehouseXLite-1.9.0.zip", (string)Call("/api/blCellDe_Warehouse_x/GetFirmWareDownloadPath", new { SubscriberProductID = 2 })[0]["FirmWareDownloadPath"]);
        }
    }
}
