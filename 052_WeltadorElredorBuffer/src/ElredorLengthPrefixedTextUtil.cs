/*
 * Encodes and decodes lengths as big-endian groups of six bits, one group per byte. Bit 0x40 is
 * set on every byte except the last, and bit 0x80 stays clear. The class also reads and writes
 * UTF-8 text carrying such a prefix. EncodeLength picks the shortest form using the thresholds
 * below, and ReadAndDecodeLength reverses it from an ElredorTokenReader.
 */
using System;
using System.IO;
using System.Text;

namespace Weltador.Elredor.Buffer
{
   public abstract class ElredorLengthPrefixedTextUtil
   {
      private static int BYTE1_MAX = 0x40; // 2^6 64
      private static int BYTE2_MAX = 0x1000; // 2^12 4096
      private static int BYTE3_MAX = 0x40000; // 2^18 262144
      private static int BYTE4_MAX = 0x1000000; // 2^24 16777216
      private static int BYTE5_MAX = 0x40000000; // 2^30 1073741824

      public static void WriteValue(BinaryWriter writer, object value)
      {
         byte[] buffer = System.Text.Encoding.UTF8.GetBytes((string)value);
         int bufLen = buffer.Length;
         writer.Write(EncodeLength(bufLen));
         writer.Write(buffer);    
      }

      /// <summary>
      /// Example: 100 is at least 64 but under 4096, so it becomes 0x41 (100 &gt;&gt; 6 = 1, plus
      /// the continuation bit) and then 0x24 (100 &amp; 0x3f = 36).
      /// </summary>
      public static byte[] EncodeLength(int val) 
      {
         int v = val;
         if (v < BYTE1_MAX)
         {
            byte[] b = new byte[1];
            b[0] = (byte)((v) & 0x3f); // 0011 1111
            return b;            
         }
         else if (v < BYTE2_MAX)
         {
            byte[] b = new byte[2];
            b[0] = (byte)(((v >> 6) | 0x40) & 0x7f); //0111 1111
            b[1] = (byte)((v) & 0x3f);    
            return b;
         }
         else if (v < BYTE3_MAX)
         {
            byte[] b = new byte[3];
            b[0] = (byte)(((v >> 12) | 0x40) & 0x7f); 
            b[1] = (byte)(((v >> 6) | 0x40) & 0x7f);    
            b[2] = (byte)((v) & 0x3f);  
            return b;  
         }
         else if (v < BYTE4_MAX)
         {
            byte[] b = new byte[4];
            b[0] = (byte)(((v >> 18) | 0x40) & 0x7f); 
            b[1] = (byte)(((v >> 12) | 0x40) & 0x7f);    
            b[2] = (byte)(((v >> 6) | 0x40) & 0x7f);
            b[3] = (byte)((v) & 0x3f);  
            return b;
         }
         else if (v < BYTE5_MAX)
         {
            byte[] b = new byte[5];
            b[0] = (byte)(((v >> 24) | 0x40) & 0x7f); 
            b[1] = (byte)(((v >> 18) | 0x40) & 0x7f);    
            b[2] = (byte)(((v >> 12) | 0x40) & 0x7f);    
            b[3] = (byte)(((v >> 6) | 0x40) & 0x7f);
            b[4] = (byte)((v) & 0x3f);  
            return b;
         }
         else
         {
            // Six bytes cover values from 2^30 up to int.MaxValue, so v >> 30 is 1 here.
            byte[] b = new byte[6];
            b[0] = (byte)(((v >> 30) | 0x40) & 0x7f); 
            b[1] = (byte)(((v >> 24) | 0x40) & 0x7f);   
            b[2] = (byte)(((v >> 18) | 0x40) & 0x7f); 
            b[3] = (byte)(((v >> 12) | 0x40) & 0x7f);    
            b[4] = (byte)(((v >> 6) | 0x40) & 0x7f);
            b[5] = (byte)((v) & 0x3f);  
            return b;
         }

      }

      /// <summary>
      /// Adds six bits per byte until it reads a byte without 0x40: 0x41 0x24 gives (1 &lt;&lt; 6)
      /// + 36 = 100.
      /// </summary>
      public static int ReadAndDecodeLength(ElredorTokenReader tr) 
      {
         int len = 0;
         byte val = tr.ReadByte();
         while ((val & 0x40) == 0x40) // 0100 0000
         {
            // 33554431 is the largest len whose shift by 6 plus 63 still fits in an int
            // (2147483647), so larger values would overflow and are rejected.
            if (len > (int.MaxValue >> 6))
            {
               throw new InvalidDataException("Length prefix exceeds the maximum supported length.");
            }
            len <<= 6;
            len += (val & 0x3f); // 0011 1111
            val = tr.ReadByte();
         }
         if (len > (int.MaxValue >> 6))
         {
            throw new InvalidDataException("Length prefix exceeds the maximum supported length.");
         }
         len <<= 6;
         len += (val & 0x3f); // 0011 1111
         return len;
      }
      
      /// <summary>
      /// Advance after the raw bytes moves the reader to the next delimiter, as ElredorBuffer.Read
      /// does for LPA and LPT values.
      /// </summary>
      public static void ReadValue(ElredorTokenReader tr, ref object value) 
      {
         int len = ReadAndDecodeLength(tr);
         byte[] buffer = tr.ReadBytes(len);
         value = Encoding.UTF8.GetString(buffer);
         tr.Advance();    
      }

   }
}
