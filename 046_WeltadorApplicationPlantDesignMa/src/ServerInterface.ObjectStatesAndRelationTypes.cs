/*
 * Carries out plant object, plant object relation type and technical specification operations as
 * explicit interface members of the partial ServerInterface class, handing each call to that
 * operation's activity field. Query and list calls wrap condition, options and a destination table
 * in an ElredorActivityQueryRow for ExecuteReader; each two-argument form creates an empty table,
 * routes through its three-argument form and returns that table. Calls with scalar or ref
 * arguments build a named ElredorDataRow, run ExecuteNonQuery on it, then read ref values and any
 * __RESULT back from that row, so reading must come after execution.
 */
namespace Weltador.Application.PlantDesignManagement
{
   using System;
   using Weltador.Elredor.AccessProvider.Activity;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.Feature;

	public partial class ServerInterface : Weltador.Elredor.AccessProvider.Activity.ElredorActivityHandlerBase, IManufacturerManagement, IPlantClassArtKeyModelManagement, IPlantClassManagement, IPlantClassObjKeyModelManagement, IPlantClassPropertiesManagement, IPlantClassRelationManagement, IPlantDesignPartBillOfMaterialManagement, IPlantDesignPartManagement, IPlantIdentitySeperatorManagement, IPlantKeyLabelModelManagement, IPlantObjectBillOfMaterialManagement, IPlantObjectConnectionManagement, IPlantObjectManagement, IPlantObjectRelationTypeManagement, IPlantObjectTechnicalSpecificationManagement, IPlantPlantManagement, IPlantStandardManagement, IPlantTechClassArtClassRelationManagement, IPlantTechClassObjClassRelationManagement, IPlantTechnicalAttributeDefinitionManagement, IPlantTechnicalClassDefinitionManagement, IPlantTechnicalClassTemplateManagement, IPlantTechnicalGroupManagement, IPlantUnitOfMeasureManagement, ISupplierManagement
	{
      /// <summary>
      /// Only the caller-supplied-table form exists for this list, so the caller owns and allocates
      /// the PurchBuyerTable that goes into the query row.
      /// </summary>
      void IPlantObjectManagement.ListPurchBuyer(PurchBuyer condition, ElredorQueryOptions options, PurchBuyerTable destination)
      {
         this.plantObjectManagementListPurchBuyer.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      
      /// <summary>
      /// Convenience form: the caller gets back the same table instance that was handed to the
      /// three-argument form, not a copy.
      /// </summary>
      SupplierInfoTable IPlantObjectManagement.ListSupplierInfo(SupplierInfo condition, ElredorQueryOptions options)
      {
         // The interface cast below is needed because an explicit interface implementation cannot
         // be called through this directly, and it keeps both forms on one path to the activity.
         SupplierInfoTable destination = new SupplierInfoTable();
         ((IPlantObjectManagement)this).ListSupplierInfo(condition, options, destination);
         return destination;
      }
      
      /// <summary>
      /// Condition, options and destination travel together as one query row, so the reader
      /// activity gets all three in a single argument.
      /// </summary>
      void IPlantObjectManagement.ListSupplierInfo(SupplierInfo condition, ElredorQueryOptions options, SupplierInfoTable destination)
      {
         this.plantObjectManagementListSupplierInfo.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      
      /// <summary>
      /// A fresh PlantObject is created for the output and passed beside the input, so the returned
      /// object is a different instance from the argument.
      /// </summary>
      PlantObject IPlantObjectManagement.PopulatePlantObject(PlantObject plantObject)
      {
         PlantObject returnValue = new PlantObject();
         this.plantObjectManagementPopulatePlantObject.ExecuteNonQuery(plantObject, returnValue);
         return returnValue;
      }
      
      /// <summary>
      /// The caller's instance is passed to the activity as is, without wrapping it in a parameter
      /// row.
      /// </summary>
      void IPlantObjectManagement.PreparePlantObject(ref PlantObject plantObject)
      {
         this.plantObjectManagementPreparePlantObject.ExecuteNonQuery(plantObject);
      }
      
      /// <summary>
      /// Same pattern as the other query pairs: allocate an empty table, delegate, return it.
      /// </summary>
      PlantClassRelationTwoWaysTable IPlantObjectManagement.QueryPlantClassRelationTwoWays(PlantClassRelationTwoWays condition, ElredorQueryOptions options)
      {
         PlantClassRelationTwoWaysTable destination = new PlantClassRelationTwoWaysTable();
         ((IPlantObjectManagement)this).QueryPlantClassRelationTwoWays(condition, options, destination);
         return destination;
      }
      
      void IPlantObjectManagement.QueryPlantClassRelationTwoWays(PlantClassRelationTwoWays condition, ElredorQueryOptions options, PlantClassRelationTwoWaysTable destination)
      {
         this.plantObjectManagementQueryPlantClassRelationTwoWays.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      
      /// <summary>
      /// The condition and table use the base PlantKeyLabelModel types.
      /// </summary>
      PlantKeyLabelModelBaseTable IPlantObjectManagement.QueryPlantKeyLabelModel(PlantKeyLabelModelBase condition, ElredorQueryOptions options)
      {
         PlantKeyLabelModelBaseTable destination = new PlantKeyLabelModelBaseTable();
         ((IPlantObjectManagement)this).QueryPlantKeyLabelModel(condition, options, destination);
         return destination;
      }
      
      void IPlantObjectManagement.QueryPlantKeyLabelModel(PlantKeyLabelModelBase condition, ElredorQueryOptions options, PlantKeyLabelModelBaseTable destination)
      {
         this.plantObjectManagementQueryPlantKeyLabelModel.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      
      /// <summary>
      /// Plant object search; the caller controls filtering and query settings through condition
      /// and options, both forwarded unchanged.
      /// </summary>
      PlantObjectTable IPlantObjectManagement.QueryPlantObject(PlantObject condition, ElredorQueryOptions options)
      {
         PlantObjectTable destination = new PlantObjectTable();
         ((IPlantObjectManagement)this).QueryPlantObject(condition, options, destination);
         return destination;
      }
      
      /// <summary>
      /// This is the form every QueryPlantObject call ends in, so changes to how the query row is
      /// built belong here.
      /// </summary>
      void IPlantObjectManagement.QueryPlantObject(PlantObject condition, ElredorQueryOptions options, PlantObjectTable destination)
      {
         this.plantObjectManagementQueryPlantObject.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      
      /// <summary>
      /// Purchase requisition, requisition line part, quotation request, media item and user site
      /// queries below all follow the same two-form shape.
      /// </summary>
      PurchRequisitionTable IPlantObjectManagement.QueryPurchRequisition(PurchRequisition condition, ElredorQueryOptions options)
      {
         PurchRequisitionTable destination = new PurchRequisitionTable();
         ((IPlantObjectManagement)this).QueryPurchRequisition(condition, options, destination);
         return destination;
      }
      
      void IPlantObjectManagement.QueryPurchRequisition(PurchRequisition condition, ElredorQueryOptions options, PurchRequisitionTable destination)
      {
         this.plantObjectManagementQueryPurchRequisition.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      
      PurchReqLinePartsTable IPlantObjectManagement.QueryPurchReqLineParts(PurchReqLineParts condition, ElredorQueryOptions options)
      {
         PurchReqLinePartsTable destination = new PurchReqLinePartsTable();
         ((IPlantObjectManagement)this).QueryPurchReqLineParts(condition, options, destination);
         return destination;
      }
      
      void IPlantObjectManagement.QueryPurchReqLineParts(PurchReqLineParts condition, ElredorQueryOptions options, PurchReqLinePartsTable destination)
      {
         this.plantObjectManagementQueryPurchReqLineParts.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      
      RequestForOrderQuotationTable IPlantObjectManagement.QueryRequestForOrderQuotation(RequestForOrderQuotation condition, ElredorQueryOptions options)
      {
         RequestForOrderQuotationTable destination = new RequestForOrderQuotationTable();
         ((IPlantObjectManagement)this).QueryRequestForOrderQuotation(condition, options, destination);
         return destination;
      }
      
      void IPlantObjectManagement.QueryRequestForOrderQuotation(RequestForOrderQuotation condition, ElredorQueryOptions options, RequestForOrderQuotationTable destination)
      {
         this.plantObjectManagementQueryRequestForOrderQuotation.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      
      DefaultMediaItemTable IPlantObjectManagement.QueryDefaultMediaItem(DefaultMediaItem condition, ElredorQueryOptions options)
      {
         DefaultMediaItemTable destination = new DefaultMediaItemTable();
         ((IPlantObjectManagement)this).QueryDefaultMediaItem(condition, options, destination);
         return destination;
      }
      
      void IPlantObjectManagement.QueryDefaultMediaItem(DefaultMediaItem condition, ElredorQueryOptions options, DefaultMediaItemTable destination)
      {
         this.plantObjectManagementQueryDefaultMediaItem.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      
      /// <summary>
      /// Returns a new UserSitesTable per call, so results from separate calls never share rows.
      /// </summary>
      UserSitesTable IPlantObjectManagement.QueryUserSites(UserSites condition, ElredorQueryOptions options)
      {
         UserSitesTable destination = new UserSitesTable();
         ((IPlantObjectManagement)this).QueryUserSites(condition, options, destination);
         return destination;
      }
      
      void IPlantObjectManagement.QueryUserSites(UserSites condition, ElredorQueryOptions options, UserSitesTable destination)
      {
         this.plantObjectManagementQueryUserSites.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      
      /// <summary>
      /// The object goes straight to the activity with no parameter row, unlike the empty-site
      /// variant that follows.
      /// </summary>
      void IPlantObjectManagement.SavePlantObject(ref PlantObject plantObject)
      {
         this.plantObjectManagementSavePlantObject.ExecuteNonQuery(plantObject);
      }
      
      /// <summary>
      /// Saves through a parameter row so that both the ref object and a separate result object can
      /// come back, and the null case is handled explicitly.
      /// </summary>
      PlantObject IPlantObjectManagement.SavePlantObjectWithEmptySite(ref PlantObject plantObject)
      {
         // Later lookups by column name ("PlantObject", "__RESULT") read this same row, so names
         // added here must match the names read after execution.
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_SAVEPLANTOBJECTWITHEMPTYSITE_PARAMETERS");
         // __RESULT is declared before execution as an aggregate typed by PlantObject.Schema,
         // giving the activity a typed slot for the returned object.
         parameters.Columns.Add("__RESULT", ElredorAttributeType.Aggregate).ContainedRecordMeta = PlantObject.Schema;
         // With a null argument only an empty, schema-typed column is declared, so the row still
         // has a PlantObject slot for the activity to fill.
         if (plantObject == null)
         {
            parameters.Columns.Add("PlantObject", ElredorAttributeType.Aggregate).ContainedRecordMeta = PlantObject.Schema;
         }
         else
         {
            // A non-null object is wrapped as an aggregate attribute and added as a value.
            parameters.Add("PlantObject", new ElredorAggregateAttribute(plantObject));
         }
         
         this.plantObjectManagementSavePlantObjectWithEmptySite.ExecuteNonQuery(parameters);
         // This check still sees the original argument, because plantObject is not reassigned
         // until inside this branch.
         if (plantObject == null)
         {
            // Null in, new object out: the ref variable is set to whatever aggregate the row holds
            // after execution.
            plantObject = (PlantObject)((ElredorAggregateAttribute)parameters["PlantObject"]).GetValue();
         }
         else
         {
            // Non-null in: the row's data is loaded into the caller's existing instance, so other
            // references to that object see the change.
            plantObject.LoadDataRow(((ElredorAggregateAttribute)parameters["PlantObject"]).GetValue());
         }
         
         // The return value is read from __RESULT and is separate from the ref argument written
         // back above.
         return (PlantObject)((ElredorAggregateAttribute)parameters["__RESULT"]).GetValue();
      }
      
      /// <summary>
      /// The whole table goes to the activity in one call, not row by row.
      /// </summary>
      void IPlantObjectManagement.SetCompleted(ref PlantObjectTable plantObjects)
      {
         this.plantObjectManagementSetCompleted.ExecuteNonQuery(plantObjects);
      }
      
      /// <summary>
      /// Each state-change method below builds three text parameters and copies ObjVersion back
      /// afterwards.
      /// </summary>
      void IPlantObjectManagement.SetOpStateToInOperation(string objId, ref string objVersion, string action)
      {
         // The row name is specific to this state change, and each sibling method uses its own.
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_SETOPSTATETOINOPERATION_PARAMETERS");
         parameters.Add("ObjId", new ElredorTextAttribute(objId));
         parameters.Add("ObjVersion", new ElredorTextAttribute(objVersion));
         parameters.Add("Action", new ElredorTextAttribute(action));
         this.plantObjectManagementSetOpStateToInOperation.ExecuteNonQuery(parameters);
         // Whatever ObjVersion the row holds after execution replaces the caller's value, e.g. a
         // variable holding "3" takes the row's string if it differs, so later calls on the same
         // object start from that value.
         objVersion = ((ElredorTextAttribute)parameters["ObjVersion"]).GetValue();
      }
      
      /// <summary>
      /// Same shape as the in-operation change, with its own row name and activity.
      /// </summary>
      void IPlantObjectManagement.SetOpStateToOutOfOperation(string objId, ref string objVersion, string action)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_SETOPSTATETOOUTOFOPERATION_PARAMETERS");
         parameters.Add("ObjId", new ElredorTextAttribute(objId));
         parameters.Add("ObjVersion", new ElredorTextAttribute(objVersion));
         parameters.Add("Action", new ElredorTextAttribute(action));
         this.plantObjectManagementSetOpStateToOutOfOperation.ExecuteNonQuery(parameters);
         // The version copy-back happens only after ExecuteNonQuery returns; an exception from the
         // activity leaves the caller's objVersion untouched.
         objVersion = ((ElredorTextAttribute)parameters["ObjVersion"]).GetValue();
      }
      
      /// <summary>
      /// Planned-for-operation change; parameters and version handling match the methods around it.
      /// </summary>
      void IPlantObjectManagement.SetOpStateToPlannedForOperation(string objId, ref string objVersion, string action)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_SETOPSTATETOPLANNEDFOROPERATION_PARAMETERS");
         parameters.Add("ObjId", new ElredorTextAttribute(objId));
         parameters.Add("ObjVersion", new ElredorTextAttribute(objVersion));
         parameters.Add("Action", new ElredorTextAttribute(action));
         this.plantObjectManagementSetOpStateToPlannedForOperation.ExecuteNonQuery(parameters);
         objVersion = ((ElredorTextAttribute)parameters["ObjVersion"]).GetValue();
      }
      
      /// <summary>
      /// Scrapped operational state; same three text parameters in the same order.
      /// </summary>
      void IPlantObjectManagement.SetOpStateToScrapped(string objId, ref string objVersion, string action)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_SETOPSTATETOSCRAPPED_PARAMETERS");
         parameters.Add("ObjId", new ElredorTextAttribute(objId));
         parameters.Add("ObjVersion", new ElredorTextAttribute(objVersion));
         parameters.Add("Action", new ElredorTextAttribute(action));
         this.plantObjectManagementSetOpStateToScrapped.ExecuteNonQuery(parameters);
         objVersion = ((ElredorTextAttribute)parameters["ObjVersion"]).GetValue();
      }
      
      /// <summary>
      /// SetState methods below use the same parameter layout as the SetOpState methods above.
      /// </summary>
      void IPlantObjectManagement.SetStateToCompleted(string objId, ref string objVersion, string action)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_SETSTATETOCOMPLETED_PARAMETERS");
         parameters.Add("ObjId", new ElredorTextAttribute(objId));
         parameters.Add("ObjVersion", new ElredorTextAttribute(objVersion));
         parameters.Add("Action", new ElredorTextAttribute(action));
         this.plantObjectManagementSetStateToCompleted.ExecuteNonQuery(parameters);
         objVersion = ((ElredorTextAttribute)parameters["ObjVersion"]).GetValue();
      }
      
      /// <summary>
      /// Redesign change; objVersion is updated from the row as in the others.
      /// </summary>
      void IPlantObjectManagement.SetStateToReDesign(string objId, ref string objVersion, string action)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_SETSTATETOREDESIGN_PARAMETERS");
         parameters.Add("ObjId", new ElredorTextAttribute(objId));
         parameters.Add("ObjVersion", new ElredorTextAttribute(objVersion));
         parameters.Add("Action", new ElredorTextAttribute(action));
         this.plantObjectManagementSetStateToReDesign.ExecuteNonQuery(parameters);
         objVersion = ((ElredorTextAttribute)parameters["ObjVersion"]).GetValue();
      }
      
      /// <summary>
      /// Scrap change; note its distinct row name from SetOpStateToScrapped above.
      /// </summary>
      void IPlantObjectManagement.SetStateToScrap(string objId, ref string objVersion, string action)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_SETSTATETOSCRAP_PARAMETERS");
         parameters.Add("ObjId", new ElredorTextAttribute(objId));
         parameters.Add("ObjVersion", new ElredorTextAttribute(objVersion));
         parameters.Add("Action", new ElredorTextAttribute(action));
         this.plantObjectManagementSetStateToScrap.ExecuteNonQuery(parameters);
         objVersion = ((ElredorTextAttribute)parameters["ObjVersion"]).GetValue();
      }
      
      /// <summary>
      /// Sends four text values and one number, then returns two outputs: the updated attr through
      /// ref and the result text.
      /// </summary>
      string IPlantObjectManagement.SplitKey(ref string attr, string className, string keyType, string type, double stdSq)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_SPLITKEY_PARAMETERS");
         parameters.Add("Attr", new ElredorTextAttribute(attr));
         parameters.Add("ClassName", new ElredorTextAttribute(className));
         parameters.Add("KeyType", new ElredorTextAttribute(keyType));
         parameters.Add("Type", new ElredorTextAttribute(type));
         // StdSq is passed as a number attribute here, while GetLuName further down passes its
         // StdSq as text.
         parameters.Add("StdSq", new ElredorNumberAttribute(stdSq));
         this.plantObjectManagementSplitKey.ExecuteNonQuery(parameters);
         // attr is read back after execution, so the caller's string reflects the row's final Attr
         // value.
         attr = ((ElredorTextAttribute)parameters["Attr"]).GetValue();
         // The method result comes from the __RESULT column of the same row.
         return ((ElredorTextAttribute)parameters["__RESULT"]).GetValue();
      }
      
      /// <summary>
      /// Input and a new output object are passed together; the caller receives the new object.
      /// </summary>
      PlantObjectRelationType IPlantObjectRelationTypeManagement.GetPlantObjectRelationType(PlantObjectRelationType plantObjectRelationType)
      {
         PlantObjectRelationType returnValue = new PlantObjectRelationType();
         this.plantObjectRelationTypeManagementGetPlantObjectRelationType.ExecuteNonQuery(plantObjectRelationType, returnValue);
         return returnValue;
      }
      
      /// <summary>
      /// Import takes both tables by ref so it can either fill tables the caller supplies or hand
      /// back new ones when the caller passes null.
      /// </summary>
      void IPlantObjectRelationTypeManagement.ImportPlantObjectRelationTypes(ref PlantObjectRelationTypeTable plantObjectRelationTypes, ref LogTable logs)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTRELATIONTYPEMANAGEMENT_IMPORTPLANTOBJECTRELATIONTYPES_PARAMETERS");
         // A null table is declared as an empty array column typed by the relation type schema, so
         // the activity still has a typed slot.
         if (plantObjectRelationTypes == null)
         {
            parameters.Columns.Add("PlantObjectRelationTypes", ElredorAttributeType.Array).ContainedRecordMeta = PlantObjectRelationType.Schema;
         }
         else
         {
            parameters.Add("PlantObjectRelationTypes", new ElredorArrayAttribute(plantObjectRelationTypes));
         }
         
         // Logs get the same null handling, typed by Log.Schema.
         if (logs == null)
         {
            parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         }
         else
         {
            parameters.Add("Logs", new ElredorArrayAttribute(logs));
         }
         
         // Both arrays are in one row, so one activity call handles the import and its log entries
         // together.
         this.plantObjectRelationTypeManagementImportPlantObjectRelationTypes.ExecuteNonQuery(parameters);
         if (plantObjectRelationTypes == null)
         {
            // The null check uses the original argument; on null the ref variable becomes the
            // table read from the row.
            plantObjectRelationTypes = (PlantObjectRelationTypeTable)((ElredorArrayAttribute)parameters["PlantObjectRelationTypes"]).GetValue();
         }
         else
         {
            // A supplied table is reloaded from the row instead of being replaced, so the caller's
            // instance is kept.
            plantObjectRelationTypes.LoadDataTable(((ElredorArrayAttribute)parameters["PlantObjectRelationTypes"]).GetValue());
         }
         
         // Logs are read back the same way, after the relation types.
         if (logs == null)
         {
            logs = (LogTable)((ElredorArrayAttribute)parameters["Logs"]).GetValue();
         }
         else
         {
            logs.LoadDataTable(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
         }
      }
      
      /// <summary>
      /// Returns a new PlantObjectRelationType instance, not the argument.
      /// </summary>
      PlantObjectRelationType IPlantObjectRelationTypeManagement.PopulatePlantObjectRelationType(PlantObjectRelationType plantObjectRelationType)
      {
         PlantObjectRelationType returnValue = new PlantObjectRelationType();
         this.plantObjectRelationTypeManagementPopulatePlantObjectRelationType.ExecuteNonQuery(plantObjectRelationType, returnValue);
         return returnValue;
      }
      
      /// <summary>
      /// The instance goes straight to the activity, without a parameter row.
      /// </summary>
      void IPlantObjectRelationTypeManagement.PreparePlantObjectRelationType(ref PlantObjectRelationType plantObjectRelationType)
      {
         this.plantObjectRelationTypeManagementPreparePlantObjectRelationType.ExecuteNonQuery(plantObjectRelationType);
      }
      
      /// <summary>
      /// Allocate, delegate to the three-argument form, return the same table.
      /// </summary>
      PlantObjectRelationTypeTable IPlantObjectRelationTypeManagement.QueryPlantObjectRelationType(PlantObjectRelationType condition, ElredorQueryOptions options)
      {
         PlantObjectRelationTypeTable destination = new PlantObjectRelationTypeTable();
         ((IPlantObjectRelationTypeManagement)this).QueryPlantObjectRelationType(condition, options, destination);
         return destination;
      }
      
      void IPlantObjectRelationTypeManagement.QueryPlantObjectRelationType(PlantObjectRelationType condition, ElredorQueryOptions options, PlantObjectRelationTypeTable destination)
      {
         this.plantObjectRelationTypeManagementQueryPlantObjectRelationType.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      
      /// <summary>
      /// Like SavePlantObject, the object is handed to the activity directly.
      /// </summary>
      void IPlantObjectRelationTypeManagement.SavePlantObjectRelationType(ref PlantObjectRelationType plantObjectRelationType)
      {
         this.plantObjectRelationTypeManagementSavePlantObjectRelationType.ExecuteNonQuery(plantObjectRelationType);
      }
      
      /// <summary>
      /// Both inputs are ref and are read back from the row after execution; the name result comes
      /// from __RESULT.
      /// </summary>
      string IPlantObjectTechnicalSpecificationManagement.GetLuName(ref string stdSq, ref string className)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTTECHNICALSPECIFICATIONMANAGEMENT_GETLUNAME_PARAMETERS");
         // StdSq is text here, unlike the numeric StdSq in SplitKey.
         parameters.Add("StdSq", new ElredorTextAttribute(stdSq));
         parameters.Add("ClassName", new ElredorTextAttribute(className));
         this.plantObjectTechnicalSpecificationManagementGetLuName.ExecuteNonQuery(parameters);
         // stdSq and className are both overwritten with the row's values after the run.
         stdSq = ((ElredorTextAttribute)parameters["StdSq"]).GetValue();
         className = ((ElredorTextAttribute)parameters["ClassName"]).GetValue();
         return ((ElredorTextAttribute)parameters["__RESULT"]).GetValue();
      }
      
      /// <summary>
      /// A fresh TechnicalObjectSpecification is created to receive the result.
      /// </summary>
      TechnicalObjectSpecification IPlantObjectTechnicalSpecificationManagement.GetTechnicalObjectSpecification(TechnicalObjectSpecification technicalObjectSpecification)
      {
         TechnicalObjectSpecification returnValue = new TechnicalObjectSpecification();
         this.plantObjectTechnicalSpecificationManagementGetTechnicalObjectSpecification.ExecuteNonQuery(technicalObjectSpecification, returnValue);
         return returnValue;
      }
      
      /// <summary>
      /// Same ref and null handling as ImportPlantObjectRelationTypes, for technical specifications
      /// plus logs.
      /// </summary>
      void IPlantObjectTechnicalSpecificationManagement.ImportObjectTechnicalSpecs(ref TechnicalObjectSpecificationTable techSpecs, ref LogTable logs)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTTECHNICALSPECIFICATIONMANAGEMENT_IMPORTOBJECTTECHNICALSPECS_PARAMETERS");
         // Null leads to an empty array column typed by TechnicalObjectSpecification.Schema.
         if (techSpecs == null)
         {
            parameters.Columns.Add("TechSpecs", ElredorAttributeType.Array).ContainedRecordMeta = TechnicalObjectSpecification.Schema;
         }
         else
         {
            parameters.Add("TechSpecs", new ElredorArrayAttribute(techSpecs));
         }
         
         if (logs == null)
         {
            parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         }
         else
         {
            parameters.Add("Logs", new ElredorArrayAttribute(logs));
         }
         
         // Both arrays are read back only after this single ExecuteNonQuery.
         this.plantObjectTechnicalSpecificationManagementImportObjectTechnicalSpecs.ExecuteNonQuery(parameters);
         if (techSpecs == null)
         {
            techSpecs = (TechnicalObjectSpecificationTable)((ElredorArrayAttribute)parameters["TechSpecs"]).GetValue();
         }
         else
         {
            // A supplied table keeps its identity and is reloaded from the row.
            techSpecs.LoadDataTable(((ElredorArrayAttribute)parameters["TechSpecs"]).GetValue());
         }
         
         if (logs == null)
         {
            logs = (LogTable)((ElredorArrayAttribute)parameters["Logs"]).GetValue();
         }
         else
         {
            logs.LoadDataTable(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
         }
      }
      
      /// <summary>
      /// Alphanumeric technical spec values are imported with the same null-or-reload handling for
      /// the values and the logs.
      /// </summary>
      void IPlantObjectTechnicalSpecificationManagement.ImportTechAttrAlphaVal(ref PlantTechnicalSpecAlphanumTable techSpecAlphanums, ref LogTable logs)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTTECHNICALSPECIFICATIONMANAGEMENT_IMPORTTECHATTRALPHAVAL_PARAMETERS");
         if (techSpecAlphanums == null)
         {
            // The column for a null table is typed by PlantTechnicalSpecAlphanum.Schema.
            parameters.Columns.Add("TechSpecAlphanums", ElredorAttributeType.Array).ContainedRecordMeta = PlantTechnicalSpecAlphanum.Schema;
         }
         else
         {
            parameters.Add("TechSpecAlphanums", new ElredorArrayAttribute(techSpecAlphanums));
         }
         
         if (logs == null)
         {
            parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         }
         else
         {
            parameters.Add("Logs", new ElredorArrayAttribute(logs));
         }
         
         // One activity call processes the values and fills the log array in the same row.
         this.plantObjectTechnicalSpecificationManagementImportTechAttrAlphaVal.ExecuteNonQuery(parameters);
         if (techSpecAlphanums == null)
         {
            techSpecAlphanums = (PlantTechnicalSpecAlphanumTable)((ElredorArrayAttribute)parameters["TechSpecAlphanums"]).GetValue();
         }
         else
         {
            // The caller's table is reloaded in place rather than replaced.
            techSpecAlphanums.LoadDataTable(((ElredorArrayAttribute)parameters["TechSpecAlphanums"]).GetValue());
         }
         
         if (logs == null)
         {
            logs = (LogTable)((ElredorArrayAttribute)parameters["Logs"]).GetValue();
         }
         else
         {
            // Log entries from the row are loaded into the caller's existing LogTable.
            logs.LoadDataTable(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
         }
      }
   }
}
