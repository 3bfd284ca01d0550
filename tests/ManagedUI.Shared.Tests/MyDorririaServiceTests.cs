/*
 * Tests the account service's sign-in, profile, licence link, unlink, sign-out and network check.
 * They run against the one service that AccountServiceFixture builds from its use cases: ann is
 * listed with no link result, bob's link answers CommunicationError, and any other name is
 * unlisted. The tests share that service and its signed-in state. Each test therefore signs in as
 * the user it needs instead of relying on what an earlier test left.
 */
using System.Net.NetworkInformation;
using System.Security;
using System.Threading.Tasks;
using ManagedUI.Shared.MyDorriria;
using Xunit;

namespace ManagedUI.Shared.Tests
{
    [Collection("Account service")]
    public class MyDorririaServiceTests
    {
        private readonly IMyDorririaService service;

        /// <summary>
        /// xUnit passes in the one fixture of the "Account service" collection, so every test here
        /// gets the same service.
        /// </summary>
        public MyDorririaServiceTests(AccountServiceFixture fixture)
        {
            this.service = fixture.Service;
        }

        [Fact]
        public async Task LogInGivesTheListedUsersProfile()
        {
            var result = await this.service.LogIn("ann", Password());
            // User is checked only after GetUserInfo, the same pair of calls that the LogIn helper
            // makes.
            await this.service.GetUserInfo();

            Assert.True(result.IsSuccess);
            Assert.Equal(LogInResultCode.Success, result.Code);
            Assert.True(this.service.IsLoggedIn);
            Assert.Equal("Ann", this.service.User.FirstName);
            Assert.Equal("Archer", this.service.User.LastName);
        }

        [Fact]
        public async Task LogInOfAnUnlistedUserFailsWithUnknown()
        {
            var result = await this.service.LogIn("nobody", Password());

            Assert.False(result.IsSuccess);
            Assert.Equal(LogInResultCode.Unknown, result.Code);
            // The service is shared, so this also checks that a failed sign-in leaves nobody
            // signed in, even if an earlier test left ann signed in.
            Assert.False(this.service.IsLoggedIn);
        }

        [Fact]
        public async Task LinkToLicenseMakesTheUserACustomer()
        {
            await this.LogIn("ann");

            var result = await this.service.LinkToLicense("CODE");

            Assert.True(result.IsSuccess);
            Assert.Equal(LinkResultCode.Linked, result.Code);
            // ann's use case starts with AffiliationType None, so Customer can only come from the
            // link.
            Assert.Equal(UserAffiliation.Customer, this.service.User.AffiliatedWith);
        }

        [Fact]
        public async Task RefusedLinkGivesItsCodeAndKeepsTheAffiliation()
        {
            await this.LogIn("bob");

            var result = await this.service.LinkToLicense("CODE");

            Assert.False(result.IsSuccess);
            // The code from bob's LinkResult comes back as it is, and his affiliation stays None.
            Assert.Equal(LinkResultCode.CommunicationError, result.Code);
            Assert.Equal(UserAffiliation.None, this.service.User.AffiliatedWith);
        }

        [Fact]
        public async Task UnlinkFromLicenseLeavesNoAffiliation()
        {
            await this.LogIn("ann");
            // The link comes first so that the unlink has a Customer affiliation to remove.
            await this.service.LinkToLicense("CODE");

            var result = await this.service.UnlinkFromLicense();

            Assert.True(result.IsSuccess);
            Assert.Equal(UnlinkResultCode.Unlinked, result.Code);
            Assert.Equal(UserAffiliation.None, this.service.User.AffiliatedWith);
        }

        [Fact]
        public async Task LogOutEmptiesTheProfile()
        {
            await this.LogIn("ann");

            await this.service.LogOut();

            Assert.False(this.service.IsLoggedIn);
            // After LogOut, User is still an object, with an empty FirstName rather than null.
            Assert.Equal(string.Empty, this.service.User.FirstName);
        }

        [Fact]
        public void CheckInternetConnectionAgreesWithTheSystem()
        {
            // Compared with the system's own answer, so the test passes with or without a network.
            Assert.Equal(NetworkInterface.GetIsNetworkAvailable(), this.service.CheckInternetConnection());
        }

        private async Task LogIn(string userName)
        {
            await this.service.LogIn(userName, Password());
            await this.service.GetUserInfo();
        }

        /// <summary>
        /// The fixture's use cases name only a user, so this one-character password serves for
        /// every sign-in.
        /// </summary>
        private static SecureString Password()
        {
            var password = new SecureString();
            password.AppendChar('x');
            return password;
        }
    }
}
