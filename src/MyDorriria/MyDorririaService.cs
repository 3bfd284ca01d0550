using CNC.ICentral.DorririaIntegration.Core;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading.Tasks;

namespace ManagedUI.Shared.MyDorriria
{
    /// <summary>
    /// Implementation of business IMyDorririaService implemented using Dorriria's MyDorririaServices API
    /// </summary>
    internal class MyDorririaService : IMyDorririaService
    {
        #region Properties

        public string UserName
        {
            get; set;
        }

        /// <summary>
        /// The user property is assigned to a default user with null data at startup 
        /// if a user is not logged in this is the value they will receive in response to 
        /// a call to the User property.
        /// </summary>
        public IUser User
        {
            get; private set;
        }

        /// <summary>
        /// Provides the Login status of the connection to MyDorriria.
        /// </summary>
        public bool IsLoggedIn
        {
            get; private set;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Reference to the MyDorririaServices UserService API class
        /// </summary>
        private readonly IUserService apiUserService;

        /// <summary>
        /// Line added to workaround msbuild dependency pruning bug - there is no Newtonsoft.Json dependency in this assembly directly, 
        /// msbuild detects this and does not include a necessary reference to ManagedUI.Shared added
        /// via configuration files related to the Newtonsoft.Json assembly - this usused exception type is enough to
        /// create an implicit dependency that ensures msbuild does not prune our config file modifications
        /// </summary>
        private readonly Newtonsoft.Json.JsonException mustNotRemoveThisDueToMsbuildBug;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new MyDorririaService instance
        /// </summary>
        /// <param name="apiUserService"> Reference to the MyDorririaServices UserService that we will wrap</param>
        public MyDorririaService(IUserService apiUserService)
        {
            this.apiUserService = apiUserService;
            // The service starts with a user that wraps null, so User is never null. While nobody
            // is logged in, its string members read as empty.
            this.User = new User(null);
        }

        #endregion

        #region Methods

        public bool CheckInternetConnection()
        {
            // The connection flags written to description are ignored; only the boolean result is
            // returned. The reserved argument must be zero.
            return SafeNativeMethods.InternetGetConnectedState(out int description, 0);
        }

        public async Task<ILogInResult> LogIn(string userName, SecureString password)
        {
            // An open session is closed first, so the new log in never runs on top of an old one.
            // The result of that log out is not checked.
            if (this.IsLoggedIn)
            {
                await apiUserService.LogoutAsync();
                this.IsLoggedIn = false;
            }

            // The user name in the credential is unused. NetworkCredential only turns the
            // SecureString into the plain string the API expects.
            NetworkCredential creds = new NetworkCredential(string.Empty, password);

            var apiLogInResult = await apiUserService.LoginAsync(userName, creds.Password);

            // User is not changed here; only GetUserInfo and LogOut replace it.
            this.IsLoggedIn = apiLogInResult.IsSuccess;

            return new LogInResult(apiLogInResult);
        }

        public async Task<IResult> LogOut()
        {
            var apiLogOutResult = await apiUserService.LogoutAsync();

            // Local state is reset whatever the API returned, so afterwards the service always
            // reads as logged out.
            this.User = new User(null);
            this.IsLoggedIn = false;

            return new Result(apiLogOutResult);
        }

        public async Task<IResult> GetUserInfo()
        {
            var apiUserResult = await apiUserService.GetInfoAsync();

            // On failure the previous User is kept as it was.
            if (apiUserResult.IsSuccess)
            {
                this.User = new User(apiUserResult.User);
            }

            return new Result(apiUserResult);
        }

        public async Task<ILinkResult> LinkToLicense(string linkingCode)
        {
            var apiLinkResult = await apiUserService.LinkToLicenseAsync(linkingCode);

            // A successful link changes the user's affiliation, so user info is reloaded. The
            // result of that reload is dropped and the caller gets the link result.
            if ( apiLinkResult.IsSuccess )
            {
                await this.GetUserInfo();
            }

            return new LinkResult(apiLinkResult);
        }

        public async Task<IUnlinkResult> UnlinkFromLicense()
        {
            var apiUnlinkResult = await apiUserService.UnlinkAsync();

            // The user info is reloaded only on success, for the same reason as after a link.
            if (apiUnlinkResult.IsSuccess)
            {
                await this.GetUserInfo();
            }

            return new UnlinkResult(apiUnlinkResult);
        }

        /// <summary>
        /// P/Invoke static class manually bound to native function in wininet.dll
        /// used instead of .NET managed interface as .NET version of this function is buggy
        /// </summary>
        private static class SafeNativeMethods
        {
            /// <summary>
            /// SetLastError makes the Win32 error code readable through Marshal.GetLastWin32Error
            /// after a false return.
            /// </summary>
            [DllImport("wininet.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
            public static extern bool InternetGetConnectedState(out int description, int reservedValue);
        }
        #endregion
    }
}
