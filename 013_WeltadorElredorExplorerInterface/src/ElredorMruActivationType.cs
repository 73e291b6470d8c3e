namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Activation of the most recently used list.
  /// </summary>
  public enum ElredorMruActivationType
  {
    /// <summary>
    /// Default defers to the default setting instead of forcing on or off.
    /// </summary>
    Default = 0,
    Enabled = 1,
    Disabled = 2
  }
}
