/*
 * Moves technical group definitions between the plant database and the business object model used
 * for export and import, and analyzes import data before it is applied. Serialize queries groups
 * in batches, keyed by the technical class instances already held by the BusinessObjectManager,
 * and adds one instance per group with its class GUID and its specifications. Deserialize works
 * the other way, also in batches: it turns instances into rows, sends them to the management
 * interface, then maps the returned row states back onto the instances and their specification
 * properties through a "class-group" key. AnalyzeImport depends on QueryTechnicalGroups having
 * filled the cached group table first; until then every existence check finds nothing, so every
 * group and specification is reported as new. All class-filtered queries share a scheme that
 * splits long class name lists into several IN conditions joined by OR.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// Exports, imports and analyzes Technical Group Definitions.
	/// </summary>	
	public class TechnicalGroupDefinitionDriver : DriverBase
	{
		//DriverLib PlantTechnicalGroupManagement Methods for TechnicalGroup
		private ServerInterface				serverInterface;
		/// <summary>
		/// Taken from the ServerInterface in the constructor. Every query, import and save in this
		/// class goes through this interface.
		/// </summary>
		private IPlantTechnicalGroupManagement		technicalGroupDefinitionManagement;

		//temporary data structures used during analyze import
		private PlantTechnicalGroupDefinition	plantTechnicalGroupDef;
		/// <summary>
		/// Cache that QueryTechnicalGroups fills. ExistTechnicalGroupDefinition and the
		/// GroupsInAnalyzeImport property read it, and it stays null until QueryTechnicalGroups has
		/// run.
		/// </summary>
		private PlantTechnicalGroupDefinitionTable groupsInAnalyzeImport;

		/// <summary>
		/// Builds the server interface from the base class's ActivityContext. This means the base
		/// constructor must already have set that context up from the connection.
		/// </summary>
		public TechnicalGroupDefinitionDriver(ElredorConnection Connection) : base (Connection)
		{						
			//DriverLib Technical Group Interface - HandlerLib plantTechnicalGroupManagement
			this.serverInterface = new ServerInterface(this.ActivityContext);
			this.technicalGroupDefinitionManagement = serverInterface.PlantTechnicalGroupManagement;
		}

		/// <summary>
		/// Main Technical Group Serialization method is to extract TechnicalGroup from WELTADOR Plant.
		/// </summary>
		/// <param name="serializer">
		/// Serializer Call from internal database utility.</param>
		/// <param name="businessObjectManager">
		/// Holding the Database metadata stored for Technical Group
		/// </param>
		public bool Serialize(DatabaseSerialization serializer,
			BusinessObjectManager businessObjectManager)
		{
			// Gives the serializer a chance to abort before any job properties are read or any
			// query is run.
			serializer.OnCheckingAbort();

			JobDriver jb = (JobDriver)serializer.JobDriver;
			// The EXPORT/Characteristics/OPTION job property decides whether the per-type check
			// below applies.
			string option = jb.GetJobPropertyValue("EXPORT", "Characteristics", "OPTION");
			// When OPTION is "Standard", the export goes ahead without calling
			// ExportBusinessObject. For any other option, ExportBusinessObject must return true
			// for "Group", or nothing is exported and false is returned.
			if ( !option.Equals("Standard") && !this.ExportBusinessObject((JobDriver)serializer.JobDriver,"Group"))
				return false;
			serializer.OnSerializationProgress(AIBusinessObjectType.TechnicalGroupDefinition);
			
			AIBusinessObject businessObjectPData = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.TechnicalGroupDefinition];
			// Groups are only fetched for technical classes that are already in the manager, so
			// class definitions must be serialized before this runs. Each class instance's Tag
			// must hold its PlantTechnicalClass, because the query overload reads the class name
			// from it.
			BusinessObjectInstance[] techClassInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassDefinition];
			TechnicalGroupSpecificationDriver technicalGroupSpecDriver = new TechnicalGroupSpecificationDriver(this.ElredorConnection);

			// Saved here and written back after the batched loop, so the serializer leaves this
			// method with the MaxRows value it came in with.
			int oldMaxRow = serializer.MaxRows;

			// Batches are sized by the number of technical classes, not groups. Each pass queries
			// the groups of one slice of classes.
			this.InitializeDevidedQuery(serializer,techClassInstances.Length);
			for(int i=0;i<this.DevideQueryIn;i++)
			{								
				// SkipRows(i) and MaxRows pick the class slice for pass i. The query overload
				// clamps the end of the slice to the array length, so a short last slice does not
				// go out of range.
				PlantTechnicalGroupDefinitionTable technicalGroupDefinitions = this.QueryTechnicalGroupDefinition(techClassInstances,this.MaxRows,this.SkipRows(i));
				foreach (PlantTechnicalGroupDefinition technicalGroupDef in technicalGroupDefinitions.Rows)
				{

					// Each group row becomes a new instance built against the
					// TechnicalGroupDefinition schema entry fetched above.
					BusinessObjectInstance technicalGroupDefObject = new BusinessObjectInstance(businessObjectPData);

					//Initialize Defined Properties
					this.InitializeColumnProperties(technicalGroupDefObject,technicalGroupDef);

					//Set Attribute Property
					technicalGroupDefObject.Properties["Class"].Value = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.TechnicalClassDefinition,"Class",technicalGroupDef.TechnicalClass.GetValue(),null);
													
					//Set Technical Group Specifications Property
					technicalGroupDefObject.Properties["TechnicalGroupSpecifications"].Value = technicalGroupSpecDriver.Serialize(businessObjectManager,technicalGroupDef);
			
					businessObjectManager.BusinessObjects.Add(technicalGroupDefObject);										
				}								
			}
			// Closes the batching that InitializeDevidedQuery opened. It runs before MaxRows is
			// restored.
			this.FinalizeDevidedQuery();
			
			serializer.MaxRows = oldMaxRow;
				
			return true;
		}

		/// <summary>
		/// Main Technical Group Deserialization method is to Import TechnicalGroup to WELTADOR Plant.
		/// </summary>
		/// <param name="serializer">
		/// Serializer Call from internal database utility.</param>
		/// <param name="businessObjectManager">
		/// Holding the Database metadata stored for Technical Group
		/// </param>
		public bool Deserialize(DatabaseSerialization serializer,
			BusinessObjectManager businessObjectManager)
		{
			serializer.OnCheckingAbort();
						
			// Import of groups can be switched off per job. In that case false is returned before
			// anything is read.
			if (!this.BusinessObjectChecked((JobDriver)serializer.JobDriver,"Group","IMPORT"))
				return false;
			
			BusinessObjectInstance[] technicalGroups = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalGroupDefinition];
			// Having no group instances counts as a failed import (false), not as an empty
			// success.
			if (technicalGroups == null)
				return false;			
			serializer.OnSerializationProgress(AIBusinessObjectType.TechnicalGroupDefinition);
			serializer.OnSubSerializationStart(technicalGroups.Length);

			
			//Temoporary variables
			BusinessObjectInstance technicalGroupDefObject, attributeObject;
			PlantTechnicalGroupDefinition technicalGroupDef = null;

			// When the serializer carries a standard instance, its PlantStandard in Tag supplies
			// the StdSq for every imported group. Otherwise 0 is passed, which leaves StdSq unset.
			BusinessObjectInstance standardObject = serializer.StandardInstance;
			PlantStandard standard = null;
			if (standardObject != null)
				standard = (PlantStandard)standardObject.Tag;

			TechnicalGroupSpecificationDriver technicalGroupSpecDriver = new TechnicalGroupSpecificationDriver(this.ElredorConnection);

			//local data structures used while importing TechnicalGroupDefinition
			PlantTechnicalGroupDefinitionTable technicalGroups2import = null;			
			// Maps "class-group" keys to the absolute index of the instance in technicalGroups. It
			// is used to find an instance again from an imported row, and to detect duplicates.
			Hashtable import2index = new Hashtable();

			// Here batches are sized by the number of group instances. Each pass imports up to
			// serializer.MaxRows of them.
			this.InitializeDevidedQuery(serializer,technicalGroups.Length);
			for (int m=0;m<this.DevideQueryIn;m++)
			{
				serializer.OnSubSerializationProgress(AIBusinessObjectType.TechnicalGroupDefinition);

				ArrayList tmpIdentifiersArrayList = new ArrayList();
				// The map is cleared for every batch, so the duplicate check and the lookup after
				// import both work only within the current batch.
				import2index.Clear();
				technicalGroups2import = new PlantTechnicalGroupDefinitionTable();

				// Designate the amount of BO's to be added in this loop.
				int sizeOfLoop = serializer.MaxRows * (m + 1);
				// The last pass runs to the end of the array, whatever its size. For example, with
				// MaxRows 100, 250 groups and three passes, the ranges are 0–99, 100–199 and
				// 200–249.
				if (m.Equals(this.DevideQueryIn-1)){	//Check if the loop will end
					sizeOfLoop = technicalGroups.Length;	//Set to indicate the remaining rows.
				}

				for (int i = serializer.MaxRows*m;i<sizeOfLoop;i++) 
				{
					technicalGroupDefObject = technicalGroups[i];
					// Resolves the class GUID that Serialize wrote into "Class" back to the class
					// instance. That instance's own "Class" property gives the class name used for
					// the row.
					attributeObject = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.TechnicalClassDefinition,technicalGroupDefObject.Properties["Class"].Value.ToString());
				
					//Prepare Technical Group
					if (standard != null)
						technicalGroupDef = this.PrepairTechnicalGroupDefinition(standard.StdSq.GetValue(0),attributeObject.Properties["Class"].Value.ToString(),technicalGroupDefObject);					
					else
						technicalGroupDef = this.PrepairTechnicalGroupDefinition(0,attributeObject.Properties["Class"].Value.ToString(),technicalGroupDefObject);					

					// A group is identified by its technical class name plus its group name. A
					// second instance with the same pair in this batch is not imported; it gets a
					// warning and an error state instead.
					if (!import2index.Contains(technicalGroupDef.TechnicalClass.GetValue() + "-" + technicalGroupDef.GroupName.GetValue())) 
					{
						//Technical Class <-> Group name is unique
						// Update Technical Group Definition Specification
						technicalGroupDef.Specs.SetValue(technicalGroupSpecDriver.Deserialize(serializer, businessObjectManager, attributeObject.Properties["Class"].Value.ToString(), technicalGroupDefObject, technicalGroupDef));

						technicalGroups2import.Add(technicalGroupDef);
						// The identifier list is appended in step with technicalGroups2import, so
						// position k in it describes row k of the import table. The log loop below
						// relies on this when it indexes by LogID.
						tmpIdentifiersArrayList.Add(technicalGroupDef.TechnicalClass.GetValue() + "AIIMIMPKEYSEP" + technicalGroupDef.GroupName.GetValue());
						// Stores the absolute index i, not the index within the batch. It is later
						// used on the full instance array.
						import2index.Add(technicalGroupDef.TechnicalClass.GetValue() + "-" + technicalGroupDef.GroupName.GetValue(),i);
					}
					else
					{
						LogManager.Instance().LogWarning(LogFlow.Application,LogType.File,
							Translator.LoadString("TEXT_ERROR_ALREADY_ADDED",
							   Translator.LoadString("BusinessObjectType.Group"),technicalGroupDef.GroupName.GetValue()));
						// The duplicate instance keeps the error state. It never reaches the
						// import table, so the post-import loop does not touch it.
						technicalGroupDefObject.ImportState = AIBusinessObjectImportState.error;

					}
				
				}


				PlantTechnicalGroupDefinitionTable importedTechnicalGroups = null;
				LogTable log = new LogTable();
				try 
				{
					// Both arguments are passed by ref. The interface may replace the table with
					// rows carrying their resulting RowState, and fill the log.
					this.technicalGroupDefinitionManagement.ImportTechnicalGroupDefinitions(ref technicalGroups2import, ref log);

					importedTechnicalGroups = technicalGroups2import;
				}
				catch (Exception e)
				{
					LogManager.Instance().LogError(LogFlow.Application,LogType.File,e);											
					// Any exception from the import stops the whole deserialization. Later batches
					// are skipped, and OnSubSerializationFinnish is not called for this batch.
					return false;
				}
				

				foreach (Weltador.Application.PlantDesignManagement.Log logEntry in log)
				{
					// Entries with an empty message are skipped. For every other entry, LogID is
					// parsed as an integer and used as an index into tmpIdentifiersArrayList to
					// name the failing group in the error.
					if (!logEntry.Message.GetValue().Equals(""))
						LogManager.Instance().LogError(LogFlow.Application,LogType.File,Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN",
							Translator.LoadString("AIBOType.TechnicalGroupDefinition"),this.GetDisplayKeyValue(AIBusinessObjectType.TechnicalGroupDefinition,tmpIdentifiersArrayList[int.Parse(logEntry.LogID.GetValue())].ToString())),new Exception(logEntry.Message.GetValue()));
				}

				if (importedTechnicalGroups != null)
				{
					// This is the same array as technicalGroups. It is fetched again so the
					// absolute index stored in import2index can be applied to it.
					BusinessObjectInstance[] techGroupDefInstancesFromMigration = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalGroupDefinition];

					for(int i=0;i<importedTechnicalGroups.Count;i++)
					{						
						technicalGroupDef = importedTechnicalGroups[i];

						int techGroupDefIndex;
						try 
						{
							// The cast unboxes the stored index. If the returned row's key is not
							// in the map, the Hashtable returns null and the cast throws. That
							// case is logged as a missing value, and the row is skipped.
							techGroupDefIndex = (int)import2index[technicalGroupDef.TechnicalClass.GetValue() + "-" + technicalGroupDef.GroupName.GetValue()];
						}
						catch (Exception)
						{
							LogManager.Instance().LogError(LogFlow.Application,LogType.File,Translator.LoadString("TEXT_ERROR_BO_IMPORT",Translator.LoadString("BusinessObjectType.Group"),technicalGroupDef.TechnicalClass.GetValue() + "-" + technicalGroupDef.GroupName.GetValue()),new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL",Translator.LoadString("BusinessObjectType.Group"))));
							continue;
						}

						technicalGroupDefObject = techGroupDefInstancesFromMigration[techGroupDefIndex];
					
						// Only the outcome on the returned row decides the instance state. Added
						// means imported, and the row is kept in Tag. Modified marks the instance
						// as an error. Any other state leaves the instance as it was.
						switch (technicalGroupDef.RowState)
						{
							case ElredorDataRowState.Added:
								technicalGroupDefObject.ImportState = AIBusinessObjectImportState.normal;
								technicalGroupDefObject.Tag = technicalGroupDef;
								break;
							case ElredorDataRowState.Modified:
								technicalGroupDefObject.ImportState = AIBusinessObjectImportState.error;
								break;
							default:								
								break;
						}

						//Update observation properties
						BusinessObjectInstanceCollection properties = (BusinessObjectInstanceCollection)technicalGroupDefObject.Properties["TechnicalGroupSpecifications"].Value;

						// Each returned spec row is compared with every specification property of
						// the instance. So the final state of a property depends on all the spec
						// rows, not just one.
						for (int j=0;j<technicalGroupDef.Specs.Table.Count;j++)
						{
							switch (technicalGroupDef.Specs.Table[j].RowState)
							{
								// For an Added spec row, only properties not already normal are
								// looked at. So a property marked error for spec 0 can still
								// become normal when spec 1 matches, while a property that matched
								// spec 0 is left alone afterwards. The result is that a property
								// ends up normal if any Added spec row has its attribute.
								case ElredorDataRowState.Added:
									foreach (BusinessObjectInstance prop in properties)
									{
										if (!prop.ImportState.Equals(AIBusinessObjectImportState.normal))
										{
											// An attribute value starting with "###Warning" is not
											// resolved as a GUID. Such a property is always set to
											// error.
											if (!prop.Properties["Attribute"].Value.ToString().StartsWith("###Warning"))
											{
												attributeObject = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.TechnicalAttributeDefinition,prop.Properties["Attribute"].Value.ToString());
												// The property holds the GUID of a technical
												// attribute instance. Its "Attribute" property gives
												// the name that is compared with the spec row's
												// Attribute.
												if (attributeObject.Properties["Attribute"].Value.ToString().Equals(technicalGroupDef.Specs.Table[j].Attribute.GetValue()))
												{
													prop.ImportState = AIBusinessObjectImportState.normal;
													prop.Tag = technicalGroupDef.Specs.Table[j];										
												}
												else
													prop.ImportState = AIBusinessObjectImportState.error;
											}
											else
											{
												prop.ImportState = AIBusinessObjectImportState.error;
											}
										}
									}																		
									break;
								default:									
									// In the non-Added case, every property is checked, whatever
									// its current state. A property whose attribute matches this
									// spec row is set to error.
									foreach (BusinessObjectInstance prop in properties)
									{

										if (!prop.Properties["Attribute"].Value.ToString().StartsWith("###Warning"))
										{
											attributeObject = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.TechnicalAttributeDefinition,prop.Properties["Attribute"].Value.ToString());
											if (attributeObject.Properties["Attribute"].Value.ToString().Equals(technicalGroupDef.Specs.Table[j].Attribute.GetValue()))
											{
												prop.ImportState = AIBusinessObjectImportState.error;
											}
											// The spec row is stored as Tag on each property not
											// flagged "###Warning", whether or not its attribute
											// matched.
											prop.Tag = technicalGroupDef.Specs.Table[j];	
										}
										else
										{
											prop.ImportState = AIBusinessObjectImportState.error;
										}
									}									
									break;
							}
						}						
					}
				}
				// Closes the sub-progress that OnSubSerializationProgress opened at the start of
				// this batch.
				serializer.OnSubSerializationFinnish();
			}
			return true;
		}

		/// <summary>
		/// Performs analyze of the import of a given Technical Group Definition
		/// </summary>
		/// <param name="jobDriver"></param>
		/// <param name="paramValues"></param>
		/// <param name="migrationDriver"></param>		
		public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
		{			
			// A fresh empty definition is set as BusinessObject before any checks run. The field
			// itself may be replaced below by an existing group.
			this.plantTechnicalGroupDef = new PlantTechnicalGroupDefinition();
			this.BusinessObject = this.plantTechnicalGroupDef;
			// Identifier is the bracketed group name, or the bracketed GUID when the name is
			// missing (see GetIdentifier).
			this.Identifier = this.GetIdentifier(paramValues);

			if (CheckMandatoryValues(paramValues)) 
			{
				//1. Check - if reference attribute exists in database or in import xml file
				String technicalClassName = ((System.Collections.Hashtable)paramValues["Instance"])["Class"].ToString();
				// Both values come from the "Instance" hashtable inside paramValues.
				// CheckMandatoryValues is expected to have confirmed that they are there.
				String groupName = ((System.Collections.Hashtable)paramValues["Instance"])["GROUP_NAME"].ToString();
				string attribute;

				// The class may be found in the database or among the import's own instances. If
				// it is missing, the group is reported as a Warning that it will not be imported,
				// and its specifications are not analyzed.
				if (CheckObjectRefernceExists(migrationDriver,AIBusinessObjectType.TechnicalClassDefinition,technicalClassName,false))
				{
					// Element 2 of the InstanceObjects entry for this class holds its
					// PlantTechnicalClass. The actual class name is read from there.
					attribute = ((((Array)migrationDriver.InstanceObjects[technicalClassName]).GetValue(2)) as PlantTechnicalClass).TechnicalClass.GetValue();		
				
					//2. Does technical group definition already exist
					this.plantTechnicalGroupDef = this.ExistTechnicalGroupDefinition(attribute,groupName);

					if (this.plantTechnicalGroupDef != null)
					{					
						// For an existing group, the base class compares the import values with
						// the stored row property by property.
						this.AnalyseInstanceProperties(this.plantTechnicalGroupDef,paramValues,migrationDriver,AIBusinessObjectType.TechnicalGroupDefinition);					
					}
					else
					{
						// A placeholder is kept in the field so it is never left null after a
						// group is reported as New.
						this.plantTechnicalGroupDef = new PlantTechnicalGroupDefinition();
						this.OnAnalyzeImportStateMessage(AnalyzeMessageState.New,Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalGroupDefinition.ToString()),
							Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED",Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalGroupDefinition.ToString()),groupName));
					
					}

					// 3. Check if technical group specifications exist in the import
					XmlNode techGroupSpecs = ((System.Collections.Hashtable)paramValues["Instance"])["TechnicalGroupSpecifications"] as XmlNode;
					// Specifications are only analyzed when the Instance hashtable contains an
					// XmlNode under "TechnicalGroupSpecifications". Any other value, or none,
					// skips this step.
					if (techGroupSpecs != null) 
					{
						// 4. Analyze technical group specifications
						this.AnalyzeImportTechnicalGroupSpecs(attribute,groupName,techGroupSpecs,migrationDriver);
					}
				}
				else
				{
					this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning,Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalGroupDefinition.ToString()),
						Translator.LoadString("TEXT_AI_WILLNOTIMPORT",Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalGroupDefinition.ToString()),groupName));
				}
			}
		}

		/// <summary>
		/// Rebuilds temporary datastructure with Technical group definitions
		/// that shall be used in AnalyzeImport.
		/// Used when on AnalyzeImport by e.g. TechnicalAttributeDefinition 
		/// if a reference to a technical class is found.
		/// </summary>
		/// <param name="techClasses"></param>
		public void QueryTechnicalGroups(Hashtable techClasses)
		{
			// Collects the class names that later go into the IN conditions of the batched query.
			StringCollection techClassNames = new StringCollection();
			this.groupsInAnalyzeImport = new Weltador.Application.PlantDesignManagement.PlantTechnicalGroupDefinitionTable();
			
			foreach(DictionaryEntry paramValues in techClasses) 
			{
				// Element 2 of each entry's array is taken as its PlantTechnicalClass. Entries
				// where it is null are left out of the query.
				PlantTechnicalClass tmpTechClass = (PlantTechnicalClass)(paramValues.Value as Array).GetValue(2);
				if (tmpTechClass != null) 
				{
					techClassNames.Add(tmpTechClass.TechnicalClass.GetValue());
				}
			}
			
			// GetMaxRows returns text, so it is parsed here. Text that is not a number makes
			// int.Parse throw.
			int maxRows = int.Parse(this.GetMaxRows());
			// Number of class slices. For example, 250 class names with maxRows 100 give 3 loops,
			// which skip 0, 100 and 200 names.
			double loops = System.Math.Ceiling((double)techClassNames.Count / (double)maxRows);

			for(int i=0;i<loops;i++)
			{
				PlantTechnicalGroupDefinitionTable qTable = this.QueryTechnicalGroupDefinition(techClassNames, maxRows, maxRows * i);
				
				for (int j=0; j<qTable.Rows.Count; j++)
				{
					PlantTechnicalGroupDefinition tmpGroup = (PlantTechnicalGroupDefinition)qTable.Rows[j];
					// Rows from all slices are appended to one table, which replaces any earlier
					// cache because the field was reassigned above.
					this.groupsInAnalyzeImport.Add(tmpGroup);
				}					
			}
		}

		/// <summary>
		/// Excludes the columns of all aggregates and entities from the query result.
		/// </summary>
		/// <param name="view">techGroup</param>
		/// <returns>techGroup</returns>
		private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
		{	
			
			foreach( ElredorDataColumn iColumn in view.Columns )
			{
				// Columns of type Aggregate or Array are marked so their data is left out of the
				// query result. The other columns are still returned.
				if (iColumn.Type.Equals(ElredorAttributeType.Aggregate) || iColumn.Type.Equals(ElredorAttributeType.Array))
				{
					view[iColumn.Name].ExcludeQueryResult();
				}
			}	

			// The same view object is returned, so callers may cast it back to its concrete row
			// type.
			return view;	
		}

		/// <summary>
		/// Performs AnalyzeImport of TechnicalGroupSpecifications
		/// </summary>
		/// <param name="technicalClass"></param>
		/// <param name="groupName"></param>
		/// <param name="xmlNode"></param>
		/// <param name="migrationDriver"></param>
		private void AnalyzeImportTechnicalGroupSpecs(string technicalClass, string groupName, XmlNode xmlNode, MigrationDriver migrationDriver)
		{			
			//3. Check - if reference TechnicalAttributeDefinition exists in database or in import xml file
			string attribute = "";
			// These variables are declared outside the loop and never reset. If a spec node lacks
			// an Attribute or SortOrder child, the value from the previous spec node is used.
			string identifier = "";
			string sortOrder = "";
			foreach (XmlNode specNode in xmlNode.ChildNodes)
			{
				foreach(XmlNode specProp in specNode.ChildNodes)
				{
					if (specProp.Name.Equals("Attribute"))
						attribute = specProp.InnerText;
					else if (specProp.Name.Equals("SortOrder"))
						sortOrder = specProp.InnerText;	
				}
				// Specs whose attribute can be found neither in the database nor in the import are
				// skipped without any message.
				if (!this.CheckObjectRefernceExists(migrationDriver,AIBusinessObjectType.TechnicalAttributeDefinition,attribute,false))
					continue;
				// Element 2 of the attribute's InstanceObjects entry holds its
				// PlantTechnicalAttributeDefinition. That definition supplies the attribute name
				// used for the lookup.
				identifier = ((((Array)migrationDriver.InstanceObjects[attribute]).GetValue(2)) as PlantTechnicalAttributeDefinition).Attribute.GetValue();		
				
				// Looks up the spec through the cached groups. It therefore also returns null when
				// QueryTechnicalGroups has not run, which reports every spec as new.
				PlantTechnicalGroupSpecification plantTechnicalGroupSpec = this.ExistPlantTechnicalGroupSpecification(technicalClass,groupName,identifier);

				if (plantTechnicalGroupSpec == null)						
				{					
					this.OnAnalyzeImportStateMessage(AnalyzeMessageState.New,Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalGroupDefinitionSpecification.ToString()),
						Translator.LoadString("TEXT_AI_NEW_TECHGRPSPEC_IMPORTED",Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalGroupDefinitionSpecification.ToString()),groupName,identifier));					
				}
				else
				{
					//Only SpecOrder may be manipulated
					if (!sortOrder.Equals(plantTechnicalGroupSpec.SpecOrder.GetValue(0).ToString()))
					{
						
						// The comparison is on strings. The XML SortOrder text must match the
						// stored SpecOrder's ToString output exactly to count as unchanged;
						// otherwise a Modified message naming the group is raised.
						this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Modified,Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalGroupDefinitionSpecification.ToString()),
							plantTechnicalGroupSpec.GetType().Name + "["+groupName+"] : " + Translator.LoadString("TEXT_AI_VALUE_MODIFIED",plantTechnicalGroupSpec.SpecOrder.Name) );
					}
				}
			}
		}
		
		/// <summary>
		/// Checks whether a Technical Group Specification already exists
		/// </summary>
		/// <param name="technicalClass"></param>
		/// <param name="groupName"></param>
		/// <param name="attribute"></param>
		/// <returns></returns>
		private PlantTechnicalGroupSpecification ExistPlantTechnicalGroupSpecification(string technicalClass, string groupName, string attribute)
		{
			
			// A null group means there is no spec either. Otherwise the group's spec rows are
			// scanned in order, and the first row whose Attribute equals the given name is
			// returned.
			PlantTechnicalGroupDefinition plantTechnicalGroupDef = this.ExistTechnicalGroupDefinition(technicalClass,groupName);

			if (plantTechnicalGroupDef != null)
			{
				foreach (PlantTechnicalGroupSpecification prop in plantTechnicalGroupDef.Specs.Table.Rows)
				{
					if (prop.Attribute.GetValue().Equals(attribute))
						return prop;
				}
			}			
			return null;
		}

		/// <summary>
		/// Gets identifiers for analyzing purposes
		/// </summary>
		/// <param name="paramValues"></param>
		/// <returns></returns>
		private string GetIdentifier(Hashtable paramValues)
		{			
			// A null or empty GROUP_NAME falls back to the GUID. For example, group "Pumps" gives
			// "[Pumps]", and an empty name gives "[<GUID>]".
			object groupName = ((System.Collections.Hashtable)paramValues["Instance"])["GROUP_NAME"];
			if (groupName == null || groupName.ToString().Equals(""))
				return "[" + ((System.Collections.Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
			else
				return "[" + groupName.ToString() + "]";
		}

		/// <summary>
		/// Prepare entry for importing
		/// </summary>
		/// <param name="standard"></param>
		/// <param name="techClass"></param>
		/// <param name="techGrpInstance"></param>
		/// <returns></returns>
		private PlantTechnicalGroupDefinition PrepairTechnicalGroupDefinition(double standard, string techClass,BusinessObjectInstance techGrpInstance)
		{
			// A new row is built for every instance. Deserialize gives it to the import, and
			// whether it already exists is left to the server-side import.
			PlantTechnicalGroupDefinition technicalGroupDef = new PlantTechnicalGroupDefinition();

			// A standard of 0 means none was given, so StdSq is left unset.
			if (!standard.Equals(0))
				technicalGroupDef.StdSq.SetValue(standard);
			technicalGroupDef.TechnicalClass.SetValue(techClass);
			technicalGroupDef.GroupName.SetValue(techGrpInstance.Properties["Name"].Value.ToString());
			technicalGroupDef.GroupDesc.SetValue(techGrpInstance.Properties["Description"].Value.ToString());
			// SortOrder is parsed with double.Parse. A value that is not numeric throws
			// FormatException, and this method does not catch it.
			technicalGroupDef.GroupOrder.SetValue(double.Parse(techGrpInstance.Properties["SortOrder"].Value.ToString()));

			return technicalGroupDef;
		}


		/// <summary>
		/// Counts the number of Technical Group Definitions in database
		/// </summary>
		/// <returns>The number of rows</returns>
		public long Count()
		{
			// Counts rows of the TECHNICAL_GROUP table with no condition. The overload below
			// passes a condition string to the same base call.
			return this.CountExecute("TECHNICAL_GROUP",null);
		}

		/// <summary>
		/// Counts the number of Technical Group Definitions with a condition in database
		/// </summary>
		/// <param name="condition"></param>
		/// <returns>The number of rows</returns>
		public long Count(string condition)
		{
			return this.CountExecute("TECHNICAL_GROUP",condition);
		}


		/// <summary>
		/// Performs a query of TechnicalGroupDefinitions using DriverLib TechnicalGroupManagement Interface
		/// </summary>
		/// <param name="plantTechnicalGroupDefinition">Query options for the query</param>
		/// <returns>An array of instances</returns>
		private PlantTechnicalGroupDefinitionTable    QueryTechnicalGroupDefinition(PlantTechnicalGroupDefinition plantTechnicalGroupDefinition)
		{
			try 
			{
				// ElredorQueryOptions(-1,-1) places no row limit or skip on this query. Batching is
				// done through the class name filter instead.
				return this.technicalGroupDefinitionManagement.QueryTechnicalGroup(plantTechnicalGroupDefinition,new ElredorQueryOptions(-1,-1));
			}
			catch(Exception e)
			{
				// Any failure of the management query is rethrown wrapped in a generic exception
				// with this method's name in the message.
				throw new Exception("WELTADOR Error: Method failure: QueryTechnicalGroupDefinition()",e.InnerException);
			}
		}

		/// <summary>
		/// Performs a query of TechnicalGroupDefinitions using DriverLib TechnicalGroupManagement Interface
		/// </summary>
		/// <param name="technicalClassDefinitions">Technical classes whose groups are queried</param>
		/// <param name="maxRows"></param>
		/// <param name="skipRows"></param>
		/// <returns>An array of instances</returns>
		private PlantTechnicalGroupDefinitionTable    QueryTechnicalGroupDefinition(BusinessObjectInstance[] technicalClassDefinitions,int maxRows,int skipRows)
		{
			PlantTechnicalGroupDefinition plantTechnicalGroupDefinition = new PlantTechnicalGroupDefinition();
			PlantTechnicalClass plantTechnicalClass;

			// End index (exclusive) of the class slice this call handles.
			int to = skipRows+maxRows;
			
			// Make sure no index is out of range.
			if(to > technicalClassDefinitions.Length)
				to = technicalClassDefinitions.Length;
			
			// The array size is the slice length after clamping. For example, skip 200 and maxRows
			// 100 with 250 classes gives to = 250 and 50 names.
			string[] technicalClassNames = new string[to-skipRows];
			
			for (int i=skipRows;i<to;i++)
			{
				plantTechnicalClass = (PlantTechnicalClass)technicalClassDefinitions[i].Tag;
				technicalClassNames[i-skipRows] = plantTechnicalClass.TechnicalClass.GetValue();
			}

			ArrayList techClassFilterArray = new ArrayList();
			ArrayList filterArrayList = new ArrayList();
			ArrayList filterCompleteList = new ArrayList();

			// Ensure that we do not exceed the 1000 limit for random sets.
			int firstIndex = 0;
			int division = 0;
			// Only lists longer than MAXROWSINCONDITION are split. A list of exactly that size
			// still goes into a single condition.
			if ( (technicalClassNames.Length != 0) && technicalClassNames.Length > AIConstants.MAXROWSINCONDITION)
			{
				// Number of full chunks. If MAXROWSINCONDITION is 1000, then 2500 names give
				// division 2: chunks 0–999 and 1000–1999. The remainder test below then adds a
				// third condition for the last 500.
				division = technicalClassNames.Length / AIConstants.MAXROWSINCONDITION;
				filterCompleteList.AddRange(technicalClassNames);

				for(int loops=1; loops <= division; loops++)
				{					
					filterArrayList = filterCompleteList.GetRange(firstIndex, AIConstants.MAXROWSINCONDITION);					
					techClassFilterArray.Add(new ElredorSimpleCondition(plantTechnicalGroupDefinition.Columns["TECHNICAL_CLASS"],ElredorConditionOperatorType.ValueIn,filterArrayList.ToArray(typeof(string))));
					firstIndex += AIConstants.MAXROWSINCONDITION;
				}

				if((division * AIConstants.MAXROWSINCONDITION) < filterCompleteList.Count)
				{
					filterArrayList = filterCompleteList.GetRange(firstIndex, (filterCompleteList.Count - (division * AIConstants.MAXROWSINCONDITION)));					
					techClassFilterArray.Add(new ElredorSimpleCondition(plantTechnicalGroupDefinition.Columns["TECHNICAL_CLASS"],ElredorConditionOperatorType.ValueIn,filterArrayList.ToArray(typeof(string))));
				}
			}			
			
			if (technicalClassNames.Length != 0) 
			{
				if (division != 0)
				{
					foreach (ElredorSimpleCondition dynamicCondition in techClassFilterArray)
					{
						// The chunk conditions are joined with OR, so a row matches when its class
						// is in any chunk.
						plantTechnicalGroupDefinition.AddCondition(dynamicCondition,ElredorConditionCategoryType.Or);
					}
				}
				else 
				{
					// With no split, one IN condition covers every name in the slice.
					ElredorSimpleCondition condition = new ElredorSimpleCondition(plantTechnicalGroupDefinition.Columns["TECHNICAL_CLASS"],ElredorConditionOperatorType.ValueIn,technicalClassNames);
					plantTechnicalGroupDefinition.AddCondition(condition);
				}
			}

			// When the slice is empty, no condition is added, and the query runs with no
			// TECHNICAL_CLASS filter.
			return this.QueryTechnicalGroupDefinition(plantTechnicalGroupDefinition);
		}

		/// <summary>
		/// Performs a query of TechnicalGroupDefinitions using DriverLib TechnicalGroupManagement Interface
		/// </summary>
		/// <param name="technicalClassNames">Names of the technical classes whose groups are queried</param>
		/// <param name="maxRows"></param>
		/// <param name="skipRows"></param>
		/// <returns>An array of instances</returns>
		private PlantTechnicalGroupDefinitionTable    QueryTechnicalGroupDefinition(StringCollection technicalClassNames, int maxRows, int skipRows)
		{
			PlantTechnicalGroupDefinition plantTechnicalGroupDefinition = new PlantTechnicalGroupDefinition();
			// This overload, used by the analyze-import cache, leaves out Aggregate and Array
			// columns. The overload used by Serialize does not.
			plantTechnicalGroupDefinition = (PlantTechnicalGroupDefinition)this.excludeAllAggregates(plantTechnicalGroupDefinition);

			int to = skipRows+maxRows;
			
			// Make sure no index is out of range.
			if(to > technicalClassNames.Count)
				to = technicalClassNames.Count;
			
			// The clamp above keeps the slice inside the collection. For example, skip 200 and
			// maxRows 100 over 250 names gives 50 entries.
			string[] partTechClassArray = new string[to-skipRows];
			
			for (int i=skipRows;i<to;i++)
			{
				partTechClassArray[i-skipRows] = technicalClassNames[i].ToString();
			}

			ArrayList techClassFilterArray = new ArrayList();
			ArrayList filterArrayList = new ArrayList();
			ArrayList filterCompleteList = new ArrayList();

			// Ensure that we do not exceed the 1000 limit for random sets.
			int firstIndex = 0;
			int division = 0;
			// The same chunking as the other overload. With 2000 names and a limit of 1000,
			// division is 2 and the remainder test is false, so exactly two OR'ed conditions are
			// built.
			if ( (partTechClassArray.Length != 0) && partTechClassArray.Length > AIConstants.MAXROWSINCONDITION)
			{
				division = partTechClassArray.Length / AIConstants.MAXROWSINCONDITION;
				filterCompleteList.AddRange(partTechClassArray);

				for(int loops=1; loops <= division; loops++)
				{					
					filterArrayList = filterCompleteList.GetRange(firstIndex, AIConstants.MAXROWSINCONDITION);					
					techClassFilterArray.Add(new ElredorSimpleCondition(plantTechnicalGroupDefinition.Columns["TECHNICAL_CLASS"],ElredorConditionOperatorType.ValueIn,filterArrayList.ToArray(typeof(string))));
					firstIndex += AIConstants.MAXROWSINCONDITION;
				}

				if((division * AIConstants.MAXROWSINCONDITION) < filterCompleteList.Count)
				{
					filterArrayList = filterCompleteList.GetRange(firstIndex, (filterCompleteList.Count - (division * AIConstants.MAXROWSINCONDITION)));					
					techClassFilterArray.Add(new ElredorSimpleCondition(plantTechnicalGroupDefinition.Columns["TECHNICAL_CLASS"],ElredorConditionOperatorType.ValueIn,filterArrayList.ToArray(typeof(string))));
				}
			}			
			
			if (partTechClassArray.Length != 0) 
			{
				if (division != 0)
				{
					foreach (ElredorSimpleCondition dynamicCondition in techClassFilterArray)
					{
						plantTechnicalGroupDefinition.AddCondition(dynamicCondition,ElredorConditionCategoryType.Or);
					}
				}
				else 
				{
					ElredorSimpleCondition condition = new ElredorSimpleCondition(plantTechnicalGroupDefinition.Columns["TECHNICAL_CLASS"],ElredorConditionOperatorType.ValueIn,partTechClassArray);
					plantTechnicalGroupDefinition.AddCondition(condition);
				}
			}			
			
			// As in the other overload, an empty slice adds no TECHNICAL_CLASS condition before
			// the query runs.
			return this.QueryTechnicalGroupDefinition(plantTechnicalGroupDefinition);
		}

		/// <summary>
		/// Saves a Technical Group Definition Instance using the technical group management interface
		/// </summary>
		/// <param name="plantTechnicalGroupDefinition">The Instance to be saved</param>
		private bool SavePlantTechnicalGroupDefinition(PlantTechnicalGroupDefinition plantTechnicalGroupDefinition)
		{
			try 
			{
				// Passed by ref, so the interface can replace the instance. The caller's reference
				// is not updated, because the parameter is a local copy.
				this.technicalGroupDefinitionManagement.SaveTechnicalGroup(ref plantTechnicalGroupDefinition);
			}
			catch(Exception e)
			{
				LogManager.Instance().LogError(LogFlow.Application,LogType.File,e);											
				// Failures are logged and reported as false instead of being thrown.
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Checks whether the Technical Group Definition already exists
		/// </summary>
		/// <param name="techClass"></param>
		/// <param name="groupName"></param>		
		/// <returns></returns>
		private PlantTechnicalGroupDefinition ExistTechnicalGroupDefinition(string techClass, string groupName)
		{						
			// This is a linear scan of the cached rows. The first row whose class name and group
			// name both match exactly (case-sensitive string Equals) is returned.
			if (this.groupsInAnalyzeImport != null)
			{
				foreach (PlantTechnicalGroupDefinition technicalGroupDef in this.groupsInAnalyzeImport.Rows)
				{
					if (technicalGroupDef.TechnicalClass.GetValue().Equals(techClass) && technicalGroupDef.GroupName.GetValue().Equals(groupName))
						return technicalGroupDef;
				}
			}
			return null;
		}	

		/// <summary>
		/// Returns technical group definitions used in AnalyzeImport
		/// </summary>
		public PlantTechnicalGroupDefinitionTable GroupsInAnalyzeImport
		{
			get 
			{ 
				// The property is null until QueryTechnicalGroups has run. After that, it exposes
				// the same table instance that the existence checks search.
				if (this.groupsInAnalyzeImport != null)
					return this.groupsInAnalyzeImport;
				else
					return null;
			}
		}
	}
}
