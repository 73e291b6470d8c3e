/*
 * Holds the ordered list of grouped columns. Only code in this assembly can add or clear entries;
 * other callers can enumerate the list, read an entry by position and search it.
 */
using System;
using System.Collections;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   public class ElredorDataGridGroupingColumns 
   {
      internal ArrayList list = new ArrayList();

      internal ElredorDataGridGroupingColumns()
      {
      }

      public IEnumerator GetEnumerator()
      {
         return list.GetEnumerator();
      }

      public bool Contains(ElredorDataGridColumn groupedColumn)
      {
         return list.Contains(groupedColumn);
      }

      internal void Clear()
      {
         list.Clear();
      }

      /// <summary>
      /// ArrayList.Clone is shallow, so the result is a separate list holding the same column
      /// objects, and a later Add or Clear here leaves it unchanged.
      /// </summary>
      internal ArrayList Clone()
      {
         return (list.Clone() as ArrayList);
      }

      internal void Add(ElredorDataGridColumn column)
      {
         list.Add(column);
      }

      public int IndexOf(ElredorDataGridColumn column)
      {
         return list.IndexOf(column);
      }

      public ElredorDataGridColumn this[int index]
      {
         get
         {
            return (ElredorDataGridColumn)list[index];
         }
      }

      public int Count
      {
         get
         {
            return list.Count;
         }
      }
   }        
}
