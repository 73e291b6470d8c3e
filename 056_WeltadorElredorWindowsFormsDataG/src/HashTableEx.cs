using System;
using System.Collections;
using System.Windows.Forms;
using System.Security.Principal;
using System.Collections.Generic;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
/// <summary>
	/// Represents a Hashtable which contains the indexs for grid rows
	/// </summary>
	internal class HashtableEx:Hashtable
	{
		/// <summary>
		/// Values kept in the order they were added or inserted, for positional access. Keyed
		/// entries are also kept in the base table. Entries with a null key exist only here.
		/// </summary>
		internal ArrayList indexs = new ArrayList();
		/// <summary>
		/// Accesses the value for an item at a specific index. Returns the value for the specified index, or null if no value is provided.
		/// </summary>		
		public object this[int index]
		{
			get
			{
				// A negative index is not caught here and throws from the ArrayList.
				if(index<indexs.Count)
					return indexs[index];
				else
					return null;			
			}
		}

		/// <summary>
		/// Removes all rows from the Hashtable.
		/// </summary>
		public override void Clear()
		{
			indexs.Clear();
			base.Clear ();
		}

		/// <summary>
		/// Adds a row to the row collection
		/// </summary>
		/// <param name="key">the row's key</param>
		/// <param name="value">the row's value</param>
		public override void Add(object key, object value)
		{

			if (key != null)
			{
				// Assigning by indexer means a duplicate key replaces the keyed value. The old
				// value still stays in the ordered list.
				base[key] = value;				
			}
			indexs.Add(value);	
		}	
		/// <summary>
		/// Inserts an element into the Hashtable at the specified index
		/// </summary>
		/// <param name="index"></param>
		/// <param name="item"></param>
		/// <param name="key"></param>
		public virtual void Insert(int index, object item, object key)
		{
			if (key != null)
			{
				base[key] = item;				
			}
			if(index < indexs.Count)
				indexs.Insert(index,item);
			else
				indexs.Add(item);
		}

		/// <summary>
		/// Removes the row from the collection
		/// </summary>
		/// <param name="item"></param>
		/// <param name="key"></param>
		public virtual void Remove(object item, object key)
		{
			if(item != null)
			{
				indexs.Remove(item);
				if(key != null) base.Remove(key);
			}
		}
		/// <summary>
		/// Removes the ordered entry by value, so the first equal value in the list is dropped,
		/// which may not be the one stored under key.
		/// </summary>
		public override void Remove(object key)
		{
			if(key != null)
			{
				object o = base[key];
				if(o!= null)
				{
					indexs.Remove(o);
				}
				base.Remove(key);
			}
		}
		public override bool ContainsValue(object value)
		{
			return base.ContainsValue (value);
		}
		public override bool ContainsKey(object key)
		{
			if (key == null)
			{
				return false;
			}
			else
			{
				return base.ContainsKey(key);
			}
		}

		/// <summary>
		/// Returns true if the specified item is within the collection
		/// </summary>
		/// <param name="item">An optional search parameter</param>
		/// <returns>True if item is one of the stored values</returns>
		public override bool Contains(object item)
		{
			return base.ContainsValue(item);
		}
	}

}
