/*
 * Holds a pair of zero-based column indexes, shows them as a spreadsheet range such as "A:C", and
 * compares instances by both bounds for equality and hashing.
 */
using System;

namespace Weltador.Application.Br.Expansion
{
   public class ColRangeRef : IEquatable<ColRangeRef>
   {
      public int Start { get; private set; }
      public int Stop { get; private set; }

      public ColRangeRef(int start, int stop)
      {
         Start = start;
         Stop = stop;
      }

      public override string ToString()
      {
         return GetExcelColumnName(Start+1) + ":" + GetExcelColumnName(Stop+1);
      }

      /// <summary>
      /// Turns a one-based column number into letters in bijective base 26. For 28, (27 % 26) = 1
      /// gives B and (28 - 1) / 26 = 1, then 0 gives A, so the result is "AB"; zero or less gives
      /// an empty string.
      /// </summary>
      private static string GetExcelColumnName(int columnNumber)
      {
         int dividend = columnNumber;
         string columnName = String.Empty;
         int modulo;

         while (dividend > 0)
         {
            modulo = (dividend - 1) % 26;
            columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
            dividend = (dividend - modulo) / 26;
         }

         return columnName;
      }

      public bool Equals(ColRangeRef other)
      {
         return Start == other.Start && Stop == other.Stop;
      }

      public override bool Equals(object obj)
      {
         return obj is ColRangeRef other && Equals(other);
      }

      public override int GetHashCode()
      {
         unchecked
         {
            return (Start * 397) ^ Stop;
         }
      }
   }
}
