/*
 * Forwards each explicitly implemented interface member to its own activity object, held in a
 * field named after the interface and method. Scalar and table arguments are packed into a named
 * ElredorDataRow and run with ExecuteNonQuery, and ref parameters and results are then read back
 * out of that same row. Single-record calls pass the input record together with a fresh
 * destination record. List and query calls hand a condition record, query options and a
 * destination table to ExecuteReader. The public properties at the end return this under each
 * interface type, which is how callers reach the explicit members.
 */
#pragma warning disable
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using System;
using System.Windows.Forms;

namespace Weltador.Application.PlantDesignManagement
{
   public partial class ServerInterface : ElredorActivityHandlerBase, IManufacturerManagement, IPlantClassArtKeyModelManagement, IPlantClassManagement, IPlantClassObjKeyModelManagement, IPlantClassPropertiesManagement, IPlantClassRelationManagement, IPlantDesignPartBillOfMaterialManagement, IPlantDesignPartManagement, IPlantIdentitySeperatorManagement, IPlantKeyLabelModelManagement, IPlantObjectBillOfMaterialManagement, IPlantObjectConnectionManagement, IPlantObjectManagement, IPlantObjectRelationTypeManagement, IPlantObjectTechnicalSpecificationManagement, IPlantPlantManagement, IPlantStandardManagement, IPlantTechClassArtClassRelationManagement, IPlantTechClassObjClassRelationManagement, IPlantTechnicalAttributeDefinitionManagement, IPlantTechnicalClassDefinitionManagement, IPlantTechnicalClassTemplateManagement, IPlantTechnicalGroupManagement, IPlantUnitOfMeasureManagement, ISupplierManagement
   {

