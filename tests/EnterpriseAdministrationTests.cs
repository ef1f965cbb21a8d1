/*
 * Checks the blEnterPrise reads against fixed enterprise, store and partner rows, then creates a
 * store and a user with unique names so reruns do not collide. Creating a store returns its new
 * StoreID, and deactivation returns the updated row. An unknown StoreID yields an empty array.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class EnterpriseAdministrationTests
    {
        [Fact]
        public void EnterpriseStoreAndPartnerDetails()
        {
            Assert.Equal("SelsaNor Trade-in", (string)Call("/api/blEnterPrise/GetEnterpriseDetails", new { EnterpriseID = 1 })[0]["EnterpriseName"]);
            Assert.Equal("SelsaNor Web shop", (string)Call("/api/blEnterPrise/GetStoreDetails", new { StoreID = 2 })[0]["StoreName"]);
            Assert.Equal("SelsaNor Online", (string)Call("/api/blEnterPrise/GetEnterprisePartnerDetails", new { EnterPriseID = 1 })[0]["EnterprisePartner"]);
        }

        [Fact]
        public void AStoreIsCreatedDeactivatedAndListed()
        {
            string name = Unique("Store");
            int storeId = (int)Call("/api/blEnterPrise/CreateStore", new { StoreName = name, StoreType = "Retail", EnterprisePartnerID = 1 })[0]["StoreID"];
            Assert.False((bool)Call("/api/blEnterPrise/IsActiveUpdate", new { StoreID = storeId, IsActive = false })[0]["IsActive"]);
            Assert.Empty(Call("/api/blEnterPrise/IsActiveUpdate", new { StoreID = 98765, IsActive = false }));
            // Single with a predicate fails if the new store is missing from the partner's list or
            // listed twice.
            JToken store = Call("/api/blEnterPrise/GetStores", new { EnterprisePartnerID = 1 }).Single(s => (int)s["StoreID"] == storeId);
            Assert.Equal(name, (string)store["StoreName"]);
            Assert.False((bool)store["IsActive"]);
        }

        [Fact]
        public void AUserIsCreatedAndFoundByItsStore()
        {
            string name = Unique("user");
            Call("/api/blEnterPrise/CreateUsers", new { UserName = name, Password = "pw", StoreID = 7, EnterprisePartnerID = 1 });
            // Store 7 may already hold users from earlier runs, so the new one is picked out by
            // its unique name.
            JToken user = Call("/api/blEnterPrise/GetUsers", new { StoreID = 7 }).Single(u => (string)u["UserName"] == name);
            // The listing must omit the Password property entirely, because an explicit JSON null
            // would not be a C# null here.
            Assert.Null(user["Password"]);
        }
    }
}
