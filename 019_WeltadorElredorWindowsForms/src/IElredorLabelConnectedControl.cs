namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Interface to be implemented by ElredorLabel connected controls.
  /// </summary>
  public interface IElredorLabelConnectedControl
  {
    /// <summary>
    /// Gets/Sets the ElredorLabel
    /// </summary>
    ElredorLabel ConnectedLabel { get; set; }
  }
}
