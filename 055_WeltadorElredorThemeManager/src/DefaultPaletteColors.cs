/*
 * Builds a fixed table of default colors, one for each palette color key it assigns, and serves
 * them through a read-only indexer. The table is filled once in the constructor and never changed
 * afterwards, so every instance answers the same way. Asking for a key the constructor did not
 * assign makes the indexer throw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.ThemeManager
{
  /// <summary>
  /// Default color values.
  /// </summary>
  internal class DefaultPaletteColors
  {
    /// <summary>
    /// Filled only in the constructor; any key not assigned there has no default and fails lookup.
    /// </summary>
    Dictionary<PaletteColors, Color> values;
    internal DefaultPaletteColors()
    {
      values = new Dictionary<PaletteColors, Color>();

      values[PaletteColors.Background] = Color.White;
      values[PaletteColors.Foreground] = Color.Black;
      values[PaletteColors.Transparent] = Color.Transparent;

      // Colors as specified in photoshop file
      values[PaletteColors.Primary] = Color.FromArgb(146, 76, 152);
      values[PaletteColors.PrimaryLight] = Color.FromArgb(180, 131, 184);
      values[PaletteColors.PrimaryVeryLight] = Color.FromArgb(205, 183, 208);
      values[PaletteColors.PrimaryDark] = Color.FromArgb(138, 62, 144);
      values[PaletteColors.PrimaryForeground] = Color.White;
      values[PaletteColors.PrimaryForegroundDark] = Color.FromArgb(205, 180, 208);
      values[PaletteColors.Secondary] = Color.FromArgb(149, 194, 61);
      values[PaletteColors.SecondaryLight] = Color.FromArgb(225, 237, 199);
      values[PaletteColors.SecondaryDark] = Color.FromArgb(91, 126, 20);
      values[PaletteColors.Tertiary] = Color.FromArgb(0, 105, 150);

      values[PaletteColors.Neutral] = Color.FromArgb(187, 188, 189);
      values[PaletteColors.NeutralLight] = Color.FromArgb(234, 235, 236);
      values[PaletteColors.NeutralVeryLight] = Color.FromArgb(243, 243, 243);
      values[PaletteColors.NeutralDark] = Color.FromArgb(164, 164, 165);
      values[PaletteColors.NeutralVeryDark] = Color.FromArgb(150, 151, 152);
      values[PaletteColors.NeutralExtraDark] = Color.FromArgb(96, 97, 98);

      values[PaletteColors.Alert] = Color.FromArgb(239, 64, 48);

      // Taken from ElredorColors.HighlightSignal, not a fixed RGB value.
      values[PaletteColors.Highlight] = ElredorColors.HighlightSignal;

      values[PaletteColors.SignalAlarmBackground] = Color.FromArgb(187, 65, 1);

      values[PaletteColors.SignalAlarmForeground] = Color.White;

      // Taken from the system colors rather than a fixed RGB value.
      values[PaletteColors.Disabled] = SystemColors.ControlDark;
      values[PaletteColors.DisabledLight] = Color.FromArgb(221, 221, 221); // for text background on a disabled control

      // The four-argument FromArgb takes alpha first, so both window shadows are partly
      // transparent rather than opaque, and the inactive shadow uses a lower alpha than the active
      // one.
      values[PaletteColors.WindowActiveShadow] = Color.FromArgb(0x8E, 0x01, 0x02, 0x03);

      values[PaletteColors.WindowInactiveShadow] = Color.FromArgb(0x5E, 0x00, 0x00, 0x00);
    }

    /// <summary>
    /// Looks the key up with TryGetValue and returns the stored color. A key that the constructor
    /// did not assign raises ArgumentException naming that key instead of returning a default
    /// Color.
    /// </summary>
    internal Color this[PaletteColors color]
    {
      get
      {
        Color result;
        if (values.TryGetValue(color, out result))
        {
          return result;
        }
        throw new ArgumentException(string.Format("A default value has not been defined for palette color: '{0}'", color));
      }
    }
  }
}
