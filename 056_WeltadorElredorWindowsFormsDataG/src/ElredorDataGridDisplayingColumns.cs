using System;
using System.Collections;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   /// <summary>
   /// Holds no state of its own. Every member forwards to defaultColumns, which must be assigned
   /// before use, otherwise a NullReferenceException is thrown.
   /// </summary>
   public class ElredorDataGridDisplayingColumns : IDisposable
   {
      internal DefaultColumnCollection defaultColumns;

      internal ElredorDataGridDisplayingColumns()
      {
      }

      /// <summary>
      /// Clears the displaying columns collection
      /// </summary>
      public void Clear()
      {
         defaultColumns.Clear();
      }


      public System.Collections.IEnumerator GetEnumerator()
      {
         return defaultColumns.GetEnumerator();
      }


      /// <returns>The combined width of the displaying columns, including separators.</returns>
      public int MaxWidth()
      {
         return defaultColumns.MaxWidth();
      }

      /// <summary>
      /// Gets the displaying column located at the specified index.
      /// </summary>
      public ElredorDataGridColumn this[int index] 
      {
         get
         {
            return defaultColumns[index];
         }
      }

      /// <summary>
      /// Gets the displaying column with the specified display name.
      /// </summary>
      public ElredorDataGridColumn this[string displayName] 
      {
         get
         {
            return defaultColumns[displayName];
         }
      }

      /// <summary>
      /// Gets the displaying column with the specified name, by attribute or display name.
      /// </summary>
      public ElredorDataGridColumn this[string columnName, bool isAttributeName] 
      {
         get
         {
            return defaultColumns[columnName, isAttributeName];
         }
      }

      /// <summary>
      /// Gets the number of displaying columns
      /// </summary>
      public int Count
      {
         get
         {
            return defaultColumns.Count;
         }
      }

      /// <summary>
      /// Obtains the displaying column index, or -1 if the displaying column is not in the current grid's displaying colums
      /// collection.
      /// </summary>
      public int IndexOf(ElredorDataGridColumn displayingColumn)
      {
         return defaultColumns.IndexOf(displayingColumn);
      }

      /// <summary>
      /// Obtains the display position of the displaying column with the specified display name, or -1 if it is not a displaying column in this collection.
      /// </summary>
      public int IndexOf(string displayName)
      {
         return defaultColumns.IndexOf(displayName);
      }

      /// <summary>
      /// Gets the displaying column index, or -1 if the displaying column is not in the current grid's displaying colums
      /// collection.
      /// </summary>
      public int IndexOf(string name, bool isAttributeName)
      {
         // Linear scan using string equality, which is ordinal and case-sensitive. The first match
         // wins, and a null name matches a column whose name is null.
         if (isAttributeName)
         {
            for ( int i = 0; i < Count; i++)
               if ( this[i].attributeName == name)
                  return i;
         }
         else
         {
            for ( int i = 0; i < Count; i++)
               if ( this[i].displayName == name)
                  return i;
         }
         return -1;
      }

      /// <summary>
      /// Checks if the displaying column is included in this collection.
      /// </summary>
      public bool Contains(ElredorDataGridColumn displayingColumn)
      {
         return defaultColumns.Contains(displayingColumn);
      }

      /// <summary>
      /// Checks if there is a displaying column included in this collection.
      /// </summary>
      public bool Contains(string name, bool isAttributeName)
      {
         return defaultColumns.Contains(name, isAttributeName);
      }

      /// <summary>
      /// Moves the displaying column to the specified position.
      /// </summary>
      public void ChangePos(ElredorDataGridColumn column, int newPos)
      {
         defaultColumns.ChangePos(column, newPos);
      }

      /// <summary>
      /// Clears the top and bottom ranges of the displaying columns.
      /// </summary>
      public void ClearTopBottomRanges()
      {
         defaultColumns.ClearTopBottomRanges();
      }

      /// <summary>
      /// Resets all the top and bottom anchor conditions.
      /// </summary>
      public bool ResetAnchors()
      {
         return defaultColumns.ResetAnchors();
      }

      /// <summary>
      /// Recalculates <see cref="ElredorDataGridCollectionProperties.totalWidth"/> (update after programmatically resizing displaying columns).
      /// </summary>
      public void RecalcTotalWidth()
      {
         defaultColumns.RecalcTotalWidth();
      }

      /// <summary>
      /// Automatically resizes each of the displaying columns.
      /// </summary>      
      public void Optimize()
      {
         // BeginUpdate suspends repainting so each column resize does not redraw the grid.
         // EndUpdate repaints once at the end, and the two calls must stay paired.
         defaultColumns.columns.properties.grid.BeginUpdate();
         for (int i = 0; i < this.Count; i++)
            defaultColumns.columns.properties.grid.AutoResizeColumns(this.IndexOf(this[i]));
         defaultColumns.columns.properties.grid.EndUpdate();
      }

      /// <summary>
      /// Standard dispose pattern. This class holds nothing to release, and SuppressFinalize is
      /// harmless without a finalizer.
      /// </summary>
      public void Dispose()
      {
          Dispose(true);
          GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Override point for derived types. The disposing flag is true when called from Dispose.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {

      }
   }
}
