/*
 * Holds an inclusive, 0-based span of worksheet rows, compared by value, whose ToString gives the
 * 1-based Excel row address.
 */
using System;

namespace Weltador.Application.Br.Expansion
{
   public class RowRangeRef : IEquatable<RowRangeRef>
   {
      public int Start { get; private set; }
      public int Stop { get; private set; }

      public RowRangeRef(int start, int stop)
      {
         Start = start;
         Stop = stop;
      }

      public override string ToString()
      {
         // Example: Start 2 and Stop 4 give "3:5".
         return $"{Start + 1}:{Stop + 1}";
      }

      public bool Equals(RowRangeRef other)
      {
         return Start == other.Start && Stop == other.Stop;
      }

      public override bool Equals(object obj)
      {
         return obj is RowRangeRef other && Equals(other);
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
