/*
 * Checks the common channel's account routes through the shared gateway helper: login, credential
 * checks, password resend, secret codes, email lookup, IP tracking, role upkeep and account types.
 * Each test posts an anonymous object to a route and reads fields off the JSON it returns. Routes
 * that answer with an array are read with [0], and routes that answer with a single object are
 * read by key. The role test creates, lists, deletes and deletes again one record, so all five
 * calls depend on the same generated name and returned ID.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class StoreAndUserTests
    {
        [Fact]
        public void UserLoginReturnsTheUserWithoutItsPassword()
        {
            // The user row comes back as the first array element; the next assertion requires the
            // Password property to be absent, not merely empty.
            JToken user = Call("/api/blCellDe_Common/getUserLogin", new { UserName = "store2", Password = "store2-pass" })[0];
            Assert.Equal(12, (int)user["UserID"]);
            Assert.Null(user["Password"]);
            // An empty password yields an empty array rather than an error object.
            Assert.Empty(Call("/api/blCellDe_Common/getUserLogin", new { UserName = "store2", Password = "" }));
        }

        [Fact]
        public void CredentialsAreVerified()
        {
            Assert.True((bool)Call("/api/blCellDe_Common/VerifyUserCredential", new { UserName = "store1", Password = "store1-pass" })[0]["IsValid"]);
            // An unknown user still gets a one-row answer, with IsValid false.
            Assert.False((bool)Call("/api/blCellDe_Common/VerifyUserCredential", new { UserName = "nobody", Password = "x" })[0]["IsValid"]);
        }

        [Fact]
        public void ResendPasswordNamesTheUsersAddress()
        {
            // ResendPassword answers with a single object, so it is read by key with no [0]; an
            // empty user name gives IsSuccess false rather than an empty result.
            Assert.Equal("jonas.dahl@selsanor.test", (string)Call("/api/blCellDe_Common/ResendPassword", new { UserName = "store2" })["EmailAddress"]);
            Assert.False((bool)Call("/api/blCellDe_Common/ResendPassword", new { UserName = "" })["IsSuccess"]);
        }

        [Fact]
        public void SecretCodesAreSavedAndEmailsLookedUp()
        {
            JToken saved = Call("/api/blCellDe_Common/ManageSecretCode", new { EmailAddress = "eva.lind@example.com", SecretCode = "4711" });
            Assert.True((bool)saved["Status"]);
            // The confirmation message must echo the address the code was saved for.
            Assert.Contains("eva.lind@example.com", (string)saved["Message"]);
            Assert.True((bool)Call("/api/blCellDe_Common/IsEmailRegistered", new { EmailAddress = "per.holm@example.com" })["Status"]);
            Assert.False((bool)Call("/api/blCellDe_Common/IsEmailRegistered", new { EmailAddress = "nobody@example.com" })["Status"]);
        }

        [Fact]
        public void TrackIPFindsTheAddress()
        {
            // The loopback address must resolve to a stored city row.
            Assert.Equal("Oslo", (string)Call("/api/blCellDe_Common/getTrackIP", new { IPAddress = "127.0.0.1" })[0]["City"]);
        }

        /// <summary>
        /// Runs once per channel, so both channels must support the same role routes with the same
        /// messages.
        /// </summary>
        [Theory]
        [InlineData("blCellDe_Common")]
        [InlineData("blSelsaNor_Warehouse")]
        public void RolesAreAddedListedAndDeleted(string channel)
        {
            string name = Unique("Role");
            // The RoleID returned by the add call identifies the role in the listing, the delete
            // and the second delete that follow.
            int roleId = (int)Call("/api/" + channel + "/AddUpdateRoles", new { RoleName = name, Permissions = "Report" })[0]["RoleID"];
            Assert.Contains(Call("/api/" + channel + "/GetRoles"), r => (string)r["RoleName"] == name && (int)r["RoleID"] == roleId);
            Assert.Equal("Deleted", (string)Call("/api/" + channel + "/DeleteResetRoles", new { RoleID = roleId })[0]["Message"]);
            Assert.DoesNotContain(Call("/api/" + channel + "/GetRoles"), r => (string)r["RoleName"] == name);
            // Deleting the same ID again reports a distinct message instead of failing.
            Assert.Equal("No such role", (string)Call("/api/" + channel + "/DeleteResetRoles", new { RoleID = roleId })[0]["Message"]);
        }

        [Fact]
        public void AccountTypesComeWithTheirNames()
        {
            JToken types = Call("/api/blCellDe_Common/GetAccountType", new { EnterprisePartnerID = 1 });
            // Assert.Equal compares the two sequences element by element, so the order of the
            // names matters; partner 5 has no account types and gets an empty array.
            Assert.Equal(new[] { "Bank transfer", "PayPal" }, types.Select(t => (string)t["AccountType"]));
            Assert.Empty(Call("/api/blCellDe_Common/GetAccountType", new { EnterprisePartnerID = 5 }));
        }
    }
}
