/*
 * Converts technical group specifications between the rows of a plant group definition and
 * business object instances, in both directions. Serialize turns each row of the definition's
 * Specs table into an instance whose Attribute property holds the GUID of the matching technical
 * attribute definition. Deserialize goes the other way: it resolves each GUID back to an attribute
 * instance and builds a fresh specification table under the given technical class and group name.
 * The Count overloads count rows of TECHNICAL_GROUP_SPEC through the base class.
 */
namespace Weltador.Application.PlantDesign.Driver
{
	using System;

    using Weltador.Application.PlantDesign.CommonControls.Log;
	using Weltador.Application.PlantDesign.Instance;
	using Weltador.Application.PlantDesignManagement;
	using Weltador.Elredor.AccessProvider;
    using Weltador.Elredor.Data;
	using Weltador.Elredor.Data.Typed;
	using Weltador.Application.PlantDesign.Schema;

	public class TechnicalGroupSpecificationDriver:DriverBase
	{
		private ServerInterface serverInterface;

		#region Constructors
		internal TechnicalGroupSpecificationDriver(ElredorConnection Connection) : base(Connection)
		{
			serverInterface = new ServerInterface(ActivityContext);
		}
		#endregion

		#region Serialize
		internal BusinessObjectInstanceCollection Serialize(BusinessObjectManager businessObjectManager, PlantTechnicalGroupDefinition plantTechnicalGroupDefinition)
		{
			AIBusinessObject businessObject = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.TechnicalGroupSpecification];
			BusinessObjectInstanceCollection instances = new BusinessObjectInstanceCollection();
			// The Specs value is cast directly, so a value of any other type throws here rather
			// than yielding an empty result.
			PlantTechnicalGroupSpecificationTable techGrpSpecDataTable = (PlantTechnicalGroupSpecificationTable)plantTechnicalGroupDefinition.Specs.GetValue();

            foreach (PlantTechnicalGroupSpecification techSpec in techGrpSpecDataTable.Rows)
            { 
                BusinessObjectInstance instance = new BusinessObjectInstance(businessObject);
				InitializeColumnProperties(instance, techSpec);
                // The Attribute property stores the attribute definition's GUID, not its text.
                // Deserialize relies on this and resolves it back through FindObjectByGUID.
                instance.Properties["Attribute"].Value = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.TechnicalAttributeDefinition, "Attribute", techSpec.Attribute.GetValue(), null);
                instances.Add(instance);
            }

			return instances;
		}
		#endregion

		#region Deserialize
		internal PlantTechnicalGroupSpecificationTable Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager, string techClass, BusinessObjectInstance techGrpInstance, PlantTechnicalGroupDefinition techGrp)
		{
            // A null or empty collection yields null rather than an empty table, so callers must
            // handle a null result.
            BusinessObjectInstanceCollection techSpecCollection = (BusinessObjectInstanceCollection)techGrpInstance.Properties["TechnicalGroupSpecifications"].Value;
            if (techSpecCollection == null)
                return null;

            if (techSpecCollection.Count.Equals(0))
                return null;

            PlantTechnicalGroupSpecificationTable techSpecDataTable = new PlantTechnicalGroupSpecificationTable();

            for (int i = 0; i < techSpecCollection.Count; i++)
            {
                BusinessObjectInstance techSpec = techSpecCollection[i];
                // The Attribute value is read as the GUID string that Serialize wrote. The
                // returned attribute instance's own Attribute property then supplies the text
                // stored in the new row.
                BusinessObjectInstance attrib = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.TechnicalAttributeDefinition, techSpec.Properties["Attribute"].Value.ToString());
                // SortOrder is parsed with Double.Parse under the current culture, and a
                // non-numeric value throws. An unresolved attribute marks only that specification
                // Aborted and skips it, so the table can hold fewer rows than the collection.
                if (attrib != null)
                    techSpecDataTable.Add(PrepairTechGrpSpecification(techClass, techGrpInstance.Properties["Name"].Value.ToString(), attrib.Properties["Attribute"].Value.ToString(), Double.Parse(techSpec.Properties["SortOrder"].Value.ToString())));
                else
                    techSpec.ImportState = AIBusinessObjectImportState.Aborted;
            }
            return techSpecDataTable;
        }
        #endregion

        #region General
        internal long Count()
		{
			// A null condition counts every row of the table.
			return this.CountExecute("TECHNICAL_GROUP_SPEC", null);
		}

		internal long Count(string condition)
		{
			return this.CountExecute("TECHNICAL_GROUP_SPEC", condition);
		}

        /// <summary>
        /// prepares a technical group specification with the values entered
        /// </summary>
        private PlantTechnicalGroupSpecification PrepairNewTechGrpSpecification(string techClass, string grpName, string attr)
		{
			PlantTechnicalGroupSpecification obj = new PlantTechnicalGroupSpecification();
			obj.TechnicalClass.SetValue(techClass);
			obj.GroupName.SetValue(grpName);
			obj.Attribute.SetValue(attr);
			return obj;
		}

        /// <summary>
        /// Unlike PrepairNewTechGrpSpecification, this also sets SpecOrder, which carries the
        /// imported sort order.
        /// </summary>
        private PlantTechnicalGroupSpecification PrepairTechGrpSpecification(string techClass, string grpName, string attr, double sortOrder)
        {
            PlantTechnicalGroupSpecification obj = new PlantTechnicalGroupSpecification();
            obj.TechnicalClass.SetValue(techClass);
            obj.GroupName.SetValue(grpName);
            obj.Attribute.SetValue(attr);
            obj.SpecOrder.SetValue(sortOrder);
            return obj;
        }
        #endregion


    }
}
