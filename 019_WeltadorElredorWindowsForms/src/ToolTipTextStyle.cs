using System;

namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Style enum for the ToolTip String object.
  /// <see cref="Weltador.Elredor.Windows.Forms.ElredorToolTipSetEventArgs"/>
  /// </summary>
  public enum ToolTipTextStyle
  {
    /// <summary>
    /// The ToolTip String object will be text only.
    /// </summary>
    Default,
    /// <summary>
    /// The ToolTip String object will be multiline text only.
    /// </summary>
    MultilineText,
    /// <summary>
    /// The ToolTip String object will have both formatting and multiline text.
    /// </summary>
    RichText,
    /// <summary>
    /// The ToolTip String object will be multiline text with a drop down menu.
    /// </summary>
    DropDown,
    /// <summary>
    /// The ToolTip String object will be custom display.
    /// </summary>
    Custom,
  }
}
