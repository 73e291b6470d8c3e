/*
 * Moves plant classes and their parent links between the database and business-object instances,
 * and checks classes ahead of an import. Serialize builds a filtered query from the job's export
 * properties and reads the matching classes page by page into class instances whose Tag holds the
 * row. SerializeClassParent then turns each class's parent into a relation. Deserialize goes the
 * other way: it pages through the imported class instances, drops duplicate keys, sends each page
 * to the class management service and marks each instance from the rows and log returned, and
 * DeserializeClassParent then does the same for parent relations. For analysis, QueryClasses must
 * fill the cached class table first, because AnalyzeImport looks for existing classes only in that
 * table.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.Docman.FileManagement;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.CommonControls.Log;
namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// Keeps one service connection for all its calls, plus state that lasts between calls: the
    /// class under analysis, the records found by the last count, and the classes cached by
    /// QueryClasses.
    /// </summary>
    public class ClassDriver : DriverBase
    {
        #region Variables

        /// <summary>
        /// Created once in the constructor from the driver's ActivityContext; only used here to
        /// obtain classManagement.
        /// </summary>
        private Weltador.Application.PlantDesignManagement.ServerInterface serverInterface;
        /// <summary>
        /// Every import, query, prepare and save call in this driver goes through this service.
        /// </summary>
        private Weltador.Application.PlantDesignManagement.IPlantClassManagement classManagement;
        #endregion

        /// <summary>
        /// Set by AnalyzeImport to the class being analysed (existing or newly created) and exposed
        /// through ClassObject.
        /// </summary>
        private Weltador.Application.PlantDesignManagement.PlantClass plantClass;
        /// <summary>
        /// Replaced on each Count call with the PLANT_CLASS records that match the same where text;
        /// exposed through AnalyseExecuteResults and null before the first count.
        /// </summary>
        private ElredorDataTable queriedRecordsForAnalyse;
        /// <summary>
        /// Replaced on each QueryClasses call; while it is null, ExistClass finds nothing and
        /// AnalyzeImport treats every class as new.
        /// </summary>
        private PlantClassTable classesInAnalyzeImport;

        #region Constructors and Distractors

        internal ClassDriver(ElredorConnection Connection)
            : base(Connection)
        {
            // The class management service is taken from this one server interface, so all class
            // calls share the driver's activity context.
            serverInterface = new ServerInterface(ActivityContext);
            classManagement = serverInterface.PlantClassManagement;
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Serializes plant classes from the database to XML
        /// </summary>
        internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            // Gives the serializer a chance to stop the job before any class work starts.
            serializer.OnCheckingAbort();

            // A false result from the job check ends the class export here, and the parent
            // relations with it, because SerializeClassParent is only reached at the end.
            if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "Class"))
            {
                return false;
            }

            serializer.OnSerializationProgress(AIBusinessObjectType.Class);

            // The standard instance's Tag carries the PlantStandard row; its StdSq at index 0 is
            // the key that scopes every query and import in this driver.
            PlantStandard plantStandard = (PlantStandard)serializer.StandardInstance.Tag;
            AIBusinessObject classBO = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.Class];
            PlantClass plantClassQueryRecords = new PlantClass();

            // Aggregate and array columns are dropped from the query result before the record is
            // used, so the paged reads below return only plain columns.
            plantClassQueryRecords = (PlantClass)excludeAllAggregates(plantClassQueryRecords);
            // This call both adds the typed filter conditions to plantClassQueryRecords and
            // returns the same filter as SQL text; the text only feeds the count that sizes the
            // paging.
            string sWhere = GetQueryRecord(serializer, plantStandard, plantClassQueryRecords);
            // The count also refreshes queriedRecordsForAnalyse, and the paging set up here
            // decides how many passes the loop below makes.
            InitializeDevidedQuery(serializer, Count(sWhere));

            for (int i = 0; i < this.DevideQueryIn; i++)
            {
                // Each pass reads up to MaxRows rows, skipping the rows of earlier passes; a null
                // table means the query failed (and was logged), and the whole export then returns
                // false.
                PlantClassTable plantClassDataTable = QueryPlantClass(plantClassQueryRecords, MaxRows, SkipRows(i));
                if (plantClassDataTable == null)
                    return false;
                foreach (PlantClass plantClass in plantClassDataTable.Rows)
                {
                    BusinessObjectInstance instance = new BusinessObjectInstance(classBO);
                    InitializeColumnProperties(instance, plantClass);
                    // The Standard property holds the standard instance's business-object id,
                    // which links each class to the standard in the exported data.
                    instance.Properties["Standard"].Value = serializer.StandardInstance.BusinessObjectID;
                    // The Tag keeps the database row; SerializeClassParent reads ClassParent from
                    // it, so the relations can only be built after every page has been added.
                    instance.Tag = plantClass;
                    businessObjectManager.BusinessObjects.Add(instance);
                }
            }
            FinalizeDevidedQuery();

            SerializeClassParent(serializer, businessObjectManager);

            return true;
        }
        #endregion

        #region Deserialization
        /// <summary>
        /// Deserializes Business objects related to PlantClass from XML to database.
        /// </summary>
        internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            serializer.OnCheckingAbort();

            // Import stops with false when the job check for importing classes does not pass.
            if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "Class", "IMPORT"))
            {
                return false;
            }

            // A null array means the data holds no class instances; the method then returns false
            // and parent relations are not imported either.
            BusinessObjectInstance[] classes = businessObjectManager.BusinessObjects[AIBusinessObjectType.Class];
            if (classes == null)
                return false;

            serializer.OnSerializationProgress(AIBusinessObjectType.Class);
            serializer.OnSubSerializationStart(classes.Length);
            BusinessObjectInstance instance;
            PlantClass plantClass;
            BusinessObjectInstance standardInstance = serializer.StandardInstance;
            PlantStandard plantStandard = (PlantStandard)standardInstance.Tag;
            PlantClassTable plantClassDataTable = null;
            // Maps the key "stdSq-className" to the instance's index in classes. It is cleared for
            // every page, so the duplicate check only covers names within the same page.
            Hashtable hashTable = new Hashtable();
            InitializeDevidedQuery(serializer, classes.Length);

            for (int page = 0; page < this.DevideQueryIn; page++)
            {
                ArrayList keyValues = new ArrayList();
                serializer.OnSubSerializationProgress(AIBusinessObjectType.Class);
                hashTable.Clear();
                plantClassDataTable = new PlantClassTable();
                // Page bounds. For example, with MaxRows 100 and three pages over 250 classes,
                // pages 0 and 1 cover indexes 0–99 and 100–199, and the last page runs from 200 up
                // to classes.Length, which is 249.
                int imax = serializer.MaxRows * (page + 1);
                if (page.Equals(this.DevideQueryIn - 1))
                {
                    imax = classes.Length;
                }
                for (int i = serializer.MaxRows * page; i < imax; i++)
                {
                    instance = classes[i];

                    // The Standard property is overwritten with this import's standard id,
                    // whatever the file said.
                    instance.Properties["Standard"].Value = standardInstance.BusinessObjectID;
                    plantClass = new PlantClass();
                    InitializeEntity(plantClass, instance);

                    // The row's StdSq is forced to the target standard, so the same key is used in
                    // the hash table, the key list and the service import.
                    plantClass.StdSq.SetValue(plantStandard.StdSq.GetValue(0));


                    // A class named "*" is not sent to the service; it is marked Imported straight
                    // away, with its unsent row as the Tag.
                    if (instance.Properties["Class"].Value.Equals("*"))
                    {
                        instance.ImportState = AIBusinessObjectImportState.Imported;
                        instance.Tag = plantClass;
                    }
                    else
                    {

                        // Within the page, the first class with a given name is the one that gets
                        // imported; later ones only get a warning and the ImportedWithWarning
                        // state.
                        if (!hashTable.Contains(plantStandard.StdSq.GetValue(0) + "-" + plantClass.ClassName.GetValue()))
                        {
                            plantClassDataTable.Add(plantClass);
                            // keyValues is filled in the same order as plantClassDataTable, so the
                            // log IDs the service returns can be used as indexes into it.
                            keyValues.Add(plantStandard.StdSq.GetValue(0) + "AIIMIMPKEYSEP" + plantClass.ClassName.GetValue());
                            hashTable.Add(plantStandard.StdSq.GetValue(0) + "-" + plantClass.ClassName.GetValue(), i);
                        }
                        else
                        {
                            LogManager.Instance().LogWarning(LogFlow.Import, LogType.File,
                                                       Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("BusinessObjectType.Class"), plantClass.ClassName.GetValue()));
                            instance.ImportState = AIBusinessObjectImportState.ImportedWithWarning;
                        }
                    }
                }

                PlantClassTable returnTable = null;
                LogTable logTable = new LogTable();
                try
                {
                    // Both tables go in by ref, so the service can replace the table and fill the
                    // log. An exception ends the whole deserialization with false, leaving earlier
                    // pages already imported.
                    this.classManagement.ImportPlantClasses(ref plantClassDataTable, ref logTable);
                }
                catch (Exception e)
                {
                    LogManager.Instance().LogError(LogFlow.Import, LogType.File, e);
                    return false;
                }
                returnTable = plantClassDataTable;

                // Only log entries with a non-empty message count as errors. Each entry's LogID is
                // parsed as an index into keyValues to build the key shown in the message.
                foreach (Weltador.Application.PlantDesignManagement.Log log in logTable)
                {
                    if (!log.Message.GetValue().Equals(""))
                    {
                        LogManager.Instance().LogError(LogFlow.Import, LogType.File,
                                                       Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.Class"),
                                                                              GetDisplayKeyValue(AIBusinessObjectType.Class, keyValues[int.Parse(log.LogID.GetValue())].ToString())),
                                                       new Exception(log.Message.GetValue()));
                    }
                }

                if (returnTable != null)
                {
                    // The instance array is read again. logIndex indexes it in the same way that
                    // classes was indexed when the page was built.
                    BusinessObjectInstance[] instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.Class];
                    for (int i = 0; i < returnTable.Count; i++)
                    {
                        PlantClass returnClass = returnTable[i];
                        int logIndex = 0;

                        try
                        {
                            // If the returned class's key is not in the table, the indexer gives
                            // null and the unboxing cast throws. The catch logs a missing-value
                            // error and skips that row.
                            logIndex = (int)hashTable[plantStandard.StdSq.GetValue(0) + "-" + returnClass.ClassName.GetValue()];

                        }
                        catch (Exception)
                        {
                            LogManager.Instance().LogError(LogFlow.Import, LogType.File,
                                Translator.LoadString("TEXT_ERROR_BO_IMPORT", Translator.LoadString("BusinessObjectType.Class"), returnClass.ClassName.GetValue()),
                                new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", Translator.LoadString("BusinessObjectType.Class"))));
                            continue;
                        }
                        BusinessObjectInstance foundInstance = instances[logIndex];

                        // A row in the Added state marks the instance Imported and replaces its
                        // Tag with the returned row. A Deleted row gives a warning. Any other
                        // state leaves the instance's import state as it was.
                        if (returnClass.RowState.Equals(ElredorDataRowState.Added))
                        {
                            foundInstance.ImportState = AIBusinessObjectImportState.Imported;
                            foundInstance.Tag = returnClass;
                        }
                        else if (returnClass.RowState.Equals(ElredorDataRowState.Deleted))
                        {
                            foundInstance.ImportState = AIBusinessObjectImportState.ImportedWithWarning;
                        }
                    }
                }
            }
            serializer.OnSubSerializationFinnish();

            // Parent relations are imported last, because they look up their source and target
            // among the class instances processed above.
            DeserializeClassParent(serializer, businessObjectManager);
            return true;
        }



        #endregion

        #region Local Methods

        /// <summary>
        /// Uses the job driver held by the serializer together with the standard's StdSq at index
        /// 0.
        /// </summary>
        private string GetQueryRecord(DatabaseSerialization serializer, PlantStandard plantStandard, PlantClass plantClass)
        {
            JobDriver driver = (JobDriver)serializer.JobDriver;
            return GetQueryRecord(driver, plantStandard.StdSq.GetValue(0), plantClass);
        }

        /// <summary>
        /// Uses a fresh PlantClass as the query record, so the typed condition is lost and the
        /// caller only gets the SQL text.
        /// </summary>
        public string GetQueryRecord(JobDriver driver, double stdSq)
        {

            PlantClass plantClass = new PlantClass();
            return GetQueryRecord(driver, stdSq, plantClass);
        }


        /// <summary>
        /// Builds the typed condition and the SQL text from the same job properties, starting with
        /// the standard's StdSq.
        /// </summary>
        private string GetQueryRecord(JobDriver driver, double stdSq, PlantClass plantClass)
        {
            string sWhere;
            // The ElredorCondition and the SQL text are built side by side. The condition filters the
            // typed query on plantClass, and the sWhere string is used only for counting and for
            // the analyse records.
            ElredorCondition condition = new ElredorSimpleCondition(plantClass.Columns["STD_SQ"], ElredorConditionOperatorType.Equal, stdSq);
            sWhere = " std_sq = " + stdSq.ToString();
            // Each flag's job property can add one clause. For example, Electrical set to
            // "Checked" sets the record's value to "1" and appends " and ELECTRICAL='1'".
            sWhere += SetCondition(plantClass, plantClass.Electrical, driver.GetJobPropertyValue("EXPORT", "Class", "Electrical"), "ELECTRICAL");
            sWhere += SetCondition(plantClass, plantClass.Instrument, driver.GetJobPropertyValue("EXPORT", "Class", "Instrumentation"), "INSTRUMENT");
            sWhere += SetCondition(plantClass, plantClass.Mechanical, driver.GetJobPropertyValue("EXPORT", "Class", "Mechanical"), "MECHANICAL");
            sWhere += SetCondition(plantClass, plantClass.Process, driver.GetJobPropertyValue("EXPORT", "Class", "Process"), "PROCESS");
            sWhere += SetCondition(plantClass, plantClass.Obj, driver.GetJobPropertyValue("EXPORT", "Class", "Object"), "OBJECT");
            sWhere += SetCondition(plantClass, plantClass.Art, driver.GetJobPropertyValue("EXPORT", "Class", "DesignPart"), "ARTICLE");

            // ParseConditionString can extend condition by ref with a filter on CLASSNAME taken
            // from the CLASS property; it returns the matching SQL text, or null when no such
            // filter applies.
            string classProperty = driver.GetJobPropertyValue("EXPORT", "Class", "CLASS");
            string classCondition = ParseConditionString(ref condition, classProperty, plantClass.Columns["CLASSNAME"], "CLASS");
            if (classCondition != null)
            {
                sWhere += " and " + classCondition;
            }
            // The condition is attached only after ParseConditionString has had a chance to extend
            // it, so the typed query also carries the class-name filter.
            plantClass.AddCondition(condition);

            return sWhere;
        }

        /// <summary>
        /// Sets the flag value on the query record as a filter and returns the matching SQL clause.
        /// Any state other than the exact strings "Checked" and "Unchecked" leaves the record alone
        /// and returns an empty string.
        /// </summary>
        private string SetCondition(PlantClass plantClass, ElredorAttribute attribute, string state, string columnName)
        {
            if (state.Equals("Checked"))
            {
                attribute.Column.SetValue(plantClass, "1");
                return " and " + columnName + "='1'";
            }
            if (state.Equals("Unchecked"))
            {
                attribute.Column.SetValue(plantClass, "0");
                return " and " + columnName + "='0'";
            }
            return "";
        }

        private void SerializeClassParent(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            PlantClass classCondition;
            AIBusinessObject objectRelation = businessObjectManager.Schema.BusinessObjectRelations[AIBusinessObjectType.ClassParent];
            // These are the class instances added by Serialize, and each of them must carry a
            // PlantClass in its Tag.
            BusinessObjectInstance[] classes = businessObjectManager.BusinessObjects[AIBusinessObjectType.Class];
            if (classes == null)
                return;
            string classrelation = "";
            serializer.OnSubSerializationStart(classes.Length);
            for (long classLoop = 0; classLoop < classes.Length; ++classLoop)
            {
                serializer.OnSubSerializationProgress(AIBusinessObjectType.ClassParent);
                classCondition = (PlantClass)classes[classLoop].Tag;
                // Only classes that have a parent produce a relation; the relation's source is the
                // class instance's own business-object id.
                if (!classCondition.ClassParent.IsNull)
                {
                    BusinessObjectRelationInstance newInstance = (new BusinessObjectRelationInstance(objectRelation as AIBusinessObjectRelation));

                    newInstance.Source.Value = classes[classLoop].BusinessObjectID;
                    // FindGUIDForObject returns either the GUID of the exported parent class or a
                    // warning text. When it returns the "not exported" warning, the raw parent
                    // class name becomes the target; DeserializeClassParent then reads that text
                    // as a class name.
                    classrelation = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.Class, "Class", classCondition.ClassParent.GetValue(), null);
                    if (classrelation.StartsWith("###Warning:") && classrelation.EndsWith("not exported!###"))
                    {
                        newInstance.Target.Value = classCondition.ClassParent.GetValue();
                    }
                    else
                    {
                        newInstance.Target.Value = classrelation;
                    }

                    businessObjectManager.BusinessObjectRelations.Add(newInstance);
                }
            }
            serializer.OnSubSerializationFinnish();
        }

        private void DeserializeClassParent(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            // A null array means there are no parent relations to import, and the method returns
            // without starting any progress reporting.
            BusinessObjectRelationInstance[] instancesArray = businessObjectManager.BusinessObjectRelations[AIBusinessObjectType.ClassParent];
            if (instancesArray == null)
                return;

            serializer.OnSubSerializationStart(instancesArray.Length);
            BusinessObjectRelationInstance instance;
            BusinessObjectInstance sourceInstance;
            BusinessObjectInstance targetInstance;
            BusinessObjectInstance standardInstance = serializer.StandardInstance;
            PlantStandard plantStandard = (PlantStandard)standardInstance.Tag;
            PlantClassParentView newClassParent;
            PlantClassParentViewTable newClassParentTable;
            // Maps "stdSq-source-target" to the relation's index in instancesArray. It is cleared
            // for every page, just like the class import's table.
            Hashtable hashTable = new Hashtable();
            InitializeDevidedQuery(serializer, instancesArray.Length);
            for (int page = 0; page < this.DevideQueryIn; page++)
            {
                serializer.OnSubSerializationProgress(AIBusinessObjectType.ClassParent);
                ArrayList keyValues = new ArrayList();
                hashTable.Clear();
                newClassParentTable = new PlantClassParentViewTable();
                // The page bounds are worked out in the same way as in Deserialize, with the last
                // page running to the end of instancesArray.
                int imax = serializer.MaxRows * (page + 1);
                if (page.Equals(this.DevideQueryIn - 1))
                {
                    imax = instancesArray.Length;
                }
                for (int i = serializer.MaxRows * page; i < imax; i++)
                {
                    instance = instancesArray[i];
                    // The relation's Source and Target strings are used as keys into the business
                    // objects. A target with no matching instance falls back to the relation's
                    // target text, which matches the raw parent name that SerializeClassParent
                    // writes.
                    sourceInstance = businessObjectManager.BusinessObjects[instance.Source.ToString()];
                    targetInstance = businessObjectManager.BusinessObjects[instance.Target.ToString()];

                    newClassParent = new PlantClassParentView();

                    // The source standard is always set to this import's standard; the target
                    // standard is left unset here.
                    newClassParent.SourceStdSq.SetValue(plantStandard.StdSq.GetValue(0));
                    newClassParent.SourceClassName.SetValue(sourceInstance.Properties["Class"].ToString());
                    if (targetInstance == null)
                        newClassParent.TargetClassName.SetValue(instance.Target.ToString());
                    else
                        newClassParent.TargetClassName.SetValue(targetInstance.Properties["Class"].ToString());
                    // Within the page, only the first relation with a given source and target is
                    // sent; a repeat gets a warning and the ImportedWithWarning state.
                    if (!hashTable.Contains(plantStandard.StdSq.GetValue(0) + "-" + sourceInstance.Properties["Class"].ToString() + "-" + newClassParent.TargetClassName.GetValue()))
                    {
                        newClassParentTable.Add(newClassParent);
                        keyValues.Add(plantStandard.StdSq.GetValue(0) + "AIIMIMPKEYSEP" + sourceInstance.Properties["Class"].ToString() + "AIIMIMPKEYSEP" + newClassParent.TargetClassName.GetValue());
                        (hashTable)[plantStandard.StdSq.GetValue(0) + "-" + sourceInstance.Properties["Class"].ToString() + "-" + newClassParent.TargetClassName.GetValue()] = i;

                    }
                    else
                    {
                        LogManager.Instance().LogWarning(LogFlow.Import, LogType.File,
                                                   Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("AIBORType.ClassParent"), sourceInstance.Properties["Class"].ToString() + "-" + newClassParent.TargetClassName.GetValue()));
                        instance.ImportState = AIBusinessObjectImportState.ImportedWithWarning;
                    }
                }

                PlantClassParentViewTable returnTable = null;
                LogTable logTable = new LogTable();
                try
                {
                    // Unlike the class import, an exception here is only logged. The page then
                    // goes on with the table and log as they were passed in.
                    this.classManagement.ImportClassParent(ref newClassParentTable, ref logTable);
                }
                catch (Exception e)
                {
                    LogManager.Instance().LogError(LogFlow.Import, LogType.File, e);
                }
                returnTable = newClassParentTable;

                // As in Deserialize, each LogID is parsed as an index into this page's keyValues.
                foreach (Weltador.Application.PlantDesignManagement.Log log in logTable)
                {
                    if (!log.Message.GetValue().Equals(""))
                    {
                        LogManager.Instance().LogError(LogFlow.Import, LogType.File,
                                                       Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBORType.ClassParent"),
                                                                              GetDisplayKeyValue(AIBusinessObjectType.ClassParent, keyValues[int.Parse(log.LogID.GetValue())].ToString())),
                                                       new Exception(log.Message.GetValue()));
                    }
                }
                if (returnTable != null)
                {
                    BusinessObjectRelationInstance[] instances = businessObjectManager.BusinessObjectRelations[AIBusinessObjectType.ClassParent];
                    for (int i = 0; i < returnTable.Count; i++)
                    {
                        PlantClassParentView returnClassParent = returnTable[i];
                        int logIndex = 0;
                        try
                        {
                            // A missing key makes the unboxing cast throw. The catch logs an error
                            // and skips that row.
                            logIndex = (int)hashTable[plantStandard.StdSq.GetValue(0) + "-" + returnClassParent.SourceClassName.GetValue() + "-" + returnClassParent.TargetClassName.GetValue()];

                        }
                        catch (Exception)
                        {
                            LogManager.Instance().LogError(LogFlow.Import, LogType.File,
                                                           Translator.LoadString("TEXT_ERROR_BO_IMPORT", Translator.LoadString("AIBORType.ClassParent"), returnClassParent.SourceClassName.GetValue() + "-" + returnClassParent.TargetClassName.GetValue()),
                                                           new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", Translator.LoadString("AIBORType.ClassParent"))));
                            continue;
                        }
                        BusinessObjectRelationInstance foundInstance = instances[logIndex];


                        // The returned row's TargetStdSq carries a status text. Only the exact
                        // text "Import Successful" marks the relation Imported; any other value
                        // gives ImportedWithWarning.
                        if (returnClassParent.TargetStdSq.GetValue().Equals("Import Successful"))
                        {
                            foundInstance.ImportState = AIBusinessObjectImportState.Imported;
                        }
                        else
                        {
                            foundInstance.ImportState = AIBusinessObjectImportState.ImportedWithWarning;
                        }
                    }
                }
            }
            serializer.OnSubSerializationFinnish();
        }



        /// <summary>
        /// Analyzes the import of a Plant Class
        /// </summary>
        public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
        {
            // A fresh class and identifier are set up on every call, so the messages raised below
            // name this instance even when the mandatory-value check fails.
            plantClass = new PlantClass();
            this.BusinessObject = plantClass;
            this.Identifier = GetIdentifier(paramValues);
            if (CheckMandatoryValues(paramValues))
            {
                string instanceStandard = ((Hashtable)paramValues["Instance"])["Standard"].ToString();
                string className = ((Hashtable)paramValues["Instance"])["CLASSNAME"].ToString();
                if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Standard, instanceStandard, false))
                {
                    // The migration driver's entry for the standard is an array whose element at
                    // index 2 is the PlantStandard; its StdSq at index 0 is used for the lookup.
                    double standardSq = ((PlantStandard)((Array)migrationDriver.InstanceObjects[instanceStandard]).GetValue(2)).StdSq.GetValue(0);
                    // A class named "*" only raises a warning; the analysis still goes on with the
                    // lookup below.
                    if (className.Equals("*"))
                    {
                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning,
                                                    Translator.GetTermValue("AIBOType." + AIBusinessObjectType.Class.ToString()),
                                                    Translator.LoadString("TEXT_AI_TOBEIGNORED", className));
                    }
                    // ExistClass searches only the table filled by QueryClasses, so a class
                    // missing from that table is reported as new.
                    plantClass = ExistClass(standardSq, className);
                    // The boolean values are converted before either branch uses paramValues.
                    ConvertBoolValues(paramValues);
                    if (plantClass == null)
                    {
                        // A class not found gets a new row in the target standard, filled from
                        // paramValues, and is reported as new.
                        plantClass = new PlantClass();
                        plantClass.StdSq.SetValue(standardSq);
                        createBusinessObject(plantClass, paramValues);
                        OnAnalyzeImportStateMessage(AnalyzeMessageState.New,
                                                    Translator.GetTermValue("AIBOType." + AIBusinessObjectType.Class.ToString()),
                                                    Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.Class.ToString()), className));

                    }
                    else
                    {
                        // An existing class has its properties compared with the incoming values.
                        AnalyseInstanceProperties(plantClass, paramValues, migrationDriver, AIBusinessObjectType.Class);
                    }
                    // the package's class is registered as this one, which its properties and relations read
                    this.BusinessObject = plantClass;
                }
                else
                {
                    OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning,
                                                Translator.GetTermValue("AIBOType." + AIBusinessObjectType.Class.ToString()),
                                                Translator.LoadString("TEXT_AI_WILLNOTIMPORT", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.Class.ToString()), className));
                }

            }


        }

        /// <summary>
        /// Caches every class of the given standard whose name appears in the incoming instances,
        /// reading the names in pages of GetMaxRows size. int.Parse throws when that value is not a
        /// whole number.
        /// </summary>
        public void QueryClasses(double stdSq, ArrayList classes)
        {
            StringCollection classNames = new StringCollection();

            classesInAnalyzeImport = new PlantClassTable();

            int maxRow = int.Parse(this.GetMaxRows());

            for (int i = 0; i < classes.Count; i++)
            {
                // Each entry is a Hashtable whose "Instance" entry is another Hashtable holding
                // CLASSNAME.
                string className = ((Hashtable)(((Hashtable)classes[i])["Instance"]))["CLASSNAME"].ToString();
                classNames.Add(className);
            }

            // For example, 250 names with maxRow 100 give a split number of 3, so the pages skip
            // 0, 100 and 200 names.
            double splitNumber = Math.Ceiling((double)(classes.Count) / (double)maxRow);

            for (int i = 0; i < (int)splitNumber; i++)
            {
                // Rows from every page are added to one cache. A failed page returns an empty
                // table and adds nothing.
                PlantClassTable partialTable = this.QueryPlantClasses(stdSq, classNames, maxRow, maxRow * i);
                for (int x = 0; x < partialTable.Rows.Count; x++)
                {
                    PlantClass plantClass = (PlantClass)partialTable.Rows[x];
                    classesInAnalyzeImport.Add(plantClass);
                }

            }

        }

        /// <summary>
        /// Besides returning the count, this refreshes queriedRecordsForAnalyse with the records
        /// that match the same where text.
        /// </summary>
        internal long Count(string sWhere)
        {
            queriedRecordsForAnalyse = GetRecordsExecute("PLANT_CLASS", sWhere);
            return CountExecute("PLANT_CLASS", sWhere);
        }

        /// <summary>
        /// Appends one clause for each flag whose state is "Checked" or "Unchecked"; for example,
        /// Object "Checked" appends " and Object = 1". The value is read from the "Instrumentation"
        /// key, but the clause uses the Instrument column.
        /// </summary>
        internal string ConstructCondition(string condition, Hashtable properties)
        {
            if (!SetChecked(properties["Object"].ToString()).Equals(""))
            {
                condition += " and Object = " + SetChecked(properties["Object"].ToString());
            }
            if (!SetChecked(properties["Article"].ToString()).Equals(""))
            {
                condition += " and Article = " + SetChecked(properties["Article"].ToString());
            }
            if (!SetChecked(properties["Mechanical"].ToString()).Equals(""))
            {
                condition += " and Mechanical = " + SetChecked(properties["Mechanical"].ToString());
            }

            if (!SetChecked(properties["Electrical"].ToString()).Equals(""))
            {
                condition += " and Electrical = " + SetChecked(properties["Electrical"].ToString());
            }

            if (!SetChecked(properties["Instrumentation"].ToString()).Equals(""))
            {
                condition += " and Instrument = " + SetChecked(properties["Instrumentation"].ToString());
            }
            if (!SetChecked(properties["Process"].ToString()).Equals(""))
            {
                condition += " and Process = " + SetChecked(properties["Process"].ToString());
            }
            return condition;
        }

        /// <summary>
        /// Appends an OR list over the table's CLASS values and doubles any single quote. For
        /// example, rows A and O'Ring give " and ( Class = 'A' or Class = 'O''Ring')". A null table
        /// leaves the condition unchanged.
        /// </summary>
        internal string ConstructClassCondition(string condition, ElredorDataTable classTable)
        {
            if (classTable != null)
            {
                condition += " and (";
                for (int i = 0; i < classTable.Rows.Count; i++)
                {
                    ElredorDataColumn classColumn = classTable.Rows[i].Columns["CLASS"];
                    String className = classColumn.GetValue(classTable.Rows[i]).ToString().Replace("'", "''");
                    if (i == 0)
                    {
                        condition += " Class = '" + className + "'";
                    }
                    else
                    {
                        condition += " or Class = '" + className + "'";
                    }
                }
                condition += ")";
            }
            return condition;
        }

        /// <summary>
        /// A failed read is logged under the compare flow, and the method returns null.
        /// </summary>
        internal ElredorDataTable GetRecords(string sWhere)
        {
            try
            {
                return GetRecordsExecute("PLANT_CLASS", sWhere);
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.Compare, LogType.File, e);
            }
            return null;
        }

        /// <summary>
        /// Queries one slice of the names for the given standard. For example, with 250 names,
        /// maxRows 100 and skipRows 200, remain is clipped from 300 to 250, so the slice holds
        /// names 200–249.
        /// </summary>
        internal PlantClassTable QueryPlantClasses(double stdSq, StringCollection classNames, int maxRows, int skipRows)
        {
            PlantClass pclass = new PlantClass();

            int remain = skipRows + maxRows;

            if (remain > classNames.Count)
                remain = classNames.Count;

            string[] classNameArray = new string[remain - skipRows];
            for (int i = skipRows; i < remain; i++)
            {
                classNameArray[i - skipRows] = classNames[i];
            }

            List<ElredorCondition> conditionList = new List<ElredorCondition>();
            ArrayList array = new ArrayList();
            ArrayList allArray = new ArrayList();
            int chunkStart = 0;
            int fullChunkCount = 0;

            // Slices longer than AIConstants.MAXROWSINCONDITION are split into IN-lists. For
            // example, if that limit were 20, 50 names would give two full chunks of 20 and a
            // remainder chunk of 10.
            if (classNameArray.Length != 0 && classNameArray.Length > AIConstants.MAXROWSINCONDITION)
            {
                fullChunkCount = classNameArray.Length / AIConstants.MAXROWSINCONDITION;

                allArray.AddRange(classNameArray);

                for (int i = 1; i <= fullChunkCount; i++)
                {
                    array = allArray.GetRange(chunkStart, AIConstants.MAXROWSINCONDITION);
                    conditionList.Add(new ElredorSimpleCondition(pclass.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, array.ToArray(typeof(string))));
                    chunkStart += AIConstants.MAXROWSINCONDITION;
                }
                if ((fullChunkCount * AIConstants.MAXROWSINCONDITION) < allArray.Count)
                {
                    array = allArray.GetRange(chunkStart, (allArray.Count - fullChunkCount * AIConstants.MAXROWSINCONDITION));

                    conditionList.Add(new ElredorSimpleCondition(pclass.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, array.ToArray(typeof(string))));
                }
            }
            if (classNameArray.Length != 0)
            {

                if (fullChunkCount != 0)
                {
                    foreach (ElredorSimpleCondition cond in conditionList)
                    {
                        // These chunk conditions are combined with OR.
                        pclass.AddCondition(cond, ElredorConditionCategoryType.Or);
                    }

                }
                else
                {
                    ElredorSimpleCondition condition = new ElredorSimpleCondition(pclass.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, classNameArray);


                    pclass.AddCondition(condition);
                }
            }
            // The standard is set as a filter value on the same record that carries the name
            // conditions.
            pclass.StdSq.SetValue(stdSq);
            // A failed query (logged by QueryPlantClass) finds no classes: the callers read the
            // rows of the result.
            return this.QueryPlantClass(pclass) ?? new PlantClassTable();
        }

        /// <summary>
        /// Uses the class name in brackets, or the GUID in brackets when the name is missing or
        /// empty, to label analysis messages.
        /// </summary>
        private string GetIdentifier(Hashtable paramValues)
        {
            object className = ((Hashtable)paramValues["Instance"])["CLASSNAME"];
            if (className == null || className.ToString().Equals(""))
                return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
            else
                return "[" + className.ToString() + "]";
        }

        /// <summary>
        /// Only the exact upper-case strings "TRUE" and "FALSE" map to "1" and "0"; anything else
        /// maps to an empty string.
        /// </summary>
        private string GetStringVal(string strVal)
        {
            if (strVal.Equals("TRUE"))
            {
                return "1";
            }
            if (strVal.Equals("FALSE"))
            {
                return "0";
            }
            return "";
        }


        /// <summary>
        /// Starts from a row in which all six flags are "0" and then passes it to
        /// PreparePlantClass, so the result is null when that preparation fails.
        /// </summary>
        private PlantClass PrepareNewClass(double standardSq, string className)
        {
            PlantClass plantClass = new PlantClass();
            plantClass.StdSq.SetValue(standardSq);
            plantClass.ClassName.SetValue(className);
            plantClass.Art.SetValue("0");
            plantClass.Obj.SetValue("0");
            plantClass.Mechanical.SetValue("0");
            plantClass.Electrical.SetValue("0");
            plantClass.Instrument.SetValue("0");
            plantClass.Process.SetValue("0");
            return PreparePlantClass(plantClass);
        }

        /// <summary>
        /// Only the exact strings "Checked" and "Unchecked" count; any other state gives an empty
        /// string, which ConstructCondition treats as "no filter".
        /// </summary>
        private string SetChecked(string chkState)
        {
            if (chkState.Equals("Checked"))
            {
                return "1";
            }
            if (chkState.Equals("Unchecked"))
            {
                return "0";
            }
            return "";
        }

        /// <summary>
        /// Returns the first cached row whose StdSq at index 0 and whose exact, case-sensitive
        /// class name both match, or null when nothing matches or nothing has been cached yet.
        /// </summary>
        private PlantClass ExistClass(double standardSq, string className)
        {
            if (classesInAnalyzeImport != null)
            {
                foreach (PlantClass classObject in classesInAnalyzeImport.Rows)
                {
                    if (classObject.StdSq.GetValue(0).Equals(standardSq) && classObject.ClassName.GetValue().Equals(className))
                        return classObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Marks aggregate and array columns as excluded from query results on the view itself and
        /// returns that same view, so callers can cast the result back to its type.
        /// </summary>
        private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
        {


            foreach (ElredorDataColumn column in view.Columns)
            {

                if (column.Type.Equals(ElredorAttributeType.Aggregate) || column.Type.Equals(ElredorAttributeType.Array))
                {
                    view[column.Name].ExcludeQueryResult();
                }

            }
            return view;


        }

        /// <summary>
        /// Strips aggregate columns and reads at most MaxRows rows with no skip. A failure is
        /// logged and gives null.
        /// </summary>
        private PlantClassTable QueryPlantClass(PlantClass plantClass)
        {
            plantClass = (PlantClass)excludeAllAggregates(plantClass);
            try
            {
                return this.classManagement.QueryPlantClass(plantClass, new ElredorQueryOptions(this.MaxRows, 0));
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.Import, LogType.File, e);
            }
            return null;
        }

        /// <summary>
        /// The caller chooses the page. Columns are not stripped here; Serialize strips them from
        /// the record before the loop.
        /// </summary>
        private PlantClassTable QueryPlantClass(PlantClass plantClassQueryRecord, int maxRows, int skipRows)
        {

            try
            {
                return this.classManagement.QueryPlantClass(plantClassQueryRecord, new ElredorQueryOptions(maxRows, skipRows));
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.Import, LogType.File, e);
            }
            return null;
        }
        /// <summary>
        /// Goes through the overload that strips aggregate columns; on failure the result is null.
        /// </summary>
        public PlantClassTable QueryClass(PlantClass plantClass)
        {
            try
            {
                return QueryPlantClass(plantClass);
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.Import, LogType.File, e);
            }
            return null;
        }

        /// <summary>
        /// Default values are requested before the service prepares the row in place by ref. A
        /// failure is logged and gives null.
        /// </summary>
        private PlantClass PreparePlantClass(PlantClass plantClass)
        {
            plantClass.RequestDefaultValues();
            try
            {
                this.classManagement.PreparePlantClass(ref plantClass);
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.Import, LogType.File, e);
                return null;
            }
            return plantClass;
        }
        /// <summary>
        /// A failed save is logged here and not rethrown.
        /// </summary>
        private void SavePlantClass(PlantClass plantClass)
        {
            try
            {
                this.classManagement.SavePlantClass(ref plantClass);
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.Import, LogType.File, e);
            }
        }

        private bool SaveClass(PlantClass plantClass)
        {
            try
            {
                SavePlantClass(plantClass);
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.Import, LogType.File, e);
                return false;
            }
            return true;
        }
        #endregion
        #region Properties
        /// <summary>
        /// The records found by the most recent Count call, or null before the first call.
        /// </summary>
        public ElredorDataTable AnalyseExecuteResults
        {
            get { return queriedRecordsForAnalyse; }
        }
        /// <summary>
        /// The class from the most recent AnalyzeImport: an existing cached row or a newly created
        /// one.
        /// </summary>
        public PlantClass ClassObject
        {
            get { return plantClass; }
        }

        /// <summary>
        /// Null until QueryClasses has run; after that, the classes it cached.
        /// </summary>
        public PlantClassTable ClassesInAnalyzeImport
        {
            get
            {
                if (classesInAnalyzeImport != null)
                    return classesInAnalyzeImport;
                return null;
            }
        }

        #endregion
    }


}
