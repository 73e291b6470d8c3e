namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// The data source a search runs on.
  /// </summary>
  public enum ElredorSearchSource
  {
    /// <summary>
    /// Selects the main data source or a child data source.
    /// </summary>
    MainDataSource = 0,
    ChildDataSource = 1
  }
}
