using Weltador.Elredor.Windows.Forms.CommandUIProvider;


namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// The interface is implemented by items which can appear in the toolstrip.
  /// </summary>
  public interface IElredorToolStripItem
  {
    /// <summary>
    /// Gets/sets the section of the toolstrip to place the item.
    /// </summary>
    ElredorToolStripSections ToolStripSection { get; set; }

    /// <summary>
    /// Index (if specified) can be used to position the item in the section of the toolstrip.
    /// </summary>
    int PlacementIndex { get; set; }
  }
}
