/*
 * Moves technical class templates (a technical class paired with an attribute, plus unit, summary
 * flag and allowed value texts) between the server and business object instances. Serialize reads
 * template rows in batches for the technical class definitions already held by the
 * BusinessObjectManager and turns each row into an instance that refers to class, attribute and
 * unit by GUID. Deserialize does the reverse: it builds rows from instances, sends each batch to
 * ImportTechnicalClassTemplates, and maps the returned row states back onto the instances through
 * a class-attribute key. AnalyzeImport checks one incoming instance against the cache that
 * QueryTechnicalTemplates fills, so that method must run first or every template is reported as
 * new.
 */
using System;
using System.Xml;
using System.Collections;
using System.Diagnostics;
using System.Collections.Specialized;

using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.PLSQL;


using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.CommonControls.Log;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// Driver for technical class templates. It talks to the server only through
	/// plantTechnicalClassTemplateManagement, and it keeps a per-analysis cache of existing
	/// templates in templatesInAnalyzeImport.
	/// </summary>
	public class TechnicalClassTemplatesDriver : DriverBase
	{

		/// <summary>
		/// Server facade created from the base class ActivityContext. It is used only to obtain the
		/// template management interface.
		/// </summary>
		private ServerInterface serverInterface;
		/// <summary>
		/// Every server query, prepare, import, save and modify call in this driver goes through
		/// this interface.
		/// </summary>
		private IPlantTechnicalClassTemplateManagement plantTechnicalClassTemplateManagement;
        /// <summary>
        /// Set by Count(string) with the raw records matching the condition, and exposed through
        /// AnalyseExecuteResults.
        /// </summary>
        private ElredorDataTable queriedRecordsForAnalyse;
        /// <summary>
        /// Template row for the instance currently being analysed by AnalyzeImport. It is replaced
        /// by the cached row when a match exists.
        /// </summary>
        private PlantTechnicalClassTemplates technicalClassTemplates;
        private ElredorConnection connection;
        /// <summary>
        /// Cache of existing templates for the classes passed to QueryTechnicalTemplates.
        /// ExistPlantTechnicalClassTemplate searches it, and it stays null until that method runs.
        /// </summary>
        private PlantTechnicalClassTemplatesTable templatesInAnalyzeImport;

        #region Constructor

        /// <summary>
        /// The base constructor must run first because ActivityContext, which it supplies, is
        /// needed to create the ServerInterface.
        /// </summary>
        public TechnicalClassTemplatesDriver(ElredorConnection Connection) : base(Connection)
		{
            connection = Connection;
            serverInterface = new ServerInterface(this.ActivityContext);
            plantTechnicalClassTemplateManagement = this.serverInterface.PlantTechnicalClassTemplateManagement;
		}
		#endregion

		#region Serialize
		/// <summary>
		/// Appends one TechnicalClassTemplate instance per server row to the manager and returns
		/// true. It returns false only when an export selection check fails. It relies on
		/// TechnicalClassDefinition instances already being in the manager with PlantTechnicalClass
		/// tags, because their keys select which templates are read. Attribute definitions and
		/// units must also be present for the GUID lookups to resolve.
		/// </summary>
		internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			serializer.OnCheckingAbort();

			// Only a non-Standard export option asks ExportBusinessObject whether templates are
			// selected. Under Standard, templates are always exported.
			if (((JobDriver)serializer.JobDriver).GetJobPropertyValue("EXPORT", "Characteristics", "OPTION") != "Standard")
			{
				if(!this.ExportBusinessObject((JobDriver)serializer.JobDriver, "Template"))
					return false;
			}

			serializer.OnSerializationProgress(AIBusinessObjectType.TechnicalClassTemplates);
	
			// The instances built here use the template schema. The batching below, however, runs
			// over the technical class definitions, not over templates.
			AIBusinessObject AIBusinessObject = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.TechnicalClassTemplate];
			BusinessObjectInstance[] businessObjectInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassDefinition];
			TechnicalAttributeValueDefinitionDriver driver = new TechnicalAttributeValueDefinitionDriver(ElredorConnection);

			// The serializer row limit is lowered to 10 while batching, so each query carries at
			// most a small slice of class keys. The original value is put back just before
			// returning true.
			int ROWS = serializer.MaxRows;
			serializer.MaxRows = 10;

			InitializeDevidedQuery(serializer, businessObjectInstances.Length);

			for (int index = 0; index < DevideQueryIn; index++)
			{
				// Each pass queries the templates for one slice of class definitions: MaxRows
				// entries starting at SkipRows(index).
				PlantTechnicalClassTemplatesTable plantTechnicalClassTemplates = QueryPlantTechnicalClassTemplates(businessObjectInstances,
												 MaxRows, SkipRows(index));

				foreach (PlantTechnicalClassTemplates technicalClassTemplates in plantTechnicalClassTemplates.Rows)
				{
					BusinessObjectInstance businessObjectInstance = new BusinessObjectInstance(AIBusinessObject);

					// InitializeColumnProperties fills the plain columns first. The reference
					// properties set below then overwrite them with GUIDs of the referenced
					// instances.
					this.InitializeColumnProperties(businessObjectInstance, technicalClassTemplates);

					businessObjectInstance.Properties["Class"].Value = businessObjectManager.FindGUIDForObject(
					   AIBusinessObjectType.TechnicalClassDefinition, "Class", technicalClassTemplates.TechnicalClass.GetValue(), null);

					businessObjectInstance.Properties["Attribute"].Value = businessObjectManager.FindGUIDForObject(
						AIBusinessObjectType.TechnicalAttributeDefinition, "Attribute", technicalClassTemplates.Attribute.GetValue(), null);

					// A template without a unit gets no Unit lookup, and its Unit property keeps
					// whatever InitializeColumnProperties gave it.
					if (!technicalClassTemplates.Unit.IsNull)
					{
						businessObjectInstance.Properties["Unit"].Value = businessObjectManager.FindGUIDForObject(
							AIBusinessObjectType.UnitOfMeasure, "Code", technicalClassTemplates.Unit.GetValue(), null);
                    }

					// The server summary text is reduced to a boolean string. Only the exact value
					// "Include" gives "True"; any other text gives "False".
					if (technicalClassTemplates.Summary.GetValue().Equals("Include"))
					{
						businessObjectInstance.Properties["IncludedInSummary"].Value = true.ToString();
					}
					else
					{
						businessObjectInstance.Properties["IncludedInSummary"].Value = false.ToString();
					}

					// The allowed value texts of this class and attribute are serialized by the
					// value definition driver and stored as the instance's nested collection.
					businessObjectInstance.Properties["TechnicalAttributeValueDefinitions"].Value = 
                            driver.Serialize(businessObjectManager, technicalClassTemplates);

					// The server row is kept as the Tag so later steps can reach the original
					// record.
					businessObjectInstance.Tag = technicalClassTemplates;
		
					businessObjectManager.BusinessObjects.Add(businessObjectInstance);
				}
			}
			this.FinalizeDevidedQuery();

			serializer.MaxRows = ROWS;

            return true;
		}
		#endregion

		#region Deserialize
		/// <summary>
		/// Imports template instances batch by batch and records an ImportState on each one. It
		/// returns false when templates are not selected for IMPORT, when there are no template
		/// instances, or when a server import call throws. In that last case the remaining batches
		/// are skipped.
		/// </summary>
		internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			serializer.OnCheckingAbort();

			if (!this.BusinessObjectChecked((JobDriver)serializer.JobDriver, "Template", "IMPORT"))
			{
				return false;
			}

			// Deserialize relies on the position of each instance in this array. refRows stores
			// that index, and the result loop uses it to find the instance again.
			BusinessObjectInstance[] businessObjectInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassTemplate];

            if (businessObjectInstances == null)
			{
				return false;
			}

			serializer.OnSerializationProgress(AIBusinessObjectType.TechnicalClassTemplates);
			serializer.OnSubSerializationStart(businessObjectInstances.Length);

			BusinessObjectInstance techClassDefBOInstance, attribDefBOInstance, unitOfMeasureBOInstance;
			BusinessObjectInstance templateBOInstance;

			// These hold the current instance and its resolved references. They are reassigned for
			// every instance in the inner loop.
			techClassDefBOInstance = attribDefBOInstance = unitOfMeasureBOInstance = null;
            templateBOInstance = null;
			PlantTechnicalClassTemplates plantTechClassTemplates = null;	
			PlantTechnicalClassTemplatesTable plantTechClassTemplatesTable;
            // crsRow holds the import key of each row in the order rows are added to the batch
            // table. The server log refers back to it by position through LogID.
            ArrayList crsRow = new ArrayList(); 
            // attributeTypes runs parallel to crsRow: "0" for an alphanumeric attribute, "1" for
            // any other.
            ArrayList attributeTypes = new ArrayList();
            // refRows maps the key "class-attribute" to the instance's index in
            // businessObjectInstances. It also rejects duplicates within a batch.
            Hashtable refRows = new Hashtable();

            InitializeDevidedQuery(serializer, businessObjectInstances.Length);

			for (int index = 0; index < DevideQueryIn; index++)
			{
				serializer.OnSubSerializationProgress(AIBusinessObjectType.TechnicalClassTemplates);
                // Per-batch state is reset here. A duplicate class-attribute pair is therefore
                // caught only when both copies fall into the same batch.
                crsRow = new ArrayList();
                refRows.Clear();
                plantTechClassTemplatesTable = new PlantTechnicalClassTemplatesTable();

                // The batch covers instances from MaxRows*index up to rowCount, and the last batch
                // runs to the end of the array. For example, with MaxRows 10, 25 instances and
                // three batches, the ranges are 0-9, 10-19 and 20-24.
                int rowCount = serializer.MaxRows * (index + 1);
				if (index.Equals(DevideQueryIn - 1))
				{
                    rowCount = businessObjectInstances.Length;
				}
                attributeTypes.Clear();
                
				#region For Loop
				//For Loop Start
                for (int i = serializer.MaxRows * index; i < rowCount; i++)
				{
					templateBOInstance = businessObjectInstances[i];

					// Class and attribute are resolved by GUID. If either is missing, the template
					// cannot be built and is marked Error further down.
					techClassDefBOInstance = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.TechnicalClassDefinition,
						templateBOInstance.Properties["Class"].Value.ToString());

					attribDefBOInstance = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.TechnicalAttributeDefinition,
						templateBOInstance.Properties["Attribute"].Value.ToString());

                    if (attribDefBOInstance != null && techClassDefBOInstance != null)
                    { 
                    // A unit is looked up only for numeric attributes. Other types get no unit.
                    unitOfMeasureBOInstance = null;
                    // Only numeric attributes get a unit. A template with no Unit GUID still gets
                    // a lookup, made with a null GUID.
                    if (attribDefBOInstance.Properties["Type"].Value.ToString().Equals(NUMERIC))
					{
						if (templateBOInstance.Properties["Unit"].Value != null)
						{
							unitOfMeasureBOInstance = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.UnitOfMeasure,
								templateBOInstance.Properties["Unit"].Value.ToString());
						}
						else
						{
							unitOfMeasureBOInstance = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.UnitOfMeasure, null);
						}
					}

					// The resulting row carries the class and attribute keys of the referenced
					// instances, not their GUIDs. That is why the key used for refRows is built
					// from those keys.
					plantTechClassTemplates = PrepareTechnicalClassTemplates(businessObjectManager, templateBOInstance, techClassDefBOInstance,
						attribDefBOInstance, unitOfMeasureBOInstance);

                    // The first instance with a given class-attribute pair in the batch is
                    // imported. Later ones are logged as already added and marked Error.
                    if (!refRows.Contains(plantTechClassTemplates.TechnicalClass.GetValue() + "-" + plantTechClassTemplates.Attribute.GetValue()))
					{
						plantTechClassTemplatesTable.Add(plantTechClassTemplates);

						#region Store the Business Object properties regarding the TechnicalClassTemplate into an Array
                        // The separator string between class and attribute forms the key that
                        // GetDisplayKeyValue later turns into readable text for log messages.
                        crsRow.Add(plantTechClassTemplates.TechnicalClass.GetValue() + "AIIMIMPKEYSEP" + plantTechClassTemplates.Attribute.GetValue());
                        refRows.Add(plantTechClassTemplates.TechnicalClass.GetValue() + "-" + plantTechClassTemplates.Attribute.GetValue(), i);
						attributeTypes.Add(attribDefBOInstance.Properties["Type"].Value.Equals(ALPHANUMERIC) ? "0" : "1");
						#endregion Store the Business Object properties regarding the TechnicalClassTemplate into an Array
                    }
                    else
					{
						LogManager.Instance().LogWarning(LogFlow.FoundationAccess, LogType.Other, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED",
							Translator.LoadString("BusinessObjectType.Template"), plantTechClassTemplates.TechnicalClass.GetValue() + "-" + plantTechClassTemplates.Attribute.GetValue()));
                        templateBOInstance.ImportState = AIBusinessObjectImportState.Error;
                      
                    }
                    }
                    else
                    { templateBOInstance.ImportState = AIBusinessObjectImportState.Error; }
				}
				//For Loop End
				#endregion For Loop
                                
				#region Importing TechnicalClassTemplates
				string[] attributsTypeArray = new string[attributeTypes.Count];
				// The types are copied into a string array because the server import call takes
				// string[].
				for (int i = 0; i < attributeTypes.Count; i++)
				{
					attributsTypeArray[i] = attributeTypes[i].ToString();
				}

				PlantTechnicalClassTemplatesTable result = null;

                LogTable logTable1 = new LogTable();
                
				try
				{
					// The table is passed by ref, so after the call it holds the server's version
					// of the rows, including their RowState. Any exception aborts the whole import
					// with false.
					plantTechnicalClassTemplateManagement.ImportTechnicalClassTemplates(ref plantTechClassTemplatesTable, ref logTable1, attributsTypeArray);
				}
				catch (Exception exp)
				{
					LogManager.Instance().LogError(LogFlow.FoundationAccess, LogType.Other, exp);
					return false;
				}

                // result always points to the table as returned by the server, since the table was
                // passed by ref.
                result = plantTechClassTemplatesTable;
					
				foreach (Weltador.Application.PlantDesignManagement.Log log in logTable1)
				{
	
					// Entries with an empty message are skipped. Each other entry names its row by
					// LogID, which is parsed as an index into crsRow; for example, LogID "2"
					// refers to the third row added to this batch.
					if (!((log.Message).GetValue()).Equals(""))
					{
						LogManager.Instance().LogError(LogFlow.FoundationAccess, LogType.Other, 
							Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN",
								Translator.LoadString("AIBOType.TechnicalClassTemplate"),
								GetDisplayKeyValue(AIBusinessObjectType.TechnicalClassTemplates,
								crsRow[int.Parse((log.LogID).GetValue())].ToString())), 
							new Exception((log.Message).GetValue()));
                        
					}
				}

				if (result != null)
				{
					// This is the same template array as before, fetched again. The indexes stored
					// in refRows point into it.
					BusinessObjectInstance[] businessObjectInstancesTemp = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassTemplate];

					// Each returned row is matched back to its instance by its class-attribute
					// key.
					for (int i = 0; i < result.Count; i++)
					{
						PlantTechnicalClassTemplates plantTechnicalClassTemplates = result[i];

                        int BussinessObjectIndex;
						try    
						{
						// If the key is not in refRows, the lookup gives null and the unboxing
						// cast throws. The catch then logs a missing-value error and skips that
						// row.
						BussinessObjectIndex = (int)refRows[plantTechnicalClassTemplates.TechnicalClass.GetValue() + "-" + plantTechnicalClassTemplates.Attribute.GetValue()];
						}
						catch (Exception)
						{
                            LogManager.Instance().LogError(LogFlow.FoundationAccess, LogType.Other, Translator.LoadString("TEXT_ERROR_BO_IMPORT", Translator.LoadString("BusinessObjectType.Template"), plantTechnicalClassTemplates.TechnicalClass.GetValue()),
                                   new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", Translator.LoadString("BusinessObjectType.Template"))));
                              continue;
						}
						BusinessObjectInstance businessObject = businessObjectInstancesTemp[BussinessObjectIndex];

						// Added means the server created the template, and the instance takes the
						// new row as its Tag. Unchanged means it was not created and counts as
						// Error. Any other state leaves ImportState as it was.
						if (plantTechnicalClassTemplates.RowState.Equals(ElredorDataRowState.Added))
						{
							businessObject.ImportState = AIBusinessObjectImportState.Added;
							businessObject.Tag = plantTechnicalClassTemplates;
                        }
						else if (plantTechnicalClassTemplates.RowState.Equals(ElredorDataRowState.Unchanged))
						{
							businessObject.ImportState = AIBusinessObjectImportState.Error;
                        }

						BusinessObjectInstanceCollection attribValues = (BusinessObjectInstanceCollection)businessObject.Properties["TechnicalAttributeValueDefinitions"].Value;

						// Each value text row returned for the template is reconciled with the
						// instance's value collection by matching the attribute key and the value
						// text.
						for (int j = 0; j < plantTechnicalClassTemplates.TechnicalAttribTexts.Table.Count; j++)
						{
							if (plantTechnicalClassTemplates.TechnicalAttribTexts.Table[j].RowState.Equals(ElredorDataRowState.Added))
							{
								foreach (BusinessObjectInstance attribVal in attribValues)
								{
									// Values already marked Added are skipped. A value marked
									// Error for one text row can therefore still become Added for
									// a later text row that matches it.
									if (!attribVal.ImportState.Equals(AIBusinessObjectImportState.Added))
									{ 
										BusinessObjectInstance attribDef = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.TechnicalAttributeDefinition,
											attribVal.Properties["Attribute"].Value.ToString());

										if (attribDef != null && attribDef.Properties["Attribute"].Value.ToString().Equals(plantTechnicalClassTemplates.TechnicalAttribTexts.Table[j].Attribute.GetValue()) &&
											attribVal.Properties["Value"].Value.ToString().Equals(plantTechnicalClassTemplates.TechnicalAttribTexts.Table[j].ValueText.GetValue()))
										{
											attribVal.ImportState = AIBusinessObjectImportState.Added;
											attribVal.Tag = plantTechnicalClassTemplates.TechnicalAttribTexts.Table[j];
                                        }
										else
										{
											attribVal.ImportState = AIBusinessObjectImportState.Error;
                                        }
									}
								}
							}
							else
							{
								// For a text row that was not added, a matching value is marked
								// Error. The text row is assigned as Tag to every value in the
								// collection, whether it matches or not.
								foreach (BusinessObjectInstance attribVal in attribValues)
								{
									BusinessObjectInstance attribDef = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.TechnicalAttributeDefinition,
										attribVal.Properties["Attribute"].Value.ToString());

									if (attribDef != null && (attribDef.Properties["Attribute"].Value.ToString()).Equals(plantTechnicalClassTemplates.TechnicalAttribTexts.Table[j].Attribute.GetValue()) &&
									(attribVal.Properties["Value"].Value.ToString()).Equals(plantTechnicalClassTemplates.TechnicalAttribTexts.Table[j].ValueText.GetValue()))
									{
										attribVal.ImportState = AIBusinessObjectImportState.Error;
									}
									attribVal.Tag = plantTechnicalClassTemplates.TechnicalAttribTexts.Table[j];

								}
							}
					}
				}
				#endregion
			}
			}
			// The sub-progress is closed once, only when every batch has been processed.
			serializer.OnSubSerializationFinnish();
            return true;
}        
	#endregion


		/// <summary>
		/// Builds one server row from a template instance and its resolved references. Class and
		/// attribute keys come from the referenced instances, InitializeEntity copies the
		/// template's own properties, and the unit code is set only when a unit instance was found.
		/// </summary>
		private PlantTechnicalClassTemplates PrepareTechnicalClassTemplates(BusinessObjectManager businessObjectManager,
			BusinessObjectInstance techTemplate, BusinessObjectInstance techClass,
			BusinessObjectInstance attribute, BusinessObjectInstance unit)
		{
			PlantTechnicalClassTemplates plantTechnicalClassTemplate = new PlantTechnicalClassTemplates();

			plantTechnicalClassTemplate.TechnicalClass.SetValue(techClass.Properties["Class"].Value.ToString());
			plantTechnicalClassTemplate.Attribute.SetValue(attribute.Properties["Attribute"].Value.ToString());

			InitializeEntity(plantTechnicalClassTemplate, techTemplate);

			// The value texts are keyed by the class key, not the class GUID. The result is null
			// when the instance has no values.
			plantTechnicalClassTemplate.TechnicalAttribTexts.SetValue(
				PrepareAttributeValues(businessObjectManager, techClass.Properties["Class"].Value.ToString(), techTemplate));

			if (unit != null)
			{
				plantTechnicalClassTemplate.Unit.SetValue(unit.Properties["Code"].Value.ToString());
			}
			return plantTechnicalClassTemplate;
		}

		/// <summary>
		/// Returns null for a missing or empty value collection. Values whose attribute definition
		/// cannot be found by GUID are marked Error and left out of the table, so the table may
		/// hold fewer rows than the collection.
		/// </summary>
		private PlantTechnicalAttributeValueDefinitionTable PrepareAttributeValues(BusinessObjectManager businessObjectManager,
			string techClass, BusinessObjectInstance techClassTemplateInstance)
		{
			BusinessObjectInstanceCollection attribValues = (BusinessObjectInstanceCollection)techClassTemplateInstance.Properties["TechnicalAttributeValueDefinitions"].Value;
			if ( (attribValues == null ) || attribValues.Count.Equals(0)){ return null; }			
			PlantTechnicalAttributeValueDefinitionTable attribValueDefTable = new PlantTechnicalAttributeValueDefinitionTable();

			for (int i = 0; i < attribValues.Count; i++)
			{
				BusinessObjectInstance attribValue = attribValues[i];

				BusinessObjectInstance attribDef = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.TechnicalAttributeDefinition,
					attribValue.Properties["Attribute"].Value.ToString());

				if (attribDef != null)
	            {		
				    attribValueDefTable.Add(PrepairTechnicalAttributeValueDefinition(techClass,
				        attribDef.Properties["Attribute"].Value.ToString(), attribValue.Properties["Value"].Value.ToString()));
			    }
				else
				{
					attribValue.ImportState = AIBusinessObjectImportState.Error;
				}
			}
			return attribValueDefTable;
		}

		/// <summary>
		/// Finds an existing allowed value text by exact class key, attribute key and text. It
		/// searches only the templatesInAnalyzeImport cache, returns the first match, and returns
		/// null when the template or text is not there.
		/// </summary>
		public PlantTechnicalAttributeValueDefinition ExistPlantTechnicalAttributeValueDefinition(string technicalClass,
			string attribute, string valueText)
		{
			PlantTechnicalClassTemplates plantTechnicalClassTemplates =	ExistPlantTechnicalClassTemplate(technicalClass, attribute);

			if (plantTechnicalClassTemplates != null)
			{
				foreach (PlantTechnicalAttributeValueDefinition attribValDef in plantTechnicalClassTemplates.TechnicalAttribTexts.Table.Rows)
				{
					if ((attribValDef.ValueText.GetValue()).Equals(valueText))
					{
						return attribValDef;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Builds a detached value text record with class, attribute and text set; no other column
		/// is filled.
		/// </summary>
		public TechnicalAttribText PrepairNewTechAttrValDef(string techClass, string attr, string valueText)
		{
			TechnicalAttribText newAttrValRec = new TechnicalAttribText();
			newAttrValRec.TechnicalClass.SetValue(techClass);
			newAttrValRec.Attribute.SetValue(attr);
			newAttrValRec.ValueText.SetValue(valueText);

			return newAttrValRec;
		}

		/// <summary>
		/// Same as PrepairNewTechAttrValDef but produces the value definition row type that
		/// PrepareAttributeValues adds to its table.
		/// </summary>
		public PlantTechnicalAttributeValueDefinition PrepairTechnicalAttributeValueDefinition(string techClass, string attr, string valueText)
		{
			PlantTechnicalAttributeValueDefinition techAttrValDef = new PlantTechnicalAttributeValueDefinition();

			techAttrValDef.TechnicalClass.SetValue(techClass);
			techAttrValDef.Attribute.SetValue(attr);
			techAttrValDef.ValueText.SetValue(valueText);

			return techAttrValDef;
		}

		/// <summary>
		/// Analyses one incoming template and reports it as new, changed or not importable. Class,
		/// attribute and unit in paramValues["Instance"] arrive as references to other migrated
		/// instances and are replaced by the server keys those instances carry.
		/// CheckMandatoryValues must pass, or nothing is reported.
		/// </summary>
		public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
		{
			technicalClassTemplates = new PlantTechnicalClassTemplates();
			// BusinessObject is set before the checks run. It refers to this fresh empty row even
			// if technicalClassTemplates is replaced by a cached row later.
			BusinessObject = technicalClassTemplates;
			if (CheckMandatoryValues(paramValues))
			{
				//key for the Array which equals Class key
				string technicalClass = (((Hashtable)paramValues["Instance"])["Class"]).ToString();
				string attribute   = (((Hashtable)paramValues["Instance"])["Attribute"]).ToString();
				// A missing Unit becomes an empty string, which skips the unit conversion below.
				string unit = (((Hashtable)paramValues["Instance"])["Unit"]) != null ? (((Hashtable)paramValues["Instance"])["Unit"]).ToString() : "";

				// Both class and attribute must resolve. If either reference is absent, the
				// template is reported as not importable and its attribute values are not
				// analysed.
				if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.TechnicalClassDefinition, technicalClass, false) &&
					CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.TechnicalAttributeDefinition, attribute, false))
				{
					// Element 2 of each array in InstanceObjects holds the typed row of the
					// referenced instance, and its key column supplies the server key.
					string tcKey = ((PlantTechnicalClass)((Array)migrationDriver.InstanceObjects[technicalClass]).GetValue(2)).TechnicalClass.GetValue();
					string attKey = ((PlantTechnicalAttributeDefinition)((Array)migrationDriver.InstanceObjects[attribute]).GetValue(2)).Attribute.GetValue();

					((Hashtable)paramValues["Instance"])["Class"]  = tcKey;
					((Hashtable)paramValues["Instance"])["Attribute"] = attKey;

                    // A unit reference that cannot be resolved leaves the Unit entry as the
                    // original reference text.
                    if (!unit.Equals("") && CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.UnitOfMeasure, unit, false))
                    {
                        string unitKey = ((PlantUnitOfMeasure)((Array)migrationDriver.InstanceObjects[unit]).GetValue(2)).UnitCode.GetValue();
                        ((Hashtable)paramValues["Instance"])["Unit"] = unitKey;
                    }

					// The identifier uses the resolved keys, so messages name the server class and
					// attribute.
					Identifier = this.GetIdentifier(tcKey, attKey); 	

					//get the Business Object reference from AI
					technicalClassTemplates = ExistPlantTechnicalClassTemplate(tcKey, attKey);

					// Boolean columns are converted to "2" or "1" before AnalyseInstanceProperties
					// compares them with the stored row.
					ConvertIntToBool(paramValues);
					if (technicalClassTemplates == null)
					{
						technicalClassTemplates = new PlantTechnicalClassTemplates();
						OnAnalyzeImportStateMessage(AnalyzeMessageState.New, Translator.GetTermValue("AIBOType." +
							AIBusinessObjectType.TechnicalClassTemplates.ToString()), Translator.LoadString("TEXT_AI_NEW_TECHCLASSATTR_IMPORTED",
							Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalClassTemplates.ToString()), tcKey, attKey));
                    }
					else
					{
						((Hashtable)paramValues["Instance"])["SUMMARY_DB"] = "";
						AnalyseInstanceProperties(technicalClassTemplates, paramValues, migrationDriver,
							AIBusinessObjectType.TechnicalClassTemplates);
					}

					// Value texts arrive as an XML node, not a hashtable. They are checked only
					// when the node is present.
					XmlNode attributeValues = (((Hashtable)paramValues["Instance"])["TechnicalAttributeValueDefinitions"] as XmlNode);
					if (attributeValues != null)
					{
						this.AnalyzeImportAttributeValues(tcKey,attributeValues, migrationDriver);
                    }
				}
				else
				{
					// The message names the original references, since they could not be turned
					// into keys.
					OnAnalyzeImportStateMessage(AnalyzeMessageState.Deleted, Translator.GetTermValue("AIBOType." +
						AIBusinessObjectType.TechnicalClassTemplates.ToString()), Translator.LoadString("TEXT_AI_TECHCLASSATTR_NOT_IMPORT",
						Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalClassTemplates.ToString()),
						technicalClass, attribute));
				}
			}
		}

        /// <summary>
        /// Rebuilds the cache of existing templates for the classes in techClasses, whose entries
        /// hold arrays with the typed class row at element 2. Entries without a row are skipped.
        /// The class keys are queried in pages of GetMaxRows entries.
        /// </summary>
        public void QueryTechnicalTemplates(Hashtable techClasses)
        {
            StringCollection techClassNames = new StringCollection();
            templatesInAnalyzeImport = new PlantTechnicalClassTemplatesTable();

            foreach (DictionaryEntry obj in techClasses)
            {
                PlantTechnicalClass techClassRow = (PlantTechnicalClass)((Array)obj.Value).GetValue(2);
                if (techClassRow != null)
                    techClassNames.Add(techClassRow.TechnicalClass.GetValue());
            }

            int maxRow = int.Parse(GetMaxRows());
            // The number of pages is rounded up. For example, 25 class keys with a page size of 10
            // give 3 queries that skip 0, 10 and 20 keys.
            double index = Math.Ceiling((double)techClassNames.Count / (double)maxRow);

            for (int i = 0; i < (int)index; i++)
            {
                PlantTechnicalClassTemplatesTable queryRes = QueryPlantTechnicalClassTemplates(techClassNames, maxRow, maxRow * i);
                for (int j = 0; j < queryRes.Rows.Count; j++)
                {
                    PlantTechnicalClassTemplates techClassTemplates = (PlantTechnicalClassTemplates)queryRes.Rows[j];
                    templatesInAnalyzeImport.Add(techClassTemplates);
                }
            }
        }

        /// <summary>
        /// Marks every array and aggregate column as excluded from the query result and returns the
        /// same view, so the query reads only flat columns.
        /// </summary>
        private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
        {
            foreach (ElredorDataColumn column in view.Columns)
            {
                if (column.Type.Equals(ElredorAttributeType.Array) || column.Type.Equals(ElredorAttributeType.Aggregate))
                {
                    view[column.Name].ExcludeQueryResult();
                }
            }
            return view;
        }

		/// <summary>
		/// Builds the display identifier from the class and attribute keys. The text starts with a
		/// space so it can follow other text directly.
		/// </summary>
		private string GetIdentifier(string techClass, string attribute)
		{
            return " " + Translator.LoadString("TEXT_GETID_TECHCLASSTEMPLATE", techClass, attribute);
        }

		/// <summary>
		/// Chooses the identifier text from whichever of Class and Attribute are present. It falls
		/// back to the bracketed GUID when both are absent.
		/// </summary>
		private string GetIdentifier(Hashtable paramValues)
		{
			object techClass = ((Hashtable)paramValues["Instance"])["Class"];
			object attribute = ((Hashtable)paramValues["Instance"])["Attribute"];
			if (techClass == null && attribute == null)
			{
				return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
			}
			
			if (techClass == null)
			{
				return " " + Translator.LoadString("TEXT_GETID_ATTR", attribute.ToString());
            }
			
			if (attribute == null)
			{
				return " " + Translator.LoadString("TEXT_GETID_ARTTECHSPEC_TECHCLASS", techClass.ToString());
			}

            return " " + Translator.LoadString("TEXT_GETID_TECHCLASSTEMPLATE", techClass.ToString(), attribute.ToString());
		}

		/// <summary>
		/// Reports each value text in the XML that is not yet defined for the class as new. Each
		/// child row holds Attribute and Value cells, and existing values produce no message.
		/// </summary>
		private void AnalyzeImportAttributeValues(string technicalClass, XmlNode xmlNode, MigrationDriver migrationDriver)
		{
			// These are declared outside the loop, so a row that lacks one of the cells reuses
			// that cell from the previous row.
			string attribute = "";
			string valueText = "";
			string attrKey = "";
			foreach (XmlNode row in xmlNode.ChildNodes)
			{
				foreach (XmlNode cell in row.ChildNodes)
				{
					if (cell.Name.Equals("Attribute"))
					{
						attribute = cell.InnerText;
					}
					else if (cell.Name.Equals("Value"))
					{
						valueText = cell.InnerText;
					}
				}

				// A value whose attribute reference is not in the file is reported by the check and
				// skipped, as the import leaves it out.
				if (!this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.TechnicalAttributeDefinition, attribute, false))
					continue;
				// The attribute reference is replaced by the attribute key of the referenced row
				// before the lookup, matching the keys stored in the cache.
				attrKey = ((PlantTechnicalAttributeDefinition)((Array)migrationDriver.InstanceObjects[attribute]).GetValue(2)).Attribute.GetValue();

				PlantTechnicalAttributeValueDefinition attribValueDef = ExistPlantTechnicalAttributeValueDefinition(technicalClass, attrKey, valueText);
				if (attribValueDef == null)
				{
					OnAnalyzeImportStateMessage(AnalyzeMessageState.New, Translator.GetTermValue("AIBOType." +
						AIBusinessObjectType.TechnicalClassAttValues.ToString()), Translator.LoadString("TEXT_AI_NEW_TECHCLASSATTR_IMPORTED",
						Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalClassAttValues.ToString()), technicalClass, attrKey));
				}
			}

		}

		/// <summary>
		/// Rewrites boolean columns of the instance in place, using the schema object stored under
		/// "Schema" to know which columns are boolean.
		/// </summary>
		private void ConvertIntToBool(Hashtable paramValues)
		{
			foreach (AIProperty property in ((AIBusinessObject)paramValues["Schema"]).Properties)
			{
				// Boolean properties are encoded as strings. Only the string "True" or "true" becomes
				// "2"; anything else, including null, becomes "1". Columns absent from
				// the instance are left out.
				if (property.Type.Equals("bool") && ((Hashtable)paramValues["Instance"]).ContainsKey(property.Column))
				{
					if (((((Hashtable)paramValues["Instance"])[property.Column]) as string) == "True" || ((((Hashtable)paramValues["Instance"])[property.Column]) as string) == "true")
					{
						((Hashtable)paramValues["Instance"])[property.Column] = "2";
					}
					else
					{
						((Hashtable)paramValues["Instance"])[property.Column] = "1";
					}
				}
			}
		}

		/// <summary>
		/// Copies a template row into the numeric attribute record used to create a new numeric
		/// template. AttribNumber is read with 0 passed to GetValue.
		/// </summary>
		private TechnicalAttribNumeric GetTechnicalAttribNumericInstance
			(PlantTechnicalClassTemplates technicalClassTemplates)
		{
			TechnicalAttribNumeric newTechNumRec = new TechnicalAttribNumeric();
			newTechNumRec.AttribNumber.SetValue(technicalClassTemplates.AttribNumber.GetValue(0));
			newTechNumRec.Attribute.SetValue(technicalClassTemplates.Attribute.GetValue());
			newTechNumRec.Info.SetValue(technicalClassTemplates.Info.GetValue());
			newTechNumRec.Summary.SetValue(technicalClassTemplates.Summary.GetValue());
			newTechNumRec.SummaryPrefix.SetValue(technicalClassTemplates.SummaryPrefix.GetValue());
			newTechNumRec.TechnicalClass.SetValue(technicalClassTemplates.TechnicalClass.GetValue());
			newTechNumRec.Unit.SetValue(technicalClassTemplates.Unit.GetValue());
			newTechNumRec.ObjId.SetValue(technicalClassTemplates.ObjId.GetValue());
			newTechNumRec.ObjVersion.SetValue(technicalClassTemplates.ObjVersion.GetValue());
			return newTechNumRec;
		}

		/// <summary>
		/// Same copy for alphanumeric templates, except that Unit is not carried over.
		/// </summary>
		private TechnicalAttribAlphanum GetTechnicalAttribAlphaNumInstance
			(PlantTechnicalClassTemplates technicalClassTemplates)
		{
			TechnicalAttribAlphanum newTechAlphaNumRec = new TechnicalAttribAlphanum();
			newTechAlphaNumRec.AttribNumber.SetValue(technicalClassTemplates.AttribNumber.GetValue(0));
			newTechAlphaNumRec.Attribute.SetValue(technicalClassTemplates.Attribute.GetValue());
			newTechAlphaNumRec.Info.SetValue(technicalClassTemplates.Info.GetValue());
			newTechAlphaNumRec.Summary.SetValue(technicalClassTemplates.Summary.GetValue());
			newTechAlphaNumRec.SummaryPrefix.SetValue(technicalClassTemplates.SummaryPrefix.GetValue());
			newTechAlphaNumRec.TechnicalClass.SetValue(technicalClassTemplates.TechnicalClass.GetValue());
			newTechAlphaNumRec.ObjId.SetValue(technicalClassTemplates.ObjId.GetValue());
			newTechAlphaNumRec.ObjVersion.SetValue(technicalClassTemplates.ObjVersion.GetValue());

			return newTechAlphaNumRec;
		}

        /// <summary>
        /// Counts templates for the classes tagged on the given definitions. It builds an IN list
        /// with single quotes doubled, and a null class key becomes an empty string; for example,
        /// keys A and O'B give " where TECHNICAL_CLASS in ('A','O''B')".
        /// </summary>
        internal long Count(BusinessObjectInstance[] technicalClassDefinitions)
        {
			PlantTechnicalClass techClassTemp;
			string condition = " where TECHNICAL_CLASS in (";
            for (int i = 0; i < technicalClassDefinitions.Length; i++)
            {
				techClassTemp = (PlantTechnicalClass)technicalClassDefinitions[i].Tag;
				string techClassValue = ((techClassTemp.TechnicalClass).GetValue() ?? "").Replace("'", "''");
                if (i == 0)
	            {
					condition = condition + "'" + techClassValue + "'";
                }
                else
                {
					condition = condition + ",'" + techClassValue + "'";
                }
            }
            condition = condition + ")";
			return CountExecute("TECHNICAL_ATTRIB_BOTH", condition);
		}

        /// <summary>
        /// Counts every template with no condition.
        /// </summary>
        internal long Count()
        {
			return CountExecute("TECHNICAL_ATTRIB_BOTH", null);
        }

        internal long Count(string condition)
        {
            // This runs as two separate server calls. The fetched records are kept for
            // AnalyseExecuteResults, and the count is computed independently.
            queriedRecordsForAnalyse = GetRecordsExecute("TECHNICAL_ATTRIB_BOTH", condition);
			return CountExecute("TECHNICAL_ATTRIB_BOTH", condition);
        }

		#region Driver

		/// <summary>
		/// Runs the prepared query with the driver Options. On failure it throws a new exception
		/// that carries the caught exception's InnerException.
		/// </summary>
		private PlantTechnicalClassTemplatesTable QueryPlantTechnicalClassTemplates
			(
				PlantTechnicalClassTemplates plantTechnicalClassTemplates)
		{
			try
			{
				return plantTechnicalClassTemplateManagement.QueryTechnicalTemplates(plantTechnicalClassTemplates, this.Options);
			}
			catch (Exception exp)
			{
				throw new Exception("WELTADOR Error: Method failure: QueryPlantTechnicalClassTemplates()", exp.InnerException);
			}
		}

		/// <summary>
		/// Asks the server to prepare a numeric template and reads ATTRIB_NUMBER and SUMMARY from
		/// the returned attribute string into the given row. It returns null after logging if the
		/// call or the number parse fails.
		/// </summary>
		private PlantTechnicalClassTemplates PrepareTechnicalAttribNumeric(PlantTechnicalClassTemplates plantTechnicalClassTemplates)
		{
            NewRecBasicDataView newRecBasicDataView = new NewRecBasicDataView();
			newRecBasicDataView.Action_.SetValue("PREPARE");

			try
			{
				string objid = plantTechnicalClassTemplateManagement.PrepareTechnicalAttribNumeric(ref newRecBasicDataView);
				ElredorAttributeString stringBuilder = new ElredorAttributeString(objid);
				plantTechnicalClassTemplates.AttribNumber.SetValue(Double.Parse(stringBuilder.GetValue("ATTRIB_NUMBER")));
				plantTechnicalClassTemplates.Summary.SetValue(stringBuilder.GetValue("SUMMARY"));
			}
			catch (Exception exp)
			{
				LogManager.Instance().LogError(LogFlow.FoundationAccess, LogType.Other, exp);
				return null;
			}
			return plantTechnicalClassTemplates;
		}

		/// <summary>
		/// Fills default values and then lets the server complete the row. It returns null after
		/// logging on failure.
		/// </summary>
		private PlantTechnicalClassTemplates PrepareTechnicalClassTemplates(PlantTechnicalClassTemplates plantTechnicalClassTemplates)
		{
			plantTechnicalClassTemplates.RequestDefaultValues();
			try
			{
				plantTechnicalClassTemplateManagement.PrepareTechnicalTemplates(ref plantTechnicalClassTemplates);
			}
			catch (Exception exp)
			{
				LogManager.Instance().LogError(LogFlow.FoundationAccess, LogType.Other, exp);
				return null;
			}
			return plantTechnicalClassTemplates;
		}

		/// <summary>
		/// Queries the templates for one window of class definitions, covering indexes skipRows up
		/// to skipRows plus maxRows, capped at the array length. Each definition's Tag must be a
		/// PlantTechnicalClass.
		/// </summary>
		private PlantTechnicalClassTemplatesTable QueryPlantTechnicalClassTemplates(BusinessObjectInstance[] technicalClassDefinitions,
			int maxRows, int skipRows)
		{
			PlantTechnicalClassTemplates plantTechnicalClassTemplates = new PlantTechnicalClassTemplates();

			PlantTechnicalClass technicalClass;

			int length = skipRows + maxRows;
			if (length > technicalClassDefinitions.Length)
			{
				length = technicalClassDefinitions.Length;
			}
			string[] techClassList = new string[length - skipRows];

			for (int i = skipRows; i < length; i++)
			{
				technicalClass = (PlantTechnicalClass)technicalClassDefinitions[i].Tag;
				techClassList[i - skipRows] = technicalClass.TechnicalClass.GetValue();
			}

            ArrayList conditionList = new ArrayList();
            ArrayList refineTechClassArrayList = new ArrayList();
            ArrayList techClassTempList = new ArrayList();
            int refineStart = 0;
            int refineLoopCount = 0;

            // Lists longer than MAXROWSINCONDITION are split into IN conditions of that size plus
            // a remainder, joined with Or. For example, with a limit of 2 and 5 keys,
            // refineLoopCount is 2 and the chunks hold 2, 2 and 1 keys. A list of exactly the
            // limit uses a single condition.
            if (techClassList.Length > 0 && techClassList.Length > AIConstants.MAXROWSINCONDITION)
            {
                refineLoopCount = (techClassList.Length / AIConstants.MAXROWSINCONDITION);
                techClassTempList.AddRange(techClassList);

                for (int i = 1; i <= refineLoopCount; i++)
                {
                    refineTechClassArrayList = techClassTempList.GetRange(refineStart, AIConstants.MAXROWSINCONDITION);
                    conditionList.Add(new ElredorSimpleCondition(plantTechnicalClassTemplates.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, refineTechClassArrayList.ToArray(typeof(string))));
                    refineStart = refineStart + AIConstants.MAXROWSINCONDITION;
                }

                if ((refineLoopCount * AIConstants.MAXROWSINCONDITION) < techClassTempList.Count)
                {
                    refineTechClassArrayList = techClassTempList.GetRange(refineStart, techClassTempList.Count - (refineLoopCount * AIConstants.MAXROWSINCONDITION));
                    conditionList.Add(new ElredorSimpleCondition(plantTechnicalClassTemplates.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, refineTechClassArrayList.ToArray(typeof(string))));
                }
            }

            // With an empty window no condition is added, so the query carries no class filter.
            if (techClassList.Length > 0)
			{
                if (refineLoopCount != 0)
                {
                    foreach (ElredorSimpleCondition condition in conditionList)
                    {
                        plantTechnicalClassTemplates.AddCondition(condition, ElredorConditionCategoryType.Or);                        
                    }
                }
                else
                {
                    ElredorSimpleCondition condition = new ElredorSimpleCondition(plantTechnicalClassTemplates.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, techClassList);
                    plantTechnicalClassTemplates.AddCondition(condition);
                }
			}
			return QueryPlantTechnicalClassTemplates(plantTechnicalClassTemplates);
		}

        /// <summary>
        /// Same windowing and chunking as the overload above, but it starts from plain class keys
        /// and leaves aggregate columns out of the result.
        /// </summary>
        private PlantTechnicalClassTemplatesTable QueryPlantTechnicalClassTemplates(StringCollection technicalClassNames, int maxRows, int skipRows)
        {
            PlantTechnicalClassTemplates plantTechnicalClassTemplates = new PlantTechnicalClassTemplates();

            //Exclude Aggregate attributes
            plantTechnicalClassTemplates = (PlantTechnicalClassTemplates)excludeAllAggregates(plantTechnicalClassTemplates);

            int length = skipRows + maxRows;
            if (length > technicalClassNames.Count)
            {
                length = technicalClassNames.Count;
            }
          
            string[] techClassList = new string[length - skipRows];

            for (int i = skipRows; i < length; i++)
            {
                techClassList[i - skipRows] = technicalClassNames[i].ToString();
            }

            ArrayList conditionList = new ArrayList();
            ArrayList refineTechClassArrayList = new ArrayList();
            ArrayList techClassTempList = new ArrayList();
            int refineStart = 0;
            int refineLoopCount = 0;

            if (techClassList.Length > 0 && techClassList.Length > AIConstants.MAXROWSINCONDITION)
            {
                refineLoopCount = (techClassList.Length / AIConstants.MAXROWSINCONDITION);
                techClassTempList.AddRange(techClassList);

                for (int i = 1; i <= refineLoopCount; i++)
                {
                    refineTechClassArrayList = techClassTempList.GetRange(refineStart, AIConstants.MAXROWSINCONDITION);
                    conditionList.Add(new ElredorSimpleCondition(plantTechnicalClassTemplates.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, refineTechClassArrayList.ToArray(typeof(string))));
                    refineStart = refineStart + AIConstants.MAXROWSINCONDITION;
                }

                if ((refineLoopCount * AIConstants.MAXROWSINCONDITION) < techClassTempList.Count)
                {
                    refineTechClassArrayList = techClassTempList.GetRange(refineStart, techClassTempList.Count - (refineLoopCount * AIConstants.MAXROWSINCONDITION));
                    conditionList.Add(new ElredorSimpleCondition(plantTechnicalClassTemplates.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, refineTechClassArrayList.ToArray(typeof(string))));
                }
            }

            if (techClassList.Length > 0)
            {
                if (refineLoopCount != 0)
                {
                    foreach (ElredorSimpleCondition condition in conditionList)
                    {
                        plantTechnicalClassTemplates.AddCondition(condition, ElredorConditionCategoryType.Or);
                    }
                }
                else
                {
                    ElredorSimpleCondition condition = new ElredorSimpleCondition(plantTechnicalClassTemplates.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, techClassList);
                    plantTechnicalClassTemplates.AddCondition(condition);
                }
            }
            return QueryPlantTechnicalClassTemplates(plantTechnicalClassTemplates);
        }

		/// <summary>
		/// Creates a template when found is false and modifies it otherwise. The attribute type
		/// decides between the numeric and alphanumeric server calls, and any other type makes no
		/// call but still returns true. Exceptions are logged and give false.
		/// </summary>
		private bool SavePlantTechnicalClassTemplate(PlantTechnicalClassTemplates plantTechnicalClassTemplate, string attributeType, bool found)
		{
			try
			{
				if (!found)
				{
					if (attributeType.Equals(NUMERIC))
					{
						TechnicalAttribNumeric newTechNumRec = this.GetTechnicalAttribNumericInstance(plantTechnicalClassTemplate);
						plantTechnicalClassTemplateManagement.SaveTechnicalAttribNumeric(ref newTechNumRec);
					}
					else if (attributeType.Equals(ALPHANUMERIC))
					{
						TechnicalAttribAlphanum newTechAlphaRec = GetTechnicalAttribAlphaNumInstance(plantTechnicalClassTemplate);
						plantTechnicalClassTemplateManagement.SaveTechnicalAttribAlphaNum(ref newTechAlphaRec);
					}
				}
				else
				{
					if (attributeType.Equals(NUMERIC))
					{
						// Both attribute types build the same modify record. Only the server call
						// differs.
						NewRecBasicDataView modifyRec = GetModifyRec(plantTechnicalClassTemplate);
						plantTechnicalClassTemplateManagement.ModifyTechnicalAttribNumeric(ref modifyRec);
					}
					else if (attributeType.Equals(ALPHANUMERIC))
					{
						NewRecBasicDataView modifyRec = GetModifyRec(plantTechnicalClassTemplate);
						plantTechnicalClassTemplateManagement.ModifyTechnicalAttribAlphaNum(ref modifyRec);
					}
				}
				return true;
			}
			catch (Exception exp)
			{
				LogManager.Instance().LogError(LogFlow.FoundationAccess, LogType.Other, exp);
				return false;
			}
		}
		#endregion

		#region Help Methods

		/// <summary>
		/// Linear search of the cache by exact class and attribute key. It returns null when
		/// nothing matches or when QueryTechnicalTemplates has not run yet.
		/// </summary>
		private PlantTechnicalClassTemplates ExistPlantTechnicalClassTemplate(string technicalClass, string attribute)
		{
            if (templatesInAnalyzeImport != null)
            {
                foreach (PlantTechnicalClassTemplates plantTechClassTemplates in templatesInAnalyzeImport.Rows)
                {
                    if ((plantTechClassTemplates.TechnicalClass.GetValue()).Equals(technicalClass)
                        && (plantTechClassTemplates.Attribute.GetValue()).Equals(attribute))
                    {
                        return plantTechClassTemplates;
                    }
                }
            }
			return null;
		}

		/// <summary>
		/// Builds a modify request addressed by ObjId and ObjVersion. It carries the editable
		/// columns as an attribute string with action "DO", the counterpart of the "PREPARE" action
		/// used when creating.
		/// </summary>
		private NewRecBasicDataView GetModifyRec(PlantTechnicalClassTemplates plantTechnicalClassTemplate)
		{
            NewRecBasicDataView basicDataView = new NewRecBasicDataView();
			basicDataView.ObjId_.SetValue(plantTechnicalClassTemplate.ObjId.GetValue());
			basicDataView.ObjRevision_.SetValue(plantTechnicalClassTemplate.ObjVersion.GetValue());
			
			ElredorAttributeString attrString = new ElredorAttributeString();
			attrString.Add("ATTRIB_NUMBER", plantTechnicalClassTemplate.AttribNumber.GetValue(0));
			attrString.Add("SUMMARY", plantTechnicalClassTemplate.Summary.GetValue());
			attrString.Add("SUMMARY_DB", plantTechnicalClassTemplate.SummaryDb.GetValue());
			attrString.Add("SUMMARY_PREFIX", plantTechnicalClassTemplate.SummaryPrefix.GetValue());
			attrString.Add("INFO", plantTechnicalClassTemplate.Info.GetValue());
			
			basicDataView.Attr_.SetValue(attrString.ToString());
			basicDataView.Action_.SetValue("DO");
			return basicDataView;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Holds the records fetched by the last Count(string) call, or null before any such call.
		/// </summary>
		public ElredorDataTable AnalyseExecuteResults
		{
			get { return this.queriedRecordsForAnalyse; }
        }

        /// <summary>
        /// Returns the cache built by QueryTechnicalTemplates, or null if it has not run.
        /// </summary>
        public PlantTechnicalClassTemplatesTable TemplatesInAnalyzeImport
        {
            get {
                if (templatesInAnalyzeImport != null)
                    return templatesInAnalyzeImport;
                else
                    return null;            
                }
        }

		#endregion
	}
}
