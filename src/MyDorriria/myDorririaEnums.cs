/*
 * Outcome codes for the account service's unlink, link and log-in calls.
 */
namespace ManagedUI.Shared.MyDorriria
{
  /// <summary>
  /// The values are explicit and grouped: 1 and 2 for the link states, then 10 and above for
  /// Unknown and the other conditions.
  /// </summary>
  public enum UnlinkResultCode
  {
    Unlinked = 1,
    WasNotLinked = 2,

    Unknown = 10,
    CommunicationError = 20,
    UserNotLoggedIn = 30,
  }
  public enum LinkResultCode
  {
    Linked = 1,
    AlreadyLinked = 2,

    Unknown = 10,
    EmployeeLicense = 11,
    ResellerLicense = 12,
    LinkCodePreviouslyUsed = 13,
    CustomerInactive = 14,
    CustomerNotCompliant = 15,
    CustomerMove = 16,
    Employee = 17,
    EvalLicense = 18,
    ReportedPirateLicense = 19,
    LicenseNotFound = 20,
    DuplicateLicense = 21,
    LicenseInactive = 22,
    LinkingSuspendedOnLicense = 23,
    LinkingSuspendedOnContact = 24,
    InvalidAddress = 25,
    CommunicationError = 26,
    UserNotLoggedIn = 27,
    InvalidCode = 28,
    Reseller = 29,
    InvalidContact = 30,
    LicenseUsed = 31,
  }

  /// <summary>
  /// Here Success is 0, the enum's default value, while the other codes start at 10.
  /// </summary>
  public enum LogInResultCode
  {
    Success = 0,
    Unknown = 10,
    InvalidUsernameOrPassword = 11,
    CommunicationError = 12,
  }
}
