using System;
using System.Collections;
using System.Collections.Generic;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesignManagement;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// Summary description for ObjectBillOfMaterialDriver.
	/// </summary>
	public class ObjectBillOfMaterialDriver: DriverBase
	{
		ServerInterface    serverInterface;
		IPlantObjectBillOfMaterialManagement plantObjectBillOfMaterialManagement;
		PlantArticleObjectTable objBOMsInAnalyzeImport;
		PlantDesignPartTable designPartNotExportedForImport;

		#region Constructor

		public ObjectBillOfMaterialDriver(ElredorConnection Connection)
			: base(Connection)
		{
			// Initiation.
			serverInterface = new ServerInterface(ActivityContext);
			plantObjectBillOfMaterialManagement = serverInterface.PlantObjectBillOfMaterialManagement;
		}

		#endregion

		#region DatabaseSerialization

		internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			// Check if abort was pressed.
			serializer.OnCheckingAbort();

			// Export the business object.
			if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "DesignObjectBOM"))
				return false;

			// Progress message.
			serializer.OnSerializationProgress(AIBusinessObjectType.ObjectBillOfMaterial);

			// Retrieve the schema and the instances.
			AIBusinessObject schema = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.ObjectBillOfMaterial];
			// Links are exported per design object, so the design object instances drive the
			// query. Their Tag must hold a PlantObject.
			BusinessObjectInstance[] objectInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.Object];
			if (objectInstances == null)
				return false;

			// The instances are split into batches of MaxRows, and each batch is queried
			// separately.
			InitializeDevidedQuery(serializer, objectInstances.Length);

			string valueInSerializer = "";

			// Serialize in smaller packages
			for (int i = 0; i < DevideQueryIn; i++)
			{
				try
				{
					// Perform the queries.
					ElredorDataTable table = QueryPlantObjectBillOfMaterial(objectInstances, MaxRows, SkipRows(i));

					// go thorugh and serialize the tables
					foreach (PlantArticleObject objBOM in table.Rows)
					{
						BusinessObjectInstance objBOMInstance = new BusinessObjectInstance(schema);

						// Insert the properties values.
						InitializeColumnProperties(objBOMInstance, objBOM);

						// Both sides of the lookup key are joined with "#", so article sequence
						// 4711 and version 2 give the key "4711#2". The serializer returns the
						// marker string below when no exported design part matches that key.
						valueInSerializer = serializer.FindInstance(serializer.DesignPartsBySeqAndVersion, (objBOM.ArticleSq.GetValue(0) + "#" + objBOM.ArticleVersion.GetValue(0)));
						// When the design part was not exported in this run, its key is read from
						// the database instead, so the reference still resolves on import.
						if (!valueInSerializer.Equals("##Business object not found!##"))
							objBOMInstance.Properties["DesignPart"].Value = valueInSerializer;
						else
							objBOMInstance.Properties["DesignPart"].Value = GetDesignPartKey(objBOM);

						objBOMInstance.Properties["Object"].Value = serializer.FindInstance(serializer.ObjectsByObjectSeq, objBOM.ObjectSq.GetValue(0).ToString());

						// Add the property to the business object manager.
						businessObjectManager.BusinessObjects.Add(objBOMInstance);
					}
				}
				catch (Exception exception)
				{
					// One failing batch is logged and ends the loop. The method still finalizes
					// and reports success for the batches already added.
					LogManager.Instance().LogError(LogFlow.Export, LogType.MessageBox, exception);
					break;
				}
			}

			// This runs whether or not the loop ended early.
			FinalizeDevidedQuery();

			return true;
		}

		internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			// Check if abort was pressed.
			serializer.OnCheckingAbort();

			// Import the business object.
			if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "DesignObjectBOM", "IMPORT"))
				return false;

			// Retrieve the schema and the instances.
			BusinessObjectInstance[] objBOMInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.ObjectBillOfMaterial];
			// A file without any object bill of material instances makes this step report false
			// without touching the database.
			if (objBOMInstances == null)
				return false;

			// Progress message.
			serializer.OnSerializationProgress(AIBusinessObjectType.ObjectBillOfMaterial);

			// The sub-progress expects one progress step per batch, reported at the top of each
			// loop pass.
			serializer.OnSubSerializationStart(objBOMInstances.Length);

			//Local variables to store the created new items for the import
			BusinessObjectInstance designObjectBOMInstance;
			PlantArticleObject plantObjectBillOfMaterialTable = null;

			//plant standard and plant which the device are imported to. 
			BusinessObjectInstance standardInstance = serializer.StandardInstance;
			// Standard and plant come from the instance tags and have their aggregates excluded,
			// so only their sequence values are read below.
			PlantStandard standardPlantTable = (PlantStandard)standardInstance.Tag;
			standardPlantTable = (PlantStandard)excludeAllAggregates(standardPlantTable);

			BusinessObjectInstance plantInstance = serializer.PlantInstance;
			PlantPlant plant = (PlantPlant)plantInstance.Tag;
			plant = (PlantPlant)excludeAllAggregates(plant);

			PlantArticleObjectTable plantObjectBillOfMaterialTableUpd = null;

			//Index for the keys columns of plant HT_Article_Ojbect table
			Hashtable objectBOMkeyIndecies = new Hashtable();

			PlantObject plantObjectTable = null;
			PlantDesignPart designPartTable = null;

			PlantDesignPartTable designParts = null;
			PlantObjectTable objects = null;
			InitializeDevidedQuery(serializer, objBOMInstances.Length);

			// Each pass builds new tables, so rows from one batch are never sent again with the
			// next.
			for (int i = 0; i < DevideQueryIn; i++)
			{
				serializer.OnSubSerializationProgress(AIBusinessObjectType.ObjectBillOfMaterial);

				ArrayList instanceNames = new ArrayList();
				//list of keys that has been added for the business objects
				objectBOMkeyIndecies.Clear();

				plantObjectBillOfMaterialTableUpd = new PlantArticleObjectTable();
				objects = new PlantObjectTable();
				designParts = new PlantDesignPartTable();

				// Each batch covers MaxRows instances starting at MaxRows * i. With MaxRows 100
				// and 250 instances in three batches, the batches cover 0-99, 100-199 and 200-249.
				int counter_To = serializer.MaxRows * (i + 1);

				// The last batch always runs to the end of the array, so any remainder past the
				// last full batch is still processed.
				if (i.Equals(DevideQueryIn - 1))
					counter_To = objBOMInstances.Length;

				for (int counter = serializer.MaxRows * i; counter < counter_To; counter++)
				{
					designObjectBOMInstance = objBOMInstances[counter];

					// Aggregates and arrays are excluded before the entity is filled, so only the
					// flat columns take part in the import.
					plantObjectBillOfMaterialTable = (PlantArticleObject)excludeAllAggregates(new PlantArticleObject());
					plantObjectTable			= GetObject(standardPlantTable.StdSq.GetValue(0), plant.PltSq.GetValue(0), businessObjectManager, designObjectBOMInstance);
					// The object and design part are added only together with a link that is not
					// skipped as a duplicate below.
					designPartTable				= GetDesignPart(standardPlantTable.StdSq.GetValue(0), businessObjectManager, designObjectBOMInstance);

					InitializeEntity(plantObjectBillOfMaterialTable, designObjectBOMInstance);

					// A link is a duplicate when standard, design part key, plant, object key,
					// drawing number, drawing position, note and machine part all match a link
					// already added in this batch. The key map is cleared per batch, so duplicates
					// across batches are not detected here.
					if (!objectBOMkeyIndecies.Contains(standardPlantTable.StdSq.GetValue(0) + "-" + designPartTable.Keya.GetValue() + "-" + plant.PltSq.GetValue(0) + "-" + plantObjectTable.Keya.GetValue() + "-" + plantObjectBillOfMaterialTable.DrawingNo.GetValue() + "-" + plantObjectBillOfMaterialTable.DrawingPos.GetValue() + "-" + plantObjectBillOfMaterialTable.Note.GetValue() + "-" + plantObjectBillOfMaterialTable.MchPart.GetValue()))
					{
						plantObjectBillOfMaterialTableUpd.Add(plantObjectBillOfMaterialTable);
						objects.Add(plantObjectTable);
						designParts.Add(designPartTable);
						// instanceNames grows in the same order as the rows sent to the import. A
						// service log's LogID is parsed as an index into this list to name the
						// failing link.
						instanceNames.Add(standardPlantTable.StdSq.GetValue(0) + "AIIMIMPKEYSEP" + designPartTable.Keya.GetValue() + "AIIMIMPKEYSEP" + plant.PltSq.GetValue(0) + "AIIMIMPKEYSEP" + plantObjectTable.Keya.GetValue());
						// The stored value is the position in objBOMInstances. Step 3 looks the
						// same composite key up again to find which instance to update, so both
						// places must build the key identically.
						objectBOMkeyIndecies.Add(standardPlantTable.StdSq.GetValue(0) + "-" + designPartTable.Keya.GetValue() + "-" + plant.PltSq.GetValue(0) + "-" + plantObjectTable.Keya.GetValue() + "-" + plantObjectBillOfMaterialTable.DrawingNo.GetValue() + "-" + plantObjectBillOfMaterialTable.DrawingPos.GetValue() + "-" + plantObjectBillOfMaterialTable.Note.GetValue() + "-" + plantObjectBillOfMaterialTable.MchPart.GetValue(), counter);
					}
					else
					{
						LogManager.Instance().LogWarning(LogFlow.Import, LogType.MessageBox, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", new string[] { Translator.LoadString("BusinessObjectType.ObjectBillOfMaterial"), standardPlantTable.StdSq.GetValue(0) + "-" + designPartTable.Keya.GetValue() + "-" + plant.PltSq.GetValue(0) + "-" + plantObjectTable.Keya.GetValue() }));
						// A skipped duplicate is still reported to the user as handled without
						// change.
						designObjectBOMInstance.ImportState = AIBusinessObjectImportState.ImportedDidNotChange;
					}
				}

				PlantArticleObjectTable importedObjectBOMs = null;
				LogTable logTable = new LogTable();
				//1. Import the object bills of material
				try
				{
					// The tables are passed by reference, so after this call
					// plantObjectBillOfMaterialTableUpd holds the rows as returned by the service,
					// with their row states.
					plantObjectBillOfMaterialManagement.ImportObjectBOM(ref plantObjectBillOfMaterialTableUpd, ref objects, ref designParts, ref logTable);
				}
				catch (Exception exception)
				{
					LogManager.Instance().LogError(LogFlow.Import, LogType.MessageBox, exception);
					// An exception stops the whole import at this batch, and the remaining batches
					// are not attempted.
					return false;
				}

				importedObjectBOMs = plantObjectBillOfMaterialTableUpd;

				//2. Check the service log for other critical errormessages
				foreach (Weltador.Application.PlantDesignManagement.Log log in logTable)
				{
					// Log rows with an empty message carry nothing to report and are skipped.
					if (!log.Message.GetValue().Equals(""))
					{
						// Since we import with IMPORT_MODE only referred object is allowed to add. Hence 
						// any new object creation is not allowed.
						if (log.Message.GetValue().StartsWith("AIIM Error : "))
						{
							// The prefix "AIIM Error : " is 13 characters. Substring(14) also
							// drops the next character, the "O" or the design part marker, and
							// leaves only the reference that could not be resolved.
							if (log.Message.GetValue().StartsWith("AIIM Error : O"))
								LogManager.Instance().LogWarning(LogFlow.Import, LogType.MessageBox, Translator.LoadString("TEXT_WARNING") + "-" + Translator.LoadString("Type.Object"), Translator.LoadString("TEXT_NON_EXIST_DB_OR_NOT_EXPORTED", new string[] { AIBusinessObjectType.Object.ToString(), log.Message.GetValue().Substring(14) }));
							else
								LogManager.Instance().LogWarning(LogFlow.Import, LogType.MessageBox, Translator.LoadString("TEXT_WARNING") + "-" + Translator.LoadString("Type.DesignPart"), Translator.LoadString("TEXT_NON_EXIST_DB_OR_NOT_EXPORTED", new string[] { AIBusinessObjectType.DesignPart.ToString(), log.Message.GetValue().Substring(14) }));
						}
						else
						{
							// LogID must parse as an integer within the bounds of instanceNames,
							// otherwise Parse or the indexer throws here.
							LogManager.Instance().LogError(LogFlow.Import, LogType.MessageBox, GetDisplayKeyValue(AIBusinessObjectType.ObjectBillOfMaterial, instanceNames[Int32.Parse(log.LogID.GetValue())].ToString()), new Exception(log.Message.GetValue()));
						}
					}
				}

				//3. Update the instance properties
				if (importedObjectBOMs != null)
				{
					// This is the same ObjectBillOfMaterial array as objBOMInstances, so the
					// stored counter indexes it directly.
					BusinessObjectInstance[] instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.ObjectBillOfMaterial];

					// update the tags with a changed sequence number
					for (int j = 0; j < importedObjectBOMs.Count; j++)
					{
						PlantArticleObject objBOM = importedObjectBOMs[j];
						// The object and design part for row j are read by the same position j as
						// the imported row.
						PlantObject objObject2 = objects[j];
						PlantDesignPart objDP = designParts[j];

						int index;
						try
						{
							// A key missing from the map yields null, and the cast to int throws.
							// The catch below turns that into a logged error for this row only.
							index = (int)(objectBOMkeyIndecies[objDP.ArtstdSq.GetValue(0) + "-" + objDP.Keya.GetValue() + "-" + objObject2.PltSq.GetValue(0) + "-" + objObject2.Keya.GetValue() + "-" + objBOM.DrawingNo.GetValue() + "-" + objBOM.DrawingPos.GetValue() + "-" + objBOM.Note.GetValue() + "-" + objBOM.MchPart.GetValue()]);
						}
						catch (Exception)
						{
							LogManager.Instance().LogError(LogFlow.Import, LogType.MessageBox, Translator.LoadString("TEXT_ERROR_BO_IMPORT", new string[] { Translator.LoadString("BusinessObjectType.ObjectBillOfMaterial"), objDP.ArtstdSq.GetValue(0) + "-" + objDP.Keya.GetValue() + "-" + objObject2.PltSq.GetValue(0) + "-" + objObject2.Keya.GetValue() + "-" + objBOM.DrawingNo.GetValue() + "-" + objBOM.DrawingPos.GetValue() + "-" + objBOM.Note.GetValue() + "-" + objBOM.MchPart.GetValue() }), new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", new string[] { Translator.LoadString("BusinessObjectType.ObjectBillOfMaterial") })));
							continue;
						}

						BusinessObjectInstance instance = instances[index];

						// Only new rows replace the tag with the stored entity. Unchanged rows are
						// only marked. Rows in any other state keep their earlier import state.
						if (objBOM.RowState.Equals(ElredorDataRowState.Added))
						{
							instance.ImportState = AIBusinessObjectImportState.Imported;
							instance.Tag = objBOM;
						}
						else if (objBOM.RowState.Equals(ElredorDataRowState.Unchanged))
							instance.ImportState = AIBusinessObjectImportState.ImportedDidNotChange;
					}
				}
				serializer.OnSubSerializationFinnish();
			}
			return true;
		}

		#endregion

		/// <summary>
		/// The plant sequence is truncated to int before being put in the SQL text, so 12.0 gives
		/// "where PLT_SQ=12".
		/// </summary>
		internal long Count(double plantSequence)
		{
			string sWhere = "where PLT_SQ=" + (int)plantSequence;
			return CountExecute("PLANT_OBJECT_CONSIST", sWhere);
		}

		///<summary>
		/// Returns the number of object bill of material records available in the SQL defined with the given 
		/// parameters.
		/// </summary>
		/// <returns>Number of records</returns>
		internal long Count(string sWhere)
		{
			return CountExecute("PLANT_ARTICLE_OBJECT", sWhere);
		}

		/// <summary>
		/// This function constructs the condition to use for fetching the records from the database
		/// for large number of primary keys
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="objectTable"></param>
		/// <returns></returns>
		internal string ConstructCondition(string condition, ElredorDataTable objectTable)
		{
			return ConstructCondition("OBJECT_SQ", condition, objectTable);
		}

		/// <summary>
		/// This builds an OR list of equality tests on the rel column, one per row. Two rows with 5
		/// and 9 give " and ( OBJECT_SQ = 5 or OBJECT_SQ = 9)". A null table returns the condition
		/// unchanged.
		/// </summary>
		internal string ConstructCondition(string rel, string condition, ElredorDataTable objectTable)
		{
			if (objectTable != null)
			{
				condition += " and (";
				for (int i = 0; i < objectTable.Rows.Count; i++)
				{
					ElredorDataColumn relation = objectTable.Rows[i].Columns[rel];
					// The value is inserted as text. Each row must have the rel column set.
					string valueInRelation = relation.GetValue(objectTable.Rows[i]).ToString();
					if (i == 0)
						condition += " " + rel + " = " + valueInRelation;
					else
						condition += " or " + rel + " = " + valueInRelation;
				}
				condition += ")";
			}
			return condition;
		}

		/// <summary>
		/// Analyze import. Checks if object bill of material table in plant design and migration driver is available.
		/// Otherwise it will add a new object bill of material to migration driver.
		/// </summary>
		/// <param name="jobDriver"></param>
		/// <param name="paramValues">Includes PlantSq and StdSq for scope and IdNumber which is AI Id.</param>
		/// <param name="migrationDriver"></param>
		public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver, PlantPlant plant)
		{
			PlantArticleObject plantObjectBillOfMaterial = new PlantArticleObject();

			// Retrieve the instance object.
			BusinessObject = plantObjectBillOfMaterial;

			// The instance object's identifier.
			Identifier = GetIdentifier(paramValues, migrationDriver);
			// Nothing is analyzed when mandatory values are missing. The identifier set above
			// still names the instance.
			if (CheckMandatoryValues(paramValues))
			{
				// Read param values.

				string object_Renamed = ((Hashtable)paramValues["Instance"])["Object"].ToString();
				string designPart = ((Hashtable)paramValues["Instance"])["DesignPart"].ToString();

				if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Object, object_Renamed, false))
				{
                    // Each InstanceObjects entry is an array whose element 2 holds the database
                    // entity resolved for that reference.
                    var objectTable = (migrationDriver.InstanceObjects[object_Renamed] as Array).GetValue(2) as PlantObject;
                    PlantDesignPart designPartTable = null;
					// When the design part is in the exported data, the existing link is looked up
					// directly. Otherwise it is looked for among design parts found only in the
					// database.
					if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.DesignPart, designPart, true))
					{
                        designPartTable = (migrationDriver.InstanceObjects[designPart] as Array).GetValue(2) as PlantDesignPart;

						plantObjectBillOfMaterial = ExistObjectBOM(plant.StdSq.GetValue(0), plant.PltSq.GetValue(0), objectTable, designPartTable);
					}
					else
					{
						try
						{
							plantObjectBillOfMaterial = Analyze_ExistObjectBillOfMaterial(designPart, migrationDriver, objectTable, plant, ref designPartTable);
						}
						catch (InvalidDesignPartException invaliddesignPartException)
						{
							OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectBillOfMaterial.ToString()), invaliddesignPartException.ExceptionMessage);
							return;
						}
						catch (InvalidGUIDException guidException)
						{
							OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectBillOfMaterial.ToString()), guidException.ExceptionMessage + " " + Translator.LoadString("TEXT_AI_INVALID_REF", new string[] { guidException.BusinessObjectType.ToString() }));
							return;
						}
						catch (Exception)
						{
							return;
						}
					}

					// No matching link in the database means the import will create it, so only an
					// info message is given and no properties are compared.
					if (plantObjectBillOfMaterial == null)
					{
						plantObjectBillOfMaterial = new PlantArticleObject();

						OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectBillOfMaterial.ToString()), Translator.LoadString("TEXT_AI_NEW_OBJBOM_IMPORTED", new string[] { Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectBillOfMaterial.ToString()), objectTable.Keya.GetValue(), designPartTable.Keya.GetValue() }));
						return;
					}
					AnalyseInstanceProperties(plantObjectBillOfMaterial, paramValues, migrationDriver, AIBusinessObjectType.ObjectBillOfMaterial);
				}
				else
				{
					OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectBillOfMaterial.ToString()), Translator.LoadString("TEXT_AI_OBJBOM_NOT_IMPORT", new string[] { Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectBillOfMaterial.ToString()), object_Renamed, designPart }));
				}
			}
		}

		/// <summary>
		/// This function queries the object bills of material of the given objects from HT_Article_Object
		/// </summary>
		/// <param name="objects">Requested objects</param>
		/// <param name="migrationDriver">Migration driver</param>
		public void QueryObjectBOMs(double stdSQ, double pltSq, Hashtable objects, MigrationDriver migrationDriver)
		{
			// The keys of the objects are collected first, then read from the database in pages of
			// maxRows.
			ArrayList objectSeqs = new ArrayList();
			int maxRows = Int32.Parse(GetMaxRows());
			objBOMsInAnalyzeImport = new PlantArticleObjectTable();

			// get all object seqs in one array
			IDictionaryEnumerator direnum = objects.GetEnumerator();
			while (direnum.MoveNext())
			{
				// Entries without a resolved entity or with an empty key are skipped.
				if ((direnum.Value as Array).GetValue(2) != null)
				{
					PlantObject objectTable = (PlantObject)(direnum.Value as Array).GetValue(2);
					if (!objectTable.Keya.GetValue().Equals(""))
						objectSeqs.Add(objectTable.Keya.GetValue());
				}
			}


			// The page count comes from the size of the objects hashtable, so 250 entries with
			// maxRows 100 give 3 pages.
			double maxcount = Math.Ceiling((double)objects.Count / (double)maxRows);


			for (int index = 0; index < (int)maxcount; index++)
			{
				PlantObjectTable objectTable = migrationDriver.ObjectDriver.QueryPlantObjects(stdSQ, pltSq, objectSeqs, maxRows, (maxRows * index));

				ArrayList objects2 = new ArrayList();
				if (objectTable != null)
				{
					foreach (PlantObject object2 in objectTable)
					{
						objects2.Add(object2.ObjectSq.GetValue(0));
					}
					// Links are queried per page of objects and gathered into
					// objBOMsInAnalyzeImport, which ExistObjectBOM searches later.
					PlantArticleObjectTable objectBOMTable = QueryPlantObjectBillOfMaterial(stdSQ, pltSq, objects2);
					for (int i = 0; i < objectBOMTable.Rows.Count; i++)
					{
						PlantArticleObject plObject = (PlantArticleObject)objectBOMTable.Rows[i];
						objBOMsInAnalyzeImport.Add(plObject);
					}
				}
			}

		}

		/// <summary>
		/// This function gets same designPart seqs from HT_Design_Part
		/// </summary>
		/// <param name="objectBOMs">Requested ObjectBOMs</param>
		/// <param name="migrationDriver">Migration driver</param>
		public void QueryDesignPartsForAnalyzeImport(double stdSQ, ArrayList objectBOMs, MigrationDriver migrationDriver)
		{
			designPartNotExportedForImport = new PlantDesignPartTable();
			ArrayList designPartsAlreadyThere = new ArrayList();

			BusinessObject = new PlantArticleObject();

			// go through all items
			for (int i = 0; i < objectBOMs.Count; i++)
			{
				string designPart = ((Hashtable)((Hashtable)objectBOMs[i])["Instance"])["DesignPart"].ToString();

				// Only design part references that the exported data cannot resolve are gathered,
				// each once, to be read from the database in one query.
				if (!CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.DesignPart, designPart, true) && !designPartsAlreadyThere.Contains(designPart))
					designPartsAlreadyThere.Add(designPart);
			}

			// get all objects from database
			PlantDesignPartTable objectsInTable = migrationDriver.DesignPartDriver.QueryPlantDesignParts(stdSQ, designPartsAlreadyThere);

			// add items to the module variable designPartNotExportedForImport
			designPartNotExportedForImport.LoadDataTable(objectsInTable);
		}

		/// <summary>
		/// This function excludes all aggregates of the given LU entity view.
		/// </summary>
		/// <param name="view">LU entity view</param>
		/// <returns>LU entity view</returns>
		private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
		{
			// Aggregate and array columns are marked so queries do not return them. The same view
			// is changed and returned.
			foreach (ElredorDataColumn column in ((ElredorDataRow)view).Columns)
			{
				if (column.Type.Equals(ElredorAttributeType.Aggregate) ||
					column.Type.Equals(ElredorAttributeType.Array))
					((ElredorDataRow)view)[column.Name].ExcludeQueryResult();
			}
			return view;
		}
		/// <summary>
		/// This function looks up an existing ObjectBOM for a design part that is not in the migration driver.
		/// </summary>
		/// <param name="subDesignPartGUID">Design part reference</param>
		/// <param name="migrationDriver">Migration driver</param>
		/// <param name="plantObject">HT_Object table</param>
		/// <param name="plant">HT_Plant table</param>
		/// <param name="plantDesignPartin">The design part that was referred to</param>
		/// <returns>Existing ObjectBOM else null</returns>
		internal PlantArticleObject Analyze_ExistObjectBillOfMaterial(string subDesignPartGUID, MigrationDriver migrationDriver, PlantObject plantObject, PlantPlant plant, ref PlantDesignPart plantDesignPartin)
		{
			PlantArticleObject plantObjectBillOfMaterialTableInDB = new PlantArticleObject();
			DesignPartDriver designPartDriver = new DesignPartDriver(ElredorConnection);
			PlantDesignPart designPartTable = null;
			// An entry that is not an array counts as not exported.
			designPartTable = migrationDriver.InstanceObjects[subDesignPartGUID] is Array ? (migrationDriver.InstanceObjects[subDesignPartGUID] as Array).GetValue(2) as PlantDesignPart : null;

			if (designPartTable == null)
			{
				// The caller always receives a design part carrying the standard and the reference
				// as key, even when the lookup below fails.
				plantDesignPartin = new PlantDesignPart();
				plantDesignPartin.ArtstdSq.SetValue(plant.StdSq.GetValue(0));
				plantDesignPartin.Keya.SetValue(subDesignPartGUID);

				// When several rows match, the last one wins.
				foreach (PlantDesignPart plantDP in designPartNotExportedForImport.Rows)
				{
					if (plantDP.ArtstdSq.GetValue(0).Equals(plant.StdSq.GetValue(0)) && plantDP.Keya.GetValue().Equals(subDesignPartGUID))
						designPartTable = plantDP;
				}

				if (designPartTable == null)
				{
					// A reference with more than five dash-separated parts is reported as an
					// invalid GUID. Any other is reported as an unknown design part.
					if (subDesignPartGUID.Split('-').Length > 5)
						throw new InvalidGUIDException(subDesignPartGUID, plantDesignPartin.GetType().Name);
					else
						throw new InvalidDesignPartException(subDesignPartGUID);
				}
			}
			else
			{
				// The caller gets a clone, so changes made to it do not reach the entity held by
				// the migration driver.
				plantDesignPartin = (PlantDesignPart)designPartTable.Clone();
			}

			plantObjectBillOfMaterialTableInDB = ExistObjectBOM(plant.StdSq.GetValue(0), plant.PltSq.GetValue(0), plantObject, designPartTable);
			return plantObjectBillOfMaterialTableInDB;
		}

		#region Analyze import functions
		/// <summary>
		/// This function returns an identifier for a plant design instance.
		/// </summary>
		/// <param name="paramValues">Instance Parameters</param>
		/// <param name="migrationDriver">Migration driver</param>
		/// <returns>Business object identifier</returns>
		private string GetIdentifier(Hashtable paramValues, MigrationDriver migrationDriver)
		{
			object object_Renamed = ((Hashtable)paramValues["Instance"])["Object"];
			object designPart = ((Hashtable)paramValues["Instance"])["DesignPart"];

			// out flags, if the object/designpart is set.
			if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Object, object_Renamed.ToString(), true))
			{
                var objectTable = (migrationDriver.InstanceObjects[object_Renamed] as Array).GetValue(2) as PlantObject;
                object_Renamed = objectTable.Keya.GetValue();
			}
			if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.DesignPart, designPart.ToString(), true))
			{
                var designPartTable = (migrationDriver.InstanceObjects[designPart] as Array).GetValue(2) as PlantDesignPart;
                designPart = designPartTable.Keya.GetValue();
			}

			// Each part falls back to the raw value from the instance when its reference cannot be
			// resolved. Null remains only when the instance itself holds null.
			if (object_Renamed == null && designPart == null)
			{
				return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
			}
			if (object_Renamed == null)
			{
				return " " + Translator.LoadString("TEXT_GETID_ARTTECHSPEC_ART", new string[] { designPart.ToString() });
			}
			if (designPart == null)
			{
				return " " + Translator.LoadString("TEXT_GETID_OBJBOM_OBJ", new string[] { object_Renamed.ToString() });
			}
			return " " + Translator.LoadString("TEXT_GETID_OBJBOM", new string[] { object_Renamed.ToString(), designPart.ToString() });
		}

		/// <summary>
		/// This function checks if a plant object bill off material exists in the queried records.
		/// </summary>
		/// <param name="stdSq">Standard sequence</param>
		/// <param name="pltSq">Plant sequence</param>
		/// <param name="plantObject">Object of the ObjectBillOfMaterial</param>
		/// <param name="designPart">Design part of the ObjectBillOfMaterial</param>
		/// <returns>Existing obejct else null</returns>
		internal PlantArticleObject ExistObjectBOM(double stdSq, double pltSq, PlantObject plantObject, PlantDesignPart designPart)
		{
			// Null is returned until QueryObjectBOMs has filled the list.
			if (objBOMsInAnalyzeImport != null)
			{
				// go through all operations
				foreach (PlantArticleObject objBOM in objBOMsInAnalyzeImport.Rows)
				{
					// A link matches when standard, article sequence, article version, plant,
					// object sequence and object revision are all equal.
					double sq = objBOM.ArtstdSq.GetValue(0);
					if (sq.Equals(stdSq))
					{
						double sq2 = objBOM.ArticleSq.GetValue(0);
						if (sq2.Equals(designPart.ArticleSq.GetValue(0)))
						{
							double sq3 = objBOM.ArticleVersion.GetValue(0);
							if (sq3.Equals(designPart.ArticleVersion.GetValue(0)))
							{
								double sq4 = objBOM.PltSq.GetValue(0);
								if (sq4.Equals(pltSq))
								{
									if (objBOM.ObjectSq.GetValue(0).Equals(plantObject.ObjectSq.GetValue(0)) && objBOM.ObjectRevision.GetValue().Equals(plantObject.ObjectRevision.GetValue()))
										return objBOM;
								}
							}
						}
					}
				}
			}
			return null;
		}

		private PlantDesignPart GetDesignPart(double standard, BusinessObjectManager businessObjectManager, BusinessObjectInstance designPartBOMInstance)
		{
			// Search output part.
			BusinessObjectInstance designPartInstance = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.DesignPart, designPartBOMInstance.Properties["DesignPart"].Value.ToString());

			// Create a new designPart entity and assign the proper values.
			PlantDesignPart designPart = (PlantDesignPart)excludeAllAggregates(new PlantDesignPart());
			// Set the activity standard.
			designPart.ArtstdSq.SetValue(standard);

			// An unresolved design part reference is kept as the key, so the import service can
			// still report it by name.
			if (designPartInstance == null)
				designPart.Keya.SetValue(designPartBOMInstance.Properties["DesignPart"].Value.ToString());
			else
			{
				// Version must parse as a double. A non-numeric value throws here.
				designPart.ArticleVersion.SetValue(double.Parse(designPartInstance.Properties["Version"].Value.ToString()));
				designPart.Keya.SetValue(designPartInstance.Properties["KeyA"].Value.ToString());
			}
			return designPart;
		}

		private PlantObject GetObject(double standard, double plant, BusinessObjectManager businessObjectManager, BusinessObjectInstance objBOMInstance)
		{
			// Search reference part.
			BusinessObjectInstance referencePartInstance = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.Object, objBOMInstance.Properties["Object"].Value.ToString());

			// Create a new reference part entity and assign the proper values.
			PlantObject objObject = (PlantObject)excludeAllAggregates(new PlantObject());

			objObject.StdSq.SetValue(standard);
			objObject.PltSq.SetValue(plant);

			// An unresolved object reference is likewise kept as the key.
			if (referencePartInstance == null)
				objObject.Keya.SetValue(objBOMInstance.Properties["Object"].Value.ToString());
			else
				objObject.Keya.SetValue(referencePartInstance.Properties["KeyA"].Value.ToString());
			return objObject;
		}

		///<summary>
		/// Returns a PlantArticleObject entity table for the given plant objects.
		/// </summary>
		/// <param name="objectInstances">PlantObjects from insance manager</param>
		/// <param name="maxRows">Int max rows for query</param>
		/// <param name="skipRows">Int skiprows</param>
		/// <returns>PlantArticleObject entity table</returns>
		private PlantArticleObjectTable QueryPlantObjectBillOfMaterial(BusinessObjectInstance[] objectInstances, int maxRows, int skipRows)
		{
			PlantArticleObject plantObjectBillOfMaterial = new PlantArticleObject();
			plantObjectBillOfMaterial = (PlantArticleObject)excludeAllAggregates(plantObjectBillOfMaterial);

			PlantObject plantObject;
			int next = skipRows + maxRows;

			// The last page is cut at the end of the array. With 250 instances, skip 200 and
			// maxRows 100 give 50 sequences.
			if (next > objectInstances.Length)
				next = objectInstances.Length;

			// Set the values.
			double[] plantObjectSeqs = new double[(next - skipRows)];

			for (int i = skipRows; i < next; i++)
			{
				plantObject = (PlantObject)objectInstances[i].Tag;
				plantObjectSeqs[i - skipRows] = plantObject.ObjectSq.GetValue(0);
			}
			// The plant filter is taken from the first instance of the page, so every instance of
			// the page must belong to the same plant.
			plantObject = (PlantObject)objectInstances[skipRows].Tag;

			ElredorSimpleCondition refCondition1 = new ElredorSimpleCondition(plantObjectBillOfMaterial.Columns["OBJECT_SQ"], ElredorConditionOperatorType.ValueIn, plantObjectSeqs);
			ElredorSimpleCondition refCondition2 = new ElredorSimpleCondition(plantObjectBillOfMaterial.Columns["PLT_SQ"], ElredorConditionOperatorType.Equal, plantObject.PltSq.GetValue(0));
			plantObjectBillOfMaterial.AddCondition(refCondition1);
			plantObjectBillOfMaterial.AddCondition(refCondition2);
			return plantObjectBillOfMaterialManagement.QueryPlantArticleObject(plantObjectBillOfMaterial, Options);
		}


		///<summary>
		///Returns a PlantArticleObject entity table for the given objects.
		/// </summary>
		/// <param name="stdSq">double stdSq</param>
		/// <param name="pltSq">double pltSq</param>
		/// <param name="objectInstances">ArrayList with ObjectSqs</param>
		/// <returns>PlantArticleObject entity table</returns>
		private PlantArticleObjectTable QueryPlantObjectBillOfMaterial(double stdSq, double pltSq, ArrayList objectInstances)
		{
			PlantArticleObject plantObjectBillOfMaterial = new PlantArticleObject();
			plantObjectBillOfMaterial = (PlantArticleObject)excludeAllAggregates(plantObjectBillOfMaterial);
			// Set the values.
			plantObjectBillOfMaterial.ArtstdSq.SetValue(stdSq);
			plantObjectBillOfMaterial.PltSq.SetValue(pltSq);
			double[] plantObjectSeqs = new double[objectInstances.Count];
			// The ArrayList must hold only doubles, otherwise CopyTo throws.
			objectInstances.CopyTo(plantObjectSeqs);
			ElredorSimpleCondition refCondition = new ElredorSimpleCondition(plantObjectBillOfMaterial.Columns["OBJECT_SQ"], ElredorConditionOperatorType.ValueIn, plantObjectSeqs);
			plantObjectBillOfMaterial.AddCondition(refCondition);
			return plantObjectBillOfMaterialManagement.QueryPlantArticleObject(plantObjectBillOfMaterial, Options);
		}


		private PlantArticleObjectTable QueryPlantObjectBillOfMaterial(double standard)
		{
			PlantArticleObject plantObjectBillOfMaterial = new PlantArticleObject();
			plantObjectBillOfMaterial = (PlantArticleObject)excludeAllAggregates(plantObjectBillOfMaterial);
			// Set the values.
			plantObjectBillOfMaterial.ArtstdSq.SetValue(standard);
			return plantObjectBillOfMaterialManagement.QueryPlantArticleObject(plantObjectBillOfMaterial, Options);
		}

		///<summary>
		///Returns a HT_Article_Object entitytable for plant design part.
		/// </summary>
		/// <param name="plantObjectBillOfMaterial">PlantArticleObject query entity</param>
		/// <returns>PlantArticleObject entity table</returns>
		private PlantArticleObjectTable QueryPlantObjectBillOfMaterial(PlantArticleObject plantObjectBillOfMaterial)
		{
			// Remove the aggregates.
			plantObjectBillOfMaterial = (PlantArticleObject)excludeAllAggregates(plantObjectBillOfMaterial);
			return plantObjectBillOfMaterialManagement.QueryPlantArticleObject(plantObjectBillOfMaterial, Options);
		}


		///<summary>
		///Returns a boolean true/false.
		/// </summary>
		/// <param name="plantObjectBillOfMaterial">PlantArticleObject to save</param>
		/// <returns>True if saved else false</returns>
		private bool SavePlantObjectBillOfMaterial(PlantArticleObject plantObjectBillOfMaterial)
		{
			try
			{
				plantObjectBillOfMaterialManagement.SavePlantArticleObject(ref plantObjectBillOfMaterial);
			}
			catch (Exception exception)
			{
				LogManager.Instance().LogError(LogFlow.Import, LogType.MessageBox, exception);
				return false;
			}
			return true;
		}

        #endregion

        /// <summary>
        /// This function returns the designpart key
        /// </summary>
        /// <param name="objBOM">ObjectBillOfMaterial</param>
        /// <returns>Design part key</returns>
        private string GetDesignPartKey(PlantArticleObject objBOM)
        {
            DesignPartDriver designPartDriver = new DesignPartDriver(ElredorConnection);
            PlantDesignPart designPart = new PlantDesignPart();

            designPart = (PlantDesignPart)excludeAllAggregates(designPart);

            designPart.ArticleSq.SetValue(objBOM.ArticleSq.GetValue(0));
            designPart.ArticleVersion.SetValue(objBOM.ArticleVersion.GetValue(0));
            designPart.ArtstdSq.SetValue(objBOM.ArtstdSq.GetValue(0));

            PlantDesignPart plantDesignPart = designPartDriver.ExistDesignPart(designPart);
            // A link whose design part is not in the database yields an empty key.
            if (plantDesignPart == null)
                return "";
            return plantDesignPart.Keya.ToString();
        }


        #region Analyze import properties

		/// <summary>
		/// Get the active PlantArticleObjectTable
		/// </summary>
		public PlantArticleObjectTable ObjBOMsInAnalyzeImport
		{
			get
			{
				// The property returns null until QueryObjectBOMs has run.
				if (objBOMsInAnalyzeImport != null)
					return objBOMsInAnalyzeImport;
				return null;
			}
		}
		#endregion
	}
}
