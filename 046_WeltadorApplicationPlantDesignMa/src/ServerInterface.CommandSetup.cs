#region Using statements

using System.Xml.Serialization;
using System.Windows.Forms;
using Weltador.Application.PlantDesignManagement;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Core;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Feature;
using Weltador.Application.PlantDesignManagement;

#endregion

namespace Weltador.Application.PlantDesignManagement
{
   #region ServerInterface

   public partial class ServerInterface : ElredorActivityHandlerBase, IManufacturerManagement, IPlantClassArtKeyModelManagement, IPlantClassManagement, IPlantClassObjKeyModelManagement, IPlantClassPropertiesManagement, IPlantClassRelationManagement, IPlantDesignPartBillOfMaterialManagement, IPlantDesignPartManagement, IPlantIdentitySeperatorManagement, IPlantKeyLabelModelManagement, IPlantObjectBillOfMaterialManagement, IPlantObjectConnectionManagement, IPlantObjectManagement, IPlantObjectRelationTypeManagement, IPlantObjectTechnicalSpecificationManagement, IPlantPlantManagement, IPlantStandardManagement, IPlantTechClassArtClassRelationManagement, IPlantTechClassObjClassRelationManagement, IPlantTechnicalAttributeDefinitionManagement, IPlantTechnicalClassDefinitionManagement, IPlantTechnicalClassTemplateManagement, IPlantTechnicalGroupManagement, IPlantUnitOfMeasureManagement, ISupplierManagement
    {

      #region ServerInterface Constructor

