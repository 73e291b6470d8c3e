namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Node style of the <see cref="ElredorTreeNode"/> object.
  /// </summary>
  public enum ElredorTreeNodeStyle
  {
    /// <summary>
    /// <see cref="ElredorTreeNode"/> will be displayed with a check box which has a tri-state check mark(Checked,Unchecked& Indeterminate).
    /// </summary>
    CheckBox,
    /// <summary>
    /// <see cref="ElredorTreeNode"/> will be displayed with a radio button.
    /// </summary>
    RadioButton,
    /// <summary>
    /// <see cref="ElredorTreeNode"/> will be displayed without either check box or radio button
    /// </summary>
    None
  }
}
