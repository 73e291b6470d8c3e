/*
 * Moves relations between a design-part class and a technical class (table
 * PLANT_CLASS_ART_TECH_CLASS) between the server's management interface and business-object
 * instances. Serialize exports the relations of the already collected classes into the
 * BusinessObjectManager, and Deserialize imports them back in batches, marking each instance with
 * an import state. AnalyzeImport checks one import record at a time against two in-memory caches,
 * which QueryTechnicalClassArtClassRelations(double, Hashtable, Hashtable) and
 * QueryClassesForAnalyzeImport fill, so those two have to run before it. References to objects
 * left out of an export are written as plain names and read back the same way. Three private
 * builders turn name lists into chunked IN conditions plus a standard condition on a query record.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using System.Collections.Generic;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// A class that can be used to access EAM technical class-art class relation methods.
	/// </summary>
	public class TechClassArtClassRelationDriver : DriverBase
	{
		#region private Members
		
		/// <summary>
		/// Created in the constructor and used only to obtain the management interface below.
		/// </summary>
		private ServerInterface serverInterface = null;
				
		/// <summary>
		/// Server-side access to the relation table; every relation query, import and save in this
		/// class goes through it.
		/// </summary>
		private IPlantTechClassArtClassRelationManagement technicalClassArtClassRelationManagement;
		
		/// <summary>
		/// Cache of existing relations for analysing an import, filled by
		/// QueryTechnicalClassArtClassRelations(double, Hashtable, Hashtable) and searched by
		/// ExistTechnicalClassArtClassRelation. It stays null until that query has run, and each
		/// run replaces it.
		/// </summary>
		private PlantClassArtTechClassTable techClassArtClassRelationsInAnalyzeImport;
		
		/// <summary>
		/// Cache of plant classes that import records refer to, filled page by page in
		/// QueryClassesForAnalyzeImport and searched by ExistPlantClass. ExistPlantClass reads it
		/// without a null check, so that query has to run first.
		/// </summary>
		private PlantClassTable classesNotExportedForImport;
		#endregion
		
		#region Constructors

		/// <summary>
		/// The constructor.
		/// </summary> 
		internal TechClassArtClassRelationDriver(ElredorConnection Connection)
		: base(Connection)
		{			
		 	// This body runs after the base constructor, so the ActivityContext passed here is the
		 	// one the base class holds for this connection.
		 	serverInterface  = new ServerInterface(this.ActivityContext);	
			
			// The management interface is fetched once and reused for the whole lifetime of the
			// driver.
			this.technicalClassArtClassRelationManagement = serverInterface.PlantTechClassArtClassRelationManagement;
		}

		#endregion
		
		#region Internal methods

		/// <summary>
        /// Serialization of designpartclass-artclass relations.
		/// </summary>        
		/// <returns>True if the serialization is successful, False if failure.</returns>  
		internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{   
			//Check abort
			serializer.OnCheckingAbort();
			
			//Check the permissions.
			if (!this.BusinessObjectChecked((JobDriver)serializer.JobDriver, "DesignPartClassChars", "EXPORT"))
			{
				// Without export permission on the DesignPartClassChars object type, nothing is
				// written to the manager and the caller gets false.
				return false;
			}
			
			//Register serialiozation start
			serializer.OnSerializationProgress(AIBusinessObjectType.TechnicalClassDesignPartClassRelation);
			// The exported standard is carried in the Tag of the serializer's standard instance.
			// The class and technical-class instances already in the manager decide which
			// relations are read. If either lookup gives no BusinessObjectInstance array, the `as`
			// cast yields null, GetQueryRecord returns null, no query runs, and the method still
			// returns true with nothing exported.
			PlantStandard plantStandard = (PlantStandard)serializer.StandardInstance.Tag;
			AIBusinessObject aIBusinessObject = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.TechnicalClassDesignPartClassRelation];
			BusinessObjectInstance[] classInstances = 
				businessObjectManager.BusinessObjects[AIBusinessObjectType.Class] as BusinessObjectInstance[];
			BusinessObjectInstance[] techClassInstances = 
				businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassDefinition] as BusinessObjectInstance[];
			
			// The query record restricts relations to the collected class names, the collected
			// technical-class names and the standard's sequence number.
			PlantClassArtTechClass plantTechClassDesignPartClassRelsQueryIn = this.GetQueryRecord(serializer, plantStandard, classInstances, techClassInstances);
			PlantClassArtTechClassTable plantTechClassDesignPartClassRelationTab = plantTechClassDesignPartClassRelsQueryIn != null ?
			                                                                                 this.QueryTechnicalClassArtClassRelations(plantTechClassDesignPartClassRelsQueryIn) : null;
			string strGUID = "";
			if (plantTechClassDesignPartClassRelationTab != null)
			{
				// Pairs with FinalizeDevidedQuery after the loop; the row count is handed to the
				// inherited batching helpers before any instance is built.
				this.InitializeDevidedQuery(serializer, plantTechClassDesignPartClassRelationTab.Count);
			
				foreach (PlantClassArtTechClass plantTechnicalClassDesignPartClassRelationItem in plantTechClassDesignPartClassRelationTab.Rows)
				{
				    // One new instance per relation row. Its column properties are copied first,
				    // and the two reference properties are then overwritten below.
				    BusinessObjectInstance newBusinessObjectInstance = new BusinessObjectInstance(aIBusinessObject);
				    InitializeColumnProperties(newBusinessObjectInstance, plantTechnicalClassDesignPartClassRelationItem);
				    
				    // FindGUIDForObject returns a marker string of the form "###Warning: ... not
				    // exported!###" when the referenced technical class is not part of this
				    // export. In that case the plain technical-class name is stored instead of a
				    // GUID. Deserialize recognises such a value because no instance is found under
				    // it.
				    strGUID = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.TechnicalClassDefinition, "Class", plantTechnicalClassDesignPartClassRelationItem.TechnicalClass.GetValue(), null);
				    if(strGUID.StartsWith("###Warning:") && strGUID.EndsWith("not exported!###"))
				    {
				    	newBusinessObjectInstance.Properties["TechnicalClass"].Value = plantTechnicalClassDesignPartClassRelationItem.TechnicalClass.GetValue();
				    }
				    else
				    {
				    	newBusinessObjectInstance.Properties["TechnicalClass"].Value = strGUID;
				    }
				    
				    // Same rule for the design-part class: its GUID when the class was exported,
				    // otherwise its plain name. strGUID is reused and overwritten here.
				    strGUID = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.Class, "Class", plantTechnicalClassDesignPartClassRelationItem.ClassName.GetValue(), null);
				    if(strGUID.StartsWith("###Warning:") && strGUID.EndsWith("not exported!###"))
				    {
				    	newBusinessObjectInstance.Properties["Class"].Value = plantTechnicalClassDesignPartClassRelationItem.ClassName.GetValue();
				    }
				    else
				    {
				    	newBusinessObjectInstance.Properties["Class"].Value = strGUID;
				    }
		
				    // Added to the manager's collection, where Deserialize later finds it under
				    // the TechnicalClassDesignPartClassRelation type.
				    businessObjectManager.BusinessObjects.Add(newBusinessObjectInstance);
				}
				
				this.FinalizeDevidedQuery();
			}
			// True is returned even when no query ran or no row matched; only a missing permission
			// gives false.
			return true;
		}
		
		/// <summary>
        /// Deserialization of designpartclass-artclass relations.
		/// </summary>
		/// <returns>True if the deserialization is successful, False if failure.</returns> 
		internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			//Check abort
			serializer.OnCheckingAbort();
			
			//Check the permissions.
			if (!this.BusinessObjectChecked((JobDriver)serializer.JobDriver, "DesignPartClassChars", "IMPORT"))
			{
				// A missing import permission stops the import before any instance is read.
				return false;
			}
			
			// When the manager holds no instances of this type, nothing is imported and the method
			// reports false.
			BusinessObjectInstance[] opcRelRootInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassDesignPartClassRelation];
			if (opcRelRootInstances == null) return false;
			
			#region Register standard instance if needed			
			serializer.OnSerializationProgress(AIBusinessObjectType.TechnicalClassDesignPartClassRelation);
			// The sub-progress total is the number of instances, while the loop below reports
			// progress once per batch.
			serializer.OnSubSerializationStart(opcRelRootInstances.Length);
			BusinessObjectInstance standardInstance = serializer.StandardInstance;
			// Relations are imported into the serializer's standard, whose record sits in the Tag
			// of its instance. Every row gets this standard's sequence number, whatever the file
			// says.
			PlantStandard plantStandardItem = (PlantStandard)standardInstance.Tag;
			#endregion
			
			#region Go through BusinessObjectInstance[] and fill the table
			
			PlantClassArtTechClassTable plantTechClassDesignPartClassRelationTab = null;
			// Maps the composite key "stdSq-className-techClass" to the instance's position in
			// opcRelRootInstances. It is used both to drop duplicates and to find the source
			// instance for each row the import hands back.
			Hashtable techClassDesignPartClassRelations = new Hashtable();
			
				// Instance positions are split into DevideQueryIn batches of serializer.MaxRows
				// each, and the last batch runs to the end of the array. For example, with MaxRows
				// 100, 250 instances and three batches, the ranges are 0–99, 100–199 and 200–249.
				this.InitializeDevidedQuery(serializer,opcRelRootInstances.Length);
				for(int i = 0;i<this.DevideQueryIn;i++)
				{	
					serializer.OnSubSerializationProgress(AIBusinessObjectType.TechnicalClassDesignPartClassRelation);
					ArrayList synchKeyList = new ArrayList();
					// The key map, key list and table are reset for each batch, so duplicates are
					// only detected within one batch. The positions stored in the map stay global
					// array positions.
					techClassDesignPartClassRelations.Clear();
					plantTechClassDesignPartClassRelationTab = new PlantClassArtTechClassTable();
				
					// end is exclusive. For every batch but the last it is MaxRows*(i+1); the last
					// batch ends at opcRelRootInstances.Length, so a remainder smaller than
					// MaxRows is still imported.
					int end = (serializer.MaxRows * (i+1));
					if (i.Equals(this.DevideQueryIn-1))
						end =  opcRelRootInstances.Length;
						
					for(int instanceIndex = serializer.MaxRows * i; instanceIndex < end; instanceIndex++)	
					{
						BusinessObjectInstance opcRelRootInstance = opcRelRootInstances[instanceIndex];
					    
					    PlantClassArtTechClass plantTechnicalClassDesignPartClassRelation = new PlantClassArtTechClass();
	
	                    plantTechnicalClassDesignPartClassRelation.StdSq.SetValue(plantStandardItem.StdSq.GetValue(0));
					 
					    // The Class and TechnicalClass properties hold either the GUID of an
					    // imported instance or, for objects left out of the export, the plain name
					    // Serialize wrote. When no instance is found, the value itself is used as
					    // the name.
					    BusinessObjectInstance classInstance = businessObjectManager.BusinessObjects[opcRelRootInstance.Properties["Class"].ToString()];
					    BusinessObjectInstance techClassInstance = businessObjectManager.BusinessObjects[opcRelRootInstance.Properties["TechnicalClass"].ToString()];
					 
				    	if (classInstance == null)
				    		plantTechnicalClassDesignPartClassRelation.ClassName.SetValue(opcRelRootInstance.Properties["Class"].ToString());
				    	else
	                    	plantTechnicalClassDesignPartClassRelation.ClassName.SetValue(classInstance.Properties["Class"].ToString());
	
					    // Same rule for the technical class; when an instance is found, its name
					    // is taken from that instance's Class property.
					    if (techClassInstance == null)
					    	plantTechnicalClassDesignPartClassRelation.TechnicalClass.SetValue(opcRelRootInstance.Properties["TechnicalClass"].ToString());
					    else
					    	plantTechnicalClassDesignPartClassRelation.TechnicalClass.SetValue(techClassInstance.Properties["Class"].ToString());
	                    
	
	                    
	                    // A relation whose key was already seen in this batch is not added again;
	                    // instead it is logged as already added and its instance is marked
	                    // NoChanges. For example, two instances that both point at class A and
	                    // technical class T in standard 5 give the key "5-A-T" twice, and only the
	                    // first is imported.
	                    if (!techClassDesignPartClassRelations.Contains(plantTechnicalClassDesignPartClassRelation.StdSq.GetValue(0) + "-" + plantTechnicalClassDesignPartClassRelation.ClassName.GetValue() + "-" + plantTechnicalClassDesignPartClassRelation.TechnicalClass.GetValue()))
	                    {
						    plantTechClassDesignPartClassRelationTab.Add(plantTechnicalClassDesignPartClassRelation);
						    // synchKeyList gets one entry per row added to the table, in the same
						    // order, with AIIMIMPKEYSEP between the parts. Log entries for rows
						    // that were not saved are mapped back to this list by position.
						    synchKeyList.Add(plantTechnicalClassDesignPartClassRelation.StdSq.GetValue(0) + "AIIMIMPKEYSEP" + plantTechnicalClassDesignPartClassRelation.ClassName.GetValue() + "AIIMIMPKEYSEP" + plantTechnicalClassDesignPartClassRelation.TechnicalClass.GetValue());
	                    
						    // The stored value is the global instance position, used after the
						    // import to find the instance to update.
						    techClassDesignPartClassRelations.Add(plantTechnicalClassDesignPartClassRelation.StdSq.GetValue(0) + "-" + plantTechnicalClassDesignPartClassRelation.ClassName.GetValue() + "-" + plantTechnicalClassDesignPartClassRelation.TechnicalClass.GetValue(), instanceIndex);
					    }
					    else
					    {
					    	LogManager.Instance().LogWarning(LogFlow.ActivityRun, LogType.CustomMessage, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", new string[]{Translator.LoadString("BusinessObjectType.DesignPartClassChars") , plantTechnicalClassDesignPartClassRelation.StdSq.GetValue(0) + "-" + plantTechnicalClassDesignPartClassRelation.ClassName.GetValue() + "-" + plantTechnicalClassDesignPartClassRelation.TechnicalClass.GetValue()}));
	                        opcRelRootInstance.ImportState = AIBusinessObjectImportState.NoChanges;
					    }
					}
					
					PlantClassArtTechClassTable tempTab = null;
					
					// Collects the server's messages for rows it did not save; the import call
					// fills it together with the table.
					LogTable notSavedTech = new LogTable();
				    
					try
				    {
				    	// Both arguments are passed by reference. The table that comes back
				    	// carries row states telling which relations the server changed, and
				    	// notSavedTech receives the per-row messages.
				    	technicalClassArtClassRelationManagement.ImportClassArtTechClass(ref plantTechClassDesignPartClassRelationTab, ref notSavedTech);
				    		
				    }
				    catch (Exception e)
					{
				    	LogManager.Instance().LogError(LogFlow.ActivityRun, LogType.CustomMessage, e);
				    	// Any exception from the import ends the whole deserialization at once
				    	// with false. Later batches are then not imported, and
				    	// OnSubSerializationFinnish is not called for this batch.
				    	return false;
				    }
				    
				    tempTab = plantTechClassDesignPartClassRelationTab;
				    
				    foreach (Weltador.Application.PlantDesignManagement.Log item in notSavedTech)
				    {
				    	// Entries with an empty message are skipped. Otherwise LogID is parsed as
				    	// an integer and used as an index into synchKeyList to show the display
				    	// key of the unsaved relation.
				    	if (!item.Message.GetValue().Equals(""))
				    		LogManager.Instance().LogError(LogFlow.ActivityRun, LogType.CustomMessage, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", new string[]{this.Translator.LoadString("BusinessObjectType.DesignPartClassChars"), this.GetDisplayKeyValue(AIBusinessObjectType.TechnicalClassDesignPartClassRelation, synchKeyList[int.Parse(item.LogID.GetValue())].ToString())}), new Exception(item.Message.GetValue()));    
				    }
					
				    if (tempTab != null)
					{
						// This is the same manager lookup as opcRelRootInstances, read again; the
						// positions stored in the key map index into it directly.
						BusinessObjectInstance[] existingOpcRelRootInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassDesignPartClassRelation];
				
						for (int k = 0; k < tempTab.Count; k++)
						{
							PlantClassArtTechClass plantTechnicalClassDesignPartClassRelation = tempTab[k];
							int instanceIndex = 0;
					    
					    	try
					    	{
					    		// The Hashtable indexer returns null for an unknown key, and
					    		// unboxing null to int throws. So a returned row whose key is not
					    		// in this batch's map is logged as missing a value and skipped.
					    		instanceIndex = (int)techClassDesignPartClassRelations[plantTechnicalClassDesignPartClassRelation.StdSq.GetValue(0) + "-" + plantTechnicalClassDesignPartClassRelation.ClassName.GetValue() + "-" + plantTechnicalClassDesignPartClassRelation.TechnicalClass.GetValue()];
					    	}
					     	catch (Exception)
					    	{
					    		LogManager.Instance().LogError(LogFlow.ActivityRun, LogType.CustomMessage, Translator.LoadString("TEXT_ERROR_BO_IMPORT", new string[]{this.Translator.LoadString("BusinessObjectType.DesignPartClassChars"), plantTechnicalClassDesignPartClassRelation.ClassName.GetValue() + "-" + plantTechnicalClassDesignPartClassRelation.TechnicalClass.GetValue()}), new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", new string[]{this.Translator.LoadString("BusinessObjectType.DesignPartClassChars")})));
					    		continue;
					    	}
	                        BusinessObjectInstance newOpcRelRootInstance = existingOpcRelRootInstances[instanceIndex];
	
	                        // Modified rows mark their instance Changed and attach the row as its
	                        // Tag. Deleted rows mark it NoChanges. Rows in any other state leave
	                        // the instance's import state unchanged.
	                        if (plantTechnicalClassDesignPartClassRelation.RowState.Equals(ElredorDataRowState.Modified))
							{
								newOpcRelRootInstance.ImportState = AIBusinessObjectImportState.Changed;
								
								newOpcRelRootInstance.Tag = plantTechnicalClassDesignPartClassRelation;
							}
							else if (plantTechnicalClassDesignPartClassRelation.RowState.Equals(ElredorDataRowState.Deleted))
							{
								newOpcRelRootInstance.ImportState = AIBusinessObjectImportState.NoChanges;
							}
						}
					}
				    
				    // Closes the progress step for this batch; it is reached only when the batch's
				    // import call did not throw.
				    serializer.OnSubSerializationFinnish();
				 }
				
			#endregion
			
			// True after all batches, even if some rows were logged as not saved.
			return true;
		}
		
		#endregion

		#region Analyze and deserialization methods
		
		/// <summary>
        /// Analyzes the Designpart class char relations.
        /// </summary>         
        /// <param name="jobDriver">JobDriver.</param>
        /// <param name="paramValues">Hashtable.</param>
        /// <param name="migrationDriver">MigrationDriver.</param>
        /// <param name="plantStandard">PlantStandard.</param>
        public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver, PlantStandard plantStandard)
        {
        	// Analyses one import record, whose property values sit in paramValues["Instance"],
        	// for the given standard. Both references are resolved from GUIDs to names through the
        	// migration driver, and the relation is then looked up in the cache. An existing
        	// relation goes to AnalyseInstanceProperties; otherwise a new-relation message is
        	// raised and the design-part class is checked. Results are reported through
        	// OnAnalyzeImportStateMessage.
        	PlantClassArtTechClass plantTechClassDesignPartClassRelation = new PlantClassArtTechClass();
        	PlantClassArtTechClass plantTechClassDesignPartClassRelationQueryIn = null;
    		
        	// Both are set before CheckMandatoryValues runs. If that check fails, the method
        	// returns without any further message from this code.
        	this.BusinessObject = plantTechClassDesignPartClassRelation;
			this.Identifier = this.GetIdentifier(paramValues);
			
			
			if (!CheckMandatoryValues(paramValues))
				return;	

			String importTechClassArtClass_TechClassGuidFromFile = "";
			String importTechClassArtClass_ClassGuidFromFile = "";
			String importTechClassArtClass_ClassIdentifierFromFile = "";
			String importTechClassArtClass_TechClassIdentifierFromFile = "";
			
			
			// These locals keep the GUIDs from the file even after paramValues is rewritten below.
			// The two identifier locals stay empty unless the referenced object is found.
			importTechClassArtClass_TechClassGuidFromFile = ((Hashtable)paramValues["Instance"])["TechnicalClass"].ToString();
			importTechClassArtClass_ClassGuidFromFile = ((Hashtable)paramValues["Instance"])["Class"].ToString();
			
        	if (plantStandard != null)
			{
				double stdSq = plantStandard.StdSq.GetValue(0);
				
				#region Check if object exists
                // When the technical class is among the migration's instance objects, element 2 of
                // its stored array holds the PlantTechnicalClass, and its name replaces the GUID.
                // The instance hashtable is changed in place, so anything reading paramValues
                // afterwards, including AnalyseInstanceProperties, sees the name instead of the
                // GUID.
                if (this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.TechnicalClassDefinition, importTechClassArtClass_TechClassGuidFromFile, true))
                {
                	importTechClassArtClass_TechClassIdentifierFromFile = ((PlantTechnicalClass)((Array)migrationDriver.InstanceObjects[importTechClassArtClass_TechClassGuidFromFile]).GetValue(2)).TechnicalClass.GetValue();
                	((Hashtable)paramValues["Instance"])["TechnicalClass"] = importTechClassArtClass_TechClassIdentifierFromFile;
                }
                
                // Same resolution for the design-part class, using element 2 as a PlantClass.
                if (this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, importTechClassArtClass_ClassGuidFromFile, true))
                {
                	importTechClassArtClass_ClassIdentifierFromFile = ((PlantClass)((Array)migrationDriver.InstanceObjects[importTechClassArtClass_ClassGuidFromFile]).GetValue(2)).ClassName.GetValue();
                	((Hashtable)paramValues["Instance"])["Class"] = importTechClassArtClass_ClassIdentifierFromFile;
                }
                #endregion
                
				// Only when both references resolve are both identifiers filled, so the cache can
				// be searched by name directly. Otherwise
				// Analyze_ExistTechnicalClassDesignPartClassRelation resolves each side again and
				// keeps the raw value for a side it cannot resolve.
				if(this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.TechnicalClassDefinition, importTechClassArtClass_TechClassGuidFromFile, true) &&
				   this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, importTechClassArtClass_ClassGuidFromFile, true))
				{
					#region Exist in the db
					// When no cached relation is found, a query record is built from the standard
					// and the two names for the new-relation path. When one is found, the query
					// record is a clone of the cached row, and the else branch below runs
					// AnalyseInstanceProperties.
					plantTechClassDesignPartClassRelation = this.ExistTechnicalClassArtClassRelation(stdSq, importTechClassArtClass_ClassIdentifierFromFile, importTechClassArtClass_TechClassIdentifierFromFile);
					if (plantTechClassDesignPartClassRelation == null)
					{
						plantTechClassDesignPartClassRelationQueryIn = new PlantClassArtTechClass();

						plantTechClassDesignPartClassRelationQueryIn.StdSq.SetValue(stdSq);
						plantTechClassDesignPartClassRelationQueryIn.ClassName.SetValue(importTechClassArtClass_ClassIdentifierFromFile);
						plantTechClassDesignPartClassRelationQueryIn.TechnicalClass.SetValue(importTechClassArtClass_TechClassIdentifierFromFile);

					}
					else
					{
						plantTechClassDesignPartClassRelationQueryIn = (PlantClassArtTechClass)plantTechClassDesignPartClassRelation.Clone();
					}
					#endregion
				}	
				else
				{	
					
					plantTechClassDesignPartClassRelation = this.Analyze_ExistTechnicalClassDesignPartClassRelation(stdSq, importTechClassArtClass_TechClassGuidFromFile, importTechClassArtClass_ClassGuidFromFile, migrationDriver, ref plantTechClassDesignPartClassRelationQueryIn);
				}
				
				#region Create the object
				// With no existing relation, the new-relation message is raised first, and the
				// preparation then checks that the design-part class is in the class cache. A
				// missing class adds a warning with the exception's message. A class name of "%"
				// raises a plain Exception, which the empty catch swallows without any further
				// message.
				if (plantTechClassDesignPartClassRelation == null)
				{
					plantTechClassDesignPartClassRelation = new PlantClassArtTechClass();
					try
					{
						string plantStandardName = plantStandard.StdName.GetValue();
        				int line = 0;
        				string lineIdentifier = Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalClassDesignPartClassRelation.ToString());
        				// The message shows the class and technical-class values of the query
        				// record: names where resolution succeeded, raw file values otherwise.
        				this.OnAnalyzeImportStateMessage((AnalyzeMessageState)line, lineIdentifier, Translator.LoadString("TEXT_AI_NEW_CLASSTECHCLASS_IMPORTED", new string[]{Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalClassDesignPartClassRelation.ToString()), plantTechClassDesignPartClassRelationQueryIn.ClassName.GetValue(), plantTechClassDesignPartClassRelationQueryIn.TechnicalClass.GetValue()}));
						plantTechClassDesignPartClassRelation = this.Analyze_PrepairNewTechnicalClassObjClassRelation(plantTechClassDesignPartClassRelationQueryIn, plantStandardName);
					}
					catch (InvalidPlantClassException exc)
					{
						this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalClassDesignPartClassRelation.ToString()), exc.ExceptionMessage);
					}
					catch(InvalidTechnicalClassException exc)
					{
						this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalClassDesignPartClassRelation.ToString()), exc.ExceptionMessage);
					}
					catch(Exception)
					{
					}
				}
				#endregion
				else
				{
					// An existing relation is handed to AnalyseInstanceProperties together with
					// the rewritten paramValues, and the method ends there.
					AnalyseInstanceProperties(plantTechClassDesignPartClassRelation, paramValues, migrationDriver, AIBusinessObjectType.TechnicalClassDesignPartClassRelation);
					return;
				}
			}
			else
			{
				// Without a standard nothing is looked up. Two messages report the record's GUIDs,
				// once as an invalid reference and once as not imported.
				int line = 3;
				string lineIdentifier = Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalClassDesignPartClassRelation.ToString());
        		this.OnAnalyzeImportStateMessage((AnalyzeMessageState)line, lineIdentifier, "" + Translator.LoadString("TEXT_AI_CLASSTECHCLASS", new string[]{Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalClassDesignPartClassRelation.ToString()), importTechClassArtClass_ClassGuidFromFile, importTechClassArtClass_TechClassGuidFromFile}) + " : " + Translator.LoadString("TEXT_INVALID_BO_REF"));
				int line1 = 3;
				string lineIdentifier1 = Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalClassDesignPartClassRelation.ToString());
        		this.OnAnalyzeImportStateMessage((AnalyzeMessageState)line1, lineIdentifier1, "" + Translator.LoadString("TEXT_AI_CLASSTECHCLASS_NOT_IMPORT", new string[]{Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalClassDesignPartClassRelation.ToString()), importTechClassArtClass_ClassGuidFromFile, importTechClassArtClass_TechClassGuidFromFile}));
			}
        }
		/// <summary>
        /// Query for all technical class designpart class relations.
        /// </summary>
        /// <param name="standardSq">Standard sq</param>
       	public void QueryTechnicalClassArtClassRelations(double standardSq, Hashtable techClasses, Hashtable classes)
       	{
       		// Collects the names of all technical classes and classes from the two hashtables,
       		// where each value is an array whose element 2 is the record. It then queries every
       		// relation among them in the standard and copies the rows into the analysis cache,
       		// replacing any earlier cache. If both hashtables are empty, no name condition is
       		// added and the query is restricted by the standard alone.
       		StringCollection classNames = new StringCollection();
       		StringCollection techClassNames = new StringCollection();
       		this.techClassArtClassRelationsInAnalyzeImport = new PlantClassArtTechClassTable();
			IDictionaryEnumerator techEnumerator = techClasses.GetEnumerator();
			PlantTechnicalClass plantTechClassItem;
			while(techEnumerator.MoveNext())
			{
				plantTechClassItem = (PlantTechnicalClass)(((Array)techEnumerator.Value).GetValue(2));
				techClassNames.Add(plantTechClassItem.TechnicalClass.GetValue());
			}
			
			IDictionaryEnumerator classEnumerator = classes.GetEnumerator();
			PlantClass plantClassItem;
			
			while(classEnumerator.MoveNext())
			{
				plantClassItem = (PlantClass)(((Array)classEnumerator.Value).GetValue(2));
				classNames.Add(plantClassItem.ClassName.GetValue());
			}
			
			PlantClassArtTechClass plantTechClassDesignPartClassRelsQueryIn = this.QueryTechnicalClassDesignPartClassRelations(standardSq, classNames, techClassNames);
			PlantClassArtTechClassTable plantTechClassDesignPartClassRelationTab = this.QueryTechnicalClassArtClassRelations(plantTechClassDesignPartClassRelsQueryIn);
			
			for(int i = 0; i < plantTechClassDesignPartClassRelationTab.Rows.Count; i++)
			{
				PlantClassArtTechClass plantTechClassDesignPartClassRelation = (PlantClassArtTechClass)plantTechClassDesignPartClassRelationTab.Rows[i];
				this.techClassArtClassRelationsInAnalyzeImport.Add(plantTechClassDesignPartClassRelation);
			}					
       	}
       	/// <summary>
        /// Query for all classes.
        /// </summary>
        /// <param name="stdSQ">Standard sq</param>
       	public void QueryClassesForAnalyzeImport(double stdSQ, ArrayList techClassArtClassRels, MigrationDriver migrationDriver)
       	{
       		// Builds the class cache used by ExistPlantClass. Each record's Class reference is
       		// resolved to a class name through the migration driver where possible, and kept as
       		// given otherwise. The distinct names are then queried in pages of GetMaxRows. For
       		// example, 250 names with maxRows 100 give Ceiling(2.5) = 3 queries with skip 0, 100
       		// and 200. Each call replaces the cache.
       		this.classesNotExportedForImport = new PlantClassTable();
       		StringCollection classNames = new StringCollection();
       		// int.Parse throws a FormatException if GetMaxRows does not return a plain integer
       		// string.
       		int maxRows = int.Parse(this.GetMaxRows());
 			
 			Hashtable techClassArtClassRel = null;
 			// BusinessObject is set to an empty relation record before CheckObjectRefernceExists
 			// is called for each entry, as AnalyzeImport also does before its own checks.
 			this.BusinessObject = new PlantClassArtTechClass();
			for(int i = 0; i < techClassArtClassRels.Count;i++)
			{
				
				techClassArtClassRel = (Hashtable)techClassArtClassRels[i];
				string importTechClassArtClass_ClassGuidFromFile = ((Hashtable)techClassArtClassRel["Instance"])["Class"].ToString();
				string importTechClassArtClass_ClassIdentifierFromFile;
				
				if (this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, importTechClassArtClass_ClassGuidFromFile, true))
                {
                	importTechClassArtClass_ClassIdentifierFromFile = ((PlantClass)((Array)migrationDriver.InstanceObjects[importTechClassArtClass_ClassGuidFromFile]).GetValue(2)).ClassName.GetValue();
                }
                else
                {
                	importTechClassArtClass_ClassIdentifierFromFile = importTechClassArtClass_ClassGuidFromFile;
                }
				
				
				// StringCollection.Contains is a linear search, so each name appears once in the
				// list sent to the query.
				if(!classNames.Contains(importTechClassArtClass_ClassIdentifierFromFile))
				{
					classNames.Add(importTechClassArtClass_ClassIdentifierFromFile);
				}
			}	

			// With no names, no query runs and the cache stays empty but not null, so
			// ExistPlantClass then finds nothing.
			if (classNames.Count > 0)
			{
				double iters = System.Math.Ceiling((double)classNames.Count / (double)maxRows);
				for(int i = 0; i < iters; i++)
				{
					// Each page passes the full name list, maxRows and the skip count maxRows*i to
					// QueryPlantClasses, and the returned rows are appended to the cache.
					PlantClassTable plantDesignPartClassTab = migrationDriver.ClassDriver.QueryPlantClasses(stdSQ, classNames, maxRows, maxRows*i);
					
					for(int j = 0; j < plantDesignPartClassTab.Rows.Count; j++)
					{
						PlantClass plantDesignPartClass = (PlantClass)plantDesignPartClassTab.Rows[j];
						this.classesNotExportedForImport.Add(plantDesignPartClass);
					}
				}				
			}	
		}
       	
       	/// <summary>
        /// Set all aggregates in the view to the excluded state.
        /// </summary>       
        /// <param name="view">The view.</param>
        /// <returns>The view.</returns>
		private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
		{    		
			// Marks every Aggregate or Reference column of the view so its values are left out of
			// query results. The same view object is returned, which lets the caller cast it back
			// to its own type.
			foreach (ElredorDataColumn column in view.Columns)
			{    			    						
				if (column.Type.Equals(ElredorAttributeType.Aggregate) || column.Type.Equals(ElredorAttributeType.Reference))		
				{    					
					view[column.Name].ExcludeQueryResult();    				
				}    		
			}
			return view;    	
		}
		
		/// <summary>
        /// Get the identifier for LineItemInstance
        /// </summary>       
        /// <param name="paramValues">The paramValues hashtable from metadata.</param>
		private string GetIdentifier(Hashtable paramValues)
		{
			// Builds the display identifier for an import record from its TechnicalClass and Class
			// values. Both missing gives the record's GUID in brackets, one missing gives a
			// translated text naming the other, and both present gives a text naming both. All
			// results except the bracketed GUID start with a space.
			object importTechClassArtClass_TechClassGuidFromFile = ((Hashtable)paramValues["Instance"])["TechnicalClass"];
			object importTechClassArtClass_ClassGuidFromFile = ((Hashtable)paramValues["Instance"])["Class"];
			
			if(importTechClassArtClass_TechClassGuidFromFile == null && importTechClassArtClass_ClassGuidFromFile == null)
			{
				return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
			}
			if(importTechClassArtClass_TechClassGuidFromFile == null)
        	{
    			return " " + Translator.LoadString("TEXT_GETID_CLASS", new string[]{importTechClassArtClass_ClassGuidFromFile.ToString()});
			}
			if(importTechClassArtClass_ClassGuidFromFile == null)
			{
				return " " + Translator.LoadString("TEXT_GETID_ARTTECHSPEC_TECHCLASS", new string[]{importTechClassArtClass_TechClassGuidFromFile.ToString()}); 
			}
			
			return " " + Translator.LoadString("TEXT_GETID_TECHCLASSARTCLASSREL", new string[]{importTechClassArtClass_TechClassGuidFromFile.ToString(), importTechClassArtClass_ClassGuidFromFile.ToString()});
			
		}
		 /// <summary>
        /// Prepair new technical class for import.
        /// </summary>        
        /// <param name="plantTechnicalClassDesignPartClassRelation">The technical class designpart class relation.</param>
        /// <param name="standardName">The standard name.</param>
		private PlantClassArtTechClass Analyze_PrepairNewTechnicalClassObjClassRelation(PlantClassArtTechClass plantTechnicalClassDesignPartClassRelation, string standardName)
        {
        	// A class name of "%" throws a plain Exception. Any other name has to be in the class
        	// cache under the record's standard, or InvalidPlantClassException is thrown with the
        	// name and the standard name. On success the same record is returned unchanged; the
        	// technical class is not checked here.
        	if (plantTechnicalClassDesignPartClassRelation.ClassName.GetValue().Equals("%") == false)
        	{
	        	PlantClass plantClass = ExistPlantClass(plantTechnicalClassDesignPartClassRelation.StdSq.GetValue(0), plantTechnicalClassDesignPartClassRelation.ClassName.GetValue());
				if (plantClass == null)
					throw new InvalidPlantClassException(plantTechnicalClassDesignPartClassRelation.ClassName.GetValue(), standardName);
        	}
        	else
				throw new Exception();

			return plantTechnicalClassDesignPartClassRelation;
        }
		
		/// <summary>
		/// Analyze the designparts technical class relations.		
		/// </summary>		
		/// <param name="standardSq">Standard sq.</param>
		/// <param name="technicalClassGUID">The GUID of the technical class.</param>
		/// <param name="ClassGUID">The GUID of the class.</param>
		/// <param name="migrationDriver">The MigrationDriver.</param>
		/// <param name="plantTechClassDesignPartClassRelationQueryIn">Receives the query record.</param>
		/// <returns>The technical class relation if it already exists in db, otherwise null.</returns>
		private PlantClassArtTechClass Analyze_ExistTechnicalClassDesignPartClassRelation(double standardSq, string technicalClassGUID, string ClassGUID, MigrationDriver migrationDriver, ref PlantClassArtTechClass plantTechClassDesignPartClassRelationQueryIn)
		{
			// Resolves both GUIDs through migrationDriver.InstanceObjects. If an entry is not an
			// Array, or its element 2 is not of the expected type, the plain GUID is kept as the
			// name. The resolved record is cloned into the ref parameter before the cache lookup,
			// so the caller gets a query record even when null is returned.
			PlantTechnicalClass plantTechnicalClass = new PlantTechnicalClass();
			PlantClass plantClass = new PlantClass();
			PlantClassArtTechClass plantTechClassDesignPartClassRelation = new PlantClassArtTechClass();
			plantTechClassDesignPartClassRelation.StdSq.SetValue(standardSq);
			
			plantTechnicalClass = migrationDriver.InstanceObjects[technicalClassGUID] is Array ? ((Array)migrationDriver.InstanceObjects[technicalClassGUID]).GetValue(2) as PlantTechnicalClass : null;
			plantClass = migrationDriver.InstanceObjects[ClassGUID] is Array ? ((Array)migrationDriver.InstanceObjects[ClassGUID]).GetValue(2) as PlantClass : null;
			
			if (plantClass == null)
				plantTechClassDesignPartClassRelation.ClassName.SetValue(ClassGUID);
			else
			    plantTechClassDesignPartClassRelation.ClassName.SetValue(plantClass.ClassName.GetValue());
			    
			if (plantTechnicalClass == null)
				plantTechClassDesignPartClassRelation.TechnicalClass.SetValue(technicalClassGUID);
			else
				plantTechClassDesignPartClassRelation.TechnicalClass.SetValue(plantTechnicalClass.TechnicalClass.GetValue());
			    
			plantTechClassDesignPartClassRelationQueryIn = (PlantClassArtTechClass)plantTechClassDesignPartClassRelation.Clone();
			return this.ExistTechnicalClassArtClassRelation(standardSq, plantTechClassDesignPartClassRelation.ClassName.GetValue(), plantTechClassDesignPartClassRelation.TechnicalClass.GetValue());			
		}
		
		/// <summary>
		/// Query for all technical class designpart class relations.
		/// </summary>	
		/// <param name="stdSq">Standard sq</param>
		/// <param name="classes">Names of the designpart classes.</param>
        /// <param name="techClasses">Names of the tehnical classes.</param>
		private PlantClassArtTechClass QueryTechnicalClassDesignPartClassRelations(double stdSq, StringCollection classes, StringCollection techClasses)
		{
			// Builds a query record from two name lists: class names go into CLASSNAME IN
			// conditions, technical-class names into TECHNICAL_CLASS IN conditions, and STD_SQ has
			// to equal stdSq. Lists longer than AIConstants.MAXROWSINCONDITION are split into
			// chunks of that size. A null list gives null, and an empty list adds no name
			// condition.
			PlantClassArtTechClass plantTechClassDesignPartClassRelationQuery = new PlantClassArtTechClass();
			
			if (classes == null || techClasses==null) return null;

			string[] designpartClassArray = new string[classes.Count];
			string[] techClassArray = new string[techClasses.Count];
			for (int i = 0; i<classes.Count; i++)
				designpartClassArray[i] = classes[i].ToString();
			for (int i = 0; i<techClasses.Count; i++)
				techClassArray[i] = techClasses[i].ToString();
		
			int maxConditions = 0;
			ArrayList conditions = new ArrayList();
			ArrayList tempStringCol = new ArrayList();
			ArrayList fullList = new ArrayList();
			int conditionCounter = 0;
			// maxConditions counts the full chunks, and one more condition is added for any
			// remainder. With a limit of 1000, for instance, 2500 names give chunks of 1000, 1000
			// and 500, while 2000 names give two chunks and no remainder condition.
			if (designpartClassArray.Length != 0 && designpartClassArray.Length > AIConstants.MAXROWSINCONDITION)
			{
				maxConditions = designpartClassArray.Length / AIConstants.MAXROWSINCONDITION;
				fullList.AddRange(designpartClassArray);
				for (int i = 1; i <= maxConditions; i++) 
				{	
					tempStringCol = fullList.GetRange(conditionCounter, AIConstants.MAXROWSINCONDITION);
					conditions.Add(new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, tempStringCol.ToArray(typeof(string))));	
					conditionCounter = conditionCounter + AIConstants.MAXROWSINCONDITION;
				}								
				if (maxConditions * AIConstants.MAXROWSINCONDITION < designpartClassArray.Length)
				{
					tempStringCol = fullList.GetRange(conditionCounter, fullList.Count - maxConditions * AIConstants.MAXROWSINCONDITION);
					conditions.Add(new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, tempStringCol.ToArray(typeof(string))));	
				}			
			}
			
			if (designpartClassArray.Length != 0)
			{
				// Chunked class conditions are added with the Or category, whereas a single list
				// within the limit is added as one condition with the default category.
				if (maxConditions != 0)
				{
					foreach(ElredorSimpleCondition value in conditions)
					{
						plantTechClassDesignPartClassRelationQuery.AddCondition(value, ElredorConditionCategoryType.Or);
					}
				}
				else
				{
					ElredorSimpleCondition conditionDesignPartClasses = new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, designpartClassArray);		
					plantTechClassDesignPartClassRelationQuery.AddCondition(conditionDesignPartClasses);
				}
			}
			
			// The working lists and counters are reset so the technical-class chunks start again
			// from position 0.
			maxConditions = 0;
			conditions.Clear();
			tempStringCol.Clear();
			fullList.Clear();
			conditionCounter = 0;
			if (techClassArray.Length != 0 && techClassArray.Length > AIConstants.MAXROWSINCONDITION)
			{
				maxConditions = techClassArray.Length / AIConstants.MAXROWSINCONDITION;
				fullList.AddRange(techClassArray);
				for (int i = 1; i <= maxConditions; i++) 
				{	
					tempStringCol = fullList.GetRange(conditionCounter, AIConstants.MAXROWSINCONDITION);
					conditions.Add(new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, tempStringCol.ToArray(typeof(string))));	
					conditionCounter = conditionCounter + AIConstants.MAXROWSINCONDITION;
				}								
				if (maxConditions * AIConstants.MAXROWSINCONDITION < techClassArray.Length)
				{
					tempStringCol = fullList.GetRange(conditionCounter, fullList.Count - maxConditions * AIConstants.MAXROWSINCONDITION);
					conditions.Add(new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, tempStringCol.ToArray(typeof(string))));	
				}
			}			
			
			if (techClassArray.Length != 0)
			{
				// For technical classes, both the chunked conditions and the single condition are
				// added with the Or category.
				if (maxConditions != 0)
				{
					foreach(ElredorSimpleCondition value in conditions)
					{
						plantTechClassDesignPartClassRelationQuery.AddCondition(value, ElredorConditionCategoryType.Or);
					}				
				}
				else
				{
					ElredorSimpleCondition conditionTechClasses = new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, techClassArray);	
					plantTechClassDesignPartClassRelationQuery.AddCondition(conditionTechClasses, ElredorConditionCategoryType.Or);
				}
			}
			
			// The standard condition is added last with the default category.
			ElredorCondition conditionStandard = new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["STD_SQ"], ElredorConditionOperatorType.Equal, stdSq);
			plantTechClassDesignPartClassRelationQuery.AddCondition(conditionStandard);

			
			return plantTechClassDesignPartClassRelationQuery;
		}
		
		#endregion
		#region Internal methods

		/// <summary>
		/// Gets the number of objects in the EAM|PlantTechClassArtClassRelation entity.
		/// </summary>
		/// <returns>The number of objects.</returns>
		internal long Count()
		{
			// Counts all rows of PLANT_CLASS_ART_TECH_CLASS through the inherited CountExecute
			// with no condition.
			return CountExecute("PLANT_CLASS_ART_TECH_CLASS", null);
		}
		
		/// <summary>
		/// Gets the number of objects in the EAM|PlantTechClassArtClassRelation entity.
		/// </summary>
		/// <param name="condition">The condition used for the query.</param>
		/// <returns>The number of objects.</returns>
		internal long Count(string condition)
		{     
			// The same count, restricted by the given condition string, which is passed through
			// unchanged.
			return CountExecute("PLANT_CLASS_ART_TECH_CLASS", condition);
		}

        /// <summary>
		/// Gets the number of technical class designpart class relations for the given classes.
		/// </summary>         
		internal long Count(double stdSq, ElredorDataTable techClassTab, ElredorDataTable classTab)
		{            
			// Counts by running the full relation query and taking its row count. If either input
			// table is empty, GetQueryRecord returns null and the result is 0 without any query.
			PlantClassArtTechClass plantTechClassDesignPartClassRelsQueryIn = this.GetQueryRecord(stdSq, techClassTab, classTab);
			PlantClassArtTechClassTable plantTechClassDesignPartClassRelationTab = plantTechClassDesignPartClassRelsQueryIn != null ?
			                                                                                 this.QueryTechnicalClassArtClassRelations(plantTechClassDesignPartClassRelsQueryIn) : null;
			if (plantTechClassDesignPartClassRelationTab != null)
			{
				return plantTechClassDesignPartClassRelationTab.Count;
			}
			return 0;
		}
		
		/// <summary>
		/// Same condition layout as QueryTechnicalClassDesignPartClassRelations, with names read
		/// from the CLASS column of classTab and the TECHNICAL_CLASS column of techClassTab. Unlike
		/// that method, it returns null when either table is empty, so it never produces a query
		/// restricted only by the standard.
		/// </summary>
		private PlantClassArtTechClass GetQueryRecord(double stdSq, ElredorDataTable techClassTab, ElredorDataTable classTab)
		{
			PlantClassArtTechClass plantTechClassDesignPartClassRelationQuery = new PlantClassArtTechClass();
			
			if (classTab.Count == 0 || techClassTab.Count == 0) return null;

			string[] designpartClassArray = new string[classTab.Count];
			string[] techClassArray = new string[techClassTab.Count];
			for (int i=0; i<classTab.Count; i++)
			{
				// The column is looked up on each row, and its value for that row is converted to
				// a string.
				ElredorDataColumn plantClassName = classTab.Rows[i].Columns["CLASS"];
				designpartClassArray[i] = plantClassName.GetValue(classTab.Rows[i]).ToString();
			}
			for (int i=0; i<techClassTab.Count; i++)
			{
				ElredorDataColumn plantTechClassName = techClassTab.Rows[i].Columns["TECHNICAL_CLASS"];
				techClassArray[i] = plantTechClassName.GetValue(techClassTab.Rows[i]).ToString();
			}

			int maxConditions = 0;
			ArrayList conditions = new ArrayList();
			ArrayList tempStringCol = new ArrayList();
			ArrayList fullList = new ArrayList();
			int conditionCounter = 0;
			if (designpartClassArray.Length != 0 && designpartClassArray.Length > AIConstants.MAXROWSINCONDITION)
			{
				maxConditions = designpartClassArray.Length / AIConstants.MAXROWSINCONDITION;
				fullList.AddRange(designpartClassArray);
				for (int i = 1; i <= maxConditions; i++) 
				{	
					tempStringCol = fullList.GetRange(conditionCounter, AIConstants.MAXROWSINCONDITION);
					conditions.Add(new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, tempStringCol.ToArray(typeof(string))));	
					conditionCounter = conditionCounter + AIConstants.MAXROWSINCONDITION;
				}								
				if (maxConditions * AIConstants.MAXROWSINCONDITION < designpartClassArray.Length)
				{
					tempStringCol = fullList.GetRange(conditionCounter, fullList.Count - maxConditions * AIConstants.MAXROWSINCONDITION);
					conditions.Add(new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, tempStringCol.ToArray(typeof(string))));	
				}			
			}
			
			if (designpartClassArray.Length != 0)
			{
				if (maxConditions != 0)
				{
					foreach(ElredorSimpleCondition value in conditions)
					{
						plantTechClassDesignPartClassRelationQuery.AddCondition(value, ElredorConditionCategoryType.Or);
					}
				}
				else
				{
					ElredorSimpleCondition conditionDesignPartClasses = new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, designpartClassArray);		
					plantTechClassDesignPartClassRelationQuery.AddCondition(conditionDesignPartClasses);
				}
			}
			
			maxConditions = 0;
			conditions.Clear();
			tempStringCol.Clear();
			fullList.Clear();
			conditionCounter = 0;
			if (techClassArray.Length != 0 && techClassArray.Length > AIConstants.MAXROWSINCONDITION)
			{
				maxConditions = techClassArray.Length / AIConstants.MAXROWSINCONDITION;
				fullList.AddRange(techClassArray);
				for (int i = 1; i <= maxConditions; i++) 
				{	
					tempStringCol = fullList.GetRange(conditionCounter, AIConstants.MAXROWSINCONDITION);
					conditions.Add(new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, tempStringCol.ToArray(typeof(string))));	
					conditionCounter = conditionCounter + AIConstants.MAXROWSINCONDITION;
				}								
				if (maxConditions * AIConstants.MAXROWSINCONDITION < techClassArray.Length)
				{
					tempStringCol = fullList.GetRange(conditionCounter, fullList.Count - maxConditions * AIConstants.MAXROWSINCONDITION);
					conditions.Add(new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, tempStringCol.ToArray(typeof(string))));	
				}
			}			
			
			if (techClassArray.Length != 0)
			{
				if (maxConditions != 0)
				{
					foreach(ElredorSimpleCondition value in conditions)
					{
						plantTechClassDesignPartClassRelationQuery.AddCondition(value, ElredorConditionCategoryType.Or);
					}				
				}
				else
				{
					ElredorSimpleCondition conditionTechClasses = new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, techClassArray);	
					plantTechClassDesignPartClassRelationQuery.AddCondition(conditionTechClasses, ElredorConditionCategoryType.Or);
				}
			}
			
			ElredorCondition conditionStandard = new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["STD_SQ"], ElredorConditionOperatorType.Equal, stdSq);
			plantTechClassDesignPartClassRelationQuery.AddCondition(conditionStandard);

			
			return plantTechClassDesignPartClassRelationQuery;
		}
		
		/// <summary>
        /// Gets a PlantTechClassArtClassRelation row in a PlantTechClassArtTechClassTable containing all technical class designpart class relations.
        /// </summary>       
        /// <param name="serializer">The serializer.</param>
        /// <param name="plantStandard">The plant standard.</param>
        /// <param name="classes">The designpart class instances.</param>
        /// <param name="techClasses">The technical class instances.</param>
		private PlantClassArtTechClass GetQueryRecord(DatabaseSerialization serializer, PlantStandard plantStandard, BusinessObjectInstance[] classes, BusinessObjectInstance[] techClasses)
		{
			// Serializer variant: names come from the Tag of each instance, which has to hold a
			// PlantClass or a PlantTechnicalClass, and the sequence number comes from
			// plantStandard. Null arrays give null. Empty arrays give a record with no name
			// condition, so the query then covers every relation of the standard.
			PlantClassArtTechClass plantTechClassDesignPartClassRelationQuery = new PlantClassArtTechClass();
			
			if (classes == null || techClasses==null) return null;

			PlantClass plantClass;
			PlantTechnicalClass plantTechClass;
			string[] designpartClassArray = new string[classes.Length];
			string[] techClassArray = new string[techClasses.Length];
			for (int i = 0; i<classes.Length; i++)
			{
				plantClass = (PlantClass)classes[i].Tag;			
				designpartClassArray[i] = plantClass.ClassName.GetValue();
			}
			for (int i = 0; i<techClasses.Length; i++)
			{
				plantTechClass = (PlantTechnicalClass)techClasses[i].Tag;			
				techClassArray[i] = plantTechClass.TechnicalClass.GetValue();
			}
		
			int maxConditions = 0;
			ArrayList conditions = new ArrayList();
			ArrayList tempStringCol = new ArrayList();
			ArrayList fullList = new ArrayList();
			int conditionCounter = 0;
			if (designpartClassArray.Length != 0 && designpartClassArray.Length > AIConstants.MAXROWSINCONDITION)
			{
				maxConditions = designpartClassArray.Length / AIConstants.MAXROWSINCONDITION;
				fullList.AddRange(designpartClassArray);
				for (int i = 1; i <= maxConditions; i++) 
				{	
					tempStringCol = fullList.GetRange(conditionCounter, AIConstants.MAXROWSINCONDITION);
					conditions.Add(new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, tempStringCol.ToArray(typeof(string))));	
					conditionCounter = conditionCounter + AIConstants.MAXROWSINCONDITION;
				}								
				if (maxConditions * AIConstants.MAXROWSINCONDITION < designpartClassArray.Length)
				{
					tempStringCol = fullList.GetRange(conditionCounter, fullList.Count - maxConditions * AIConstants.MAXROWSINCONDITION);
					conditions.Add(new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, tempStringCol.ToArray(typeof(string))));	
				}			
			}
			
			if (designpartClassArray.Length != 0)
			{
				if (maxConditions != 0)
				{
					foreach(ElredorSimpleCondition value in conditions)
					{
						plantTechClassDesignPartClassRelationQuery.AddCondition(value, ElredorConditionCategoryType.Or);
					}
				}
				else
				{
					ElredorSimpleCondition conditionDesignPartClasses = new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, designpartClassArray);		
					plantTechClassDesignPartClassRelationQuery.AddCondition(conditionDesignPartClasses);
				}
			}
			
			maxConditions = 0;
			conditions.Clear();
			tempStringCol.Clear();
			fullList.Clear();
			conditionCounter = 0;
			if (techClassArray.Length != 0 && techClassArray.Length > AIConstants.MAXROWSINCONDITION)
			{
				maxConditions = techClassArray.Length / AIConstants.MAXROWSINCONDITION;
				fullList.AddRange(techClassArray);
				for (int i = 1; i <= maxConditions; i++) 
				{	
					tempStringCol = fullList.GetRange(conditionCounter, AIConstants.MAXROWSINCONDITION);
					conditions.Add(new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, tempStringCol.ToArray(typeof(string))));	
					conditionCounter = conditionCounter + AIConstants.MAXROWSINCONDITION;
				}								
				if (maxConditions * AIConstants.MAXROWSINCONDITION < techClassArray.Length)
				{
					tempStringCol = fullList.GetRange(conditionCounter, fullList.Count - maxConditions * AIConstants.MAXROWSINCONDITION);
					conditions.Add(new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, tempStringCol.ToArray(typeof(string))));	
				}
			}			
			
			if (techClassArray.Length != 0)
			{
				if (maxConditions != 0)
				{
					foreach(ElredorSimpleCondition value in conditions)
					{
						plantTechClassDesignPartClassRelationQuery.AddCondition(value, ElredorConditionCategoryType.Or);
					}				
				}
				else
				{
					ElredorSimpleCondition conditionTechClasses = new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, techClassArray);	
					plantTechClassDesignPartClassRelationQuery.AddCondition(conditionTechClasses, ElredorConditionCategoryType.Or);
				}
			}
			
			ElredorCondition conditionStandard = new ElredorSimpleCondition(plantTechClassDesignPartClassRelationQuery.Columns["STD_SQ"], ElredorConditionOperatorType.Equal, plantStandard.StdSq.GetValue(0));
			plantTechClassDesignPartClassRelationQuery.AddCondition(conditionStandard);

			
			return plantTechClassDesignPartClassRelationQuery;
		}
				
		/// <summary>
        /// Gets a PlantTechClassArtClassRelation row in a PlantTechClassArtTechClassTable containing all technical class designpart class relations.
        /// </summary>       
        /// <param name="standardSequence">The number of the PlantStandard.</param>
		internal PlantClassArtTechClassTable QueryTechnicalClassArtClassRelations(double standardSequence)
		{
			// Only the standard sequence is set on the query record, so every relation of that
			// standard is returned, using the driver's Options.
			PlantClassArtTechClass plantTechClassDesignPartClassRelationQuery = new PlantClassArtTechClass();
			plantTechClassDesignPartClassRelationQuery.StdSq.SetValue(standardSequence);
			return this.technicalClassArtClassRelationManagement.QueryPlantClassArtTechClass(plantTechClassDesignPartClassRelationQuery, this.Options);
		}
		
		
		/// <summary>
        /// Gets a PlantTechClassArtClassRelation row in a PlantTechClassArtTechClassTable.
        /// </summary>       
        /// <param name="standardSequence">The number of the PlantStandard.</param>
		/// <param name="maxRows">The Max rows.</param>
		/// <param name="skipRows">The Skip rows.</param>
		internal PlantClassArtTechClassTable QueryTechnicalClassArtClassRelations(double standardSequence, int maxRows, int skipRows)
		{
			// Aggregate and reference columns are excluded before the standard is set, so each
			// page carries only plain column values.
			PlantClassArtTechClass plantTechClassDesignPartClassRelationQuery = new PlantClassArtTechClass();
			plantTechClassDesignPartClassRelationQuery = (PlantClassArtTechClass)this.excludeAllAggregates(plantTechClassDesignPartClassRelationQuery);
			plantTechClassDesignPartClassRelationQuery.StdSq.SetValue(standardSequence);
			// Paging is applied on the server through ElredorQueryOptions(maxRows, skipRows).
			return this.technicalClassArtClassRelationManagement.QueryPlantClassArtTechClass(plantTechClassDesignPartClassRelationQuery, new ElredorQueryOptions(maxRows, skipRows));
		}
		/// <summary>
        /// Gets a PlantTechClassArtTechClassTable containing all technical class designpart class relations.
        /// </summary>
        /// <param name="plantTechnicalClassDesignPartClassRelation">The query record.</param>
		internal PlantClassArtTechClassTable QueryTechnicalClassArtClassRelations(PlantClassArtTechClass plantTechnicalClassDesignPartClassRelation)
		{
			// Runs the given query record unchanged with the driver's Options; callers in this
			// class pass records built by the condition builders above.
			return this.technicalClassArtClassRelationManagement.QueryPlantClassArtTechClass(plantTechnicalClassDesignPartClassRelation, this.Options);
		}
		#endregion
		
		#region Analyze and deserialization methods
		
		/// <summary>
        /// Saves the plant technical class on a class
        /// </summary>
        /// <param name="plantTechnicalClassArtClassRelation">The plant technical class art class relation.</param>        
        /// <returns>True if the save is successful, False if failure.</returns>        
		private bool SaveTechnicalClassArtClassRelation(PlantClassArtTechClass plantTechnicalClassArtClassRelation)
		{
			// Saves one relation through the management interface, which takes the record by
			// reference. On failure a warning is logged with only the first line of the inner
			// exception's message, and false is returned.
			try
			{
				this.technicalClassArtClassRelationManagement.SavePlantClassArtTechClass(ref plantTechnicalClassArtClassRelation);
			}
			catch(Exception e)
			{
				LogManager.Instance().LogWarning(LogFlow.ActivityRun, LogType.CustomMessage, Translator.LoadString("AIBOType.TechnicalClassDesignPartClassRelation"), e.InnerException.Message.Split('\n')[0]);
				return false;
			}
			return true;	
		}
		/// <summary>
		/// Checks if a technical class relation already exist in db.		
		/// </summary>		
		/// <param name="standardSq">Standard sq.</param>
		/// <param name="className">The name of the designpart class.</param>
		/// <param name="techClass">The name of the technical class.</param>
		/// <returns>The technical class relation if it already exists in db, otherwise null.</returns>
		private PlantClassArtTechClass ExistTechnicalClassArtClassRelation(double standardSq, string className, string techClass)
		{
			// Searches the analysis cache by standard sequence, class name and technical-class
			// name with exact matching, returning the first match. While the cache is null it
			// returns null, so every relation is treated as new.
			if(this.techClassArtClassRelationsInAnalyzeImport != null)
	    	{
	    		foreach (PlantClassArtTechClass plantTechnicalClassDesignPartClassRelation in this.techClassArtClassRelationsInAnalyzeImport.Rows)
		    	{
			    	if (plantTechnicalClassDesignPartClassRelation.StdSq.GetValue(0).Equals(standardSq) && 
			    	    plantTechnicalClassDesignPartClassRelation.ClassName.GetValue().Equals(className) &&
			    	    plantTechnicalClassDesignPartClassRelation.TechnicalClass.GetValue().Equals(techClass))
		    		{
		    			return plantTechnicalClassDesignPartClassRelation;
		    		}    		
		    	}
	    	}
			return null;
		}
		
		/// <summary>
		/// Checks if a plant class exist in db.		
		/// </summary>		
		/// <param name="stdSq">Standard sq.</param>
		/// <param name="className">The name of the designpart class.</param>
		/// <returns>The plant class if it already exists in db, otherwise null.</returns>
		private PlantClass ExistPlantClass(double stdSq, string className)
		{
			// Searches the class cache by standard sequence and exact class name, returning the
			// first match or null.
			foreach (PlantClass plantClass in this.classesNotExportedForImport.Rows)
			{
				if (plantClass.StdSq.GetValue(0).Equals(stdSq) && plantClass.ClassName.GetValue().Equals(className))
				{
					return plantClass;
				}    		
			}
			    	
			return null;
		}
		#endregion
		
		#region Public properties

		/// <summary>
		/// Exposes the analysis cache. It is null until
		/// QueryTechnicalClassArtClassRelations(double, Hashtable, Hashtable) has run, and each run
		/// replaces the table.
		/// </summary>
		public PlantClassArtTechClassTable TechClassArtClassRelationsInAnalyzeImport
		{
			get
			{
				if (techClassArtClassRelationsInAnalyzeImport != null)
					return techClassArtClassRelationsInAnalyzeImport;
				return null;
			}
		}
		#endregion
	}
}
