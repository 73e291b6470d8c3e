namespace Weltador.Application.PlantDesign.Schema
{
    /// <summary>
    /// Undefined is the default value, so an unset type is never read as a real kind.
    /// </summary>
    public enum AIBusinessObjectType
    {
        /// <summary>
        /// Adding members anywhere except at the end shifts the numbers of those after them.
        /// </summary>
        Undefined,
        Standard,
        Class,
        KeyLabelModel,
        ClassObjectKeyModel,
        ClassDesignPartKeyModel,
        ClassRelation,
        Plant,
        Object,
        ObjectRelationType,
        ObjectConnection,
        ClassProperty,
        IdentitySeparator,
        UnitOfMeasure,
        TechnicalAttributeDefinition,
        TechnicalClassDefinition,
        TechnicalClassTemplate,
        TechnicalGroupDefinition,
        TechnicalGroupSpecification,
        TechnicalAttributeValueDefinition,
        TechnicalClassObjectClassRelation,
        TechnicalClassDesignPartClassRelation,
        DesignPart,
        DesignPartBillOfMaterial,
        ObjectBillOfMaterial,
        TechnicalAttributeValue,
        ObjectTechnicalSpecification,
        DesignPartTechnicalSpecification,
        DocumentClass,
        DocumentTitle,
        DocumentIssue,
        DocumentFile,
        DocumentTechnicalSpecification,
        DocumentObjectConnection,
        DocumentDesignPartConnection,
        DocumentStructure,
        BasedOnDocumentIssue,
        ReplacedByDocumentTitle,
        BaseUnit,
        ClassParent,
        ObjectFunction,
        ObjectLocation,
        ObjectProcess,
        ObjectFrom,
        ObjectTo,
        ObjectLoop,
        ObjectPipe,
        ObjectDesignPart,
        ObjectRelation,
    }
}
