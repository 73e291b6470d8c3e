/*
 * Moves plant design parts between the plant-design server and the business object instances that
 * the serializer reads and writes. Export counts the matching records, pages through them, builds
 * one instance per part and registers it in the serializer's key-ref and sequence-version indexes.
 * Import splits the instances into batches, turns each batch into PlantDesignPart rows, removes
 * duplicates by standard and KeyA, sends the batch to ImportDesignParts and maps the returned rows
 * back to set each instance's import state. Import analysis first needs
 * GetKeyAValuesForDesignPartsImported to fill the KeyA map, then QueryDesignParts to cache the
 * server rows, and only then AnalyzeImport for each instance. GetSite reads the job driver that
 * Deserialize stores, so it works only after Deserialize has set it.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.Docman.FileManagement;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.CommonControls;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Instance.Serialization;

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// Driver for the PLANT_ARTICLE logical unit. Each instance keeps state between calls: the
    /// cached analysis rows, the KeyA map and the job driver.
    /// </summary>
    public class DesignPartDriver : DriverBase
    {
        /// <summary>
        /// Created once in the constructor from the base ActivityContext; the three management
        /// facades below and the PlantObjectManagement calls all go through it.
        /// </summary>
        private ServerInterface serverInterface;
        private IPlantDesignPartManagement designPartManagement;
        private ISupplierManagement supplierManagement;
        private IManufacturerManagement manufacturerManagement;

        /// <summary>
        /// Filled by Count(string) with the full attribute set of the records it counts, and
        /// exposed through AnalyseExecuteResults; it stays null until that call.
        /// </summary>
        private ElredorDataTable queriedRecordsForAnalyse;
        /// <summary>
        /// The part found or built by the most recent AnalyzeImport; it can be null after a call
        /// that found no part.
        /// </summary>
        private PlantDesignPart plantDesignPart;

        /// <summary>
        /// Set only in Deserialize; GetSite reads it, and AnalyzeImport copies it into its
        /// jobDriver parameter.
        /// </summary>
        private JobDriver jobDriver;

        //Analyze Import
        private PlantDesignPartTable designPartsInAnalyzeImport;
        /// <summary>
        /// Maps the ObjectID of each key row returned by GetKeyAValuesForObjects to its resolved
        /// KeyA value. AnalyzeImport looks it up with an instance's KEYA, and
        /// QueryDesignParts(double) queries by its values. It is null until
        /// GetKeyAValuesForDesignPartsImported runs.
        /// </summary>
        System.Collections.Hashtable keyAValuesForAnalyzeImport;
        

        // Constructor
        //****************************************
        internal DesignPartDriver(ElredorConnection Connection)
            : base(Connection)
        {
            // The management interfaces are fetched once and cached, so every query and save in
            // this driver uses the same server session context.
            serverInterface = new ServerInterface(ActivityContext);
            designPartManagement = serverInterface.PlantDesignPartManagement;
            supplierManagement = serverInterface.SupplierManagement;
            manufacturerManagement = serverInterface.ManufacturerManagement;
        }

        // IMPORT/EXPORT METHODS
        //****************************************************************************************
        // Export External Interface.
        // Serialize().
        internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            // The serializer's abort check runs before any server call is made for this object
            // type.
            serializer.OnCheckingAbort();

            // If the job does not export design parts, nothing is queried and false is returned,
            // so no design part instances are added.
            if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "DesignPart"))
                return false;

            serializer.OnSerializationProgress(AIBusinessObjectType.DesignPart);

            // The standard instance's Tag must hold the PlantStandard row; its StdSq selects which
            // parts are exported.
            PlantStandard plantStandard = (PlantStandard)serializer.StandardInstance.Tag;
            AIBusinessObject designPartBOSchema = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.DesignPart];

            // The same view carries the typed condition that GetQueryRecord attaches and, because
            // aggregate and array columns are excluded, keeps each paged query to plain columns.
            PlantDesignPart view = new PlantDesignPart();
            view = (PlantDesignPart)excludeAllAggregates(view);
            // Only the SQL text is kept here, and it is used for the count; the matching
            // ElredorCondition is already attached to view and drives the paged queries below.
            string sqlWhere = GetQueryRecord((JobDriver)serializer.JobDriver, plantStandard.StdSq.GetValue(0), view);

            // With zero matching records the method returns false before any batching state is set
            // up.
            long count = Count(sqlWhere);
            if (count == 0) return false;
            // Sets up the batch split for this total; the loop below then runs DevideQueryIn
            // times, fetching MaxRows rows and skipping SkipRows(i) each time.
            InitializeDevidedQuery(serializer, count);

            
            for (int i = 0; i < DevideQueryIn; i++)
            {
                // Each pass reads one page of parts through the paging facade, which also
                // upper-cases any KeyA filter.
                PlantDesignPartTable table = QueryDesignParts(view, MaxRows, SkipRows(i));

                foreach (PlantDesignPart part in table.Rows)
                {
                    BusinessObjectInstance designPartBO = new BusinessObjectInstance(designPartBOSchema);
                    // Copies the row's column values onto the instance's properties before the
                    // derived values below overwrite or add to them.
                    InitializeColumnProperties(designPartBO, part);

                    // WELTADOR DATA INSTANTIATED BASED ON BUSINESS OBJECT.

                    designPartBO.Properties["Standard"].Value = serializer.StandardInstance.BusinessObjectID;
                    // The unit is stored as the GUID of the UnitOfMeasure instance whose Code
                    // equals the part's UnitCode; Deserialize resolves this GUID back to a code.
                    designPartBO.Properties["UnitOfMeasure"].Value = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.UnitOfMeasure, "Code", part.UnitCode.GetValue(), null);
                    // LATEST_VERSION "Yes" becomes the string "True" and any other value "False";
                    // Deserialize skips instances whose value is exactly "False".
                    designPartBO.Properties["IsLatestVersion"].Value = GetBooleanVal(part.LatestVersion.GetValue());

                    // Two lookups for later serializers: by KEY_REF, and by sequence and version
                    // joined with '#', so ArticleSq 12 with version 2 gives the key "12#2".
                    serializer.DesignPartsByKeyRef.Add(part.KeyRef.GetValue(), designPartBO);
                    serializer.DesignPartsBySeqAndVersion.Add(part.ArticleSq.GetValue(0) + "#" + part.ArticleVersion.GetValue(0), designPartBO);

                    // Keeps the source row on the instance so later steps can reach the server
                    // data behind it.
                    designPartBO.Tag = part;

                    businessObjectManager.BusinessObjects.Add(designPartBO);
                }
            }
            // Closes the batching state opened by InitializeDevidedQuery once every page has been
            // read.
            FinalizeDevidedQuery();
            return true;
        }

        // Import External Interface.
        // Deserialize().
        internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            // The abort check runs before the job settings are read and before any batch is sent.
            serializer.OnCheckingAbort();

            // Returns false without touching any instance when design parts are not selected for
            // import in this job.
            if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "DesignPart", "IMPORT"))
                return false;

            // The instances are read from the manager by type; a null result ends the import with
            // false.
            BusinessObjectInstance[] designParts = businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPart];
            if (designParts == null) return false;

            // Should get the number of design part BOs here.
            serializer.OnSerializationProgress(AIBusinessObjectType.DesignPart);
            // Reports the total number of instances, which includes those skipped below as not
            // latest or as duplicates.
            serializer.OnSubSerializationStart(designParts.Length);

            // Stored in the field because GetSite, called for each part, reads the job's Site
            // settings from it.
            jobDriver = (JobDriver)serializer.JobDriver;

            BusinessObjectInstance designPartBO;
            PlantDesignPart plantDesignPart;
            // The selected standard; its StdSq is used for each prepared part, and its ID
            // overwrites each instance's Standard property.
            BusinessObjectInstance plantStandardBO = serializer.StandardInstance;
            PlantStandard plantStandard = (PlantStandard)plantStandardBO.Tag;

            PlantDesignPartTable newDesignParts = null;
            // Maps "ArtstdSq-KeyA" to the part's position in the whole designParts array. It is
            // cleared for each batch, so duplicates are found only within one batch.
            System.Collections.Hashtable designPartsIndex = new System.Collections.Hashtable();

            
            /*************************************************************************************
             *  As walkaround to save design part one by one, break the array to sub array and devide
             *  saving in to several saves. 
            */

            InitializeDevidedQuery(serializer, designParts.Length);
            // Batches are formed over the designParts array using serializer.MaxRows, and each
            // batch goes to the server in a single ImportDesignParts call.
            for (int i = 0; i < DevideQueryIn; i++)
            {
                serializer.OnSubSerializationProgress(AIBusinessObjectType.DesignPart);
                // Holds "ArtstdSq" + separator + "KeyA" for each part sent, in send order; a
                // save-log LogID is used as an index into it to name the failing part.
                ArrayList designPartKeyAIndex = new ArrayList();
                // The position in the whole designParts array of each part in newDesignParts.
                ArrayList designPartArrayIndex = new ArrayList();
                // Clears the previous batch's keys so the lookups below match only rows of this
                // batch.
                designPartsIndex.Clear();

                newDesignParts = new PlantDesignPartTable();

                // The batch covers positions from MaxRows*i up to MaxRows*(i+1). With MaxRows 100,
                // batch 1 covers 100 to 199, and the last batch always runs to designParts.Length,
                // so it also takes any remainder.
                int designPartsCnt = serializer.MaxRows * (i + 1);
                if (i.Equals(DevideQueryIn - 1))
                    designPartsCnt = designParts.Length;

                for (int j = serializer.MaxRows * i; j < designPartsCnt; j++)
                {
                    // Every instance, skipped or not, gets the selected standard's ID so that it
                    // points at the target standard.
                    designPartBO = designParts[j];
                    designPartBO.Properties["Standard"].Value = plantStandardBO.BusinessObjectID;

                    // Only a value equal to the string "False" excludes an instance; a null or any
                    // other value lets it through.
                    if (designPartBO.Properties["IsLatestVersion"].Value != null &&
                        designPartBO.Properties["IsLatestVersion"].Value.Equals("False"))
                    {
                        designPartBO.ImportState = AIBusinessObjectImportState.NotImported;
                        continue;
                    }

                    // Builds the key row: ArtstdSq from the selected standard, Version parsed as a
                    // double, and KeyA upper-cased. Both Version and KeyA must be present, and
                    // Version must be numeric.
                    plantDesignPart = PrepareDesignPart(plantStandard.StdSq.GetValue(0), 
                        designPartBO.Properties["Version"].Value.ToString(),
                        designPartBO.Properties["KeyA"].Value.ToString());
                    
                    
                    // Copies the instance's properties onto the row; GetSite then changes the site
                    // according to the job's Site settings.
                    InitializeEntity(plantDesignPart, designPartBO);
                    plantDesignPart = GetSite(plantDesignPart, designPartBO);

                    // Set Standard based on selection
                    double stdSq = plantDesignPart.StdSq.GetValue(0);
                    // A standard sequence of zero, meaning none came from the instance, is
                    // replaced by the selected standard's sequence.
                    if (stdSq.ToString().Equals("0"))
                        plantDesignPart.StdSq.SetValue(plantStandard.StdSq.GetValue(0));

                    // UnitOfMeasure holds an instance ID (export writes a GUID there). If that
                    // instance is loaded, its Code is used; otherwise the raw property value is
                    // taken as the unit code.
                    BusinessObjectInstance designPartUOMBO = businessObjectManager.BusinessObjects[designPartBO.Properties["UnitOfMeasure"].Value.ToString()];

                    // Check whether UOM design part exist in new installation.
                    if (designPartUOMBO != null)
                        plantDesignPart.UnitCode.SetValue(designPartUOMBO.Properties["Code"].Value.ToString());
                    else
                        plantDesignPart.UnitCode.SetValue(
                            designPartBO.Properties["UnitOfMeasure"].Value.ToString());

                    // Check whether same Object ref as main reference already added
                    if (!designPartsIndex.Contains(plantDesignPart.ArtstdSq.GetValue(0).ToString() + "-" + plantDesignPart.Keya.GetValue()))
                    {
                        // The three lists stay aligned: position k in newDesignParts,
                        // designPartKeyAIndex and designPartArrayIndex all describe the same part.
                        newDesignParts.Add(plantDesignPart);
                        // The separator string lets GetDisplayKeyValue split the standard from the
                        // KeyA when it builds a readable key for a log message.
                        designPartKeyAIndex.Add(plantDesignPart.ArtstdSq.GetValue(0).ToString() + "AIIMIMPKEYSEP" + plantDesignPart.Keya.GetValue());
                        designPartArrayIndex.Add(j);
                        // The value is j, the position in the full array, so a result row can be
                        // traced back to its instance even though skipped parts leave gaps in the
                        // batch.
                        designPartsIndex.Add(plantDesignPart.ArtstdSq.GetValue(0).ToString() + "-" + plantDesignPart.Keya.GetValue(), j);
                    }
                    else
                    {
                        // A second part with the same standard and KeyA in one batch is not sent;
                        // it is logged as already added and marked NotImported.
                        LogManager.Instance().LogWarning(LogFlow.Import, LogType.BusinessObject, 
                            Translator.LoadString("TEXT_ERROR_ALREADY_ADDED",
                            new string[] { Translator.LoadString("BusinessObjectType.DesignPart"), plantDesignPart.Keya.GetValue() }));
                        designPartBO.ImportState = AIBusinessObjectImportState.NotImported;
                    }
                }

                // Stays null if the import call fails, but in that case the method has already
                // returned.
                PlantDesignPartTable resultDesignParts = null;
                LogTable saveLog = new LogTable();
                try
                {
                    // The table is passed by ref and replaced by the server's result, whose row
                    // states show whether each part was added, modified or unchanged. An exception
                    // aborts the whole import with false; batches saved earlier stay saved.
                    designPartManagement.ImportDesignParts(ref newDesignParts, ref saveLog);
                    resultDesignParts = newDesignParts;
                }
                catch (Exception e)
                {
                    // Any exception from the server call ends in this single logged error and
                    // returns false.
                    LogManager.Instance().LogError(LogFlow.Import, LogType.BusinessObject, e);
                    return false;
                }
               
                //Iterate through the Log and log exception messages, if any.
                foreach (Weltador.Application.PlantDesignManagement.Log errmsg in saveLog)
                {
                    // Entries with an empty message are ignored. For the others, LogID is read as
                    // an integer position in this batch and used to look up the part's key for the
                    // message.
                    if (!((ElredorAlphaAttribute)errmsg.Message).GetValue().Equals(""))
                        LogManager.Instance().LogError(LogFlow.Import, LogType.BusinessObject, 
                            Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN",
                            new string[] { Translator.LoadString("AIBOType.DesignPart"), GetDisplayKeyValue(AIBusinessObjectType.DesignPart, designPartKeyAIndex[int.Parse(((ElredorAlphaAttribute)errmsg.LogID).GetValue())].ToString()) }), 
                            new Exception(((ElredorAlphaAttribute)errmsg.Message).GetValue()));
                }

                //Process the response results and update AIIM with new WELTADOR data

                if (resultDesignParts != null)
                {
                    // The full instance array for the type; the indexes collected above are
                    // positions in this array, not in the batch.
                    BusinessObjectInstance[] newDesignPartBOList = businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPart];
                    for (int rowIndex = 0; rowIndex < resultDesignParts.Count; rowIndex++)
                    {
                        PlantDesignPart responseDesignParts = resultDesignParts[rowIndex];
                        int index;
                        try
                        {
                            // The usual path: the returned row still has the standard and KeyA it
                            // was sent with, so the dictionary gives its array position.
                            if (designPartsIndex.ContainsKey(responseDesignParts.ArtstdSq.GetValue(0).ToString() + "-" + responseDesignParts.Keya.GetValue()))
                                index = (int)designPartsIndex[responseDesignParts.ArtstdSq.GetValue(0).ToString() + "-" + responseDesignParts.Keya.GetValue()];
                            else
                            {
                                // Fallback when the saved part's standard and KeyA no longer match
                                // any key sent: the row position within this batch gives the part
                                // sent at that position, and so its position in the whole array,
                                // also after parts of the batch were skipped. It refers to the right
                                // business object only while the save returns rows in the order
                                // they were sent.
                                index = (int)designPartArrayIndex[rowIndex]; // this index is important to refer the original BO.
                                // Warns that the key values changed, naming the instance's KeyA
                                // property and the KeyA the server returned.
                                LogManager.Instance().LogWarning(LogFlow.Import, LogType.BusinessObject,
                                    Translator.LoadString("TEXT_WARNING_BO_IMPORT", new string[] { Translator.LoadString("BusinessObjectType.DesignPart"), responseDesignParts.Keya.GetValue() }),
                                    Translator.LoadString("TEXT_WARNING_CHG_KEYVALS",
                                    new string[] { newDesignPartBOList[index].Properties["KeyA"].ToString(), responseDesignParts.Keya.GetValue() }));

                                designPartBO = newDesignPartBOList[index];
                                // Copies the server's values, including the changed key, back onto
                                // the instance.
                                InitializeColumnProperties(designPartBO, responseDesignParts);

                                // A row the server added marks the instance New and keeps the
                                // saved row in Tag; modified and unchanged rows count as
                                // NotImported.
                                if (responseDesignParts.RowState.Equals(ElredorDataRowState.Added))
                                {
                                    designPartBO.ImportState = AIBusinessObjectImportState.New;
                                    designPartBO.Tag = responseDesignParts;
                                }
                                else
                                    if (responseDesignParts.RowState.Equals(ElredorDataRowState.Modified) ||
                                        responseDesignParts.RowState.Equals(ElredorDataRowState.Unchanged))
                                        designPartBO.ImportState = AIBusinessObjectImportState.NotImported;

                                // Skips the common update below, so on this path Version is not
                                // copied from the response.
                                continue;
                            }
                        }
                        catch (Exception e)
                        {
                             // Any failure while matching the row, such as a missing key value or
                             // an index outside the batch, is logged as a missing value and only
                             // that row is skipped.
                             LogManager.Instance().LogError(LogFlow.Import, LogType.BusinessObject,
                                Translator.LoadString("TEXT_ERROR_BO_IMPORT", new string[] { Translator.LoadString("BusinessObjectType.DesignPart"), responseDesignParts.Keya.GetValue() }), new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL",
                                new string[] { Translator.LoadString("BusinessObjectType.DesignPart") })));
                            continue;
                        }

                        // Reached only when the key lookup succeeded; index is the instance's
                        // position in the full array.
                        designPartBO = newDesignPartBOList[index];

                        // Added rows take the version the server assigned, for example 3 when the
                        // server created version 3, and keep the saved row in Tag. Modified and
                        // Unchanged give NotImported; any other row state leaves ImportState as it
                        // was.
                        if (responseDesignParts.RowState.Equals(ElredorDataRowState.Added))
                        {
                            designPartBO.Properties["Version"].Value = responseDesignParts.ArticleVersion.GetValue(0).ToString();
                            designPartBO.ImportState = AIBusinessObjectImportState.New;
                            designPartBO.Tag = responseDesignParts;
                        }
                        else
                            if (responseDesignParts.RowState.Equals(ElredorDataRowState.Modified) ||
                                responseDesignParts.RowState.Equals(ElredorDataRowState.Unchanged))
                                designPartBO.ImportState = AIBusinessObjectImportState.NotImported;
                    }
                }

                // Ends this batch's sub-progress; the next batch then starts its own progress
                // step.
                serializer.OnSubSerializationFinnish();

            }
            // True means every batch reached the server, even if some rows were logged as errors
            // or skipped.
            return true;
        }


        /// <summary>
        /// Builds the export filter for a standard and returns only the SQL text; the typed
        /// condition is attached to a fresh view that is then discarded.
        /// </summary>
        public String GetQueryRecord(JobDriver driver, double stdSq)
        {
            PlantDesignPart view = new PlantDesignPart();
            return GetQueryRecord(driver, stdSq, view);
        }

        /// <summary>
        /// Builds the same filter twice. The returned SQL text is used for counting, and the
        /// ElredorCondition is attached to plantDesignPart for the typed query. The standard, the
        /// Available state and the latest version are always required. The condition compares
        /// LATEST_VERSION to "Yes", while the SQL compares LATEST_VERSION_DB to '1'.
        /// </summary>
        private String GetQueryRecord(JobDriver driver, double stdSq, PlantDesignPart plantDesignPart)
        {

            // SQL text kept in step with the typed condition; Count uses the text, and the paged
            // queries use the condition.
            String query;
            ElredorCondition condition = null;

            // The three fixed filters, standard, Available state and latest version, are combined
            // with And before any job-defined filters are added.
            condition = new ElredorSimpleCondition(plantDesignPart.Columns["STD_SQ"],
                ElredorConditionOperatorType.Equal, stdSq);
            condition = condition.And(new ElredorSimpleCondition(plantDesignPart.Columns["OBJSTATE"],
                ElredorConditionOperatorType.Equal, "Available"));
            condition = condition.And(new ElredorSimpleCondition(plantDesignPart.Columns["LATEST_VERSION"],
                                    ElredorConditionOperatorType.Equal, "Yes"));

            query = "std_sq = " + stdSq;
            query += " and OBJSTATE = 'Available'";
            query += " and LATEST_VERSION_DB = '1'";

        

            // One job property per filterable field; each is read from the EXPORT section under
            // DESIGN_PART.
            String stmtDesignPart = driver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "DESIGN_PART");
            String stmtClass = driver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "CLASS");
            String stmtDescriptions = driver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "DESCRIPTION");
            String stmtDescriptions2 = driver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "DESCRIPTION2");
            String stmtDescriptions3 = driver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "DESCRIPTION3");
            String stmtManufacturer = driver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "MANUFACTURER");
            String stmtPart = driver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "PART");
            String stmtSite = driver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "SITE");
            String stmtSupplier = driver.GetJobPropertyValue("EXPORT", "DESIGN_PART", "SUPPLIER");

            // Each property text is handed to ParseConditionString with its column, which can
            // extend the condition through ref; the text it returns is joined to the SQL by
            // AddNewAndPart.
            query = AddNewAndPart(query, ParseConditionString(ref condition,
                                    stmtDesignPart, plantDesignPart.Columns["KEYA"], "KEYA"));
            query = AddNewAndPart(query, ParseConditionString(ref condition,
                                    stmtClass, plantDesignPart.Columns["CLASSNAME"], "CLASS"));
            query = AddNewAndPart(query, ParseConditionString(ref condition,
                                    stmtDescriptions, plantDesignPart.Columns["DENOM1"], "DENOM1"));
            query = AddNewAndPart(query, ParseConditionString(ref condition,
                                    stmtDescriptions2, plantDesignPart.Columns["DENOM2"], "DENOM2"));
            query = AddNewAndPart(query, ParseConditionString(ref condition,
                                    stmtDescriptions3, plantDesignPart.Columns["DENOM3"], "DENOM3"));
            query = AddNewAndPart(query, ParseConditionString(ref condition,
                                    stmtManufacturer, plantDesignPart.Columns["MANUFACTURER_ID"], "MANUFACTURER_ID"));
            query = AddNewAndPart(query, ParseConditionString(ref condition,
                                    stmtPart, plantDesignPart.Columns["PART_NO"], "PART_NO"));
            query = AddNewAndPart(query, ParseConditionString(ref condition,
                                    stmtSite, plantDesignPart.Columns["SITE"], "SITE"));
            query = AddNewAndPart(query, ParseConditionString(ref condition,
                                    stmtSupplier, plantDesignPart.Columns["SUPPLIER_ID"], "SUPPLIER_ID"));
            // The combined condition is stored on the view that the caller passes to the paged
            // queries.
            plantDesignPart.AddCondition(condition);

            return query;
        }

        /// <summary>
        /// Classifies one import instance for the analysis view as new, new version, not importable
        /// or needing a property check, and reports the result through OnAnalyzeImportStateMessage.
        /// It needs the KeyA map and the cached server rows to be filled first.
        /// </summary>
        public void AnalyzeImport(JobDriver jobDriver, System.Collections.Hashtable paramValues, MigrationDriver migrationDriver, PlantStandard plantStandard, bool stdInPkg)
        {   
            // Both the field and BusinessObject start with an empty part; BusinessObject keeps it
            // when no existing part is found and none is built.
            this.plantDesignPart = new PlantDesignPart();
            BusinessObject = plantDesignPart;
            // The bracketed KEYA, or the bracketed GUID when KEYA is empty, as used by the base
            // class's messages.
            Identifier = GetIdentifier(paramValues);


            // Mandatory attributes: StdSq and ArticleVersion will be set by the UI.
            // KeyA will be set in the previous blocks.
            // So check remaining mandatory attributes' values
            if (CheckMandatoryValues(paramValues))
            {
                // Plain KeyA or GUID without brackets, used in this method's own messages.
                string identifier;
                string keyA = "";

                // paramValues["Instance"] must hold a Hashtable with GUID, Standard,
                // ARTICLE_VERSION and UnitOfMeasure entries; ToString on a missing one throws.
                string guid = ((System.Collections.Hashtable)paramValues["Instance"])["GUID"].ToString();

                string standardRef = ((System.Collections.Hashtable)paramValues["Instance"])["Standard"].ToString();
                string artVer = ((System.Collections.Hashtable)paramValues["Instance"])["ARTICLE_VERSION"].ToString();
                if (((System.Collections.Hashtable)paramValues["Instance"])["KEYA"] != null)
                {
                    // The instance's KEYA is used as a key into the map of server ObjectIDs. When
                    // the map has no entry, keyA stays empty and the GUID becomes the identifier.
                    if (keyAValuesForAnalyzeImport[((System.Collections.Hashtable)paramValues["Instance"])["KEYA"].ToString()] != null)
                        keyA = keyAValuesForAnalyzeImport[((System.Collections.Hashtable)paramValues["Instance"])["KEYA"].ToString()].ToString();
                    else
                        keyA = "";

                    if (keyA.Equals(""))
                        identifier = guid;
                    else
                        identifier = keyA;
                }
                else
                    identifier = guid;

                string uom = ((System.Collections.Hashtable)paramValues["Instance"])["UnitOfMeasure"].ToString();

                // Without the standard in the package, the standard passed in is used directly;
                // otherwise it must be found among the migration driver's instance objects.
                if (!stdInPkg)
                {
                    double stdSq = plantStandard.StdSq.GetValue(0);
                    jobDriver = this.jobDriver;
                    // Searches the rows cached by QueryDesignParts: first an exact version match,
                    // then the latest version with the same standard and KeyA.
                    plantDesignPart = ExistDesignPart(stdSq, artVer, keyA);

                    if (plantDesignPart == null)
                    {
                        // C  L  A  S  S  M  I  S  S  I  N  G!
                        if (((System.Collections.Hashtable)paramValues["Instance"])["CLASSNAME"] == null)
                        {
                            this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning,
                                Translator.GetTermValue("AIBOType.DesignPart"),
                                Translator.GetTermValue("AIBOType.DesignPart") + identifier + " : " +
                                Translator.LoadString("TEXT_LOG_MANDATORY_MISSING_VAL",
                                new string[] { Translator.GetTermValue("DesignPart.Class") }));
                        }
                        else
                        {
                            // Perpare new Design Part
                            plantDesignPart = new PlantDesignPart();
                            // A new part gets the resolved standard's sequence;
                            // createBusinessObject fills the rest from paramValues.
                            plantDesignPart.StdSq.SetValue(stdSq);

                            // All other Properties
                            this.createBusinessObject(plantDesignPart, paramValues);


                            this.OnAnalyzeImportStateMessage(AnalyzeMessageState.New,
                                Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPart),
                                Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", new string[] { Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPart), identifier }));
                        }
                    }
                    else
                        if (plantDesignPart != null &&
                            plantDesignPart.StdSq.GetValue(0).Equals(stdSq) && ((ElredorAlphaAttribute)plantDesignPart.Keya).GetValue().Equals(keyA) &&
                            !plantDesignPart.ArticleVersion.GetValue(0).ToString().Equals(artVer))
                        {
                            this.OnAnalyzeImportStateMessage(AnalyzeMessageState.New,
                            Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPart),
                            Translator.LoadString("TEXT_AI_ART_NEWVER_IMPORTED", new string[] { identifier }));

                            ((System.Collections.Hashtable)paramValues["Instance"])["ARTICLE_VERSION"] = plantDesignPart.ArticleVersion.GetValue(0).ToString();
                        }
                        else
                        {
                            // An exact match goes to the base class's property comparison against
                            // the existing part.
                            this.AnalyseInstanceProperties(plantDesignPart, paramValues, migrationDriver, AIBusinessObjectType.DesignPart);
                        }
                }
                else
                {
                    #region gRef Exists

                    // The package's standard reference must resolve first; otherwise the part is
                    // reported as not importable.
                    if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Standard, standardRef, false))
                    {
                        // Each entry in InstanceObjects is an array whose third element is the
                        // PlantStandard built for that reference.
                        double stdSq = ((migrationDriver.InstanceObjects[standardRef] as System.Array).GetValue(2) as PlantStandard).StdSq.GetValue(0);

                        //Check for UOM reference availability
                        if (!CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.UnitOfMeasure, uom, true))
                        {
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning,
                                Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPart),
                                Translator.LoadString("TEXT_UOM_REF_UNAVAILABLE",
                                new string[] { Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPart), identifier }));
                        }

                        jobDriver = this.jobDriver;
                        plantDesignPart = ExistDesignPart(stdSq, artVer, keyA);

                        if (plantDesignPart == null)
                        {
                            // Perpare new Design Part
                            plantDesignPart = new PlantDesignPart();
                            plantDesignPart.StdSq.SetValue(stdSq);

                            // All other Properties
                            this.createBusinessObject(plantDesignPart, paramValues);


                            this.OnAnalyzeImportStateMessage(AnalyzeMessageState.New,
                                Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPart),
                                Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", new string[] { Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPart), identifier }));
                        }
                        else
                            if (plantDesignPart != null &&
                                plantDesignPart.StdSq.GetValue(0).Equals(stdSq) && ((ElredorAlphaAttribute)plantDesignPart.Keya).GetValue().Equals(keyA) &&
                                !plantDesignPart.ArticleVersion.GetValue(0).ToString().Equals(artVer))
                            {
                                this.OnAnalyzeImportStateMessage(AnalyzeMessageState.New,
                                Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPart),
                                Translator.LoadString("TEXT_AI_ART_NEWVER_IMPORTED", new string[] { identifier }));

                                ((System.Collections.Hashtable)paramValues["Instance"])["ARTICLE_VERSION"] = plantDesignPart.ArticleVersion.GetValue(0).ToString();
                            }
                            else
                            {
                                this.AnalyseInstanceProperties(plantDesignPart, paramValues, migrationDriver, AIBusinessObjectType.DesignPart);
                            }
                    }
                    else
                    {
                        this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning,
                            Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPart),
                            Translator.LoadString("TEXT_AI_WILLNOTIMPORT",
                            new string[] { Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPart), identifier }));
                    }
                    #endregion
                }
            }
            // the part found or built is what the BOMs and connections analysed later read
            if (plantDesignPart != null)
                BusinessObject = plantDesignPart;
        }

        /// <summary>
        /// Passes the view straight to the supplier query, using the base Options.
        /// </summary>
        public SupplierInfoTable GetSuppliers(SupplierInfo suppView)
        {
            return supplierManagement.QuerySupplierInfo(suppView, Options);
        }
        
        /// <summary>
        /// The statement is passed by ref to the server, so the server may change the caller's
        /// copy.
        /// </summary>
        public ManufacturerViewTable GetManufacturers(string stmt)
        {
            return manufacturerManagement.GetManufacturers(ref stmt);
        }

        /// <summary>
        /// Fills designPartsInAnalyzeImport with the parts of the standard whose KeyA is one of the
        /// values in the KeyA map, replacing any earlier cache. GetKeyAValuesForDesignPartsImported
        /// must run first.
        /// </summary>
        public void QueryDesignParts(double stdSq)
        {
            StringCollection keyAList = new StringCollection();
            designPartsInAnalyzeImport = new PlantDesignPartTable();
            // The page size comes from the base class's configured maximum, as text parsed to an
            // integer.
            int devideRecordCount = int.Parse(this.GetMaxRows());

            IEnumerator iterator = keyAValuesForAnalyzeImport.Values.GetEnumerator();
            while (iterator.MoveNext())
            {
                keyAList.Add(iterator.Current.ToString());
            }

            // Number of pages, rounded up: 250 keys with a page size of 100 give 3 pages, skipping
            // 0, 100 and 200.
            double loopCount = Math.Ceiling((double)keyAList.Count / (double)devideRecordCount);

            for (int count = 0; count < (int)loopCount; count++)
            {
                PlantDesignPartTable importedDesignParts = QueryPlantDesignParts(stdSq, keyAList, devideRecordCount, devideRecordCount * count);

                for (int i = 0; i < importedDesignParts.Rows.Count; i++)
                {
                    PlantDesignPart importedDesignPart = (PlantDesignPart)importedDesignParts.Rows[i];
                    designPartsInAnalyzeImport.Add(importedDesignPart);
                }
            }
        }

        /// <summary>
        /// Same paging as the method above, but over a caller-supplied KeyA list. It also replaces
        /// the shared cache, and returns it.
        /// </summary>
        public PlantDesignPartTable QueryPlantDesignParts(double stdSq, ArrayList designPartKeyAs)
        {
            designPartsInAnalyzeImport = new PlantDesignPartTable();
            int devideRecordCount = int.Parse(this.GetMaxRows());

            StringCollection keyAList = new StringCollection();
            for (int i = 0; i < designPartKeyAs.Count; i++)
            {
                keyAList.Add(designPartKeyAs[i].ToString());
            }

            double loopCount = Math.Ceiling((double)keyAList.Count / (double)devideRecordCount);

            for (int count = 0; count < (int)loopCount; count++)
            {
                PlantDesignPartTable importedDesignParts = QueryPlantDesignParts(stdSq, keyAList, devideRecordCount, devideRecordCount * count);

                for (int i = 0; i < importedDesignParts.Rows.Count; i++)
                {
                    PlantDesignPart importedDesignPart = (PlantDesignPart)importedDesignParts.Rows[i];
                    designPartsInAnalyzeImport.Add(importedDesignPart);
                }
            }

            return designPartsInAnalyzeImport;
        }

        /// <summary>
        /// Resolves the key values of each import instance into KeyA values on the server and
        /// rebuilds the KeyA map from the result. This must run before QueryDesignParts(double) and
        /// AnalyzeImport, which both read the map.
        /// </summary>
        public void GetKeyAValuesForDesignPartsImported(double stdSq, ArrayList designParts)
        {
            ObjectKeyViewTable objectKeyViews = new ObjectKeyViewTable();

            KeyValuesTable keyValuesTable = new KeyValuesTable();
            keyAValuesForAnalyzeImport = new System.Collections.Hashtable();

            ObjectKeyView objectKeyView;

            for (int i = 0; i < designParts.Count; i++)
            {
                objectKeyView = new ObjectKeyView();

                // Each list item must be a Hashtable with an "Instance" Hashtable inside. The
                // class is set only when present, while missing key fields become empty strings.
                if (((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["CLASSNAME"] != null)
                    objectKeyView.ClassName.SetValue(((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["CLASSNAME"].ToString());

                objectKeyView.KeyA.SetValue(((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["KEYA"] == null ? "" : ((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["KEYA"].ToString());
                objectKeyView.KeyA01.SetValue(((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["KEYA01"] == null ? "" : ((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["KEYA01"].ToString());
                objectKeyView.KeyA02.SetValue(((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["KEYA02"] == null ? "" : ((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["KEYA02"].ToString());
                objectKeyView.KeyA03.SetValue(((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["KEYA03"] == null ? "" : ((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["KEYA03"].ToString());
                objectKeyView.KeyA04.SetValue(((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["KEYA04"] == null ? "" : ((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["KEYA04"].ToString());
                objectKeyView.KeyA05.SetValue(((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["KEYA05"] == null ? "" : ((System.Collections.Hashtable)((System.Collections.Hashtable)designParts[i])["Instance"])["KEYA05"].ToString());
                // Only the first five key parts come from the instance; the remaining key fields
                // are sent empty.
                objectKeyView.KeyA06.SetValue("");
                objectKeyView.KeyA07.SetValue("");
                objectKeyView.KeyA08.SetValue("");
                objectKeyView.KeyA09.SetValue("");
                objectKeyView.KeyA10.SetValue("");

                objectKeyViews.Add(objectKeyView);
            }

            // Logical unit name and the standard are passed by ref, as the server interface
            // requires; the key table comes back filled.
            string lu = "ART";
            IPlantObjectManagement manageRef = serverInterface.PlantObjectManagement;
            manageRef.GetKeyAValuesForObjects(ref lu, ref stdSq, ref objectKeyViews, ref keyValuesTable);

            foreach (KeyValues keyVal in keyValuesTable.Rows)
            {
                // Hashtable.Add throws if the server returns the same ObjectID twice, which ends
                // the whole method.
                keyAValuesForAnalyzeImport.Add(keyVal.ObjectID.GetValue(), keyVal.KeyValue.GetValue());
            }
            
        }



        // INTERNAL METHODS (Common - Import/Export)
        //****************************************************************************************

        // Called by ExportLogicalUnit().
        internal PlantDesignPartTable GetPlantDesignPartTable(double standard)
        {
            // All Available parts of the standard, with aggregate and array columns excluded.
            return QueryDesignParts(standard, "Available");
        }

        // Called by MigrationDriver. 
        internal PlantDesignPartTable GetPlantDesignPartTable(PlantDesignPart plantDesignPart)
        {
            // Queries with the caller's own view and conditions, using the base Options.
            return designPartManagement.QueryPlantDesignPart(plantDesignPart, Options);
        }

        /// <summary>
        /// Two server calls on the same filter: one caches the records with the listed attributes
        /// for AnalyseExecuteResults, the other returns the count.
        /// </summary>
        internal long Count(string sWhere)
        {
            string sAttributes = "ARTICLE_SQ,ARTICLE_VERSION, ARTSTD_SQ, DENOM1, DENOM2, DENOM3, KEYA, KEYA01, KEYA03, KEYA02, KEYA04, KEYA05, KEYB, KEYB01, KEYB02, KEYB03, KEYB04, KEYB05, PART_NO, STD_SQ, CLASS, UNIT_CODE, MANUFACTURER_ID, SUPPLIER_ID, SITE, KEY_REF, LU_NAME, LATEST_VERSION, LATEST_VERSION_DB, CREATE_IN_INVENTORY, LONG_DESCRIPTION";
            queriedRecordsForAnalyse = GetRecordsExecute("PLANT_ARTICLE", sAttributes, sWhere);
            return CountExecute("PLANT_ARTICLE", sWhere);
        }

        internal long Count()
        {
            // A null filter counts every PLANT_ARTICLE record.
            return CountExecute("PLANT_ARTICLE", null);
        }

        /// <summary>
        /// Same decision as GetSite, but returning only the site. null means keep the package's
        /// site (and is also the result for unknown settings), "" means no site, and otherwise the
        /// default or the selected site is returned.
        /// </summary>
        internal string GetSiteToImport(JobDriver jDriver)
        {
            string prop = jDriver.GetJobPropertyValue("IMPORT", "Site", "IntegrationPackage");
            if (prop.Equals("Use"))
                return null;
            else
            if (prop.Equals("Ignore"))
            {
                prop = jDriver.GetJobPropertyValue("IMPORT", "Site", "IgnorePackage");
                if (prop.Equals("NoSite"))
                    return "";
                else
                if (prop.Equals("DefaultSite"))
                   return GetDefaultSite();
                else
                if (prop.Equals("Site"))
                    return jDriver.GetJobPropertyValue("IMPORT", "Site", "SelectedSite");

            }

            return null;
        }

        //****************************************************************************************



        // INTERNAL METHODS (Import)
        //****************************************************************************************
        // Import

        ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
        {
            // Excludes every Aggregate and Array column from the query result; the same view
            // object is changed and returned.
            foreach (ElredorDataColumn col in view.Columns)
                if (col.Type.Equals(ElredorAttributeType.Aggregate) || col.Type.Equals(ElredorAttributeType.Array)) // for facet or agg or assoc types
                    view[col.Name].ExcludeQueryResult();

            return view;
        }


        /// <summary>
        /// Display key for messages: KEYA "P100" gives "[P100]", and an empty or missing KEYA falls
        /// back to the GUID in brackets.
        /// </summary>
        string GetIdentifier(System.Collections.Hashtable paramValues)
        {
            object keyA = ((System.Collections.Hashtable)paramValues["Instance"])["KEYA"];
            if (keyA == null || keyA.ToString().Equals(""))
                return "[" + ((System.Collections.Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
            else
                return "[" + keyA.ToString() + "]";
        }

        /// <summary>
        /// "Yes" gives "True"; any other non-null text, including "No", gives "False".
        /// </summary>
        private String GetBooleanVal(String boolVal)
        {
            if (boolVal.Equals("Yes"))
                return true.ToString();
            else
                return false.ToString();
        }

        /// <summary>
        /// Applies the job's Site settings to a part built for import and keeps the instance's Site
        /// property in step. The same part object is returned, so the caller's reassignment does
        /// not change which object it holds.
        /// </summary>
        PlantDesignPart GetSite(PlantDesignPart plantDesignPart, BusinessObjectInstance artInstance)
        {
            string prop = jobDriver.GetJobPropertyValue("IMPORT", "Site", "IntegrationPackage");
            // "Use" keeps the site taken from the package, and clears it on the part only when the
            // instance has no Site value.
            if (prop.Equals("Use"))
            {
                if (artInstance.Properties["Site"].Value == null && !((ElredorAlphaAttribute)plantDesignPart.Site).GetValue().Equals(null))
                    ((ElredorAlphaAttribute)plantDesignPart.Site).SetValue(null);

                return plantDesignPart;
            }
            else
                if (prop.Equals("Ignore"))
                {
                    prop = jobDriver.GetJobPropertyValue("IMPORT", "Site", "IgnorePackage");
                    // "NoSite" clears the part's site and sets the instance's Site to an empty
                    // string.
                    if (prop.Equals("NoSite"))
                    {
                        if (!((ElredorAlphaAttribute)plantDesignPart.Site).GetValue().Equals(null))
                            ((ElredorAlphaAttribute)plantDesignPart.Site).SetValue(null);
                        artInstance.Properties["Site"].Value = "";

                        return plantDesignPart;
                    }
                    else
                        if (prop.Equals("DefaultSite"))
                        {
                            // The default site may be null when the server lookup fails; both the
                            // part and the instance then get null.
                            string defSite = GetDefaultSite();
                            ((ElredorAlphaAttribute)plantDesignPart.Site).SetValue(defSite);
                            artInstance.Properties["Site"].Value = defSite;

                            return plantDesignPart;
                        }
                        else
                            if (prop.Equals("Site"))
                            {
                                string sSite = jobDriver.GetJobPropertyValue("IMPORT", "Site", "SelectedSite");
                                ((ElredorAlphaAttribute)plantDesignPart.Site).SetValue(sSite);
                                artInstance.Properties["Site"].Value = sSite;

                                return plantDesignPart;
                            }
                }

            // Reached for any Site setting other than those handled above; the part is left
            // unchanged.
            return plantDesignPart;
        }

        private string GetDefaultSite()
        {
            IPlantObjectManagement objManagement = serverInterface.PlantObjectManagement;
            try
            {
                // A failure is logged with only the first line of the inner exception message, and
                // null is returned.
                return objManagement.GetDefaultSite();
            }
            catch (Exception e)
            {
                LogManager.Instance().LogWarning(LogFlow.Export, LogType.Company, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPart), ((e.InnerException == null) ? "" : (e.InnerException.Message.Split('\n')[0])));
            }

            return null;
        }

        /// <summary>
        /// Queries one slice of the KeyA list: positions skipRows up to skipRows + maxRows, cut off
        /// at the list's end. With 250 keys, skip 200 and max 100, the slice holds 50 keys.
        /// </summary>
        PlantDesignPartTable QueryPlantDesignParts(double stdSq, StringCollection keyAs, int maxRows, int skipRows)
        {
            PlantDesignPart plantDesignPart = new PlantDesignPart();
            plantDesignPart = (PlantDesignPart)excludeAllAggregates(plantDesignPart);
            plantDesignPart.ArtstdSq.SetValue(stdSq);

            int maxIndex = skipRows + maxRows;
            if (maxIndex > keyAs.Count)
                maxIndex = keyAs.Count;

            string[] keyAColls = new string[maxIndex - skipRows];
            for (int i = skipRows; i < maxIndex; i++)
            {
                // Empty keys are not copied, so their slots in the array stay null.
                if (!keyAs[i].Equals(""))
                    keyAColls[i - skipRows] = keyAs[i];
            }

            // A single ValueIn condition on KEYA, combined with the ArtstdSq value set above.
            ElredorSimpleCondition condition1 = new ElredorSimpleCondition(plantDesignPart.Columns["KEYA"], ElredorConditionOperatorType.ValueIn, keyAColls);
            plantDesignPart.AddCondition(condition1);

            return QueryDesignParts(plantDesignPart);
        }

        // Facade to designPartManagement. 
        PlantDesignPartTable QueryDesignParts(PlantDesignPart plantDesignPart, int maxRows, int skipRows)
        {
            plantDesignPart = (PlantDesignPart)excludeAllAggregates(plantDesignPart);
            try
            {
                // KeyA filters are upper-cased before querying, in the same way PrepareDesignPart
                // upper-cases keys for import.
                if (!((ElredorAlphaAttribute)plantDesignPart.Keya).GetValue().Equals(""))
                {
                    string keyA = ((ElredorAlphaAttribute)plantDesignPart.Keya).GetValue();
                    ((ElredorAlphaAttribute)plantDesignPart.Keya).SetValue(keyA.ToUpper());
                }

                // Paging is taken from the arguments rather than the base Options. On failure the
                // error is logged and null is returned.
                return designPartManagement.QueryPlantDesignPart(plantDesignPart, new ElredorQueryOptions(maxRows, skipRows));
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.Import, LogType.BusinessObject, e);
                return null;
            }
        }


        PlantDesignPartTable QueryDesignParts(PlantDesignPart plantDesignPart)
        {
            try
            {
                // Uses the base Options. A failure is rethrown as a new exception wrapping the
                // original's inner exception.
                return designPartManagement.QueryPlantDesignPart(plantDesignPart, Options);
            }
            catch (Exception e)
            {
                throw new Exception("WELTADOR Error: Method failure: QueryPlantDesignPart()", e.InnerException);
            }
        }

        PlantDesignPartTable QueryDesignParts(double standardSequence, String state)
        {
            PlantDesignPart plantDesignPart = new PlantDesignPart();
            plantDesignPart = (PlantDesignPart)excludeAllAggregates(plantDesignPart);
            plantDesignPart.ArtstdSq.SetValue(standardSequence);
            // "*" means all states; any other value filters on that state.
            if (!state.Equals("*")) // check for "*"
                plantDesignPart.State.SetValue(state);

            return designPartManagement.QueryPlantDesignPart(plantDesignPart, Options);
        }

        bool SaveDesignPart(PlantDesignPart plantDesignPart)
        {
            try
            {
                // By ref, so the caller's local copy becomes the saved row. A failure is logged as
                // a warning using the first line of the inner message, and false is returned.
                designPartManagement.SavePlantDesignPart(ref plantDesignPart);
            }
            catch (Exception e)
            {
                LogManager.Instance().LogWarning(LogFlow.Import, LogType.BusinessObject, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPart), e.InnerException.Message.Split('\n')[0]);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Searches only the cache filled by QueryDesignParts and does not call the server.
        /// Versions are compared as text, so "1" matches a stored 1.0. It returns null when the
        /// cache is empty or unset.
        /// </summary>
        internal PlantDesignPart ExistDesignPart(double stdSq, string artVer, string keyA)
        {
            if (designPartsInAnalyzeImport != null)
            {
                // First pass: the exact version with matching standard and KeyA.
                foreach (PlantDesignPart row in designPartsInAnalyzeImport.Rows)
                {
                    if (row.StdSq.GetValue(0).Equals(stdSq))
                    {
                        if (row.ArticleVersion.GetValue(0).ToString().Equals(artVer) && ((ElredorAlphaAttribute)row.Keya).GetValue().Equals(keyA))
                        {
                            return row;
                        }
                    }
                }

                // Second pass: the latest version of the same standard and KeyA. AnalyzeImport
                // tells this case apart by the version mismatch.
                foreach (PlantDesignPart row in designPartsInAnalyzeImport.Rows)
                {
                    if (row.StdSq.GetValue(0).Equals(stdSq) &&
                        ((ElredorAlphaAttribute)row.Keya).GetValue().Equals(keyA) &&
                        ((ElredorAlphaAttribute)row.LatestVersion).GetValue().ToString().Equals("Yes"))
                    {
                        return row;
                    }
                }   
            }

            return null;
        }

        /// <summary>
        /// Builds the key row sent in Deserialize: ArtstdSq, ArticleVersion parsed as a double (a
        /// non-numeric version throws), and an upper-cased KeyA. StdSq is not set here; Deserialize
        /// fills it in later when it is zero.
        /// </summary>
        internal PlantDesignPart PrepareDesignPart(double stdSq, string artVer, string keyA)
        {
            // Perpare new Design Part
            PlantDesignPart partToPrepare = new PlantDesignPart();
            partToPrepare.ArtstdSq.SetValue(stdSq);
            partToPrepare.ArticleVersion.SetValue(double.Parse(artVer));
            ((ElredorAlphaAttribute)partToPrepare.Keya).SetValue(keyA.ToUpper());

            return partToPrepare;
        }

        /// <summary>
        /// Upper-cases the KeyA filter, queries with the base Options and returns the first row
        /// found, or null when none matches.
        /// </summary>
        internal PlantDesignPart ExistDesignPart(PlantDesignPart plantDesignPart)
        {
            // Find all Design Part matching Above data fields - Standard, key
            if (!((ElredorAlphaAttribute)plantDesignPart.Keya).GetValue().Equals(""))
            {
                string keyA = ((ElredorAlphaAttribute)plantDesignPart.Keya).GetValue();
                ((ElredorAlphaAttribute)plantDesignPart.Keya).SetValue(keyA.ToUpper());
            }
            PlantDesignPartTable keyTable = designPartManagement.QueryPlantDesignPart(plantDesignPart, Options);

            // if number of design parts with same keyA combination = 0 => NEW

            if (keyTable.Count > 0)
            {
                return (PlantDesignPart)keyTable[0];
            }
            return null;
        }

        /// <summary>
        /// Sets ArtstdSq and StdSq to the same standard, requests default values and lets the
        /// server prepare the row by ref. On failure the error is logged and null is returned.
        /// </summary>
        private PlantDesignPart PrepairNewDesignPart(double stdSq, string artVer, string keyA)
        {
            PlantDesignPart plantDesignPart = new PlantDesignPart();
            plantDesignPart.ArtstdSq.SetValue(stdSq);
            plantDesignPart.Keya.SetValue(keyA);
            plantDesignPart.StdSq.SetValue(stdSq);

            plantDesignPart.RequestDefaultValues(); // Create default fileds.
            try
            {
                designPartManagement.PreparePlantDesignPart(ref plantDesignPart);
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.Import, LogType.BusinessObject, e);
                return null;
            }

            return plantDesignPart;
        }

        #region Setters and Getters for fields
        // Cached
        public ElredorDataTable AnalyseExecuteResults
        {
            // Null until Count(string) has run; afterwards it holds the rows from the last such
            // call.
            get { return queriedRecordsForAnalyse; }
        }
        public PlantDesignPart DesignPartObject
        {
            // Reflects only the most recent AnalyzeImport call, and can be null.
            get { return plantDesignPart; }
        }
        public PlantDesignPartTable DesignPartsInAnalyzeImport
        {
            // Null until QueryDesignParts(double) or QueryPlantDesignParts(double, ArrayList) has
            // filled the cache.
            get
            {
                if (designPartsInAnalyzeImport != null)
                    return designPartsInAnalyzeImport;

                return null;
            }
        }

        #endregion
        //****************************************************************************************
    }
}
