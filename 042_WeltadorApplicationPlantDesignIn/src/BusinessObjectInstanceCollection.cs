/*
 * Keeps business-object instances in a list and in two lookup tables: one maps an ID to its
 * instance, and the other maps a schema type to a table of ID to instance. Add fills all three,
 * while Remove, RemoveAt and Clear keep them in step through the CollectionBase hooks. The list
 * holds the order, and the tables answer lookups by ID or by type.
 */
using System;
using System.Collections;
using Weltador.Application.PlantDesign.Schema;

namespace Weltador.Application.PlantDesign.Instance
{
	public class BusinessObjectInstanceCollection : CollectionBase
	{
		Hashtable objectTypes;
		Hashtable objectIds;

		public BusinessObjectInstanceCollection() : base()
		{
			objectTypes = new Hashtable();
			objectIds = new Hashtable();
		}

		public BusinessObjectInstance this[int index]
		{
			get
			{
				return (BusinessObjectInstance) this.List[index];
			}
		}

		public BusinessObjectInstance this[string ID]
		{
			get
			{
				return (BusinessObjectInstance) this.objectIds[ID];
			}
		}

		/// <summary>
		/// Returns null, not an empty array, when the collection holds no instance of the type.
		/// Otherwise it returns that type's instances in hash-table order, not insertion order.
		/// </summary>
		public BusinessObjectInstance[] this[AIBusinessObjectType type]
		{
			get
			{
				Hashtable typeTable = (Hashtable)objectTypes[type];
				if(typeTable == null)
					return null;
				BusinessObjectInstance[] boia= new BusinessObjectInstance[typeTable.Count];
				typeTable.Values.CopyTo(boia,0);
				return boia;
			}
		}

		/// <summary>
		/// A duplicate is detected by list identity, and IDs must also be unique because both
		/// tables throw on a repeated key.
		/// </summary>
		public int Add(BusinessObjectInstance businessObjectInstance)
		{
			// Check to see if the value already exists
			// in the collection.
			if ( -1 != this.List.IndexOf( businessObjectInstance ) )
				throw new InvalidOperationException(); 
			else
			{
				// The type table is filled first, so a repeated ID within the same type throws
				// before the list changes.
				AddTypeInstance(businessObjectInstance);

				// Now add the value to collection.
				int index =  this.List.Add( businessObjectInstance );
				objectIds.Add(businessObjectInstance.BusinessObjectID, businessObjectInstance);
				return index;
			}
		}

		private void AddTypeInstance(BusinessObjectInstance businessObjectInstance)
		{
			Hashtable typeTable;
			if (objectTypes.ContainsKey(businessObjectInstance.BusinessObjectType.Type))            
				typeTable = (Hashtable)objectTypes[businessObjectInstance.BusinessObjectType.Type];            
			else
			{
				typeTable = new Hashtable();
				objectTypes.Add(businessObjectInstance.BusinessObjectType.Type, typeTable);
			}
			typeTable.Add(businessObjectInstance.BusinessObjectID, businessObjectInstance);
		}

		/// <summary>
		/// Only the list changes here, because the ID and type tables are filled solely by Add.
		/// </summary>
		internal void Insert( int index, BusinessObjectInstance businessObjectInstance )
		{
			// Check to see if the value already exists
			// in the collection.
			if ( -1 != this.List.IndexOf( businessObjectInstance ) )
				throw new InvalidOperationException(); 
			else

				// Insert the value into the collection at 
				// the specified index. 
				this.List.Insert( index, businessObjectInstance );
		}


		public void Remove( BusinessObjectInstance businessObjectInstance )
		{
			// Dropped first, so OnRemoveComplete leaves both indexes to the lines below.
			objectIds.Remove(businessObjectInstance.BusinessObjectID);
			// Remove the value from the collection.
			this.List.Remove( businessObjectInstance );
			// A type entry that becomes empty is dropped, so BusinessObjectTypes lists only types
			// that still hold instances.
			Hashtable typeTable = (Hashtable) objectTypes[businessObjectInstance.BusinessObjectType.Type];
			typeTable.Remove(businessObjectInstance.BusinessObjectID);
			if(typeTable.Count == 0)
				objectTypes.Remove(businessObjectInstance.BusinessObjectType.Type);
			
		}

		/// <summary>
		/// Runs after CollectionBase.Clear has emptied the list, so both lookup tables are emptied
		/// to match.
		/// </summary>
		protected override void OnClearComplete()
		{
			objectTypes.Clear();
			objectIds.Clear();
		}

		/// <summary>
		/// Runs after any list removal, such as RemoveAt. The reference check skips cleanup when
		/// Remove has already dropped the ID, so the type table is not handled twice.
		/// </summary>
		protected override void OnRemoveComplete( int index, object value )
		{
			BusinessObjectInstance boi = (BusinessObjectInstance) value;
			if ( objectIds[boi.BusinessObjectID] != value )
				return;
			objectIds.Remove(boi.BusinessObjectID);
			Hashtable typeTable = (Hashtable) objectTypes[boi.BusinessObjectType.Type];
			typeTable.Remove(boi.BusinessObjectID);
			if(typeTable.Count == 0)
				objectTypes.Remove(boi.BusinessObjectType.Type);
		}

		public void CopyTo( BusinessObjectInstance[] businessObjectInstance, int index )
		{
			this.List.CopyTo( businessObjectInstance, index );
		}

		public bool Contains( BusinessObjectInstance businessObjectInstance )
		{
			return this.List.Contains( businessObjectInstance );
		}

		public int IndexOf( BusinessObjectInstance businessObjectInstance )
		{
			return this.List.IndexOf( businessObjectInstance );
		}

		/// <summary>
		/// Gives the type keys in hash-table order, and a type appears here only while it has at
		/// least one instance.
		/// </summary>
		public AIBusinessObjectType[] BusinessObjectTypes
		{
			get
			{
				AIBusinessObjectType[] abot = new AIBusinessObjectType[objectTypes.Count];
				IEnumerator keys = objectTypes.GetEnumerator();
				int i = 0;
				while(keys.MoveNext())
				{
					DictionaryEntry de = (DictionaryEntry)keys.Current;
					abot[i]= (AIBusinessObjectType) de.Key;
					i++;
				}
				return abot;
			}
		}
		
	}
}
