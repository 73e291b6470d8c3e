/*
 * Maps the names of ColorEx's static Color properties to their values, so the grid's default
 * colors can be looked up by name. ColorEx carries a TypeConverter attribute naming
 * ColorConverterEx, so a TypeDescriptor lookup for ColorEx yields this converter. Its ConvertFrom
 * reads from a table that is built by reflection over ColorEx on first use. The colors themselves
 * come from fixed ARGB values, SystemColors, or the theme manager's data grid styles.
 */
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   class ColorConverterEx : ColorConverter
   {
      /// <summary>
      /// Cache of property name to Color, null until Colors is first read; from then on it holds
      /// the values the properties returned at that moment.
      /// </summary>
      static Hashtable colorConstants;
      static Hashtable Colors {
         get{
            if (colorConstants == null){
               colorConstants = new Hashtable();
               // GetProperties with no flags returns public properties, static ones included;
               // GetValue(null, null) works because each ColorEx property is static and takes no
               // index.
               PropertyInfo[] infos = typeof(ColorEx).GetProperties();
               PropertyInfo info = null;
               for (int i = 0; i < infos.Length; i++) {
                  info = infos[i];
                  // Only Color-typed properties go in, so Empty is stored under the key "Empty"
                  // like any other name.
                  if (info.PropertyType == typeof(Color)) {
                     colorConstants.Add(info.Name, info.GetValue(null, null));
           }
         }
      }
      return colorConstants;
         }
      }

      public override object ConvertFrom(ITypeDescriptorContext context, 
         CultureInfo culture, object value) 
      {
         // The value is used directly as the key, so "GridBackColor" returns that color boxed,
         // while a name not in the table returns null rather than throwing.
         return Colors[value];
      }
   }



   /// <summary>
   /// This attribute makes TypeDescriptor.GetConverter(typeof(ColorEx)) return ColorConverterEx.
   /// </summary>
   [TypeConverter(typeof(Weltador.Elredor.Windows.Forms.DataGrid.ColorConverterEx))]
   struct ColorEx
   {
      public static Color Empty
      {
         get
         {
            return Color.Empty;
         }
      }
      public static Color RangeForeColor
      {
         get
         {
            return Color.DarkSlateBlue;
         }
      }
      public static Color RangeBackColor
      {
         get
         {
            return Color.LightSkyBlue;
         }
      }
      public static Color GridForeColor
      {
         get
         {
            return SystemColors.ControlText;
         }
      }
      public static Color GridBackColor
      {
         get
         {
            return SystemColors.Window;
         }
      }
      public static Color HeaderForeColor
      {
         get
         {
            return SystemColors.ControlText;
         }
      }
      public static Color HeaderBackColor
      {
         get
         {
            return SystemColors.Control;
         }
      }
      public static Color RowHeaderBackColor
      {
         get
         {
            return SystemColors.Control;
         }
      }
      public static Color RowHeaderMarkerColor
      {
         get
         {
     // Alpha 255 makes this color fully opaque.
     return Color.FromArgb(255, 0, 105, 150);
         }
      }
      public static Color BorderColor
      {
         get
         {
            return SystemColors.ActiveBorder;
         }
      }
      public static Color SelectionBackColor
      {
         get
         {
            return SystemColors.Highlight;
         }        
      }
      public static Color NodeForeColor
      {
         get
         {
            // The three-argument FromArgb sets alpha to 255, so this is opaque.
            return Color.FromArgb(39, 62, 129);            
         }
      }
      public static Color GroupSummeryForeColor
      {
         get
         {
            return Color.FromArgb(60,94,193);            
         }
      }
      public static Color TreeBackColor
      {
         get
         {
            return SystemColors.Window;
         }
      }
      public static Color GridSelectedBorderColor
      {
    get
    {
       // Taken from the theme manager's data grid styles, so it follows the active theme at the
       // time it is read.
       return ThemeManager.ElredorThemedStyles.DataGrid.SelectedRowLineColor;
    }
      }
      public static Color CaptionBackColor
      {
         get
         {
            return SystemColors.ControlDark;
         }
      }
      public static Color CaptionForeColor{
         get{
            return SystemColors.ControlText;
         }
      }
      public static Color DetailsBackColor {
         get {
            return SystemColors.Window;
         }
      }
      public static Color GridLineColor {
         get {
            return SystemColors.ControlDark;
         }
      }
   }
}
