namespace Weltador.Elredor.Windows.Forms
{
  ///<summary>
  ///  Defines a <see cref="ElredorRichTextBoxToolBarVisibility"/> enumeration.
  ///</summary>
  public enum ElredorRichTextBoxToolBarVisibility
  {
    /// <summary>
    /// Member order fixes the underlying values, so reordering changes any value already stored as
    /// a number.
    /// </summary>
    Always,
    Never,
    AutoHide,
    EnableContextMenuItem,
    /// <summary>
    /// The toolbar is shown while the text can be edited and hidden while it is read only.
    /// </summary>
    Auto
  }
}
