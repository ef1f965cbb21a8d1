/*
 * These tests check the quote endpoints against seeded catalog prices: SKU 101 has a full price of
 * 320 and a quote of 272, SKU 103 has a full price of 250, and the currency is EUR. Prices come
 * back as strings, and a request with no matching price yields a JSON null.
 */
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class WarehouseXPriceTests
    {
        private const string WarehouseX = "/api/blCellDe_Warehouse_x/";

        [Fact]
        public void AnInspectedDeviceIsQuotedWithItsFullPriceAndCurrency()
        {
            JToken quote = Call(WarehouseX + "GetQuoteInspectPrice", new { EnterprisePartnerID = 1, CacheManagerID = 61, SKUID = 101, DeviceCategoryID = 1 });
            // The quoted 272 is 85% of the full 320.
            Assert.Equal("272", (string)quote["QuotedPrice"]);
            Assert.Equal("320", (string)quote["DeviceFullPrice"]);
            Assert.Equal("EUR", (string)quote["CurrencySymbol"]);
            // SKU 104 has no quote for this partner, so the reply is null rather than an empty
            // object.
            Assert.Equal(JTokenType.Null, Call(WarehouseX + "GetQuoteInspectPrice", new { EnterprisePartnerID = 1, CacheManagerID = 61, SKUID = 104, DeviceCategoryID = 1 }).Type);
        }

        [Fact]
        public void TheNewQuoteTakesThePriceOfItsCatalogPrice()
        {
            // The newer call takes no DeviceCategoryID, and its full price comes from the catalog
            // price of SKU 103.
            JToken quote = Call(WarehouseX + "GetQuoteInspectPriceNew", new { EnterprisePartnerID = 1, CacheManagerID = 61, SKUID = 103 });
            Assert.Equal("250", (string)quote["DeviceFullPrice"]);
            Assert.Equal("EUR", (string)quote["CurrencySymbol"]);
            // Partner 0 matches nothing, so the reply is null.
            Assert.Equal(JTokenType.Null, Call(WarehouseX + "GetQuoteInspectPriceNew", new { EnterprisePartnerID = 0, CacheManagerID = 61, SKUID = 103 }).Type);
        }

        [Fact]
        public void TheQuoteWithTestImagesCarriesThePriceModel()
        {
            // Here the prices sit under priceModel, and they must equal the plain quote for SKU
            // 101.
            JToken price = Call(WarehouseX + "GetPrice_Tests_FailedTestImagesWarehouse_x", new { EnterprisePartnerID = 1, CacheManagerID = 61, SKUID = 101 })["priceModel"];
            Assert.Equal("320", (string)price["DeviceFullPrice"]);
            Assert.Equal("272", (string)price["QuotedPrice"]);
            Assert.Equal("EUR", (string)price["CurrencySymbol"]);
        }
    }
}
