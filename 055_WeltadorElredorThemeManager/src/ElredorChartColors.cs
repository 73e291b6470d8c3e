/*
 * Exposes the chart palettes as static Color properties in seven series, and also finds palette
 * entries by name at run time. Each property getter passes the section "ElredorChartColors", a key
 * equal to its own name and a built-in default to ElredorThemeManager.GetColor, and returns
 * whatever that call gives back. FromName works the other way round: it looks a string up in a
 * case-insensitive Hashtable that ElredorBaseColors.FillConstants builds from this type on first
 * use. When nothing matches, FromName returns transparent black. All callers share that table, and
 * it is created under a lock so that concurrent first calls build it once.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Static facade over the chart palettes. Each property asks the theme manager for an override
   /// under the "ElredorChartColors" section and falls back to a built-in default when the theme has
   /// none.
   /// </summary>
   public struct ElredorChartColors
   {
      #region Colors

      /// <summary>
      /// Series01 is the only series whose defaults come from named ElredorBaseColors members
      /// rather than hex strings. Changing one of those base colors therefore also changes the
      /// default of the matching entry here, while whatever GetColor returns for the key is still
      /// what callers see.
      /// </summary>
      public static Color Series01Color01
      {
         get
         {
            // The default is an argument, so C# evaluates it on every get, before GetColor runs,
            // even when the theme has its own value. Nothing is cached in this type, so each read
            // calls GetColor again.
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series01Color01", ElredorBaseColors.BaseColor01Purple);
         }
      }

      public static Color Series01Color02
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series01Color02", ElredorBaseColors.BaseColor02VioletRed);
         }
      }

      public static Color Series01Color03
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series01Color03", ElredorBaseColors.BaseColor03DarkRed);
         }
      }

      public static Color Series01Color04
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series01Color04", ElredorBaseColors.BaseColor04OrangeRed);
         }
      }

      public static Color Series01Color05
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series01Color05", ElredorBaseColors.BaseColor05DarkOrange);
         }
      }

      public static Color Series01Color06
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series01Color06", ElredorBaseColors.BaseColor06Orange);
         }
      }

      public static Color Series01Color07
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series01Color07", ElredorBaseColors.BaseColor07GoldenKhaki);
         }
      }

      public static Color Series01Color08
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series01Color08", ElredorBaseColors.BaseColor08LightOlive);
         }
      }

      public static Color Series01Color09
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series01Color09", ElredorBaseColors.BaseColor09LightOliveDrab);
         }
      }

      public static Color Series01Color10
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series01Color10", ElredorBaseColors.BaseColor10DarkSeaGreen);
         }
      }

      public static Color Series01Color11
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series01Color11", ElredorBaseColors.BaseColor11DarkCyan);
         }
      }

      public static Color Series01Color12
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series01Color12", ElredorBaseColors.BaseColor12DarkSteelBlue);
         }
      }

      /// <summary>
      /// Series02 through Series06 take their defaults from hex strings passed to
      /// ElredorBaseColors.FromHex. The string is parsed on every read, so any error FromHex raises
      /// for a string would appear when the property is first read, not when the type loads.
      /// </summary>
      public static Color Series02Color01
      {
         get
         {
            // The theme key is this string literal, not the property name. Renaming the property
            // alone leaves the key unchanged, and editing only the literal points the property at
            // a different theme entry.
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series02Color01", ElredorBaseColors.FromHex("#694D6F"));
         }
      }

      public static Color Series02Color02
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series02Color02", ElredorBaseColors.FromHex("#853C46"));
         }
      }

      public static Color Series02Color03
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series02Color03", ElredorBaseColors.FromHex("#A33C2A"));
         }
      }

      public static Color Series02Color04
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series02Color04", ElredorBaseColors.FromHex("#C65B22"));
         }
      }

      public static Color Series02Color05
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series02Color05", ElredorBaseColors.FromHex("#E48C26"));
         }
      }

      public static Color Series02Color06
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series02Color06", ElredorBaseColors.FromHex("#F3B92B"));
         }
      }

      public static Color Series02Color07
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series02Color07", ElredorBaseColors.FromHex("#E0CC3C"));
         }
      }

      public static Color Series02Color08
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series02Color08", ElredorBaseColors.FromHex("#B5C053"));
         }
      }

      public static Color Series02Color09
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series02Color09", ElredorBaseColors.FromHex("#90B068"));
         }
      }

      public static Color Series02Color10
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series02Color10", ElredorBaseColors.FromHex("#739F7C"));
         }
      }

      public static Color Series02Color11
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series02Color11", ElredorBaseColors.FromHex("#538890"));
         }
      }

      public static Color Series02Color12
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series02Color12", ElredorBaseColors.FromHex("#4E6788"));
         }
      }

      /// <summary>
      /// Each series uses its own set of keys, so a theme entry for Series03Color04 is never read
      /// by Series02Color04 or by any other property.
      /// </summary>
      public static Color Series03Color01
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series03Color01", ElredorBaseColors.FromHex("#866A8C"));          
         }
      }

      public static Color Series03Color02
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series03Color02", ElredorBaseColors.FromHex("#9D5862"));
         }
      }

      public static Color Series03Color03
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series03Color03", ElredorBaseColors.FromHex("#B65A4A"));
         }
      }

      public static Color Series03Color04
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series03Color04", ElredorBaseColors.FromHex("#D27647"));
         }
      }

      public static Color Series03Color05
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series03Color05", ElredorBaseColors.FromHex("#E9A14E"));
         }
      }

      public static Color Series03Color06
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series03Color06", ElredorBaseColors.FromHex("#F6C754"));
         }
      }

      public static Color Series03Color07
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series03Color07", ElredorBaseColors.FromHex("#E6D55F"));
         }
      }

      public static Color Series03Color08
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series03Color08", ElredorBaseColors.FromHex("#C3CD70"));
         }
      }

      public static Color Series03Color09
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series03Color09", ElredorBaseColors.FromHex("#A4C081"));
         }
      }

      public static Color Series03Color10
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series03Color10", ElredorBaseColors.FromHex("#8AB293"));
         }
      }

      public static Color Series03Color11
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series03Color11", ElredorBaseColors.FromHex("#6E9FA6"));
         }
      }

      public static Color Series03Color12
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series03Color12", ElredorBaseColors.FromHex("#6981A0"));
         }
      }

      /// <summary>
      /// Series01 through Series06 each have exactly the slots Color01 to Color12, so code that
      /// picks a slot by number can rely on those twelve names existing in each of these six
      /// series.
      /// </summary>
      public static Color Series04Color01
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series04Color01", ElredorBaseColors.FromHex("#A38AA8"));
         }
      }

      public static Color Series04Color02
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series04Color02", ElredorBaseColors.FromHex("#B67A82"));
         }
      }

      public static Color Series04Color03
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series04Color03", ElredorBaseColors.FromHex("#C87C6F"));
         }
      }

      public static Color Series04Color04
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series04Color04", ElredorBaseColors.FromHex("#DD956F"));
         }
      }

      public static Color Series04Color05
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series04Color05", ElredorBaseColors.FromHex("#EFB777"));
         }
      }

      public static Color Series04Color06
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series04Color06", ElredorBaseColors.FromHex("#F8D47E"));
         }
      }

      public static Color Series04Color07
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series04Color07", ElredorBaseColors.FromHex("#EDDF84"));
         }
      }

      public static Color Series04Color08
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series04Color08", ElredorBaseColors.FromHex("#D2DA8F"));
         }
      }

      public static Color Series04Color09
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series04Color09", ElredorBaseColors.FromHex("#B9CF9D"));
         }
      }

      public static Color Series04Color10
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series04Color10", ElredorBaseColors.FromHex("#A4C6AB"));
         }
      }

      public static Color Series04Color11
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series04Color11", ElredorBaseColors.FromHex("#8DB6BD"));
         }
      }

      public static Color Series04Color12
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series04Color12", ElredorBaseColors.FromHex("#899DB7"));
         }
      }

      /// <summary>
      /// Every hex default is written as a six-digit string with a leading '#' and no alpha digits,
      /// so whatever alpha the color ends up with is set by FromHex.
      /// </summary>
      public static Color Series05Color01
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series05Color01", ElredorBaseColors.FromHex("#C1ADC5"));
         }
      }

      public static Color Series05Color02
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series05Color02", ElredorBaseColors.FromHex("#CEA1A7"));
         }
      }

      public static Color Series05Color03
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series05Color03", ElredorBaseColors.FromHex("#DAA39A"));
         }
      }

      public static Color Series05Color04
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series05Color04", ElredorBaseColors.FromHex("#E8B69B"));
         }
      }

      public static Color Series05Color05
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series05Color05", ElredorBaseColors.FromHex("#F4CEA3"));
         }
      }

      public static Color Series05Color06
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series05Color06", ElredorBaseColors.FromHex("#FAE2A8"));
         }
      }

      public static Color Series05Color07
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series05Color07", ElredorBaseColors.FromHex("#F3EAAB"));
         }
      }

      public static Color Series05Color08
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series05Color08", ElredorBaseColors.FromHex("#E0E6B2"));
         }
      }

      public static Color Series05Color09
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series05Color09", ElredorBaseColors.FromHex("#CFDFBB"));
         }
      }

      public static Color Series05Color10
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series05Color10", ElredorBaseColors.FromHex("#C0D9C6"));
         }
      }

      public static Color Series05Color11
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series05Color11", ElredorBaseColors.FromHex("#AFCED3"));
         }
      }

      public static Color Series05Color12
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series05Color12", ElredorBaseColors.FromHex("#ACBCCF"));
         }
      }

      /// <summary>
      /// Series06 stops at Color12, so a theme key such as Series06Color13 is never read by this
      /// type.
      /// </summary>
      public static Color Series06Color01
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series06Color01", ElredorBaseColors.FromHex("#E0D4E2"));
         }
      }

      public static Color Series06Color02
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series06Color02", ElredorBaseColors.FromHex("#E7CDD1"));
         }
      }

      public static Color Series06Color03
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series06Color03", ElredorBaseColors.FromHex("#EDCFCA"));
         }
      }

      public static Color Series06Color04
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series06Color04", ElredorBaseColors.FromHex("#F4D9CB"));
         }
      }

      public static Color Series06Color05
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series06Color05", ElredorBaseColors.FromHex("#F9E6D0"));
         }
      }

      public static Color Series06Color06
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series06Color06", ElredorBaseColors.FromHex("#FDF1D3"));
         }
      }

      public static Color Series06Color07
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series06Color07", ElredorBaseColors.FromHex("#F9F4D4"));
         }
      }

      public static Color Series06Color08
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series06Color08", ElredorBaseColors.FromHex("#F0F3D7"));
         }
      }

      public static Color Series06Color09
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series06Color09", ElredorBaseColors.FromHex("#E6EFDC"));
         }
      }

      public static Color Series06Color10
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series06Color10", ElredorBaseColors.FromHex("#DFECE1"));
         }
      }

      public static Color Series06Color11
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series06Color11", ElredorBaseColors.FromHex("#D5E6E9"));
         }
      }

      public static Color Series06Color12
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series06Color12", ElredorBaseColors.FromHex("#D4DCE7"));
         }
      }

      /// <summary>
      /// Series07 is the only series with eighteen entries instead of twelve, so a loop that
      /// assumes twelve slots per series would skip Series07Color13 to Series07Color18.
      /// </summary>
      public static Color Series07Color01
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color01", ElredorBaseColors.FromHex("#000000"));          
         }
      }

      public static Color Series07Color02
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color02", ElredorBaseColors.FromHex("#FFFFFF"));
         }
      }

      public static Color Series07Color03
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color03", ElredorBaseColors.FromHex("#00878B"));
         }
      }

      public static Color Series07Color04
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color04", ElredorBaseColors.FromHex("#96C03A"));
         }
      }

      public static Color Series07Color05
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color05", ElredorBaseColors.FromHex("#F7AC00"));
         }
      }

      public static Color Series07Color06
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color06", ElredorBaseColors.FromHex("#C20069"));
         }
      }

      public static Color Series07Color07
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color07", ElredorBaseColors.FromHex("#873E8D"));
         }
      }

      public static Color Series07Color08
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color08", ElredorBaseColors.FromHex("#E53527"));
         }
      }

      public static Color Series07Color09
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color09", ElredorBaseColors.FromHex("#D3C116"));
         }
      }

      public static Color Series07Color10
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color10", ElredorBaseColors.FromHex("#006996"));
         }
      }

      public static Color Series07Color11
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color11", ElredorBaseColors.FromHex("#369B30"));
         }
      }

      public static Color Series07Color12
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color12", ElredorBaseColors.FromHex("#EC6706"));
         }
      }

      /// <summary>
      /// Series07Color13 through Series07Color18 have no counterpart in any other series, so a
      /// lookup of the same slot number in Series01 to Series06 finds no property.
      /// </summary>
      public static Color Series07Color13
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color13", ElredorBaseColors.FromHex("#1FA8D2"));
         }
      }

      public static Color Series07Color14
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color14", ElredorBaseColors.FromHex("#BAD37B"));
         }
      }

      public static Color Series07Color15
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color15", ElredorBaseColors.FromHex("#D26393"));
         }
      }

      public static Color Series07Color16
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color16", ElredorBaseColors.FromHex("#A878AE"));
         }
      }

      public static Color Series07Color17
      {
         get
         {
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color17", ElredorBaseColors.FromHex("#4B4A4D"));
         }
      }

      public static Color Series07Color18
      {
         get
         {
            // To add a palette entry after this one, write a new property whose key literal equals
            // its name. FromName can only find the new entry if FillConstants picks it up from
            // this type.
            return ElredorThemeManager.GetColor("ElredorChartColors", "Series07Color18", ElredorBaseColors.FromHex("#E2E2E2"));
         }
      }      

      #endregion
     
      /// <summary>
      /// Name-to-color table used by FromName. It stays null until the Colors getter first runs and
      /// then holds the table from then on, because nothing in this type sets it back to null.
      /// </summary>
      static Hashtable colorConstants;
      /// <summary>
      /// Monitor object for the lazy build of colorConstants. Every path that creates the table has
      /// to lock on this same object, or two threads could build the table at once.
      /// </summary>
      private static String ColorConstantsLock = String.Empty;
      
      #region Public Host Methods

      /// <summary>
      ///   Color.FromName("xxxYyy") - get dynamic color with name "xxxYyy" from 
      ///   the Colors structure. Dynamic colors are structure types that 
      ///   declare get properties of type Color, with name "xxxYyy", e.g.:
      /// 
      ///   public static Color XxxYyy
      ///   {
      ///      get
      ///      {
      ///         return BaseColors.BaseColor01Blue;
      ///      }
      ///   }
      /// </summary>
      public static Color FromName(String name)
      {
         // A name that is not a key in the table gives null here. A null name instead makes the
         // Hashtable indexer throw ArgumentNullException before any lookup happens.
         object c = GetNamedColor(name);
         // The cast unboxes the stored object, so it works only when a boxed Color was stored
         // under that name. A value of any other type throws InvalidCastException.
         if (c != null)
             return (Color)c;
         // Fallback for unknown names: alpha 0 with zero red, green and blue, so an unrecognized
         // name draws nothing visible. Callers can test A == 0 to detect a miss, but a stored
         // color whose alpha is 0 looks the same.
         return Color.FromArgb(0, 0, 0, 0);
      }

      #endregion
      
      #region Internal Methods

      /// <summary>
      /// Returns the raw boxed value, or null when there is no entry. The table's comparer ignores
      /// case, so "series07color01" and "Series07Color01" reach the same entry.
      /// </summary>
      static object GetNamedColor(String name)
      {
         return Colors[name];
      }
      
      /// <summary>
      /// Builds the shared table lazily with double-checked locking. The unlocked null test keeps
      /// later reads free of the lock. The second test inside the lock stops a thread that waited
      /// on the lock from building the table again after another thread has finished.
      /// </summary>
      static Hashtable Colors
      {
         get
         {
            if (colorConstants == null)
            {
               lock(ColorConstantsLock)
               {
                 if (colorConstants == null)
                 {
                    // The table is filled through a local variable and assigned to the field only
                    // afterwards, so a thread that passes the outer check without the lock never
                    // sees a half-filled table. OrdinalIgnoreCase compares characters without
                    // culture rules and ignores case.
                    Hashtable newColorConstants = new Hashtable(StringComparer.OrdinalIgnoreCase);
                    // FillConstants receives this struct's type, so what the table holds is
                    // decided by how that method reads the type, not by code here.
                    ElredorBaseColors.FillConstants(newColorConstants,typeof(ElredorChartColors)) ;
                    // This assignment comes last because it marks the table as ready. Moving it
                    // above FillConstants would let other threads read the table while entries are
                    // still being added.
                    colorConstants = newColorConstants;
                 }
               }
            }
            return colorConstants;
         }
      }
      #endregion Internal Methods
   }
}
