/*
 * Maps GridConstant property names to their string values for ConvertFrom, filling a table by
 * reflection on first use.
 */
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Globalization;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   class GridConstantConverter : StringConverter
   {
      static Hashtable stringConstants;

      static Hashtable Strings 
      {
         get 
         {
            if (stringConstants == null) 
            {
               stringConstants = new Hashtable();
               PropertyInfo[] infos = typeof(GridConstant).GetProperties();
               PropertyInfo info = null;
               for (int i = 0; i < infos.Length; i++) 
               {
                  info = infos[i];
                  // No type filter is applied here: every public property of GridConstant is added
                  // and its getter runs now, so AllThemeableProperties is computed at this point.
                  stringConstants.Add(info.Name, info.GetValue(null, null));
               }
            }
            return stringConstants;
         }
      }

      public override object ConvertFrom(ITypeDescriptorContext context, 
    CultureInfo culture, object value) 
      {
         // A name not in the table returns null.
         return (string) Strings[value];
      }
   }
}
