/*
 * Moves links between document issues and plant objects between the DOC_REFERENCE_OBJECT table and
 * business object instances, in both directions, and checks such links before import. Export
 * queries the rows that match the exported objects and document issues, then resolves each row's
 * document and object to instance references or to readable fallbacks. Import groups instances
 * into batches, drops duplicates, sends each batch to the document object connection management
 * interface and marks every accepted instance by the row state it returns. Analysis first fills
 * two caches, the stored connections and the plant objects outside the migration set, and the
 * analysis of each instance then searches them. KEY_REF values are '^'-separated NAME=value parts;
 * objKeyRefs and objKeys carry them and their KEYA values from the export query to the per-row
 * resolution.
 */
using System;
using System.Collections;

using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;

using Weltador.Application.DocumentManagement;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.CommonControls;
using Weltador.Application.PlantDesign.CommonControls.Log;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// Business Object Driver for Document Object Connection.
	/// </summary>
    public class DocumentObjectConnectionDriver : DriverBase
    {

        /// <summary>
        /// Exports the connections as business object instances. Returns false only when the job
        /// does not export this type, and otherwise true, even when the query yields no table.
        /// </summary>
        internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            serializer.OnCheckingAbort();

            if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "DesignObjectDocConn")) return false;

            serializer.OnSerializationProgress(AIBusinessObjectType.DocumentObjectConnection);
            // The schema's definition for this type serves as the template for every new instance
            // created below.
            AIBusinessObject docObjConnAdapter = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.DocumentObjectConnection];

            string instanceRef = "";
           
            // This query must run before GetObjectKeys. It refills objKeyRefs with the distinct
            // KEY_REF values of the rows it returns.
            DocumentObjectConnectionTable docObjConnTab = QueryDocumentObjectConnections(businessObjectManager, serializer);
            PlantPlant plant = (PlantPlant)serializer.PlantInstance.Tag;

            // Looks up KEYA for every referenced object in one query, so rows whose object has no
            // exported instance can still name it.
            GetObjectKeys(objKeyRefs);

            if (docObjConnTab != null)
            {
                // Rows are processed in slices. SegmentDocumentObjectConnections cuts slice k from
                // the full table using MaxRows and SkipRows(k).
                this.InitializeDevidedQuery(serializer, docObjConnTab.Rows.Count);
                for (int k = 0; k < DevideQueryIn; k++)
                {
                    DocumentObjectConnectionTable tempTable =  this.SegmentDocumentObjectConnections(docObjConnTab, MaxRows, this.SkipRows(k));
                    
                    foreach (DocumentObjectConnection docObjConn in tempTable.Rows)
                    {    
                        BusinessObjectInstance businessObjectInstance = new BusinessObjectInstance(docObjConnAdapter);

                        this.InitializeColumnProperties(businessObjectInstance, docObjConn);
                        // Documents are matched by class, number, sheet and revision joined with
                        // '#'; class A, number 100, sheet 1 and revision B give A#100#1#B.
                        instanceRef = serializer.FindInstance(serializer.DocumentsByClassNoSheetRev, docObjConn.DocClass.GetValue() + "#" + docObjConn.DocNo.GetValue() + "#" + docObjConn.DocSheet.GetValue() + "#" + docObjConn.DocRev.GetValue());
                        // When no exported instance matches, the property keeps a readable 'class,
                        // number, sheet, revision' text instead of a reference.
                        // GetDocumentIssueAndKey splits that same comma form apart again on
                        // import.
                        if (instanceRef.Equals("##Business object not found!##"))
                        {
                            businessObjectInstance.Properties["DocumentIssue"].Value = docObjConn.DocClass.GetValue() + ", " + docObjConn.DocNo.GetValue() + ", " + docObjConn.DocSheet.GetValue() + ", " + docObjConn.DocRev.GetValue();
                        }
                        else
                        {    
                            businessObjectInstance.Properties["DocumentIssue"].Value = instanceRef;
                        }

                        // The object is resolved the same way by KEY_REF. On a miss the KEYA from
                        // objKeys is used, since the Hashtable indexer returns null for an absent
                        // key. Only when that map has no entry does GetObjectKey query the object,
                        // which yields KEYA, the connection's description or an empty string.
                        instanceRef = serializer.FindInstance(serializer.ObjectsByKeyRef, docObjConn.KeyRef.GetValue());
                        if (instanceRef.Equals("##Business object not found!##"))
                        {
                            if (objKeys[docObjConn.KeyRef.GetValue()] != null)
                                businessObjectInstance.Properties["Object"].Value = objKeys[docObjConn.KeyRef.GetValue()];
                            else
                                businessObjectInstance.Properties["Object"].Value = this.GetObjectKey(docObjConn);
                        }
                        else
                        {    
                            businessObjectInstance.Properties["Object"].Value = instanceRef;
                        }
                        // Every row yields one instance; rows whose document or object could not
                        // be resolved are added with their fallback texts.
                        businessObjectManager.BusinessObjects.Add(businessObjectInstance); 
                    }
                }
                
                this.FinalizeDevidedQuery();
            }
            return true;
        }

        /// <summary>
        /// Returns true as soon as one document title instance has the connection's class and
        /// number; sheet and revision are not compared, and an empty array gives false.
        /// </summary>
        bool DocumentObjConnInDocumentTitle (BusinessObjectInstance[] docTitles, DocumentObjectConnection docObjConn)
        {
            foreach (BusinessObjectInstance docTitle in docTitles)
                 if (docObjConn.DocClass.GetValue().Equals(docTitle.Properties["Class"].Value) 
                     && docObjConn.DocNo.GetValue().Equals(docTitle.Properties["Number"].Value))
                     return true;
            return false;
        }


        /// <summary>
        /// Collects the KEY_REFs that have no exported instance, each once, and replaces objKeys
        /// with a new KEY_REF-to-KEYA map read from PLANT_OBJECT for them.
        /// </summary>
        private void GetKeysForObjects (DatabaseSerialization serializer, DocumentObjectConnectionTable docObjConnTab)
        {
            string instanceRef = "";
            ArrayList objects = new ArrayList();
            for (int m = 0; m < docObjConnTab.Count; m++)
            {
                instanceRef = serializer.FindInstance(serializer.ObjectsByKeyRef, docObjConnTab[m].KeyRef.GetValue());
                if (instanceRef.Equals("##Business object not found!##") && !objects.Contains(docObjConnTab[m].KeyRef.GetValue()))
                {
                    objects.Add(docObjConnTab[m].KeyRef.GetValue());  
                }
            }

            // Each reference becomes an ORed equality with its quotes doubled, so two references
            // give WHERE KEY_REF = 'x' OR KEY_REF = 'y'. With no references the statement has no
            // WHERE clause.
            string whereObj = "SELECT KEY_REF, KEYA FROM PLANT_OBJECT";

            for (int m = 0; m < objects.Count; m++)
            {
                if (m.Equals(0))
                    whereObj += " WHERE ";
                whereObj += "KEY_REF = '" + objects[m].ToString().Replace("'", "''") + "'";
                if (m < objects.Count - 1)
                    whereObj += " OR ";
            }
            
            ElredorDataTable resultTable = this.ExecuteSQLCommand(ElredorConnection, whereObj);
            if (resultTable != null)
            {
                // The map is replaced only when the query returns a table. Hashtable.Add throws if
                // the result holds the same KEY_REF twice.
                this.objKeys = new Hashtable();
                ElredorDataColumn keyRef, keyA;
                for (int m = 0; m < resultTable.Rows.Count; m++)
                {
                    keyRef = (ElredorDataColumn)resultTable.Rows[m].Columns["KEY_REF"];
                    keyA = (ElredorDataColumn)resultTable.Rows[m].Columns["KEYA"];
                    this.objKeys.Add(keyRef.GetValue(resultTable.Rows[m]).ToString(), keyA.GetValue(resultTable.Rows[m]).ToString());
                }
            }
        }

        /// <summary>
        /// Imports the connection instances batch by batch. Returns false when the job does not
        /// import this type, when there are no such instances, or when the service call for a batch
        /// throws, which also skips the remaining batches.
        /// </summary>
        internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            serializer.OnCheckingAbort();

            if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "DesignObjectDocConn", "IMPORT")) return false;

            BusinessObjectInstance[] docObjConnArr = businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentObjectConnection];
            // With no instances of this type there is nothing to import, and this is reported as
            // false.
            if (docObjConnArr == null) return false;
            serializer.OnSerializationProgress(AIBusinessObjectType.DocumentObjectConnection);
            serializer.OnSubSerializationStart(docObjConnArr.Length);
            BusinessObjectInstance docObjConnInstance, plantInstance = serializer.PlantInstance;
            PlantPlant plant = (PlantPlant)plantInstance.Tag;
            DocumentObjectConnection docObjConn = null;
            // references maps a connection's composite key to the instance's index in
            // docObjConnArr. It is cleared per batch, so duplicates are only detected within one
            // batch.
            Hashtable references = new Hashtable();
            DocumentObjectConnectionTable docObjConnTab = null;
            DocReferenceKeyValuesTable keys = null;
            DocReferenceKeyValues key = null;

            this.InitializeDevidedQuery(serializer, docObjConnArr.Length);
            for (int i = 0; i < DevideQueryIn; i++)
            {
                serializer.OnSubSerializationProgress(AIBusinessObjectType.DocumentObjectConnection);

                // objs, docObjConnTab and keys are built in step, so index m in each one refers to
                // the same accepted connection.
                ArrayList objs = new ArrayList();
                references.Clear();
                docObjConnTab = new DocumentObjectConnectionTable();
                keys = new DocReferenceKeyValuesTable();
                // Batch i covers indexes from MaxRows*i up to MaxRows*(i+1), and the last batch
                // runs to the end of the array. With MaxRows 100 and 250 instances split into
                // three batches, the last batch covers 200 to 249.
                int maxCount = serializer.MaxRows*(i+1);
                if (i.Equals(this.DevideQueryIn -1))
                    maxCount = docObjConnArr.Length;

                for (int j = serializer.MaxRows * i; j < maxCount; j++)
                {
                    docObjConnInstance = docObjConnArr[j];

                    docObjConn = new DocumentObjectConnection();
                    // Fills docObjConn's document fields and returns the object's key values. The
                    // key is added before the duplicate check and is removed again below if the
                    // row is rejected.
                    key = GetDocumentIssueAndKey(businessObjectManager, docObjConnInstance, ref docObjConn);
                    keys.Add(key);
                    this.InitializeEntity(docObjConn, docObjConnInstance);

                    string keyaValue;
                    // An empty KEYA falls back to the ten parts KEYA01 to KEYA10 joined with '-'.
                    // Parts A and B with the rest empty give A-B followed by eight dashes.
                    if (key.KeyA.GetValue().Equals(""))
                        keyaValue = key.KeyA01.GetValue() + "-" + key.KeyA02.GetValue() + "-" + key.KeyA03.GetValue() + "-" + key.KeyA04.GetValue() + "-" + key.KeyA05.GetValue() + "-" + key.KeyA06.GetValue() + "-" + key.KeyA07.GetValue() + "-" + key.KeyA08.GetValue() + "-" + key.KeyA09.GetValue() + "-" + key.KeyA10.GetValue();
                    else
                        keyaValue = key.KeyA.GetValue();

                    // The duplicate key is class-number-sheet-PLT_SQ-(key) and leaves out the
                    // revision, so two revisions of one sheet linked to the same object count as
                    // duplicates.
                    if (!references.Contains(docObjConn.DocClass.GetValue() + "-" + docObjConn.DocNo.GetValue() + "-" + docObjConn.DocSheet.GetValue() + "-" + plant.PltSq.GetValue(0).ToString() + "-(" + keyaValue + ")"))
                    {
                        docObjConnTab.Add(docObjConn);
                        // objs holds the same fields joined by a literal separator. It is later
                        // indexed by the service's log IDs and passed to GetDisplayKeyValue for
                        // messages.
                        objs.Add(docObjConn.DocClass.GetValue() + "AIIMIMPKEYSEP" + docObjConn.DocNo.GetValue() + "AIIMIMPKEYSEP" + docObjConn.DocSheet.GetValue() + "AIIMIMPKEYSEP" + plant.PltSq.GetValue(0).ToString() + "AIIMIMPKEYSEP" + keyaValue);
                        references.Add(docObjConn.DocClass.GetValue() + "-" + docObjConn.DocNo.GetValue() + "-" + docObjConn.DocSheet.GetValue() + "-" + plant.PltSq.GetValue(0).ToString() + "-(" + keyaValue + ")", j);
                    }
                    else
                    {
                        // A rejected duplicate is logged as a warning and its instance marked
                        // Failed. Removing the last key row keeps keys aligned with docObjConnTab.
                        LogManager.Instance().LogWarning(LogFlow.Import, LogType.File, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("BusinessObjectType.DocumentObjectConn"), docObjConn.DocClass.GetValue() +"-"+ docObjConn.DocNo.GetValue() +"-"+ docObjConn.DocSheet.GetValue() +"-"+ docObjConn.DocRev.GetValue() +"-"+ key.KeyA.GetValue()));
                        docObjConnInstance.ImportState = AIBusinessObjectImportState.Failed;
                        if (keys.Rows.Count > 0)
                            keys.Rows.Remove(keys.Rows.Count - 1);
                    }
                }
                DocumentObjectConnectionTable docObjConnImportedTab = null; 
                DocLogTable docLogTab = new DocLogTable();
                
                try
                {
                    // The service receives the batch and the aligned key rows for the plant's
                    // StdSq and PltSq under the literal 'PlantObject'. Both tables are passed by
                    // ref, so the call can replace them.
                    this.documentObjectConnectionManagement.ImportDocsReferences(ref docObjConnTab, keys, plant.StdSq.GetValue(0), plant.PltSq.GetValue(0), "PlantObject", ref docLogTab);
                }
                catch (Exception e)
                {
                    // An exception from the service is logged and ends the import of this type
                    // with false; later batches are not processed.
                    LogManager.Instance().LogError(LogFlow.Import, LogType.File, e);
                    return false;
                }

                docObjConnImportedTab = docObjConnTab;

                // Every log row with a non-empty message becomes an error, and its LogID must
                // parse as an integer index into objs.
                foreach (DocLog docLog in (ElredorDataTable)docLogTab)
                {
                    if (!docLog.Message.GetValue().Equals(""))
                    {
                        LogManager.Instance().LogError(LogFlow.Import, LogType.File, this.GetDisplayKeyValue(AIBusinessObjectType.DocumentObjectConnection, objs[int.Parse(docLog.LogID.GetValue())].ToString()), new Exception(docLog.Message.GetValue()));
                    }
                }

                if (docObjConnImportedTab != null)
                {
                    // The instance array is fetched again before the indexes stored in references
                    // are applied to it.
                    docObjConnArr = businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentObjectConnection];
                    for (int m = 0; m < docObjConnImportedTab.Count; m++)
                    {
                        docObjConn = docObjConnImportedTab[m];
                        string refSt;
                        // The key string is rebuilt exactly as when the batch was built. keys[m]
                        // must still match the m-th returned row for the lookup to hit.
                        if (keys[m].KeyA.GetValue().Equals(""))
                        {
                            refSt = keys[m].KeyA01.GetValue() + "-" + keys[m].KeyA02.GetValue() + "-" + keys[m].KeyA03.GetValue() + "-" + keys[m].KeyA04.GetValue() + "-" + keys[m].KeyA05.GetValue() + "-" + keys[m].KeyA06.GetValue() + "-" + keys[m].KeyA07.GetValue() + "-" + keys[m].KeyA08.GetValue() + "-" + keys[m].KeyA09.GetValue() + "-" + keys[m].KeyA10.GetValue();
                        }
                        else
                        {
                            refSt = keys[m].KeyA.GetValue();
                        }

                        int instIndex = 0;
                        try
                        {
                            // A missing key yields null from the Hashtable, and unboxing null to
                            // int throws. The catch then reports the row as missing a value and
                            // moves on to the next row.
                            instIndex = (int)references[docObjConn.DocClass.GetValue() + "-" + docObjConn.DocNo.GetValue() + "-" + docObjConn.DocSheet.GetValue() + "-" + plant.PltSq.GetValue(0).ToString() + "-(" + refSt + ")"];
                        }
                        catch (Exception)
                        {
                            LogManager.Instance().LogError(LogFlow.Import, LogType.File, this.Translator.LoadString("TEXT_ERROR_BO_IMPORT", this.Translator.LoadString("BusinessObjectType.DocumentObjectConn"), docObjConn.DocClass.GetValue()+"-"+ docObjConn.DocNo.GetValue()+"-"+ docObjConn.DocSheet.GetValue()+"-"+ plant.PltSq.GetValue(0).ToString()+"-("+ refSt+")"), new Exception(this.Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", this.Translator.LoadString("BusinessObjectType.DocumentObjectConn"))));
                            continue;
                        }

                        // instIndex is the position in the full array, recorded as j when the
                        // batch was built, not an index within the batch.
                        docObjConnInstance = docObjConnArr[instIndex];

                        // Only rows the service reports as Added are marked Imported; they get
                        // their DocumentIssue resolved as on export and keep the row in Tag.
                        // Unchanged rows are marked Failed, and any other state leaves the
                        // instance as it is.
                        if (docObjConn.RowState.Equals(ElredorDataRowState.Added))
                        {
                            string instanceRef = serializer.FindInstance(serializer.DocumentsByClassNoSheetRev, docObjConn.DocClass.GetValue() + "#" + docObjConn.DocNo.GetValue() + "#" + docObjConn.DocSheet.GetValue() + "#" + docObjConn.DocRev.GetValue());
                            if (instanceRef.Equals("##Business object not found!##"))
                            {
                                docObjConnInstance.Properties["DocumentIssue"].Value = docObjConn.DocClass.GetValue() + ", " + docObjConn.DocNo.GetValue() + ", " + docObjConn.DocSheet.GetValue() + ", " + docObjConn.DocRev.GetValue();
                            }
                            else
                            {
                                docObjConnInstance.Properties["DocumentIssue"].Value = instanceRef;
                            }      
                    
                            docObjConnInstance.ImportState = AIBusinessObjectImportState.Imported;
                            docObjConnInstance.Tag = docObjConn;
                        }
                        else if (docObjConn.RowState.Equals(ElredorDataRowState.Unchanged))
                            docObjConnInstance.ImportState = AIBusinessObjectImportState.Failed;
                    }
                }
                serializer.OnSubSerializationFinnish();
            }
           
            
            return true;
        }

        /// <summary>
        /// Fills docObjConnsInAnalyzeImport, the cache that ExistDocumentObjectConnection searches,
        /// with the stored connections for the given documents and objects. The cache starts empty
        /// on each call and stays empty when both lists are empty or the query fails.
        /// </summary>
        public void QueryDocObjConnections(ArrayList objects, ArrayList documents)
        {
            this.docObjConnsInAnalyzeImport = new DocumentObjectConnectionTable();
            DocumentObjectConnectionTable docObjConnTab = this.QueryDocumentObjectConnections(documents, objects);
            for (int i = 0; docObjConnTab != null && i < docObjConnTab.Rows.Count; i++)
            {
                DocumentObjectConnection docObjConn = (DocumentObjectConnection)docObjConnTab.Rows[i];
                this.docObjConnsInAnalyzeImport.Add(docObjConn);
            }
        }

        /// <summary>
        /// Fills objectsNotExportedForImport with the plant objects named by connections whose
        /// object is not among the migration instances. Analyze_ExistDocumentObjectConnection looks
        /// there for objects that the migration set lacks.
        /// </summary>
        public void QueryObjectsForAnalyzeImport (double stdSQ, double pltSq, ArrayList objDocConns, MigrationDriver migrationDriver)
        {
            this.objectsNotExportedForImport = new PlantObjectTable();
            ArrayList objects = new ArrayList();
            // The query is paged by the configured maximum row count.
            int maxNoOfRecs = int.Parse(GetMaxRows());
            BusinessObject = new DocumentObjectConnection();

            for (int i = 0; i < objDocConns.Count; i++)
            {
                // Each entry is a Hashtable whose 'Instance' table holds the connection's
                // properties; 'Object' is the object key as given in the import data.
                string objeKey = (((Hashtable)((Hashtable)objDocConns[i])["Instance"])["Object"]).ToString();
                if (!this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Object, objeKey, true))
                    if (!objects.Contains(objeKey))
                        objects.Add(objeKey);
            }
            // Math.Ceiling turns a partial page into one more query. 250 distinct keys with a
            // maximum of 100 give 3 queries that skip 0, 100 and 200 rows. With no keys the loop
            // does not run.
            double noOfiterations = Math.Ceiling((double)objects.Count / maxNoOfRecs);
            for (int j = 0; j < (int)noOfiterations; j++)
            {
                PlantObjectTable tempObjects = migrationDriver.ObjectDriver.QueryPlantObjects(stdSQ, pltSq, objects, maxNoOfRecs, maxNoOfRecs * j);

                for (int k = 0; k < tempObjects.Rows.Count; k++)
                {
                    PlantObject plantObject = (PlantObject)tempObjects.Rows[k];
                    this.objectsNotExportedForImport.Add(plantObject);
                }
            }
        }

        /// <summary>
        /// Counts the stored connections whose LU_NAME starts with Plant, excluding PlantArticle.
        /// </summary>
        internal long Count ()
        {
            string whereCondition = "LU_NAME like 'Plant%' and LU_NAME != 'PlantArticle'";
            return CountExecute("DOC_REFERENCE_OBJECT", whereCondition);
        }

        /// <summary>
        /// Counts with a condition built by the caller, used as given.
        /// </summary>
        internal long Count (string sWhere)
        {
            return CountExecute("DOC_REFERENCE_OBJECT", sWhere);
        }

        /// <summary>
        /// Counts the connections of one plant for the given objects and document issues through
        /// ConstructConditionAndGetCount.
        /// </summary>
        internal long Count(ElredorDataTable objectTab, ElredorDataTable docIssueTab, string plt)
        {
            return this.ConstructConditionAndGetCount(objectTab, docIssueTab, plt);
        }

        /// <summary>
        /// Stores the job's document issue condition, taken from DocumentIssueDriver, in
        /// docIssueCond.
        /// </summary>
        internal void GetDocIssueCondition(DatabaseSerialization serializer)
        {
            DocumentIssueDriver docIssDriver = new DocumentIssueDriver(ElredorConnection);

            string docIssCond = docIssDriver.GetQueryRecordString((JobDriver)serializer.JobDriver);

            this.docIssueCond = docIssCond;
        }

        /// <summary>
        /// Finds the stored connection for an object that the migration set does not resolve. A
        /// migration instance, if present, is cloned into plantObjectIn. Otherwise plantObjectIn
        /// gets a fresh record with the plant's keys and the id as KEYA, and the object is looked
        /// up in objectsNotExportedForImport.
        /// </summary>
        DocumentObjectConnection Analyze_ExistDocumentObjectConnection(PlantPlant plant, string docIssueID, string objectId, MigrationDriver migrationDriver, DocumentIssue docIssue, ref PlantObject plantObjectIn, ref DocumentObjectConnection documentDesignPartConnectionIn)
        {
            ObjectDriver objectDriver = new ObjectDriver(ElredorConnection);
            // InstanceObjects entries are arrays whose element 2 holds the typed record; any other
            // entry counts as not found.
            PlantObject plantObject = (migrationDriver.InstanceObjects[objectId] is Array) ? ((Array)migrationDriver.InstanceObjects[objectId]).GetValue(2) as PlantObject : null;

            if (plantObject == null)
            {
                plantObjectIn = new PlantObject();
                plantObjectIn.StdSq.SetValue(plant.StdSq.GetValue(0));
                plantObjectIn.PltSq.SetValue(plant.PltSq.GetValue(0));
                plantObjectIn.Keya.SetValue(objectId);

                // Objects are matched by the plant's PltSq and by KEYA; if several match, the last
                // one wins.
                foreach (PlantObject obj in this.objectsNotExportedForImport.Rows)
                    if (obj.PltSq.GetValue(0).Equals(plant.PltSq.GetValue(0)) && obj.Keya.GetValue().Equals(objectId))
                        plantObject = obj;

                if (plantObject == null)
                {
                    // An id with more than ten '-'-separated parts raises InvalidGUIDException and
                    // any other id raises InvalidPlantObjectException. AnalyzeImport reports both
                    // as warnings.
                    if (objectId.Split('-').Length > 10)
                        throw new InvalidGUIDException(objectId, typeof(PlantObject).Name);
                    else
                        throw new InvalidPlantObjectException(objectId);
                }
            }
            else
                plantObjectIn = (PlantObject)plantObject.Clone();

            // Connections are matched on the document's four fields and on a key value built from
            // the object's PltSq, ObjectSq and revision.
            DocumentObjectConnection docObjConn = this.ExistDocumentObjectConnection(docIssue.DocClass.GetValue(), docIssue.DocNo.GetValue(), docIssue.DocSheet.GetValue(), docIssue.DocRev.GetValue(), this.CreateKeyValue(plantObject.PltSq.GetValue(0), plantObject.ObjectSq.GetValue(0), plantObject.ObjectRevision.GetValue()));

            return docObjConn;


        }

        /// <summary>
        /// Builds the export WHERE clause. With no objects and no document issues it is only the
        /// LU_NAME filter. Otherwise it also requires the plant's PLT_SQ inside KEY_REF, and ORs
        /// the object KEY_REF equalities with a document issue subquery inside one parenthesised
        /// group.
        /// </summary>
        string ConstructCondition(ElredorDataTable objectTab, ElredorDataTable docIssueTab, DatabaseSerialization serializer)
        {
            string whereCondition = "LU_NAME like 'Plant%' AND LU_NAME != 'PlantArticle'";

            if (objectTab.Count > 0 || docIssueTab.Count > 0)
            {
                // The LIKE pattern matches a '^PLT_SQ=n^' part anywhere in KEY_REF; plant 3 gives
                // %^PLT_SQ=3^%.
                whereCondition = whereCondition + " AND KEY_REF like '%^PLT_SQ=" + ((PlantPlant)serializer.PlantInstance.Tag).PltSq.GetValue(0).ToString() + "^%' AND (";

                string objInStr;
                if (objectTab.Count > 0)
                {
                    objInStr = "";
                    for (int i = 0; i < objectTab.Count; i++)
                    {
                        if (i.Equals(0))
                            objInStr = objInStr +  "KEY_REF = '" + ((ElredorDataColumn)objectTab.Rows[i].Columns["KEY_REF"]).GetValue(objectTab.Rows[i]).ToString().Replace("'", "''") + "'";
                        else
                            objInStr = objInStr +  " OR KEY_REF = '" + ((ElredorDataColumn)objectTab.Rows[i].Columns["KEY_REF"]).GetValue(objectTab.Rows[i]).ToString().Replace("'", "''") + "'";
                    }
                    whereCondition += objInStr;
                }

                string docIssInSt;

                if (docIssueTab.Count > 0)
                {
                    docIssInSt = "";
                    // When object terms come first, the document term joins them with OR inside
                    // the same group.
                    if (objectTab.Count > 0)
                        docIssInSt = " OR ";

                    DocumentIssueDriver docIssDriver = new DocumentIssueDriver(ElredorConnection);
                    string docIssCond = docIssDriver.GetQueryRecordString((JobDriver)serializer.JobDriver);

                    // The subquery keeps, for each class, number and sheet, only the doc_issue
                    // rows with the highest rev_no, narrowed by the job's document issue condition
                    // when one exists. The docIssueTab rows only decide whether the subquery is
                    // added.
                    docIssInSt = docIssInSt +  "(DOC_CLASS, DOC_NO, DOC_SHEET, DOC_REV) IN (SELECT doc_class, doc_no, doc_sheet, doc_rev FROM doc_issue WHERE (doc_class, doc_no, doc_sheet, rev_no) IN (select doc_class, doc_no, doc_sheet, latest_rev from (select t.doc_class, t.doc_no, t.doc_sheet, Max(t.rev_no) as latest_rev from doc_issue t "+ (docIssCond == null ? "" :"where " + docIssCond) + "group by t.doc_class, t.doc_no, t.doc_sheet)))";

                    whereCondition = whereCondition + docIssInSt;
                }

                whereCondition = whereCondition + ")";
            }

            return whereCondition;
        }

        /// <summary>
        /// Counts the connections of one plant for the given objects and document issues. It pages
        /// the document issues by the configured maximum so that each statement stays bounded.
        /// </summary>
        long ConstructConditionAndGetCount(ElredorDataTable objectTab, ElredorDataTable docIssueTab, string plant)
        {
            long preCount = 0;
            long finalCount = preCount;

            // The plant value has its quotes doubled; a null plant is concatenated as an empty
            // string.
            string wheClause = "LU_NAME like 'Plant%' AND LU_NAME != 'PlantArticle' AND KEY_REF like '%^PLT_SQ=" + (plant == null ? plant : plant.Replace("'", "''")) + "^%'";
            string whereCondition = wheClause;
            // An empty maximum row setting becomes 0.
            int maxRows = this.GetMaxRows().Equals("")? 0: int.Parse (this.GetMaxRows());
            int skipTimes = 0;

            if (objectTab.Count > 0)
            {
                wheClause = wheClause + " AND (";

                string objInStr = "";
                for (int i = 0; i < objectTab.Count; i++)
                {
                    if (i.Equals(0))
                        objInStr = objInStr + "KEY_REF = '" + ((ElredorDataColumn)objectTab.Rows[i].Columns["KEY_REF"]).GetValue(objectTab.Rows[i]).ToString().Replace("'", "''") + "'";
                    else
                        objInStr = objInStr + " OR KEY_REF = '" + ((ElredorDataColumn)objectTab.Rows[i].Columns["KEY_REF"]).GetValue(objectTab.Rows[i]).ToString().Replace("'", "''") + "'";
                }
                wheClause = wheClause + objInStr;
                // whereCondition keeps the object list without its closing parenthesis, so each
                // document page below can append its own OR terms and then close it.
                whereCondition = wheClause;

                wheClause = wheClause + ")";
                // preCount is the count for the objects alone.
                preCount = finalCount = CountExecute("DOC_REFERENCE_OBJECT",wheClause);
            }

            if (docIssueTab.Count > 0)
            {
                // 250 document issues with a maximum of 100 give three pages, covering rows 0 to
                // 99, 100 to 199 and 200 to 249.
                int totalNoOfIterations = (int)Math.Ceiling((double)docIssueTab.Count/(double)maxRows);
                for (int j = 0; j < totalNoOfIterations; j++)
                {
                    int endOfLoop = (skipTimes + 1) * maxRows;

                    if (endOfLoop > docIssueTab.Count)
                        endOfLoop = docIssueTab.Count;

                    wheClause = whereCondition;
                    string docIssInSt = "";
                    if (objectTab.Count > 0)
                    {
                        docIssInSt = " OR ";
                    }
                    else
                    {
                        // Without object terms the group is opened here. With object terms the
                        // page continues the object group after ' OR '.
                        wheClause = wheClause + " AND (";
                    }
                    for (int i = skipTimes * maxRows; i < endOfLoop; i++)
                    {
                        string docClass = ((ElredorDataColumn)docIssueTab.Rows[i].Columns["DOC_CLASS"]).GetValue(docIssueTab.Rows[i]).ToString();
                        string docNo = ((ElredorDataColumn)docIssueTab.Rows[i].Columns["DOC_NO"]).GetValue(docIssueTab.Rows[i]).ToString();
                        string docSheet = ((ElredorDataColumn)docIssueTab.Rows[i].Columns["DOC_SHEET"]).GetValue(docIssueTab.Rows[i]).ToString();
                        string docRev = ((ElredorDataColumn)docIssueTab.Rows[i].Columns["DOC_REV"]).GetValue(docIssueTab.Rows[i]).ToString();

                        docClass = docClass.Contains("'") ? docClass.Replace("'", "''") : docClass;
                        docNo = docNo.Contains("'") ? docNo.Replace("'", "''") : docNo;
                        docSheet = docSheet.Contains("'") ? docSheet.Replace("'", "''") : docSheet;
                        docRev = docRev.Contains("'") ? docRev.Replace("'", "''") : docRev;

                        if (i.Equals(skipTimes * maxRows))
                            docIssInSt = docIssInSt + "(DOC_CLASS = '" + docClass + "' AND DOC_NO = '" + docNo + "' AND DOC_REV = '"+ docRev +"' AND DOC_SHEET = '"+ docSheet +"')";
                        else
                            docIssInSt = docIssInSt + " OR (DOC_CLASS = '" + docClass + "' AND DOC_NO = '" + docNo + "' AND DOC_REV = '" + docRev + "' AND DOC_SHEET = '" + docSheet + "')";
                    }
                    wheClause = wheClause + docIssInSt + ")";

                    // Each page statement also contains the object terms, so preCount is
                    // subtracted after the page's count is added. With preCount 5 and a page count
                    // of 12, the page adds 7.
                    finalCount = finalCount + this.CountExecute("DOC_REFERENCE_OBJECT", wheClause);
                    finalCount = finalCount - preCount;
                    skipTimes++;
                }
            }

            return finalCount;
        }

        /// <summary>
        /// Copies one slice of rows, from skipRows up to skipRows+maxRows or to the end when fewer
        /// rows remain.
        /// </summary>
        DocumentObjectConnectionTable SegmentDocumentObjectConnections(DocumentObjectConnectionTable objConnTab, int maxRows, int skipRows)
        {
            DocumentObjectConnectionTable docObjConnsTemp = new DocumentObjectConnectionTable();
            
            int maxCount = 0;
            // With 250 rows, maxRows 100 and skipRows 200 only 50 remain, so rows 200 to 249 are
            // copied. With skipRows 100 the slice ends at 200.
            if ((objConnTab.Rows.Count - skipRows) < maxRows)
                maxCount = objConnTab.Rows.Count;
            else
                maxCount = skipRows+maxRows;
            
            for (int j = skipRows; j < maxCount; j++)
                docObjConnsTemp.Rows.Add(objConnTab.Rows[j]);
          
            return docObjConnsTemp;
        }

        /// <summary>
        /// Queries through the service with two LU_NAME bounds, at least 'Plant%' and below
        /// 'PlantArticle', paged by maxRows and skipRows.
        /// </summary>
        DocumentObjectConnectionTable QueryDocumentObjectConnections(int maxRows, int skipRows)
        {
            DocumentObjectConnection docObjConn = new DocumentObjectConnection();
            ElredorSimpleCondition condition = new ElredorSimpleCondition(docObjConn.Columns["LU_NAME"], ElredorConditionOperatorType.GreaterThanOrEqual, "Plant%");
            ElredorSimpleCondition condition1 = new ElredorSimpleCondition(docObjConn.Columns["LU_NAME"], ElredorConditionOperatorType.LessThan, "PlantArticle");
            docObjConn.AddCondition(condition);
            docObjConn.AddCondition(condition1);

            return this.documentObjectConnectionManagement.QueryDocumentObjectConnection(docObjConn, new ElredorQueryOptions(maxRows, skipRows));
        }

        /// <summary>
        /// Runs the export query built by CreateWhereCondition and maps each result row to a
        /// DocumentObjectConnection. As a side effect it refills objKeyRefs with the distinct
        /// KEY_REFs.
        /// </summary>
        DocumentObjectConnectionTable QueryDocumentObjectConnections(BusinessObjectManager businessObjectManager, DatabaseSerialization serializer)
        {
            string where = CreateWhereCondition(businessObjectManager, serializer);

            where = "SELECT * FROM DOC_REFERENCE_OBJECT WHERE " + where;

            ElredorDataTable resultTab = this.ExecuteSQLCommand(ElredorConnection, where);

            // A failed query returns null and leaves objKeyRefs unchanged.
            if (resultTab == null) return null;

            DocumentObjectConnectionTable docObjConnTab = new DocumentObjectConnectionTable();

            this.objKeyRefs.Clear();
            
            DocumentObjectConnection docObjConn;
            ElredorDataColumn fieldValue;
            for (int k = 0; k < resultTab.Rows.Count; k++)
            {
                docObjConn = new DocumentObjectConnection();
                fieldValue = resultTab.Rows[k].Columns["DOC_CLASS"];
                docObjConn.DocClass.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["DOC_NO"];
                docObjConn.DocNo.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["DOC_SHEET"];
                docObjConn.DocSheet.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["DOC_REV"];
                docObjConn.DocRev.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["LU_NAME"];
                docObjConn.LuName.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["KEY_REF"];
                docObjConn.KeyRef.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());
                if (!this.objKeyRefs.Contains(fieldValue.GetValue(resultTab.Rows[k]).ToString()))
                    this.objKeyRefs.Add(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["CATEGORY"];
                docObjConn.Category.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["COPY_FLAG"];
                docObjConn.CopyFlag.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["KEEP_LAST_DOC_REV"];
                docObjConn.KeepLastDocRev.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["SURVEY_LOCKED_FLAG"];
                docObjConn.SurveyLockedFlag.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["DOC_OBJECT_DESC"];
                docObjConn.DocObjectDesc.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["KEY_VALUE"];
                docObjConn.KeyValue.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                docObjConnTab.Add(docObjConn);

            }

            return docObjConnTab;
        }

        /// <summary>
        /// Queries stored connections for analysis. Objects are matched through PLANT_OBJECT by
        /// KEYA and documents by all four document fields, with the two sets ORed inside one group.
        /// Returns null when both lists are empty or the query fails.
        /// </summary>
        DocumentObjectConnectionTable QueryDocumentObjectConnections(ArrayList documents, ArrayList objects)
        {
            int noOfDocs = documents.Count;

            if (noOfDocs.Equals(0))
                if (objects.Count.Equals(0))
                    return null;

            string sql = "SELECT * FROM DOC_REFERENCE_OBJECT WHERE LU_NAME like 'Plant%' AND LU_NAME != 'PlantArticle'";

            int maxRows = this.GetMaxRows().Equals("") ? 0 : int.Parse(this.GetMaxRows());

            if (objects.Count > 0)
            {
                sql = sql + " AND (KEY_REF IN(SELECT KEY_REF FROM PLANT_OBJECT WHERE ";
                string objInStr = "";
                for (int i = 0; i < objects.Count; i++)
                {
                    // Entries with an empty KEYA add no term.
                    if (!((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA"].ToString().Equals(""))
                    {
                        if (i.Equals(0))
                            objInStr = objInStr + "KEYA = '" + ((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA"].ToString().Replace("'", "''") + "'";
                        else
                            objInStr = objInStr + " OR KEYA = '" + ((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA"].ToString().Replace("'", "''") + "'";
                    }
                }
                // The first ')' closes the subquery. The second closes the group only when no
                // document terms follow, because the document block closes it otherwise.
                sql = sql + objInStr + ")" + (documents.Count > 0 ? "" : ")");
            }

            if (documents.Count > 0)
            {
                string docIssInSt = "";
                // With object terms the document terms are ORed into the open group; without them
                // the group is opened here.
                if (objects.Count > 0)
                    docIssInSt = " OR ";
                else
                    sql = sql + " AND (";
                for (int i = 0; i < documents.Count; i++)
                {
                    string docClass = ((Hashtable)((Hashtable)documents[i])["Instance"])["DOC_CLASS"].ToString();
                    string docNo = ((Hashtable)((Hashtable)documents[i])["Instance"])["DOC_NO"].ToString();
                    string docSheet = ((Hashtable)((Hashtable)documents[i])["Instance"])["DOC_SHEET"].ToString();
                    string docRev = ((Hashtable)((Hashtable)documents[i])["Instance"])["DOC_REV"].ToString();

                    docClass = docClass.Contains("'") ? docClass.Replace("'", "''") : docClass;
                    docNo = docNo.Contains("'") ? docNo.Replace("'", "''") : docNo;
                    docSheet = docSheet.Contains("'") ? docSheet.Replace("'", "''") : docSheet;
                    docRev = docRev.Contains("'") ? docRev.Replace("'", "''") : docRev;

                    if (i.Equals(0))
                        docIssInSt = docIssInSt + "(DOC_CLASS = '" + docClass + "' AND DOC_NO = '" + docNo + "' AND DOC_REV = '" + docRev + "' AND DOC_SHEET = '" + docSheet + "')";
                    else
                        docIssInSt = docIssInSt + " OR (DOC_CLASS = '" + docClass + "' AND DOC_NO = '" + docNo + "' AND DOC_REV = '" + docRev + "' AND DOC_SHEET = '" + docSheet + "')";
                }
                sql = sql + docIssInSt + ")";
            }

            ElredorDataTable resultTab = this.ExecuteSQLCommand(ElredorConnection, sql);

            if (resultTab == null) return null;

            DocumentObjectConnectionTable docObjConnTab = new DocumentObjectConnectionTable();

            for (int k = 0; k < resultTab.Rows.Count; k++)
            {
                DocumentObjectConnection docObjConn = new DocumentObjectConnection();
                ElredorDataColumn fieldValue = resultTab.Rows[k].Columns["DOC_CLASS"];
                docObjConn.DocClass.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["DOC_NO"];
                docObjConn.DocNo.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["DOC_SHEET"];
                docObjConn.DocSheet.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["DOC_REV"];
                docObjConn.DocRev.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["LU_NAME"];
                docObjConn.LuName.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["KEY_REF"];
                docObjConn.KeyRef.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["CATEGORY"];
                docObjConn.Category.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["COPY_FLAG"];
                docObjConn.CopyFlag.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["KEEP_LAST_DOC_REV"];
                docObjConn.KeepLastDocRev.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["SURVEY_LOCKED_FLAG"];
                // Unlike the export mapping, SURVEY_LOCKED_FLAG is uppercased here.
                docObjConn.SurveyLockedFlag.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString().ToUpper());

                fieldValue = resultTab.Rows[k].Columns["DOC_OBJECT_DESC"];
                docObjConn.DocObjectDesc.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                fieldValue = resultTab.Rows[k].Columns["KEY_VALUE"];
                docObjConn.KeyValue.SetValue(fieldValue.GetValue(resultTab.Rows[k]).ToString());

                docObjConnTab.Add(docObjConn);

            }

            return docObjConnTab;
        }

        /// <summary>
        /// Reads KEY_REF and KEYA from PLANT_OBJECT for the given KEY_REFs, matching on their
        /// OBJECT_SQ, OBJECT_REVISION and PLT_SQ parts, and refills objKeys with the result.
        /// </summary>
        private void GetObjectKeys(ArrayList objs)
        {

            string whereObj = "SELECT KEY_REF, KEYA FROM PLANT_OBJECT WHERE ";
            string std = "";
            string obj = "";
            string objRev = "";
            for (int l = 0; l < objs.Count; l++)
            {
                string[] info = this.GetObjectInfo(objs[l].ToString());

                for (int t = 0; t < info.Length; t++)
                {
                    // The Substring offsets skip the name and its '=': 16 for 'OBJECT_REVISION=',
                    // 10 for 'OBJECT_SQ=' and 7 for 'PLT_SQ='. The PLT_SQ part is kept in std.
                    if (info[t].StartsWith("OBJECT_REVISION"))
                        objRev = info[t].Substring(16).Replace("'", "''");
                    else if (info[t].StartsWith("OBJECT_SQ"))
                        obj = info[t].Substring(10).Replace("'", "''");
                    else if (info[t].StartsWith("PLT_SQ"))
                        std = info[t].Substring(7).Replace("'", "''");
                }

                // Each reference becomes one parenthesised AND of its three parts, and the
                // references are ORed together.
                if (l.Equals(0))
                    whereObj = whereObj + "(OBJECT_SQ = '" + obj + "' AND OBJECT_REVISION = '" + objRev + "' AND PLT_SQ = '" + std + "')";
                else
                    whereObj = whereObj + " OR (OBJECT_SQ = '" + obj + "' AND OBJECT_REVISION = '" + objRev + "' AND PLT_SQ = '" + std + "')";

            }

            ElredorDataTable resultTable = this.ExecuteSQLCommand(ElredorConnection, whereObj);
            if (resultTable != null)
            {
                // objKeys is cleared only when the query returns a table, so a failed query leaves
                // the previous map in place.
                this.objKeys.Clear();

                for (int m = 0; m < resultTable.Rows.Count; m++)
                {
                    ElredorDataColumn keyRef = (ElredorDataColumn)resultTable.Rows[m].Columns["KEY_REF"];
                    ElredorDataColumn keyA = (ElredorDataColumn)resultTable.Rows[m].Columns["KEYA"];
                    this.objKeys.Add(keyRef.GetValue(resultTable.Rows[m]).ToString(), keyA.GetValue(resultTable.Rows[m]).ToString());
                }

            }
        }

        /// <summary>
        /// Queries through the service with the driver's current Options.
        /// </summary>
        DocumentObjectConnectionTable QueryDocumentObjectConnections(DocumentObjectConnection documentObjectConnection)
        {
            return this.documentObjectConnectionManagement.QueryDocumentObjectConnection(documentObjectConnection, this.Options);
        }

        /// <summary>
        /// Saves through the service; any exception is logged and turned into false.
        /// </summary>
        bool SaveDocumentObjectConnection(DocumentObjectConnection documentObjectConnection)
        {
            try
            {
                this.documentObjectConnectionManagement.SaveDocumentObjectConnection(ref documentObjectConnection);
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.Import, LogType.File, e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Searches the cache filled by QueryDocObjConnections for a PlantObject connection with
        /// the same document fields and key value. Returns null when the cache is unset or nothing
        /// matches, which AnalyzeImport treats as a new connection.
        /// </summary>
        DocumentObjectConnection ExistDocumentObjectConnection(string docClass, string docNo, string docSheet, string docRev, string keyValue)
        {
            if (this.docObjConnsInAnalyzeImport != null)
            {
                foreach (DocumentObjectConnection doc in this.docObjConnsInAnalyzeImport.Rows)
                    if (doc.DocClass.GetValue().Equals(docClass) && doc.DocNo.GetValue().Equals(docNo) && doc.DocSheet.GetValue().Equals(docSheet) && doc.DocRev.GetValue().Equals(docRev) && doc.LuName.GetValue().Equals("PlantObject") && doc.KeyValue.GetValue().Equals(keyValue))
                    return doc;
            }
            return null;
        }

        /// <summary>
        /// Builds the display label for an instance. It is the GUID in brackets when neither
        /// reference is set. Otherwise it holds the object's KEYA and/or the document's class,
        /// number, sheet and revision, taken from the migration instances when they resolve and
        /// from the raw reference text when they do not.
        /// </summary>
        string GetIdentifier(Hashtable paramValues, MigrationDriver migrationDriver)
        {
            object docIssue = ((Hashtable)paramValues["Instance"])["DocumentIssue"];
            object obj = ((Hashtable)paramValues["Instance"])["Object"];
            if (docIssue == null && obj == null)
            {
                return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
            }

            if (docIssue == null)
            {
                if (this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Object, obj.ToString(), true))
                {
                    PlantObject plantObject = ((Array)migrationDriver.InstanceObjects[obj]).GetValue(2) as PlantObject;
                    return " " + this.Translator.LoadString("TEXT_GETID_OBJBOM_OBJ", plantObject.Keya.GetValue());
                }
                else
                {
                    return " " + this.Translator.LoadString("TEXT_GETID_OBJBOM_OBJ", obj.ToString());
                }
            }

            if (obj == null)
            {
                if (this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.DocumentIssue, docIssue.ToString(), true))
                {
                    DocumentIssue doc = ((Array)migrationDriver.InstanceObjects[docIssue]).GetValue(2) as DocumentIssue;
                    return " " + this.Translator.LoadString("TEXT_GETID_DOCISSUE", doc.DocClass.GetValue() + ", " + doc.DocNo.GetValue() + ", " + doc.DocSheet.GetValue() + ", " + doc.DocRev.GetValue());
                }
                else
                {
                    return " " + this.Translator.LoadString("TEXT_GETID_DOCISSUE", docIssue.ToString());
                }
            }

            string objStr = "";
            string docIssueStr = "";
            if (this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Object, obj.ToString(), true))
            {
                PlantObject plantObject = ((Array)migrationDriver.InstanceObjects[obj]).GetValue(2) as PlantObject;
                objStr = plantObject.Keya.GetValue();
            }
            else
            {
                objStr = obj.ToString();
            }

            if (this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.DocumentIssue, docIssue.ToString(), true))
            {
                DocumentIssue doc = ((Array)migrationDriver.InstanceObjects[docIssue]).GetValue(2) as DocumentIssue;
                docIssueStr = doc.DocClass.GetValue() + ", " + doc.DocNo.GetValue() + ", " + doc.DocSheet.GetValue() + ", " + doc.DocRev.GetValue();
            }
            else
            {
                docIssueStr = docIssue.ToString();
            }

            return " " + this.Translator.LoadString("TEXT_GETID_DOCOBJCONN", docIssueStr, objStr);
        }

        /// <summary>
        /// Splits a KEY_REF on '^'. A value ending in '^' yields an empty last part, which matches
        /// none of the prefixes its callers test.
        /// </summary>
        private string[] GetObjectInfo(string keyValue)
        {
            string strSeparator = @"^";
            char[] separators = strSeparator.ToCharArray();
            string[] info = null;
            info = keyValue.Split(separators);
            return info;
        }

        /// <summary>
        /// Resolves a connection's object to its KEYA by parsing KEY_REF into a PlantObject and
        /// calling ObjectDriver.ExistObject.
        /// </summary>
        private string GetObjectKey(DocumentObjectConnection documentObjectConnection)
        {
            ObjectDriver objectDriver = new ObjectDriver(ElredorConnection);
            PlantObject plantObject = new PlantObject();

            string[] info = this.GetObjectInfo(documentObjectConnection.KeyRef.GetValue());


            for (int k = 0; k < info.Length; k++)
            {
                if (info[k].StartsWith("OBJECT_REVISION"))
                    plantObject.ObjectRevision.SetValue(info[k].Substring(16));
                else if (info[k].StartsWith("OBJECT_SQ"))
                    plantObject.ObjectSq.SetValue(double.Parse(info[k].Substring(10)));
                else if (info[k].StartsWith("PLT_SQ"))
                    plantObject.PltSq.SetValue(double.Parse(info[k].Substring(7)));
            }

            PlantObject key = null;

            try
            {
                // If the lookup throws, the connection's stored description is returned; if it
                // finds nothing, an empty string is returned.
                key = objectDriver.ExistObject(plantObject);
            }
            catch (Exception )
            {
                return documentObjectConnection.DocObjectDesc.GetValue();
            }

            if (key != null)
            {
                return key.Keya.GetValue();
            }

            return "";
        }

        /// <summary>
        /// Builds the KEY_VALUE form PltSq^ObjectSq^revision^; 3, 12 and A give 3^12^A^.
        /// </summary>
        private string CreateKeyValue(double pltSq, double objSq, string objectRev)
        {

            return pltSq.ToString() + "^" + objSq.ToString() + "^" + objectRev + "^";
        }

        /// <summary>
        /// Builds a condition for one page of document issues. Each row in the page becomes an AND
        /// of the four document fields, and the rows are ORed together.
        /// </summary>
        string CreateDocWhereCondition (ElredorDataTable docTab, int noOfRecs, int skipTimes)
        {
            string whereCondition = "LU_NAME like 'Plant%' AND LU_NAME != 'PlantArticle'";
            if (docTab.Count > 0)
            {
                whereCondition = whereCondition + " AND (";

                string docInSt = "";

                // The page starts at noOfRecs*skipTimes and ends noOfRecs rows later or at the
                // table's end. With 250 rows, noOfRecs 100 and skipTimes 2, the page is rows 200
                // to 249.
                int maxValue = noOfRecs * skipTimes;
                int maxCount = 0;

                if ((maxValue + noOfRecs) > docTab.Count)
                    maxCount = docTab.Count;
                else
                    maxCount = (maxValue + noOfRecs);

                for (int i = maxValue; i < maxCount; i++)
                {
                    string docClass = ((ElredorDataColumn)docTab.Rows[i].Columns["DOC_CLASS"]).GetValue(docTab.Rows[i]).ToString();
                    string docNo = ((ElredorDataColumn)docTab.Rows[i].Columns["DOC_NO"]).GetValue(docTab.Rows[i]).ToString();
                    string docSheet = ((ElredorDataColumn)docTab.Rows[i].Columns["DOC_SHEET"]).GetValue(docTab.Rows[i]).ToString();
                    string docRev = ((ElredorDataColumn)docTab.Rows[i].Columns["DOC_REV"]).GetValue(docTab.Rows[i]).ToString();

                    docClass = docClass.Contains("'") ? docClass.Replace("'", "''") : docClass;
                    docNo = docNo.Contains("'") ? docNo.Replace("'", "''") : docNo;
                    docSheet = docSheet.Contains("'") ? docSheet.Replace("'", "''") : docSheet;
                    docRev = docRev.Contains("'") ? docRev.Replace("'", "''") : docRev;

                    if (i.Equals(maxValue))
                        docInSt = docInSt + "(DOC_CLASS = '" + docClass + "' AND DOC_NO = '" + docNo + "' AND DOC_REV = '" + docRev + "' AND DOC_SHEET = '" + docSheet + "')";
                    else
                        docInSt = docInSt + " OR (DOC_CLASS = '" + docClass + "' AND DOC_NO = '" + docNo + "' AND DOC_REV = '" + docRev + "' AND DOC_SHEET = '" + docSheet + "')";
                }
                whereCondition = whereCondition + docInSt;

            }
            whereCondition = whereCondition + ")";
            return whereCondition;
        }

        /// <summary>
        /// Builds a condition that ORs the KEY_REF of every row in objTab inside one group.
        /// </summary>
        string CreateObjWhereCondition(ElredorDataTable objTab, int noOfRecs, int skipTimes)
        {
            string whereCondition = "LU_NAME like 'Plant%' AND LU_NAME != 'PlantArticle'";

            whereCondition = whereCondition + " AND (";

            if (objTab.Count > 0)
            {
                string objInStr = "";
                for (int i = 0; i < objTab.Count; i++)
                {
                    if (i.Equals(0))
                        objInStr = objInStr + "KEY_REF = '" + ((ElredorDataColumn)objTab.Rows[i].Columns["KEY_REF"]).GetValue(objTab.Rows[i]).ToString().Replace("'", "''") + "'";
                    else
                        objInStr = objInStr + " OR KEY_REF = '" + ((ElredorDataColumn)objTab.Rows[i].Columns["KEY_REF"]).GetValue(objTab.Rows[i]).ToString().Replace("'", "''") + "'";
                }
                whereCondition = whereCondition + objInStr;

            }
            whereCondition = whereCondition + ")";
            return whereCondition;
        }

        /// <summary>
        /// Gathers the records held in the Tag of the Object and DocumentIssue instances into two
        /// tables and passes them to ConstructCondition. A type with no instances contributes no
        /// rows.
        /// </summary>
        string CreateWhereCondition(BusinessObjectManager businessObjectManager, DatabaseSerialization serializer)
        {
            PlantObject plantObject;
            DocumentIssue docIssue;
            ElredorDataTable objectTab = new ElredorDataTable();
            ElredorDataTable docIssueTab = new ElredorDataTable();

            BusinessObjectInstance[] objectArr = businessObjectManager.BusinessObjects[AIBusinessObjectType.Object];
            BusinessObjectInstance[] docIssueArr = businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentIssue];
            if (objectArr != null)
            foreach (BusinessObjectInstance item in objectArr)
            {
                plantObject = (PlantObject)item.Tag;
                objectTab.Rows.Add(plantObject);
            }

            if (docIssueArr != null)
            foreach (BusinessObjectInstance item in docIssueArr)
            {
                docIssue = (DocumentIssue)item.Tag;
                docIssueTab.Rows.Add(docIssue);
            }

            return ConstructCondition(objectTab, docIssueTab, serializer);

        }

        /// <summary>
        /// Maps the one-letter codes F, R and L to FIXED, LATEST_RELEASED_REV and LATEST_REVISION;
        /// any other value gives an empty string.
        /// </summary>
        private string GetDBValue(string val)
        {
            switch (val)
            {
                case "F":
                    return "FIXED";
                case "R":
                    return "LATEST_RELEASED_REV";
                case "L":
                    return "LATEST_REVISION";
            }

            return "";
        }

        /// <summary>
        /// Fills docObjConn's document fields and builds the object key values for one instance to
        /// import. The document comes from the referenced DocumentIssue instance. When the GUID
        /// does not resolve, it comes from the 'class, number, sheet, revision' text that export
        /// writes.
        /// </summary>
        private DocReferenceKeyValues GetDocumentIssueAndKey(BusinessObjectManager businessObjectManager, BusinessObjectInstance docObjConnInstance, ref DocumentObjectConnection docObjConn)
        {
            BusinessObjectInstance docIssueInstance = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.DocumentIssue, docObjConnInstance.Properties["DocumentIssue"].Value.ToString());
            BusinessObjectInstance objectInstance = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.Object, docObjConnInstance.Properties["Object"].Value.ToString());
            DocReferenceKeyValues key = null;

            if (docIssueInstance != null)
            {
                docObjConn.DocClass.SetValue(docIssueInstance.Properties["Class"].Value.ToString());
                docObjConn.DocNo.SetValue(docIssueInstance.Properties["Number"].Value.ToString());
                docObjConn.DocSheet.SetValue(docIssueInstance.Properties["Sheet"].Value.ToString());
                docObjConn.DocRev.SetValue(docIssueInstance.Properties["Revision"].Value.ToString());
            }
            else
            {
                char[] split1 = { ',' };
                char[] split2 = { ' ' };
                String[] temp;

                // 'A, 100, 1, B' splits on commas into four parts, and trimming spaces gives A,
                // 100, 1 and B. Text with fewer than three commas makes the indexing below throw.
                temp = docObjConnInstance.Properties["DocumentIssue"].Value.ToString().Split(split1);

                docObjConn.DocClass.SetValue(temp[0].TrimEnd(split2).TrimStart(split2));
                docObjConn.DocNo.SetValue(temp[1].TrimEnd(split2).TrimStart(split2));
                docObjConn.DocSheet.SetValue(temp[2].TrimEnd(split2).TrimStart(split2));
                docObjConn.DocRev.SetValue(temp[3].TrimEnd(split2).TrimStart(split2));
            }

            if (objectInstance != null)
            {
                key = new DocReferenceKeyValues();

                // Key parts are uppercased and missing values for KEYA01 to KEYA10 become empty.
                // ClassName falls back to '*' when Class is null or empty.
                key.KeyA.SetValue(objectInstance.Properties["KeyA"].ToString().ToUpper());
                key.KeyA01.SetValue(objectInstance.Properties["KeyA01"].Value != null ? objectInstance.Properties["KeyA01"].ToString().ToUpper() : "");
                key.KeyA02.SetValue(objectInstance.Properties["KeyA02"].Value != null ? objectInstance.Properties["KeyA02"].ToString().ToUpper() : "");
                key.KeyA03.SetValue(objectInstance.Properties["KeyA03"].Value != null ? objectInstance.Properties["KeyA03"].ToString().ToUpper() : "");
                key.KeyA04.SetValue(objectInstance.Properties["KeyA04"].Value != null ? objectInstance.Properties["KeyA04"].ToString().ToUpper() : "");
                key.KeyA05.SetValue(objectInstance.Properties["KeyA05"].Value != null ? objectInstance.Properties["KeyA05"].ToString().ToUpper() : "");
                key.KeyA06.SetValue(objectInstance.Properties["KeyA06"].Value != null ? objectInstance.Properties["KeyA06"].ToString().ToUpper() : "");
                key.KeyA07.SetValue(objectInstance.Properties["KeyA07"].Value != null ? objectInstance.Properties["KeyA07"].ToString().ToUpper() : "");
                key.KeyA08.SetValue(objectInstance.Properties["KeyA08"].Value != null ? objectInstance.Properties["KeyA08"].ToString().ToUpper() : "");
                key.KeyA09.SetValue(objectInstance.Properties["KeyA09"].Value != null ? objectInstance.Properties["KeyA09"].ToString().ToUpper() : "");
                key.KeyA10.SetValue(objectInstance.Properties["KeyA10"].Value != null ? objectInstance.Properties["KeyA10"].ToString().ToUpper() : "");
                key.ClassName.SetValue(objectInstance.Properties["Class"].Value != null ? !objectInstance.Properties["Class"].Value.ToString().Equals("") ? objectInstance.Properties["Class"].Value.ToString() : "*" : "*");
            }
            else
            {
                // When the object does not resolve, the raw Object value is used as KEYA with an
                // empty class name.
                key = new DocReferenceKeyValues();

                key.KeyA.SetValue(docObjConnInstance.Properties["Object"].Value.ToString());
                key.ClassName.SetValue("");
            }

            return key;
        }

        /// <summary>
        /// Returns the cache filled by QueryDocObjConnections, or null before that method has run.
        /// </summary>
        public DocumentObjectConnectionTable DocObjConnsInAnalyzeImport
        {
            get
            {
                if (this.docObjConnsInAnalyzeImport != null)
                    return this.docObjConnsInAnalyzeImport;
                return null;
            }
        }

        /// <summary>
        /// Analyse the business object checking the meta information that can be found in a business object instance. For example, existing of deps, docs or the mandatory elements.
        /// </summary>
        /// <param name="paramValues">Collection of business object instance.</param>
        /// <param name="migrationDriver">Reference to the migration driver.</param>
        public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver, PlantPlant plant)
        {
            // A fresh record is set as BusinessObject for the checks below. this.docObjConn is
            // later reassigned to the found connection or to a new one.
            this.docObjConn = new DocumentObjectConnection();

            DocumentObjectConnection dockObjConnInPlant = null;

            this.BusinessObject = this.docObjConn;

            // The identifier is built once from the raw references and again below, after the
            // references have been rewritten to readable text.
            this.Identifier = this.GetIdentifier(paramValues, migrationDriver);

            if (this.CheckMandatoryValues(paramValues))
            {
                string objectID, docIssueID;

                PlantObject plantObject = null;

                docIssueID = ((Hashtable)paramValues["Instance"])["DocumentIssue"].ToString();
                objectID = ((Hashtable)paramValues["Instance"])["Object"].ToString();

                // With a resolvable document, its DocumentIssue entry is rewritten to readable
                // text. The object is then resolved either from the migration set or through
                // Analyze_ExistDocumentObjectConnection.
                if (this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.DocumentIssue, docIssueID, true))
                {
                    DocumentIssue doc = ((Array)migrationDriver.InstanceObjects[docIssueID]).GetValue(2) as DocumentIssue;

                    ((Hashtable)paramValues["Instance"])["DocumentIssue"] = doc.DocClass.GetValue() + ", " + doc.DocNo.GetValue() + ", " + doc.DocSheet.GetValue() + ", " + doc.DocRev.GetValue();

                    if (this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Object, objectID, true))
                    {
                        plantObject = ((Array)migrationDriver.InstanceObjects[objectID]).GetValue(2) as PlantObject;
                        ((Hashtable)paramValues["Instance"])["Object"] = plantObject.Keya.GetValue();
                        
                        // A null result means no stored connection matches, and this is reported
                        // below as a new connection.
                        this.docObjConn = this.ExistDocumentObjectConnection(doc.DocClass.GetValue(), doc.DocNo.GetValue(), doc.DocSheet.GetValue(), doc.DocRev.GetValue(), this.CreateKeyValue(plantObject.PltSq.GetValue(0), plantObject.ObjectSq.GetValue(0), plantObject.ObjectRevision.GetValue()));
                    }
                    else
                    {
                        // A failure to find the object ends the analysis of this instance: the two
                        // known exceptions are reported as warnings, and any other exception ends
                        // it silently.
                        try
                        {
                            this.docObjConn = this.Analyze_ExistDocumentObjectConnection(plant, docIssueID, objectID, migrationDriver, doc, ref plantObject, ref dockObjConnInPlant);
                        }
                        catch (InvalidPlantObjectException e)
                        {
                            this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentObjectConnection.ToString()), ((ExceptionGeneral)e).ExceptionMessage);
                            return;
                        }
                        catch (InvalidGUIDException e)
                        {
                            this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentObjectConnection.ToString()), ((ExceptionGeneral)e).ExceptionMessage +" is an Invalid "+ e.BusinessObjectType+" Reference!");
                            return;
                        }
                        catch (Exception )
                        {
                            return;
                        }
                    }

                    // ConvertBoolValues runs on paramValues before the stored connection's
                    // properties are analysed.
                    this.ConvertBoolValues(paramValues);

                    if (this.docObjConn == null)
                    {
                        this.docObjConn = new DocumentObjectConnection();
                        // plantObject is set on both resolution paths above, so its KEYA can be
                        // named in the message.
                        this.OnAnalyzeImportStateMessage(AnalyzeMessageState.New, this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentObjectConnection.ToString()), this.Translator.LoadString("TEXT_AI_NEW_DOCOBJ_IMPORTED", this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentObjectConnection.ToString()), plantObject.Keya.GetValue(), doc.DocNo.GetValue()));
                        return;
                    }
                    else
                    {
                        this.Identifier = this.GetIdentifier(paramValues, migrationDriver);
                        base.AnalyseInstanceProperties(this.docObjConn, paramValues, migrationDriver, AIBusinessObjectType.DocumentObjectConnection);
                    }
                }
                else
                {
                    // Without a resolvable document the connection is not analysed further, and a
                    // warning is raised only when the object resolves.
                    if (this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Object, objectID, true))
                    {
                        plantObject = ((Array)migrationDriver.InstanceObjects[objectID]).GetValue(2) as PlantObject;
                        this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentObjectConnection.ToString()), this.Translator.LoadString("TEXT_AI_DOC_ART_WIllNOTIMPORT", this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentObjectConnection.ToString()), AIBusinessObjectType.DocumentIssue.ToString(), docIssueID, AIBusinessObjectType.PlantObject.ToString(), plantObject.Keya.GetValue()));
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Driver for Document Object Connection.
        /// </summary>
        /// <param name="connection">To get activity context</param>
        public DocumentObjectConnectionDriver(ElredorConnection Connection) : base(Connection)
        {
            // Both management interfaces come from one ServerInterface built on the base class's
            // ActivityContext.
            this.serverInterface = new Weltador.Application.DocumentManagement.ServerInterface(this.ActivityContext);
            this.documentObjectConnectionManagement = serverInterface.DocumentObjectConnectionManagement;
            this.docActivitiesManagement = serverInterface.DocumentOperationsManagement;
        }

        Weltador.Application.DocumentManagement.ServerInterface serverInterface;
        private IDocumentObjectConnectionManagement documentObjectConnectionManagement;
        IDocumentOperationsManagement docActivitiesManagement;
        /// <summary>
        /// The record under analysis in AnalyzeImport, reassigned to the found connection or to a
        /// new one.
        /// </summary>
        DocumentObjectConnection docObjConn;
        /// <summary>
        /// Set by GetDocIssueCondition.
        /// </summary>
        string docIssueCond = "";
        /// <summary>
        /// Distinct KEY_REFs from the last export query, read by GetObjectKeys during Serialize.
        /// </summary>
        ArrayList objKeyRefs = new ArrayList();
        /// <summary>
        /// KEY_REF-to-KEYA map, used on export when an object has no exported instance.
        /// </summary>
        Hashtable objKeys = new Hashtable();

        /// <summary>
        /// Connections queried for analysis; null until QueryDocObjConnections runs.
        /// </summary>
        DocumentObjectConnectionTable docObjConnsInAnalyzeImport;

        /// <summary>
        /// Plant objects outside the migration set, filled by QueryObjectsForAnalyzeImport.
        /// </summary>
        PlantObjectTable objectsNotExportedForImport;
    }
}
