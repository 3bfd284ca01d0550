/*
 * Result of a log-in attempt, with a LogInResultCode.
 */
namespace ManagedUI.Shared.MyDorriria
{
  public interface ILogInResult : IResult
  {
    LogInResultCode Code { get; }
  }
}
