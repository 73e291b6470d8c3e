using System;
using System.Collections;

namespace Weltador.Application.PlantDesign.Instance
{
	/// <summary>
	/// A strongly-typed element of collection of business object properties.
	/// </summary>
	/// <remarks>
	/// You can be sure that a given element is of the same business object type
	/// object as other items in the same collection. Operations on a pair of
	/// values from the same instance or relation collection are therefore guaranteed
	/// to be semantically valid.
	/// </remarks>
	public class BusinessObjectPropertyInstanceCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Maps each property name to its instance, giving a lookup by name next to the positional
		/// list from CollectionBase.
		/// </summary>
		private System.Collections.Hashtable collection;

		internal BusinessObjectPropertyInstanceCollection(Weltador.Application.PlantDesign.Schema.AIBusinessObject schemaobject)
		{
			collection = new System.Collections.Hashtable();
			// Each schema property gets exactly one instance, in schema order. The list and the
			// name table hold the same objects, so reading by index or by name gives the same
			// instance.
			foreach( Weltador.Application.PlantDesign.Schema.AIProperty schemaprop in schemaobject.Properties )
			{
				BusinessObjectPropertyInstance boli = new BusinessObjectPropertyInstance(schemaprop);
				this.Add( boli );
				// A repeated or null property name makes Hashtable.Add throw, and that aborts
				// construction.
				collection.Add(schemaprop.Name, boli);
			}
		}

		/// <summary>
		/// Gets the BusinessObjectPropertyInstance at the specified index.
		/// </summary>
		/// <param name="index">Zero-based index.</param>
		public BusinessObjectPropertyInstance this[int index]
		{
			get
			{
				// An index outside 0..Count-1 throws ArgumentOutOfRangeException from the
				// underlying list.
				return ( (BusinessObjectPropertyInstance) (List[index]) );
			}
		}

		/// <summary>
		/// Gets the BusinessObjectPropertyInstance with the given name
		/// </summary>
		/// <param name="name">Name, e.g. "Instance".</param>
		public BusinessObjectPropertyInstance this[string name]
		{
			get
			{
				// An unknown name returns null instead of throwing. A null name throws
				// ArgumentNullException. Matching uses the Hashtable's default comparer, so it is
				// case-sensitive.
				return (BusinessObjectPropertyInstance)collection[name];
			}
		}


		/// <summary>
		/// Adds a BusinessObjectPropertyInstance to the end of the PropertiesInstanceCollection.
		/// </summary>
		/// <param name="businessObjectPropertyInstance">The BusinessObjectPropertyInstance to be added to the end of the PropertiesInstanceCollection.</param>
		/// <returns>Index of the new element.</returns>
		/// <exception cref="System.InvalidOperationException">If the element is already in the list.</exception>
		internal int Add(BusinessObjectPropertyInstance businessObjectPropertyInstance)
		{
			// Duplicates are found with a linear Equals scan over the list. Adding n items
			// therefore costs O(n²) comparisons in total.
			if (-1 != this.List.IndexOf(businessObjectPropertyInstance))
			{
				throw new InvalidOperationException();
			}

			return this.List.Add(businessObjectPropertyInstance);
		}
		

