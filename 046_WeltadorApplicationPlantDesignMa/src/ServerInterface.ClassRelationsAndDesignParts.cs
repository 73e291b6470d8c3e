/*
 * Turns typed calls on five plant-design management interfaces into runs of activity objects,
 * which are held in fields of the partial ServerInterface class. Record-style calls pass a record
 * straight to ExecuteNonQuery. Query and list calls instead wrap the record with query options and
 * a destination table for ExecuteReader. Calls with loose arguments first build an ElredorDataRow
 * with named columns, run the activity on it, and then read values back from that same row; scalar
 * returns come from its "__RESULT" entry. Import calls send whole tables through array columns, so
 * tables passed by ref come back refilled or newly created.
 */
namespace Weltador.Application.PlantDesignManagement
{
   public partial class ServerInterface
   {
      /// <summary>
      /// Fills a table the caller supplies instead of returning one. Condition, options and
      /// destination are bundled into one ElredorActivityQueryRow, which is the single argument the
      /// reader activity receives.
      /// </summary>
      void IPlantClassObjKeyModelManagement.QueryPlantClassObjKeyModel(PlantClassObjKeyModel condition, Weltador.Elredor.Data.ElredorQueryOptions options, PlantClassObjKeyModelTable destination)
      {
         plantClassObjKeyModelManagementQueryPlantClassObjKeyModel.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// The record is the only argument to the activity, and the ref variable is never reassigned
      /// here. The caller's variable therefore still points at the same object after the call.
      /// </summary>
      void IPlantClassObjKeyModelManagement.SavePlantClassObjKeyModel(ref PlantClassObjKeyModel plantClassObjKeyModel)
      {
         plantClassObjKeyModelManagementSavePlantClassObjKeyModel.ExecuteNonQuery(plantClassObjKeyModel);
      }
      /// <summary>
      /// The values reach the activity only as named columns of the parameter row. The keys must
      /// stay spelled "StdSq" and "Classname", with a lower-case n, unlike "ClassName" in
      /// GetModelSq. StdSq is sent as text here, while GetModelSq sends its StdSq as a number
      /// attribute.
      /// </summary>
      void IPlantClassPropertiesManagement.DeleteRecordTypeProperty(string stdSq, string classname)
      {
         // The string given to the row identifies this parameter set. Nothing is read back from
         // the row after execution, so the delete returns no count or result to the caller.
         Weltador.Elredor.Data.ElredorDataRow __parameters = new Weltador.Elredor.Data.ElredorDataRow("PLANTCLASSPROPERTIESMANAGEMENT_DELETERECORDTYPEPROPERTY_PARAMETERS");
         __parameters.Add("StdSq", new Weltador.Elredor.Data.ElredorTextAttribute(stdSq));
         __parameters.Add("Classname", new Weltador.Elredor.Data.ElredorTextAttribute(classname));
         plantClassPropertiesManagementDeleteRecordTypeProperty.ExecuteNonQuery(__parameters);
      }
      /// <summary>
      /// Passes the argument as the first value and a newly created, empty PlantClassProperties as
      /// the second. The method returns that second object, not the argument, so callers must use
      /// the return value to see what the activity put into the result.
      /// </summary>
      PlantClassProperties IPlantClassPropertiesManagement.GetPlantClassProperties(PlantClassProperties plantClassProperties)
      {
         PlantClassProperties __result = new PlantClassProperties();
         plantClassPropertiesManagementGetPlantClassProperties.ExecuteNonQuery(plantClassProperties, __result);
         return __result;
      }
      /// <summary>
      /// Sends two tables through one parameter row. Each ref table becomes an array column before
      /// the activity runs and is restored from that same column afterwards. Example: with an
      /// existing classProperties and logs = null, the properties go in as data and Logs gets an
      /// empty typed column. On return classProperties is reloaded in place, while logs is set to a
      /// newly cast LogTable.
      /// </summary>
      void IPlantClassPropertiesManagement.ImportClassProperties(ref PlantClassPropertiesTable classProperties, ref LogTable logs)
      {
         Weltador.Elredor.Data.ElredorDataRow __parameters = new Weltador.Elredor.Data.ElredorDataRow("PLANTCLASSPROPERTIESMANAGEMENT_IMPORTCLASSPROPERTIES_PARAMETERS");
         // A null table still gets a column, typed as Array with the PlantClassProperties schema
         // as its record layout. This means the "ClassProperties" key exists for the read-back
         // below, and the column carries its layout even when there are no rows.
         if (classProperties == null)
            __parameters.Columns.Add("ClassProperties", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.PlantDesignManagement.PlantClassProperties.Schema;
         else
            __parameters.Add("ClassProperties", new Weltador.Elredor.Data.ElredorArrayAttribute(classProperties));
         // Logs follows the same null-or-wrap rule using the Log schema. A caller who passes an
         // empty LogTable instead of null keeps its own instance on return.
         if (logs == null)
            __parameters.Columns.Add("Logs", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.PlantDesignManagement.Log.Schema;
         else
            __parameters.Add("Logs", new Weltador.Elredor.Data.ElredorArrayAttribute(logs));
         // Must run after both columns have been added and before any read-back, because the
         // results are taken from this same row object.
         plantClassPropertiesManagementImportClassProperties.ExecuteNonQuery(__parameters);
         // A table the caller supplied keeps its identity and is reloaded with LoadDataTable from
         // the column value. Only a null argument is replaced, by casting the column value to
         // PlantClassPropertiesTable.
         if (classProperties == null)
            classProperties = (PlantClassPropertiesTable)((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["ClassProperties"]).GetValue();
         else
            classProperties.LoadDataTable(((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["ClassProperties"]).GetValue());
         // The two tables are restored independently of each other, so either one may have been
         // null on entry without affecting how the other is handled.
         if (logs == null)
            logs = (LogTable)((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["Logs"]).GetValue();
         else
            logs.LoadDataTable(((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["Logs"]).GetValue());
      }
      /// <summary>
      /// Has the same two-argument shape as GetPlantClassProperties but runs a separate activity
      /// field. The returned object is never null, because __result is created before the call.
      /// </summary>
      PlantClassProperties IPlantClassPropertiesManagement.PopulatePlantClassProperties(PlantClassProperties plantClassProperties)
      {
         PlantClassProperties __result = new PlantClassProperties();
         plantClassPropertiesManagementPopulatePlantClassProperties.ExecuteNonQuery(plantClassProperties, __result);
         return __result;
      }
      /// <summary>
      /// The record is handed to ExecuteNonQuery as a plain reference, not by ref. Nothing the
      /// activity does can therefore rebind the caller's variable; only changes made to the object
      /// itself would show.
      /// </summary>
      void IPlantClassPropertiesManagement.PreparePlantClassProperties(ref PlantClassProperties plantClassProperties)
      {
         plantClassPropertiesManagementPreparePlantClassProperties.ExecuteNonQuery(plantClassProperties);
      }
      /// <summary>
      /// Convenience overload: creates an empty table and hands it to the three-argument form. The
      /// cast to IPlantClassPropertiesManagement is needed because explicit interface members
      /// cannot be called on this directly.
      /// </summary>
      PlantClassPropertiesTable IPlantClassPropertiesManagement.QueryPlantClassProperties(PlantClassProperties condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.PlantDesignManagement.PlantClassPropertiesTable __result = new PlantClassPropertiesTable();
         ((IPlantClassPropertiesManagement)this).QueryPlantClassProperties(condition, options, __result);
         return __result;
      }
      /// <summary>
      /// Filling overload, which lets a caller supply and reuse its own destination table. Both
      /// overloads end in this single ExecuteReader call.
      /// </summary>
      void IPlantClassPropertiesManagement.QueryPlantClassProperties(PlantClassProperties condition, Weltador.Elredor.Data.ElredorQueryOptions options, PlantClassPropertiesTable destination)
      {
         plantClassPropertiesManagementQueryPlantClassProperties.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Nothing is returned and no value is read back, unlike the import methods, which refresh
      /// their tables after execution.
      /// </summary>
      void IPlantClassPropertiesManagement.SavePlantClassProperties(ref PlantClassProperties plantClassProperties)
      {
         plantClassPropertiesManagementSavePlantClassProperties.ExecuteNonQuery(plantClassProperties);
      }
      /// <summary>
      /// Works like GetPlantClassProperties, but for relations: the argument goes in, and a newly
      /// created PlantClassRelation is returned.
      /// </summary>
      PlantClassRelation IPlantClassRelationManagement.GetPlantClassRelation(PlantClassRelation plantClassRelation)
      {
         PlantClassRelation __result = new PlantClassRelation();
         plantClassRelationManagementGetPlantClassRelation.ExecuteNonQuery(plantClassRelation, __result);
         return __result;
      }
      /// <summary>
      /// Same round trip as ImportClassProperties. The relation table travels in a column typed by
      /// the PlantClassRelation schema, next to the Logs column.
      /// </summary>
      void IPlantClassRelationManagement.ImportPlantClassRelations(ref PlantClassRelationTable plantClassRelations, ref LogTable logs)
      {
         Weltador.Elredor.Data.ElredorDataRow __parameters = new Weltador.Elredor.Data.ElredorDataRow("PLANTCLASSRELATIONMANAGEMENT_IMPORTPLANTCLASSRELATIONS_PARAMETERS");
         if (plantClassRelations == null)
            __parameters.Columns.Add("PlantClassRelations", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.PlantDesignManagement.PlantClassRelation.Schema;
         else
            __parameters.Add("PlantClassRelations", new Weltador.Elredor.Data.ElredorArrayAttribute(plantClassRelations));
         if (logs == null)
            __parameters.Columns.Add("Logs", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.PlantDesignManagement.Log.Schema;
         else
            __parameters.Add("Logs", new Weltador.Elredor.Data.ElredorArrayAttribute(logs));
         // Runs only once both array columns exist. The read-back below depends on the same keys,
         // "PlantClassRelations" and "Logs", as were used when the columns were added.
         plantClassRelationManagementImportPlantClassRelations.ExecuteNonQuery(__parameters);
         if (plantClassRelations == null)
            plantClassRelations = (PlantClassRelationTable)((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["PlantClassRelations"]).GetValue();
         else
            plantClassRelations.LoadDataTable(((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["PlantClassRelations"]).GetValue());
         if (logs == null)
            logs = (LogTable)((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["Logs"]).GetValue();
         else
            logs.LoadDataTable(((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["Logs"]).GetValue());
      }
      /// <summary>
      /// Returns a new PlantClassRelation that is separate from the argument, in the same way as
      /// GetPlantClassRelation, but through the populate activity.
      /// </summary>
      PlantClassRelation IPlantClassRelationManagement.PopulatePlantClassRelation(PlantClassRelation plantClassRelation)
      {
         PlantClassRelation __result = new PlantClassRelation();
         plantClassRelationManagementPopulatePlantClassRelation.ExecuteNonQuery(plantClassRelation, __result);
         return __result;
      }
      /// <summary>
      /// As with PreparePlantClassProperties, the reference is passed on by value, so the caller's
      /// variable cannot be rebound by this call.
      /// </summary>
      void IPlantClassRelationManagement.PreparePlantClassRelation(ref PlantClassRelation plantClassRelation)
      {
         plantClassRelationManagementPreparePlantClassRelation.ExecuteNonQuery(plantClassRelation);
      }
      /// <summary>
      /// Allocates a fresh PlantClassRelationTable and routes through the filling overload. The
      /// interface cast is needed to reach the explicit member.
      /// </summary>
      PlantClassRelationTable IPlantClassRelationManagement.QueryPlantClassRelation(PlantClassRelation condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.PlantDesignManagement.PlantClassRelationTable __result = new PlantClassRelationTable();
         ((IPlantClassRelationManagement)this).QueryPlantClassRelation(condition, options, __result);
         return __result;
      }
      /// <summary>
      /// Condition and options decide which relation rows the reader activity places into
      /// destination.
      /// </summary>
      void IPlantClassRelationManagement.QueryPlantClassRelation(PlantClassRelation condition, Weltador.Elredor.Data.ElredorQueryOptions options, PlantClassRelationTable destination)
      {
         plantClassRelationManagementQueryPlantClassRelation.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Saves by handing the record to its activity, with no read-back.
      /// </summary>
      void IPlantClassRelationManagement.SavePlantClassRelation(ref PlantClassRelation plantClassRelation)
      {
         plantClassRelationManagementSavePlantClassRelation.ExecuteNonQuery(plantClassRelation);
      }
      /// <summary>
      /// No arguments are added to the parameter row. The returned text is read from its "__RESULT"
      /// entry after execution.
      /// </summary>
      string IPlantClassRelationManagement.GetStaticRelationList()
      {
         Weltador.Elredor.Data.ElredorDataRow __parameters = new Weltador.Elredor.Data.ElredorDataRow("PLANTCLASSRELATIONMANAGEMENT_GETSTATICRELATIONLIST_PARAMETERS");
         plantClassRelationManagementGetStaticRelationList.ExecuteNonQuery(__parameters);
         // The entry is cast to ElredorTextAttribute, so the activity has to leave a text value
         // under "__RESULT" for this cast to succeed.
         return ((Weltador.Elredor.Data.ElredorTextAttribute)__parameters["__RESULT"]).GetValue();
      }
      /// <summary>
      /// Input record first, then a newly created bill-of-material record as the output target,
      /// which is returned.
      /// </summary>
      PlantDesignPartBillOfMaterial IPlantDesignPartBillOfMaterialManagement.GetPlantDesignPartBillOfMaterial(PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterial)
      {
         PlantDesignPartBillOfMaterial __result = new PlantDesignPartBillOfMaterial();
         plantDesignPartBillOfMaterialManagementGetPlantDesignPartBillOfMaterial.ExecuteNonQuery(plantDesignPartBillOfMaterial, __result);
         return __result;
      }
      /// <summary>
      /// The widest import in this file: four ref tables, each sent as an array column and restored
      /// afterwards. SubDesignParts and SuperDesignParts both use the PlantDesignPart schema. Each
      /// table is handled on its own. For example, a caller can pass filled designPartBoMs and logs
      /// with both part tables null. It then gets the two filled tables reloaded in place and two
      /// new PlantDesignPartTable instances.
      /// </summary>
      void IPlantDesignPartBillOfMaterialManagement.ImportDesignPartBOM(ref PlantDesignPartBillOfMaterialTable designPartBoMs, ref PlantDesignPartTable subDesignParts, ref PlantDesignPartTable superDesignParts, ref LogTable logs)
      {
         Weltador.Elredor.Data.ElredorDataRow __parameters = new Weltador.Elredor.Data.ElredorDataRow("PLANTDESIGNPARTBILLOFMATERIALMANAGEMENT_IMPORTDESIGNPARTBOM_PARAMETERS");
         if (designPartBoMs == null)
            __parameters.Columns.Add("DesignPartBoMs", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.PlantDesignManagement.PlantDesignPartBillOfMaterial.Schema;
         else
            __parameters.Add("DesignPartBoMs", new Weltador.Elredor.Data.ElredorArrayAttribute(designPartBoMs));
         // The sub and super part tables share a schema but use distinct keys, so their rows are
         // kept apart in the parameter row.
         if (subDesignParts == null)
            __parameters.Columns.Add("SubDesignParts", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.PlantDesignManagement.PlantDesignPart.Schema;
         else
            __parameters.Add("SubDesignParts", new Weltador.Elredor.Data.ElredorArrayAttribute(subDesignParts));
         if (superDesignParts == null)
            __parameters.Columns.Add("SuperDesignParts", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.PlantDesignManagement.PlantDesignPart.Schema;
         else
            __parameters.Add("SuperDesignParts", new Weltador.Elredor.Data.ElredorArrayAttribute(superDesignParts));
         if (logs == null)
            __parameters.Columns.Add("Logs", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.PlantDesignManagement.Log.Schema;
         else
            __parameters.Add("Logs", new Weltador.Elredor.Data.ElredorArrayAttribute(logs));
         // Runs once all four columns exist; every read-back below depends on that.
         plantDesignPartBillOfMaterialManagementImportDesignPartBOM.ExecuteNonQuery(__parameters);
         // Each of the four restores below checks the same null test as when its column was built.
         // A table that was null on entry is therefore replaced, and one that was supplied is
         // reloaded in place.
         if (designPartBoMs == null)
            designPartBoMs = (PlantDesignPartBillOfMaterialTable)((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["DesignPartBoMs"]).GetValue();
         else
            designPartBoMs.LoadDataTable(((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["DesignPartBoMs"]).GetValue());
         if (subDesignParts == null)
            subDesignParts = (PlantDesignPartTable)((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["SubDesignParts"]).GetValue();
         else
            subDesignParts.LoadDataTable(((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["SubDesignParts"]).GetValue());
         if (superDesignParts == null)
            superDesignParts = (PlantDesignPartTable)((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["SuperDesignParts"]).GetValue();
         else
            superDesignParts.LoadDataTable(((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["SuperDesignParts"]).GetValue());
         if (logs == null)
            logs = (LogTable)((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["Logs"]).GetValue();
         else
            logs.LoadDataTable(((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["Logs"]).GetValue());
      }
      /// <summary>
      /// Populate variant for bill-of-material records; like the other populate methods, it returns
      /// a new instance.
      /// </summary>
      PlantDesignPartBillOfMaterial IPlantDesignPartBillOfMaterialManagement.PopulatePlantDesignPartBillOfMaterial(PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterial)
      {
         PlantDesignPartBillOfMaterial __result = new PlantDesignPartBillOfMaterial();
         plantDesignPartBillOfMaterialManagementPopulatePlantDesignPartBillOfMaterial.ExecuteNonQuery(plantDesignPartBillOfMaterial, __result);
         return __result;
      }
      /// <summary>
      /// The reference is passed on by value, so the caller's variable keeps pointing at the same
      /// record.
      /// </summary>
      void IPlantDesignPartBillOfMaterialManagement.PreparePlantDesignPartBillOfMaterial(ref PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterial)
      {
         plantDesignPartBillOfMaterialManagementPreparePlantDesignPartBillOfMaterial.ExecuteNonQuery(plantDesignPartBillOfMaterial);
      }
      /// <summary>
      /// Creates an empty PlantDesignPartBillOfMaterialTable and forwards to the filling overload
      /// through an interface cast.
      /// </summary>
      PlantDesignPartBillOfMaterialTable IPlantDesignPartBillOfMaterialManagement.QueryPlantDesignPartBillOfMaterial(PlantDesignPartBillOfMaterial condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.PlantDesignManagement.PlantDesignPartBillOfMaterialTable __result = new PlantDesignPartBillOfMaterialTable();
         ((IPlantDesignPartBillOfMaterialManagement)this).QueryPlantDesignPartBillOfMaterial(condition, options, __result);
         return __result;
      }
      /// <summary>
      /// Both query overloads for bill-of-material records end in this ExecuteReader call.
      /// </summary>
      void IPlantDesignPartBillOfMaterialManagement.QueryPlantDesignPartBillOfMaterial(PlantDesignPartBillOfMaterial condition, Weltador.Elredor.Data.ElredorQueryOptions options, PlantDesignPartBillOfMaterialTable destination)
      {
         plantDesignPartBillOfMaterialManagementQueryPlantDesignPartBillOfMaterial.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Stores the record through its save activity; nothing is read back.
      /// </summary>
      void IPlantDesignPartBillOfMaterialManagement.SavePlantDesignPartBillOfMaterial(ref PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterial)
      {
         plantDesignPartBillOfMaterialManagementSavePlantDesignPartBillOfMaterial.ExecuteNonQuery(plantDesignPartBillOfMaterial);
      }
      /// <summary>
      /// Site and part number go in as text columns, and the number under "__RESULT" is returned as
      /// a double.
      /// </summary>
      double IPlantDesignPartManagement.CheckInventoryPart(string site, string partNo)
      {
         Weltador.Elredor.Data.ElredorDataRow __parameters = new Weltador.Elredor.Data.ElredorDataRow("PLANTDESIGNPARTMANAGEMENT_CHECKINVENTORYPART_PARAMETERS");
         __parameters.Add("Site", new Weltador.Elredor.Data.ElredorTextAttribute(site));
         __parameters.Add("PartNo", new Weltador.Elredor.Data.ElredorTextAttribute(partNo));
         plantDesignPartManagementCheckInventoryPart.ExecuteNonQuery(__parameters);
         return ((Weltador.Elredor.Data.ElredorNumberAttribute)__parameters["__RESULT"]).GetValue(0d);
      }
      /// <summary>
      /// Same shape as CheckInventoryPart. The two differ only in which activity field runs the
      /// parameter row.
      /// </summary>
      double IPlantDesignPartManagement.CheckPurchasePart(string site, string partNo)
      {
         Weltador.Elredor.Data.ElredorDataRow __parameters = new Weltador.Elredor.Data.ElredorDataRow("PLANTDESIGNPARTMANAGEMENT_CHECKPURCHASEPART_PARAMETERS");
         __parameters.Add("Site", new Weltador.Elredor.Data.ElredorTextAttribute(site));
         __parameters.Add("PartNo", new Weltador.Elredor.Data.ElredorTextAttribute(partNo));
         plantDesignPartManagementCheckPurchasePart.ExecuteNonQuery(__parameters);
         return ((Weltador.Elredor.Data.ElredorNumberAttribute)__parameters["__RESULT"]).GetValue(0d);
      }
      /// <summary>
      /// Yields two strings: ArtKey comes back through the out parameter, and the method result
      /// comes from "__RESULT". Both numeric inputs are sent as number attributes.
      /// </summary>
      string IPlantDesignPartManagement.CreateNewArticleVersion(out string artKey, double articleSq, double artstdSq)
      {
         Weltador.Elredor.Data.ElredorDataRow __parameters = new Weltador.Elredor.Data.ElredorDataRow("PLANTDESIGNPARTMANAGEMENT_CREATENEWARTICLEVERSION_PARAMETERS");
         // ArtKey starts as an empty text attribute that takes no caller input. It exists only so
         // the row has an "ArtKey" entry to read after execution.
         __parameters.Add("ArtKey", new Weltador.Elredor.Data.ElredorTextAttribute());
         __parameters.Add("ArticleSq", new Weltador.Elredor.Data.ElredorNumberAttribute(articleSq));
         __parameters.Add("ArtstdSq", new Weltador.Elredor.Data.ElredorNumberAttribute(artstdSq));
         plantDesignPartManagementCreateNewArticleVersion.ExecuteNonQuery(__parameters);
         // Assigning artKey before the return meets the C# rule that an out parameter must be set
         // on every normal exit path.
         artKey = ((Weltador.Elredor.Data.ElredorTextAttribute)__parameters["ArtKey"]).GetValue();
         return ((Weltador.Elredor.Data.ElredorTextAttribute)__parameters["__RESULT"]).GetValue();
      }
      /// <summary>
      /// Sends a numeric stdSq and a text class name, then returns the number the activity leaves
      /// under "__RESULT".
      /// </summary>
      double IPlantDesignPartManagement.GetModelSq(double stdSq, string className)
      {
         Weltador.Elredor.Data.ElredorDataRow __parameters = new Weltador.Elredor.Data.ElredorDataRow("PLANTDESIGNPARTMANAGEMENT_GETMODELSQ_PARAMETERS");
         __parameters.Add("StdSq", new Weltador.Elredor.Data.ElredorNumberAttribute(stdSq));
         __parameters.Add("ClassName", new Weltador.Elredor.Data.ElredorTextAttribute(className));
         plantDesignPartManagementGetModelSq.ExecuteNonQuery(__parameters);
         return ((Weltador.Elredor.Data.ElredorNumberAttribute)__parameters["__RESULT"]).GetValue(0d);
      }
      /// <summary>
      /// Returns a new PlantDesignPart created before the call, not the argument.
      /// </summary>
      PlantDesignPart IPlantDesignPartManagement.GetPlantDesignPart(PlantDesignPart plantDesignPart)
      {
         PlantDesignPart __result = new PlantDesignPart();
         plantDesignPartManagementGetPlantDesignPart.ExecuteNonQuery(plantDesignPart, __result);
         return __result;
      }
      /// <summary>
      /// Same two-table import as ImportClassProperties, with design parts laid out by the
      /// PlantDesignPart schema.
      /// </summary>
      void IPlantDesignPartManagement.ImportDesignParts(ref PlantDesignPartTable designParts, ref LogTable logs)
      {
         Weltador.Elredor.Data.ElredorDataRow __parameters = new Weltador.Elredor.Data.ElredorDataRow("PLANTDESIGNPARTMANAGEMENT_IMPORTDESIGNPARTS_PARAMETERS");
         if (designParts == null)
            __parameters.Columns.Add("DesignParts", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.PlantDesignManagement.PlantDesignPart.Schema;
         else
            __parameters.Add("DesignParts", new Weltador.Elredor.Data.ElredorArrayAttribute(designParts));
         if (logs == null)
            __parameters.Columns.Add("Logs", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.PlantDesignManagement.Log.Schema;
         else
            __parameters.Add("Logs", new Weltador.Elredor.Data.ElredorArrayAttribute(logs));
         // Runs after both the "DesignParts" and "Logs" columns exist; the restores below read
         // those same keys.
         plantDesignPartManagementImportDesignParts.ExecuteNonQuery(__parameters);
         if (designParts == null)
            designParts = (PlantDesignPartTable)((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["DesignParts"]).GetValue();
         else
            designParts.LoadDataTable(((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["DesignParts"]).GetValue());
         if (logs == null)
            logs = (LogTable)((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["Logs"]).GetValue();
         else
            logs.LoadDataTable(((Weltador.Elredor.Data.ElredorArrayAttribute)__parameters["Logs"]).GetValue());
      }
      /// <summary>
      /// Each List pair from here on follows the query pattern. The two-argument form allocates the
      /// table type that matches the condition's record type and forwards to the filling form
      /// through an interface cast.
      /// </summary>
      ISOUnitBaseTable IPlantDesignPartManagement.ListISOUnitBase(ISOUnitBase condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.PlantDesignManagement.ISOUnitBaseTable __result = new ISOUnitBaseTable();
         ((IPlantDesignPartManagement)this).ListISOUnitBase(condition, options, __result);
         return __result;
      }
      /// <summary>
      /// Fills the caller's ISOUnitBaseTable with the rows the reader activity returns for the
      /// condition and options.
      /// </summary>
      void IPlantDesignPartManagement.ListISOUnitBase(ISOUnitBase condition, Weltador.Elredor.Data.ElredorQueryOptions options, ISOUnitBaseTable destination)
      {
         plantDesignPartManagementListISOUnitBase.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Same forwarding as ListISOUnitBase, with a ManufacturerInfoBaseTable as the result.
      /// </summary>
      ManufacturerInfoBaseTable IPlantDesignPartManagement.ListManufacturerInfo(ManufacturerInfoBase condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.PlantDesignManagement.ManufacturerInfoBaseTable __result = new ManufacturerInfoBaseTable();
         ((IPlantDesignPartManagement)this).ListManufacturerInfo(condition, options, __result);
         return __result;
      }
      void IPlantDesignPartManagement.ListManufacturerInfo(ManufacturerInfoBase condition, Weltador.Elredor.Data.ElredorQueryOptions options, ManufacturerInfoBaseTable destination)
      {
         plantDesignPartManagementListManufacturerInfo.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Allocates a PartCatalogBaseTable, fills it through the overload below, and returns it.
      /// </summary>
      PartCatalogBaseTable IPlantDesignPartManagement.ListPartCatalog(PartCatalogBase condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.PlantDesignManagement.PartCatalogBaseTable __result = new PartCatalogBaseTable();
         ((IPlantDesignPartManagement)this).ListPartCatalog(condition, options, __result);
         return __result;
      }
      void IPlantDesignPartManagement.ListPartCatalog(PartCatalogBase condition, Weltador.Elredor.Data.ElredorQueryOptions options, PartCatalogBaseTable destination)
      {
         plantDesignPartManagementListPartCatalog.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Returns a new PartManufacturerTable filled through the filling overload.
      /// </summary>
      PartManufacturerTable IPlantDesignPartManagement.ListPartManufacturer(PartManufacturer condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.PlantDesignManagement.PartManufacturerTable __result = new PartManufacturerTable();
         ((IPlantDesignPartManagement)this).ListPartManufacturer(condition, options, __result);
         return __result;
      }
      void IPlantDesignPartManagement.ListPartManufacturer(PartManufacturer condition, Weltador.Elredor.Data.ElredorQueryOptions options, PartManufacturerTable destination)
      {
         plantDesignPartManagementListPartManufacturer.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Forwards to the filling overload with a new PlantArtCodeCollectionBaseTable.
      /// </summary>
      PlantArtCodeCollectionBaseTable IPlantDesignPartManagement.ListPlantArtCodeCollection(PlantArtCodeCollectionBase condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.PlantDesignManagement.PlantArtCodeCollectionBaseTable __result = new PlantArtCodeCollectionBaseTable();
         ((IPlantDesignPartManagement)this).ListPlantArtCodeCollection(condition, options, __result);
         return __result;
      }
      void IPlantDesignPartManagement.ListPlantArtCodeCollection(PlantArtCodeCollectionBase condition, Weltador.Elredor.Data.ElredorQueryOptions options, PlantArtCodeCollectionBaseTable destination)
      {
         plantDesignPartManagementListPlantArtCodeCollection.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Returns a PlantArticleCodeBaseTable filled by the overload below.
      /// </summary>
      PlantArticleCodeBaseTable IPlantDesignPartManagement.ListPlantArticleCode(PlantArticleCodeBase condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.PlantDesignManagement.PlantArticleCodeBaseTable __result = new PlantArticleCodeBaseTable();
         ((IPlantDesignPartManagement)this).ListPlantArticleCode(condition, options, __result);
         return __result;
      }
      void IPlantDesignPartManagement.ListPlantArticleCode(PlantArticleCodeBase condition, Weltador.Elredor.Data.ElredorQueryOptions options, PlantArticleCodeBaseTable destination)
      {
         plantDesignPartManagementListPlantArticleCode.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Allocates a PlantClassBaseTable and fills it through the interface cast.
      /// </summary>
      PlantClassBaseTable IPlantDesignPartManagement.ListPlantClass(PlantClassBase condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.PlantDesignManagement.PlantClassBaseTable __result = new PlantClassBaseTable();
         ((IPlantDesignPartManagement)this).ListPlantClass(condition, options, __result);
         return __result;
      }
      void IPlantDesignPartManagement.ListPlantClass(PlantClassBase condition, Weltador.Elredor.Data.ElredorQueryOptions options, PlantClassBaseTable destination)
      {
         plantDesignPartManagementListPlantClass.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Returns a new PlantDesignPartBaseTable. This list form takes a PlantDesignPartBase
      /// condition, not the full PlantDesignPart used by GetPlantDesignPart.
      /// </summary>
      PlantDesignPartBaseTable IPlantDesignPartManagement.ListPlantDesignPart(PlantDesignPartBase condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.PlantDesignManagement.PlantDesignPartBaseTable __result = new PlantDesignPartBaseTable();
         ((IPlantDesignPartManagement)this).ListPlantDesignPart(condition, options, __result);
         return __result;
      }
      /// <summary>
      /// The reader activity writes the matching rows into the destination the caller provides.
      /// </summary>
      void IPlantDesignPartManagement.ListPlantDesignPart(PlantDesignPartBase condition, Weltador.Elredor.Data.ElredorQueryOptions options, PlantDesignPartBaseTable destination)
      {
         plantDesignPartManagementListPlantDesignPart.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Last convenience overload: allocates a PlantStandardBaseTable and forwards to the filling
      /// form.
      /// </summary>
      PlantStandardBaseTable IPlantDesignPartManagement.ListPlantStandard(PlantStandardBase condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.PlantDesignManagement.PlantStandardBaseTable __result = new PlantStandardBaseTable();
         ((IPlantDesignPartManagement)this).ListPlantStandard(condition, options, __result);
         return __result;
      }
      /// <summary>
      /// Like every query and list method above, this one wraps condition, options and destination
      /// in one ElredorActivityQueryRow for ExecuteReader.
      /// </summary>
      void IPlantDesignPartManagement.ListPlantStandard(PlantStandardBase condition, Weltador.Elredor.Data.ElredorQueryOptions options, PlantStandardBaseTable destination)
      {
         plantDesignPartManagementListPlantStandard.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }
   }
}
