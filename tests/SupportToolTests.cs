/*
 * Exercises the support-tool routes, all built on the Tool prefix: enterprises, stores, partners,
 * users, test groups, device models, aliases, storage capacities, categories and warehouse test
 * groups. Each add call is followed by a list call that must contain the new row. Each update is
 * checked both on the row it returns and on a later read. An unknown ID such as 98765 makes the
 * update routes return an empty array.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class SupportToolTests
    {
        private const string Tool = "/api/blSelsaNor_SupportTool/";

        [Fact]
        public void EnterprisesAreAddedAndListed()
        {
            string name = Unique("Enterprise");
            // The returned EnterpriseID and the generated name must match the same listed row.
            int id = (int)Call(Tool + "AddEnterprise", new { EnterpriseName = name })[0]["EnterpriseID"];
            Assert.Contains(Call(Tool + "GetEnterprise"), e => (int)e["EnterpriseID"] == id && (string)e["EnterpriseName"] == name);
        }

        [Fact]
        public void StoresAreAddedAndListed()
        {
            string name = Unique("Store");
            // AddStore's response is not read; success is judged only by the name showing up in
            // GetStore.
            Call(Tool + "AddStore", new { StoreName = name, StoreType = "Retail", EnterprisePartnerID = 1 });
            Assert.Contains(Call(Tool + "GetStore"), s => (string)s["StoreName"] == name);
        }

        [Fact]
        public void PartnersAndUsersAreListed()
        {
            Assert.Contains(Call(Tool + "GetPartner"), p => (string)p["EnterprisePartner"] == "SelsaNor Online");
            JToken users = Call(Tool + "GetUser");
            Assert.Contains(users, u => (string)u["UserName"] == "store1");
            // Every listed user must lack a Password property, not only store1.
            Assert.All(users, u => Assert.Null(u["Password"]));
        }

        [Fact]
        public void TestGroupsComeInTheShapeTheRetailChannelReads()
        {
            // The rows sit three levels deep under Data, CelldeTestGroup and Table, and must
            // arrive in the order Power, Screen, Camera.
            JToken table = Call(Tool + "SelsaNorTestGroups", new { EnterprisePartnerID = 1 })["Data"]["CelldeTestGroup"]["Table"];
            Assert.Equal(new[] { "Power", "Screen", "Camera" }, table.Select(t => (string)t["ParentTest"]));
        }

        [Fact]
        public void ATestGroupDeductionIsUpdated()
        {
            // The updated row is returned with the new deduction as text.
            Assert.Equal("25", (string)Call(Tool + "updateSelsaNorGroups", new { TestGroupID = 2, Deduction = "25" })[0]["Deduction"]);
            Assert.Empty(Call(Tool + "updateSelsaNorGroups", new { TestGroupID = 98765, Deduction = "25" }));
            // The second row of the same table must then show the 25 just written.
            Assert.Equal("25", (string)Call(Tool + "SelsaNorTestGroups", new { EnterprisePartnerID = 1 })["Data"]["CelldeTestGroup"]["Table"][1]["Deduction"]);
        }

        [Fact]
        public void MCheckTestsOfATest()
        {
            // The first mCheck row for test 2 must name the touch-screen check.
            Assert.Equal("Touch screen", (string)Call(Tool + "mCheckTests", new { TestID = 2 })[0]["McheckTest"]);
        }

        [Fact]
        public void ModelsForPriceAndByCategory()
        {
            // SKUIDs 101 and 102 must come back in that order for the one vendor and model.
            Assert.Equal(new[] { 101, 102 }, Call(Tool + "GetModelDetailsforPrice", new { DeviceVendor = "Apple", DeviceModel = "iPhone X" }).Select(m => (int)m["SKUID"]));
            Assert.Equal("iPad Air 2", (string)Call(Tool + "GetDeviceModel", new { DeviceCategoryID = 2 })[0]["DeviceModel"]);
        }

        [Fact]
        public void AliasesAndPhonesAreSaved()
        {
            Assert.Equal("s9", (string)Call(Tool + "SaveUpdateModelAlias", new { DeviceModelID = 3, ModelAlias = "s9" })[0]["ModelAlias"]);
            // The DeviceModelID from the insert is then looked up among the models of category 5.
            int modelId = (int)Call(Tool + "InsertPhoneDetails", new { SKUID = 905, DeviceVendor = "Google", DeviceModel = "Pixel 3", DeviceCategoryID = 5 })[0]["DeviceModelID"];
            Assert.Contains(Call(Tool + "GetDeviceModel", new { DeviceCategoryID = 5 }), m => (int)m["DeviceModelID"] == modelId);
        }

        [Fact]
        public void StorageCapacitiesAndDeviceCategories()
        {
            // Both lists are compared in order, so the sort order of capacities and categories is
            // part of the contract.
            Assert.Equal(new[] { 32, 64, 256 }, Call(Tool + "GetStorageCapacity").Select(c => (int)c["StorageCapacity"]));
            Assert.Equal(new[] { "Mobile Phones", "Tablets", "Laptops Windows", "Accessories" }, Call(Tool + "GetDeviceCategory").Select(c => (string)c["DeviceCategory"]));
        }

        [Fact]
        public void WarehouseTestGroupsAreListedAndUpdated()
        {
            Assert.Equal("Cosmetic check", (string)Call(Tool + "updateWarehouseGroups", new { WarehouseTestGroupID = 2, TestGroup = "Cosmetic check" })[0]["TestGroup"]);
            Assert.Empty(Call(Tool + "updateWarehouseGroups", new { WarehouseTestGroupID = 98765, TestGroup = "Cosmetic check" }));
            // After group 2 is renamed, the list for partner 1 shows the new name second, after
            // Functional.
            Assert.Equal(new[] { "Functional", "Cosmetic check" }, Call(Tool + "WarehouseTestGroups", new { EnterprisePartnerID = 1 }).Select(g => (string)g["TestGroup"]));
        }
    }
}
