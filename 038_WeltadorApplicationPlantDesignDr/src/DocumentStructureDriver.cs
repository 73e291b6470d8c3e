/*
 * Moves document-structure links (a super document issue containing a sub document issue at a
 * relative path) between the DOC_STRUCTURE table and business-object instances. Serialize reads
 * rows for the exported document issues and turns each into an instance that points to its super
 * and sub issues. Deserialize does the reverse in segments, sending each batch to the
 * structure-management service and then marking every instance as succeeded or failed.
 * AnalyzeImport checks one incoming structure against a cache of existing rows, which
 * QueryDocumentStructures must fill beforehand; otherwise every structure is reported as new.
 */
using System;
using System.Collections;
using System.Diagnostics;

using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider;

using Log = Weltador.Application.PlantDesign.CommonControls.Log;

using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.CommonControls;
using Weltador.Application.PlantDesign.XmlLocalization;

using Weltador.Application.DocumentManagement;


namespace Weltador.Application.PlantDesign.Driver
{
	public class DocumentStructureDriver : DriverBase
	{
		#region Variables
		/// <summary>
		/// Server interface built from the base activity context; both management services below
		/// are taken from it once and reused for every call.
		/// </summary>
		ServerInterface serverInterface;
		IDocumentIssueManagement documentIssueManagement;
		IDocumentStructureManagement documentStructureManagement;
		/// <summary>
		/// Structure being analyzed by the latest AnalyzeImport call; it is also assigned to the
		/// base BusinessObject.
		/// </summary>
		DocumentStructure docStructure;
		/// <summary>
		/// Cache of existing structures for the document issues in an analyze run; it stays null
		/// until QueryDocumentStructures fills it.
		/// </summary>
		DocumentStructureTable docStructsInAnalyzeImport;
		#endregion

		#region Constructor
		internal DocumentStructureDriver( ElredorConnection Connection )
			: base(Connection)
		{
			serverInterface					= new ServerInterface( ActivityContext );
			documentIssueManagement			= serverInterface.DocumentIssueManagement;
			documentStructureManagement		= serverInterface.DocumentStructureManagement;
		}
		#endregion

		#region Main Methods
		
		/// <summary>
		/// Exports the structure rows that belong to the document issues already held by the
		/// manager, one new instance per row, processed in segments.
		/// </summary>
		internal void Serialize( DatabaseSerialization serializer, BusinessObjectManager businessObjectManager )
		{
			serializer.OnCheckingAbort();
			// Does nothing when the job does not export document structures.
			if( !ExportBusinessObject( (JobDriver)serializer.JobDriver, "DocumentStructure" ) ) return;

			serializer.OnSerializationProgress( AIBusinessObjectType.DocumentStructure );
		
			AIBusinessObject	DocStructureBO					 = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.DocumentStructure];
			BusinessObjectInstance[] documentIssues              = businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentIssue];

