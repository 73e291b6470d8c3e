using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Application.PlantDesignManagement
{
	/// <summary>
	/// Interface to the server
	/// </summary>
	public partial class ServerInterface : ElredorActivityHandlerBase, IManufacturerManagement, IPlantClassArtKeyModelManagement, IPlantClassManagement, IPlantClassObjKeyModelManagement, IPlantClassPropertiesManagement, 
		IPlantClassRelationManagement, IPlantDesignPartBillOfMaterialManagement, IPlantDesignPartManagement, IPlantIdentitySeperatorManagement, IPlantKeyLabelModelManagement, IPlantObjectBillOfMaterialManagement, 
		IPlantObjectConnectionManagement, IPlantObjectManagement, IPlantObjectRelationTypeManagement, IPlantObjectTechnicalSpecificationManagement, IPlantPlantManagement, IPlantStandardManagement, 
		IPlantTechClassArtClassRelationManagement, IPlantTechClassObjClassRelationManagement, IPlantTechnicalAttributeDefinitionManagement, IPlantTechnicalClassDefinitionManagement, IPlantTechnicalClassTemplateManagement, 
		IPlantTechnicalGroupManagement, IPlantUnitOfMeasureManagement, ISupplierManagement
	{
		/// <summary>
		/// Passes a null activity context to the base handler, so this class starts with no prior
		/// activity. The cast picks the base constructor that takes an ElredorActivityContext, since a
		/// bare null could match more than one overload.
		/// </summary>
		public ServerInterface()
			: base((ElredorActivityContext)null)
		{
		}
	}
}
