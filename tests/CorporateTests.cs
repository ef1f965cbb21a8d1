/*
 * These tests cover the corporate administration routes: customers and their login users,
 * supervisors, enterprises, partner mail settings and partner dashboards. AddCustomer both inserts
 * and updates. When the email address is not yet on file, it adds the customer together with the
 * given user name and reports "Added". For an address already stored, it reports "Updated" and
 * returns the existing ID. Most tests take names from Unique so that repeated runs add new records
 * rather than hit earlier ones. The dashboard test creates its data under a freshly drawn partner
 * number and then checks the counts and sums for it.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class CorporateTests
    {
        private const string Corporate = "/api/blSelsaNor_Corporate/";

        [Fact]
        public void ANewCustomerGetsItsUserAndJoinsTheCustomerDetails()
        {
            // Both the email and the user name are fresh, which takes the "Added" branch.
            string email = Unique("liv") + "@example.com", user = Unique("liv.corp");
            JToken added = Call(Corporate + "AddCustomer", new { FirstName = "Liv", LastName = "As", EmailAddress = email, EnterprisePartnerID = 1, CountryID = "2", UserName = user, Passcode = "3333", Supervisor_UserID = 31 })[0];
            Assert.Equal("Added", (string)added["Message"]);
            JToken customer = Call(Corporate + "GetCustomerDetails", new { EnterprisePartnerID = 1 }).Single(c => (string)c["EmailAddress"] == email);
            Assert.Equal((int)added["CustomerID"], (int)customer["CustomerID"]);
            Assert.Equal(user, (string)customer["UserName"]);
            // The customer details join in the user name but carry no Passcode or Password fields.
            Assert.Null(customer["Passcode"]);
            Assert.Null(customer["Password"]);
            // CountryID is sent as the string "2" and resolves to "Belgium", which is also the
            // second entry of GetCountry.
            Assert.Equal("Belgium", (string)customer["Country"]);
        }

        [Fact]
        public void AnExistingCustomerIsUpdatedWithoutANewUser()
        {
            // No user name is sent, and the stored email gives "Updated" with customer 2.
            JToken updated = Call(Corporate + "AddCustomer", new { FirstName = "Per", LastName = "Holm", EmailAddress = "per.holm@example.com", EnterprisePartnerID = 1 })[0];
            Assert.Equal("Updated", (string)updated["Message"]);
            Assert.Equal(2, (int)updated["CustomerID"]);
            // City was not sent, yet it still reads "Bergen", so an update keeps fields that are
            // left out.
            Assert.Equal("Bergen", (string)Call(Corporate + "GetCustomerDetails", new { EnterprisePartnerID = 1 }).Single(c => (int)c["CustomerID"] == 2)["City"]);
        }

        [Fact]
        public void PasswordsAreChangedOnlyForKnownUsers()
        {
            Assert.True((bool)Call(Corporate + "ChangeUserPass", new { UserName = "eva.corp", Password = "eva-new" })["IsSuccess"]);
            // An unknown user gives IsSuccess false rather than a failed call.
            Assert.False((bool)Call(Corporate + "ChangeUserPass", new { UserName = "ghost", Password = "x" })["IsSuccess"]);
        }

        [Fact]
        public void SupervisorsAreAddedAllowedLinkedAndDeleted()
        {
            string name = Unique("super");
            int supervisor = (int)Call(Corporate + "AddCorporateSupervisor", new { UserName = name, EnterprisePartnerID = 1 })[0]["Supervisor_UserID"];
            // The returned row echoes the flag just set.
            Assert.True((bool)Call(Corporate + "IsAllSellerAllow", new { Supervisor_UserID = supervisor, IsAllSellerAllow = true })[0]["IsAllSellerAllow"]);
            Assert.Equal(supervisor, (int)Call(Corporate + "LinkCustomerToSupervisor", new { CustomerID = 1, Supervisor_UserID = supervisor })[0]["Supervisor_UserID"]);
            Assert.Contains(Call(Corporate + "GetSupervisorDetails", new { EnterprisePartnerID = 1 }), s => (string)s["UserName"] == name);
            Call(Corporate + "DeleteSupervisor", new { Supervisor_UserID = supervisor });
            Assert.DoesNotContain(Call(Corporate + "GetSupervisorDetails", new { EnterprisePartnerID = 1 }), s => (string)s["UserName"] == name);
            // After the delete, setting the flag for that ID returns an empty array.
            Assert.Empty(Call(Corporate + "IsAllSellerAllow", new { Supervisor_UserID = supervisor, IsAllSellerAllow = false }));
        }

        [Fact]
        public void CustomersAndTheirUsersAreDeleted()
        {
            string email = Unique("gone") + "@example.com", user = Unique("gone.corp");
            int customerId = (int)Call(Corporate + "AddCustomer", new { FirstName = "Gone", EmailAddress = email, EnterprisePartnerID = 1, UserName = user })[0]["CustomerID"];
            // Deleting a customer returns the removed row. Its user is then removed by name
            // through DeleteUser.
            Assert.Equal(email, (string)Call(Corporate + "DeleteCustomer", new { CustomerID = customerId })[0]["EmailAddress"]);
            Assert.Equal(user, (string)Call(Corporate + "DeleteUser", new { UserName = user })[0]["UserName"]);
            Assert.DoesNotContain(Call(Corporate + "GetCustomerDetails", new { EnterprisePartnerID = 1 }), c => (int)c["CustomerID"] == customerId);
        }

        [Fact]
        public void EnterprisesAndTheirPartners()
        {
            string name = Unique("Fjord");
            Assert.Equal(name, (string)Call(Corporate + "AddCorporateEnterprise", new { EnterpriseName = name })[0]["EnterpriseName"]);
            Assert.Equal("SelsaNor Online", (string)Call(Corporate + "GetEnterprisePartnerDetails", new { EnterpriseID = 1 })[0]["EnterprisePartner"]);
        }

        [Fact]
        public void MailSettingsAreSavedAndRead()
        {
            string name = Unique("SelsaNor ");
            Call(Corporate + "AddEnterpriseMailSettings", new { EnterprisePartnerID = 1, DisplayName = name });
            JToken setting = Call(Corporate + "GetEnterpriseMailSettings", new { EnterprisePartnerID = 1 }).Single();
            Assert.Equal(name, (string)setting["DisplayName"]);
            Assert.Equal("noreply@selsanor.test", (string)setting["FromAddress"]);
        }

        [Fact]
        public void DashboardsOfThePartner()
        {
            // a partner of this test alone: its figures count what the test adds
            int partner = new System.Random().Next(1000, 100000);
            // The test makes one store, one quote, two retail orders (quoted 150 and 90) and a
            // payment of 150 on the first order.
            Call("/api/blEnterPrise/CreateStore", new { StoreName = "Dashboard store", StoreType = "Retail", EnterprisePartnerID = partner });
            Call(Corporate + "QuoteOrderCompleteTransaction", new { EnterprisePartnerID = partner, CustomerID = 1, QuotedValue = "100" });
            int order = (int)Call("/api/blCellDe_Retail/OrderCompleteTransaction", new { EnterprisePartnerID = partner, CustomerID = 1, QuotedPrice = 150 })[0]["OrderDetailID"];
            Call("/api/blCellDe_Retail/OrderCompleteTransaction", new { EnterprisePartnerID = partner, CustomerID = 1, QuotedPrice = 90 });
            Call("/api/blCellDe_Online/AddCustomerPaymentInformation", new { OrderDetailID = order, EnterprisePartnerID = partner, Amount = 150 });
            JToken partnerFigures = Call(Corporate + "GetPartnerDashboardData", new { EnterprisePartnerID = partner })[0];
            // Customers is 0 even though the orders name customer 1, so customers who appear only
            // on the partner's orders are not counted.
            Assert.Equal(new[] { 1, 0, 1 }, new[] { (int)partnerFigures["Stores"], (int)partnerFigures["Customers"], (int)partnerFigures["OpenQuotes"] });
            JToken transactions = Call(Corporate + "GetTransactionDashboardData", new { EnterprisePartnerID = partner })[0];
            Assert.Equal(2, (int)transactions["Orders"]);
            // TotalPaid is the 150 actually paid, not the 240 quoted across both orders.
            Assert.Equal(150, (double)transactions["TotalPaid"]);
        }
    }
}
