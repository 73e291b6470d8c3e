/*
 * Moves plant object relation types between the database and the in-memory business object model,
 * in three flows. Serialize exports: it adds the 16 hardcoded relation types without a prefix,
 * then pages through the stored types and adds each one with its RelationType prefixed by "SUPER".
 * Deserialize imports: it strips that prefix, skips ids below 100 and duplicates within a batch,
 * sends each batch to the management service, and maps the returned rows back to their instances
 * through an index hashtable. AnalyzeImport checks one hashtable-described instance and warns on
 * connection type clashes; those checks only find anything after QueryRelationTypes has filled the
 * cache. The instance it matches or creates stays in a field and is read through
 * ObjectRelationTypObject.
 */
using System;
using System.Collections;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.PlantDesignManagement;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// Driver for the Object Relation Type business objects.
	/// </summary>
	public class ObjectRelationTypeDriver : DriverBase
	{
		/// <summary>
		/// Count adds this to the database row count so the paging set up in Serialize also covers
		/// the 16 instances that CreateHardcodedObjectRelationTypes adds.
		/// </summary>
		private const int hardCodedRelTypes = 16;
		private ServerInterface serverInterface;
		/// <summary>
		/// Obtained once in the constructor; every query, import, save and prepare call in this
		/// class goes through it.
		/// </summary>
		private IPlantObjectRelationTypeManagement objectRelationTypeManagement;
		/// <summary>
		/// Set by AnalyzeImport to the matched, newly created or hardcoded relation type, or null
		/// when none matched; Deserialize uses a local of the same name and does not touch this
		/// field.
		/// </summary>
		private PlantObjectRelationType plantObjectRelationType;
		/// <summary>
		/// Cache of user-defined relation types filled by QueryRelationTypes; while it is null,
		/// ExistConnectionType reports every connection type as unused.
		/// </summary>
		private PlantObjectRelationTypeTable relationTypesInAnalyzeImport;
		#region INITIALIZE
		// -----------------------------------------------------------------------------
		// --------------------------------INITIALIZE-----------------------------------
		// -----------------------------------------------------------------------------

		/// <summary>
		/// Initializes this ObjectRelationTypeDriver instance.
		/// </summary>
		internal ObjectRelationTypeDriver(ElredorConnection Connection): base(Connection)
		{
			// Built from the ActivityContext of the base driver, so the connection passed to the
			// base constructor must already be set up.
			serverInterface = new ServerInterface(ActivityContext);
			objectRelationTypeManagement = serverInterface.PlantObjectRelationTypeManagement;
		}
		#endregion

		// -----------------------------------------------------------------------------
		// -------------------------- CLASS METHODS ------------------------------------
		// -----------------------------------------------------------------------------
		#region Serialize
		internal void Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			// Breaks off serialization if request from UI.
			serializer.OnCheckingAbort();
			// Initialize serialization detailed info
			//
			if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "RelationType"))
				return;
			// Reaching this line means the job selected this type for export; the schema entry
			// fetched next is shared by the hardcoded and the stored instances.
			serializer.OnSerializationProgress(AIBusinessObjectType.ObjectRelationType);
			AIBusinessObject businessObject = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.ObjectRelationType];
			//
			// Create the Hard-code Object Relation Types
			//
			CreateHardcodedObjectRelationTypes(businessObjectManager, businessObject);
			//
			// Serialize the PlantObjectRelationType entities
			//
			InitializeDevidedQuery(serializer, Count());
			// The divided-query setup counts the hardcoded types as well, because it is given
			// Count(), but each page only reads database rows.
			for (int i = 0; i < DevideQueryIn; i++)
			{
				// Page i skips SkipRows(i) rows and reads at most MaxRows rows, so the pages
				// together walk the table once.
				PlantObjectRelationTypeTable plantObjectRelationTypeTable = QueryObjectRelationTypes(MaxRows, SkipRows(i));
				foreach (PlantObjectRelationType objectRelationType in plantObjectRelationTypeTable.Rows)
				{
					BusinessObjectInstance instance = new BusinessObjectInstance(businessObject);
					// The RelationType value written here is replaced on the next statement. For
					// example, a stored 150 becomes "SUPER150", which lets ImportRelation tell
					// stored types apart from the unprefixed hardcoded ids "1" to "16".
					InitializeColumnProperties(instance, objectRelationType);
					// The Object Relation Types are sorted by the Rule concatenation property in the 
					// AMInfo file. Because of this we have to add hardcoded Object Relation Types,
					// whose id's are less then 100. The hardcoded id's whith prefixes.
					instance.Properties["RelationType"].Value = "SUPER"+objectRelationType.RelationType.GetValue(0).ToString();
					businessObjectManager.BusinessObjects.Add(instance);
				}
			}
			// Closes the divided query opened above; it runs even when no pages were read.
			FinalizeDevidedQuery();
		}
		#endregion
		#region Deserialize
		/// <summary>
		/// Returns false when the type is not checked for import, when there are no instances, or
		/// when the import service throws for a batch. In that last case the batches already sent
		/// stay imported and the remaining batches are skipped. Returns true otherwise.
		/// </summary>
		internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			// Breaks off serialization if request from UI.
			serializer.OnCheckingAbort();
			// Initialize serialization detailed info
			if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "RelationType", "IMPORT"))
				return false;
			// A null result means there are no instances of this type to import.
			BusinessObjectInstance[] importObjects = businessObjectManager.BusinessObjects[AIBusinessObjectType.ObjectRelationType];
			// If there is no objects to import, leave
			if (importObjects == null)
				return false;
			//
			// Serialize the PlantObjectRelationType entities
			//
			serializer.OnSerializationProgress(AIBusinessObjectType.ObjectRelationType);
			serializer.OnSubSerializationStart(importObjects.Length);
			BusinessObjectInstance instance;
			PlantObjectRelationType plantObjectRelationType;
			PlantObjectRelationTypeTable plantObjectRelationTypeTable = null;
			// Maps a relation type id string to its absolute position in importObjects. It is
			// cleared for each batch, so duplicates are only caught within one batch.
			Hashtable hashTable = new Hashtable();
			InitializeDevidedQuery(serializer, importObjects.Length);
			for (int divideIndex = 0; divideIndex < DevideQueryIn; divideIndex++)
			{
				serializer.OnSubSerializationProgress(AIBusinessObjectType.ObjectRelationType);
				// Parallel to the rows added to the batch table: entry n describes row n, and
				// service log entries refer to it by position.
				ArrayList superSubDescriptions = new ArrayList();
				hashTable.Clear();
				
				plantObjectRelationTypeTable = new PlantObjectRelationTypeTable();
				// Ends each batch after MaxRows items, and the last batch takes the rest. For
				// example, with MaxRows 100, 250 objects and three batches, the batches cover
				// 0–99, 100–199 and 200–249.
				int toRow = serializer.MaxRows*(divideIndex+1);
				if (divideIndex.Equals(DevideQueryIn -1))
				{
					toRow = importObjects.Length;
				}
				for (int objectIndex =  serializer.MaxRows * divideIndex; objectIndex < toRow;objectIndex++ )
				{
					instance = importObjects[objectIndex];
					// Instances without the prefix or with an id below 100, such as the hardcoded
					// ones, are not sent; they are marked Imported straight away.
					if (ImportRelation(instance))
					{
						// prepare business object
						plantObjectRelationType = new PlantObjectRelationType();
						InitializeEntity(plantObjectRelationType, instance);
						// Substring(5) drops "SUPER", so "SUPER150" is stored as 150.
						plantObjectRelationType.RelationType.SetValue(double.Parse(instance.Properties["RelationType"].Value.ToString().Substring(5))); // remove the "SUPER" text

						// A second instance with the same id in this batch is logged as a warning
						// and marked ValidationFailed, and it is not sent.
						if (!hashTable.Contains(plantObjectRelationType.RelationType.GetValue(0).ToString()))
						{                            
							plantObjectRelationTypeTable.Add(plantObjectRelationType);                            
							// Key made of id, super description and sub description with the same
							// separator between them, used below to name the failing row in error
							// messages.
							superSubDescriptions.Add(plantObjectRelationType.RelationType.GetValue(0).ToString() + "AIIMIMPKEYSEP" + plantObjectRelationType.SuperDescription.GetValue() + "AIIMIMPKEYSEP" + plantObjectRelationType.SubDescription.GetValue());
							hashTable.Add(plantObjectRelationType.RelationType.GetValue(0).ToString(), objectIndex); // to remember the index in the DB                            
						}
						else
						{
							LogManager.Instance().LogWarning(LogFlow.Deserialize, LogType.Application, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("BusinessObjectType.RelationType"), plantObjectRelationType.RelationType.GetValue(0).ToString()));
							instance.ImportState = AIBusinessObjectImportState.ValidationFailed;                    
						}
					}
					else
					{
						instance.ImportState = AIBusinessObjectImportState.Imported;
					}
				}
				PlantObjectRelationTypeTable importedPlantObjectRelationTypeTable = null;
				// Call import methed
				//
				LogTable log = new LogTable();
				try
				{
					// The table goes in by ref and is read back afterwards as the result; per-row
					// problems come back in log rather than as an exception.
					objectRelationTypeManagement.ImportPlantObjectRelationTypes(ref plantObjectRelationTypeTable, ref log);
				}
				catch (Exception ex)
				{
					LogManager.Instance().LogError(LogFlow.Deserialize, LogType.Application, ex);
					// A thrown import stops the whole deserialization, including later batches.
					return false;
				}
				importedPlantObjectRelationTypeTable = plantObjectRelationTypeTable ;

				foreach (Weltador.Application.PlantDesignManagement.Log logEntry in log.Rows)
				{
					// LogID is parsed as an integer and used as a position in
					// superSubDescriptions, so a non-numeric or out-of-range id would throw here.
					if (!logEntry.Message.GetValue().Equals(""))
					{
     					LogManager.Instance().LogError(LogFlow.Deserialize, LogType.Application, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.ObjectRelationType"),GetDisplayKeyValue(AIBusinessObjectType.ObjectRelationType,superSubDescriptions[int.Parse(logEntry.LogID.GetValue())].ToString())), new Exception(logEntry.Message.GetValue()));
					}
				}
				// Set import state for objects that would be imported and have changed.
				if (importedPlantObjectRelationTypeTable != null)
				{
					// The same array as importObjects; the positions stored in hashTable index
					// into it.
					BusinessObjectInstance[] ObjectRelationTypeArray = businessObjectManager.BusinessObjects[AIBusinessObjectType.ObjectRelationType];
					for (int i = 0; i < importedPlantObjectRelationTypeTable.Count; i++)
					{
						PlantObjectRelationType plantObjRelType = importedPlantObjectRelationTypeTable[i];
						int index;
						try
						{
							// A missing key gives null, and unboxing that null to int throws. The
							// catch turns this into a logged error and skips the row.
							index = (int)hashTable[plantObjRelType.RelationType.GetValue(0).ToString()];
						}
						catch (Exception)
						{
							LogManager.Instance().LogError(LogFlow.Deserialize, LogType.Application, Translator.LoadString("TEXT_ERROR_BO_IMPORT", Translator.LoadString("BusinessObjectType.RelationType"), plantObjRelType.RelationType.GetValue(0).ToString()), new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", Translator.LoadString("BusinessObjectType.RelationType"))));
							continue;
						}
						BusinessObjectInstance objRelType = ObjectRelationTypeArray[index];

						// Added rows become New and keep the entity in Tag; Modified rows become
						// Modified; any other row state leaves the instance's ImportState as it
						// was.
						if (plantObjRelType.RowState.Equals(ElredorDataRowState.Added))
						{
							objRelType.ImportState = AIBusinessObjectImportState.New;
							objRelType.Tag = plantObjRelType;
						}
						else if (plantObjRelType.RowState.Equals(ElredorDataRowState.Modified))
						{
							objRelType.ImportState = AIBusinessObjectImportState.Modified;
						}
					}
				}
				// Marks the end of this batch's sub-progress; it is not reached when the import
				// throws.
				serializer.OnSubSerializationFinnish();
			}
			return true;
		}
		#endregion
		#region AnalyzeImport
		/// <summary>
		/// paramValues must hold an "Instance" hashtable of column values and a "Schema"
		/// AIBusinessObject. BusinessObject and Identifier are set before validation so that the
		/// warnings raised by CheckMandatoryValues can name the instance.
		/// </summary>
		public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues,MigrationDriver migrationDriver)
		{
			this.plantObjectRelationType = new PlantObjectRelationType();
			base.BusinessObject = this.plantObjectRelationType;
			base.Identifier = this.GetIdentifier(paramValues);
			// Check mandatory values
			//
			if(CheckMandatoryValues(paramValues)) 
			{
				string relationType = ((Hashtable)paramValues["Instance"])["RelationType"].ToString();
				//
				// Remove the "SUPER" text from the RelationType value
				//
				((Hashtable)paramValues["Instance"])["RelationType"] = relationType.Replace("SUPER", ""); // Remove the "SUPER" string for Super 

				// The hashtable now holds the id without the prefix for the later save, while the
				// local relationType keeps "SUPER" for the ImportRelation test.
				string superDesc = ((Hashtable)paramValues["Instance"])["SUPER_DESCRIPTION"].ToString();
				string subDesc = ((Hashtable)paramValues["Instance"])["SUB_DESCRIPTION"].ToString();
				// CONN_TYPE is optional; null means no connection type was given, and the clash
				// checks below are then skipped.
				string connType = ((Hashtable)paramValues["Instance"])["CONN_TYPE"] == null?null:((Hashtable)paramValues["Instance"])["CONN_TYPE"].ToString();
				string Id = "";
				// If the relationType is above 100, we can refer to ID and not to super and sub descriptions. 
				if  (ImportRelation(relationType, out Id))
				{
					jobDriver = jobDriver as JobDriver;
					// The lookup by id returns null when no stored row has that id. The boolean
					// columns are converted right after the lookup and before either branch uses
					// paramValues.
					plantObjectRelationType = ExistObjectRelationType(Id);
					// Convert any Boolean parameters before sending for Save 
					ConvertRelationTypeBoolValues(paramValues);
					// if the relationType does not exist in the database.
					if (plantObjectRelationType == null)
					{
						plantObjectRelationType = new PlantObjectRelationType();
						plantObjectRelationType.RelationType.SetValue(double.Parse(Id));
						// New entity with the parsed id, filled from paramValues. A connection
						// type already used by a cached relation type produces a warning and
						// returns before the "new" message.
						createBusinessObject(plantObjectRelationType, paramValues);
						if(connType != null)
						{
							if (ExistConnectionType(connType))
							{
								OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectRelationType.ToString()), Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectRelationType.ToString()) + " " + GetIdentifier(paramValues) + " : " + Translator.GetTermValue("TEXT_VAL_CONN_TYPE_EXISTS"));
								return ;
							}
							else 
							{
								OnAnalyzeImportStateMessage(AnalyzeMessageState.New, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectRelationType.ToString()), Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectRelationType.ToString()), Identifier));                        
							}
						}
						else
						{
							OnAnalyzeImportStateMessage(AnalyzeMessageState.New, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectRelationType.ToString()), Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectRelationType.ToString()), Identifier));                        
						}
					}
					else // Modify an existing relationType
					{
						// For an existing type, the warning is raised only when the incoming
						// connection type differs from the stored one, or there is no stored one,
						// and that value is already used by a cached relation type.
						AnalyseInstanceProperties(plantObjectRelationType, paramValues, migrationDriver, AIBusinessObjectType.ObjectRelationType);
						if (!plantObjectRelationType.ConnType.IsNull)
						{
							if (connType != null && !plantObjectRelationType.ConnType.GetValue().Equals(connType))
							{
								if (ExistConnectionType(connType))
								{
									OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectRelationType.ToString()), Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectRelationType.ToString()) + " " + GetIdentifier(paramValues) + " : " + Translator.GetTermValue("TEXT_VAL_CONN_TYPE_EXISTS"));
									return ;
								}
							}
						}
						else
						{
							if (connType != null && ExistConnectionType(connType))
							{
								OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectRelationType.ToString()), Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectRelationType.ToString()) + " " + GetIdentifier(paramValues) + " : " + Translator.GetTermValue("TEXT_VAL_CONN_TYPE_EXISTS"));
								return ;
							}
						}
					}
				}
				else
				{
					// Does user defined object exist
					plantObjectRelationType = ExistObjectRelationType(jobDriver, superDesc, subDesc);
				}
			}                 
		}
		#endregion
		public void QueryRelationTypes()
		{
			// Must run before AnalyzeImport for the connection type checks to see the stored
			// types; it reads every row with the driver's Options.
			relationTypesInAnalyzeImport = QueryUserDefinedObjectRelationTypes();
		}
		/// <summary>
		/// Linear scan of the cache and stops at the first row whose ConnType equals connType.
		/// </summary>
		private bool ExistConnectionType(string connType)
		{
			if (relationTypesInAnalyzeImport != null)
			{
				foreach(PlantObjectRelationType relType in relationTypesInAnalyzeImport.Rows)
				{
					if (connType.Equals(relType.ConnType.GetValue()))
					{
						return true;
					}

				}
			}
			return false;
		}
		/// <summary>
		/// Checks only non-nillable schema properties, looking each one up under its Column or,
		/// when that is null, its Name. Empty, null or missing values each raise a warning. Only
		/// key properties make the result false; non-key gaps produce warnings only.
		/// </summary>
		private bool CheckMandatoryValues(Hashtable paramValues)
		{
			bool mandatoryValid = true;
			string relationType = ((Hashtable)paramValues["Instance"])["RelationType"].ToString();
			string mappedColumn;
			foreach (AIProperty property in (paramValues["Schema"] as AIBusinessObject).Properties)
			{
				if (!property.IsNillable)
				{
					if (property.Column != null)
						mappedColumn = property.Column;
					else
						mappedColumn = property.Name;

					if ((paramValues["Instance"] as Hashtable).Contains(mappedColumn))
					{
						if ((paramValues["Instance"] as Hashtable)[mappedColumn] != null)
						{
							if ((paramValues["Instance"] as Hashtable)[mappedColumn].Equals(""))
							{
								OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType.ObjectRelationType"), PlantObjectRelationType.Schema.GetType() + GetIdentifier(paramValues) + " : " + Translator.LoadString("TEXT_LOG_MANDATORY_MISSING_VAL", property.Column));
								if (property.IsKey)
									mandatoryValid = false;
							}
						}
						else// IS NULL 
						{
							// For values without the prefix, null super or sub descriptions are
							// allowed, since those rows are matched by description rather than by
							// id.
							if (!relationType.StartsWith("SUPER"))
							{
								if (mappedColumn.Equals("OBJ_SUPER_DESCRIPTION") || mappedColumn.Equals("OBJ_SUB_DESCRIPTION"))
								{
									//Do nothing - Descriptions are not mandatory here
									continue;
								}
								else
								{
									OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType.ObjectRelationType"), PlantObjectRelationType.Schema.GetType() + GetIdentifier(paramValues) + " : " + Translator.LoadString("TEXT_LOG_MANDATORY_FIELD_MISSING", property.Column));
									if (property.IsKey)
										mandatoryValid = false;
								}
							}
							else
							{
								OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType.ObjectRelationType"), PlantObjectRelationType.Schema.GetType() + GetIdentifier(paramValues) + " : " + Translator.LoadString("TEXT_LOG_MANDATORY_FIELD_MISSING", property.Column));
								if (property.IsKey)
									mandatoryValid = false;
							}
						}
					}
					else
					{
						OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType.ObjectRelationType"), PlantObjectRelationType.Schema.GetType() + GetIdentifier(paramValues) + " : " + Translator.LoadString("TEXT_LOG_MANDATORY_FIELD_INVALID", property.Column));
						if (property.IsKey)
							mandatoryValid = false;
					}
				}
			}
			return mandatoryValid;
		}
		private string GetIdentifier(Hashtable paramValues)
		{
			// Convert.ToString turns a missing description into an empty string, so the identifier
			// is still built when a description is null; the leading space separates it from the
			// text before it.
			return " " + Translator.LoadString("TEXT_GETID_OBJRELTYPE",Convert.ToString(((Hashtable)paramValues["Instance"])["SUPER_DESCRIPTION"]),Convert.ToString(((Hashtable)paramValues["Instance"])["SUB_DESCRIPTION"]));

		}
		/// <summary>
		/// Any value other than the string "True" or "true", including null, becomes "". Only
		/// properties of type "bool" whose Column exists in the instance are touched.
		/// </summary>
		private void ConvertRelationTypeBoolValues(Hashtable paramValues)
		{
			foreach (AIProperty property in (paramValues["Schema"] as AIBusinessObject).Properties)
			{
				// Unlike CheckMandatoryValues, this uses property.Column with no fallback to Name.
				if (property.Type.Equals("bool") && 
					(paramValues["Instance"]as Hashtable).Contains(property.Column))
				{
					//
					// The YesNoCheckBox converts the "Checked" profile attribute value
					// to string "True" and post the value to the database. The below 
					// code will convert the string back to 1 (True) or "" (False).
					//
					if((paramValues["Instance"]as Hashtable)[property.Column] as string == "True" || (paramValues["Instance"]as Hashtable)[property.Column] as string == "true")
						(paramValues["Instance"]as Hashtable)[property.Column] = "1";
					else
						(paramValues["Instance"]as Hashtable)[property.Column] = "";

				}
			}

		}
		#region HardcodedObjectRelationTypes
		/// <summary>
		/// Adds ids "1" to "16" in that order, each with a super and a sub description. They carry
		/// no "SUPER" prefix, so Deserialize marks them Imported without sending them.
		/// </summary>
		public static void CreateHardcodedObjectRelationTypes(BusinessObjectManager manager, AIBusinessObject schemaObject)
		{
			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "1", "can consist of", "can belong to"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "2", "can have a design part", "can be a design part for"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "3", "can have leaving from", "can leave from"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "4", "can have arriving at", "can arrive at"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "5", "can be process data for", "can have process data"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "6", "can have free functional children", "can have a free functional parent"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "7", "can have free locational children", "can have a free locational parent"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "8", "can use signals from", "can be a signal for"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "9", "can have an additional part", "can be an additional part for"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "10", "can consist of process component", "can be process component for"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "11", "can have functional children", "can have a functional parent"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "12", "can have locational children", "can have a locational parent"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "13", "can have product children", "can have a product parent"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "14", "can have control children", "can have a control parent"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "15", "can have topographical children", "can have a topographical parent"));

			manager.BusinessObjects.Add(HardcodedObjectRelationType(schemaObject, "16", "can have pipe parts", "can have a pipe parent"));

		}

		/// <summary>
		/// Sets only RelationType and the two descriptions; every other property of the instance
		/// keeps the default from the schema.
		/// </summary>
		private static BusinessObjectInstance HardcodedObjectRelationType(AIBusinessObject schemaObject, string relationType, string superDescription, string subDescription)
		{
			BusinessObjectInstance instace = new BusinessObjectInstance(schemaObject);
			instace.Properties["RelationType"].Value = relationType;
			instace.Properties["SuperDescription"].Value = superDescription;
			instace.Properties["SubDescription"].Value = subDescription;
			return instace;
		}
		#endregion
		#region Queries
		/// <summary>
		/// True only for values with the "SUPER" prefix and a numeric suffix of at least 100:
		/// "SUPER99" gives false and "SUPER100" gives true. int.Parse throws when the suffix is not
		/// an integer.
		/// </summary>
		private bool ImportRelation(BusinessObjectInstance objInstance)
		{
			BusinessObjectPropertyInstance propertyInstance = objInstance.Properties["RelationType"];
			if (!propertyInstance.Value.ToString().StartsWith("SUPER"))
				return false;
			else if (propertyInstance.Value.ToString().StartsWith("SUPER") && int.Parse(propertyInstance.Value.ToString().Substring(5)) < 100)
				return false;

			return true;
		}
		/// <summary>
		/// Same rule as the other overloads. The out id is the text after the prefix for every
		/// prefixed value, whether or not it is below 100, and an empty string when there is no
		/// prefix.
		/// </summary>
		private bool ImportRelation(string relationType, out string relTypeId)
		{
			if (!relationType.StartsWith("SUPER"))
				relTypeId = "";
			else if (relationType.StartsWith("SUPER") && int.Parse(relationType.Substring(5)) < 100)
				relTypeId = relationType.Substring(5);
			else
				relTypeId = relationType.Substring(5);

			bool rval = true;
			if (!relationType.StartsWith("SUPER"))
				rval = false;
			else if (relationType.StartsWith("SUPER") && int.Parse(relationType.Substring(5)) < 100)
				rval = false;

			return rval;

		}
		/// <summary>
		/// Same result as the instance overload, but for a plain string.
		/// </summary>
		private bool ImportRelation(string relationType)
		{
			if (!relationType.StartsWith("SUPER"))
				return false;
			else if (relationType.StartsWith("SUPER") && int.Parse(relationType.Substring(5)) < 100)
				return false;

			return true;
		}
		/// <summary>
		/// Only "1" gives true; "0" and every other string give false.
		/// </summary>
		private bool GetBooleanVal(string boolVal)
		{
			if (boolVal.Equals("1"))
				return true;
			else if (boolVal.Equals("0"))
				return false;

			return false;
		}

		/// <summary>
		/// The counted table is PLANT_OBJECT_RELATION_TYPE, passed with no filter.
		/// </summary>
		internal long Count()
		{
			// Count number of Object Relation Types and add number of Hard-code Object Relation Types
			return CountExecute("PLANT_OBJECT_RELATION_TYPE", null) + hardCodedRelTypes;
		}
		/// <summary>
		/// Exclude all aggregate properies from query.
		/// </summary>
		/// <param name="view">the view to perform exclution from.</param>
		ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
		{
			// Columns of type Aggregate or Binary are marked so that the query does not return
			// them; the same view object is returned.
			for(int index = 0; index < view.Columns.Count; index++)
			{
				//
				// Exclude all child objects and file attachments
				//
				if(view.Columns[index].Type.Equals(ElredorAttributeType.Aggregate) ||
					view.Columns[index].Type.Equals(ElredorAttributeType.Binary))
				{
					view[view.Columns[index].Name].ExcludeQueryResult();
				}

			}
			return view;
		}

		public PlantObjectRelationTypeTable QueryObjectRelationTypes(int maxRows, int skipRows)
		{

			PlantObjectRelationType filter = new PlantObjectRelationType();
			// The filter is a fresh entity with no values set, so it only narrows which columns
			// come back, not which rows.
			filter = (PlantObjectRelationType)(ElredorLUEntityView)excludeAllAggregates(filter);

			// maxRows and skipRows are passed as query options to read one page.
			return this.objectRelationTypeManagement.QueryPlantObjectRelationType(filter, new ElredorQueryOptions(maxRows, skipRows));
		}
		private PlantObjectRelationTypeTable QueryUserDefinedObjectRelationTypes()
		{
			// An empty entity acts as a filter with no criteria, so every row is returned under
			// the driver's Options.
			return this.objectRelationTypeManagement.QueryPlantObjectRelationType(new PlantObjectRelationType(), Options);
		}
		/// <summary>
		/// Returns false when the service throws and true otherwise; the entity is passed by ref,
		/// so the caller's argument is not updated.
		/// </summary>
		private bool SavePlantObjectRelationType(PlantObjectRelationType plantObjectRelationType)
		{
			try
			{
				this.objectRelationTypeManagement.SavePlantObjectRelationType(ref plantObjectRelationType);
			}
			catch (Exception E)
			{
			 
				Console.WriteLine(E.StackTrace.ToString());
				Console.ReadLine();

				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Queries the database again on each call and returns the first row whose super and sub
		/// descriptions both match the instance, or null when none does.
		/// </summary>
		private PlantObjectRelationType ExistUserDefinedObjectRelationType(BusinessObjectInstance objectInstance)
		{
			//
			// Start by refreshing cached user-defined object relation types
			//
			PlantObjectRelationTypeTable allTypes = this.QueryUserDefinedObjectRelationTypes();

			//
			// Check if given types exist in the database
			//
			for (int index = 0; index < allTypes.Count; index++)
			{
				if (allTypes[index].SuperDescription.ToString().Equals(objectInstance.Properties["SuperDescription"].Value.ToString()) &&
					allTypes[index].SubDescription.ToString().Equals(objectInstance.Properties["SubDescription"].Value.ToString()))
				{
					return allTypes[index];
				}
			}
			
			return null;
		}
		private PlantObjectRelationType ExistObjectRelationType(JobDriver jobDriver, string superDesc, string subDesc)
		{
			// Each entry's key is a relation type id string, and its value is an array holding the
			// super description at 0 and the sub description at 1. A match returns a detached
			// entity built from these values without a database query.
			foreach (DictionaryEntry entry in jobDriver.HardCodedRelationTypes)
			{
				if (((entry.Value as Array).GetValue(0) as string).Equals(superDesc) && ((entry.Value as Array).GetValue(1) as string).Equals(subDesc))
				{
					return getObjectInstance(entry.Key as string, superDesc, subDesc);
				}
			}
			// Reached only when no hardcoded type matches; the first stored row with both
			// descriptions equal is returned, or null when none matches.
			PlantObjectRelationTypeTable allTypes = this.objectRelationTypeManagement.QueryPlantObjectRelationType(new PlantObjectRelationType(), Options);
			for (int index = 0; index < allTypes.Count; index++)
			{
				if (allTypes[index].SuperDescription.ToString().Equals(superDesc) && allTypes[index].SubDescription.ToString().Equals(subDesc))
				{
					return allTypes[index];
				}
			}
			return null;
		}

		private PlantObjectRelationType getObjectInstance(string relationType, string superDesc, string subDesc)
		{
			PlantObjectRelationType relType = new PlantObjectRelationType();
			// double.Parse requires the key to be numeric, which the hardcoded ids "1" to "16"
			// are.
			relType.RelationType.SetValue(double.Parse(relationType));
			relType.SuperDescription.SetValue(superDesc);
			relType.SubDescription.SetValue(subDesc);
			return relType;
		}
		private PlantObjectRelationType ExistObjectRelationType(string relTypeId)
		{
			PlantObjectRelationType filterObj = new PlantObjectRelationType();
			filterObj.RelationType.SetValue(double.Parse(relTypeId));
			// The filter sets only RelationType, so at most the first matching row is returned, or
			// null when the query is empty.
			PlantObjectRelationTypeTable allTypes = this.objectRelationTypeManagement.QueryPlantObjectRelationType(filterObj, Options);
			if (allTypes.Count > 0)
			{
				return allTypes[0];
			}
			return null;
		}

		/// <summary>
		/// Fills in default values, then lets the service complete the entity; returns null after
		/// logging when the service throws.
		/// </summary>
		private PlantObjectRelationType PreparePlantObjectRelationType()
		{
			PlantObjectRelationType plantObjectRelationType = new PlantObjectRelationType();

			// Set attributes to their default values.
			plantObjectRelationType.RequestDefaultValues();
			
			try
			{
				objectRelationTypeManagement.PreparePlantObjectRelationType(ref plantObjectRelationType);
			}
			catch (Exception E)
			{
				LogManager.Instance().LogError(LogFlow.Deserialize, LogType.Application, E);
				return null;
			}

			return plantObjectRelationType;
		}
		#endregion
		#region Properties
		public PlantObjectRelationType ObjectRelationTypObject
		{
			// Null until AnalyzeImport runs, and null afterwards when no relation type matched.
			get { return this.plantObjectRelationType; }
		}
		public PlantObjectRelationTypeTable RelationTypesInAnalyzeImport
		{
			get 
			{
				// Returns the cache filled by QueryRelationTypes, or null before that call.
				if(relationTypesInAnalyzeImport != null)
				{
					return relationTypesInAnalyzeImport; 
				}
				else 
					return null;

			}
		}		
		#endregion
	}
}
