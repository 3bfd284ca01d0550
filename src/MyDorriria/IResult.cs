/*
 * Shared shape of account service results: a success flag plus error messages.
 */
namespace ManagedUI.Shared.MyDorriria
{
  using System.Collections.Generic;

  public interface IResult
  {
    IReadOnlyList<string> ErrorStrings { get; }

    bool IsSuccess { get; }
  }
}
