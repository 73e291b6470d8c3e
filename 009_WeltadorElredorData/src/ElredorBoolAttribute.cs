/*
 * Holds a boolean attribute whose wire form is the literal tokens TRUE and FALSE. WriteValue emits
 * them through BinaryWriter's string overload, and ReadValue accepts only those exact uppercase
 * tokens. Parse and TryParse go through Boolean parsing, which ignores case, so 'true' is valid
 * text input but not a valid wire token. In both text paths, empty input means null.
 */
using System;
using System.IO;

using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
   public class ElredorBoolAttribute : ElredorAttribute
   {
      // ---------------------------------------------------------------------
      // -----                         Constructors                      -----
      // ---------------------------------------------------------------------
      public ElredorBoolAttribute()
         : base()
      {
      }

      public ElredorBoolAttribute(bool initialValue)
         : this()
      {
         SetValue(initialValue);
      }

      // ---------------------------------------------------------------------
      // -----                         Public methods                    -----
      // ---------------------------------------------------------------------
      public bool GetValue()
      {
         // An unset attribute reads as false; use the overload to choose a different fallback.
         return GetValue(false);
      }

      public bool GetValue(bool defaultValue)
      {
         return (bool)GetInternalValue(defaultValue);
      }

      public void SetValue(bool newValue)
      {
         SetInternalValue(newValue, true);
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.GetAttributeType()"/>
      /// </summary>
      public override ElredorAttributeType GetAttributeType()
      {
         return ElredorAttributeType.Boolean;
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.GetValueType()"/>
      /// </summary>
      public override System.Type GetValueType()
      {
         return typeof(bool);
      }

      // ---------------------------------------------------------------------
      // -----                       Public Static methods               -----
      // ---------------------------------------------------------------------
      internal static void WriteValue(BinaryWriter writer, Object value)
      {
         if (((bool)value) == true)
            writer.Write("TRUE");
         else
            writer.Write("FALSE");
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.Parse()"/>
      /// </summary>
      public override void Parse(String s)
      {
         if (ElredorString.IsEmpty(s))
         {
            IsNull = true;
            return;
         }
         SetValue(Boolean.Parse(s));
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.TryParse()"/>
      /// </summary>
      public override bool TryParse(String s, out object value)
      {
         // Empty input succeeds with a null value, which matches Parse setting the attribute to
         // null.
         if (ElredorString.IsEmpty(s))
         {
            value = null;
            return true;
         }

         bool ret;
         if (Boolean.TryParse(s, out ret))
         {
            value = ret;
            return true;
         }
         else
         {
            // On failure ret holds false, so value is false rather than null.
            value = ret;
            return false;
         }
      }

      internal static void ReadValue(ElredorTokenReader tr, ElredorDataColumn column, ref Object value)
      {
         String s = tr.GetToken();

         // The match is exact and case-sensitive: 'true' or an empty token throws, and the message
         // uses column.Name, so column must be non-null at that point.
         if (s == "TRUE")
            value = true;
         else if (s == "FALSE")
            value = false;
         else
            throw new ElredorSystemException("Could not parse boolean attribute [" + column.Name + "]. '" + s + "' is not a valid boolean token.");
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.CompareTo()"/>
      /// </summary>
      public override int CompareTo(ElredorAttribute attr)
      {
         //test for self
         if (this == attr)
            return 0;

         if (attr is ElredorBoolAttribute)
         {
            // Null values sort last, with the same rule as the alpha attribute: a null receiver
            // returns 1 and a null argument returns -1.
            if (IsNull && attr.IsNull)
               return 0;
            else if (IsNull)
               return 1;
            else if (attr.IsNull)
               return -1;
            else
            {
               // False orders before true: true against false gives 1, equal values give 0, and
               // false against true gives -1.
               if ((GetValue() == true) && (((ElredorBoolAttribute)attr).GetValue() == false))
                  return 1;
               else if (GetValue() == ((ElredorBoolAttribute)attr).GetValue())
                  return 0;
               else
                  return -1;
            }
         }
         else
            return 1;
      }
   }
}
