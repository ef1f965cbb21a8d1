/*
 * Integration tests for the common price endpoints. Each test sends a request through Gateway.Call
 * and asserts on the JSON that comes back. They cover uploading and listing a partner's prices,
 * the price cache and its audit flag, the warehouse default price, trade-in quotes by model name,
 * and the zero-value quote. Trade-in quotes can also be refused, for a duplicate IMEI or an
 * unknown model. Most requests name the partner and cache manager in the query string. Several
 * tests read prices that partner 1 already holds in the service.
 */
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class PriceTests
    {
        private const string Common = "/api/blCellDe_Common/";
        /// <summary>
        /// Query string that selects partner 1 and cache manager 41; it is appended to a path, not
        /// sent in the body.
        /// </summary>
        private const string Cache = "?EnterprisePartnerID=1&CacheManagerID=41";

        [Fact]
        public void UploadedPricesOfAPartnerAreListedWhileValid()
        {
            // The end date of this first upload lies years ahead, so the price stays current; a
            // positive CatalogPartnerPricingID in the returned row shows the price was stored.
            JToken row = Call(Common + "uploadPrice", new { EnterprisePartnerID = 3, SKUID = 103, DeviceModelID = 3, DeviceFullPrice = "240", StartDate = "2021-01-01T00:00:00", EndDate = "2035-12-31T00:00:00" })[0];
            Assert.True((int)row["CatalogPartnerPricingID"] > 0);
            // This second price for the same partner has an end date already past, so the listing
            // below must leave it out: only "240" appears, never "280".
            Call(Common + "uploadPrice", new { EnterprisePartnerID = 3, SKUID = 101, DeviceModelID = 1, DeviceFullPrice = "280", StartDate = "2019-01-01T00:00:00", EndDate = "2021-12-31T00:00:00" });
            JToken prices = Call(Common + "GetPartnerPriceList?EnterprisePartnerID=3&CacheManagerID=41", new { EnterprisePartnerID = 3 });
            Assert.Equal(new[] { "240" }, prices.Select(p => (string)p["DeviceFullPrice"]));
        }

        [Fact]
        public void WithoutItsCacheThePriceListFailsRatherThanListAnExpiredPrice()
        {
            Call(Common + "uploadPrice", new { EnterprisePartnerID = 6, SKUID = 101, DeviceModelID = 1, DeviceFullPrice = "199", StartDate = "2019-01-01T00:00:00", EndDate = "2021-12-31T00:00:00" });
            // This upload and list are like the test above, but the list call has no
            // CacheManagerID in the query string. The service answers with an error status, which
            // surfaces as WebException, rather than returning the expired "199".
            Assert.Throws<WebException>(() => Call(Common + "GetPartnerPriceList", new { EnterprisePartnerID = 6 }));
        }

        [Fact]
        public void ThePriceCacheAuditIsCurrentUntilThePartnerCacheIsDropped()
        {
            const string auditCache = "?EnterprisePartnerID=1&CacheManagerID=42";
            // These steps must run in this order. The audit reads true before the list is loaded
            // and false once GetPartnerPriceList has filled the cache. It reads true again after
            // DropPartnerDB removes that cache.
            Assert.True((bool)Call(Common + "checkPriceCacheAudit" + auditCache));
            Call(Common + "GetPartnerPriceList" + auditCache, new { EnterprisePartnerID = 1 });
            Assert.False((bool)Call(Common + "checkPriceCacheAudit" + auditCache));
            Assert.True((bool)Call(Common + "DropPartnerDB" + auditCache));
            Assert.True((bool)Call(Common + "checkPriceCacheAudit" + auditCache));
        }

        [Fact]
        public void TheWarehouseDefaultPriceIsTheLatestPriceOfTheSku()
        {
            // Partner 1 already holds prices for SKU 101. The one returned is pricing row 2 at
            // "320", wrapped in IsSuccess and Data.
            JToken price = Call(Common + "GetDefaultPriceForWarehouse_x" + Cache, new { SKUID = 101, EnterprisePartnerID = 1, DeviceCategoryID = 1 });
            Assert.True((bool)price["IsSuccess"]);
            Assert.Equal("320", (string)price["Data"]["DeviceFullPrice"]);
            Assert.Equal(2, (int)price["Data"]["CatalogPartnerPricingID"]);
            // An SKU with no price does not fail the call; the wrapper carries the message "No
            // Record Found" instead.
            Assert.Equal("No Record Found", (string)Call(Common + "GetDefaultPriceForWarehouse_x" + Cache, new { SKUID = 777, EnterprisePartnerID = 1, DeviceCategoryID = 1 })["Message"]);
        }

        [Fact]
        public void TradeInProPricesAModelByName()
        {
            // With IMEI empty, the quote comes from the model name alone: SKU 102 at "410".
            JToken price = Call(Common + "GetPriceForTradeInPro" + Cache, new { ModelName = "Apple iPhone X 256GB", EnterprisePartnerID = 1, CacheManagerID = 41, IMEI = "" });
            Assert.True((bool)price["IsSuccess"]);
            Assert.Equal(102, (int)price["Data"]["SKUID"]);
            Assert.Equal("410", (string)price["Data"]["DeviceFullPrice"]);
        }

        [Fact]
        public void TradeInProRefusesADuplicateImeiWithItsPendingTradeIn()
        {
            // The same model with an IMEI that already has a pending trade-in is refused. The
            // reply still carries the validity days of the pending order, and its currency and
            // model under OrderDetail.
            JToken price = Call(Common + "GetPriceForTradeInPro" + Cache, new { ModelName = "Apple iPhone X 256GB", EnterprisePartnerID = 1, CacheManagerID = 41, IMEI = "353918057519240" });
            Assert.False((bool)price["IsSuccess"]);
            Assert.Equal("3", (string)price["PendingTradeInValidityDays"]);
            Assert.Equal("EUR", (string)price["OrderDetail"]["CurrencySymbol"]);
            Assert.Equal("iPhone X", (string)price["OrderDetail"]["DeviceModel"]);
        }

        [Fact]
        public void TradeInProFallsBackToRecipero()
        {
            // A model name unknown to the system, sent with make, model and capacity, ends in a
            // refusal with IsMakeModelExists false and a fixed message.
            JToken price = Call(Common + "GetPriceForTradeInPro" + Cache, new { ModelName = "Fairphone 3", Make = "Fairphone", Model = "3", Capacity = "64 GB", EnterprisePartnerID = 1, CacheManagerID = 41, IMEI = "" });
            Assert.False((bool)price["IsSuccess"]);
            Assert.False((bool)price["IsMakeModelExists"]);
            Assert.Equal("Your device is not tradable in our system", (string)price["Message"]);
        }

        [Theory]
        [InlineData("Android", 7)]
        [InlineData("iOS", 8)]
        public void AZeroValueQuoteDeclaresWhatTheSystemNeeds(string operatingSystem, int declaration)
        {
            // Each operating system gets its own declaration in the quote: "Android" expects only
            // ID 7 and "iOS" only ID 8. Both quote SKU 199 at "0".
            JToken quote = Call(Common + "getZerovaluePrice" + Cache, new { EnterprisePartnerID = 1, CacheManagerID = 41, LanguageID = 1, OperatingSystem = operatingSystem });
            Assert.True((bool)quote["IsSuccess"]);
            Assert.Equal(199, (int)quote["SKUID"]);
            Assert.Equal("0", (string)quote["QuotedPrice"]);
            Assert.Equal(new[] { declaration }, quote["Declarations"].Select(d => (int)d["DeclarationID"]));
        }
    }
}
