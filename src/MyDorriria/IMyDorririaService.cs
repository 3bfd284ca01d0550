namespace ManagedUI.Shared.MyDorriria
{
  using System.Security;
  using System.Threading.Tasks;

  /// <summary>
  /// Sign-in, user details and licence linking for the online account service. The result objects
  /// report errors instead of throwing.
  /// </summary>
  public interface IMyDorririaService
  {
    string UserName { get; set; }

    IUser User { get; }

    bool IsLoggedIn { get; }

    /// <summary>
    /// Checks the link to the network (the account service is a web service).
    /// </summary>
    /// <returns>True if a network connection is available.</returns>
    bool CheckInternetConnection();

    /// <summary>
    /// The password is passed as a SecureString so that it is not kept as a plain string.
    /// </summary>
    Task<ILogInResult> LogIn(string userName, SecureString password);

    Task<IResult> LogOut();

    Task<IResult> GetUserInfo();

    Task<ILinkResult> LinkToLicense(string linkingCode);

    Task<IUnlinkResult> UnlinkFromLicense();
  }
}
