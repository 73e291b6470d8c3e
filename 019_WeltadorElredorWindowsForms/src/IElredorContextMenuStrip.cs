using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Interface for context menu strips that can be initialized.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [Browsable(false)]
  public interface IElredorContextMenuStrip
  {
    /// <summary>
    /// Initializes the context menu.
    /// </summary>
    void InitializeContextMenu();
  }
}
