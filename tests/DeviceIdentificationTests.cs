/*
 * Exercises the gateway's device lookups by IMEI and by model name, the TAC lists, the duplicate,
 * Fmip and lost/stolen checks, GetReciperoModel resolution, and the Warehouse_x tradeability and
 * vendor queries. xUnit builds a new instance for each test, so the constructor reloads the
 * catalogue into the shared cache before every test. Expected values depend on the catalogue,
 * prices and device records the gateway's services hold. The GetReciperoModel tests also count
 * rows in the MailQueue table through Records to confirm that support mails are queued.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class DeviceIdentificationTests
    {
        private const string Common = "/api/blCellDe_Common/";
        /// <summary>
        /// Shared by the constructor's catalogue load and by the lookups, so both address the same
        /// partner and cache manager pair.
        /// </summary>
        private const string Cache = "?EnterprisePartnerID=1&CacheManagerID=31";

        public DeviceIdentificationTests()
        {
            // the shop loads the catalogue first; IMEI and name lookups read it from the cache
            Call(Common + "GetAllPhoneModelList" + Cache, new { DeviceCategoryID = 1, EnterprisePartnerID = 1 });
        }

        [Fact]
        public void AnImeiFindsItsModelThroughItsTac()
        {
            // The IMEI's first eight digits, 35693803, are a TAC on partner 1's list below, and
            // they lead to SKU 101. Single() requires exactly one match.
            JToken model = Call(Common + "GetPhoneModelInfoByIMEI" + Cache, new { obj = new { IMEI = "356938035643809", EnterprisePartnerID = 1, DeviceCategoryID = 1 }, IsMcheckSearch = false }).Single();
            Assert.Equal(101, (int)model["SKUID"]);
            Assert.Equal("320", (string)model["Price"]);
        }

        [Fact]
        public void AnImeiInATradeInOrWithAnUnknownTacIsRefused()
        {
            // This IMEI's TAC, 35391805, is listed, yet the IMEI is refused because it already
            // belongs to a trade-in. The all-ones IMEI fails because its TAC appears on no list.
            JToken duplicate = Call(Common + "GetPhoneModelInfoByIMEI" + Cache, new { obj = new { IMEI = "353918057519240", EnterprisePartnerID = 1, DeviceCategoryID = 1 } }).Single();
            Assert.False((bool)duplicate["IsValid"]);
            Assert.Equal("This device is already in a trade-in", (string)duplicate["ErrorMessage"]);
            JToken unknown = Call(Common + "GetPhoneModelInfoByIMEI" + Cache, new { obj = new { IMEI = "111111111111111", EnterprisePartnerID = 1, DeviceCategoryID = 1 } }).Single();
            Assert.Equal("This Device is not eligible for Trade-in", (string)unknown["ErrorMessage"]);
        }

        [Fact]
        public void AModelNameWithItsCapacityFindsTheModel()
        {
            // Name plus capacity narrow the result to one SKU. An unknown model gives an empty
            // array rather than an error.
            JToken models = Call(Common + "GetPhoneModelInfoByModelName" + Cache, new { obj = new { ModelName = "Apple iPhone X", Capacity = "256GB", EnterprisePartnerID = 1, DeviceCategoryID = 1 } });
            Assert.Equal(new[] { 102 }, models.Select(m => (int)m["SKUID"]));
            Assert.Empty(Call(Common + "GetPhoneModelInfoByModelName" + Cache, new { obj = new { ModelName = "Nokia 3310", Capacity = "", EnterprisePartnerID = 1, DeviceCategoryID = 1 } }));
        }

        [Fact]
        public void TacListsKeepOnlyPricedModels()
        {
            // Partner 1 sees three TACs and partner 2 sees only one, because each list keeps only
            // models priced for that partner. The lowercase call with no body or query still
            // returns three entries, so the method name is matched without regard to case.
            Assert.Equal(new[] { "35693803", "35391805", "49015420" }, Call(Common + "GetPhoneModelTacList" + Cache, new { EnterprisePartnerID = 1 }).Select(t => (string)t["TAC"]));
            Assert.Equal(new[] { "35693803" }, Call(Common + "GetPhoneModelTacList?EnterprisePartnerID=2&CacheManagerID=31", new { EnterprisePartnerID = 2 }).Select(t => (string)t["TAC"]));
            Assert.Equal(3, Call(Common + "getPhoneModelTacList").Count());
        }

        [Fact]
        public void DuplicateImeisAreInvalid()
        {
            // The reply carries the clashing order, here with RemainingDays -3. An IMEI with no
            // order validates.
            JToken duplicate = Call(Common + "IMEIDuplicateValidate", new { IMEI = "353918057519240" });
            Assert.False((bool)duplicate["IsValid"]);
            Assert.Equal(-3, (int)duplicate["OrderDetail"]["RemainingDays"]);
            Assert.True((bool)Call(Common + "IMEIDuplicateValidate", new { IMEI = "356938035643809" })["IsValid"]);
        }

        [Fact]
        public void FmipAndLostStolenChecksAnswerFromTheDeviceRegistry()
        {
            // The IMEI that is a duplicate elsewhere is also the one reported with Fmip on. A
            // third IMEI is the one flagged as lost or stolen.
            Assert.True((bool)Call(Common + "FmipValidate", new { IMEI = "356938035643809", EnterprisePartnerID = 1 })["IsValid"]);
            JToken locked = Call(Common + "FmipValidate", new { IMEI = "353918057519240", EnterprisePartnerID = 1 });
            Assert.False((bool)locked["IsValid"]);
            Assert.Equal("Find My iPhone is on", (string)locked["ErrorMessage"]);
            Assert.False((bool)Call(Common + "LostStolenValidate", new { IMEI = "490154203237518", EnterprisePartnerID = 1 })["IsValid"]);
            Assert.True((bool)Call(Common + "LostStolenValidate", new { IMEI = "000000000000000", EnterprisePartnerID = 1 })["IsValid"]);
        }

        /// <summary>
        /// Price list passed as _listTradeInProPrice to each GetReciperoModel call. Only SKUs 101
        /// (320) and 102 (410) are priced, so a device matching neither is refused.
        /// </summary>
        private static readonly object[] Prices =
        {
            new { SKUID = 101, DeviceFullPrice = "320", DeviceModel = "Apple iPhone X 64GB", IsCallFunction = true },
            new { SKUID = 102, DeviceFullPrice = "410", DeviceModel = "Apple iPhone X 256GB", IsCallFunction = true }
        };

        [Fact]
        public void ReciperoResolvesAnUnknownAliasToTheCheapestPricedSku()
        {
            // The requested model text is an alias the catalogue lacks. The call must resolve it,
            // store the alias against the catalogue model in ReciperoData, and pick SKU 101, the
            // cheapest priced SKU at 320.
            JToken result = Call(Common + "GetReciperoModel", new { obj = new { IMEI = "356938035643809", Make = "Apple", Model = "iPhone Ten", Capacity = "64 GB", EnterprisePartnerID = 1 }, _listTradeInProPrice = Prices, _ChaneelDetails = new { EnterprisePartnerID = 1, IsRecipero = true } });
            Assert.True((bool)result["IsSuccess"]);
            Assert.Equal(101, (int)result["Data"]["SKUID"]);
            Assert.Contains(Records("ReciperoData"), r => (string)r["Models"] == "iPhone X" && (string)r["DeviceModelAlias"] == "iPhone Ten");
        }

        [Fact]
        public void AKnownAliasWithoutImeiIsPricedDirectly()
        {
            // With an empty IMEI and a model text the catalogue already knows, the price list
            // alone decides: 256 GB selects SKU 102.
            JToken result = Call(Common + "GetReciperoModel", new { obj = new { IMEI = "", Make = "Apple", Model = "iPhone X", Capacity = "256 GB", EnterprisePartnerID = 1 }, _listTradeInProPrice = Prices, _ChaneelDetails = new { EnterprisePartnerID = 1, IsRecipero = true } });
            Assert.Equal(102, (int)result["Data"]["SKUID"]);
        }

        [Fact]
        public void AnUnpricedOrUnknownDeviceIsNotTradableAndMailsSupport()
        {
            // Counts the queued support mails whose subject and body match one IMEI. Comparing the
            // count before and after each call proves that exactly one mail was added, even if
            // earlier runs left mails behind.
            Func<string, int> mails = imei => Records("MailQueue").Count(m => ((string)m["EmailSubject"]).StartsWith("Device not tradeable") && ((string)m["EmailBodyContent"]).Contains(imei));
            int before = mails("490154203237518");
            JToken result = Call(Common + "GetReciperoModel", new { obj = new { IMEI = "490154203237518", Make = "Samsung", Model = "S9", Capacity = "64 GB", EnterprisePartnerID = 1 }, _listTradeInProPrice = Prices, _ChaneelDetails = new { EnterprisePartnerID = 1, IsRecipero = true } });
            Assert.False((bool)result["IsSuccess"]);
            Assert.Equal("Your device is not tradable in our system", (string)result["Message"]);
            Assert.Equal(before + 1, mails("490154203237518"));
            // a device that Recipero knows no makes of
            before = mails("358240051111110");
            result = Call(Common + "GetReciperoModel", new { obj = new { IMEI = "358240051111110", Make = "Nokia", Model = "3310", Capacity = "16 GB", EnterprisePartnerID = 1 }, _listTradeInProPrice = Prices, _ChaneelDetails = new { EnterprisePartnerID = 1, IsRecipero = true } });
            // IsMakeModelExists false marks a device whose make is unknown, which differs from the
            // unpriced case above, yet both return the same message. The mail body names the
            // reason in a table cell.
            Assert.False((bool)result["IsMakeModelExists"]);
            Assert.Equal("Your device is not tradable in our system", (string)result["Message"]);
            Assert.Equal(before + 1, mails("358240051111110"));
            Assert.Contains(Records("MailQueue"), m => ((string)m["EmailBodyContent"]).Contains("358240051111110") && ((string)m["EmailBodyContent"]).Contains("<td>Model does not exists</td>"));
        }

        [Fact]
        public void WarehouseXTradeabilityAndVendors()
        {
            // DeviceModel joins make, model and capacity, and drops the space inside the capacity:
            // "64 GB" becomes "64GB". An empty model gives IsSuccess false.
            JToken tradeable = Call("/api/blCellDe_Warehouse_x/Warehouse_xCheckTradeability", new { Make = "Samsung", Model = "Galaxy S9", Capacity = "64 GB" });
            Assert.True((bool)tradeable["IsMakeModelExists"]);
            Assert.Equal("Samsung Galaxy S9 64GB", (string)tradeable["DeviceModel"]);
            Assert.False((bool)Call("/api/blCellDe_Warehouse_x/Warehouse_xCheckTradeability", new { Make = "Samsung", Model = "", Capacity = "64 GB" })["IsSuccess"]);
            // Assert.Equal compares sequences, so the vendor order matters too.
            Assert.Equal(new[] { "Apple", "Samsung" }, Call("/api/blCellDe_Warehouse_x/getPhoneVendorDetail", new { DeviceCategoryID = 1 }).Select(v => (string)v["DeviceVendor"]));
        }
    }
}
