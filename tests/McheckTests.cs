/*
 * Checks the device diagnostics routes: the token grant, reading a UDI's device details and
 * storing them, queuing new information, and mapping test results. Both API variants, 1 and 2, are
 * expected to behave alike.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class McheckTests
    {
        private const string Common = "/api/blCellDe_Common/";

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void ATokenIsIssuedForTheMCheckUser(int api)
        {
            Assert.Equal("mcheck-token-store1", (string)Call(Common + "GetToken", new { McheckAPI = api, Username = "mcheck-store1", Password = "mcheck-pass", grant_type = "password" })["access_token"]);
            // A wrong password gives a null access_token rather than a failed request.
            Assert.Equal(JTokenType.Null, Call(Common + "GetToken", new { McheckAPI = api, Username = "mcheck-store1", Password = "wrong", grant_type = "password" })["access_token"].Type);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void TheDiagnosticsOfAUdiAreReadAndStored(int api)
        {
            // The returned McheckInformationId must match a stored McheckInformation record with
            // the device's serial number.
            JToken info = Call(Common + "DetailsFromUDI", new { McheckAPI = api, UDIRefcode = "UDI-0001", RequestProductURL = "trade-in", SubscriberProductCode = "WX-1", Auth = "mcheck-token-store1", StoreID = "1" });
            Assert.Equal("356938035643809", (string)info["IMEI1"]);
            Assert.Equal("iOS", (string)info["_OperatingSystem"]);
            Assert.Equal("64 GB", (string)info["Capacity"]);
            Assert.True((int)info["McheckInformationId"] > 0);
            Assert.Contains(Records("McheckInformation"), r => (int)r["McheckInformationId"] == (int)info["McheckInformationId"] && (string)r["SerialNumber"] == "F2LXK1ABCD12");
        }

        [Fact]
        public void AnUnknownUdiGivesNoDeviceInformation()
        {
            JToken info = Call(Common + "DetailsFromUDI", new { McheckAPI = 2, UDIRefcode = "UDI-9999", Auth = "mcheck-token-store1", StoreID = "1" });
            Assert.Equal(JTokenType.Null, info["IMEI1"].Type);
        }

        [Fact]
        public void AUdiWhoseCapacityCannotBeReadGivesNoHalfReadDevice()
        {
            JToken info = Call(Common + "DetailsFromUDI", new { McheckAPI = 2, UDIRefcode = "UDI-0002", RequestProductURL = "trade-in", SubscriberProductCode = "WX-1", Auth = "mcheck-token-store1", StoreID = "1" });
            // When the capacity cannot be read, the whole response is null rather than a device
            // with only some fields set.
            Assert.Equal(JTokenType.Null, info.Type);
        }

        [Fact]
        public void InformationIsQueuedAndTestResultsMapped()
        {
            string udi = Unique("UDI-");
            Assert.True((int)Call(Common + "McheckInformation", new { UDIID = udi, IMEI1 = "490154203237518", StoreID = "1" })[0]["McheckInformationId"] > 0);
            Assert.Equal(new[] { true, true, false }, Call(Common + "GetMcheckMapTestResult", new { UDIID = "UDI-0001" }).Select(t => (bool)t["TestResult"]));
            // A failed test 3 maps to the Camera diagnostic.
            Assert.Equal("Camera", (string)Call(Common + "GetInspectionWarehouseResultDetails", new { TestID = 3, TestResult = false })[0]["DiagnosticName"]);
        }
    }
}
