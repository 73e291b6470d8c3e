namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Style of the <see cref="ElredorTreeChildNode"/> object.
  /// </summary>
  public enum ElredorTreeChildNodeStyle
  {
    /// <summary>
    /// <see cref="ElredorTreeChildNode"/> will be displayed with a check box which has a tri-state checkmark(Checked,Unchecked& Indeterminate).
    /// </summary>
    CheckBox,
    /// <summary>
    /// <see cref="ElredorTreeChildNode"/> will be displayed with a radio button
    /// </summary>
    RadioButton,
    /// <summary>
    /// Style of the <see cref="ElredorTreeChildNode"/> will be based on the corresponding style property in <see cref="ElredorTreeView"/> control.
    /// </summary>
    UseTreeView,
    /// <summary>
    /// <see cref="ElredorTreeChildNode"/> will not be displayed either the check box nor radio button.
    /// </summary>
    None
  }
}
