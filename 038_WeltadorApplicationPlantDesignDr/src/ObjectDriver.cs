/*
 * Moves plant design objects between the plant object management service and the in-memory
 * business object model, in both directions, and pre-checks incoming records for an import
 * analysis. Export runs Serialize, which selects rows by a filter or by walking a function or
 * location tree, pages them into instances and then adds one relation per filled reference key.
 * Import runs Deserialize, which sends instances in batches of ten to ImportPlantObjects, maps
 * result rows back to instances and then resolves and saves relations. Analysis needs
 * GetKeyAValuesForObjectsImported, then QueryObjects(double, double), before AnalyzeImport can
 * match records in memory.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Collections.Generic;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Exceptions;

namespace Weltador.Application.PlantDesign.Driver
{
   /// <summary>
   /// Uses inherited state from DriverBase: ActivityContext, Options, ElredorConnection, MaxRows,
   /// DevideQueryIn, SkipRows, BusinessObject and Identifier are not declared in this class. One
   /// instance keeps its parent caches for its whole life, so a key looked up once is not queried
   /// again by later relation handling.
   /// </summary>
   public class ObjectDriver : DriverBase
   {
      // Fields
      Weltador.Application.PlantDesignManagement.ServerInterface serverInterface;
      /// <summary>
      /// Service object behind the plant object queries, imports, saves, site lookups and state
      /// changes; the tree export and Count use the inherited SQL helpers instead.
      /// </summary>
      Weltador.Application.PlantDesignManagement.IPlantObjectManagement objectManagement;
      /// <summary>
      /// Cache from a target key to the plant object CheckExistPlantObject found for it. A miss is
      /// stored as a null value, so Contains is true afterwards and a missing parent is queried
      /// only once per driver.
      /// </summary>
      Hashtable parentObjectsByKeya;
      /// <summary>
      /// Same cache for design parts, filled by CheckExistDesignPart; null results are stored as
      /// well, so a missing part is looked up only once.
      /// </summary>
      Hashtable parentDesignPartsByKeya;
      /// <summary>
      /// Set by Serialize and Deserialize from the serializer's job driver. GetSite and
      /// DeserializeObjectRelation read it without a null check, so they work only after one of
      /// those two methods has run.
      /// </summary>
      JobDriver jobDriver;
      /// <summary>
      /// Filled by Count with a fixed column projection of the matching PLANT_OBJECT rows and
      /// exposed as AnalyseExecuteResults; it stays null until Count runs.
      /// </summary>
      ElredorDataTable queriedRecordsForAnalyse;
      /// <summary>
      /// Object handled by the latest AnalyzeImport call, exposed as DesignObject.
      /// </summary>
      PlantObject plantObj;
      /// <summary>
      /// Rows loaded by QueryObjects(double, double) for all key values of an analysis;
      /// ExistObject(double, double, string) scans it in memory instead of asking the service.
      /// </summary>
      PlantObjectTable objectsInAnalyzeImport;
      /// <summary>
      /// Maps each ObjectID to the key value the service computed, filled by
      /// GetKeyAValuesForObjectsImported. It is null until that call, and AnalyzeImport and
      /// QueryObjects(double, double) index into it directly, so that call must come first.
      /// </summary>
      Hashtable keyAValuesForAnalyzeImport;

      /// <summary>
      /// Builds the service from the inherited ActivityContext; the connection is handed to
      /// DriverBase and is used later by CheckExistDesignPart and the SQL helpers.
      /// </summary>
      internal ObjectDriver(ElredorConnection Connection) :
         base(Connection)
      {
         serverInterface = new ServerInterface(ActivityContext);
         objectManagement = serverInterface.PlantObjectManagement;
         // Both caches start empty and are never cleared in this class, so their entries last as
         // long as the driver.
         parentObjectsByKeya = new Hashtable();
         parentDesignPartsByKeya = new Hashtable();
      }

      /// <summary>
      /// Exports the plant's design objects. Returns false when the DesignObject export is not
      /// selected or no record matches, true otherwise. Rows are read in pages, each becomes a
      /// BusinessObjectInstance whose Tag keeps the source row, and relations are added only after
      /// all pages, because relation targets are looked up among the instances created here.
      /// </summary>
      internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
      {
         serializer.OnCheckingAbort();
         // ExportBusinessObject decides whether this type is part of the job; when it returns
         // false nothing is counted, queried or added.
         if (!this.ExportBusinessObject((JobDriver)serializer.JobDriver, "DesignObject"))
            return false;
         serializer.OnSerializationProgress(AIBusinessObjectType.Object);
         // The plant must already be serialized: its instance's Tag is cast to PlantPlant and
         // supplies StdSq and PltSq for the filter.
         PlantPlant plant = (PlantPlant)serializer.PlantInstance.Tag;
         // Schema type used for every instance created in the loop.
         AIBusinessObject businessObject = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.Object];
         jobDriver = (JobDriver)serializer.JobDriver;
         PlantObject plantObject = new PlantObject();
         // Aggregate and array columns are dropped from the result so page queries return only
         // plain columns; the same object later carries the filter condition GetQueryRecord
         // attaches.
         plantObject = (PlantObject)excludeAllAggregates(plantObject);
         // "False" or an empty value selects the flat filter export; any other value, not only
         // "True", selects the tree export.
         string treeExport = jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT");
         string strQueryRecord = "";
         ElredorDataTable objStrucTable = null;
         if (treeExport.Equals("False") || treeExport.Equals(""))
         {
            // Besides the where text, this call attaches the combined condition to plantObject,
            // which is what QueryPlantObjects uses for each page. The text always starts with the
            // std_sq part, so it is never empty on this path.
            strQueryRecord = GetQueryRecord(serializer, plant, plantObject);
         }
         else
         {
            ElredorCondition condition = null;
            // The whole tree is built at once into an in-memory table; paging later only slices
            // it.
            objStrucTable = this.GetObjectStructure(jobDriver, condition);
         }

         // An empty strQueryRecord marks the tree path, so the count is the table size; on the
         // flat path Count also fills queriedRecordsForAnalyse. Example: a tree of 37 rows gives
         // RecordCount 37 without any extra query.
         long RecordCount = strQueryRecord.Equals("") ? objStrucTable.Count : Count(strQueryRecord);
         // With nothing to export the method returns false and no relations are built.
         if (RecordCount == 0)
            return false;

         // The loop pages with DevideQueryIn, MaxRows and SkipRows(i) after this call has been
         // given the record count; FinalizeDevidedQuery ends the sequence after the last page.
         InitializeDevidedQuery(serializer, RecordCount);

         for (int i = 0; i < DevideQueryIn; i++)
         {
            // Tree path: ConvertDataToObjectTable copies a slice of the already loaded table. Flat
            // path: the service is queried with MaxRows and the page's skip value, using the
            // condition attached to plantObject.
            PlantObjectTable objectTable = strQueryRecord.Equals("") ?
                ConvertDataToObjectTable(objStrucTable, MaxRows, this.SkipRows(i)) :
                QueryPlantObjects(plantObject, MaxRows, this.SkipRows(i));
            // A null page comes from QueryPlantObjects after it logged an exception; that page is
            // skipped and the others still export.
            if (objectTable == null)
               continue;

            foreach (PlantObject plantObjectDatarow in objectTable.Rows)
            {
               // One instance per row; Plant points to the plant instance's ID, which PlantIsValid
               // compares on a later import.
               BusinessObjectInstance objectInstance = new BusinessObjectInstance(businessObject);
               objectInstance.Properties["Plant"].Value = serializer.PlantInstance.BusinessObjectID;
               // Redesign applies only when the job's RE_DESIGN is "True" and the row's state is
               // "Completed"; every other row is exported exactly as read.
               if (jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "RE_DESIGN").Equals("True") && plantObjectDatarow.Objstate.GetValue().Equals("Completed"))
               {
                  // Only IN_OPERATION and OUT_OF_OPERATION rows are switched; a completed row with
                  // another operational status falls to the plain export branch.
                  if (plantObjectDatarow.OperationalStatus.GetValue().Equals("IN_OPERATION") ||
                     plantObjectDatarow.OperationalStatus.GetValue().Equals("OUT_OF_OPERATION"))
                  {
                     // Set_Re_Design logs failures instead of throwing, so the re-query runs even
                     // when the state change failed and then exports whatever state the row has.
                     this.Set_Re_Design(plantObjectDatarow);
                     // The row is read again by PltSq, ObjectSq and ObjectRevision so the exported
                     // status and state are the ones after the switch; the first returned row is
                     // taken.
                     PlantObject plantObjTempWithObjId = this.QueryObject(plantObjectDatarow.PltSq.GetValue(0), plantObjectDatarow.ObjectSq.GetValue(0), plantObjectDatarow.ObjectRevision.GetValue());
                     InitializeColumnProperties(objectInstance, plantObjTempWithObjId);
                     objectInstance.Properties["OperationalStatus"].Value = this.DecodeOperationalStatus(plantObjTempWithObjId.OperationalStatus.GetValue());
                     objectInstance.Properties["Status"].Value = plantObjTempWithObjId.Objstate.GetValue();
                     // Tag must hold the PlantObject: SerializeObjectRelations casts it back to
                     // read the reference keys.
                     objectInstance.Tag = plantObjTempWithObjId;
                  }
                  else
                  {
                     InitializeColumnProperties(objectInstance, plantObjectDatarow);
                     objectInstance.Properties["OperationalStatus"].Value = this.DecodeOperationalStatus(plantObjectDatarow.OperationalStatus.GetValue());
                     objectInstance.Properties["Status"].Value = plantObjectDatarow.Objstate.GetValue();
                     objectInstance.Tag = plantObjectDatarow;
                  }
               }
               else
               {
                  InitializeColumnProperties(objectInstance, plantObjectDatarow);
                  objectInstance.Properties["OperationalStatus"].Value = this.DecodeOperationalStatus(plantObjectDatarow.OperationalStatus.GetValue());
                  objectInstance.Properties["Status"].Value = plantObjectDatarow.Objstate.GetValue();
                  objectInstance.Tag = plantObjectDatarow;
               }
               // The serializer's lookup tables are keyed by the original row's KeyRef and by its
               // ObjectSq as text, e.g. ObjectSq 1234 gives "1234", even when the instance carries
               // the re-queried row.
               serializer.ObjectsByKeyRef.Add(plantObjectDatarow.KeyRef.GetValue(), objectInstance);
               serializer.ObjectsByObjectSeq.Add(plantObjectDatarow.ObjectSq.GetValue(0).ToString(), objectInstance);
               // Added to the manager so FindGUIDForObject can find it as a relation target.
               businessObjectManager.BusinessObjects.Add(objectInstance);
            } //End foreach  
         }//end for 

         FinalizeDevidedQuery();

         // Runs after all pages because a relation target may be an object from a later page;
         // FindGUIDForObject searches the manager's whole list.
         SerializeObjectRelations(serializer, businessObjectManager);
        
         return true;
      }

      /// <summary>
      /// Adds one relation instance per filled reference key of each exported object: seven keys
      /// point to other design objects and ArticleKeya points to an article. Targets are resolved
      /// by KeyA among instances already in the manager, so this must run after every object has
      /// been added.
      /// </summary>
      private void SerializeObjectRelations(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
      {
         PlantObject plantObject;
         BusinessObjectInstance instance;

         BusinessObjectInstance[] objectInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.Object];
         // No exported objects means no relations; the sub-progress is then never started.
         if (objectInstances == null)
            return;
         // Sub-progress is sized by object count, not relation count: one step per object however
         // many keys it has.
         serializer.OnSubSerializationStart(objectInstances.Length);
         for (long n = 0; n < objectInstances.Length; n++)
         {
            serializer.OnSubSerializationProgress(AIBusinessObjectType.Object);
            instance = objectInstances[n];
            // The cast relies on Serialize having put a PlantObject into every Object instance's
            // Tag.
            plantObject = (PlantObject)instance.Tag;

            // Each key is checked for null first, so an object without a reference of a kind gets
            // no relation of that kind; at most eight relations per object.
            if (!plantObject.FunctionKeya.IsNull)
            {
               this.SerializeObjectRelation(businessObjectManager, instance, plantObject, AIBusinessObjectType.ObjectFunction, plantObject.FunctionKeya.GetValue(), true);
            }

            if (!plantObject.LocationKeya.IsNull)
            {
               this.SerializeObjectRelation(businessObjectManager, instance, plantObject, AIBusinessObjectType.ObjectLocation, plantObject.LocationKeya.GetValue(), true);
            }

            if (!plantObject.ProcessKeya.IsNull)
            {
               this.SerializeObjectRelation(businessObjectManager, instance, plantObject, AIBusinessObjectType.ObjectProcess, plantObject.ProcessKeya.GetValue(), true);
            }

            if (!plantObject.FromKeya.IsNull)
            {
               this.SerializeObjectRelation(businessObjectManager, instance, plantObject, AIBusinessObjectType.ObjectFrom, plantObject.FromKeya.GetValue(), true);
            
            }

            if (!plantObject.ToKeya.IsNull)
            {
               this.SerializeObjectRelation(businessObjectManager, instance, plantObject, AIBusinessObjectType.ObjectTo, plantObject.ToKeya.GetValue(), true);
            }

            if (!plantObject.LoopKeya.IsNull)
            {
               this.SerializeObjectRelation(businessObjectManager, instance, plantObject, AIBusinessObjectType.ObjectLoop, plantObject.LoopKeya.GetValue(), true);
            }

            if (!plantObject.PipeKeya.IsNull)
            {
               this.SerializeObjectRelation(businessObjectManager, instance, plantObject, AIBusinessObjectType.ObjectPipe, plantObject.PipeKeya.GetValue(), true);
            }

            if (!plantObject.ArticleKeya.IsNull)
            {
               // false routes the lookup to Article instances instead of Object instances.
               this.SerializeObjectRelation(businessObjectManager, instance, plantObject, AIBusinessObjectType.ObjectDesignPart, plantObject.ArticleKeya.GetValue(), false);
            }
         }
         serializer.OnSubSerializationFinnish();
      }

      /// <summary>
      /// Creates one relation from instance to the instance whose KeyA equals relatedKeya; isObject
      /// chooses whether targets are searched among Object or Article instances. The relation is
      /// added to the manager whatever the lookup returns.
      /// </summary>
      private void SerializeObjectRelation(
         BusinessObjectManager businessObjectManager, 
         BusinessObjectInstance instance, 
         PlantObject plantObject, 
         AIBusinessObjectType type,
         string relatedKeya, 
         bool isObject
         )
      {
         // Relation schema for the given type, cast to AIBusinessObjectRelation for the new
         // instance.
         AIBusinessObject businessObject = businessObjectManager.Schema.BusinessObjectRelations[type];
         
         BusinessObjectRelationInstance objectInstance = new BusinessObjectRelationInstance(businessObject as AIBusinessObjectRelation);
         // The source instance's column properties are filled again from its row on each call, so
         // an object with several relations repeats this work.
         this.InitializeColumnProperties(instance, plantObject);
         // Source is the object's own ID; Target comes from the lookup by KeyA.
         objectInstance.Source.Value = instance.BusinessObjectID;
         if (isObject)
         {
            objectInstance.Target.Value = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.Object, "KeyA", relatedKeya, relatedKeya);
         }
         else
         {
            objectInstance.Target.Value = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.Article, "KeyA", relatedKeya, relatedKeya);
         }
         businessObjectManager.BusinessObjectRelations.Add(objectInstance);
      }

      /// <summary>
      /// Imports design objects into the plant. Returns false when the DesignObject import is not
      /// checked, there are no object instances or no plant instance, or ImportPlantObjects throws;
      /// otherwise true. Instances are filtered, turned into rows, de-duplicated per batch of ten,
      /// sent to the service, and the returned rows are mapped back to set each instance's
      /// ImportState and Tag before relations are resolved.
      /// </summary>
      internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
      {
         serializer.OnCheckingAbort();
         if (!this.BusinessObjectChecked((JobDriver)serializer.JobDriver, "DesignObject", "IMPORT"))
            return false;

         // Nothing to import ends the method with false; DeserializeObjectRelations relies on this
         // check, since it does not test the array for null.
         BusinessObjectInstance[] objectInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.Object];
         if (objectInstances == null)
            return false;
         serializer.OnSerializationProgress(AIBusinessObjectType.Object);
         jobDriver = (JobDriver)serializer.JobDriver;
         // PlantInstance must be serialized before objects; without it the method returns false.
         BusinessObjectInstance plantInstance = serializer.PlantInstance;
         if (plantInstance == null)
            return false;
         // StdSq and PltSq of the target plant become part of every row prepared below.
         PlantPlant plant = (PlantPlant)plantInstance.Tag;
         double pltSq = plant.PltSq.GetValue(0);
         double stdSq = plant.StdSq.GetValue(0);
         // Runs before the PlantIsValid checks: when the job's PLANT_NAME equals the plant
         // instance's name, every object is repointed to this plant, so none is then dropped for a
         // wrong plant reference.
         this.SetNewPlant(jobDriver, plantInstance, objectInstances);
         serializer.OnSubSerializationStart(objectInstances.Length);
         AIBusinessObject pltObjectType = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.Plant];

         // Empty job values count as "False". Both strings are passed by reference to
         // ImportPlantObjects, so one batch's call may change the value the next batch sends.
         string reDesign = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "RE_DESIGN").Equals("") ? "False" : jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "RE_DESIGN");
         string complete = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "COMPLETE").Equals("") ? "False" : jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "COMPLETE");

         PlantObjectTable tableToImport = null;
         // Per batch: composite key text to the absolute index of the instance in objectInstances,
         // used both to reject duplicates and to map returned rows back.
         Hashtable idxObjectList = new Hashtable();
         PlantObject plantObjectToWork = null;

         // MaxRows is forced to 10 so every import call carries at most ten rows; the saved value
         // is put back after the loop.
         int maxRows = serializer.MaxRows;
         serializer.MaxRows = 10;
         // Batches are sized from the instance count with the MaxRows of 10 set just before.
         InitializeDevidedQuery(serializer, objectInstances.Length);

         for (int i = 0; i < DevideQueryIn; i++)
         {
            serializer.OnSubSerializationProgress(AIBusinessObjectType.Object);

            // idxObjects is parallel to tableToImport: position n holds the display key of the
            // n-th row sent, and service log IDs index into it.
            ArrayList idxObjects = new ArrayList();
            idxObjectList.Clear();
            tableToImport = new PlantObjectTable();

            // The end index is exclusive; the last batch runs to the array end so a remainder is
            // not lost. Example: if DevideQueryIn is 3 for 25 instances, the batches are 0-9,
            // 10-19 and 20-24.
            int index2 = serializer.MaxRows * (i + 1);
            if (i.Equals(DevideQueryIn - 1))
            {
               index2 = objectInstances.Length;
            }

            for (int x = serializer.MaxRows * i; x < index2; x++)
            {
               BusinessObjectInstance objectInstance = objectInstances[x];

               // Instances whose Plant is not this plant's ID are logged by PlantIsValid and left
               // without an import state change.
               if (this.PlantIsValid(plantInstance, objectInstance) == false)
                  continue;

               // Copies KeyA into an empty KeyA01, and KeyB into an empty KeyB01, before the row
               // is built.
               this.UpdateKeyFields(objectInstance);

               // Returns null only when both KeyA and KeyA01 are empty; otherwise a row with
               // StdSq, PltSq and either the uppercased Keya or the KeyA01 to KeyA10 parts.
               plantObjectToWork = PreparePlantObject(stdSq, pltSq, objectInstance);

               if (plantObjectToWork == null)
               {
                  // A plantObject needs at least keya or some keyaxx
                  objectInstance.ImportState = AIBusinessObjectImportState.Conflicted;
                  continue;
               }

               // InitializeEntity copies the instance's values into the row before the site rule
               // is applied.
               this.InitializeEntity(plantObjectToWork, objectInstance);
               bool isNewRecordEmptySite = false;
               // Called with isNewRecord false, so under the clearing rules the row is treated as
               // existing and its Site is reset rather than flagged.
               plantObjectToWork = this.GetSite(plantObjectToWork, objectInstance, false, ref isNewRecordEmptySite);

               // Duplicate key: StdSq-PltSq-ClassName-(Keya01-...-Keya10). Example: StdSq 1, PltSq
               // 2, class P, Keya01 A and the rest empty gives "1-2-P-(A---------)". Keya itself
               // is not part of it, so rows that differ only in Keya count as duplicates here.
               if (!idxObjectList.Contains(plantObjectToWork.StdSq.GetValue(0).ToString() + "-" +
                  plantObjectToWork.PltSq.GetValue(0).ToString() + "-" +
                  plantObjectToWork.ClassName.GetValue() + "-(" +
                  plantObjectToWork.Keya01.GetValue() + "-" + plantObjectToWork.Keya02.GetValue() + "-" + plantObjectToWork.Keya03.GetValue() + "-" + plantObjectToWork.Keya04.GetValue() + "-" +
                  plantObjectToWork.Keya05.GetValue() + "-" + plantObjectToWork.Keya06.GetValue() + "-" + plantObjectToWork.Keya07.GetValue() + "-" + plantObjectToWork.Keya08.GetValue() + "-" +
                  plantObjectToWork.Keya09.GetValue() + "-" + plantObjectToWork.Keya10.GetValue() + ")"))
               {
                  tableToImport.Add(plantObjectToWork);
                  // Display key for log messages: StdSq, separator, PltSq, separator, then Keya,
                  // or the joined Keya01 to Keya10 parts when Keya is empty.
                  idxObjects.Add(plantObjectToWork.StdSq.GetValue(0) + "AIIMIMPKEYSEP" + plantObjectToWork.PltSq.GetValue(0) + "AIIMIMPKEYSEP" +
                     (plantObjectToWork.Keya.GetValue().Equals("") ? plantObjectToWork.Keya01.GetValue() + "-" + plantObjectToWork.Keya02.GetValue() + "-" + plantObjectToWork.Keya03.GetValue() + "-" + plantObjectToWork.Keya04.GetValue() + "-" +
                     plantObjectToWork.Keya05.GetValue() + "-" + plantObjectToWork.Keya06.GetValue() + "-" + plantObjectToWork.Keya07.GetValue() + "-" + plantObjectToWork.Keya08.GetValue() + "-" +
                     plantObjectToWork.Keya09.GetValue() + "-" + plantObjectToWork.Keya10.GetValue() : plantObjectToWork.Keya.GetValue()));
                  // Stores x, the index into objectInstances rather than the position in this
                  // batch, so mapping back needs no offset.
                  idxObjectList.Add(plantObjectToWork.StdSq.GetValue(0).ToString() + "-" +
                     plantObjectToWork.PltSq.GetValue(0).ToString() + "-" +
                     plantObjectToWork.ClassName.GetValue() + "-(" +
                     plantObjectToWork.Keya01.GetValue() + "-" + plantObjectToWork.Keya02.GetValue() + "-" + plantObjectToWork.Keya03.GetValue() + "-" + plantObjectToWork.Keya04.GetValue() + "-" +
                     plantObjectToWork.Keya05.GetValue() + "-" + plantObjectToWork.Keya06.GetValue() + "-" + plantObjectToWork.Keya07.GetValue() + "-" + plantObjectToWork.Keya08.GetValue() + "-" +
                     plantObjectToWork.Keya09.GetValue() + "-" + plantObjectToWork.Keya10.GetValue() + ")", x);
               }
               else
               {
                  // A second instance with the same key in this batch is logged, marked Conflicted
                  // and not sent.
                  LogManager.Instance().LogWarning(LogFlow.Import, LogType.WriteToLogFile, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("BusinessObjectType.DesignObject"), plantObjectToWork.Keya.GetValue()));
                  objectInstance.ImportState = AIBusinessObjectImportState.Conflicted;
               }
            }
            //Save objects
            PlantObjectTable existingRecords = null;
            LogTable logs = new LogTable();
            // A copy of the rows taken before the call, since tableToImport is passed by reference
            // and may come back as a different table; the catch path below reads this copy at the
            // same position.
            PlantObjectTable backUpTable = new PlantObjectTable();
            backUpTable.LoadDataTable(tableToImport);
            try
            {
               // Rows, logs and both flags are passed by reference; afterwards tableToImport holds
               // the service's result rows and logs holds its messages.
               objectManagement.ImportPlantObjects(ref tableToImport, ref logs, ref reDesign, ref complete);
            }
            catch (Exception e)
            {
               // Any service exception ends the whole import with false: later batches and
               // relation handling are skipped.
               LogManager.Instance().LogError(LogFlow.Import, LogType.WriteToLogFile, e);
               return false;
            }

            existingRecords = tableToImport;
            // Only logs with a non-empty message are reported; LogID is parsed as the row's
            // position in this batch and picks the display key from idxObjects.
            foreach (Weltador.Application.PlantDesignManagement.Log log in logs)
            {
               if (!log.Message.GetValue().Equals(""))
               {
                  //Log Error
                  LogManager.Instance().LogError(LogFlow.Import, LogType.WriteToLogFile, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.Object"), this.GetDisplayKeyValue(AIBusinessObjectType.Object, idxObjects[int.Parse(log.LogID.GetValue())].ToString())), new Exception(log.Message.GetValue()));
               }
            }
            // Each returned row is matched to its instance, first by the composite key and
            // otherwise by position.
            if (existingRecords != null)
            {
               BusinessObjectInstance[] items = businessObjectManager.BusinessObjects[AIBusinessObjectType.Object];
               for (int x = 0; x < existingRecords.Count; x++)
               {
                  plantObjectToWork = existingRecords[x];
                  try
                  {
                     int workingIndex;
                     try
                     {
                        // The key is rebuilt from the returned row; it matches when the service
                        // kept StdSq, PltSq, ClassName and the Keya parts unchanged.
                        if (idxObjectList.ContainsKey(plantObjectToWork.StdSq.GetValue(0).ToString() + "-" +
                           plantObjectToWork.PltSq.GetValue(0).ToString() + "-" +
                           plantObjectToWork.ClassName.GetValue() + "-(" +
                           plantObjectToWork.Keya01.GetValue() + "-" + plantObjectToWork.Keya02.GetValue() + "-" + plantObjectToWork.Keya03.GetValue() + "-" + plantObjectToWork.Keya04.GetValue() + "-" +
                           plantObjectToWork.Keya05.GetValue() + "-" + plantObjectToWork.Keya06.GetValue() + "-" + plantObjectToWork.Keya07.GetValue() + "-" + plantObjectToWork.Keya08.GetValue() + "-" +
                           plantObjectToWork.Keya09.GetValue() + "-" + plantObjectToWork.Keya10.GetValue() + ")"))
                        {
                           workingIndex = (int)idxObjectList[plantObjectToWork.StdSq.GetValue(0).ToString() + "-" +
                           plantObjectToWork.PltSq.GetValue(0).ToString() + "-" +
                           plantObjectToWork.ClassName.GetValue() + "-(" +
                           plantObjectToWork.Keya01.GetValue() + "-" + plantObjectToWork.Keya02.GetValue() + "-" + plantObjectToWork.Keya03.GetValue() + "-" + plantObjectToWork.Keya04.GetValue() + "-" +
                           plantObjectToWork.Keya05.GetValue() + "-" + plantObjectToWork.Keya06.GetValue() + "-" + plantObjectToWork.Keya07.GetValue() + "-" + plantObjectToWork.Keya08.GetValue() + "-" +
                           plantObjectToWork.Keya09.GetValue() + "-" + plantObjectToWork.Keya10.GetValue() + ")"];
                        }
                        else
                        {
                           // The fallback by position assumes the result keeps the batch order.
                           // Example: batch i 2, MaxRows 10, row x 3 gives index 23. The row's key
                           // values differed, so a warning names the instance's KeyA and the row's
                           // Keya.
                           workingIndex = i * serializer.MaxRows + x;
                           // the specified record is exists or modified for some operations pass IDs
                           LogManager.Instance().LogWarning(LogFlow.Import, LogType.WriteToLogFile, Translator.LoadString("TEXT_WARNING_BO_IMPORT", Translator.LoadString("BusinessObjectType.DesignObject"), plantObjectToWork.Keya.GetValue()), Translator.LoadString("TEXT_WARNING_CHG_KEYVALS", items[workingIndex].Properties["KeyA"].ToString(), plantObjectToWork.Keya.GetValue()));

                           BusinessObjectInstance checkingConflictItem = items[workingIndex];
                           // Instance columns are refreshed from the returned row before its state
                           // is set.
                           this.InitializeColumnProperties(checkingConflictItem, plantObjectToWork);
                           // Added rows become New and are tagged so relations and SetCompleted
                           // use them; Modified or Unchanged rows become Conflicted.
                           if (plantObjectToWork.RowState.Equals(ElredorDataRowState.Added))
                           {
                              checkingConflictItem.ImportState = AIBusinessObjectImportState.New;
                              checkingConflictItem.Tag = plantObjectToWork;
                           }
                           else if (plantObjectToWork.RowState.Equals(ElredorDataRowState.Modified) || plantObjectToWork.RowState.Equals(ElredorDataRowState.Unchanged))
                           {
                              checkingConflictItem.ImportState = AIBusinessObjectImportState.Conflicted;
                           }
                           // Skips the normal update, as this instance has already been handled.
                           continue;
                        }
                     }
                     catch (Exception)
                     {
                        // Any exception in the lookup, such as an index outside the instance
                        // array, logs a missing-value error for this row and moves on.
                        LogManager.Instance().LogError(LogFlow.Import, LogType.WriteToLogFile, Translator.LoadString("TEXT_ERROR_BO_IMPORT", Translator.LoadString("BusinessObjectType.DesignObject"), plantObjectToWork.Keya.GetValue()), new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", Translator.LoadString("BusinessObjectType.DesignObject"))));
                        continue;
                     }

                     // Added rows mark the instance New and copy back the service's Keya, decoded
                     // operational status and state; Tag is set so DeserializeObjectRelations will
                     // process the object.
                     BusinessObjectInstance objectInstance = items[workingIndex];
                     if (plantObjectToWork.RowState.Equals(ElredorDataRowState.Added))
                     {
                        objectInstance.Properties["KeyA"].Value = plantObjectToWork.Keya.GetValue();
                        objectInstance.Properties["OperationalStatus"].Value = this.DecodeOperationalStatus(plantObjectToWork.OperationalStatus.GetValue());
                        objectInstance.Properties["Status"].Value = plantObjectToWork.Objstate.GetValue();
                        objectInstance.ImportState = AIBusinessObjectImportState.New;
                        objectInstance.Tag = plantObjectToWork;
                     }
                     else if (plantObjectToWork.RowState.Equals(ElredorDataRowState.Modified))
                     {
                        objectInstance.ImportState = AIBusinessObjectImportState.Conflicted;
                     }
                  }
                  catch (Exception)
                  {
                     // The record might have been deleted while executing the insert so we need to add it to the log.
                     PlantObject backUpObject = backUpTable[x];
                     try
                     {
                        int workingIndex;
                        if (idxObjectList.ContainsKey(backUpObject.StdSq.GetValue(0).ToString() + "-" +
                           backUpObject.PltSq.GetValue(0).ToString() + "-" +
                           backUpObject.ClassName.GetValue() + "-(" +
                           backUpObject.Keya01.GetValue() + "-" + backUpObject.Keya02.GetValue() + "-" + backUpObject.Keya03.GetValue() + "-" + backUpObject.Keya04.GetValue() + "-" +
                           backUpObject.Keya05.GetValue() + "-" + backUpObject.Keya06.GetValue() + "-" + backUpObject.Keya07.GetValue() + "-" + backUpObject.Keya08.GetValue() + "-" +
                           backUpObject.Keya09.GetValue() + "-" + backUpObject.Keya10.GetValue() + ")"))
                        {
                           workingIndex = (int)idxObjectList[backUpObject.StdSq.GetValue(0).ToString() + "-" +
                           backUpObject.PltSq.GetValue(0).ToString() + "-" +
                           backUpObject.ClassName.GetValue() + "-(" +
                           backUpObject.Keya01.GetValue() + "-" + backUpObject.Keya02.GetValue() + "-" + backUpObject.Keya03.GetValue() + "-" + backUpObject.Keya04.GetValue() + "-" +
                           backUpObject.Keya05.GetValue() + "-" + backUpObject.Keya06.GetValue() + "-" + backUpObject.Keya07.GetValue() + "-" + backUpObject.Keya08.GetValue() + "-" +
                           backUpObject.Keya09.GetValue() + "-" + backUpObject.Keya10.GetValue() + ")"];
                        }
                        else
                        {
                           workingIndex = i * serializer.MaxRows + x;
                           // the specified record is exists or modified for some operations pass IDs
                           LogManager.Instance().LogWarning(LogFlow.Import, LogType.WriteToLogFile, Translator.LoadString("TEXT_WARNING_BO_IMPORT", Translator.LoadString("BusinessObjectType.DesignObject"), backUpObject.Keya.GetValue()), Translator.LoadString("TEXT_WARNING_CHG_KEYVALS", items[workingIndex].Properties["KeyA"].ToString(), backUpObject.Keya.GetValue()));
                           BusinessObjectInstance checkingConflictItem = items[workingIndex];
                           this.InitializeColumnProperties(checkingConflictItem, backUpObject);
                           if (backUpObject.RowState.Equals(ElredorDataRowState.Added))
                           {
                              checkingConflictItem.ImportState = AIBusinessObjectImportState.New;
                              checkingConflictItem.Tag = backUpObject;
                           }
                           else if (backUpObject.RowState.Equals(ElredorDataRowState.Modified) || backUpObject.RowState.Equals(ElredorDataRowState.Unchanged))
                           {
                              checkingConflictItem.ImportState = AIBusinessObjectImportState.Conflicted;
                           }
                           continue;
                        }
                        BusinessObjectInstance objectInstance = items[workingIndex];
                        // RowState and the Tag still come from plantObjectToWork while the copied
                        // values come from backUpObject.
                        if (plantObjectToWork.RowState.Equals(ElredorDataRowState.Added))
                        {
                           objectInstance.Properties["KeyA"].Value = backUpObject.Keya.GetValue();
                           objectInstance.Properties["OperationalStatus"].Value = this.DecodeOperationalStatus(backUpObject.OperationalStatus.GetValue());
                           objectInstance.Properties["Status"].Value = backUpObject.Objstate.GetValue();
                           objectInstance.ImportState = AIBusinessObjectImportState.New;
                           objectInstance.Tag = plantObjectToWork;
                        }
                        else if (plantObjectToWork.RowState.Equals(ElredorDataRowState.Modified))
                        {
                           objectInstance.ImportState = AIBusinessObjectImportState.Conflicted;
                        }
                     }
                     catch (Exception)
                     {
                     }
                  }
               }
            }
         }//end for  
         serializer.OnSubSerializationFinnish();
         // Puts back the caller's page size after the last batch.
         serializer.MaxRows = maxRows;

         // Relations run only after every batch, so targets imported in any batch already have
         // rows in their Tags.
         DeserializeObjectRelations(serializer, businessObjectManager);

         return true;
      }

      /// <summary>
      /// Resolves and saves the relations of each imported object in two passes: first objects
      /// whose AssetType is not NewVersion, then NewVersion ones. Objects without a Tag row are
      /// skipped. After an object's relations are applied its row is saved once; if saving fails,
      /// relations already marked New are downgraded to NoImport.
      /// </summary>
      private void DeserializeObjectRelations(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
      {
         // Called only from Deserialize after it checked this array for null.
         BusinessObjectInstance[] objectInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.Object];
         serializer.OnSerializationProgress(AIBusinessObjectType.DesignObjectRelation);
         serializer.OnSubSerializationStart(objectInstances.Length);
         BusinessObjectInstance instance;
         PlantObject plantObject;

         for (long n = 0; n < objectInstances.Length; n++)
         {
            serializer.OnSubSerializationProgress(AIBusinessObjectType.DesignObjectRelation);
            instance = objectInstances[n];
            plantObject = (PlantObject)instance.Tag;
            // First pass: every tagged object except those of AssetType NewVersion.
            if (plantObject != null && plantObject.AssetType.EnumValue != PlantRecordTypeEnumeration.NewVersion)
            {
               if (plantObject != null)
               {
                  BusinessObjectRelationInstance[] objectRelations = businessObjectManager.BusinessObjectRelations[instance];
                  if (objectRelations != null)
                  {
                     for (int i = 0; i < objectRelations.Length; i++)
                     {
                        // Successful resolution marks the relation New, otherwise Conflicted; the
                        // field changes accumulate on plantObject.
                        if (DeserializeObjectRelation(businessObjectManager, plantObject, instance, objectRelations[i]))
                           objectRelations[i].ImportState = AIBusinessObjectImportState.New;
                        else
                           objectRelations[i].ImportState = AIBusinessObjectImportState.Conflicted;
                     }

                     // One save per object with all its relation fields set; on failure only New
                     // relations change, Conflicted ones stay Conflicted.
                     if (!this.SavePlantObject(plantObject))
                     {
                        for (int j = 0; j < objectRelations.Length; j++)
                        {
                           if (objectRelations[j].ImportState == AIBusinessObjectImportState.New)
                              objectRelations[j].ImportState = AIBusinessObjectImportState.NoImport;
                        }
                     }
                  }
               }
            }
         }

         // Second pass: only NewVersion objects, handled after all others have been saved.
         for (long m = 0; m < objectInstances.Length; m++)
         {
            instance = objectInstances[m];
            plantObject = (PlantObject)instance.Tag;
            if (plantObject != null && plantObject.AssetType.EnumValue == PlantRecordTypeEnumeration.NewVersion)
            {
               if (plantObject != null)
               {
                  BusinessObjectRelationInstance[] objectRelations = businessObjectManager.BusinessObjectRelations[instance];
                  if (objectRelations != null)
                  {
                     for (int i = 0; i < objectRelations.Length; i++)
                     {
                        if (DeserializeObjectRelation(businessObjectManager, plantObject, instance, objectRelations[i]))
                           objectRelations[i].ImportState = AIBusinessObjectImportState.New;
                        else
                           objectRelations[i].ImportState = AIBusinessObjectImportState.Conflicted;
                     }

                     if (!this.SavePlantObject(plantObject))
                     {
                        for (int j = 0; j < objectRelations.Length; j++)
                        {
                           if (objectRelations[j].ImportState == AIBusinessObjectImportState.New)
                              objectRelations[j].ImportState = AIBusinessObjectImportState.NoImport;
                        }
                     }
                  }
               }
            }
         }
         serializer.OnSubSerializationFinnish();
      }

      /// <summary>
      /// Applies one relation to plantObject's reference fields. The target is taken from the
      /// package when present, otherwise looked up in the database through the parent caches.
      /// Returns false when the target cannot be found or the job turns this relation kind off;
      /// true after the fields are set, even when nothing had to change.
      /// </summary>
      private bool DeserializeObjectRelation(
         BusinessObjectManager businessObjectManager,
         PlantObject plantObject,
         BusinessObjectInstance instance,
         BusinessObjectRelationInstance relation)
      {
         PlantObject parentObject = null;
         PlantDesignPart parentDesignPart = null;
         // Target instance by the relation's target value as text; null when the target is not in
         // the package.
         BusinessObjectInstance item = businessObjectManager.BusinessObjects[relation.Target.Value.ToString()];
         string massage = "";
         AIBusinessObjectType type = relation.BusinessObjectType.Type;
         // Each relation kind has its own IMPORT/OBJECT job property, and an empty value means
         // "True". Kinds not listed keep an empty string and fail the check further down.
         switch (type)
         {
            case AIBusinessObjectType.ObjectFunction:
               massage = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "FUNCTION").Equals("") ? "True" : jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "FUNCTION");
               break;
            case AIBusinessObjectType.ObjectLocation:
               massage = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "LOCATION").Equals("") ? "True" : jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "LOCATION");
               break;
            case AIBusinessObjectType.ObjectProcess:
               massage = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "PROCESS").Equals("") ? "True" : jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "PROCESS");
               break;
            case AIBusinessObjectType.ObjectPipe:
               massage = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "PIPE").Equals("") ? "True" : jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "PIPE");
               break;
            case AIBusinessObjectType.ObjectFrom:
               massage = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "FROM").Equals("") ? "True" : jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "FROM");
               break;
            case AIBusinessObjectType.ObjectTo:
               massage = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "TO").Equals("") ? "True" : jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "TO");
               break;
            case AIBusinessObjectType.ObjectLoop:
               massage = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "CIRCUIT").Equals("") ? "True" : jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "CIRCUIT");
               break;
            case AIBusinessObjectType.ObjectDesignPart:
               massage = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "DESIGNPART").Equals("") ? "True" : jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "DESIGNPART");
               break;
            default:
               break;
         }

         // Target not in the package: the target value itself is used as the key for a database
         // lookup.
         if (item == null)
         {
            if ((relation.BusinessObjectType.Type == AIBusinessObjectType.ObjectDesignPart))
            {
               // Looked up once per key through the design part cache; a null result is cached
               // too.
               parentDesignPart = this.CheckExistDesignPart(plantObject, relation.BusinessObjectType.Type, relation.Target.Value.ToString());
               if (parentDesignPart == null)
               {
                  // The error is written only when this relation kind is enabled; the relation
                  // fails either way.
                  if (massage.Equals("True"))
                     LogManager.Instance().LogError(LogFlow.Import, LogType.WriteToLogFile, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBORType.ObjectDesignPart"), Translator.LoadString("TEXT_ERROR_BO_IMPORT_TECHSPEC", relation.Target.Value.ToString(), Translator.LoadString("BusinessObjectType.DesignObject"), relation.Source.GetUserFriendlyName(businessObjectManager))), new Exception(Translator.LoadString("TEXT_LOG_TARGET_NOT_EXIST")));
                  return false;
               }
            }
            else
            {
               // Same for object targets, through the plant object cache with the child's StdSq
               // and PltSq.
               parentObject = this.CheckExistPlantObject(plantObject, relation.BusinessObjectType.Type, relation.Target.Value.ToString());
               if (parentObject == null)
               {
                  if (massage.Equals("True"))
                     LogManager.Instance().LogError(LogFlow.Import, LogType.WriteToLogFile, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", relation.BusinessObjectType.Type.ToString(), Translator.LoadString("TEXT_ERROR_BO_IMPORT_TECHSPEC", relation.Target.Value.ToString(), Translator.LoadString("BusinessObjectType.DesignObject"), relation.Source.GetUserFriendlyName(businessObjectManager))), new Exception(Translator.LoadString("TEXT_LOG_TARGET_NOT_EXIST")));
                  return false;
               }
            }
         }
         else if ((relation.BusinessObjectType.Type == AIBusinessObjectType.ObjectDesignPart))
         {
            // Target in the package: its Tag holds the design part row; when that is empty the
            // part is looked up by the target instance's KeyA.
            parentDesignPart = (PlantDesignPart)item.Tag;
            if (parentDesignPart == null)
            {
               parentDesignPart = this.CheckExistDesignPart(plantObject, relation.BusinessObjectType.Type, item.Properties["KeyA"].Value.ToString());
               if (parentDesignPart == null)
               {
                  if (massage.Equals("True"))
                     LogManager.Instance().LogError(LogFlow.Import, LogType.WriteToLogFile, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", relation.BusinessObjectType.Type.ToString(), Translator.LoadString("TEXT_ERROR_BO_IMPORT_TECHSPEC", relation.Target.Value.ToString(), Translator.LoadString("BusinessObjectType.DesignObject"), relation.Source.GetUserFriendlyName(businessObjectManager))), new Exception(Translator.LoadString("TEXT_LOG_TARGET_NOT_EXIST")));
                  return false;
               }
            }
         }
         else
         {
            // Object targets must carry a row in Tag; otherwise the relation fails without a log
            // entry.
            parentObject = (PlantObject)item.Tag;
            if (parentObject == null)
               return false;
         }

         // Disabled relation kinds return false here even when the target was found.
         if (massage.Equals("True"))
         {
            switch (relation.BusinessObjectType.Type)
            {
               case AIBusinessObjectType.ObjectFunction:
                  // Each object reference copies the parent's PltSq, ObjectSq and ObjectRevision
                  // into the three matching fields; the key fields such as FunctionKeya are not
                  // written here.
                  plantObject.FunctionPltSq.SetValue(parentObject.PltSq.GetValue(0));
                  plantObject.FunctionObjectSq.SetValue(parentObject.ObjectSq.GetValue(0));
                  plantObject.FunctionObjectRevision.SetValue(parentObject.ObjectRevision.GetValue());
                  break;
               case AIBusinessObjectType.ObjectLocation:
                  plantObject.LocationPltSq.SetValue(parentObject.PltSq.GetValue(0));
                  plantObject.LocationObjectSq.SetValue(parentObject.ObjectSq.GetValue(0));
                  plantObject.LocationObjectRevision.SetValue(parentObject.ObjectRevision.GetValue());
                  break;
               case AIBusinessObjectType.ObjectProcess:
                  plantObject.ProcessPltSq.SetValue(parentObject.PltSq.GetValue(0));
                  plantObject.ProcessObjectSq.SetValue(parentObject.ObjectSq.GetValue(0));
                  plantObject.ProcessObjectRevision.SetValue(parentObject.ObjectRevision.GetValue());
                  break;
               case AIBusinessObjectType.ObjectFrom:
                  plantObject.FromPltSq.SetValue(parentObject.PltSq.GetValue(0));
                  plantObject.FromObjectSq.SetValue(parentObject.ObjectSq.GetValue(0));
                  plantObject.FromObjectRevision.SetValue(parentObject.ObjectRevision.GetValue());
                  break;
               case AIBusinessObjectType.ObjectTo:
                  plantObject.ToPltSq.SetValue(parentObject.PltSq.GetValue(0));
                  plantObject.ToObjectSq.SetValue(parentObject.ObjectSq.GetValue(0));
                  plantObject.ToObjectRevision.SetValue(parentObject.ObjectRevision.GetValue());
                  break;
               case AIBusinessObjectType.ObjectLoop:
                  plantObject.LoopPltSq.SetValue(parentObject.PltSq.GetValue(0));
                  plantObject.LoopObjectSq.SetValue(parentObject.ObjectSq.GetValue(0));
                  plantObject.LoopObjectRevision.SetValue(parentObject.ObjectRevision.GetValue());
                  break;
               case AIBusinessObjectType.ObjectPipe:
                  plantObject.PipePltSq.SetValue(parentObject.PltSq.GetValue(0));
                  plantObject.PipeObjectSq.SetValue(parentObject.ObjectSq.GetValue(0));
                  plantObject.PipeObjectRevision.SetValue(parentObject.ObjectRevision.GetValue());
                  break;
               case AIBusinessObjectType.ObjectDesignPart:
                  // When the article already matches, nothing is written and the relation still
                  // counts as successful.
                  if (plantObject.ArticleSq.GetValue(0).Equals(parentDesignPart.ArticleSq.GetValue(0)))
                     break;
                  // Design parts set the article key, ArticleSq, ArticleVersion, and ArtstdSq from
                  // the part's StdSq.
                  plantObject.ArticleKeya.SetValue(parentDesignPart.Keya.GetValue());
                  plantObject.ArticleSq.SetValue(parentDesignPart.ArticleSq.GetValue(0));
                  plantObject.ArticleVersion.SetValue(parentDesignPart.ArticleVersion.GetValue(0));
                  plantObject.ArtstdSq.SetValue(parentDesignPart.StdSq.GetValue(0));
                  break;
               default:
                  break;
            }
         }
         else
         {
            return false;
         }
         InitializeDataRowColumnProperties(plantObject, instance);
         return true;
      }

      /// <summary>
      /// Analyses one incoming record from paramValues["Instance"] and reports through
      /// OnAnalyzeImportStateMessage whether it is new or how it differs from the existing object.
      /// The existing object is found in the in-memory list from QueryObjects(double, double) using
      /// the key value from keyAValuesForAnalyzeImport. plantInPkg chooses whether the plant comes
      /// from the plant argument or from migrationDriver by name.
      /// </summary>
      public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver, PlantPlant plant, bool plantInPkg)
      {
         plantObj = new PlantObject();
         BusinessObject = plantObj;
         // Identifier is "[KEYA]", or "[GUID]" when KEYA is missing or empty.
         Identifier = GetIdentifier(paramValues);

         // A missing or empty DENOM1 is replaced by "-" before the mandatory check runs, so DENOM1
         // is always filled when it is checked.
         if (((Hashtable)paramValues["Instance"])["DENOM1"] == null || ((Hashtable)paramValues["Instance"])["DENOM1"].Equals(""))
            ((Hashtable)paramValues["Instance"])["DENOM1"] = "-";

         // Records failing the mandatory check get no message from this method.
         if (CheckMandatoryValues(paramValues))
         {
            string plantName = "";
            string keyAVal = "";

            plantName = ((Hashtable)paramValues["Instance"])["Plant"].ToString();

            // The incoming KEYA string is the lookup key; an unknown one gives an empty key value,
            // which then matches only rows whose Keya is empty.
            if (keyAValuesForAnalyzeImport[((Hashtable)paramValues["Instance"])["KEYA"].ToString()] != null)
               keyAVal = keyAValuesForAnalyzeImport[((Hashtable)paramValues["Instance"])["KEYA"].ToString()].ToString();
            else
               keyAVal = "";

            if (plantInPkg == false)
            {
               double pltSq = plant.PltSq.GetValue(0);
               // Matches by StdSq, PltSq and exact Keya in objectsInAnalyzeImport, without a
               // service call.
               plantObj = this.ExistObject(plant.StdSq.GetValue(0), pltSq, keyAVal);

               if (plantObj == null)
               {
                  // No match: a new row is built from the parameters with the computed key value
                  // and reported with state value 0 and the to-be-imported text.
                  plantObj = new PlantObject();
                  plantObj.PltSq.SetValue(pltSq);
                  ((Hashtable)paramValues["Instance"])["OperationalStatus"] = EncodeOperationalStatus(((Hashtable)paramValues["Instance"])["OperationalStatus"] != null ? ((Hashtable)paramValues["Instance"])["OperationalStatus"].ToString() : "");
                  createBusinessObject(plantObj, paramValues);

                  plantObj.Keya.SetValue(keyAVal);
                  int importState = 0;
                  string title = Translator.GetTermValue("AIBOType." + AIBusinessObjectType.Object);
                  OnAnalyzeImportStateMessage((AnalyzeMessageState)importState, title, Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.Object), keyAVal));
               }
               else
               {
                  ((Hashtable)paramValues["Instance"])["OperationalStatus"] = EncodeOperationalStatus(((Hashtable)paramValues["Instance"])["OperationalStatus"] != null ? ((Hashtable)paramValues["Instance"])["OperationalStatus"].ToString() : "");
                  // Existing match: AnalyseInstanceProperties compares it with the incoming values
                  // and reports on its own.
                  this.AnalyseInstanceProperties(plantObj, paramValues, migrationDriver, AIBusinessObjectType.Object);
               }
            }
            else
            {
               double pltSq;

               // The plant must be among the migration's instances; otherwise the record is
               // reported with state value 3 and the will-not-import text.
               if (this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Plant, plantName, false))
               {
                  // The InstanceObjects entry for the plant name is an array whose element at
                  // index 2 is the PlantPlant; only its PltSq is used, while StdSq still comes
                  // from the plant argument.
                  pltSq = ((PlantPlant)(((Array)migrationDriver.InstanceObjects[plantName])).GetValue(2)).PltSq.GetValue(0);
                  plantObj = this.ExistObject(plant.StdSq.GetValue(0), pltSq, keyAVal);

                  if (plantObj == null)
                  {
                     plantObj = new PlantObject();
                     plantObj.PltSq.SetValue(pltSq);
                     ((Hashtable)paramValues["Instance"])["OperationalStatus"] = EncodeOperationalStatus(((Hashtable)paramValues["Instance"])["OperationalStatus"] != null ? ((Hashtable)paramValues["Instance"])["OperationalStatus"].ToString() : "");
                     createBusinessObject(plantObj, paramValues);

                     plantObj.Keya.SetValue(keyAVal);
                     int importState = 0;
                     string title = Translator.GetTermValue("AIBOType." + AIBusinessObjectType.Object);
                     OnAnalyzeImportStateMessage((AnalyzeMessageState)importState, title, Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.Object), keyAVal));
                  }
                  else
                  {
                     ((Hashtable)paramValues["Instance"])["OperationalStatus"] = EncodeOperationalStatus(((Hashtable)paramValues["Instance"])["OperationalStatus"] != null ? ((Hashtable)paramValues["Instance"])["OperationalStatus"].ToString() : "");
                     this.AnalyseInstanceProperties(plantObj, paramValues, migrationDriver, AIBusinessObjectType.Object);
                  }
               }
               else
               {
                  int importState = 3;
                  string title = Translator.GetTermValue("AIBOType." + AIBusinessObjectType.Object);
                  OnAnalyzeImportStateMessage((AnalyzeMessageState)importState, title, Translator.LoadString("TEXT_AI_WILLNOTIMPORT", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.Object), keyAVal));
               }
            }
         }
      }

      /// <summary>
      /// Lists the objects of one standard and plant with a fixed set of columns. Both arguments go
      /// through double.Parse, so non-numeric text throws FormatException.
      /// </summary>
      public PlantObjectTable QueryObjects(string standard, string plant)
      {
         PlantObject plantObject = new PlantObject();
         plantObject = (PlantObject)excludeAllAggregates(plantObject);
         // All columns are excluded first, so only the columns included afterwards come back.
         plantObject.ExcludeQueryResult();
         plantObject.StdSq.IncludeQueryResult();
         plantObject.StdSq.SetValue(double.Parse(standard));
         plantObject.PltSq.IncludeQueryResult();
         plantObject.PltSq.SetValue(double.Parse(plant));
         plantObject.ClassName.IncludeQueryResult();
         plantObject.Denom1.IncludeQueryResult();
         plantObject.FunctionKeya.IncludeQueryResult();
         plantObject.Keya.IncludeQueryResult();
         plantObject.Keyb.IncludeQueryResult();
         plantObject.LongDescription.IncludeQueryResult();
         plantObject.ObjectRevision.IncludeQueryResult();
         plantObject.OperationalStatus.IncludeQueryResult();
         plantObject.State.IncludeQueryResult();
         plantObject.Site.IncludeQueryResult();

         return objectManagement.QueryPlantObject(plantObject, new ElredorQueryOptions(-1, -1));
      }

      /// <summary>
      /// Loads every existing row matching the key values from keyAValuesForAnalyzeImport into
      /// objectsInAnalyzeImport, in chunks of GetMaxRows values. Example: 250 values and a maximum
      /// of 100 give Math.Ceiling(2.5) = 3 queries with skips 0, 100 and 200. A new table replaces
      /// the previous one on each call.
      /// </summary>
      public void QueryObjects(double stdSq, double pltSq)
      {
         StringCollection objKeyAValues = new StringCollection();
         objectsInAnalyzeImport = new PlantObjectTable();
         int maxRowNumber = int.Parse(GetMaxRows());
         // Uses the hashtable's values, the computed key values, not its ObjectID keys.
         IEnumerator objKeysEnum = keyAValuesForAnalyzeImport.Values.GetEnumerator();

         while (objKeysEnum.MoveNext())
         {
            objKeyAValues.Add(objKeysEnum.Current.ToString());
         }

         double SelectQueryInNum = Math.Ceiling((double)objKeyAValues.Count / (double)maxRowNumber);
         for (int i = 0; i < SelectQueryInNum; i++)
         {
            // Each call builds its own IN conditions for its slice of values.
            PlantObjectTable target = QueryPlantObjects(stdSq, pltSq, objKeyAValues, maxRowNumber, maxRowNumber*i);
            for (int j=0; j<target.Rows.Count;j++)
            {
               PlantObject plantObject = (PlantObject)target.Rows[j];
               objectsInAnalyzeImport.Add(plantObject);
            }
         }
      }

      /// <summary>
      /// Sends the key parts of each incoming record to the service and stores the returned key
      /// value per ObjectID in keyAValuesForAnalyzeImport, which is recreated on every call.
      /// Records without KEYA are logged as missing a mandatory value and left out. Hashtable.Add
      /// throws when the service returns the same ObjectID twice.
      /// </summary>
      public void GetKeyAValuesForObjectsImported(double stdSq, ArrayList objects)
      {
         ObjectKeyViewTable source = new ObjectKeyViewTable();
         KeyValuesTable keyValues = new KeyValuesTable();
         keyAValuesForAnalyzeImport = new Hashtable();
         ObjectKeyView objectKeyView;
         for (int i = 0; i < objects.Count; i++)
         {
            if (((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA"] != null)
            {
               objectKeyView = new ObjectKeyView();

               // CLASSNAME is optional; KEYA01 to KEYA10 default to an empty string.
               if (((Hashtable)((Hashtable)objects[i])["Instance"])["CLASSNAME"] != null)
                  objectKeyView.ClassName.SetValue(((Hashtable)((Hashtable)objects[i])["Instance"])["CLASSNAME"].ToString());

               objectKeyView.KeyA.SetValue(((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA"].ToString());
               objectKeyView.KeyA01.SetValue(((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA01"] == null ? "" : ((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA01"].ToString());
               objectKeyView.KeyA02.SetValue(((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA02"] == null ? "" : ((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA02"].ToString());
               objectKeyView.KeyA03.SetValue(((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA03"] == null ? "" : ((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA03"].ToString());
               objectKeyView.KeyA04.SetValue(((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA04"] == null ? "" : ((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA04"].ToString());
               objectKeyView.KeyA05.SetValue(((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA05"] == null ? "" : ((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA05"].ToString());
               objectKeyView.KeyA06.SetValue(((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA06"] == null ? "" : ((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA06"].ToString());
               objectKeyView.KeyA07.SetValue(((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA07"] == null ? "" : ((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA07"].ToString());
               objectKeyView.KeyA08.SetValue(((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA08"] == null ? "" : ((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA08"].ToString());
               objectKeyView.KeyA09.SetValue(((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA09"] == null ? "" : ((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA09"].ToString());
               objectKeyView.KeyA10.SetValue(((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA10"] == null ? "" : ((Hashtable)((Hashtable)objects[i])["Instance"])["KEYA10"].ToString());

               source.Add(objectKeyView);
            }
            else
            {
               LogManager.Instance().LogError(LogFlow.Import, LogType.WriteToLogFile, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN2", Translator.GetTermValue("AIBOType.Object")), Translator.LoadString("TEXT_ERROR_BO_IMPORT_MANDATORY_MISSING", Translator.GetTermValue("Object.KeyA"), Translator.GetTermValue("AIBOType.Object")));
            }
         }
         // Object type code passed by reference along with stdSq, source and keyValues; keyValues
         // receives the results.
         string objType = "OBJ";
         objectManagement.GetKeyAValuesForObjects(ref objType, ref stdSq, ref source, ref keyValues);
         foreach (KeyValues keyValue in keyValues.Rows)
         {
            keyAValuesForAnalyzeImport.Add(keyValue.ObjectID.GetValue(), keyValue.KeyValue.GetValue());
         }
      }

      /// <summary>
      /// Public overload: converts each ArrayList item with ToString and runs the private
      /// StringCollection version.
      /// </summary>
      public PlantObjectTable QueryPlantObjects(double stdSq, double pltSq, ArrayList objKeyAValues, int maxrows, int skiprows)
      {
         StringCollection objKeyAValuesInStringCollection = new StringCollection();
         for (int i = 0; i < objKeyAValues.Count; i++)
         {
            objKeyAValuesInStringCollection.Add(objKeyAValues[i].ToString());
         }

         return QueryPlantObjects(stdSq, pltSq, objKeyAValuesInStringCollection, maxrows, skiprows);
      }

      /// <summary>
      /// Sites the current user may use, as returned by the service.
      /// </summary>
      public ElredorDataTable GetUserAllowedSites()
      {
         return objectManagement.GetUserAllowedSites();
      }

      /// <summary>
      /// Returns only the filter text; the condition is attached to a PlantObject that is discarded
      /// here.
      /// </summary>
      public string GetQueryRecord(JobDriver driver, PlantPlant plantPlant)
      {
         PlantObject plantObject = new PlantObject();
         return GetQueryRecord(driver, plantPlant, plantObject);
      }

      /// <summary>
      /// Runs the tree export collection with no prior condition and returns the collected rows.
      /// </summary>
      public ElredorDataTable GetTreeExportRecords(JobDriver driver)
      {
         ElredorCondition condition = null;
         return this.GetObjectStructure(driver, condition);
      }

      #region Private Methods

      /// <summary>
      /// Marks every Aggregate or Array column of the view as excluded from query results and
      /// returns the same view, so callers can cast the result back to their type.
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
      /// Queries rows of one standard and plant whose KEYA is in a slice of keyAs. The slice is
      /// split into IN conditions of at most AIConstants.MAXROWSINCONDITION values, combined with
      /// Or.
      /// </summary>
      private PlantObjectTable QueryPlantObjects(
         double stdSq,
         double pltSq,
         StringCollection keyAs,
         int maxRows,
         int skipRows)
      {
         PlantObject plantObject = new PlantObject();
         plantObject = (PlantObject)excludeAllAggregates(plantObject);
         plantObject.StdSq.SetValue(stdSq);
         plantObject.PltSq.SetValue(pltSq);

         // The slice end is capped at the list size. Example: 250 keys, skipRows 200, maxRows 100
         // gives length 300, capped to 250, so 50 values.
         int length = skipRows + maxRows;
         if (length > keyAs.Count)
            length = keyAs.Count;
         string[] keyAValues = new string[length - skipRows];
         for (int i = skipRows; i < length; i++)
         {
            // Empty keys are not copied, leaving a null in that slot of the array.
            if (!keyAs[i].Equals(""))
                keyAValues[i-skipRows] = keyAs[i];
         }

         ArrayList conditions = new ArrayList();
         ArrayList keyAValuesInPiece = new ArrayList();
         ArrayList keyAValuesInOneWholeTable = new ArrayList();
         int index1 = 0;
         int testQuantity = 0;

         // Splitting only happens above the limit; up to the limit a single IN condition is used.
         if (keyAValues.Length != 0 && keyAValues.Length > AIConstants.MAXROWSINCONDITION)
         {
            // Integer division counts full chunks. Example with a limit of 10 and 25 values:
            // testQuantity is 2, giving chunks 0-9 and 10-19, and the remainder check adds 20-24.
            testQuantity = keyAValues.Length / AIConstants.MAXROWSINCONDITION;
            keyAValuesInOneWholeTable.AddRange(keyAValues);

            for (int i = 1; i <= testQuantity; i++)
            {
               keyAValuesInPiece = keyAValuesInOneWholeTable.GetRange(index1, AIConstants.MAXROWSINCONDITION);
               conditions.Add(new ElredorSimpleCondition(plantObject.Columns["KEYA"], ElredorConditionOperatorType.ValueIn, (string[])keyAValuesInPiece.ToArray(typeof(string))));
               index1 = index1 + AIConstants.MAXROWSINCONDITION;
            }

            if (testQuantity * AIConstants.MAXROWSINCONDITION < keyAValuesInOneWholeTable.Count)
            {
               keyAValuesInPiece = keyAValuesInOneWholeTable.GetRange(index1, keyAValuesInOneWholeTable.Count - testQuantity * AIConstants.MAXROWSINCONDITION);
               conditions.Add(new ElredorSimpleCondition(plantObject.Columns["KEYA"], ElredorConditionOperatorType.ValueIn, (string[])keyAValuesInPiece.ToArray(typeof(string))));
            }
         }

         // With no key values no KEYA condition is added at all.
         if (keyAValues.Length != 0)
         {
            if (testQuantity != 0)
            {
               foreach (ElredorSimpleCondition cond in conditions)
               {
                  // Chunks are added with the Or category so a row may match any of them.
                  plantObject.AddCondition(cond, ElredorConditionCategoryType.Or);
               }
            }
            else
            {
               ElredorSimpleCondition conditionKeyA = new ElredorSimpleCondition(plantObject.Columns["KEYA"], ElredorConditionOperatorType.ValueIn, keyAValues);
               plantObject.AddCondition(conditionKeyA);
            }
         }

         return QueryPlantObjects(plantObject, -1, -1);
      }

      /// <summary>
      /// Example: KEYA "P-100" gives "[P-100]"; an empty KEYA with GUID g gives "[g]".
      /// </summary>
      private string GetIdentifier(Hashtable paramValues)
      {
         object keya = ((Hashtable)paramValues["Instance"])["KEYA"];
         if (keya == null || keya.ToString().Equals(""))
            return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
         else
            return "[" + keya.ToString() + "]";
      }      

      /// <summary>
      /// Applies the job's IMPORT/Site rule to the row and the instance. "Use" keeps the package
      /// site and only clears the row's Site when the instance has none. "Ignore" replaces it by
      /// nothing, the service default or the job's SelectedSite, depending on IgnorePackage. Any
      /// other value leaves both unchanged. isNewRecordEmptySite is only ever set to true, when
      /// isNewRecord is true and no site applies.
      /// </summary>
      private PlantObject GetSite(PlantObject plantObject, BusinessObjectInstance objInstance, bool isNewRecord, ref bool isNewRecordEmptySite)
      {
         string msrSite = jobDriver.GetJobPropertyValue("IMPORT", "Site", "IntegrationPackage");
         if (msrSite.Equals("Use"))
         {
            if (objInstance.Properties["Site"].Value == null)
            {
               if (isNewRecord)
               {
                  isNewRecordEmptySite = true;
               }
               else if (!(plantObject.Site.GetValue().Equals(null)))
               {
                  plantObject.Site.SetValue(null);
               }
            }
            return plantObject;
         }
         else if (msrSite.Equals("Ignore"))
         {
            string ignorePackageVersion = jobDriver.GetJobPropertyValue("IMPORT", "Site", "IgnorePackage");
            // An empty IgnorePackage value is treated like "NoSite"; the instance's Site becomes
            // an empty string.
            if (ignorePackageVersion.Equals("NoSite") || ignorePackageVersion.Equals(""))
            {
               if (isNewRecord)
               {
                  isNewRecordEmptySite = true;
               }
               else
               {
                  if (!(plantObject.Site.GetValue().Equals(null)))
                  {
                     plantObject.Site.SetValue(null);
                  }
               }
               objInstance.Properties["Site"].Value = "";
               return plantObject;
            }
            else if (ignorePackageVersion.Equals("DefaultSite"))
            {
               // GetDefaultSite returns null after logging when the service fails, so the row and
               // instance may get a null site.
               string DefaultSite = this.GetDefaultSite();
               plantObject.Site.SetValue(DefaultSite);
               objInstance.Properties["Site"].Value = DefaultSite;
               return plantObject;
            }
            else if (ignorePackageVersion.Equals("Site"))
            {
               string selectedSite = jobDriver.GetJobPropertyValue("IMPORT", "Site", "SelectedSite");
               plantObject.Site.SetValue(selectedSite);
               objInstance.Properties["Site"].Value = selectedSite;
               return plantObject;
            }
         }

         return plantObject;
      }

      /// <summary>
      /// Default site from the service; on failure a warning with the inner message, when present,
      /// is shown and null is returned.
      /// </summary>
      public string GetDefaultSite()
      {
         try
         {
            return objectManagement.GetDefaultSite();
         }
         catch (Exception e)
         {
            LogManager.Instance().LogWarning(LogFlow.ExportImport, LogType.Display, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.Object), Translator.GetTermValue("AIBOType." + AIBusinessObjectType.Object) + " : " + (e.InnerException != null ? e.InnerException.Message : e.Message));
         }
         return null;
      }

      /// <summary>
      /// Reads one row by PltSq, ObjectSq and ObjectRevision with the inherited Options and returns
      /// the first row.
      /// </summary>
      private PlantObject QueryObject(double plant, double ObjSq, string ObjRev)
      {
         PlantObject plantObject = new PlantObject();
         plantObject = (PlantObject)excludeAllAggregates(plantObject);
         plantObject.PltSq.SetValue(plant);
         plantObject.ObjectSq.SetValue(ObjSq);
         plantObject.ObjectRevision.SetValue(ObjRev);
         return objectManagement.QueryPlantObject(plantObject, Options)[0];
      }

      /// <summary>
      /// Overload taking the job driver from the serializer.
      /// </summary>
      private string GetQueryRecord(DatabaseSerialization serializer, PlantPlant plantPlant, PlantObject plantObject)
      {
         JobDriver driver = (JobDriver)serializer.JobDriver;
         return GetQueryRecord(driver, plantPlant, plantObject);
      }

      /// <summary>
      /// Builds the export filter twice in parallel: as a condition tree attached to plantObject at
      /// the end, and as text that is returned. The text starts with the plant part, e.g. StdSq 3
      /// and PltSq 7 give " std_sq = 3 and plt_sq = 7", and each job filter adds a part through
      /// AddNewAndPart.
      /// </summary>
      private string GetQueryRecord(JobDriver driver, PlantPlant plantPlant, PlantObject plantObject)
      {
         string result;
         ElredorCondition mainCondition = null;

         mainCondition = new ElredorSimpleCondition(plantObject.Columns["PLT_SQ"], ElredorConditionOperatorType.Equal, plantPlant.PltSq.GetValue(0));
         mainCondition = mainCondition.And(new ElredorSimpleCondition(plantObject.Columns["STD_SQ"], ElredorConditionOperatorType.Equal, plantPlant.StdSq.GetValue(0)));
         result = " std_sq = " + plantPlant.StdSq.GetValue(0);
         result = result + " and plt_sq = " + plantPlant.PltSq.GetValue(0);

         // Each value is a filter from the job's EXPORT/OBJECT section.
         string objectValue = driver.GetJobPropertyValue("EXPORT", "OBJECT", "OBJECT");
         string classValue = driver.GetJobPropertyValue("EXPORT", "OBJECT", "CLASS");
         string descValue1 = driver.GetJobPropertyValue("EXPORT", "OBJECT", "DESCRIPTION");
         string descValue2 = driver.GetJobPropertyValue("EXPORT", "OBJECT", "DESCRIPTION2");
         string descValue3 = driver.GetJobPropertyValue("EXPORT", "OBJECT", "DESCRIPTION3");
         string remarkValue1 = driver.GetJobPropertyValue("EXPORT", "OBJECT", "REMARK1");
         string remarkValue2 = driver.GetJobPropertyValue("EXPORT", "OBJECT", "REMARK2");
         string siteValue = driver.GetJobPropertyValue("EXPORT", "OBJECT", "SITE");
         string longDescValue = driver.GetJobPropertyValue("EXPORT", "OBJECT", "LONG_DESCRIPTION");

         // ParseConditionString both returns a text part and may extend mainCondition through ref,
         // so reordering these calls reorders the condition.
         result = AddNewAndPart(result, ParseConditionString(ref mainCondition, objectValue, plantObject.Columns["KEYA"], "KEYA"));
         result = AddNewAndPart(result, ParseConditionString(ref mainCondition, classValue, plantObject.Columns["CLASSNAME"], "CLASS"));
         result = AddNewAndPart(result, ParseConditionString(ref mainCondition, descValue1, plantObject.Columns["DENOM1"], "DENOM1"));
         result = AddNewAndPart(result, ParseConditionString(ref mainCondition, descValue2, plantObject.Columns["DENOM2"], "DENOM2"));
         result = AddNewAndPart(result, ParseConditionString(ref mainCondition, descValue3, plantObject.Columns["DENOM3"], "DENOM3"));
         result = AddNewAndPart(result, ParseConditionString(ref mainCondition, remarkValue1, plantObject.Columns["REMARK1"], "REMARK1"));
         result = AddNewAndPart(result, ParseConditionString(ref mainCondition, remarkValue2, plantObject.Columns["REMARK2"], "REMARK2"));
         result = AddNewAndPart(result, ParseConditionString(ref mainCondition, siteValue, plantObject.Columns["SITE"], "SITE"));
         result = AddNewAndPart(result, ParseConditionString(ref mainCondition, longDescValue, plantObject.Columns["LONG_DESCRIPTION"], "LONG_DESCRIPTION"));

         // Job property names for the four design states; each is read through ParseBool with true
         // as second argument.
         string[] designStatus = { "UNDER_DESIGN", "UNDER_REDESIGN", "PLANNED_FOR_SCRAP", "COMPLETED" };
         result = AddNewAndPart(result, GetDesignStatusCondition(driver, ref mainCondition, plantObject.Columns["OBJSTATE"], designStatus));

         string[] opStatus = { "PLANNED_FOR_OP", "IN_OPERATION", "OUT_OF_OPERATION", "SCRAPPED" };
         result = AddNewAndPart(result, GetOperationalStatusCondition(driver, ref mainCondition, plantObject.Columns["OPERATIONAL_STATUS"], opStatus));

         // The attached condition is what Serialize's page queries filter on.
         plantObject.AddCondition(mainCondition);
         return result;
      }

      /// <summary>
      /// Collects the object tree for export. It first selects rows whose KEYA matches TOP_OBJECT,
      /// then repeatedly selects rows whose FUNCTION_KEYA or LOCATION_KEYA names a key found in the
      /// previous round, all filtered by the tree export status flags. Rows are kept once per KEYA,
      /// and the loop stops when a round finds no rows or no new keys.
      /// </summary>
      private ElredorDataTable GetObjectStructure(JobDriver driver, ElredorCondition condition)
      {
         ElredorDataTable returnTable = new ElredorDataTable();
         ArrayList objectKeys = new ArrayList();
         PlantObject plantObject = new PlantObject();

         string strQueryRecord = "";
         string statusValue = "";

         //Build designStatus Condition
         string[] designStatus = { "TREE_EXPORT_UNDER_DESIGN", "TREE_EXPORT_REDESIGN", "TREE_EXPORT_PLANNED_FOR_SCRAP", "TREE_EXPORT_COMPLETED" };
         // condition arrives null from both callers, and the status methods only extend a non-null
         // condition, so the SQL text carries these filters.
         statusValue = AddNewAndPart(statusValue, GetDesignStatusCondition(driver, ref condition, plantObject.Columns["OBJSTATE"], designStatus));

         string[] opStatus = { "TREE_EXPORT_PLANNED_FOR_OP", "TREE_EXPORT_IN_OPERATION", "TREE_EXPORT_OUT_OF_OPERATION", "TREE_EXPORT_SCRAPPED" };
         statusValue = AddNewAndPart(statusValue, GetOperationalStatusCondition(driver, ref condition, plantObject.Columns["OPERATIONAL_STATUS"], opStatus));

         // Set the designStatus and opStatus default conditions
         string strQuery = "SELECT * FROM PLANT_OBJECT WHERE " + statusValue.Substring(4);

         // TOP_OBJECT selects the roots by KEYA.
         string topObjects = driver.GetJobPropertyValue("EXPORT", "OBJECT", "TOP_OBJECT");
         strQueryRecord = AddNewAndPart(strQueryRecord, ParseConditionString(ref condition, topObjects, plantObject.Columns["KEYA"], "KEYA"));

         // The statement is the status query plus the KEYA part for the roots.
         ElredorDataTable resultFirst = ExecuteSQLCommand(ElredorConnection, strQuery + strQueryRecord);
         int resultFirstCount = resultFirst.Rows.Count;
         if (!resultFirstCount.Equals(0))
         {
            for (int r = 0; r < resultFirst.Rows.Count; r++)
            {
               ElredorDataColumn findCol = resultFirst.Columns["KEYA"];
               // Linear check against keys already taken, so the same KEYA never enters the result
               // twice.
               if (!ExistObjectInStructure(objectKeys, findCol.GetValue(resultFirst.Rows[r]).ToString()))
               {
                  returnTable.Rows.Add(resultFirst.Rows[r]);
                  objectKeys.Add(findCol.GetValue(resultFirst.Rows[r]).ToString());
               }
            }
         }
         //recalculate strQuery, built based on location or function

         string contents;
         // Structure "FREE_FUNCTIONAL" follows FUNCTION_KEYA; any other value follows
         // LOCATION_KEYA.
         if (driver.GetJobPropertyValue("EXPORT", "OBJECT", "STRUCTURE") == "FREE_FUNCTIONAL")
            contents = "FUNCTION_KEYA";
         else
            contents = "LOCATION_KEYA";

         string strWhereToUse = "";
         // First round: children whose parent key column matches a top object.
         strWhereToUse = AddNewAndPart(strWhereToUse, ParseConditionString(ref condition, topObjects, plantObject.Columns[contents], contents));

         string strWhere = strQuery + strWhereToUse;
         // Each round queries the children of the keys collected in the previous round.
         while (true)
         {
            string subRefObject = "";

            strWhere = strQuery + strWhereToUse;
            strWhereToUse = "";

            ElredorDataTable resultSub = ExecuteSQLCommand(ElredorConnection, strWhere);
            if (resultSub.Rows.Count.Equals(0))
               break;
            for (int r = 0; r < resultSub.Rows.Count; r++)
            {
               ElredorDataColumn findCol = resultSub.Columns["KEYA"];
               // Rows already in the result are skipped and their keys are not collected, so a
               // cycle in the references cannot keep the loop going.
               if (!ExistObjectInStructure(objectKeys, findCol.GetValue(resultSub.Rows[r]).ToString()))
               {
                  returnTable.Rows.Add(resultSub.Rows[r]);
                  objectKeys.Add(findCol.GetValue(resultSub.Rows[r]).ToString());
               }
               else
                  continue;
               // New keys are joined with ';', e.g. "A;B;C", and handed to ParseConditionString
               // for the next round.
               if (!subRefObject.Equals(""))
               {
                  subRefObject = subRefObject + ";" + findCol.GetValue(resultSub.Rows[r]).ToString();
               }
               else
               {
                  subRefObject = subRefObject + findCol.GetValue(resultSub.Rows[r]).ToString();
               }
            }
            // No new keys ends the walk even when the query returned rows.
            if (subRefObject.Equals(""))
               break;
            strWhereToUse = AddNewAndPart(strWhereToUse, ParseConditionString(ref condition, subRefObject, plantObject.Columns[contents], contents));
            strWhere = strQuery + strWhereToUse;
         }
         return returnTable;
      }

      /// <summary>
      /// Linear search with ordinal, case-sensitive string comparison.
      /// </summary>
      private bool ExistObjectInStructure(ArrayList keys, string objKeyA)
      {
         for (int i = 0; i < keys.Count; i++)
         {
            if (keys[i].ToString().Equals(objKeyA))
               return true;
         }
         return false;
      }

      /// <summary>
      /// Turns the four design state flags named in designStatus into an OR group, both as text and
      /// as a condition that is And-ed into mainCondition when that is not null. Example:
      /// UnderDesign and Completed set give "(OBJSTATE = 'UnderDesign' OR OBJSTATE = 'Completed')".
      /// Returns null when no flag is set, leaving mainCondition unchanged.
      /// </summary>
      private string GetDesignStatusCondition(JobDriver driver, ref ElredorCondition mainCondition, ElredorDataColumn col, string[] designStatus)
      {
         bool UnderDesign = ParseBool(driver.GetJobPropertyValue("EXPORT", "OBJECT", designStatus[0]), true);
         bool ReDesign = ParseBool(driver.GetJobPropertyValue("EXPORT", "OBJECT", designStatus[1]), true);
         bool PlannedForScrap = ParseBool(driver.GetJobPropertyValue("EXPORT", "OBJECT", designStatus[2]), true);
         bool Completed = ParseBool(driver.GetJobPropertyValue("EXPORT", "OBJECT", designStatus[3]), true);
         ElredorCondition subCondition = null;
         if (UnderDesign || ReDesign || PlannedForScrap || Completed)
         {
            string returnValue = null;
            if (UnderDesign)
            {
               // returnValue starts null; concatenating null with a string in C# yields the
               // string, so the first part needs no special case.
               returnValue = returnValue + "(OBJSTATE = 'UnderDesign'";
               subCondition = new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, "UnderDesign");
            }
            if (ReDesign)
            {
               // The first flag present opens the parenthesis; later ones add OR.
               if (returnValue == null)
               {
                  returnValue = returnValue + "(OBJSTATE = 'ReDesign'";
               }
               else
               {
                  returnValue = returnValue + " OR OBJSTATE = 'ReDesign'";
               }
               if (subCondition == null)
                  subCondition = new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, "ReDesign");
               else
                  subCondition = subCondition.Or(new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, "ReDesign"));
            }
            if (PlannedForScrap)
            {
               if (returnValue == null)
               {
                  returnValue = returnValue + "(OBJSTATE = 'PlannedForScrap'";
               }
               else
               {
                  returnValue = returnValue + " OR OBJSTATE = 'PlannedForScrap'";
               }
               if (subCondition == null)
                  subCondition = new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, "PlannedForScrap");
               else
                  subCondition = subCondition.Or(new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, "PlannedForScrap"));
            }
            if (Completed)
            {
               if (returnValue == null)
               {
                  returnValue = returnValue + "(OBJSTATE = 'Completed'";
               }
               else
               {
                  returnValue = returnValue + " OR OBJSTATE = 'Completed'";
               }
               if (subCondition == null)
                  subCondition = new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, "Completed");
               else
                  subCondition = subCondition.Or(new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, "Completed"));
            }
            // Closes the group opened by the first flag.
            returnValue = returnValue + ")";
            if (mainCondition != null)
               mainCondition = mainCondition.And(subCondition);
            return returnValue;
         }
         return null;
      }

      /// <summary>
      /// Same OR grouping for operational status. NotApplicable is read from the fixed UNDER_DESIGN
      /// property, not from opStatus, and adds its part only when at least one of the four opStatus
      /// flags is set. Example: InOperation and NotApplicable give "(OPERATIONAL_STATUS_DB =
      /// 'IN_OPERATION' OR OPERATIONAL_STATUS_DB = 'NOT_APPLICABLE')".
      /// </summary>
      private string GetOperationalStatusCondition(JobDriver driver, ref ElredorCondition mainCondition, ElredorDataColumn col, string[] opStatus)
      {
         bool PlannedForOperation = ParseBool(driver.GetJobPropertyValue("EXPORT", "OBJECT", opStatus[0]), true);
         bool InOperation = ParseBool(driver.GetJobPropertyValue("EXPORT", "OBJECT", opStatus[1]), true);
         bool OutOfOperation = ParseBool(driver.GetJobPropertyValue("EXPORT", "OBJECT", opStatus[2]), true);
         bool Scrapped = ParseBool(driver.GetJobPropertyValue("EXPORT", "OBJECT", opStatus[3]), true);
         // Read from UNDER_DESIGN for both the filter export and the tree export, whatever names
         // opStatus holds.
         bool NotApplicable = ParseBool(driver.GetJobPropertyValue("EXPORT", "OBJECT", "UNDER_DESIGN"), true);
         ElredorCondition subCondition = null;
         if (PlannedForOperation || InOperation || OutOfOperation || Scrapped)
         {
            string returnValue = null;
            if (PlannedForOperation)
            {
               returnValue = returnValue + "(OPERATIONAL_STATUS_DB = 'PLANNED_FOR_OP'";
               // Conditions compare against SerialOperationalStatusEnumeration values while the
               // text uses literal names.
               subCondition = new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, SerialOperationalStatusEnumeration.PLANNED_FOR_OPERATION);
            }
            if (InOperation)
            {
               if (returnValue == null)
               {
                  returnValue = returnValue + "(OPERATIONAL_STATUS_DB = 'IN_OPERATION'";
               }
               else
               {
                  returnValue = returnValue + " OR OPERATIONAL_STATUS_DB = 'IN_OPERATION'";
               }
               if (subCondition == null)
                  subCondition = new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, SerialOperationalStatusEnumeration.IN_OPERATION);
               else
                  subCondition = subCondition.Or(new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, SerialOperationalStatusEnumeration.IN_OPERATION));
            }
            if (OutOfOperation)
            {
               if (returnValue == null)
               {
                  returnValue = returnValue + "(OPERATIONAL_STATUS_DB = 'OUT_OF_OPERATION'";
               }
               else
               {
                  returnValue = returnValue + " OR OPERATIONAL_STATUS_DB = 'OUT_OF_OPERATION'";
               }
               if (subCondition == null)
                  subCondition = new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, SerialOperationalStatusEnumeration.OUT_OF_OPERATION);
               else
                  subCondition = subCondition.Or(new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, SerialOperationalStatusEnumeration.OUT_OF_OPERATION));
            }
            if (Scrapped)
            {
               if (returnValue == null)
               {
                  returnValue = returnValue + "(OPERATIONAL_STATUS_DB = 'SCRAPPED'";
               }
               else
               {
                  returnValue = returnValue + " OR OPERATIONAL_STATUS_DB = 'SCRAPPED'";
               }
               if (subCondition == null)
                  subCondition = new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, SerialOperationalStatusEnumeration.SCRAPPED);
               else
                  subCondition = subCondition.Or(new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, SerialOperationalStatusEnumeration.SCRAPPED));
            }
            if (NotApplicable)
            {
               if (returnValue == null)
               {
                  returnValue = returnValue + "(OPERATIONAL_STATUS_DB = 'NOT_APPLICABLE'";
               }
               else
               {
                  returnValue = returnValue + " OR OPERATIONAL_STATUS_DB = 'NOT_APPLICABLE'";
               }
               if (subCondition == null)
                  subCondition = new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, SerialOperationalStatusEnumeration.NOT_APPLICABLE);
               else
                  subCondition = subCondition.Or(new ElredorSimpleCondition(col, ElredorConditionOperatorType.Equal, SerialOperationalStatusEnumeration.NOT_APPLICABLE));
            }
            returnValue = returnValue + ")";
            if (mainCondition != null)
               mainCondition = mainCondition.And(subCondition);
            return returnValue;
         }

         return null;
      }

      /// <summary>
      /// Maps the database status to the value put into OperationalStatus properties, e.g.
      /// "IN_OPERATION" to "InOperation". NOT_APPLICABLE and any unknown value give null.
      /// </summary>
      private string DecodeOperationalStatus(string sValue)
      {
         switch (sValue)
         {
            case "IN_OPERATION":
               return "InOperation";
            case "NOT_APPLICABLE":
               return null;
            case "OUT_OF_OPERATION":
               return "OutOfOperation";
            case "PLANNED_FOR_OPERATION":
               return "PlannedForOperation";
            case "SCRAPPED":
               return "Scrapped";
            default:
               return null;
         }
      }

      /// <summary>
      /// Maps property values to display text, e.g. "InOperation" to "In Operation"; anything else,
      /// including an empty string, gives "Not Applicable". It takes DecodeOperationalStatus's
      /// output, not its input.
      /// </summary>
      private string EncodeOperationalStatus(string sValue)
      {
         switch (sValue)
         {
            case "InOperation":
               return "In Operation";
            case "OutOfOperation":
               return "Out of Operation";
            case "PlannedForOperation":
               return "Planned for Operation";
            case "Scrapped":
               return "Scrapped";
            default:
               return "Not Applicable";
         }
      }

      /// <summary>
      /// When the job's COMPLETE is "True", sends the rows of all instances imported as New to the
      /// service to set them completed, then copies the returned rows back to instances with the
      /// same KeyA. Any other value, including empty, does nothing.
      /// </summary>
      public void SetCompleted(BusinessObjectManager businessObjectManager, JobDriver jobDriver)
      {
         BusinessObjectInstance[] objectInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.Object];
         PlantObjectTable tableToModify = new PlantObjectTable();
         string complete = jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "COMPLETE").Equals("") ? "False" : jobDriver.GetJobPropertyValue("IMPORT", "OBJECT", "COMPLETE");

         if (complete.Equals("True"))
         {
            for (int x = 0; x < objectInstances.Length; x++)
            {
               BusinessObjectInstance objectInstance = objectInstances[x];
               if (objectInstance.ImportState == AIBusinessObjectImportState.New)
               {
                  // Relies on every New instance carrying its PlantObject in Tag, as Deserialize
                  // sets it.
                  tableToModify.Add((PlantObject)objectInstance.Tag);
               }
            }

            try
            {
               // Passed by reference; the service may replace the table with updated rows.
               objectManagement.SetCompleted(ref tableToModify);
            }
            catch (Exception e)
            {
               // A failure is logged as a warning, not rethrown.
               LogManager.Instance().LogWarning(LogFlow.Import, LogType.WriteToLogFile, e.Message, e.InnerException != null ? e.InnerException.Message : "");
            }
            finally
            {
               // Runs after success or failure, so instances get whatever rows the table holds
               // afterwards; matching is by KeyA, comparing every instance with every row.
               for (int x = 0; x < objectInstances.Length; x++)
               {
                  BusinessObjectInstance objectInstance = objectInstances[x];
                  for (int y = 0; y < tableToModify.Count; y++)
                  {
                     PlantObject convertObject = tableToModify[y];
                     if (objectInstance.Properties["KeyA"].Value.Equals(convertObject.Keya.GetValue()))
                     {
                        objectInstance.Properties["OperationalStatus"].Value = this.DecodeOperationalStatus(convertObject.OperationalStatus.GetValue());
                        objectInstance.Properties["Status"].Value = convertObject.Objstate.GetValue();
                        objectInstance.Tag = convertObject;
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Switches one object to redesign: its id and version are fetched by its key fields, then
      /// the service call is made. Any exception is logged as a warning and swallowed, so callers
      /// continue.
      /// </summary>
      private void Set_Re_Design(PlantObject plantObject)
      {
         string planObjñId = null;
         string planObjVer = null;
         try
         {
            this.Get_Id_Version_By_Keys(plantObject, out planObjñId, out planObjVer);
            this.Set_Re_Design__(planObjñId, planObjVer);
         }
         catch (Exception exc)
         {
            
            LogManager.Instance().LogWarning(LogFlow.Import, LogType.WriteToLogFile, exc.Message, exc.InnerException != null?exc.InnerException.Message:"");
         }
      }

      /// <summary>
      /// Marks aggregate columns excluded on the passed row itself, fetches the object and reads
      /// OBJ_ID and OBJ_VERSION as text.
      /// </summary>
      private void Get_Id_Version_By_Keys(PlantObject plantObject, out string objId, out string objVer )
      {        
          plantObject = (PlantObject)excludeAllAggregates(plantObject);                         
          PlantObject planObjects = this.objectManagement.GetPlantObject(plantObject);          
          objId = planObjects["OBJ_ID"].ToString();
          objVer = planObjects["OBJ_VERSION"].ToString(); 
      }
      /// <summary>
      /// The version is passed by reference together with the fixed type code "DO".
      /// </summary>
      private void Set_Re_Design__(string objId, string objVer)
      {
          objectManagement.SetStateToReDesign(objId, ref objVer, "DO");
      }

      /// <summary>
      /// Same pattern for the completed state; failures are logged with the object type title and
      /// swallowed.
      /// </summary>
      private void Set_Completed(PlantObject plantObject)
      {
         string planObjñId = null;
         string planObjVer = null;
         try
         {
             this.Get_Id_Version_By_Keys(plantObject, out planObjñId, out planObjVer); 
             this.Set_Completed__(planObjñId, planObjVer);
         }
         catch (Exception exc)
         {
            
             LogManager.Instance().LogWarning(LogFlow.Import, LogType.WriteToLogFile, Translator.LoadString("AIBOType.Object"), exc.Message);
         }
      }

      private void Set_Completed__(string objId, string objVer)
      {
          objectManagement.SetStateToCompleted(objId, ref objVer, "DO");
      }

      /// <summary>
      /// Finds a parent object by key within the child's standard and plant, through
      /// parentObjectsByKeya. The key is matched as Keya and uppercased by ExistObject, while cache
      /// keys keep their original case, so "ab" and "AB" are separate entries.
      /// </summary>
      private PlantObject CheckExistPlantObject(PlantObject plantObject, AIBusinessObjectType Type, string key)
      {
         if (this.parentObjectsByKeya.Contains(key))
            return (PlantObject)parentObjectsByKeya[key];
         PlantObject plantObjectQuery = new PlantObject();
         plantObjectQuery = (PlantObject)excludeAllAggregates(plantObjectQuery);
         plantObjectQuery.PltSq.SetValue(plantObject.PltSq.GetValue(0));
         plantObjectQuery.StdSq.SetValue(plantObject.StdSq.GetValue(0));
         plantObjectQuery.Keya.SetValue(key);
         PlantObject temp = this.ExistObject(plantObjectQuery);
         parentObjectsByKeya.Add(key, temp);                

         return temp;
      }

      /// <summary>
      /// Finds the latest available design part with this key in the child's standard, through
      /// parentDesignPartsByKeya. A cache miss creates a DesignPartDriver on the same connection
      /// for one lookup.
      /// </summary>
      private PlantDesignPart CheckExistDesignPart(PlantObject plantObject, AIBusinessObjectType Type, string key)
      {
         if (this.parentDesignPartsByKeya.Contains(key))
            return (PlantDesignPart)parentDesignPartsByKeya[key];
         PlantDesignPart part = new PlantDesignPart();
         part = (PlantDesignPart)excludeAllAggregates(part);

         DesignPartDriver designPartDriver = new DesignPartDriver(ElredorConnection);
         part.StdSq.SetValue(plantObject.StdSq.GetValue(0));
         // Filters on LatestVersion Yes and state "Available".
         part.LatestVersion.SetValue(PlantGenYesNoEnumeration.Yes.ToString());
         part.Objstate.SetValue("Available");
         part.Keya.SetValue(key);

         PlantDesignPart temp = designPartDriver.ExistDesignPart(part);
         parentDesignPartsByKeya.Add(key, temp);

         return temp;
      }

      /// <summary>
      /// True when the instance's Plant value equals the plant instance's ID; otherwise logs an
      /// invalid reference with the object's ID and returns false.
      /// </summary>
      private bool PlantIsValid(BusinessObjectInstance plantInstance, BusinessObjectInstance objectInstance)
      {

         if (objectInstance.Properties["Plant"].Value.Equals(plantInstance.BusinessObjectID))
            return true;
         else
         {
            LogManager.Instance().LogWarning(LogFlow.Import, LogType.WriteToLogFile, Translator.LoadString("TEXT_INVALID_PLANT_REF"), Translator.LoadString("TEXT_INVALID_PLANT_REF") + " : " + Translator.LoadString("TEXT_OBJ") + " " + objectInstance.BusinessObjectID);
            return false;
         }
      }

      /// <summary>
      /// Repoints objects only when the job's PLANT_NAME equals the plant instance's Name; then any
      /// object whose Plant differs gets the plant's ID.
      /// </summary>
      private void SetNewPlant(JobDriver jDriver, BusinessObjectInstance plantInstance, BusinessObjectInstance[] objInstances)
      {
         if (jDriver.GetJobPropertyValue("IMPORT", "PLANT", "PLANT_NAME").ToString().Equals(plantInstance.Properties["Name"].ToString()))
         {
            for (int i = 0; i < objInstances.Length; i++)
            {
               if (!objInstances[i].Properties["Plant"].ToString().Equals(plantInstance.BusinessObjectID))
                  objInstances[i].Properties["Plant"].Value = plantInstance.BusinessObjectID;
            }
         }
      }

      /// <summary>
      /// Fills KeyA01 from KeyA and KeyB01 from KeyB when those are empty; values already there
      /// stay.
      /// </summary>
      private void UpdateKeyFields(BusinessObjectInstance objectInstance)
      {
         if (objectInstance.Properties["KeyA01"].IsNull)
            objectInstance.Properties["KeyA01"].Value = objectInstance.Properties["KeyA"].Value;

         if (objectInstance.Properties["KeyB01"].IsNull)
            objectInstance.Properties["KeyB01"].Value = objectInstance.Properties["KeyB"].Value;
      }

      /// <summary>
      /// Builds PlantObject rows from a slice of the tree table. The slice ends at skipRows +
      /// maxRows or at the table end. Example: 25 rows, skip 20, max 10: 25 - 20 = 5 &lt; 10, so
      /// rows 20 to 24.
      /// </summary>
      private PlantObjectTable ConvertDataToObjectTable(ElredorDataTable table, int maxRows, int skipRows)
      {
         PlantObjectTable resultTable = new PlantObjectTable();
         PlantObject plantObjectTemp;
         ElredorDataColumn col;
         int toRowIndex = 0;
         if (table.Rows.Count - skipRows < maxRows)
            toRowIndex = table.Rows.Count;
         else
            toRowIndex = skipRows + maxRows;

         for (int i = skipRows; i < toRowIndex; i++)
         {
            plantObjectTemp = new PlantObject();   
            
            col = table.Rows[i].Columns["OBJECT_SQ"];
            // Numeric columns go through ToString and double.Parse.
            plantObjectTemp.ObjectSq.SetValue(double.Parse(col.GetValue(table.Rows[i]).ToString()));
            
            col = table.Rows[i].Columns["OBJECT_REVISION"];
            plantObjectTemp.ObjectRevision.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["PLT_SQ"];
            plantObjectTemp.PltSq.SetValue(double.Parse(col.GetValue(table.Rows[i]).ToString()));
          
            // Column names differ from properties here: CLASS feeds ClassName and STATE feeds
            // Objstate.
            col = table.Rows[i].Columns["CLASS"];
            plantObjectTemp.ClassName.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["STD_SQ"];
            plantObjectTemp.StdSq.SetValue(double.Parse(col.GetValue(table.Rows[i]).ToString()));
            
            col = table.Rows[i].Columns["DENOM1"];
            plantObjectTemp.Denom1.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["DENOM2"];
            plantObjectTemp.Denom2.SetValue(col.GetValue(table.Rows[i]).ToString());
           
            col = table.Rows[i].Columns["DENOM3"];
            plantObjectTemp.Denom3.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEY_REF"];
            plantObjectTemp.KeyRef.SetValue(col.GetValue(table.Rows[i]).ToString());
           
            col = table.Rows[i].Columns["KEYA"];
            plantObjectTemp.Keya.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYA01"];
            plantObjectTemp.Keya01.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYA02"];
            plantObjectTemp.Keya02.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYA03"];
            plantObjectTemp.Keya03.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYA04"];
            plantObjectTemp.Keya04.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYA05"];
            plantObjectTemp.Keya05.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYA06"];
            plantObjectTemp.Keya06.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYA07"];
            plantObjectTemp.Keya07.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYA08"];
            plantObjectTemp.Keya08.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYA09"];
            plantObjectTemp.Keya09.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYA10"];
            plantObjectTemp.Keya10.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYB"];
            plantObjectTemp.Keyb.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYB01"];
            plantObjectTemp.Keyb01.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYB02"];
            plantObjectTemp.Keyb02.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYB03"];
            plantObjectTemp.Keyb03.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYB04"];
            plantObjectTemp.Keyb04.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYB05"];
            plantObjectTemp.Keyb05.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYB06"];
            plantObjectTemp.Keyb06.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYB07"];
            plantObjectTemp.Keyb07.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYB08"];
            plantObjectTemp.Keyb08.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYB09"];
            plantObjectTemp.Keyb09.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["KEYB10"];
            plantObjectTemp.Keyb10.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["REMARK1"];
            plantObjectTemp.Remark1.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["REMARK2"];
            plantObjectTemp.Remark2.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["PROTECTION"];
            plantObjectTemp.Protection.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["SHORT_DESCRIPTION"];
            plantObjectTemp.ShortDescription.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["LONG_DESCRIPTION"];
            plantObjectTemp.LongDescription.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["SITE"];
            plantObjectTemp.Site.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["LOCATION_REMARK"];
            plantObjectTemp.LocationRemark.SetValue(col.GetValue(table.Rows[i]).ToString());
           
            col = table.Rows[i].Columns["LOCATION_X"];
            plantObjectTemp.LocationX.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["LOCATION_Y"];
            plantObjectTemp.LocationY.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["LOCATION_Z"];
            plantObjectTemp.LocationZ.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["STATE"];
            plantObjectTemp.Objstate.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            // OPERATIONAL_STATUS goes to OperationalStatusClient and OPERATIONAL_STATUS_DB to
            // OperationalStatus, the field DecodeOperationalStatus reads during export.
            col = table.Rows[i].Columns["OPERATIONAL_STATUS"];
            plantObjectTemp.OperationalStatusClient.SetValue(col.GetValue(table.Rows[i]).ToString());
           
            col = table.Rows[i].Columns["OPERATIONAL_STATUS_DB"];
            plantObjectTemp.OperationalStatus.SetValue(col.GetValue(table.Rows[i]).ToString());
           
            col = table.Rows[i].Columns["COST_CENTER"];
            plantObjectTemp.CostCenter.SetValue(col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["FUNCTION_KEYA"];
            // Empty reference keys become null rather than an empty string before they reach the
            // IsNull checks in SerializeObjectRelations.
            plantObjectTemp.FunctionKeya.SetValue(col.GetValue(table.Rows[i]).Equals("") ? null : col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["LOCATION_KEYA"];
            plantObjectTemp.LocationKeya.SetValue(col.GetValue(table.Rows[i]).Equals("") ? null : col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["PROCESS_KEYA"];
            plantObjectTemp.ProcessKeya.SetValue(col.GetValue(table.Rows[i]).Equals("") ? null : col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["FROM_KEYA"];
            plantObjectTemp.FromKeya.SetValue(col.GetValue(table.Rows[i]).Equals("") ? null : col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["TO_KEYA"];
            plantObjectTemp.ToKeya.SetValue(col.GetValue(table.Rows[i]).Equals("") ? null : col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["LOOP_KEYA"];
            plantObjectTemp.LoopKeya.SetValue(col.GetValue(table.Rows[i]).Equals("") ? null : col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["PIPE_KEYA"];
            plantObjectTemp.PipeKeya.SetValue(col.GetValue(table.Rows[i]).Equals("") ? null : col.GetValue(table.Rows[i]).ToString());
            
            col = table.Rows[i].Columns["ARTICLE_KEYA"];
            plantObjectTemp.ArticleKeya.SetValue(col.GetValue(table.Rows[i]).Equals("") ? null : col.GetValue(table.Rows[i]).ToString());

            resultTable.Add(plantObjectTemp);
         }
         return resultTable;
      }

      /// <summary>
      /// Fetches a projection of the matching PLANT_OBJECT rows into queriedRecordsForAnalyse and
      /// then counts with the same filter, so the filter runs twice.
      /// </summary>
      internal long Count(string sWhere)
      {
         string result = "PLT_SQ, OBJECT_SQ, OBJECT_REVISION, KEY_REF, DENOM1, DENOM2, DENOM3, KEYA, KEYA02, KEYA03, KEYA04, KEYA05, KEYA06, KEYA07, KEYA08, KEYA09, KEYA10, KEYB, KEYB02, KEYB03, KEYB04, KEYB05, KEYB06, KEYB07, KEYB08, KEYB09";
         queriedRecordsForAnalyse = GetRecordsExecute("PLANT_OBJECT", result, sWhere);
         
         return CountExecute("PLANT_OBJECT", sWhere);
      }

      /// <summary>
      /// Prepare a plantObject instance for query purpose
      /// </summary>
      /// <returns>An instance of plantobject</returns> 
      internal PlantObject PreparePlantObject(double standardSq, double pltSq, BusinessObjectInstance objectInstance)
      {
         // Key rule: a set KeyA goes in uppercased as Keya and no other key part is set; otherwise
         // KeyA01 is required and KeyA02 to KeyA10 are copied when set. Example: KeyA "p-100"
         // gives Keya "P-100".
         PlantObject plantObject = new PlantObject();

         plantObject.StdSq.SetValue(standardSq);
         plantObject.PltSq.SetValue(pltSq);

         // Both KeyA and KeyA01 empty returns null, which Deserialize marks Conflicted.
         if (objectInstance.Properties["KeyA"].IsNull)
         {
            if (objectInstance.Properties["KeyA01"].IsNull)
               return null;

            plantObject.Keya01.SetValue(objectInstance.Properties["KeyA01"].ToString());
            if (!objectInstance.Properties["KeyA02"].IsNull)
               plantObject.Keya02.SetValue(objectInstance.Properties["KeyA02"].ToString());
            if (!objectInstance.Properties["KeyA03"].IsNull)
               plantObject.Keya03.SetValue(objectInstance.Properties["KeyA03"].ToString());
            if (!objectInstance.Properties["KeyA04"].IsNull)
               plantObject.Keya04.SetValue(objectInstance.Properties["KeyA04"].ToString());
            if (!objectInstance.Properties["KeyA05"].IsNull)
               plantObject.Keya05.SetValue(objectInstance.Properties["KeyA05"].ToString());
            if (!objectInstance.Properties["KeyA06"].IsNull)
               plantObject.Keya06.SetValue(objectInstance.Properties["KeyA06"].ToString());
            if (!objectInstance.Properties["KeyA07"].IsNull)
               plantObject.Keya07.SetValue(objectInstance.Properties["KeyA07"].ToString());
            if (!objectInstance.Properties["KeyA08"].IsNull)
               plantObject.Keya08.SetValue(objectInstance.Properties["KeyA08"].ToString());
            if (!objectInstance.Properties["KeyA09"].IsNull)
               plantObject.Keya09.SetValue(objectInstance.Properties["KeyA09"].ToString());
            if (!objectInstance.Properties["KeyA10"].IsNull)
               plantObject.Keya10.SetValue(objectInstance.Properties["KeyA10"].ToString());
         }
         else
         {
            plantObject.Keya.SetValue(objectInstance.Properties["KeyA"].ToString().ToUpper());
         }
         return plantObject;
      }

      /// <summary>
      /// Prepare a plantObject instance to check the existence of this plantobject
      /// </summary>
      /// <returns>An instance of plantobject</returns>
      internal PlantObject ExistObject(double standardSq, double pltSq, BusinessObjectInstance objectInstance)
      {
         // Same key rule as PreparePlantObject, then the service lookup through
         // ExistObject(PlantObject); null when both keys are empty.
         PlantObject plantObject = new PlantObject();

         plantObject.StdSq.SetValue(standardSq);
         plantObject.PltSq.SetValue(pltSq);

         if (objectInstance.Properties["KeyA"].IsNull)
         {
            if (objectInstance.Properties["KeyA01"].IsNull)
               return null;

            plantObject.Keya01.SetValue(objectInstance.Properties["KeyA01"].ToString());
            if (!objectInstance.Properties["KeyA02"].IsNull)
               plantObject.Keya02.SetValue(objectInstance.Properties["KeyA02"].ToString());
            if (!objectInstance.Properties["KeyA03"].IsNull)
               plantObject.Keya03.SetValue(objectInstance.Properties["KeyA03"].ToString());
            if (!objectInstance.Properties["KeyA04"].IsNull)
               plantObject.Keya04.SetValue(objectInstance.Properties["KeyA04"].ToString());
            if (!objectInstance.Properties["KeyA05"].IsNull)
               plantObject.Keya05.SetValue(objectInstance.Properties["KeyA05"].ToString());
            if (!objectInstance.Properties["KeyA06"].IsNull)
               plantObject.Keya06.SetValue(objectInstance.Properties["KeyA06"].ToString());
            if (!objectInstance.Properties["KeyA07"].IsNull)
               plantObject.Keya07.SetValue(objectInstance.Properties["KeyA07"].ToString());
            if (!objectInstance.Properties["KeyA08"].IsNull)
               plantObject.Keya08.SetValue(objectInstance.Properties["KeyA08"].ToString());
            if (!objectInstance.Properties["KeyA09"].IsNull)
               plantObject.Keya09.SetValue(objectInstance.Properties["KeyA09"].ToString());
            if (!objectInstance.Properties["KeyA10"].IsNull)
               plantObject.Keya10.SetValue(objectInstance.Properties["KeyA10"].ToString());
         }
         else
         {
            plantObject.Keya.SetValue(objectInstance.Properties["KeyA"].ToString().ToUpper());
         }

         return this.ExistObject(plantObject);
      }

      /// <summary>
      /// In-memory lookup in objectsInAnalyzeImport by StdSq, PltSq and exact, case-sensitive Keya;
      /// returns the first match, or null when nothing matches or the list was never loaded.
      /// </summary>
      internal PlantObject ExistObject(double standardSq, double pltSq, string keyA)
      {
         if (objectsInAnalyzeImport != null)
         {
            foreach (PlantObject plantObject in objectsInAnalyzeImport.Rows)
            {
               double stdSqTest = plantObject.StdSq.GetValue(0);
               if (stdSqTest.Equals(standardSq))
               {
                  if (plantObject.PltSq.GetValue(0).Equals(pltSq) && plantObject.Keya.GetValue().Equals(keyA))
                     return plantObject;
               }
            }
         }
         return null;
      }

      /// <summary>
      /// Service query with explicit page values; exceptions are logged and give null.
      /// </summary>
      private PlantObjectTable QueryPlantObjects(PlantObject plantObject, int maxRows, int skipRows)
      {

         try
         {
            return objectManagement.QueryPlantObject(plantObject, new ElredorQueryOptions(maxRows, skipRows));
         }
         catch (Exception e)
         {
            LogManager.Instance().LogError(LogFlow.Import, LogType.WriteToLogFile, e);
            return null;
         }
      }

      /// <summary>
      /// Saves one row; on exception logs an error with the object's key and returns false. The ref
      /// result stays local to this method.
      /// </summary>
      private bool SavePlantObject(PlantObject plantObject)
      {
         try
         {
            objectManagement.SavePlantObject(ref plantObject);
         }
         catch (Exception e)
         {
            LogManager.Instance().LogError(LogFlow.Import, LogType.WriteToLogFile, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.Object"), plantObject.Keya.GetValue()), new Exception(e.Message));
            return false;
         }
         return true;
      }

      /// <summary>
      /// Uppercases a non-empty Keya on the passed object itself, so the caller's row changes too,
      /// then returns the first row the service finds with the inherited Options, or null on no
      /// match or exception.
      /// </summary>
      internal PlantObject ExistObject(PlantObject plantObject)
      {
         try
         {
            //Important: objectManagement only seems to work with KEYA uppercase. Lowercase the query KEYA and it will not find the object.
            if (!plantObject.Keya.GetValue().Equals(""))
            {
               string convert = plantObject.Keya.GetValue();
               plantObject.Keya.SetValue(convert.ToUpper());
            }
            PlantObjectTable planObjects = objectManagement.QueryPlantObject(plantObject, this.Options);

            if (planObjects.Count > 0)
            {
               return planObjects[0];
            }
         }
         catch (Exception e)
         {
            LogManager.Instance().LogError(LogFlow.Import, LogType.WriteToLogFile, e);
            return null;
         }
         return null;
      }

      /// <summary>
      /// Null until Count has run.
      /// </summary>
      public ElredorDataTable AnalyseExecuteResults
      {
         get
         {
            return queriedRecordsForAnalyse;
         }
      }

      /// <summary>
      /// Not null after AnalyzeImport: it starts as a new row and any missing match is replaced by
      /// a new one.
      /// </summary>
      public PlantObject DesignObject
      {
         get
         {
            return plantObj;
         }
      }

      /// <summary>
      /// Null until QueryObjects(double, double) has run.
      /// </summary>
      public PlantObjectTable ObjectsInAnalyzeImport
      {
         get
         {
            if (objectsInAnalyzeImport != null)
            {
               return objectsInAnalyzeImport;
            }
            else
            {
               return null;
            }
         }
      }

      #endregion
   }
}
