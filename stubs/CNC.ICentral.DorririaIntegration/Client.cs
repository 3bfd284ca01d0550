// Stand-in for the account service's client (CNC.ICentral.DorririaIntegration.Client). The
// sign-in and licence server is not rebuilt: every call fails with CommunicationError and a
// message naming the configured address. It never signs anyone in and never links a licence.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CNC.ICentral.DorririaIntegration.Core;
using Microsoft.Extensions.Logging;

namespace CNC.ICentral.DorririaIntegration.Client
{
    public class UserServiceOptions
    {
        public Func<DateTime> GetCurrentDateTime { get; set; }

        public Func<string, string> GetConfigurationValue { get; set; }

        public Action<string, object> StoreRunTimeValue { get; set; }

        public Func<string, object> GetRuntimeValue { get; set; }

        public Action ClearRuntimeValues { get; set; }
    }

    public class UserService : IUserService
    {
        private readonly UserServiceOptions options;
        private readonly ILogger<UserService> logger;

        public UserService(UserServiceOptions options, ILogger<UserService> logger)
        {
            this.options = options;
            this.logger = logger;
        }

        public Task<ILoginResult> LoginAsync(string userName, string password) => Task.FromResult<ILoginResult>(this.Refuse());

        public Task<IResult> LogoutAsync() => Task.FromResult<IResult>(this.Refuse());

        public Task<IUserResult> GetInfoAsync() => Task.FromResult<IUserResult>(this.Refuse());

        public Task<ILinkResult> LinkToLicenseAsync(string linkCode) => Task.FromResult<ILinkResult>(this.Refuse());

        public Task<IUnlinkResult> UnlinkAsync() => Task.FromResult<IUnlinkResult>(this.Refuse());

        private FailedResult Refuse()
        {
            var message = $"The account service at {this.options.GetConfigurationValue("IdentityProviderUrl")} is not available to this build.";
            this.logger.LogWarning(message);
            return new FailedResult(message);
        }

        private sealed class FailedResult : ILoginResult, ILinkResult, IUnlinkResult, IUserResult
        {
            public FailedResult(string message)
            {
                this.ErrorStrings = new[] { message };
            }

            public IReadOnlyList<string> ErrorStrings { get; }

            public bool IsSuccess => false;

            public IUser User => null;

            LoginResultCode ILoginResult.Code => LoginResultCode.CommunicationError;

            LinkResultCode ILinkResult.Code => LinkResultCode.CommunicationError;

            UnlinkResultCode IUnlinkResult.Code => UnlinkResultCode.CommunicationError;

            UserResultCode IUserResult.Code => UserResultCode.CommunicationError;
        }
    }
}