			// Null when the SQL command returns no table; in that case no instances are added.
			DocumentStructureTable docStructTab			 = GetDocumentStructures( documentIssues );
			string documentNo				 = "";
			if( docStructTab != null )
			{
				InitializeDevidedQuery( serializer, docStructTab.Rows.Count );

				// Each segment copies at most MaxRows rows, starting at the row offset given by
				// SkipRows for that segment.
				for( int segment=0; segment<DevideQueryIn; segment++ )
				{
					DocumentStructureTable docStructSegment = SegmentDocumentStructuress( docStructTab,MaxRows,SkipRows( segment ) );
					foreach( DocumentStructure documentStructure in docStructSegment.Rows )
					{
						BusinessObjectInstance instance = new BusinessObjectInstance( DocStructureBO );
						// The super issue is found by its class, number, sheet and revision joined
						// with '#', for example "P#D1#1#A".
						instance.Properties["SuperDocumentIssue"].Value = serializer.FindInstance( serializer.DocumentsByClassNoSheetRev, (documentStructure.DocClass).GetValue() + "#" + (documentStructure.DocNo).GetValue() + "#" + (documentStructure.DocSheet).GetValue() + "#" + (documentStructure.DocRev).GetValue() );
						
						documentNo = serializer.FindInstance( serializer.DocumentsByClassNoSheetRev, (documentStructure.SubDocClass).GetValue() + "#" + (documentStructure.SubDocNo).GetValue() + "#" + (documentStructure.SubDocSheet).GetValue() + "#" + (documentStructure.SubDocRev).GetValue() );
						// When the sub issue is not among the serialized documents, its identity
						// is written as readable comma-separated text instead, so the link is
						// still recorded.
						if( documentNo.Equals( "##Business object not found!##" ) )
						{
							instance.Properties["SubDocumentIssue"].Value = ((documentStructure.SubDocClass).GetValue() + ", " + (documentStructure.SubDocNo).GetValue() + ", " + (documentStructure.SubDocSheet).GetValue() + ", " + (documentStructure.SubDocRev).GetValue());
						}
						else
						{
							instance.Properties["SubDocumentIssue"].Value = documentNo;
						}

						instance.Properties["RelativePath"].Value = (documentStructure.RelativePath).GetValue();
						
						businessObjectManager.BusinessObjects.Add( instance );
					}
				}
				FinalizeDevidedQuery();
			}
		}

		/// <summary>
		/// Imports structure instances in segments; it returns false when the job skips this type,
		/// when there are no instances, or when the service throws, which also stops any later
		/// segments.
		/// </summary>
		internal bool Deserialize( DatabaseSerialization serializer, BusinessObjectManager businessObjectManager )
		{
			serializer.OnCheckingAbort();
			if( !BusinessObjectChecked( (JobDriver)serializer.JobDriver, "DocumentStructure", "IMPORT" ) ) return false;

			BusinessObjectInstance[] _docStructures = businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentStructure];
			if( _docStructures == null ) return false;


			serializer.OnSerializationProgress( AIBusinessObjectType.DocumentStructure );

			
			serializer.OnSubSerializationStart( _docStructures.Length );
			BusinessObjectInstance instance = null;
			DocumentStructure	documentStructure		= null;
			DocumentStructureTable docStructTab				= new DocumentStructureTable();
			Hashtable addedBOs							= new Hashtable();

			DocumentIssueTable subDocIssueTab			= null;
			DocumentIssueTable superDocIssueTab			= null;
			DocumentIssue subDocIssue					= null;
			DocumentIssue superDocIssue					= null;
			InitializeDevidedQuery( serializer, _docStructures.Length );
			// The tables, the duplicate map and the parallel key list are rebuilt for every
			// segment, so duplicates are detected only inside one segment.
			for( int i=0;i<DevideQueryIn;i++ )
			{
				serializer.OnSubSerializationProgress( AIBusinessObjectType.DocumentStructure );
				ArrayList	hashKeyForDocStructToIndex	= new ArrayList();
				addedBOs.Clear();
				docStructTab							= new DocumentStructureTable();
				subDocIssueTab							= new DocumentIssueTable();
				superDocIssueTab						= new DocumentIssueTable();

				int endvalue = serializer.MaxRows * ( i + 1 );
				// The last segment takes all remaining rows: with MaxRows 100, 250 instances and
				// DevideQueryIn 3, the ranges are 0-99, 100-199 and 200-249.
				if( i.Equals( DevideQueryIn-1 ) ) endvalue = _docStructures.Length;
				for( int j=serializer.MaxRows*i;j<endvalue;j++ )
				{
					instance = _docStructures[ j ];
					documentStructure	= new DocumentStructure();

					InitializeEntity( documentStructure, instance );
					// Both properties hold GUIDs of DocumentIssue instances; a GUID that the
					// manager cannot resolve gives null and marks the instance as an error.
					subDocIssue = GetDocIssue( businessObjectManager, instance.Properties["SubDocumentIssue"].Value.ToString() );
					superDocIssue = GetDocIssue( businessObjectManager, instance.Properties["SuperDocumentIssue"].Value.ToString() );
					
					if( subDocIssue == null || superDocIssue == null )
					{
						instance.ImportState = AIBusinessObjectImportState.Error;
					}
					else
					{
						// The key joins the sub issue's class, number, sheet and revision, then
						// the super issue's, with '-'; its value is the instance index j, used
						// after the import to find the instance again.
						if( !addedBOs.Contains( subDocIssue.DocClass.GetValue() + "-" + subDocIssue.DocNo.GetValue() + "-" + subDocIssue.DocSheet.GetValue() + "-" + subDocIssue.DocRev.GetValue() + "-" +
												superDocIssue.DocClass.GetValue() + "-" + superDocIssue.DocNo.GetValue() + "-" + superDocIssue.DocSheet.GetValue() + "-" + superDocIssue.DocRev.GetValue() ) )
						{
							// The three tables are kept in the same order, so row n of each
							// describes the same link.
							docStructTab.Add( documentStructure );
							subDocIssueTab.Add( subDocIssue );
							superDocIssueTab.Add( superDocIssue );
							// Parallel to docStructTab: entry n holds the key of row n, which lets
							// a DocLog entry's LogID point back to its structure.
							hashKeyForDocStructToIndex.Add( subDocIssue.DocClass.GetValue() + "AIIMIMPKEYSEP" + subDocIssue.DocNo.GetValue() + "AIIMIMPKEYSEP" + subDocIssue.DocSheet.GetValue() + "AIIMIMPKEYSEP" + subDocIssue.DocRev.GetValue() + "AIIMIMPKEYSEP" + superDocIssue.DocClass.GetValue() + "AIIMIMPKEYSEP" + superDocIssue.DocNo.GetValue() + "AIIMIMPKEYSEP" + superDocIssue.DocSheet.GetValue() + "AIIMIMPKEYSEP" + superDocIssue.DocRev.GetValue() );
							addedBOs.Add( subDocIssue.DocClass.GetValue() + "-" + subDocIssue.DocNo.GetValue() + "-" + subDocIssue.DocSheet.GetValue() + "-" + subDocIssue.DocRev.GetValue() + "-" + superDocIssue.DocClass.GetValue() + "-" + superDocIssue.DocNo.GetValue() + "-" + superDocIssue.DocSheet.GetValue() + "-" + superDocIssue.DocRev.GetValue(), j );
						}
						else
						{
							Log.LogManager.Instance().LogError(Log.LogFlow.Import, Log.LogType.File, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", new string[2] {Translator.LoadString("BusinessObjectType.DocumentStructure"), subDocIssue.DocClass.GetValue() + "-" + subDocIssue.DocNo.GetValue() + "-" + subDocIssue.DocSheet.GetValue() + "-" + subDocIssue.DocRev.GetValue() + "-" + superDocIssue.DocClass.GetValue() + "-" + superDocIssue.DocNo.GetValue() + "-" + superDocIssue.DocSheet.GetValue() + "-" + superDocIssue.DocRev.GetValue()}));
							instance.ImportState = AIBusinessObjectImportState.Error;
						}
					}
				}
				DocumentStructureTable returnedDocStructTab = null;
				DocLogTable returnedDocLog = new DocLogTable();

				try
				{
					// The tables are passed by reference, so docStructTab holds the service's
					// result rows with their row states afterwards.
					documentStructureManagement.ImportDocStructures( ref docStructTab, ref subDocIssueTab, ref superDocIssueTab, ref returnedDocLog );
				}
				catch( System.Exception ex )
				{
					Log.LogManager.Instance().LogError(Log.LogFlow.Import, Log.LogType.File, ex);
					return false;
				}

				returnedDocStructTab = docStructTab;

				foreach( DocLog docLog in returnedDocLog )
				{
					// Only log entries with a non-empty message are errors; LogID is parsed as an
					// index into the parallel key list.
					if( !docLog.Message.GetValue().Equals( "" ) )
					{
						Log.LogManager.Instance().LogError(Log.LogFlow.Import, Log.LogType.File, GetDisplayKeyValue( AIBusinessObjectType.DocumentStructure, hashKeyForDocStructToIndex[ Int32.Parse( docLog.LogID.GetValue() )].ToString()  ), new System.Exception( docLog.Message.GetValue() ) );
					}
				}
				if( returnedDocStructTab != null )
				{
					BusinessObjectInstance[] _arrTemp = businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentStructure];
					for( int j=0;j<returnedDocStructTab.Count;j++ )
					{
						DocumentStructure structure = returnedDocStructTab[ j ];
						int index;
						try
						{
							// The key is rebuilt in the same sub-then-super order as in addedBOs;
							// a missing key makes the cast throw, and the row is logged and
							// skipped.
							index = (int)addedBOs[ structure.SubDocClass.GetValue() + "-" + structure.SubDocNo.GetValue() + "-" + structure.SubDocSheet.GetValue() + "-" + structure.SubDocRev.GetValue() + "-" + structure.DocClass.GetValue() + "-" + structure.DocNo.GetValue() + "-" + structure.DocSheet.GetValue() + "-" + structure.DocRev.GetValue()];
						}
						catch( System.Exception )
						{
							Log.LogManager.Instance().LogError(Log.LogFlow.Import, Log.LogType.File, Translator.LoadString("TEXT_ERROR_BO_IMPORT", new string[2] {Translator.LoadString("BusinessObjectType.DocumentStructure"), structure.SubDocClass.GetValue() + "-" + structure.SubDocNo.GetValue() + "-" + structure.SubDocSheet.GetValue() + "-" + structure.SubDocRev.GetValue() + "-" + structure.DocClass.GetValue() + "-" + structure.DocNo.GetValue() + "-" + structure.DocSheet.GetValue() + "-" + structure.DocRev.GetValue()}), new System.Exception( Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", new string[1] {Translator.LoadString("BusinessObjectType.DocumentStructure")})));
							continue;								
						}
						BusinessObjectInstance _tempInstance = _arrTemp[ index ];
						
						// Added rows count as success and are attached to the instance as Tag;
						// Unchanged rows count as errors; other states leave the import state as
						// it was.
						if( structure.RowState.Equals( ElredorDataRowState.Added ) )
						{
							_tempInstance.ImportState = AIBusinessObjectImportState.Success;
							_tempInstance.Tag = structure;
						}
						else if( structure.RowState.Equals( ElredorDataRowState.Unchanged ) )
						{
							_tempInstance.ImportState = AIBusinessObjectImportState.Error;
						}
					}	
				}
				serializer.OnSubSerializationFinnish();
			}
			return true;
		}
	
		/// <summary>
		/// Reads the stored structures whose super document matches the number and revision of any
		/// given document issue.
		/// </summary>
		internal DocumentStructureTable GetDocumentStructures( BusinessObjectInstance[] docIssues )
		{
			return GetDocumentStructures( GetInnerQueryString( docIssues ) );
		}

		/// <summary>
		/// Runs the statement and copies each result row's nine columns into a new
		/// DocumentStructure, taking every value as a string; null is returned only when the
		/// command returns no table.
		/// </summary>
		internal DocumentStructureTable GetDocumentStructures( string sqlStmt )
		{
			ElredorDataTable result = ExecuteSQLCommand( ElredorConnection, sqlStmt );
			if( result == null ) return null;
			DocumentStructureTable docStructTab = new DocumentStructureTable();
			for( int i=0; i < result.Rows.Count; i++ )
			{
				DocumentStructure DocStruct				= new DocumentStructure();
				ElredorDataColumn column					= result.Rows[ i ].Columns["DOC_NO"];
				(DocStruct.DocNo).SetValue( column.GetValue( result.Rows[ i ] ).ToString() );
				
				column							= result.Rows[ i ].Columns["DOC_CLASS"];
				(DocStruct.DocClass).SetValue( column.GetValue( result.Rows[ i ] ).ToString() );
				
				column							= result.Rows[ i ].Columns["DOC_REV"];
				(DocStruct.DocRev).SetValue( column.GetValue( result.Rows[ i ] ).ToString() );
				
				column								= result.Rows[ i ].Columns["DOC_SHEET"];
				(DocStruct.DocSheet).SetValue( column.GetValue( result.Rows[ i ] ).ToString() );
				
				column								= result.Rows[ i ].Columns["SUB_DOC_NO"];
				(DocStruct.SubDocNo).SetValue( column.GetValue( result.Rows[ i ] ).ToString() );
				
				column								= result.Rows[ i ].Columns["SUB_DOC_CLASS"];
				(DocStruct.SubDocClass).SetValue( column.GetValue( result.Rows[ i ] ).ToString() );

				column								= result.Rows[ i ].Columns["SUB_DOC_REV"];
				(DocStruct.SubDocRev).SetValue( column.GetValue( result.Rows[ i ] ).ToString() );
				
				column								= result.Rows[ i ].Columns["SUB_DOC_SHEET"];
				(DocStruct.SubDocSheet).SetValue( column.GetValue( result.Rows[ i ] ).ToString() );
				
				column								= result.Rows[ i ].Columns["RELATIVE_PATH"];
				(DocStruct.RelativePath).SetValue( column.GetValue( result.Rows[ i ] ).ToString() );

				docStructTab.Add( DocStruct );
			}
			return docStructTab;
		}

		/// <summary>
		/// Builds one SELECT on DOC_STRUCTURE with an OR of number-and-revision pairs; an empty
		/// array gives an empty string.
		/// </summary>
		internal string GetInnerQueryString( BusinessObjectInstance[] docIssues )
		{
			string queryString = "";
			if( docIssues.Length > 0 )
			{
				queryString = "SELECT * FROM DOC_STRUCTURE WHERE (";
				for( int i=0;i<docIssues.Length;i++ )
				{
					BusinessObjectInstance		instance						= docIssues[ i ];
					if(!i.Equals(0)) queryString += " OR "; 
					string documentNo = (instance.Properties["Number"].Value).ToString();
					string documentRev = (instance.Properties["Revision"].Value).ToString();
					// Single quotes are doubled for the SQL literal, so a number A'1 becomes
					// 'A''1'.
					if(documentNo.Contains("'")) documentNo = documentNo.Replace("'","''");
					if(documentRev.Contains("'")) documentRev = documentRev.Replace("'","''");
					queryString += "(DOC_NO = '"+documentNo+"' AND DOC_REV = '"+documentRev+"')";
				}
				queryString += ")";
			}
			return queryString;
		}
		#endregion
		#region Analyze Import Method

		/// <summary>
		/// Analyzes one incoming structure: the super issue must exist; a missing sub issue gives
		/// an info message and stops; if both exist, the structure is either reported new or
		/// compared with the cached existing row.
		/// </summary>
		public void AnalyzeImport( JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver )
		{
			docStructure				= new DocumentStructure();
			BusinessObject				= docStructure;

			Identifier					= GetIdentifier( paramValues );

			if( CheckMandatoryValues( paramValues ) )
			{
				string sup		= ((Hashtable)paramValues["Instance"])["SuperDocumentIssue"].ToString();
				string sub		= ((Hashtable)paramValues["Instance"])["SubDocumentIssue"].ToString();

				// The last argument differs between the super check (false) and the sub check
				// (true).
				if( CheckObjectRefernceExists( migrationDriver, AIBusinessObjectType.DocumentIssue, sup, false))
				{
					// The alias entry is an array whose BusinessObjectInstance slot holds the
					// resolved DocumentIssue.
					DocumentIssue supDocIssue = (migrationDriver.InstanceObjects[sup] as Array).GetValue( (int) AIAliasIndex.BusinessObjectInstance ) as DocumentIssue;
					
					if( ! CheckObjectRefernceExists( migrationDriver, AIBusinessObjectType.DocumentIssue, sub, true ) )
					{
						string itemGUID = ((Hashtable)paramValues["Instance"])["GUID"].ToString();
						string parentType	= Translator.GetTermValue("AIBOType."+AIBusinessObjectType.DocumentStructure.ToString());

						OnAnalyzeImportStateMessage( AnalyzeMessageState.Info, parentType, Translator.LoadString("TEXT_AI_DOCSTRUCT_SOFTRELATED", new string[2] { Translator.GetTermValue("AIBOType."+AIBusinessObjectType.DocumentStructure.ToString()), supDocIssue.DocNo.GetValue() } ) );
						return;
					}
					else
					{
						DocumentIssue subDocIssue = (migrationDriver.InstanceObjects[sub] as Array).GetValue( (int) AIAliasIndex.BusinessObjectInstance ) as DocumentIssue;
						
						// Searches only the cache filled by QueryDocumentStructures, not the
						// database.
						docStructure = ExistDocumentStructure(supDocIssue.DocClass.GetValue(), supDocIssue.DocNo.GetValue(), supDocIssue.DocSheet.GetValue(), supDocIssue.DocRev.GetValue(), subDocIssue.DocClass.GetValue(), subDocIssue.DocNo.GetValue(), subDocIssue.DocSheet.GetValue(), subDocIssue.DocRev.GetValue());
						if(docStructure == null)
						{
							// A fresh empty structure replaces the null so that later use of
							// docStructure and BusinessObject does not see null.
							docStructure = new DocumentStructure();
							string parentType = Translator.GetTermValue("AIBOType."+AIBusinessObjectType.DocumentStructure.ToString());
							OnAnalyzeImportStateMessage( AnalyzeMessageState.New, parentType, Translator.LoadString("TEXT_AI_NEW_DOCSTRUCT_IMPORTED", new string[3] {Translator.GetTermValue("AIBOType."+AIBusinessObjectType.DocumentStructure.ToString()), supDocIssue.DocNo.GetValue(), subDocIssue.DocNo.GetValue() }) );
						}
						else
						{
							AnalyseInstanceProperties( docStructure, paramValues, migrationDriver, AIBusinessObjectType.DocumentStructure );
						}
					}
				}
				else
				{
                    string parentType = Translator.GetTermValue("AIBOType."+AIBusinessObjectType.DocumentStructure.ToString());
					OnAnalyzeImportStateMessage( AnalyzeMessageState.Warning, parentType, Translator.LoadString("TEXT_AI_DOCSTRUCT_NOT_IMPORT", new string[3] {Translator.GetTermValue("AIBOType."+AIBusinessObjectType.DocumentStructure.ToString()), sup, sub}) );
				}
			}
		}

		/// <summary>
		/// Replaces the cache with the stored structures for the given issues; each list item is a
		/// Hashtable whose "Instance" Hashtable holds DOC_NO and DOC_REV.
		/// </summary>
		public void QueryDocumentStructures( System.Collections.ArrayList docIssues )
		{
			docStructsInAnalyzeImport = new DocumentStructureTable();
			string innerQueryString = GetInnerQueryStringForAI( docIssues );
			DocumentStructureTable reloadDocStructs = GetDocumentStructures( innerQueryString );
			// On a failed query the cache stays empty but not null.
			if( reloadDocStructs == null ) return;
			for(int i=0; i < reloadDocStructs.Rows.Count; i++)
			{
				DocumentStructure docStruct = (DocumentStructure) reloadDocStructs.Rows[i];
				docStructsInAnalyzeImport.Add(docStruct);
			}
		}
		#endregion

		#region Supplementary Methods
		/// <summary>
		/// Builds the display name for log messages: the GUID in brackets when both references are
		/// missing, otherwise a translated text naming whichever references are present.
		/// </summary>
		private string GetIdentifier( Hashtable paramValues )
		{
			object sup		= ((Hashtable)paramValues["Instance"])["SuperDocumentIssue"];
			object sub		= ((Hashtable)paramValues["Instance"])["SubDocumentIssue"];

			if( sup == null && sub == null ) return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
			
			if( sup == null ) return " " + Translator.LoadString("TEXT_GETID_DOCSTRUCT_SUB", new string[1] { sub.ToString() } );
							
			if( sub == null ) return " " + Translator.LoadString("TEXT_GETID_DOCSTRUCT_SUPER", new string[1] { sup.ToString() } );
						
			return " " + Translator.LoadString("TEXT_GETID_DOCSTRUCT", new string[2] { sup.ToString(), sub.ToString() });		
		}
		#endregion

		#region Supplementary Methods for Optimization
		/// <summary>
		/// Counts all rows in DOC_STRUCTURE; the overload below passes a condition to filter the
		/// count.
		/// </summary>
		internal long Count()
		{
			return CountExecute( "DOC_STRUCTURE", null );
		}

		internal long Count( string condition )
		{
			return CountExecute( "DOC_STRUCTURE", condition );
		}

		/// <summary>
		/// Matches the super side of a structure, DOC_NO and DOC_REV, against the issues in the
		/// table.
		/// </summary>
		internal string ConstructCondition( string condition, ElredorDataTable docIssueTable )
		{
			return ConstructSuperSubCondition( "DOC_NO", "DOC_REV", condition, docIssueTable );
		}

		/// <summary>
		/// Appends one "(rel1 = no and rel2 = rev)" group per row, joined with "or"; with an empty
		/// condition and rows (D1,A),(D2,B) it gives "( DOC_NO = 'D1' and DOC_REV = 'A') or (DOC_NO
		/// = 'D2' and DOC_REV = 'B')".
		/// </summary>
		internal string ConstructSuperSubCondition( string rel1, string rel2, string condition, ElredorDataTable docIssueTable )
		{
			if( docIssueTable != null )
			{
				// A non-empty incoming condition is joined with "or", so the result widens it
				// rather than narrowing it.
				string returnConditionString = (condition.Equals("") ? "(" : " or (");
				condition += returnConditionString;
				for( int i=0; i < docIssueTable.Rows.Count; i++ )
				{
					ElredorDataColumn column		= docIssueTable.Rows[i].Columns["DOC_NO"];
					ElredorDataColumn column2		= docIssueTable.Rows[i].Columns["DOC_REV"];

					string documentNo = column.GetValue( docIssueTable.Rows[i] ).ToString();
					string documentRev = column2.GetValue( docIssueTable.Rows[i] ).ToString();
					if(documentNo.Contains("'")) documentNo = documentNo.Replace("'","''");
					if(documentRev.Contains("'")) documentRev = documentRev.Replace("'","''");
					if( i == 0 )
						condition += " " + rel1 + " = '" + documentNo + "' and " + rel2 + " = '" + documentRev + "')";
					else
						condition += " or (" + rel1 + " = '" + documentNo + "' and " + rel2 + " = '" + documentRev + "')";
				}
			}
			return condition;
		}

		/// <summary>
		/// Copies the rows from skipRows up to skipRows + maxRows, stopping at the table end: with
		/// 250 rows, maxRows 100 and skipRows 200, rows 200-249 are copied.
		/// </summary>
		private DocumentStructureTable SegmentDocumentStructuress( DocumentStructureTable docStructTab, int maxRows, int skipRows )
		{
			DocumentStructureTable docStructSegments	= new DocumentStructureTable();
			int rows									= 0;
			if( ( docStructTab.Rows.Count - skipRows ) < maxRows ) rows = docStructTab.Rows.Count;
			else rows									= skipRows + maxRows;

			for( int i = skipRows; i < rows; i++ )
			{
				docStructSegments.Rows.Add( docStructTab.Rows[i] );
			}
			return docStructSegments;
		}

		/// <summary>
		/// Pages through all structures with an empty filter object; errors are logged under the
		/// Analyze flow and give null.
		/// </summary>
		private DocumentStructureTable QueryDocumentStructures( int maxRows, int skipRows )
		{
			try
			{
				return documentStructureManagement.QueryDocStructure( new DocumentStructure(), new ElredorQueryOptions( maxRows, skipRows ) );
			}
			catch( System.Exception ex )
			{
				Log.LogManager.Instance().LogError(Log.LogFlow.Analyze, Log.LogType.File, ex);

				return null;
			}
		}

		/// <summary>
		/// Saves one structure through the service, passed by reference; any exception is logged
		/// and turns into false.
		/// </summary>
		private bool SaveDocumentStructure( DocumentStructure documentStructure )
		{
			try
			{
				documentStructureManagement.SaveDocStructure( ref documentStructure );
			}
			catch( System.Exception ex )
			{
				Log.LogManager.Instance().LogError(Log.LogFlow.Import, Log.LogType.File, ex);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Linear search for a cached structure whose eight super and sub fields all match exactly;
		/// null when nothing matches or the cache was never filled.
		/// </summary>
		private DocumentStructure ExistDocumentStructure( string supClass, string supNo, string supSheet, string supRev, string subClass, string subNo, string subSheet, string subRev )
		{
			if( docStructsInAnalyzeImport != null )
			{
				foreach( DocumentStructure docStruct in docStructsInAnalyzeImport.Rows )
				{
					if( docStruct.DocClass.GetValue().Equals( supClass ) && 
						docStruct.DocNo.GetValue().Equals( supNo ) && 
						docStruct.DocSheet.GetValue().Equals( supSheet ) && 
						docStruct.DocRev.GetValue().Equals( supRev ) &&
						docStruct.SubDocClass.GetValue().Equals( subClass ) && 
						docStruct.SubDocNo.GetValue().Equals( subNo ) && 
						docStruct.SubDocSheet.GetValue().Equals( subSheet ) && 
						docStruct.SubDocRev.GetValue().Equals( subRev ) )
					{
						return docStruct;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Rebuilds a DocumentIssue from the instance's Class, Number, Sheet and Revision
		/// properties, or returns null when no DocumentIssue has the GUID.
		/// </summary>
		private DocumentIssue GetDocIssue(BusinessObjectManager	businessObjectManager, string docIssueGUID)
		{
			BusinessObjectInstance		docIssueInstance					= businessObjectManager.FindObjectByGUID( AIBusinessObjectType.DocumentIssue, docIssueGUID );
			DocumentIssue				docIssue							= null;
			
			if( docIssueInstance != null)
			{
				docIssue		= new DocumentIssue();
				(docIssue.DocClass).SetValue( (docIssueInstance.Properties["Class"].Value).ToString() );
				(docIssue.DocNo).SetValue( (docIssueInstance.Properties["Number"].Value).ToString() );
				(docIssue.DocSheet).SetValue( (docIssueInstance.Properties["Sheet"].Value).ToString() );
				(docIssue.DocRev).SetValue( (docIssueInstance.Properties["Revision"].Value).ToString() );
			}
			return docIssue;
		}

		/// <summary>
		/// Same query shape as GetInnerQueryString, but number and revision are read from the
		/// analyze data's DOC_NO and DOC_REV keys.
		/// </summary>
		private string GetInnerQueryStringForAI( System.Collections.ArrayList docIssues )
		{
			string queryString = "";
			if( docIssues.Count > 0 )
			{
				queryString = "SELECT * FROM DOC_STRUCTURE WHERE (";
				for( int i=0; i < docIssues.Count; i++ )
				{
					if(!i.Equals(0)) queryString += " OR "; 
					string documentNo	= ((Hashtable)((Hashtable)docIssues[i])["Instance"])["DOC_NO"].ToString();
					string documentRev	= ((Hashtable)((Hashtable)docIssues[i])["Instance"])["DOC_REV"].ToString();
					if(documentNo.Contains("'")) documentNo = documentNo.Replace("'","''");
					if(documentRev.Contains("'")) documentRev = documentRev.Replace("'","''");
					queryString += "(DOC_NO = '"+documentNo+"' AND DOC_REV = '"+documentRev+"')";
				}
				queryString		+= ")";
			}
			return queryString;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gives the cache filled by QueryDocumentStructures, or null before the first call.
		/// </summary>
		public DocumentStructureTable DocStructsInAnalyzeImport
		{
			get
			{
				if( docStructsInAnalyzeImport != null ) return docStructsInAnalyzeImport;
				else return null;
			}
		}
		#endregion
	}
}
