/*
 * Identifies a single cell by zero-based row and column and formats it in spreadsheet "A1"
 * notation. Equality and hashing use both coordinates, and the comparer repeats the same rules for
 * collections.
 */
namespace Weltador.Application.Br.Util.Common
{
    using System;
    using System.Collections.Generic;


    public class CellRef : IEquatable<CellRef>
    {
        public int Row { get; private set; }
        public int Col { get; private set; }

        public CellRef(int r, int c)
        {
            this.Row = r;
            this.Col = c;
        }

        public override string ToString()
        {
            // Both indices are shifted to one-based first, so Row 0, Col 27 gives column 28 and
            // the text "AB1".
            return GetExcelColumnName(this.Col + 1) + (this.Row + 1);
        }

        private static string GetExcelColumnName(int columnNumber)
        {
            int dividend = columnNumber;
            string columnName = String.Empty;
            int modulo;
            while (dividend > 0)
            {
                // Subtracting 1 before the modulo makes this base 26 with no zero digit, so 26
                // maps to "Z" with nothing carried. For 28, it gives 'B' and then 'A', which is
                // "AB".
                modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }
            return columnName;
        }

        public bool Equals(CellRef other)
        {
            return Row == other.Row && Col == other.Col;
        }

        public override int GetHashCode()
        {
            // Row is weighted by 23 before Col is added, so (0,1) and (1,0) hash differently.
            return (17 * 23 + Row) * 23 + Col;
        }
    }


    public class CellRefEqualityComparer : IEqualityComparer<CellRef>
    {
        public bool Equals(CellRef x, CellRef y)
        {
            return x.Row == y.Row && x.Col == y.Col;
        }

        public int GetHashCode(CellRef obj)
        {
            return (17 * 23 + obj.Row) * 23 + obj.Col;
        }
    }
}
