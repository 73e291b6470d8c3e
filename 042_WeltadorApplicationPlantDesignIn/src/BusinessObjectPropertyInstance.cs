/*
 * Holds the value of one schema property on a business object. For the listed plain types, the
 * display text is the value itself. Any other type is read as a reference holding another object's
 * ID and is shown as that object's display name.
 */
using System;
using Weltador.Application.PlantDesign.Schema;


namespace Weltador.Application.PlantDesign.Instance
{
	public class BusinessObjectPropertyInstance
	{
		object theValue;
		AIProperty propertyType;
		public BusinessObjectPropertyInstance(AIProperty property)
		{
			this.propertyType = property;
		}
		public object Value
		{
			get
			{
				return theValue; 
			}
			set
			{
				theValue = value;
			}
		}
		public bool IsNull
		{
			get
			{
				if(this.theValue == null)
					return true;
				return false;
			}
		}
		public AIProperty Property
		{
			get
			{
				return this.propertyType;
			}
		}
		public override string ToString()
		{
			if(theValue == null)
				return "";
			return theValue.ToString();
		}

		/// <summary>
		/// Returns "" for a null value, and type names are matched case-sensitively. A reference
		/// whose ID is not in the manager's collection is shown as its text plus a not-found
		/// marker.
		/// </summary>
		public string GetUserFriendlyName(BusinessObjectManager businessObjectManager)
		{
			if(theValue == null)
				return "";
			if(!this.propertyType.Type.Equals("string") && !this.propertyType.Type.Equals("bool") 
				&& !this.propertyType.Type.Equals("float") && !this.propertyType.Type.Equals("int") 
				&& !this.propertyType.Type.Equals("date")	&& !this.propertyType.Type.Equals("TechnicalAttributeDefinitionType") 
				&& !this.propertyType.Type.Equals("ObjectState") && !this.propertyType.Type.Equals("ObjectOperationalState")
				&& !this.propertyType.Type.Equals("DesignPartState")&& !this.propertyType.Type.Equals("DocumentStatus")
				&& !this.propertyType.Type.Equals("DocumentFileStatus"))
			{
				BusinessObjectInstance businessObjectInstance = businessObjectManager.BusinessObjects[theValue.ToString()];
				if(businessObjectInstance != null)
					return businessObjectInstance.GetUserFriendyName(businessObjectManager);
				else
					return theValue.ToString() + "##Business object not found!##";
			}
			else
				return theValue.ToString(); 
		}
	}
}
