/*
 * Integration tests for the self-service endpoints: order history, an order looked up by encoded
 * ids, statuses and their history, inspection results with uploaded images, the failed-test text
 * and the return kit request. Most tests only read rows the service already holds. The return kit
 * test writes to order detail 1 and checks the stored row through Records.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class SelfServiceTests
    {
        private const string Ssp = "/api/blSelsanor_SSP/";

        /// <summary>
        /// Builds the encoded id that GetOrderDetailByID expects: Base64 of the decimal text, so 2
        /// becomes "Mg==" and 99 becomes "OTk=".
        /// </summary>
        private static string Encoded(int id)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(id.ToString()));
        }

        [Fact]
        public void TheCustomersOrdersWithModelAndLogisticChoice()
        {
            JToken history = Call(Ssp + "GetOrderHistoryDetails", new { CustomerID = 1, EnterprisePartnerID = 1 });
            // Only order details 1 and 2 are compared, with 2 listed before 1, each with its model
            // name and the logistic choice made for it.
            Assert.Equal(new[] { "2:Samsung Galaxy S9 64 GB:PrintLabel", "1:Apple iPhone X 64 GB:ReturnShippingKit" }, history.Where(o => (int)o["OrderDetailID"] <= 2).Select(o => o["OrderDetailID"] + ":" + o["ModelName"] + ":" + o["LogisticChoiceKey"]));
            Assert.Equal("352099001761481", (string)Call(Ssp + "GetOrderDetailByID", new { EncryptOrderDetailID = Encoded(2), EncryptEnterprisePartnerID = Encoded(1) }).Single()["IMEI"]);
            // An id that matches no order gives an empty list, not an error.
            Assert.Empty(Call(Ssp + "GetOrderDetailByID", new { EncryptOrderDetailID = Encoded(99), EncryptEnterprisePartnerID = Encoded(1) }));
            Assert.Equal(3, Call(Ssp + "GetOrderDetailStatus", new { LanguageID = 1 }).Count());
            // The status history of order 2 lists Received before Inspected.
            Assert.Equal(new[] { "Received", "Inspected" }, Call(Ssp + "GetOrderDetailStatusHistory", new { OrderDetailID = 2 }).Select(s => (string)s["Status"]));
        }

        [Fact]
        public void InspectionHistoryAndImagesNameTheirTests()
        {
            JToken inspection = Call(Ssp + "GetInspectionHistory", new { OrderDetailID = 2 }).Single();
            // Failed tests are given by name, and the model by its full name.
            Assert.Equal("Camera", (string)inspection["FailedTestNames"]);
            Assert.Equal("Samsung Galaxy S9 64 GB", (string)inspection["ModelName"]);
            Assert.Equal(new[] { "2_camera.jpg:Camera", "2_screen.jpg:Screen" }, Call(Ssp + "GetWarehouseUploadedImages", new { OrderDetailID = 2, EnterpriseID = 1, EnterprisePartnerID = 1, DeviceCategoryID = 1, LanguageID = 1 }).Select(i => i["FileName"] + ":" + i["TestName"]));
            // An image whose file matches no test keeps an empty TestName, shown here as nothing
            // after the colon.
            Assert.Equal("8_battery.jpg:", Call(Ssp + "GetWarehouseUploadedImages", new { OrderDetailID = 8, EnterpriseID = 1, EnterprisePartnerID = 1, DeviceCategoryID = 1, LanguageID = 1 }).Select(i => i["FileName"] + ":" + i["TestName"]).Single());
            Assert.Empty(Call(Ssp + "GetInspectionHistory", new { OrderDetailID = 99 }));
        }

        [Fact]
        public void FailedTestNamesSkipSettingTestsAndNameFailedParents()
        {
            // Child 2 ("Touch screen") is reported as "Screen" when parent 2 is in
            // failedParentIDs. Child 9 ("Skipped") is left out, and child 5 keeps its own name
            // after a comma.
            Assert.Equal("Screen, Rear camera", (string)Call(Ssp + "GetFailedTestNames", new { failedChildIDs = "2,5,9", failedChildNames = "Touch screen,Rear camera,Skipped", failedParentIDs = "2", obj = new { } }));
            // Without a failed parent, child 2 is not named at all and the result starts with a
            // space; parent 12 in the next case adds nothing either.
            Assert.Equal(" Rear camera", (string)Call(Ssp + "GetFailedTestNames", new { failedChildIDs = "2,5", failedChildNames = "Touch screen,Rear camera", failedParentIDs = "", obj = new { } }));
            Assert.Equal(" Rear camera", (string)Call(Ssp + "GetFailedTestNames", new { failedChildIDs = "5", failedChildNames = "Rear camera", failedParentIDs = "12", obj = new { } }));
            // Child 1 keeps its own name ahead of child 5, again after a leading space.
            Assert.Equal(" Battery, Rear camera", (string)Call(Ssp + "GetFailedTestNames", new { failedChildIDs = "1,5", failedChildNames = "Battery,Rear camera", failedParentIDs = "", obj = new { } }));
        }

        [Fact]
        public void AReturnKitRequestCarriesThePartnersLimits()
        {
            // The return kit request copies partner 1's limits onto order detail 1: 7 days to
            // request the kit and "14" quote expiry days, as Records shows.
            Assert.True((bool)Call(Ssp + "UpdateReturnKitRequestInformation", new { obj = new { OrderDetailID = 1 }, EnterprisePartnerID = 1, CacheManagerID = 1 })["Status"]);
            JToken order = Records("OrderDetail").Single(o => (int)o["OrderDetailID"] == 1);
            Assert.Equal(7, (int)order["ReturnKitRequestDays"]);
            Assert.Equal("14", (string)order["QuoteExpireDays"]);
            // An order that does not exist gives Status false rather than an error.
            Assert.False((bool)Call(Ssp + "UpdateReturnKitRequestInformation", new { obj = new { OrderDetailID = 99 }, EnterprisePartnerID = 2, CacheManagerID = 1 })["Status"]);
        }
    }
}
