namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// The host of a control.
  /// </summary>
  public enum ElredorControlHost
  {
    /// <summary>
    /// Upper-case member names; parse or format the text exactly as written.
    /// </summary>
    FEATURE = 0,
    ATTACHMENT = 1
  }
}