      /// <summary>
      /// Builds one activity command for every server operation the implemented management
      /// interfaces expose. Every command gets the same context that is passed to the base handler,
      /// so all calls from this instance run under one activity context. Each field is assigned
      /// only here, so a command added to an interface needs its assignment added in this
      /// constructor too.
      /// </summary>
      public ServerInterface(ElredorActivityContext ctx) : base(ctx)
      {
         //Initialize activity commands
         manufacturerManagementGetManufacturers = new ElredorActivityCommand(ctx,"ManufacturerManagement.GetManufacturers");
         // Each name has the form "Service.Operation". The text before the dot groups the call
         // under its management service, and the text after it names the operation. Both parts
         // must match the server's names character for character, because the string is what
         // selects the operation.
         plantClassArtKeyModelManagementGetPlantClassArtKeyModel = new ElredorActivityCommand(ctx,"PlantClassArtKeyModelManagement.GetPlantClassArtKeyModel");
         // A field name is the service name with its first letter in lower case, followed by the
         // operation name, so "PlantClassArtKeyModelManagement.ImportClassArtKeyModels" gives
         // plantClassArtKeyModelManagementImportClassArtKeyModels. Keeping this rule for a new
         // command means the field for any operation can be found from its string, and the string
         // from its field.
         plantClassArtKeyModelManagementImportClassArtKeyModels = new ElredorActivityCommand(ctx,"PlantClassArtKeyModelManagement.ImportClassArtKeyModels");
         // ListKeyLabelModel is registered again under PlantClassObjKeyModelManagement further
         // down, as a separate command. The key label model service itself uses the name
         // ListPlantKeyLabelModel instead.
         plantClassArtKeyModelManagementListKeyLabelModel = new ElredorActivityCommand(ctx,"PlantClassArtKeyModelManagement.ListKeyLabelModel");
         // Within each service the commands follow one lifecycle set: Get, Populate, Prepare,
         // Query and Save, plus Import and List variants where a service has them. A new entity
         // service should register the same set so the interface members it implements all have a
         // command.
         plantClassArtKeyModelManagementPopulatePlantClassArtKeyModel = new ElredorActivityCommand(ctx,"PlantClassArtKeyModelManagement.PopulatePlantClassArtKeyModel");
         // With Get, Import, List and Populate above, these three give the Art key model service
         // seven commands in all.
         plantClassArtKeyModelManagementPreparePlantClassArtKeyModel = new ElredorActivityCommand(ctx,"PlantClassArtKeyModelManagement.PreparePlantClassArtKeyModel");
         plantClassArtKeyModelManagementQueryPlantClassArtKeyModel = new ElredorActivityCommand(ctx,"PlantClassArtKeyModelManagement.QueryPlantClassArtKeyModel");
         plantClassArtKeyModelManagementSavePlantClassArtKeyModel = new ElredorActivityCommand(ctx,"PlantClassArtKeyModelManagement.SavePlantClassArtKeyModel");
         // This starts the PlantClassManagement commands. Several of these operation names, such
         // as ListPlantClass and QueryPlantClassRelationTwoWays, also appear under other services
         // further down. The service prefix keeps them as separate commands, so each field must
         // keep its own prefix.
         plantClassManagementCopyClass = new ElredorActivityCommand(ctx,"PlantClassManagement.CopyClass");
         // PlantClassManagement registers 19 commands, which puts it third after
         // PlantObjectManagement and PlantDesignPartManagement. Besides the lifecycle set it has
         // CopyClass, two imports, ten List operations and QueryPlantClassRelationTwoWays.
         plantClassManagementGetPlantClass = new ElredorActivityCommand(ctx,"PlantClassManagement.GetPlantClass");
         // ImportClassParent and ImportPlantClasses are two separate registered imports. One name
         // is singular and the other plural, and neither string can be formed from the other.
         plantClassManagementImportClassParent = new ElredorActivityCommand(ctx,"PlantClassManagement.ImportClassParent");
         plantClassManagementImportPlantClasses = new ElredorActivityCommand(ctx,"PlantClassManagement.ImportPlantClasses");
         // ListArtKeyModel here and ListObjKeyModel below follow the Art and Obj split of the two
         // key model services, one command each, both registered under the class service.
         plantClassManagementListArtKeyModel = new ElredorActivityCommand(ctx,"PlantClassManagement.ListArtKeyModel");
         // ListEquipmentObjLevel and ListEquipmentObjLevelAll are different operation strings. The
         // All suffix is part of the name, so leaving it out selects the other operation.
         plantClassManagementListEquipmentObjLevel = new ElredorActivityCommand(ctx,"PlantClassManagement.ListEquipmentObjLevel");
         plantClassManagementListEquipmentObjLevelAll = new ElredorActivityCommand(ctx,"PlantClassManagement.ListEquipmentObjLevelAll");
         plantClassManagementListEquipmentObjType = new ElredorActivityCommand(ctx,"PlantClassManagement.ListEquipmentObjType");
         // Three milestone lists are registered under this service: ListMilestone,
         // ListPlantMilestone and ListPlantMilestoneProfile, each with its own field.
         plantClassManagementListMilestone = new ElredorActivityCommand(ctx,"PlantClassManagement.ListMilestone");
         plantClassManagementListObjKeyModel = new ElredorActivityCommand(ctx,"PlantClassManagement.ListObjKeyModel");
         plantClassManagementListPlantClass = new ElredorActivityCommand(ctx,"PlantClassManagement.ListPlantClass");
         plantClassManagementListPlantMilestone = new ElredorActivityCommand(ctx,"PlantClassManagement.ListPlantMilestone");
         plantClassManagementListPlantMilestoneProfile = new ElredorActivityCommand(ctx,"PlantClassManagement.ListPlantMilestoneProfile");
         // ListPlantTechnicalClass is the only technical class list in this constructor. The
         // technical class definition service further down has no List command of its own.
         plantClassManagementListPlantTechnicalClass = new ElredorActivityCommand(ctx,"PlantClassManagement.ListPlantTechnicalClass");
         plantClassManagementPopulatePlantClass = new ElredorActivityCommand(ctx,"PlantClassManagement.PopulatePlantClass");
         plantClassManagementPreparePlantClass = new ElredorActivityCommand(ctx,"PlantClassManagement.PreparePlantClass");
         plantClassManagementQueryPlantClass = new ElredorActivityCommand(ctx,"PlantClassManagement.QueryPlantClass");
         // The same operation name is registered again under PlantObjectManagement. The two fields
         // call different services even though the method part is identical.
         plantClassManagementQueryPlantClassRelationTwoWays = new ElredorActivityCommand(ctx,"PlantClassManagement.QueryPlantClassRelationTwoWays");
         plantClassManagementSavePlantClass = new ElredorActivityCommand(ctx,"PlantClassManagement.SavePlantClass");
         // PlantClassObjKeyModelManagement mirrors the Art key model service above, with Obj in
         // place of Art in every name, and registers the same seven commands: Get, Import, List,
         // Populate, Prepare, Query and Save.
         plantClassObjKeyModelManagementGetPlantClassObjKeyModel = new ElredorActivityCommand(ctx,"PlantClassObjKeyModelManagement.GetPlantClassObjKeyModel");
         plantClassObjKeyModelManagementImportClassObjKeyModels = new ElredorActivityCommand(ctx,"PlantClassObjKeyModelManagement.ImportClassObjKeyModels");
         plantClassObjKeyModelManagementListKeyLabelModel = new ElredorActivityCommand(ctx,"PlantClassObjKeyModelManagement.ListKeyLabelModel");
         plantClassObjKeyModelManagementPopulatePlantClassObjKeyModel = new ElredorActivityCommand(ctx,"PlantClassObjKeyModelManagement.PopulatePlantClassObjKeyModel");
         plantClassObjKeyModelManagementPreparePlantClassObjKeyModel = new ElredorActivityCommand(ctx,"PlantClassObjKeyModelManagement.PreparePlantClassObjKeyModel");
         plantClassObjKeyModelManagementQueryPlantClassObjKeyModel = new ElredorActivityCommand(ctx,"PlantClassObjKeyModelManagement.QueryPlantClassObjKeyModel");
         plantClassObjKeyModelManagementSavePlantClassObjKeyModel = new ElredorActivityCommand(ctx,"PlantClassObjKeyModelManagement.SavePlantClassObjKeyModel");
         // PlantClassPropertiesManagement registers seven commands, beginning with
         // DeleteRecordTypeProperty. Apart from RemovePlant further down, no other operation in
         // this constructor has a name that begins with Delete or Remove.
         plantClassPropertiesManagementDeleteRecordTypeProperty = new ElredorActivityCommand(ctx,"PlantClassPropertiesManagement.DeleteRecordTypeProperty");
         plantClassPropertiesManagementGetPlantClassProperties = new ElredorActivityCommand(ctx,"PlantClassPropertiesManagement.GetPlantClassProperties");
         plantClassPropertiesManagementImportClassProperties = new ElredorActivityCommand(ctx,"PlantClassPropertiesManagement.ImportClassProperties");
         plantClassPropertiesManagementPopulatePlantClassProperties = new ElredorActivityCommand(ctx,"PlantClassPropertiesManagement.PopulatePlantClassProperties");
         plantClassPropertiesManagementPreparePlantClassProperties = new ElredorActivityCommand(ctx,"PlantClassPropertiesManagement.PreparePlantClassProperties");
         plantClassPropertiesManagementQueryPlantClassProperties = new ElredorActivityCommand(ctx,"PlantClassPropertiesManagement.QueryPlantClassProperties");
         plantClassPropertiesManagementSavePlantClassProperties = new ElredorActivityCommand(ctx,"PlantClassPropertiesManagement.SavePlantClassProperties");
         // PlantClassRelationManagement has the lifecycle set and one import here, plus
         // GetStaticRelationList after them: seven commands, and no List command.
         plantClassRelationManagementGetPlantClassRelation = new ElredorActivityCommand(ctx,"PlantClassRelationManagement.GetPlantClassRelation");
         plantClassRelationManagementImportPlantClassRelations = new ElredorActivityCommand(ctx,"PlantClassRelationManagement.ImportPlantClassRelations");
         plantClassRelationManagementPopulatePlantClassRelation = new ElredorActivityCommand(ctx,"PlantClassRelationManagement.PopulatePlantClassRelation");
         plantClassRelationManagementPreparePlantClassRelation = new ElredorActivityCommand(ctx,"PlantClassRelationManagement.PreparePlantClassRelation");
         plantClassRelationManagementQueryPlantClassRelation = new ElredorActivityCommand(ctx,"PlantClassRelationManagement.QueryPlantClassRelation");
         plantClassRelationManagementSavePlantClassRelation = new ElredorActivityCommand(ctx,"PlantClassRelationManagement.SavePlantClassRelation");
         // This name has a space after the comma, unlike most lines. That does not change the
         // string, so the registration is the same as its neighbours.
         plantClassRelationManagementGetStaticRelationList = new ElredorActivityCommand(ctx, "PlantClassRelationManagement.GetStaticRelationList");
         // The design part bill of material service has six commands: the lifecycle set plus one
         // import, named with the short form BOM. The object bill of material service further down
         // uses the same short form in ImportObjectBOM.
         plantDesignPartBillOfMaterialManagementGetPlantDesignPartBillOfMaterial = new ElredorActivityCommand(ctx,"PlantDesignPartBillOfMaterialManagement.GetPlantDesignPartBillOfMaterial");
         plantDesignPartBillOfMaterialManagementImportDesignPartBOM = new ElredorActivityCommand(ctx,"PlantDesignPartBillOfMaterialManagement.ImportDesignPartBOM");
         plantDesignPartBillOfMaterialManagementPopulatePlantDesignPartBillOfMaterial = new ElredorActivityCommand(ctx,"PlantDesignPartBillOfMaterialManagement.PopulatePlantDesignPartBillOfMaterial");
         plantDesignPartBillOfMaterialManagementPreparePlantDesignPartBillOfMaterial = new ElredorActivityCommand(ctx,"PlantDesignPartBillOfMaterialManagement.PreparePlantDesignPartBillOfMaterial");
         plantDesignPartBillOfMaterialManagementQueryPlantDesignPartBillOfMaterial = new ElredorActivityCommand(ctx,"PlantDesignPartBillOfMaterialManagement.QueryPlantDesignPartBillOfMaterial");
         plantDesignPartBillOfMaterialManagementSavePlantDesignPartBillOfMaterial = new ElredorActivityCommand(ctx,"PlantDesignPartBillOfMaterialManagement.SavePlantDesignPartBillOfMaterial");
         // PlantDesignPartManagement registers 23 commands. CheckInventoryPart and
         // CheckPurchasePart are two separate checks, each with its own operation string and
         // field.
         plantDesignPartManagementCheckInventoryPart = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.CheckInventoryPart");
         plantDesignPartManagementCheckPurchasePart = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.CheckPurchasePart");
         // CreateNewArticleVersion and CreateInquiry in the object service are the only operations
         // in this constructor whose names begin with Create.
         plantDesignPartManagementCreateNewArticleVersion = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.CreateNewArticleVersion");
         // GetModelSq is also registered under PlantObjectManagement. Which field a caller uses
         // decides which service answers.
         plantDesignPartManagementGetModelSq = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.GetModelSq");
         plantDesignPartManagementGetPlantDesignPart = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.GetPlantDesignPart");
         plantDesignPartManagementImportDesignParts = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.ImportDesignParts");
         // The ISO unit list is requested through this design part service as ListISOUnitBase, and
         // not through the unit of measure service.
         plantDesignPartManagementListISOUnitBase = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.ListISOUnitBase");
         // ListManufacturerInfo and ListPartCatalog are both registered again under
         // PlantObjectManagement. Each pair shares an operation name, but the two commands in a
         // pair are separate and address different services.
         plantDesignPartManagementListManufacturerInfo = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.ListManufacturerInfo");
         plantDesignPartManagementListPartCatalog = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.ListPartCatalog");
         plantDesignPartManagementListPartManufacturer = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.ListPartManufacturer");
         // ListPlantArtCodeCollection uses the short form Art and ListPlantArticleCode the full
         // word Article. They are two different operations, and both strings have to stay as
         // written.
         plantDesignPartManagementListPlantArtCodeCollection = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.ListPlantArtCodeCollection");
         plantDesignPartManagementListPlantArticleCode = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.ListPlantArticleCode");
         // This is a separate command from plantClassManagementListPlantClass because its service
         // prefix differs.
         plantDesignPartManagementListPlantClass = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.ListPlantClass");
         // ListPlantDesignPart is registered again under PlantObjectManagement, and
         // ListPlantStandard again under PlantStandardManagement. Each of these fields addresses
         // only the service in its own prefix.
         plantDesignPartManagementListPlantDesignPart = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.ListPlantDesignPart");
         plantDesignPartManagementListPlantStandard = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.ListPlantStandard");
         plantDesignPartManagementListSupplierInfo = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.ListSupplierInfo");
         // MakeAvailable and MakeUnavailable are two separate commands. The direction is chosen by
         // choosing the field.
         plantDesignPartManagementMakeAvailable = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.MakeAvailable");
         plantDesignPartManagementMakeUnavailable = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.MakeUnavailable");
         plantDesignPartManagementPopulatePlantDesignPart = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.PopulatePlantDesignPart");
         plantDesignPartManagementPreparePlantDesignPart = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.PreparePlantDesignPart");
         plantDesignPartManagementQueryPlantDesignPart = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.QueryPlantDesignPart");
         // QueryPlantKeyLabelModel exists under three services: PlantDesignPartManagement,
         // PlantKeyLabelModelManagement and PlantObjectManagement. Each is its own command object.
         plantDesignPartManagementQueryPlantKeyLabelModel = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.QueryPlantKeyLabelModel");
         plantDesignPartManagementSavePlantDesignPart = new ElredorActivityCommand(ctx,"PlantDesignPartManagement.SavePlantDesignPart");
         // "Seperator" is spelled this way in the service name, the field names and the interface
         // name. The import operation below uses "Separators". Both spellings are part of the
         // registered strings and have to stay as written for the calls to resolve.
         plantIdentitySeperatorManagementGetPlantIdentitySeperator = new ElredorActivityCommand(ctx,"PlantIdentitySeperatorManagement.GetPlantIdentitySeperator");
         // With the Get command above, the identity separator service has six commands: the
         // lifecycle set plus one import.
         plantIdentitySeperatorManagementImportIdentitySeparators = new ElredorActivityCommand(ctx,"PlantIdentitySeperatorManagement.ImportIdentitySeparators");
         plantIdentitySeperatorManagementPopulatePlantIdentitySeperator = new ElredorActivityCommand(ctx,"PlantIdentitySeperatorManagement.PopulatePlantIdentitySeperator");
         plantIdentitySeperatorManagementPreparePlantIdentitySeperator = new ElredorActivityCommand(ctx,"PlantIdentitySeperatorManagement.PreparePlantIdentitySeperator");
         plantIdentitySeperatorManagementQueryPlantIdentitySeperator = new ElredorActivityCommand(ctx,"PlantIdentitySeperatorManagement.QueryPlantIdentitySeperator");
         plantIdentitySeperatorManagementSavePlantIdentitySeperator = new ElredorActivityCommand(ctx,"PlantIdentitySeperatorManagement.SavePlantIdentitySeperator");
         // PlantKeyLabelModelManagement registers seven commands. Its list operation is
         // ListPlantKeyLabelModel, while the two key model services register ListKeyLabelModel.
         plantKeyLabelModelManagementGetPlantKeyLabelModel = new ElredorActivityCommand(ctx,"PlantKeyLabelModelManagement.GetPlantKeyLabelModel");
         plantKeyLabelModelManagementImportKeyLabelModels = new ElredorActivityCommand(ctx,"PlantKeyLabelModelManagement.ImportKeyLabelModels");
         plantKeyLabelModelManagementListPlantKeyLabelModel = new ElredorActivityCommand(ctx,"PlantKeyLabelModelManagement.ListPlantKeyLabelModel");
         plantKeyLabelModelManagementPopulatePlantKeyLabelModel = new ElredorActivityCommand(ctx,"PlantKeyLabelModelManagement.PopulatePlantKeyLabelModel");
         plantKeyLabelModelManagementPreparePlantKeyLabelModel = new ElredorActivityCommand(ctx,"PlantKeyLabelModelManagement.PreparePlantKeyLabelModel");
         plantKeyLabelModelManagementQueryPlantKeyLabelModel = new ElredorActivityCommand(ctx,"PlantKeyLabelModelManagement.QueryPlantKeyLabelModel");
         plantKeyLabelModelManagementSavePlantKeyLabelModel = new ElredorActivityCommand(ctx,"PlantKeyLabelModelManagement.SavePlantKeyLabelModel");
         // The fields of this BillOfMaterial service are named after PlantArticleObject, not after
         // the service. Looking these commands up by the service's entity name will not find them.
         plantObjectBillOfMaterialManagementGetPlantArticleObject = new ElredorActivityCommand(ctx,"PlantObjectBillOfMaterialManagement.GetPlantArticleObject");
         // With the Get command above, this service registers eight commands.
         // InheritAdditionalPartFromDesignPart and QueryPurchPartSupplier are the two that fall
         // outside the lifecycle and import set.
         plantObjectBillOfMaterialManagementImportObjectBOM = new ElredorActivityCommand(ctx,"PlantObjectBillOfMaterialManagement.ImportObjectBOM");
         plantObjectBillOfMaterialManagementInheritAdditionalPartFromDesignPart = new ElredorActivityCommand(ctx,"PlantObjectBillOfMaterialManagement.InheritAdditionalPartFromDesignPart");
         plantObjectBillOfMaterialManagementPopulatePlantArticleObject = new ElredorActivityCommand(ctx,"PlantObjectBillOfMaterialManagement.PopulatePlantArticleObject");
         plantObjectBillOfMaterialManagementPreparePlantArticleObject = new ElredorActivityCommand(ctx,"PlantObjectBillOfMaterialManagement.PreparePlantArticleObject");
         plantObjectBillOfMaterialManagementQueryPlantArticleObject = new ElredorActivityCommand(ctx,"PlantObjectBillOfMaterialManagement.QueryPlantArticleObject");
         // The name QueryPurchPartSupplier matches the PurchPartSupplier view class, which comes
         // with a table, a data set and a cursor.
         plantObjectBillOfMaterialManagementQueryPurchPartSupplier = new ElredorActivityCommand(ctx,"PlantObjectBillOfMaterialManagement.QueryPurchPartSupplier");
         plantObjectBillOfMaterialManagementSavePlantArticleObject = new ElredorActivityCommand(ctx,"PlantObjectBillOfMaterialManagement.SavePlantArticleObject");
         // The connection service's operations are named PlantObjectConsist, not Connection. The
         // field names follow the operation names.
         plantObjectConnectionManagementGetPlantObjectConsist = new ElredorActivityCommand(ctx,"PlantObjectConnectionManagement.GetPlantObjectConsist");
         // With the Get command above, the connection service has six commands: the lifecycle set
         // plus ImportObjectConnections, which is the only one of them to use the word
         // Connections.
         plantObjectConnectionManagementImportObjectConnections = new ElredorActivityCommand(ctx,"PlantObjectConnectionManagement.ImportObjectConnections");
         plantObjectConnectionManagementPopulatePlantObjectConsist = new ElredorActivityCommand(ctx,"PlantObjectConnectionManagement.PopulatePlantObjectConsist");
         plantObjectConnectionManagementPreparePlantObjectConsist = new ElredorActivityCommand(ctx,"PlantObjectConnectionManagement.PreparePlantObjectConsist");
         plantObjectConnectionManagementQueryPlantObjectConsist = new ElredorActivityCommand(ctx,"PlantObjectConnectionManagement.QueryPlantObjectConsist");
         plantObjectConnectionManagementSavePlantObjectConsist = new ElredorActivityCommand(ctx,"PlantObjectConnectionManagement.SavePlantObjectConsist");
         // PlantObjectManagement is the largest service here, with 55 commands running from
         // CreateInquiry to SplitKey. Its commands include the lifecycle set, several Get lookups,
         // 20 List operations, extra Query operations and two groups of state commands.
         plantObjectManagementCreateInquiry = new ElredorActivityCommand(ctx,"PlantObjectManagement.CreateInquiry");
         // GetAccountingCodePart here and ListAccountingCodePartValue further down are separate
         // operations on the accounting code part, each with its own field.
         plantObjectManagementGetAccountingCodePart = new ElredorActivityCommand(ctx,"PlantObjectManagement.GetAccountingCodePart");
         // GetCompany, GetDefaultCurrency and GetDefaultSite are three separate Get operations.
         // For currency there is also the separate ListIsoCurrency command further down.
         plantObjectManagementGetCompany = new ElredorActivityCommand(ctx,"PlantObjectManagement.GetCompany");
         plantObjectManagementGetDefaultCurrency = new ElredorActivityCommand(ctx,"PlantObjectManagement.GetDefaultCurrency");
         plantObjectManagementGetDefaultSite = new ElredorActivityCommand(ctx,"PlantObjectManagement.GetDefaultSite");
         plantObjectManagementGetIdVersionByKeys = new ElredorActivityCommand(ctx,"PlantObjectManagement.GetIdVersionByKeys");
         // GetKeyA and GetKeyB are registered as separate operations from GetKeyAValuesForObjects.
         // The latter is a distinct server call, not an overload.
         plantObjectManagementGetKeyA = new ElredorActivityCommand(ctx,"PlantObjectManagement.GetKeyA");
         plantObjectManagementGetKeyAValuesForObjects = new ElredorActivityCommand(ctx,"PlantObjectManagement.GetKeyAValuesForObjects");
         plantObjectManagementGetKeyB = new ElredorActivityCommand(ctx,"PlantObjectManagement.GetKeyB");
         plantObjectManagementGetModelSq = new ElredorActivityCommand(ctx,"PlantObjectManagement.GetModelSq");
         plantObjectManagementGetPlantObject = new ElredorActivityCommand(ctx,"PlantObjectManagement.GetPlantObject");
         // Site operations in this service are spread over four commands: GetDefaultSite, GetSite,
         // GetUserAllowedSites and QueryUserSites. The plant service further down has
         // ListUserAllowedPlant for plants.
         plantObjectManagementGetSite = new ElredorActivityCommand(ctx,"PlantObjectManagement.GetSite");
         plantObjectManagementGetUserAllowedSites = new ElredorActivityCommand(ctx,"PlantObjectManagement.GetUserAllowedSites");
         plantObjectManagementGetUserDefaultPlant = new ElredorActivityCommand(ctx,"PlantObjectManagement.GetUserDefaultPlant");
         plantObjectManagementImportPlantObjects = new ElredorActivityCommand(ctx,"PlantObjectManagement.ImportPlantObjects");
         plantObjectManagementListAccountingCodePartValue = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListAccountingCodePartValue");
         // The short Obj in ListEquipmentObjCategory and the full Object in
         // ListEquipmentObjectGroup are both part of the registered strings.
         // ListEquipmentCriticality is a third, separate equipment list.
         plantObjectManagementListEquipmentCriticality = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListEquipmentCriticality");
         plantObjectManagementListEquipmentObjCategory = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListEquipmentObjCategory");
         plantObjectManagementListEquipmentObjectGroup = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListEquipmentObjectGroup");
         plantObjectManagementListIsoCurrency = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListIsoCurrency");
         plantObjectManagementListManufacturerInfo = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListManufacturerInfo");
         plantObjectManagementListPartCatalog = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListPartCatalog");
         plantObjectManagementListPartSerialCatalog = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListPartSerialCatalog");
         plantObjectManagementListPlantDesignPart = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListPlantDesignPart");
         // ListPlantObject, ListPlantObjectBase and ListPlantObjectClass are three distinct
         // operations, since the Base and Class suffixes belong to the names. ListPlantPlantBase
         // below uses the same Base form for plants.
         plantObjectManagementListPlantObject = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListPlantObject");
         plantObjectManagementListPlantObjectBase = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListPlantObjectBase");
         plantObjectManagementListPlantObjectClass = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListPlantObjectClass");
         // The four code lists are numbered 1 to 4, one command each. No command here takes the
         // number as a value, so a further code list would need its own field and its own string.
         plantObjectManagementListPlantObjectCode1Lov = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListPlantObjectCode1Lov");
         plantObjectManagementListPlantObjectCode2Lov = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListPlantObjectCode2Lov");
         plantObjectManagementListPlantObjectCode3Lov = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListPlantObjectCode3Lov");
         plantObjectManagementListPlantObjectCode4Lov = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListPlantObjectCode4Lov");
         plantObjectManagementListPlantPlantBase = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListPlantPlantBase");
         // ListPurchBuyer uses the entity name of the PurchBuyer view class and its cursor.
         plantObjectManagementListPurchBuyer = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListPurchBuyer");
         plantObjectManagementListSupplierInfo = new ElredorActivityCommand(ctx,"PlantObjectManagement.ListSupplierInfo");
         plantObjectManagementPopulatePlantObject = new ElredorActivityCommand(ctx,"PlantObjectManagement.PopulatePlantObject");
         plantObjectManagementPreparePlantObject = new ElredorActivityCommand(ctx,"PlantObjectManagement.PreparePlantObject");
         plantObjectManagementQueryPlantClassRelationTwoWays = new ElredorActivityCommand(ctx,"PlantObjectManagement.QueryPlantClassRelationTwoWays");
         plantObjectManagementQueryPlantKeyLabelModel = new ElredorActivityCommand(ctx,"PlantObjectManagement.QueryPlantKeyLabelModel");
         plantObjectManagementQueryPlantObject = new ElredorActivityCommand(ctx,"PlantObjectManagement.QueryPlantObject");
         // These three Query operations carry the names of the PurchRequisition, PurchReqLineParts
         // and RequestForOrderQuotation view classes, each of which comes with a table, a data set
         // and a cursor.
         plantObjectManagementQueryPurchRequisition = new ElredorActivityCommand(ctx,"PlantObjectManagement.QueryPurchRequisition");
         plantObjectManagementQueryPurchReqLineParts = new ElredorActivityCommand(ctx,"PlantObjectManagement.QueryPurchReqLineParts");
         plantObjectManagementQueryRequestForOrderQuotation = new ElredorActivityCommand(ctx,"PlantObjectManagement.QueryRequestForOrderQuotation");
         plantObjectManagementQueryDefaultMediaItem = new ElredorActivityCommand(ctx,"PlantObjectManagement.QueryDefaultMediaItem");
         plantObjectManagementQueryUserSites = new ElredorActivityCommand(ctx,"PlantObjectManagement.QueryUserSites");
         plantObjectManagementSavePlantObject = new ElredorActivityCommand(ctx,"PlantObjectManagement.SavePlantObject");
         // SavePlantObjectWithEmptySite is registered as its own operation rather than as a flag
         // on SavePlantObject. Callers pick the behaviour by choosing the field.
         plantObjectManagementSavePlantObjectWithEmptySite = new ElredorActivityCommand(ctx,"PlantObjectManagement.SavePlantObjectWithEmptySite");
         // SetCompleted and SetStateToCompleted are two different registered operations. The
         // SetOpState commands form a separate group from the SetState commands.
         plantObjectManagementSetCompleted = new ElredorActivityCommand(ctx,"PlantObjectManagement.SetCompleted");
         // The four operating state commands move to InOperation, OutOfOperation,
         // PlannedForOperation or Scrapped. Each target state is its own operation string, so a
         // new state needs a new field and a new registration.
         plantObjectManagementSetOpStateToInOperation = new ElredorActivityCommand(ctx,"PlantObjectManagement.SetOpStateToInOperation");
         plantObjectManagementSetOpStateToOutOfOperation = new ElredorActivityCommand(ctx,"PlantObjectManagement.SetOpStateToOutOfOperation");
         plantObjectManagementSetOpStateToPlannedForOperation = new ElredorActivityCommand(ctx,"PlantObjectManagement.SetOpStateToPlannedForOperation");
         plantObjectManagementSetOpStateToScrapped = new ElredorActivityCommand(ctx,"PlantObjectManagement.SetOpStateToScrapped");
         // The three SetState commands cover Completed, ReDesign and Scrap. The operating state
         // command above ends in Scrapped and this one in Scrap, so the strings differ and neither
         // can stand in for the other.
         plantObjectManagementSetStateToCompleted = new ElredorActivityCommand(ctx,"PlantObjectManagement.SetStateToCompleted");
         plantObjectManagementSetStateToReDesign = new ElredorActivityCommand(ctx,"PlantObjectManagement.SetStateToReDesign");
         plantObjectManagementSetStateToScrap = new ElredorActivityCommand(ctx,"PlantObjectManagement.SetStateToScrap");
         // SplitKey is the last PlantObjectManagement command and belongs to neither state group.
         plantObjectManagementSplitKey = new ElredorActivityCommand(ctx,"PlantObjectManagement.SplitKey");
         // The object relation type service has six commands: the lifecycle set plus
         // ImportPlantObjectRelationTypes.
         plantObjectRelationTypeManagementGetPlantObjectRelationType = new ElredorActivityCommand(ctx,"PlantObjectRelationTypeManagement.GetPlantObjectRelationType");
         plantObjectRelationTypeManagementImportPlantObjectRelationTypes = new ElredorActivityCommand(ctx,"PlantObjectRelationTypeManagement.ImportPlantObjectRelationTypes");
         plantObjectRelationTypeManagementPopulatePlantObjectRelationType = new ElredorActivityCommand(ctx,"PlantObjectRelationTypeManagement.PopulatePlantObjectRelationType");
         plantObjectRelationTypeManagementPreparePlantObjectRelationType = new ElredorActivityCommand(ctx,"PlantObjectRelationTypeManagement.PreparePlantObjectRelationType");
         plantObjectRelationTypeManagementQueryPlantObjectRelationType = new ElredorActivityCommand(ctx,"PlantObjectRelationTypeManagement.QueryPlantObjectRelationType");
         plantObjectRelationTypeManagementSavePlantObjectRelationType = new ElredorActivityCommand(ctx,"PlantObjectRelationTypeManagement.SavePlantObjectRelationType");
         // The technical specification service registers separate Alphanum and Numeric variants
         // for Query, Modify and Save. A value kind is handled by choosing the matching command.
         plantObjectTechnicalSpecificationManagementGetLuName = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.GetLuName");
         // With GetLuName above, the technical specification service registers 15 commands: the
         // lifecycle set, three imports, and the Modify, Query and Save pairs for Alphanum and
         // Numeric values.
         plantObjectTechnicalSpecificationManagementGetTechnicalObjectSpecification = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.GetTechnicalObjectSpecification");
         plantObjectTechnicalSpecificationManagementImportObjectTechnicalSpecs = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.ImportObjectTechnicalSpecs");
         // The two attribute value imports use the short forms AlphaVal and NumVal, while the
         // Modify, Query and Save variants use Alphanum and Numeric. Each string keeps its own
         // form.
         plantObjectTechnicalSpecificationManagementImportTechAttrAlphaVal = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.ImportTechAttrAlphaVal");
         plantObjectTechnicalSpecificationManagementImportTechAttrNumVal = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.ImportTechAttrNumVal");
         plantObjectTechnicalSpecificationManagementModifyTechnicalSpecAlphanum = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.ModifyTechnicalSpecAlphanum");
         plantObjectTechnicalSpecificationManagementModifyTechnicalSpecNumeric = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.ModifyTechnicalSpecNumeric");
         plantObjectTechnicalSpecificationManagementPopulateTechnicalObjectSpecification = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.PopulateTechnicalObjectSpecification");
         plantObjectTechnicalSpecificationManagementPrepareTechnicalObjectSpecification = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.PrepareTechnicalObjectSpecification");
         plantObjectTechnicalSpecificationManagementQueryTechnicalObjectSpecification = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.QueryTechnicalObjectSpecification");
         plantObjectTechnicalSpecificationManagementQueryTechnicalSpecAlphanum = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.QueryTechnicalSpecAlphanum");
         plantObjectTechnicalSpecificationManagementQueryTechnicalSpecNumeric = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.QueryTechnicalSpecNumeric");
         plantObjectTechnicalSpecificationManagementSaveTechnicalObjectSpecification = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.SaveTechnicalObjectSpecification");
         plantObjectTechnicalSpecificationManagementSaveTechnicalSpecAlphanum = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.SaveTechnicalSpecAlphanum");
         plantObjectTechnicalSpecificationManagementSaveTechnicalSpecNumeric = new ElredorActivityCommand(ctx,"PlantObjectTechnicalSpecificationManagement.SaveTechnicalSpecNumeric");
         // PlantPlantManagement registers nine commands: the lifecycle set, GetPlantStandard,
         // ListUserAllowedPlant, ListProjectPlantObjLov and RemovePlant. It has no import.
         plantPlantManagementGetPlantPlant = new ElredorActivityCommand(ctx,"PlantPlantManagement.GetPlantPlant");
         // GetPlantStandard is registered under both PlantPlantManagement and
         // PlantStandardManagement. The two fields are not interchangeable because they address
         // different services.
         plantPlantManagementGetPlantStandard = new ElredorActivityCommand(ctx,"PlantPlantManagement.GetPlantStandard");
         // ListUserAllowedPlant here and GetUserAllowedSites in the object service are different
         // operations on different services. One is a List and the other a Get.
         plantPlantManagementListUserAllowedPlant = new ElredorActivityCommand(ctx,"PlantPlantManagement.ListUserAllowedPlant");
         // RemovePlant and ListProjectPlantObjLov belong to this service only. No other service in
         // this constructor registers them.
         plantPlantManagementListProjectPlantObjLov = new ElredorActivityCommand(ctx, "PlantPlantManagement.ListProjectPlantObjLov");
         // The ProjectPlantObjLov cursor class types rows with the same entity name as
         // ListProjectPlantObjLov above.
         plantPlantManagementPopulatePlantPlant = new ElredorActivityCommand(ctx,"PlantPlantManagement.PopulatePlantPlant");
         plantPlantManagementPreparePlantPlant = new ElredorActivityCommand(ctx,"PlantPlantManagement.PreparePlantPlant");
         plantPlantManagementQueryPlantPlant = new ElredorActivityCommand(ctx,"PlantPlantManagement.QueryPlantPlant");
         plantPlantManagementRemovePlant = new ElredorActivityCommand(ctx, "PlantPlantManagement.RemovePlant");
         plantPlantManagementSavePlantPlant = new ElredorActivityCommand(ctx, "PlantPlantManagement.SavePlantPlant");
         // PlantStandardManagement has six commands: the lifecycle set plus ListPlantStandard, and
         // no import.
         plantStandardManagementGetPlantStandard = new ElredorActivityCommand(ctx,"PlantStandardManagement.GetPlantStandard");
         plantStandardManagementListPlantStandard = new ElredorActivityCommand(ctx,"PlantStandardManagement.ListPlantStandard");
         plantStandardManagementPopulatePlantStandard = new ElredorActivityCommand(ctx,"PlantStandardManagement.PopulatePlantStandard");
         plantStandardManagementPreparePlantStandard = new ElredorActivityCommand(ctx,"PlantStandardManagement.PreparePlantStandard");
         plantStandardManagementQueryPlantStandard = new ElredorActivityCommand(ctx,"PlantStandardManagement.QueryPlantStandard");
         plantStandardManagementSavePlantStandard = new ElredorActivityCommand(ctx,"PlantStandardManagement.SavePlantStandard");
         // The Art and Obj tech class relation services register eight commands each, in the same
         // pattern: the lifecycle set, one import, one List and RefreshTechClass.
         plantTechClassArtClassRelationManagementGetPlantClassArtTechClass = new ElredorActivityCommand(ctx,"PlantTechClassArtClassRelationManagement.GetPlantClassArtTechClass");
         plantTechClassArtClassRelationManagementImportClassArtTechClass = new ElredorActivityCommand(ctx,"PlantTechClassArtClassRelationManagement.ImportClassArtTechClass");
         plantTechClassArtClassRelationManagementListPlantClassArtTechClass = new ElredorActivityCommand(ctx,"PlantTechClassArtClassRelationManagement.ListPlantClassArtTechClass");
         plantTechClassArtClassRelationManagementPopulatePlantClassArtTechClass = new ElredorActivityCommand(ctx,"PlantTechClassArtClassRelationManagement.PopulatePlantClassArtTechClass");
         plantTechClassArtClassRelationManagementPreparePlantClassArtTechClass = new ElredorActivityCommand(ctx,"PlantTechClassArtClassRelationManagement.PreparePlantClassArtTechClass");
         plantTechClassArtClassRelationManagementQueryPlantClassArtTechClass = new ElredorActivityCommand(ctx,"PlantTechClassArtClassRelationManagement.QueryPlantClassArtTechClass");
         // RefreshTechClass appears under both tech-class relation services: the Art service here
         // and the Obj service below. Each field targets its own service.
         plantTechClassArtClassRelationManagementRefreshTechClass = new ElredorActivityCommand(ctx,"PlantTechClassArtClassRelationManagement.RefreshTechClass");
         plantTechClassArtClassRelationManagementSavePlantClassArtTechClass = new ElredorActivityCommand(ctx,"PlantTechClassArtClassRelationManagement.SavePlantClassArtTechClass");
         // Each name here matches its Art counterpart above with Obj in place of Art, for example
         // GetPlantClassArtTechClass and GetPlantClassObjTechClass.
         plantTechClassObjClassRelationManagementGetPlantClassObjTechClass = new ElredorActivityCommand(ctx,"PlantTechClassObjClassRelationManagement.GetPlantClassObjTechClass");
         plantTechClassObjClassRelationManagementImportClassObjTechClass = new ElredorActivityCommand(ctx,"PlantTechClassObjClassRelationManagement.ImportClassObjTechClass");
         plantTechClassObjClassRelationManagementListPlantClassObjTechClass = new ElredorActivityCommand(ctx,"PlantTechClassObjClassRelationManagement.ListPlantClassObjTechClass");
         plantTechClassObjClassRelationManagementPopulatePlantClassObjTechClass = new ElredorActivityCommand(ctx,"PlantTechClassObjClassRelationManagement.PopulatePlantClassObjTechClass");
         plantTechClassObjClassRelationManagementPreparePlantClassObjTechClass = new ElredorActivityCommand(ctx,"PlantTechClassObjClassRelationManagement.PreparePlantClassObjTechClass");
         plantTechClassObjClassRelationManagementQueryPlantClassObjTechClass = new ElredorActivityCommand(ctx,"PlantTechClassObjClassRelationManagement.QueryPlantClassObjTechClass");
         plantTechClassObjClassRelationManagementRefreshTechClass = new ElredorActivityCommand(ctx,"PlantTechClassObjClassRelationManagement.RefreshTechClass");
         plantTechClassObjClassRelationManagementSavePlantClassObjTechClass = new ElredorActivityCommand(ctx,"PlantTechClassObjClassRelationManagement.SavePlantClassObjTechClass");
         // The attribute definition service has six commands. Its lifecycle names use
         // TechnicalAttribStd, while the import is ImportTechnicalAttributeDefinition, so the
         // import string does not share that stem.
         plantTechnicalAttributeDefinitionManagementGetTechnicalAttribStd = new ElredorActivityCommand(ctx,"PlantTechnicalAttributeDefinitionManagement.GetTechnicalAttribStd");
         plantTechnicalAttributeDefinitionManagementImportTechnicalAttributeDefinition = new ElredorActivityCommand(ctx,"PlantTechnicalAttributeDefinitionManagement.ImportTechnicalAttributeDefinition");
         plantTechnicalAttributeDefinitionManagementPopulateTechnicalAttribStd = new ElredorActivityCommand(ctx,"PlantTechnicalAttributeDefinitionManagement.PopulateTechnicalAttribStd");
         plantTechnicalAttributeDefinitionManagementPrepareTechnicalAttribStd = new ElredorActivityCommand(ctx,"PlantTechnicalAttributeDefinitionManagement.PrepareTechnicalAttribStd");
         plantTechnicalAttributeDefinitionManagementQueryTechnicalAttribStd = new ElredorActivityCommand(ctx,"PlantTechnicalAttributeDefinitionManagement.QueryTechnicalAttribStd");
         plantTechnicalAttributeDefinitionManagementSaveTechnicalAttribStd = new ElredorActivityCommand(ctx,"PlantTechnicalAttributeDefinitionManagement.SaveTechnicalAttribStd");
         // The class definition service has six commands, named after TechnicalClass rather than
         // ClassDefinition. Its import uses the plural ImportTechnicalClasses.
         plantTechnicalClassDefinitionManagementGetTechnicalClass = new ElredorActivityCommand(ctx,"PlantTechnicalClassDefinitionManagement.GetTechnicalClass");
         plantTechnicalClassDefinitionManagementImportTechnicalClasses = new ElredorActivityCommand(ctx,"PlantTechnicalClassDefinitionManagement.ImportTechnicalClasses");
         plantTechnicalClassDefinitionManagementPopulateTechnicalClass = new ElredorActivityCommand(ctx,"PlantTechnicalClassDefinitionManagement.PopulateTechnicalClass");
         plantTechnicalClassDefinitionManagementPrepareTechnicalClass = new ElredorActivityCommand(ctx,"PlantTechnicalClassDefinitionManagement.PrepareTechnicalClass");
         plantTechnicalClassDefinitionManagementQueryTechnicalClass = new ElredorActivityCommand(ctx,"PlantTechnicalClassDefinitionManagement.QueryTechnicalClass");
         plantTechnicalClassDefinitionManagementSaveTechnicalClass = new ElredorActivityCommand(ctx,"PlantTechnicalClassDefinitionManagement.SaveTechnicalClass");
         // PlantTechnicalClassTemplateManagement registers 13 commands: the lifecycle set on
         // TechnicalTemplates, one import, and seven attribute commands for numeric, alphanumeric
         // and text values and for value definitions.
         plantTechnicalClassTemplateManagementGetTechnicalTemplates = new ElredorActivityCommand(ctx,"PlantTechnicalClassTemplateManagement.GetTechnicalTemplates");
         plantTechnicalClassTemplateManagementImportTechnicalClassTemplates = new ElredorActivityCommand(ctx,"PlantTechnicalClassTemplateManagement.ImportTechnicalClassTemplates");
         // In this service the alphanumeric variants are spelled "AlphaNum", while the
         // specification service above uses "Alphanum". Each string must keep the casing of its
         // own service.
         plantTechnicalClassTemplateManagementModifyTechnicalAttribAlphaNum = new ElredorActivityCommand(ctx,"PlantTechnicalClassTemplateManagement.ModifyTechnicalAttribAlphaNum");
         plantTechnicalClassTemplateManagementModifyTechnicalAttribNumeric = new ElredorActivityCommand(ctx,"PlantTechnicalClassTemplateManagement.ModifyTechnicalAttribNumeric");
         plantTechnicalClassTemplateManagementPopulateTechnicalTemplates = new ElredorActivityCommand(ctx,"PlantTechnicalClassTemplateManagement.PopulateTechnicalTemplates");
         // Only the numeric kind has a Prepare command in this service. The alphanumeric kind has
         // Modify and Save, and text has only QueryTechnicalAttribText.
         plantTechnicalClassTemplateManagementPrepareTechnicalAttribNumeric = new ElredorActivityCommand(ctx,"PlantTechnicalClassTemplateManagement.PrepareTechnicalAttribNumeric");
         plantTechnicalClassTemplateManagementPrepareTechnicalTemplates = new ElredorActivityCommand(ctx,"PlantTechnicalClassTemplateManagement.PrepareTechnicalTemplates");
         plantTechnicalClassTemplateManagementQueryTechnicalAttribText = new ElredorActivityCommand(ctx,"PlantTechnicalClassTemplateManagement.QueryTechnicalAttribText");
         plantTechnicalClassTemplateManagementQueryTechnicalTemplates = new ElredorActivityCommand(ctx,"PlantTechnicalClassTemplateManagement.QueryTechnicalTemplates");
         plantTechnicalClassTemplateManagementSaveTechnicalAttribAlphaNum = new ElredorActivityCommand(ctx,"PlantTechnicalClassTemplateManagement.SaveTechnicalAttribAlphaNum");
         plantTechnicalClassTemplateManagementSaveTechnicalAttribNumeric = new ElredorActivityCommand(ctx,"PlantTechnicalClassTemplateManagement.SaveTechnicalAttribNumeric");
         // SaveTechnicalAttributeValueDefinition spells Attribute in full, unlike the Attrib form
         // of the other attribute commands in this service.
         plantTechnicalClassTemplateManagementSaveTechnicalAttributeValueDefinition = new ElredorActivityCommand(ctx,"PlantTechnicalClassTemplateManagement.SaveTechnicalAttributeValueDefinition");
         plantTechnicalClassTemplateManagementSaveTechnicalTemplates = new ElredorActivityCommand(ctx,"PlantTechnicalClassTemplateManagement.SaveTechnicalTemplates");
         // The technical group service has six commands. Its import,
         // ImportTechnicalGroupDefinitions, is plural and adds Definitions to the stem.
         plantTechnicalGroupManagementGetTechnicalGroup = new ElredorActivityCommand(ctx,"PlantTechnicalGroupManagement.GetTechnicalGroup");
         plantTechnicalGroupManagementImportTechnicalGroupDefinitions = new ElredorActivityCommand(ctx,"PlantTechnicalGroupManagement.ImportTechnicalGroupDefinitions");
         plantTechnicalGroupManagementPopulateTechnicalGroup = new ElredorActivityCommand(ctx,"PlantTechnicalGroupManagement.PopulateTechnicalGroup");
         plantTechnicalGroupManagementPrepareTechnicalGroup = new ElredorActivityCommand(ctx,"PlantTechnicalGroupManagement.PrepareTechnicalGroup");
         plantTechnicalGroupManagementQueryTechnicalGroup = new ElredorActivityCommand(ctx,"PlantTechnicalGroupManagement.QueryTechnicalGroup");
         plantTechnicalGroupManagementSaveTechnicalGroup = new ElredorActivityCommand(ctx,"PlantTechnicalGroupManagement.SaveTechnicalGroup");
         // Unit of measure has no Populate, Import or List command here, so its set is smaller
         // than the usual lifecycle set.
         plantUnitOfMeasureManagementGetISOUnit = new ElredorActivityCommand(ctx,"PlantUnitOfMeasureManagement.GetISOUnit");
         // With GetISOUnit above, the unit of measure service has four commands: Get, Prepare,
         // Query and Save.
         plantUnitOfMeasureManagementPrepareISOUnit = new ElredorActivityCommand(ctx,"PlantUnitOfMeasureManagement.PrepareISOUnit");
         plantUnitOfMeasureManagementQueryISOUnit = new ElredorActivityCommand(ctx,"PlantUnitOfMeasureManagement.QueryISOUnit");
         plantUnitOfMeasureManagementSaveISOUnit = new ElredorActivityCommand(ctx,"PlantUnitOfMeasureManagement.SaveISOUnit");
         // This is the only SupplierManagement operation registered. Supplier lists used elsewhere
         // come from the ListSupplierInfo commands of the design part and object services.
         supplierManagementQuerySupplierInfo = new ElredorActivityCommand(ctx,"SupplierManagement.QuerySupplierInfo");
      }

      #endregion

    }

    #endregion
}
