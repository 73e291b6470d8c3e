namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Types of plugin.
  /// </summary>
  public enum ElredorPluginType
  {
    /// <summary>
    /// The numeric values may be stored, so keep them stable.
    /// </summary>
    Application = 0,
    Explorer = 1
  }
}
