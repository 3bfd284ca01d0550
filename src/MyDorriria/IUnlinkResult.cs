/*
 * Result of unlinking from a license, with an UnlinkResultCode.
 */
namespace ManagedUI.Shared.MyDorriria
{
  public interface IUnlinkResult : IResult
  {
    UnlinkResultCode Code { get; }
  }
}
