/*
 * In-memory IUserService driven by use cases deserialized from XML. LoginAsync picks the use case
 * whose Username matches and stores it in currentUseCase. GetInfoAsync, LinkToLicenseAsync and
 * UnlinkAsync then answer from that use case, and LogoutAsync clears it. Each method does its work
 * inside Task.Run, so this shared state is changed on a pool thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Threading.Tasks;
using System.Threading;

namespace ManagedUI.Shared.MyDorriria.TestApi
{
    using CNC.ICentral.DorririaIntegration.Core;
    /// <summary>
    /// test UserService instance
    /// </summary>
    [XmlRoot]
    public class TestUserService : IUserService
    {

        /// <summary>
        /// Null when nobody is logged in or the last login matched no use case; the other methods
        /// treat null as failure.
        /// </summary>
        TestUseCase currentUseCase;

        [XmlAttribute]
        public string TagFilters { get; set; }

        public TestUserService()
        {
            this.UseCases = new List<TestUseCase>();
            // Milliseconds that LinkToLicenseAsync and UnlinkAsync sleep before answering; 2000
            // means two seconds.
            this.ProcessingDuration = 2000;
            this.TagFilters = string.Empty;
        }

        [XmlAttribute]
        public int ProcessingDuration { get; set; }

        /// <summary>
        /// Get-only, so XmlSerializer adds the deserialized use cases to the list created in the
        /// constructor.
        /// </summary>
        [XmlArray]
        public List<TestUseCase> UseCases { get; }
        
        [XmlIgnore]
        public bool IsLoggedIn { get; set; }

        public async Task<IUserResult> GetInfoAsync()
        {
            return await Task.Run<IUserResult>(() =>
            {
                return new TestUserResult()
                {
                    TestUser = this.currentUseCase?.User,
                    Code = UserResultCode.Ok,
                    IsSuccess = this.currentUseCase != null
                };
            });
        }

        public  async Task<ILoginResult> LoginAsync(string username, string password)
        {

            //log out IGNORE THE RESULT OF THIS
            await this.LogoutAsync();

           return await Task.Run<ILoginResult>(() =>
            {
                // Exact, case-sensitive match. When two use cases share a username the first in
                // file order wins, and no match leaves currentUseCase null.
                this.currentUseCase = this.UseCases.FirstOrDefault(u => u.Username == username);

                LoginResultCode loginResultCode = this.currentUseCase?.LoginResult.Code ?? LoginResultCode.UnknownFailure;

                // A matched use case returns its own LoginResult object, so the IsSuccess written
                // next stays on it. With no match, a fresh result carries UnknownFailure and
                // therefore fails.
                var loginResult = this.currentUseCase?.LoginResult ?? new TestLoginResult()
                {
                    Code = loginResultCode
                };

                loginResult.IsSuccess = loginResultCode == LoginResultCode.LoginOk;
                this.IsLoggedIn = loginResult.IsSuccess;

                return loginResult;
            });
        }



        public async Task<IResult> LogoutAsync()
        {
            return await Task.Run<IResult>(() =>
            { 
                var result = new TestResult();

                this.IsLoggedIn = false;
                this.currentUseCase = null;

                return result;
            });
        }

        public async Task<ILinkResult> LinkToLicenseAsync(string linkCode)
        {
            return await Task.Run<ILinkResult>(() =>
            {
                System.Threading.Thread.Sleep(this.ProcessingDuration);

                // Without a current use case the result is UserNotLoggedIn. Otherwise the use
                // case's configured Code decides, and only LinkOk counts as success.
                TestLinkResult linkResult = this.currentUseCase?.LinkResult ?? new TestLinkResult() { Code = LinkResultCode.UserNotLoggedIn };

                linkResult.IsSuccess = linkResult.Code == LinkResultCode.LinkOk;

                // Changing the shared TestUser means the next GetInfoAsync reports the new
                // affiliation. MyDorririaService calls GetInfoAsync right after a successful link.
                if (linkResult.IsSuccess )
                {
                    //mark this user as affiliated
                    this.currentUseCase.User.AffiliationType =  UserAffiliation.Direct;
                }

                return linkResult;
            });
        }

        public async Task<IUnlinkResult> UnlinkAsync()
        {
            return await Task.Run<IUnlinkResult>(() =>
            {
                System.Threading.Thread.Sleep(this.ProcessingDuration);

                TestUnlinkResult unlinkResult = this.currentUseCase?.UnlinkResult ?? new TestUnlinkResult() { Code = UnlinkResultCode.UserNotLoggedIn };

                unlinkResult.IsSuccess = unlinkResult.Code == UnlinkResultCode.UnlinkOk;

                if (unlinkResult.IsSuccess)
                {
                    //un link this user
                    this.currentUseCase.User.AffiliationType = UserAffiliation.None;
                }

                return unlinkResult;
            });
        }
    }

}
