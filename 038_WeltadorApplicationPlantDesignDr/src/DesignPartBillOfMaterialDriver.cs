/*
 * Moves design-part bill-of-material rows, each linking a super design part to a sub design part,
 * between the database and serialized business-object instances, and checks incoming rows before
 * an import. Serialize pages through design-part instances that were already exported, queries
 * their bill-of-material rows and points each row at its sub and super part keys. Deserialize
 * pages through the bill-of-material instances, builds three parallel batch tables with duplicates
 * removed, imports them in one server call per page and maps row states and log entries back onto
 * the instances. AnalyzeImport reads two cached tables, which QueryDesignPartBOMs and
 * QueryDesignPartsForAnalyzeImport must fill first for the same standard.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.XmlLocalization;

using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Application.PlantDesignManagement;

namespace Weltador.Application.PlantDesign.Driver
{   
    /// <summary>
    /// Driver for bill-of-material rows. It keeps two caches for import analysis, and every
    /// database call goes through the bill-of-material management interface that the constructor
    /// sets up.
    /// </summary>
    public class DesignPartBillOfMaterialDriver : DriverBase
    {
        #region Constructor

        /// <summary>
        /// Builds the server interface from the inherited ActivityContext and keeps its
        /// bill-of-material management. Every query, import and save in this class goes through
        /// that interface.
        /// </summary>
        internal DesignPartBillOfMaterialDriver(Weltador.Elredor.AccessProvider.ElredorConnection Connection) : base(Connection)
        {
            serverInterface = new ServerInterface(ActivityContext);
            artBillOfMaterialManagement = serverInterface.PlantDesignPartBillOfMaterialManagement;
        }

        #endregion

        #region Serialize
        /// <summary>
        /// Needs the design parts to be serialized first: it reads their instances, and each
        /// instance's Tag as a PlantDesignPart. Returns false when the job leaves this type out or
        /// there are no design-part instances. It still returns true after a page fails part way.
        /// </summary>
        internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            // Lets the serializer stop the job before any query runs.
            serializer.OnCheckingAbort();
            // The job setting for "DesignPartBOM" decides whether rows are exported at all. If it
            // is off, nothing is added.
            if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "DesignPartBOM"))
                return false;

            serializer.OnSerializationProgress(AIBusinessObjectType.DesignPartBillOfMaterial);

            AIBusinessObject businessObjectDesignPartBillOfMaterial = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.DesignPartBillOfMaterial];
            // Only the bill-of-material rows whose super part is one of these exported design
            // parts get queried. Null means no design parts were serialized.
            BusinessObjectInstance[] businessObjectDesignPartInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPart];
            if (businessObjectDesignPartInstances == null)
                return false;

            // Splits the design-part instances into DevideQueryIn pages of MaxRows. Each page is
            // queried on its own, so no single IN list grows too large.
            InitializeDevidedQuery(serializer, businessObjectDesignPartInstances.Length);
            // Reused for every row. It holds the result of the sub-part lookup by sequence and
            // version.
            string designPartKey = "";

            for (int queryCount = 0; queryCount < DevideQueryIn; queryCount++)
            {
                try
                {
                    // Gets the rows whose ARTICLE_SQ is in the current page. A null table means
                    // the query threw, and that page is then skipped with no log entry.
                    PlantDesignPartBillOfMaterialTable plantDesignPartBOMTable = QueryDesignPartBillOfMaterial(businessObjectDesignPartInstances, MaxRows, SkipRows(queryCount));
                    if (plantDesignPartBOMTable != null)
                    {
                        foreach (PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterial in plantDesignPartBOMTable.Rows)
                        {
                            // One new instance per database row, built from the schema's
                            // bill-of-material definition.
                            BusinessObjectInstance businessObjectDesignPartBillOfMaterialInstance = new BusinessObjectInstance(businessObjectDesignPartBillOfMaterial);

                            InitializeColumnProperties(businessObjectDesignPartBillOfMaterialInstance, plantDesignPartBillOfMaterial);

                            //Find sub design part instance
                            designPartKey = serializer.FindInstance(
                                serializer.DesignPartsBySeqAndVersion,
                                plantDesignPartBillOfMaterial.SubSq.GetValue(0) + "#" + plantDesignPartBillOfMaterial.SubVersion.GetValue(0));
                            // The lookup key is "sequence#version", so SubSq 12 with SubVersion 1
                            // gives "12#1". If the sub part was not exported, the sentinel comes
                            // back. The KeyA is then read from the database by sequence, version
                            // and standard through GetDesignPartKey, so the reference still names
                            // a real part.
                            if (designPartKey.Equals("##Business object not found!##"))
                            {
                                businessObjectDesignPartBillOfMaterialInstance.Properties["SubDesignPart"].Value = GetDesignPartKey(plantDesignPartBillOfMaterial.SubSq.GetValue(0),
                                    plantDesignPartBillOfMaterial.SubVersion.GetValue(0), plantDesignPartBillOfMaterial.SubStdSq.GetValue(0));
                            }
                            else
                                businessObjectDesignPartBillOfMaterialInstance.Properties["SubDesignPart"].Value = designPartKey;

                            //Find super design part instance
                            businessObjectDesignPartBillOfMaterialInstance.Properties["SuperDesignPart"].Value = serializer.FindInstance(
                                serializer.DesignPartsBySeqAndVersion,
                                plantDesignPartBillOfMaterial.ArticleSq.GetValue(0) + "#" + plantDesignPartBillOfMaterial.ArticleVersion.GetValue(0));

                            // Adds the finished row to the manager's collection, next to the
                            // design parts it refers to.
                            businessObjectManager.BusinessObjects.Add(businessObjectDesignPartBillOfMaterialInstance);
                        }
                    }
                }
                catch(Exception e)
                {
                    // Any exception logs and ends paging with break. Rows added from earlier pages
                    // stay, FinalizeDevidedQuery still runs, and the method still returns true.
                    LogManager.Instance().LogError(LogFlow.Export, LogType.File, e);
                    break;
                }
            }
            // Runs on both normal and early loop exit. This undoes what InitializeDevidedQuery set
            // up.
            FinalizeDevidedQuery();
            return true;
        }
        #endregion 

        #region Deserialize
        /// <summary>
        /// Sends the bill-of-material instances to the server one page at a time. The serializer's
        /// StandardInstance must carry a PlantStandard in its Tag, because both sub and super keys
        /// are built with that single standard sequence. Returns false when the import is not
        /// selected, when there are no instances, or when a server call throws.
        /// </summary>
        internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            serializer.OnCheckingAbort();
            // Uses the job's per-type selection for import. If it is not checked, nothing is sent.
            if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "DesignPartBOM", "IMPORT"))
                return false;

            // Null means the imported file had no bill-of-material instances.
            BusinessObjectInstance[] designPartBillOfMaterialInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPartBillOfMaterial];
            if (designPartBillOfMaterialInstances == null)
                return false;

            serializer.OnSerializationProgress(AIBusinessObjectType.DesignPartBillOfMaterial);
            // The sub-progress total is the instance count. It advances once per page.
            serializer.OnSubSerializationStart(designPartBillOfMaterialInstances.Length);

            BusinessObjectInstance businessObjectInstance;
            PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterial;

            BusinessObjectInstance standardInstance = serializer.StandardInstance;
            // Every row in this run is given this standard's StdSq, for both the sub part and the
            // super part.
            PlantStandard plantStandard = (PlantStandard)standardInstance.Tag;
            PlantDesignPartBillOfMaterialTable plantDesignPartBillOfMaterialTable = null;
            // Maps the key "std-subKeyA-std-superKeyA" to the instance's absolute index. For
            // example, standard 3, sub "A" and super "B" give "3-A-3-B". It is cleared each page,
            // so duplicates are only caught within one page.
            Hashtable indexHashTable = new Hashtable();

            PlantDesignPartTable plantDesignPartTableSub = null;
            PlantDesignPartTable plantDesignPartTableSuper = null;
            PlantDesignPart plantDesignPartSub = null;
            PlantDesignPart plantDesignPartSuper = null;

            InitializeDevidedQuery(serializer, designPartBillOfMaterialInstances.Length);
            for (int queryCount = 0; queryCount < DevideQueryIn; queryCount++)
            {
                serializer.OnSubSerializationProgress(AIBusinessObjectType.DesignPartBillOfMaterial);

                // Position n holds the key of the n-th row added to this page's batch, with a
                // separator between its parts. Server log IDs index into it to find the row's
                // display key.
                ArrayList DesignPartBOMIndexMapping = new ArrayList();

                // Clearing here lets lookups after the import only match rows sent in this page.
                indexHashTable.Clear();

                // A new batch table per page. The BOM table and the sub and super tables are
                // filled in step, so index n in each describes the same row.
                plantDesignPartBillOfMaterialTable = new PlantDesignPartBillOfMaterialTable();

                plantDesignPartTableSub = new PlantDesignPartTable();
                plantDesignPartTableSuper = new PlantDesignPartTable();


                // Page bounds. With MaxRows 100, page 2 covers indexes 200 to 299. The last page
                // always runs to the array's end, so with 250 instances and 3 pages it covers 200
                // to 249.
                int maxDesignPartsInQuery = serializer.MaxRows * (queryCount + 1);
                if (queryCount.Equals(DevideQueryIn - 1)) maxDesignPartsInQuery = designPartBillOfMaterialInstances.Length;

                for (int i = serializer.MaxRows * queryCount; i < maxDesignPartsInQuery; i++)
                {
                    businessObjectInstance = designPartBillOfMaterialInstances[i];
                    plantDesignPartBillOfMaterial = new PlantDesignPartBillOfMaterial();

                    // Both parts come back as key-only PlantDesignPart objects. The key holds the
                    // standard, the KeyA and, when the part instance is found, its version.
                    plantDesignPartSub = GetDesignPart(plantStandard.StdSq.GetValue(0), businessObjectManager, businessObjectInstance, "SubDesignPart");

                    plantDesignPartSuper = GetDesignPart(plantStandard.StdSq.GetValue(0), businessObjectManager, businessObjectInstance, "SuperDesignPart");

                    InitializeEntity(plantDesignPartBillOfMaterial, businessObjectInstance);

                    // Each sub/super pair goes into the batch only once per page. The key is built
                    // from the standard and the two KeyA values exactly as stored at the Add
                    // below.
                    if (!indexHashTable.Contains(plantStandard.StdSq.GetValue(0) + "-" + plantDesignPartSub.Keya.GetValue() + "-" + plantStandard.StdSq.GetValue(0) + "-" + plantDesignPartSuper.Keya.GetValue()))
                    {
                        plantDesignPartBillOfMaterialTable.Add(plantDesignPartBillOfMaterial);
                        plantDesignPartTableSub.Add(plantDesignPartSub);
                        plantDesignPartTableSuper.Add(plantDesignPartSuper);
                        // The display mapping uses its own separator string rather than '-',
                        // because GetDisplayKeyValue later splits on it.
                        DesignPartBOMIndexMapping.Add(plantStandard.StdSq.GetValue(0) + "AIIMIMPKEYSEP" + plantDesignPartSub.Keya.GetValue() + "AIIMIMPKEYSEP" + plantStandard.StdSq.GetValue(0) + "AIIMIMPKEYSEP" + plantDesignPartSuper.Keya.GetValue());

                        // Stores the absolute index i, not the batch position, so the result loop
                        // can go straight to the instance array.
                        indexHashTable.Add(plantStandard.StdSq.GetValue(0) + "-" + plantDesignPartSub.Keya.GetValue() + "-" + plantStandard.StdSq.GetValue(0) + "-" + plantDesignPartSuper.Keya.GetValue(), i);
                        
                    }
                    else
                    {
                        // A repeated pair within the page is logged as a warning. The instance is
                        // marked Overridden without being sent.
                        LogManager.Instance().LogWarning(LogFlow.Import, LogType.File,
                            Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("BusinessObjectType.DesignPartBOM"),
                            plantStandard.StdSq.GetValue(0) + "-" + plantDesignPartSub.Keya.GetValue() + 
                            "-" + plantStandard.StdSq.GetValue(0) + "-" + plantDesignPartSuper.Keya.GetValue()));

                        businessObjectInstance.ImportState = AIBusinessObjectImportState.Overridden;
                    }
                }

                // Will point at the table that comes back from the server call, by reference.
                PlantDesignPartBillOfMaterialTable retTableDPBOM = null;
                LogTable logTable = new LogTable();
                try
                {
                    // All four arguments are passed by reference, so the server can hand back its
                    // own tables. The BOM table then carries row states, and logTable carries one
                    // entry per problem.
                    artBillOfMaterialManagement.ImportDesignPartBOM(ref plantDesignPartBillOfMaterialTable,
                    ref plantDesignPartTableSub, ref plantDesignPartTableSuper, ref logTable);
                }
                catch(System.Exception e)
                {
                    // A failed server call stops the whole import with false. Pages sent before
                    // stay imported and keep their states.
                    LogManager.Instance().LogError(LogFlow.Import, LogType.File, e);
                    return false;
                }

                retTableDPBOM = plantDesignPartBillOfMaterialTable;

                // Empty messages are skipped. A message starting with "AIIM Error : " means a
                // referenced design part is missing: it becomes a warning, and Substring(13)
                // removes that 13-character prefix. Every other message is logged as an error
                // against the row that caused it.
                foreach (Weltador.Application.PlantDesignManagement.Log log in logTable)
                {
                    if (!log.Message.GetValue().Equals(""))
                    {
                        if (log.Message.GetValue().StartsWith("AIIM Error : "))
                        {
                            LogManager.Instance().LogWarning(LogFlow.Import, LogType.File, 
                                Translator.LoadString("TEXT_WARNING") + "-" + Translator.LoadString("Type.DesignPart"),
                                Translator.LoadString("TEXT_NON_EXIST_DB_OR_NOT_EXPORTED", AIBusinessObjectType.DesignPart.ToString(), log.Message.GetValue().Substring(13)));
                        }
                        else
                        {
                            // Expects LogID to be the row's position in the batch. It is parsed as
                            // an int and used to index DesignPartBOMIndexMapping to get the row's
                            // display key.
                            LogManager.Instance().LogError(LogFlow.Import, LogType.File,
                                GetDisplayKeyValue(AIBusinessObjectType.DesignPartBillOfMaterial,
                                    DesignPartBOMIndexMapping[int.Parse(log.LogID.GetValue())].ToString()), new Exception(log.Message.GetValue()));
                        }
                    }
                }

                // The loop below reads the returned BOM table alongside the sub and super tables.
                // It relies on all three keeping the same order and count.
                if (retTableDPBOM != null)
                {
                    BusinessObjectInstance[] designPartBOMInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPartBillOfMaterial];
                    for (int index = 0; index < retTableDPBOM.Count; index++)
                    {
                        // The BOM row, its sub part and its super part at the same index belong
                        // together.
                        PlantDesignPartBillOfMaterial retDesignPartBOM = retTableDPBOM[index];
                        PlantDesignPart subPart = plantDesignPartTableSub[index];
                        PlantDesignPart superPart = plantDesignPartTableSuper[index];
                        int instanceIndex;
                        try
                        {
                            // Rebuilds the key from the returned parts' ArtstdSq and KeyA. It
                            // matches the stored key because GetDesignPart set ArtstdSq to the
                            // standard. If the key is missing, the indexer returns null, the int
                            // cast throws, and the row is logged and skipped.
                            instanceIndex = (int)indexHashTable[subPart.ArtstdSq.GetValue(0) + "-" + subPart.Keya.GetValue() + "-" + superPart.ArtstdSq.GetValue(0) + "-" + superPart.Keya.GetValue()];
                        }
                        catch (Exception)
                        {
                            LogManager.Instance().LogError(LogFlow.Import, LogType.File,
                                Translator.LoadString("TEXT_ERROR_BO_IMPORT", Translator.LoadString("BusinessObjectType.DesignPartBOM"), subPart.Keya.GetValue() + "-" + superPart.Keya.GetValue()),
                                new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", Translator.LoadString("BusinessObjectType.DesignPartBOM"))));
                            continue;
                        }

                        // The absolute index stored earlier picks the instance directly from the
                        // manager's array.
                        businessObjectInstance = designPartBOMInstances[instanceIndex];
                        // Added means a new row: the instance is marked Imported and its Tag keeps
                        // the returned row. Modified means an existing row: it is marked
                        // Overridden. Any other row state leaves the instance's state as it was.
                        if (((Object)retDesignPartBOM.RowState).Equals(ElredorDataRowState.Added))
                        {
                            businessObjectInstance.ImportState = AIBusinessObjectImportState.Imported;
                            businessObjectInstance.Tag = retDesignPartBOM;
                        }
                        else if (((Object)retDesignPartBOM.RowState).Equals(ElredorDataRowState.Modified))
                        {
                            businessObjectInstance.ImportState = AIBusinessObjectImportState.Overridden;
                        }
                    }
                }
                // Closes this page's sub-progress before the next page starts.
                serializer.OnSubSerializationFinnish();
            }

            // Reached only when every page's server call succeeded. Per-row problems were logged
            // but do not change this result.
            return true;
        }
        #endregion

        #region Analyze import
        /// <summary>
        /// Decides whether one incoming row, given as paramValues["Instance"] with SubDesignPart
        /// and SuperDesignPart GUIDs, is new or already in the database. It reports the result
        /// through OnAnalyzeImportStateMessage. Needs QueryDesignPartBOMs and
        /// QueryDesignPartsForAnalyzeImport to have run for the same standard first.
        /// </summary>
        public void AnalyzeImport(
            JobDriver jobDriver,
            Hashtable paramValues,
            MigrationDriver migrationDriver,
            PlantStandard plantStandard)
        {
            // new bill of material
            PlantDesignPartBillOfMaterial queryInResult = new PlantDesignPartBillOfMaterial();

            // The base-class calls below work on this BusinessObject, so it is assigned before
            // them.
            BusinessObject = queryInResult;

            // Text for messages, with the part KeyA values in place of GUIDs where the parts are
            // known.
            Identifier = GetIdentifier(paramValues, migrationDriver);

            // Stops with no further message when a mandatory value is missing.
            if (!CheckMandatoryValues(paramValues))
                return;

            PlantDesignPart plantDesignPartSuperResult = null;

            // Convert.ToString turns a missing entry into an empty string rather than null, so the
            // reference checks below always get a string.
            string plantDesignPartSubGUID = Convert.ToString(((Hashtable)paramValues["Instance"])["SubDesignPart"]);
            string plantDesignPartSuperGUID = Convert.ToString(((Hashtable)paramValues["Instance"])["SuperDesignPart"]);

            // Without a super part among the migrated instances no row can be matched. The
            // instance is reported as not imported, naming both GUIDs.
            if (!CheckObjectRefernceExists(
                migrationDriver,
                AIBusinessObjectType.DesignPart,
                plantDesignPartSuperGUID,
                false))
            {
                OnAnalyzeImportStateMessage(
                    AnalyzeMessageState.Warning,
                    Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPartBillOfMaterial.ToString()),
                    Translator.LoadString("TEXT_AI_ARTBOM_NOT_IMPORT", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPartBillOfMaterial.ToString()), plantDesignPartSuperGUID, plantDesignPartSubGUID));
                return;
            }

            //Read the super design part from the migrated instances
            plantDesignPartSuperResult = (migrationDriver.InstanceObjects[plantDesignPartSuperGUID] as System.Array).GetValue(2) as PlantDesignPart;
            // Element 2 of a migrated instance entry holds its PlantDesignPart. Its sequence,
            // standard and version identify the super side of the row.
            double superSq = plantDesignPartSuperResult.ArticleSq.GetValue(0);
            double superStdSq = plantDesignPartSuperResult.ArtstdSq.GetValue(0);
            double superVer = plantDesignPartSuperResult.ArticleVersion.GetValue(0);

            // Filled either by reference from Analyze_ExistDesignPartBOM or from the migrated
            // instances. The New message uses its KeyA.
            PlantDesignPart plantDesignPartSub = null;

            //Get query-in information for sub design part!
            //Read from GUID only when design part has not been imported 
            //otherwise read from imported instances!
            if (!CheckObjectRefernceExists(
               migrationDriver,
               AIBusinessObjectType.DesignPart,
               plantDesignPartSubGUID,
               true))
            {
                // The sub part is not among the migrated instances. Analyze_ExistDesignPartBOM
                // looks in the migrated entries and then in the not-exported cache, sets
                // plantDesignPartSub, and returns the existing row or null.
                try
                {
                    queryInResult = Analyze_ExistDesignPartBOM(
                        plantDesignPartSubGUID,
                        migrationDriver,
                        plantDesignPartSuperResult,
                        plantStandard,
                        ref plantDesignPartSub);
                }
                catch (InvalidDesignPartException e)
                {
                    // The sub part was found nowhere, so the row is reported as a warning and
                    // analysis stops.
                    OnAnalyzeImportStateMessage(
                        AnalyzeMessageState.Warning,
                        Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPartBillOfMaterial.ToString()),
                        e.ExceptionMessage);
                    return;
                }
                catch (InvalidGUIDException e)
                {
                    // The sub reference did not have a valid GUID format. The exception text is
                    // extended with a note about the invalid reference type.
                    OnAnalyzeImportStateMessage(
                        AnalyzeMessageState.Warning,
                        Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPartBillOfMaterial.ToString()),
                        e.ExceptionMessage + " " + Translator.LoadString("TEXT_AI_INVALID_REF", new string[]{e.BusinessObjectType.ToString()}));
                    return;
                }
                catch(System.Exception)
                {
                    // Any other failure ends the analysis of this row with no message.
                    return;
                }
            }
            else
            {

                // The sub part comes from the migrated instances, and its sequence, version and
                // standard are used to search the cached rows.
                plantDesignPartSub = (migrationDriver.InstanceObjects[plantDesignPartSubGUID] as System.Array).GetValue(2) as PlantDesignPart;
                double subSq = plantDesignPartSub.ArticleSq.GetValue(0);
                double subStdSq = plantDesignPartSub.ArtstdSq.GetValue(0);
                double subVer = plantDesignPartSub.ArticleVersion.GetValue(0);
                
                //Check if design part bill of material exist
                queryInResult = ExistDesignPartBillOfMaterial(
                    subSq, subVer, subStdSq, superSq, superVer, superStdSq);
            }
            

            //If not exist then return new
            if (queryInResult == null)
            {
                // No cached match means the row will be created. It is reported as New with the
                // super and sub KeyA values.
                queryInResult = new PlantDesignPartBillOfMaterial();

                OnAnalyzeImportStateMessage(
                    AnalyzeMessageState.New,
                    Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPartBillOfMaterial.ToString()),
                    Translator.LoadString("TEXT_AI_NEW_ARTBOM_IMPORTED", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPartBillOfMaterial.ToString()), plantDesignPartSuperResult.Keya.GetValue(), plantDesignPartSub.Keya.GetValue()));
            }
            else
                AnalyseInstanceProperties(queryInResult, paramValues, migrationDriver, AIBusinessObjectType.DesignPartBillOfMaterial);

        }

        //Analyze method for design part bill of materials.
        //Looks up the sub design part among the migrated instances or among
        //the design parts that were not exported, and throws when it can't be found.
        //Then checks whether the bill of material already exists.
        internal PlantDesignPartBillOfMaterial Analyze_ExistDesignPartBOM(string subDesignPartGUID,
            MigrationDriver migrationDriver, PlantDesignPart plantSuperDesignPart,
            PlantStandard plantStandard, ref PlantDesignPart plantDesignPartIn)
        {
            // Replaced by the lookup result at the end. If nothing matches it becomes null, which
            // tells the caller the row is new.
            PlantDesignPartBillOfMaterial queryInResult = new PlantDesignPartBillOfMaterial();
            DesignPartDriver plantDesignPartDriver = new DesignPartDriver(ElredorConnection);

            PlantDesignPart plantDesignPart = null;

            // Element 2 of the migrated entry, or null when the GUID has no entry or the entry is
            // not an array.
            plantDesignPart = 
                (migrationDriver.InstanceObjects[subDesignPartGUID] as System.Array) == null ? 
                null : 
                (migrationDriver.InstanceObjects[subDesignPartGUID] as System.Array).GetValue(2) as PlantDesignPart;

            if (plantDesignPart == null)
            {
                // A key-only part with the standard and the GUID as KeyA. Its clone is what the
                // caller gets by reference, so a part found only in the not-exported list reaches
                // the caller with just these two values.
                PlantDesignPart plantDesignPartKey = new PlantDesignPart();
                plantDesignPartKey.ArtstdSq.SetValue(plantStandard.StdSq.GetValue(0));
                plantDesignPartKey.Keya.SetValue(subDesignPartGUID);
                plantDesignPartIn = plantDesignPartKey.Clone() as PlantDesignPart;

                //Check if design part sub is in the not exported list!
                foreach (PlantDesignPart plantDesignPartExist in
                    designPartNotExportedForImport.Rows)
                {
                    // Matches on standard and KeyA. The loop does not break, so the last matching
                    // entry is used. It reads designPartNotExportedForImport, which
                    // QueryDesignPartsForAnalyzeImport fills.
                    if (plantDesignPartExist.ArtstdSq.GetValue(0).Equals(plantStandard.StdSq.GetValue(0)) &&
                        plantDesignPartExist.Keya.GetValue().Equals(subDesignPartGUID))
                    {
                        plantDesignPart = plantDesignPartExist;
                    }
                }

                //If plantDesignPart is still null it means it can't be found at all.
                //A GUID with more than five parts is invalid, otherwise the design part is missing.
                if (plantDesignPart == null)
                {
                    // Splits on '-'. For example, "a-b-c-d-e-f" has six parts and is treated as an
                    // invalid GUID, while five parts or fewer means the part itself is missing.
                    if (subDesignPartGUID.Split('-').Length > 5)
                        throw new InvalidGUIDException(subDesignPartGUID, plantDesignPartKey.GetType().Name);
                    else
                        throw new InvalidDesignPartException(subDesignPartGUID);
                }
            }
            else
            {
                // The caller gets a Clone() of the migrated part, not the entry's own object.
                plantDesignPartIn = plantDesignPart.Clone() as PlantDesignPart;
            }

            // Both standard arguments use plantStandard's StdSq rather than the parts' own
            // ArtstdSq. The sub and super sequence and version come from the resolved parts, and
            // the match is done against the cached rows only.
            queryInResult = ExistDesignPartBillOfMaterial(
                plantDesignPart.ArticleSq.GetValue(0),
                plantDesignPart.ArticleVersion.GetValue(0),
                plantStandard.StdSq.GetValue(0),
                plantSuperDesignPart.ArticleSq.GetValue(0),
                plantSuperDesignPart.ArticleVersion.GetValue(0),
                plantStandard.StdSq.GetValue(0));

            return queryInResult;
        }

        /// <summary>
        /// Builds a key-only design part for the GUID stored in property prop. If that GUID names a
        /// DesignPart instance, the part takes its Version and KeyA. Otherwise the raw property
        /// value becomes the KeyA. ArtstdSq is always the given standard, and ArticleSq is never
        /// set.
        /// </summary>
        private PlantDesignPart GetDesignPart(
            double standard, BusinessObjectManager businessObjectManager,
            BusinessObjectInstance designPartBOMInstance, string prop)
        {
            // The property value is the referenced part's GUID, so the search runs over DesignPart
            // instances.
            BusinessObjectInstance designPartInstance = businessObjectManager.FindObjectByGUID(
                   AIBusinessObjectType.DesignPart,
                   designPartBOMInstance.Properties[prop].Value.ToString());

            PlantDesignPart plantDesignPart = new PlantDesignPart();

            plantDesignPart.ArtstdSq.SetValue(standard);

            if (designPartInstance == null)
            {
                plantDesignPart.Keya.SetValue(designPartBOMInstance.Properties[prop].Value.ToString());
            }
            else
            {
                // Version is kept as text on the instance and parsed to a double here. A
                // non-numeric value throws FormatException.
                plantDesignPart.ArticleVersion.SetValue(double.Parse(designPartInstance.Properties["Version"].Value.ToString()));
                plantDesignPart.Keya.SetValue(designPartInstance.Properties["KeyA"].Value.ToString());
            }

            return plantDesignPart;
        }

        /// <summary>
        /// Queries rows whose super part ARTICLE_SQ is in the slice [skipRows, skipRows + maxRows)
        /// of the design-part instances. Both standard columns must equal the standard of those
        /// parts. Returns null if the server query throws.
        /// </summary>
        private PlantDesignPartBillOfMaterialTable QueryDesignPartBillOfMaterial(BusinessObjectInstance[] designPartInstances, int maxRows, int skipRows)
        {
            // new query
            PlantDesignPartBillOfMaterial plantDesignPartBOMQueryIn = new PlantDesignPartBillOfMaterial();

            // exclude all aggregates!
            plantDesignPartBOMQueryIn = (PlantDesignPartBillOfMaterial)excludeAllAggregates(plantDesignPartBOMQueryIn);

            PlantDesignPart plantDesignPart;
            string stdSq = "";

            #region exception handling!
            // Keeps the slice inside the array. For example, skip 200, max 100 and 250 instances
            // give skipLoop 250 and a 50-entry slice.
            int skipLoop = skipRows + maxRows;
            if (skipLoop > designPartInstances.Length)
                skipLoop = designPartInstances.Length;
            #endregion

            double[] ArticleSqs = new double[skipLoop - skipRows];
            for (int DPlop = skipRows; DPlop < skipLoop; DPlop++)
            {
                // Each instance's Tag holds the PlantDesignPart that design-part export stored
                // there.
                plantDesignPart = (PlantDesignPart)designPartInstances[DPlop].Tag;
                ArticleSqs[DPlop - skipRows] = plantDesignPart.ArticleSq.GetValue(0);
                // Overwritten on every pass, so the standard of the last part in the slice is
                // used. All parts in one export are taken to share one standard.
                stdSq = plantDesignPart.ArtstdSq.GetValue(0).ToString();
            }

            ArrayList conditionList = new ArrayList();
            ArrayList arrayList = new ArrayList();
            ArrayList arrayListComplete = new ArrayList();

            int a = 0;
            int qevenFactor = 0;
            // Only more than MAXROWSINCONDITION sequences are split into chunks, each with its own
            // IN condition. For example, with a limit of 1000 and 2500 sequences, qevenFactor is
            // 2, full chunks cover 0 to 999 and 1000 to 1999, and the remaining 500 start at 2000.
            // Exactly the limit uses one condition.
            if (ArticleSqs.Length != 0 && ArticleSqs.Length > AIConstants.MAXROWSINCONDITION)
            {
                qevenFactor = ArticleSqs.Length / AIConstants.MAXROWSINCONDITION;
                arrayListComplete.AddRange(ArticleSqs);
                for (int j = 1; j <= qevenFactor; j++)
                {
                    arrayList = arrayListComplete.GetRange(a, AIConstants.MAXROWSINCONDITION);
                    conditionList.Add(new ElredorSimpleCondition(plantDesignPartBOMQueryIn.Columns["ARTICLE_SQ"], ElredorConditionOperatorType.ValueIn,
                       (double[])(arrayList.ToArray(typeof(double)))));
                    a = a + AIConstants.MAXROWSINCONDITION;
                }

                // Adds the leftover chunk only when the count is not an exact multiple of the
                // limit, so no empty IN list is built.
                if ((qevenFactor * AIConstants.MAXROWSINCONDITION) < arrayListComplete.Count)
                {
                    arrayList = arrayListComplete.GetRange(a, (arrayListComplete.Count - (qevenFactor * AIConstants.MAXROWSINCONDITION)));
                    conditionList.Add(new ElredorSimpleCondition(plantDesignPartBOMQueryIn.Columns["ARTICLE_SQ"], ElredorConditionOperatorType.ValueIn,
                       (double[])(arrayList.ToArray(typeof(double)))));
                }
            }

            // An empty slice adds no sequence condition. Only the standard conditions then remain.
            if (ArticleSqs.Length != 0)
            {
                // A nonzero qevenFactor means the chunked conditions were built. They are added in
                // the Or category so that a row matching any chunk qualifies.
                if (qevenFactor != 0)
                {
                    foreach (ElredorSimpleCondition condition in conditionList)
                    {
                        plantDesignPartBOMQueryIn.AddCondition(condition, ElredorConditionCategoryType.Or);
                    }
                }
                else
                {
                    // At or below the limit, a single IN condition over the whole slice is enough.
                    ElredorSimpleCondition conditionSuper = new ElredorSimpleCondition(plantDesignPartBOMQueryIn.Columns["ARTICLE_SQ"], ElredorConditionOperatorType.ValueIn,
                        ArticleSqs);

                    plantDesignPartBOMQueryIn.AddCondition(conditionSuper);
                }
            }

            //Add standard condition
            ElredorSimpleCondition conditionArtStd = new ElredorSimpleCondition(plantDesignPartBOMQueryIn.Columns["ARTSTD_SQ"], ElredorConditionOperatorType.Equal,
                double.Parse(stdSq));

            ElredorSimpleCondition conditionSubStd = new ElredorSimpleCondition(plantDesignPartBOMQueryIn.Columns["SUB_STD_SQ"], ElredorConditionOperatorType.Equal,
                double.Parse(stdSq));

            // Requires both the super and the sub side to belong to the same standard, so links
            // into other standards are not exported.
            plantDesignPartBOMQueryIn.AddCondition(conditionArtStd);
            plantDesignPartBOMQueryIn.AddCondition(conditionSubStd);

            PlantDesignPartBillOfMaterialTable plantDesignPartBOMTableOut;

            try
            {
                plantDesignPartBOMTableOut = artBillOfMaterialManagement.QueryPlantDesignPartBillOfMaterial(plantDesignPartBOMQueryIn, Options);
            }
            catch (Exception)
            {
                // The caller treats null as a page with no rows.
                plantDesignPartBOMTableOut = null;
            }

            return plantDesignPartBOMTableOut;
        }

        /// <summary>
        /// Same selection as the other overload, but built as SQL text. Rows of
        /// PLANT_ARTICLE_CONSIST are chosen through a subquery that picks article_sq from
        /// PLANT_ARTICLE by KeyA. For example, keys "A" and "B" add "WHERE r.keya = 'A' OR r.keya =
        /// 'B')". Single quotes in keys are doubled.
        /// </summary>
        private PlantDesignPartBillOfMaterialTable QueryDesignPartBillOfMaterial(double stdSq, ArrayList designPartInstances, int maxRows, int skipRows)
        {
            string sqlSelectAllDPBOM = "SELECT t.* FROM PLANT_ARTICLE_CONSIST t";

            // The standard sequence, a double, is written into the text as a quoted literal for
            // both standard columns.
            sqlSelectAllDPBOM += " WHERE t.sub_std_sq = '" + stdSq + "' " +
                "AND t.artstd_sq = '" + stdSq + "' " +
                "AND t.article_sq IN (SELECT r.article_sq FROM PLANT_ARTICLE r ";
            #region exception handling!
            // Same clamping as the condition-based overload, so the last page only covers what
            // remains.
            int skipLoop = skipRows + maxRows;
            if (skipLoop > designPartInstances.Count)
                skipLoop = designPartInstances.Count;
            #endregion

            for (int DPlop = skipRows; DPlop < skipLoop; DPlop++)
            {
                // The WHERE keyword comes once, before the first key.
                if (DPlop.Equals(skipRows))
                    sqlSelectAllDPBOM += "WHERE ";

                // Every key but the last ends with OR. The last closes the subquery parenthesis
                // opened above.
                if (!DPlop.Equals(skipLoop - 1))
                    sqlSelectAllDPBOM += "r.keya = '" + designPartInstances[DPlop].ToString().Replace("'", "''") + "' OR ";
                else
                    sqlSelectAllDPBOM += "r.keya = '" + designPartInstances[DPlop].ToString().Replace("'", "''") + "')";
            }

            ElredorDataTable dataTable = ExecuteSQLCommand(ElredorConnection, sqlSelectAllDPBOM);

            // Null from the SQL call is passed on, and no table is built.
            if (dataTable == null)
                return null;

            PlantDesignPartBillOfMaterialTable plantDesignPartBOMTable = new PlantDesignPartBillOfMaterialTable();

            PlantDesignPartBillOfMaterial plantDesignPartBOM;
            ElredorDataColumn dataColumn;

            // Each column value is read as text and parsed to a double. CONSISTS_OF_SORT_ORDER is
            // only set when not empty, while the other columns are parsed every time.
            for (int j = 0; j < dataTable.Rows.Count; j++)
            {
                plantDesignPartBOM = new PlantDesignPartBillOfMaterial();

                dataColumn = dataTable.Rows[j].Columns["SUB_SQ"];
                plantDesignPartBOM.SubSq.SetValue(double.Parse(dataColumn.GetValue(dataTable.Rows[j]).ToString()));
                dataColumn = dataTable.Rows[j].Columns["SUB_VERSION"];
                plantDesignPartBOM.SubVersion.SetValue(double.Parse(dataColumn.GetValue(dataTable.Rows[j]).ToString()));
                dataColumn = dataTable.Rows[j].Columns["SUB_STD_SQ"];
                plantDesignPartBOM.SubStdSq.SetValue(double.Parse(dataColumn.GetValue(dataTable.Rows[j]).ToString()));
                dataColumn = dataTable.Rows[j].Columns["ARTICLE_SQ"];
                plantDesignPartBOM.ArticleSq.SetValue(double.Parse(dataColumn.GetValue(dataTable.Rows[j]).ToString()));
                dataColumn = dataTable.Rows[j].Columns["ARTICLE_VERSION"];
                plantDesignPartBOM.ArticleVersion.SetValue(double.Parse(dataColumn.GetValue(dataTable.Rows[j]).ToString()));
                dataColumn = dataTable.Rows[j].Columns["ARTSTD_SQ"];
                plantDesignPartBOM.ArtstdSq.SetValue(double.Parse(dataColumn.GetValue(dataTable.Rows[j]).ToString()));
                dataColumn = dataTable.Rows[j].Columns["QUANTITY"];
                plantDesignPartBOM.Quantity.SetValue(double.Parse(dataColumn.GetValue(dataTable.Rows[j]).ToString()));
                dataColumn = dataTable.Rows[j].Columns["CONSISTS_OF_SORT_ORDER"];
                if (!dataColumn.GetValue(dataTable.Rows[j]).ToString().Equals(""))
                    plantDesignPartBOM.ConsistsOfSortOrder.SetValue(double.Parse(dataColumn.GetValue(dataTable.Rows[j]).ToString()));
                dataColumn = dataTable.Rows[j].Columns["PURCHASE_QUANTITY"];
                plantDesignPartBOM.PurchaseQuantity.SetValue(double.Parse(dataColumn.GetValue(dataTable.Rows[j]).ToString()));

                plantDesignPartBOMTable.Add(plantDesignPartBOM);
            }

            return plantDesignPartBOMTable;
        }

        /// <summary>
        /// Query by example: setting ArtstdSq and SubStdSq makes the server return every row where
        /// both sides belong to the given standard.
        /// </summary>
        private PlantDesignPartBillOfMaterialTable QueryDesignPartBillOfMaterials(double standardSequence)
        {
            // new query
            PlantDesignPartBillOfMaterial plantDesignPartBOMQueryIn = new PlantDesignPartBillOfMaterial();

            // exclude all aggregates!
            plantDesignPartBOMQueryIn = (PlantDesignPartBillOfMaterial)excludeAllAggregates(plantDesignPartBOMQueryIn);

            plantDesignPartBOMQueryIn.ArtstdSq.SetValue(standardSequence);
            plantDesignPartBOMQueryIn.SubStdSq.SetValue(standardSequence);
            
            return artBillOfMaterialManagement.QueryPlantDesignPartBillOfMaterial(plantDesignPartBOMQueryIn, Options);
        }

        /// <summary>
        /// Returns the cache that QueryDesignPartBOMs fills. It is null before that call.
        /// </summary>
        public PlantDesignPartBillOfMaterialTable DesignPartBOMsInAnalyzeImport
        {
            get
            {
                if (designPartBOMsInAnalyzeImport != null)
                    return designPartBOMsInAnalyzeImport;
                
                return null;
            }
        }

        /// <summary>
        /// Saves one row. On failure it logs the first line of the inner exception's message as a
        /// warning and returns false instead of throwing.
        /// </summary>
        private bool SaveDesignPartBillOfMaterial(PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterial)
        {
            try
            {
                artBillOfMaterialManagement.SavePlantDesignPartBillOfMaterial(ref plantDesignPartBillOfMaterial);
            }
            catch (Exception e)
            {
                LogManager.Instance().LogWarning(LogFlow.Import, LogType.File,
                    Translator.LoadString("AIBOType.DesignPartBillOfMaterial"), e.InnerException.Message.Split('\n')[0]);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses the six key values as doubles, where a non-numeric string throws FormatException.
        /// The criteria row is copied out through the ref parameter, and the database is queried
        /// directly. Returns the first match, or null when none exists.
        /// </summary>
        private PlantDesignPartBillOfMaterial ExistDesignPartBillOfMaterial(
            string subSq, string subVer, string subStdSq,
            string artSq, string artVer, string artStdSq, ref PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterialQueryIn)
        {
            PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterialIn = new PlantDesignPartBillOfMaterial();

            plantDesignPartBillOfMaterialIn.SubSq.SetValue(double.Parse(subSq));
            plantDesignPartBillOfMaterialIn.SubVersion.SetValue(double.Parse(subVer));
            plantDesignPartBillOfMaterialIn.SubStdSq.SetValue(double.Parse(subStdSq));
            plantDesignPartBillOfMaterialIn.ArticleSq.SetValue(double.Parse(artSq));
            plantDesignPartBillOfMaterialIn.ArticleVersion.SetValue(double.Parse(artVer));
            plantDesignPartBillOfMaterialIn.ArtstdSq.SetValue(double.Parse(artStdSq));

            plantDesignPartBillOfMaterialQueryIn = plantDesignPartBillOfMaterialIn.Clone() as PlantDesignPartBillOfMaterial;

            PlantDesignPartBillOfMaterialTable plantDesignPartBillOfMaterialTableRes =
                artBillOfMaterialManagement.QueryPlantDesignPartBillOfMaterial(plantDesignPartBillOfMaterialIn, Options);

            if (plantDesignPartBillOfMaterialTableRes.Count > 0)
                return plantDesignPartBillOfMaterialTableRes[0];

            return null;
        }

        /// <summary>
        /// Searches only the cache filled by QueryDesignPartBOMs, with exact equality on all six
        /// key values, checked one after another so a mismatch stops early. Returns null when the
        /// cache was never filled or nothing matches.
        /// </summary>
        private PlantDesignPartBillOfMaterial ExistDesignPartBillOfMaterial(
            double subSq, double subVer, double subStdSq,
            double artSq, double artVer, double artStdSq)
        {
            if (this.designPartBOMsInAnalyzeImport != null)
            {
                foreach (PlantDesignPartBillOfMaterial plantDesignPartBillOfMaterial in
                    designPartBOMsInAnalyzeImport.Rows)
                {
                    double subSqDND = plantDesignPartBillOfMaterial.SubSq.GetValue(0);

                    if (subSqDND.Equals(subSq))
                    {
                        double subVerDND = plantDesignPartBillOfMaterial.SubVersion.GetValue(0);
                        if (subVerDND.Equals(subVer))
                        {
                            double subStdSqDND = plantDesignPartBillOfMaterial.SubStdSq.GetValue(0);
                            if (subStdSqDND.Equals(subStdSq))
                            {
                                double artSqDND = plantDesignPartBillOfMaterial.ArticleSq.GetValue(0);
                                if (artSqDND.Equals(artSq))
                                {
                                    double artVerDND = plantDesignPartBillOfMaterial.ArticleVersion.GetValue(0);
                                    if (artVerDND.Equals(artVer))
                                    {
                                        if (plantDesignPartBillOfMaterial.ArtstdSq.GetValue(0).Equals(artStdSq))
                                            return plantDesignPartBillOfMaterial;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Marks every aggregate and array column as left out of query results. The same view is
        /// changed in place and returned, so callers can chain it.
        /// </summary>
        private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
        {
            foreach (ElredorDataColumn col in view.Columns)
            {
                if (col.Type.Equals(ElredorAttributeType.Aggregate) || col.Type.Equals(ElredorAttributeType.Array))
                {
                    view[col.Name].ExcludeQueryResult();
                }
            }
            return view;
        }

        /// <summary>
        /// Builds the row's display text for messages. Where a referenced part is among the
        /// migrated instances, its KeyA replaces the GUID. If both references are null, "[GUID]" is
        /// returned. Otherwise a translated template is chosen by which sides are present, with a
        /// leading space.
        /// </summary>
        private string GetIdentifier(Hashtable paramValues, MigrationDriver migrationDriver)
        {
            object subDesignPart = ((Hashtable)paramValues["Instance"])["SubDesignPart"];
            object superDesignPart = ((Hashtable)paramValues["Instance"])["SuperDesignPart"];

                if (superDesignPart != null && CheckObjectRefernceExists(
                    migrationDriver,
                    AIBusinessObjectType.DesignPart,
                    superDesignPart.ToString(),
                    true))
                {
                    // The lookup uses the raw property object as the key, before it is replaced by
                    // the KeyA string.
                    if (migrationDriver.InstanceObjects[superDesignPart] != null)
                        superDesignPart = ((migrationDriver.InstanceObjects[superDesignPart] as System.Array).GetValue(2) as PlantDesignPart).Keya.GetValue();
                }
                if (subDesignPart != null && CheckObjectRefernceExists(
                    migrationDriver,
                    AIBusinessObjectType.DesignPart,
                    subDesignPart.ToString(),
                    true))
                {
                    if (migrationDriver.InstanceObjects[subDesignPart] != null)
                        subDesignPart = ((migrationDriver.InstanceObjects[subDesignPart] as System.Array).GetValue(2) as PlantDesignPart).Keya.GetValue();
                }

                // Decided after the replacements above, so the text shows KeyA values wherever
                // they could be found.
                if (subDesignPart == null && superDesignPart == null)
                {
                    return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
                }
                else if (subDesignPart == null)
                {
                    return " " + Translator.LoadString("TEXT_GETID_ARTBOM_SUPER", new string[]{superDesignPart.ToString()});
                }
                else if (superDesignPart == null)
                {
                    return " " + Translator.LoadString("TEXT_GETID_ARTBOM_SUB", new string[]{subDesignPart.ToString()});
                }
                return " " + Translator.LoadString("TEXT_GETID_ARTBOM", new string[]{superDesignPart.ToString(), subDesignPart.ToString()});
        }

        /// <summary>
        /// Counts all rows of the bill-of-material table, with no filter.
        /// </summary>
        internal long Count()
        {
            return CountExecute("PLANT_ARTICLE_CONSIST", null);
        }

        /// <summary>
        /// Same count, limited by the caller's WHERE text.
        /// </summary>
        internal long Count(string sWhere)
        {
            return CountExecute("PLANT_ARTICLE_CONSIST", sWhere);
        }

        /// <summary>
        /// Filters on the super side, because bill-of-material rows are selected through their
        /// ARTICLE_SQ column.
        /// </summary>
        internal string ConstructCondition(string condition, ElredorDataTable designPartTable)
        {
            return ConstructSuperSubCondition("ARTICLE_SQ", condition, designPartTable);
        }

        /// <summary>
        /// Appends an OR list on column rel, using every row's ARTICLE_SQ. For example, rows 5 and
        /// 7 give " and ( ARTICLE_SQ = '5' or ARTICLE_SQ = '7')". A null table leaves the condition
        /// as it was.
        /// </summary>
        internal string ConstructSuperSubCondition(string rel, string condition, ElredorDataTable designPartTable)
        {
            if (designPartTable != null)
            {
                condition += " and (";

                for (int DPlop = 0; DPlop < designPartTable.Rows.Count; DPlop++)
                {
                    ElredorDataColumn dataColumn = designPartTable.Rows[DPlop].Columns["ARTICLE_SQ"];
                    string sValuePropertyCurrent = dataColumn.GetValue(designPartTable.Rows[DPlop]).ToString();

                    if (DPlop == 0)
                        condition += " " + rel + " = '" + sValuePropertyCurrent + "'";
                    else
                        condition += " or "
                            + rel + " = '" + sValuePropertyCurrent + "'";
                }
                condition += ")";
            };

            return condition;
        }

        /// <summary>
        /// Fills the analysis cache with every row whose super part's KeyA is among the given
        /// design parts, within standard stdSQ. The cache is replaced on each call, so a second
        /// call drops earlier results.
        /// </summary>
        public void QueryDesignPartBOMs(double stdSQ, Hashtable designParts)
        {
            ArrayList designPartGUIDs = new ArrayList();
            designPartBOMsInAnalyzeImport = new PlantDesignPartBillOfMaterialTable();
            int maxRows = int.Parse(GetMaxRows());

            IDictionaryEnumerator tableEnumerator = designParts.GetEnumerator();
            while (tableEnumerator.MoveNext())
            {
                // Element 2 of each entry holds the PlantDesignPart. Entries without one, or with
                // an empty KeyA, are skipped.
                if ((tableEnumerator.Value as System.Array).GetValue(2) != null)
                {
                    PlantDesignPart plantDesignPart =
                        (PlantDesignPart)(tableEnumerator.Value as System.Array).GetValue(2);

                    if (!plantDesignPart.Keya.GetValue().Equals(""))
                        designPartGUIDs.Add(plantDesignPart.Keya.GetValue());
                }
            }
            
            // Number of pages, rounded up. For example, 250 GUIDs with maxRows 100 give 3 pages
            // starting at 0, 100 and 200, and the last covers 50 keys.
            double steps = (double)Math.Ceiling(((double)designPartGUIDs.Count) / maxRows);

            for (int i = 0; i < (int)steps; i++)
            {
                // Each page is queried by SQL text and appended to the cache in order.
                PlantDesignPartBillOfMaterialTable dPBOMTable = QueryDesignPartBillOfMaterial(stdSQ, designPartGUIDs, maxRows, maxRows * i);

                for(int j = 0; j < dPBOMTable.Rows.Count; j++)
                {
                    PlantDesignPartBillOfMaterial dPBOMIn = dPBOMTable.Rows[j] as PlantDesignPartBillOfMaterial;

                    designPartBOMsInAnalyzeImport.Add(dPBOMIn);
                }
            }
        }

        /// <summary>
        /// Collects each distinct sub-part GUID that is not among the migrated instances. It
        /// queries those parts from the database in one call and loads them into the not-exported
        /// cache, which Analyze_ExistDesignPartBOM searches.
        /// </summary>
        public void QueryDesignPartsForAnalyzeImport(double stdSQ, ArrayList designPartBOMs, MigrationDriver migrationDriver)
        {
            designPartNotExportedForImport = new PlantDesignPartTable();
            ArrayList queryInDesignParts = new ArrayList();

            // Set before the reference checks, so the base class works on a bill-of-material row.
            BusinessObject = new PlantDesignPartBillOfMaterial();

            for (int index = 0; index < designPartBOMs.Count; index++)
            {
                string subDesignPart = ((Hashtable)
                    ((Hashtable)designPartBOMs[index])["Instance"])["SubDesignPart"].ToString();

                if (!CheckObjectRefernceExists(
                    migrationDriver,
                    AIBusinessObjectType.DesignPart,
                    subDesignPart,
                    true))
                {

                    // Contains keeps each GUID once, however many rows name the same sub part.
                    if (!queryInDesignParts.Contains(subDesignPart))
                        queryInDesignParts.Add(subDesignPart);
                }
            }
            PlantDesignPartTable plantDesignPartsNotExportedResult = migrationDriver.DesignPartDriver.QueryPlantDesignParts(stdSQ, queryInDesignParts);
            designPartNotExportedForImport.LoadDataTable(plantDesignPartsNotExportedResult);
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Looks up an existing design part by sequence, version and standard and returns its KeyA
        /// as text. Serialize uses it when the sub part was not among the exported parts.
        /// </summary>
        private string GetDesignPartKey(double artSq, double artVer, double artStdSq)
        {
            DesignPartDriver plantDesignPartDriver = new DesignPartDriver(ElredorConnection);

            PlantDesignPart plantDesignPartKey = new PlantDesignPart();
            // Only plain columns are needed for the key lookup.
            plantDesignPartKey = (PlantDesignPart)excludeAllAggregates(plantDesignPartKey);
            plantDesignPartKey.ArticleSq.SetValue(artSq);
            plantDesignPartKey.ArticleVersion.SetValue(artVer);
            plantDesignPartKey.ArtstdSq.SetValue(artStdSq);

            PlantDesignPart plantDesignPartIn = plantDesignPartDriver.ExistDesignPart(plantDesignPartKey);

            return ((object)plantDesignPartIn.Keya).ToString();
        }

        #endregion 

        #region Variables
        /// <summary>
        /// Server-side bill-of-material operations. Every query, import and save in this driver
        /// goes through it.
        /// </summary>
        private Weltador.Application.PlantDesignManagement.IPlantDesignPartBillOfMaterialManagement artBillOfMaterialManagement;
        /// <summary>
        /// Kept so the management interface above stays reachable from the same server connection.
        /// </summary>
        private Weltador.Application.PlantDesignManagement.ServerInterface serverInterface;
        /// <summary>
        /// Filled by QueryDesignPartBOMs and searched by the double-key
        /// ExistDesignPartBillOfMaterial during import analysis.
        /// </summary>
        private PlantDesignPartBillOfMaterialTable designPartBOMsInAnalyzeImport;
        /// <summary>
        /// Filled by QueryDesignPartsForAnalyzeImport with sub parts that are in the database but
        /// not among the migrated instances. Analyze_ExistDesignPartBOM reads it.
        /// </summary>
        private PlantDesignPartTable designPartNotExportedForImport;
        #endregion
    }
}
