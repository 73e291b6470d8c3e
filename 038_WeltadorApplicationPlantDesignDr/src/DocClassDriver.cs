namespace Weltador.Application.PlantDesign.Driver
{
   using System;
   using Weltador.Application.PlantDesign.Instance;
   using Weltador.Application.PlantDesign.Schema;
   using Weltador.Application.PlantDesign.CommonControls.Log;
   using Weltador.Application.DocumentManagement;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.AccessProvider;
   using System.Collections;
   using System.Collections.Specialized;


   public class DocClassDriver : DriverBase
   {

      ServerInterface serverInterface;     
      IDocClassManagement docClassManagement;
   
      DocumentClass documentClass;

      // In analyze params  where there DocClasses in.  
      DocumentClassTable docClassesInAnalyzeImport;
   
      ///<summary>
      /// Constructor
      ///</summary>
      internal DocClassDriver(ElredorConnection Connection) : base(Connection)
      {
         serverInterface = new ServerInterface(ActivityContext);                  
         docClassManagement = serverInterface.DocClassManagement;            
      }
   
      /// <summary>
      /// The Serialize() method is the common method used by the WELTADOR PLADES client application
      /// to serialize a business objects from the database.
      /// The method is called with the connection and the BusinessObject to serialize.
      /// </summary>
      /// <param name="serializer">A DatabaseSerialization object</param>
      /// <param name="businessObjectManager">A BusinessObjectManager where the document classes should be appended</param>
      /// <returns>
      /// True if serialization is succeeded
      /// </returns>
      internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
      {
         serializer.OnCheckingAbort();
         if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "DocumentClass"))
            return false;

         serializer.OnSerializationProgress(AIBusinessObjectType.DOCUMENT_CLASS);
      
         AIBusinessObject aiBo = businessObjectManager.Schema.BusinessObjects[Schema.AIBusinessObjectType.DocumentClass];

         DocumentClass docClassQueryRecord = new DocumentClass();
         string aWhere = GetQueryRecord(serializer, docClassQueryRecord);
      
         // The count decides how many batches of MaxRows rows the export loop below fetches.
         InitializeDevidedQuery(serializer, Count(aWhere));

         for( int i=0; i<DevideQueryIn; i++ )
         {
            // A failed batch query is logged and gives null. That batch is skipped and the export
            // continues.
            DocumentClassTable tab = QueryDocClasses (docClassQueryRecord, MaxRows, SkipRows(i));

            if (tab != null)
            {
               BusinessObjectInstance newInstance;
                  
               foreach (DocumentClass docClass in tab.Rows)
               {
                  newInstance = new BusinessObjectInstance(aiBo);
                  InitializeColumnProperties(newInstance, docClass);
                  businessObjectManager.BusinessObjects.Add(newInstance);
               }
            }
         }
         FinalizeDevidedQuery();
         return true;
      }

      /// <summary>
      /// Dese-Serializes  the BusinessObject of the current serializer
      /// to the  Database.
      /// </summary>
      /// <returns>
      /// Returns true if serialization is succeeded
      /// </returns>
      internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
      {
         serializer.OnCheckingAbort();
         // Return false if no serialization is to be made
         if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "DocumentClass", "IMPORT"))
            return false;
      
         BusinessObjectInstance[] businessObjects = businessObjectManager.BusinessObjects[Schema.AIBusinessObjectType.DocumentClass];
      
         // When there are no document class objects to import, the method also returns false.
         if (businessObjects == null)
            return false;
                  
         serializer.OnSerializationProgress(AIBusinessObjectType.DOCUMENT_CLASS);         
         serializer.OnSubSerializationStart(businessObjects.Length);

         DocumentClass docClass;
         BusinessObjectInstance businessObject;

         DocumentClassTable docClassTable = null;

         Hashtable docClassHashTable = new Hashtable();

         ArrayList docClassNames;
      
         InitializeDevidedQuery(serializer, businessObjects.Length);
         for( int i=0; i<DevideQueryIn; i++ )
         {
            serializer.OnSubSerializationProgress(AIBusinessObjectType.DOCUMENT_CLASS);
            docClassNames = new ArrayList();
            docClassHashTable.Clear();
            docClassTable = new DocumentClassTable();
            // Chunk i covers items MaxRows*i up to MaxRows*(i+1). With MaxRows 500 and 1200
            // objects, the chunks are 0–499, 500–999 and 1000–1199.
            int insertUpperBound = ((serializer.MaxRows * (i+1))); 
            // The last chunk always runs to the end of the array. This picks up the remainder when
            // the count is not a multiple of MaxRows.
            if(i.Equals((DevideQueryIn-1)))
               insertUpperBound = businessObjects.Length;
            for(int j = (serializer.MaxRows * (i)); j < insertUpperBound; j ++)   
            {
               businessObject = businessObjects[j];
               docClass = new DocumentClass();
               // The class code is uppercased in the business object itself before the entity is
               // built. Because of this, the duplicate check and the later hashtable lookup both
               // compare uppercase codes, and "ab" and "AB" count as the same class.
               businessObject.Properties["Class"].Value = businessObject.Properties["Class"].Value.ToString().ToUpper();
               InitializeEntity(docClass, businessObject);               
               // Duplicates are only detected inside the current chunk, because the hashtable is
               // cleared at the start of each chunk. The same code in two different chunks is sent
               // to the server twice.
               if (!docClassHashTable.Contains(docClass.DocClass.GetValue()))
               {
                  docClassTable.Add(docClass);
                  docClassNames.Add(docClass.DocClass.GetValue());
                  // This maps the class code to its index j in the full businessObjects array. The
                  // client objects are later found again through this index.
                  docClassHashTable.Add(docClass.DocClass.GetValue(), j);
               }
               else 
               {
                  LogManager.Instance().LogWarning(LogFlow.Import, LogType.Database, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("BusinessObjectType.DocumentClass"), docClass.DocClass.GetValue()));
                  // A duplicate is never sent to the server. It is still marked UPDATED, so it is
                  // not reported as unprocessed.
                  businessObject.ImportState = Schema.AIBusinessObjectImportState.UPDATED;
               }     
            
            }
         
            DocumentClassTable savedClasses = null;
            DocLogTable logTable = new DocLogTable();
      
            try
            {
               // docClassTable is passed by ref, and the server's version of the rows replaces it.
               // The RowState of each returned row is read below to decide whether it was inserted
               // or updated.
               this.docClassManagement.ImportDocClasses(ref docClassTable, ref logTable);
         
               savedClasses = docClassTable;
            }
            catch(Exception e)
            {
               LogManager.Instance().LogError(LogFlow.Import, LogType.Database, e);
               // A server failure aborts the whole import. Chunks already saved stay saved, and
               // the sub-serialization for this chunk is never finished.
               return false;
            }      

            // LogID is parsed as the position in docClassNames, which holds the codes sent in this
            // chunk in send order. A non-numeric ID, or one outside the chunk, throws.
            foreach(DocLog dl in logTable.Rows)
            {
               // An empty message means the row had no error, so nothing is logged for it.
               if (!dl.Message.GetValue().Equals(""))
                  LogManager.Instance().LogError(LogFlow.Import, LogType.Database, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentClass"), docClassNames[int.Parse(dl.LogID.GetValue())].ToString()),  new Exception(dl.Message.GetValue()));
            }
         
            // Connect client objects
            if (savedClasses != null)
            {         
               // This reads the same DocumentClass array as businessObjects, so the index stored
               // in the hashtable points at the matching instance.
               BusinessObjectInstance[] localBusinessObjects = businessObjectManager.BusinessObjects[Schema.AIBusinessObjectType.DocumentClass];

               for(int k = 0; k < savedClasses.Count; k ++)
               {
                     
                  DocumentClass dc = savedClasses[k];
                  int val;
                  try
                  {
                     // The cast fails if the server returns a code that was not sent in this
                     // chunk, for example one it changed. That row is logged and skipped.
                     val = (int)docClassHashTable[((ElredorAlphaAttribute)dc.DocClass).GetValue()];
                  }
                  catch(Exception)
                  {
                     LogManager.Instance().LogError(LogFlow.Import, LogType.Database, Translator.LoadString("TEXT_ERROR_BO_IMPORT", Translator.LoadString("BusinessObjectType.DocumentClass"), ((ElredorAlphaAttribute)dc.DocClass).GetValue()), new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", Translator.LoadString("BusinessObjectType.DocumentClass"))));
                     continue;
                  }
                  businessObject = localBusinessObjects[val];
                     
                  // Rows the server marked Added count as INSERTED and keep the server record in
                  // Tag. Modified rows count as UPDATED. Any other state leaves ImportState
                  // unchanged.
                  if (dc.RowState.Equals(Weltador.Elredor.Data.ElredorDataRowState.Added))
                  {
                     businessObject.ImportState = Schema.AIBusinessObjectImportState.INSERTED;
                     // In-param for client methods 
                     businessObject.Tag = dc;
                  }
                  else if (dc.RowState.Equals(Weltador.Elredor.Data.ElredorDataRowState.Modified))
                  {
                     businessObject.ImportState = Schema.AIBusinessObjectImportState.UPDATED;
                  }
               }
            }
            serializer.OnSubSerializationFinnish();
         }
         return true;         
      }
    
      /// <summary>
      /// Builds the export condition for the document classes.
      /// </summary>
      /// <param name="docClass">
      /// The query record the condition is added to.
      /// </param>
      /// <returns>
      /// The where clause.
      /// </returns>
      private string GetQueryRecord(DatabaseSerialization serializer, DocumentClass docClass)
      {
         string aWhere = null;
         ElredorCondition condition = null;
      
         JobDriver jobDriver = (JobDriver)serializer.JobDriver;
         string classVal = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_CLASS", "CLASS");      

         // Parse the conditions------------------------ 
         aWhere = AddNewAndPart(aWhere, ParseConditionString(ref condition, classVal, docClass.Columns["DOC_CLASS"], "DOC_CLASS"));
         
         // Apply it------------------------------------
         docClass.AddCondition(condition);
      
         return aWhere;
      }


      /// <summary>
      /// Counts the document classes matching the where clause.  
      /// </summary>
       
      internal long Count(string sWhere)
      {
         return CountExecute("DOC_CLASS", sWhere);
      }

      /// <summary>
      /// Queries from the Document Management main view.
      /// </summary>
      /// <returns>
      /// DocumentClassTable
      /// </returns>
      private DocumentClassTable QueryDocClasses(DocumentClass docClass, int maxRows, int skipRows)
      {      

         try  
         {
            return this.docClassManagement.QueryDocumentClass(docClass, new ElredorQueryOptions(maxRows, skipRows));
         }
         catch(Exception e)
         {
         
            LogManager.Instance().LogError(LogFlow.Import, LogType.Database, e);
            return null;
         }

      }
      /// <summary>
      /// Queries from the Document Management main view.
      /// </summary>
      /// <returns>
      /// DocumentClassTable
      /// </returns>
      private DocumentClassTable QueryDocClasses(DocumentClass docClassQueryRecord)
      {      

         try  
         {
            return this.docClassManagement.QueryDocumentClass(docClassQueryRecord, this.Options);
         }
         catch(Exception e)
         {
         
            // Only the inner exception is kept as the cause. The outer exception's own message and
            // stack are not kept.
            throw new Exception("WELTADOR Error: Method failure: QueryDocumentClass()", e.InnerException);
         }

      }     

      /// <summary>
      /// Saves a document class.
      /// </summary>
      /// <returns>
      /// True if the document class was saved.
      /// </returns>
      private bool SaveDocClass(DocumentClass docClass)
      {      

         try
         {
            this.docClassManagement.SaveDocumentClass(ref docClass);
         }
         catch(Exception e)
         {
            LogManager.Instance().LogError(LogFlow.Import, LogType.Database, e);
            return false;

         }
         return true;
      } 
      /// <summary>
      /// Determiens if a document class allready exist in the db.
      /// </summary>
      /// <returns>
      /// DocumentClass - If still db objects exist else null is returned.
      /// </returns>
      private DocumentClass ExistDocumentClass(string className)
      {
         // The lookup returns null, which means new, if QueryDocumentClasses has not run yet. It
         // compares codes exactly and case-sensitively.
         if(this.docClassesInAnalyzeImport != null)
         {
         
            foreach(DocumentClass docClass in docClassesInAnalyzeImport.Rows)
            {
            
               if(((ElredorAlphaAttribute)docClass.DocClass).GetValue().Equals(className))
                  return docClass;
            }
         }
         return null;

      }


      /// <summary>
      /// Analyzes the data aganist the db  for an import session.  
      /// </summary>
      /// <param name="jobDriver">
      /// Jobdriver object
      /// </param> 
      ///   <param name="paramValues">
      /// Hashtable with the parametervalues 
      /// </param>
      public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
      {
         this.documentClass = new DocumentClass();
         // Binds this businessObject to the analyze stateForm.	
         BusinessObject = this.documentClass;

         // Binds this identifier to the analyze stateForm.
         Identifier = GetIdentifier(paramValues);

         if (CheckMandatoryValues(paramValues))
         {
            // get input parameters
            string docClass = ((Hashtable) (paramValues["Instance"]))["DOC_CLASS"].ToString();
            string docName  = ((Hashtable) (paramValues["Instance"]))["DOC_NAME"].ToString();
                        
            // Check for existence in the system.
            this.documentClass = ExistDocumentClass(docClass);

            if (this.documentClass == null)
            {
               // Do not exist. -> New
            
               this.documentClass = new DocumentClass();
               // State value 0 is what this code passes for a class that does not exist yet.
               int stateValue = 0;

               OnAnalyzeImportStateMessage((AnalyzeMessageState)stateValue,
                  Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DOCUMENT_CLASS),
                  Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DOCUMENT_CLASS), docClass));
               return;
            }
            else
            {
               // Analyse all properties from instance types 
               AnalyseInstanceProperties(this.documentClass, paramValues, migrationDriver, AIBusinessObjectType.DOCUMENT_CLASS);
            }
         }
      }
      /// <summary>
      /// Queries from the Document Management main view.
      /// </summary>
      /// <returns>
      /// DocumentClassTable - if no rows are in datatable null is returned.
      /// </returns>
      public DocumentClassTable QueryDocClass()
      {      
         try  
         {
            return this.docClassManagement.QueryDocumentClass(new DocumentClass(), Options);
         }
         catch(Exception e)
         {
            throw e;
         }
      }
      /// <summary>
      /// Queries the given document classes and keeps them for the import analysis.
      /// </summary>
      /// <param name="docClasses">The document classes to query.</param>
      public void QueryDocumentClasses(ArrayList docClasses)
      {
         StringCollection docClassNames = new StringCollection();
      
         // Re-init analyze data.
         this.docClassesInAnalyzeImport =  new DocumentClassTable();
         int MaxRows = int.Parse(GetMaxRows());
         for ( int i =0; i<docClasses.Count; i++)
         {
            string docClassName = ((Hashtable)(((Hashtable)docClasses[i])["Instance"]))["DOC_CLASS"].ToString();
            docClassNames.Add(docClassName);
         }
         // This rounds up so a partial last chunk is still queried. For example, 2500 names with
         // MaxRows 1000 gives 3 chunks.
         double totalChunks = Math.Ceiling((double)(docClasses.Count) / (double)(MaxRows));
      

         for( int i=0; i<(int)totalChunks; i++ )
         {
            // Each call queries one slice of the names and adds the found classes to the analysis
            // table. Names that are not found simply have no row.
            DocumentClassTable tab = QueryDocumentClasses(docClassNames, MaxRows, (MaxRows * i)); 
         
            for ( int j=0; j<tab.Rows.Count; j++)
            {
               DocumentClass docClass =(DocumentClass) tab.Rows[j];
               this.docClassesInAnalyzeImport.Add(docClass);
            }
         }
      }
      private DocumentClassTable QueryDocumentClasses(StringCollection docClassNames, int maxRows, int skipRows)
      {

         DocumentClass docClass = new DocumentClass();         
            
         //This caused an exception when index was out of range, so added this if-statement to fix the error.

         int upperLimit = skipRows + maxRows;
         // The last chunk is clamped to the number of names, so the slice never reads past the
         // end.
         if(upperLimit > docClassNames.Count){
            upperLimit = docClassNames.Count;
         }

         string[] tempTable = new string[upperLimit - skipRows];

         for ( int i= skipRows; i < upperLimit; i++)
         {
            tempTable[i - skipRows] = docClassNames[i];
         }
         //Make chunks if more than 1000
         ArrayList condition = new ArrayList();
         ArrayList Fromget = new ArrayList();
         ArrayList tempTable2 = new ArrayList();
         int inicial=0;
         int q=0;
         // IN lists are split into parts of at most 1000 values each. For example, 2300 names give
         // q = 2 full parts plus one part of 300.
         if(tempTable.Length != 0 && tempTable.Length > AIConstants.MAXROWSINCONDITION)
         {
            q = tempTable.Length / AIConstants.MAXROWSINCONDITION;
            tempTable2.AddRange(tempTable);
            for(int y=1; y <=q;y++)
            {
               Fromget = tempTable2.GetRange(inicial,AIConstants.MAXROWSINCONDITION);
               condition.Add(new ElredorSimpleCondition(docClass.Columns["DOC_CLASS"],ElredorConditionOperatorType.ValueIn,Fromget.ToArray(typeof(string))));
               inicial = inicial + AIConstants.MAXROWSINCONDITION;
            }
            // The remainder part is added only when the count is not an exact multiple of 1000.
            if(q*AIConstants.MAXROWSINCONDITION < tempTable2.Count)
            {
               Fromget = tempTable2.GetRange(inicial,tempTable2.Count-(q*AIConstants.MAXROWSINCONDITION));
               condition.Add(new ElredorSimpleCondition(docClass.Columns["DOC_CLASS"],ElredorConditionOperatorType.ValueIn,Fromget.ToArray(typeof(string))));
            }
         }
         if(tempTable.Length != 0)
         {
            // When q is not zero, the parts are joined with OR, so a class matches if it is in any
            // part.
            if(q != 0) // if the array has more than 1000 entities
            {
               foreach(ElredorSimpleCondition con in condition)
               {
                  docClass.AddCondition(con,ElredorConditionCategoryType.Or);
               }
            }
            else
            {
               ElredorSimpleCondition docClassCondition = new ElredorSimpleCondition(docClass.Columns["DOC_CLASS"], ElredorConditionOperatorType.ValueIn, tempTable);
               docClass.AddCondition(docClassCondition);
            }
         }
      
         // With an empty slice, no condition is added, and the query runs on an empty record with
         // the shared Options.
         return QueryDocClasses(docClass);
      }

      private string GetIdentifier(Hashtable paramValues)
      {

         object docClass = ((Hashtable) (paramValues["Instance"]))["DOC_CLASS"];      

         // A missing or empty class code falls back to the GUID of the instance, so every analyzed
         // row still gets an identifier.
         if (docClass == null || docClass.ToString().Equals(""))
            return "[" + ((Hashtable) (paramValues["Instance"]))["GUID"].ToString() + "]";
         return "[" + docClass.ToString() + "]";            
      
      }   

   

      public DocumentClassTable DocClassesInAnalyzeImport
      {
         get
         {
            if(this.docClassesInAnalyzeImport != null)
            return this.docClassesInAnalyzeImport;
            else 
            return null;
         }
      }

   }

}
