/*
 * These tests follow a corporate quote order from start to end. A new customer places a quote for
 * two units of SKU 103, and the order then moves through confirm to status "Confirmed" and through
 * transact, which closes its basket. Shipments get a tracking number, and a booked pickup can be
 * read back by that number or by the order. Inspection routes return box, device and per-test
 * results for an order. Routes given an unknown order ID return a row whose OrderID is 0, rather
 * than an empty result.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class CorporateOrderTests
    {
        private const string Corporate = "/api/blSelsaNor_Corporate/";

        [Fact]
        public void AQuoteOrderIsPlacedConfirmedAndTransacted()
        {
            string name = Unique("Quoter");
            int customer = (int)Call(Corporate + "AddCustomer", new { FirstName = name, EmailAddress = name + "@example.com", EnterprisePartnerID = 1, UserName = name })[0]["CustomerID"];
            // Quantity and quoted value are sent as strings.
            int order = (int)Call(Corporate + "QuoteOrderCompleteTransaction", new { EnterprisePartnerID = 1, EnterpriseID = 1, CustomerID = customer, SKUID = 103, DeviceQuantity = "2", QuotedValue = "500" })[0]["OrderID"];
            // The quote history names the device by vendor, model and capacity, as
            // ReturnDeviceInfo does.
            Assert.Equal("Samsung Galaxy S9 64 GB", (string)Call(Corporate + "GetQuoteHistory", new { OrderID = order }).Single()["DeviceName"]);
            Assert.Equal("Confirmed", (string)Call(Corporate + "QuoteOrderConfirmComplete", new { OrderID = order })[0]["Orderstatus"]);
            Assert.Equal("Closed", (string)Call(Corporate + "QuoteOrderTransact", new { OrderID = order })[0]["BasketOrderStatus"]);
            // Order 999 does not exist, so the row comes back with OrderID 0.
            Assert.Equal(0, (int)Call(Corporate + "QuoteOrderConfirmComplete", new { OrderID = 999 })[0]["OrderID"]);
            JToken quote = Call(Corporate + "GetQuoteValue", new { EnterprisePartnerID = 1, FirstName = name }).Single();
            Assert.Equal("EUR", (string)quote["CurrencySymbol"]);
            Assert.Equal("Confirmed", (string)quote["Orderstatus"]);
            Call(Corporate + "DeleteCustomer", new { CustomerID = customer });
            Assert.DoesNotContain(Call(Corporate + "GetQuoteValue", new { EnterprisePartnerID = 1, FirstName = "Eva" }), q => (int)q["CustomerID"] == customer);
        }

        [Fact]
        public void QuotesAreFoundByCustomerOrPartnerName()
        {
            Assert.DoesNotContain(Call(Corporate + "GetQuoteValue", new { EnterprisePartnerID = 1, FirstName = "Eva" }), q => (string)q["FirstName"] == "Per");
            // The FirstName filter also matches the partner's name: that search returns quotes of
            // customers who do not match by first name.
            Assert.Contains(Call(Corporate + "GetQuoteValue", new { EnterprisePartnerID = 1, FirstName = "SelsaNor" }), q => (string)q["FirstName"] == "Per");
            Assert.Equal(new[] { "Apple iPhone X 64 GB", "Samsung Galaxy S9 64 GB" }, Call(Corporate + "GetQuoteHistory", new { OrderID = 31 }).Select(i => (string)i["DeviceName"]));
            // The status lists have three order states and two basket states.
            Assert.Equal(3, Call(Corporate + "GetOrderStatus", new { }).Count());
            Assert.Equal(2, Call(Corporate + "GetBasketStatus", new { }).Count());
        }

        [Fact]
        public void AShipmentGetsItsNumberPickupAndTracking()
        {
            string number = (string)Call(Corporate + "LogisticTrackingNumber", new { OrderID = 32, Carrier = "DHL" })[0]["TrackingNumber"];
            // The tracking number starts with a fixed prefix followed by the order ID 32 and a
            // dash.
            Assert.StartsWith("SN32-", number);
            Assert.Equal("Pickup booked", (string)Call(Corporate + "LogisticShipmentPickup", new { OrderID = 32, PickupDate = "2026-12-12" })[0]["ShipmentStatus"]);
            Assert.Equal("2026-12-12", (string)Call(Corporate + "LogisticShipmentTracking", new { TrackingNumber = number })[0]["PickupDate"]);
            Assert.Equal(number, (string)Call(Corporate + "GetTrackingDetails", new { OrderID = 32 })[0]["TrackingNumber"]);
            // A pickup for an unknown order returns OrderID 0.
            Assert.Equal(0, (int)Call(Corporate + "LogisticShipmentPickup", new { OrderID = 777 })[0]["OrderID"]);
        }

        [Fact]
        public void InspectionResultsAreNamedFromTheTests()
        {
            Assert.Equal("BOX-7", (string)Call(Corporate + "GetInspectionDetails", new { OrderID = 32 })[0]["OrderDetailBoxID"]);
            Assert.Equal("Samsung Galaxy S9 64 GB", (string)Call(Corporate + "GetInspectionHistory", new { OrderID = 32 })[0]["DeviceName"]);
            JToken results = Call(Corporate + "GetInspectionResultDetails", new { OrderDetailID = 2, EnterpriseID = 1, EnterprisePartnerID = 1 });
            // Order detail 2 failed only its Camera test; every other result is true.
            Assert.Equal(new[] { "Camera" }, results.Where(r => !(bool)r["TestResult"]).Select(r => (string)r["Test"]));
            // This route wraps its rows in a "Table" property instead of returning the array
            // directly.
            Assert.Contains(Call(Corporate + "GetPhoneModels")["Table"], m => (int)m["SKUID"] == 103);
            Assert.Equal("Belgium", (string)Call(Corporate + "GetCountry", new { })[1]["Country"]);
        }
    }
}