		/// <summary>
		/// Inserts an element into the PropertiesInstanceCollection at the specified index.
		/// </summary>
		/// <param name="index">Index of the element to retrieve.</param>
		/// <param name="businessObjectPropertyInstance">The new BusinessObjectPropertyInstance to be inserted.</param>
		/// <exception cref="System.InvalidOperationException">If the element is already in the list.</exception>
		internal void Insert(int index, BusinessObjectPropertyInstance businessObjectPropertyInstance)
		{
			if (-1 != this.List.IndexOf(businessObjectPropertyInstance))
			{
				throw new InvalidOperationException();
			}
			this.List.Insert(index, businessObjectPropertyInstance);
		}

		
		/// <summary>
		/// Removes a specific element from the PropertiesInstanceCollection.
		/// </summary>
		/// <param name="businessObjectPropertyInstance">The BusinessObjectPropertyInstance to remove from the PropertiesInstanceCollection.</param>
		/// <exception cref="System.ArgumentException">The element is not found in PropertiesInstanceCollection.</exception>
		internal void Remove(BusinessObjectPropertyInstance businessObjectPropertyInstance)
		{
			this.List.Remove(businessObjectPropertyInstance);
		}

		
		/// <summary>
		/// Copies the elements of the PropertiesInstanceCollection to an array, starting at a particular array index.
		/// </summary>
		/// <param name="businessObjectPropertyInstance">The one-dimensional array that is the destination of the elements copied from PropertiesInstanceCollection. The array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		/// <exception cref="System.ArgumentNullException">array is a null reference (Nothing in Visual Basic). </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">index is less than zero. </exception>
		/// <exception cref="System.ArgumentException">array is multidimensional.-or-The number of elements in the source BusinessObjectPropertyInstanceCollection is greater than the available space from index to the end of the destination array.</exception>
		/// <exception cref="System.InvalidCastException">The type of the source BusinessObjectPropertyInstanceCollection cannot be cast automatically to the type of the destination array.</exception>
		public void CopyTo(BusinessObjectPropertyInstance[] businessObjectPropertyInstance, int index)
		{
			this.List.CopyTo(businessObjectPropertyInstance, index);
		}


		/// <summary>
		/// Determines whether a specfic businessObjectPropertyInstance element is in the PropertiesInstanceCollection.
		/// </summary>
		/// <param name="businessObjectPropertyInstance">The BusinessObjectPropertyInstance to locate in the PropertiesInstanceCollection.</param>
		/// <returns>true if value is found in the PropertiesInstanceCollection; otherwise, false.</returns>
		public bool Contains(BusinessObjectPropertyInstance businessObjectPropertyInstance)
		{
			return this.List.Contains(businessObjectPropertyInstance);
		}

		/// <summary>
		/// Determines whether a property with the given name is in the PropertiesInstanceCollection.
		/// </summary>
		/// <param name="Name">Property name.</param>
		/// <returns>true if a property with that name is found; otherwise, false.</returns>
		public bool Contains(string Name)
		{
			// Checks only the name table, so the answer depends on names and not on instance
			// equality.
			return collection.Contains(Name);
		}

