/*
 * Moves class-property rows between the plant database and the business-object model used for
 * export, import and import analysis. Serialize pages through the exported Class instances,
 * queries their properties under the standard's sequence and adds one ClassProperty instance per
 * row. Deserialize pages through the ClassProperty instances, builds rows, drops duplicate keys,
 * sends each page to ImportClassProperties and maps the returned rows back to instances to set
 * their import state. For analysis, the Hashtable overload of QueryClassProperties must fill the
 * classPropertiesInAnalyzeImport cache before AnalyzeImport runs, because AnalyzeImport finds
 * existing rows only in that cache through ExistClassProperty.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Weltador.Elredor.Data;
using Weltador.Application.Docman.FileManagement;

using Weltador.Elredor.Data.Typed;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// Summary description for ClassPropertiesDriver.
	/// </summary>
	public class ClassPropertiesDriver:DriverBase
	{
		private ServerInterface serverInterface;
		private IPlantClassPropertiesManagement classPropertiesManagement;
		private PlantClassProperties classProperty;
		
		/// <summary>
		/// Filled by the Hashtable overload of QueryClassProperties and read by ExistClassProperty;
		/// while it is null, every analyzed property is reported as new.
		/// </summary>
		private PlantClassPropertiesTable classPropertiesInAnalyzeImport = null;

		internal ClassPropertiesDriver(Weltador.Elredor.AccessProvider.ElredorConnection Connection) : base(Connection)
		{
    		// The management interface is obtained once here and is used by every query, save and
    		// import call in the driver.
    		this.serverInterface=new ServerInterface(ActivityContext);
			this.classPropertiesManagement=serverInterface.PlantClassPropertiesManagement;
		}

		#region EXPORT

		/// <summary>
		/// Returns without adding anything when the job has the ClassProperty export switched off;
		/// StandardInstance.Tag must hold a PlantStandard.
		/// </summary>
		internal void Serialize(DatabaseSerialization serializer,BusinessObjectManager businessObjectManager)
		{
			serializer.OnCheckingAbort();

			if(!ExportBusinessObject((JobDriver)serializer.JobDriver,"ClassProperty"))
				return;

			serializer.OnSerializationProgress(AIBusinessObjectType.ClassProperty);

            PlantStandard standard = (PlantStandard)serializer.StandardInstance.Tag;
            AIBusinessObject businessObject=businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.ClassProperty];
            
			BusinessObjectInstance[] classInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.Class];

			if(classInstances!=null)
			{
				// Each pass queries the properties of at most MaxRows classes, starting at
				// SkipRows(i) in the class array, so one condition never lists every class.
				InitializeDevidedQuery(serializer,classInstances.Length);
				for(int i=0;i<DevideQueryIn;i++)
				{
					// This private overload reads each class name from the PlantClass stored in
					// the class instance's Tag.
					PlantClassPropertiesTable classProperties = QueryClassProperties(standard.StdSq.GetValue(0),classInstances,MaxRows,SkipRows(i));
                   
					foreach(PlantClassProperties classProperty in classProperties.Rows)
					{
						// Rows bound to the wildcard class "*" and rows with an empty name produce
						// no instance.
						if(!classProperty.ClassName.ToString().Equals("*") && classProperty.Name.GetValue()!="")
						{
							BusinessObjectInstance instance = new BusinessObjectInstance(businessObject);
							InitializeColumnProperties(instance,classProperty);

							// The Class property holds the GUID of the exported Class instance
							// found by class name, not the class name itself.
							instance.Properties["Class"].Value = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.Class,"Class",classProperty.ClassName.GetValue(),null);
							// The name is exported as the enumeration's display value;
							// ExistClassProperty converts such a display value back to the
							// enumeration name.
							instance.Properties["Name"].Value = ElredorTypedEnumeration.EnumValueToDisplayValue(typeof(PlantClassPropNameEnumeration),classProperty.Name.EnumValue);
							
							businessObjectManager.BusinessObjects.Add(instance);
						}
					}
				}
				FinalizeDevidedQuery();
			}
		}
		#endregion

		#region IMPORT

		/// <summary>
		/// Returns false when ClassProperty import is switched off, when there are no ClassProperty
		/// instances, or when the import call throws; otherwise it returns true even if single rows
		/// failed and were only logged.
		/// </summary>
		internal bool Deserialize(DatabaseSerialization serializer,BusinessObjectManager businessObjectManager)
		{
			serializer.OnCheckingAbort();

			if(!BusinessObjectChecked((JobDriver)serializer.JobDriver,"ClassProperty","IMPORT"))
				return false;

			BusinessObjectInstance[] instances=businessObjectManager.BusinessObjects[AIBusinessObjectType.ClassProperty];

			if (instances == null)			
				return false;					

			serializer.OnSerializationProgress(AIBusinessObjectType.ClassProperty);
			serializer.OnSubSerializationStart(instances.Length);

			BusinessObjectInstance newInstance;
            BusinessObjectInstance classInstance;

			BusinessObjectInstance standardInstance = serializer.StandardInstance;
            PlantStandard standard = (PlantStandard)standardInstance.Tag;

			PlantClassPropertiesTable importedClasses = null;
			Hashtable aiReferenceObjectTable = new Hashtable();
			
			InitializeDevidedQuery(serializer,instances.Length);			
			for(int j=0;j < DevideQueryIn;j++)
			{
				serializer.OnSubSerializationProgress(AIBusinessObjectType.ClassProperty);

				ArrayList aiReferenceObjectList = new ArrayList();

				aiReferenceObjectTable.Clear();

				importedClasses = new PlantClassPropertiesTable();

				// Page bounds. With 250 instances, MaxRows 100 and three pages, j=0 covers 0–99,
				// j=1 covers 100–199, and the last page sets k to the array length and covers
				// 200–249.
				int k = serializer.MaxRows * (j + 1);

				if(j.Equals(DevideQueryIn - 1))				
					k = instances.Length;

				for(int i=serializer.MaxRows * j;i<k;i++)
				{					
					newInstance = instances[i];
                    
                    // The instance's Class value is used as a key into BusinessObjects to reach
                    // the referenced Class instance, whose Class property supplies the class name
                    // for the row.
                    classInstance = businessObjectManager.BusinessObjects[newInstance.Properties["Class"].ToString()];
                    
				    PlantClassProperties newRow = new PlantClassProperties();

					// InitializeEntity copies the instance properties first, so the standard
					// sequence and class name set next overwrite whatever it copied into those
					// columns.
					InitializeEntity(newRow,newInstance);
                    newRow.StdSq.SetValue(standard.StdSq.GetValue(0));                   
					newRow.ClassName.SetValue(classInstance.Properties["Class"].ToString());

					// The key is standard sequence, class name and property name. The table is
					// cleared for every page, so this check only covers the current page.
					if(!aiReferenceObjectTable.Contains(newRow.StdSq.GetValue(0) + "-" + newRow.ClassName.GetValue() + "-" + newRow.Name.GetValue()))
					{
						importedClasses.Add(newRow);
						// Positions in this list match row positions in importedClasses; LogID
						// values returned by the import are parsed as indexes into it.
						aiReferenceObjectList.Add(newRow.StdSq.GetValue(0) + "AIIMIMPKEYSEP" + newRow.ClassName.GetValue() + "AIIMIMPKEYSEP" + newRow.Name.GetValue());
							
						// The stored value is i, the position in the full instances array, so the
						// index stays valid across pages.
						aiReferenceObjectTable.Add(newRow.StdSq.GetValue(0) + "-" + newRow.ClassName.GetValue() + "-" + newRow.Name.GetValue(),i);
					}
					else
					{
						LogManager.Instance().LogWarning(
						LogFlow.Deserialization,LogType.Windows,
						Translator.LoadString(
						"TEXT_ERROR_ALREADY_ADDED",Translator.LoadString("BusinessObjectType.ClassProperty"),newRow.ClassName.GetValue() + "-" + newRow.Name.GetValue()));

						// The duplicate is not sent to the server and its instance is marked
						// Invalid.
						newInstance.ImportState = AIBusinessObjectImportState.Invalid;						
					}
				}

				PlantClassPropertiesTable resultClasses = null;
				LogTable resultLogs = new LogTable();

				try
				{
					// importedClasses is passed by ref, and the rows read back afterwards are
					// whatever the call leaves in it.
					classPropertiesManagement.ImportClassProperties(ref importedClasses,ref resultLogs);
				}
				catch(Exception ex)
				{
					LogManager.Instance().LogError(LogFlow.Deserialization,LogType.Windows,ex);
					// A thrown exception ends the whole import: later pages are skipped and
					// OnSubSerializationFinnish is not called for this page.
					return false;
				}

				resultClasses = importedClasses;

				// Each log entry with a non-empty message is logged as an error, with its LogID
				// mapped to the row's display key.
				foreach(Weltador.Application.PlantDesignManagement.Log resultLog in resultLogs)
				{
					// If the message column has a value variif any exception, log it.
					if(!resultLog.Message.GetValue().Equals(""))
					{
						LogManager.Instance().LogError(LogFlow.Deserialization,LogType.Windows,
							Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN",Translator.LoadString("AIBOType.ClassProperty"),GetDisplayKeyValue(AIBusinessObjectType.ClassProperty, aiReferenceObjectList[int.Parse(resultLog.LogID.GetValue())].ToString())),
							new Exception(resultLog.Message.GetValue()));
					}
				}
				
				if(resultClasses!=null)
				{
					// This fetches the same ClassProperty array as instances, so the stored
					// indexes apply to it.
					BusinessObjectInstance[] classPropertyInstances=businessObjectManager.BusinessObjects[AIBusinessObjectType.ClassProperty];

					for(int i =0;i<resultClasses.Count;i++)
					{
						PlantClassProperties classPropertyInfo = resultClasses[i];

						int index;

						try
						{
							// A returned row whose key fields no longer match a stored key yields
							// null here; unboxing null to int throws, which the catch turns into a
							// logged error before skipping the row.
							index = (int) aiReferenceObjectTable[classPropertyInfo.StdSq.GetValue(0) + "-" + classPropertyInfo.ClassName.GetValue() + "-" + classPropertyInfo.Name.GetValue()];
						}
						catch(Exception)
						{
							LogManager.Instance().LogError(
							LogFlow.Deserialization,LogType.Windows,
							Translator.LoadString("TEXT_ERROR_BO_IMPORT",Translator.LoadString("BusinessObjectType.ClassProperty"),classPropertyInfo.ClassName.GetValue() + "-" + classPropertyInfo.Name.GetValue()),
							new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL",Translator.LoadString("BusinessObjectType.ClassProperty"))));

							continue;
						}						
						
						BusinessObjectInstance instance = classPropertyInstances[index];

						// Added rows mark the instance Created and keep the row in Tag; Unchanged
						// rows mark it Invalid; any other row state leaves the import state as it
						// was.
						if(classPropertyInfo.RowState.Equals(ElredorDataRowState.Added))
						{
							instance.ImportState = AIBusinessObjectImportState.Created;
							instance.Tag = classPropertyInfo;
						}
						else if(classPropertyInfo.RowState.Equals(ElredorDataRowState.Unchanged))
						{
							instance.ImportState = AIBusinessObjectImportState.Invalid;
							
						}
					}
				}

				serializer.OnSubSerializationFinnish();
			}
			
			return true;
		}

		#endregion

        #region ANALYZE IMPORT
        
		/// <summary>
		/// Sets BusinessObject and Identifier for the base class before the mandatory check.
		/// paramValues["Instance"] must be a Hashtable holding the "Class" and "NAME" entries.
		/// </summary>
		public void AnalyzeImport(JobDriver jobDriver,Hashtable paramValues,MigrationDriver migrationDriver,PlantStandard plantStandard)
		{
			classProperty = new PlantClassProperties();
				
			BusinessObject = classProperty;
			Identifier = GetIdentifier(paramValues);

			if(CheckMandatoryValues(paramValues))
			{
				string aiClass = ((Hashtable)paramValues["Instance"])["Class"].ToString();
				string className;
				string name = ((Hashtable)paramValues["Instance"])["NAME"].ToString();

				if(plantStandard!=null)
				{
					double standardSq = plantStandard.StdSq.GetValue(0);
					
					// The referenced class must be known to the migration driver; otherwise a
					// warning says the property will not be imported.
					if(CheckObjectRefernceExists(migrationDriver,AIBusinessObjectType.Class,aiClass,false))
					{
						// The migration driver keeps an array per instance. The element at
						// AIAliasIndex.BusinessObjectInstance holds the PlantClass.
						className = ((PlantClass)((Array)migrationDriver.InstanceObjects[aiClass]).GetValue((int)AIAliasIndex.BusinessObjectInstance)).ClassName.GetValue();

						// Only the cache is searched. The name here is a display value, which
						// ExistClassProperty converts before comparing.
						classProperty = ExistClassProperty(standardSq,className,name);
						if(classProperty==null)
						{
							classProperty = new PlantClassProperties();
							
							// A property not found in the cache is reported as new, and its
							// instance properties are not analyzed.
							OnAnalyzeImportStateMessage(AnalyzeMessageState.New,Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ClassProperty),Translator.LoadString("TEXT_AI_NEW_FORCLASS_IMPORTED",Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ClassProperty),name,className));
							return;
						}	
					
						// An existing row is compared property by property against the imported
						// values.
						AnalyseInstanceProperties(classProperty,paramValues,migrationDriver,AIBusinessObjectType.ClassProperty);
					}
					else
						OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning,Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ClassProperty),Translator.LoadString("TEXT_AI_WILLNOTIMPORT",Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ClassProperty),name));
				}
				else
				{
					// Without a standard, no reference can be resolved, so two warnings are raised
					// and nothing else is checked.
					OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning,Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ClassProperty),Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ClassProperty) + "[" + name + "] : " + Translator.LoadString("TEXT_INVALID_BO_REF"));
					OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning,Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ClassProperty),Translator.LoadString("TEXT_AI_WILLNOTIMPORT",Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ClassProperty),name));
				}
			}
		}

		/// <summary>
		/// Replaces the analysis cache on every call. Migration entries whose
		/// BusinessObjectInstance slot is null are skipped when class names are collected.
		/// </summary>
		public void QueryClassProperties(double stdSQ,Hashtable classes,MigrationDriver migrationDriver)
		{
			ArrayList classList = new ArrayList();
			classPropertiesInAnalyzeImport = new PlantClassPropertiesTable();

			int j = int.Parse(GetMaxRows());

			IDictionaryEnumerator enumerator = classes.GetEnumerator();
			
			while(enumerator.MoveNext())
			{
				if(((Array)enumerator.Value).GetValue((int)AIAliasIndex.BusinessObjectInstance)!=null)
				{
					PlantClass plantClass = (PlantClass)((Array)enumerator.Value).GetValue((int)AIAliasIndex.BusinessObjectInstance);
					classList.Add(plantClass.ClassName.GetValue());
				}								
			}
            
			// Number of queries. With 250 class names and a page size of 100, Math.Ceiling(2.5)
			// gives 3 queries with skip values 0, 100 and 200.
			double queryIn = Math.Ceiling((double) classList.Count / (double) j);			

			for(int i=0;i<(int) queryIn;i++)
			{
				PlantClassPropertiesTable classProperties = QueryClassProperties(stdSQ,classList,j,(j*i));
				
				for(int k=0;k<classProperties.Rows.Count;k++)
				{
					PlantClassProperties classProperty = (PlantClassProperties) classProperties.Rows[k];
					classPropertiesInAnalyzeImport.Add(classProperty);
				}
			}
		}
		#endregion

   		#region QUERY AND COUNT		
		/// <summary>
		/// Marks every aggregate and array column as excluded from query results and returns the
		/// same view, so callers can cast it back to its typed row.
		/// </summary>
		private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
		{
			foreach(ElredorDataColumn column in view.Columns)
			{
				if(column.Type.Equals(ElredorAttributeType.Aggregate) || column.Type.Equals(ElredorAttributeType.Array))
					view[column.Name].ExcludeQueryResult();
			}

			return view;
		}
		
		#endregion

		#region Utilities
        
		/// <summary>
		/// Builds the bracketed log identifier from NAME and falls back to the GUID when NAME is
		/// missing or empty.
		/// </summary>
		private string GetIdentifier(Hashtable paramValues)
		{
			object nameObject = ((Hashtable)paramValues["Instance"])["NAME"];
				
			if(nameObject==null || nameObject.ToString().Equals(""))
				return  "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
			else
				return "[" + nameObject.ToString() + "]";
		}

		/// <summary>
		/// Counts every row of the PLANT_CLASS_PROPERTIES table, with no condition.
		/// </summary>
		internal long Count()
		{
			return this.CountExecute("PLANT_CLASS_PROPERTIES",null);
		}

		/// <summary>
		/// Same count, limited by the given condition text.
		/// </summary>
		internal long Count(string condition)
		{
			return this.CountExecute("PLANT_CLASS_PROPERTIES",condition);
		}
		
		/// <summary>
		/// Counts class-property rows for the non-wildcard CLASS values of classTable and returns 0
		/// without querying when there are none.
		/// </summary>
		internal int ConstructCondition(double stdSQ,ElredorDataTable classTable)
		{
            ArrayList stringList = new ArrayList();
            PlantClassProperties classProperty = new PlantClassProperties();

            classProperty.StdSq.SetValue(stdSQ);
			
			for(int i=0;i<classTable.Rows.Count;i++)
			{
				ElredorDataColumn elredorDataColumn = classTable.Rows[i].Columns["CLASS"];
				String value = elredorDataColumn.GetValue(classTable.Rows[i]).ToString();
				if(!value.Equals("*"))
					stringList.Add(value);
			}

            ArrayList list = new ArrayList();
            ArrayList subList = new ArrayList();            	

			int start = 0;
			int repeat = 0;
            
			// Long lists are split into ValueIn chunks of MAXROWSINCONDITION names. With a limit
			// of 100 and 250 names, repeat is 2, giving chunks 0–99 and 100–199, and the remainder
			// 200–249 becomes a third chunk.
			if(stringList.Count!=0 && stringList.Count > AIConstants.MAXROWSINCONDITION)
			{
				repeat = stringList.Count / AIConstants.MAXROWSINCONDITION;

				for(int i=1;i<=repeat;i++)
				{
					subList = stringList.GetRange(start,AIConstants.MAXROWSINCONDITION);
					list.Add(new ElredorSimpleCondition(classProperty.Columns["CLASSNAME"],ElredorConditionOperatorType.ValueIn,subList.ToArray(typeof(string))));
					start = start + AIConstants.MAXROWSINCONDITION;
				}

				if(repeat * AIConstants.MAXROWSINCONDITION < stringList.Count)
				{
					subList = stringList.GetRange(start,stringList.Count - (repeat * AIConstants.MAXROWSINCONDITION));
					list.Add(new ElredorSimpleCondition(classProperty.Columns["CLASSNAME"],ElredorConditionOperatorType.ValueIn,subList.ToArray(typeof(string))));
				}									
			}
			
			if(stringList.Count!=0)
			{
				int j = 0;
                
				// repeat is non-zero only when chunking happened; the first chunk is added plainly
				// and each later one is joined with Or.
				if(repeat!=0)
				{
					foreach (ElredorSimpleCondition simpleCondtion in list)
					{
						if(j==0)
						{
							classProperty.AddCondition(simpleCondtion);
							j = 1;
						}	
						else
							classProperty.AddCondition(simpleCondtion,ElredorConditionCategoryType.Or);
					}                    
				}
				else
				{
					ElredorSimpleCondition simpleCondition = new ElredorSimpleCondition(classProperty.Columns["CLASSNAME"],ElredorConditionOperatorType.ValueIn,stringList.ToArray(typeof(string)));
					classProperty.AddCondition(simpleCondition);
				}

				return QueryPlantClassProperties(classProperty).Count;
			}
			else
				return 0;
		}

		/// <summary>
		/// maxRows and skipRows page the class-name list, not the result rows. With skipRows 200,
		/// maxRows 100 and 250 names, end is clamped to 250 and names 200–249 go into the ValueIn
		/// condition.
		/// </summary>
		public PlantClassPropertiesTable QueryClassProperties(double stdSQ,ArrayList classNames,int maxRows,int skipRows)
		{
			PlantClassProperties newClassProperty = new PlantClassProperties();			
			newClassProperty = (PlantClassProperties) this.excludeAllAggregates(newClassProperty);			
			newClassProperty.StdSq.SetValue(stdSQ);

			int end = skipRows + maxRows;

			if(end > classNames.Count)
				end = classNames.Count;
            
			String[] names = new String[end - skipRows];

			for(int i=skipRows;i<end;i++)
				names[i - skipRows] = classNames[i].ToString();
		
			ElredorSimpleCondition simpleCondition = new ElredorSimpleCondition(newClassProperty.Columns["CLASSNAME"],ElredorConditionOperatorType.ValueIn,names);
			newClassProperty.AddCondition(simpleCondition);
		
			return this.QueryPlantClassProperties(newClassProperty);
		}
		
		/// <summary>
		/// Runs the query with the driver's Options. On failure it throws a new exception whose
		/// inner exception is the caught exception's InnerException.
		/// </summary>
		private PlantClassPropertiesTable QueryPlantClassProperties(PlantClassProperties plantClassProperties)
		{
       
			try
			{

			return this.classPropertiesManagement.QueryPlantClassProperties(plantClassProperties,Options);
			}
			catch(Exception e)
			{
				throw new Exception("WELTADOR Error: Method failure: QueryPlantClassProperties()",e.InnerException);
			}
		}

		/// <summary>
		/// Here maxRows and skipRows are passed as query options, so they page the result rows
		/// themselves.
		/// </summary>
		private PlantClassPropertiesTable QueryPlantClassProperties(PlantClassProperties plantClassProperties,int maxRows,int skipRows)
		{
       
			try
			{

			return this.classPropertiesManagement.QueryPlantClassProperties(plantClassProperties,new ElredorQueryOptions(maxRows,skipRows));
			}
			catch(Exception e)
			{
				throw new Exception("WELTADOR Error: Method failure: QueryPlantClassProperties()",e.InnerException);
			}
		}

		/// <summary>
		/// Logs any failure and returns null instead of throwing, so callers must check the result.
		/// </summary>
		public PlantClassPropertiesTable QueryClassProperties(PlantClassProperties plantClassProperties,int maxRows,int skipRows)
		{
       
			try
			{
				return this.QueryPlantClassProperties(plantClassProperties,maxRows,skipRows);
			}
			catch(Exception e)
			{
				LogManager.Instance().LogError(LogFlow.Deserialization,LogType.Windows,e);
				return null;
			}
		}

        /// <summary>
        /// Builds an unsaved row carrying only the three key fields: standard sequence, class name
        /// and property name.
        /// </summary>
        private PlantClassProperties PrepairNewClassProperty(double stdSq,String className,String name)
        {
            PlantClassProperties classProperty = new PlantClassProperties();
            classProperty.StdSq.SetValue(stdSq);
            classProperty.ClassName.SetValue(className);
            classProperty.Name.SetValue(name);

            return classProperty;
        }

		/// <summary>
		/// Unlike the ArrayList overload, this one does not exclude aggregate or array columns, and
		/// it reads class names from each instance's PlantClass Tag.
		/// </summary>
		private PlantClassPropertiesTable QueryClassProperties(double stdSQ,BusinessObjectInstance[] classes,int maxRows,int skipRows)
		{
			PlantClassProperties newClassProperty = new PlantClassProperties();			
			newClassProperty.StdSq.SetValue(stdSQ);

			int end = skipRows + maxRows;

			if(end > classes.Length)
				end = classes.Length;
            
			String[] names = new String[end - skipRows];
            PlantClass plantClass;
			for(int i=skipRows;i<end;i++)
			{
				plantClass = (PlantClass) classes[i].Tag;
				names[i - skipRows] = plantClass.ClassName.GetValue();
			}

			ElredorSimpleCondition simpleCondition = new ElredorSimpleCondition(newClassProperty.Columns["CLASSNAME"],ElredorConditionOperatorType.ValueIn,names);
			newClassProperty.AddCondition(simpleCondition);
		
			return this.QueryPlantClassProperties(newClassProperty);
		}

		/// <summary>
		/// Wraps save failures the same way the query wrapper does.
		/// </summary>
		private void SavePlantClassProperties(PlantClassProperties plantClassProperties)
		{
			try
			{
				this.classPropertiesManagement.SavePlantClassProperties(ref plantClassProperties);
			}
			catch(Exception e)
			{
				throw new Exception("WELTADOR Error: Method failure: SavePlantClass()",e.InnerException);
			}
		}

		/// <summary>
		/// Logs a failed save and returns false instead of throwing.
		/// </summary>
		private bool SaveClassProperties(PlantClassProperties plantClassProperties)
		{
			try
			{
				this.SavePlantClassProperties(plantClassProperties);
			}
			catch(Exception e)
			{
				LogManager.Instance().LogError(LogFlow.Deserialization,LogType.Windows,e);		
				return false;
			}

			return true;
		}

		/// <summary>
		/// Scans the cache row by row and matches the standard sequence, class name and name; the
		/// incoming display name is converted to the enumeration name first.
		/// </summary>
		private PlantClassProperties ExistClassProperty(double standardSq,String className,String name)
		{
			if(classPropertiesInAnalyzeImport!=null)
			{
				foreach (PlantClassProperties row in classPropertiesInAnalyzeImport.Rows)
				{
					if(row.StdSq.GetValue(0).Equals(standardSq) && row.ClassName.GetValue().Equals(className) && row.Name.GetValue().Equals(ElredorTypedEnumeration.DisplayValueToName(typeof(PlantClassPropNameEnumeration),name)))
						return row;
				}
			}
			return null;
		}

		/// <summary>
		/// Exposes the analysis cache, or null before the Hashtable overload of
		/// QueryClassProperties has filled it.
		/// </summary>
		public PlantClassPropertiesTable ClassPropertiesInAnalyzeImport
		{
			get
			{
				if(classPropertiesInAnalyzeImport!=null)
					return classPropertiesInAnalyzeImport;
				else
					return null;
			}
		}
		#endregion
	}
}
