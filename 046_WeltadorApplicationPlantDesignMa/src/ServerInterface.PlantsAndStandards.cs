#pragma warning disable 1591

using System.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Elredor.Feature;
using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Application.PlantDesignManagement
{
   public partial class ServerInterface : ElredorActivityHandlerBase, IManufacturerManagement, IPlantClassArtKeyModelManagement, IPlantClassManagement, IPlantClassObjKeyModelManagement, IPlantClassPropertiesManagement, IPlantClassRelationManagement, IPlantDesignPartBillOfMaterialManagement, IPlantDesignPartManagement, IPlantIdentitySeperatorManagement, IPlantKeyLabelModelManagement, IPlantObjectBillOfMaterialManagement, IPlantObjectConnectionManagement, IPlantObjectManagement, IPlantObjectRelationTypeManagement, IPlantObjectTechnicalSpecificationManagement, IPlantPlantManagement, IPlantStandardManagement, IPlantTechClassArtClassRelationManagement, IPlantTechClassObjClassRelationManagement, IPlantTechnicalAttributeDefinitionManagement, IPlantTechnicalClassDefinitionManagement, IPlantTechnicalClassTemplateManagement, IPlantTechnicalGroupManagement, IPlantUnitOfMeasureManagement, ISupplierManagement
                                                                          {
         
         /// <summary>
         /// Both tables are in/out. A null argument gets an empty typed column, and afterwards the
         /// reference is replaced by a new table. A non-null argument is sent as an array and
         /// afterwards refilled in place with LoadDataTable. For example, a filled techSpecNumerics
         /// with a null logs comes back as the same object reloaded, plus a newly created LogTable.
         /// </summary>
         void IPlantObjectTechnicalSpecificationManagement.ImportTechAttrNumVal(ref PlantTechnicalSpecNumericTable techSpecNumerics, ref LogTable logs)
         {
             ElredorDataRow parameters = new ElredorDataRow("PLANTOBJECTTECHNICALSPECIFICATIONMANAGEMENT_IMPORTTECHATTRNUMVAL_PARAMETERS");
             // With no table to wrap, the column is declared with the PlantTechnicalSpecNumeric
             // schema as its contained record meta. The activity then has a typed array slot to
             // fill even though the caller sent no rows.
             if (techSpecNumerics == null)
                 parameters.Columns.Add("TechSpecNumerics", ElredorAttributeType.Array).ContainedRecordMeta = PlantTechnicalSpecNumeric.Schema;
             else
                 parameters.Add("TechSpecNumerics", new ElredorArrayAttribute(techSpecNumerics));
             // Same choice for the log array, typed with Log.Schema. A caller who only wants the
             // import log can pass null and receive a fresh LogTable.
             if (logs == null)
                 parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
             else
                 parameters.Add("Logs", new ElredorArrayAttribute(logs));
             // Both array columns must be in the parameter row before this call. The read-back
             // below expects "TechSpecNumerics" and "Logs" to exist as ElredorArrayAttribute values,
             // and the casts would fail if either were missing.
             plantObjectTechnicalSpecificationManagementImportTechAttrNumVal.ExecuteNonQuery(parameters);
             // The null test repeats the one at the top, and techSpecNumerics has not been
             // reassigned since. So the read-back branch matches how the column was built: replace
             // the reference if it was null, otherwise reload the caller's own object so other
             // references to it see the results.
             if (techSpecNumerics == null)
                 techSpecNumerics = (PlantTechnicalSpecNumericTable)(((ElredorArrayAttribute)parameters["TechSpecNumerics"]).GetValue());
             else
                 techSpecNumerics.LoadDataTable(((ElredorArrayAttribute)parameters["TechSpecNumerics"]).GetValue());
             // Logs are read back the same way. The two read-backs touch separate columns, so
             // their order does not matter.
             if (logs == null)
                 logs = (LogTable)(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
             else
                 logs.LoadDataTable(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
         }

         /// <summary>
         /// The ref record itself is the activity argument and is never reassigned here. Any change
         /// the activity makes reaches the caller only through that same object.
         /// </summary>
         void IPlantObjectTechnicalSpecificationManagement.ModifyTechnicalSpecAlphanum(ref NewRecObjectView modifyRec)
         {
             plantObjectTechnicalSpecificationManagementModifyTechnicalSpecAlphanum.ExecuteNonQuery(modifyRec);
         }

         /// <summary>
         /// Numeric counterpart of ModifyTechnicalSpecAlphanum, with the same passing of the ref
         /// record unchanged.
         /// </summary>
         void IPlantObjectTechnicalSpecificationManagement.ModifyTechnicalSpecNumeric(ref NewRecObjectView modifyRec)
         {
             plantObjectTechnicalSpecificationManagementModifyTechnicalSpecNumeric.ExecuteNonQuery(modifyRec);
         }

         /// <summary>
         /// The input record is passed as the first argument and a new empty record as the second,
         /// and the second is what returns. The caller gets a separate object rather than its input
         /// modified.
         /// </summary>
         TechnicalObjectSpecification IPlantObjectTechnicalSpecificationManagement.PopulateTechnicalObjectSpecification(TechnicalObjectSpecification technicalObjectSpecification)
         {
             TechnicalObjectSpecification _result = new TechnicalObjectSpecification();
             // Argument order matters: input first, then the record to be returned.
             plantObjectTechnicalSpecificationManagementPopulateTechnicalObjectSpecification.ExecuteNonQuery(technicalObjectSpecification, _result);
             return _result;
         }

         /// <summary>
         /// The ref keyword is kept for the interface signature. The reference is not reassigned,
         /// so the activity works on the caller's object.
         /// </summary>
         void IPlantObjectTechnicalSpecificationManagement.PrepareTechnicalObjectSpecification(ref TechnicalObjectSpecification technicalObjectSpecification)
         {
             plantObjectTechnicalSpecificationManagementPrepareTechnicalObjectSpecification.ExecuteNonQuery(technicalObjectSpecification);
         }

         /// <summary>
         /// Convenience overload: it allocates an empty result table and calls the three-argument
         /// overload. The call goes through a cast to the interface because an explicitly
         /// implemented member cannot be reached as a plain method on this.
         /// </summary>
         TechnicalObjectSpecificationTable IPlantObjectTechnicalSpecificationManagement.QueryTechnicalObjectSpecification(TechnicalObjectSpecification condition, ElredorQueryOptions options)
         {
             TechnicalObjectSpecificationTable _result = new TechnicalObjectSpecificationTable();
             ((IPlantObjectTechnicalSpecificationManagement)this).QueryTechnicalObjectSpecification(condition, options, _result);
             return _result;
         }

         /// <summary>
         /// The condition record, query options and target table travel together as one
         /// ElredorActivityQueryRow. The reader fills the given destination, so a caller can supply
         /// its own table instead of using the two-argument overload.
         /// </summary>
         void IPlantObjectTechnicalSpecificationManagement.QueryTechnicalObjectSpecification(TechnicalObjectSpecification condition, ElredorQueryOptions options, TechnicalObjectSpecificationTable destination)
         {
             plantObjectTechnicalSpecificationManagementQueryTechnicalObjectSpecification.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
         }

         /// <summary>
         /// Same allocate-and-delegate pattern as QueryTechnicalObjectSpecification, for
         /// alphanumeric specification rows.
         /// </summary>
         TechnicalSpecAlphanumTable IPlantObjectTechnicalSpecificationManagement.QueryTechnicalSpecAlphanum(TechnicalSpecAlphanum condition, ElredorQueryOptions options)
         {
             TechnicalSpecAlphanumTable _result = new TechnicalSpecAlphanumTable();
             ((IPlantObjectTechnicalSpecificationManagement)this).QueryTechnicalSpecAlphanum(condition, options, _result);
             return _result;
         }

         /// <summary>
         /// Reader form for alphanumeric rows, writing into the caller's destination table.
         /// </summary>
         void IPlantObjectTechnicalSpecificationManagement.QueryTechnicalSpecAlphanum(TechnicalSpecAlphanum condition, ElredorQueryOptions options, TechnicalSpecAlphanumTable destination)
         {
             plantObjectTechnicalSpecificationManagementQueryTechnicalSpecAlphanum.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
         }

         /// <summary>
         /// Allocate-and-delegate overload for numeric specification rows.
         /// </summary>
         TechnicalSpecNumericTable IPlantObjectTechnicalSpecificationManagement.QueryTechnicalSpecNumeric(TechnicalSpecNumeric condition, ElredorQueryOptions options)
         {
             TechnicalSpecNumericTable _result = new TechnicalSpecNumericTable();
             ((IPlantObjectTechnicalSpecificationManagement)this).QueryTechnicalSpecNumeric(condition, options, _result);
             return _result;
         }

         /// <summary>
         /// Reader form for numeric rows, bundled the same way as the other queries.
         /// </summary>
         void IPlantObjectTechnicalSpecificationManagement.QueryTechnicalSpecNumeric(TechnicalSpecNumeric condition, ElredorQueryOptions options, TechnicalSpecNumericTable destination)
         {
             plantObjectTechnicalSpecificationManagementQueryTechnicalSpecNumeric.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
         }

         /// <summary>
         /// Save passes the ref record straight through without reassigning it.
         /// </summary>
         void IPlantObjectTechnicalSpecificationManagement.SaveTechnicalObjectSpecification(ref TechnicalObjectSpecification technicalObjectSpecification)
         {
             plantObjectTechnicalSpecificationManagementSaveTechnicalObjectSpecification.ExecuteNonQuery(technicalObjectSpecification);
         }

         /// <summary>
         /// Alphanumeric save, same direct pass of the ref record.
         /// </summary>
         void IPlantObjectTechnicalSpecificationManagement.SaveTechnicalSpecAlphanum(ref TechnicalSpecAlphanum technicalSpecAlphanum)
         {
             plantObjectTechnicalSpecificationManagementSaveTechnicalSpecAlphanum.ExecuteNonQuery(technicalSpecAlphanum);
         }

         /// <summary>
         /// Numeric save, same direct pass of the ref record.
         /// </summary>
         void IPlantObjectTechnicalSpecificationManagement.SaveTechnicalSpecNumeric(ref TechnicalSpecNumeric technicalSpecNumeric)
         {
             plantObjectTechnicalSpecificationManagementSaveTechnicalSpecNumeric.ExecuteNonQuery(technicalSpecNumeric);
         }

         /// <summary>
         /// The lookup record and a fresh PlantPlant go in together, and the fresh one is returned.
         /// The input object is not the result.
         /// </summary>
         PlantPlant IPlantPlantManagement.GetPlantPlant(PlantPlant plantPlant)
         {
             PlantPlant _result = new PlantPlant();
             plantPlantManagementGetPlantPlant.ExecuteNonQuery(plantPlant, _result);
             return _result;
         }

         /// <summary>
         /// This GetPlantStandard takes a plain sequence number and belongs to
         /// IPlantPlantManagement. It can coexist with the record-based GetPlantStandard of
         /// IPlantStandardManagement because both are explicit implementations. It sends the number
         /// in a parameter row and reads the answer from the "__RESULT" aggregate column.
         /// </summary>
         PlantStandard IPlantPlantManagement.GetPlantStandard(double pltSq)
         {
             ElredorDataRow parameters = new ElredorDataRow("PLANTPLANTMANAGEMENT_GETPLANTSTANDARD_PARAMETERS");
             // The "__RESULT" column is declared with the PlantStandard schema before the call.
             // This gives the returned row somewhere typed to land. Without it, the cast to
             // ElredorAggregateAttribute below has no column to read.
             parameters.Columns.Add("__RESULT", ElredorAttributeType.Aggregate).ContainedRecordMeta = PlantStandard.Schema;
             // The double is wrapped as a number attribute under "PltSq", the column name the
             // activity looks up.
             parameters.Add("PltSq", new ElredorNumberAttribute(pltSq));
             plantPlantManagementGetPlantStandard.ExecuteNonQuery(parameters);
             // The aggregate column's value is cast to PlantStandard and returned directly, with
             // no copy into a new record.
             return ((PlantStandard)(((ElredorAggregateAttribute)parameters["__RESULT"]).GetValue()));
         }

         /// <summary>
         /// Allocates an empty PlantPlantTable and defers to the destination overload through the
         /// interface cast.
         /// </summary>
         PlantPlantTable IPlantPlantManagement.ListUserAllowedPlant(PlantPlant condition, ElredorQueryOptions options)
         {
             PlantPlantTable _result = new PlantPlantTable();
             ((IPlantPlantManagement)this).ListUserAllowedPlant(condition, options, _result);
             return _result;
         }

         /// <summary>
         /// Condition, options and destination are bundled for ExecuteReader, which fills the
         /// destination with matching plants.
         /// </summary>
         void IPlantPlantManagement.ListUserAllowedPlant(PlantPlant condition, ElredorQueryOptions options, PlantPlantTable destination)
         {
             plantPlantManagementListUserAllowedPlant.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
         }
         
         /// <summary>
         /// Allocate-and-delegate overload for the ProjectPlantObjLov list.
         /// </summary>
         ProjectPlantObjLovTable IPlantPlantManagement.ListProjectPlantObjLov(ProjectPlantObjLov condition, ElredorQueryOptions options)
         {
             ProjectPlantObjLovTable _result = new ProjectPlantObjLovTable();
             ((IPlantPlantManagement)this).ListProjectPlantObjLov(condition, options, _result);
             return _result;
         }

         /// <summary>
         /// Reader form, writing into the supplied ProjectPlantObjLovTable.
         /// </summary>
         void IPlantPlantManagement.ListProjectPlantObjLov(ProjectPlantObjLov condition, ElredorQueryOptions options, ProjectPlantObjLovTable destination)
         {
             plantPlantManagementListProjectPlantObjLov.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
         }

         /// <summary>
         /// Like GetPlantPlant, the input and a new record are passed, and the new record returns.
         /// </summary>
         PlantPlant IPlantPlantManagement.PopulatePlantPlant(PlantPlant plantPlant)
         {
             PlantPlant _result = new PlantPlant();
             plantPlantManagementPopulatePlantPlant.ExecuteNonQuery(plantPlant, _result);
             return _result;
         }

         /// <summary>
         /// Prepare hands the caller's record to the activity, and the reference stays the same.
         /// </summary>
         void IPlantPlantManagement.PreparePlantPlant(ref PlantPlant plantPlant)
         {
             plantPlantManagementPreparePlantPlant.ExecuteNonQuery(plantPlant);
         }

         /// <summary>
         /// Allocate-and-delegate overload for QueryPlantPlant.
         /// </summary>
         PlantPlantTable IPlantPlantManagement.QueryPlantPlant(PlantPlant condition, ElredorQueryOptions options)
         {
             PlantPlantTable _result = new PlantPlantTable();
             ((IPlantPlantManagement)this).QueryPlantPlant(condition, options, _result);
             return _result;
         }

         /// <summary>
         /// Reader form for plant queries, filling the supplied table.
         /// </summary>
         void IPlantPlantManagement.QueryPlantPlant(PlantPlant condition, ElredorQueryOptions options, PlantPlantTable destination)
         {
             plantPlantManagementQueryPlantPlant.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
         }

         /// <summary>
         /// Removal is keyed only by the plant sequence number. Nothing is read back from the
         /// parameter row, so the caller gets no result beyond success or an exception from
         /// ExecuteNonQuery.
         /// </summary>
         void IPlantPlantManagement.RemovePlant(double pltSq)
         {
             ElredorDataRow parameters = new ElredorDataRow("PLANTPLANTMANAGEMENT_REMOVEPLANT_PARAMETERS");
             parameters.Add("PltSq", new ElredorNumberAttribute(pltSq));
             plantPlantManagementRemovePlant.ExecuteNonQuery(parameters);
         }

         /// <summary>
         /// Save passes the ref plant record through unchanged.
         /// </summary>
         void IPlantPlantManagement.SavePlantPlant(ref PlantPlant plantPlant)
         {
             plantPlantManagementSavePlantPlant.ExecuteNonQuery(plantPlant);
         }

         /// <summary>
         /// Record-based GetPlantStandard: the input record and a new empty one are passed, and the
         /// new one is returned.
         /// </summary>
         PlantStandard IPlantStandardManagement.GetPlantStandard(PlantStandard plantStandard)
         {
             PlantStandard _result = new PlantStandard();
             plantStandardManagementGetPlantStandard.ExecuteNonQuery(plantStandard, _result);
             return _result;
         }

         /// <summary>
         /// Allocate-and-delegate overload for ListPlantStandard.
         /// </summary>
         PlantStandardTable IPlantStandardManagement.ListPlantStandard(PlantStandard condition, ElredorQueryOptions options)
         {
             PlantStandardTable _result = new PlantStandardTable();
             ((IPlantStandardManagement)this).ListPlantStandard(condition, options, _result);
             return _result;
         }

         /// <summary>
         /// Reader form, bundling condition, options and destination.
         /// </summary>
         void IPlantStandardManagement.ListPlantStandard(PlantStandard condition, ElredorQueryOptions options, PlantStandardTable destination)
         {
             plantStandardManagementListPlantStandard.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
         }

         /// <summary>
         /// Populate passes the input with a fresh PlantStandard and returns the fresh one.
         /// </summary>
         PlantStandard IPlantStandardManagement.PopulatePlantStandard(PlantStandard plantStandard)
         {
             PlantStandard _result = new PlantStandard();
             plantStandardManagementPopulatePlantStandard.ExecuteNonQuery(plantStandard, _result);
             return _result;
         }

         /// <summary>
         /// Prepare forwards the caller's standard record without reassigning it.
         /// </summary>
         void IPlantStandardManagement.PreparePlantStandard(ref PlantStandard plantStandard)
         {
             plantStandardManagementPreparePlantStandard.ExecuteNonQuery(plantStandard);
         }

         /// <summary>
         /// Allocate-and-delegate overload for QueryPlantStandard.
         /// </summary>
         PlantStandardTable IPlantStandardManagement.QueryPlantStandard(PlantStandard condition, ElredorQueryOptions options)
         {
             PlantStandardTable _result = new PlantStandardTable();
             ((IPlantStandardManagement)this).QueryPlantStandard(condition, options, _result);
             return _result;
         }

         /// <summary>
         /// Reader form, filling the supplied PlantStandardTable.
         /// </summary>
         void IPlantStandardManagement.QueryPlantStandard(PlantStandard condition, ElredorQueryOptions options, PlantStandardTable destination)
         {
             plantStandardManagementQueryPlantStandard.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
         }

         /// <summary>
         /// Save forwards the ref standard record.
         /// </summary>
         void IPlantStandardManagement.SavePlantStandard(ref PlantStandard plantStandard)
         {
             plantStandardManagementSavePlantStandard.ExecuteNonQuery(plantStandard);
         }

         /// <summary>
         /// The input relation record and a new empty one are passed, and the new one is returned.
         /// </summary>
         PlantClassArtTechClass IPlantTechClassArtClassRelationManagement.GetPlantClassArtTechClass(PlantClassArtTechClass plantClassArtTechClass)
         {
             PlantClassArtTechClass _result = new PlantClassArtTechClass();
             plantTechClassArtClassRelationManagementGetPlantClassArtTechClass.ExecuteNonQuery(plantClassArtTechClass, _result);
             return _result;
         }

         /// <summary>
         /// Same in/out import pattern as ImportTechAttrNumVal. A null table becomes a typed empty
         /// column and is replaced afterwards. A non-null table is sent and then reloaded in place.
         /// </summary>
         void IPlantTechClassArtClassRelationManagement.ImportClassArtTechClass(ref PlantClassArtTechClassTable classArtTechClasses, ref LogTable logs)
         {
             ElredorDataRow parameters = new ElredorDataRow("PLANTTECHCLASSARTCLASSRELATIONMANAGEMENT_IMPORTCLASSARTTECHCLASS_PARAMETERS");
             // The null case declares the column with PlantClassArtTechClass.Schema so the
             // activity has a typed array to fill.
             if (classArtTechClasses == null)
                 parameters.Columns.Add("ClassArtTechClasses", ElredorAttributeType.Array).ContainedRecordMeta = PlantClassArtTechClass.Schema;
             else
                 parameters.Add("ClassArtTechClasses", new ElredorArrayAttribute(classArtTechClasses));
             // The log column is handled the same way, typed with Log.Schema when no log table is
             // passed.
             if (logs == null)
                 parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
             else
                 parameters.Add("Logs", new ElredorArrayAttribute(logs));
             // Both array columns exist at this point. The read-back below casts each column to
             // ElredorArrayAttribute, so neither may be missing.
             plantTechClassArtClassRelationManagementImportClassArtTechClass.ExecuteNonQuery(parameters);
             // This is not reassigned before here, so this null test picks the same branch as the
             // one that built the column.
             if (classArtTechClasses == null)
                 classArtTechClasses = (PlantClassArtTechClassTable)(((ElredorArrayAttribute)parameters["ClassArtTechClasses"]).GetValue());
             else
                 classArtTechClasses.LoadDataTable(((ElredorArrayAttribute)parameters["ClassArtTechClasses"]).GetValue());
             // Logs read back in the same way, independent of the relation table.
             if (logs == null)
                 logs = (LogTable)(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
             else
                 logs.LoadDataTable(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
         }

         /// <summary>
         /// Allocate-and-delegate overload for ListPlantClassArtTechClass.
         /// </summary>
         PlantClassArtTechClassTable IPlantTechClassArtClassRelationManagement.ListPlantClassArtTechClass(PlantClassArtTechClass condition, ElredorQueryOptions options)
         {
             PlantClassArtTechClassTable _result = new PlantClassArtTechClassTable();
             ((IPlantTechClassArtClassRelationManagement)this).ListPlantClassArtTechClass(condition, options, _result);
             return _result;
         }

         /// <summary>
         /// Reader form, filling the caller's destination table.
         /// </summary>
         void IPlantTechClassArtClassRelationManagement.ListPlantClassArtTechClass(PlantClassArtTechClass condition, ElredorQueryOptions options, PlantClassArtTechClassTable destination)
         {
             plantTechClassArtClassRelationManagementListPlantClassArtTechClass.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
         }

         /// <summary>
         /// Populate returns the fresh record passed as second argument.
         /// </summary>
         PlantClassArtTechClass IPlantTechClassArtClassRelationManagement.PopulatePlantClassArtTechClass(PlantClassArtTechClass plantClassArtTechClass)
         {
             PlantClassArtTechClass _result = new PlantClassArtTechClass();
             plantTechClassArtClassRelationManagementPopulatePlantClassArtTechClass.ExecuteNonQuery(plantClassArtTechClass, _result);
             return _result;
         }

         /// <summary>
         /// Prepare forwards the ref record unchanged.
         /// </summary>
         void IPlantTechClassArtClassRelationManagement.PreparePlantClassArtTechClass(ref PlantClassArtTechClass plantClassArtTechClass)
         {
             plantTechClassArtClassRelationManagementPreparePlantClassArtTechClass.ExecuteNonQuery(plantClassArtTechClass);
         }

         /// <summary>
         /// Allocate-and-delegate overload for QueryPlantClassArtTechClass.
         /// </summary>
         PlantClassArtTechClassTable IPlantTechClassArtClassRelationManagement.QueryPlantClassArtTechClass(PlantClassArtTechClass condition, ElredorQueryOptions options)
         {
             PlantClassArtTechClassTable _result = new PlantClassArtTechClassTable();
             ((IPlantTechClassArtClassRelationManagement)this).QueryPlantClassArtTechClass(condition, options, _result);
             return _result;
         }

         /// <summary>
         /// Reader form, bundling condition, options and destination.
         /// </summary>
         void IPlantTechClassArtClassRelationManagement.QueryPlantClassArtTechClass(PlantClassArtTechClass condition, ElredorQueryOptions options, PlantClassArtTechClassTable destination)
         {
             plantTechClassArtClassRelationManagementQueryPlantClassArtTechClass.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
         }

         /// <summary>
         /// Three scalars become named attributes: StdSq as a number, ClassName and TechnicalClass
         /// as text. Nothing is read back afterwards.
         /// </summary>
         void IPlantTechClassArtClassRelationManagement.RefreshTechClass(double stdSq, string className, string technicalClass)
         {
             ElredorDataRow parameters = new ElredorDataRow("PLANTTECHCLASSARTCLASSRELATIONMANAGEMENT_REFRESHTECHCLASS_PARAMETERS");
             parameters.Add("StdSq", new ElredorNumberAttribute(stdSq));
             parameters.Add("ClassName", new ElredorTextAttribute(className));
             parameters.Add("TechnicalClass", new ElredorTextAttribute(technicalClass));
             // The parameter row name is specific to this interface. That keeps it apart from the
             // same-named RefreshTechClass of the object-class relation interface.
             plantTechClassArtClassRelationManagementRefreshTechClass.ExecuteNonQuery(parameters);
         }

         /// <summary>
         /// Save forwards the ref relation record.
         /// </summary>
         void IPlantTechClassArtClassRelationManagement.SavePlantClassArtTechClass(ref PlantClassArtTechClass plantClassArtTechClass)
         {
             plantTechClassArtClassRelationManagementSavePlantClassArtTechClass.ExecuteNonQuery(plantClassArtTechClass);
         }

         /// <summary>
         /// Object-class counterpart of GetPlantClassArtTechClass: input plus a new record, and the
         /// new one is returned.
         /// </summary>
         PlantClassObjTechClass IPlantTechClassObjClassRelationManagement.GetPlantClassObjTechClass(PlantClassObjTechClass plantClassObjTechClass)
         {
             PlantClassObjTechClass _result = new PlantClassObjTechClass();
             plantTechClassObjClassRelationManagementGetPlantClassObjTechClass.ExecuteNonQuery(plantClassObjTechClass, _result);
             return _result;
         }

         /// <summary>
         /// Same in/out import pattern for object-class relations and their log. A null argument
         /// comes back as a new table, and a non-null one is reloaded in place.
         /// </summary>
         void IPlantTechClassObjClassRelationManagement.ImportClassObjTechClass(ref PlantClassObjTechClassTable classObjTechClasses, ref LogTable logs)
         {
             ElredorDataRow parameters = new ElredorDataRow("PLANTTECHCLASSOBJCLASSRELATIONMANAGEMENT_IMPORTCLASSOBJTECHCLASS_PARAMETERS");
             // The null case declares a column typed with PlantClassObjTechClass.Schema.
             if (classObjTechClasses == null)
                 parameters.Columns.Add("ClassObjTechClasses", ElredorAttributeType.Array).ContainedRecordMeta = PlantClassObjTechClass.Schema;
             else
                 parameters.Add("ClassObjTechClasses", new ElredorArrayAttribute(classObjTechClasses));
             // Log column set up as in the other imports.
             if (logs == null)
                 parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
             else
                 parameters.Add("Logs", new ElredorArrayAttribute(logs));
             // Both array columns must be present before this call because both are cast back
             // afterwards.
             plantTechClassObjClassRelationManagementImportClassObjTechClass.ExecuteNonQuery(parameters);
             // This branch mirrors the earlier null test, since the argument is unchanged so far.
             if (classObjTechClasses == null)
                 classObjTechClasses = (PlantClassObjTechClassTable)(((ElredorArrayAttribute)parameters["ClassObjTechClasses"]).GetValue());
             else
                 classObjTechClasses.LoadDataTable(((ElredorArrayAttribute)parameters["ClassObjTechClasses"]).GetValue());
             // Log read-back, independent of the relation table.
             if (logs == null)
                 logs = (LogTable)(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
             else
                 logs.LoadDataTable(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
         }

         /// <summary>
         /// Allocate-and-delegate overload for ListPlantClassObjTechClass.
         /// </summary>
         PlantClassObjTechClassTable IPlantTechClassObjClassRelationManagement.ListPlantClassObjTechClass(PlantClassObjTechClass condition, ElredorQueryOptions options)
         {
             PlantClassObjTechClassTable _result = new PlantClassObjTechClassTable();
             ((IPlantTechClassObjClassRelationManagement)this).ListPlantClassObjTechClass(condition, options, _result);
             return _result;
         }

         /// <summary>
         /// Reader form, filling the supplied table.
         /// </summary>
         void IPlantTechClassObjClassRelationManagement.ListPlantClassObjTechClass(PlantClassObjTechClass condition, ElredorQueryOptions options, PlantClassObjTechClassTable destination)
         {
             plantTechClassObjClassRelationManagementListPlantClassObjTechClass.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
         }

         /// <summary>
         /// Populate returns the fresh second-argument record.
         /// </summary>
         PlantClassObjTechClass IPlantTechClassObjClassRelationManagement.PopulatePlantClassObjTechClass(PlantClassObjTechClass plantClassObjTechClass)
         {
             PlantClassObjTechClass _result = new PlantClassObjTechClass();
             plantTechClassObjClassRelationManagementPopulatePlantClassObjTechClass.ExecuteNonQuery(plantClassObjTechClass, _result);
             return _result;
         }

         /// <summary>
         /// Prepare forwards the ref record unchanged.
         /// </summary>
         void IPlantTechClassObjClassRelationManagement.PreparePlantClassObjTechClass(ref PlantClassObjTechClass plantClassObjTechClass)
         {
             plantTechClassObjClassRelationManagementPreparePlantClassObjTechClass.ExecuteNonQuery(plantClassObjTechClass);
         }

         /// <summary>
         /// Allocate-and-delegate overload for QueryPlantClassObjTechClass.
         /// </summary>
         PlantClassObjTechClassTable IPlantTechClassObjClassRelationManagement.QueryPlantClassObjTechClass(PlantClassObjTechClass condition, ElredorQueryOptions options)
         {
             PlantClassObjTechClassTable _result = new PlantClassObjTechClassTable();
             ((IPlantTechClassObjClassRelationManagement)this).QueryPlantClassObjTechClass(condition, options, _result);
             return _result;
         }

         /// <summary>
         /// Reader form, bundling condition, options and destination.
         /// </summary>
         void IPlantTechClassObjClassRelationManagement.QueryPlantClassObjTechClass(PlantClassObjTechClass condition, ElredorQueryOptions options, PlantClassObjTechClassTable destination)
         {
             plantTechClassObjClassRelationManagementQueryPlantClassObjTechClass.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
         }

         /// <summary>
         /// Same signature and parameter names as the art-class RefreshTechClass. It is reached
         /// only through IPlantTechClassObjClassRelationManagement and runs its own activity with
         /// its own parameter row name.
         /// </summary>
         void IPlantTechClassObjClassRelationManagement.RefreshTechClass(double stdSq, string className, string technicalClass)
         {
             ElredorDataRow parameters = new ElredorDataRow("PLANTTECHCLASSOBJCLASSRELATIONMANAGEMENT_REFRESHTECHCLASS_PARAMETERS");
             parameters.Add("StdSq", new ElredorNumberAttribute(stdSq));
             parameters.Add("ClassName", new ElredorTextAttribute(className));
             parameters.Add("TechnicalClass", new ElredorTextAttribute(technicalClass));
             plantTechClassObjClassRelationManagementRefreshTechClass.ExecuteNonQuery(parameters);
         }

         /// <summary>
         /// Save forwards the ref relation record.
         /// </summary>
         void IPlantTechClassObjClassRelationManagement.SavePlantClassObjTechClass(ref PlantClassObjTechClass plantClassObjTechClass)
         {
             plantTechClassObjClassRelationManagementSavePlantClassObjTechClass.ExecuteNonQuery(plantClassObjTechClass);
         }

         /// <summary>
         /// The input definition and a new one are passed, and the new one is returned.
         /// </summary>
         PlantTechnicalAttributeDefinition IPlantTechnicalAttributeDefinitionManagement.GetTechnicalAttribStd(PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition)
         {
             PlantTechnicalAttributeDefinition _result = new PlantTechnicalAttributeDefinition();
             plantTechnicalAttributeDefinitionManagementGetTechnicalAttribStd.ExecuteNonQuery(plantTechnicalAttributeDefinition, _result);
             return _result;
         }

         /// <summary>
         /// Import follows the same in/out array pattern for attribute definitions and their log.
         /// </summary>
         void IPlantTechnicalAttributeDefinitionManagement.ImportTechnicalAttributeDefinition(ref PlantTechnicalAttributeDefinitionTable technicalAttrDefns, ref LogTable logs)
         {
             ElredorDataRow parameters = new ElredorDataRow("PLANTTECHNICALATTRIBUTEDEFINITIONMANAGEMENT_IMPORTTECHNICALATTRIBUTEDEFINITION_PARAMETERS");
             // The null case declares a column typed with PlantTechnicalAttributeDefinition.Schema
             // so the activity can return rows into it.
             if (technicalAttrDefns == null)
                 parameters.Columns.Add("TechnicalAttrDefns", ElredorAttributeType.Array).ContainedRecordMeta = PlantTechnicalAttributeDefinition.Schema;
             else
                 parameters.Add("TechnicalAttrDefns", new ElredorArrayAttribute(technicalAttrDefns));
             // Log column set up as in the other imports.
             if (logs == null)
                 parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
             else
                 parameters.Add("Logs", new ElredorArrayAttribute(logs));
             plantTechnicalAttributeDefinitionManagementImportTechnicalAttributeDefinition.ExecuteNonQuery(parameters);
             // The null test matches the earlier one because the argument has not changed. It
             // chooses between replacing the reference and reloading the existing table.
             if (technicalAttrDefns == null)
                 technicalAttrDefns = (PlantTechnicalAttributeDefinitionTable)(((ElredorArrayAttribute)parameters["TechnicalAttrDefns"]).GetValue());
             else
                 technicalAttrDefns.LoadDataTable(((ElredorArrayAttribute)parameters["TechnicalAttrDefns"]).GetValue());
             // Log read-back, the last step before the ref arguments return to the caller.
             if (logs == null)
                 logs = (LogTable)(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
             else
                 logs.LoadDataTable(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
         }
      }
}
#pragma warning restore 1591
