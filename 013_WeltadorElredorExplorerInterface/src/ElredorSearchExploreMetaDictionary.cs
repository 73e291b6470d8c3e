using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using System.Collections;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Represents a collection containing ElredorSearchExploreAttributeMeta objects.
	/// </summary>
	public class ElredorSearchExploreMetaDictionary : CollectionBase
	{
		/// <summary>
		/// Maps a column to its meta so the column indexer can find entries without a list scan. It
		/// is kept in step by the On* overrides below.
		/// </summary>
		private Hashtable columnIndex;
		private ElredorActivityDataAdapter dataAdapter;

        /// <summary>
        /// Constructs a new ElredorSearchExploreMetaDictionary instance.
        /// </summary>
        public ElredorSearchExploreMetaDictionary(ElredorActivityDataAdapter dataAdapter)
		{
			this.dataAdapter = dataAdapter;
			columnIndex = new Hashtable();
		}

        /// <summary>
        /// Returns the activity handler (WELTADOR R8 or later server only).
        /// </summary>
        public ElredorActivityHandlerBase ServerInterface
        {
            // Throws if the adapter passed to the constructor was null. GetLovMethod calls this
            // getter.
            get { return this.dataAdapter.ActivityHandler; }
        }

        /// <summary>
        /// Returns the activity data adapter (WELTADOR R8 or later server only).
        /// </summary>
        public ElredorActivityDataAdapter DataAdapter
        {
            get { return this.dataAdapter; }
        }


		/// <summary>
		/// Adds a new search explore attribute to the collection.
		/// </summary>
		/// <param name="col">The data column to add.</param>
		/// <param name="lovMethod">The name of the list method that should be called when the list value(s) is/are asked for.</param>
		/// <returns>A ElredorSearchExploreAttributeMeta instance.</returns>
		public ElredorSearchExploreAttributeMeta Add(ElredorDataColumn col, string lovMethod)
		{
			ElredorSearchExploreAttributeMeta res = new ElredorSearchExploreAttributeMeta(col, lovMethod);
			List.Add(res);
			return res;
		}

		/// <summary>
		/// Adds a new search explore attribute to the collection.
		/// </summary>
		/// <param name="col">The data column to add.</param>
		/// <returns>A ElredorSearchExploreAttributeMeta instance.</returns>
		public ElredorSearchExploreAttributeMeta Add(ElredorDataColumn col)
		{
			ElredorSearchExploreAttributeMeta res = new ElredorSearchExploreAttributeMeta(col);
			List.Add(res);
			return res;
		}

		/// <summary>
		/// Indicates the location of a specified item within the collection.
		/// </summary>
		/// <param name="value">The search explore attribute whose location in the collection is to be returned.</param>
		/// <returns>The index of the specified search explore attribute parameter if found in the collection; otherwise, -1.</returns>
		public int IndexOf(ElredorSearchExploreAttributeMeta value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Adds a new ElredorSearchExploreAttributeMeta instance to the collection.
		/// </summary>
		/// <param name="item">The ElredorSearchExploreAttributeMeta instance to add.</param>
		/// <returns>The index of the specified ElredorSearchExploreAttributeMeta item.</returns>
		public int Add(ElredorSearchExploreAttributeMeta item)
		{
			return List.Add(item);
		}

		/// <summary>
		/// Adds a range of ElredorSearchExploreAttributeMeta instances to the collection.
		/// </summary>
		/// <param name="items">The ElredorSearchExploreAttributeMeta instances to add.</param>
		public void AddRange(ElredorSearchExploreAttributeMeta[] items)
		{
			foreach (ElredorSearchExploreAttributeMeta item in items)
			{
				List.Add(item);
			}
		}

		/// <summary>
		/// Inserts an item into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index at which to insert.</param>
		/// <param name="value">The ElredorSearchExploreAttributeMeta item to insert.</param>
		public void Insert(int index, ElredorSearchExploreAttributeMeta value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Removes the first occurrence of a specific ElredorSearchExploreAttributeMeta instance from the collection.
		/// </summary>
		/// <param name="value">The ElredorSearchExploreAttributeMeta instance to remove from the collection.</param>
		public void Remove(ElredorSearchExploreAttributeMeta value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// Determines whether the collection contains the specified ElredorSearchExploreAttributeMeta instance.
		/// </summary>
		/// <param name="value">The ElredorSearchExploreAttributeMeta instance to locate in the collection.</param>
		/// <returns>true if value is found in the collection; otherwise, false.</returns>
		public bool Contains(ElredorSearchExploreAttributeMeta value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Gets the member at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the member to get.</param>
		/// <value>The ElredorSearchExploreAttributeMeta at the specified index.</value>
		public ElredorSearchExploreAttributeMeta this[int index]
		{
			get { return ((ElredorSearchExploreAttributeMeta)List[index]); }
		}


		/// <summary>
		/// Gets the member with the specified data column.
		/// </summary>
		/// <param name="col">The data column of the ElredorSearchExploreAttributeMeta to get.</param>
		/// <value>The ElredorSearchExploreAttributeMeta with the specified data column.</value>        
		public ElredorSearchExploreAttributeMeta this[ElredorDataColumn col]
		{
			get
			{
				// Looks up an existing entry first. On a miss it searches for a list method and
				// only adds an entry when one is found. Without one it returns null and adds
				// nothing.
				ElredorSearchExploreAttributeMeta res = (ElredorSearchExploreAttributeMeta)columnIndex[col];
				if (res == null)
				{
					string lovMethod = GetLovMethod(col);
					if (ElredorString.HasValue(lovMethod))
					{
						res = new ElredorSearchExploreAttributeMeta(col, lovMethod);
						// This getter changes the collection, so reading an unknown column can
						// grow it and fire OnInsert.
						this.Add(res);
					}
				}
				return res;
			}
			
		}


        /// <summary>
        /// Searches the handler's interfaces in namespaces starting with "Weltador.Application."
        /// for a void method named "List" plus the column name that takes exactly three parameters.
        /// For column Foo on interface IBar this returns "IBar.ListFoo". Without a handler or a
        /// match it returns null.
        /// </summary>
        private string GetLovMethod(ElredorDataColumn col)
        {
            if (this.ServerInterface != null)
            {
                System.Type[] weltador = ServerInterface.GetType().GetInterfaces();
                foreach (System.Type t in weltador)
                {
                    // An interface type with no namespace has a null Namespace, and StartsWith
                    // would then throw.
                    if (t.Namespace.StartsWith("Weltador.Application."))
                    {
                        System.Reflection.MethodInfo[] methodInfos = t.GetMethods();
                        foreach (System.Reflection.MethodInfo mi in methodInfos)
                        {
                            if (mi.Name == "List" + col.Name && mi.ReturnType == typeof(void) && mi.GetParameters().Length == 3)
                            {
                                // Returns the first match in reflection order, so if several
                                // interfaces match, which one wins is not defined.
                                return t.Name + "." + mi.Name;
                            }
                        }
                    }
                }
            }
            return null;
        }

        //Performs additional custom processes when clearing the contents of the CollectionBase instance.
        protected override void OnClear()
		{
			// Detaches every item before the index is emptied, so no removed item keeps a
			// reference back to this dictionary.
			foreach (ElredorSearchExploreAttributeMeta obj in this.InnerList)
			{
				obj.Parent = null;
			}
			this.columnIndex.Clear();
			base.OnClear();
		}

		//Performs additional custom processes when inserting a new element into the CollectionBase instance.
		protected override void OnInsert(int index, object value)
		{
			ElredorSearchExploreAttributeMeta obj = (ElredorSearchExploreAttributeMeta)value;
			// The parent is set before validation and indexing. If indexing then throws for a
			// duplicate column, the item has its parent set but is not in the list.
			obj.Parent = this;
			obj.Validate();
			// Throws on a duplicate column. That keeps at most one meta per column.
			columnIndex.Add(obj.Column, obj);
			base.OnInsert(index, value);
		}

		//Performs additional custom processes when removing an element from the CollectionBase instance.
		protected override void OnRemove(int index, object value)
		{
			ElredorSearchExploreAttributeMeta obj = (ElredorSearchExploreAttributeMeta)value;
			obj.Parent = null;
			columnIndex.Remove(obj.Column);
			base.OnRemove (index, value);
		}

		// Performs additional custom processes when setting a value in the CollectionBase instance.
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			ElredorSearchExploreAttributeMeta oldObj = (ElredorSearchExploreAttributeMeta)oldValue;
			ElredorSearchExploreAttributeMeta newObj = (ElredorSearchExploreAttributeMeta)newValue;
			oldObj.Parent = null;
			newObj.Parent = this;
			newObj.Validate();
			// The old key is removed first so that replacing an entry with one for the same column
			// does not throw as a duplicate.
			columnIndex.Remove(oldObj.Column);
			columnIndex.Add(newObj.Column, newObj);
			base.OnSet(index, oldValue, newValue);
		}
	}
}
