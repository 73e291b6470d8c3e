/*
 * Holds the schema together with the object and relation collections built from it. The
 * collections stay null until ClearContent runs, so it must be called before any lookup. Each
 * lookup scans the instances of one schema type in hash-table order to map a property value to an
 * ID, an ID to an instance, or one property value to another.
 */
using System;
using Weltador.Application.PlantDesign.Schema;

namespace Weltador.Application.PlantDesign.Instance
{
	public class BusinessObjectManager
	{
		AISchema schema;
		BusinessObjectInstanceCollection businessObjectCollection;
		BusinessObjectRelationInstanceCollection businessObjectRelationCollection;

		public BusinessObjectManager(AISchema schema)
		{
			this.schema = schema;
		}

		public void ClearContent()
		{
			// Creates new collections instead of clearing the old ones, so anything still holding
			// the old collections keeps their contents.
			businessObjectCollection = new BusinessObjectInstanceCollection();
			businessObjectRelationCollection = new BusinessObjectRelationInstanceCollection();
		}

		/// <summary>
		/// Returns the identifier of the first object of the type whose property equals the value,
		/// else defaultValue, else a warning text naming the type and value.
		/// </summary>
		public string FindGUIDForObject(AIBusinessObjectType Type, string propertyName, String propertyValue, string defaultValue)
		{
			BusinessObjectInstance[] instances = businessObjectCollection[Type];
			if(instances == null)
			{
			    if(defaultValue != null)
					return defaultValue;
				
				return "###Warning: " + Type.ToString() + " '" +  propertyValue + "' not exported!###";
			}

			// Value.Equals compares the stored object, so a value held as a number does not match
			// its string form.
			for(long i = 0 ;i < instances.Length; i++)
			{
				BusinessObjectInstance bo = instances[i];
				if(bo.Properties[propertyName].Value != null && bo.Properties[propertyName].Value.Equals(propertyValue))
				{
					return bo.BusinessObjectID;
				}
					
			}
			if(defaultValue != null)
				return defaultValue;
			
			return "###Warning: " + Type.ToString() + " '" +  propertyValue + "' not exported!###";
			
			
		}
			
		/// <summary>
		/// Returns null when the type has no instances or when none of them carries the ID.
		/// </summary>
		public BusinessObjectInstance FindObjectByGUID(AIBusinessObjectType type, string guid)
		{
			BusinessObjectInstance[] instances = businessObjectCollection[type];
			if(instances == null)
				return null;
			
			for(long i = 0 ;i < instances.Length; i++)
			{
				BusinessObjectInstance bo = instances[i];
				if(bo.BusinessObjectID.Equals(guid))
					return bo;
			}
			return null;
		}

		/// <summary>
		/// For example, type Pump with "Tag", "P1" and "Size" returns the Size text of the first
		/// pump whose Tag prints as "P1". Values are compared by ToString, and reaching an array
		/// property with the given name ends the search with null.
		/// </summary>
		public string GetPropertyValue(AIBusinessObjectType type, string givenPropertyName, string givenPropertyVal, string propertyName)
		{
			BusinessObjectInstance[] instances = businessObjectCollection[type];
			if(instances == null)
				return null;
			foreach(BusinessObjectInstance businessObjectInstance in instances)
			{
				foreach( BusinessObjectPropertyInstance p in businessObjectInstance.Properties)
				{
					if(p.Property.Name.Equals(givenPropertyName)) 
					{
						if(p.Property.IsArray) 
						{
							return null;
						}
						else if(p.Value != null && p.Value.ToString().Equals(givenPropertyVal))
						{
							return businessObjectInstance.Properties[propertyName].Value.ToString();
						}
					}
				}
			}
			return null;
		}


		public AISchema Schema
		{
			get
			{
				return this.schema;
			}
		}

		public BusinessObjectInstanceCollection BusinessObjects
		{
			get
			{
				return this.businessObjectCollection;
			}
		}

		public BusinessObjectRelationInstanceCollection BusinessObjectRelations
		{
			get
			{
				return this.businessObjectRelationCollection;
			}
		}
	
	}
}
