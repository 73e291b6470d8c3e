namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Interface to be implemented by classes that provides command behaviours and other services to a framework.
  /// </summary>
  public interface IElredorCommandManager
  {

    /// <summary>
    /// The <see cref="ElredorCommandManager"/> execution engine.
    /// </summary>
    ElredorCommandManager CommandManager { get; }
  }
}
