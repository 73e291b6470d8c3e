/*
 * Moves key label model records between the plant design database and business object instances.
 * Serialize pages through the stored models of the serializer's standard and turns each row into
 * an instance. Deserialize walks the instances in steps, checks each side's key tag sequence and
 * drops duplicates, sends each batch to the server import, and then marks every instance from the
 * returned row states. For migration, the public QueryKeyLabelModels has to run before
 * AnalyzeImport, because it fills the keyLabelModelsInAnalyzeImport table that AnalyzeImport
 * searches to tell new models from existing ones. All server calls go through one management
 * object created in the constructor.
 */
using System;
using System.Data;
using System.Collections;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using System.Collections.Specialized;
using Weltador.Application.PlantDesign;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.Docman.FileManagement;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// KeyLabelModel Driver class
    /// </summary>
    public class KeyLabelModelDriver : DriverBase
    {

        /// <summary>
        /// Built from the base class's ActivityContext; here it is only used to reach the key label
        /// model management service.
        /// </summary>
        private ServerInterface serverInterface;
        /// <summary>
        /// The server-side service behind every query, prepare, save and import call in this class.
        /// </summary>
        private IPlantKeyLabelModelManagement keyLabelModelManagement;
        /// <summary>
        /// Holds the model of the latest AnalyzeImport call. It is reset to a blank record at the
        /// start of each call and exposed through PlantKeyLabelModel.
        /// </summary>
        private PlantKeyLabelModel keyLabelModel;
        private Hashtable keyLabelModelIds;
        /// <summary>
        /// Existing models found by the public QueryKeyLabelModels. It stays null until that method
        /// runs and is replaced on each call, so AnalyzeImport only sees the names passed in the
        /// last call.
        /// </summary>
        private PlantKeyLabelModelTable keyLabelModelsInAnalyzeImport;           
       
        #region Constructors
        /// <summary>
        /// The base constructor runs first, so ActivityContext is already available when the server
        /// interface is created below.
        /// </summary>
        internal KeyLabelModelDriver(ElredorConnection Connection) : base(Connection)
		{
            keyLabelModelIds = new Hashtable();
            serverInterface = new ServerInterface(this.ActivityContext);
            keyLabelModelManagement = serverInterface.PlantKeyLabelModelManagement;

		}
        #endregion

        #region Serialization methods
        /// <summary>
        ///Serialization of the KeyLabelModel definition. Required that Standard be parsed
        ///and stored in the serializer before this method is called.
        /// </summary>
        internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {

            // Gives the job a chance to abort before any database work starts.
            serializer.OnCheckingAbort();

            // When the IDModel business object is not selected for export, the method returns
            // false without adding anything to the serializer or the manager.
            if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "IDModel")) return false;

            serializer.OnSerializationProgress(AIBusinessObjectType.IDModel);
            PlantStandard standard = (PlantStandard)serializer.StandardInstance.Tag;
            // One schema definition is shared by every instance created in the loop.
            AIBusinessObject aiBusinessObject = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.KeyLabelModel];

            // The step count and page size are based on Count(), which counts the whole table with
            // no condition, while each page below is also filtered by the standard's StdSq.
            InitializeDevidedQuery(serializer, Count());

            for (int curStep = 0; curStep < DevideQueryIn; curStep++)
            {
                // Each step fetches one page of at most MaxRows models of this standard and skips
                // the rows of earlier steps through SkipRows(curStep). Aggregate and array columns
                // are left out of the result.
                PlantKeyLabelModelTable keyLabelModels = QueryKeyLabelModels(standard.StdSq.GetValue(0), MaxRows, SkipRows(curStep));

                foreach (PlantKeyLabelModel keyLabelModel in keyLabelModels.Rows)
                {
                    //
                    // New KeyLabelModel definition
                    //
                    BusinessObjectInstance aiKeyLabelModel = new BusinessObjectInstance(aiBusinessObject);

                    //
                    // Initialize instance properties from query
                    //
                    InitializeColumnProperties(aiKeyLabelModel, keyLabelModel);

                    //
                    // Set modified properties after column properties
                    //
                    aiKeyLabelModel.Properties["Standard"].Value = serializer.StandardInstance.BusinessObjectID;

                    //
                    // Save view in all dictionaries
                    //
                    serializer.KeyLabelModelsByModelSq.Add(keyLabelModel.ModelSq.GetValue(0).ToString(), aiKeyLabelModel);
                    businessObjectManager.BusinessObjects.Add(aiKeyLabelModel);

                }
            }

            // Closes the paging started by InitializeDevidedQuery. It is reached only when every
            // step finished without an exception.
            FinalizeDevidedQuery();

            return true;
        }
        #endregion

        #region Deserialization methods
        /// <summary>
        /// Imports the KeyLabelModel instances of the manager against the serializer's current
        /// standard. It returns false when the IDModel import was not checked, when there are no
        /// instances or no standard instance, or when a server import call throws; in that last
        /// case, steps already sent stay imported. Otherwise it returns true, even when the server
        /// log reports row errors, which are only logged.
        /// </summary>
        internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            serializer.OnCheckingAbort();

            if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "IDModel", "IMPORT"))
                return false;

            // Both flags are reassigned for every instance. True means CheckValidIDModel found a
            // gap in that side's key tags.
            bool invalidSideA = false;
            bool invalidSideB = false;

            // Positions in this array are what modelNamesAndSize stores, and the array is read
            // again after each import to mark the instances.
            BusinessObjectInstance[] allIDModels = businessObjectManager.BusinessObjects[AIBusinessObjectType.KeyLabelModel];
            if (allIDModels == null)
                return false;

            serializer.OnSerializationProgress(AIBusinessObjectType.IDModel);
            serializer.OnSubSerializationStart(allIDModels.Length);

            BusinessObjectInstance standardInstance = serializer.StandardInstance;

            if (standardInstance == null) return false;
            PlantStandard standard = (PlantStandard)standardInstance.Tag;
            // Every imported row gets this standard's sequence, whatever Standard value the
            // instance held before.
            double stdSQ = standard.StdSq.GetValue(0);

            //------------ IDModel ----------------
            BusinessObjectInstance boModel;
            PlantKeyLabelModelTable keyLabelModels = null;
            // Maps "stdSq-modelName" to the instance's index in allIDModels. It is cleared each
            // step, so duplicates are only detected among instances of the same step.
            Hashtable modelNamesAndSize = new Hashtable();

            InitializeDevidedQuery(serializer, allIDModels.Length);

            for (int curStep = 0; curStep < DevideQueryIn; curStep++)
            {
                serializer.OnSubSerializationProgress(AIBusinessObjectType.IDModel);

                //Reset this template array
                ArrayList keyLabelModelIDs = new ArrayList();
                modelNamesAndSize.Clear();
                keyLabelModels = new PlantKeyLabelModelTable();
                // With MaxRows 100 and 250 instances, step 1 covers indexes 100 to 199. The last
                // step's end is set to the array length, so any leftover instances go to the final
                // step.
                int stepEndIndex = serializer.MaxRows * (curStep + 1);

                if (curStep.Equals(DevideQueryIn - 1))
                {
                    stepEndIndex = allIDModels.Length;
                }
                
                for (int i = serializer.MaxRows * curStep; i < stepEndIndex; i++)
                {

                    boModel = allIDModels[i];

                    //this must be done for the getDisplayKeyValue method to work
                    boModel.Properties["Standard"].Value = standardInstance.BusinessObjectID;

                    //Check if side A is valid
                    invalidSideA = CheckValidIDModel(boModel, "A");

                    //Check if side B is valid
                    invalidSideB = CheckValidIDModel(boModel, "B");
                    
                    // Both sides must pass. For example, KeyTagA01 "X", KeyTagA02 empty and
                    // KeyTagA03 "Y" make side A report a gap, so the whole instance is ignored
                    // with a warning.
                    if (!invalidSideA && !invalidSideB)
                    {

                        PlantKeyLabelModel keyLabelModel = new PlantKeyLabelModel();
                        InitializeEntity(keyLabelModel, boModel);

                        // StdSq is set after InitializeEntity, so the value written last is the
                        // current standard's sequence.
                        keyLabelModel.StdSq.SetValue(stdSQ);

                        // The duplicate key joins StdSq and ModelName with a dash; for example, 12
                        // and "Pump" give "12-Pump". A second "Pump" in the same step is logged
                        // and ignored.
                        if (!modelNamesAndSize.Contains(keyLabelModel.StdSq.GetValue(0) + "-" + keyLabelModel.ModelName.GetValue()))
                        {
                            keyLabelModels.Add(keyLabelModel);
                             // Entries are added in the same order as rows in keyLabelModels, so a
                             // position in this list matches a row position in the batch. The log
                             // loop below reads it by LogID.
                             keyLabelModelIDs.Add(keyLabelModel.StdSq.GetValue(0) + "AIIMIMPKEYSEP" + keyLabelModel.ModelName.GetValue());
                            // Stores the index i across the whole array, not the position within
                            // the step, so the value can index allIDModels directly later.
                            modelNamesAndSize.Add(keyLabelModel.StdSq.GetValue(0) + "-" + keyLabelModel.ModelName.GetValue(), i);
                        }
                        else
                        {
                            CommonControls.Log.LogManager.Instance().LogWarning(CommonControls.Log.LogFlow.Import, CommonControls.Log.LogType.Soft, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED",
                                                        new string[] { Translator.LoadString("BusinessObjectType.IDModel"), keyLabelModel.ModelName.GetValue() }));
                            boModel.ImportState = AIBusinessObjectImportState.Ignored;
                        }

                         

                    }
                    else
                    {
                        // Failing instances stay out of the batch and are marked Ignored.
                        boModel.ImportState = AIBusinessObjectImportState.Ignored;
                        CommonControls.Log.LogManager.Instance().LogWarning(CommonControls.Log.LogFlow.Import, CommonControls.Log.LogType.Soft, Translator.LoadString("TEXT_INVALID_KEYLABELMODEL") + ": " + boModel.Properties["Name"].ToString());
                    }
                }

                PlantKeyLabelModelTable updatedKeyLabelModels = null;
                LogTable newLog = new LogTable();
                //Call import of IDModels in WELTADOR
                try
                {
                    // Both arguments are passed by reference. After the call, keyLabelModels holds
                    // what the server returned, and the row states below are read from that table.
                    // An exception here logs the error and ends the whole import with false,
                    // skipping later steps.
                    keyLabelModelManagement.ImportKeyLabelModels(ref keyLabelModels, ref newLog);

                }
                catch (Exception generalException)
                {
                    CommonControls.Log.LogManager.Instance().LogError(CommonControls.Log.LogFlow.Import, CommonControls.Log.LogType.Soft, generalException);
                    return false;
                }

                updatedKeyLabelModels = keyLabelModels;


                //Check Log table, in order to determine whether a general error has occured.
                foreach (Log log in newLog)
                {
                    // Only log entries with a non-empty message are reported. LogID is parsed as
                    // an integer and used as a position in keyLabelModelIDs to name the failing
                    // model, so a non-numeric or out-of-range LogID throws.
                    if (!log.Message.GetValue().Equals(""))
                    {
                        CommonControls.Log.LogManager.Instance().LogError(CommonControls.Log.LogFlow.Import, CommonControls.Log.LogType.Soft, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", 
                                        new string[] { Translator.LoadString("AIBOType.KeyLabelModel"), 
                                            GetDisplayKeyValue(AIBusinessObjectType.IDModel, keyLabelModelIDs[int.Parse(log.LogID.GetValue())].ToString()) }), 
                                        new Exception(log.Message.GetValue()));
                    }
                }

                if (updatedKeyLabelModels != null)
                {
                    // This is the same array as allIDModels, fetched again, so the indexes stored
                    // earlier still point at the right instances.
                    BusinessObjectInstance[] allIDModelsUpdated = businessObjectManager.BusinessObjects[AIBusinessObjectType.KeyLabelModel];

                    for (int i = 0; i < updatedKeyLabelModels.Count; i++)
                    {
                        PlantKeyLabelModel tempRecord = updatedKeyLabelModels[i];
                        int index;
                        try
                        {
                            // Finds the returned row by its "stdSq-modelName" key. A missing key
                            // makes the unboxing of null throw; this is caught, logged as a
                            // missing value, and the row is skipped.
                            index = (int)modelNamesAndSize[tempRecord.StdSq.GetValue(0)+"-"+tempRecord.ModelName.GetValue()];
                        }
                        catch (Exception)
                        {
                            CommonControls.Log.LogManager.Instance().LogError(CommonControls.Log.LogFlow.Import, CommonControls.Log.LogType.Soft, Translator.LoadString("TEXT_ERROR_BO_IMPORT", new string[] { Translator.LoadString("BusinessObjectType.IDModel"), tempRecord.ModelName.GetValue() }),
                                            new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", new string[] { Translator.LoadString("BusinessObjectType.IDModel") })));
                            continue;
                        }
                        BusinessObjectInstance ModelUpdated = allIDModelsUpdated[index];

                        // Modified rows mark the instance Updated and keep the returned record in
                        // Tag. Unchanged rows mark it Ignored. Any other row state leaves the
                        // instance's import state as it was.
                        if (tempRecord.RowState.Equals(AIConstants.ModifiedState))
                        {
                            ModelUpdated.ImportState = AIBusinessObjectImportState.Updated;
                            ModelUpdated.Tag = tempRecord;
                        }
                        else if (tempRecord.RowState.Equals(AIConstants.UnchangedState))
                        {
                            ModelUpdated.ImportState = AIBusinessObjectImportState.Ignored;
                        }
                    }
                }
                // Closes the sub-progress for this step before the next step starts.
                serializer.OnSubSerializationFinnish();
            }
            return true;
        }

        /// <summary>
        /// Returns true when the instance's Standard property equals the standard's
        /// BusinessObjectID; otherwise it logs a warning naming that ID and returns false.
        /// </summary>
        private bool StandardIsValid(BusinessObjectInstance standardInstance, BusinessObjectInstance keyLabelModelInstance)
        {
            if (keyLabelModelInstance.Properties["Standard"].Value.Equals(standardInstance.BusinessObjectID))
                return true;
            else
            {
                CommonControls.Log.LogManager.Instance().LogWarning(CommonControls.Log.LogFlow.Import, CommonControls.Log.LogType.Soft, Translator.LoadString("TEXT_KEYLABELMODEL"), Translator.LoadString("TEXT_INVALID_STD_REF", standardInstance.BusinessObjectID));
                return false;
            }
        }

        /// <summary>
        /// Builds a record for the given standard whose ModelSq is taken from a model prepared by
        /// the server through PrepareKeyLabelModel.
        /// </summary>
        private PlantKeyLabelModel PrepareNewKeyLabelModel(double standardSq)
        {
            PlantKeyLabelModel keyLabelModel = new PlantKeyLabelModel();
            keyLabelModel.StdSq.SetValue(standardSq);
            keyLabelModel.ModelSq.SetValue(PrepareKeyLabelModel().ModelSq.GetValue(0));
            return keyLabelModel;

        }

        #endregion

        #region Migration

        /// <summary>
        /// Method used by container to analyze the migrated data. Data is checked for e.g. references
        /// and a Instance object representation is created and stored in the migrationDriver tables for later import.
        /// </summary>
        /// <param name="jobDriver">Job info</param>
        /// <param name="paramValues">Param values for the object to migrate (m').</param>
        /// <param name="migrationDriver">Current object driver. Used to store the entity and instance object in the current dictionaries.</param>
        public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
        {
            
            // Reset first, so that a failed mandatory or reference check leaves a blank model in
            // BusinessObject and PlantKeyLabelModel rather than the previous call's model.
            keyLabelModel = new PlantKeyLabelModel();
            BusinessObject = keyLabelModel;

            // The identifier is set before any check, for example "[Pump]" from MODEL_NAME, or the
            // bracketed GUID when the name is missing or empty.
            Identifier = GetIdentifier(paramValues);

            //Check mandatory referenced values exist in in both paramValues and in corresponding set of instanceObjects
            if (CheckMandatoryValues(paramValues))
            {
                // get Standard value
                string standard = ((Hashtable)paramValues["Instance"])["Standard"].ToString();

                // get MODEL_NAME value
                string modelName = ((Hashtable)paramValues["Instance"])["MODEL_NAME"].ToString();

                //
                // Checking Standard
                //
                if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Standard, standard, false))
                {
                    // The instance object registered under the standard's name is an array whose
                    // element at index 2 is the PlantStandard that supplies StdSq.
                    double standardSq = ((migrationDriver.InstanceObjects[standard] as System.Array).GetValue(2) as PlantStandard).StdSq.GetValue(0);

                    // Only models loaded by the last call to the public QueryKeyLabelModels can be
                    // found here; if that method was not called, every model counts as new.
                    keyLabelModel = ExistKeyLabelModel(standardSq, modelName);

                    if (keyLabelModel == null)
                    {
                        keyLabelModel = new PlantKeyLabelModel();
                        keyLabelModel.StdSq.SetValue(standardSq);
                        // A new record is built from the migration values on top of the standard's
                        // sequence set just before.
                        createBusinessObject(keyLabelModel, paramValues);

                        //Object to be imported
                        int importState = (int)AnalyzeMessageState.New;
                        string type = Translator.GetTermValue("AIBOType." + AIBusinessObjectType.IDModel.ToString());
                        string message = Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", new string[] { Translator.GetTermValue("AIBOType." + AIBusinessObjectType.IDModel.ToString()), modelName });
                        OnAnalyzeImportStateMessage((AnalyzeMessageState)importState, type, message);
                    }
                    else
                    {

                        // An existing model is compared against the incoming values instead of
                        // being created again.
                        AnalyseInstanceProperties(keyLabelModel, paramValues, migrationDriver, AIBusinessObjectType.IDModel);
                    }
                    // the package's model is registered as this one, which the class key models read
                    BusinessObject = keyLabelModel;
                }
                else
                {
                    // A missing standard reference means the model will not be imported. Only a
                    // warning is raised, and BusinessObject keeps the blank model set at the
                    // start.
                    int importState = (int)AnalyzeMessageState.Warning;
                    string type = Translator.GetTermValue("AIBOType." + AIBusinessObjectType.IDModel.ToString());
                    string message = Translator.LoadString("TEXT_AI_WILLNOTIMPORT", new string[] { Translator.GetTermValue("AIBOType." + AIBusinessObjectType.IDModel.ToString()), modelName });
                    OnAnalyzeImportStateMessage((AnalyzeMessageState)importState, type, message);
                }
            }
        }
        #region AI Specific public methods

        /// <summary>
        /// Used by the IDModel Configuration form in AIIM. Method that returns all IDModels that will be imported.
        /// </summary>
        /// <param name="standardSequence">SQ of the standard the IDModel belongs to</param>
        /// <param name="keyLabelModels"> all keyLabelModels from the excel file</param>
        public void QueryKeyLabelModels(double standardSequence, ArrayList keyLabelModels)
        {
            StringCollection keyLabelModelNames = new StringCollection();
            // Replacing the table on each call drops the results of any earlier call.
            keyLabelModelsInAnalyzeImport = new PlantKeyLabelModelTable();

            // GetMaxRows returns a string, and a value that is not an integer makes int.Parse
            // throw.
            int maxRows = int.Parse(GetMaxRows());

            for (int i = 0; i < keyLabelModels.Count; i++)
            {
                Hashtable keyLabelModelHashTable = (Hashtable)keyLabelModels[i];
                Hashtable instanceValues = (Hashtable)keyLabelModelHashTable["Instance"];
                // Every entry needs an Instance table with MODEL_NAME; a missing entry makes the
                // cast or ToString throw.
                string modelName = instanceValues["MODEL_NAME"].ToString();

                keyLabelModelNames.Add(modelName);
            }

            // Gives the number of pages. For example, 2500 names with maxRows 1000 give
            // ceiling(2.5) = 3 queries, skipping 0, 1000 and 2000 names. With no names the loop
            // does not run and the table stays empty.
            double devideQuery = Math.Ceiling((double)keyLabelModels.Count / maxRows);

            for (int j = 0; j < (int)devideQuery; j++)
            {
                // Each call filters by the standard and by the names of one page, and the results
                // of all pages are appended to one table.
                PlantKeyLabelModelTable queryKeyLabelModels = QueryPlantKeyLabelModels(standardSequence, keyLabelModelNames, maxRows, (maxRows * j));

                // Rows is always empty for the query... so this hack is needed
                for (int i = 0; i < ((CollectionBase)queryKeyLabelModels.Rows).Count; i++)
                {
                    PlantKeyLabelModel keyLabelModel = (PlantKeyLabelModel)queryKeyLabelModels.Rows[i];
                    keyLabelModelsInAnalyzeImport.Add(keyLabelModel);
                }
            }
        }
        #endregion

        #region Plades Specific protected Methods

        /// <summary>
        /// Counts every row of PLANT_KEY_LABEL_MODEL. The overload below passes a condition to
        /// CountExecute instead of null.
        /// </summary>
        internal long Count()
        {
            return CountExecute("PLANT_KEY_LABEL_MODEL", null);
        }
        internal long Count(string condition)
        {
            return CountExecute("PLANT_KEY_LABEL_MODEL", condition);
        }

        /// <summary>
        /// Selects PlantKeyLabelModels from a list of PlantKeyLabelModel names and StdSQ (ElredorQueryOptions must be set).
        /// </summary>
        /// <param name="stdSQ">StdSQ, primary key part.</param>
        /// <returns>A PlantKeyLabelModelTable according to the ElredorQueryOptions, null if none can be found.</returns>
        private PlantKeyLabelModelTable QueryPlantKeyLabelModels(double stdSQ, StringCollection modelNames, int maxRows, int skipRows)
        {
            PlantKeyLabelModel qry = new PlantKeyLabelModel();
            // excludeAllAggregates returns the same record it was given, so the cast keeps its
            // type.
            qry = (PlantKeyLabelModel)excludeAllAggregates(qry);

            // handle pk in two steps as query does not allow do an 'IN' on primary key columns 

            qry.StdSq.SetValue(stdSQ);

            // With 2500 names, skipRows 2000 and maxRows 1000, maxIndex is clamped from 3000 to
            // 2500, and current gets the last 500 names.
            int maxIndex = skipRows + maxRows;
            if (maxIndex > modelNames.Count)
            {
                maxIndex = modelNames.Count;
            }

            // pass the query only those that can be handled as one chunk
            string[] current = new string[maxIndex - skipRows];
            for (int i = skipRows; i < maxIndex; i++)
            {
                current[i - skipRows] = modelNames[i];
            }

            
            // if the number of model names supplied is more than 1000 devide into smaller chunks as the database cant handled more than 1000 at the time.
            // Dont use the data base layers devide option as it wont accept an 'IN' condition
            ArrayList elredorSimpleConditionList = new ArrayList();
            ArrayList tempList = new ArrayList();
            ArrayList modelNameList = new ArrayList();

            int chunkStart = 0;
            int devide = 0;
            // Only a page larger than MAXROWSINCONDITION is split. Taking the limit as 1000 for
            // the example, 2500 names give devide 2: two full chunks start at 0 and 1000, then a
            // remainder chunk of 500 starts at 2000.
            if (current.Length != 0 && current.Length > AIConstants.MAXROWSINCONDITION)
            {
                
                // number of times the 1000 is fit into the current array.
                devide = current.Length / AIConstants.MAXROWSINCONDITION;

                // the rest.
                int rest = current.Length % AIConstants.MAXROWSINCONDITION;

                // add the names to an arraylist
                modelNameList.AddRange(current);

                for (int loop = 1; loop <= devide; loop++)
                {
                    // gets the current array devided into chunks of maximum 1000
                    tempList = modelNameList.GetRange(chunkStart, AIConstants.MAXROWSINCONDITION);

                    // create a new condition an adds it in a new list.
                    elredorSimpleConditionList.Add(new ElredorSimpleCondition(qry.Columns["MODELNAME"], ElredorConditionOperatorType.ValueIn, tempList.ToArray(typeof(string))));
                    chunkStart = chunkStart + AIConstants.MAXROWSINCONDITION;
                }
                // if there are still some left that doesnt fit into the 
                if (devide * AIConstants.MAXROWSINCONDITION < modelNameList.Count)
                {
                    // The remainder chunk starts where the last full chunk ended and takes the
                    // names not yet chunked.
                    tempList = modelNameList.GetRange(chunkStart, modelNameList.Count - (devide * AIConstants.MAXROWSINCONDITION));
                    elredorSimpleConditionList.Add(new ElredorSimpleCondition(qry.Columns["MODELNAME"], ElredorConditionOperatorType.ValueIn, tempList.ToArray(typeof(string))));
                }
            }

            // For an empty page no name condition is added, and the query is limited by StdSq
            // alone. The public caller's page count keeps skipRows below the name count, so that
            // caller never sends an empty page.
            if (current.Length != 0)
            {
                // adding the conditions if the array is longer than 1000
                if (devide != 0)
                {
                    foreach (ElredorSimpleCondition condition in elredorSimpleConditionList)
                    {
                        // Chunk conditions are added with the Or category, so a row matches when
                        // its name is in any chunk.
                        qry.AddCondition(condition, ElredorConditionCategoryType.Or);
                    }
                }
                else
                {
                    // adding the conditions if size of the array is 1000 or below.
                    ElredorSimpleCondition fsc = new ElredorSimpleCondition(qry.Columns["MODELNAME"], ElredorConditionOperatorType.ValueIn, current);
                    // A page within the limit becomes a single IN condition on MODELNAME.
                    qry.AddCondition(fsc);
                }
            }

            // Paging was already applied to the name list, so this query passes -1 for both row
            // count and skip.
            return QueryPlantKeyLabelModels(qry);
        }

        /// <summary>
        /// Selects PlantKeyLabelModels (ElredorQueryOptions must be set).
        /// </summary>
        /// <param name="stdSQ">StdSQ, primary key part.</param>
        /// <returns>A PlantKeyLabelModelTable according to the ElredorQueryOptions, null if none can be found.</returns>
        private PlantKeyLabelModelTable QueryKeyLabelModels(double standardSequence, int maxRows, int skipRows)
        {            
            PlantKeyLabelModel qry = new PlantKeyLabelModel();
            qry = (PlantKeyLabelModel)excludeAllAggregates(qry);

            // Filters only by StdSq. Paging comes from the ElredorQueryOptions built from maxRows
            // and skipRows.
            qry.StdSq.SetValue(standardSequence);

            return keyLabelModelManagement.QueryPlantKeyLabelModel(qry, new ElredorQueryOptions(maxRows, skipRows));
        }

        /// <summary>
        /// Query KeyLabelModels.
        /// </summary>
        /// <param name="modelDefinitionQueryRecord">Model definition to use in query.</param>
        /// <returns>PlantKeyLabelModelTable of found records.</returns>
        private PlantKeyLabelModelTable QueryPlantKeyLabelModels(PlantKeyLabelModel modelDefinitionQueryRecord)
        {
            try
            {
                return keyLabelModelManagement.QueryPlantKeyLabelModel(modelDefinitionQueryRecord, new ElredorQueryOptions(-1, -1));
            }
            catch (Exception e)
            {
                // Wraps a failure in a new exception whose inner exception is the caught
                // exception's own InnerException.
                throw new Exception("WELTADOR Error: Method failure: QueryPlantKeyLabelModel()", e.InnerException);
            }
        }


        /// <summary>
        /// Saves the plant keylabelmodel.
        /// </summary>
        /// <param name="plantKeyLabelModel"> plant keylabelmodel object.</param>
        /// <returns>boolean depending on the success of the method.</returns>
        private bool SavePlantKeyLabelModel(PlantKeyLabelModel plantKeyLabelModel)
        {
            try
            {
                // Returns false after logging when the save throws, and true otherwise.
                keyLabelModelManagement.SavePlantKeyLabelModel(ref plantKeyLabelModel);
            }
            catch (Exception e)
            {
                CommonControls.Log.LogManager.Instance().LogError(CommonControls.Log.LogFlow.Import, CommonControls.Log.LogType.Soft, e);
                return false;
            }
            return true;
        }

        private PlantKeyLabelModel PrepareKeyLabelModel()
        {

            PlantKeyLabelModel model = new PlantKeyLabelModel();
            // Default values are requested before the server prepares the record. The method
            // returns null after logging when preparation fails.
            model.RequestDefaultValues();

            try
            {
                keyLabelModelManagement.PreparePlantKeyLabelModel(ref model);
            }
            catch (Exception e)
            {
                CommonControls.Log.LogManager.Instance().LogError(CommonControls.Log.LogFlow.Import, CommonControls.Log.LogType.Soft, e);
                return null;
            }

            return model;
        }

        private PlantKeyLabelModel ExistKeyLabelModel(double standardSq, string modelName)
        {
            // Uses a linear scan that matches both StdSq, by exact double equality, and ModelName.
            // It returns null when nothing matches or the table has not been built.
            if (keyLabelModelsInAnalyzeImport != null)
            {
                foreach (PlantKeyLabelModel model in keyLabelModelsInAnalyzeImport.Rows)
                {
                    if (model.StdSq.GetValue(0).Equals(standardSq) && model.ModelName.GetValue().Equals(modelName))
                        return model;
                }
            }

            return null;
        }

        private double GetNewKeyLabelModelSequence()
        {
            PlantKeyLabelModel keyLabelModel = new PlantKeyLabelModel();

            try
            {
                // Asks the server to prepare a blank record and returns its ModelSq. After logging
                // a failure it returns 0.0.
                keyLabelModelManagement.PreparePlantKeyLabelModel(ref keyLabelModel);

            }
            catch (Exception e)
            {
                CommonControls.Log.LogManager.Instance().LogError(CommonControls.Log.LogFlow.Import, CommonControls.Log.LogType.Soft, e);

                return 0.0;
            }

            return keyLabelModel.ModelSq.GetValue(0);
        }

        private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
        {
            // Marks every Aggregate or Array column of the view as excluded from query results and
            // returns the same view, so queries fetch only the plain columns.
            foreach (ElredorDataColumn column in view.Columns)
            {
                if ((column.Type.Equals(ElredorAttributeType.Aggregate))
                    || (column.Type.Equals(ElredorAttributeType.Array)))
                {
                    view[column.Name].ExcludeQueryResult();
                }
            }
            return view;
        }

        private string GetIdentifier(Hashtable paramValues)
        {
            // A null or empty MODEL_NAME falls back to GUID; for example, GUID "abc" gives
            // "[abc]".
            if (((Hashtable)paramValues["Instance"])["MODEL_NAME"] == null ||
                ((Hashtable)paramValues["Instance"])["MODEL_NAME"].ToString().Equals(""))
            {
                return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
            }
            else
            {
                return "[" + ((Hashtable)paramValues["Instance"])["MODEL_NAME"].ToString() + "]";
            }
        }

        /// <summary>
        /// Checks KeyTag slots 01 to 10 of one side, where seq is "A" or "B". It finds the first
        /// empty slot among 01 to 09, then returns true if any later slot up to 10 is filled,
        /// meaning the tags have a gap. If none of 01 to 09 is empty, slot 10 is never read and the
        /// result is false. Deserialize treats true as invalid.
        /// </summary>
        private bool CheckValidIDModel(BusinessObjectInstance instance, string seq)
        {

            bool number = false;
            bool isAlphanumeric = false;

            //First check if side A contains a number after a character or an empty character
            int i = 1;
            // After the break, i holds the number of the first empty slot. When no slot is empty,
            // the loop ends with i at 10 and number still false.
            for(;i < 10; i++){
                if (instance.Properties["KeyTag" + seq + "0" + i.ToString()].ToString().Equals(""))
                {
                    number = true;
                    break;
                }
            }

            if(number)
            {
                //Second check if there is an allphanmueric character after a number or empty character representation
                for (int j = i + 1; j < 11; j++)
                {
                    // Slots below 10 are named with a zero pad, such as "KeyTagB03", while slot 10
                    // is "KeyTagB10".
                    if (j < 10)
                    {
                        if (!instance.Properties["KeyTag" + seq + "0" + j.ToString()].ToString().Equals(""))
                        {
                            isAlphanumeric = true;
                            break;
                        }
                    }
                    else
                    {
                        if (!instance.Properties["KeyTag" + seq + "10"].ToString().Equals(""))
                        {
                            isAlphanumeric = true;
                            break;
                        }
                    }
                }
            }
            return isAlphanumeric;
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Get PlantKeyLabelModel
        /// </summary>
        public PlantKeyLabelModel PlantKeyLabelModel
        {
            // Returns the model set by the latest AnalyzeImport call, or null before any call.
            get { return keyLabelModel; }
        }

        internal Hashtable KeyLabelModelIds
        {
            get { return keyLabelModelIds; }
        }

        /// <summary>
        /// returns all KeyLabelModels that are going to be imported.
        /// </summary>
        public PlantKeyLabelModelTable KeyLabelModelsInAnalyzeImport
        {
            // Returns null until the public QueryKeyLabelModels has run.
            get { 
                if(keyLabelModelsInAnalyzeImport != null){
                    return keyLabelModelsInAnalyzeImport; 
                }
                return null;
            }
        }

        #endregion

    }
}
