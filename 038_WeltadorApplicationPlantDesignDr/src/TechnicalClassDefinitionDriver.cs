/*
 * Moves technical class records between the plant design server and the business object manager
 * for export, import and import analysis. Export runs one of two paths. One builds a where
 * condition from the job's technical class settings and reads matching rows page by page. The
 * other collects the technical class names referenced by the standard's object class and design
 * part class relations, splits them into IN conditions and queries them. Import sends the business
 * objects to the server in batches and maps each returned row back to its instance by name. Count,
 * CountForStandard and QueryTechnicalClasses(ArrayList) fill caches that the analysis members and
 * properties later read.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Collections.Specialized;

using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;

using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.CommonControls.Log;

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// This is the driver for TechnicalClassDefinition/TechnicalClassDefinition function group
    /// </summary>
    public class TechnicalClassDefinitionDriver : DriverBase
    {
        //Members
        private ServerInterface serverInterface;
        /// <summary>
        /// Taken from the server interface built in the constructor; every query, import and save
        /// in this class goes through it.
        /// </summary>
        private IPlantTechnicalClassDefinitionManagement plantTechnicalClassDefinitionManagement;

        /// <summary>
        /// Set by Serialize and CountForStandard; SerializeForStandard reads this field and the
        /// next one rather than taking them as parameters.
        /// </summary>
        private TechClassObjClassRelationDriver techClassObjClassRelationDriver;
        private TechClassArtClassRelationDriver techClassArtClassRelationDriver;
        /// <summary>
        /// Filled by Count (rows matching the where string) and by CountForStandard (rows for the
        /// standard, or null when it has no relations); AnalyseExecuteResults and TechClassString
        /// read it.
        /// </summary>
        private ElredorDataTable queriedRecordsForAnalyse = null;
        /// <summary>
        /// Rebuilt by the TechClassString getter; it keeps its last value when there are no cached
        /// records to rebuild it from.
        /// </summary>
        private string virtualTechClassString = null;
        /// <summary>
        /// Holds the row being analysed by AnalyzeImport, exposed through TechnicalClassObject.
        /// </summary>
        private PlantTechnicalClass planttechnicalclass = null;
        /// <summary>
        /// Cache of stored technical classes filled by QueryTechnicalClasses(ArrayList) and
        /// searched by ExistPlantTechnicalClassDefinition during AnalyzeImport.
        /// </summary>
        private PlantTechnicalClassTable techClassInAnalyzeImport = null;
        //Constructors
        /// <summary>
        /// Constructor of the class TechnicalClassDefinitionDriver
        /// </summary>
        /// <param name="Connection">ElredorConnection that is currently used</param>
        public TechnicalClassDefinitionDriver(ElredorConnection Connection)
            : base(Connection)
        {
            // ActivityContext comes from the base class, so the base constructor must have run
            // before the server interface can be built here.
            serverInterface = new ServerInterface(ActivityContext);
            plantTechnicalClassDefinitionManagement = serverInterface.PlantTechnicalClassDefinitionManagement;
        }

        //Methods
        internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager, TechClassObjClassRelationDriver techClassObjClassRelationDriver, TechClassArtClassRelationDriver techClassArtClassRelationDriver)
        {
            // Gives the serializer a chance to stop before any query is made.
            serializer.OnCheckingAbort();

            // Check if needed to filter by intersecting standard.
            JobDriver jobDriver = (JobDriver)serializer.JobDriver;
            // The export option under EXPORT/Characteristics/OPTION chooses between the standard
            // path and the filter path.
            string filterType = jobDriver.GetJobPropertyValue("EXPORT", "Characteristics", "OPTION");

            // Stored before branching because SerializeForStandard uses these fields, not
            // parameters.
            this.techClassObjClassRelationDriver = techClassObjClassRelationDriver;
            this.techClassArtClassRelationDriver = techClassArtClassRelationDriver;

            // Only the exact, case-sensitive text "Standard" picks the standard path; any other
            // value uses the job's filter conditions.
            if (filterType.Equals("Standard"))
            {
                return this.SerializeForStandard(serializer, businessObjectManager);
            }
            else
            {
                return this.SerializeWithFilter(serializer, businessObjectManager);
            }
        }

        internal bool SerializeWithFilter(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            // Returns false without querying when technical classes are not selected for export in
            // the job.
            if (!base.ExportBusinessObject((JobDriver)serializer.JobDriver, "TechnicalClass"))
            {
                return false;
            }

            serializer.OnSerializationProgress(AIBusinessObjectType.TechnicalClass);

            AIBusinessObject techClassBO = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.TechnicalClassDefinition];

            PlantTechnicalClass record = new PlantTechnicalClass();
            // Array and aggregate columns are excluded so the paged queries return only plain
            // attribute values.
            record = (PlantTechnicalClass)this.excludeAllAggregates(record);

            // Besides returning the where string, this attaches the same condition to record, so
            // Count and the paged queries filter alike.
            string where = GetQueryRecord(serializer, record);

            // Count also caches the matching rows in queriedRecordsForAnalyse as a side effect.
            long count = Count(where);

            // Returns before InitializeDevidedQuery, so no paging state is set up when nothing
            // matches.
            if (count == 0)//No technical class meeting criteria was found
                return false;

            // The base class derives DevideQueryIn and MaxRows from the count; SkipRows(i) then
            // gives the offset of page i.
            InitializeDevidedQuery(serializer, count);

            //Might be necessary to fetch values from serveral entity query page results.
            for (int i = 0; i < DevideQueryIn; i++)
            {
                // Each pass reads one page using the condition already attached to record.
                PlantTechnicalClassTable plantTechnicalClassDefinectionTable = this.QueryPlantTechnicalClassDefinitions(record, MaxRows, SkipRows(i));

                foreach (PlantTechnicalClass plantTechnicalClassDefinition in plantTechnicalClassDefinectionTable.Rows)
                {
                    // Each row becomes an instance of the TechnicalClassDefinition schema object;
                    // Tag keeps the entity row so later steps can reach it.
                    BusinessObjectInstance techClassBOInst = new BusinessObjectInstance(techClassBO);
                    base.InitializeColumnProperties(techClassBOInst, plantTechnicalClassDefinition);
                    techClassBOInst.Tag = plantTechnicalClassDefinition;
                    businessObjectManager.BusinessObjects.Add(techClassBOInst);
                }
            }

            // Runs only after every page has been read.
            FinalizeDevidedQuery();
            return true;
        }


        internal bool SerializeForStandard(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            // The standard's entity row is held in the Tag of the serializer's standard instance;
            // its StdSq selects the relation rows.
            PlantStandard standard = (PlantStandard)serializer.StandardInstance.Tag;
            AIBusinessObject techClassBO = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.TechnicalClassDefinition];

            PlantTechnicalClass plantTechnicalClassDefinitionQuery = new PlantTechnicalClass();

            serializer.OnSerializationProgress(AIBusinessObjectType.TechnicalClass);

            // Both relation tables are read once, before the loop, and reused by every pass.
            PlantClassObjTechClassTable plantTechnicalClassObjClassRelationTable = techClassObjClassRelationDriver.QueryTechnicalClassObjClassRelation(standard.StdSq.GetValue(0d));
            PlantClassArtTechClassTable plantTechnicalClassDesignPartClassRelationTable = techClassArtClassRelationDriver.QueryTechnicalClassArtClassRelations(standard.StdSq.GetValue(0d));

            // Only when both relation queries return null is the export skipped; if just one is
            // null, the matching GetTechClassQueryForStandard call adds no names from it.
            if (plantTechnicalClassObjClassRelationTable == null && plantTechnicalClassDesignPartClassRelationTable == null)
                return false;

            // The base class sizes the paging from a count of 1 here, not from the number of
            // names.
            InitializeDevidedQuery(serializer, 1);
            bool foundRecords = true;

            //Might be necessary to fetch values from serveral entity query page results.
            for (int i = 0; i < DevideQueryIn; i++)
            {
                // A fresh name list per pass, so each pass rebuilds the same query from the same
                // relation tables.
                ArrayList techClasses = new ArrayList();

                // The first overload creates a new query record; the second adds the design part
                // class names to that record and to the same list.
                plantTechnicalClassDefinitionQuery = this.GetTechClassQueryForStandard(plantTechnicalClassObjClassRelationTable, techClasses);
                plantTechnicalClassDefinitionQuery = this.GetTechClassQueryForStandard(plantTechnicalClassDesignPartClassRelationTable, plantTechnicalClassDefinitionQuery, techClasses);

                // No referenced names means there is nothing to export; the break skips
                // FinalizeDevidedQuery as well.
                if (techClasses.Count == 0)
                {
                    foundRecords = false;
                    break;
                }

                // The query runs with the base Options, not a page size and offset; the name
                // conditions alone limit the result.
                PlantTechnicalClassTable plantTechnicalClassDefinectionTable = plantTechnicalClassDefinitionManagement.QueryTechnicalClass(plantTechnicalClassDefinitionQuery, base.Options);
                foreach (PlantTechnicalClass plantTechnicalClassDefinition in plantTechnicalClassDefinectionTable.Rows)
                {
                    BusinessObjectInstance techClassBOInst = new BusinessObjectInstance(techClassBO);
                    base.InitializeColumnProperties(techClassBOInst, plantTechnicalClassDefinition);
                    techClassBOInst.Tag = plantTechnicalClassDefinition;
                    businessObjectManager.BusinessObjects.Add(techClassBOInst);
                }
            }

            if (!foundRecords)
                return false;

            // Reached only when a pass found names, so paging is finalized only on success.
            base.FinalizeDevidedQuery();

            return true;
        }

        private string GetQueryRecord(DatabaseSerialization serializer, PlantTechnicalClass plantTechnicalClassDefinition)
        {
            // The job settings live on the serializer's JobDriver; the work is shared with the
            // public overload.
            JobDriver jobDriver = (JobDriver)serializer.JobDriver;
            return GetQueryRecord(jobDriver, plantTechnicalClassDefinition);
        }
        /// <summary>
        /// Generates a where condition using the given driver. Used when printing this on the export dialog.
        /// </summary>
        /// <param name="driver">The job driver with the export settings.</param>
        /// <returns>The where condition for the export of technical classes.</returns>
        public string GetQueryRecord(JobDriver driver)
        {
            // A throwaway record receives the condition, so only the returned where string is
            // used, for display in the export dialog.
            PlantTechnicalClass plantTechnicalClassDefinition = new PlantTechnicalClass();
            return this.GetQueryRecord(driver, plantTechnicalClassDefinition);
        }

        /// <summary>
        /// Builds a where string and an ElredorCondition from the same two job settings;
        /// ParseConditionString updates condition through ref on each call.
        /// </summary>
        private string GetQueryRecord(JobDriver driver, PlantTechnicalClass plantTechnicalClassDefinition)
        {
            string where = null;
            ElredorCondition condition = null;

            // Filter texts for the class name and its description, read from the job's
            // EXPORT/TechnicalClass properties.
            string condTechClass = driver.GetJobPropertyValue("EXPORT", "TechnicalClass", "TECHNICAL CLASS");
            string condTechClassDesc = driver.GetJobPropertyValue("EXPORT", "TechnicalClass", "TECH CLASS DESC");

            where = this.AddNewAndPart(where, this.ParseConditionString(ref condition, condTechClass, plantTechnicalClassDefinition.Columns["TECHNICAL_CLASS"], "TECHNICAL_CLASS"));
            where = this.AddNewAndPart(where, this.ParseConditionString(ref condition, condTechClassDesc, plantTechnicalClassDefinition.Columns["DESCRIPTION"], "DESCRIPTION"));

            // Attaches the accumulated condition to the caller's record, so queries made with it
            // match the where string.
            plantTechnicalClassDefinition.AddCondition(condition);

            return where;
        }

        /// <summary>
        /// Collects the distinct technical class names of the object class relations into
        /// techClasses and returns a new query record whose conditions select those names.
        /// </summary>
        private PlantTechnicalClass GetTechClassQueryForStandard(PlantClassObjTechClassTable plantTechnicalClassObjClassRelationTable, ArrayList techClasses)
        {
            PlantTechnicalClass plantTechnicalClassDefinition = new PlantTechnicalClass();
            if (plantTechnicalClassObjClassRelationTable != null)
            foreach (PlantClassObjTechClass plantTechnicalClassObjClassRelation in plantTechnicalClassObjClassRelationTable.Rows)
            {
                // Contains is a linear search, so duplicate names across relation rows are added
                // only once.
                if (!techClasses.Contains(plantTechnicalClassObjClassRelation.TechnicalClass.GetValue()))
                {
                    techClasses.Add(plantTechnicalClassObjClassRelation.TechnicalClass.GetValue());
                }
            }

            // Holds one IN condition per chunk when the names exceed the per-condition limit.
            ArrayList list = new ArrayList();
            ArrayList sublist = new ArrayList();
            int position = 0;
            int dividedIn = 0;
            // Only more than MAXROWSINCONDITION names are split; exactly the limit still goes into
            // one condition below.
            if (techClasses.Count > AIConstants.MAXROWSINCONDITION)
            {
                // Number of full chunks. With a limit L and 2L+5 names, dividedIn is 2.
                dividedIn = techClasses.Count / AIConstants.MAXROWSINCONDITION;

                for (int i = 1; i <= dividedIn; i++)
                {
                    // Takes the next L names; for 2L+5 names, positions 0 and then L.
                    sublist = techClasses.GetRange(position, AIConstants.MAXROWSINCONDITION);
                    list.Add(new ElredorSimpleCondition(plantTechnicalClassDefinition.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, sublist.ToArray(typeof(string))));
                    position = position + AIConstants.MAXROWSINCONDITION;
                }
                // Adds the leftover names; for 2L+5 names, the 5 names from position 2L. An exact
                // multiple of L adds no leftover chunk.
                if ((dividedIn * AIConstants.MAXROWSINCONDITION) < techClasses.Count)
                {
                    sublist = techClasses.GetRange(position, techClasses.Count - (dividedIn * AIConstants.MAXROWSINCONDITION));
                    list.Add(new ElredorSimpleCondition(plantTechnicalClassDefinition.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, sublist.ToArray(typeof(string))));
                }
            }
            if (techClasses.Count != 0)
            {
                // dividedIn is non-zero only when the list was split into chunks.
                if (dividedIn != 0)
                {
                    foreach (ElredorSimpleCondition cond in list)
                    {
                        // Chunks are joined with Or, so a row matches when its name is in any
                        // chunk.
                        plantTechnicalClassDefinition.AddCondition(cond, ElredorConditionCategoryType.Or);
                    }
                }
                else
                {
                    // Names within the limit are put into a single IN condition.
                    ElredorSimpleCondition condTechClass = new ElredorSimpleCondition(plantTechnicalClassDefinition.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, techClasses.ToArray(typeof(string)));
                    plantTechnicalClassDefinition.AddCondition(condTechClass);
                }
            }
            // With no names the record carries no name condition; callers check techClasses.Count
            // before querying.
            return plantTechnicalClassDefinition;
        }

        /// <summary>
        /// Adds the technical classes from the design part class relations to techClasses, skipping
        /// names already collected, and adds conditions to the record it is given. The conditions
        /// built from the full list are joined with Or to those from the first overload, so names
        /// from the object relations appear in both and the query takes the whole list.
        /// </summary>
        private PlantTechnicalClass GetTechClassQueryForStandard(PlantClassArtTechClassTable plantTechnicalClassDesignPartClassRelationTable, PlantTechnicalClass plantTechnicalClassDefinition, ArrayList techClasses)
        {
            // Names are added to the list filled by the first overload, so a name already
            // collected from the object relations is skipped here.
            if (plantTechnicalClassDesignPartClassRelationTable != null)
            foreach (PlantClassArtTechClass plantTechnicalClassDesignPartClassRelation in plantTechnicalClassDesignPartClassRelationTable.Rows)
            {
                if (!techClasses.Contains(plantTechnicalClassDesignPartClassRelation.TechnicalClass.GetValue()))
                {
                    techClasses.Add(plantTechnicalClassDesignPartClassRelation.TechnicalClass.GetValue());
                }
            }

            ArrayList list = new ArrayList();
            ArrayList sublist = new ArrayList();
            int position = 0;
            int dividedIn = 0;
            // Same splitting as the first overload, but over the combined list of both relation
            // tables.
            if (techClasses.Count > AIConstants.MAXROWSINCONDITION)
            {
                dividedIn = techClasses.Count / AIConstants.MAXROWSINCONDITION;

                for (int i = 1; i <= dividedIn; i++)
                {
                    sublist = techClasses.GetRange(position, AIConstants.MAXROWSINCONDITION);
                    list.Add(new ElredorSimpleCondition(plantTechnicalClassDefinition.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, sublist.ToArray(typeof(string))));
                    position = position + AIConstants.MAXROWSINCONDITION;
                }
                if ((dividedIn * AIConstants.MAXROWSINCONDITION) < techClasses.Count)
                {
                    sublist = techClasses.GetRange(position, techClasses.Count - (dividedIn * AIConstants.MAXROWSINCONDITION));
                    list.Add(new ElredorSimpleCondition(plantTechnicalClassDefinition.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, sublist.ToArray(typeof(string))));
                }
            }
            if (techClasses.Count != 0)
            {
                if (dividedIn != 0)
                {
                    foreach (ElredorSimpleCondition cond in list)
                    {
                        plantTechnicalClassDefinition.AddCondition(cond, ElredorConditionCategoryType.Or);
                    }
                }
                else
                {
                    ElredorSimpleCondition condTechClass = new ElredorSimpleCondition(plantTechnicalClassDefinition.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, techClasses.ToArray(typeof(string)));
                    // Unlike the first overload, the single IN condition is also added with Or.
                    plantTechnicalClassDefinition.AddCondition(condTechClass, ElredorConditionCategoryType.Or);
                }
            }
            return plantTechnicalClassDefinition;
        }

        /// <summary>
        /// Imports technical class business objects in batches; each batch is sent to the server
        /// and every returned row is mapped back to its instance to set its import state.
        /// </summary>
        internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            serializer.OnCheckingAbort();

            // Returns false when technical classes are not selected for import in the job.
            if (!base.BusinessObjectChecked((JobDriver)serializer.JobDriver, "TechnicalClass", "IMPORT"))
                return false;

            // Null means the manager holds no technical class instances to import.
            BusinessObjectInstance[] techClassBOInstArray = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassDefinition];
            if (techClassBOInstArray == null)
                return false;

            serializer.OnSerializationProgress(AIBusinessObjectType.TechnicalClass);
            // Sub-progress is sized by the number of instances; each batch reports one step and
            // one finish.
            serializer.OnSubSerializationStart(techClassBOInstArray.Length);

            BusinessObjectInstance techClassBOInstance;
            PlantTechnicalClassTable plantTechnicalClassTable = null;
            // Maps a technical class name to its index in techClassBOInstArray; it is cleared for
            // each batch, so duplicates are caught only within a batch.
            Hashtable techClassNamePositions = new Hashtable();
            int length,
                rowCount;

            this.InitializeDevidedQuery(serializer, techClassBOInstArray.Length);

            for (int i = 0; i < DevideQueryIn; i++)
            {
                serializer.OnSubSerializationProgress(AIBusinessObjectType.TechnicalClass);

                ArrayList techClassNames = new ArrayList();
                techClassNamePositions.Clear();
                plantTechnicalClassTable = new PlantTechnicalClassTable();

                // End index of batch i. If MaxRows is 100, DevideQueryIn is 3 and there are 250
                // instances, the batches cover 0–99, 100–199, and 200–249.
                length = (serializer.MaxRows * (i + 1));

                // The last batch always runs to the end of the array, whatever is left over.
                if (i.Equals(DevideQueryIn - 1))
                    length = techClassBOInstArray.Length;

                for (rowCount = serializer.MaxRows * i; rowCount < length; rowCount++)
                {
                    techClassBOInstance = techClassBOInstArray[rowCount];
                    PlantTechnicalClass plantTechnicalClassDefinitionInsert = new PlantTechnicalClass();

                    // The base class fills the entity's columns from the instance's properties.
                    this.InitializeEntity(plantTechnicalClassDefinitionInsert, techClassBOInstance);

                    // A name already seen in this batch is not sent again; its instance is logged
                    // and marked AlreadyExist.
                    if (!techClassNamePositions.Contains(plantTechnicalClassDefinitionInsert.TechnicalClass.GetValue()))
                    {
                        plantTechnicalClassTable.Add(plantTechnicalClassDefinitionInsert);

                        // The name is listed in the order rows are added, so a position in
                        // techClassNames matches a row position in this batch's table.
                        techClassNames.Add(plantTechnicalClassDefinitionInsert.TechnicalClass.GetValue());
                        techClassNamePositions.Add(plantTechnicalClassDefinitionInsert.TechnicalClass.GetValue(), rowCount);
                    }
                    else
                    {
                        LogManager.Instance().LogWarning(LogFlow.DataTransfer, LogType.IntegrationManager, this.Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", this.Translator.LoadString("BusinessObjectType.TechnicalClass"), plantTechnicalClassDefinitionInsert.TechnicalClass.GetValue()));
                        techClassBOInstance.ImportState = AIBusinessObjectImportState.AlreadyExist;
                    }
                }

                // Save specified number of technical classes.
                PlantTechnicalClassTable returnedPlantTechnicalClassTable = null;
                LogTable log = new LogTable();
                try
                {
                    // The server takes the table and log by ref and may replace both.
                    plantTechnicalClassDefinitionManagement.ImportTechnicalClasses(ref plantTechnicalClassTable, ref log);
                }
                catch (Exception exception)
                {
                    // A failure ends the whole import with false; later batches are not sent.
                    LogManager.Instance().LogError(LogFlow.DataTransfer, LogType.IntegrationManager, exception);
                    return false;
                }
                returnedPlantTechnicalClassTable = plantTechnicalClassTable;

                foreach (Weltador.Application.PlantDesignManagement.Log logRecord in log.Rows)
                {
                    // Only log rows with a message are reported; LogID is parsed as the position
                    // of the row in techClassNames.
                    if (!logRecord.Message.GetValue().Equals(""))
                        LogManager.Instance().LogError(LogFlow.DataTransfer, LogType.IntegrationManager, this.Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", this.Translator.LoadString("AIBOType.TechnicalClassDefinition"), techClassNames[int.Parse(logRecord.LogID.GetValue())].ToString()), new Exception(logRecord.Message.GetValue()));
                }

                if (returnedPlantTechnicalClassTable != null)
                {
                    // Read again from the manager; the indexes stored in techClassNamePositions
                    // refer to positions in this array.
                    BusinessObjectInstance[] techClassBOInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassDefinition];

                    // Importing returned technical class should be saved.
                    for (length = 0; length < returnedPlantTechnicalClassTable.Count; length++)
                    {
                        PlantTechnicalClass plantTechClassDefinition = returnedPlantTechnicalClassTable[length];

                        try
                        {
                            // Unboxing a missing entry throws, so a returned name that was not
                            // sent in this batch is logged as missing and skipped.
                            rowCount = (int)techClassNamePositions[plantTechClassDefinition.TechnicalClass.GetValue()];
                        }
                        catch (Exception)
                        {
                            LogManager.Instance().LogError(LogFlow.DataTransfer, LogType.IntegrationManager, Translator.LoadString("TEXT_ERROR_BO_IMPORT", Translator.LoadString("BusinessObjectType.TechnicalClass"), plantTechClassDefinition.TechnicalClass.GetValue()), new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", Translator.LoadString("BusinessObjectType.TechnicalClass"))));
                            continue;
                        }

                        techClassBOInstance = techClassBOInstances[rowCount];
                        // Added rows were newly created and become Valid with the stored row as
                        // Tag; Unchanged rows already existed; other row states leave the import
                        // state as it was.
                        if (plantTechClassDefinition.RowState.Equals(ElredorDataRowState.Added))
                        {
                            techClassBOInstance.ImportState = AIBusinessObjectImportState.Valid;
                            techClassBOInstance.Tag = plantTechClassDefinition;
                        }
                        else if (plantTechClassDefinition.RowState.Equals(ElredorDataRowState.Unchanged))
                        {
                            techClassBOInstance.ImportState = AIBusinessObjectImportState.AlreadyExist;
                        }
                    }
                }

                serializer.OnSubSerializationFinnish();
            }
            return true;
        }

        /// <summary>
        /// Method to handle the Analyze impor of Weltador BusinessObjectType.PlantlTechnicalClass data objects, 
        /// with help of the data for the operation given as parameter.
        /// See called method: DriverBase.AnalyzeImport() for more details.
        /// </summary>
        /// <param name="jobDriver">The job settings given from the gui.</param>
        /// <param name="paramValues">The analyze import data.</param>
        /// <param name="migrationDriver">The parent that instance the current driver.</param>
        public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
        {
            // BusinessObject is set to an empty record first, so it is never left pointing at a
            // previous analysis when the mandatory check fails.
            this.planttechnicalclass = new PlantTechnicalClass();
            this.BusinessObject = this.planttechnicalclass;

            // The identifier is the bracketed class name, or the bracketed GUID when the name is
            // empty.
            this.Identifier = this.GetIdentifier(paramValues);
            if (this.CheckMandatoryValues(paramValues))
            {
                // paramValues carries the analysed values as a Hashtable under the key "Instance".
                string technicalClass = ((Hashtable)paramValues["Instance"])["TECHNICAL_CLASS"].ToString();

                // Only the cache from QueryTechnicalClasses(ArrayList) is searched; without it
                // every class is reported as new.
                this.planttechnicalclass = this.ExistPlantTechnicalClassDefinition(technicalClass);
                if (this.planttechnicalclass == null)
                {
                    // the analysed row (the new one, else the stored one) is what templates, groups and class characteristics read
                    this.BusinessObject = this.planttechnicalclass = new PlantTechnicalClass();
                    // A new class is filled from paramValues and reported as to be imported; the
                    // return skips property comparison.
                    this.createBusinessObject(this.planttechnicalclass, paramValues);
                    this.OnAnalyzeImportStateMessage(Weltador.Application.PlantDesign.Driver.AnalyzeMessageState.New, this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalClass.ToString()), Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalClass.ToString()), technicalClass));
                    return;
                }

                // An existing class becomes the BusinessObject, and its stored values are compared
                // with the incoming ones.
                this.AnalyseInstanceProperties(this.BusinessObject = planttechnicalclass, paramValues, migrationDriver, AIBusinessObjectType.TechnicalClass);
            }
        }

        public PlantTechnicalClassTable QueryTechnicalClasses()
        {
            // Reads every technical class with array and aggregate columns excluded, using the
            // base query options.
            return this.plantTechnicalClassDefinitionManagement.QueryTechnicalClass((PlantTechnicalClass)this.excludeAllAggregates(new PlantTechnicalClass()), base.Options);
        }

        /// <summary>
        /// Fills the analysis cache with the stored rows whose names appear in the given list,
        /// querying the names in pages of MaxRows.
        /// </summary>
        public void QueryTechnicalClasses(ArrayList techClasses)
        {
            StringCollection techClassNames = new StringCollection();
            // The cache is replaced on each call, so it holds only the classes of the latest list;
            // an empty list leaves an empty table, not null.
            this.techClassInAnalyzeImport = new PlantTechnicalClassTable();
            // This local page size is parsed from GetMaxRows and hides the base MaxRows inside
            // this method.
            int MaxRows = int.Parse(GetMaxRows());
            for (int i = 0; i < techClasses.Count; i++)
            {
                // Each list entry is a Hashtable holding its values in another Hashtable under
                // "Instance".
                String technicalClass = ((Hashtable)((Hashtable)techClasses[i])["Instance"])["TECHNICAL_CLASS"].ToString();
                techClassNames.Add(technicalClass);
            }
            // Number of name pages: with 250 names and a page size of 100, Math.Ceiling gives 3,
            // with skips of 0, 100 and 200.
            double i_dev = Math.Ceiling((double)(techClasses.Count) / MaxRows);
            for (int i = 0; i < (int)i_dev; i++)
            {
                // The offset counts names in the list, not database rows; each call queries one
                // slice of names.
                PlantTechnicalClassTable dummyPlantTechClssTable = this.QueryPlantTechnicalClassDefinitions(techClassNames, MaxRows, (MaxRows * i));
                for (int j = 0; j < dummyPlantTechClssTable.Rows.Count; j++)
                {
                    PlantTechnicalClass dummyPlantTechClss = (PlantTechnicalClass)dummyPlantTechClssTable.Rows[j];
                    this.techClassInAnalyzeImport.Add(dummyPlantTechClss);
                }
            }
        }

        /// <summary>
        /// Marks every Array or Aggregate column of the view to be left out of query results,
        /// changes the view in place and returns the same instance.
        /// </summary>
        private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
        {
            foreach (ElredorDataColumn column in view.Columns)
            {
                if (column.Type.Equals(ElredorAttributeType.Array) || column.Type.Equals(ElredorAttributeType.Aggregate))
                {
                    view[column.Name].ExcludeQueryResult();
                }
            }
            return view;
        }

        /// <summary>
        /// Builds the analysis identifier: a class named PUMP gives "[PUMP]"; a null or empty name
        /// falls back to the bracketed GUID.
        /// </summary>
        private string GetIdentifier(Hashtable paramValues)
        {
            object TechnicalClass = ((Hashtable)paramValues["Instance"])["TECHNICAL_CLASS"];
            if (TechnicalClass == null || TechnicalClass.ToString().Equals(""))
                return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";

            return "[" + TechnicalClass.ToString() + "]";
        }


        /// <summary>
        /// Returns the number of technical classes matching the where string and caches the
        /// matching rows for import analysis and TechClassString.
        /// </summary>
        internal long Count(string sWhere)
        {
            // To ensure that import analysis is possible. Especialy for handling classifications references first.
            this.queriedRecordsForAnalyse = base.GetRecordsExecute("TECHNICAL_CLASS", sWhere);

            // The count is a separate call from the record fetch above, so the database is queried
            // twice.
            return CountExecute("TECHNICAL_CLASS", sWhere);
        }

        ///<summary>
        ///Get the no: of records of TechnicalClass BO to be exported from the Standard by Sq
        ///</summary>
        internal long CountForStandard(double stdSq, TechClassObjClassRelationDriver techClassObjClassRelationDriver, TechClassArtClassRelationDriver techClassArtClassRelationDriver)
        {
            ArrayList techClasses = new ArrayList();
            PlantTechnicalClass plantTechnicalClassDefinitionQuery = new PlantTechnicalClass();
            plantTechnicalClassDefinitionQuery = this.excludeAllAggregates(plantTechnicalClassDefinitionQuery) as PlantTechnicalClass;
            this.techClassObjClassRelationDriver = techClassObjClassRelationDriver;
            this.techClassArtClassRelationDriver = techClassArtClassRelationDriver;

            PlantClassObjTechClassTable plantTechnicalClassObjClassRelationTable = this.techClassObjClassRelationDriver.QueryTechnicalClassObjClassRelation(stdSq);

            PlantClassArtTechClassTable plantTechnicalClassDesignPartClassRelationTable = this.techClassArtClassRelationDriver.QueryTechnicalClassArtClassRelations(stdSq);

            // With no relation tables the cache is cleared, so AnalyseExecuteResults returns null
            // and TechClassString is not rebuilt.
            if (plantTechnicalClassObjClassRelationTable == null && plantTechnicalClassDesignPartClassRelationTable == null)
            {
                this.queriedRecordsForAnalyse = null;
                return 0;
            }

            plantTechnicalClassDefinitionQuery = this.GetTechClassQueryForStandard(plantTechnicalClassObjClassRelationTable, techClasses);
            plantTechnicalClassDefinitionQuery = this.GetTechClassQueryForStandard(plantTechnicalClassDesignPartClassRelationTable, plantTechnicalClassDefinitionQuery, techClasses);

            // Rows are cached for analysis; the return value is the number of distinct names
            // collected, not the number of rows found.
            this.queriedRecordsForAnalyse = plantTechnicalClassDefinitionManagement.QueryTechnicalClass(plantTechnicalClassDefinitionQuery, base.Options);
            return techClasses.Count;
        }

        /// <summary>
        /// Queries the names in the slice from skipRows up to skipRows + maxRows, cut off at the
        /// end of the list.
        /// </summary>
        private PlantTechnicalClassTable QueryPlantTechnicalClassDefinitions(StringCollection techClassNames, int maxRows, int skipRows)
        {
            PlantTechnicalClass plantTechnicalClassDefinition = new PlantTechnicalClass();

            int endCount = skipRows + maxRows;
            // Example: with 250 names, maxRows 100 and skipRows 200, endCount becomes 250 and the
            // array holds 50 names.
            if (endCount > techClassNames.Count)
                endCount = techClassNames.Count;
            string[] techClassNamesArr = new string[endCount - skipRows];

            for (int i = skipRows; i < endCount; i++)
            {
                techClassNamesArr[i - skipRows] = techClassNames[i];
            }

            ElredorSimpleCondition cond = new ElredorSimpleCondition(plantTechnicalClassDefinition.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, techClassNamesArr);
            plantTechnicalClassDefinition.AddCondition(cond);

            // The slice goes into a single IN condition and is queried with the base options.
            return this.QueryPlantTechnicalClassDefinitions(plantTechnicalClassDefinition);
        }
        /// <summary>
        /// Runs the query with the base options; a failure is rethrown with a fixed message and the
        /// caught exception's own InnerException as the inner exception.
        /// </summary>
        private PlantTechnicalClassTable QueryPlantTechnicalClassDefinitions(PlantTechnicalClass plantTechnicalClassDefinition)
        {
            try
            {
                return plantTechnicalClassDefinitionManagement.QueryTechnicalClass(plantTechnicalClassDefinition, base.Options);
            }
            catch (Exception exception)
            {
                throw new Exception("WELTADOR Error: Method failure: QueryPlantTechnicalClassDefinitions()", exception.InnerException);
            }
        }

        /// <summary>
        /// Paged query: a failure is logged and null is returned instead of throwing.
        /// </summary>
        private PlantTechnicalClassTable QueryPlantTechnicalClassDefinitions(PlantTechnicalClass plantTechnicalClassDefinition, int maxRows, int skipRows)
        {
            try
            {
                return plantTechnicalClassDefinitionManagement.QueryTechnicalClass(plantTechnicalClassDefinition, new ElredorQueryOptions(maxRows, skipRows));
            }
            catch (Exception exception)
            {
                LogManager.Instance().LogError(LogFlow.DataTransfer, LogType.IntegrationManager, exception);
                return null;
            }
        }

        /// <summary>
        /// Saves one technical class through the server, returning false after logging a failure.
        /// </summary>
        private bool SavePlantTechnicalClassDefinition(PlantTechnicalClass plantTechnicalClassDefinition)
        {
            try
            {
                this.plantTechnicalClassDefinitionManagement.SaveTechnicalClass(ref plantTechnicalClassDefinition);
            }
            catch (Exception exception)
            {
                LogManager.Instance().LogError(LogFlow.DataTransfer, LogType.IntegrationManager, exception);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Returns the first cached row whose name equals the given one, or null when nothing
        /// matches or the cache was never filled.
        /// </summary>
        private PlantTechnicalClass ExistPlantTechnicalClassDefinition(string technicalClass)
        {
            if (this.techClassInAnalyzeImport != null)
            {
                foreach (PlantTechnicalClass plantTechnicalClassRecord in this.techClassInAnalyzeImport.Rows)
                {
                    if (plantTechnicalClassRecord.TechnicalClass.GetValue().Equals(technicalClass))
                    {
                        return plantTechnicalClassRecord;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Rows cached by Count or CountForStandard; null before either runs or when the standard
        /// has no relations.
        /// </summary>
        public ElredorDataTable AnalyseExecuteResults
        {
            get
            {
                return queriedRecordsForAnalyse;
            }
        }

        /// <summary>
        /// The row analysed by the latest AnalyzeImport call: the stored row for an existing class,
        /// otherwise the new record.
        /// </summary>
        public PlantTechnicalClass TechnicalClassObject
        {
            get
            {
                return planttechnicalclass;
            }
        }

        /// <summary>
        /// Joins the cached class names with semicolons, e.g. rows A, B and C give "A;B;C"; with no
        /// cached rows the last built value is returned.
        /// </summary>
        public string TechClassString
        {
            get
            {
                if (queriedRecordsForAnalyse != null)
                {
                    for (int i = 0; i < queriedRecordsForAnalyse.Count; i++)
                    {
                        ElredorDataColumn drw = queriedRecordsForAnalyse.Rows[i].Columns["TECHNICAL_CLASS"];
                        // The first row overwrites any earlier value, so each rebuild starts
                        // fresh.
                        if (i == 0)
                            virtualTechClassString = drw.GetValue(queriedRecordsForAnalyse.Rows[i]).ToString();
                        else
                            virtualTechClassString = virtualTechClassString + ";" + drw.GetValue(queriedRecordsForAnalyse.Rows[i]).ToString();
                    }
                }
                return virtualTechClassString;
            }
        }
        /// <summary>
        /// Exposes the analysis cache filled by QueryTechnicalClasses(ArrayList); null until that
        /// method runs.
        /// </summary>
        public PlantTechnicalClassTable TechClassInAnalyzeImport
        {
            get
            {
                if (this.techClassInAnalyzeImport != null)
                {
                    return this.techClassInAnalyzeImport;
                }
                return null;
            }
        }
    }
}
