namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// What caused an update of the context pane.
  /// </summary>
  public enum ContextPaneUpdateType
  {
    /// <summary>
    /// This names which kind of change triggered the context pane update.
    /// </summary>
    Feature = 0,
    DataSource = 1,
    DataRecord = 2,
    RecordState = 3,
    Item = 4,
    None = 5
  }
}
