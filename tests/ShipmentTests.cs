/*
 * Integration tests for shipping: address checks against a carrier, shipments stored with items
 * and labels, and custom PDF labels and identity images. They also cover carrier return bookings,
 * box-close labels, return kit documents, the list of documents to print, and a parcel collection
 * booked through another carrier. The carrier used for each call comes from the partner's shipment
 * defaults, picked by EnterprisePartnerID and CacheManagerID in the query string; for partner 2
 * the carrier gives empty answers. Several tests read the PDFs written under SftpHome straight
 * from disk and take their text with DocumentTests.PdfText. Others check stored shipments through
 * Records("AusPostShipment").
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using BussinessLayer.Channels;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class ShipmentTests
    {
        private const string Shipment = "/api/blSelsaNor_Shipment/";
        /// <summary>
        /// Partner 1 with cache manager 31; the shipment endpoints read the partner from this query
        /// string, as the stored EnterprisePartnerID below shows.
        /// </summary>
        private const string Partner = "?EnterprisePartnerID=1&CacheManagerID=31";

        [Fact]
        public void AnAddressIsValidatedWithTheCarrierNamedInThePartnersDefaults()
        {
            // The partner's defaults name the carrier host that the later address checks use.
            Assert.Equal("127.0.0.1", (string)Call(Shipment + "GetShipmentDefaults" + Partner, new { EnterprisePartnerID = 1 })["API_HOST"]);
            // The same lookup is repeated three times and must give the same answer each time. The
            // lower-case state is accepted, and the suburb comes back upper-cased.
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal("CARLTON", (string)Call(Shipment + "ValidateSuburbAddress" + Partner, new { suburb = "Carlton", state = "vic", postcode = "3053" })["results"].Single()["suburb"]);
            }
            // An unknown suburb is a normal answer with found false, not an error.
            Assert.False((bool)Call(Shipment + "ValidateSuburbAddress" + Partner, new { suburb = "Nowhere", state = "VIC", postcode = "3000" })["found"]);
            // partner 2's carrier does not answer: no address, and no crash
            Assert.Equal("", (string)Call(Shipment + "ValidateSuburbAddress?EnterprisePartnerID=2&CacheManagerID=31", new { suburb = "Carlton", state = "vic", postcode = "3053" }));
        }

        [Fact]
        public void AShipmentIsStoredWithItsItemsAndItsLabel()
        {
            var item = new { item_id = "I-1", item_reference = "6-1", product_id = "PR", item_summary = new { status = "Created" }, tracking_details = new { article_id = "ART6001", consignment_id = "CON6", barcode_id = "BC6001" }, item_description = "Galaxy S9" };
            var second = new { item_id = "I-2", item_reference = "6-2", product_id = "PR", item_summary = new { status = "Created" }, tracking_details = new { article_id = "ART6002", consignment_id = "CON6", barcode_id = "BC6002" }, item_description = "Charger" };
            // One shipment with reference "6" and two items under one consignment; the reply is
            // the new ShipmentID.
            int shipment = (int)Call(Shipment + "AddShipmentDetails" + Partner, new { shipments = new[] { new { shipment_reference = "6", items = new[] { item, second } } } });
            Assert.True(shipment > 0);
            // Stored items appear under ItemRes with ArticleId, in the order they were sent. The
            // partner id comes from the query string, since the body carries none.
            JToken stored = Call(Shipment + "GetShipmentDetails" + Partner, new { ShipmentID = shipment }).Single()["shipments"][0];
            Assert.Equal(new[] { "ART6001", "ART6002" }, stored["ItemRes"].Select(i => (string)i["ArticleId"]));
            Assert.Equal(1, (int)stored["EnterprisePartnerID"]);
            // One tracking row is kept for the shipment, and asking to wait for the label returns
            // a positive number.
            Assert.Single(Call(Shipment + "GetTrackingDetails" + Partner, new { ShipmentID = shipment }));
            Assert.True((int)Call(Shipment + "UpdateShipmentLabelDetails" + Partner, new { wait_for_label_url = "true" }) > 0);
        }

        [Fact]
        public void CustomLabelsCarryTheOrderAndStoredDocumentsAreDownloaded()
        {
            var shipments = new { shipments = new[] { new { shipment_reference = "907", items = new[] { new { tracking_details = new { article_id = "ART907" } } } } } };
            // The label comes back as Base64. Its first four bytes must be the PDF signature
            // "%PDF", and its text must hold the article id from the shipment body.
            byte[] ausPost = System.Convert.FromBase64String((string)Call(Shipment + "CreateCustomLabelForAustralianPost" + Partner, new { obj = shipments, OrderDetailId = 907, DefaultPrefixString = "SN" }));
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(ausPost, 0, 4));
            Assert.Contains("ART907", DocumentTests.PdfText(ausPost));
            // The custom label for the other carrier names trade-in 906 for order detail 906.
            Assert.Contains("Trade-in 906", DocumentTests.PdfText(System.Convert.FromBase64String((string)Call(Shipment + "CreateCustomLabelForDHLPost" + Partner, new { obj = new { fromName = "Ola Nord", EnterprisePartnerID = 1, LanguageID = 1 }, OrderDetailId = 906 }))));
            // The watermarked image is a data URI followed by '#'. The reply is the stored image
            // path, trimmed of a trailing '/' so it can be passed back as imageName.
            string image = ((string)Call("/api/blCellDe_Common/UploadtoSftpIdentity", new { base64CustomerDocument = "", watermarkedImages = new[] { "data:image/png;base64,aWQ=#" }, watermarkedImagePDF = new string[0] })).TrimEnd('/');
            // Reading the image back returns only its Base64 payload, without the data URI header.
            Assert.Equal("aWQ=", (string)Call(Shipment + "GetIdentityTypeLabel" + Partner, new { imageName = image }));
            // An order with no label gives an empty string, not an error.
            Assert.Equal("", (string)Call(Shipment + "GetShipmentLabel" + Partner, new { OrderDetailId = 999999 }));
        }
    

        /// <summary>
        /// Directory the service writes labels and instructions to; these tests read the files from
        /// it directly, so they need the same file system as the service.
        /// </summary>
        private const string SftpHome = "/home/gatewaysftp/";

        [Fact]
        public void AnAustraliaPostReturnIsBookedWithAnArticleForEachItemAndLabelled()
        {
            // A random order id from a range of its own; order + 1 and order + 2 are used further
            // down.
            int order = new Random().Next(40000, 50000);
            const string BookReturn = "/api/AustraliaPost/BookReturn?EnterprisePartnerID=1&CacheManagerID=32";
            // Two items are booked from a customer address with cache manager 32. The reply holds
            // the carrier's shipment under shipments[0] and the stored id as ShipmentID.
            JToken created = Call(BookReturn, new { OrderDetailId = order, fromName = "Liam Smith", fromAddress1 = "10 Lygon St", fromSuburb = "Carlton", fromState = "vic", fromPostcode = "3053", fromEmail = "liam@example.com", fromPhone = "0390001111", items = new[] { new { itemReference = "IMEI 356938035643809", itemDescription = "iPhone X" }, new { itemReference = "IMEI 352099001761481", itemDescription = "Galaxy S9" } } });
            JToken shipment = created["shipments"][0];
            // Items keep their references and their order. The sender's suburb comes back
            // upper-cased, and the destination is the partner's return address.
            Assert.Equal(new[] { "IMEI 356938035643809", "IMEI 352099001761481" }, shipment["items"].Select(i => (string)i["item_reference"]));
            Assert.Equal("CARLTON", (string)shipment["from"]["suburb"]);
            Assert.Equal("MELBOURNE", (string)shipment["to"]["suburb"]);
            // Each item gets its own article id, and the stored shipment lists the same ids in the
            // same order.
            Assert.Equal(2, shipment["items"].Select(i => (string)i["tracking_details"]["article_id"]).Distinct().Count());
            JToken stored = Call(Shipment + "GetShipmentDetails" + Partner, new { ShipmentID = (int)created["ShipmentID"] }).Single()["shipments"][0];
            Assert.Equal(shipment["items"].Select(i => (string)i["tracking_details"]["article_id"]), stored["ItemRes"].Select(i => (string)i["ArticleId"]));
            // An empty item list does not throw: the carrier's error NO_ITEMS comes back under
            // errors.
            Assert.Equal("NO_ITEMS", (string)Call(BookReturn, new { OrderDetailId = order, fromName = "Liam Smith", fromSuburb = "Carlton", fromState = "vic", items = new object[0] })["errors"][0]["name"]);
            // Accented letters in the sender's name survive the round trip unchanged.
            Assert.Equal("Zoë Lefèvre", (string)Call(BookReturn, new { OrderDetailId = order + 1, fromName = "Zoë Lefèvre", fromSuburb = "Carlton", fromState = "vic", items = new[] { new { itemReference = "IMEI 356938035643809", itemDescription = "iPhone X" } } })["shipments"][0]["from"]["name"]);
            // Without fromSuburb and an item description, the request fails with status 500. This
            // surfaces as a WebException whose response carries that status.
            WebException unbuilt = Assert.Throws<WebException>(() => Call(BookReturn, new { OrderDetailId = order + 1, fromName = "Liam Smith", fromState = "vic", items = new[] { new { itemReference = "IMEI 356938035643809" } } }));
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)unbuilt.Response).StatusCode);
            // The carrier for partner 2 does not answer, so the booking gives an empty string.
            Assert.Equal("", (string)Call("/api/AustraliaPost/BookReturn?EnterprisePartnerID=2&CacheManagerID=32", new { OrderDetailId = order + 1, fromName = "Liam Smith", fromSuburb = "Carlton", fromState = "vic", items = new[] { new { itemReference = "IMEI 356938035643809" } } }));
            // The custom label is built from the whole booking reply, with an empty prefix.
            string label = (string)Call(Shipment + "CreateCustomLabelForAustralianPost" + Partner, new { obj = created, OrderDetailId = order, DefaultPrefixString = "" });
            // The label is uploaded as Base64 followed by '#'. The reply reports it as generated,
            // and GetShipmentLabel then returns a PDF holding the article id of the first item.
            Assert.Equal("Label Generated", (string)Call(Shipment + "UploadtoSftp" + Partner, new { base64LogisticLabel = label + "#", OrderDetailId = order.ToString(), labelId = "L1" })["LabelStatus"]);
            Assert.Contains((string)shipment["items"][0]["tracking_details"]["article_id"], DocumentTests.PdfText(Convert.FromBase64String((string)Call(Shipment + "GetShipmentLabel" + Partner, new { OrderDetailId = order }))));
            // Two Base64 parts separated by '#' are stored as two files: the first as {order}.pdf
            // and the second as {order}_2.pdf, whose bytes are compared as text.
            Call(Shipment + "UploadtoSftp" + Partner, new { base64LogisticLabel = label + "#JVBERi0xLjQK#", OrderDetailId = (order + 1).ToString(), labelId = "L2" });
            Assert.Contains((string)shipment["items"][0]["tracking_details"]["article_id"], DocumentTests.PdfText(File.ReadAllBytes(SftpHome + "ShipmentLabels/" + (order + 1) + ".pdf")));
            Assert.Equal("%PDF-1.4\n", File.ReadAllText(SftpHome + "ShipmentLabels/" + (order + 1) + "_2.pdf"));
            // A data URI prefix with no '#' separator is not stored: the upload fails with 500.
            WebException unstored = Assert.Throws<WebException>(() => Call(Shipment + "UploadtoSftp" + Partner, new { base64LogisticLabel = "data:application/pdf;base64," + label, OrderDetailId = (order + 2).ToString(), labelId = "L3" }));
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)unstored.Response).StatusCode);
        }

        [Fact]
        public void AClosedBoxGetsABPostLabelAndShippingInstructionsArePdfs()
        {
            // Closing a box with label generation on writes a carrier label for the box; CountryID
            // 2 shows as the country code BE in the sender's address.
            var box = new { IsShippingLabelGenerate = true, EnterprisePartnerID = 1, CacheManagerID = 41, Name = "SelsaNor Store Antwerpen", Address1 = "Meir", Address2 = "12", City = "Antwerpen", PostCode = "2000", CountryID = 2, LanguageID = 1 };
            int closed = (int)Call("/api/blCellDe_Retail/getBoxClose", box)[0]["OrderID"];
            string label = DocumentTests.PdfText(File.ReadAllBytes(SftpHome + "ShipmentLabels/" + closed + ".pdf"));
            Assert.Contains("From: SelsaNor Store Antwerpen Meir 12", label);
            Assert.Contains("Antwerpen BE To: SelsaNor Returns", label);
            Assert.Contains("Box ID :" + closed, label);
            // The last stored shipment whose reference is the box id holds the barcode printed on
            // the label.
            JToken stored = Records("AusPostShipment").Last(s => (string)s["shipments"][0]["shipment_reference"] == closed.ToString())["shipments"][0];
            Assert.Contains((string)stored["ItemRes"][0]["BarcodeId"], label);
            // The creation time is stored to the minute as "yyyy-MM-dd HH:mm" and compared with
            // UtcNow, so it must be recorded in UTC. The dropped seconds keep the gap between zero
            // and two minutes: stored 10:04, checked at 10:04:59, gives 59 seconds.
            Assert.InRange(DateTime.UtcNow - DateTime.ParseExact((string)stored["shipment_creation_date"], "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture), TimeSpan.Zero, TimeSpan.FromMinutes(2));
            // With label generation off, no label file is written for the closed box.
            int unlabelled = (int)Call("/api/blCellDe_Retail/getBoxClose", new { IsShippingLabelGenerate = false, EnterprisePartnerID = 1, Name = "Store B", CountryID = 2 })[0]["OrderID"];
            Assert.False(File.Exists(SftpHome + "ShipmentLabels/" + unlabelled + ".pdf"));
            const string BPost = "/api/blSelsaNor_BPostShipment/CreateShipMentInstructionPDF?EnterprisePartnerID=1&CacheManagerID=42";
            // Instructions for language 1 are written as a PDF under ShipmentInstructions/1;
            // language 7 returns false.
            Assert.True((bool)Call(BPost, new { EnterprisePartnerID = 1, LanguageID = 1 }));
            Assert.Contains("How to send your device", DocumentTests.PdfText(File.ReadAllBytes(SftpHome + "ShipmentInstructions/1/ShipmentInstruction.pdf")));
            Assert.False((bool)Call(BPost, new { EnterprisePartnerID = 1, LanguageID = 7 }));
        }

        [Fact]
        public void ReturnKitsAreMergedWithTheirLabelListedAndPrinted()
        {
            // A random order id range of its own; ids from order to order + 3 are used below.
            int order = new Random().Next(50000, 60000);
            foreach (var kit in new[] { new { Id = order, Name = "Jan", Vendor = "Apple" }, new { Id = order + 1, Name = "Eva", Vendor = "Samsung" } })
            {
                // Each call books a return kit for one customer and stores a document for that
                // order.
                Call("/api/blSelsaNor_BPostShipment/CreateShipmentOrderBPost?EnterprisePartnerID=1&CacheManagerID=43", new { EnterprisePartnerID = 1, LanguageID = 1, OrderDetailId = kit.Id, LogisticChoiceKey = "ReturnShippingKit", FirstName = kit.Name, DeviceModelName = "Phone", DeviceVendor = kit.Vendor, fromName = kit.Name + " Peeters", fromAddress1 = "Kerkstraat", fromPostcode = "2000", fromCity = "Antwerpen", fromCountry = "BE", items = new[] { new { itemReference = "R" + kit.Id } } });
            }
            // The downloaded document is a Base64 PDF. Its text joins the greeting with the order
            // number, instructions chosen by vendor, and the sender block.
            string kitText = DocumentTests.PdfText(Convert.FromBase64String((string)Call(Shipment + "DownloadShipmentDocument" + Partner, new { OrderDetailID = order })));
            Assert.Contains("Your return kit for trade-in " + order + " Dear Jan", kitText);
            Assert.Contains("Switch off Find My iPhone", kitText);
            Assert.Contains("From: Jan Peeters Kerkstraat", kitText);
            // The print endpoint takes a list of order ids and merges their documents into one
            // PDF.
            string printed = DocumentTests.PdfText(Convert.FromBase64String((string)Call(Shipment + "GetPrintingDocumentPDF" + Partner, new[] { new { OrderDetailID = order }, new { OrderDetailID = order + 1 } })));
            Assert.Contains("Transaction ID : " + order, printed);
            Assert.Contains("Dear Eva", printed);
            // Order 1 has no stored document, so the download gives an empty string.
            Assert.Equal("", (string)Call(Shipment + "DownloadShipmentDocument" + Partner, new { OrderDetailID = 1 }));
            // Orders without a document are skipped, even when listed twice, and the second
            // customer's letter appears exactly once.
            string skipped = DocumentTests.PdfText(Convert.FromBase64String((string)Call(Shipment + "GetPrintingDocumentPDF" + Partner, new[] { new { OrderDetailID = 1 }, new { OrderDetailID = order + 1 }, new { OrderDetailID = 1 } })));
            Assert.Single(Regex.Matches(skipped, "Dear Eva"));
            // An accented name and an address line with angle brackets must reach the PDF as
            // written.
            Call("/api/blSelsaNor_BPostShipment/CreateShipmentOrderBPost?EnterprisePartnerID=1&CacheManagerID=43", new { EnterprisePartnerID = 1, LanguageID = 1, OrderDetailId = order + 2, LogisticChoiceKey = "ReturnShippingKit", FirstName = "Zoë", LastName = "Lefèvre", DeviceModelName = "Phone", DeviceVendor = "Apple", fromName = "Zoë Lefèvre", fromAddress1 = "Kerkstraat", fromAddress2 = "Bus 2 <rear entrance>", fromPostcode = "2000", fromCity = "Antwerpen", fromCountry = "BE", items = new[] { new { itemReference = "R" + (order + 2) } } });
            string accented = DocumentTests.PdfText(Convert.FromBase64String((string)Call(Shipment + "DownloadShipmentDocument" + Partner, new { OrderDetailID = order + 2 })));
            Assert.Contains("From: Zoë Lefèvre Kerkstraat", accented);
            // The second address line appears in two places in the document text.
            Assert.Equal(2, Regex.Matches(accented, "Bus 2 <rear entrance>").Count);
            // Language 7 has no letter template, so booking fails with 500.
            WebException untemplated = Assert.Throws<WebException>(() => Call("/api/blSelsaNor_BPostShipment/CreateShipmentOrderBPost?EnterprisePartnerID=1&CacheManagerID=43", new { EnterprisePartnerID = 1, LanguageID = 7, OrderDetailId = order + 3, LogisticChoiceKey = "ReturnShippingKit", FirstName = "Jan", DeviceModelName = "Phone", DeviceVendor = "Apple", fromName = "Jan Peeters", fromAddress1 = "Kerkstraat", fromPostcode = "2000", fromCity = "Antwerpen", fromCountry = "BE", items = new[] { new { itemReference = "R" + (order + 3) } } }));
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)untemplated.Response).StatusCode);
        }

        [Fact]
        public void DocumentsToPrintAreListedUntilMarkedDownloaded()
        {
            // Documents waiting to print for partner 1, in the model order below; partner 9 has
            // none.
            JToken waiting = Call(Shipment + "GetShipmentDocumentDetails" + Partner, new { EnterprisePartnerList = new[] { 1 } });
            Assert.Equal(new[] { "Apple iPhone X 64 GB", "Samsung Galaxy S9 64 GB" }, waiting.Select(d => (string)d["DeviceModel"]));
            Assert.Equal("R58M12345", (string)waiting[1]["IMEI"]);
            Assert.Empty(Call(Shipment + "GetShipmentDocumentDetails" + Partner, new { EnterprisePartnerList = new[] { 9 } }));
            // Marking 5201 as generated and uploaded puts it in the downloaded list, which then
            // holds only that order.
            Call(Shipment + "UpdateShipmentDocumentStatus" + Partner, new[] { new { OrderDetailID = 5201, IsDocumentGenerated = "true", IsUploaded = "true" } });
            Assert.Equal(new[] { 5201 }, Call(Shipment + "GetShipmentDownloadedDocument" + Partner, new { EnterprisePartnerList = new[] { 1 } }).Select(d => (int)d["OrderDetailID"]));
            // The status check for 5202 with IsDocumentGenerated "true" finds nothing.
            Assert.Empty(Call(Shipment + "GetShipmentDocumentStatus" + Partner, new[] { new { OrderDetailID = 5202, IsDocumentGenerated = "true", EnterprisePartnerList = new[] { 1 } } }));
            Assert.Equal("Kim", (string)Call(Shipment + "GetReturnShipmentBatchOrderDetail" + Partner, new { OrderDetailID = 5203 }).Single()["FirstName"]);
        }

        [Fact]
        public void ACourierGuyCollectionIsQuotedBookedAndLabelled()
        {
            const string CourierGuy = "/api/blSelsaNor_CourierGuyParcelPost/";
            int order = new Random().Next(60000, 70000);
            // The booking uses cache manager 44, and fromPlaceNumber picks the carrier's
            // collection place; errorcode 0 means the booking went through.
            JToken booked = Call(CourierGuy + "CreateCourierGuyParcelPost?EnterprisePartnerID=1&CacheManagerID=44", new { EnterprisePartnerID = 1, OrderDetailId = order, fromName = "Thabo Nkosi", fromAddress1 = "12 Long Street", fromPhone = "0211234567", fromPostcode = "8001", fromPlaceNumber = 4002, items = new[] { new { itemReference = "IMEI 356938035643809" } } });
            Assert.Equal(0, (int)booked["errorcode"]);
            string waybill = (string)booked["results"][0]["waybillno"];
            // The label file is named after the order and carries the waybill, both addresses and
            // the transaction number.
            string label = DocumentTests.PdfText(File.ReadAllBytes(SftpHome + "ShipmentLabels/" + order + ".pdf"));
            Assert.Contains("Courier Guy waybill " + waybill, label);
            Assert.Contains("From: Thabo Nkosi, 12 Long Street, 8001 To: SelsaNor Returns, 4 Depot Road, CAPE TOWN, 7441", label);
            Assert.Contains("transaction " + order, label);
            // The waybill is also stored as the item's BarcodeId, in the same AusPostShipment
            // records the other carrier's bookings use.
            Assert.Equal(waybill, (string)Records("AusPostShipment").Last(s => (string)s["shipments"][0]["shipment_reference"] == order.ToString())["shipments"][0]["ItemRes"][0]["BarcodeId"]);
            // Place lookups use cache manager 45. Postcode 7441 gives one place, and a name search
            // ignores case and gives two; an unknown name answers found false.
            Assert.Equal(new[] { 4001 }, Call(CourierGuy + "getPlacesByPostcode?EnterprisePartnerID=1&CacheManagerID=45", new { obj = new { postcode = "7441" }, EnterprisePartnerID = 1 })["PlaceList"].Select(p => (int)p));
            Assert.Equal(new[] { 4001, 4002 }, Call(CourierGuy + "getPlacesByName?EnterprisePartnerID=1&CacheManagerID=45", new { obj = new { name = "cape town" }, EnterprisePartnerID = 1 })["PlaceList"].Select(p => (int)p));
            Assert.False((bool)Call(CourierGuy + "getPlacesByName?EnterprisePartnerID=1&CacheManagerID=45", new { obj = new { name = "Nowhere" }, EnterprisePartnerID = 1 })["found"]);
            // MD5Hash returns lower-case hexadecimal, checked here against the standard MD5 digest
            // of "abc".
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", blSelsaNor_CourierGuyParcelPost.MD5Hash("abc"));
            // without a place the carrier quotes nothing: no collection, so no shipment is stored
            Assert.Equal(JTokenType.Null, Call(CourierGuy + "CreateCourierGuyParcelPost?EnterprisePartnerID=1&CacheManagerID=44", new { EnterprisePartnerID = 1, OrderDetailId = order + 1, fromName = "X", fromPlaceNumber = 0, items = new[] { new { itemReference = "X" } } }).Type);
            // Once the booking without a place has returned null, no stored record may carry order
            // + 1 as its reference.
            Assert.DoesNotContain(Records("AusPostShipment"), s => (string)s["shipments"][0]["shipment_reference"] == (order + 1).ToString());
        }
    }
}
