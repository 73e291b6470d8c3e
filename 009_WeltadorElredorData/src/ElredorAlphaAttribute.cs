/*
 * Holds a plain string attribute and converts it to and from the token buffer. Writing always goes
 * through the length-prefixed text helper. Reading uses the length-prefixed reader only when the
 * column's type marker is LPT or LPA and otherwise takes the next raw token. Parsing is a direct
 * assignment, and CompareTo orders by string value with null values placed after set ones.
 */
using System;
using System.Data;
using System.IO;

using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
   public class ElredorAlphaAttribute : ElredorAttribute
   {
      // ---------------------------------------------------------------------
      // -----                         Constructors                      -----
      // ---------------------------------------------------------------------
      public ElredorAlphaAttribute()
         : base()
      {
      }

      public ElredorAlphaAttribute(string initialValue)
         : this()
      {
         SetValue(initialValue);
      }

      // ---------------------------------------------------------------------
      // -----                         Public methods                    -----
      // ---------------------------------------------------------------------
      public string GetValue()
      {
         // An unset attribute reads as the empty string, so this getter does not hand back null
         // for a missing value.
         return (string)GetInternalValue("");
      }

      public void SetValue(String newValue)
      {
         SetInternalValue(newValue, true);
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.GetAttributeType()"/>
      /// </summary>
      public override ElredorAttributeType GetAttributeType()
      {
         return ElredorAttributeType.Alpha;
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.GetValueType()"/>
      /// </summary>
      public override System.Type GetValueType()
      {
         return typeof(String);
      }

      // ---------------------------------------------------------------------
      // -----                       Public Static methods               -----
      // ---------------------------------------------------------------------
      internal static void WriteValue(BinaryWriter writer, Object value)
      {
         ElredorLengthPrefixedTextUtil.WriteValue(writer, value);
      }

      internal static void ReadValue(ElredorTokenReader tr, ElredorDataColumn column, ref Object value)
      {
         // A null column, or any marker other than LPT and LPA, falls back to reading one raw
         // token.
         if (column != null && (column.TypeMarker == "LPT" || column.TypeMarker == "LPA"))
            ElredorLengthPrefixedTextUtil.ReadValue(tr, ref value);
         else
            value = tr.GetToken();
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.Parse()"/>
      /// </summary>
      public override void Parse(String s)
      {
         SetValue(s);
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.TryParse()"/>
      /// </summary>
      public override bool TryParse(String s, out object value)
      {
         // Any string, null included, is taken as is, so this never reports failure.
         value = s;
         return true;
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.CompareTo()"/>
      /// </summary>
      public override int CompareTo(ElredorAttribute attr)
      {
         if (this == attr)
            return 0;

         // Compared with any other attribute type, the result is 1, which places this one after
         // it.
         if (attr is ElredorAlphaAttribute)
         {
            // Null values sort last: a null receiver returns 1 and a null argument returns -1, so
            // a list ordered with this puts empty entries at the end.
            if (IsNull && attr.IsNull)
               return 0;
            else if (IsNull)
               return 1;
            else if (attr.IsNull)
               return -1;
            else
            {
               return (GetValue().CompareTo(((ElredorAlphaAttribute)attr).GetValue()));
            }
         }
         else
            return 1;
      }
   }
}
