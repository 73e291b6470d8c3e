namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Style enum for the plus-minus button(expand-collapse button) of the <see cref="ElredorTreeChildNode"/> object.
  /// </summary>
  public enum ElredorTreeChildPlusMinus
  {
    /// <summary>
    /// The <see cref="ElredorTreeChildNode"/> will have a plus-minus button displayed on it.
    /// </summary>
    True,
    /// <summary>
    /// The <see cref="ElredorTreeChildNode"/> will not have a plus-minus button displayed on it.
    /// </summary>
    False,
    /// <summary>
    /// The display style of the plus-minus button on the <see cref="ElredorTreeChildNode"/> will be based on the corresponding style property in <see cref="ElredorTreeView"/> control.
    /// </summary>
    UseElredorTreeView
  }
}
