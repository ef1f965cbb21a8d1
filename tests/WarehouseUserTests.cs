/*
 * These tests drive the warehouse user endpoints through Gateway's Call, which takes a route and
 * an anonymous payload and returns a JToken that each test reads as either an array or a single
 * object. They depend on seeded users 21 and 22 under supplier 1, and on wh.bergen1 in warehouse
 * 2. Teams and users are created with names from Unique so that reruns add fresh records. Each
 * test then deactivates or deletes what it created.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class WarehouseUserTests
    {
        [Fact]
        public void WarehouseLoginChecksThePassword()
        {
            // A successful login returns an array, and the first element carries IsSuccess and the
            // UserID.
            JToken user = Call("/api/blSelsaNor_Warehouse/WarehouseUserLoginCheck", new { UserName = "wh.oslo1", Password = "wh1-pass" })[0];
            Assert.True((bool)user["IsSuccess"]);
            Assert.Equal(21, (int)user["UserID"]);
            // A wrong password must still return an array whose first element has IsSuccess false.
            // An empty array would make the [0] index throw.
            Assert.False((bool)Call("/api/blSelsaNor_Warehouse/WarehouseUserLoginCheck", new { UserName = "wh.oslo1", Password = "" })[0]["IsSuccess"]);
        }

        [Fact]
        public void PasswordResetReturnsTheUsersRecord()
        {
            // Unlike login, the reset call returns one object rather than an array.
            JToken reset = Call("/api/blSelsaNor_Warehouse/ResetWarehousePassword", new { UserName = "wh.oslo2", IsResendButtonClicked = false });
            Assert.Equal("kari.sund@selsanor.test", (string)reset["EmailAddress"]);
            Assert.Equal("wh.oslo2", (string)reset["UserName"]);
        }

        [Fact]
        public void TeamsAreAddedListedAndReset()
        {
            string name = Unique("Team");
            // WarehouseID is sent as a string, and the new TeamID is read from the first row of
            // the reply.
            int teamId = (int)Call("/api/blSelsaNor_Warehouse/AddUpdateTeams", new { TeamName = name, WarehouseID = "2" })[0]["TeamID"];
            Assert.True((bool)Call("/api/blSelsaNor_Warehouse/GetAllTeams", new { WarehouseID = "2" }).Single(t => (int)t["TeamID"] == teamId)["IsActive"]);
            // Resetting a team returns it with IsActive false, so the team is deactivated rather
            // than removed.
            Assert.False((bool)Call("/api/blSelsaNor_Warehouse/ResetTeam", new { TeamID = teamId })[0]["IsActive"]);
            // An unknown TeamID yields an empty array rather than an error row.
            Assert.Empty(Call("/api/blSelsaNor_Warehouse/ResetTeam", new { TeamID = 98765 }));
            // A team created under warehouse 2 must not show up in warehouse 1's list.
            Assert.DoesNotContain(Call("/api/blSelsaNor_Warehouse/GetAllTeams", new { WarehouseID = "1" }), t => (int)t["TeamID"] == teamId);
        }

        [Fact]
        public void UsersOfASupplierAndOfAWarehouse()
        {
            // Only IDs below 24 are compared. This keeps the check on seeded users 21 and 22 in
            // that order, even when users added for supplier 1 by other tests have higher IDs.
            Assert.Equal(new[] { 21, 22 }, Call("/api/blSelsaNor_Warehouse/GetUsersBySupplier", new { SupplierID = 1 }).Select(u => (int)u["UserID"]).Where(id => id < 24));
            // GetAllUsers wraps its rows in an object with IsSuccess and Data.users, unlike the
            // array replies above.
            JToken all = Call("/api/blSelsaNor_Warehouse/GetAllUsers", new { WarehouseID = "2" });
            Assert.True((bool)all["IsSuccess"]);
            Assert.Contains(all["Data"]["users"], u => (string)u["UserName"] == "wh.bergen1");
            // No listed user may expose a Password value.
            Assert.All(all["Data"]["users"], u => Assert.Null(u["Password"]));
        }

        [Fact]
        public void UsersAreAddedFoundByIdAndDeleted()
        {
            string name = Unique("wh.");
            int userId = (int)Call("/api/blSelsaNor_Warehouse/AddUpdateUsers", new { UserName = name, WarehouseID = "1", SupplierID = 1 })[0]["UserID"];
            Assert.Equal(name, (string)Call("/api/blSelsaNor_Warehouse/GetAllUsersByUserID", new { UserID = userId })[0]["UserName"]);
            // The delete call returns the removed user's record. The lookup after it must then
            // come back empty.
            Assert.Equal(name, (string)Call("/api/blSelsaNor_Warehouse/DeleteResetUsers", new { UserID = userId })[0]["UserName"]);
            Assert.Empty(Call("/api/blSelsaNor_Warehouse/GetAllUsersByUserID", new { UserID = userId }));
        }
    }
}
