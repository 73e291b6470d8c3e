/*
 * Holds one endpoint of a relation, and its value is read as the ID of the related object. The
 * methods look that ID up in the manager's object collection to give a display name, a display
 * name with a not-found marker, or just whether the object is present.
 */
using Weltador.Application.PlantDesign.Schema;


namespace Weltador.Application.PlantDesign.Instance
{
	public class BusinessObjectRelationPointInstance
	{
		object theValue;
		AIBusinessObjectRelationPoint relationPoint;
		public BusinessObjectRelationPointInstance(AIBusinessObjectRelationPoint relationPoint)
		{
			this.relationPoint = relationPoint;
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
		public override string ToString()
		{
			if(theValue != null)
				return theValue.ToString();
			return "";
		}
		public AIBusinessObjectRelationPoint RelationPoint
		{
			get
			{
				return this.relationPoint;
			}
		}

		/// <summary>
		/// Returns "" for a null value, and falls back to the raw ID text without a marker when the
		/// object is not held.
		/// </summary>
		public string GetUserFriendlyName(BusinessObjectManager businessObjectManager)
		{
			if(theValue == null)
				return "";
			BusinessObjectInstance instance = businessObjectManager.BusinessObjects[theValue.ToString()];
			if(instance != null)
				return instance.GetUserFriendyName(businessObjectManager);
			else
				return theValue.ToString();
		}

		public string GetUserFriendlyNameWithNotFoundBO(BusinessObjectManager businessObjectManager)
		{
			if(theValue == null)
				return "";
			BusinessObjectInstance instance = businessObjectManager.BusinessObjects[theValue.ToString()];
			if(instance != null)
				return instance.GetUserFriendyName(businessObjectManager);
			else
				return theValue.ToString() + "##Business object not found!##";
		}

		/// <summary>
		/// Returns false both for a null value and for an ID that the manager's collection does not
		/// hold.
		/// </summary>
		public  bool RelatedObjectExist(BusinessObjectManager businessObjectManager)
		{
			if(theValue == null)
				return false;
			BusinessObjectInstance instance = businessObjectManager.BusinessObjects[theValue.ToString()];
			if(instance != null)
				return true;
			else
				return false;
		}

	}
}
