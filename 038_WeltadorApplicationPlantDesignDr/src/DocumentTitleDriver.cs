/*
 * Moves document title records between the database and the business-object model for export,
 * import and import analysis. Serialize builds a title list, either from an SQL query filtered by
 * document issue conditions and a title pattern or from a paged service query, and wraps each row
 * in a BusinessObjectInstance. Deserialize goes the other way: it matches each incoming instance
 * by class and number, prepares a new title when none is found, converts its flag columns and
 * saves it through the title service. When a title is missing but issues with the same class and
 * number are in the same import, PrepairNewDocumentTitle creates the document on the server and
 * rewrites those issue instances to the resulting number, sheet and revision. AnalyzeImport never
 * queries per row; it searches a cache that QueryDocumentTitles(ArrayList) must fill first.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Weltador.Application.DocumentManagement;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// Both service references come from one ServerInterface built in the constructor, and later
	/// methods reuse it for the issue service as well.
	/// </summary>
	public class DocumentTitleDriver : DriverBase
	{
		/// <summary>
		/// Kept as a field so SetDocNoForIssues can reach the issue service through the same
		/// interface.
		/// </summary>
		private ServerInterface serverInterface;
		private IDocumentTitleManagement		documentTitleManagement;
		private IDocumentOperationsManagement   docActivitiesManagement;
		/// <summary>
		/// Set by Serialize from the serializer and read there for the export title filter.
		/// </summary>
		private JobDriver						jobDriver;		
		
		/// <summary>
		/// Last result of CountByDocIssue, exposed through AnalyseExecuteResults; null when that
		/// call fell back to a plain count.
		/// </summary>
		private DocumentTitleTable				titleTable;
		/// <summary>
		/// Title found or created by the latest AnalyzeImport call, exposed through DocTitleObject.
		/// </summary>
		private DocumentTitle					documentTitle;
		/// <summary>
		/// Cache of existing titles filled by QueryDocumentTitles(ArrayList) and searched by
		/// ExistDocumentTitleForAnalyzeImport; until it is filled, every lookup returns null and
		/// every analyzed row counts as new.
		/// </summary>
		private DocumentTitleTable				docTitlesInAnalyzeImport;
		
		internal DocumentTitleDriver(ElredorConnection Connection)
			: base(Connection)
		{
            // Uses the ActivityContext supplied by the base driver, so both services share its
            // context.
            serverInterface = new ServerInterface(ActivityContext);         
			documentTitleManagement = serverInterface.DocumentTitleManagement;
			docActivitiesManagement = serverInterface.DocumentOperationsManagement;
        }
        
        /// <summary>
        /// Returns false only when the job does not export DocumentTitle; otherwise it appends one
        /// instance per title to the manager and returns true.
        /// </summary>
        internal bool Serialize(DatabaseSerialization serializer,BusinessObjectManager businessObjectManager)
		{
			serializer.OnCheckingAbort();
			if (!ExportBusinessObject((JobDriver)serializer.JobDriver,"DocumentTitle"))
				return false;			
			serializer.OnSerializationProgress(AIBusinessObjectType.DocumentTitle);			

			// Every instance created below shares this one schema entry.
			AIBusinessObject boSchema = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.DocumentTitle] as AIBusinessObject;
			BusinessObjectInstance instance;

			jobDriver	= serializer.JobDriver as JobDriver;				

			// Detta nu efter det ska export med where condition fungera
			DocumentIssueDriver docIssueDriver = new DocumentIssueDriver(ElredorConnection);
			// The issue driver decides the filter; when it is null, GetDocumentTitles goes through
			// the service rather than SQL.
			string whereCondition = docIssueDriver.GetDocIssueWhereCondition(serializer);
			string title	= jobDriver.GetJobPropertyValue("EXPORT","DOCUMENT_ISSUE","TITLE");

			DocumentTitleTable documentTitleTable = GetDocumentTitles(whereCondition, title);

			// The page count comes from the preloaded table's rows when one exists, otherwise from
			// a count of all DOC_TITLE rows.
			InitializeDevidedQuery(serializer, (documentTitleTable != null)?documentTitleTable.Rows.Count:Count());

			for (int i = 0;i < DevideQueryIn;i ++)
			{
				// A preloaded table is sliced in memory; without one each page is fetched from the
				// server with MaxRows and SkipRows(i).
				DocumentTitleTable table = (documentTitleTable != null)?GetPartDocumentTitles(documentTitleTable,MaxRows,SkipRows(i)):QueryDocumentTitles(MaxRows,SkipRows(i));

				foreach (DocumentTitle docTitle in table.Rows)
				{
					instance = new	BusinessObjectInstance(boSchema);
					// Tag keeps the source row so later steps can reach the database values.
					instance.Tag = docTitle;
					InitializeColumnProperties(instance,docTitle);
					businessObjectManager.BusinessObjects.Add(instance);
				}
                
			}
			// Closes the paging that InitializeDevidedQuery opened.
			FinalizeDevidedQuery();

			return true;
		}

		/// <summary>
		/// Returns false only when the job does not import titles or no title instances exist;
		/// per-instance problems set ImportState to Failed and the loop goes on.
		/// </summary>
		internal bool Deserialize(DatabaseSerialization serializer,BusinessObjectManager businessObjectManager)
		{
			serializer.OnCheckingAbort();
            if (!BusinessObjectChecked(serializer.JobDriver as JobDriver, "DocumentTitle", "IMPORT"))
				return false;

			BusinessObjectInstance[] instances =  businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentTitle];
            if (instances == null)
                return false;

			serializer.OnSerializationProgress(AIBusinessObjectType.DocumentTitle);
			serializer.OnSubSerializationStart(instances.Length);
			for (int i = 0;i < instances.Length;i ++)
			{
				BusinessObjectInstance instance = (BusinessObjectInstance)instances[i];
                // Instances that fail the mandatory check are skipped before the progress step, so
                // progress counts only checked instances.
                if (!CheckMandatoryValues(instance))
                {
                    instance.ImportState = AIBusinessObjectImportState.Failed;
                    continue;
                }
                
                serializer.OnSubSerializationProgress(AIBusinessObjectType.DocumentTitle);
                // The class is uppercased in the instance itself, so the lookup, a newly prepared
                // title and later issue matching all see the same value; for example "pid" becomes
                // "PID".
                instance.Properties["Class"].Value = instance.Properties["Class"].ToString().ToUpper();			
				DocumentTitle docTitle;
				// Without a number there is nothing to look up, so the instance is treated as a
				// new title.
				if (instance.Properties["Number"].Value != null)
                    docTitle = ExistDocumentTitle(instance.Properties["Class"].ToString(),instance.Properties["Number"].ToString().ToUpper());
                else
                    docTitle = null;
				if (docTitle == null)
				{
                    // Null here means the matching issues lacked sheet orders, or number
                    // generation or document creation failed; the title is then failed.
                    docTitle = PrepairNewDocumentTitle(serializer, instance);
					if(docTitle == null)
					{
						instance.ImportState = AIBusinessObjectImportState.Failed;
						continue;
					}					
				}

                // Instance values are copied onto the row whether it is existing or new, so
                // imported values overwrite stored ones.
                InitializeDataRowColumnProperties(docTitle, instance);

                // Flags must be converted from "0"/"1" to their words before the save.
                docTitle = SetColumnValues(docTitle);
				// Tag now points at the row actually saved.
				instance.Tag = docTitle;
				
				if (!SaveDocumentTitle(docTitle))
					instance.ImportState = AIBusinessObjectImportState.Failed;
				else instance.ImportState = AIBusinessObjectImportState.Imported;
			}
			serializer.OnSubSerializationFinnish();
			return true;
		}
        
        /// <summary>
        /// Two paths: when DocumentIssue instances with the same class and number are in this
        /// import and the CreatingDocTitleorSheet job property is set, the document is created on
        /// the server and read back; otherwise an unsaved in-memory title with "0" flags is
        /// returned for the caller to save.
        /// </summary>
        private DocumentTitle PrepairNewDocumentTitle(DatabaseSerialization serializer, BusinessObjectInstance docTitleInstance)
		{
			DocumentTitle docTitle = null;
			JobDriver jobDriver = serializer.JobDriver as JobDriver;
			// "BasicData" takes revision and sheet from class defaults, "IntegrationPackage" takes
			// them from the issue; any other non-empty value leaves both empty.
			string valueEntered = jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingDocTitleorSheet");			
			string oldDocSheet = "";
			string newDocNo = "";
			string docRev = "";
			string docSheet = "";		
			
			//Hämta Dokumentet(Issuen) som vi håller på att läsa in för att skapa ett Doktitel för den.
			BusinessObjectInstance[] docIssueInstances = serializer.BusinessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentIssue];			
			ArrayList docIssuesList = new ArrayList();
			bool nonAIONewDocumentIssue = false;

			if (docIssueInstances != null)
				foreach (BusinessObjectInstance instance in docIssueInstances)
				{
					// Class is compared case-sensitively, number case-insensitively.
					if (instance.Properties["Class"].ToString().Equals(docTitleInstance.Properties["Class"].ToString()) && instance.Properties["Number"].ToString().ToUpper().Equals(docTitleInstance.Properties["Number"].ToString().ToUpper()))
					{
						nonAIONewDocumentIssue = true;
						docIssuesList.Add(instance);
					}
				}
					
			// When the matched issues span several sheets, every one needs a SheetOrder; otherwise
			// all of them are failed and null is returned, which fails the title as well.
			if (nonAIONewDocumentIssue && !CheckSheetOrderInIssues(docIssuesList))
			{
				LogManager log = LogManager.Instance();
				log.LogError(LogFlow.Import,LogType.Warning,Translator.LoadString("Type.DocumentTitle")+": ("+docTitleInstance.Properties["Class"].ToString()+"-"+docTitleInstance.Properties["Number"].ToString()+")",Translator.LoadString("TEXT_ERROR_IMP_DOCTITLE_MISSINGSHEET"));
				
				for(int i = 0; i < docIssuesList.Count ; i ++)
				{
					BusinessObjectInstance docIssueInstance = (BusinessObjectInstance)docIssuesList[i];
					docIssueInstance.ImportState = AIBusinessObjectImportState.Failed;
				}					
				return docTitle;
			}

			if (nonAIONewDocumentIssue && !valueEntered.Equals(""))
			{
				// Picks the issue to create the document from, by lowest SheetOrder and then
				// highest RevisionSequence.
				BusinessObjectInstance docIssueInstance = GetCorrespondingInstanceForFirstRevision(docTitleInstance, docIssuesList);
				if (valueEntered.Equals("BasicData"))
				{
					//Här använde vi värden från "Basic Data"
					docRev = GetDocClassDefaultValue(docTitleInstance.Properties["Class"].ToString(), "DocTitle", "DOC_REV");
					docSheet = GetDocClassDefaultValue(docTitleInstance.Properties["Class"].ToString(), "DocTitle", "DOC_SHEET");
					// oldDocSheet is set only here, because the issue's own sheet is overwritten
					// with the default; SetImportStateForIssues uses it to find the other issues
					// of the replaced sheet.
					oldDocSheet = docIssueInstance.Properties["Sheet"].ToString();
					docIssueInstance.Properties["Revision"].Value = docRev;
					docIssueInstance.Properties["Sheet"].Value = docSheet;
				}
				else if (valueEntered.Equals("IntegrationPackage"))
				{
					docRev = docIssueInstance.Properties["Revision"].ToString();
					docSheet = docIssueInstance.Properties["Sheet"].ToString();
				}

				// Only "ADVANCED" asks the server for a number; null, "" (returned after a lookup
				// failure) or any other value keeps the incoming number uppercased.
				string numberGenerator = GetDocClassDefaultValue(docTitleInstance.Properties["Class"].ToString(), "DocTitle", "NUMBER_GENERATOR");

				if (numberGenerator != null)
				{
					if (numberGenerator.Equals("ADVANCED"))
					{
						string docClassCountingMethod = GetDocClassDefaultValue(docTitleInstance.Properties["Class"].ToString(), "DocTitle", "NUMBER_COUNTER");

						try
						{
							newDocNo = docActivitiesManagement.GenerateDocNumber(docTitleInstance.Properties["Class"].ToString(), null, docClassCountingMethod, null, null);
						}
						catch (Exception ex)
						{
							LogManager log = LogManager.Instance();
							// Only the first line of the inner exception message is logged;
							// returning null fails the title.
							log.LogError(LogFlow.Import, LogType.Error, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentTitle"), ""), ex.InnerException == null ? ex.Message : ex.InnerException.Message.Split('\n')[0]);
							return null;
						}
					}
					else
					{
						newDocNo = docTitleInstance.Properties["Number"].ToString().ToUpper();
					}
				}
				else
				{
					newDocNo = docTitleInstance.Properties["Number"].ToString().ToUpper();
				}

				try
				{
					// doc sheet order
					string doc_order = "SHEET_ORDER" + Convert.ToChar(31) + docIssueInstance.Properties["SheetOrder"].Value + Convert.ToChar(30);
					docActivitiesManagement.CreateNewDocument(docTitleInstance.Properties["Class"].ToString(), newDocNo, docSheet, docRev, docTitleInstance.Properties["Title"].ToString(), null, "", 0, docIssueInstance.Properties["FormatSize"].Value != null ? docIssueInstance.Properties["FormatSize"].ToString() : "", doc_order);
				}
				catch (Exception ex)
				{
					LogManager log = LogManager.Instance();					
					log.LogError(LogFlow.Import, LogType.Error, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentTitle"), docTitleInstance.Properties["Class"].ToString() + " - " + newDocNo), ex.InnerException == null ? ex.Message : ex.InnerException.Message.Split('\n')[0]);
					return null;
				}
				
				// Reads back the title the server just created, using the possibly generated
				// number.
				docTitle = ExistDocumentTitle(docTitleInstance.Properties["Class"].ToString(),newDocNo);

				// update doctitle
				string oldDocNo = docTitleInstance.Properties["Number"].ToString().ToUpper();
				docTitleInstance.Properties["Number"].Value = newDocNo;
				InitializeDataRowColumnProperties(docTitle, docTitleInstance);
				// Issue instances are updated only after a successful save; the title is returned
				// either way and Deserialize saves it again.
				if (SaveDocumentTitle(docTitle))
				{
					//uppdatera Doktitels kolumner
					InitializeColumnProperties(docTitleInstance, docTitle);
					//uppdatera angivna nr i Issues
					SetDocNoForIssues(docTitleInstance, docIssueInstance, oldDocNo, docSheet, docRev);
					SetImportStateForIssues(docIssueInstance, docIssuesList, oldDocSheet);
				}
			}
			else
			{
				// Fallback path: nothing is created on the server here, and the "0" flags are
				// later turned into words by SetColumnValues.
				docTitle = new DocumentTitle();
				docTitle.DocClass.SetValue(docTitleInstance.Properties["Class"].ToString());
				docTitle.DocNo.SetValue(docTitleInstance.Properties["Number"].ToString().ToUpper());
				docTitle.DtCre.SetValue(System.DateTime.Now);
				docTitle.ObjConnReq.SetValue("0");
				docTitle.MakeWasteReq.SetValue("0");
				docTitle.ViewFileReq.SetValue("0");
				docTitle.SafetyCopyReq.SetValue("0");
			}

			return docTitle;			
		}

        /// <summary>
        /// Maps "0"/"1" to No/Yes or Optional/Required in place and returns the same object; any
        /// other value, such as a word already mapped, is left unchanged, so a second call changes
        /// nothing. Each flag must hold a value, since Equals is called on it.
        /// </summary>
        private DocumentTitle SetColumnValues(DocumentTitle docTitle)
		{
			string dataValue = null;
			dataValue = docTitle.MakeWasteReq.GetValue();
			if (dataValue.Equals("0"))
				docTitle.MakeWasteReq.SetValue("No");
			else if (dataValue.Equals("1"))
				docTitle.MakeWasteReq.SetValue("Yes");

			dataValue = docTitle.SafetyCopyReq.GetValue();
			if (dataValue.Equals("0"))
				docTitle.SafetyCopyReq.SetValue("No");
			else if (dataValue.Equals("1"))
				docTitle.SafetyCopyReq.SetValue("Yes");

			dataValue = docTitle.ObjConnReq.GetValue();
			if (dataValue.Equals("0"))
				docTitle.ObjConnReq.SetValue("Optional");
			else if (dataValue.Equals("1"))
				docTitle.ObjConnReq.SetValue("Required");

			dataValue = docTitle.ViewFileReq.GetValue();
			if (dataValue.Equals("0"))
				docTitle.ViewFileReq.SetValue("Optional");
			else if (dataValue.Equals("1"))
				docTitle.ViewFileReq.SetValue("Required");

			return docTitle;
		}
		
        /// <summary>
        /// BusinessObject and Identifier are set before the mandatory check so the base class can
        /// name the row in any message. Existing titles come only from the cache filled by
        /// QueryDocumentTitles(ArrayList).
        /// </summary>
        public void AnalyzeImport(JobDriver jobDriver,Hashtable paramValues,MigrationDriver migrationDriver)
		{
			documentTitle			= new DocumentTitle();

			BusinessObject			= documentTitle;
			Identifier				= GetIdentifier(paramValues);
			
			if (!CheckMandatoryValues(paramValues))
				return;

			string docNo	= ((Hashtable)paramValues["Instance"])["DOC_NO"].ToString();
			string docClass = ((Hashtable)paramValues["Instance"])["DOC_CLASS"].ToString();
			if (docNo != null && docClass != null)
			{
				documentTitle =  ExistDocumentTitleForAnalyzeImport(docClass,docNo);
				// Boolean inputs are rewritten to the same words the stored rows use before a new
				// title is built or an existing one is compared.
				AssignBoolValues(paramValues);
				if (documentTitle == null)
				{
					documentTitle = new DocumentTitle();
					// No cached match, so the row is built as a new title and reported as New.
					createBusinessObject(documentTitle,paramValues);
					
					OnAnalyzeImportStateMessage(AnalyzeMessageState.New, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentTitle.ToString()), Translator.LoadString("TEXT_AI_NEW_DOCTITLE_IMPORTED", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentTitle.ToString()), docClass, docNo));
                }
				else
                    AnalyseInstanceProperties(documentTitle, paramValues, migrationDriver, AIBusinessObjectType.DocumentTitle);
            }
			else
				OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentTitle.ToString()), Translator.LoadString("TEXT_AI_DOCTITLE_NOT_IMPORT", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentTitle.ToString()),docClass));
			
		}

		/// <summary>
		/// Loads existing titles for every analyzed row in pages and replaces the cache. Rows
		/// without DOC_NO are skipped. For example, 250 numbers with max rows 100 give Ceiling(2.5)
		/// = 3 queries at offsets 0, 100 and 200, the last covering 50 numbers. The query filters
		/// only by number; class is matched later in the cache search.
		/// </summary>
		public void QueryDocumentTitles(ArrayList documents)
		{
			StringCollection docNos = new StringCollection();
			docTitlesInAnalyzeImport = new DocumentTitleTable();
			int maxRows = int.Parse(GetMaxRows());
			for (int i = 0;i < documents.Count;i ++)
			{
				if(((Hashtable)((Hashtable)documents[i])["Instance"])["DOC_NO"] != null)
				{
					docNos.Add(((Hashtable)((Hashtable)documents[i])["Instance"])["DOC_NO"].ToString());
				}
			}
            
			double queryCount = Math.Ceiling((double)docNos.Count / (double)maxRows);

			for (int i = 0;i < (int)queryCount;i ++)
			{
				DocumentTitleTable DTtable = QueryDocumentTitles(docNos,maxRows,maxRows*i);

				for (int j = 0;j < DTtable.Rows.Count;j ++)
				{
					DocumentTitle docTitle = (DocumentTitle)DTtable.Rows[j];
										 
					docTitlesInAnalyzeImport.Add(docTitle);
				}
			}
		}

		/// <summary>
		/// Gives "[CLASS]" or, when the class is missing or empty, "[GUID]" from the instance; used
		/// as the row name in analysis messages.
		/// </summary>
		private string GetIdentifier(Hashtable paramValues)
		{
			object identifier   = ((Hashtable)paramValues["Instance"])["DOC_CLASS"];
			
			if (identifier == null || identifier.ToString().Equals(""))
				return "["+((Hashtable)paramValues["Instance"])["GUID"].ToString()+"]";

			return "["+identifier.ToString()+"]";
		}

		/// <summary>
		/// For each bool schema property present in the instance, "True" or "true" becomes Required
		/// or Yes for the four known columns; any other value, including "TRUE", "1", null or a
		/// non-string, becomes Optional or No. Other bool columns keep their value.
		/// </summary>
		private void AssignBoolValues (Hashtable paramValues) 
		{
			foreach(AIProperty pro in (paramValues["Schema"] as AIBusinessObject).Properties)
			{
				if (pro.Type.Equals("bool")&&(paramValues["Instance"] as Hashtable).ContainsKey(pro.Column))
				{
					if((paramValues["Instance"] as Hashtable)[pro.Column] as string == "True" || (paramValues["Instance"] as Hashtable)[pro.Column] as string == "true")
					{
						switch (pro.Column)
						{
							case "OBJ_CONN_REQ":                
							case "VIEW_FILE_REQ":
								(paramValues["Instance"] as Hashtable)[pro.Column] = "Required";
								break;
							case "MAKE_WASTE_REQ":
							case "SAFETY_COPY_REQ":
								(paramValues["Instance"] as Hashtable)[pro.Column] = "Yes";
								break;    
						}                                         
					}
					else
					{
						switch (pro.Column)
						{
							case "OBJ_CONN_REQ":
							case "VIEW_FILE_REQ":                
								(paramValues["Instance"] as Hashtable)[pro.Column] = "Optional";
								break;                    
							case "MAKE_WASTE_REQ":
							case "SAFETY_COPY_REQ":
								(paramValues["Instance"] as Hashtable)[pro.Column] = "No";
								break;    
						}    
					}
				}
			}
		}

		#region METODER ENDAST FÖR SKAPANDET AV DOKTITLAR VID IMPORT AV ENDAST ISSUES (NON-AIO)
		/// <summary>
		/// Fetches the revision the server just created, by class, new number, sheet and revision;
		/// any exception ends the method with no change. The issue instance is rewritten only if it
		/// still carries the old number, taking sequence, dates, users and sheet order from the
		/// server row.
		/// </summary>
		private void SetDocNoForIssues(BusinessObjectInstance docTitleInstance, BusinessObjectInstance docIssueInstance, string oldDocNo, string docSheet, string docRev)
		{			
			Weltador.Application.DocumentManagement.IDocumentIssueManagement docIssueManagement = serverInterface.DocumentIssueManagement;
				
			Weltador.Application.DocumentManagement.DocumentIssue docIssueObject = new Weltador.Application.DocumentManagement.DocumentIssue();
			docIssueObject.DocClass.SetValue(docTitleInstance.Properties["Class"].ToString());
			docIssueObject.DocNo.SetValue(docTitleInstance.Properties["Number"].ToString().ToUpper());
			docIssueObject.DocSheet.SetValue(docSheet);
			docIssueObject.DocRev.SetValue(docRev);
							
			DocumentIssue docIssue = null;

			try
			{
				docIssue = docIssueManagement.GetDocumentRevision(docIssueObject);
			}
			catch (Exception)
			{
				return ;
			}

			BusinessObjectInstance instance = docIssueInstance;

			if (instance.Properties["Class"].ToString().Equals(docTitleInstance.Properties["Class"].ToString()) && instance.Properties["Number"].ToString().ToUpper().Equals(oldDocNo))
			{
				instance.Properties["Number"].Value = docTitleInstance.Properties["Number"].ToString().ToUpper();
				instance.Properties["Sheet"].Value = docSheet;
				instance.Properties["Revision"].Value = docRev;
				instance.Properties["RevisionSequence"].Value = docIssue.RevNo.GetValue(0);
				// Empty server dates fall back to the current time.
				instance.Properties["RegisteredDate"].Value = docIssue.DtCre.GetValue(System.DateTime.Now).ToString();
				instance.Properties["RegisteredBy"].Value = docIssue.UserCreated.GetValue();
				instance.Properties["ChangeDate"].Value = docIssue.DtChg.GetValue(System.DateTime.Now).ToString();
				instance.Properties["RegisteredBy"].Value = docIssue.UserSign.GetValue();
				instance.Properties["SheetOrder"].Value = docIssue.SheetOrder.GetValue(0);
			}
		}

		/// <summary>
		/// Marks the chosen issue Imported, then fails every other not-yet-imported issue on the
		/// same sheet: oldDocSheet, or the chosen issue's current sheet when oldDocSheet is empty.
		/// For example, with issues A/rev1 (chosen), A/rev2 and B, A/rev2 becomes Failed and B is
		/// left alone.
		/// </summary>
		private void SetImportStateForIssues(BusinessObjectInstance importedDocIssue, ArrayList docIssues, string oldDocSheet)
		{
			importedDocIssue.ImportState = AIBusinessObjectImportState.Imported;

			for(int i = 0; i < docIssues.Count ; i ++)
			{
				BusinessObjectInstance docIssueInstance = (BusinessObjectInstance)docIssues[i];
				if (docIssueInstance.Properties["Sheet"].ToString().Equals(oldDocSheet.Equals("")?importedDocIssue.Properties["Sheet"].ToString():oldDocSheet) && !docIssueInstance.ImportState.Equals(AIBusinessObjectImportState.Imported))
				{
					docIssueInstance.ImportState = AIBusinessObjectImportState.Failed;
				}
			}
		}

		/// <summary>
		/// One issue is returned as is; with several sheets, only issues with the lowest SheetOrder
		/// are kept, and with one sheet all are kept. Among those the highest RevisionSequence
		/// wins, the last one on ties, and the first kept issue is used when none has a sequence.
		/// For example, orders 2 and 1 with sequences 1 and 3 under order 1 give order 1, sequence
		/// 3. An empty list gives null.
		/// </summary>
		private BusinessObjectInstance GetCorrespondingInstanceForFirstRevision(BusinessObjectInstance docTitleInstance, ArrayList docIssues)
		{
			BusinessObjectInstance docIssueInstance = null;
			ArrayList returnedDocIssues = new ArrayList();
						
			if (docIssues.Count > 0)
			{
							
				if (docIssues.Count.Equals(1))
				{
					return (BusinessObjectInstance)docIssues[0];
				}
								
				string sheetOrderValue = "";
				string sheetOrder = "";
				string revSequenceValue = "";
				string revSequence = "";
												
				//Hämta senaste revisions-raden (med lägsta SheetOrder - och högsta revSequence (för senaste revisionen))
				if (ManySheets(docIssues)) //Om flera sheets finns
				{
					for (int i = 0; i < docIssues.Count; i++)
					{
						sheetOrderValue = ((BusinessObjectInstance)docIssues[i]).Properties["SheetOrder"].ToString();
						if (!sheetOrderValue.Equals(""))
						{
							if (i.Equals(0))
								sheetOrder = sheetOrderValue;
							else if (int.Parse(sheetOrder)>int.Parse(sheetOrderValue))
								sheetOrder = sheetOrderValue;
						}
					}				
				
                    // An empty sheetOrder keeps no issues, which leads to a null result.
                    if (!sheetOrder.Equals(""))
                    {
					    for (int i = 0;i < docIssues.Count;i ++)
					    {
						    if ((((BusinessObjectInstance)docIssues[i]).Properties["SheetOrder"].Value != null) && sheetOrder.Equals(((BusinessObjectInstance)docIssues[i]).Properties["SheetOrder"].ToString()))
							    returnedDocIssues.Add((BusinessObjectInstance)docIssues[i]);
					    }
                    }
				}
				else		//När bara en sheet - ta alla DocIssues som är med att importeras.
				{				
					returnedDocIssues.AddRange(docIssues);
				}


                if (returnedDocIssues.Count > 0)
                {
                    for (int i = 0; i < returnedDocIssues.Count; i++)
                    {
                        revSequenceValue = ((BusinessObjectInstance)returnedDocIssues[i]).Properties["RevisionSequence"].ToString();
                        if (!revSequenceValue.Equals(""))
                        {
                            if (revSequence.Equals(""))
                                revSequence = revSequenceValue;
                            else if (int.Parse(revSequenceValue) > int.Parse(revSequence))
                                revSequence = revSequenceValue;
                        }
                    }
                }

				if (!revSequence.Equals("") && returnedDocIssues.Count > 0)
				{
					for (int i = 0;i < returnedDocIssues.Count;i ++)
					{
						string previousRevSeqValue = ((BusinessObjectInstance)returnedDocIssues[i]).Properties["RevisionSequence"].ToString();
						if (previousRevSeqValue.Equals(revSequence))
						{
							docIssueInstance = (BusinessObjectInstance)returnedDocIssues[i];
						}
					}
				}
				else if (returnedDocIssues.Count > 0)
				{
					docIssueInstance = (BusinessObjectInstance)returnedDocIssues[0];
				}
			}
		
			return docIssueInstance;
		}

		/// <summary>
		/// Service failures are logged as warnings and give "", so callers see the default as
		/// unset.
		/// </summary>
		private string GetDocClassDefaultValue(string docClass, string luName, string entryCode)
		{
			try
			{
				return docActivitiesManagement.GetDocClassDefault(docClass, luName, entryCode);
			}
			catch (Exception ex)
			{
				LogManager log = LogManager.Instance();
				log.LogWarning(LogFlow.Export, LogType.Warning, Translator.LoadString("Type.DocumentTitle"), ex.InnerException == null ? ex.Message : ex.InnerException.Message.Split('\n')[0]);
			}
			return "";
		}

		/// <summary>
		/// Issues on a single sheet pass without a SheetOrder; across several sheets, one empty
		/// SheetOrder fails the whole group.
		/// </summary>
		private bool CheckSheetOrderInIssues(ArrayList docIssues)
		{
			string value = "";
			if (!ManySheets(docIssues))
			{
				return true;
			}
			else
			{
				for (int i = 0; i < docIssues.Count; i++)
				{
					value = ((BusinessObjectInstance)docIssues[i]).Properties["SheetOrder"].ToString();
					if (value.Equals(""))
					{
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Compares every sheet to the first one, ignoring case; for example "a" and "A" give
		/// false, and "A" and "B" give true. An empty list also gives false.
		/// </summary>
		private bool ManySheets(ArrayList docIssues)
		{
			string firstSheet = "";
			string nextSheet = "";
						
			if(docIssues.Count.Equals(1))
			{
				return false;
			}
			for (int i = 0; i < docIssues.Count; i++)
			{
				if (i.Equals(0))
				{
					firstSheet = ((BusinessObjectInstance)docIssues[i]).Properties["Sheet"].ToString();
				}
				else
				{
					nextSheet = ((BusinessObjectInstance)docIssues[i]).Properties["Sheet"].ToString();
					if (!nextSheet.ToUpper().Equals(firstSheet.ToUpper()))
					{
						return true;
					}
				}
			}
			return false;
		}
        #endregion
        #region PUBLIC METODER

        internal long Count()
		{
			return CountExecute("DOC_TITLE",null);
		}
				
		internal long Count(string condition)
		{
			return CountExecute("DOC_TITLE",condition);
		}

		/// <summary>
		/// Keeps the issue-filtered table in titleTable for AnalyseExecuteResults and falls back to
		/// a full count when there is none.
		/// </summary>
		internal long CountByDocIssue(string condition, string title)
		{
			titleTable = GetDocumentTitles(condition, title);

			if (titleTable == null)
				return this.Count();

			return titleTable.Rows.Count;
		}

		/// <summary>
		/// Copies rows from skipRows up to skipRows + maxRows, clamped to the end; for example, 250
		/// rows with max 100 and skip 200 leave 50 (fewer than 100), so rows 200 to 249 are copied.
		/// The rows are added as they are, not copied.
		/// </summary>
		internal DocumentTitleTable GetPartDocumentTitles(DocumentTitleTable docTab, int maxRows, int skipRows)
		{
			DocumentTitleTable returnTabel = new DocumentTitleTable();
					
			int count;
			if (docTab.Rows.Count - skipRows < maxRows)
			{
				count = docTab.Rows.Count;
			}
			else
			{
				count = skipRows + maxRows;
			}
			for (int i= skipRows;i < count;i ++)
				returnTabel.Rows.Add(docTab.Rows[i]);

			return returnTabel;
		}

		/// <summary>
		/// With an issue condition, builds SQL that selects titles whose class and number pair
		/// appears in DOC_ISSUE rows matching it, with an optional title filter ANDed in, and maps
		/// each column onto a new DocumentTitle. Without one, it queries through the service,
		/// filtered by title when given. Null comes back only when the SQL execution returns null.
		/// </summary>
		internal DocumentTitleTable GetDocumentTitles(string whereCond, string title)
		{
			ElredorCondition conditon = null;
			DocumentTitle docTitle = new DocumentTitle();

			if (whereCond != null)
			{						
				if (title != null && title != "")
				{
					// Turns the title pattern into condition text and fills conditon as a side
					// effect.
					string s = ParseConditionString(ref conditon, title, docTitle.Columns["TITLE"], "TITLE");
					whereCond = "SELECT * FROM DOC_TITLE WHERE "+s+" AND (DOC_CLASS, DOC_NO) IN (SELECT DOC_CLASS, DOC_NO FROM DOC_ISSUE WHERE "+whereCond+")";
				}
				else
				{					
					whereCond = "SELECT * FROM DOC_TITLE WHERE (DOC_CLASS, DOC_NO) IN (SELECT DOC_CLASS, DOC_NO FROM DOC_ISSUE WHERE "+whereCond+")";
				}

				ElredorDataTable titleTable = ExecuteSQLCommand(ElredorConnection,whereCond);

				if (titleTable == null)
					return null;

				
				DocumentTitleTable docTitles = new DocumentTitleTable();

				for (int i = 0; i < titleTable.Rows.Count;i ++)
				{
					DocumentTitle documentTitle = new DocumentTitle();
					ElredorDataColumn column = titleTable.Rows[i].Columns["ALTERNATE_DOCUMENT_NUMBER"];
					documentTitle.AlternateDocumentNumber.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["CONFIDENTIAL"];
					documentTitle.Confidential.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["DOC_CLASS"];
					documentTitle.DocClass.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["DOC_NO"];
					documentTitle.DocNo.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["DT_CRE"];
					// DT_CRE, REV_NO_APP and STRUCTURE are parsed with the current culture, so
					// these columns must hold parseable values.
					documentTitle.DtCre.SetValue(DateTime.Parse(column.GetValue(titleTable.Rows[i]).ToString()));
					column = titleTable.Rows[i].Columns["INFO"];
					documentTitle.Info.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["ISO_CLASSIFICATION"];
					documentTitle.IsoClassification.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["MAKE_WASTE_REQ"];
					documentTitle.MakeWasteReq.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["OBJ_CONN_REQ"];
					// OBJ_CONN_REQ is the only column checked for presence; when it is missing the
					// flag stays unset.
					if (column != null)
						documentTitle.ObjConnReq.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["ORIG_DOC_CLASS"];
					documentTitle.OrigDocClass.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["ORIG_DOC_NO"];
					documentTitle.OrigDocNo.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["ORIG_DOC_REV"];
					documentTitle.OrigDocRev.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["ORIG_DOC_SHEET"];
					documentTitle.OrigDocSheet.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["REPL_BY_DOC_CLASS"];
					documentTitle.ReplByDocClass.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["REPL_BY_DOC_NO"];
					documentTitle.ReplByDocNo.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["REV_NO_APP"];
					documentTitle.RevNoApp.SetValue(double.Parse(column.GetValue(titleTable.Rows[i]).ToString()));
					column = titleTable.Rows[i].Columns["SAFETY_COPY_REQ"];
					documentTitle.SafetyCopyReq.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["STRUCTURE"];
					documentTitle.Structure.SetValue(double.Parse(column.GetValue(titleTable.Rows[i]).ToString()));
					column = titleTable.Rows[i].Columns["TITLE"];
					documentTitle.Title.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["TITLE_REV"];
					documentTitle.TitleRev.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["TITLE_REV_NOTE"];
					documentTitle.TitleRevNote.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["USER_CREATED"];
					documentTitle.UserCreated.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					column = titleTable.Rows[i].Columns["VIEW_FILE_REQ"];
					documentTitle.ViewFileReq.SetValue(column.GetValue(titleTable.Rows[i]).ToString());
					docTitles.Add(documentTitle);
				}
				return docTitles;
			}
			else
			{
				if (title != null && title != "")
				{
					whereCond = AddNewAndPart(whereCond,ParseConditionString(ref conditon, title,docTitle.Columns["TITLE"],"TITLE"));
					docTitle.AddCondition(conditon);

					// The condition added to docTitle from the title pattern is what filters this
					// query.
					return documentTitleManagement.QueryDocumentTitle(docTitle,Options);
				}
			
				return documentTitleManagement.QueryDocumentTitle(new DocumentTitle(),Options);
			}
		}
		/// <summary>
		/// Takes the slice of numbers from skipRows and filters by it with IN conditions; a slice
		/// longer than MAXROWSINCONDITION is split into chunks combined with OR. For example, with
		/// a limit of 1000, 2,500 numbers give k = 2, two chunks of 1000 and a remainder of 500, so
		/// three conditions. An empty slice adds no condition at all.
		/// </summary>
		private DocumentTitleTable QueryDocumentTitles(StringCollection docNos,int maxRows,int skipRows)
		{
			DocumentTitle docTitle = new DocumentTitle();
					
			// The slice end is clamped to the list length, so the last page can be shorter.
			int currentMaxRows = skipRows + maxRows;
			if (currentMaxRows > (docNos.Count))
			  currentMaxRows = docNos.Count;
			
			string[] docNoArray = new string[currentMaxRows-skipRows];
			
			for(int j = skipRows; j< currentMaxRows;j++)
			{
				docNoArray[j-skipRows] = docNos[j];
			}

			ArrayList FSCList = new ArrayList();
			ArrayList DocNoSkipList = new ArrayList();
			ArrayList tmpDocNoList = new ArrayList();			
			int i = 0, k = 0;


			if(docNoArray.Length != 0 && docNoArray.Length > AIConstants.MAXROWSINCONDITION)
			{
				// kan bli error om inkommande array är mycket stor 
				k = docNoArray.Length / AIConstants.MAXROWSINCONDITION;
				
				tmpDocNoList.AddRange(docNoArray);

				for(int m = 1; m <= k; m++)
				{
					DocNoSkipList = tmpDocNoList.GetRange(i,AIConstants.MAXROWSINCONDITION);
					FSCList.Add(new ElredorSimpleCondition(docTitle.Columns["DOC_NO"],ElredorConditionOperatorType.ValueIn,DocNoSkipList.ToArray(typeof(string))));
					i = i + AIConstants.MAXROWSINCONDITION;
				}

                if ((k * AIConstants.MAXROWSINCONDITION) < tmpDocNoList.Count)
                {
                    DocNoSkipList = tmpDocNoList.GetRange(i, tmpDocNoList.Count - (k * AIConstants.MAXROWSINCONDITION));
                    FSCList.Add(new ElredorSimpleCondition(docTitle.Columns["DOC_NO"], ElredorConditionOperatorType.ValueIn, DocNoSkipList.ToArray(typeof(string))));
                }
			}			
			
			if(docNoArray.Length != 0)
			{				
				// k is non-zero only when the slice was split into chunks.
				if (k != 0)
				{
					foreach (ElredorSimpleCondition sSSCon in FSCList)
						docTitle.AddCondition(sSSCon,ElredorConditionCategoryType.Or);
				}
				else
				{
					ElredorSimpleCondition simpleCon = new ElredorSimpleCondition(docTitle.Columns["DOC_NO"],ElredorConditionOperatorType.ValueIn,docNoArray);
					docTitle.AddCondition(simpleCon);
				}
			}

			return  QueryDocumentTitles(docTitle);
		}

		/// <summary>
		/// Paged query over all titles; errors are logged and give null.
		/// </summary>
		private DocumentTitleTable QueryDocumentTitles(int maxRows,int skipRows)
		{
			try
			{
				return documentTitleManagement.QueryDocumentTitle(new DocumentTitle(),new ElredorQueryOptions(maxRows,skipRows));	
			}
			catch (Exception e)
			{
				LogManager log = LogManager.Instance();
				log.LogError(LogFlow.Import,LogType.Error,Translator.LoadString("Type.DocumentTitle"),Translator.LoadString("TEXT_ERROR_IN_OP",new string[]{Translator.LoadString("TEXT_QUERY"),e.InnerException==null?e.Message:e.InnerException.Message.Split('\n')[0]}));
				return null;
			}			
		}

		private DocumentTitleTable QueryDocumentTitles(DocumentTitle documentTitle)
		{
			try
			{
				return documentTitleManagement.QueryDocumentTitle(documentTitle,Options);	
			}
			catch (Exception e)
			{
				LogManager log = LogManager.Instance();
				log.LogError(LogFlow.Import,LogType.Error,Translator.LoadString("Type.DocumentTitle"),Translator.LoadString("TEXT_ERROR_IN_OP",new string[]{Translator.LoadString("TEXT_QUERY"),e.InnerException==null?e.Message:e.InnerException.Message.Split('\n')[0]}));
				return null;
			}			
		}

		/// <summary>
		/// Saves by reference; on failure the error's first message line is logged and false is
		/// returned, which the caller turns into a Failed state.
		/// </summary>
		private bool SaveDocumentTitle(DocumentTitle documentTitle)
		{
			try
			{
				documentTitleManagement.SaveDocumentTitle(ref documentTitle);
			}
			catch (Exception e)
			{
				LogManager log = LogManager.Instance();
				log.LogError(LogFlow.Import, LogType.Error, Translator.LoadString("AIBOType.DocumentTitle"), Translator.LoadString("TEXT_ERROR_IN_OP", new string[] { Translator.LoadString("TEXT_SAVE"), e.InnerException == null ? e.Message : e.InnerException.Message.Split('\n')[0] }));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Exact match on class and number; returns the first row or null. Exceptions from the
		/// query are not caught here.
		/// </summary>
		private  DocumentTitle ExistDocumentTitle(string docClass,string docNo)
		{
			DocumentTitle documentTitle = new DocumentTitle();

			documentTitle.DocClass.SetValue(docClass);
			documentTitle.DocNo.SetValue(docNo);

			DocumentTitleTable documentTitles = documentTitleManagement.QueryDocumentTitle(documentTitle,Options);

			return documentTitles.Count > 0 ? documentTitles[0] as DocumentTitle : null; 
		}

		/// <summary>
		/// Linear, case-sensitive search of the analysis cache; null when the cache was never
		/// filled.
		/// </summary>
		private DocumentTitle ExistDocumentTitleForAnalyzeImport(string docClass, string docNo)
		{
			if (docTitlesInAnalyzeImport != null)
				foreach (DocumentTitle docTitle in docTitlesInAnalyzeImport.Rows)
				{
					if (docTitle.DocClass.GetValue().Equals(docClass) && docTitle.DocNo.GetValue().Equals(docNo))
					{
						return docTitle;
					}
				}
			return null;
		}

		/// <summary>
		/// Holds the table from the last CountByDocIssue call.
		/// </summary>
		public DocumentTitleTable AnalyseExecuteResults
		{
			get { return titleTable; }
		}

		public DocumentTitle DocTitleObject
		{
			get { return documentTitle; }
		}

		/// <summary>
		/// Null until QueryDocumentTitles(ArrayList) has run.
		/// </summary>
		public DocumentTitleTable DocTitlesInAnalyzeImport
		{
			get
			{
				if(docTitlesInAnalyzeImport != null)
					return docTitlesInAnalyzeImport;
				else return null;
			}
		}
		#endregion
	}
}
