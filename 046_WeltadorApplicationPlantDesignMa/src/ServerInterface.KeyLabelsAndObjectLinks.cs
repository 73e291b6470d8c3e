/*
 * Implements the class's explicit interface members for design parts, identity separators, key
 * label models, object bills of material, object connections and two plant object operations. Each
 * member hands its arguments to a matching activity member and shapes what comes back. Query and
 * list calls pair a convenience overload, which creates an empty table, with an overload that
 * fills a caller-supplied table through ExecuteReader. Get and Populate calls pass the input
 * record and a fresh destination record to ExecuteNonQuery. Calls with loose arguments build a
 * named ElredorDataRow, execute it and read outputs back from the same row by name, so every name
 * written in must match the name read out.
 */
using System;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Application.PlantDesignManagement
{
#pragma warning disable CS3016
   public partial class ServerInterface : ElredorActivityHandlerBase, IManufacturerManagement, IPlantClassArtKeyModelManagement, IPlantClassManagement, IPlantClassObjKeyModelManagement, IPlantClassPropertiesManagement, IPlantClassRelationManagement, IPlantDesignPartBillOfMaterialManagement, IPlantDesignPartManagement, IPlantIdentitySeperatorManagement, IPlantKeyLabelModelManagement, IPlantObjectBillOfMaterialManagement, IPlantObjectConnectionManagement, IPlantObjectManagement, IPlantObjectRelationTypeManagement, IPlantObjectTechnicalSpecificationManagement, IPlantPlantManagement, IPlantStandardManagement, IPlantTechClassArtClassRelationManagement, IPlantTechClassObjClassRelationManagement, IPlantTechnicalAttributeDefinitionManagement, IPlantTechnicalClassDefinitionManagement, IPlantTechnicalClassTemplateManagement, IPlantTechnicalGroupManagement, IPlantUnitOfMeasureManagement, ISupplierManagement
   {
      /// <summary>
      /// Convenience overload that allocates an empty SupplierInfoBaseTable, fills it through the
      /// three-argument overload and returns it. The cast to the interface is required because
      /// explicitly implemented members can only be called through the interface type, not through
      /// this.
      /// </summary>
      SupplierInfoBaseTable IPlantDesignPartManagement.ListSupplierInfo(SupplierInfoBase condition, ElredorQueryOptions options)
      {
         SupplierInfoBaseTable destination = new SupplierInfoBaseTable();
         ((IPlantDesignPartManagement)this).ListSupplierInfo(condition, options, destination);
         return destination;
      }

      /// <summary>
      /// Bundles condition, options and the destination table into one ElredorActivityQueryRow for
      /// ExecuteReader, and the rows land in the table the caller passed. Passing an existing table
      /// lets a caller choose the instance that receives the rows.
      /// </summary>
      void IPlantDesignPartManagement.ListSupplierInfo(SupplierInfoBase condition, ElredorQueryOptions options, SupplierInfoBaseTable destination)
      {
         plantDesignPartManagementListSupplierInfo.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Sends the object id, its current version and the action as text entries. After execution
      /// it overwrites objVersion with whatever the activity leaves under ObjVersion, so the
      /// caller's variable reflects the row's value after the call, not the value it passed in.
      /// </summary>
      void IPlantDesignPartManagement.MakeAvailable(string objId, ref string objVersion, string action)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTDESIGNPARTMANAGEMENT_MAKEAVAILABLE_PARAMETERS");
         parameters.Add("ObjId", new ElredorTextAttribute(objId));
         parameters.Add("ObjVersion", new ElredorTextAttribute(objVersion));
         parameters.Add("Action", new ElredorTextAttribute(action));
         plantDesignPartManagementMakeAvailable.ExecuteNonQuery(parameters);
         // The read-back casts the ObjVersion entry to ElredorAlphaAttribute, so it throws
         // InvalidCastException if the row holds another attribute type there after execution.
         objVersion = ((ElredorAlphaAttribute)parameters["ObjVersion"]).GetValue();
      }

      /// <summary>
      /// Same in-out pattern as MakeAvailable, with its own parameter row name and activity member;
      /// objVersion is again replaced by the value read back from the row.
      /// </summary>
      void IPlantDesignPartManagement.MakeUnavailable(string objId, ref string objVersion, string action)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTDESIGNPARTMANAGEMENT_MAKEUNAVAILABLE_PARAMETERS");
         parameters.Add("ObjId", new ElredorTextAttribute(objId));
         parameters.Add("ObjVersion", new ElredorTextAttribute(objVersion));
         parameters.Add("Action", new ElredorTextAttribute(action));
         plantDesignPartManagementMakeUnavailable.ExecuteNonQuery(parameters);
         objVersion = ((ElredorAlphaAttribute)parameters["ObjVersion"]).GetValue();
      }

      /// <summary>
      /// Returns a newly created PlantDesignPart that the activity fills, using the argument as its
      /// source; the argument is never the object returned.
      /// </summary>
      PlantDesignPart IPlantDesignPartManagement.PopulatePlantDesignPart(PlantDesignPart plantDesignPart)
      {
         PlantDesignPart destination = new PlantDesignPart();
         plantDesignPartManagementPopulatePlantDesignPart.ExecuteNonQuery(plantDesignPart, destination);
         return destination;
      }

      /// <summary>
      /// The ref parameter is never reassigned here, so the caller keeps the same instance. Any
      /// effect of the activity reaches the caller only through that object's own state.
      /// </summary>
      void IPlantDesignPartManagement.PreparePlantDesignPart(ref PlantDesignPart plantDesignPart)
      {
         plantDesignPartManagementPreparePlantDesignPart.ExecuteNonQuery(plantDesignPart);
      }

      /// <summary>
      /// Convenience overload that creates a PlantDesignPartTable and fills it through the
      /// three-argument overload via the interface cast.
      /// </summary>
      PlantDesignPartTable IPlantDesignPartManagement.QueryPlantDesignPart(PlantDesignPart condition, ElredorQueryOptions options)
      {
         PlantDesignPartTable destination = new PlantDesignPartTable();
         ((IPlantDesignPartManagement)this).QueryPlantDesignPart(condition, options, destination);
         return destination;
      }

      void IPlantDesignPartManagement.QueryPlantDesignPart(PlantDesignPart condition, ElredorQueryOptions options, PlantDesignPartTable destination)
      {
         plantDesignPartManagementQueryPlantDesignPart.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// This design-part route to key label models uses the base record and table types and a
      /// different activity member from the key label model interface's own query further down.
      /// </summary>
      PlantKeyLabelModelBaseTable IPlantDesignPartManagement.QueryPlantKeyLabelModel(PlantKeyLabelModelBase condition, ElredorQueryOptions options)
      {
         PlantKeyLabelModelBaseTable destination = new PlantKeyLabelModelBaseTable();
         ((IPlantDesignPartManagement)this).QueryPlantKeyLabelModel(condition, options, destination);
         return destination;
      }

      void IPlantDesignPartManagement.QueryPlantKeyLabelModel(PlantKeyLabelModelBase condition, ElredorQueryOptions options, PlantKeyLabelModelBaseTable destination)
      {
         plantDesignPartManagementQueryPlantKeyLabelModel.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// As with Prepare, the ref argument is passed straight through and never reassigned.
      /// </summary>
      void IPlantDesignPartManagement.SavePlantDesignPart(ref PlantDesignPart plantDesignPart)
      {
         plantDesignPartManagementSavePlantDesignPart.ExecuteNonQuery(plantDesignPart);
      }

      /// <summary>
      /// Builds a fresh PlantIdentitySeperator as the destination and returns it, leaving the
      /// passed record as the source only.
      /// </summary>
      PlantIdentitySeperator IPlantIdentitySeperatorManagement.GetPlantIdentitySeperator(PlantIdentitySeperator plantIdentitySeperator)
      {
         PlantIdentitySeperator destination = new PlantIdentitySeperator();
         plantIdentitySeperatorManagementGetPlantIdentitySeperator.ExecuteNonQuery(plantIdentitySeperator, destination);
         return destination;
      }

      /// <summary>
      /// Each ref table is both input and output, and null is allowed for either one.
      /// </summary>
      void IPlantIdentitySeperatorManagement.ImportIdentitySeparators(ref PlantIdentitySeperatorTable idSeparators, ref LogTable log)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTIDENTITYSEPERATORMANAGEMENT_IMPORTIDENTITYSEPARATORS_PARAMETERS");
         // A null table still gets an array column, typed with the record schema so the row
         // describes the expected shape. A non-null table is wrapped in an ElredorArrayAttribute
         // so its rows go in as input.
         if (idSeparators == null)
            parameters.Columns.Add("IdSeparators", ElredorAttributeType.Array).ContainedRecordMeta = PlantIdentitySeperator.Schema;
         else
            parameters.Add("IdSeparators", new ElredorArrayAttribute(idSeparators));
         if (log == null)
            parameters.Columns.Add("Log", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         else
            parameters.Add("Log", new ElredorArrayAttribute(log));
         // Both entries must be in the row before this call, because the activity reads and
         // rewrites them in place.
         plantIdentitySeperatorManagementImportIdentitySeparators.ExecuteNonQuery(parameters);
         // A null argument is replaced by the table the activity produced, while a supplied table
         // is reloaded in place with LoadDataTable, so other references to that instance see the
         // result too. For example, passing idSeparators as null and an existing log returns a new
         // separator table and the same log object refilled.
         if (idSeparators == null)
            idSeparators = (PlantIdentitySeperatorTable)((ElredorArrayAttribute)parameters["IdSeparators"]).GetValue();
         else
            idSeparators.LoadDataTable(((ElredorArrayAttribute)parameters["IdSeparators"]).GetValue());
         // The log follows the same null-or-reload rule independently of idSeparators.
         if (log == null)
            log = (LogTable)((ElredorArrayAttribute)parameters["Log"]).GetValue();
         else
            log.LoadDataTable(((ElredorArrayAttribute)parameters["Log"]).GetValue());
      }

      /// <summary>
      /// Returns a new record filled by the activity; the argument is the source and is not
      /// modified by this method itself.
      /// </summary>
      PlantIdentitySeperator IPlantIdentitySeperatorManagement.PopulatePlantIdentitySeperator(PlantIdentitySeperator plantIdentitySeperator)
      {
         PlantIdentitySeperator destination = new PlantIdentitySeperator();
         plantIdentitySeperatorManagementPopulatePlantIdentitySeperator.ExecuteNonQuery(plantIdentitySeperator, destination);
         return destination;
      }

      /// <summary>
      /// The reference is passed through unchanged; this method never rebinds the ref argument.
      /// </summary>
      void IPlantIdentitySeperatorManagement.PreparePlantIdentitySeperator(ref PlantIdentitySeperator plantIdentitySeperator)
      {
         plantIdentitySeperatorManagementPreparePlantIdentitySeperator.ExecuteNonQuery(plantIdentitySeperator);
      }

      /// <summary>
      /// Creates the table and delegates to the filling overload through the interface cast.
      /// </summary>
      PlantIdentitySeperatorTable IPlantIdentitySeperatorManagement.QueryPlantIdentitySeperator(PlantIdentitySeperator condition, ElredorQueryOptions options)
      {
         PlantIdentitySeperatorTable destination = new PlantIdentitySeperatorTable();
         ((IPlantIdentitySeperatorManagement)this).QueryPlantIdentitySeperator(condition, options, destination);
         return destination;
      }

      void IPlantIdentitySeperatorManagement.QueryPlantIdentitySeperator(PlantIdentitySeperator condition, ElredorQueryOptions options, PlantIdentitySeperatorTable destination)
      {
         plantIdentitySeperatorManagementQueryPlantIdentitySeperator.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Save passes the record as is; the ref argument is never reassigned here.
      /// </summary>
      void IPlantIdentitySeperatorManagement.SavePlantIdentitySeperator(ref PlantIdentitySeperator plantIdentitySeperator)
      {
         plantIdentitySeperatorManagementSavePlantIdentitySeperator.ExecuteNonQuery(plantIdentitySeperator);
      }

      /// <summary>
      /// Get and Populate share the same shape, a new destination record filled from the given one,
      /// but call separate activity members.
      /// </summary>
      PlantKeyLabelModel IPlantKeyLabelModelManagement.GetPlantKeyLabelModel(PlantKeyLabelModel plantKeyLabelModel)
      {
         PlantKeyLabelModel destination = new PlantKeyLabelModel();
         plantKeyLabelModelManagementGetPlantKeyLabelModel.ExecuteNonQuery(plantKeyLabelModel, destination);
         return destination;
      }

      /// <summary>
      /// Uses the same in-out table protocol as ImportIdentitySeparators. Here the log entry is
      /// named Logs, and the name used when adding must stay identical to the one used when reading
      /// back.
      /// </summary>
      void IPlantKeyLabelModelManagement.ImportKeyLabelModels(ref PlantKeyLabelModelTable keyLabelModels, ref LogTable logs)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTKEYLABELMODELMANAGEMENT_IMPORTKEYLABELMODELS_PARAMETERS");
         // A null table becomes an empty array column typed by PlantKeyLabelModel.Schema, and a
         // supplied table is sent as data.
         if (keyLabelModels == null)
            parameters.Columns.Add("KeyLabelModels", ElredorAttributeType.Array).ContainedRecordMeta = PlantKeyLabelModel.Schema;
         else
            parameters.Add("KeyLabelModels", new ElredorArrayAttribute(keyLabelModels));
         if (logs == null)
            parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         else
            parameters.Add("Logs", new ElredorArrayAttribute(logs));
         // The row is mutated by the activity; nothing is read from it before this point.
         plantKeyLabelModelManagementImportKeyLabelModels.ExecuteNonQuery(parameters);
         // The null case casts the returned value to PlantKeyLabelModelTable, so the activity must
         // leave that type in the entry. The non-null case refills the caller's own table.
         if (keyLabelModels == null)
            keyLabelModels = (PlantKeyLabelModelTable)((ElredorArrayAttribute)parameters["KeyLabelModels"]).GetValue();
         else
            keyLabelModels.LoadDataTable(((ElredorArrayAttribute)parameters["KeyLabelModels"]).GetValue());
         // Logs are handled separately, so a caller may pass one table and null for the other.
         if (logs == null)
            logs = (LogTable)((ElredorArrayAttribute)parameters["Logs"]).GetValue();
         else
            logs.LoadDataTable(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
      }

      /// <summary>
      /// List and Query overloads take identical arguments but go to different activity members.
      /// </summary>
      PlantKeyLabelModelTable IPlantKeyLabelModelManagement.ListPlantKeyLabelModel(PlantKeyLabelModel condition, ElredorQueryOptions options)
      {
         PlantKeyLabelModelTable destination = new PlantKeyLabelModelTable();
         ((IPlantKeyLabelModelManagement)this).ListPlantKeyLabelModel(condition, options, destination);
         return destination;
      }

      /// <summary>
      /// Rows are written into the caller's destination table through ExecuteReader.
      /// </summary>
      void IPlantKeyLabelModelManagement.ListPlantKeyLabelModel(PlantKeyLabelModel condition, ElredorQueryOptions options, PlantKeyLabelModelTable destination)
      {
         plantKeyLabelModelManagementListPlantKeyLabelModel.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Returns a newly allocated record rather than the one passed in.
      /// </summary>
      PlantKeyLabelModel IPlantKeyLabelModelManagement.PopulatePlantKeyLabelModel(PlantKeyLabelModel plantKeyLabelModel)
      {
         PlantKeyLabelModel destination = new PlantKeyLabelModel();
         plantKeyLabelModelManagementPopulatePlantKeyLabelModel.ExecuteNonQuery(plantKeyLabelModel, destination);
         return destination;
      }

      void IPlantKeyLabelModelManagement.PreparePlantKeyLabelModel(ref PlantKeyLabelModel plantKeyLabelModel)
      {
         plantKeyLabelModelManagementPreparePlantKeyLabelModel.ExecuteNonQuery(plantKeyLabelModel);
      }

      /// <summary>
      /// Query counterpart to List, routed to its own activity member.
      /// </summary>
      PlantKeyLabelModelTable IPlantKeyLabelModelManagement.QueryPlantKeyLabelModel(PlantKeyLabelModel condition, ElredorQueryOptions options)
      {
         PlantKeyLabelModelTable destination = new PlantKeyLabelModelTable();
         ((IPlantKeyLabelModelManagement)this).QueryPlantKeyLabelModel(condition, options, destination);
         return destination;
      }

      void IPlantKeyLabelModelManagement.QueryPlantKeyLabelModel(PlantKeyLabelModel condition, ElredorQueryOptions options, PlantKeyLabelModelTable destination)
      {
         plantKeyLabelModelManagementQueryPlantKeyLabelModel.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Save passes the record through; the ref argument is never reassigned.
      /// </summary>
      void IPlantKeyLabelModelManagement.SavePlantKeyLabelModel(ref PlantKeyLabelModel plantKeyLabelModel)
      {
         plantKeyLabelModelManagementSavePlantKeyLabelModel.ExecuteNonQuery(plantKeyLabelModel);
      }

      /// <summary>
      /// Returns a new PlantArticleObject filled by the activity from the given record.
      /// </summary>
      PlantArticleObject IPlantObjectBillOfMaterialManagement.GetPlantArticleObject(PlantArticleObject plantArticleObject)
      {
         PlantArticleObject destination = new PlantArticleObject();
         plantObjectBillOfMaterialManagementGetPlantArticleObject.ExecuteNonQuery(plantArticleObject, destination);
         return destination;
      }

      /// <summary>
      /// Four in-out tables follow the import rule: each null one is described only by its schema,
      /// and each supplied one is sent and later reloaded in place.
      /// </summary>
      void IPlantObjectBillOfMaterialManagement.ImportObjectBOM(ref PlantArticleObjectTable objectBoMs, ref PlantObjectTable objects, ref PlantDesignPartTable designParts, ref LogTable logs)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTBILLOFMATERIALMANAGEMENT_IMPORTOBJECTBOM_PARAMETERS");
         if (objectBoMs == null)
            parameters.Columns.Add("ObjectBoMs", ElredorAttributeType.Array).ContainedRecordMeta = PlantArticleObject.Schema;
         else
            parameters.Add("ObjectBoMs", new ElredorArrayAttribute(objectBoMs));
         // A null Objects table becomes an empty column typed by PlantObject.Schema. The read-back
         // later casts the entry to PlantObjectTable.
         if (objects == null)
            parameters.Columns.Add("Objects", ElredorAttributeType.Array).ContainedRecordMeta = PlantObject.Schema;
         else
            parameters.Add("Objects", new ElredorArrayAttribute(objects));
         // Design parts use PlantDesignPart.Schema for their empty column when null.
         if (designParts == null)
            parameters.Columns.Add("DesignParts", ElredorAttributeType.Array).ContainedRecordMeta = PlantDesignPart.Schema;
         else
            parameters.Add("DesignParts", new ElredorArrayAttribute(designParts));
         if (logs == null)
            parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         else
            parameters.Add("Logs", new ElredorArrayAttribute(logs));
         // All four entries must be present before execution; reading a missing name afterwards
         // would fail.
         plantObjectBillOfMaterialManagementImportObjectBOM.ExecuteNonQuery(parameters);
         // From here each table is either replaced by the returned one or reloaded in place, in
         // the same order as the entries were added.
         if (objectBoMs == null)
            objectBoMs = (PlantArticleObjectTable)((ElredorArrayAttribute)parameters["ObjectBoMs"]).GetValue();
         else
            objectBoMs.LoadDataTable(((ElredorArrayAttribute)parameters["ObjectBoMs"]).GetValue());
         if (objects == null)
            objects = (PlantObjectTable)((ElredorArrayAttribute)parameters["Objects"]).GetValue();
         else
            objects.LoadDataTable(((ElredorArrayAttribute)parameters["Objects"]).GetValue());
         if (designParts == null)
            designParts = (PlantDesignPartTable)((ElredorArrayAttribute)parameters["DesignParts"]).GetValue();
         else
            designParts.LoadDataTable(((ElredorArrayAttribute)parameters["DesignParts"]).GetValue());
         if (logs == null)
            logs = (LogTable)((ElredorArrayAttribute)parameters["Logs"]).GetValue();
         else
            logs.LoadDataTable(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
      }

      /// <summary>
      /// Passes the two doubles as number attributes and the revision as text. Nothing is read
      /// back, so the outcome shows only through other calls or an exception.
      /// </summary>
      void IPlantObjectBillOfMaterialManagement.InheritAdditionalPartFromDesignPart(double pltSq, double objSq, string objRevision)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTBILLOFMATERIALMANAGEMENT_INHERITADDITIONALPARTFROMDESIGNPART_PARAMETERS");
         parameters.Add("PltSq", new ElredorNumberAttribute(pltSq));
         parameters.Add("ObjSq", new ElredorNumberAttribute(objSq));
         parameters.Add("ObjRevision", new ElredorTextAttribute(objRevision));
         plantObjectBillOfMaterialManagementInheritAdditionalPartFromDesignPart.ExecuteNonQuery(parameters);
      }

      /// <summary>
      /// Returns a new record filled by the activity, leaving the argument as the source.
      /// </summary>
      PlantArticleObject IPlantObjectBillOfMaterialManagement.PopulatePlantArticleObject(PlantArticleObject plantArticleObject)
      {
         PlantArticleObject destination = new PlantArticleObject();
         plantObjectBillOfMaterialManagementPopulatePlantArticleObject.ExecuteNonQuery(plantArticleObject, destination);
         return destination;
      }

      /// <summary>
      /// The ref argument is passed through and never rebound.
      /// </summary>
      void IPlantObjectBillOfMaterialManagement.PreparePlantArticleObject(ref PlantArticleObject plantArticleObject)
      {
         plantObjectBillOfMaterialManagementPreparePlantArticleObject.ExecuteNonQuery(plantArticleObject);
      }

      /// <summary>
      /// Creates the table and fills it through the three-argument overload via the interface cast.
      /// </summary>
      PlantArticleObjectTable IPlantObjectBillOfMaterialManagement.QueryPlantArticleObject(PlantArticleObject condition, ElredorQueryOptions options)
      {
         PlantArticleObjectTable destination = new PlantArticleObjectTable();
         ((IPlantObjectBillOfMaterialManagement)this).QueryPlantArticleObject(condition, options, destination);
         return destination;
      }

      void IPlantObjectBillOfMaterialManagement.QueryPlantArticleObject(PlantArticleObject condition, ElredorQueryOptions options, PlantArticleObjectTable destination)
      {
         plantObjectBillOfMaterialManagementQueryPlantArticleObject.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Queries purchase part supplier rows through the bill-of-material interface with the same
      /// create-then-fill pattern.
      /// </summary>
      PurchPartSupplierTable IPlantObjectBillOfMaterialManagement.QueryPurchPartSupplier(PurchPartSupplier condition, ElredorQueryOptions options)
      {
         PurchPartSupplierTable destination = new PurchPartSupplierTable();
         ((IPlantObjectBillOfMaterialManagement)this).QueryPurchPartSupplier(condition, options, destination);
         return destination;
      }

      void IPlantObjectBillOfMaterialManagement.QueryPurchPartSupplier(PurchPartSupplier condition, ElredorQueryOptions options, PurchPartSupplierTable destination)
      {
         plantObjectBillOfMaterialManagementQueryPurchPartSupplier.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Save passes the record through without reassigning the ref argument.
      /// </summary>
      void IPlantObjectBillOfMaterialManagement.SavePlantArticleObject(ref PlantArticleObject plantArticleObject)
      {
         plantObjectBillOfMaterialManagementSavePlantArticleObject.ExecuteNonQuery(plantArticleObject);
      }

      /// <summary>
      /// Returns a fresh PlantObjectConsist populated by the activity.
      /// </summary>
      PlantObjectConsist IPlantObjectConnectionManagement.GetPlantObjectConsist(PlantObjectConsist plantObjectConsist)
      {
         PlantObjectConsist destination = new PlantObjectConsist();
         plantObjectConnectionManagementGetPlantObjectConsist.ExecuteNonQuery(plantObjectConsist, destination);
         return destination;
      }

      /// <summary>
      /// Super and sub objects share PlantObject.Schema and PlantObjectTable but are separate
      /// entries. Each is read back under its own name, so neither overwrites the other.
      /// </summary>
      void IPlantObjectConnectionManagement.ImportObjectConnections(ref PlantObjectConsistTable objConns, ref PlantObjectTable superObjects, ref PlantObjectTable subObjects, ref LogTable logs)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTCONNECTIONMANAGEMENT_IMPORTOBJECTCONNECTIONS_PARAMETERS");
         if (objConns == null)
            parameters.Columns.Add("ObjConns", ElredorAttributeType.Array).ContainedRecordMeta = PlantObjectConsist.Schema;
         else
            parameters.Add("ObjConns", new ElredorArrayAttribute(objConns));
         if (superObjects == null)
            parameters.Columns.Add("SuperObjects", ElredorAttributeType.Array).ContainedRecordMeta = PlantObject.Schema;
         else
            parameters.Add("SuperObjects", new ElredorArrayAttribute(superObjects));
         if (subObjects == null)
            parameters.Columns.Add("SubObjects", ElredorAttributeType.Array).ContainedRecordMeta = PlantObject.Schema;
         else
            parameters.Add("SubObjects", new ElredorArrayAttribute(subObjects));
         if (logs == null)
            parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         else
            parameters.Add("Logs", new ElredorArrayAttribute(logs));
         // The activity reads and rewrites all four entries during this call.
         plantObjectConnectionManagementImportObjectConnections.ExecuteNonQuery(parameters);
         // Null arguments receive the returned tables, and supplied ones are reloaded so the
         // caller's instances keep their identity.
         if (objConns == null)
            objConns = (PlantObjectConsistTable)((ElredorArrayAttribute)parameters["ObjConns"]).GetValue();
         else
            objConns.LoadDataTable(((ElredorArrayAttribute)parameters["ObjConns"]).GetValue());
         if (superObjects == null)
            superObjects = (PlantObjectTable)((ElredorArrayAttribute)parameters["SuperObjects"]).GetValue();
         else
            superObjects.LoadDataTable(((ElredorArrayAttribute)parameters["SuperObjects"]).GetValue());
         if (subObjects == null)
            subObjects = (PlantObjectTable)((ElredorArrayAttribute)parameters["SubObjects"]).GetValue();
         else
            subObjects.LoadDataTable(((ElredorArrayAttribute)parameters["SubObjects"]).GetValue());
         if (logs == null)
            logs = (LogTable)((ElredorArrayAttribute)parameters["Logs"]).GetValue();
         else
            logs.LoadDataTable(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
      }

      /// <summary>
      /// Returns a new record rather than the argument.
      /// </summary>
      PlantObjectConsist IPlantObjectConnectionManagement.PopulatePlantObjectConsist(PlantObjectConsist plantObjectConsist)
      {
         PlantObjectConsist destination = new PlantObjectConsist();
         plantObjectConnectionManagementPopulatePlantObjectConsist.ExecuteNonQuery(plantObjectConsist, destination);
         return destination;
      }

      /// <summary>
      /// The ref argument is passed through and never rebound.
      /// </summary>
      void IPlantObjectConnectionManagement.PreparePlantObjectConsist(ref PlantObjectConsist plantObjectConsist)
      {
         plantObjectConnectionManagementPreparePlantObjectConsist.ExecuteNonQuery(plantObjectConsist);
      }

      /// <summary>
      /// Creates the table and fills it via the interface-cast overload.
      /// </summary>
      PlantObjectConsistTable IPlantObjectConnectionManagement.QueryPlantObjectConsist(PlantObjectConsist condition, ElredorQueryOptions options)
      {
         PlantObjectConsistTable destination = new PlantObjectConsistTable();
         ((IPlantObjectConnectionManagement)this).QueryPlantObjectConsist(condition, options, destination);
         return destination;
      }

      void IPlantObjectConnectionManagement.QueryPlantObjectConsist(PlantObjectConsist condition, ElredorQueryOptions options, PlantObjectConsistTable destination)
      {
         plantObjectConnectionManagementQueryPlantObjectConsist.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Save passes the record through without reassigning the ref argument.
      /// </summary>
      void IPlantObjectConnectionManagement.SavePlantObjectConsist(ref PlantObjectConsist plantObjectConsist)
      {
         plantObjectConnectionManagementSavePlantObjectConsist.ExecuteNonQuery(plantObjectConsist);
      }

      /// <summary>
      /// DateExp goes in as a timestamp attribute and the other arguments as text. The call returns
      /// nothing and reads nothing back from the row.
      /// </summary>
      void IPlantObjectManagement.CreateInquiry(string objectId, string site, DateTime dateExp, string currencyCode, string buyerCode, string projectId)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_CREATEINQUIRY_PARAMETERS");
         parameters.Add("ObjectId", new ElredorTextAttribute(objectId));
         parameters.Add("Site", new ElredorTextAttribute(site));
         parameters.Add("DateExp", new ElredorTimeStampAttribute(dateExp));
         parameters.Add("CurrencyCode", new ElredorTextAttribute(currencyCode));
         parameters.Add("BuyerCode", new ElredorTextAttribute(buyerCode));
         parameters.Add("ProjectId", new ElredorTextAttribute(projectId));
         plantObjectManagementCreateInquiry.ExecuteNonQuery(parameters);
      }

      /// <summary>
      /// The only output is read from the __RESULT entry, which is never added here, so the
      /// activity has to place it in the row during execution.
      /// </summary>
      string IPlantObjectManagement.GetAccountingCodePart(string company, string codeName)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_GETACCOUNTINGCODEPART_PARAMETERS");
         parameters.Add("Company", new ElredorTextAttribute(company));
         parameters.Add("CodeName", new ElredorTextAttribute(codeName));
         plantObjectManagementGetAccountingCodePart.ExecuteNonQuery(parameters);
         // The cast throws if __RESULT holds something other than an ElredorAlphaAttribute;
         // otherwise GetValue's string is returned as it stands.
         return ((ElredorAlphaAttribute)parameters["__RESULT"]).GetValue();
      }
   }
#pragma warning restore CS3016
}
