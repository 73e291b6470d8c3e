/*
 * Each member is a single bit, so the values combine with bitwise OR to pick which toolbar buttons
 * are visible. The Description text on each member can be read through System.ComponentModel type
 * descriptors. A value of 0 matches no member, so it names no button.
 */
using System;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms
{
  ///<summary>
  ///  Defines a <see cref="ElredorRichTextBoxToolBarButtons"/> enumeration.
  ///</summary>
  [Flags]
  public enum ElredorRichTextBoxToolBarButtons
  {
    /// <summary>
    /// For example, Bold | Italic | Underline gives 0x07, and (value &amp; Underline) != 0 tests
    /// one button.
    /// </summary>
    [Description("Sets the visibility of Bold button.")] Bold = 0x01,
    [Description("Sets the visibility of Italic button.")] Italic = 0x02,
    [Description("Sets the visibility of Underline button.")] Underline = 0x04,
    [Description("Sets the visibility of Left Align button.")] LeftAlign = 0x08,
    [Description("Sets the visibility of Center Align button.")] CenterAlign = 0x10,
    [Description("Sets the visibility of Right Align button.")] RightAlign = 0x20,
    [Description("Sets the visibility of Bullet button.")] Bullet = 0x40,
    [Description("Sets the visibility of Decrease Indent button.")] IndentDec = 0x80,
    [Description("Sets the visibility of Increase Indent button.")] IndentInc = 0x100,
    [Description("Sets the visibility of Font color button.")] FontColor = 0x200,
    /// <summary>
    /// Find skips bit 0x400, so a value with only that bit set names no button.
    /// </summary>
    [Description("Sets the visibility of find button.")] Find = 0x800,
    [Description("Sets the visibility of replace button.")] Replace = 0x1000,
    [Description("Sets the visibility of strikethrough button.")] Strikethrough = 0x2000,
    [Description("Sets the visibility of highlight button.")] Highlight = 0x4000,
    [Description("Sets the visibility of hyperlink button.")] UrlLink = 0x8000,
  }
}
