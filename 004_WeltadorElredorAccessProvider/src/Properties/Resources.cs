namespace Weltador.Elredor.AccessProvider.Properties
{
  /// <summary>
  /// Texts of the access provider's dialogs (no .resx exists: plain strings).
  /// </summary>
  internal static class Resources
  {
    internal static string AuthenticationRequest { get { return "Authentication Request"; } }
    internal static string ManualDecision { get { return "Decision"; } }
  }
}
