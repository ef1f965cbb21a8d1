/*
 * Drives the warehouse and notification mail routes and then reads the stored MailQueue records to
 * check each queued mail's recipient, subject and filled body. Each test tags its mails with a
 * random order detail id or a unique address and filters the queue by it, because the queue is
 * shared across tests. AssertFilled checks that no {{Name}} placeholder is left. The password test
 * instead counts message files in a folder on disk, before and after the call, to see that a mail
 * was delivered and not only queued.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class MailTests
    {
        private const string Warehouse = "/api/blSelsaNor_Warehouse/";

        /// <summary>
        /// The folder comes from the GATEWAY_STATE environment variable, with a /tmp default, plus
        /// mail/new; delivered messages are read from it as files.
        /// </summary>
        private static readonly string MailFolder = Path.Combine(Environment.GetEnvironmentVariable("GATEWAY_STATE") ?? "/tmp/enterprise-gateway", "mail", "new");

        /// <summary>
        /// Returned as a JObject rather than an anonymous object so a test can change a field, as
        /// QuoteAmount is changed below.
        /// </summary>
        private static JObject Inspected(int orderDetail)
        {
            return JObject.FromObject(new { OrderDetailID = orderDetail, EmailAddress = "eva.lind@example.com", ClientName = "Eva", DeviceQuoted = "Samsung Galaxy S9 64 GB", QuoteAmount = 250, RevisedQuoteAmount = 175, EnterprisePartnerID = 1, LanguageID = 1, CurrencyCode = "EUR", DeviceCategoryID = 1, QuoteAutoAcceptDays = 5, PaymentWithinDays = 3, UnresolvedFMipDays = 10, NewDeviceModel = "Apple iPhone X 64 GB", NewOrderDetailID = "9", QuotedDate = "2026-12-01T00:00:00" });
        }

        private static JToken[] MailsOf(int orderDetail)
        {
            // The int? cast makes records without an OrderDetailID compare unequal instead of
            // throwing.
            return Records("MailQueue").Where(m => (int?)m["OrderDetailID"] == orderDetail).ToArray();
        }

        private static void AssertFilled(JToken mail)
        {
            // Any {{word}} token left in the body means a template field was not replaced.
            Assert.DoesNotMatch(new Regex(@"\{\{\w+\}\}"), (string)mail["EmailBodyContent"]);
        }

        [Fact]
        public void WarehouseMailsAreQueuedFromTheirTemplates()
        {
            // Random.Next excludes its upper bound, so the ranges 5000–8999, 9000–11999 and
            // 12000–14999 used by the three tests never overlap.
            int orderDetail = new Random().Next(5000, 9000);
            Call(Warehouse + "SendQuoteAccept", new JObject { ["obj"] = Inspected(orderDetail), ["FailedTestNames"] = "Camera" });
            Call(Warehouse + "SendWarehouseInspectedMail", Inspected(orderDetail));
            Call(Warehouse + "SendFMIPLockedMail", Inspected(orderDetail));
            Call(Warehouse + "SendUnExpectedMail", Inspected(orderDetail));
            Call(Warehouse + "SendStolenMail", Inspected(orderDetail));
            JToken[] mails = MailsOf(orderDetail);
            // Each subject starts with "Trade-in " plus the order id and ": ", which is cut off.
            // The five mails are expected in the order of the five calls, so mails[0] is the quote
            // mail and mails[3] the unexpected device mail.
            Assert.Equal(new[] { "your quote has been revised", "your trade-in is complete", "Find My iPhone is still on", "we received a different device", "device reported lost or stolen" }, mails.Select(m => ((string)m["EmailSubject"]).Substring(("Trade-in " + orderDetail + ": ").Length)));
            Assert.All(mails, m => Assert.Equal("eva.lind@example.com", (string)m["EmailTo"]));
            Assert.All(mails, AssertFilled);
            Assert.Contains("Camera", (string)mails[0]["EmailBodyContent"]);
            Assert.Contains("Apple iPhone X 64 GB instead, registered as order 9", (string)mails[3]["EmailBodyContent"]);
        }

        [Fact]
        public void AQuoteOfTensOfThousandsIsWrittenInTheWarehouseMails()
        {
            int orderDetail = new Random().Next(12000, 15000);
            JObject inspected = Inspected(orderDetail);
            // A five-digit amount must appear in full, as "EUR 40000", in both mails.
            inspected["QuoteAmount"] = 40000;
            Call(Warehouse + "SendFMIPLockedMail", inspected);
            Call(Warehouse + "SendUnExpectedMail", inspected);
            JToken[] mails = MailsOf(orderDetail);
            Assert.Equal(2, mails.Length);
            Assert.All(mails, m => Assert.Contains("EUR 40000", (string)m["EmailBodyContent"]));
        }

        [Fact]
        public void ReInspectionMailsListEveryCycle()
        {
            int orderDetail = new Random().Next(9000, 12000);
            // Two inspection cycles; the asserts look for the second cycle's failed test and
            // value, so a mail that showed only the first cycle would fail.
            JArray cycles = JArray.FromObject(new[] { new { InspectedDevice = "Samsung Galaxy S9 64 GB", QuotedValue = "250", InspectedValue = "175", FailedTest = "Camera" }, new { InspectedDevice = "Samsung Galaxy S9 64 GB", QuotedValue = "175", InspectedValue = "160", FailedTest = "Screen" } });
            Call(Warehouse + "SendWarehouseReInspectedMail", new JObject { ["obj"] = Inspected(orderDetail), ["_DeviceStatusResponse"] = cycles });
            Call(Warehouse + "Send_TortevioWarehouseReInspectedMail", new JObject { ["obj"] = Inspected(orderDetail), ["_DeviceStatusResponse"] = cycles });
            JToken[] mails = MailsOf(orderDetail);
            Assert.Equal(2, mails.Length);
            Assert.All(mails, AssertFilled);
            Assert.All(mails, m => Assert.Contains("Screen", (string)m["EmailBodyContent"]));
            Assert.All(mails, m => Assert.Contains("160", (string)m["EmailBodyContent"]));
        }

        [Fact]
        public void LicenceAndEnterpriseClientMails()
        {
            // A unique recipient keeps this run's licence mails apart from earlier runs in the
            // shared queue.
            string client = Unique("client") + "@fjord.test";
            var volume = new { _WarehouseLite_VolumeConsume = new { EnterPriseClientEmailAddress = client, EnterPriseClientName = "Fjord AS", EnterPriseClientLicenceVolume = 100, VolumeConsumed = 80 } };
            Call(Warehouse + "SendLicenCeVolumeConsumedMail", volume);
            Call(Warehouse + "EnterpriseClientEmailSendLicenceConsumed", volume);
            Call(Warehouse + "EnterpriseClientEmailSendFullLicenceConsumed", volume);
            Call(Warehouse + "EnterpriseClientUserCreation", new { EmailAddress = client, EnterPriseClientName = "Fjord AS", Username = "fjord.ops", Password = "Fjord-2026" });
            JToken[] mails = Records("MailQueue").Where(m => (string)m["EmailTo"] == client).ToArray();
            // The same volume input is sent to two routes that both send the "volume used" mail,
            // so that subject is expected twice, in call order.
            Assert.Equal(new[] { "licence volume used", "licence volume used", "licence fully used", "your user account" }, mails.Select(m => ((string)m["EmailSubject"]).Substring("Warehouse-X Lite: ".Length)));
            Assert.All(mails, AssertFilled);
            Assert.Contains("fjord.ops", (string)mails[3]["EmailBodyContent"]);
        }

        [Fact]
        public void APasswordMailReachesTheSmtpServer()
        {
            // Counts the files already there so the check after the call sees a new delivery; on
            // the first run the folder may not exist yet.
            int before = Directory.Exists(MailFolder) ? Directory.GetFiles(MailFolder).Length : 0;
            Call(Warehouse + "ResetWarehousePassword", new { UserName = "wh.oslo2", IsResendButtonClicked = true });
            Assert.True(Directory.GetFiles(MailFolder).Length > before);
            Assert.Contains(Directory.GetFiles(MailFolder).Select(File.ReadAllText), m => m.Contains("To: kari.sund@selsanor.test") && m.Contains("Subject: Your one-time code") && m.Contains("wh2-pass"));
        }

        [Fact]
        public void NotificationsGoToTheWarehouseUsersAndSupport()
        {
            // The two notification routes report success in differently named fields, status and
            // Success.
            Assert.True((bool)Call("/api/blCellDe_Common/SendLocationNotification", new { OrderDetailID = 6, OldLocationStatus = "Shelf B", NewLocationStatus = "Quarantine" })["status"]);
            Assert.True((bool)Call("/api/blCellDe_Common/SendLocationNotificationOnPaymentGenration", new { OrderDetailID = 6, OrderDetailIDs = "6,7", EnterprisePartnerID = 1, LanguageID = 1, DeviceCategoryID = 1 })["Success"]);
            // Only the mails sent to warehouse addresses are kept, among all mails for order 6.
            JToken[] mails = MailsOf(6).Where(m => ((string)m["EmailTo"]).StartsWith("warehouse")).ToArray();
            Assert.Contains(mails, m => (string)m["EmailTo"] == "warehouse2@selsanor.test" && ((string)m["EmailBodyContent"]).Contains("Quarantine"));
            Assert.Contains(mails, m => ((string)m["EmailBodyContent"]).Contains("6,7"));
            string model = Unique("Model ");
            Call("/api/blCellDe_Common/SendNonTradableDeviceMail", new { IMEI = "111111111111111", Make = "Nokia", Model = model, EnterprisePartnerID = 1 });
            Assert.Contains(Records("MailQueue"), m => (string)m["EmailTo"] == "support@selsanor.test" && ((string)m["EmailBodyContent"]).Contains(model));
        }

        [Fact]
        public void TemplatesAreFilledFromTheRequest()
        {
            // Each ConvertHTML route fills the named template with the request fields and returns
            // the HTML as a string.
            Assert.Contains("User name: eva.corp, password: eva-pass", (string)Call("/api/Common/ConvertHTML_AccountCreation", new { TemplatePath = "~/Templates/1/1/AccountCreated.html", FirstName = "Eva", UserName = "eva.corp", Password = "eva-pass" }));
            Assert.Contains("<b>4711</b>", (string)Call("/api/Common/ConvertHTML_SecretCode", new { TemplatePath = "~/Templates/1/1/SecretCode.html", CustomerName = "Eva", SecretCode = "4711" }));
            Assert.Contains("Password: store2-pass", (string)Call("/api/Common/ConvertHTML_UserDetails", new { TemplatePath = "~/Templates/1/1/UserDetails.html", UserName = "store2", Password = "store2-pass" }));
            Assert.Contains("off on your iPhone X (order 5)", (string)Call("/api/Common/ConvertHTML_FMIPUnlocked", new { TemplatePath = "~/Templates/1/1/FMIPUnlocked.html", Model = "iPhone X", OrderDetailID = 5 }));
            string kit = (string)Call("/api/Common/ConvertHTML_CompleteOrder", new { TemplatePath = "~/Templates/1/1/CompleteOrder.html", Make = "Apple", Model = "iPhone X", Capacity = "64 GB", DeviceCategoryID = 1, LanguageID = 1, LogisticChoiceKey = "ReturnShippingKit" });
            Assert.Contains("Apple iPhone X 64 GB", kit);
            // The paragraph of the chosen logistic choice gets the table-row style and the other
            // choice gets none.
            Assert.Contains("<p style=\"table-row\">We send you a return kit", kit);
            Assert.Contains("<p style=\"none\">Print the prepaid label", kit);
            string diagnostics = (string)Call("/api/Common/ConvertHTML_DeviceDiagnostics", new { EnterprisePartnerID = "1", StoreID = "2", StoreType = "Online", LanguageID = 1, DeviceDiagnosticURL = "http://127.0.0.1:8080/diagnostics?s={{StoreID}}" });
            // The regex allows no '{' before the closing quote, so it passes only if the
            // {{StoreID}} placeholder in the URL was replaced.
            Assert.Matches("diagnostics\\?s=[^\"{]+\"", diagnostics);
            Assert.Equal("https://support.apple.com/nl-be/HT208987", (string)Call("/api/Common/GetRemoveFMIPLockUrl", new { DeviceCategoryID = 2, LanguageID = 3 }));
            // The encode route takes a JSON string body, "\"6\"", and decoding its result must
            // give back 6.
            Assert.Equal("6", (string)Call("/api/Common/Base64Decode", new { base64EncodedData = (string)Call("/api/Common/Base64Encode", "\"6\"") }));
            Assert.Equal(8, ((string)Call("/api/Common/RandomString", new { length = 8 })).Length);
        }
    }
}
