/*
 * Moves plant class object key model records between the server management interface and business
 * object instances, for export, import and import analysis. Serialize pages through the stored
 * records of the current standard and turns each into an instance linked to the standard and its
 * key label model. Deserialize walks the imported instances page by page, builds a record for
 * each, posts each page to the server, then maps the returned rows back onto the instances through
 * a key-to-index table. AnalyzeImport reads two cached tables that QueryClassObjectKeyModels and
 * QueryClassesForAnalyzeImport fill beforehand; while a cache is null, lookups against it return
 * null.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.CommonControls;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.Instance.Serialization;

namespace Weltador.Application.PlantDesign.Driver
{
    public class ClassObjectKeyModelDriver : DriverBase
    {
        /// <summary>
        /// Built in the constructor from ActivityContext; its only use here is supplying
        /// classObjectKeyModelManagement, which performs every query, import and save.
        /// </summary>
        private ServerInterface						serverInterface;
		private IPlantClassObjKeyModelManagement	classObjectKeyModelManagement;
		/// <summary>
		/// Cache filled by QueryClassObjectKeyModels and read by ExistClassObjKeyModel and the
		/// ClassObjKeyModelInAnalyzeImport property; each call replaces it with a fresh table.
		/// </summary>
		private PlantClassObjKeyModelTable			classObjKeyModelInAnalyzeImport;
		/// <summary>
		/// Cache filled by QueryClassesForAnalyzeImport and read by ExistPlantClass; when a class
		/// is absent from it, Analyze_PrepairNewClassObjectKeyModels throws
		/// InvalidPlantClassException.
		/// </summary>
		private PlantClassTable						classesNotExportedForImport;


		/// <param name="Connection"></param>
		internal ClassObjectKeyModelDriver(ElredorConnection Connection) : base(Connection)
		{
			serverInterface = new ServerInterface(ActivityContext);
			classObjectKeyModelManagement = serverInterface.PlantClassObjKeyModelManagement;
		}

	
        #region Serialization methods

        /// <summary>
        /// Returns false without adding anything when ExportBusinessObject rejects "ObjectIDModel"
        /// for the job, otherwise true after every page has been added to businessObjectManager.
        /// </summary>
        internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {		        
			// Checking Abort
			serializer.OnCheckingAbort();

			//Export the check box status for the Bo
			if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "ObjectIDModel"))
				return false;
			// Progress is reported under ObjectIDModel, while the instances themselves are built
			// from the ClassObjectKeyModel schema entry.
			serializer.OnSerializationProgress(AIBusinessObjectType.ObjectIDModel);
			
			PlantStandard standard						 = ((PlantStandard)serializer.StandardInstance.Tag);
			AIBusinessObject aiBObject					 = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.ClassObjectKeyModel];
			BusinessObjectInstance businessObjectInstance;

			// The page setup takes its total from Count(), which passes no condition, while each
			// page query below filters by the standard's StdSq.
			InitializeDevidedQuery(serializer,Count());
			for (int i = 0; i < DevideQueryIn; i++)
			{
				// Each page asks the server for at most MaxRows records of this standard after
				// skipping SkipRows(i) of them.
				PlantClassObjKeyModelTable plantClassObjKeyModelTable = QueryClassObjectKeyModels(standard.StdSq.GetValue(0), MaxRows, SkipRows(i));

				foreach (PlantClassObjKeyModel plantClassObjKeyModel in plantClassObjKeyModelTable.Rows)
				{ 
					businessObjectInstance = new BusinessObjectInstance(aiBObject); 
					InitializeColumnProperties(businessObjectInstance, plantClassObjKeyModel);

					businessObjectInstance.Properties["Standard"].Value		   = serializer.StandardInstance.BusinessObjectID;
					// The key label model reference is resolved through the serializer's ModelSq
					// lookup, using the record's first ModelSq value as a string key.
					businessObjectInstance.Properties["KeyLabelModel"].Value   = serializer.FindInstance(serializer.KeyLabelModelsByModelSq, plantClassObjKeyModel.ModelSq.GetValue(0).ToString());
					
					businessObjectManager.BusinessObjects.Add(businessObjectInstance);
				}

			}
			// Closes the paging started by InitializeDevidedQuery; it must run after the loop has
			// finished.
			FinalizeDevidedQuery();


			return true;
        }

  #endregion Serialization methods

		#region Deserialization methods

		/// <summary>
		/// Returns false if the import box is unchecked, or if there are no ClassObjectKeyModel
		/// instances or no standard instance; otherwise true. It returns false as soon as a page's
		/// server import throws, so later pages are skipped.
		/// </summary>
		internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			// Checking Abort
			serializer.OnCheckingAbort();

			//Imported the check box status for the Bo
			if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "ObjectIDModel", "IMPORT"))
			{
				return false;
			}
			BusinessObjectInstance[] models = businessObjectManager.BusinessObjects[AIBusinessObjectType.ClassObjectKeyModel];

			if (models == null) return false;

			serializer.OnSerializationProgress(AIBusinessObjectType.ObjectIDModel);
			BusinessObjectInstance standardInstance   = serializer.StandardInstance;

			if (standardInstance == null) return false;
			PlantStandard standard = (PlantStandard)standardInstance.Tag;

			// The standard's first StdSq value is stamped onto every record built below, whatever
			// standard the instance originally named.
			double stdSeq = standard.StdSq.GetValue(0);
		
			serializer.OnSubSerializationStart(models.Length);
            BusinessObjectInstance businessObjectInstance;
			PlantClassObjKeyModelTable plantClassObjKeyModelsPosted = null;
			// Maps "StdSq-ClassName" to the record's index j in models. It is cleared for each
			// page, so duplicates are only caught within the same page.
			Hashtable classObjKeyModelsPosting = new Hashtable();

			InitializeDevidedQuery(serializer, models.Length);
			for (int i =0; i < DevideQueryIn; i++)
			{
				serializer.OnSubSerializationProgress(AIBusinessObjectType.ObjectIDModel);
				ArrayList classObjModels      = new ArrayList();
				classObjKeyModelsPosting.Clear();
				plantClassObjKeyModelsPosted = new PlantClassObjKeyModelTable();

				// Page bounds example: with MaxRows 100 and 250 models over three pages, i=0
				// covers 0..99, i=1 covers 100..199, and the last page is widened to the array
				// length, covering 200..249.
				int numberOfItems = serializer.MaxRows * (i + 1);
			
				if (i.Equals(DevideQueryIn - 1))
					numberOfItems = models.Length;

				for (int j=serializer.MaxRows * i ; j < numberOfItems;j++)
				{
					businessObjectInstance = (BusinessObjectInstance) models[j];
					businessObjectInstance.Properties["Standard"].Value = standardInstance.BusinessObjectID;
					// The instance's KeyLabelModel property text is used as a key into the
					// manager's collection; the resolved instance's Tag must hold a
					// PlantKeyLabelModel.
					BusinessObjectInstance boInstanceforKeyLabelModel   = businessObjectManager.BusinessObjects[(String)businessObjectInstance.Properties["KeyLabelModel"].ToString()];
					PlantKeyLabelModel keyLabelModel   = (boInstanceforKeyLabelModel != null) ? (PlantKeyLabelModel)boInstanceforKeyLabelModel.Tag : null;

					if (keyLabelModel != null) 
					{
						PlantClassObjKeyModel plantClassObjKeyModel = new PlantClassObjKeyModel();
						InitializeEntity(plantClassObjKeyModel, businessObjectInstance);
						plantClassObjKeyModel.StdSq.SetValue(stdSeq);
						plantClassObjKeyModel.ModelSq.SetValue(keyLabelModel.ModelSq.GetValue(0));
						// Only the first record for a given standard and class name in a page is
						// posted; later ones are logged as already added and marked as import
						// errors.
						if (!classObjKeyModelsPosting.Contains(plantClassObjKeyModel.StdSq.GetValue(0) + "-" + plantClassObjKeyModel.ClassName.GetValue()))
						{
							plantClassObjKeyModelsPosted.Add(plantClassObjKeyModel);
							// Appended in step with plantClassObjKeyModelsPosted, so position k
							// here describes the k-th posted row. Log records are matched to it by
							// parsing LogID as an index.
							classObjModels.Add(plantClassObjKeyModel.StdSq.GetValue(0)  + "AIIMIMPKEYSEP" + plantClassObjKeyModel.ClassName.GetValue()  + "AIIMIMPKEYSEP" + keyLabelModel.ModelName.GetValue());
							classObjKeyModelsPosting.Add(plantClassObjKeyModel.StdSq.GetValue(0) + "-" + plantClassObjKeyModel.ClassName.GetValue(),j);
						}
						else
						{
							LogManager.Instance().LogWarning(LogFlow.Import, LogType.Progress, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("BusinessObjectType.ObjectIDModel"), (plantClassObjKeyModel.StdSq.GetValue(0) + "-" + plantClassObjKeyModel.ClassName.GetValue())));
							businessObjectInstance.ImportState = AIBusinessObjectImportState.AIImportError;
						}
					}
					else
					{
						// With no resolvable key label model the record is not posted at all; the
						// instance is marked as an error and a warning names its Class.
						businessObjectInstance.ImportState = AIBusinessObjectImportState.AIImportError;
						LogManager.Instance().LogWarning(LogFlow.Import, LogType.Progress, Translator.LoadString("TEXT_CLASS_OBJ_KEYLABELMODEL"), Translator.LoadString("TEXT_LOG_MISSING_KEYLABELMODEL", businessObjectInstance.Properties["Class"].ToString()));
					}	             
				}

				PlantClassObjKeyModelTable classObjKeyModelResults = null;
				LogTable _logTable = new LogTable();
				try
				{
					//Posting the internal table PlantClassObjKeyModelTable to the server
					classObjectKeyModelManagement.ImportClassObjKeyModels(ref plantClassObjKeyModelsPosted, ref _logTable);
				}
				catch (Exception ex)
				{
					LogManager.Instance().LogError(LogFlow.Import, LogType.Progress, ex);
					return false;
				}
				classObjKeyModelResults = plantClassObjKeyModelsPosted;

				foreach (Weltador.Application.PlantDesignManagement.Log logRecord in _logTable)
				{
					// Log records with an empty message are skipped; the rest are logged as errors
					// with a display key built from the matching classObjModels entry.
					if (!logRecord.Message.GetValue().Equals(""))
					{
						LogManager.Instance().LogError(LogFlow.Import, LogType.Progress, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN",(Translator.LoadString("AIBOType.ClassObjectKeyModel")), GetDisplayKeyValue(AIBusinessObjectType.ObjectIDModel, classObjModels[int.Parse(logRecord.LogID.GetValue())].ToString())), new Exception(logRecord.Message.GetValue()));
					}

				}

				if (classObjKeyModelResults != null)
				{
					// Fetched with the same type key as models, so the indexes stored in
					// classObjKeyModelsPosting point into this array.
					BusinessObjectInstance[] classObjKeylabelModelInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.ClassObjectKeyModel];
					for (int j=0; j<classObjKeyModelResults.Count;j++)
					{
						PlantClassObjKeyModel classObjKeyModeleRecord = classObjKeyModelResults[j];
						int index;
						try
						{
							// An unknown key yields null from the Hashtable, and unboxing null to
							// int throws; the catch logs the row as having a missing value and
							// moves on to the next row.
							index = (int)classObjKeyModelsPosting[classObjKeyModeleRecord.StdSq.GetValue(0) + "-" + classObjKeyModeleRecord.ClassName.GetValue()];
						}
						catch (Exception)
						{
							LogManager.Instance().LogError(LogFlow.Import, LogType.Progress, Translator.LoadString("TEXT_ERROR_BO_IMPORT",Translator.LoadString("BusinessObjectType.ObjectIDModel"), (classObjKeyModeleRecord.StdSq.GetValue(0) + "-" + classObjKeyModeleRecord.ClassName.GetValue())), new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL",Translator.LoadString("BusinessObjectType.ObjectIDModel"))));
							continue; 
						}
						BusinessObjectInstance classObjKeyModelinstance = classObjKeylabelModelInstances[index];

						// Added rows mark the instance as imported and store the record in its
						// Tag; Unchanged rows mark it as an error; any other row state leaves the
						// ImportState as it was.
						if (classObjKeyModeleRecord.RowState.Equals(ElredorDataRowState.Added))
						{
							classObjKeyModelinstance.ImportState	= AIBusinessObjectImportState.AIImportSuccessfully;
							classObjKeyModelinstance.Tag			= (PlantClassObjKeyModel)classObjKeyModeleRecord;
						}
						else if (classObjKeyModeleRecord.RowState.Equals(ElredorDataRowState.Unchanged))
						{
							classObjKeyModelinstance.ImportState = AIBusinessObjectImportState.AIImportError;
						}
					}
				}
				serializer.OnSubSerializationFinnish();
			}

			return true;
		}
		#endregion Deserialization methods

	
		/// <summary>
		/// Compares the instance's Standard property with the standard's BusinessObjectID through
		/// Equals on the property value, so a null property value throws. On a mismatch it logs a
		/// warning naming the instance and returns false.
		/// </summary>
		bool StandardIsValid(BusinessObjectInstance standardInstance, BusinessObjectInstance classObjectKeyLabelModelInstance)
		{
			if (classObjectKeyLabelModelInstance.Properties["Standard"].Value.Equals(standardInstance.BusinessObjectID))
				return true;
			else
			{
				LogManager.Instance().LogWarning(LogFlow.Import, LogType.Progress, 
					Translator.LoadString("TEXT_CLASS_OBJ_KEYLABELMODEL"), 
					Translator.LoadString("TEXT_INVALID_STD_REF", classObjectKeyLabelModelInstance.BusinessObjectID));
				return false;
			}
		}

		PlantClassObjKeyModel PrepareNewClassObjectKeyLabelModel(PlantClassObjKeyModel plantClassObjectKeyModel)
		{
            return plantClassObjectKeyModel;
		}

		/// <summary>
		/// Analyzes one incoming instance without writing anything, reporting New or Warning
		/// messages through OnAnalyzeImportStateMessage. BusinessObject and Identifier are set
		/// before the mandatory value check, so they are in place whether or not the analysis
		/// continues.
		/// </summary>
		public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
		{
			BusinessObject = new PlantClassObjKeyModel();
			Identifier = GetIdentifier(paramValues);

			if (CheckMandatoryValues(paramValues))
			{
				string standardName = ((Hashtable)paramValues["Instance"])["Standard"].ToString();
				string className	= ((Hashtable)paramValues["Instance"])["CLASSNAME"].ToString();

				if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Standard, standardName, false))
				{
					PlantClassObjKeyModel analyzedClassObjKeyModel = new PlantClassObjKeyModel();
					// Each migrationDriver.InstanceObjects entry is an array whose element at
					// index 2 holds the entity; here that entity is a PlantStandard.
					double standardSq = ((PlantStandard)((Array)migrationDriver.InstanceObjects[standardName])
						.GetValue(2)).StdSq.GetValue(0);

					// Check existing keyLabelModel
					string keyLabelModelString = ((Hashtable)paramValues["Instance"])["KeyLabelModel"].ToString();

					// The result is ignored: only the standard check gates the analysis. Element 2
					// of the key label model entry is still cast and read below when the New
					// message is built.
					CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.KeyLabelModel, keyLabelModelString, false);

					// Check existing postings
					analyzedClassObjKeyModel = ExistClassObjKeyModel(standardSq, className);

					// Not found in the cached key models, so the record is treated as new; a found
					// record is instead compared property by property.
					if (analyzedClassObjKeyModel == null)
					{
						// Simulate the posting
						analyzedClassObjKeyModel = new PlantClassObjKeyModel();
						
						try
						{
							string stdName = ((PlantStandard)((Array)migrationDriver.InstanceObjects[standardName])
								.GetValue(2)).StdName.GetValue(); 

							int analyzeStateOk = (int)AnalyzeMessageState.New;
							string analyzeTitle = Translator.GetTermValue("AIBOType." + (AIBusinessObjectType.ObjectIDModel).ToString());
							string analyzeMessage = Translator.LoadString("TEXT_AI_NEW_IDMODEL_WITHCLASS_IMPORTED", Translator.GetTermValue("AIBOType." + (AIBusinessObjectType.ObjectIDModel).ToString()),((PlantKeyLabelModel)((Array)migrationDriver.InstanceObjects[keyLabelModelString])
								.GetValue(2)).ModelName.GetValue(),className);

							// The New message goes out before the class check in
							// Analyze_PrepairNewClassObjectKeyModels, so a class missing from the
							// cache yields this message and then a Warning.
							OnAnalyzeImportStateMessage((AnalyzeMessageState)analyzeStateOk, analyzeTitle, analyzeMessage);

							// A class missing from the cache raises InvalidPlantClassException,
							// which is reported as a warning; the plain Exception thrown for a
							// class name of "%" is caught below with no message.
							analyzedClassObjKeyModel = Analyze_PrepairNewClassObjectKeyModels(standardSq, className, stdName);
						}
						catch (InvalidPlantClassException ex)
						{
							int analyzeStateWarning = (int)AnalyzeMessageState.Warning;
							string analyzeTitle = Translator.GetTermValue("AIBOType." + (AIBusinessObjectType.ObjectIDModel).ToString());
						
							OnAnalyzeImportStateMessage((AnalyzeMessageState)analyzeStateWarning, analyzeTitle, ex.ExceptionMessage);							
						}
						catch (Exception)
						{
						}
					}
					else
					{
						AnalyseInstanceProperties(analyzedClassObjKeyModel, paramValues, migrationDriver, AIBusinessObjectType.ObjectIDModel);
					}
				}
				else // missing standard reference
				{
					// Reached when the standard reference is not found; the instance is reported
					// as one that will not be imported, naming its class.
					int analyzeStateWarning = (int)AnalyzeMessageState.Warning;
					string analyzeTitle = Translator.GetTermValue("AIBOType." + (AIBusinessObjectType.ObjectIDModel).ToString());
					string analyzeMessage = Translator.LoadString("TEXT_AI_WITHCLASS_WILL_NOT_IMPORT", Translator.GetTermValue("AIBOType." + (AIBusinessObjectType.ObjectIDModel).ToString()),className);
					OnAnalyzeImportStateMessage((AnalyzeMessageState)analyzeStateWarning, analyzeTitle, analyzeMessage);
				}
			}
		}

		
		/// <summary>
		/// Deduplicates the incoming CLASSNAME values and queries them in pages of GetMaxRows()
		/// names, replacing the cache on each call. Example: 250 distinct names with maxRows 100
		/// gives Ceiling(2.5) = 3 queries, skipping 0, 100 and 200 names; with no names there are
		/// no queries and the cache is left empty.
		/// </summary>
		public void QueryClassObjectKeyModels(double stdSq, ArrayList classObjKeyModels)
		{

			StringCollection classNames = new StringCollection();
			classObjKeyModelInAnalyzeImport         = new PlantClassObjKeyModelTable();
			int maxRows=int.Parse(GetMaxRows());
			for (int i=0;i<classObjKeyModels.Count;i++)
			{
				string name = ((Hashtable)((Hashtable)classObjKeyModels[i])["Instance"])["CLASSNAME"].ToString();
				if(!classNames.Contains(name))
					classNames.Add(name);
			}

			// The division is done in double so Ceiling can round a partial last page up, since
			// integer division would truncate it.
			double count = System.Math.Ceiling(classNames.Count/(double)maxRows); 
			for(int i=0; i < (int)count; i++)
			{
			PlantClassObjKeyModelTable plantClassObjectKeyLabelModels = QueryPlantClassObjectKeyLabelModels(stdSq, classNames, maxRows, maxRows*i);
			  for (int j=0; j < plantClassObjectKeyLabelModels.Rows.Count; j++)
		     {

				  PlantClassObjKeyModel classObjKeyModelRecord = (PlantClassObjKeyModel)plantClassObjectKeyLabelModels.Rows[j];
				  classObjKeyModelInAnalyzeImport.Add(classObjKeyModelRecord);
			  }
			}
		}

		/// <summary>
		/// Fills the class cache the same way, paging distinct CLASSNAME values through
		/// ClassDriver.QueryPlantClasses for the given standard. The count guard skips querying
		/// entirely when the list is empty, leaving the cache empty but not null.
		/// </summary>
		public void QueryClassesForAnalyzeImport(double stdSQ, ArrayList classObjModels, MigrationDriver migrationDriver)
		{
			classesNotExportedForImport         = new PlantClassTable();
			StringCollection classNames         = new StringCollection();
		    int maxRows=int.Parse(GetMaxRows());
			
			for (int i=0;i<classObjModels.Count;i++)
			{
				string name = ((Hashtable)((Hashtable)classObjModels[i])["Instance"])["CLASSNAME"].ToString();
				if(!classNames.Contains(name))
					classNames.Add(name);
			}

			if(classNames.Count > 0)
			{
				double count = System.Math.Ceiling(classNames.Count/(double)maxRows);
				for(int i=0; i < (int)count; i++)
				{
				PlantClassTable plantClassesByName = migrationDriver.ClassDriver.QueryPlantClasses(stdSQ, classNames, maxRows, maxRows*i);
				for (int j=0; j < plantClassesByName.Rows.Count; j++)
				{

					PlantClass classRecord = (PlantClass)plantClassesByName.Rows[j];
					classesNotExportedForImport.Add(classRecord);
				}
				}
			}
		}

       
		/// <summary>
		/// Marks every Aggregate or Binary column so it is left out of the query result, changing
		/// the given view in place; it returns the same object, which is why callers can cast the
		/// result back to their entity type.
		/// </summary>
		private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
		{
			foreach (ElredorDataColumn column in view.Columns)
			{
				if ((column.Type.Equals(ElredorAttributeType.Aggregate)) || (column.Type.Equals(ElredorAttributeType.Binary)))
				{			
					view[column.Name].ExcludeQueryResult();
				}
			}

			return view;
		}

		/// <summary>
		/// Finds plant class object key models whose class name is in one page of the given class names
		/// </summary>
		/// <param name="stdSq">
		/// Std Sq of the standard.
		/// </param>
		/// <param name="classNames">
		/// Given list of class names.
		/// </param>
		/// <param name="maxRows">
		/// Number of class names in the page.
		/// </param>
		/// <param name="skipRows">
		/// Number of class names to skip.
		/// </param>
		/// <returns>
		/// A set of plant class object key models meeting all the specified parameters
		/// </returns>
		private PlantClassObjKeyModelTable QueryPlantClassObjectKeyLabelModels(double stdSq, StringCollection classNames, int maxRows, int skipRows)
       {
            PlantClassObjKeyModel classObjectKeyModel = new PlantClassObjKeyModel();

		   classObjectKeyModel = (PlantClassObjKeyModel)excludeAllAggregates(classObjectKeyModel);

		   // Slice example: with 250 names, maxRows 100 and skipRows 200, the end of 300 is
		   // clipped to 250, so cNames holds the 50 names at positions 200..249.
		   int classObjNameToRows = skipRows + maxRows;
		   if (classObjNameToRows > classNames.Count)
			   classObjNameToRows = classNames.Count; 
		   string[] cNames = new string[classObjNameToRows - skipRows];

		   for (int i = skipRows; i < classObjNameToRows; i++)
		   {
			   cNames[i - skipRows]=classNames[i];
		   }


			ArrayList conditions = new ArrayList();
			ArrayList values = new ArrayList();
			ArrayList cNameList = new ArrayList();
			int startIndex = 0;
			int remainder = 0;
			// Lists longer than AIConstants.MAXROWSINCONDITION are split into several ValueIn
			// conditions. Despite its name, remainder holds the number of full chunks: with a
			// limit of 10 and 25 names it is 2, giving chunks of 10 and 10 and then a final chunk
			// of 5.
			if (cNames.Length!= 0 && cNames.Length > AIConstants.MAXROWSINCONDITION)
			{

				remainder= cNames.Length/AIConstants.MAXROWSINCONDITION;

				cNameList.AddRange(cNames);
				for(int i=1;i<=remainder;i++)
				{
					values = cNameList.GetRange(startIndex, AIConstants.MAXROWSINCONDITION);
					conditions.Add(new ElredorSimpleCondition(classObjectKeyModel.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, values.ToArray(typeof(string))));
					startIndex+=AIConstants.MAXROWSINCONDITION;

				}

				if (remainder * AIConstants.MAXROWSINCONDITION < cNameList.Count)
				{
					values = cNameList.GetRange(startIndex, cNameList.Count-(remainder * AIConstants.MAXROWSINCONDITION));
					conditions.Add(new ElredorSimpleCondition(classObjectKeyModel.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, values.ToArray(typeof(string))));
				}
			}

			
			if (cNames.Length != 0)
			{
				// The chunked conditions are added with the Or category so that a class name
				// matching any one chunk qualifies; short lists get a single ValueIn condition,
				// and an empty list gets no condition at all.
				if(remainder != 0)
				{
					foreach (ElredorSimpleCondition item in conditions)
					{
						classObjectKeyModel.AddCondition(item, ElredorConditionCategoryType.Or);
					}
				}
				else
				{
					ElredorSimpleCondition condition = new ElredorSimpleCondition(classObjectKeyModel.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, cNames);
					classObjectKeyModel.AddCondition(condition);
				}	
			}
			return QueryPlantClassObjKeyLabelModels(classObjectKeyModel);		
       }  

		/// <summary>
		/// Get identifier sent from the client
		/// </summary>
		/// <param name="paramValues">
		/// Identifie for the job
		/// </param>
		/// <returns>
		/// Idnetifie for the job currently processing
		/// </returns>
        private string GetIdentifier(Hashtable paramValues)
        {
			// Builds a bracketed display key from CLASSNAME, and falls back to the instance's GUID
			// when CLASSNAME is missing or empty.
			object className = ((Hashtable)paramValues["Instance"])["CLASSNAME"];
			if (className == null || className.ToString().Equals(""))
				return "[" + (((Hashtable)paramValues["Instance"])["GUID"].ToString()) + "]";
			else
				return "[" + className.ToString() + "]"; 
        }   

		/// <summary>
		/// Creates a new plant class object key model instance based on the information passed in.
		/// </summary>
		/// <param name="stdSq">
		/// Std Sq of the standard
		/// </param>
		/// <param name="className">
		/// The plant class name
		/// </param>
		/// <param name="standardName">
		/// The standard name
		/// </param>
		/// <returns>
		/// Returns a new PlantClassObjKeyModel record
		/// </returns>
		private PlantClassObjKeyModel Analyze_PrepairNewClassObjectKeyModels(double stdSq, string className, string standardName)
		{
			// A class name of "%" skips the cache check and ends in a plain Exception; any other
			// name must be found in classesNotExportedForImport before a record with only StdSq
			// and ClassName is returned.
			if (!className.Equals("%"))
			{
				if (ExistPlantClass(stdSq, className) == null)
				{
					throw new InvalidPlantClassException(className, standardName);

				}
				
				PlantClassObjKeyModel classObjectKeyModel = new PlantClassObjKeyModel();
				classObjectKeyModel.StdSq.SetValue(stdSq);
				classObjectKeyModel.ClassName.SetValue(className);

				return classObjectKeyModel;
			}
			throw new System.Exception();
		}

		#region Local Methods

		/// <summary>
		/// Counts every row of PLANT_CLASS_OBJ_KEY_MODEL, with no condition applied.
		/// </summary>
		internal long Count()
		{
			return CountExecute("PLANT_CLASS_OBJ_KEY_MODEL", null);
		}

		internal long Count(string condition)
		{
			return CountExecute("PLANT_CLASS_OBJ_KEY_MODEL", condition);
		}

		private PlantClassObjKeyModelTable QueryPlantClassObjKeyLabelModels(PlantClassObjKeyModel classObjKeyModelQueryRecord)
		{
			try
			{
				// A failure is rethrown wrapping ex.InnerException rather than ex itself, so the
				// inner exception of the rethrow may be null.
				return classObjectKeyModelManagement.QueryPlantClassObjKeyModel(classObjKeyModelQueryRecord, new ElredorQueryOptions(-1, -1));
			}
			catch (Exception ex)
			{
				throw new Exception("WELTADOR Error: Method failure: QueryPlantClassObjKeyModel()", ex.InnerException);
			}
		}
                 

		/// <summary>
		/// Returns one page of records for the standard, with aggregate and binary columns excluded
		/// and paging handled by the query options.
		/// </summary>
		private PlantClassObjKeyModelTable QueryClassObjectKeyModels(double standardSequence, int maxRows, int skipRows)
		{
			PlantClassObjKeyModel classObjKeyModel = new PlantClassObjKeyModel();

			classObjKeyModel                      = (PlantClassObjKeyModel)excludeAllAggregates(classObjKeyModel);
            classObjKeyModel.StdSq.SetValue(standardSequence);
			
			return classObjectKeyModelManagement.QueryPlantClassObjKeyModel(classObjKeyModel, new ElredorQueryOptions(maxRows,skipRows));
		}

		/// <summary>
		/// Reports a failure as a warning carrying only the first line of the inner exception
		/// message, or empty text when there is none, and returns false instead of throwing.
		/// </summary>
		private bool SavePlantClassObjectKeyModel(PlantClassObjKeyModel plantClassObjectKeyModel)
		{
			try
			{
				classObjectKeyModelManagement.SavePlantClassObjKeyModel(ref plantClassObjectKeyModel);
			}
			catch (Exception ex)
			{
				LogManager.Instance().LogWarning(LogFlow.Import, LogType.Progress, 
					Translator.LoadString("TEXT_CLASS_OBJ_KEYLABELMODEL"), 
					(ex.InnerException == null) ? "" : ex.InnerException.Message.Split('\n')[0]);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Goes through the plant class keylabelmodels query results and returns the one matching the serch parameters,
		/// or null if it does not exist
		/// </summary>
		/// <param name="standardSq">
		/// Std Sq of the keldabelmodel
		/// </param>
		/// <param name="className">
		/// The class name
		/// </param>
		/// <returns>
		/// The plant class keylabelmodel record
		/// </returns>
		private PlantClassObjKeyModel ExistClassObjKeyModel(double standardSq, string className)
		{
			// Linear scan of the cache using exact double equality on the first StdSq value and an
			// exact string match on ClassName; it returns null while the cache has not been
			// filled.
			if (classObjKeyModelInAnalyzeImport != null)
			{
				foreach (PlantClassObjKeyModel item in classObjKeyModelInAnalyzeImport.Rows)
				{
					if (item.StdSq.GetValue(0).Equals(standardSq) && item.ClassName.GetValue().Equals(className))
						return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Goes through the plant classes query result and returns the one matching the serch parameters,
		/// or null if it does not exist
		/// </summary>
		/// <param name="stdSq">
		/// Std Sq of the class
		/// </param>
		/// <param name="className">
		/// The class name
		/// </param>
		/// <returns>
		/// The plant class record
		/// </returns>
		private PlantClass ExistPlantClass(double stdSq, string className)
		{
			if (classesNotExportedForImport != null)
			{
				foreach (PlantClass item in classesNotExportedForImport.Rows)
				{
					if (item.StdSq.GetValue(0).Equals(stdSq) && item.ClassName.GetValue().Equals(className))
						return item;
				}
			}
			return null;
		}
		#endregion Local Methods

		//Get methods
		public PlantClassObjKeyModelTable ClassObjKeyModelInAnalyzeImport
		{
			// Returns the cache as it stands, which is null until QueryClassObjectKeyModels has
			// run.
			get { return classObjKeyModelInAnalyzeImport != null ? classObjKeyModelInAnalyzeImport : null; }
		}
	}
}
