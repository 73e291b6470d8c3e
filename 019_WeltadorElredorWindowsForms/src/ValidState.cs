/*
 * Outcome of checking an entry, including the case where several values match.
 */
namespace Weltador.Elredor.Windows.Forms
{
  internal enum ValidState
  {
    Unknown,
    Valid,
    Invalid,
    MultipleMatches,
  }
}
