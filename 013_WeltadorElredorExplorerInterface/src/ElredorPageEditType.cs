namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// The edit type attribute for a <see cref="ElredorFormGuiUsage"/> definition in
  /// the ElredorAppClient application definition.
  /// </summary>
  public enum ElredorPageEditType
  {
    /// <summary>
    /// View data only.
    /// </summary>
    BrowseOnly = 0,
    /// <summary>
    /// View/edit data only.
    /// </summary>
    Edit = 1,
    /// <summary>
    /// Optional to view only, edit or both.
    /// </summary>
    Other = 2
  }
}
