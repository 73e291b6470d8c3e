/*
 * Event data for a click on a list item: the item's index, its data row, and the column and cell
 * hit. The -1 defaults are always overwritten by the only constructor, so -1 arrives only when the
 * raiser passes it.
 */
using System;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorIndexListItemClickedEventArgs : EventArgs
   {
      private int         index;
      private ElredorDataRow  dataRow;
      private int         columnIndex  = -1;
      private int         cellIndex    = -1;

      public ElredorIndexListItemClickedEventArgs(int index, ElredorDataRow dataRow, int columnIndex, int cellIndex)
      {
         this.index        = index;
         this.dataRow      = dataRow;
         this.columnIndex  = columnIndex;
         this.cellIndex    = cellIndex;
      }

      public int Index
      {
         get {return index;}
      }
      public int ColumnIndex
      {
         get {return columnIndex;}
      }
      public int CellIndex
      {
         get {return cellIndex;}
      }
      public ElredorDataRow DataRow
      {
         get {return dataRow;}
      }
   }
}
