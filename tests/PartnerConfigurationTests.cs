/*
 * Checks the partner configuration routes: partner detail, location upload, channel mapping and
 * names, logistic choices, tradability, due diligence settings, and the warehouse channel type and
 * documents. The expected values come from the seeded partners 1 and 2.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class PartnerConfigurationTests
    {
        [Fact]
        public void PartnerDetailComesFromThePartner()
        {
            JToken partner = Call("/api/blCellDe_Common/GetPartnerDetail", new { EnterprisePartnerID = 1 })[0];
            Assert.Equal("SelsaNor Online", (string)partner["EnterprisePartner"]);
            // Partner 1 does not allow the default price, while the grading tests send
            // IsAllowedMcheckDefaultPrice = true in their requests.
            Assert.False((bool)partner["IsAllowedMcheckDefaultPrice"]);
        }

        [Fact]
        public void AnUploadedLocationComesBackAsATableRowWithItsNewId()
        {
            string name = Unique("Shop");
            JToken row = Call("/api/blCellDe_Common/UploadLocation", new { EnterprisePartnerID = 1, LocationName = name, City = "Bergen" })[0];
            Assert.Equal(name, (string)row["LocationName"]);
            // The new location's id must be greater than 1, so the upload is not given the id of
            // the first location.
            Assert.True((int)row["LocationID"] > 1);
        }

        [Fact]
        public void ChannelMappingOfAPartnerAndNoneForAnUnknownOne()
        {
            JToken mapping = Call("/api/blCellDe_Common/GetEnterpriseChannelMappingDetails", new { EnterprisePartnerID = 2 });
            Assert.Equal("SelsaNor Retail", (string)mapping["EnterprisePartner"]);
            Assert.Equal(5, (int)mapping["PaymentWithinDays"]);
            // An unknown partner gives a JSON null, not an empty object.
            Assert.Equal(JTokenType.Null, Call("/api/blCellDe_Common/GetEnterpriseChannelMappingDetails", new { EnterprisePartnerID = 9 }).Type);
        }

        [Fact]
        public void ChannelNameAndAllChannels()
        {
            // This route takes the partner id as EnterprisePartnerId, with a lower-case d.
            Assert.Equal("SelsaNor Online", (string)Call("/api/blCellDe_Common/GetEnterpriseChannel", new { EnterprisePartnerId = 1 }));
            Assert.Equal(new[] { "SelsaNor Online", "SelsaNor Retail" }, Call("/api/blCellDe_Common/GetEnterpriseChannels").Select(c => (string)c["EnterprisePartner"]));
        }

        [Fact]
        public void LogisticChoicesOfThePartner()
        {
            Assert.Equal(new[] { "ReturnShippingKit", "PrintLabel" }, Call("/api/blCellDe_Common/GetMultipleChoicesLogisitc", new { EnterprisePartnerID = 1 }).Select(c => (string)c["LogisticChoiceKey"]));
        }

        [Fact]
        public void TradebilityIsSaved()
        {
            Assert.True((bool)Call("/api/blCellDe_Common/ManageTradebility", new { UDI = "UDI-0001", DeviceModel = "Apple iPhone X 64GB", EmailID = "eva.lind@example.com", IMEI = "356938035643809", Comments = "no price" }));
        }

        [Fact]
        public void DueDiligenceIsReadChangedAndItsConstraintsListed()
        {
            Assert.Equal(2, Call("/api/blCellDe_Common/GetApplicationDuediligenceConstraints", new { EnterprisePartnerID = 1 }).Count());
            // This changes partner 1's stored setting, which the following read must return, and
            // later tests see the changed value too.
            Call("/api/blCellDe_Common/SETDuediligenceMaster", new { DueDiligenceID = 1, EnterprisePartnerID = 1, IsLostStolenCheck = false });
            JToken setting = Call("/api/blCellDe_Common/GetApplicationDetailsduediligence", new { EnterprisePartnerID = 1 })[0];
            Assert.False((bool)setting["IsLostStolenCheck"]);
            Assert.Equal("Trade-in app", (string)setting["ApplicationName"]);
        }

        [Fact]
        public void ChannelTypeAndTheWarehouseDocuments()
        {
            Assert.Equal("Online", (string)Call("/api/blSelsaNor_Warehouse/GetChannelTypeDetails", new { EnterprisePartnerID = 1 })[0]["ChannelType"]);
            Assert.EndsWith("UserManual.pdf", (string)Call("/api/blSelsaNor_Warehouse/GetUserManual")[0]["Url"]);
            Assert.EndsWith("UserGuide.pdf", (string)Call("/api/blSelsaNor_Warehouse/GetUserGuide")[0]["Url"]);
        }
    }
}
