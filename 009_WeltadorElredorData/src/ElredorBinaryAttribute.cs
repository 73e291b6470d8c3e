/*
 * Stores a byte array attribute and supports two wire forms. WriteValue always emits the fast
 * form: a '!' marker, a four-byte big-endian length and the raw bytes. ReadValue accepts that
 * form, or a Base64 text token when the first byte is not '!'. Parse, TryParse and ToString use
 * Base64 as the text form, with the empty string standing for null.
 */
using System;
using System.IO;

using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
   public class ElredorBinaryAttribute : ElredorAttribute
   {
      #region Constructors
      public ElredorBinaryAttribute()
         : base()
      {
      }

      public ElredorBinaryAttribute(Byte[] initialValue)
         : this()
      {
         SetValue(initialValue);
      }
      #endregion

      // ---------------------------------------------------------------------
      // -----                         Public methods                    -----
      // ---------------------------------------------------------------------
      public Byte[] GetValue()
      {
         return (Byte[])GetInternalValue(null);
      }

      public void SetValue(Byte[] newValue)
      {
         SetInternalValue(newValue, true);
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.GetAttributeType()"/>
      /// </summary>
      public override ElredorAttributeType GetAttributeType()
      {
         return ElredorAttributeType.Binary;
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.GetValueType()"/>
      /// </summary>
      public override System.Type GetValueType()
      {
         return typeof(Byte[]);
      }
      // ---------------------------------------------------------------------
      // -----                       Public Static methods               -----
      // ---------------------------------------------------------------------
      internal static void WriteValue(BinaryWriter writer, Object value)
      {
         Byte[] bytes = (Byte[])value;

         //write the size bytes
         int size = bytes.Length;
         // Big-endian split of the length. For 300 bytes: b1=0, b2=0, b3=1, b4=44, because 300 =
         // 1*256 + 44.
         Byte b1 = (Byte)(size >> 24);
         Byte b2 = (Byte)((size >> 16) & 0xFF);
         Byte b3 = (Byte)((size >> 8) & 0xFF);
         Byte b4 = (Byte)(size & 0xFF);

         writer.Write('!');
         writer.Write(b1);
         writer.Write(b2);
         writer.Write(b3);
         writer.Write(b4);
         writer.Write(bytes);
      }

      internal static void ReadValue(ElredorTokenReader tr, ElredorDataColumn column, ref Object value)
      {
         //Read the first 1 chars byte of the delimiter.
         Byte hi4b1 = tr.ReadByte();
         // Without the '!' marker the value came as a Base64 text token, so the byte is pushed
         // back and GetToken sees the whole token.
         if (hi4b1 != '!')
         {
            //repushback char
            tr.PushChar(hi4b1);

            //not using fast read, it was base64
            String sValue = tr.GetToken();
            // A null token leaves value as it was passed in.
            if (sValue != null)
            {
               value = System.Convert.FromBase64String(sValue);
            }
         }
         else
         {
            //read the rest of the bytes to get the size

            Byte low4b4 = tr.ReadByte();
            Byte low4b3 = tr.ReadByte();
            Byte low4b2 = tr.ReadByte();
            Byte low4b1 = tr.ReadByte();

            // Rebuilds the big-endian length, so bytes 0,0,1,44 give 256 + 44 = 300. A first byte
            // of 128 or more sets the sign bit and gives a negative count, which is rejected just
            // below.
            int byteCount = (low4b4 << 24) + (low4b3 << 16) + (low4b2 << 8) + (low4b1);
            if (byteCount < 0)
               throw new ElredorSystemException("Could not parse binary attribute. Invalid length " + byteCount + ".");

            //read the entire binary blob.
            Byte[] bytes = tr.ReadBytes(byteCount);
            value = bytes;
            tr.Advance();
         }


      }


      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.Parse()"/>
      /// </summary>
      public override void Parse(String s)
      {
         // An empty string marks the attribute null instead of storing an empty array.
         if (ElredorString.IsEmpty(s))
         {
            IsNull = true;
            return;
         }
         SetValue(System.Convert.FromBase64String(s));
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.TryParse()"/>
      /// </summary>
      public override bool TryParse(String s, out object value)
      {
         // Invalid Base64 text and a null string both report failure with a null value; any other
         // exception passes through to the caller.
         try
         {
            value = System.Convert.FromBase64String(s);
            return true;
         }
         catch (FormatException)
         {
            value = null;
            return false;
         }
         catch (ArgumentNullException)
         {
            value = null;
            return false;
         }
      }

      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.ToString()"/>
      /// </summary>
      public override String ToString()
      {
         // A null value is shown as the empty string, which is the same input Parse turns back
         // into null.
         if (IsNull)
            return "";
         else
            return System.Convert.ToBase64String(GetValue());
      }
   }
}