		/// <summary>
		/// Determines the index of a specific businessObjectPropertyInstance element.
		/// </summary>
		/// <param name="businessObjectPropertyInstance">The BusinessObjectPropertyInstance to locate in the PropertiesInstanceCollection.</param>
		/// <returns>The index of value if found in the list; otherwise, -1.</returns>
		public int IndexOf(BusinessObjectPropertyInstance businessObjectPropertyInstance)
		{
			return this.List.IndexOf(businessObjectPropertyInstance);
		}
		
	}

	/// <summary>
	/// A collection of relation instances, indexed by number, business object type and source object.
	/// </summary>
	public class BusinessObjectRelationInstanceCollection : System.Collections.CollectionBase
	{
		private System.Collections.Hashtable objectTypes; // object types to (objects to relations) map
		private System.Collections.Hashtable relationsForObject; // object to relations map

		internal BusinessObjectRelationInstanceCollection()
		{
			this.objectTypes = new System.Collections.Hashtable();
			this.relationsForObject = new System.Collections.Hashtable();
		}

		/// <summary>
		/// Gets the instance model object at the specified index.
		/// </summary>
		/// <param name="index">Zero-based index.</param>
		public BusinessObjectRelationInstance this[int index]
		{
			get
			{
				// An index outside 0..Count-1 throws ArgumentOutOfRangeException from the
				// underlying list.
				return ( (BusinessObjectRelationInstance) (List[index]) );
			}
		}

		/// <summary>
		/// Get the relation instances of a given business object type.
		/// </summary>
		/// <param name="type">Type schema object.</param>
		/// <returns>Corresponding business object relation instances if any were found. Null otherwise.</returns>
		public BusinessObjectRelationInstance[] this[Weltador.Application.PlantDesign.Schema.AIBusinessObjectType type]
		{
			get
			{
				// Returns null only when no relation of this type was ever added. Otherwise it
				// returns a new array that the caller may change without touching the collection.
				System.Collections.Hashtable h = (System.Collections.Hashtable)this.objectTypes[type];
				if (h == null) return null;
				
				BusinessObjectRelationInstance[] retVal = new BusinessObjectRelationInstance[h.Count];
				// The array follows Hashtable enumeration order, not the order in which relations
				// were added.
				h.Values.CopyTo(retVal, 0);
				return retVal;
			}
		}

		/// <summary>
		/// Get the relation instances of a given business object instance.
		/// </summary>
		/// <param name="instance">Business object instance.</param>
		/// <returns>Corresponding business object relation instances if any were found. Null otherwise.</returns>
		public BusinessObjectRelationInstance[] this[BusinessObjectInstance instance]
		{
			get
			{
				// Like the type lookup, this returns null when nothing is stored under the key and
				// otherwise a new array. A null instance throws NullReferenceException before the
				// lookup.
				System.Collections.Hashtable h = (System.Collections.Hashtable)this.relationsForObject[instance.BusinessObjectID];
				if (h == null) return null;
				
				BusinessObjectRelationInstance[] retVal = new BusinessObjectRelationInstance[h.Count];
				h.Values.CopyTo(retVal, 0);
				return retVal;
			}
		}


		/// <summary>
		/// Adds a BusinessObjectRelationInstance to the end of the list.
		/// </summary>
		/// <param name="businessObjectRelationInstance">The BusinessObjectRelationInstance to be added to the end of the BusinessObjectRelationInstanceCollection.</param>
		/// <returns>The index of the newly added element.</returns>
		/// <exception cref="System.InvalidOperationException">If the element is already in the list.</exception>
		public int Add(BusinessObjectRelationInstance businessObjectRelationInstance)
		{
			// Rejects a relation that is already in the list, matched by Equals, before any index
			// table is changed.
			if (-1 != this.List.IndexOf(businessObjectRelationInstance))
			{
				throw new InvalidOperationException();
			}
			// fill the hash tables
			AddTypeInstance(businessObjectRelationInstance);
			AddInstanceType(businessObjectRelationInstance);
			return this.List.Add(businessObjectRelationInstance);
		}

		private void AddTypeInstance(BusinessObjectRelationInstance businessObjectRelationInstance)
		{
			System.Collections.Hashtable h;
			// The inner table for a type is created on the first relation of that type. It is
			// keyed by BusinessObjectID, so each ID can appear at most once per type.
			if (this.objectTypes.ContainsKey(businessObjectRelationInstance.BusinessObjectType.Type))
				h = (System.Collections.Hashtable)this.objectTypes[businessObjectRelationInstance.BusinessObjectType.Type];
			else
			{
				h = new System.Collections.Hashtable();
				this.objectTypes.Add(businessObjectRelationInstance.BusinessObjectType.Type, h);
			}
			h.Add(businessObjectRelationInstance.BusinessObjectID, businessObjectRelationInstance);
		}

		private void AddInstanceType(BusinessObjectRelationInstance businessObjectRelationInstance)
		{
			System.Collections.Hashtable h;
			// Relations are grouped by the text of Source.ToString(), not by the Source object
			// itself, so two sources that print the same string share one group.
			if (this.relationsForObject.ContainsKey(businessObjectRelationInstance.Source.ToString()))
				h = (System.Collections.Hashtable)this.relationsForObject[businessObjectRelationInstance.Source.ToString()];
			else
			{
				h = new System.Collections.Hashtable();
				this.relationsForObject.Add(businessObjectRelationInstance.Source.ToString(), h);
			}
			h.Add(businessObjectRelationInstance.BusinessObjectID, businessObjectRelationInstance);
		}

		/// <summary>
		/// Inserts an element into the BusinessObjectRelationInstanceCollection at the specified index.
		/// </summary>
		/// <param name="index">Index of the element to retrieve.</param>
		/// <param name="businessObjectRelationInstance">The new BusinessObjectRelationInstance to be inserted.</param>
		/// <exception cref="System.InvalidOperationException">If the element is already in the list.</exception>
		internal void Insert(int index, BusinessObjectRelationInstance businessObjectRelationInstance)
		{
			if (-1 != this.List.IndexOf(businessObjectRelationInstance))
			{
				throw new InvalidOperationException();
			}
			AddTypeInstance(businessObjectRelationInstance);
			AddInstanceType(businessObjectRelationInstance);
			this.List.Insert(index, businessObjectRelationInstance);
		}
		
		/// <summary>
		/// Removes a specific element from the BusinessObjectRelationInstanceCollection.
		/// </summary>
		/// <param name="businessObjectRelationInstance">The BusinessObjectRelationInstance to remove from the BusinessObjectRelationInstanceCollection.</param>
		/// <exception cref="System.ArgumentException">The element is not found in BusinessObjectRelationInstanceCollection.</exception>
		internal void Remove(BusinessObjectRelationInstance businessObjectRelationInstance)
		{
			this.List.Remove(businessObjectRelationInstance);
			((System.Collections.Hashtable)this.objectTypes[businessObjectRelationInstance.BusinessObjectType.Type]).Remove(businessObjectRelationInstance.BusinessObjectID);
			((System.Collections.Hashtable)this.relationsForObject[businessObjectRelationInstance.Source.ToString()]).Remove(businessObjectRelationInstance.BusinessObjectID);
		}

		protected override void OnClearComplete()
		{
			this.objectTypes.Clear();
			this.relationsForObject.Clear();
		}

		/// <summary>
		/// Copies the elements of the BusinessObjectRelationInstanceCollection to an array, starting at a particular array index.
		/// </summary>
		/// <param name="businessObjectRelationInstance">The one-dimensional array that is the destination of the elements copied from BusinessObjectRelationInstanceCollection. The array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		/// <exception cref="System.ArgumentNullException">array is a null reference (Nothing in Visual Basic). </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">index is less than zero. </exception>
		/// <exception cref="System.ArgumentException">array is multidimensional.-or-The number of elements in the source BusinessObjectRelationInstanceCollection is greater than the available space from index to the end of the destination array.</exception>
		/// <exception cref="System.InvalidCastException">The type of the source BusinessObjectRelationInstanceCollection cannot be cast automatically to the type of the destination array.</exception>
		public void CopyTo(BusinessObjectRelationInstance[] businessObjectRelationInstance, int index)
		{
			this.List.CopyTo(businessObjectRelationInstance, index);
		}

		/// <summary>
		/// Determines whether a specfic businessObjectRelationInstance element is in the BusinessObjectRelationInstanceCollection.
		/// </summary>
		/// <param name="businessObjectRelationInstance">The BusinessObjectRelationInstance to locate in the BusinessObjectRelationInstanceCollection.</param>
		/// <returns>true if value is found in the BusinessObjectRelationInstanceCollection; otherwise, false.</returns>
		public bool Contains(BusinessObjectRelationInstance businessObjectRelationInstance)
		{
			return this.List.Contains(businessObjectRelationInstance);
		}

		/// <summary>
		/// Determines the index of a specific businessObjectRelationInstance element.
		/// </summary>
		/// <param name="businessObjectRelationInstance">The BusinessObjectRelationInstance to locate in the BusinessObjectRelationInstanceCollection.</param>
		/// <returns>The index of value if found in the list; otherwise, -1.</returns>
		public int IndexOf(BusinessObjectRelationInstance businessObjectRelationInstance)
		{
			return this.List.IndexOf(businessObjectRelationInstance);
		}

		/// <summary>
		/// There is one entry for each distinct type that has had at least one relation added. The
		/// order follows Hashtable enumeration, so two calls can return the same types in a
		/// different order after further adds.
		/// </summary>
		public Weltador.Application.PlantDesign.Schema.AIBusinessObjectType[] BusinessObjectTypes
		{
			get
			{
				Weltador.Application.PlantDesign.Schema.AIBusinessObjectType[] retval = new Weltador.Application.PlantDesign.Schema.AIBusinessObjectType[objectTypes.Count];
				System.Collections.IEnumerator ios = objectTypes.GetEnumerator();
				int i=0;
				while ( ios.MoveNext() )
				{
					System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)ios.Current;
					retval[i]=((Weltador.Application.PlantDesign.Schema.AIBusinessObjectType)de.Key);
					i++;
				}

				return retval;
			}
		}
	}
}
