/*
 * These tests exercise the common catalogue routes by posting anonymous-object bodies through
 * Gateway.Call and checking the JSON it returns. Catalogue calls carry EnterprisePartnerID and
 * CacheManagerID in the query string. Each test that caches lists uses its own CacheManagerID (21,
 * 22 or 23), since the cache tests show that entries are kept apart per cache manager number. The
 * expected SKUs, prices and names are seeded records, and several tests cross-check them. For
 * example, the override SKUs 101 and 103 reappear in the price screen and in the trading devices.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class CatalogueTests
    {
        private const string Common = "/api/blCellDe_Common/";
        /// <summary>
        /// Only the first catalogue test uses cache manager 21, so its list is loaded fresh rather
        /// than taken from another test's entry.
        /// </summary>
        private const string Cache = "?EnterprisePartnerID=1&CacheManagerID=21";

        [Fact]
        public void TheCatalogueOfACategoryCarriesTheLatestPrice()
        {
            JToken phones = Call(Common + "GetAllPhoneModelList" + Cache, new { DeviceCategoryID = 1, EnterprisePartnerID = 1 });
            Assert.Equal(new[] { 101, 102, 103, 199 }, phones.Select(p => (int)p["SKUID"]));
            Assert.Equal("320", (string)phones[0]["Price"]);
            Assert.Equal(new[] { 104 }, Call(Common + "GetAllPhoneModelList" + Cache, new { DeviceCategoryID = 2, EnterprisePartnerID = 1 }).Select(p => (int)p["SKUID"]));
        }

        [Fact]
        public void TheItadCatalogueTakesOnlyItadPricesAndIsReadBackFromTheCache()
        {
            const string itadCache = "?EnterprisePartnerID=1&CacheManagerID=22";
            JToken phones = Call(Common + "GetAllPhoneModelListWithITAD" + itadCache, new { EnterprisePartnerID = 1 });
            // SKU 104 has an ITAD price of "180", while SKU 101 gets a JSON null Price rather than
            // its ordinary "320".
            Assert.Equal("180", (string)phones.Single(p => (int)p["SKUID"] == 104)["Price"]);
            Assert.Equal(JTokenType.Null, phones.Single(p => (int)p["SKUID"] == 101)["Price"].Type);
            // The all-category route on the same cache 22 returns as many items as the ITAD call
            // just stored.
            Assert.Equal(phones.Count(), Call(Common + "GetAllPhoneModelList_AllCategory" + itadCache).Count());
        }

        [Fact]
        public void ModelMasterDataIsPassedThrough()
        {
            Assert.Equal("iPad Air 2", (string)Call(Common + "GetDeviceModel", new { DeviceCategoryID = 2 })[0]["DeviceModel"]);
            Assert.Contains(Call(Common + "getPhoneModelList"), p => (int)p["SKUID"] == 199);
            Assert.Equal(new[] { 101, 103 }, Call(Common + "getOverridePhoneModelSku", new { EnterprisePartnerID = 1 }).Select(o => (int)o["SKUID"]));
            Assert.Contains(Call(Common + "Warehouse_XGetAllPhoneModels"), p => (string)p["DeviceModel"] == "Galaxy S9");
            Assert.Contains(Call(Common + "GetPhoneModelAliases"), a => (string)a["ModelAlias"] == "iphone10");
            Assert.EndsWith("galaxy-s9.png", (string)Call(Common + "GetDeviceImage", new { DeviceModelID = 3 })[0]["ImageUrl"]);
        }

        [Fact]
        public void AnInsertedSkuIsStored()
        {
            string imei = Unique("3590");
            Assert.Equal("Pixel 3", (string)Call(Common + "Warehouse_XInsertSKU", new { IMEI = imei, DeviceManufacturer = "Google", DeviceModelName = "Pixel 3", StorageCapacity = 64, TAC = "35900000" })[0]["DeviceModelName"]);
            // The IMEI from Unique is searched for in the InsertedSku records, so the check
            // matches this run's insert only.
            Assert.Contains(Records("InsertedSku"), r => (string)r["IMEI"] == imei);
        }

        [Fact]
        public void ModelsForThePriceScreenFollowTheOverrideAndDropTheZeroValueModel()
        {
            JToken all = Call(Common + "getModelDetailsForPrice", new { obj = new { DeviceCategoryID = 1, EnterprisePartnerID = 1, IsModelOverride = false }, EnterPrisePartnerID = 1 });
            Assert.Equal(new[] { 101, 102, 103 }, all.Select(p => (int)p["SKUID"]));
            JToken overridden = Call(Common + "getModelDetailsForPrice", new { obj = new { DeviceCategoryID = 1, EnterprisePartnerID = 1, IsModelOverride = true }, EnterPrisePartnerID = 1 });
            Assert.Equal(new[] { 101, 103 }, overridden.Select(p => (int)p["SKUID"]));
        }

        [Fact]
        public void DeviceInfoTextsFollowTheCategory()
        {
            // For category 1 the vendor, model, capacity and unit are joined with single spaces.
            Assert.Equal("Apple iPhone X 64 GB", (string)Call(Common + "ReturnDeviceInfo", new { DeviceCategoryID = 1, DeviceVendor = "Apple", DeviceModel = "iPhone X", StorageCapacity = 64, MeasurementUnitType = "GB" }));
            Assert.Equal("64 GB", (string)Call(Common + "ReturnDeviceInfo_Slider", new { DeviceCategoryID = 1, StorageCapacity = 64, MeasurementUnitType = "GB" }));
            // A capacity of 0 gives an empty string rather than "0 GB". Category 5 uses the
            // connection type in place of capacity.
            Assert.Equal("", (string)Call(Common + "ReturnDeviceInfo_Slider", new { DeviceCategoryID = 1, StorageCapacity = 0, MeasurementUnitType = "GB" }));
            Assert.Equal("USB-C", (string)Call(Common + "ReturnDeviceInfo_Slider", new { DeviceCategoryID = 5, DeviceConnectionType = "USB-C" }));
        }

        [Fact]
        public void TradingDevicesArePricedOnceTheCatalogueIsLoaded()
        {
            const string tradeCache = "?EnterprisePartnerID=1&CacheManagerID=23";
            // The catalogue is loaded into cache 23 first, because getTradingDevices is checked
            // against that same cache entry.
            Call(Common + "GetAllPhoneModelList" + tradeCache, new { DeviceCategoryID = 1, EnterprisePartnerID = 1 });
            JToken devices = Call(Common + "getTradingDevices" + tradeCache, new { DeviceCategoryID = 1 });
            Assert.Equal(new[] { 101, 103 }, devices.Select(d => (int)d["SKUID"]));
            // The full prices match the catalogue prices: 320 for SKU 101 and 250 for SKU 103.
            Assert.Equal(new[] { "320", "250" }, devices.Select(d => (string)d["DeviceFullPrice"]));
            Assert.Equal("64 GB", (string)devices[0]["DeviceInfo"]);
        }

        [Fact]
        public void AModelExistsWhenItsAliasIsKnown()
        {
            // A known make, model and capacity gives Status true, and the message carries the
            // DeviceModelID, here 1. An unknown model gives Status false.
            JToken found = Call(Common + "CheckModelExists", new { Make = "Apple", Model = "iPhone X", Capacity = "64 GB" });
            Assert.True((bool)found["Status"]);
            Assert.Equal("Success, DeviceModelID:1", (string)found["Message"]);
            Assert.False((bool)Call(Common + "CheckModelExists", new { Make = "Apple", Model = "iPhone 99", Capacity = "64 GB" })["Status"]);
        }
    }
}
