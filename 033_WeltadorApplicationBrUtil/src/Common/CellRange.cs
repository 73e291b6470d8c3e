/*
 * Models a rectangular span of cells by its two corner CellRef values and renders it as text, such
 * as Start (0,0) and Stop (2,2) giving "A1:C3". Two ranges are equal when both corners match.
 * CellRange does not override GetHashCode, so hash-based collections need
 * CellRangeEqualityComparer.
 */
namespace Weltador.Application.Br.Util.Common
{
    using System;
    using System.Collections.Generic;

    public class CellRange : IEquatable<CellRange>
    {
        public CellRef Start { get; private set; }
        public CellRef Stop { get; private set; }

        public CellRange(CellRef start, CellRef stop)
        {
            this.Start = start;
            this.Stop = stop;
        }

        public override string ToString()
        {
            return this.Start.ToString()
                + ":"
                + this.Stop.ToString();
        }

        public bool Equals(CellRange other)
        {
            // Corners are compared by value and in order, so a range with Start and Stop swapped
            // is not equal.
            return Start.Equals(other.Start) && Stop.Equals(other.Stop);
        }
    }


    public class CellRangeEqualityComparer : IEqualityComparer<CellRange>
    {
        public bool Equals(CellRange x, CellRange y)
        {
            return x.Start.Equals(y.Start) && x.Stop.Equals(y.Stop);
        }

        public int GetHashCode(CellRange obj)
        {
            // The corner hashes are combined in order, which agrees with Equals treating swapped
            // corners as different.
            return (17 * 23 + obj.Start.GetHashCode()) * 23 + obj.Stop.GetHashCode();
        }
    }
}
