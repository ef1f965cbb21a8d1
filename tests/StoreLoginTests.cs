/*
 * Logs a store in through Verify_Store with a raw JSON string and checks the flat object it
 * returns. A known user gets success plus its currency, store, user, partner and store type, while
 * a wrong password gets IsSuccess false and no StoreID property at all.
 */
using Newtonsoft.Json.Linq;
using Xunit;

namespace BussinessLayer.Tests
{
    public class StoreLoginTests
    {
        [Fact]
        public void AStoreInTheDataLogsInWithItsCurrencyStoreUserAndPartner()
        {
            JObject store = JObject.Parse(Gateway.Post("/api/blCellDe_Common/Verify_Store", "{\"UserName\":\"store1\",\"Password\":\"store1-pass\"}"));

            Assert.True((bool)store["IsSuccess"]);
            Assert.Equal("EUR", (string)store["CurrencySymbol"]);
            Assert.Equal("Euro", (string)store["CurrencyName"]);
            // The IDs are compared as text because each token is cast to string; an integer token
            // casts to the same digits.
            Assert.Equal("1", (string)store["StoreID"]);
            Assert.Equal("11", (string)store["UserID"]);
            Assert.Equal("1", (string)store["EnterprisePartnerID"]);
            Assert.Equal("Retail", (string)store["StoreType"]);
            Assert.False((bool)store["IsDumyIMEI"]);
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            JObject store = JObject.Parse(Gateway.Post("/api/blCellDe_Common/Verify_Store", "{\"UserName\":\"store1\",\"Password\":\"wrong\"}"));

            Assert.False((bool)store["IsSuccess"]);
            // Assert.Null passes only if the property is missing, so the refusal must leave
            // StoreID out of the object entirely.
            Assert.Null(store["StoreID"]);
        }
    }
}
