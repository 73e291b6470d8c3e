/*
 * Moves class design-part key models (PlantClassArtKeyModel rows) between the database and a
 * business-object serialization, and checks them ahead of an import. Serialize pages through the
 * rows of the current standard and turns each into a BusinessObjectInstance that refers to the
 * standard and key label model instances. Deserialize goes the other way: it builds entities in
 * batches, hands each batch to the management service's import, then writes the import state back
 * onto the matching instances through a standard-and-class key. For analysis,
 * QueryClassDesignPartKeyModels and QueryClassesForAnalyzeImport fill two cached tables that
 * AnalyzeImport searches, so they have to run first. Queries drop aggregate and array columns and
 * split long class-name lists into several IN conditions.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

using Weltador.Elredor.AccessProvider;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesignManagement;



namespace Weltador.Application.PlantDesign.Driver
{  
  /// <summary>
  /// Every database call goes through the management interface taken in the constructor; DriverBase
  /// supplies the paging members (InitializeDevidedQuery, DevideQueryIn, MaxRows, SkipRows) and the
  /// column mapping helpers.
  /// </summary>
  public class ClassDesignPartKeyModelDriver : DriverBase
  {   
    private ServerInterface                  serverInterface;
    private IPlantClassArtKeyModelManagement classDesignPartKeyModelManagement;

    /// <summary>
    /// Record currently being analysed by AnalyzeImport; it is also handed to DriverBase as
    /// BusinessObject.
    /// </summary>
    private PlantClassArtKeyModel classDesignPartKeyModel;
    /// <summary>
    /// Cache filled by QueryClassDesignPartKeyModels and searched by ExistClassDesignPartKeyModel;
    /// it stays null until that query has run.
    /// </summary>
    private PlantClassArtKeyModelTable classArtKeyModelInAnalyzeImport;
    /// <summary>
    /// Holds the classes returned by QueryClassesForAnalyzeImport and is searched by
    /// ExistPlantClass; it stays null until that method has run.
    /// </summary>
    private PlantClassTable classesNotExportedForImport;


    /// <summary>
    /// The base constructor runs first, so the ActivityContext it provides is available when the
    /// server interface is built here.
    /// </summary>
    internal ClassDesignPartKeyModelDriver(ElredorConnection Connection) : base(Connection)
    {
      serverInterface = new ServerInterface(ActivityContext);
      classDesignPartKeyModelManagement = serverInterface.PlantClassArtKeyModelManagement;
    }

    /// <summary>
    /// Returns false when the job has not selected DesignPartIDModel for export; otherwise adds one
    /// instance per stored row of the current standard and returns true.
    /// </summary>
    internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
    {
      serializer.OnCheckingAbort();
      if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "DesignPartIDModel"))
      {   
        return false;
      }

      serializer.OnSerializationProgress(AIBusinessObjectType.DesignPartKeyModel);
      // The standard instance's Tag is expected to carry the PlantStandard whose sequence number
      // filters every page query below.
      PlantStandard standard = serializer.StandardInstance.Tag as PlantStandard;
      AIBusinessObject businessObject = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.ClassDesignPartKeyModel];
            
      // Paging is sized from Count() with no condition, while each page query below is restricted
      // to this standard.
      InitializeDevidedQuery(serializer, Count());
      for(int i = 0; i < DevideQueryIn; i++)
      {  
        // Each page asks for at most MaxRows rows, skipping SkipRows(i), for the standard's StdSq.
        PlantClassArtKeyModelTable classDesignPartKeyModels = QueryClassDesignPartKeyModels(standard.StdSq.GetValue(0), MaxRows, SkipRows(i));
        foreach (PlantClassArtKeyModel instanceObject in  classDesignPartKeyModels.Rows)
        {
          BusinessObjectInstance businessObjectInstance = new BusinessObjectInstance(businessObject);
          // The column values are copied first; Standard and KeyLabelModel are then overwritten
          // with references to other serialized instances instead of raw sequence numbers.
          InitializeColumnProperties(businessObjectInstance, instanceObject);
        
          businessObjectInstance.Properties["Standard"].Value  = serializer.StandardInstance.BusinessObjectID;
          // The row's ModelSq, as a string, is looked up in the serializer's
          // KeyLabelModelsByModelSq map to find the matching key label model instance.
          businessObjectInstance.Properties["KeyLabelModel"].Value  = 
            serializer.FindInstance(serializer.KeyLabelModelsByModelSq, instanceObject.ModelSq.GetValue(0).ToString());
          businessObjectManager.BusinessObjects.Add(businessObjectInstance);
        }
      }

      // Closes the paging that InitializeDevidedQuery opened, after the last page.
      FinalizeDevidedQuery();
      return true;
    }

    /// <summary>
    /// Returns false when import is not checked for DesignPartIDModel, when there are no instances
    /// of this type, when no standard instance exists, or when an import call throws; otherwise
    /// true.
    /// </summary>
    internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
    {
      serializer.OnCheckingAbort();
      if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "DesignPartIDModel", "IMPORT"))
      {   
        return false;
      }

      BusinessObjectInstance[] importObjects = businessObjectManager.BusinessObjects[AIBusinessObjectType.ClassDesignPartKeyModel];
      if (importObjects == null)
      {
        return false;
      }

      serializer.OnSerializationProgress(AIBusinessObjectType.DesignPartKeyModel);

      BusinessObjectInstance standardInstance = serializer.StandardInstance;
      if (standardInstance == null)
      {
        return false;
      }
      PlantStandard standard = standardInstance.Tag as PlantStandard;
      // Every imported row gets this standard's sequence number, whatever standard the source rows
      // had.
      double standardSq = standard.StdSq.GetValue(0);

      serializer.OnSubSerializationStart(importObjects.Length);
      BusinessObjectInstance businessObjectInstance;
      PlantClassArtKeyModelTable plantClassDesignPartKeyModels = null;
      // Maps the key "stdSq-className" to the record's index in importObjects; it is cleared for
      // each batch, so duplicates are detected only within one batch.
      Hashtable idMap = new Hashtable(); 

      InitializeDevidedQuery(serializer, importObjects.Length);
      for(int j = 0; j < DevideQueryIn; j++)
      {
        serializer.OnSubSerializationProgress(AIBusinessObjectType.DesignPartKeyModel);
        // indexMap[n] describes row n of the batch table, as StdSq, ClassName and ModelName joined
        // by AIIMIMPKEYSEP; it is used to name the record when the service reports a problem.
        ArrayList indexMap = new ArrayList();
        idMap.Clear();

        plantClassDesignPartKeyModels = new PlantClassArtKeyModelTable(); 
        // Batch j covers indexes MaxRows*j up to MaxRows*(j+1), and the last batch runs to the
        // end. With MaxRows 500 and 1200 objects in three batches, these are 0–499, 500–999 and
        // 1000–1199.
        int index = serializer.MaxRows * (j + 1);
        if (j.Equals(DevideQueryIn - 1))
        {
          index = importObjects.Length;
        }
        for (int i = serializer.MaxRows * j; i < index; i++)
        {
          businessObjectInstance = importObjects[i];
          businessObjectInstance.Properties["Standard"].Value = standardInstance.BusinessObjectID; 

          // The KeyLabelModel property holds the ID of another instance; that instance's Tag must
          // carry a PlantKeyLabelModel, or the record is skipped in the else branch below.
          BusinessObjectInstance keyLabelModelBusinessObjectInstance = businessObjectManager.BusinessObjects[businessObjectInstance.Properties["KeyLabelModel"].ToString()];
          PlantKeyLabelModel plantKeyLabelModel  = (keyLabelModelBusinessObjectInstance != null) ? keyLabelModelBusinessObjectInstance.Tag as PlantKeyLabelModel : null;

          if (plantKeyLabelModel!=null)
          {
            PlantClassArtKeyModel plantClassDesignPartKeyModel = new PlantClassArtKeyModel(); 
            InitializeEntity(plantClassDesignPartKeyModel, businessObjectInstance);
            plantClassDesignPartKeyModel.StdSq.SetValue(standardSq);
            plantClassDesignPartKeyModel.ModelSq.SetValue(plantKeyLabelModel.ModelSq.GetValue(0));

            // The first record with a given standard and class wins within the batch; later ones
            // are logged as already added and marked Exported, so they are not sent.
            if (!idMap.Contains(plantClassDesignPartKeyModel.StdSq.GetValue(0)+"-"+plantClassDesignPartKeyModel.ClassName.GetValue()))
            {
              plantClassDesignPartKeyModels.Add(plantClassDesignPartKeyModel);
              // The entity table and indexMap grow together, so their positions stay aligned for
              // the log lookup below.
              indexMap.Add(plantClassDesignPartKeyModel.StdSq.GetValue(0)+"AIIMIMPKEYSEP"+plantClassDesignPartKeyModel.ClassName.GetValue()+"AIIMIMPKEYSEP"+plantKeyLabelModel.ModelName.GetValue());
              idMap.Add(plantClassDesignPartKeyModel.StdSq.GetValue(0)+"-"+plantClassDesignPartKeyModel.ClassName.GetValue(), i);
            }
            else
            {
              CommonControls.Log.LogManager.Instance().LogWarning(LogFlow.PerformAction, LogType.Object, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("BusinessObjectType.DesignPartIDModel"), plantClassDesignPartKeyModel.StdSq.GetValue(0)+"-"+plantClassDesignPartKeyModel.ClassName.GetValue()));
              businessObjectInstance.ImportState = AIBusinessObjectImportState.Exported;
            }
          }
          else
          {
            // A record without a resolvable key label model is not sent; it is marked Exported and
            // a warning names its class.
            businessObjectInstance.ImportState = AIBusinessObjectImportState.Exported;
            CommonControls.Log.LogManager.Instance().LogWarning(LogFlow.PerformAction, LogType.Object, Translator.LoadString("TEXT_CLASSARTKEYLABELMODEL"), Translator.LoadString("TEXT_LOG_MISSING_KEYLABELMODEL", businessObjectInstance.Properties["Class"].ToString()));
          }
        }
        PlantClassArtKeyModelTable returnClassDesignPartKeyModels = null;
        LogTable returnLogMessages = new LogTable();
        try
        {
          // The service may change the table and fill the log table, both passed by ref. If it
          // throws, Deserialize stops and returns false, and batches already sent are not undone
          // here.
          classDesignPartKeyModelManagement.ImportClassArtKeyModels(ref plantClassDesignPartKeyModels, ref returnLogMessages);
        }
        catch(Exception ex)
        {
          CommonControls.Log.LogManager.Instance().LogError(LogFlow.PerformAction, LogType.Object, ex);
          return false;
        }

        returnClassDesignPartKeyModels = plantClassDesignPartKeyModels;

        foreach (Weltador.Application.PlantDesignManagement.Log logMessage in returnLogMessages)
        {
          // For each non-empty message, LogID is parsed as an int and used as the row's position
          // in indexMap to show which record failed.
          if (!logMessage.Message.GetValue().Equals(""))
          {  
            CommonControls.Log.LogManager.Instance().LogError(LogFlow.PerformAction, LogType.Object, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.ClassDesignPartKeyModel"), GetDisplayKeyValue(AIBusinessObjectType.DesignPartKeyModel,indexMap[int.Parse(logMessage.LogID.GetValue())].ToString())),  new Exception(logMessage.Message.GetValue()));
          }
        }
        if (returnClassDesignPartKeyModels!=null)
        {
          // idMap values are indexes into this same array of instances of the type.
          BusinessObjectInstance[] instanceObjects = businessObjectManager.BusinessObjects[AIBusinessObjectType.ClassDesignPartKeyModel];
          for (int i = 0; i < returnClassDesignPartKeyModels.Count; i++)
          {
            PlantClassArtKeyModel plantClassDesignPartKeyModel = returnClassDesignPartKeyModels[i];
            int currentInstanceObjectIndex;
            try
            {
              // A returned row whose key is not in idMap yields null, and unboxing it to int
              // throws; the catch logs the record and moves on to the next row.
              currentInstanceObjectIndex = (int)idMap[plantClassDesignPartKeyModel.StdSq.GetValue(0)+"-"+plantClassDesignPartKeyModel.ClassName.GetValue()];
            }
            catch(Exception)
            {
              CommonControls.Log.LogManager.Instance().LogError(LogFlow.PerformAction, LogType.Object, Translator.LoadString("TEXT_ERROR_BO_IMPORT", Translator.LoadString("BusinessObjectType.DesignPartIDModel"), plantClassDesignPartKeyModel.StdSq.GetValue(0)+"-"+plantClassDesignPartKeyModel.ClassName.GetValue()), new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", Translator.LoadString("BusinessObjectType.DesignPartIDModel"))));
              continue;
            }
            BusinessObjectInstance instanceObject = instanceObjects[currentInstanceObjectIndex];
            // An Added row marks its instance Created and stores the entity in Tag; an Unchanged
            // row marks it Exported; any other row state leaves ImportState as it was.
            if (plantClassDesignPartKeyModel.RowState.Equals(ElredorDataRowState.Added))
            { 
              instanceObject.ImportState = AIBusinessObjectImportState.Created;
              instanceObject.Tag = plantClassDesignPartKeyModel;
            }
            else if (plantClassDesignPartKeyModel.RowState.Equals(ElredorDataRowState.Unchanged))
            {
              instanceObject.ImportState = AIBusinessObjectImportState.Exported; 
            }
          }
        }
        // Ends progress reporting for this batch.
        serializer.OnSubSerializationFinnish();
      }
      return true;
    }

    /// <summary>
    /// Compares the record's Standard property with the standard instance's ID; on a mismatch it
    /// logs a warning naming the record and returns false.
    /// </summary>
    private bool StandardIsValid(BusinessObjectInstance standardInstance, BusinessObjectInstance classDesignPartKeyLabelModelInstance)
    {
      if (classDesignPartKeyLabelModelInstance.Properties["Standard"].Value.Equals(standardInstance.BusinessObjectID))
      {  
        return true;
      }

      CommonControls.Log.LogManager.Instance().LogWarning(LogFlow.PerformAction, LogType.Object, Translator.LoadString("TEXT_CLASSARTKEYLABELMODEL"), Translator.LoadString("TEXT_INVALID_STD_REF", classDesignPartKeyLabelModelInstance.BusinessObjectID)+"!");
      return false;
    }

    private PlantClassArtKeyModel PrepareNewClassDesignPartKeyLabelModel(PlantClassArtKeyModel plantClassDesignPartKeyModel)
    {   
      return plantClassDesignPartKeyModel;
    }




    /// <summary>
    /// Checks one incoming record against the target database and reports the outcome through
    /// OnAnalyzeImportStateMessage. It depends on the caches filled by
    /// QueryClassDesignPartKeyModels and QueryClassesForAnalyzeImport.
    /// </summary>
    public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
    {   
      // A fresh record is set before any check, so DriverBase has a BusinessObject even when the
      // mandatory-value check returns early.
      classDesignPartKeyModel = new PlantClassArtKeyModel();
      BusinessObject = classDesignPartKeyModel; //For use in the DriverBase
      // The identifier is the class name in brackets, or the GUID when the class name is missing
      // or empty.
      Identifier = GetIdentifier(paramValues);   


      if(!CheckMandatoryValues(paramValues))
      {  
        return;
      }    
            


      string standardInstanceName             = (((Hashtable)paramValues["Instance"])["Standard"]).ToString();
      string className                        = (((Hashtable)paramValues["Instance"])["CLASSNAME"]).ToString();

      
      if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Standard, standardInstanceName, false))
      {  
        // Each migration instance entry is an array whose element at index 2 is the target-side
        // entity, here the PlantStandard.
        double standardSQ = 
          (((PlantStandard)(((Array)(migrationDriver.InstanceObjects[standardInstanceName])).GetValue(2)))).StdSq.GetValue(0);

        string keyLabelModelInstanceName = (((Hashtable)paramValues["Instance"])["KeyLabelModel"]).ToString();
        if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.KeyLabelModel, keyLabelModelInstanceName, false))
        {
          double modelSq = 
            (((PlantKeyLabelModel)(((Array)(migrationDriver.InstanceObjects[keyLabelModelInstanceName])).GetValue(2)))).ModelSq.GetValue(0);
        } // keyLabelModel reference exists

        // A match in the cache means the record already exists and its properties are compared; no
        // match means it is reported as new.
        classDesignPartKeyModel = ExistClassDesignPartKeyModel(standardSQ, className);

        if (classDesignPartKeyModel==null)
        {
          classDesignPartKeyModel = new PlantClassArtKeyModel();
          try
          {
            //New ClassDesignPartKeyModel
            String tempStandardName = (((PlantStandard)(((Array)(migrationDriver.InstanceObjects[standardInstanceName])).GetValue(2)))).StdName.GetValue();

            Int32 messageState = (Int32)AnalyzeMessageState.Info;
            string  businessObjectName = Translator.GetTermValue("AIBOType." +AIBusinessObjectType.DesignPartKeyModel.ToString());
            string message = Translator.LoadString("TEXT_AI_NEW_IDMODEL_WITHCLASS_IMPORTED", Translator.GetTermValue("AIBOType." +AIBusinessObjectType.DesignPartKeyModel.ToString()), (((PlantKeyLabelModel)(((Array)(migrationDriver.InstanceObjects[keyLabelModelInstanceName])).GetValue(2)))).ModelName.GetValue(), className);
            OnAnalyzeImportStateMessage((AnalyzeMessageState)messageState, businessObjectName, message);

            // Throws InvalidPlantClassException when the class is not among the cached target
            // classes, which leads to the warning below and no import.
            classDesignPartKeyModel = Analyze_PrepairNewClassDesignPartKeyModels(standardSQ, className, tempStandardName);

		  
          }
          catch(InvalidPlantClassException ex)
          {
            OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType."+AIBusinessObjectType.DesignPartKeyModel.ToString()), ex.ExceptionMessage);
		  
            // The class does not exist in the target database. The new Class Art Key Label Model will not be imported.
            return;
          }
          catch (Exception e)
          {
            return;
          }
        }
        else
        {
          // Compares the existing row with the incoming property values for the DesignPartKeyModel
          // type.
          AnalyseInstanceProperties(classDesignPartKeyModel,
            paramValues, 
            migrationDriver, 
            AIBusinessObjectType.DesignPartKeyModel);
          return;
        }
      } //Standard reference exists         
      else
      {
        // Without the referenced standard, the record is reported as one that will not be
        // imported.
        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType."+AIBusinessObjectType.DesignPartKeyModel.ToString()), Translator.LoadString("TEXT_AI_WITHCLASS_WILL_NOT_IMPORT", Translator.GetTermValue("AIBOType."+AIBusinessObjectType.DesignPartKeyModel.ToString()),className));
      }

    }//AnalyzeImport


    /// <summary>
    /// Collects the distinct CLASSNAME values from each record's "Instance" hashtable and queries
    /// them page by page. The cache is replaced on each call.
    /// </summary>
    public void QueryClassDesignPartKeyModels(double stdSq, ArrayList classArtKeyModels)
    {
      StringCollection classNames = new StringCollection();
      classArtKeyModelInAnalyzeImport = new PlantClassArtKeyModelTable();
      
      // The page size comes from GetMaxRows as a string.
      int pageCount = int.Parse(GetMaxRows());
      for(int i = 0; i < classArtKeyModels.Count; i++)
	      { 
	        string className = (((Hashtable)(((Hashtable)classArtKeyModels[i])["Instance"]))["CLASSNAME"]).ToString();
	        if (!classNames.Contains(className))
	        {  
	          classNames.Add(className);
	        }
	      }

      // For example, 2500 names with a page size of 1000 give Ceiling(2.5) = 3 queries; with no
      // names there are no queries and the cache stays empty.
      double pageIndex = Math.Ceiling((double)classNames.Count / (double)pageCount);
      for(int i = 0; i < pageIndex; i++)
	      { 
	        PlantClassArtKeyModelTable classDesignPartKeyModels = QueryPlantClassDesignPartKeyLabelModels(stdSq, classNames, pageCount, pageCount*i);
	        for (int j = 0; j < classDesignPartKeyModels.Rows.Count; j++)
	        {
	          PlantClassArtKeyModel classDesignPartKeyModel = (PlantClassArtKeyModel)(classDesignPartKeyModels.Rows[j]);
	          classArtKeyModelInAnalyzeImport.Add(classDesignPartKeyModel);
	        }
	      }
    }


    /// <summary>
    /// Same distinct-name paging as QueryClassDesignPartKeyModels, but the rows are plant classes
    /// fetched through the migration driver's ClassDriver; the table is reset on each call.
    /// </summary>
    public void QueryClassesForAnalyzeImport(double stdSQ, ArrayList classArtModels, MigrationDriver migrationDriver)
    {
      classesNotExportedForImport                    = new PlantClassTable();

      StringCollection classes              = new StringCollection();
      int pageCount = int.Parse(GetMaxRows());
      for(int outerIndex = 0; outerIndex < classArtModels.Count; outerIndex++)
      { 
        string className = (((Hashtable)(((Hashtable)classArtModels[outerIndex])["Instance"]))["CLASSNAME"]).ToString();
        if (!classes.Contains(className))
        {  
          classes.Add(className);
        }
      }

      if (classes.Count>0)
      {
        double pageIndex = Math.Ceiling((double)classes.Count / (double)pageCount);
        for(int innerIndex = 0; innerIndex < pageIndex; innerIndex++)
        { 
          PlantClassTable classTable = migrationDriver.ClassDriver.QueryPlantClasses(stdSQ, classes, pageCount, pageCount*innerIndex);
          for (int i = 0; i < classTable.Rows.Count; i++)
          {
            PlantClass mClass = (PlantClass)(classTable.Rows[i]);
            classesNotExportedForImport.Add(mClass);
          }
        }
      }
    }




    /// <summary>
    /// Marks every aggregate or array column of the view as excluded from query results and returns
    /// the same view, which callers cast back to their entity type.
    /// </summary>
    private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view) 
    {
      foreach (ElredorDataColumn col in view.Columns)
      {
        if (col.Type.Equals(ElredorAttributeType.Aggregate) || col.Type.Equals(ElredorAttributeType.Array))
        {
          view[col.Name].ExcludeQueryResult();
        }
      }
      return view;
    }

    /// <summary>
    /// Queries the key models whose class names fall in the slice from skipRows up to
    /// skipRows+maxRows, clipped to the list length.
    /// </summary>
    private PlantClassArtKeyModelTable QueryPlantClassDesignPartKeyLabelModels(double stdSq, StringCollection classNames, int maxRows, int skipRows)
    {
      PlantClassArtKeyModel classesToExport = new PlantClassArtKeyModel();
      classesToExport = (PlantClassArtKeyModel)excludeAllAggregates(classesToExport);

      // For example, 2500 names with maxRows 1000 and skipRows 2000 give an end of 3000, clipped
      // to 2500, so the slice holds 500 names.
      int pageCount = skipRows + maxRows;
      if (pageCount>classNames.Count)
        pageCount = classNames.Count;
      string[] strClassNames = new string[pageCount-skipRows];

      for(int i=skipRows; i<pageCount; i++)
      { 
        strClassNames[i-skipRows] = classNames[i];
      }

      ArrayList conditions = new ArrayList();
      ArrayList allstrClassName = new ArrayList();
      ArrayList subStrClassNames = new ArrayList();

      int current = 0;
      int stuffID = 0;
      if(strClassNames.Length != 0)
      {
        // A slice longer than MAXROWSINCONDITION is cut into stuffID full chunks plus one
        // remainder chunk, each becoming its own IN condition. For a slice 2.5 times the limit,
        // stuffID is 2, and a third condition holds the remaining half.
        if (strClassNames.Length>AIConstants.MAXROWSINCONDITION && strClassNames.Length != 0)
        {
          stuffID = strClassNames.Length / AIConstants.MAXROWSINCONDITION;
          allstrClassName.AddRange( strClassNames );
          for (int i = 1; i <= stuffID; i++)
          {
            subStrClassNames = allstrClassName.GetRange(current,AIConstants.MAXROWSINCONDITION);
            conditions.Add(new ElredorSimpleCondition(classesToExport.Columns["CLASSNAME"],ElredorConditionOperatorType.ValueIn,subStrClassNames.ToArray(typeof(string))));
            current = current + AIConstants.MAXROWSINCONDITION;
          }
          if ((stuffID*AIConstants.MAXROWSINCONDITION)<allstrClassName.Count)
          {
            subStrClassNames = allstrClassName.GetRange(current, (allstrClassName.Count-(stuffID*AIConstants.MAXROWSINCONDITION)));
            conditions.Add(new ElredorSimpleCondition(classesToExport.Columns["CLASSNAME"],ElredorConditionOperatorType.ValueIn,subStrClassNames.ToArray(typeof(string))));
          }
        }
      }
      if(strClassNames.Length != 0)
      {
        // When the list was sliced, every slice condition is added with the Or category. A list
        // of 1000 or fewer names uses a single IN condition instead.
        if (stuffID!=0)
        {
          foreach  (ElredorSimpleCondition condition in conditions)
          {
            classesToExport.AddCondition(condition,ElredorConditionCategoryType.Or);
          }
        }
        else
        {
          // With an empty slice no condition is added at all.
          ElredorSimpleCondition condition = new ElredorSimpleCondition(classesToExport.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, strClassNames);
          classesToExport.AddCondition(condition);
        }
      }
      // The filtered query runs unpaged, because paging was already done on the name list.
      return QueryPlantClassArtKeyLabelModels(classesToExport);
    }
      

    /// <summary>
    /// Builds the bracketed label used as Identifier; the CLASSNAME entry is read first and GUID is
    /// the fallback.
    /// </summary>
    private string GetIdentifier(Hashtable paramValues)
    {   
      object classNameTag                    = (((Hashtable)paramValues["Instance"])["CLASSNAME"]);
      if (classNameTag==null || classNameTag.ToString().Equals(""))
      {  
        return "["+(((Hashtable)paramValues["Instance"])["GUID"]).ToString()+"]"; 
      }
      else      
      {
        return "["+(classNameTag.ToString())+"]"; 
      }
    }

    /// <summary>
    /// A class name of "%" is rejected with a plain Exception, which AnalyzeImport's general catch
    /// turns into a silent return. A class missing from the cached classes raises
    /// InvalidPlantClassException with the standard's name.
    /// </summary>
    private PlantClassArtKeyModel Analyze_PrepairNewClassDesignPartKeyModels(double stdSq, string className, string standardName)
    {
      if (className.Equals("%"))
      {  
        throw new Exception();
      }
      if (ExistPlantClass(stdSq, className)==null)
        throw new InvalidPlantClassException(className, standardName);

      // Only StdSq and ClassName are set on the new record.
      PlantClassArtKeyModel plantDesignToPartKeyModel = new PlantClassArtKeyModel();
      plantDesignToPartKeyModel.StdSq.SetValue(stdSq);
      plantDesignToPartKeyModel.ClassName.SetValue(className);
      return plantDesignToPartKeyModel;
    }

    /// <summary>
    /// Counts every row of PLANT_CLASS_ART_KEY_MODEL; the overload below passes a condition to
    /// CountExecute.
    /// </summary>
    internal long Count()
    {
      return CountExecute("PLANT_CLASS_ART_KEY_MODEL", null);
    }

    internal long Count(string condition)
    {
      return CountExecute("PLANT_CLASS_ART_KEY_MODEL", condition);
    }

    /// <summary>
    /// Runs the query with -1, -1 query options. A failure is rethrown with a fixed message,
    /// carrying the inner exception of the caught one.
    /// </summary>
    private PlantClassArtKeyModelTable QueryPlantClassArtKeyLabelModels(PlantClassArtKeyModel classArtKeyModelQueryRecord)
    {
      try
      {
        return classDesignPartKeyModelManagement.QueryPlantClassArtKeyModel(classArtKeyModelQueryRecord, new ElredorQueryOptions(-1, -1));
      }
      catch (Exception e)
      {
        throw new Exception("WELTADOR Error: Method failure: QueryPlantClassArtKeyModel()",e.InnerException);        
      }
    }

    /// <summary>
    /// Fetches one page of this standard's rows, with aggregate and array columns left out, using
    /// maxRows and skipRows as query options.
    /// </summary>
    private PlantClassArtKeyModelTable QueryClassDesignPartKeyModels(double standardSequence, int maxRows, int skipRows)
    {
      PlantClassArtKeyModel plantClassDesignPartKeyModelQueryObject = new PlantClassArtKeyModel();
      plantClassDesignPartKeyModelQueryObject = (PlantClassArtKeyModel)excludeAllAggregates(plantClassDesignPartKeyModelQueryObject);
      plantClassDesignPartKeyModelQueryObject.StdSq.SetValue(standardSequence);
      return classDesignPartKeyModelManagement.QueryPlantClassArtKeyModel(plantClassDesignPartKeyModelQueryObject, new ElredorQueryOptions(maxRows, skipRows)); 
    }

    /// <summary>
    /// Saves through the service by ref. On failure it logs the first line of the inner exception's
    /// message as a warning and returns false.
    /// </summary>
    private bool SavePlantClassDesignPartKeyModel(PlantClassArtKeyModel plantClassDesignPartKeyModel)
    {
      try
      {
        classDesignPartKeyModelManagement.SavePlantClassArtKeyModel(ref plantClassDesignPartKeyModel);
      }
      catch (Exception e)
      {
        CommonControls.Log.LogManager.Instance().LogWarning(LogFlow.PerformAction, LogType.Object, Translator.LoadString("TEXT_CLASSARTKEYLABELMODEL"), e.InnerException.Message.Split('\n')[0]);
        return false;
      }
      return true;
    }



    /// <summary>
    /// Linear search of the cache for the first row with the same StdSq and ClassName; returns null
    /// when the cache is unset or nothing matches.
    /// </summary>
    private PlantClassArtKeyModel ExistClassDesignPartKeyModel(double standardSq, string className)
    {
      if (classArtKeyModelInAnalyzeImport!=null)
      {
        foreach (PlantClassArtKeyModel classDesignPartKeyModel in classArtKeyModelInAnalyzeImport.Rows)
        {
          if (classDesignPartKeyModel.StdSq.GetValue(0).Equals(standardSq) && classDesignPartKeyModel.ClassName.GetValue().Equals(className))
          {
            return classDesignPartKeyModel;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Same linear search as ExistClassDesignPartKeyModel, over the cached plant classes.
    /// </summary>
    private PlantClass ExistPlantClass(double stdSq, string className)
    {
      if (classesNotExportedForImport!=null)
      {
        foreach (PlantClass plantClass in classesNotExportedForImport.Rows)
        {
          if (plantClass.StdSq.GetValue(0).Equals(stdSq) && plantClass.ClassName.GetValue().Equals(className))
          {
            return plantClass;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Exposes the cache; it is null until QueryClassDesignPartKeyModels has run.
    /// </summary>
    public PlantClassArtKeyModelTable ClassArtKeyModelInAnalyzeImport
    {
      get
      {
        if (classArtKeyModelInAnalyzeImport!=null)
        {
          return classArtKeyModelInAnalyzeImport;
        }
        return null;
      }
    }
    
  }
}
