/*
 * Represents one runtime object of a schema business-object type: an identifier, one value slot
 * per schema property, an added/import state and a free tag. Display names come from the schema's
 * format string when it is set, and otherwise from the key properties joined by commas. A
 * property's display name can resolve a reference through the manager, so naming one object can
 * walk into the objects it points to.
 */
using System;
using Weltador.Application.PlantDesign.Schema;

namespace Weltador.Application.PlantDesign.Instance
{
	public class BusinessObjectInstance
	{
		AIBusinessObject schemaobject;
		BusinessObjectPropertyInstanceCollection properties;
		string id;
		AIBusinessObjectState state;
		AIBusinessObjectImportState imported;
		
		object tag;


		public BusinessObjectInstance(AIBusinessObject schemaobject)
		{
			this.schemaobject = schemaobject;

			// A new GUID string is used as the key for this instance in the collection's ID table
			// and type tables.
			this.id = System.Guid.NewGuid().ToString();
			
			state = AIBusinessObjectState.Added;
			imported = AIBusinessObjectImportState.NotImported;

			this.properties = new BusinessObjectPropertyInstanceCollection(schemaobject);
		}
		/// <summary>
		/// Keeps the identifier the caller supplies, and the collection's Add throws if another
		/// instance there already uses that ID.
		/// </summary>
		public BusinessObjectInstance(string sGUID, AIBusinessObject schemaobject)
		{
			this.schemaobject = schemaobject;
			this.id = sGUID;
			state = AIBusinessObjectState.Added;
			this.properties = new BusinessObjectPropertyInstanceCollection(schemaobject);
		}

		public AIBusinessObject BusinessObjectType
		{
			get
			{
				return this.schemaobject;
			}
		}

		public AIBusinessObjectState State
		{
			get
			{
				return this.state;
			}
			set
			{
				this.state = value;
			}
		}

		public AIBusinessObjectImportState ImportState
		{
			get
			{
				return this.imported;
			}
			set
			{
				this.imported = value;
			}
		}
		
		public string BusinessObjectID
		{
			get
			{
				return this.id;
			}
		}

		public BusinessObjectPropertyInstanceCollection Properties
		{
			get
			{
				return this.properties;
			}
		}

		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		public string GetUserFriendyName(BusinessObjectManager manager)
		{
			if(this.schemaobject.FormatString == null)
				return GetNameByKeys(manager);
			else
				return GetFormatedName(manager);
		}

		/// <summary>
		/// Copies the format text and replaces each #Name# pair with that property's display name.
		/// For example, "#Tag# (#Size#)" with Tag "P1" and Size "10" gives "P1 (10)". A pair whose
		/// name has no property adds nothing, an unclosed # drops the rest of the text, and an
		/// empty format returns null.
		/// </summary>
		private string GetFormatedName(BusinessObjectManager manager)
		{
			string name = null;
			int iStartIndex = -1;
			char SpecialChar = char.Parse("#");
            
			for(int i=0;i<this.schemaobject.FormatString.Length;i++) 
			{
				if(this.schemaobject.FormatString[i].Equals(SpecialChar))
				{
					if(iStartIndex == -1)
							iStartIndex = i;
					else
					{
						string PropertyName = this.schemaobject.FormatString.Substring(iStartIndex+1,i-iStartIndex-1);
						BusinessObjectPropertyInstance propertyInstance = this.properties[PropertyName];
						if(propertyInstance != null)
							name += propertyInstance.GetUserFriendlyName(manager);
						iStartIndex = -1;						
					}
				}
				else
					if(iStartIndex == -1)
					name += this.schemaobject.FormatString[i];		                
			}
			return name;
		}

		/// <summary>
		/// Joins the key properties' display names with ", " in property order, and returns null
		/// when the type has no key property.
		/// </summary>
		private string GetNameByKeys(BusinessObjectManager manager)
		{
			string strName = null;
		
			foreach (BusinessObjectPropertyInstance p in properties)
			{
				if (!p.Property.IsKey)
					continue;
				
				if(strName == null)
					strName = p.GetUserFriendlyName(manager);
				else
					strName = strName + ", " + p.GetUserFriendlyName(manager);
			}
			return strName;
		
		}
	}
}
