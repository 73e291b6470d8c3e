/*
 * Holds per-operation command state for a server handler that derives from
 * ElredorActivityHandlerBase and implements twenty-five plant design and supply management
 * interfaces. Each of the 247 fields is an ElredorActivityCommand. Its name is the camel-cased
 * interface name without the leading I, followed by an operation name: IManufacturerManagement
 * plus GetManufacturers gives manufacturerManagementGetManufacturers. The fields form twenty-five
 * groups, one per interface, in the order the interfaces appear in the class declaration. No field
 * has an access modifier, initializer or readonly flag. Each is therefore private, starts at its
 * type's default value and can be reassigned by any instance member.
 */
using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// This class implements all service provider interface methods defined within the component. This class also implements service interface methods that were not declared in any service interface. This class serves as the target for service invocations.
   /// </summary>
   public partial class ServerInterface : ElredorActivityHandlerBase
       , IManufacturerManagement, IPlantClassArtKeyModelManagement, IPlantClassManagement, IPlantClassObjKeyModelManagement, IPlantClassPropertiesManagement, IPlantClassRelationManagement
         , IPlantDesignPartBillOfMaterialManagement, IPlantDesignPartManagement, IPlantIdentitySeperatorManagement, IPlantKeyLabelModelManagement, IPlantObjectBillOfMaterialManagement
         , IPlantObjectConnectionManagement, IPlantObjectManagement, IPlantObjectRelationTypeManagement, IPlantObjectTechnicalSpecificationManagement, IPlantPlantManagement, IPlantStandardManagement
         , IPlantTechClassArtClassRelationManagement, IPlantTechClassObjClassRelationManagement, IPlantTechnicalAttributeDefinitionManagement, IPlantTechnicalClassDefinitionManagement
         , IPlantTechnicalClassTemplateManagement, IPlantTechnicalGroupManagement, IPlantUnitOfMeasureManagement, ISupplierManagement
   {
      #region defines


      /// <summary>
      /// The IManufacturerManagement group has only this field, but it keeps the same prefix rule
      /// as the larger groups. Any further manufacturer operation therefore starts with
      /// manufacturerManagement too.
      /// </summary>
      ElredorActivityCommand manufacturerManagementGetManufacturers;
      /// <summary>
      /// Seven fields for IPlantClassArtKeyModelManagement. Most groups below share the Get,
      /// Populate, Prepare, Query and Save operations with the entity name after the verb, here
      /// PlantClassArtKeyModel. The import name ImportClassArtKeyModels leaves out the word Plant,
      /// so a search on the full entity name misses it.
      /// </summary>
      ElredorActivityCommand plantClassArtKeyModelManagementGetPlantClassArtKeyModel;
      ElredorActivityCommand plantClassArtKeyModelManagementImportClassArtKeyModels;
      /// <summary>
      /// ListKeyLabelModel also appears in the PlantClassObjKeyModel group. Only the interface
      /// prefix keeps the two fields apart, so neither can be renamed to the bare operation name.
      /// </summary>
      ElredorActivityCommand plantClassArtKeyModelManagementListKeyLabelModel;
      ElredorActivityCommand plantClassArtKeyModelManagementPopulatePlantClassArtKeyModel;
      ElredorActivityCommand plantClassArtKeyModelManagementPreparePlantClassArtKeyModel;
      ElredorActivityCommand plantClassArtKeyModelManagementQueryPlantClassArtKeyModel;
      ElredorActivityCommand plantClassArtKeyModelManagementSavePlantClassArtKeyModel;
      /// <summary>
      /// Nineteen fields for IPlantClassManagement, ten of them List operations. The rest are the
      /// shared operations plus CopyClass, ImportClassParent, ImportPlantClasses and
      /// QueryPlantClassRelationTwoWays.
      /// </summary>
      ElredorActivityCommand plantClassManagementCopyClass;
      ElredorActivityCommand plantClassManagementGetPlantClass;
      ElredorActivityCommand plantClassManagementImportClassParent;
      ElredorActivityCommand plantClassManagementImportPlantClasses;
      ElredorActivityCommand plantClassManagementListArtKeyModel;
      ElredorActivityCommand plantClassManagementListEquipmentObjLevel;
      /// <summary>
      /// ListEquipmentObjLevelAll is its own field, separate from ListEquipmentObjLevel. Every
      /// operation name gets one field, even when one name extends another.
      /// </summary>
      ElredorActivityCommand plantClassManagementListEquipmentObjLevelAll;
      ElredorActivityCommand plantClassManagementListEquipmentObjType;
      ElredorActivityCommand plantClassManagementListMilestone;
      ElredorActivityCommand plantClassManagementListObjKeyModel;
      /// <summary>
      /// ListPlantClass also appears in the plant design part group, as a separate field under that
      /// interface's prefix.
      /// </summary>
      ElredorActivityCommand plantClassManagementListPlantClass;
      ElredorActivityCommand plantClassManagementListPlantMilestone;
      ElredorActivityCommand plantClassManagementListPlantMilestoneProfile;
      ElredorActivityCommand plantClassManagementListPlantTechnicalClass;
      ElredorActivityCommand plantClassManagementPopulatePlantClass;
      ElredorActivityCommand plantClassManagementPreparePlantClass;
      ElredorActivityCommand plantClassManagementQueryPlantClass;
      /// <summary>
      /// QueryPlantClassRelationTwoWays is declared here and again in the plant object group, one
      /// field per interface.
      /// </summary>
      ElredorActivityCommand plantClassManagementQueryPlantClassRelationTwoWays;
      ElredorActivityCommand plantClassManagementSavePlantClass;
      /// <summary>
      /// The object key model group matches the article key model group operation for operation,
      /// with ObjKeyModel in place of ArtKeyModel. ImportClassArtKeyModels becomes
      /// ImportClassObjKeyModels, and ListKeyLabelModel appears in both.
      /// </summary>
      ElredorActivityCommand plantClassObjKeyModelManagementGetPlantClassObjKeyModel;
      ElredorActivityCommand plantClassObjKeyModelManagementImportClassObjKeyModels;
      ElredorActivityCommand plantClassObjKeyModelManagementListKeyLabelModel;
      ElredorActivityCommand plantClassObjKeyModelManagementPopulatePlantClassObjKeyModel;
      ElredorActivityCommand plantClassObjKeyModelManagementPreparePlantClassObjKeyModel;
      ElredorActivityCommand plantClassObjKeyModelManagementQueryPlantClassObjKeyModel;
      ElredorActivityCommand plantClassObjKeyModelManagementSavePlantClassObjKeyModel;
      /// <summary>
      /// Seven fields for class properties. DeleteRecordTypeProperty is the only operation here
      /// that starts with Delete; the plant group uses RemovePlant for its removal operation.
      /// </summary>
      ElredorActivityCommand plantClassPropertiesManagementDeleteRecordTypeProperty;
      ElredorActivityCommand plantClassPropertiesManagementGetPlantClassProperties;
      ElredorActivityCommand plantClassPropertiesManagementImportClassProperties;
      ElredorActivityCommand plantClassPropertiesManagementPopulatePlantClassProperties;
      ElredorActivityCommand plantClassPropertiesManagementPreparePlantClassProperties;
      ElredorActivityCommand plantClassPropertiesManagementQueryPlantClassProperties;
      ElredorActivityCommand plantClassPropertiesManagementSavePlantClassProperties;
      /// <summary>
      /// Seven fields for class relations. GetStaticRelationList comes after Save instead of in
      /// alphabetical order. No field has an initializer, so declaration order has no effect, and
      /// new fields can go anywhere in their group.
      /// </summary>
      ElredorActivityCommand plantClassRelationManagementGetPlantClassRelation;
      ElredorActivityCommand plantClassRelationManagementImportPlantClassRelations;
      ElredorActivityCommand plantClassRelationManagementPopulatePlantClassRelation;
      ElredorActivityCommand plantClassRelationManagementPreparePlantClassRelation;
      ElredorActivityCommand plantClassRelationManagementQueryPlantClassRelation;
      ElredorActivityCommand plantClassRelationManagementSavePlantClassRelation;
      ElredorActivityCommand plantClassRelationManagementGetStaticRelationList;
      /// <summary>
      /// Six fields whose entity is PlantDesignPartBillOfMaterial. The import operation shortens
      /// this to ImportDesignPartBOM, so a text search on BillOfMaterial misses that field.
      /// </summary>
      ElredorActivityCommand plantDesignPartBillOfMaterialManagementGetPlantDesignPartBillOfMaterial;
      ElredorActivityCommand plantDesignPartBillOfMaterialManagementImportDesignPartBOM;
      ElredorActivityCommand plantDesignPartBillOfMaterialManagementPopulatePlantDesignPartBillOfMaterial;
      ElredorActivityCommand plantDesignPartBillOfMaterialManagementPreparePlantDesignPartBillOfMaterial;
      ElredorActivityCommand plantDesignPartBillOfMaterialManagementQueryPlantDesignPartBillOfMaterial;
      ElredorActivityCommand plantDesignPartBillOfMaterialManagementSavePlantDesignPartBillOfMaterial;
      /// <summary>
      /// Twenty-three fields for IPlantDesignPartManagement, the second largest group after plant
      /// objects. Besides the shared operations, it has two Check operations,
      /// CreateNewArticleVersion, a MakeAvailable and MakeUnavailable pair, and many List lookups.
      /// </summary>
      ElredorActivityCommand plantDesignPartManagementCheckInventoryPart;
      ElredorActivityCommand plantDesignPartManagementCheckPurchasePart;
      ElredorActivityCommand plantDesignPartManagementCreateNewArticleVersion;
      /// <summary>
      /// GetModelSq is also declared in the plant object group. The two are separate fields.
      /// </summary>
      ElredorActivityCommand plantDesignPartManagementGetModelSq;
      ElredorActivityCommand plantDesignPartManagementGetPlantDesignPart;
      ElredorActivityCommand plantDesignPartManagementImportDesignParts;
      ElredorActivityCommand plantDesignPartManagementListISOUnitBase;
      /// <summary>
      /// ListManufacturerInfo, ListPartCatalog, ListPlantDesignPart and ListSupplierInfo each
      /// appear here and in the plant object group. Each copy is a distinct field with its own
      /// prefix.
      /// </summary>
      ElredorActivityCommand plantDesignPartManagementListManufacturerInfo;
      ElredorActivityCommand plantDesignPartManagementListPartCatalog;
      ElredorActivityCommand plantDesignPartManagementListPartManufacturer;
      ElredorActivityCommand plantDesignPartManagementListPlantArtCodeCollection;
      ElredorActivityCommand plantDesignPartManagementListPlantArticleCode;
      ElredorActivityCommand plantDesignPartManagementListPlantClass;
      ElredorActivityCommand plantDesignPartManagementListPlantDesignPart;
      /// <summary>
      /// ListPlantStandard also appears in the plant standard group. Both plant standard groups
      /// have their own field for it.
      /// </summary>
      ElredorActivityCommand plantDesignPartManagementListPlantStandard;
      ElredorActivityCommand plantDesignPartManagementListSupplierInfo;
      /// <summary>
      /// Making a design part available and unavailable are two separate operations, each with its
      /// own field, not one field with a flag.
      /// </summary>
      ElredorActivityCommand plantDesignPartManagementMakeAvailable;
      ElredorActivityCommand plantDesignPartManagementMakeUnavailable;
      ElredorActivityCommand plantDesignPartManagementPopulatePlantDesignPart;
      ElredorActivityCommand plantDesignPartManagementPreparePlantDesignPart;
      ElredorActivityCommand plantDesignPartManagementQueryPlantDesignPart;
      /// <summary>
      /// QueryPlantKeyLabelModel is declared three times: here, in the key label model group and in
      /// the plant object group. All three are independent fields.
      /// </summary>
      ElredorActivityCommand plantDesignPartManagementQueryPlantKeyLabelModel;
      ElredorActivityCommand plantDesignPartManagementSavePlantDesignPart;
      /// <summary>
      /// Six fields for identity separators. The interface and field prefix spell Seperator, while
      /// the import operation spells Separators. A search for either spelling finds only part of
      /// the group.
      /// </summary>
      ElredorActivityCommand plantIdentitySeperatorManagementGetPlantIdentitySeperator;
      ElredorActivityCommand plantIdentitySeperatorManagementImportIdentitySeparators;
      ElredorActivityCommand plantIdentitySeperatorManagementPopulatePlantIdentitySeperator;
      ElredorActivityCommand plantIdentitySeperatorManagementPreparePlantIdentitySeperator;
      ElredorActivityCommand plantIdentitySeperatorManagementQueryPlantIdentitySeperator;
      ElredorActivityCommand plantIdentitySeperatorManagementSavePlantIdentitySeperator;
      /// <summary>
      /// Seven fields for key label models. Besides the shared operations, it has
      /// ImportKeyLabelModels and ListPlantKeyLabelModel.
      /// </summary>
      ElredorActivityCommand plantKeyLabelModelManagementGetPlantKeyLabelModel;
      ElredorActivityCommand plantKeyLabelModelManagementImportKeyLabelModels;
      ElredorActivityCommand plantKeyLabelModelManagementListPlantKeyLabelModel;
      ElredorActivityCommand plantKeyLabelModelManagementPopulatePlantKeyLabelModel;
      ElredorActivityCommand plantKeyLabelModelManagementPreparePlantKeyLabelModel;
      ElredorActivityCommand plantKeyLabelModelManagementQueryPlantKeyLabelModel;
      ElredorActivityCommand plantKeyLabelModelManagementSavePlantKeyLabelModel;
      /// <summary>
      /// Eight fields for the plant object bill of material. Most use PlantArticleObject as the
      /// entity name instead of BillOfMaterial. There are three extras: ImportObjectBOM,
      /// InheritAdditionalPartFromDesignPart and QueryPurchPartSupplier.
      /// </summary>
      ElredorActivityCommand plantObjectBillOfMaterialManagementGetPlantArticleObject;
      ElredorActivityCommand plantObjectBillOfMaterialManagementImportObjectBOM;
      ElredorActivityCommand plantObjectBillOfMaterialManagementInheritAdditionalPartFromDesignPart;
      ElredorActivityCommand plantObjectBillOfMaterialManagementPopulatePlantArticleObject;
      ElredorActivityCommand plantObjectBillOfMaterialManagementPreparePlantArticleObject;
      ElredorActivityCommand plantObjectBillOfMaterialManagementQueryPlantArticleObject;
	  ElredorActivityCommand plantObjectBillOfMaterialManagementQueryPurchPartSupplier;

      ElredorActivityCommand plantObjectBillOfMaterialManagementSavePlantArticleObject;
      /// <summary>
      /// Six fields for object connections. The shared operations use PlantObjectConsist as the
      /// entity name, while the import is named ImportObjectConnections.
      /// </summary>
      ElredorActivityCommand plantObjectConnectionManagementGetPlantObjectConsist;
      ElredorActivityCommand plantObjectConnectionManagementImportObjectConnections;
      ElredorActivityCommand plantObjectConnectionManagementPopulatePlantObjectConsist;
      ElredorActivityCommand plantObjectConnectionManagementPreparePlantObjectConsist;
      ElredorActivityCommand plantObjectConnectionManagementQueryPlantObjectConsist;
      ElredorActivityCommand plantObjectConnectionManagementSavePlantObjectConsist;
      /// <summary>
      /// Fifty-five fields for IPlantObjectManagement, the largest group. It starts with
      /// GetAccountingCodePart ahead of CreateInquiry, so alphabetical order is not kept here
      /// either.
      /// </summary>
      ElredorActivityCommand plantObjectManagementGetAccountingCodePart;
      ElredorActivityCommand plantObjectManagementCreateInquiry;
      ElredorActivityCommand plantObjectManagementGetCompany;
      ElredorActivityCommand plantObjectManagementGetDefaultCurrency;
      ElredorActivityCommand plantObjectManagementGetDefaultSite;
      ElredorActivityCommand plantObjectManagementGetIdVersionByKeys;
      /// <summary>
      /// GetKeyA, GetKeyAValuesForObjects and GetKeyB, together with SplitKey further down, are
      /// four independent fields.
      /// </summary>
      ElredorActivityCommand plantObjectManagementGetKeyA;
      ElredorActivityCommand plantObjectManagementGetKeyAValuesForObjects;
      ElredorActivityCommand plantObjectManagementGetKeyB;
      ElredorActivityCommand plantObjectManagementGetModelSq;
      ElredorActivityCommand plantObjectManagementGetPlantObject;
      ElredorActivityCommand plantObjectManagementGetSite;
      ElredorActivityCommand plantObjectManagementGetUserAllowedSites;
      ElredorActivityCommand plantObjectManagementGetUserDefaultPlant;
      ElredorActivityCommand plantObjectManagementImportPlantObjects;
      ElredorActivityCommand plantObjectManagementListAccountingCodePartValue;
      ElredorActivityCommand plantObjectManagementListEquipmentCriticality;
      ElredorActivityCommand plantObjectManagementListEquipmentObjCategory;
      ElredorActivityCommand plantObjectManagementListEquipmentObjectGroup;
      ElredorActivityCommand plantObjectManagementListIsoCurrency;
      ElredorActivityCommand plantObjectManagementListManufacturerInfo;
      ElredorActivityCommand plantObjectManagementListPartCatalog;
      ElredorActivityCommand plantObjectManagementListPartSerialCatalog;
      ElredorActivityCommand plantObjectManagementListPlantDesignPart;
      ElredorActivityCommand plantObjectManagementListPlantObject;
      ElredorActivityCommand plantObjectManagementListPlantObjectBase;
      ElredorActivityCommand plantObjectManagementListPlantObjectClass;
      /// <summary>
      /// Four numbered code lookups, Code1Lov through Code4Lov, one field per number. A further
      /// numbered lookup would need its own field in this run.
      /// </summary>
      ElredorActivityCommand plantObjectManagementListPlantObjectCode1Lov;
      ElredorActivityCommand plantObjectManagementListPlantObjectCode2Lov;
      ElredorActivityCommand plantObjectManagementListPlantObjectCode3Lov;
      ElredorActivityCommand plantObjectManagementListPlantObjectCode4Lov;
      ElredorActivityCommand plantObjectManagementListPlantPlantBase;
      ElredorActivityCommand plantObjectManagementListPurchBuyer;
      ElredorActivityCommand plantObjectManagementListSupplierInfo;
      ElredorActivityCommand plantObjectManagementPopulatePlantObject;
      ElredorActivityCommand plantObjectManagementPreparePlantObject;
      ElredorActivityCommand plantObjectManagementQueryPlantClassRelationTwoWays;
      ElredorActivityCommand plantObjectManagementQueryPlantKeyLabelModel;
      ElredorActivityCommand plantObjectManagementQueryPlantObject;
      /// <summary>
      /// These five Query fields for purchasing, quotation, media and site data are not in
      /// alphabetical order.
      /// </summary>
      ElredorActivityCommand plantObjectManagementQueryPurchRequisition;
      ElredorActivityCommand plantObjectManagementQueryPurchReqLineParts;
      ElredorActivityCommand plantObjectManagementQueryRequestForOrderQuotation;
      ElredorActivityCommand plantObjectManagementQueryDefaultMediaItem;
      ElredorActivityCommand plantObjectManagementQueryUserSites;
      /// <summary>
      /// Saving with an empty site has its own field, distinct from SavePlantObject.
      /// </summary>
      ElredorActivityCommand plantObjectManagementSavePlantObject;
      ElredorActivityCommand plantObjectManagementSavePlantObjectWithEmptySite;
      /// <summary>
      /// SetCompleted and SetStateToCompleted both exist as distinct fields in this group.
      /// </summary>
      ElredorActivityCommand plantObjectManagementSetCompleted;
      /// <summary>
      /// Two state families follow. There are four SetOpStateTo fields (InOperation,
      /// OutOfOperation, PlannedForOperation, Scrapped) and three SetStateTo fields (Completed,
      /// ReDesign, Scrap). The operation-state family ends in Scrapped, while the state family ends
      /// in Scrap.
      /// </summary>
      ElredorActivityCommand plantObjectManagementSetOpStateToInOperation;
      ElredorActivityCommand plantObjectManagementSetOpStateToOutOfOperation;
      ElredorActivityCommand plantObjectManagementSetOpStateToPlannedForOperation;
      ElredorActivityCommand plantObjectManagementSetOpStateToScrapped;
      ElredorActivityCommand plantObjectManagementSetStateToCompleted;
      ElredorActivityCommand plantObjectManagementSetStateToReDesign;
      ElredorActivityCommand plantObjectManagementSetStateToScrap;
      ElredorActivityCommand plantObjectManagementSplitKey;
      /// <summary>
      /// Six fields for object relation types, using the shared operations plus
      /// ImportPlantObjectRelationTypes.
      /// </summary>
      ElredorActivityCommand plantObjectRelationTypeManagementGetPlantObjectRelationType;
      ElredorActivityCommand plantObjectRelationTypeManagementImportPlantObjectRelationTypes;
      ElredorActivityCommand plantObjectRelationTypeManagementPopulatePlantObjectRelationType;
      ElredorActivityCommand plantObjectRelationTypeManagementPreparePlantObjectRelationType;
      ElredorActivityCommand plantObjectRelationTypeManagementQueryPlantObjectRelationType;
      ElredorActivityCommand plantObjectRelationTypeManagementSavePlantObjectRelationType;
      /// <summary>
      /// Fifteen fields for object technical specifications. Alphanumeric and numeric values run in
      /// parallel: one pair each for import (TechAttrAlphaVal and TechAttrNumVal), modify, query
      /// and save. GetLuName is used as it stands.
      /// </summary>
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementGetLuName;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementGetTechnicalObjectSpecification;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementImportObjectTechnicalSpecs;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementImportTechAttrAlphaVal;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementImportTechAttrNumVal;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementModifyTechnicalSpecAlphanum;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementModifyTechnicalSpecNumeric;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementPopulateTechnicalObjectSpecification;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementPrepareTechnicalObjectSpecification;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementQueryTechnicalObjectSpecification;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementQueryTechnicalSpecAlphanum;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementQueryTechnicalSpecNumeric;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementSaveTechnicalObjectSpecification;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementSaveTechnicalSpecAlphanum;
      ElredorActivityCommand plantObjectTechnicalSpecificationManagementSaveTechnicalSpecNumeric;
      /// <summary>
      /// Nine fields for plants, with no Import operation. GetPlantStandard is also declared in the
      /// plant standard group. ListUserAllowedPlant comes before ListProjectPlantObjLov, out of
      /// alphabetical order.
      /// </summary>
      ElredorActivityCommand plantPlantManagementGetPlantPlant;
      ElredorActivityCommand plantPlantManagementGetPlantStandard;
      ElredorActivityCommand plantPlantManagementListUserAllowedPlant;
      ElredorActivityCommand plantPlantManagementListProjectPlantObjLov;
      ElredorActivityCommand plantPlantManagementPopulatePlantPlant;
      ElredorActivityCommand plantPlantManagementPreparePlantPlant;
      ElredorActivityCommand plantPlantManagementQueryPlantPlant;
      ElredorActivityCommand plantPlantManagementRemovePlant;
      ElredorActivityCommand plantPlantManagementSavePlantPlant;
      /// <summary>
      /// Six fields for plant standards. The plant group also has no Import operation among its
      /// fields.
      /// </summary>
      ElredorActivityCommand plantStandardManagementGetPlantStandard;
      ElredorActivityCommand plantStandardManagementListPlantStandard;
      ElredorActivityCommand plantStandardManagementPopulatePlantStandard;
      ElredorActivityCommand plantStandardManagementPreparePlantStandard;
      ElredorActivityCommand plantStandardManagementQueryPlantStandard;
      ElredorActivityCommand plantStandardManagementSavePlantStandard;
      /// <summary>
      /// Eight fields for technical class to article class relations. The next group mirrors them
      /// with Obj in place of Art, and both include RefreshTechClass.
      /// </summary>
      ElredorActivityCommand plantTechClassArtClassRelationManagementGetPlantClassArtTechClass;
      ElredorActivityCommand plantTechClassArtClassRelationManagementImportClassArtTechClass;
      ElredorActivityCommand plantTechClassArtClassRelationManagementListPlantClassArtTechClass;
      ElredorActivityCommand plantTechClassArtClassRelationManagementPopulatePlantClassArtTechClass;
      ElredorActivityCommand plantTechClassArtClassRelationManagementPreparePlantClassArtTechClass;
      ElredorActivityCommand plantTechClassArtClassRelationManagementQueryPlantClassArtTechClass;
      ElredorActivityCommand plantTechClassArtClassRelationManagementRefreshTechClass;
      ElredorActivityCommand plantTechClassArtClassRelationManagementSavePlantClassArtTechClass;
      /// <summary>
      /// Eight fields for technical class to object class relations. Each has an Art counterpart in
      /// the group above, and the prefixes keep the two RefreshTechClass fields apart.
      /// </summary>
      ElredorActivityCommand plantTechClassObjClassRelationManagementGetPlantClassObjTechClass;
      ElredorActivityCommand plantTechClassObjClassRelationManagementImportClassObjTechClass;
      ElredorActivityCommand plantTechClassObjClassRelationManagementListPlantClassObjTechClass;
      ElredorActivityCommand plantTechClassObjClassRelationManagementPopulatePlantClassObjTechClass;
      ElredorActivityCommand plantTechClassObjClassRelationManagementPreparePlantClassObjTechClass;
      ElredorActivityCommand plantTechClassObjClassRelationManagementQueryPlantClassObjTechClass;
      ElredorActivityCommand plantTechClassObjClassRelationManagementRefreshTechClass;
      ElredorActivityCommand plantTechClassObjClassRelationManagementSavePlantClassObjTechClass;
      /// <summary>
      /// Six fields for technical attribute definitions. The shared operations use
      /// TechnicalAttribStd as the entity name, while the import is named
      /// ImportTechnicalAttributeDefinition.
      /// </summary>
      ElredorActivityCommand plantTechnicalAttributeDefinitionManagementGetTechnicalAttribStd;
      ElredorActivityCommand plantTechnicalAttributeDefinitionManagementImportTechnicalAttributeDefinition;
      ElredorActivityCommand plantTechnicalAttributeDefinitionManagementPopulateTechnicalAttribStd;
      ElredorActivityCommand plantTechnicalAttributeDefinitionManagementPrepareTechnicalAttribStd;
      ElredorActivityCommand plantTechnicalAttributeDefinitionManagementQueryTechnicalAttribStd;
      ElredorActivityCommand plantTechnicalAttributeDefinitionManagementSaveTechnicalAttribStd;
      /// <summary>
      /// Six fields for technical class definitions, using the shared operations plus
      /// ImportTechnicalClasses.
      /// </summary>
      ElredorActivityCommand plantTechnicalClassDefinitionManagementGetTechnicalClass;
      ElredorActivityCommand plantTechnicalClassDefinitionManagementImportTechnicalClasses;
      ElredorActivityCommand plantTechnicalClassDefinitionManagementPopulateTechnicalClass;
      ElredorActivityCommand plantTechnicalClassDefinitionManagementPrepareTechnicalClass;
      ElredorActivityCommand plantTechnicalClassDefinitionManagementQueryTechnicalClass;
      ElredorActivityCommand plantTechnicalClassDefinitionManagementSaveTechnicalClass;
      /// <summary>
      /// Thirteen fields for technical class templates. This group spells AlphaNum with a capital
      /// N, while the specification group spells Alphanum. C# names are case-sensitive, so the two
      /// spellings are distinct identifiers.
      /// </summary>
      ElredorActivityCommand plantTechnicalClassTemplateManagementGetTechnicalTemplates;
      ElredorActivityCommand plantTechnicalClassTemplateManagementImportTechnicalClassTemplates;
      ElredorActivityCommand plantTechnicalClassTemplateManagementModifyTechnicalAttribAlphaNum;
      ElredorActivityCommand plantTechnicalClassTemplateManagementModifyTechnicalAttribNumeric;
      ElredorActivityCommand plantTechnicalClassTemplateManagementPopulateTechnicalTemplates;
      ElredorActivityCommand plantTechnicalClassTemplateManagementPrepareTechnicalAttribNumeric;
      ElredorActivityCommand plantTechnicalClassTemplateManagementPrepareTechnicalTemplates;
      ElredorActivityCommand plantTechnicalClassTemplateManagementQueryTechnicalAttribText;
      ElredorActivityCommand plantTechnicalClassTemplateManagementQueryTechnicalTemplates;
      ElredorActivityCommand plantTechnicalClassTemplateManagementSaveTechnicalAttribAlphaNum;
      ElredorActivityCommand plantTechnicalClassTemplateManagementSaveTechnicalAttribNumeric;
      ElredorActivityCommand plantTechnicalClassTemplateManagementSaveTechnicalAttributeValueDefinition;
      ElredorActivityCommand plantTechnicalClassTemplateManagementSaveTechnicalTemplates;
      /// <summary>
      /// Six fields for technical groups, using the shared operations plus
      /// ImportTechnicalGroupDefinitions.
      /// </summary>
      ElredorActivityCommand plantTechnicalGroupManagementGetTechnicalGroup;
      ElredorActivityCommand plantTechnicalGroupManagementImportTechnicalGroupDefinitions;
      ElredorActivityCommand plantTechnicalGroupManagementPopulateTechnicalGroup;
      ElredorActivityCommand plantTechnicalGroupManagementPrepareTechnicalGroup;
      ElredorActivityCommand plantTechnicalGroupManagementQueryTechnicalGroup;
      ElredorActivityCommand plantTechnicalGroupManagementSaveTechnicalGroup;
      /// <summary>
      /// Four fields for ISO units of measure: Get, Prepare, Query and Save. There is no Populate
      /// or Import field.
      /// </summary>
      ElredorActivityCommand plantUnitOfMeasureManagementGetISOUnit;
      ElredorActivityCommand plantUnitOfMeasureManagementPrepareISOUnit;
      ElredorActivityCommand plantUnitOfMeasureManagementQueryISOUnit;
      ElredorActivityCommand plantUnitOfMeasureManagementSaveISOUnit;
      /// <summary>
      /// The last group, for ISupplierManagement, the last interface listed, holds only
      /// QuerySupplierInfo.
      /// </summary>
      ElredorActivityCommand supplierManagementQuerySupplierInfo;

      #endregion
   }
}
