/*
 * Holds a fixed table of built-in fonts, one per palette font role. The table is filled once in
 * the constructor and read by role through the indexer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Weltador.Elredor.ThemeManager
{
   internal class DefaultPaletteFonts
   {
      private Dictionary<PaletteFonts, Font> values;

      internal DefaultPaletteFonts()
      {
         values = new Dictionary<PaletteFonts, Font>();

         values[PaletteFonts.Title] = new Font( "Franklin Gothic Demi Cond", 15.75f, FontStyle.Regular );
         values[PaletteFonts.Normal] = new Font( "Arial", 8.25f, FontStyle.Regular );
         values[PaletteFonts.NormalStrong] = new Font( "Arial", 8.25f, FontStyle.Bold );
         values[PaletteFonts.LargeStrong] = new Font( "Arial", 9f, FontStyle.Bold );
         values[PaletteFonts.NormalStrikeout] = new Font( "Arial", 8.25f, FontStyle.Strikeout );
      }

      internal Font this[PaletteFonts font]
      {
         get
         {
            Font result;
            if ( values.TryGetValue( font, out result ) )
            {
               return result;
            }
            // A role that was not assigned in the constructor raises ArgumentException instead of
            // yielding null, so each new role needs an entry here.
            throw new ArgumentException( string.Format( "A default value has not been defined for palette font: '{0}'", font ) );
         }
      }
   }
}
