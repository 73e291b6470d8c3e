namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Status of forms.
  /// </summary>
  public enum ElredorNavigatorEntryStatus
  {
    /// <summary>
    /// Form has not be overwritten in any cases
    /// </summary>
    Default = 0,
    /// <summary>
    /// If <see cref="Default"/> and <see cref="OverridenInBase"/>.
    /// </summary>
    Overriden = 1,
    /// <summary>
    /// Form does not exist in a base profile.
    /// </summary>
    Custom = 2,
    /// <summary>
    /// Form has been overwritten in a base profile.
    /// </summary>
    OverridenInBase = 3
  }

}
