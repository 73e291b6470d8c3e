using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   /// <summary>
   /// Collection of ElredorDataGridCell objects.
   /// </summary>
   public class ElredorDataGridCellCollection : CollectionBase
   {
      internal bool onSelection = false;
      internal bool alreadyInit = false;
      internal ElredorDataGridRow row;
      internal DefaultColumnCollection defaultColumns;
      internal IList  list;
      /// <summary>
      /// Caches the underlying list so internal code can reach it without going through the typed
      /// members.
      /// </summary>
      internal ElredorDataGridCellCollection()
      {
         list = base.List;
      }

      /// <summary>
      /// Gets the cell at the specified index.
      /// </summary>
      public ElredorDataGridCell this[int realIndex]
      {
          get
          {
              return ((ElredorDataGridCell)(base.List[realIndex]));
          }
          set
          {
              base.List[realIndex] = value;
          }
      }

      /// <summary>
      /// Gets the cell at the specified display index.
      /// </summary>
      public ElredorDataGridCell this[long displayIndex]
      {
          get
          {
              // Maps a display position to the column's storage index, so hidden or reordered
              // columns are skipped correctly.
              return ((ElredorDataGridCell)(base.List[defaultColumns[(int)displayIndex].index]));
          }
      }

      /// <summary>
      /// Gets the cell with the specified display name.
      /// </summary>
      public ElredorDataGridCell this[string displayName]
      {
         get
         {
            // Returns null rather than throwing when no column has this display name.
            ElredorDataGridColumn col = (ElredorDataGridColumn)(row.columns.displayNameKeys[displayName]);
            if (col == null)
               return null;
            else
               return ((ElredorDataGridCell)(base.List[col.index]));
         }
      }

      /// <summary>
      /// Gets the cell with the specified name, by attribute or display name.
      /// </summary>
      public ElredorDataGridCell this[string columnName, bool isAttributeName]
      {
         get
         {
            ElredorDataGridColumn col = (ElredorDataGridColumn)(isAttributeName?row.columns.attributeNameKeys[columnName]:row.columns.displayNameKeys[columnName]);
            if (col == null)
               return null;
            else
               return ((ElredorDataGridCell)(base.List[col.index]));
         }
      }

      /// <summary>
      /// Adds a cell.
      /// </summary>
      public int Add(ElredorDataGridCell cell) 
      {
          return base.List.Add(cell);
      }

      /// <summary>
      /// Adds an array of cells.
      /// </summary>
      public void AddRange(ElredorDataGridCell[] cells)
      {
          // Replaces the contents rather than appending. Each Add raises OnInsert, so every new
          // cell is initialized against its position.
          List.Clear();
          for (int i = 0; i < cells.Length; i++)
          {
              Add(cells[i]);
          }
      }

      /// <summary>
      /// Removes the cell at the specified index.
      /// </summary>
      public void Remove(int index) 
      {
          base.List.RemoveAt(index);
      }

      /// <summary>
      /// Removes the specified cell from the collection.
      /// </summary>
      public void Remove(ElredorDataGridCell cell) 
      {
          base.List.Remove(cell);
      }

      /// <summary>
      /// Searches for the specified ElredorDataGridCell and returns the zero-based index of the first occurrence within the collection.
      /// Returns -1 if the value is not found.
      /// </summary>
      public int IndexOf(ElredorDataGridCell cell) 
      {
          return base.List.IndexOf(cell);
      }

      /// <summary>
      /// Checks if a cell is in the collection.
      /// </summary>
      public bool Contains(ElredorDataGridCell cell)
      {
         return base.List.Contains(cell);
      }

      internal void CopyTo(Array array, int index)
      {
         base.List.CopyTo(array, index);
      }

      internal void Insert(int index, ElredorDataGridCell cell)
      {
         base.List.Insert(index, cell);
      }

      internal int GetCellIndexOfValue(object cellValue, ElredorDataGridSearchParameters searchParams)
      {
            // The long loop variable selects the display-order indexer, so only displayed columns
            // are searched and the result is a display position.
            for (long i = 0; i < defaultColumns.Count; i++)
            {
                if (this[i].IsValueEqualTo(cellValue, searchParams))
                    return (int)i;
            }
            return -1;
      }

      internal void SetCellValue(object cellValue, int cellIndex)
      {
            // The int indexer treats cellIndex as a storage position.
            ElredorDataGridCell cell = this[cellIndex];
            if (cell.IsEditable())
                cell.Value = cellValue;
      }

      internal void SetCellValue(object cellValue, object replaceValue, int cellIndex, ElredorDataGridSearchParameters searchParameters)
      {
         ElredorDataGridCell cell = this[cellIndex];
             // A matching cell that is not editable is left unchanged, with no signal to the
             // caller.
             if (cell.IsValueEqualTo(cellValue, searchParameters) && cell.IsEditable())
                cell.Value = replaceValue;
      }

      internal void SetCellValue(object cellValue, object replaceValue, ElredorDataGridSearchParameters searchParameters)
      {
            // Only cells of displayed columns are candidates, and every editable match is
            // replaced, not just the first.
            for (long i = 0; i < defaultColumns.Count; i++)
            {
                if (this[i].IsValueEqualTo(cellValue, searchParameters) && this[i].IsEditable())
                    this[i].Value = replaceValue;
            }
      }

      internal void Init(ElredorDataGridCell cell, int index)
      {
         // While onSelection is set, inserted cells are left without row or column links.
         if (!onSelection)
         {
            // Complete the initialization of the new cell.
            cell.row = row;
            // alreadyInit becomes true only once a column could be attached.
            if (row.columns!=null)
            {
               ElredorDataGridColumn column = row.columns[index];
               cell.column = column;
               if (!column.bound)
               {
                  object value = cell.Value;
                  // The current value is passed as both the old and the new value.
                  value = column.Validate(cell, value, value, false);
                  // The validated value becomes the unbound value only for columns without an
                  // evaluator body.
                  if (Weltador.Elredor.ElredorString.IsEmpty(column.evaluator.sBody))
                  {
                     cell._UnboundValue = value;
                     if (!column.IsUsingDataFormat())
                        cell.FormattedText = null;
                  }
                  // Events are queued only when an unbound-cell-data handler is registered, both
                  // on the row and on the grid's row collection.
                  if (column.columns.properties.ctrl.delayedEvents._UnboundCellData != null)
                  {
                     row.unboundCellData.Add(new ElredorCellDataEventArgs(cell));      // cells need to be edited after the end of the access process of the collection
                     row.columns.rows.unboundCellData.Add(new ElredorCellDataEventArgs(cell));
                  }
               }
               alreadyInit = true;
            }
         }
      }

      protected override void OnInsert(int index, Object value)
      {
         // The base call runs first, then the cell is wired to its row and column using the insert
         // position.
         base.OnInsert (index, value);
         Init((ElredorDataGridCell)value, index);
      }
   }
}
