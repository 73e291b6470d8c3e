using System;
using System.ComponentModel;
using Weltador.Elredor.Data.DeferredPopulate;

namespace Weltador.Elredor.Data
{
   /// <summary>
   /// Instance that is used to retrieve related ElredorBindingListRow from 
   /// the related record identified by <see cref="ElredorAggregateBindingList.MasterBindingList"/> and <see cref="ElredorAggregateBindingList.DetailAttributeName"/>.
   /// </summary>   
   [Designer("Weltador.Elredor.Data.Design.ElredorBindingListDesigner, Weltador.Elredor.Data.Design")]
   public class ElredorAggregateBindingList : ElredorDetailBindingList
   {
      /// <summary>
      /// This list holds a single record instead of a table, so Count is always 0 or 1.
      /// </summary>
      private ElredorDataRow row;
      public ElredorAggregateBindingList()
      {
      }

      /// <summary>
      /// Creates a new ElredorAggregateBindingList in the specified container
      /// </summary>
      public ElredorAggregateBindingList(IContainer container)
         : this()
      {
         if (container == null)
         {
            throw new ArgumentNullException("container");
         }
         container.Add(this);
      }

      public override int IndexOf(object value)
      {
         // The comparison is by reference: only the held row is at index 0.
         return value == row ? 0 : -1;
      }

      internal override ElredorDataTable Table
      {
         // Returning null means the base table-based operations, such as Add, have no table to
         // work on.
         get { return null; }
      }

      [Browsable(false)]
      public override object this[int index]
      {
         get
         {
            // The index is ignored, and the held row, possibly null, is always returned.
            return row;
         }
         set
         {
            if (MasterBindingList.Position == -1)
            {
               throw new ElredorSystemException("No master row available when setting detail value " + DetailAttributeName);
            }
            // The new value is written into the master's current row and then read back, so row
            // reflects what the master actually stores.
            MasterBindingList.AllColumns[DetailAttributeName].SetValue(MasterBindingList.Current, value);
            RefreshDetail();
         }
      }

      [Browsable(false)]
      public override int Count
      {
         get
         {
            return row == null ? 0 : 1;
         }
      }

      internal override void RefreshDetail()
      {
         if (MasterBindingList.Position == -1)
         {
            row = null;
         }
         else
         {
            //Implemented for Deferred Populate.
            if (!Deferred || (Deferred && !deferredPopulateRequestMonitor.CurrentlyDeferred))
            {
               // A value that is not an ElredorDataRow leaves row as null, so Count becomes 0.
               row = MasterBindingList.AllColumns[DetailAttributeName].GetValue(MasterBindingList.Current) as ElredorDataRow;
            }
         }
         EventDispatcher.Row = row;
         // A Reset is raised on every refresh, whether or not the row changed.
         OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
      }
   }
}
