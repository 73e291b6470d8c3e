/*
 * Identifies a sheet cell by row and column index plus an optional sheet name, so it can serve as
 * a hash key and be sorted. Equality and hashing use the indices and the sheet name. Sorting uses
 * one axis, chosen per thread through the static SortOrder setter, which has to be set on the
 * sorting thread before the sort. Serialization round-trips only the two indices.
 */
using System;
using System.Threading;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
   public class CellKey : IReportSerializeable, IComparable
   {
      /// <summary>
      /// The value is thread-local, so a sort order set on one thread does not change comparisons
      /// on another thread, and each thread starts at RowAsc.
      /// </summary>
      private static ThreadLocal<CellKeySortOrder> mSortOrder = new ThreadLocal<CellKeySortOrder>(() => CellKeySortOrder.RowAsc);

      public bool ColFixed;
      public int  ColIndex;
      public bool RowFixed;
      public int  RowIndex;
      public String SheetName;

      /// <summary>
      /// Both indices start at -1, and a key created for reading gets its real indices from
      /// Exchange.
      /// </summary>
      public CellKey()
      {
         ColFixed = false;
         ColIndex = -1;
         RowFixed = false;
         RowIndex = -1;
         SheetName = null;
      }

      public CellKey(int row, int col)
      {
         ColFixed = false;
         ColIndex = col;
         RowFixed = false;
         RowIndex = row;
         SheetName = null;
      }

        public CellKey(int row, int col, bool rowFixed, bool colFixed, string name)
      {
         ColFixed = colFixed;
         ColIndex = col;
         RowFixed = rowFixed;
         RowIndex = row;
         SheetName = name;
      }

      /// <summary>
      /// The fixed flags take no part, so keys that differ only in RowFixed or ColFixed are equal.
      /// A non-CellKey argument makes the direct cast throw.
      /// </summary>
      public override bool Equals(object obj)
      {
         CellKey key = (CellKey) obj;

         if (ColIndex != key.ColIndex || RowIndex != key.RowIndex)
         {
            return false;
         }

         if (SheetName == null && key.SheetName == null)
         {
            return true;
         }

         if (SheetName == null || key.SheetName == null)
         {
            return false;
         }

         return SheetName.Equals(key.SheetName);
      }

      public static CellKeySortOrder SortOrder
      { set { mSortOrder.Value = value; } }

      /// <summary>
      /// Only the axis of the current thread's sort order is compared, so under RowAsc two keys in
      /// the same row compare as 0 whatever their columns. For example, rows 2 and 5 give -1 under
      /// RowAsc and 1 under RowDesc. A non-CellKey argument, or an order that matches none of the
      /// four cases, ends in the ArgumentException.
      /// </summary>
      public int CompareTo(object obj)
      {
         if (obj is CellKey)
         {
            if (mSortOrder.Value == CellKeySortOrder.RowAsc)
            {
               return RowIndex.CompareTo(((CellKey)obj).RowIndex);
            }
            if (mSortOrder.Value == CellKeySortOrder.RowDesc)
            {
               return ((CellKey)obj).RowIndex.CompareTo(RowIndex);
            }
            if (mSortOrder.Value == CellKeySortOrder.ColumnAsc)
            {
               return ColIndex.CompareTo(((CellKey)obj).ColIndex);
            }
            if (mSortOrder.Value == CellKeySortOrder.ColumnDesc)
            {
               return ((CellKey)obj).ColIndex.CompareTo(ColIndex);
            }
         }
         throw new ArgumentException(Translations.Instance.MSGCELLKEYTYPE);
      }

      /// <summary>
      /// The hash is built from the same fields Equals reads, so equal keys hash alike. For
      /// example, row 2, column 3 with no sheet name gives 3 + 7 * 2 = 17.
      /// </summary>
      public override int GetHashCode()
      {
         return SheetName == null ? (ColIndex + 7 * RowIndex) : (ColIndex + 7 * RowIndex + SheetName.GetHashCode());
      }

      /// <summary>
      /// Only the column and row indices are exchanged, with no wrapping element, so the fixed
      /// flags and the sheet name keep what the instance already holds.
      /// </summary>
      public void Exchange(IReportSerializer serializer)
      {
         ColIndex = serializer.Exchange("col_index", ColIndex);
         RowIndex = serializer.Exchange("row_index", RowIndex);
      }
   }
}
