/*
 * Moves object technical specifications between the plant design database and business object
 * instances, and checks them before an import. Serialize pages through the specifications whose
 * key references belong to the exported plant objects and turns each row into an instance with its
 * attribute values. Deserialize rebuilds specifications from instances and sends them to the
 * server in parts. It then maps the returned rows and their attribute rows back onto the instances
 * as Updated or Invalid. The analysis path needs QueryObjectCharacteristics and
 * GetAttributesInObjectChars to fill their lookup fields before AnalyzeImport runs for each
 * instance; without them every specification is reported as new and only attributes in the
 * migration file count as existing.
 */
namespace Weltador.Application.PlantDesign.Driver
{
	#region Using directives

	using System;
	using System.Xml;
	using System.Collections;
	using Weltador.Elredor.Data;
	using Weltador.Elredor.Data.Typed;
	using Weltador.Elredor.AccessProvider;
	using Weltador.Application.PlantDesign.Schema;
	using Weltador.Application.PlantDesignManagement;
	using Weltador.Application.PlantDesign.Instance;
	using Weltador.Application.PlantDesign.CommonControls.Log;

	using Weltador.Application.PlantDesign.Instance.Serialization;
	#endregion

	/// <summary>
	/// Builds on DriverBase, and uses its ActivityContext, MaxRows, Options, Translator,
	/// divided-query paging and analysis-message helpers.
	/// </summary>
	public class ObjectTechnicalSpecificationDriver : DriverBase
	{
		#region Declaration Section

		/// <summary>
		/// Supplies the server management interfaces; PlantObjectManagement is fetched from it per
		/// query in QueryObjectKeyRefs.
		/// </summary>
		private ServerInterface serverInterface;
		/// <summary>
		/// Server interface that every specification query, prepare, import and save in this driver
		/// goes through.
		/// </summary>
		private IPlantObjectTechnicalSpecificationManagement plantObjectTechnicalSpecificationManagement;
		private TechnicalObjectSpecificationTable objectTechnicalSpecTable;
		/// <summary>
		/// Specification that AnalyzeImport is checking: the existing row when one is found,
		/// otherwise a fresh empty one.
		/// </summary>
		private TechnicalObjectSpecification plantObjTechSpec;
		/// <summary>
		/// Cache of existing specifications filled by QueryObjectCharacteristics and searched by
		/// ExistPlantObjectTechnicalSpecification; it stays null until that method runs.
		/// </summary>
		private TechnicalObjectSpecificationTable objectCharsInAnalyzeImport;
		/// <summary>
		/// Despite its name, holds the attribute definitions found in the database for attributes
		/// named in object characteristics but absent from the migration file; ExistAttribute
		/// searches it.
		/// </summary>
		private PlantTechnicalAttributeDefinitionTable attrsNotImported;

		#endregion

		#region Constructors

		/// <summary>
		/// ActivityContext comes from the base class, so the server interface can only be built
		/// after base(Connection) has run.
		/// </summary>
		public ObjectTechnicalSpecificationDriver(ElredorConnection Connection) : base(Connection)
		{
			this.serverInterface = new ServerInterface(this.ActivityContext);
			this.plantObjectTechnicalSpecificationManagement = serverInterface.PlantObjectTechnicalSpecificationManagement;
		}

		#endregion

		#region Serialize

		/// <summary>
		/// Returns false when export of this type is not selected or there are no Object instances;
		/// otherwise appends one ObjectTechnicalSpecification instance per database row and returns
		/// true.
		/// </summary>
		internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			serializer.OnCheckingAbort();
			// Export of this type is switched on or off under the DesignObjectChars name, and when
			// it is off nothing is queried.
			if (!ExportBusinessObject((JobDriver)serializer.JobDriver, AIBusinessObjectType.DesignObjectChars.ToString()))
				return false;
			
			serializer.OnSerializationProgress(AIBusinessObjectType.DesignObjectChars);

			AIBusinessObject businessObject;
			// Schema entry from which every new specification instance is created.
			businessObject = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.ObjectTechnicalSpecification];
			TechnicalAttributeValueDriver technicalAttributeValueDriver = new TechnicalAttributeValueDriver(ElredorConnection);

