using System;

using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms.RecordEditor
{
   /// <summary>
   /// Raised to ask for a new nested row. It is built either from a column, which may prefill a
   /// row, or from a tag only.
   /// </summary>
   public class ElredorNewDataRowRequestEventArgs : EventArgs
   {
      private ElredorDataColumnCollection rowMeta;
      private ElredorDataColumn column;
      private ElredorDataRow dataRow;
      private string tag;

      public ElredorNewDataRowRequestEventArgs(ElredorDataColumnCollection rowMeta, ElredorDataColumn column)
      {
         this.rowMeta = rowMeta;
         this.column = column;
         // A template row is only made when the contained record metadata has columns. Otherwise a
         // handler has to supply DataRow.
         if (column.ContainedRecordMeta != null && column.ContainedRecordMeta.Count > 0)
         {
            dataRow = new ElredorDataRow(column.ContainedRecordMeta);
         }
      }

      public ElredorNewDataRowRequestEventArgs(string tag)
      {
         this.tag = tag;
      }

      /// <summary>
      /// Gets the ElredorDataColumn of the attribute that triggered this event.
      /// </summary>
      public ElredorDataColumn Column
      {
         get { return column; }
      }

      /// <summary>
      /// Gets the column collection of the root data row.
      /// </summary>
      public ElredorDataColumnCollection RowMeta
      {
         get { return rowMeta; }
      }

      /// <summary>
      /// Gets or sets the created ElredorDataRow.
      /// </summary>
      public ElredorDataRow DataRow
      {
         get { return dataRow; }
         set 
         { 
            dataRow = value; 
            // Setting a row also replaces the column's contained record metadata with that row's
            // columns, so later requests reuse its shape. This only happens for column-based
            // events.
            if (column != null && dataRow != null) 
            {
               column.ContainedRecordMeta = dataRow.Columns;
            }
         }
      }

      /// <summary>
      /// Gets the tag of the Attribute.
      /// </summary>
      public string Tag
      {
         get { return tag; } 
      }
   }
}
