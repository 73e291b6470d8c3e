/*
 * Moves object connections, which are PLANT_OBJECT_CONSIST rows linking a super object to a sub
 * object by a relation type, between the plant database and business object instances, and checks
 * pending imports against the database. Serialize queries the connections that touch the exported
 * objects and adds one ObjectConnection instance per row, in batches driven by the base class's
 * divided-query state. Deserialize turns ObjectConnection instances into rows in batches of
 * serializer.MaxRows, drops duplicates within a batch, and hands each batch to the server's
 * ImportObjectConnections. For import analysis, QueryObjectConnections and
 * QueryObjectsForAnalyzeImport fill two cached tables that AnalyzeImport later reads through
 * ExistPlantObjectConnection and Analyze_ExistPlantObjectConnection, so those two calls must run
 * first. Database reads go either through the server management interfaces or through SQL text run
 * by ExecuteObjConnCondition.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesignManagement;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Log = Weltador.Application.PlantDesign.CommonControls.Log;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// Derives from DriverBase, which supplies the divided-query batching members (DevideQueryIn,
	/// MaxRows, SkipRows), SQL execution, counting and the analysis message helpers used below.
	/// </summary>
	public class ObjectConnectionDriver : DriverBase
	{
        /// <summary>
        /// Built once in the constructor from ActivityContext; GetObjectKeyA also takes its
        /// PlantObjectManagement from it.
        /// </summary>
        private ServerInterface                        serverInterface;
		/// <summary>
		/// Server-side connection API used to query, save and batch-import PLANT_OBJECT_CONSIST
		/// rows.
		/// </summary>
		private IPlantObjectConnectionManagement       plantObjectConnectionManagement;
		/// <summary>
		/// Connection rows loaded by QueryObjectConnections; ExistPlantObjectConnection scans this
		/// table and returns null while it is still null.
		/// </summary>
		private PlantObjectConsistTable                objectConnectionsInAnalyzeImport;
		/// <summary>
		/// Plant objects that incoming connections reference but the migration driver does not
		/// know. QueryObjectsForAnalyzeImport fills this table and
		/// Analyze_ExistPlantObjectConnection searches it.
		/// </summary>
		private PlantObjectTable                       objectsNotExportedForImport;

		internal ObjectConnectionDriver(ElredorConnection Connection)
			: base(Connection)
		{
			// The management interface is read from the server interface once, and every later
			// call reuses the stored reference.
			serverInterface                = new ServerInterface(ActivityContext);
			plantObjectConnectionManagement = serverInterface.PlantObjectConnectionManagement;
		}
 
		internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			// Export is skipped with false when connections are not enabled for export or when no
			// design objects were exported, and it also returns false when an exception ends the
			// export early. Otherwise it returns true.
			serializer.OnCheckingAbort();

			// Check if the business object is enabled for export.
			if (!this.ExportBusinessObject((JobDriver)serializer.JobDriver,
                (AIBusinessObjectType.DesignObjectConnections).ToString()))
			{
				// Returning here leaves the divided-query state untouched, because
				// InitializeDevidedQuery has not run yet.
				return false;
			}

			serializer.OnSerializationProgress(AIBusinessObjectType.DesignObjectConnections);
			// The plant instance's Tag must hold a PlantPlant. Its PltSq.GetValue(0) is turned
			// into text for the SQL condition.
			PlantPlant plant = (PlantPlant)serializer.PlantInstance.Tag;

			// Schema for the ObjectConnection instances created below. The exported Object
			// instances decide which connections are read.
			AIBusinessObject objSchema = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.ObjectConnection];
			BusinessObjectInstance[] objectInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.Object];

			// With no exported objects there is nothing to match, so the method ends before any
			// query.
			if (objectInstances == null)
			{
				return false;
			}

			try
			{
				// One SQL query fetches every connection in the plant whose OBJECT_SQ or
				// SUB_OBJECT_SQ equals the OBJECT_SQ of an exported object that has a Tag. The
				// batching below only splits this in-memory result.
				PlantObjectConsistTable plantObjectConnections = this.QueryPlantObjectConnections(objectInstances,(plant.PltSq.GetValue(0)).ToString());

				// Sets DevideQueryIn and the batch size from the row count; both the loop bound
				// and SkipRows depend on this call.
				this.InitializeDevidedQuery(serializer, plantObjectConnections.Rows.Count);
				string instance = "";

				for (int count = 0; count<DevideQueryIn ;count++)
				{
					// Copies at most MaxRows rows, starting at SkipRows(count), into a new table
					// for this batch.
					PlantObjectConsistTable plantObjectConnections2 = this.SegmentObjectConnections(plantObjectConnections, MaxRows, SkipRows(count));
					foreach (PlantObjectConsist plantObjectConnection in plantObjectConnections2.Rows)
					{
						BusinessObjectInstance objectConnInstance = new BusinessObjectInstance(objSchema);

						// The relation type instance is matched by its RelationType text, built as
						// SUPER followed by the integer value. For relation type 3 the lookup key
						// is SUPER3, which Deserialize later strips back to 3.
						objectConnInstance.Properties["RelationType"].Value = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.ObjectRelationType,
							"RelationType",
							"SUPER" + (int)plantObjectConnection.RelationType.GetValue(0),
							null);

						// Uses the GUID of an exported object with this sequence when one exists.
						// When FindInstance gives the not-found marker, the object's Keya is read
						// from the database instead, and that gives empty text if the read fails.
						instance = serializer.FindInstance(serializer.ObjectsByObjectSeq, plantObjectConnection.ObjectSq.GetValue(0).ToString()); 
						if(instance.Equals("##Business object not found!##"))
						{
							objectConnInstance.Properties["SuperObject"].Value = this.GetObjectKeyA(plantObjectConnection,"SUPER");
						}
						else
						{
							objectConnInstance.Properties["SuperObject"].Value = instance;
						}	
					
						// The sub side is resolved the same way, from SubObjectSq and the SUB
						// branch of GetObjectKeyA.
						instance = serializer.FindInstance(serializer.ObjectsByObjectSeq, plantObjectConnection.SubObjectSq.GetValue(0).ToString());
						if(instance.Equals("##Business object not found!##"))
						{
							objectConnInstance.Properties["SubObject"].Value = this.GetObjectKeyA(plantObjectConnection,"SUB");
						}
						else
						{
							objectConnInstance.Properties["SubObject"].Value = instance;
						}	

						// Each row becomes one new business object instance; export does no
						// duplicate check.
						businessObjectManager.BusinessObjects.Add(objectConnInstance);
					}
				}
			}

			catch (Exception exp)
			{
				// Any exception, including one from the query, is logged, and the batching state
				// is finalized before returning false, just as on a normal exit.
				Log.LogManager.Instance().LogError(LogFlow.Import, LogType.User, exp);
				this.FinalizeDevidedQuery();
				return false;
			}

			// Runs after the try block, so batching state is finalized once the loop completes.
			this.FinalizeDevidedQuery();
			return true;
		}

		internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			serializer.OnCheckingAbort();

			// Check if the business object is enabled for deserialization.
			if (!this.BusinessObjectChecked((JobDriver)serializer.JobDriver,
                (AIBusinessObjectType.DesignObjectConnections).ToString(),
				"IMPORT"))
			{
				// Unlike Serialize, this step is gated by BusinessObjectChecked in IMPORT mode.
				return false;
			}	

			// The positions of these instances in this array are the indexes that keys stores and
			// that the code uses after the import to find each instance again.
			BusinessObjectInstance[] objectInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.ObjectConnection];

			if (objectInstances == null)
			{
				return false;
			}

			serializer.OnSerializationProgress(AIBusinessObjectType.DesignObjectConnections);
			// Announces the total instance count before the batch loop reports progress per batch.
			serializer.OnSubSerializationStart(objectInstances.Length);

			BusinessObjectInstance objConnInstance;
			BusinessObjectInstance objInstance;


            PlantObjectConsist plantObjectConnection = null;
			BusinessObjectInstance plantInstance = serializer.PlantInstance;
		
			PlantPlant plant = (PlantPlant)plantInstance.Tag;
			PlantObjectConsistTable plantObjectConnections = null;

			// Maps each accepted connection key to its index in objectInstances. It is cleared for
			// every batch, so duplicates are detected only within one batch.
			Hashtable keys = new Hashtable();
			PlantObjectTable plantObjects = null;
			PlantObjectTable plantObjects2 = null;
			PlantObject plantObject = null;
			PlantObject plantObject2 = null;

			// Here the batches are index ranges over objectInstances, not segments of a query
			// result.
			this.InitializeDevidedQuery(serializer, objectInstances.Length);

			for (int counter = 0; counter<DevideQueryIn ;counter++)
			{
                serializer.OnSubSerializationProgress(AIBusinessObjectType.DesignObjectConnections);
                ArrayList objKeys = new ArrayList();
                // All per-batch tables and lists are rebuilt so each server call sees only this
                // batch's rows, and the positions in objKeys line up with the rows sent.
                keys.Clear();

                plantObjectConnections = new PlantObjectConsistTable();
                plantObjects = new PlantObjectTable();
                plantObjects2 = new PlantObjectTable();

				// A batch covers indexes MaxRows*counter up to MaxRows*(counter+1), and the last
				// batch runs to the end of the array. With 25 instances, MaxRows 10 and
				// DevideQueryIn 3, the batches are 0-9, 10-19 and 20-24.
				int maxx =serializer.MaxRows*(counter+1);
				
				if(counter.Equals(DevideQueryIn-1))
				{
					maxx = objectInstances.Length;
				}

				for (int i = serializer.MaxRows*counter; i < maxx; i++)
				{
                    objConnInstance = objectInstances[i];
                    plantObjectConnection = new PlantObjectConsist();

                    // plantObject is the sub side and plantObject2 the super side. Each carries
                    // only the plant sequence and a Keya: the referenced object's KeyA, or the raw
                    // reference when no Object instance has that GUID.
                    plantObject = this.GetObject(plant.PltSq.GetValue(0), businessObjectManager, objConnInstance, "SubObject");
                    plantObject2 = this.GetObject(plant.PltSq.GetValue(0), businessObjectManager, objConnInstance, "SuperObject");

					this.InitializeEntity(plantObjectConnection, objConnInstance);

					// Retrieve the relation type of the object connection from the business
					// object instance to the PlantObjectConsist instance.
					objInstance = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.ObjectRelationType,
						objConnInstance.Properties["RelationType"].Value.ToString());
					// The relation type instance's RelationType text starts with a five-character
					// prefix that Substring(5) removes, so SUPER3 becomes 3 and is stored as 3.0.
					plantObjectConnection.RelationType.SetValue(double.Parse(objInstance.Properties["RelationType"].Value.ToString().Substring(5)));

					// The key joins plant, sub Keya, plant, super Keya and relation type with
					// hyphens. For sub A, super B, plant 1 and relation 3 it is 1-A-1-B-3, and the
					// same key is rebuilt after the import to find the instance index.
					if (!keys.Contains( plantObject.PltSq.GetValue(0).ToString() + "-" + plantObject.Keya.GetValue() + "-" + plantObject2.PltSq.GetValue(0).ToString() + "-" + plantObject2.Keya.GetValue() +"-"+ plantObjectConnection.RelationType.GetValue(0).ToString()))	
					{
                        // The three tables and objKeys are filled in step, so entries at the same
                        // position belong to the same connection.
                        plantObjectConnections.Add(plantObjectConnection);
                        plantObjects.Add(plantObject);
                        plantObjects2.Add(plantObject2);
						// objKeys only feeds error messages. Each entry joins the sub Keya, the
						// super Keya and the relation type's SuperDescription with AIIMIMPKEYSEP,
						// and is looked up by the LogID the server returns.
						objKeys.Add(plantObject.Keya.GetValue().ToString()+ "AIIMIMPKEYSEP" +plantObject2.Keya.GetValue() + "AIIMIMPKEYSEP"+(objInstance.Properties["SuperDescription"].Value != null ? objInstance.Properties["SuperDescription"].Value.ToString() : ""));
                        keys.Add(plantObject.PltSq.GetValue(0).ToString() + "-" + plantObject.Keya.GetValue() + "-" + plantObject2.PltSq.GetValue(0).ToString() + "-" + plantObject2.Keya.GetValue() +"-"+ plantObjectConnection.RelationType.GetValue(0).ToString(), i);
					}
					else
					{
						Log.LogManager.Instance().LogWarning(LogFlow.Import, LogType.User,
                           Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("BusinessObjectType.DesignObjectConnections")
                                                            , plantObject.Keya.GetValue() + "-" + plantObject2.Keya.GetValue() + "-" + plantObjectConnection.RelationType.GetValue(0).ToString()));

						// A key already seen in this batch is not sent; its instance gets a
						// warning and is marked Ignored.
						objConnInstance.ImportState = AIBusinessObjectImportState.Ignored;
					}
				}

				PlantObjectConsistTable plantObjectConnectionsImported = null;
				LogTable log = new LogTable();
				
				try
				{
					// The server receives connections, super objects and sub objects in that
					// order. The connection table and the log are read back from the ref arguments
					// after the call.
					plantObjectConnectionManagement.ImportObjectConnections(ref plantObjectConnections, ref plantObjects2, ref plantObjects, ref log);
					plantObjectConnectionsImported = plantObjectConnections;
				}
				catch (Exception exp)
				{
					Log.LogManager.Instance().LogError(LogFlow.Import, LogType.User, exp);
					// A failed server call ends the whole deserialization, and later batches are
					// not processed.
					return false;
				}

				foreach (PlantDesignManagement.Log serverLog in log)
				{
					// Empty messages are skipped. Messages that start with the 13-character AIIM
					// Error prefix become warnings about a referenced design object, using the
					// text after the prefix.
					if(!serverLog.Message.GetValue().Equals(""))
					{
                        if (serverLog.Message.GetValue().StartsWith("AIIM Error : "))
						{
							Log.LogManager.Instance().LogWarning(LogFlow.Import, LogType.User, Translator.LoadString("TEXT_WARNING") +"-"+ Translator.LoadString("Type.Object"),
								Translator.LoadString("TEXT_NON_EXIST_DB_OR_NOT_EXPORTED", AIBusinessObjectType.DesignObjects.ToString(), serverLog.Message.GetValue().Substring(13)));
						}
						else
						{
							// Any other message is logged as an error. Its LogID is parsed as a
							// zero-based index into this batch's objKeys to name the failing
							// connection.
							Log.LogManager.Instance().LogError(LogFlow.Import, LogType.User,
                                Translator.LoadString("TEXT_ERROR_BO_IMPORT_OBJCONN", Translator.LoadString("AIBOType.ObjectConnection"), 
								this.GetDisplayKeyValue(AIBusinessObjectType.DesignObjectConnections, objKeys[int.Parse(serverLog.LogID.GetValue())].ToString())), 
                                new Exception(serverLog.Message.GetValue()));
						}
					}
				}

				// Returned rows are paired with plantObjects and plantObjects2 by position, which
				// relies on the returned table keeping the order of the rows sent.
				if (plantObjectConnectionsImported != null)
				{
					// Re-read from the manager so the stored indexes are applied to the current
					// ObjectConnection list.
					objectInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.ObjectConnection];
					for (int i = 0; i < plantObjectConnectionsImported.Count; i++)
					{
						plantObjectConnection = plantObjectConnectionsImported[i];
						plantObject = plantObjects[i];
						plantObject2 = plantObjects2[i];
						int index;
						try
						{
							// The Hashtable indexer gives null for an unknown key, and the int
							// cast then throws, so a returned row with no matching key is logged
							// and skipped.
							index = (int)keys[plantObject.PltSq.GetValue(0).ToString() + "-" + plantObject.Keya.GetValue() + "-" + plantObject2.PltSq.GetValue(0).ToString() + "-" + plantObject2.Keya.GetValue() +"-"+ plantObjectConnection.RelationType.GetValue(0).ToString()];
						}
						catch (Exception)
						{
                            Log.LogManager.Instance().LogError(LogFlow.Import, LogType.User,
                                    Translator.LoadString("TEXT_ERROR_BO_IMPORT", Translator.LoadString("BusinessObjectType.DesignObjectConnections"), plantObject.PltSq.GetValue(0).ToString() + "-" + plantObject.Keya.GetValue() 
										+ "-" + plantObject2.PltSq.GetValue(0).ToString() + "-" + plantObject2.Keya.GetValue() + "-" + plantObjectConnection.RelationType.GetValue(0).ToString()),
										new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", Translator.LoadString("BusinessObjectType.DesignObjectConnections"))));
							continue;
						}

						objInstance = objectInstances[index];

						// Rows the server reports as Added mark their instance Completed and
						// attach the row as its Tag.
						if (plantObjectConnection.RowState.Equals(ElredorDataRowState.Added))
						{
							objInstance.ImportState = AIBusinessObjectImportState.Completed;
							objInstance.Tag = plantObjectConnection;
						}
						else if (plantObjectConnection.RowState.Equals(ElredorDataRowState.Added))
						{
							objInstance.ImportState = AIBusinessObjectImportState.Ignored;
						}
					}
				}
		
				// Ends this batch's sub-progress before the next batch starts.
				serializer.OnSubSerializationFinnish();
			}

			// Returns true once every batch has been sent; per-row failures are only logged and
			// reflected in ImportState.
			return true;
		}

		/// <summary>
		/// Checks whether if the Plant Object Connection already exists in the database.
		/// If it does not already exist, the given Plant Object Connection is acknowledged as newly created.
		/// If it exists, the values of the Plant Object Connection in the database are compared with
		/// the values in this existing Business Object - if there has been any changes or not. Depending on
		/// this comparison the import status is set as modified or not modified.
		/// </summary>
		public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver, PlantPlant plant)
		{
			PlantObjectConsist plantObjectConnection = new PlantObjectConsist();
			this.BusinessObject = plantObjectConnection;
			// Identifier is built from the SuperObject and SubObject values, as described at
			// GetIdentifier, and is set before any early return.
			this.Identifier     = this.GetIdentifier(paramValues);

			if (this.CheckMandatoryValues(paramValues) == false)
			{
				return;
			}

			PlantObject superPlantObject = null;
			PlantObject subPlantObject   = null;
			// The references are read with ToString, so RelationType, SuperObject and SubObject
			// must all be present in the Instance table.
			string relTypeKeyA = ((Hashtable)paramValues["Instance"])["RelationType"].ToString();
			string superObjectKeyA = ((Hashtable)paramValues["Instance"])["SuperObject"].ToString();
			string subObjectKeyA = ((Hashtable)paramValues["Instance"])["SubObject"].ToString();

			// Full analysis needs both the relation type and the super object among the migration
			// driver's instances; otherwise only a warning is raised further down.
			if(CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.ObjectRelationType, relTypeKeyA, false) &&
				CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Object, superObjectKeyA, true))
			{
				// Entries in InstanceObjects are arrays whose element at index 2 holds the
				// database entity.
				superPlantObject = ((migrationDriver.InstanceObjects[superObjectKeyA]) as System.Array).GetValue(2) as PlantObject;
				PlantObjectRelationType relType = ((migrationDriver.InstanceObjects[relTypeKeyA]) as System.Array).GetValue(2) as PlantObjectRelationType;
				// A sub object outside the migration set is looked up in
				// objectsNotExportedForImport, and that lookup throws when the object is not found
				// there either.
				if(!CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Object, subObjectKeyA, true) )
				{
					try
					{
						plantObjectConnection = this.Analyze_ExistPlantObjectConnection(subObjectKeyA, migrationDriver, superPlantObject, plant, relType, ref subPlantObject);
					}
					catch (InvalidPlantObjectException exp)
					{
						// An unknown sub object becomes a warning and ends the analysis of this
						// connection.
						this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, 
                            Translator.GetTermValue("AIBOType." +(AIBusinessObjectType.DesignObjectConnections).ToString()),
							exp.ExceptionMessage);
						return;
					}
					catch (InvalidGUIDException exp)
					{
						this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, 
                            Translator.GetTermValue("AIBOType." + (AIBusinessObjectType.DesignObjectConnections).ToString()),
							exp.ExceptionMessage + " " + Translator.LoadString("TEXT_AI_INVALID_REF", exp.BusinessObjectType.ToString()));
						return;
					}
					catch (Exception)
					{
						// Any other failure ends the analysis without a message.
						return;
					}
				}
				else
				{
					// Both ends are in the migration set, so the existing connection is looked up
					// in the cached table by plant, sequences, revisions and relation type.
					subPlantObject = ((migrationDriver.InstanceObjects[subObjectKeyA]) as System.Array).GetValue(2) as PlantObject;
					plantObjectConnection = this.ExistPlantObjectConnection(plant.PltSq.GetValue(0), superPlantObject.ObjectSq.GetValue(0).ToString(), (superPlantObject.ObjectRevision.GetValue()),
						subPlantObject.ObjectSq.GetValue(0).ToString(), (subPlantObject.ObjectRevision.GetValue()), relType.RelationType.GetValue(0).ToString());
				}
				// No matching cached row means the connection is reported as new.
				if (plantObjectConnection == null)
				{
					plantObjectConnection = new PlantObjectConsist();
					this.OnAnalyzeImportStateMessage(AnalyzeMessageState.New, 
                        Translator.GetTermValue("AIBOType." + (AIBusinessObjectType.DesignObjectConnections).ToString()),
						Translator.LoadString("TEXT_AI_NEW_OBJCONN_IMPORTED", Translator.GetTermValue("AIBOType." + (AIBusinessObjectType.DesignObjectConnections).ToString()),
						superPlantObject.Keya.GetValue(), subPlantObject.Keya.GetValue()));
					return;
				}

                // Before the comparison, the RelationType entry in the Instance table is
                // overwritten with the numeric relation type as text, so it no longer holds the
                // original reference.
                if(relType.RelationType != null)
                {
                    ((Hashtable) paramValues["Instance"])
                    ["RelationType"] = "" + relType.RelationType.GetValue(0);
                }
                                    
					// Compares the Instance values with the row that was found.
					this.AnalyseInstanceProperties(plantObjectConnection, paramValues, migrationDriver, AIBusinessObjectType.DesignObjectConnections);
					return;
			}

			// Reached when the relation type or the super object is missing. If the sub object is
			// known its Keya is shown; otherwise both raw references are.
			if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Object, subObjectKeyA, true) )
			{
				subPlantObject = ((migrationDriver.InstanceObjects[subObjectKeyA]) as System.Array).GetValue(2) as PlantObject;
				this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, 
                    Translator.GetTermValue("AIBOType." + (AIBusinessObjectType.DesignObjectConnections).ToString()),
					Translator.LoadString("TEXT_AI_OBJCONN_NOT_IMPORT", Translator.GetTermValue("AIBOType." + (AIBusinessObjectType.DesignObjectConnections).ToString()),
					superObjectKeyA, subPlantObject.Keya.GetValue()));
				return;
			}

			this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, 
                Translator.GetTermValue("AIBOType." + (AIBusinessObjectType.DesignObjectConnections).ToString()),
				Translator.LoadString("TEXT_AI_OBJCONN_NOT_IMPORT", Translator.GetTermValue("AIBOType." + (AIBusinessObjectType.DesignObjectConnections).ToString()),
				superObjectKeyA, subObjectKeyA));
		}

		public void QueryObjectConnections(double pltSq, Hashtable objects)
		{
			// Replaces the cache on every call, so only the objects from the latest call count for
			// ExistPlantObjectConnection.
			objectConnectionsInAnalyzeImport = new PlantObjectConsistTable();
			ArrayList objKeys = new ArrayList();
			IDictionaryEnumerator objectEnum = objects.GetEnumerator();
			while(objectEnum.MoveNext())
			{
				// Only entries with an entity at index 2 and a non-empty Keya contribute keys;
				// entries with a null element there are skipped.
				if((objectEnum.Value as System.Array).GetValue(2) != null)
				{
					PlantObject plantObject = (PlantObject)(objectEnum.Value as System.Array).GetValue(2);
					if(!plantObject.Keya.GetValue().Equals(""))
					{ 
						objKeys.Add(plantObject.Keya.GetValue());
					}
				}
			}
			// An empty key list leaves the keya filter out of the SQL, so every connection
			// touching an object of the plant is loaded.
			objectConnectionsInAnalyzeImport.LoadDataTable(QueryPlantObjectConnections(pltSq, objKeys));
		}

		public void QueryObjectsForAnalyzeImport(double stdSQ, double pltSq, ArrayList objectConns, MigrationDriver migrationDriver)
		{
			objectsNotExportedForImport = new PlantObjectTable();
			ArrayList objKeys = new ArrayList();
			// GetMaxRows returns text that must parse as an integer page size.
			int iMaxRow = Int32.Parse(GetMaxRows());
			this.BusinessObject = new PlantObjectConsist();

			for(int i = 0; i<objectConns.Count; i++)
			{
				// Only references missing from the migration set are collected, each one once,
				// because only those need a database lookup.
				string superObjectKeya = ((Hashtable)((Hashtable)objectConns[i])["Instance"])["SuperObject"].ToString();
				if(!CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Object, superObjectKeya, true) && !objKeys.Contains(superObjectKeya))
				{
					objKeys.Add(superObjectKeya);
				}
				string subObjectKeya = ((Hashtable)((Hashtable)objectConns[i])["Instance"])["SubObject"].ToString();
				if(!CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Object, subObjectKeya, true) && !objKeys.Contains(subObjectKeya))
				{
					objKeys.Add(subObjectKeya);
				}
			}

			// Pages through the keys: 25 keys with a page size of 10 give Ceiling(2.5) = 3
			// queries, skipping 0, 10 and 20.
			double count = Math.Ceiling((double)(objKeys.Count)/(double)(iMaxRow));
			for(int i = 0; i< (int)count; i++)
			{
				PlantObjectTable plantObjects = migrationDriver.ObjectDriver.QueryPlantObjects(stdSQ, pltSq, objKeys, iMaxRow, iMaxRow*i);
				
				for (int j = 0; j < plantObjects.Rows.Count; j++)
				{
					PlantObject plantObject = (PlantObject)plantObjects.Rows[j];
					objectsNotExportedForImport.Add(plantObject);
				}
			}
		}

		internal PlantObjectConsist Analyze_ExistPlantObjectConnection(string subObjectGUID, MigrationDriver migrationDriver, PlantObject superPlantObject, PlantPlant plant, 
			PlantObjectRelationType relType, ref PlantObject plantObjectIn)
		{
			PlantObjectConsist plantObjectConnection = new PlantObjectConsist();

			ObjectDriver plantObjectDriver = new ObjectDriver(this.ElredorConnection);
			PlantObject plantObject = null;

			// The migration entry counts only when it is an array; its element at index 2 is the
			// sub object.
			plantObject = (migrationDriver.InstanceObjects[subObjectGUID]) is System.Array ? 
				((migrationDriver.InstanceObjects[subObjectGUID]) as System.Array).GetValue(2) as PlantObject : null;

			if(plantObject == null)
			{
				// plantObjectIn gets a new PlantObject with the plant's StdSq and PltSq and the
				// reference as Keya. It keeps that object even when a matching database object is
				// found below.
				plantObjectIn = new PlantObject();
				plantObjectIn.StdSq.SetValue(plant.StdSq.GetValue(0));
				plantObjectIn.PltSq.SetValue(plant.PltSq.GetValue(0));
				plantObjectIn.Keya.SetValue(subObjectGUID);

				// Scans every row without stopping, so when several rows match, the last one wins.
				foreach(PlantObject objectsNotExported in objectsNotExportedForImport.Rows)
				{
					double tempId = objectsNotExported.PltSq.GetValue(0);
					if(tempId.Equals((plant.PltSq.GetValue(0))) && objectsNotExported.Keya.GetValue().Equals(subObjectGUID))
					{
						plantObject = objectsNotExported;
					}
				}
				
				if(plantObject == null)
				{
					// The exception type depends on how many hyphen-separated parts the reference
					// has: ten or fewer give InvalidPlantObjectException, more give
					// InvalidGUIDException. AnalyzeImport turns both into warnings.
					if(subObjectGUID.Split('-').Length <= 10)
					{
						throw new InvalidPlantObjectException(subObjectGUID);
					}
				
					throw new InvalidGUIDException(subObjectGUID, plantObjectIn.GetType().Name);
				}
			}
			else
			{
				// A known sub object is handed back through plantObjectIn via Clone.
				plantObjectIn = (PlantObject)plantObject.Clone();
			}
			// The lookup uses the found object's sequence and revision, and gives null when the
			// cached connections hold no match.
			plantObjectConnection = this.ExistPlantObjectConnection(plant.PltSq.GetValue(0), superPlantObject.ObjectSq.GetValue(0).ToString(), (superPlantObject.ObjectRevision.GetValue()),
				plantObject.ObjectSq.GetValue(0).ToString(), (plantObject.ObjectRevision.GetValue()),
                relType.RelationType.GetValue(0).ToString());

			return plantObjectConnection;
		}

		private PlantObjectConsistTable QueryPlantObjectConnections(double pltSq, ArrayList objectKeys)
		{
			// Builds SQL text selecting connections whose OBJECT_SQ or SUB_OBJECT_SQ belongs to a
			// plant object with one of the given keya values. Single quotes in the keys are
			// doubled to fit SQL string literals.
			string condition = "SELECT t.* FROM PLANT_OBJECT_CONSIST t";
			// SQL binds AND tighter than OR, so the t.plt_sq test applies to the object_sq branch
			// only, while the sub_object_sq branch is limited by its own subquery's plt_sq. With
			// keys A and B the inner filter reads r.keya = 'A' OR r.keya = 'B'.
			condition += " WHERE t.plt_sq = '" + pltSq.ToString() + "' AND t.object_sq IN (SELECT r.object_sq FROM PLANT_OBJECT r WHERE r.plt_sq = '" + pltSq.ToString() +"'";	
			if(objectKeys.Count>0)
			{
				condition += " AND (";
				for (int j = 0; j < objectKeys.Count; j++)
				{
					if(j.Equals(0))
					{
						condition = condition +"r.keya = '"+ objectKeys[j].ToString().Replace("'", "''")+"'";
					}
					else
					{
						condition = condition +" OR r.keya = '"+ objectKeys[j].ToString().Replace("'", "''")+"'";
					}
				}
				condition += ")";
			}
			// Closes the first IN subquery; the keya group above has its own closing parenthesis.
			condition += ")";			
			// The sub side repeats the same key filter against t.sub_object_sq.
			condition = condition +" OR t.sub_object_sq IN (SELECT r.object_sq FROM PLANT_OBJECT r WHERE r.plt_sq = '" + pltSq.ToString() +"'";	
			if(objectKeys.Count>0)
			{
				condition += " AND (";
				for (int j = 0; j < objectKeys.Count; j++)
				{
					if(j.Equals(0))
					{
						condition = condition +"r.keya = '"+ objectKeys[j].ToString().Replace("'", "''")+"'";
					}
					else
					{
						condition = condition +" OR r.keya = '"+ objectKeys[j].ToString().Replace("'", "''")+"'";
					}
				}
				condition += ")";
			}
			condition += ")";

			return ExecuteObjConnCondition(condition);
		}
		private PlantObjectConsistTable QueryPlantObjectConnections(BusinessObjectInstance[] objectInstances, string plant)
		{
			string condition = "";
			// ConstructCondition lists the OBJECT_SQ values of the instances that have a Tag,
			// under the given plant.
			condition = ConstructCondition(plant, objectInstances);
			condition = "SELECT * FROM PLANT_OBJECT_CONSIST WHERE " + condition;
			
			return ExecuteObjConnCondition(condition);
		}

		/// <summary>
		/// Copies a window of rows into a new table. With 25 rows and maxRows 10, skipRows 10
		/// copies rows 10-19, and skipRows 20 copies rows 20-24 because only 5 rows remain.
		/// </summary>
		private PlantObjectConsistTable SegmentObjectConnections(PlantObjectConsistTable objConnTab, int maxRows, int skipRows)
		{
			PlantObjectConsistTable objConnTabTemp = new PlantObjectConsistTable();
			int maxx = 0;
			if(objConnTab.Rows.Count - skipRows < maxRows)
			{
				maxx = objConnTab.Rows.Count;
			}
			else
			{
				maxx = skipRows + maxRows;
			}

			for(int  i = skipRows; i < maxx ; i++)
			{
				objConnTabTemp.Rows.Add(objConnTab.Rows[i]);
			}

			return objConnTabTemp;
		}


		private PlantObjectConsistTable QueryPlantObjectConnections(BusinessObjectInstance[] objectInstances, int maxRows, int skipRows)
		{
			PlantObjectConsist plantObjectConnection = new PlantObjectConsist();
			// Aggregate and array columns are excluded, so the query returns only plain connection
			// columns.
			plantObjectConnection = (PlantObjectConsist)this.excludeAllAggregates(plantObjectConnection);

			PlantObject plantObject;
			// The window from skipRows to skipRows+maxRows is cut at the array end, and each
			// instance Tag in it must be a PlantObject.
			int maxx = skipRows+maxRows;

			if(maxx > objectInstances.Length)
				maxx = objectInstances.Length;
			
			double[] objectIds = new double[maxx-skipRows];

			for(int i = skipRows; i < maxx; i++)
			{
				plantObject = (PlantObject)objectInstances[i].Tag;
				objectIds[i-skipRows] = plantObject.ObjectSq.GetValue(0);
				// The plant filter is taken from the first object of the window only.
				if(i==skipRows)
				{
					plantObjectConnection.PltSq.SetValue(plantObject.PltSq.GetValue(0));
				}
			}

			ElredorSimpleCondition condition1;
			ElredorSimpleCondition condition2;

			ArrayList arrList = new ArrayList();
			ArrayList arrConList = new ArrayList();
			ArrayList arrObjectIdsInt = new ArrayList();

			int iInitial = 0;
			int iM = 0;

			if(objectIds.Length != 0)
			{
				// IN lists are split into chunks of at most MAXROWSINCONDITION ids, and each chunk
				// is used for both OBJECT_SQ and SUB_OBJECT_SQ. With twice the limit plus 300 ids,
				// iM is 2, giving two full chunks and a third chunk of 300.
				if (objectIds.Length > AIConstants.MAXROWSINCONDITION)
				{
					iM = objectIds.Length/AIConstants.MAXROWSINCONDITION;
					arrObjectIdsInt.AddRange(objectIds);

					for (int i = 1; i <= iM; i++)
					{
						arrList = arrObjectIdsInt.GetRange(iInitial, AIConstants.MAXROWSINCONDITION);
						arrConList.Add(new ElredorSimpleCondition(plantObjectConnection.Columns["OBJECT_SQ"], ElredorConditionOperatorType.ValueIn, arrList.ToArray(typeof(double))));
						arrConList.Add(new ElredorSimpleCondition(plantObjectConnection.Columns["SUB_OBJECT_SQ"], ElredorConditionOperatorType.ValueIn, arrList.ToArray(typeof(double))));
						iInitial = iInitial + AIConstants.MAXROWSINCONDITION;
					}

					if((iM*AIConstants.MAXROWSINCONDITION) < arrObjectIdsInt.Count)
					{
						arrList = arrObjectIdsInt.GetRange(iInitial, (arrObjectIdsInt.Count - iM*AIConstants.MAXROWSINCONDITION));
						arrConList.Add(new ElredorSimpleCondition(plantObjectConnection.Columns["OBJECT_SQ"], ElredorConditionOperatorType.ValueIn, arrList.ToArray(typeof(double))));
						arrConList.Add(new ElredorSimpleCondition(plantObjectConnection.Columns["SUB_OBJECT_SQ"], ElredorConditionOperatorType.ValueIn, arrList.ToArray(typeof(double))));
					}
				}

				if (objectIds.Length > 0)
				{
					// Chunked conditions are all joined with OR; a single list gives OBJECT_SQ IN
					// ids OR SUB_OBJECT_SQ IN ids.
					if (iM != 0)
					{
						foreach (ElredorSimpleCondition condition in arrConList)
						{
							plantObjectConnection.AddCondition(condition, ElredorConditionCategoryType.Or);
						}
					}
					else
					{
						condition1 = new ElredorSimpleCondition(plantObjectConnection.Columns["OBJECT_SQ"], ElredorConditionOperatorType.ValueIn, objectIds);
						condition2 = new ElredorSimpleCondition(plantObjectConnection.Columns["SUB_OBJECT_SQ"], ElredorConditionOperatorType.ValueIn, objectIds);
						plantObjectConnection.AddCondition(condition1);
						plantObjectConnection.AddCondition(condition2, ElredorConditionCategoryType.Or);
					}
				}
			}
			
			// With an empty window, neither a condition nor a plant is set before the query.
			return plantObjectConnectionManagement.QueryPlantObjectConsist(plantObjectConnection, Options);
		}

		private PlantObjectConsistTable QueryPlantObjectConnections(PlantObjectConsist plantObjectConnection)
		{
			return plantObjectConnectionManagement.QueryPlantObjectConsist(plantObjectConnection, Options);
		}
		
		/// <summary>
		/// Server errors are logged and reported as false rather than thrown.
		/// </summary>
		private bool SavePlantObjectConnection(PlantObjectConsist plantObjectConnection)
		{
			try
			{
				plantObjectConnectionManagement.SavePlantObjectConsist(ref plantObjectConnection);
			}
			catch (Exception exception)
			{
				Log.LogManager.Instance().LogError(LogFlow.Import, LogType.User, exception);
				return false;
			}

			return true;
		}
		
		internal long Count(double plantSequence)
		{
			// The plant sequence is cast to int, so 12.0 gives where PLT_SQ=12 and any fraction is
			// dropped.
			string condition = "where PLT_SQ=" + (int)plantSequence;

			return this.CountExecute("PLANT_OBJECT_CONSIST", condition);	
		}

		internal long Count(string sWhere)
		{
			// The text is passed on unchanged; the overload above shows the expected form, which
			// starts with the where keyword.
			return this.CountExecute("PLANT_OBJECT_CONSIST", sWhere);
		}

		/// <summary>
		/// Appends a filter matching OBJECT_SQ or SUB_OBJECT_SQ against each row's OBJECT_SQ, and a
		/// null table leaves condition unchanged. Two rows with OBJECT_SQ 5 and 7 add: and ((
		/// OBJECT_SQ = 5 or OBJECT_SQ = 7) or ( SUB_OBJECT_SQ = 5 or SUB_OBJECT_SQ = 7)).
		/// </summary>
		internal string ConstructCondition(string condition, ElredorDataTable objectTable)
		{
			if(objectTable!=null)
			{
				condition += " and ((";
				for(int i = 0; i < objectTable.Rows.Count; i++)
				{
					ElredorDataColumn column2 = objectTable.Rows[i].Columns["OBJECT_SQ"];
					string colValue = column2.GetValue(objectTable.Rows[i]).ToString();
					if(i==0)
					{
						condition = condition + " OBJECT_SQ = " + colValue;
					}
					else
					{
						condition = condition + " or OBJECT_SQ = " + colValue;
					}
				}
				condition += ")";
				condition += " or (";
				for(int i = 0; i < objectTable.Rows.Count; i++)
				{
					ElredorDataColumn column2 = objectTable.Rows[i].Columns["OBJECT_SQ"];
					string colValue = column2.GetValue(objectTable.Rows[i]).ToString();
					if(i==0)
					{
						condition = condition + " SUB_OBJECT_SQ = " + colValue;
					}
					else
					{
						condition = condition + " or SUB_OBJECT_SQ = " + colValue;
					}
				}
				condition += "))";
			}
			return condition;
		}

		/// <summary>
		/// Builds the same filter as the overload above from instances whose Tag is a PlantObject,
		/// prefixed with PLT_SQ = plant. Instances without a Tag are left out.
		/// </summary>
		internal string ConstructCondition(string plant, BusinessObjectInstance[] objectInstances)
		{
			ElredorDataTable objectTable = new ElredorDataTable();
			for(int i = 0; i < objectInstances.Length; i++)
			{
				if(objectInstances[i].Tag != null)
				{
					PlantObject plantObject = (PlantObject) objectInstances[i].Tag;
					objectTable.Rows.Add(plantObject);
				}
			}

			string condition = "PLT_SQ = " + plant;
			if(objectTable!=null)
			{
				condition += " and ((";
				for(int i = 0; i < objectTable.Rows.Count; i++)
				{
					ElredorDataColumn column2 = objectTable.Rows[i].Columns["OBJECT_SQ"];
					string colValue = column2.GetValue(objectTable.Rows[i]).ToString();
					if(i==0)
					{
						condition = condition + " OBJECT_SQ = " + colValue;
					}
					else
					{
						condition = condition + " or OBJECT_SQ = " + colValue;
					}
				}
				condition += ")";
				condition += " or (";
				for(int i = 0; i < objectTable.Rows.Count; i++)
				{
					ElredorDataColumn column2 = objectTable.Rows[i].Columns["OBJECT_SQ"];
					string colValue = column2.GetValue(objectTable.Rows[i]).ToString();
					if(i==0)
					{
						condition = condition + " SUB_OBJECT_SQ = " + colValue;
					}
					else
					{
						condition = condition + " or SUB_OBJECT_SQ = " + colValue;
					}
				}
				condition += "))";
			}
			return condition;
		}

		/// <summary>
		/// SUPER selects the connection's own plant, sequence and revision; any other value selects
		/// the sub-side columns. The object is fetched from the server and its Keya returned. A
		/// failed fetch is logged and gives empty text, and so does a null Keya.
		/// </summary>
		internal string GetObjectKeyA(PlantObjectConsist plantObjectConnection, string cond)
		{
			PlantObject plantObject = new PlantObject();
			if(cond.Equals("SUPER"))
			{
				plantObject.PltSq.SetValue(plantObjectConnection.PltSq.GetValue(0));
				plantObject.ObjectSq.SetValue(plantObjectConnection.ObjectSq.GetValue(0));
				plantObject.ObjectRevision.SetValue(plantObjectConnection.ObjectRevision.GetValue());
			}
			else
			{
				plantObject.PltSq.SetValue(plantObjectConnection.SubPltSq.GetValue(0));
				plantObject.ObjectSq.SetValue(plantObjectConnection.SubObjectSq.GetValue(0));
				plantObject.ObjectRevision.SetValue(plantObjectConnection.SubObjectRevision.GetValue());
			}

			IPlantObjectManagement plantObjectManagement = serverInterface.PlantObjectManagement;
			plantObject = (PlantObject)this.excludeAllAggregates(plantObject);
			try
			{
				plantObject = plantObjectManagement.GetPlantObject(plantObject);
			}
			catch (Exception exception)
			{
				Log.LogManager.Instance().LogError(LogFlow.Import, LogType.User, exception);
				return "";
			}

			string key = plantObject.Keya.GetValue();
			if(key != null)
			{
				return key;
			}
			return "";
		}
		/// <summary>
		/// Scans the cached connections for the first row matching plant, super sequence and
		/// revision, the same plant on the sub side, sub sequence and revision, and relation type.
		/// Sequences are compared as double-to-text, so callers pass
		/// ObjectSq.GetValue(0).ToString() in the same form. Returns null when nothing matches or
		/// the cache was never loaded.
		/// </summary>
		private PlantObjectConsist ExistPlantObjectConnection(double plant, string superObjSq, string superObjRev, 
			string subObjSq, string subObjRev, string rel)
		{
			PlantObjectConsist plantObjectConnection;

			if(objectConnectionsInAnalyzeImport != null)
			{
				foreach(PlantObjectConsist plantObjCon in objectConnectionsInAnalyzeImport.Rows)
				{
					double tempPlant = plantObjCon.PltSq.GetValue(0);
					// Compare the PlantObjectConsist objects.
					if (tempPlant.Equals(plant))
					{
						double tempSuperObj = plantObjCon.ObjectSq.GetValue(0);
						// Compare the Super Objects.
						if (tempSuperObj.ToString().Equals(superObjSq) && plantObjCon.ObjectRevision.GetValue().Equals(superObjRev))
						{
							double tempPlantSub = plantObjCon.SubPltSq.GetValue(0);
							// Compare the Plants to which the Sub Objects belong.
							if (tempPlantSub.Equals(plant))
							{
								double tempSubObj = plantObjCon.SubObjectSq.GetValue(0);
								// Compare the Sub Objects.
								if (tempSubObj.ToString().Equals(subObjSq) && plantObjCon.SubObjectRevision.GetValue().Equals(subObjRev))
								{
									// Compare the relation types between the Objects.
									if (plantObjCon.RelationType.GetValue(0).ToString().Equals(rel))
									{
										plantObjectConnection = plantObjCon;
										return plantObjectConnection;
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
		/// Runs the SQL and copies each result row into a new PlantObjectConsist; a null result
		/// table gives null. Numeric columns go through double.Parse on their text, so an empty
		/// value throws in every column except SORT_SQ and SUB_SORT_SQ, which are set only when
		/// non-empty.
		/// </summary>
		private PlantObjectConsistTable ExecuteObjConnCondition(string whereCond)
		{
			ElredorDataTable dataTable = this.ExecuteSQLCommand(this.ElredorConnection, whereCond); 
			if(dataTable == null)
			{
				return null;
			}
			PlantObjectConsistTable plantObjectConnections = new PlantObjectConsistTable(); 
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				PlantObjectConsist plantObjectConnection = new PlantObjectConsist();
				ElredorDataColumn column = dataTable.Rows[i].Columns["SUB_PLT_SQ"];
				plantObjectConnection.SubPltSq.SetValue(double.Parse(column.GetValue(dataTable.Rows[i]).ToString()));
				column = dataTable.Rows[i].Columns["SUB_OBJECT_SQ"];
				plantObjectConnection.SubObjectSq.SetValue(double.Parse(column.GetValue(dataTable.Rows[i]).ToString()));
				column = dataTable.Rows[i].Columns["SUB_OBJECT_REVISION"];
				plantObjectConnection.SubObjectRevision.SetValue(column.GetValue(dataTable.Rows[i]).ToString());
				column = dataTable.Rows[i].Columns["PLT_SQ"];
				plantObjectConnection.PltSq.SetValue(double.Parse(column.GetValue(dataTable.Rows[i]).ToString()));
				column = dataTable.Rows[i].Columns["OBJECT_SQ"];
				plantObjectConnection.ObjectSq.SetValue(double.Parse(column.GetValue(dataTable.Rows[i]).ToString()));
				column = dataTable.Rows[i].Columns["OBJECT_REVISION"];
				plantObjectConnection.ObjectRevision.SetValue(column.GetValue(dataTable.Rows[i]).ToString());
				column = dataTable.Rows[i].Columns["RELATION_TYPE"];
				plantObjectConnection.RelationType.SetValue(double.Parse(column.GetValue(dataTable.Rows[i]).ToString()));
				column = dataTable.Rows[i].Columns["SORT_SQ"];
				if(!column.GetValue(dataTable.Rows[i]).ToString().Equals(""))
				{
					plantObjectConnection.SortSq.SetValue(double.Parse(column.GetValue(dataTable.Rows[i]).ToString()));
				}
				column = dataTable.Rows[i].Columns["SUB_SORT_SQ"];
				if(!column.GetValue(dataTable.Rows[i]).ToString().Equals(""))
				{
					plantObjectConnection.SubSortSq.SetValue(double.Parse(column.GetValue(dataTable.Rows[i]).ToString()));
				}
				
				plantObjectConnections.Add(plantObjectConnection);
			}
			return plantObjectConnections;
		}

		/// <summary>
		/// Marks aggregate and array columns as excluded from query results on the given view, then
		/// returns that same view, which callers cast back to its entity type.
		/// </summary>
		private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
		{
			foreach(ElredorDataColumn column in view.Columns)
			{
				if(column.Type.Equals(ElredorAttributeType.Aggregate) || column.Type.Equals(ElredorAttributeType.Array))
				{
					view[column.Name].ExcludeQueryResult();
				}
			}
			return view;
		}

		/// <summary>
		/// Builds a display name for analysis messages: the GUID in brackets when neither end is
		/// set, otherwise translated text with a leading space naming whichever ends are present.
		/// </summary>
		private string GetIdentifier(Hashtable paramValues)
		{
			object superObj				= ((Hashtable) paramValues["Instance"])["SuperObject"];
			object subObj				= ((Hashtable) paramValues["Instance"])["SubObject"];

			if(superObj == null && subObj == null)
			{
				return "[" + ((Hashtable) paramValues["Instance"])["GUID"].ToString() + "]";
			}

			if(superObj == null)
			{
				return " " + Translator.LoadString("TEXT_GETID_OBJCONN_SUB",
					subObj.ToString());
			}

			if(subObj == null)
			{
				return " " + Translator.LoadString("TEXT_GETID_OBJCONN_SUPER",
					superObj.ToString());
			}

			return " " + Translator.LoadString("TEXT_GETID_OBJCONN", superObj.ToString(), subObj.ToString());
		}
		/// <summary>
		/// Resolves a connection property that holds an Object GUID. When an Object instance has
		/// that GUID its KeyA is used; otherwise the property text itself becomes the Keya, so an
		/// unresolved reference is sent to the server as a key.
		/// </summary>
		private PlantObject GetObject(double plant, BusinessObjectManager businessObjectManager, BusinessObjectInstance objConnInstance, string prop)
		{
			BusinessObjectInstance objInstance = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.Object,
				objConnInstance.Properties[prop].Value.ToString());
			
			PlantObject plantObject = new PlantObject();
			plantObject.PltSq.SetValue(plant);

			if (objInstance == null)
			{
				plantObject.Keya.SetValue(objConnInstance.Properties[prop].Value.ToString());
			}
			else
			{
				plantObject.Keya.SetValue(objInstance.Properties["KeyA"].Value.ToString());
			}
			return plantObject;
		}
 
		/// <summary>
		/// Returns the cache as it is, which is null until QueryObjectConnections has run.
		/// </summary>
		public PlantObjectConsistTable ObjectConnectionsInAnalyzeImport
		{
			get
			{
				return objectConnectionsInAnalyzeImport != null ? objectConnectionsInAnalyzeImport : null;
			}
		}
	}
}
