/*
 * Keeps a typed list of data tables built on CollectionBase. Inserting a table attaches one shared
 * handler to its ChildEvent, and removing it or clearing the list detaches the handler, so only
 * current member tables feed the collection's own ChildEvent. CollectionChanged reports Add and
 * Remove with the table, and Refresh with no element after a clear.
 */
using System.Collections;
using System.ComponentModel;

namespace Weltador.Elredor.Data
{
   /// <summary>
   /// The tables of a data set; the events of the tables reach the data set through ChildEvent.
   /// </summary>
   public class ElredorDataTableCollection : CollectionBase
   {
      /// <summary>
      /// A single delegate instance is created once and used for both attaching and detaching the
      /// tables' events.
      /// </summary>
      private ChildDataEventHandler childDataEventHandler;

      public ElredorDataTableCollection()
      {
         this.childDataEventHandler = new ChildDataEventHandler(this.HandleDataChildEvent);
      }

      public ElredorDataTable this[int index]
      {
         get { return (ElredorDataTable)InnerList[index]; }
      }

      public int Add(ElredorDataTable table)
      {
         // CollectionBase validates the item before inserting it, and its default validation
         // rejects null.
         return List.Add(table);
      }

      public void Remove(ElredorDataTable table)
      {
         List.Remove(table);
      }

      public bool Contains(ElredorDataTable table)
      {
         return List.Contains(table);
      }

      public int IndexOf(ElredorDataTable table)
      {
         return List.IndexOf(table);
      }

      protected override void OnInsertComplete(int index, object value)
      {
         ((ElredorDataTable)value).ChildEvent += childDataEventHandler;
         OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
      }

      protected override void OnRemoveComplete(int index, object value)
      {
         ((ElredorDataTable)value).ChildEvent -= childDataEventHandler;
         OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, value));
      }

      /// <summary>
      /// OnClear runs while InnerList still holds the tables, so detaching must happen here.
      /// OnClearComplete then raises a single Refresh instead of one Remove for each table.
      /// </summary>
      protected override void OnClear()
      {
         foreach (ElredorDataTable table in InnerList)
            table.ChildEvent -= childDataEventHandler;
      }

      protected override void OnClearComplete()
      {
         OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
      }

      /// <summary>
      /// Passes the original sender and arguments on unchanged, so listeners see which table raised
      /// the event.
      /// </summary>
      private void HandleDataChildEvent(object sender, ChildDataEventArgs e)
      {
         if (ChildEvent != null)
            ChildEvent(sender, e);
      }

      private void OnCollectionChanged(CollectionChangeEventArgs e)
      {
         if (CollectionChanged != null)
            CollectionChanged(this, e);
      }

      internal event ChildDataEventHandler ChildEvent;

      public event CollectionChangeEventHandler CollectionChanged;
   }
}