			BusinessObjectInstance[] instances;
			// Specifications are looked up through the plant objects already serialized, so the
			// Object type has to be serialized before this method runs.
			instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.Object];
			if(instances == null)
				return false;

			// The query is split into DevideQueryIn parts of up to MaxRows objects, so the key
			// references in one statement stay bounded.
			InitializeDevidedQuery(serializer, instances.Length);
			for (int i = 0; i < this.DevideQueryIn; i++)
			{
				// Part i covers objects from Skip_Rows(i) onward; a failed query returns null and
				// only that part is skipped.
				TechnicalObjectSpecificationTable tObjSpecTable = QueryPlantObjectTechnicalSpecification(instances, MaxRows, Skip_Rows(i));
				if(tObjSpecTable != null)
				{
					BusinessObjectInstance tObjSpecInstance;

					foreach (TechnicalObjectSpecification tObjSpec in tObjSpecTable.Rows)
					{
						tObjSpecInstance = new BusinessObjectInstance(businessObject);
						InitializeColumnProperties(tObjSpecInstance, tObjSpec);
						// Links the specification to the exported object instance whose key
						// reference matches the row's KeyRef.
						tObjSpecInstance.Properties["Object"].Value = serializer.FindInstance(serializer.ObjectsByKeyRef, tObjSpec.KeyRef.GetValue());
						
						// TechnicalAttributeValues
						tObjSpecInstance.Properties["TechnicalAttributeValues"].Value = technicalAttributeValueDriver.Serialize(businessObjectManager, tObjSpec);
						
						// The manager keeps instances of each type separately, so adding here
						// leaves the Object array read above unchanged.
						businessObjectManager.BusinessObjects.Add(tObjSpecInstance);
					}
				}
			}
			// Must follow the paging loop so the divided-query state set by InitializeDevidedQuery
			// is closed.
			FinalizeDevidedQuery();

			return true;
		}

		#endregion

		#region Deserialize

		/// <summary>
		/// Returns false when import of this type is not checked, when there are no specification
		/// instances, or when a server import call throws; in the last case any remaining parts are
		/// not processed.
		/// </summary>
		internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			serializer.OnCheckingAbort();
			if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, AIBusinessObjectType.DesignObjectChars.ToString(), "IMPORT"))
				return false;

			BusinessObjectInstance[] instances;
			// Instance positions in this array are stored in the imported table and used again
			// after the server call to find the instance for each returned row.
			instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.ObjectTechnicalSpecification];
			if(instances == null)
				return false;

			TechnicalAttributeValueDriver technicalAttributeValueDriver = new TechnicalAttributeValueDriver(ElredorConnection);

			serializer.OnSerializationProgress(AIBusinessObjectType.DesignObjectChars);
			// Sub-progress is started with the instance count and one progress step is reported
			// per part.
			serializer.OnSubSerializationStart(instances.Length);

		    BusinessObjectInstance instance;
		    TechnicalObjectSpecification objectTechSpec;
		    PlantObject plantObject;
		    TechnicalObjectSpecificationTable newObjectTechSpecTable = null;

		    // Maps "class-keyvalue" to the index of the first instance with that key; it is
		    // cleared at the start of each part, so duplicates are caught only within a part.
		    Hashtable imported = new Hashtable();

			InitializeDevidedQuery(serializer, instances.Length);
			for (int devidePart = 0; devidePart < this.DevideQueryIn; devidePart++)
			{
				// Write progress to the GUI
                serializer.OnSubSerializationProgress(AIBusinessObjectType.DesignObjectChars);

                ArrayList log = new ArrayList();
                imported.Clear();
                newObjectTechSpecTable = new TechnicalObjectSpecificationTable();

				// Part p covers instances from MaxRows*p up to MaxRows*(p+1), and the last part
				// runs to the end; with 2500 instances, MaxRows 1000 and three parts this gives
				// 0-999, 1000-1999 and 2000-2499.
				int maxcur = (serializer.MaxRows)*(devidePart+1);
				if(devidePart.Equals(this.DevideQueryIn-1))
					maxcur = instances.Length;

				for (int i = serializer.MaxRows*(devidePart); i < maxcur; i++)
				{
					instance = instances[i];
				    // The Object property holds the key of the plant object instance, whose Tag
				    // must carry the PlantObject loaded during the import of objects.
				    plantObject = (PlantObject) businessObjectManager.BusinessObjects[instance.Properties["Object"].ToString()].Tag;
                    if (plantObject == null)
					{
						instance.ImportState = AIBusinessObjectImportState.Invalid;
						continue;
					}

					// Builds a fresh specification from the object's sequence numbers and
					// revision, then fills its alphanumeric and numeric values from the instance.
					objectTechSpec = PrepairNewObjectTechnicalSpecification(plantObject, 
						instance.Properties["TechnicalClass"].ToString());
					technicalAttributeValueDriver.Deserialize(businessObjectManager, objectTechSpec, instance);

					// A second instance with the same technical class and key value is logged as
					// already added and marked Invalid, and the first one is kept.
					if(!imported.Contains(objectTechSpec.TechnicalClass.GetValue().ToString()  +"-"+ objectTechSpec.KeyValue.GetValue().ToString()))
					{
						newObjectTechSpecTable.Add(objectTechSpec);
						// Log entries are added in the same order as rows in
						// newObjectTechSpecTable, so a server LogID used as an index into this
						// list identifies the row; GetDisplayKeyValue receives the entry with its
						// separator string.
						log.Add(objectTechSpec.TechnicalClass.GetValue().ToString() + "AIIMIMPKEYSEP" + objectTechSpec.KeyValue.GetValue().ToString() + "AIIMIMPKEYSEP" + plantObject.Keya.GetValue());
						imported.Add(objectTechSpec.TechnicalClass.GetValue().ToString() + "-" + 
							objectTechSpec.KeyValue.GetValue().ToString(), i);
					}
					else
					{
						// Warns with the duplicate key in "class-keyvalue" form.
						LogManager.Instance().LogWarning(LogFlow.Import, LogType.DataBase, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("BusinessObjectType.DesignObjectChars"),
							objectTechSpec.TechnicalClass.GetValue().ToString() + "-" + objectTechSpec.KeyValue.GetValue().ToString()));
						instance.ImportState = AIBusinessObjectImportState.Invalid;
						continue;
					}
				}

				TechnicalObjectSpecificationTable newReturnObjtable = null;
				LogTable logTable = new LogTable();

				try
				{
					// The server may replace the table passed by reference, and the returned table
					// is read below for row states.
					this.plantObjectTechnicalSpecificationManagement.ImportObjectTechnicalSpecs(ref newObjectTechSpecTable, ref logTable);
					newReturnObjtable = newObjectTechSpecTable;
				}
				catch (Exception exception)
				{
					LogManager.Instance().LogError(LogFlow.Import, LogType.DataBase, exception);
					// One failed import call ends the whole deserialization with false, and
					// OnSubSerializationFinnish is not called.
					return false;
				}

				foreach(Weltador.Application.PlantDesignManagement.Log returnLog in logTable)
				{
					// Only log rows with a non-empty message count as errors; the LogID is parsed
					// as an integer and used as an index into the log list built above.
					if(!returnLog.Message.GetValue().Equals("")) 
					{
						LogManager.Instance().LogError(LogFlow.Import, 
							LogType.DataBase, 
							Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.ObjectTechnicalSpecification"), 
							GetDisplayKeyValue(AIBusinessObjectType.DesignObjectChars, log[int.Parse(returnLog.LogID.GetValue())].ToString())),
							new Exception(returnLog.Message.GetValue()));
					}
				}

				// Only reached when the import call succeeded, so newReturnObjtable is then the
				// table the server returned.
				if(newReturnObjtable != null)
				{
					// Same array as instances, so the absolute index stored in imported addresses
					// the matching instance.
					BusinessObjectInstance[] objtTechSpecInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.ObjectTechnicalSpecification];

					for (int i = 0; i < newReturnObjtable.Count; i++)
					{
						TechnicalObjectSpecification tObj = newReturnObjtable[i];
						int pos;
                        
                        try
						{
							// Unboxing a missing key's null throws; the catch logs the row as
							// missing its value and goes on with the next row.
							pos = (int)imported[tObj.TechnicalClass.GetValue().ToString() + "-" + 
								tObj.KeyValue.GetValue().ToString()];
						}
						catch (Exception e)
						{
							LogManager.Instance().LogError(LogFlow.Import, LogType.DataBase, 
								Translator.LoadString("TEXT_ERROR_BO_IMPORT", Translator.LoadString("BusinessObjectType.DesignObjectChars"),
								tObj.TechnicalClass.GetValue().ToString() + "-" + tObj.KeyValue.GetValue().ToString()),
								new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", Translator.LoadString("BusinessObjectType.DesignObjectChars"))));
							continue;
						}

						BusinessObjectInstance objTechSpecInstance;
						objTechSpecInstance = objtTechSpecInstances[pos];

						// A row the server added marks its instance Updated and keeps the row as
						// Tag; an Unchanged row marks it Invalid; any other row state leaves the
						// import state as it was.
						if (tObj.RowState.Equals(ElredorDataRowState.Added))
						{
							objTechSpecInstance.ImportState = AIBusinessObjectImportState.Updated;
							objTechSpecInstance.Tag = tObj;
						}
						else if (tObj.RowState.Equals(ElredorDataRowState.Unchanged))
							objTechSpecInstance.ImportState = AIBusinessObjectImportState.Invalid;

						// The attribute value instances created by
						// TechnicalAttributeValueDriver.Deserialize are matched against the
						// returned rows by attribute name.
						BusinessObjectInstanceCollection technicalAttributeValueCollection = (BusinessObjectInstanceCollection)objTechSpecInstance.Properties["TechnicalAttributeValues"].Value;

						int j;
					
						// Alpha
						for (j = 0; j < tObj.SpecAlphanums.Table.Count; j++)
						{
							// For an added row, each attribute instance not yet Updated becomes
							// Updated when its name matches and Invalid otherwise, so an instance
							// marked Invalid here can still become Updated when a later added row
							// names its attribute.
							if(tObj.SpecAlphanums.Table[j].RowState.Equals(ElredorDataRowState.Added))
							{
								foreach (BusinessObjectInstance objectPropertyInstance in technicalAttributeValueCollection)
								{
									if(!objectPropertyInstance.ImportState.Equals(AIBusinessObjectImportState.Updated)) 
									{
										if(objectPropertyInstance.Properties["Attribute"].Value.ToString().Equals(((ElredorAlphaAttribute)tObj.SpecAlphanums.Table[j].Attribute).GetValue()))
										{
											objectPropertyInstance.ImportState = AIBusinessObjectImportState.Updated;
											objectPropertyInstance.Tag = tObj.SpecAlphanums.Table[j];
										}
										else
											objectPropertyInstance.ImportState = AIBusinessObjectImportState.Invalid;														
									}													
								}	
							
							}
							else 
							{
								// For a row not added, the instance with that attribute name is
								// marked Invalid even if an earlier row marked it Updated, and it
								// keeps this row as Tag.
								foreach (BusinessObjectInstance objectPropertyInstance in technicalAttributeValueCollection)
								{
									if(objectPropertyInstance.Properties["Attribute"].Value.ToString().Equals(((ElredorAlphaAttribute)tObj.SpecAlphanums.Table[j].Attribute).GetValue()))
									{
										objectPropertyInstance.ImportState = AIBusinessObjectImportState.Invalid;
										objectPropertyInstance.Tag = tObj.SpecAlphanums.Table[j];
									}							
								}
							}
						}

						// Numeric
						for (j = 0; j < tObj.SpecNumerics.Table.Count; j++)
						{
							// Same matching as the alphanumeric rows above, applied to the numeric
							// value rows.
							if(tObj.SpecNumerics.Table[j].RowState.Equals(ElredorDataRowState.Added))
							{
								foreach (BusinessObjectInstance objectPropertyInstance in technicalAttributeValueCollection)
								{
									if(!objectPropertyInstance.ImportState.Equals(AIBusinessObjectImportState.Updated)) 
									{
										// The numeric attribute name is read through a cast to
										// ElredorAlphaAttribute, the same cast used for alphanumeric
										// values.
										if(objectPropertyInstance.Properties["Attribute"].Value.ToString().Equals(((ElredorAlphaAttribute)tObj.SpecNumerics.Table[j].Attribute).GetValue()))
										{
											objectPropertyInstance.ImportState = AIBusinessObjectImportState.Updated;
											objectPropertyInstance.Tag = tObj.SpecNumerics.Table[j];
										}
										else
											objectPropertyInstance.ImportState = AIBusinessObjectImportState.Invalid;														
									}													
								}	
							
							}
							else 
							{
								foreach (BusinessObjectInstance objectPropertyInstance in technicalAttributeValueCollection)
								{
									if(objectPropertyInstance.Properties["Attribute"].Value.ToString().Equals(((ElredorAlphaAttribute)tObj.SpecNumerics.Table[j].Attribute).GetValue()))
									{
										objectPropertyInstance.ImportState = AIBusinessObjectImportState.Invalid;
										objectPropertyInstance.Tag = tObj.SpecNumerics.Table[j];
									}							
								}
							}
						}
					}
				}
			}
			// Reached only after all parts completed without a failed import call.
			serializer.OnSubSerializationFinnish();
			return true;
		}

		/// <summary>
		/// Builds an unsaved specification for the given object and class; with PltSq 5, ObjectSq
		/// 12 and revision A the key value is "5^12^A^" and the key reference
		/// "OBJECT_REVISION=A^OBJECT_SQ=12^PLT_SQ=5^".
		/// </summary>
		internal TechnicalObjectSpecification PrepairNewObjectTechnicalSpecification(PlantObject plantObject, string technicalClass)
		{
			TechnicalObjectSpecification objectTechSpec = new TechnicalObjectSpecification();
			string keyValue;
			// The key value lists plant sequence, object sequence and revision, each followed by
			// "^"; AnalyzeImport builds the same string when it looks up existing specifications.
			keyValue = plantObject.PltSq.GetValue(0).ToString()+"^"+
				plantObject.ObjectSq.GetValue(0).ToString()+"^"+
				plantObject.ObjectRevision.GetValue()+"^";
												
			string keyRef;
			// The key reference names the same three fields in revision, object, plant order.
			keyRef = "OBJECT_REVISION="+plantObject.ObjectRevision.GetValue()+
				"^OBJECT_SQ="+plantObject.ObjectSq.GetValue(0)+"^PLT_SQ="+plantObject.PltSq.GetValue(0)+"^";

			string luName;
			luName = "PlantObject";

			objectTechSpec.LuName.SetValue(luName);
			objectTechSpec.KeyValue.SetValue(keyValue);
			objectTechSpec.KeyRef.SetValue(keyRef);
			objectTechSpec.TechnicalClass.SetValue(technicalClass);
			// DtOk is stamped with the local time at which the specification is prepared.
			objectTechSpec.DtOk.SetValue(DateTime.Now);

			return objectTechSpec;
		}

		/// <summary>
		/// Counts all rows of TECHNICAL_OBJECT_REFERENCE; the overload below passes a condition
		/// text through.
		/// </summary>
		internal long Count()
		{
			return CountExecute("TECHNICAL_OBJECT_REFERENCE", null);
		}

		internal long Count(string condition)
		{
			return CountExecute("TECHNICAL_OBJECT_REFERENCE", condition);
		}

		/// <summary>
		/// Counts plant specifications, excluding PlantArticle, whose KEY_REF matches one of the
		/// table's rows; an empty table counts every plant specification, and the long result is
		/// cast to int.
		/// </summary>
		internal int ConstructCondition(ElredorDataTable objTable)
		{
			string condition = "LU_NAME like 'Plant%' AND LU_NAME != 'PlantArticle' ";
			for(int i = 0; i < objTable.Rows.Count; i++)
			{
				// The parenthesised OR list is opened before the first row and closed after the
				// last, so two rows x and y give "AND (KEY_REF = 'x' OR KEY_REF = 'y' )".
				if(i.Equals(0)) condition += "AND (";

				ElredorDataColumn column = objTable.Rows[i].Columns["KEY_REF"];
				// Each single quote is doubled so a key reference such as o'k becomes 'o''k'
				// inside the quoted literal.
				string parameterValue = column.GetValue(objTable.Rows[i]).ToString().Replace("'", "''");
				if(i == 0) condition = condition + "KEY_REF = '" + parameterValue + "' ";
				else condition = condition + "OR KEY_REF = '" + parameterValue + "' ";
			
				if(i.Equals(objTable.Rows.Count - 1))	condition += ")";
			}

			return (int)Count(condition);
		}
		#endregion  Deserialize
		
		#region Analyze Import
		
		/// <summary>
		/// AnalyzeImport
		/// </summary>
		public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
		{
			// Analyzes one instance from the migration file: mandatory values, the referenced
			// object, whether the specification already exists, and its attribute values, with
			// findings reported as analysis messages.
			this.plantObjTechSpec = new TechnicalObjectSpecification();
			this.BusinessObject = this.plantObjTechSpec;
			// The identifier is set before the mandatory check, so messages from that check can
			// already name the instance.
			this.Identifier = this.GetIdentifier(paramValues);

			if (!this.CheckMandatoryValues(paramValues))
				return;

			string keyValue = ((Hashtable)paramValues["Instance"])["Object"].ToString();
			string technicalClass = ((Hashtable)paramValues["Instance"])["TECHNICAL_CLASS"].ToString();

			// When the referenced object is neither in the migration file nor in the database,
			// only a warning is raised and the specification and its attributes are not checked
			// further.
			if (!this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Object, keyValue, false))
			{
   				int messageImportCheckID = (int)AnalyzeMessageState.Warning;
				string messageImportCheckHeader_0 = this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignObjectChars.ToString());
				string messageImportCheckMessage_0 = this.Translator.LoadString("TEXT_AI_OBJTECHSPEC_NOT_IMPORT", this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignObjectChars.ToString()), keyValue, technicalClass);
				this.OnAnalyzeImportStateMessage((AnalyzeMessageState)messageImportCheckID, messageImportCheckHeader_0, messageImportCheckMessage_0);
				return;
			}

			// Element 2 of the entry stored for the object key holds its PlantObject, the same
			// slot QueryObjectCharacteristics reads.
			PlantObject plantObject = (migrationDriver.InstanceObjects[keyValue] as Array).GetValue(2) as PlantObject;
			// Has the key value format produced by PrepairNewObjectTechnicalSpecification, which
			// is what ExistPlantObjectTechnicalSpecification compares against.
			string keyRef = plantObject.PltSq.GetValue(0)+"^"+plantObject.ObjectSq.GetValue(0)+"^"+plantObject.ObjectRevision.GetValue()+"^";

			// Searches only the cache filled by QueryObjectCharacteristics, so without that call
			// every specification is reported as new.
			this.plantObjTechSpec = this.ExistPlantObjectTechnicalSpecification(keyRef, technicalClass);
			
			// A missing specification is reported as New; an existing one has its properties
			// compared with the instance values by AnalyseInstanceProperties.
			if (this.plantObjTechSpec == null)
			{
				this.plantObjTechSpec = new TechnicalObjectSpecification();

				int messageImportCheckID = (int)AnalyzeMessageState.New;
				string messageImportCheckHeader_0 = Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignObjectChars.ToString());
				string messageImportCheckMessage_0 = Translator.LoadString("TEXT_AI_NEW_OBJTECHSPEC_IMPORTED", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignObjectChars.ToString()), plantObject.Keya.GetValue(), technicalClass);
				this.OnAnalyzeImportStateMessage((AnalyzeMessageState)messageImportCheckID, messageImportCheckHeader_0, messageImportCheckMessage_0);
    		}
			else
				this.AnalyseInstanceProperties(this.plantObjTechSpec, paramValues, migrationDriver, AIBusinessObjectType.DesignObjectChars);
				
			// The attribute values arrive as an XML node, and instances without it skip the
			// attribute check.
			XmlNode technicalAttributeValuesNode = ((Hashtable)paramValues["Instance"])["TechnicalAttributeValues"] as XmlNode;
			if (technicalAttributeValuesNode != null)
				AnalyzeImportAttributeValues(technicalClass, technicalAttributeValuesNode, migrationDriver);

		}

		/// <summary>
		/// QueryObjectCharacteristics
		/// </summary>
		public void QueryObjectCharacteristics(double stdSq, double pltSq, Hashtable objects)
		{
			// Loads into objectCharsInAnalyzeImport every existing plant specification for the
			// objects listed, in two paged steps: object ids to key references, then key
			// references to specifications.
			ArrayList objectIds = new ArrayList();
			this.objectCharsInAnalyzeImport = new TechnicalObjectSpecificationTable();
			// Paging is based on objectIds.Count. Entries with no PlantObject or an empty id are
			// dropped from objectIds and are not counted.
			int maxrows = int.Parse(this.GetMaxRows());

			System.Collections.IDictionaryEnumerator enmr = objects.GetEnumerator();
			while(enmr.MoveNext())
			{
				// Entries whose element 2 is null are skipped, so only objects that carry a
				// PlantObject take part.
				if((enmr.Value as Array).GetValue(2) != null)
				{
					PlantObject po = (PlantObject) (((enmr.Value as Array).GetValue(2)));
					if(!((ElredorAlphaAttribute)po.Keya).GetValue().Equals(""))
						objectIds.Add(((ElredorAlphaAttribute)po.Keya).GetValue());
				}
			}

			ArrayList allKeyRefs = new ArrayList();
			// Number of pages of maxrows ids; with 2500 ids and maxrows 1000 this is 3, with skips
			// of 0, 1000 and 2000.
			double noOfRows = Math.Ceiling((Convert.ToDouble(objectIds.Count) / maxrows));
			
			// 1 - First get all the related objects
			for(int h = 0; h < noOfRows; h++)
			{
				// stdSq and pltSq restrict the object query, so only objects of that standard and
				// plant return key references.
				allKeyRefs.AddRange(QueryObjectKeyRefs(stdSq, pltSq, objectIds, maxrows, maxrows*h));
			}
			
			// 2 - Now get all the object techical spec using keyrefs
			if(allKeyRefs.Count > 0)			
			{
				// Key references are paged again because one object query may return a different
				// count than the ids passed in.
				noOfRows = Math.Ceiling((Convert.ToDouble(allKeyRefs.Count) / maxrows));
				for(int h = 0; h < noOfRows; h++)
				{
					// A page whose query failed returns null and is skipped, so its specifications
					// are simply absent from the cache.
					TechnicalObjectSpecificationTable techSpecTable = QueryPlantObjectTechnicalSpecification(allKeyRefs, maxrows, maxrows * h);
					if(techSpecTable == null)
						continue;
					for(int i = 0; i < techSpecTable.Rows.Count; i++)
					{
						TechnicalObjectSpecification f = (TechnicalObjectSpecification)techSpecTable.Rows[i];
						this.objectCharsInAnalyzeImport.Add(f);
					}
				}
			}
		}

		/// <summary>
		/// Fills attrsNotImported with database definitions for attributes used by the given object
		/// characteristics but not defined in the migration file; AnalyzeImportAttributeValues
		/// depends on it through ExistAttribute.
		/// </summary>
		public void GetAttributesInObjectChars(MigrationDriver migrationDriver, ArrayList objChars)
		{
			Hashtable data = migrationDriver.GetBuisnessObjectNodes(AIBusinessObjectType.TechnicalAttributeDefinition);
			TechnicalAttributeDefinitionDriver technicalAttributeDefinitionDriver= new TechnicalAttributeDefinitionDriver(ElredorConnection);
			
			ArrayList dataMigrationAttrs = new ArrayList();
			ArrayList queryAttrs = new ArrayList();

			// Replaced on every call, so only the last call's results remain.
			attrsNotImported = new PlantTechnicalAttributeDefinitionTable();
			
			// First, get the attributes in data migration file
			foreach (DictionaryEntry zz in data)
			{
				// Element 0 of each migration entry holds the definition's XML node, whose
				// Attribute child carries the name.
				XmlNode objectInstanceXmlNode = (XmlNode) (zz.Value as Array).GetValue(0);
				dataMigrationAttrs.Add(objectInstanceXmlNode["Attribute"].InnerText);
			}
			
			// Get the Object Chars and query the attributes were not imported.
			foreach(Hashtable objChar in objChars)
			{
				XmlNode technicalAttributeValuesNode = ((Hashtable)objChar["Instance"])["TechnicalAttributeValues"] as XmlNode;
				if (technicalAttributeValuesNode != null)
				{
					foreach (XmlNode node in technicalAttributeValuesNode.ChildNodes)
					{
						foreach(XmlNode attrNode in node.ChildNodes)
						{
							// Each name is queried at most once and only when the migration file
							// does not define it.
							if(attrNode.Name.Equals("Attribute") && !dataMigrationAttrs.Contains(attrNode.InnerText) && !queryAttrs.Contains(attrNode.InnerText))
								queryAttrs.Add(attrNode.InnerText);
						}
					}
				}
			}
 
			// Now lets define all the attrs not in the data migration
			PlantTechnicalAttributeDefinitionTable tables = technicalAttributeDefinitionDriver.QueryAttributesWithAttrNames(queryAttrs);
			// Only names the database knows come back, so attrsNotImported holds the existing
			// attributes among those queried.
			foreach(PlantTechnicalAttributeDefinition tableRow in tables.Rows)
			{
				this.attrsNotImported.Add(tableRow);
			}
		}

		#region Private AnalyzeImport Methods

		/// <summary>
		/// Marks every Aggregate or Array column as excluded from query results and returns the
		/// same view it changed, so the query fetches only plain columns.
		/// </summary>
		private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
		{
			foreach(ElredorDataColumn column in view.Columns)
			{
				if (column.Type.Equals(ElredorAttributeType.Aggregate) ||column.Type.Equals(ElredorAttributeType.Array))
					view[column.Name].ExcludeQueryResult();
			}

			return view;
		
		}
		/// <summary>
		/// GetLuName
		/// </summary>
		private string GetLuName(double stdSq, string className)
		{
			// Returns the server's LU name for the standard and class, "PlantObject" when the
			// server returns an empty name, and an empty string when the call throws.
			string luName = "";

			try
			{
				string sStdSq = stdSq.ToString();

				// Both arguments are passed by reference, so the server may change the local
				// copies.
				luName = this.plantObjectTechnicalSpecificationManagement.GetLuName(ref sStdSq, ref className);

				if(luName.Equals(""))
					return "PlantObject";
				else 
					return luName;
			}
			catch (Exception exception)
			{
				LogManager.Instance().LogError(LogFlow.Import, LogType.DataBase, exception);
			}
			
			return "";
		}

		/// <summary>
		/// Builds the text that names the instance in analysis messages, from whichever of Object
		/// and TECHNICAL_CLASS are present.
		/// </summary>
		private string GetIdentifier(Hashtable paramValues)
		{
			object objectAttribute = ((Hashtable)paramValues["Instance"])["Object"];
			object technicalClassAttribute = ((Hashtable)paramValues["Instance"])["TECHNICAL_CLASS"];
			
			// With neither value present the instance is named by its GUID in brackets; the other
			// three forms start with a space.
			if(objectAttribute == null && technicalClassAttribute == null)
				return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";

			if(objectAttribute == null)
			{
				return " " + Translator.LoadString("TEXT_GETID_ARTTECHSPEC_TECHCLASS", technicalClassAttribute.ToString());
			}
			else if(technicalClassAttribute == null)  
			{
				return " " + Translator.LoadString("TEXT_GETID_OBJBOM_OBJ", objectAttribute.ToString());
			}
			else
				return " " + Translator.LoadString("TEXT_GETID_OBJTECHSPEC", objectAttribute.ToString(), technicalClassAttribute.ToString());
		}

		/// <summary>
		/// Warns once per distinct attribute name that is empty, or that is found neither in the
		/// migration file nor in attrsNotImported.
		/// </summary>
		private void AnalyzeImportAttributeValues(string technicalClass, XmlNode xmlNode, MigrationDriver migrationDriver)
		{
			ArrayList attrNames = new ArrayList();

			// Each child of the values node is one attribute value, and its Attribute child holds
			// the name; duplicate names are kept once.
			foreach (XmlNode node in xmlNode.ChildNodes)
			{
				foreach(XmlNode attrNode in node.ChildNodes)
				{
					if(attrNode.Name.Equals("Attribute") && !attrNames.Contains(attrNode.InnerText))
						attrNames.Add(attrNode.InnerText);
				}
			}

			Hashtable dataMigrationData = migrationDriver.GetBuisnessObjectNodes(AIBusinessObjectType.TechnicalAttributeDefinition);

			for (int i = 0; i < attrNames.Count; i++)
			{
				// An empty attribute name gives the translated missing-value warning.
				if(attrNames[i].ToString().Equals(""))
				{
					base.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignObjectClass.ToString()), Translator.LoadString("TEXT_MISSING_ATTR_VAL"));
				}
				else
				{
					bool attrNameFound = false;

					// Migration file definitions are searched by a linear scan over every entry
					// for each name.
					foreach (DictionaryEntry entry in dataMigrationData)
					{
						XmlNode objectInstanceXmlNode = (XmlNode) (entry.Value as Array).GetValue(0);
					
						if (objectInstanceXmlNode["Attribute"].InnerText.Equals(attrNames[i].ToString()))
						{
							attrNameFound = true;
							break;
						}				
					}

					// The database side is checked only through attrsNotImported, so this warns
					// for all attributes outside the migration file unless
					// GetAttributesInObjectChars ran first.
					if(!attrNameFound && !(ExistAttribute(attrNames[i].ToString())))
						base.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, AIBusinessObjectType.DesignObjectClass.ToString(), "TechnicalAttribute [" + attrNames[i].ToString() + "] does not exist!");
				}
			}
		}

		/// <summary>
		/// gets the Object Keyrefs of the objects in the provided list. 
		/// </summary>
		private ArrayList QueryObjectKeyRefs(double stdSq, double pltSq, ArrayList objectInstances, int maxRows, int skipRows)
		{
			// Returns the KeyRef of each plant object in the given standard and plant whose KEYA
			// is in the page of ids from skipRows to skipRows+maxRows.
			ArrayList keyRefs = new ArrayList();
            PlantObject plantObject = new PlantObject();
			// Excluding aggregate and array columns keeps the object query to plain columns, since
			// only KeyRef is read from the result.
			plantObject = (PlantObject)this.excludeAllAggregates(plantObject);
			
			plantObject.StdSq.SetValue(stdSq);
			plantObject.PltSq.SetValue(pltSq);

			// The page end is clamped to the list size, so the last page can be shorter than
			// maxRows.
			int mx = skipRows + maxRows;
			if(mx > objectInstances.Count)
				mx = objectInstances.Count;
			
			// The callers keep skipRows below the list size, so this array has at least one slot.
			string[] objectIds = new string[mx-skipRows];
			int i;
			for(i=skipRows; i<mx; i++)
			{
				objectIds[i-skipRows] = objectInstances[i].ToString();
			}

			// testing for oralce 1000 item list
			ArrayList objectConditionCollection = new ArrayList();
			ArrayList objList = new ArrayList();
			ArrayList tempList = new ArrayList();

			int chunkStart = 0;
			int iCount = 0;
			
			// Only lists longer than AIConstants.MAXROWSINCONDITION are split; a list of exactly
			// that length still goes into a single IN condition.
			if (objectIds.Length != 0 && objectIds.Length > AIConstants.MAXROWSINCONDITION)
			{
				
				// Number of full chunks; with a limit of 1000 and 2300 ids this is 2, and the
				// remaining 300 form a third chunk below.
				iCount = objectIds.Length/ AIConstants.MAXROWSINCONDITION ;
				tempList.AddRange(objectIds);
				for(int r =1; r <=iCount; r++)
				{
					objList = tempList.GetRange(chunkStart, AIConstants.MAXROWSINCONDITION);
					objectConditionCollection.Add(new ElredorSimpleCondition(plantObject.Columns["KEYA"],ElredorConditionOperatorType.ValueIn, objList.ToArray(typeof(string))) ); 
					chunkStart += AIConstants.MAXROWSINCONDITION;

				}
				// The leftover chunk is added only when the ids do not divide evenly; 2000 ids
				// with a limit of 1000 give exactly two chunks.
				if(iCount*AIConstants.MAXROWSINCONDITION < tempList.Count)
				{
					objList = tempList.GetRange(chunkStart,tempList.Count - iCount*AIConstants.MAXROWSINCONDITION);
					objectConditionCollection.Add(new ElredorSimpleCondition(plantObject.Columns["KEYA"],ElredorConditionOperatorType.ValueIn, objList.ToArray(typeof(string))) ); 
				}	
			}

			// With no ids no KEYA condition is added, and the query is then filtered only by StdSq
			// and PltSq.
			if(objectIds.Length != 0)
			{
				if(iCount != 0)
				{
					foreach(ElredorSimpleCondition objCondition in objectConditionCollection)
					{
						// The chunks are joined with Or, so an id of any chunk matches.
						plantObject.AddCondition(objCondition, ElredorConditionCategoryType.Or);
					}
				}
				else
				{
					ElredorSimpleCondition objCondition = new ElredorSimpleCondition(plantObject.Columns["KEYA"],ElredorConditionOperatorType.ValueIn, objectIds);
					plantObject.AddCondition(objCondition);
				}
			}

			IPlantObjectManagement plantObjectManagement = this.serverInterface.PlantObjectManagement;
			// Uses the base query options; a null table yields an empty list.
			PlantObjectTable plantObjectTable = plantObjectManagement.QueryPlantObject(plantObject, this.Options);

			if(plantObjectTable != null)
			{
				for(i=0; i<plantObjectTable.Count; i++)
				{
					keyRefs.Add(plantObjectTable[i].KeyRef.GetValue());
				}
			}

			return keyRefs;
		}

		/// <summary>
		/// Call a query
		/// </summary>
		private TechnicalObjectSpecificationTable QueryPlantObjectTechnicalSpecification(TechnicalObjectSpecification technicalObjectReference)
		{
			try
			{
				// Unlike the paging overload below, this one always queries with options (-1,-1);
				// query errors are logged and give null.
				ElredorQueryOptions option= new ElredorQueryOptions(-1,-1);
				return plantObjectTechnicalSpecificationManagement.QueryTechnicalObjectSpecification(technicalObjectReference, option);
			}
			catch (Exception exception)
			{
				LogManager.Instance().LogError(LogFlow.Import, LogType.DataBase, exception);
			}

			return null;
		}

		/// <summary>
		/// Call a query
		/// </summary>
		private TechnicalObjectSpecificationTable QueryPlantObjectTechnicalSpecification(TechnicalObjectSpecification technicalObjectReference, int maxRows, int skipRows)
		{
			try
			{
				// Same as the overload above but with the caller's maxRows and skipRows as query
				// options.
				ElredorQueryOptions option= new ElredorQueryOptions(maxRows,skipRows);
				return plantObjectTechnicalSpecificationManagement.QueryTechnicalObjectSpecification(technicalObjectReference, option);
			}
			catch (Exception exception)
			{
				LogManager.Instance().LogError(LogFlow.Import, LogType.DataBase, exception);
			}

			return null;
		}

		/// <summary>
		/// Loads default values, then lets the server prepare the specification by reference;
		/// returns the prepared object, or null after logging when the server call throws.
		/// </summary>
		private TechnicalObjectSpecification PrepareTechnicalObjectSpecification(TechnicalObjectSpecification technicalObjectSpecification)
		{
			technicalObjectSpecification.RequestDefaultValues();

			try
			{
				this.plantObjectTechnicalSpecificationManagement.PrepareTechnicalObjectSpecification(ref technicalObjectSpecification);
			}
			catch (Exception exception)
			{
				LogManager.Instance().LogError(LogFlow.Import, LogType.DataBase, exception);
				return null;
			}

			return technicalObjectSpecification;
		}
		/// <summary>
		/// Builds a KEY_REF IN query for one page of object instances, using the same chunking as
		/// QueryObjectKeyRefs, limited to plant LU names other than PlantArticle.
		/// </summary>
		private TechnicalObjectSpecificationTable QueryPlantObjectTechnicalSpecification(BusinessObjectInstance[] objectInstances, int maxRows, int skipRows)
		{

			TechnicalObjectSpecification technicalObjectReference = new TechnicalObjectSpecification();
			
			ElredorSimpleCondition c1 =new ElredorSimpleCondition(technicalObjectReference.Columns["LU_NAME"],  ElredorConditionOperatorType.Like, "Plant%");
			ElredorSimpleCondition c2 = new ElredorSimpleCondition(technicalObjectReference.Columns["LU_NAME"],  ElredorConditionOperatorType.NotEqual, "PlantArticle");
			
			PlantObject plantObj;
			int mx = skipRows + maxRows;
			if(mx > objectInstances.Length)
				mx = objectInstances.Length;

			string[] objectIds = new string[mx-skipRows];
			int i;
			for(i=skipRows; i<mx; i++)
			{
				// Every instance in the page must carry a PlantObject in its Tag, whose KeyRef is
				// the value matched against KEY_REF.
				plantObj=((PlantObject)objectInstances[i].Tag);
				objectIds[i-skipRows] = plantObj.KeyRef.GetValue();
			}

			// testing for oralce 1000 item list
			ArrayList objectConditionCollection = new ArrayList();
			ArrayList objList = new ArrayList();
			ArrayList tempList = new ArrayList();

			int chunkStart = 0;
			int iCount = 0;
			
			if (objectIds.Length != 0 && objectIds.Length > AIConstants.MAXROWSINCONDITION)
			{
				
				iCount = objectIds.Length/ AIConstants.MAXROWSINCONDITION ;
				tempList.AddRange(objectIds);
				for(int r =1; r <=iCount; r++)
				{
					objList = tempList.GetRange(chunkStart, AIConstants.MAXROWSINCONDITION);
					objectConditionCollection.Add(new ElredorSimpleCondition(technicalObjectReference.Columns["KEY_REF"],	ElredorConditionOperatorType.ValueIn, objList.ToArray(typeof(string))) ); 
					chunkStart += AIConstants.MAXROWSINCONDITION;

				}
				if(iCount*AIConstants.MAXROWSINCONDITION < tempList.Count)
				{
					objList = tempList.GetRange(chunkStart,tempList.Count - iCount*AIConstants.MAXROWSINCONDITION);
					objectConditionCollection.Add(new ElredorSimpleCondition(technicalObjectReference.Columns["KEY_REF"],	ElredorConditionOperatorType.ValueIn, objList.ToArray(typeof(string))) ); 
				}	
			}

			if(objectIds.Length != 0)
			{
				if(iCount != 0)
				{
					foreach(ElredorSimpleCondition objCondition in objectConditionCollection)
					{
						technicalObjectReference.AddCondition(objCondition, ElredorConditionCategoryType.Or);
					}
				}
				else
				{
					ElredorSimpleCondition objCondition = new ElredorSimpleCondition(technicalObjectReference.Columns["KEY_REF"],	ElredorConditionOperatorType.ValueIn, objectIds);
					technicalObjectReference.AddCondition(objCondition);
				}
			}

			// The LU name conditions are added after the key conditions as two separate
			// conditions.
			technicalObjectReference.AddCondition(c1);
			technicalObjectReference.AddCondition(c2);

			return (this.QueryPlantObjectTechnicalSpecification(technicalObjectReference));
		}

		/// <summary>
		/// Same query as the overload above, but for key reference strings already collected by
		/// QueryObjectKeyRefs.
		/// </summary>
		private TechnicalObjectSpecificationTable QueryPlantObjectTechnicalSpecification(ArrayList objectKeyRefs, int maxRows, int skipRows)
		{

			TechnicalObjectSpecification technicalObjectReference = new TechnicalObjectSpecification();
			
			ElredorSimpleCondition c1 = new ElredorSimpleCondition(technicalObjectReference.Columns["LU_NAME"],  ElredorConditionOperatorType.NotEqual, "PlantArticle");
			ElredorSimpleCondition c2 =new ElredorSimpleCondition(technicalObjectReference.Columns["LU_NAME"],  ElredorConditionOperatorType.Like, "Plant%");

			int mx = skipRows + maxRows;
			if(mx > objectKeyRefs.Count)
				mx = objectKeyRefs.Count;

			string[] objectIds = new string[mx-skipRows];
			int i;
			for(i=skipRows; i<mx; i++)
			{
				objectIds[i-skipRows] = objectKeyRefs[i].ToString();
			}

			// testing for oralce 1000 item list
			ArrayList objectConditionCollection = new ArrayList();
			ArrayList objList = new ArrayList();
			ArrayList tempList = new ArrayList();

			int chunkStart = 0;
			int iCount = 0;
			
			if (objectIds.Length != 0 && objectIds.Length > AIConstants.MAXROWSINCONDITION)
			{
				
				iCount = objectIds.Length/ AIConstants.MAXROWSINCONDITION ;
				tempList.AddRange(objectIds);
				for(int r =1; r <=iCount; r++)
				{
					objList = tempList.GetRange(chunkStart, AIConstants.MAXROWSINCONDITION);
					objectConditionCollection.Add(new ElredorSimpleCondition(technicalObjectReference.Columns["KEY_REF"],	ElredorConditionOperatorType.ValueIn, objList.ToArray(typeof(string))) ); 
					chunkStart += AIConstants.MAXROWSINCONDITION;

				}
				if(iCount*AIConstants.MAXROWSINCONDITION < tempList.Count)
				{
					objList = tempList.GetRange(chunkStart,tempList.Count - iCount*AIConstants.MAXROWSINCONDITION);
					objectConditionCollection.Add(new ElredorSimpleCondition(technicalObjectReference.Columns["KEY_REF"],	ElredorConditionOperatorType.ValueIn, objList.ToArray(typeof(string))) ); 
				}	
			}

			if(objectIds.Length != 0)
			{
				if(iCount != 0)
				{
					foreach(ElredorSimpleCondition objCondition in objectConditionCollection)
					{
						technicalObjectReference.AddCondition(objCondition, ElredorConditionCategoryType.Or);
					}
				}
				else
				{
					ElredorSimpleCondition objCondition = new ElredorSimpleCondition(technicalObjectReference.Columns["KEY_REF"],	ElredorConditionOperatorType.ValueIn, objectIds);
					technicalObjectReference.AddCondition(objCondition);
				}
			}
			
			// Here the two LU name conditions are first combined with And and then added as one
			// condition.
			technicalObjectReference.AddCondition(c1.And(c2));

			return (this.QueryPlantObjectTechnicalSpecification(technicalObjectReference));
		}

		/// <summary>
		/// Returns the first cached specification with this key value and class and a plant LU name
		/// other than PlantArticle, or null when none matches or the cache was never filled.
		/// </summary>
		private TechnicalObjectSpecification ExistPlantObjectTechnicalSpecification(string keyValue, string technicalClass)
		{
			if(this.objectCharsInAnalyzeImport != null)
			{
				foreach(TechnicalObjectSpecification toc in this.objectCharsInAnalyzeImport.Rows)
				{
					// Repeats the query's LU name filter on the cached rows.
					if (
						toc.KeyValue.GetValue().Equals(keyValue) && 
						toc.TechnicalClass.GetValue().Equals(technicalClass) &&
						!toc.LuName.GetValue().Equals("PlantArticle") &&
						toc.LuName.GetValue().StartsWith("Plant")
						)
					{
						return toc;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// True only when attrsNotImported holds a definition with exactly this name; false when
		/// the table was never filled.
		/// </summary>
		private bool ExistAttribute(string attrName)
		{
			if(this.attrsNotImported != null)
			{
				foreach(PlantTechnicalAttributeDefinition t in this.attrsNotImported.Rows)
				{
					if(t.Attribute.GetValue().Equals(attrName))
					{
						return true;
					
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Saves through the server and returns false, after logging, when the save throws.
		/// </summary>
		private bool SavePlantObjectTechnicalSpecification(TechnicalObjectSpecification plantObjectTechnicalSpecification)
		{
			try
			{
				plantObjectTechnicalSpecificationManagement.SaveTechnicalObjectSpecification(ref plantObjectTechnicalSpecification);
			}
			catch (Exception exception)
			{
				LogManager.Instance().LogError(LogFlow.Import, LogType.DataBase, exception);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Start row of a divided part: part 2 with MaxRows 500 skips 1000 rows; part 0 always
		/// starts at 0.
		/// </summary>
		private int Skip_Rows(int devidedPart)
		{
			if (devidedPart == 0)
				return 0;

			return (devidedPart * this.MaxRows);
		}
		#endregion
		
		#endregion

		#region Properties

		public TechnicalObjectSpecificationTable AnalyseExecuteResults
		{
			get 
			{ 
				return this.objectTechnicalSpecTable; 
			}
		}

		/// <summary>
		/// Null until QueryObjectCharacteristics has run, then the specifications it cached.
		/// </summary>
		public TechnicalObjectSpecificationTable ObjectCharsInAnalyzeImport
		{
			get
			{
				if(this.objectCharsInAnalyzeImport != null)
				{
					return this.objectCharsInAnalyzeImport;
				}
				return null;
			}
		}


		#endregion
	}
}
