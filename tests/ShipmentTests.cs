using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class ShipmentTests
    {
        private const string Shipment = "/api/blSelsaNor_Shipment/";
        private const string Partner = "?EnterprisePartnerID=1&CacheManagerID=31";

        [Fact]
        public void AnAddressIsValidatedWithTheCarrierNamedInThePartnersDefaults()
        {
            Assert.Equal("127.0.0.1", (string)Call(Shipment + "GetShipmentDefaults" + Partner, new { EnterprisePartnerID = 1 })["API_HOST"]);
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal("CARLTON", (string)Call(Shipment + "ValidateSuburbAddress" + Partner, new { suburb = "Carlton", state = "vic", postcode = "3053" })["results"].Single()["suburb"]);
            }
            Assert.False((bool)Call(Shipment + "ValidateSuburbAddress" + Partner, new { suburb = "Nowhere", state = "VIC", postcode = "3000" })["found"]);
        }

        [Fact]
        public void AShipmentIsStoredWithItsItemsAndItsLabel()
        {
            var item = new { item_id = "I-1", item_reference = "6-1", product_id = "PR", item_summary = new { status = "Created" }, tracking_details = new { article_id = "ART6001", consignment_id = "CON6", barcode_id = "BC6001" }, item_description = "Galaxy S9" };
            var second = new { item_id = "I-2", item_reference = "6-2", product_id = "PR", item_summary = new { status = "Created" }, tracking_details = new { article_id = "ART6002", consignment_id = "CON6", barcode_id = "BC6002" }, item_description = "Charger" };
            int shipment = (int)Call(Shipment + "AddShipmentDetails" + Partner, new { shipments = new[] { new { shipment_reference = "6", items = new[] { item, second } } } });
            Assert.True(shipment > 0);
            JToken stored = Call(Shipment + "GetShipmentDetails" + Partner, new { ShipmentID = shipment }).Single()["shipments"][0];
            Assert.Equal(new[] { "ART6001", "ART6002" }, stored["ItemRes"].Select(i => (string)i["ArticleId"]));
            Assert.Equal(1, (int)stored["EnterprisePartnerID"]);
            Assert.Single(Call(Shipment + "GetTrackingDetails" + Partner, new { ShipmentID = shipment }));
            Assert.True((int)Call(Shipment + "UpdateShipmentLabelDetails" + Partner, new { wait_for_label_url = "true" }) > 0);
        }

        [Fact]
        public void CustomLabelsCarryTheOrderAndStoredDocumentsAreDownloaded()
        {
            var shipments = new { shipments = new[] { new { shipment_reference = "907", items = new[] { new { tracking_details = new { article_id = "ART907" } } } } } };
            byte[] ausPost = System.Convert.FromBase64String((string)Call(Shipment + "CreateCustomLabelForAustralianPost" + Partner, new { obj = shipments, OrderDetailId = 907, DefaultPrefixString = "SN" }));
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(ausPost, 0, 4));
            Assert.Contains("ART907", DocumentTests.PdfText(ausPost));
            Assert.Contains("Trade-in 906", DocumentTests.PdfText(System.Convert.FromBase64String((string)Call(Shipment + "CreateCustomLabelForDHLPost" + Partner, new { obj = new { fromName = "Ola Nord", EnterprisePartnerID = 1, LanguageID = 1 }, OrderDetailId = 906 }))));
            string image = ((string)Call("/api/blCellDe_Common/UploadtoSftpIdentity", new { base64CustomerDocument = "", watermarkedImages = new[] { "data:image/png;base64,aWQ=#" }, watermarkedImagePDF = new string[0] })).TrimEnd('/');
            Assert.Equal("aWQ=", (string)Call(Shipment + "GetIdentityTypeLabel" + Partner, new { imageName = image }));
            Assert.Equal("", (string)Call(Shipment + "GetShipmentLabel" + Partner, new { OrderDetailId = 999999 }));
        }
    }
}
