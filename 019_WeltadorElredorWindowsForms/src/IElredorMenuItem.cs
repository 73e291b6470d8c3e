using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommandUIProvider;


namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Interface for menu items placed in a section of a context menu.
  /// </summary>
  public interface IElredorMenuItem
  {
    /// <summary>
    /// Gets/sets the section of the context menu to place the item.
    /// </summary>
    ElredorContextMenuLocations ContextMenuSection { get; set; }

    /// <summary>
    /// Gets/sets the relative index of the item within its section.
    /// </summary>
    int RelativeIndex { get; set; }
  }
}
