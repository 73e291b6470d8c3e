using System;
using System.Collections;
using System.ComponentModel;

namespace Weltador.Elredor.Data
{
   public delegate void ElredorColumnChangedEventHandler(object sender, ElredorColumnChangedEventArgs e);

   /// <summary>
   /// Compares two values of a column for a client-side sort; returns less than, equal to or
   /// greater than zero.
   /// </summary>
   public delegate int ElredorCompareHandler(ElredorDataColumn column, object x, object y);

   /// <summary>
   /// Marks the Elredor binding lists.
   /// </summary>
   public interface IElredorBindingList
   {
   }

   /// <summary>
   /// Positions of the selected rows of a binding list.
   /// </summary>
   public class ElredorSelectedIndexCollection : CollectionBase
   {
      public int this[int index]
      {
         get { return (int)InnerList[index]; }
      }

      public int Add(int index)
      {
         return InnerList.Add(index);
      }

      public void Remove(int index)
      {
         InnerList.Remove(index);
      }

      public bool Contains(int index)
      {
         return InnerList.Contains(index);
      }
   }

   /// <summary>
   /// The shortcut and unbound columns a binding list shows besides its table's columns.
   /// </summary>
   public class ElredorSpecialColumnCollection : ElredorDataColumnCollection
   {
      private ElredorBindingListBase owner;

      public ElredorSpecialColumnCollection(ElredorBindingListBase owner)
      {
         this.owner = owner;
      }

      internal ElredorBindingListBase Owner
      {
         get { return owner; }
      }
   }

   /// <summary>
   /// The view a binding list shows of its table: the rows that pass the client filter, in the
   /// order of the client sort (or in table order when unsorted).
   /// </summary>
   internal class ElredorDataIndex : IEnumerable
   {
      private ArrayList rows = new ArrayList();
      private ArrayList previousSorted;
      private Hashtable comparers = new Hashtable();
      private ElredorDataTable table;
      private ElredorClientConditionEngine conditionEngine;
      private ElredorClientSortEngine sortEngine;

      public object this[int index]
      {
         get { return rows[index]; }
      }

      public int Count
      {
         get { return rows.Count; }
      }

      public object SyncRoot
      {
         get { return rows.SyncRoot; }
      }

      public int IndexOf(object value)
      {
         return rows.IndexOf(value);
      }

      public bool Contains(object value)
      {
         return rows.Contains(value);
      }

      public void CopyTo(Array array, int index)
      {
         rows.CopyTo(array, index);
      }

      public IEnumerator GetEnumerator()
      {
         return rows.GetEnumerator();
      }

      /// <summary>
      /// Removes the row from the table; the table's event then takes it out of the view.
      /// </summary>
      public void RemoveAt(int index)
      {
         table.Rows.Remove(rows[index]);
      }

      /// <summary>
      /// Removes the rows of the view from the table.
      /// </summary>
      public void Clear()
      {
         if (table != null)
            foreach (object row in rows.ToArray())
               table.Rows.Remove(row);
         rows.Clear();
      }

      public void ClearPreviousSortRecords()
      {
         previousSorted = null;
      }

      public void SetComparer(ElredorDataColumn column, ElredorCompareHandler comparer, bool overwrite)
      {
         if (overwrite || !comparers.ContainsKey(column))
            comparers[column] = comparer;
      }

      private bool Passes(ElredorDataRow row)
      {
         return conditionEngine == null || conditionEngine.PassesWhereClause(row);
      }

      public void Build(ElredorDataTable table, ElredorClientConditionEngine conditionEngine, ElredorDataColumn[] sortProperties, ListSortDirection[] sortDirections)
      {
         this.table = table;
         this.conditionEngine = conditionEngine;
         rows.Clear();
         sortEngine = null;
         if (table == null)
            return;
         foreach (ElredorDataRow row in table.Rows)
            if (Passes(row))
               rows.Add(row);
         if (sortProperties != null && sortProperties.Length > 0)
         {
            sortEngine = new ElredorClientSortEngine(sortProperties, sortDirections, comparers, previousSorted);
            rows.Sort(sortEngine);
            previousSorted = new ArrayList(rows);
         }
      }

      /// <summary>
      /// Places a row added to the table (e.NewIndex is its table position) into the view.
      /// </summary>
      public void HandleInsertComplete(ListChangedEventArgs e)
      {
         ElredorDataRow row = table.Rows[e.NewIndex];
         if (!Passes(row) || rows.Contains(row))
            return;
         rows.Insert(Position(row, e.NewIndex), row);
      }

      /// <summary>
      /// Where the row belongs: by the sort, else after the view rows that precede it in the table.
      /// </summary>
      private int Position(ElredorDataRow row, int tableIndex)
      {
         int position = 0;
         if (sortEngine != null)
         {
            while (position < rows.Count && (rows[position] == row || sortEngine.Compare(rows[position], row) < 0))
               position++;
            return position;
         }
         for (int i = 0; i < tableIndex; i++)
            if (rows.Contains(table.Rows[i]))
               position++;
         return position;
      }

      /// <summary>
      /// Translates an event of the table (table positions) into one of the view (view positions).
      /// A change to a row outside the view becomes a Reset.
      /// </summary>
      public ListChangedEventArgs ConvertEventArgs(ListChangedEventArgs e)
      {
         object row = null;
         ElredorListChangedEventArgs elredorArgs = e as ElredorListChangedEventArgs;
         if (elredorArgs != null && elredorArgs.Row != null)
            row = elredorArgs.Row;
         else if (table != null && e.NewIndex >= 0 && e.NewIndex < table.Rows.Count)
            row = table.Rows[e.NewIndex];
         switch (e.ListChangedType)
         {
            case ListChangedType.ItemAdded:
            case ListChangedType.ItemChanged:
            case ListChangedType.ItemDeleted:
               int index = row == null ? -1 : rows.IndexOf(row);
               if (index < 0)
                  return new ListChangedEventArgs(ListChangedType.Reset, -1);
               return new ListChangedEventArgs(e.ListChangedType, index);
            default:
               return e;
         }
      }

      /// <summary>
      /// Drops the view rows that are no longer in the table.
      /// </summary>
      public void HandleItemDeleted(int tableIndex)
      {
         for (int i = rows.Count - 1; i >= 0; i--)
            if (!table.Rows.Contains((ElredorDataRow)rows[i]))
               rows.RemoveAt(i);
      }

      /// <summary>
      /// After an edit a sorted view may need the row elsewhere; returns the move, or null.
      /// </summary>
      public ListChangedEventArgs CheckItemMoved(object row)
      {
         int oldIndex = rows.IndexOf(row);
         if (sortEngine == null || oldIndex < 0)
            return null;
         rows.RemoveAt(oldIndex);
         int newIndex = Position((ElredorDataRow)row, 0);
         rows.Insert(newIndex, row);
         if (newIndex == oldIndex)
            return null;
         return new ListChangedEventArgs(ListChangedType.ItemMoved, newIndex, oldIndex);
      }
   }
}
