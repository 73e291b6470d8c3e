/*
 * Looks up FontEx's Font properties by name. On first access the Fonts table is filled by
 * reflection with each Font-valued property of FontEx, and ConvertFrom returns the cached Font for
 * the given name.
 */
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   class FontConverterEx : FontConverter
   {
      static Hashtable fontConstants;

      static Hashtable Fonts 
      {
         get{
            if (fontConstants == null){
               fontConstants = new Hashtable();
               PropertyInfo[] infos = typeof(FontEx).GetProperties();
               PropertyInfo info = null;
               for (int i = 0; i < infos.Length; i++) {
                  info = infos[i];
                  if (info.PropertyType == typeof(Font)) {
                     fontConstants.Add(info.Name, info.GetValue(null, null));
                  }
               }
            }
            return fontConstants;
         }
      }

      public override object ConvertFrom(ITypeDescriptorContext context, 
    CultureInfo culture, object value) 
      {
         // An unknown name yields null, which the cast passes through; a known name returns the
         // same cached Font instance on every call.
         return (Font) Fonts[value];
      }
 }
}
