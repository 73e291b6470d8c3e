/*
 * Converts between strings stored in theme XML and typed values, using each type's TypeConverter
 * with the invariant culture. A type name is mapped to a Type by comparison with the full names of
 * a fixed set of drawing and palette types. Names under the Weltador.Elredor. namespace can also
 * be resolved through a named assembly. Anything else falls back to string, so the original text
 * comes back unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Globalization;


namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Converts theme datatype to string// conversion
   /// </summary>
   internal class ThemeXmlFormat
   {
      /// <summary>
      /// Constructor for ThemeXmlFormat
      /// </summary>
      public ThemeXmlFormat()
      {
      }

      /// <summary>
      /// Converts strings// conversion
      /// </summary>
      public object ToObject(string type, string xmlString)
      {
         // An empty assembly name means any type outside the fixed set resolves to string.
         Type myType = GetConversionType(type, string.Empty);
         return TypeDescriptor.GetConverter(myType).ConvertFromString(null, CultureInfo.InvariantCulture, xmlString);
      }

      /// <summary>
      /// Converts strings// conversion
      /// </summary>
      public object ToObject(string type, string xmlString, string assemblyName)
      {
         Type myType = GetConversionType(type, assemblyName);
         // The invariant culture keeps parsing the same on every locale, so a float stored as 1.5
         // reads back as 1.5.
         return TypeDescriptor.GetConverter(myType).ConvertFromString(null, CultureInfo.InvariantCulture, xmlString);
      }

      public object ToObject(Type type, string xmlString)
      {
         TypeConverter myTypeConverter = TypeDescriptor.GetConverter(type);
         return myTypeConverter.ConvertFromString(null, CultureInfo.InvariantCulture, xmlString);
      }

      public string ToString(object objValue)
      {
         // The converter is chosen from the runtime type of objValue, so objValue must not be
         // null.
         TypeConverter myTypeConverter = TypeDescriptor.GetConverter(objValue.GetType());

         return myTypeConverter.ConvertToString(null, CultureInfo.InvariantCulture, objValue);
      }

      private Type GetConversionType(string typeName, string assemblyName)
      {
         // Type.ToString yields the full name, such as System.Drawing.Color, and the comparisons
         // are case-sensitive.
         if (typeName.Equals(typeof(Color).ToString())) {
            return typeof(Color);
         }
         else if (typeName.Equals(typeof(Font).ToString())) {
            return typeof(Font);
         }
         else if (typeName.Equals(typeof(LinearGradientMode).ToString())) {
            return typeof(LinearGradientMode);
         }
         else if (typeName.Equals(typeof(float).ToString())) {
            return typeof(float);
         }
         else if (typeName.Equals(typeof(bool).ToString())) {
            return typeof(bool);
         }
         else if (typeName.Equals(typeof(ElredorPaletteColor).ToString())) {
            return typeof(ElredorPaletteColor);
         }
         else if (typeName.Equals(typeof(ElredorPaletteFont).ToString())) {
            return typeof(ElredorPaletteFont);
         }
         else {
            // Other types under the Weltador.Elredor. namespace are resolved by creating an instance
            // from the named assembly. Any failure, including the lack of a parameterless
            // constructor, falls back to string.
            if (typeName.StartsWith(@"Weltador.Elredor.") && assemblyName.Length != 0) {
               try {
                  // The instance is created only so that its Type can be read; the object itself
                  // is not kept.
                  System.Runtime.Remoting.ObjectHandle handle = Activator.CreateInstance(assemblyName, typeName);

                  return handle.Unwrap().GetType();
               } catch {
                  return typeof(string);
               }
            }
            else {
               return typeof(string);
            }
         }
      }
   }
}
