namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Provides an interface for a PreDefinedCommand manager with predefined commands.
  /// </summary>
  public interface IElredorPreDefinedCommands
  {
    /// <summary>
    /// A collection of PreDefinedCommands
    /// </summary>
    ElredorCommandManager PreDefinedCommandManager { get; }
    /// <summary>
    /// Activates the PreDefinedCommands in the collection.
    /// </summary>
    void ActivatePreDefinedCommands();
  }
}
