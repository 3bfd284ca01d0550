/*
 * Result of linking the account to a license, with a LinkResultCode.
 */
namespace ManagedUI.Shared.MyDorriria
{
  public interface ILinkResult : IResult
  {
    LinkResultCode Code { get; }
  }
}
