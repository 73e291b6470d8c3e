/*
 * Holds the grid's summary columns in an ArrayList. Adding, removing and clearing are limited to
 * the assembly, while indexing, Count, enumeration and Contains are public. Add does not reject
 * duplicates, and Contains compares with Equals.
 */
using System;
using System.Collections;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{ 
   public class ElredorDataGridSummaryColumns
    {
       private ArrayList summaryColumns = new ArrayList();

       internal ElredorDataGridSummaryColumns()
       {
       }

       public IEnumerator GetEnumerator()
       {
           return summaryColumns.GetEnumerator();
       }

       public bool Contains(ElredorDataGridColumn summaryColumn)
       {
           return summaryColumns.Contains(summaryColumn);
       }

       internal void Clear()
       {
           summaryColumns.Clear();
       }

       internal void Add(ElredorDataGridColumn summaryColumn)
       {
           summaryColumns.Add(summaryColumn);
       }

       internal void Remove(ElredorDataGridColumn summaryColumn)
       {
           // Removes only the first matching entry and does nothing if the column is absent.
           summaryColumns.Remove(summaryColumn);
       }

       /// <summary>
       /// An index outside 0..Count-1 throws ArgumentOutOfRangeException from the ArrayList.
       /// </summary>
       public ElredorDataGridColumn this[int index]
       {
           get
           {
               return ((ElredorDataGridColumn)summaryColumns[index]);
           }
       }

       public int Count
       {
           get
           {
               return summaryColumns.Count;
           }
       }
    }
}
