/*
 * Read-only IList view over the owner's InternalItems. The indexer and Count read the live list,
 * while lookup by name, IndexOf, CopyTo and enumeration work on an array copied on each call.
 * Every IList method that would add, insert, remove or assign throws NotSupportedException, and
 * IsFixedSize and IsReadOnly report true. Clear removes nothing; it deselects every item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorIndexListItemCollection : IList
   {
      private ElredorIndexList owner;

      public ElredorIndexListItemCollection(ElredorIndexList owner)
      {
         this.owner = owner;
      }
      public ElredorIndexListItem this[int index] 
      {
         get
         {
            // Checked against Count, so a bad index raises ArgumentOutOfRangeException naming the
            // index parameter.
            if (index < 0 || index >= Count)
               throw new ArgumentOutOfRangeException("index", "Index out of range.");

            return owner.InternalItems[index];
         }
      }
      /// <summary>
      /// Returns the first item whose Name equals the key, or null; with duplicate names the
      /// earliest position wins.
      /// </summary>
      public ElredorIndexListItem this[string key] 
      {
         get
         {
          for (Int32 i = 0; i < Items.Length; i++)
            {
              ElredorIndexListItem item = Items[i];

              if (item.Name == key)
                return item;
            }
          return null;
         }
      }

      /// <summary>
      /// Copies the list each time it is read, so callers work on a stable array even if items
      /// move; an unset list yields an empty array.
      /// </summary>
      private ElredorIndexListItem[] Items
      {
         get
         {
            if (owner.InternalItems != null)
            {
               ElredorIndexListItem[] ItemArray = new ElredorIndexListItem[owner.InternalItems.Count];
               owner.InternalItems.CopyTo(ItemArray);
               return ItemArray;
            }
            else
               return new ElredorIndexListItem[0];
         }
      }

      public int IndexOf(ElredorIndexListItem item)
      {
         ElredorIndexListItem[] Items = this.Items;

         for (int i=0; i<Items.Length; i++)
         {
            // Compares by reference, not by Equals.
            if (Items[i] == item)
               return i;
         }
         return -1;
      }
      public bool Contains(ElredorIndexListItem item)
      {
         return !(IndexOf(item) == -1);
      }

      public bool IsReadOnly
      {
         get {return true;}
      }

      object IList.this[int index]
      {
         get{return this[index];}
         set{throw new NotSupportedException();}
      }
      void IList.RemoveAt(int index)
      {
         throw new NotSupportedException();
      }
      void IList.Insert(int index, object value)
      {
         throw new NotSupportedException();
      }
      void IList.Remove(object value)
      {
         throw new NotSupportedException();
      }
      bool IList.Contains(object value)
      {
         // Anything that is not an ElredorIndexListItem, null included, is reported as absent.
         return value is ElredorIndexListItem && Contains((ElredorIndexListItem) value);
      }
      /// <summary>
      /// Each assignment runs the item's Selected setter, so items also leave the owner's selection
      /// and the data source's selected indices.
      /// </summary>
      public void Clear()
      {
         ElredorIndexListItem Item;
         ElredorIndexListItem[]  Items = this.Items;

         for (int i=0; i<Items.Length; i++)
         {
            Item          = Items[i];
            Item.Selected = false;
         }
      }
      int IList.IndexOf(object value)
      {
         if (value is ElredorIndexListItem)
            return IndexOf((ElredorIndexListItem) value);

         return -1;
      }
      int IList.Add(object value)
      {
         throw new NotSupportedException();
      }
      bool IList.IsFixedSize 
      {
         get {return true;}
      }
      bool ICollection.IsSynchronized 
      {
         get {return false;}
      }
      public int Count 
      {
         get 
         {
            if (owner.InternalItems != null)
               return owner.InternalItems.Count;

            return 0;
         }
      }
      /// <summary>
      /// Copies nothing when empty; otherwise the target array needs room for Count items starting
      /// at index.
      /// </summary>
      public void CopyTo(Array array, int index) 
      {
         if (Count > 0) 
            Array.Copy (Items, 0, array, index, Count);
      }
      object ICollection.SyncRoot 
      {
         get {return this;}
      }

      /// <summary>
      /// Enumerates a copied array, so expanding or collapsing groups while iterating does not
      /// disturb the loop.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
         ElredorIndexListItem[]  Items = this.Items;

         if (Items != null)
            return Items.GetEnumerator();

         return new ElredorIndexListItem[0].GetEnumerator();
      }
   }
}