      /// <summary>
      /// Round-trips the statement text: the caller's value goes in under "ManufacturerStmt" and is
      /// replaced afterwards by whatever value the row holds under that key, while the manufacturer
      /// rows come back through the "__RESULT" slot.
      /// </summary>
      ManufacturerViewTable IManufacturerManagement.GetManufacturers( ref string manufacturerStmt )
      {
         // The row name is the interface and method name in upper case with a _PARAMETERS suffix;
         // every parameter row built in this file follows that pattern.
         ElredorDataRow _parameters = new ElredorDataRow("MANUFACTURERMANAGEMENT_GETMANUFACTURERS_PARAMETERS");
         // Declares the result column before the call as an empty array typed with
         // ManufacturerView.Schema, so the activity gets a slot whose record layout is already
         // set; the return statement reads from this slot, so without it there would be nothing
         // under "__RESULT" to cast.
         _parameters.Columns.Add("__RESULT", ElredorAttributeType.Array).ContainedRecordMeta = ManufacturerView.Schema;
         _parameters.Add("ManufacturerStmt", new ElredorTextAttribute(manufacturerStmt));
         // ExecuteNonQuery receives the whole row, so the input text and the empty result slot
         // travel together and are read back from this same row object.
         this.manufacturerManagementGetManufacturers.ExecuteNonQuery(_parameters);
         // The cast expects an ElredorTextAttribute under this key after the call; any other
         // attribute type stored there makes this line throw InvalidCastException.
         manufacturerStmt = ((ElredorTextAttribute)_parameters["ManufacturerStmt"]).GetValue();
         // The array's value is cast straight to ManufacturerViewTable and handed to the caller;
         // no copy is made here.
         return (ManufacturerViewTable)((ElredorArrayAttribute)_parameters["__RESULT"]).GetValue();
      }
      /// <summary>
      /// Returns a new PlantClassArtKeyModel filled by the get activity from the given record, so
      /// the object returned is never the argument itself.
      /// </summary>
      PlantClassArtKeyModel IPlantClassArtKeyModelManagement.GetPlantClassArtKeyModel( PlantClassArtKeyModel plantClassArtKeyModel )
      {
         PlantClassArtKeyModel _destination = new PlantClassArtKeyModel();
         this.plantClassArtKeyModelManagementGetPlantClassArtKeyModel.ExecuteNonQuery(plantClassArtKeyModel, _destination);
         return _destination;
      }
      /// <summary>
      /// Two-way import: both tables go into the row, and whatever the row holds under the same
      /// keys afterwards comes back through the ref parameters.
      /// </summary>
      void IPlantClassArtKeyModelManagement.ImportClassArtKeyModels( ref PlantClassArtKeyModelTable classArtKeyModels, ref LogTable logs )
      {
         ElredorDataRow _parameters = new ElredorDataRow("PLANTCLASSARTKEYMODELMANAGEMENT_IMPORTCLASSARTKEYMODELS_PARAMETERS");
         // A null table cannot be wrapped in an ElredorArrayAttribute, so for null only an empty
         // array column is declared, typed with PlantClassArtKeyModel.Schema so its record layout
         // is known.
         if ((classArtKeyModels == null))
            _parameters.Columns.Add("ClassArtKeyModels", ElredorAttributeType.Array).ContainedRecordMeta = PlantClassArtKeyModel.Schema;
         else
            _parameters.Add("ClassArtKeyModels", new ElredorArrayAttribute(classArtKeyModels));
         // Logs get the same null handling, typed with Log.Schema, so a caller can pass null and
         // still receive a LogTable afterwards.
         if ((logs == null))
            _parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         else
            _parameters.Add("Logs", new ElredorArrayAttribute(logs));
         // Both ref tables are read only after this call, so what the caller gets back depends on
         // the row's "ClassArtKeyModels" and "Logs" entries as they stand once the activity has
         // run.
         this.plantClassArtKeyModelManagementImportClassArtKeyModels.ExecuteNonQuery(_parameters);
         // A null argument is assigned the table taken from the row; a supplied table stays the
         // same object and the returned value is passed to its LoadDataTable. For example, logs
         // passed as null ends up referring to the row's LogTable, while a LogTable passed in is
         // still that same instance afterwards.
         if ((classArtKeyModels == null))
            classArtKeyModels = (PlantClassArtKeyModelTable)((ElredorArrayAttribute)_parameters["ClassArtKeyModels"]).GetValue();
         else
            ((ElredorDataTable)classArtKeyModels).LoadDataTable(((ElredorArrayAttribute)_parameters["ClassArtKeyModels"]).GetValue());
         // In the null branch the stored value must be a LogTable or the cast throws; in the else
         // branch the cast to ElredorDataTable is only used to call LoadDataTable on the caller's
         // table.
         if ((logs == null))
            logs = (LogTable)((ElredorArrayAttribute)_parameters["Logs"]).GetValue();
         else
            ((ElredorDataTable)logs).LoadDataTable(((ElredorArrayAttribute)_parameters["Logs"]).GetValue());
      }
      /// <summary>
      /// Creates an empty table and delegates to the three-argument overload; the cast to the
      /// interface is needed because an explicit implementation cannot be called through this
      /// directly.
      /// </summary>
      PlantKeyLabelModelTable IPlantClassArtKeyModelManagement.ListKeyLabelModel( PlantKeyLabelModel condition, ElredorQueryOptions options )
      {
         PlantKeyLabelModelTable _destination = new PlantKeyLabelModelTable();
         ((IPlantClassArtKeyModelManagement)this).ListKeyLabelModel(condition, options, _destination);
         return _destination;
      }
      /// <summary>
      /// Bundles the condition record, the query options and the caller's table into one
      /// ElredorActivityQueryRow, with that table as its destination, and runs it with
      /// ExecuteReader, so a caller can supply and reuse its own table.
      /// </summary>
      void IPlantClassArtKeyModelManagement.ListKeyLabelModel( PlantKeyLabelModel condition, ElredorQueryOptions options, PlantKeyLabelModelTable destination )
      {
         this.plantClassArtKeyModelManagementListKeyLabelModel.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Same shape as the get method but runs the populate activity: a new destination record
      /// receives the result, and the input record is passed alongside it.
      /// </summary>
      PlantClassArtKeyModel IPlantClassArtKeyModelManagement.PopulatePlantClassArtKeyModel( PlantClassArtKeyModel plantClassArtKeyModel )
      {
         PlantClassArtKeyModel _destination = new PlantClassArtKeyModel();
         this.plantClassArtKeyModelManagementPopulatePlantClassArtKeyModel.ExecuteNonQuery(plantClassArtKeyModel, _destination);
         return _destination;
      }
      /// <summary>
      /// The ref parameter is never reassigned, so the caller keeps the same PlantClassArtKeyModel
      /// object; only that record goes to the activity, with no separate destination.
      /// </summary>
      void IPlantClassArtKeyModelManagement.PreparePlantClassArtKeyModel( ref PlantClassArtKeyModel plantClassArtKeyModel )
      {
         this.plantClassArtKeyModelManagementPreparePlantClassArtKeyModel.ExecuteNonQuery(plantClassArtKeyModel);
      }
      /// <summary>
      /// Builds a new table, delegates to the overload below, and returns that table once the call
      /// has finished.
      /// </summary>
      PlantClassArtKeyModelTable IPlantClassArtKeyModelManagement.QueryPlantClassArtKeyModel( PlantClassArtKeyModel condition, ElredorQueryOptions options )
      {
         PlantClassArtKeyModelTable _destination = new PlantClassArtKeyModelTable();
         ((IPlantClassArtKeyModelManagement)this).QueryPlantClassArtKeyModel(condition, options, _destination);
         return _destination;
      }
      /// <summary>
      /// Query and List methods share this wiring and differ only in which activity field runs.
      /// </summary>
      void IPlantClassArtKeyModelManagement.QueryPlantClassArtKeyModel( PlantClassArtKeyModel condition, ElredorQueryOptions options, PlantClassArtKeyModelTable destination )
      {
         this.plantClassArtKeyModelManagementQueryPlantClassArtKeyModel.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// As with Prepare, the record goes in by itself and the caller's variable still points at
      /// the same object after the call.
      /// </summary>
      void IPlantClassArtKeyModelManagement.SavePlantClassArtKeyModel( ref PlantClassArtKeyModel plantClassArtKeyModel )
      {
         this.plantClassArtKeyModelManagementSavePlantClassArtKeyModel.ExecuteNonQuery(plantClassArtKeyModel);
      }
      /// <summary>
      /// Sends seven scalar parameters and reads nothing back: the two double values go in as
      /// ElredorNumberAttribute and the five strings as ElredorTextAttribute.
      /// </summary>
      void IPlantClassManagement.CopyClass( double masterStdSq, string masterClass, double newStdSq, string newClass, string classData, string classRelation, string classProperties )
      {
         ElredorDataRow _parameters = new ElredorDataRow("PLANTCLASSMANAGEMENT_COPYCLASS_PARAMETERS");
         _parameters.Add("MasterStdSq", new ElredorNumberAttribute(masterStdSq));
         _parameters.Add("MasterClass", new ElredorTextAttribute(masterClass));
         _parameters.Add("NewStdSq", new ElredorNumberAttribute(newStdSq));
         _parameters.Add("NewClass", new ElredorTextAttribute(newClass));
         // ClassData, ClassRelation and ClassProperties go in as plain text; nothing in this
         // method checks them for null or format before the call.
         _parameters.Add("ClassData", new ElredorTextAttribute(classData));
         _parameters.Add("ClassRelation", new ElredorTextAttribute(classRelation));
         _parameters.Add("ClassProperties", new ElredorTextAttribute(classProperties));
         // No entry of the row is read after this call, so anything the activity writes into it is
         // dropped when the method returns.
         this.plantClassManagementCopyClass.ExecuteNonQuery(_parameters);
      }
      /// <summary>
      /// Returns a new PlantClass filled by the get activity from the given record.
      /// </summary>
      PlantClass IPlantClassManagement.GetPlantClass( PlantClass plantClass )
      {
         PlantClass _destination = new PlantClass();
         this.plantClassManagementGetPlantClass.ExecuteNonQuery(plantClass, _destination);
         return _destination;
      }
      /// <summary>
      /// Uses the same null-or-load scheme as the other import methods, with
      /// PlantClassParentView.Schema typing the column when no class parent table is given.
      /// </summary>
      void IPlantClassManagement.ImportClassParent( ref PlantClassParentViewTable classParents, ref LogTable logs )
      {
         ElredorDataRow _parameters = new ElredorDataRow("PLANTCLASSMANAGEMENT_IMPORTCLASSPARENT_PARAMETERS");
         if ((classParents == null))
            _parameters.Columns.Add("ClassParents", ElredorAttributeType.Array).ContainedRecordMeta = PlantClassParentView.Schema;
         else
            _parameters.Add("ClassParents", new ElredorArrayAttribute(classParents));
         if ((logs == null))
            _parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         else
            _parameters.Add("Logs", new ElredorArrayAttribute(logs));
         this.plantClassManagementImportClassParent.ExecuteNonQuery(_parameters);
         // Loading into the caller's table leaves its reference unchanged, which matters when
         // other code holds the same table; only the null case gets a new object.
         if ((classParents == null))
            classParents = (PlantClassParentViewTable)((ElredorArrayAttribute)_parameters["ClassParents"]).GetValue();
         else
            ((ElredorDataTable)classParents).LoadDataTable(((ElredorArrayAttribute)_parameters["ClassParents"]).GetValue());
         if ((logs == null))
            logs = (LogTable)((ElredorArrayAttribute)_parameters["Logs"]).GetValue();
         else
            ((ElredorDataTable)logs).LoadDataTable(((ElredorArrayAttribute)_parameters["Logs"]).GetValue());
      }
      /// <summary>
      /// Imports plant classes with the same in-and-out handling; a null plantClasses argument
      /// becomes the PlantClassTable taken from the row after the call.
      /// </summary>
      void IPlantClassManagement.ImportPlantClasses( ref PlantClassTable plantClasses, ref LogTable logs )
      {
         ElredorDataRow _parameters = new ElredorDataRow("PLANTCLASSMANAGEMENT_IMPORTPLANTCLASSES_PARAMETERS");
         // PlantClass.Schema gives the empty column the record layout of a plant class when the
         // caller passes no table.
         if ((plantClasses == null))
            _parameters.Columns.Add("PlantClasses", ElredorAttributeType.Array).ContainedRecordMeta = PlantClass.Schema;
         else
            _parameters.Add("PlantClasses", new ElredorArrayAttribute(plantClasses));
         if ((logs == null))
            _parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         else
            _parameters.Add("Logs", new ElredorArrayAttribute(logs));
         this.plantClassManagementImportPlantClasses.ExecuteNonQuery(_parameters);
         if ((plantClasses == null))
            plantClasses = (PlantClassTable)((ElredorArrayAttribute)_parameters["PlantClasses"]).GetValue();
         else
            ((ElredorDataTable)plantClasses).LoadDataTable(((ElredorArrayAttribute)_parameters["PlantClasses"]).GetValue());
         if ((logs == null))
            logs = (LogTable)((ElredorArrayAttribute)_parameters["Logs"]).GetValue();
         else
            ((ElredorDataTable)logs).LoadDataTable(((ElredorArrayAttribute)_parameters["Logs"]).GetValue());
      }
      /// <summary>
      /// Art key models are listed here through IPlantClassManagement with an activity field of its
      /// own, separate from the one used by QueryPlantClassArtKeyModel on
      /// IPlantClassArtKeyModelManagement.
      /// </summary>
      PlantClassArtKeyModelTable IPlantClassManagement.ListArtKeyModel( PlantClassArtKeyModel condition, ElredorQueryOptions options )
      {
         PlantClassArtKeyModelTable _destination = new PlantClassArtKeyModelTable();
         ((IPlantClassManagement)this).ListArtKeyModel(condition, options, _destination);
         return _destination;
      }
      void IPlantClassManagement.ListArtKeyModel( PlantClassArtKeyModel condition, ElredorQueryOptions options, PlantClassArtKeyModelTable destination )
      {
         this.plantClassManagementListArtKeyModel.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// ListEquipmentObjLevel and ListEquipmentObjLevelAll take the same record and table types
      /// and differ only in the activity field they run.
      /// </summary>
      EquipmentObjLevelTable IPlantClassManagement.ListEquipmentObjLevel( EquipmentObjLevel condition, ElredorQueryOptions options )
      {
         EquipmentObjLevelTable _destination = new EquipmentObjLevelTable();
         ((IPlantClassManagement)this).ListEquipmentObjLevel(condition, options, _destination);
         return _destination;
      }
      void IPlantClassManagement.ListEquipmentObjLevel( EquipmentObjLevel condition, ElredorQueryOptions options, EquipmentObjLevelTable destination )
      {
         this.plantClassManagementListEquipmentObjLevel.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      EquipmentObjLevelTable IPlantClassManagement.ListEquipmentObjLevelAll( EquipmentObjLevel condition, ElredorQueryOptions options )
      {
         EquipmentObjLevelTable _destination = new EquipmentObjLevelTable();
         ((IPlantClassManagement)this).ListEquipmentObjLevelAll(condition, options, _destination);
         return _destination;
      }
      void IPlantClassManagement.ListEquipmentObjLevelAll( EquipmentObjLevel condition, ElredorQueryOptions options, EquipmentObjLevelTable destination )
      {
         this.plantClassManagementListEquipmentObjLevelAll.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Each List method here pairs an overload that returns a new table with one that takes a
      /// caller-supplied table; the second lets a caller reuse one table across calls.
      /// </summary>
      EquipmentObjTypeTable IPlantClassManagement.ListEquipmentObjType( EquipmentObjType condition, ElredorQueryOptions options )
      {
         EquipmentObjTypeTable _destination = new EquipmentObjTypeTable();
         ((IPlantClassManagement)this).ListEquipmentObjType(condition, options, _destination);
         return _destination;
      }
      void IPlantClassManagement.ListEquipmentObjType( EquipmentObjType condition, ElredorQueryOptions options, EquipmentObjTypeTable destination )
      {
         this.plantClassManagementListEquipmentObjType.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// ListMilestone and ListPlantMilestone both take PlantMilestone conditions and
      /// PlantMilestoneTable results but run different activity fields.
      /// </summary>
      PlantMilestoneTable IPlantClassManagement.ListMilestone( PlantMilestone condition, ElredorQueryOptions options )
      {
         PlantMilestoneTable _destination = new PlantMilestoneTable();
         ((IPlantClassManagement)this).ListMilestone(condition, options, _destination);
         return _destination;
      }
      void IPlantClassManagement.ListMilestone( PlantMilestone condition, ElredorQueryOptions options, PlantMilestoneTable destination )
      {
         this.plantClassManagementListMilestone.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      PlantClassObjKeyModelTable IPlantClassManagement.ListObjKeyModel( PlantClassObjKeyModel condition, ElredorQueryOptions options )
      {
         PlantClassObjKeyModelTable _destination = new PlantClassObjKeyModelTable();
         ((IPlantClassManagement)this).ListObjKeyModel(condition, options, _destination);
         return _destination;
      }
      void IPlantClassManagement.ListObjKeyModel( PlantClassObjKeyModel condition, ElredorQueryOptions options, PlantClassObjKeyModelTable destination )
      {
         this.plantClassManagementListObjKeyModel.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      PlantClassTable IPlantClassManagement.ListPlantClass( PlantClass condition, ElredorQueryOptions options )
      {
         PlantClassTable _destination = new PlantClassTable();
         ((IPlantClassManagement)this).ListPlantClass(condition, options, _destination);
         return _destination;
      }
      void IPlantClassManagement.ListPlantClass( PlantClass condition, ElredorQueryOptions options, PlantClassTable destination )
      {
         this.plantClassManagementListPlantClass.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      PlantMilestoneTable IPlantClassManagement.ListPlantMilestone( PlantMilestone condition, ElredorQueryOptions options )
      {
         PlantMilestoneTable _destination = new PlantMilestoneTable();
         ((IPlantClassManagement)this).ListPlantMilestone(condition, options, _destination);
         return _destination;
      }
      void IPlantClassManagement.ListPlantMilestone( PlantMilestone condition, ElredorQueryOptions options, PlantMilestoneTable destination )
      {
         this.plantClassManagementListPlantMilestone.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Milestone profiles follow the same two-overload pattern with PlantMilestoneProfile
      /// records.
      /// </summary>
      PlantMilestoneProfileTable IPlantClassManagement.ListPlantMilestoneProfile( PlantMilestoneProfile condition, ElredorQueryOptions options )
      {
         PlantMilestoneProfileTable _destination = new PlantMilestoneProfileTable();
         ((IPlantClassManagement)this).ListPlantMilestoneProfile(condition, options, _destination);
         return _destination;
      }
      void IPlantClassManagement.ListPlantMilestoneProfile( PlantMilestoneProfile condition, ElredorQueryOptions options, PlantMilestoneProfileTable destination )
      {
         this.plantClassManagementListPlantMilestoneProfile.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// The PlantTechnicalClass condition is passed into the query row as given; nothing here sets
      /// or clears its fields.
      /// </summary>
      PlantTechnicalClassTable IPlantClassManagement.ListPlantTechnicalClass( PlantTechnicalClass condition, ElredorQueryOptions options )
      {
         PlantTechnicalClassTable _destination = new PlantTechnicalClassTable();
         ((IPlantClassManagement)this).ListPlantTechnicalClass(condition, options, _destination);
         return _destination;
      }
      void IPlantClassManagement.ListPlantTechnicalClass( PlantTechnicalClass condition, ElredorQueryOptions options, PlantTechnicalClassTable destination )
      {
         this.plantClassManagementListPlantTechnicalClass.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// The returned PlantClass is a separate object from the argument, so changing the result
      /// does not touch the caller's input record.
      /// </summary>
      PlantClass IPlantClassManagement.PopulatePlantClass( PlantClass plantClass )
      {
         PlantClass _destination = new PlantClass();
         this.plantClassManagementPopulatePlantClass.ExecuteNonQuery(plantClass, _destination);
         return _destination;
      }
      /// <summary>
      /// The ref parameter is not reassigned here; the caller's variable still refers to the record
      /// it passed in.
      /// </summary>
      void IPlantClassManagement.PreparePlantClass( ref PlantClass plantClass )
      {
         this.plantClassManagementPreparePlantClass.ExecuteNonQuery(plantClass);
      }
      /// <summary>
      /// QueryPlantClass and ListPlantClass share argument and result types but run separate
      /// activity fields.
      /// </summary>
      PlantClassTable IPlantClassManagement.QueryPlantClass( PlantClass condition, ElredorQueryOptions options )
      {
         PlantClassTable _destination = new PlantClassTable();
         ((IPlantClassManagement)this).QueryPlantClass(condition, options, _destination);
         return _destination;
      }
      void IPlantClassManagement.QueryPlantClass( PlantClass condition, ElredorQueryOptions options, PlantClassTable destination )
      {
         this.plantClassManagementQueryPlantClass.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Two-way class relations use the same pattern, with PlantClassRelationTwoWays as the
      /// condition type and PlantClassRelationTwoWaysTable as the result.
      /// </summary>
      PlantClassRelationTwoWaysTable IPlantClassManagement.QueryPlantClassRelationTwoWays( PlantClassRelationTwoWays condition, ElredorQueryOptions options )
      {
         PlantClassRelationTwoWaysTable _destination = new PlantClassRelationTwoWaysTable();
         ((IPlantClassManagement)this).QueryPlantClassRelationTwoWays(condition, options, _destination);
         return _destination;
      }
      void IPlantClassManagement.QueryPlantClassRelationTwoWays( PlantClassRelationTwoWays condition, ElredorQueryOptions options, PlantClassRelationTwoWaysTable destination )
      {
         this.plantClassManagementQueryPlantClassRelationTwoWays.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Save passes only the record; whatever the activity sets on it is visible to the caller
      /// only through that same object.
      /// </summary>
      void IPlantClassManagement.SavePlantClass( ref PlantClass plantClass )
      {
         this.plantClassManagementSavePlantClass.ExecuteNonQuery(plantClass);
      }
      /// <summary>
      /// Returns a fresh PlantClassObjKeyModel filled by the get activity from the given record.
      /// </summary>
      PlantClassObjKeyModel IPlantClassObjKeyModelManagement.GetPlantClassObjKeyModel( PlantClassObjKeyModel plantClassObjKeyModel )
      {
         PlantClassObjKeyModel _destination = new PlantClassObjKeyModel();
         this.plantClassObjKeyModelManagementGetPlantClassObjKeyModel.ExecuteNonQuery(plantClassObjKeyModel, _destination);
         return _destination;
      }
      /// <summary>
      /// Imports class object key models; when the caller passes null, the empty column is typed
      /// with PlantClassObjKeyModel.Schema.
      /// </summary>
      void IPlantClassObjKeyModelManagement.ImportClassObjKeyModels( ref PlantClassObjKeyModelTable classObjKeyModels, ref LogTable logs )
      {
         ElredorDataRow _parameters = new ElredorDataRow("PLANTCLASSOBJKEYMODELMANAGEMENT_IMPORTCLASSOBJKEYMODELS_PARAMETERS");
         if ((classObjKeyModels == null))
            _parameters.Columns.Add("ClassObjKeyModels", ElredorAttributeType.Array).ContainedRecordMeta = PlantClassObjKeyModel.Schema;
         else
            _parameters.Add("ClassObjKeyModels", new ElredorArrayAttribute(classObjKeyModels));
         if ((logs == null))
            _parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         else
            _parameters.Add("Logs", new ElredorArrayAttribute(logs));
         this.plantClassObjKeyModelManagementImportClassObjKeyModels.ExecuteNonQuery(_parameters);
         // After the call a null argument is replaced by the row's table, while a supplied table
         // keeps its identity and has the returned value passed to LoadDataTable.
         if ((classObjKeyModels == null))
            classObjKeyModels = (PlantClassObjKeyModelTable)((ElredorArrayAttribute)_parameters["ClassObjKeyModels"]).GetValue();
         else
            ((ElredorDataTable)classObjKeyModels).LoadDataTable(((ElredorArrayAttribute)_parameters["ClassObjKeyModels"]).GetValue());
         if ((logs == null))
            logs = (LogTable)((ElredorArrayAttribute)_parameters["Logs"]).GetValue();
         else
            ((ElredorDataTable)logs).LoadDataTable(((ElredorArrayAttribute)_parameters["Logs"]).GetValue());
      }
      /// <summary>
      /// IPlantClassArtKeyModelManagement declares a ListKeyLabelModel with the same signature;
      /// explicit implementation keeps the two apart, and each runs its own activity field.
      /// </summary>
      PlantKeyLabelModelTable IPlantClassObjKeyModelManagement.ListKeyLabelModel( PlantKeyLabelModel condition, ElredorQueryOptions options )
      {
         PlantKeyLabelModelTable _destination = new PlantKeyLabelModelTable();
         ((IPlantClassObjKeyModelManagement)this).ListKeyLabelModel(condition, options, _destination);
         return _destination;
      }
      void IPlantClassObjKeyModelManagement.ListKeyLabelModel( PlantKeyLabelModel condition, ElredorQueryOptions options, PlantKeyLabelModelTable destination )
      {
         this.plantClassObjKeyModelManagementListKeyLabelModel.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
      /// <summary>
      /// Populate for object key models: the result lands in a new record, not in the argument.
      /// </summary>
      PlantClassObjKeyModel IPlantClassObjKeyModelManagement.PopulatePlantClassObjKeyModel( PlantClassObjKeyModel plantClassObjKeyModel )
      {
         PlantClassObjKeyModel _destination = new PlantClassObjKeyModel();
         this.plantClassObjKeyModelManagementPopulatePlantClassObjKeyModel.ExecuteNonQuery(plantClassObjKeyModel, _destination);
         return _destination;
      }
      /// <summary>
      /// The record is passed alone and the ref variable is left unchanged.
      /// </summary>
      void IPlantClassObjKeyModelManagement.PreparePlantClassObjKeyModel( ref PlantClassObjKeyModel plantClassObjKeyModel )
      {
         this.plantClassObjKeyModelManagementPreparePlantClassObjKeyModel.ExecuteNonQuery(plantClassObjKeyModel);
      }
      /// <summary>
      /// Delegates to the three-argument overload through the interface with a new empty table, and
      /// returns that table after the call.
      /// </summary>
      PlantClassObjKeyModelTable IPlantClassObjKeyModelManagement.QueryPlantClassObjKeyModel( PlantClassObjKeyModel condition, ElredorQueryOptions options )
      {
         PlantClassObjKeyModelTable _destination = new PlantClassObjKeyModelTable();
         ((IPlantClassObjKeyModelManagement)this).QueryPlantClassObjKeyModel(condition, options, _destination);
         return _destination;
      }
      /// <summary>
      /// Explicit implementations cannot be reached through a ServerInterface reference, so each
      /// property returns the same instance typed as one interface; none of them creates a separate
      /// object or state.
      /// </summary>
      public IManufacturerManagement ManufacturerManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantClassArtKeyModelManagement PlantClassArtKeyModelManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantClassManagement PlantClassManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantClassObjKeyModelManagement PlantClassObjKeyModelManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantClassPropertiesManagement PlantClassPropertiesManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantClassRelationManagement PlantClassRelationManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantDesignPartBillOfMaterialManagement PlantDesignPartBillOfMaterialManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantDesignPartManagement PlantDesignPartManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantIdentitySeperatorManagement PlantIdentitySeperatorManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantKeyLabelModelManagement PlantKeyLabelModelManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantObjectBillOfMaterialManagement PlantObjectBillOfMaterialManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantObjectConnectionManagement PlantObjectConnectionManagement
      {
         get
         {
            return this;
         }
      }
      /// <summary>
      /// Because every property returns this, calls made through different properties share the
      /// same instance and its activity fields.
      /// </summary>
      public IPlantObjectManagement PlantObjectManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantObjectRelationTypeManagement PlantObjectRelationTypeManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantObjectTechnicalSpecificationManagement PlantObjectTechnicalSpecificationManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantPlantManagement PlantPlantManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantStandardManagement PlantStandardManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantTechClassArtClassRelationManagement PlantTechClassArtClassRelationManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantTechClassObjClassRelationManagement PlantTechClassObjClassRelationManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantTechnicalAttributeDefinitionManagement PlantTechnicalAttributeDefinitionManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantTechnicalClassDefinitionManagement PlantTechnicalClassDefinitionManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantTechnicalClassTemplateManagement PlantTechnicalClassTemplateManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantTechnicalGroupManagement PlantTechnicalGroupManagement
      {
         get
         {
            return this;
         }
      }
      public IPlantUnitOfMeasureManagement PlantUnitOfMeasureManagement
      {
         get
         {
            return this;
         }
      }
      /// <summary>
      /// Casting the returned reference back to ServerInterface or to another of its interfaces
      /// reaches the same object.
      /// </summary>
      public ISupplierManagement SupplierManagement
      {
         get
         {
            return this;
         }
      }
   }
}
