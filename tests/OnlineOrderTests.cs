/*
 * Checks the online order routes: completing orders with customers and devices, entering an IMEI
 * by hand, customer and newsletter records, temporary orders and their images, partner reference
 * data, and the mails sent when a revised quote is accepted or rejected. Many checks read stored
 * records through Records to see what a route wrote. Fresh addresses and ids from Unique or the
 * clock keep runs apart, while the quote tests use seeded order 2 and customers 1 and 2.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class OnlineOrderTests
    {
        private const string Online = "/api/blCellDe_Online/";

        [Fact]
        public void AnOnlineOrderAddsItsCustomerAndItsDevices()
        {
            string email = Unique("ola") + "@example.com";
            JToken first = Call(Online + "OnlineOrderCompleteTransaction", new { EnterprisePartnerID = 1, FirstName = "Ola", EmailAddress = email, IMEI = "356938035643809", QuotedPrice = 320, Declarations = new[] { new { DeclarationID = 7 } } })[0];
            // The second order has the same address and no first name, and must be linked to the
            // same customer as the first.
            JToken second = Call(Online + "OnlineOrderCompleteTransaction", new { EnterprisePartnerID = 1, EmailAddress = email, IMEI = "352099001761481", QuotedPrice = 250, Declarations = new object[0] })[0];
            Assert.Equal("Success", (string)first["OrderStatus"]);
            JArray orders = Records("OrderDetail");
            JToken saved = orders.Single(o => (int)o["OrderDetailID"] == (int)first["OrderDetailID"]);
            Assert.Equal((int)saved["CustomerID"], (int)orders.Single(o => (int)o["OrderDetailID"] == (int)second["OrderDetailID"])["CustomerID"]);
            Assert.Equal(email, (string)Records("Customer").Single(c => (int)c["CustomerID"] == (int)saved["CustomerID"])["EmailAddress"]);
            // Ticks has 18 digits, so dropping the first 5 and adding "35" gives a 15-digit IMEI
            // that changes on each run, which lets the lookup below find only this order.
            string typed = "35" + DateTime.UtcNow.Ticks.ToString().Substring(5);
            Assert.True((bool)Call(Online + "SaveImeiManually", new { OrderDetailID = (int)second["OrderDetailID"], IMEI = typed }));
            Assert.Equal((int)second["OrderDetailID"], (int)Call("/api/blCellDe_Warehouse_x/getOrderDetailFromIMEI", new { IMEI1 = typed })["OrderDetailID"]);
            // An empty body is refused with false.
            Assert.False((bool)Call(Online + "SaveImeiManually", new { }));
            // An order without an IMEI or a price is answered with a Failed status.
            JToken failed = Call(Online + "OnlineOrderCompleteTransaction", new { EnterprisePartnerID = 1, EmailAddress = email })[0];
            Assert.Equal("Failed", (string)failed["OrderStatus"]);
        }

        [Fact]
        public void CustomersAreUpdatedAndReadBack()
        {
            Assert.Equal("Updated", (string)Call(Online + "UpdateCustomerDetails", new { EnterprisePartnerID = 1, EmailAddress = "per.holm@example.com", City = "Bergen" })[0]["Message"]);
            Assert.Equal("Per", (string)Call("/api/blCellDe_Common/GetCustomerDetails", new { CustomerID = 2 })["FirstName"]);
            // An unknown customer comes back as an object with CustomerID 0, not as null.
            Assert.Equal(0, (int)Call("/api/blCellDe_Common/GetCustomerDetails", new { CustomerID = 777 })["CustomerID"]);
            // The body is a JSON string holding the customer id.
            Assert.Equal("NO1234567", (string)Call(Online + "GetCustomerEncryptedData", "\"1\"")[0]["DocumentNumber"]);
            Assert.Empty(Call(Online + "GetCustomerEncryptedData", "\"999\""));
        }

        [Fact]
        public void ANewsletterSubscriberIsSavedOnce()
        {
            string email = Unique("news") + "@example.com";
            Assert.Equal("Added", (string)Call("/api/blCellDe_Common/SaveNewsletterSubscriber", new { EnterprisePartnerID = 1, EmailAddress = email })[0]["Message"]);
            // Saving the same address again updates the subscriber instead of adding a second one.
            Assert.Equal("Updated", (string)Call("/api/blCellDe_Common/SaveNewsletterSubscriber", new { EnterprisePartnerID = 1, EmailAddress = email })[0]["Message"]);
        }

        [Fact]
        public void AnOrderInProgressIsKeptWithItsImages()
        {
            JToken saved = Call(Online + "SaveCompleteOrderInfoTemporarily", new { EnterprisePartnerID = 1, StoreID = 2, IMEI = "356938035643809", QuotedPrice = 320 });
            Assert.True((bool)saved["IsSuccess"]);
            int tempOrder = (int)saved["Data"]["TempOrderID"];
            Assert.Equal(320, (int)Call(Online + "GetTempOrder", new { TempOrderID = tempOrder }).Single()["QuotedPrice"]);
            Assert.Contains(Call(Online + "GetTempRetailOrderDetails", new { StoreID = 2 }), t => (int)t["TempOrderID"] == tempOrder);
            // The order id for images is taken from the temp order id plus 1000, for example temp
            // order 7 gives 1007.
            int orderDetail = 1000 + tempOrder;
            Assert.Equal("Success", (string)Call(Online + "UploadOrderImages", new { OrderDetailID = orderDetail, ImageName = "front.jpg" })[0]["OrderStatus"]);
            Call(Online + "CapturingConditionImages", new { OrderDetailID = orderDetail, Condition = "Scratch" });
            Call(Online + "CapturingConditionImages", new { OrderDetailID = orderDetail, Condition = "Dent" });
            // Condition images are listed in the order they were captured.
            Assert.Equal(new[] { "Scratch", "Dent" }, Call(Online + "GetImageCapturedReportByID", new { OrderDetailID = orderDetail }).Select(i => (string)i["Condition"]));
        }

        [Fact]
        public void ReferenceDataOfThePartner()
        {
            Assert.Equal(new[] { "Passport", "Driving licence" }, Call(Online + "GetIndentityType", new { EnterprisePartnerID = 1, LanguageID = 1 }).Select(t => (string)t["IdentityType"]));
            Assert.Equal(2, Call(Online + "GetLanguage", "1").Count());
            Assert.Equal("EUR", (string)Call(Online + "GetCurrency", new { EnterprisePartnerID = 1, LanguageID = 1 })[0]["CurrencySymbol"]);
            Assert.Equal(new[] { "Oslo", "Vestland" }, Call(Online + "GetStateCode", new { CountryID = 1 }).Select(s => (string)s["StateName"]));
            // The models come back in a DataSet-like object under a "Table" key.
            Assert.Contains(Call(Online + "GetPhoneModels")["Table"], m => (int)m["SKUID"] == 101);
        }

        [Fact]
        public void PaymentAndShipmentChoicesAndReturnKits()
        {
            JToken choices = Call(Online + "GetPaymentShipmentType", new { EnterprisePartnerID = 1 });
            Assert.Equal(new[] { "Bank transfer", "PayPal" }, choices["PaymentIntegrationList"].Select(p => (string)p["PaymentType"]));
            Assert.Equal(2, choices["LogisticChoiceList"].Count());
            Assert.Equal(2, choices["AccountTypeList"].Count());
            Assert.Equal(2, Call(Online + "GetWarehouseDetail", new { EnterpriseID = 1 }).Count());
            Assert.Equal(1, (int)Call(Online + "AddCustomerPaymentInformation", new { OrderDetailID = 1, PaymentIntegrationID = 2 })[0]["OrderDetailID"]);
            Assert.Equal("Storgata 2", (string)Call(Online + "UpdateReturnKitInformation", new { OrderDetailID = 1, Address1 = "Storgata 2" })[0]["Address1"]);
            // An unknown order updates nothing and returns an empty list.
            Assert.Empty(Call(Online + "UpdateReturnKitInformation", new { OrderDetailID = 999 }));
        }

        [Fact]
        public void AcceptingOrRejectingARevisedQuoteMailsTheCustomer()
        {
            // Counting first and skipping that many records keeps mails queued before this test
            // out of the checks.
            int before = Records("MailQueue").Count;
            JToken accepted = Call(Online + "WarehouseQuoteAcceptReject", new { EnterPrisePartnerID = 1, obj = new { OrderDetailID = 2, CustomerID = 1, EnterprisePartnerID = 1, SKUID = 103, StatusType = true, QuotedPrice = "250", InspectedPrice = "175", CurrencySymbol = "EUR", DeviceCategoryID = 1 } });
            // Accepting the revised quote for SKU 103 returns the failed test names, here Camera.
            Assert.Equal("Camera", (string)accepted["FailedTestNames"]);
            Call(Online + "WarehouseQuoteAcceptReject", new { EnterPrisePartnerID = 1, obj = new { OrderDetailID = 2, CustomerID = 2, EnterprisePartnerID = 1, StatusType = false, DeviceQuoted = "Galaxy" } });
            JToken[] mails = Records("MailQueue").Skip(before).Where(m => (int?)m["OrderDetailID"] == 2).ToArray();
            JToken acceptedMail = mails.Single(m => ((string)m["EmailSubject"]).Contains("accepted"));
            Assert.Equal("eva.lind@example.com", (string)acceptedMail["EmailTo"]);
            Assert.Contains("Samsung Galaxy S9 64 GB", (string)acceptedMail["EmailBodyContent"]);
            Assert.Equal("per.holm@example.com", (string)mails.Single(m => ((string)m["EmailSubject"]).Contains("rejected"))["EmailTo"]);
            int count = Records("MailQueue").Count;
            // A five-digit quote and inspected price must both appear in full in the accept mail.
            Call(Online + "WarehouseQuoteAcceptReject", new { EnterPrisePartnerID = 1, obj = new { OrderDetailID = 2, CustomerID = 1, EnterprisePartnerID = 1, SKUID = 103, StatusType = true, QuotedPrice = "40000", InspectedPrice = "35000", CurrencySymbol = "EUR", DeviceCategoryID = 1 } });
            Assert.Contains(Records("MailQueue").Skip(count), m => (int?)m["OrderDetailID"] == 2 && ((string)m["EmailBodyContent"]).Contains("quoted EUR 40000, inspected EUR 35000"));
            Assert.Equal("160", (string)Call(Online + "WarehouseUnexpectedQuoteAcceptReject", new { EnterPrisePartnerID = 1, obj = new { OrderDetailID = 2, StatusType = false, InspectedPrice = "160" } })["InspectedPrice"]);
        }
    }
}
