using System;
using System.Collections;
using System.Diagnostics;

using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;

using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.XmlLocalization;

using Weltador.Application.PlantDesignManagement;
using Weltador.Application.DocumentManagement;

using System.Windows.Forms;


namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// DocumentDesignPartConnectionDriver.
	/// </summary>
	public class DocumentDesignPartConnectionDriver : DriverBase
	{
		/// <summary>
		/// Distinct KEY_REF values seen by the last serialization query, in first-seen order;
		/// QueryDocumentDesignPartConnections refills it and GetDesignPartKeys reads it.
		/// </summary>
		ArrayList artKeyRefs = new ArrayList();
		/// <summary>
		/// Maps a design part KEY_REF to its KEYA, filled by GetDesignPartKeys; Serialize uses it
		/// when a design part was not serialized in this run.
		/// </summary>
		Hashtable artKeys = new Hashtable();
		/// <summary>
		/// Both server interfaces share this driver's ActivityContext; the connection and
		/// operations management objects both come from the document management interface.
		/// </summary>
		public DocumentDesignPartConnectionDriver(ElredorConnection Connection) : base(Connection)
		{
			serverInterface1 = new Weltador.Application.PlantDesignManagement.ServerInterface(this.ActivityContext);
			serverInterface2 = new Weltador.Application.DocumentManagement.ServerInterface(this.ActivityContext);
			this.documentDesignPartConnectionManagement = serverInterface2.DocumentObjectConnectionManagement;
            this.docActivitiesManagement = serverInterface2.DocumentOperationsManagement;
		}

		#region Serialization

		/// <summary>
		/// Engine for Serialization
		/// </summary>
		/// <param name="serializer"></param>
		/// <param name="businessObjectManager"></param>
		/// <returns></returns>
		internal bool Serialize(DatabaseSerialization serializer,
			BusinessObjectManager businessObjectManager)
		{
			serializer.OnCheckingAbort();

			// The export check runs before any progress event or query, so a false result leaves
			// the business object manager untouched.
			if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "DocDesignPartConn"))
			{
				return false;
			}

			serializer.OnSerializationProgress(AIBusinessObjectType.DocumentDesignPartConnection);
			// Every instance made below is built from this one schema entry for the connection
			// type.
			AIBusinessObject businessObject = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.DocumentDesignPartConnection];

			string standardSerialized = "";

			// Query all data
			Weltador.Application.DocumentManagement.DocumentObjectConnectionTable documentDesignPartConnectionTable =
			QueryDocumentDesignPartConnections(businessObjectManager, serializer);

			// Must run after the query above, because that query is what refills artKeyRefs; the
			// map it builds is read in the loop below.
			GetDesignPartKeys(artKeyRefs);

			// A null query result adds no instances, but Serialize still returns true.
			if (documentDesignPartConnectionTable != null)
			{
				#region Serializaing

				// The whole result is already in memory; the divided loop only cuts it into slices
				// of MaxRows, and each slice's rows are turned into instances in table order.
				InitializeDevidedQuery(serializer, documentDesignPartConnectionTable.Rows.Count);

				for (int i = 0; i < DevideQueryIn; i++)
				{
					// SkipRows(i) gives the slice offset and SegmentDocumentObjectConnections
					// clamps the last slice to the rows that remain.
					DocumentObjectConnectionTable docArticleConnectionSegmanetTable = SegmentDocumentObjectConnections(documentDesignPartConnectionTable, this.MaxRows, SkipRows(i));
					foreach (DocumentObjectConnection docuementDesignPartConnection in docArticleConnectionSegmanetTable.Rows)
					{
						BusinessObjectInstance instance = new BusinessObjectInstance(businessObject);
						InitializeColumnProperties(instance, docuementDesignPartConnection);

						// For DocumentIssue column 
						standardSerialized = serializer.FindInstance(serializer.DocumentsByClassNoSheetRev,
							docuementDesignPartConnection.DocClass.GetValue() + "#"
							+ docuementDesignPartConnection.DocNo.GetValue() + "#"
							+ docuementDesignPartConnection.DocSheet.GetValue() + "#"
							+ docuementDesignPartConnection.DocRev.GetValue());

						// When the document issue was not serialized, the property holds "class,
						// no, sheet, rev" text; GetDocumentIssueAndKey splits this same comma form
						// back into four parts on import.
						if (standardSerialized.Equals("##Business object not found!##"))
						{
							instance.Properties["DocumentIssue"].Value = docuementDesignPartConnection.DocClass.GetValue() + ", "
								+ docuementDesignPartConnection.DocNo.GetValue() + ", "
								+ docuementDesignPartConnection.DocSheet.GetValue() + ", "
								+ docuementDesignPartConnection.DocRev.GetValue();
						}
						else
						{
							instance.Properties["DocumentIssue"].Value = standardSerialized;
						}

						// For DesignPart column
						standardSerialized = serializer.FindInstance(serializer.DesignPartsByKeyRef,
							docuementDesignPartConnection.KeyRef.GetValue());

						// The design part reference is tried in three steps: the serialized
						// instance, then the KEY_REF to KEYA map, then a direct database lookup by
						// the parts of the KEY_REF.
						if (standardSerialized.Equals("##Business object not found!##"))
						{
							// The map lookup covers design parts that exist in the database but
							// were not serialized in this run.
							if (artKeys[docuementDesignPartConnection.KeyRef.GetValue()] != null)
							{
								instance.Properties["DesignPart"].Value = artKeys[docuementDesignPartConnection.KeyRef.GetValue()];
							}
							else
							{
						// GetDesignPartKey returns an empty string when no matching design part
						// exists, so the property can end up empty.
						instance.Properties["DesignPart"].Value = GetDesignPartKey(docuementDesignPartConnection);
							}
					}
					else
					{
						instance.Properties["DesignPart"].Value = standardSerialized;
					}

					// Each instance is added as soon as its properties are set, so instances
					// follow query order.
					businessObjectManager.BusinessObjects.Add(instance);
				}
			}

				// Called once after every slice has been handled, paired with
				// InitializeDevidedQuery above.
				FinalizeDevidedQuery();
		}
			
			#endregion


			return true;
		}
		
		#endregion

		#region Deserialization

		/// <summary>
		/// Engine for Deserialization
		/// </summary>
		/// <param name="deserializer"></param>
		/// <param name="businessObjectManager"></param>
		/// <returns></returns>
		internal bool Deserialize(DatabaseSerialization serializer,
			BusinessObjectManager businessObjectManager)
		{
			serializer.OnCheckingAbort();

			// Import is skipped with false when the connection type is not checked for IMPORT.
			if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "DocDesignPartConn", "IMPORT"))
			{
				return false;
			}

			// With no connection instances to import there is nothing to do, and the method
			// reports false.
			if (businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentDesignPartConnection] == null) return false;

			serializer.OnSerializationProgress(AIBusinessObjectType.DocumentDesignPartConnection);

			// The sub-progress count is the number of instances, and one sub-progress step is
			// raised per slice.
			serializer.OnSubSerializationStart(businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentDesignPartConnection].Length);

			BusinessObjectInstance instance;

			BusinessObjectInstance standardInstance = serializer.StandardInstance;
			// The standard's StdSq goes into every duplicate key and into the import call, so the
			// standard instance's Tag must hold a PlantStandard.
			PlantStandard standard = (PlantStandard) standardInstance.Tag;

			Weltador.Application.DocumentManagement.DocumentObjectConnection documentDesignPartConnection = null;
			Weltador.Application.DocumentManagement.DocumentObjectConnectionTable documentDesignPartConnectionTable = null;

			// Maps a duplicate key string to the absolute instance index; it is cleared at the
			// start of each slice, so duplicates are only caught within one slice.
			Hashtable docArtConnAgainstImportedIndexes = new Hashtable();
			DocReferenceKeyValuesTable docReferenceKeyValuesTable = null;
			DocReferenceKeyValues docReferenceKeyValues = null;

			// Slices follow MaxRows over the instance array; each slice is imported with its own
			// call to ImportDocsReferences.
			InitializeDevidedQuery(serializer, businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentDesignPartConnection].Length);

			for (int j = 0; j < DevideQueryIn; j++)
			{
				serializer.OnSubSerializationProgress(AIBusinessObjectType.DocumentDesignPartConnection);
				ArrayList docArtConnsImportedKeys = new ArrayList();

				// Clear table for new docArtConns to update
				docArtConnAgainstImportedIndexes.Clear();
				documentDesignPartConnectionTable = new DocumentObjectConnectionTable();
				docReferenceKeyValuesTable = new DocReferenceKeyValuesTable();
				#region SERIALIZE
				// Upper bound of this slice; for example with MaxRows 100 and 250 instances, slice
				// j=1 covers indexes 100 to 199.
				int counter1 = (serializer.MaxRows * (j + 1));

				// The last slice always runs to the end of the array, so in the example above the
				// final slice ends at 249 whatever MaxRows would give.
				if (j.Equals(DevideQueryIn - 1))
				{
					counter1 = businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentDesignPartConnection].Length;
				}
				for (int i = (serializer.MaxRows * j); i < counter1; i++)
				{
					instance = businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentDesignPartConnection][i];

					documentDesignPartConnection = new Weltador.Application.DocumentManagement.DocumentObjectConnection();
					// Fills the connection's document fields by ref and returns the design part
					// key values that travel with it in a parallel table.
					docReferenceKeyValues = GetDocumentIssueAndKey(businessObjectManager, instance, ref documentDesignPartConnection);
					// The key-values row is added before the duplicate check, which is why the
					// duplicate branch below removes it again.
					docReferenceKeyValuesTable.Add(docReferenceKeyValues);
					// The instance's remaining properties are copied onto the connection after its
					// document fields are set.
					this.InitializeEntity(documentDesignPartConnection, instance);

					// The duplicate key is class-no-sheet-standard-(KeyA-version); the revision is
					// not part of it, so two revisions of the same document sheet linked to the
					// same design part count as duplicates.
					if (!docArtConnAgainstImportedIndexes.Contains(
						documentDesignPartConnection.DocClass.GetValue() + "-" +
						documentDesignPartConnection.DocNo.GetValue() + "-" +
						documentDesignPartConnection.DocSheet.GetValue() + "-" +
						standard.StdSq.GetValue(0) + "-" + "(" +
						docReferenceKeyValues.KeyA.GetValue() + "-" +
						docReferenceKeyValues.ArticleVersion.GetValue(0) + ")"))
					{
						documentDesignPartConnectionTable.Add(documentDesignPartConnection);
						// This list keeps the same order as the connection table, so a LogID
						// returned by the import can be used as an index into it for the error
						// text.
						docArtConnsImportedKeys.Add(documentDesignPartConnection.DocClass.GetValue() +
							"AIIMIMPKEYSEP" +
							documentDesignPartConnection.DocNo.GetValue() +
							"AIIMIMPKEYSEP" +
							documentDesignPartConnection.DocSheet.GetValue() +
							"AIIMIMPKEYSEP" +
							standard.StdSq.GetValue(0) +
							"AIIMIMPKEYSEP" +
							docReferenceKeyValues.KeyA.GetValue() +
							"AIIMIMPKEYSEP" +
							docReferenceKeyValues.ArticleVersion.GetValue(0));

						// Stores the absolute index i, not the position within the slice, so it
						// can index the full instance array after the import.
						docArtConnAgainstImportedIndexes.Add(documentDesignPartConnection.DocClass.GetValue() + "-" +
							documentDesignPartConnection.DocNo.GetValue() + "-" +
							documentDesignPartConnection.DocSheet.GetValue() + "-" +
							standard.StdSq.GetValue(0) + "-" + "(" +
							docReferenceKeyValues.KeyA.GetValue() + "-" +
							docReferenceKeyValues.ArticleVersion.GetValue(0) + ")", i);
					}
					else
					{
						LogManager.Instance().LogWarning(
							LogFlow.Serialize, LogType.File, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("BusinessObjectType.DocDesignPartConn"),
							documentDesignPartConnection.DocClass.GetValue() + "-" +
							documentDesignPartConnection.DocNo.GetValue() + "-" +
							documentDesignPartConnection.DocSheet.GetValue() + "-" +
							documentDesignPartConnection.DocRev.GetValue() + "-" +
							docReferenceKeyValues.KeyA.GetValue()));

						// The duplicate is not sent to the server and its instance is marked as
						// failed.
						instance.ImportState = AIBusinessObjectImportState.Error;
						// Removing the last key-values row keeps the key-values table the same
						// length and order as the connection table, since the duplicate connection
						// was never added.
						if (docReferenceKeyValuesTable.Rows.Count > 0)
						{
							docReferenceKeyValuesTable.Rows.Remove(docReferenceKeyValuesTable.Rows.Count - 1);
						}
					}
				}

				DocumentObjectConnectionTable returnedDocumentDesignPartConnectionTable = null;
				DocLogTable logsTable = new DocLogTable();
				try
				{
					// The connection table is passed by ref and replaced with the server's result;
					// server messages come back in logsTable.
					this.documentDesignPartConnectionManagement.ImportDocsReferences(ref documentDesignPartConnectionTable, docReferenceKeyValuesTable, standard.StdSq.GetValue(0), 0, "PlantArticle", ref logsTable);
				}
				catch (Exception exc)
				{
					LogManager.Instance().LogError(LogFlow.Serialize, LogType.File, exc);
					// An exception ends the whole import with false, so later slices are not sent.
					return false;
				}

				returnedDocumentDesignPartConnectionTable = documentDesignPartConnectionTable;

				// Log rows with an empty message are ignored; the others are reported against the
				// key found by LogID.
				foreach (Weltador.Application.DocumentManagement.DocLog docLog in logsTable)
				{
					if (!docLog.Message.GetValue().Equals(""))
					{
						// LogID is parsed as an integer index into docArtConnsImportedKeys, so it
						// must be a number within that list's range.
						LogManager.Instance().LogError(LogFlow.Serialize, LogType.File,
							GetDisplayKeyValue(AIBusinessObjectType.DocumentDesignPartConnection, docArtConnsImportedKeys[int.Parse(docLog.LogID.GetValue())].ToString()),
							new Exception(docLog.Message.GetValue()));
					}
				}

				//If not null
				if (returnedDocumentDesignPartConnectionTable != null)
				{
					// The full instance array is needed because the stored indexes are absolute
					// across all slices.
					BusinessObjectInstance[] docArtInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentDesignPartConnection];

					// Row i of the returned table is paired with row i of the key-values table, so
					// the import must return the rows in the order and number they were sent.
					for (int i = 0; i < returnedDocumentDesignPartConnectionTable.Count; i++)
					{
						//From table in WELTADOR return
						Weltador.Application.DocumentManagement.DocumentObjectConnection arti = returnedDocumentDesignPartConnectionTable[i];
						int instanceIndex;
						// A key that is not in the map yields null, and unboxing null to int
						// throws, which sends the row to the catch below.
						try
						{
							//From Client collection
							instanceIndex = (int)docArtConnAgainstImportedIndexes[arti.DocClass.GetValue() + "-" +
								arti.DocNo.GetValue() + "-" +
								arti.DocSheet.GetValue() + "-" +
								standard.StdSq.GetValue(0) + "-" + "(" +
								docReferenceKeyValuesTable[i].KeyA.GetValue() + "-" +
								docReferenceKeyValuesTable[i].ArticleVersion.GetValue(0) + ")"];
						}
						catch (Exception)
						{
							// The row is logged as a missing-value import error and its instance
							// keeps whatever import state it had.
							LogManager.Instance().LogError(LogFlow.Serialize, LogType.File,
									Translator.LoadString("TEXT_ERROR_BO_IMPORT",
									Translator.LoadString("BusinessObjectType.DocDesignPartConn"),
									returnedDocumentDesignPartConnectionTable[i].DocClass.GetValue() + "-" +
									returnedDocumentDesignPartConnectionTable[i].DocNo.GetValue() + "-" +
									returnedDocumentDesignPartConnectionTable[i].DocSheet.GetValue() + "-" +
									standard.StdSq.GetValue(0) + "-" + "(" +
									docReferenceKeyValuesTable[i].KeyA.GetValue() + "-" +
									docReferenceKeyValuesTable[i].ArticleVersion.GetValue(0) + ")"),
									new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL",
									Translator.LoadString("BusinessObjectType.DocDesignPartConn"))));
							// Skipping the row leaves the other returned rows of the slice to be
							// processed.
							continue;
						}

						// The instance is found again by its absolute index in the full array.
						BusinessObjectInstance docArtInstance = docArtInstances[instanceIndex];

						// Only Added and Modified row states are acted on; other states leave the
						// instance unchanged.
						if (arti.RowState.Equals(ElredorDataRowState.Added))
						{
							// The document issue reference is rebuilt from the returned row in the
							// same way as in Serialize, falling back to "class, no, sheet, rev"
							// text.
							string standardSerialized = serializer.FindInstance(serializer.DocumentsByClassNoSheetRev,
								arti.DocClass.GetValue() + "#"
								+ arti.DocNo.GetValue() + "#"
								+ arti.DocSheet.GetValue() + "#"
								+ arti.DocRev.GetValue());

							if (standardSerialized.Equals("##Business object not found!##"))
							{
								docArtInstance.Properties["DocumentIssue"].Value = arti.DocClass.GetValue() + ", "
									+ arti.DocNo.GetValue() + ", "
									+ arti.DocSheet.GetValue() + ", "
									+ arti.DocRev.GetValue();
							}
							else
							{
								docArtInstance.Properties["DocumentIssue"].Value = standardSerialized;
							}

							// Tag keeps the returned connection so later steps can reach the
							// stored row.
							docArtInstance.ImportState = AIBusinessObjectImportState.New;
							docArtInstance.Tag = arti;
						}
						else if (arti.RowState.Equals(ElredorDataRowState.Modified))
						{
							// A Modified state means the connection already existed, and the
							// instance is marked as an error rather than as new.
							docArtInstance.ImportState = AIBusinessObjectImportState.Error;
						}

					}
				}
				#endregion
				// Called once per slice, after the slice's rows have been handled.
				serializer.OnSubSerializationFinnish();
			}

			return true;
		}

		#endregion

		#region Document Analysis

		/// <summary>
		/// To count all the document to design part Connections
		/// </summary>
		/// <returns>integer value for the count</returns>
		internal long Count()
		{
			// Counts every document reference row whose LU_NAME is 'PlantArticle', whatever the
			// standard.
			return this.CountExecute("DOC_REFERENCE_OBJECT", "LU_NAME = 'PlantArticle'");
		}

		/// <summary>
		/// To get the count of documents in serialized document to design part connections
		/// </summary>
		/// <param name="objectTab">designPartTab</param>
		/// <param name="docIssueTab">documentsTab</param>
		/// <param name="std">standard</param>
		/// <returns>integer value for the count</returns>
		internal long Count(ElredorDataTable objectTab, ElredorDataTable docIssueTab, string std)
		{
			// Counts rows for the given design parts and document issues within one standard.
			return ConstructConditionAndGetCount(objectTab, docIssueTab, std);
		}

		#endregion
		#region Plades Document Analysis
		/// <summary>
		///	The Entry point handling the document 'Analysis' process with Plant Desisgn
		/// </summary>
		/// <param name="jobDriver">Job Driver object</param>
		/// <param name="paramValues">Hastable to hold the selected xml nodes</param>
		/// <param name="migrationDriver">Migration Driver to establish Application context to trigger events</param>
		/// <param name="plantStandard">PlantStandard object inclding data for the existing config</param>
		public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver, PlantStandard plantStandard)
		{
			// A fresh connection object is set as BusinessObject before the identifier is built.
			this.docDesingPartConn = new DocumentObjectConnection();
			Weltador.Application.DocumentManagement.DocumentObjectConnection designPart2DocConnection = null;
			BusinessObject = this.docDesingPartConn;
			Identifier = this.GetIdentifier(paramValues);
			// Nothing is reported when mandatory values are missing.
			if (CheckMandatoryValues(paramValues))
			{
				PlantDesignPart designPartRef = null;
				// The instance's DocumentIssue and DesignPart values are migration identifiers at
				// first; both are replaced below with display forms.
				string docIdentifier = ((Hashtable)paramValues["Instance"])["DocumentIssue"].ToString();
				string designPartIdentifier = ((Hashtable)paramValues["Instance"])["DesignPart"].ToString();
				// InstanceObjects entries are arrays whose element 2 holds the resolved object,
				// here a DocumentIssue.
				if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.DocumentIssue, docIdentifier, true))
				{
					// The identifier is rewritten as "class, no, sheet, rev", the same text form
					// Serialize writes when a document issue is not serialized.
					DocumentIssue documentIssueRef = ((Array)migrationDriver.InstanceObjects[docIdentifier]).GetValue(2) as DocumentIssue;
					((Hashtable)paramValues["Instance"])["DocumentIssue"] = documentIssueRef.DocClass.GetValue() + ", " + documentIssueRef.DocNo.GetValue() + ", " + documentIssueRef.DocSheet.GetValue() + ", " + documentIssueRef.DocRev.GetValue();

					// When the design part is known to the migration driver, the existing
					// connection is looked up directly with the KEY_VALUE built from its sequence,
					// version and standard.
					if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.DesignPart, designPartIdentifier, true))
					{
						designPartRef = ((Array)migrationDriver.InstanceObjects[designPartIdentifier]).GetValue(2) as PlantDesignPart;
						((Hashtable)paramValues["Instance"])["DesignPart"] = designPartRef.Keya.GetValue();

								// Only the connections loaded by QueryDocArtConnections are
								// searched, so that method must have run first.
								this.docDesingPartConn = ExistDocumentDesignPartConnection(
							documentIssueRef.DocClass.GetValue(),
							documentIssueRef.DocNo.GetValue(),
							documentIssueRef.DocSheet.GetValue(),
							documentIssueRef.DocRev.GetValue(),
							designPartRef.LuName.GetValue(),
							CreateKeyValue(designPartRef.ArticleSq.GetValue(0).ToString(), designPartRef.ArticleVersion.GetValue(0).ToString(), designPartRef.StdSq.GetValue(0)));
					}
					else
					{
						try
						{
							// Otherwise the design part is searched for among the rows loaded by
							// QueryDesignPartsForAnalyzeImport, and designPartRef is set through
							// the ref parameter.
							this.docDesingPartConn = Analyze_ExistDocumentDesignPartConnection(plantStandard, docIdentifier, designPartIdentifier, migrationDriver, documentIssueRef, ref designPartRef, ref designPart2DocConnection);
						}
						catch (InvalidDesignPartException exception)
						{
							// A design part that cannot be found ends the analysis of this
							// connection with a warning.
							OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, this.Translator.GetTermValue("AIBOType." +
								 AIBusinessObjectType.DocumentDesignPartConnection.ToString()), exception.ExceptionMessage);
							return;
						}
						catch (InvalidGUIDException exception)
						{
							// The message names the identifier and the business object type
							// carried by the exception.
							OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, this.Translator.GetTermValue("AIBOType." +
								 AIBusinessObjectType.DocumentDesignPartConnection.ToString()), exception.ExceptionMessage + " is an Invalid " + exception.BusinessObjectType + " Reference!");
                                return;
						}
						catch (Exception)
						{
							// Any other exception ends the analysis of this connection without a
							// message.
							return;
						}
					}
					// Set the value in ElredorValue type for checking
					ConvertBoolValues(paramValues);

					// No existing connection was found, so the connection is reported as new.
					if (this.docDesingPartConn == null)
					{
						this.docDesingPartConn = new DocumentObjectConnection();
						// If the design part came from the pre-loaded rows, designPartRef is the
						// stub made in Analyze_ExistDocumentDesignPartConnection, so Keya shows
						// the identifier that was given.
						OnAnalyzeImportStateMessage(AnalyzeMessageState.New, this.Translator.GetTermValue("AIBOType." +
							 AIBusinessObjectType.DocumentDesignPartConnection.ToString()), Translator.LoadString("TEXT_AI_NEW_DOCART_IMPORTED",
							 this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentDesignPartConnection.ToString()),
							 designPartRef.Keya.GetValue(),
							 documentIssueRef.DocNo.GetValue()));
					}
					else
					{
						// The identifier is rebuilt because the DocumentIssue and DesignPart
						// values were rewritten above.
						Identifier = GetIdentifier(paramValues);
						//Update the properties
						AnalyseInstanceProperties(docDesingPartConn, paramValues, migrationDriver,AIBusinessObjectType.DocumentDesignPartConnection);
					}
				}
				else// DOC_ISSUE for identifier not found in PLADES
				{
					// When the document issue cannot be resolved but the design part can, a
					// warning says the connection will not be imported; if neither resolves,
					// nothing is reported.
					if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.DesignPart, designPartIdentifier, true))
					{
						designPartRef = ((Array)migrationDriver.InstanceObjects[designPartIdentifier]).GetValue(2) as PlantDesignPart;

						OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, this.Translator.GetTermValue("AIBOType." +
							 AIBusinessObjectType.DocumentDesignPartConnection.ToString()), Translator.LoadString("TEXT_AI_DOC_ART_WIllNOTIMPORT",
							 this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentDesignPartConnection.ToString()),
							 this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentIssue),
							 docIdentifier,
							 this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPart),
							 designPartRef.Keya.GetValue()));
					}
				}
			}
		}

		/// <summary>
		/// To query DocArtConnections in the process of Analysis
		/// </summary>
		/// <param name="designParts">Arraylist containing DesignParts</param>
		/// <param name="documents">Arraylist containing Documents</param>
		public void QueryDocArtConnections(ArrayList designParts, ArrayList documents)
		{
			// The table is replaced on every call, so ExistDocumentDesignPartConnection only sees
			// the result of the latest query.
			this.docArtConnsInAnalyzeImport = new DocumentObjectConnectionTable();
			// This is null when both lists are empty or the query returns nothing; the table then stays empty.
			DocumentObjectConnectionTable returnedDocArtConnsTable = QueryDocumentDesignPartConnections(documents, designParts);
			if (returnedDocArtConnsTable == null) return;
			for (int i = 0; i < returnedDocArtConnsTable.Rows.Count; i++)
			{

				Weltador.Application.DocumentManagement.DocumentObjectConnection docArtConn = returnedDocArtConnsTable[i] as Weltador.Application.DocumentManagement.DocumentObjectConnection;
				this.docArtConnsInAnalyzeImport.Add(docArtConn);
			}
		}

		/// <summary>
		/// To query Designparnts in the process of Analysis
		/// </summary>
		/// <param name="stdSQ">standard</param>
		/// <param name="artDocConns">Arraylist concerning DocArtConnections</param>
		/// <param name="migrationDriver">MigrationDriver</param>
		public void QueryDesignPartsForAnalyzeImport(double stdSQ, ArrayList artDocConns, MigrationDriver migrationDriver)
		{
			// The table is replaced on every call, and Analyze_ExistDocumentDesignPartConnection
			// searches it.
			this.designPartNotExportedForImport = new PlantDesignPartTable();
			// This local list is separate from the artKeyRefs field used by Serialize.
			ArrayList artKeyRefs = new ArrayList();
			int maxRowVal = int.Parse(this.GetMaxRows());
			BusinessObject = new DocumentObjectConnection();

			// Collects each distinct DesignPart identifier that the migration driver cannot
			// resolve; resolved ones need no database query.
			for (int i = 0; i < artDocConns.Count; i++)
			{
				string artKeyRefSerialized = ((Hashtable)((Hashtable)artDocConns[i])["Instance"])["DesignPart"].ToString();
				if (!CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.DesignPart, artKeyRefSerialized, true) && !artKeyRefs.Contains(artKeyRefSerialized))
				{
					artKeyRefs.Add(artKeyRefSerialized);
				}
			}

			// With no unresolved identifiers no query is made and the table stays empty.
			if (artKeyRefs.Count > 0)
			{
				int tempCount = (int)Math.Ceiling((double)artKeyRefs.Count / (double)maxRowVal);
				// The query is limited to the given standard.
				ElredorDataTable designPartTemp = migrationDriver.DesignPartDriver.QueryPlantDesignParts(stdSQ, artKeyRefs);

				for (int i = 0; i < designPartTemp.Rows.Count; i++)
				{
					// Every row returned is added, in query order.
					PlantDesignPart designPart = (PlantDesignPart)designPartTemp.Rows[i] as PlantDesignPart;
					this.designPartNotExportedForImport.Add(designPart);
				}
			}
		}
		#endregion

		#region Private methods

		 #region Methods for Plades Analysis
        /// <summary>
        /// To check DocumentObjectConnection existance, in the process of Analysis Import
        /// </summary>
        /// <param name="standard">PlantStandard object</param>
        /// <param name="docIssueID">GUIDKey of the referenced DocumentIssue</param>
        /// <param name="designPartId">GUIDKey of the referenced Designpart</param>
        /// <param name="migrationDriver">MigrationDriver</param>
        /// <param name="docIssue">The referenced DocumentIssue</param>
        /// <param name="plantDesignPartIn">A ref. ganeric PlantDesignPart aiming to get other nessasary Designpart data</param>
        /// <param name="documentDesignPartConnectionIn">A ref. DocumentObjectConnection to be serialized</param>
        /// <returns>DocumentObjectConnection</returns>
		private DocumentObjectConnection Analyze_ExistDocumentDesignPartConnection(PlantStandard standard, string docIssueID, string designPartId, MigrationDriver migrationDriver, DocumentIssue docIssue, ref PlantDesignPart plantDesignPartIn, ref DocumentObjectConnection documentDesignPartConnectionIn)
        {
			// The reference is first looked for in the migration driver, then among the rows
			// loaded by QueryDesignPartsForAnalyzeImport.
			DesignPartDriver designPartDriver = new DesignPartDriver(this.ElredorConnection);
				PlantDesignPart returnedPlantDesignPart = (!(migrationDriver.InstanceObjects[designPartId] is System.Array)) ? null : (migrationDriver.InstanceObjects[designPartId] as System.Array).GetValue(2) as PlantDesignPart;

			// A stub design part with the standard and identifier is handed back through the ref
			// parameter, so callers can show the identifier.
			if (returnedPlantDesignPart == null)
				{
					plantDesignPartIn = new PlantDesignPart();
					plantDesignPartIn.ArtstdSq.SetValue(standard.StdSq.GetValue(0));
					plantDesignPartIn.Keya.SetValue(designPartId);

				// Matches on standard and Keya; the loop does not stop, so if several rows match
				// the last one is used.
				foreach (PlantDesignPart tempDesignPart in this.designPartNotExportedForImport.Rows)
				{
					double tempArtstdSq = tempDesignPart.ArtstdSq.GetValue(0); 
					if (tempArtstdSq.Equals(standard.StdSq.GetValue(0)) && tempDesignPart.Keya.GetValue().Equals(designPartId))
						{
							returnedPlantDesignPart = tempDesignPart;
						}
					}
				if (returnedPlantDesignPart == null)
						{
							// An identifier splitting into at most five dash-separated parts gives
							// InvalidDesignPartException, a longer one gives InvalidGUIDException;
							// AnalyzeImport turns both into warnings.
							if (designPartId.Split('-').Length <= 5)
						{
							throw new InvalidDesignPartException(designPartId);
						}
							throw new InvalidGUIDException(designPartId, typeof(PlantDesignPart).Name);
						}
					}
					else
					{
						// A design part from the migration driver is handed back as a clone.
						plantDesignPartIn = (PlantDesignPart)returnedPlantDesignPart.Clone();
					}
				
				// The key value is built from the found design part's sequence, version and
				// standard, not from the stub.
				return ExistDocumentDesignPartConnection(
					docIssue.DocClass.GetValue(),
					docIssue.DocNo.GetValue(),
					docIssue.DocSheet.GetValue(),
					docIssue.DocRev.GetValue(),
					returnedPlantDesignPart.LuName.GetValue(),
					CreateKeyValue(returnedPlantDesignPart.ArticleSq.GetValue(0).ToString(), returnedPlantDesignPart.ArticleVersion.GetValue(0).ToString(), returnedPlantDesignPart.StdSq.GetValue(0)));
			}
		#endregion

		/// <summary>
		/// To Construct Condition and getting the count
		/// </summary>
		/// <param name="designPartTab">Table containg DesignParts</param>
		/// <param name="docIssueTab">The table containg DocumentIssues</param>
		/// <param name="std">standard</param>
		/// <returns>A long value with the count</returns>
		private long ConstructConditionAndGetCount(ElredorDataTable designPartTab, ElredorDataTable docIssueTab, string std)
		{
			long count = 0;
			long designCount = count; 
			// Single quotes are doubled so the standard value stays inside its SQL string literal;
			// null becomes an empty string.
			string stdValue = std == null ? "" : std.Replace("'", "''");
			// Every count is limited to design part references whose KEY_REF contains
			// "^ARTSTD_SQ=" plus the standard followed by "^".
			string condition = "LU_NAME = 'PlantArticle' AND KEY_REF like '%^ARTSTD_SQ=" + stdValue + "^%'";
			string tempCond = condition;

			// An empty max-rows setting gives 0.
			int maxRowVal = this.GetMaxRows().Equals("") ? 0 : int.Parse(this.GetMaxRows());
			int devIndex = 0;

			// Design part keys form one OR list inside an opened bracket, counted in a single
			// call.
			if (designPartTab.Count > 0)
			{
				condition += " AND (";
				string tempVal = "";
				for (int i = 0; i < designPartTab.Count; i++)
				{
					string keyRef = designPartTab.Rows[i].Columns["KEY_REF"].GetValue(designPartTab.Rows[i]).ToString().Replace("'", "''");
					if (i.Equals(0))
					{
						tempVal += "KEY_REF = '" + keyRef + "'";
					}
					else
					{
						tempVal += " OR KEY_REF = '" + keyRef + "'";
					}
				}

				condition += tempVal;
				// tempCond keeps the condition without its closing bracket, so each document batch
				// below can append more OR terms inside the same bracket.
				tempCond = condition;
				condition += ")";
				count = designCount =  CountExecute("DOC_REFERENCE_OBJECT", condition);
			}

			if (docIssueTab.Count > 0)
			{
				// Document issues are counted in batches of maxRowVal; for example 250 issues with
				// maxRowVal 100 give three batches of 100, 100 and 50.
				int tempCount = (int)Math.Ceiling((double)docIssueTab.Count / (double)maxRowVal);

				for (int j = 0; j < tempCount; j++)
				{
					// The batch end is clamped to the table size, so the last batch in the example
					// runs from 200 to 249.
					int condMaxVal = (devIndex + 1) * maxRowVal;

					if (condMaxVal > docIssueTab.Count)
						condMaxVal = docIssueTab.Count;

					condition = tempCond;
					string tempVal = "";

					// With design parts present the document terms are joined to their OR list;
					// otherwise a new bracket is opened after the standard filter.
					if (designPartTab.Count > 0)
					{
						tempVal = " OR ";
					}
					else
					{
						condition += " AND (";
					}
					for (int i = (devIndex * maxRowVal); i < condMaxVal; i++)
					{
						string docClass = docIssueTab.Rows[i].Columns["DOC_CLASS"].GetValue(docIssueTab.Rows[i]).ToString();
						string docNo = docIssueTab.Rows[i].Columns["DOC_NO"].GetValue(docIssueTab.Rows[i]).ToString();
						string docSheet = docIssueTab.Rows[i].Columns["DOC_SHEET"].GetValue(docIssueTab.Rows[i]).ToString();
						string docRev = docIssueTab.Rows[i].Columns["DOC_REV"].GetValue(docIssueTab.Rows[i]).ToString();

						// Each key part has its single quotes doubled so it stays inside its SQL
						// string literal.
						docClass = docClass.Contains("'") ? docClass.Replace("'", "''") : docClass;
						docNo = docNo.Contains("'") ? docNo.Replace("'", "''") : docNo;
						docSheet = docSheet.Contains("'") ? docSheet.Replace("'", "''") : docSheet;
						docRev = docRev.Contains("'") ? docRev.Replace("'", "''") : docRev;

						// The first row of a batch gets no leading OR.
						if (i.Equals(devIndex * maxRowVal))
						{
							tempVal += "(DOC_CLASS = '" + docClass + "' AND DOC_NO = '" + docNo +
							"' AND DOC_REV = '" + docRev + "' AND DOC_SHEET = '" + docSheet + "')";
						}
						else
						{
							tempVal += " OR (DOC_CLASS = '" + docClass + "' AND DOC_NO = '" + docNo +
							"' AND DOC_REV = '" + docRev + "' AND DOC_SHEET = '" + docSheet + "')";
						}
					}
					condition += tempVal + ")";
					count += CountExecute("DOC_REFERENCE_OBJECT", condition);
					count = count - designCount;						
					devIndex++;
				}
			}
			return count;
		}

		/// <summary>
		/// To Query DocumentDesignPart connections of the seriaizing Docs- Designparts (If the Designpart isn't connected to
		/// the Document, it is neither serialized) -After new query from WELTADOR.
		/// </summary>
		/// <param name="businessObjectManager">The BusinessObjectManager of the serializer</param>
		/// <param name="serializer">DatabaseSerialization</param>
		/// <returns>DocumentObjectConnectionTable containing the result</returns>
		private DocumentObjectConnectionTable QueryDocumentDesignPartConnections(BusinessObjectManager businessObjectManager, DatabaseSerialization serializer)
		{
			// The condition comes from the serialized design parts and document issues of the
			// manager.
			ElredorDataTable returnedValue = ExecuteSQLCommand(ElredorConnection, CreateWhereCondition(businessObjectManager, serializer));
			// On a null result artKeyRefs is not cleared, so it keeps the values of an earlier
			// query.
			if (returnedValue == null) return null;

			DocumentObjectConnectionTable documentDesignPartConnectionTable = new DocumentObjectConnectionTable();

			// Cleared only when the query returned a table, just before it is refilled from the
			// rows.
			artKeyRefs.Clear();

			for (int i = 0; i < returnedValue.Rows.Count; i++)
			{
				Weltador.Application.DocumentManagement.DocumentObjectConnection documentDesignPartConnection = new Weltador.Application.DocumentManagement.DocumentObjectConnection();
				ElredorDataColumn column;

				column = returnedValue.Rows[i].Columns["DOC_CLASS"];
				documentDesignPartConnection.DocClass.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["DOC_NO"];
				documentDesignPartConnection.DocNo.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["DOC_SHEET"];
				documentDesignPartConnection.DocSheet.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["DOC_REV"];
				documentDesignPartConnection.DocRev.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["LU_NAME"];
				documentDesignPartConnection.LuName.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["KEY_REF"];
				documentDesignPartConnection.KeyRef.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;
				// Adds each KEY_REF once, keeping first-seen order.
				if (!artKeyRefs.Contains(column.GetValue(returnedValue.Rows[i]).ToString()))
				{
					artKeyRefs.Add(column.GetValue(returnedValue.Rows[i]).ToString());
				}

				column = returnedValue.Rows[i].Columns["CATEGORY"];
				documentDesignPartConnection.Category.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["COPY_FLAG"];
				documentDesignPartConnection.CopyFlag.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["KEEP_LAST_DOC_REV"];
				documentDesignPartConnection.KeepLastDocRev.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["SURVEY_LOCKED_FLAG"];
				documentDesignPartConnection.SurveyLockedFlag.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["DOC_OBJECT_DESC"];
				documentDesignPartConnection.DocObjectDesc.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["KEY_VALUE"];
				documentDesignPartConnection.KeyValue.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				documentDesignPartConnectionTable.Add(documentDesignPartConnection);
			}
			return documentDesignPartConnectionTable;
		}

		/// <summary>
		/// Query DocumentDesignPart connections of the seriaizing Docs- Designparts (If the Designpart isn't connected to
		/// the Document, it is neither serialized) -After New query from WELTADOR.
		/// </summary>
		/// <param name="documents">ArrayList containg Documents</param>
		/// <param name="designParts">>ArrayList containg DesignParts</param>
		/// /// <returns>DocumentObjectConnectionTable containing the result</returns>
		private DocumentObjectConnectionTable QueryDocumentDesignPartConnections(ArrayList documents, ArrayList designParts)
		{
			// With no documents and no design parts no query is made and null is returned.
			int tempDocumentsCount = documents.Count;

			if (tempDocumentsCount.Equals(0))
			{
				if (designParts.Count.Equals(0))
				{
					return null;
				}
			}

			string condition = "SELECT * FROM DOC_REFERENCE_OBJECT WHERE LU_NAME = 'PlantArticle'";
			int count = !GetMaxRows().Equals("") ? int.Parse(GetMaxRows()) : 0;

			if (designParts.Count > 0)
			{
				// Design parts are matched by KEYA through a subquery on PLANT_ARTICLE that
				// returns their KEY_REF values.
				condition += " AND (KEY_REF IN(SELECT KEY_REF FROM PLANT_ARTICLE WHERE ";

				string tempVal = "";
				for (int i = 0; i < designParts.Count; i++)
				{
					// Entries whose KEYA is empty are left out of the list.
					if (!((Hashtable)((Hashtable)designParts[i])["Instance"])["KEYA"].ToString().Equals(""))
					{
						string keyA = ((Hashtable)((Hashtable)designParts[i])["Instance"])["KEYA"].ToString().Replace("'", "''");
						if (i.Equals(0))
						{
							tempVal += "KEYA = '" + keyA + "'";
						}
						else
						{
							tempVal += " OR KEYA = '" + keyA + "'";
						}
					}
				}

				// The first bracket closes the IN subquery; the second closes the outer bracket
				// only when no document terms follow.
				condition += tempVal + ")" + (documents.Count > 0 ? "" : ")");
			}

			if (documents.Count > 0)
			{
				string tempVal = "";

				if (designParts.Count > 0)
				{
					// This OR follows the closed design part subquery. The closing bracket added
					// after the documents closes the bracket opened before that subquery.
					tempVal = " OR ";
				}
				else
				{
					condition += " AND (";
				}

				for (int i = 0; i < documents.Count; i++)
				{
					string docClass = ((Hashtable)((Hashtable)documents[i])["Instance"])["DOC_CLASS"].ToString();
					string docNo = ((Hashtable)((Hashtable)documents[i])["Instance"])["DOC_NO"].ToString();
					string docSheet = ((Hashtable)((Hashtable)documents[i])["Instance"])["DOC_SHEET"].ToString();
					string docRev = ((Hashtable)((Hashtable)documents[i])["Instance"])["DOC_REV"].ToString();

					// Each key part has its single quotes doubled so it stays inside its SQL
					// string literal.
					docClass = docClass.Contains("'") ? docClass.Replace("'", "''") : docClass;
					docNo = docNo.Contains("'") ? docNo.Replace("'", "''") : docNo;
					docSheet = docSheet.Contains("'") ? docSheet.Replace("'", "''") : docSheet;
					docRev = docRev.Contains("'") ? docRev.Replace("'", "''") : docRev;

					if (i.Equals(0))
					{
						tempVal += "(DOC_CLASS = '" + docClass + "' AND DOC_NO = '" + docNo +
						"' AND DOC_REV = '" + docRev + "' AND DOC_SHEET = '" + docSheet + "')";
					}
					else
					{
						tempVal += " OR (DOC_CLASS = '" + docClass + "' AND DOC_NO = '" + docNo +
						"' AND DOC_REV = '" + docRev + "' AND DOC_SHEET = '" + docSheet + "')";
					}
				}
				// This bracket closes either the outer bracket opened before the subquery or the
				// one opened just above.
				condition = condition + tempVal + ")";
			}

			// A null result is passed on as null, so QueryDocArtConnections leaves its table
			// empty.
			ElredorDataTable returnedValue = ExecuteSQLCommand(ElredorConnection, condition);
			if (returnedValue == null) return null;

			DocumentObjectConnectionTable documentDesignPartConnectionTable = new DocumentObjectConnectionTable();

			for (int i = 0; i < returnedValue.Rows.Count; i++)
			{
				Weltador.Application.DocumentManagement.DocumentObjectConnection documentDesignPartConnection = new Weltador.Application.DocumentManagement.DocumentObjectConnection();

				ElredorDataColumn column;
				column = returnedValue.Rows[i].Columns["DOC_CLASS"];
				documentDesignPartConnection.DocClass.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["DOC_NO"];
				documentDesignPartConnection.DocNo.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["DOC_SHEET"];
				documentDesignPartConnection.DocSheet.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["DOC_REV"];
				documentDesignPartConnection.DocRev.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["LU_NAME"];
				documentDesignPartConnection.LuName.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["KEY_REF"];
				documentDesignPartConnection.KeyRef.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				column = returnedValue.Rows[i].Columns["CATEGORY"];
				documentDesignPartConnection.Category.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;
				column = returnedValue.Rows[i].Columns["COPY_FLAG"];

				documentDesignPartConnection.CopyFlag.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;
				column = returnedValue.Rows[i].Columns["KEEP_LAST_DOC_REV"];

				documentDesignPartConnection.KeepLastDocRev.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;
				column = returnedValue.Rows[i].Columns["SURVEY_LOCKED_FLAG"];

				// Unlike the serialization query, this copy upper-cases SURVEY_LOCKED_FLAG.
				documentDesignPartConnection.SurveyLockedFlag.SetValue(column.GetValue(returnedValue.Rows[i]).ToString().ToUpper()); ;
				column = returnedValue.Rows[i].Columns["DOC_OBJECT_DESC"];

				documentDesignPartConnection.DocObjectDesc.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;
				column = returnedValue.Rows[i].Columns["KEY_VALUE"];

				documentDesignPartConnection.KeyValue.SetValue(column.GetValue(returnedValue.Rows[i]).ToString()); ;

				documentDesignPartConnectionTable.Add(documentDesignPartConnection);
			}
			return documentDesignPartConnectionTable;
		}

        /// <summary>
        /// Query DocumentDesignPart connections with maxRows attribute
        /// </summary>
        /// <param name="maxRows">The maximum rows to be included in query result table</param>
        /// <param name="skipRows"> The number of rows to be skipped in query</param>
        /// <returns>Query result</returns>
		private DocumentObjectConnectionTable QueryDocumentDesignPartConnections(int maxRows, int skipRows)
		{
			Weltador.Application.DocumentManagement.DocumentObjectConnection docuementDesignPartConnection = new Weltador.Application.DocumentManagement.DocumentObjectConnection();

			//Create the simple condition
			ElredorSimpleCondition conditionParamsExcept = new ElredorSimpleCondition(docuementDesignPartConnection.Columns["LU_NAME"], ElredorConditionOperatorType.Equal, "PlantArticle");

			//Add simple condition to docuemntDocuementDesignPartConnection
			docuementDesignPartConnection.AddCondition(conditionParamsExcept);

			return (DocumentObjectConnectionTable)this.documentDesignPartConnectionManagement.QueryDocumentObjectConnection(docuementDesignPartConnection, new ElredorQueryOptions(maxRows, skipRows));
		}

        /// <summary>
        /// Query DocumentDesignPart connections
        /// </summary>
        /// <param name="documentDesignPartConnection">The Reference Document Object</param>
        /// <returns>result</returns>
		private DocumentObjectConnectionTable QueryDocumentDesignPartConnections(Weltador.Application.DocumentManagement.DocumentObjectConnection documentDesignPartConnection)
		{
			// Uses the driver's own Options, so paging follows whatever those options hold.
			return (DocumentObjectConnectionTable)this.documentDesignPartConnectionManagement.QueryDocumentObjectConnection(documentDesignPartConnection, this.Options);
		}

		/// <summary>
		/// Save the DesignPart to DocumentObject connection. Assumes <code>User</code> has
		/// the permission to create or modify the <code>DesignPart</code>.
		/// </summary>
		/// <param name="documentDesignPartConnection">The DesignPart to handle.</param>
		/// <returns><code>true</code> if the DesignPart was saved, otherwise <code>false</code>.</returns>
		private bool SaveDocumentDesignPartConnection(Weltador.Application.DocumentManagement.DocumentObjectConnection documentDesignPartConnection)
		{

			try
			{
				// The connection is passed by ref, so the saved result replaces the caller's
				// object.
				this.documentDesignPartConnectionManagement.SaveDocumentObjectConnection(ref documentDesignPartConnection);
			}
			catch (Exception exception)
			{
				// Only the first line of the inner exception's message is logged, as a warning,
				// and false is returned.
				LogManager.Instance().LogWarning(LogFlow.Serialize, LogType.File,
					Translator.LoadString("AIBOType.DocumentDesignPartConnection"), exception.InnerException.Message.Split('\n')[0]);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Check for existance of document-designpart connection, when document and designPart is provided
		/// </summary>
		/// <param name="docClass">Doc_Class of the document</param>
		/// <param name="docNo">Doc_No of the document</param>
		/// <param name="docSheet">Doc_Sheet of the document</param>
		/// <param name="docRev">Doc_Revision of the document</param>
		/// <param name="docObjLu">LuName of the Designpart referenced</param>
		/// <param name="keyValue">Key or Keys of the Designpart referenced</param>
		/// <returns>The document to designpart connection if found, else null</returns>
		private Weltador.Application.DocumentManagement.DocumentObjectConnection ExistDocumentDesignPartConnection(string docClass, string docNo, string docSheet, string docRev, string docObjLu, string keyValue)
		{
			
				// Returns null if QueryDocArtConnections has not run or no row matches all six
				// fields.
				if (this.docArtConnsInAnalyzeImport != null)
				{
				foreach (Weltador.Application.DocumentManagement.DocumentObjectConnection doc in this.docArtConnsInAnalyzeImport.Rows)
					{
					// All six values must match exactly, including revision and the KEY_VALUE
					// string built by CreateKeyValue.
					if (doc.DocClass.GetValue().Equals(docClass) &&
						doc.DocNo.GetValue().Equals(docNo) &&
						doc.DocSheet.GetValue().Equals(docSheet) &&
						doc.DocRev.GetValue().Equals(docRev) &&
						doc.LuName.GetValue().Equals(docObjLu) &&
						doc.KeyValue.GetValue().Equals(keyValue))
						{
						return doc;
						}
					}
				}
				return null;

			
		}

		/// <summary>
		/// Gets a table with possible plant design parts corresponding to the provided part number and change no.
		/// </summary>
		/// <param name="plantDesignPart">Plant design part containing at least part number and change no</param>
		/// <returns>Possible plant design parts</returns>
		private PlantDesignPartTable GetPlantDesignPartTable(PlantDesignPart plantDesignPart)
		{
			// Each call creates a new DesignPartDriver on this driver's connection.
			DesignPartDriver designpartDriver = new DesignPartDriver(this.ElredorConnection);
			return designpartDriver.GetPlantDesignPartTable(plantDesignPart);
		}

		/// <summary>
		/// Query the PlantArticle table with the coresponding article version and design part Key A
		/// </summary>
		/// <param name="articleVersion">Required article version of Plant Arcticle</param>
		/// <param name="designPartKeyA">Required Keya of Plant Arcticle</param>
		/// <returns>PlantDesignPart</returns>
		private PlantDesignPart GetPlantAritcle(double articleVersion, string designPartKeyA)
		{
			PlantDesignPart plantDesignPart = new PlantDesignPart();
				plantDesignPart.ArticleVersion.SetValue(articleVersion);
				plantDesignPart.Keya.SetValue(designPartKeyA);

			// Takes the first row of the result table.
			return this.GetPlantDesignPartTable(plantDesignPart)[0];
		}

        /// <summary>
        /// Get the unique identifier for a Document to Designpart connection object of Import type
        /// </summary>
        /// <param name="paramValues">HashTable containing the nodes in xml</param>
        /// <returns>The unique identifier as a string</returns>
		private string GetIdentifier(Hashtable paramValues)
	{
			// Either reference may be missing; the text chosen depends on which ones are present.
			object docIssueId = ((Hashtable)paramValues["Instance"])["DocumentIssue"];
			object designPartId = ((Hashtable)paramValues["Instance"])["DesignPart"];

			if (docIssueId == null && designPartId == null)
			{
				// With neither reference present, the GUID in square brackets is the identifier.
				return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
			}

			if (docIssueId == null)
			{
				// Only the design part is known, so only it goes into the localized text.
				return " " + this.Translator.LoadString("TEXT_GETID_ARTTECHSPEC_ART", designPartId.ToString());
			}

			if (designPartId == null)
			{
				return " " + this.Translator.LoadString("TEXT_GETID_DOCISSUE", docIssueId.ToString());
			}

			// With both present the text names the document issue and the design part; every
			// localized form starts with a space.
			return " " + this.Translator.LoadString("TEXT_GETID_DOCARTCONN", docIssueId.ToString(), designPartId.ToString());
		}

		/// <summary>
		/// To split the KEY_REF to its componenets inorder to extract DocArt connection KEY_REF values
		/// </summary>
		/// <param name="keyValue">ARTICLE_SQ^ARTICLE_VERSION^ARTSTD_SQ</param>
		/// <returns>string[] containing the KEY_REF components</returns>
		private string[] GetDesignPartInfo(string keyValue)
		{
			string key = "^";
			char[] splitter = key.ToCharArray();
			string[] mySplit = null;
			// For a KEY_REF such as "ARTICLE_SQ=12^ARTICLE_VERSION=1^ARTSTD_SQ=3^" the parts are
			// "ARTICLE_SQ=12", "ARTICLE_VERSION=1", "ARTSTD_SQ=3" and a trailing empty string.
			mySplit = keyValue.Split(splitter);
			return mySplit;
		}

		/// <summary>
		/// To get the value - SURVEY_LOCKED_FLAG conventions
		/// </summary>
		/// <param name="surveyLock">"Locked" or "Unlocked"</param>
		/// <returns>"TRUE" or "FALSE"</returns>
		private string GetBooleanVal(string surveyLock)
		{
			// Any value other than these two gives an empty string.
			if (surveyLock.Equals("Locked"))
			{
				return "TRUE";
			}
			else if (surveyLock.Equals("Unlocked"))
			{
				return "FALSE";
			}
			return "";
		}

		/// <summary>
		/// To get the value - SURVEY_LOCKED_FLAG conventions
		/// </summary>
		/// <param name="surveyLock">TRUE or FALSE</param>
		/// <returns>Locked or Unlocked</returns>
		private string GetSurveyLockVal(string surveyLock)
		{
			// The reverse of GetBooleanVal; any other value gives an empty string.
			if (surveyLock.Equals("TRUE"))
			{
				return "Locked";
			}
			else if (surveyLock.Equals("FALSE"))
			{
				return "Unlocked";
			}
			return "";
		}

        /// <summary>
        /// To Build up the KEY_VALUE of a DocDesignPart Connection
        /// </summary>
        /// <param name="artSq">ARTICLE_SQ of a specific Designpart</param>
        /// <param name="artVer">ARTICLE_VERSION of a specific Designpart</param>
        /// <param name="stdSq">ARTSTD_SQ of a specific Designpart</param>
        /// <returns>string of in the above form</returns>
		private string CreateKeyValue(string artSq, string artVer, double stdSq)
		{
			// For sequence "12", version "1" and standard 3 this gives "12^1^3^", the KEY_VALUE
			// form that ExistDocumentDesignPartConnection compares against.
			return artSq + "^" + artVer + "^" + stdSq.ToString() + "^";
	}

		/// <summary>
		/// To create where condition for the serializer fetching method with SQL Query
		/// </summary>
		/// <param name="businessObjectManager">The BusinessObjectManager holding the serialized Designparts and Documents</param>
		/// <param name="serializer">DatabaseSerialization holding the unique Designpart standard</param>
		/// <returns>The where condition</returns>
		private string CreateWhereCondition(BusinessObjectManager businessObjectManager, DatabaseSerialization serializer)
		{
			string condition = "";
			condition = "SELECT * FROM DOC_REFERENCE_OBJECT WHERE LU_NAME = 'PlantArticle'";

			BusinessObjectInstance[] designPartTab = businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPart];
			BusinessObjectInstance[] docIssueTab = businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentIssue];

			// If both arrays are null, only the LU_NAME filter is used.
			if (designPartTab != null || docIssueTab != null)
			{
				// The standard filter and the opened bracket are added together; the bracket is
				// closed at the end of this block.
				condition = condition + " AND KEY_REF like '%^ARTSTD_SQ=" + ((PlantStandard)(serializer.StandardInstance.Tag)).StdSq.GetValue(0).ToString() + "^%' AND (";

				#region Designpart where condition
			
			if (designPartTab != null && designPartTab.Length > 0)
			{
				string tempVal = "";
					for (int i = 0; i < designPartTab.Length; i++)
				{
						// Each design part instance must carry a PlantDesignPart in its Tag.
						PlantDesignPart designPart = (PlantDesignPart)designPartTab[i].Tag;
						string keyRef = ((ElredorAlphaAttribute)designPart.KeyRef).GetValue();
						// A null KEY_REF is left as it is; otherwise single quotes are doubled.
						keyRef = keyRef == null ? keyRef : keyRef.Replace("'", "''");
					if (i.Equals(0))
					{
						tempVal += "KEY_REF = '" + keyRef + "'";
					}
					else
					{
						tempVal += " OR KEY_REF = '" + keyRef + "'";
					}
				}
				condition += tempVal;
			}
				#endregion

				#region DocumentIssue where condition

			if (docIssueTab != null && docIssueTab.Length > 0)
			{
				string tempVal = "";

					// Document terms join the design part OR list when there is one.
					if (designPartTab != null && designPartTab.Length > 0)
				{
					tempVal = " OR ";
				}

					for (int i = 0; i < docIssueTab.Length; i++)
				{
						// Each document issue instance must carry a DocumentIssue in its Tag.
						DocumentIssue docIssue = (DocumentIssue)docIssueTab[i].Tag; 
						string docClass = ((ElredorAlphaAttribute)docIssue.DocClass).GetValue();
						string docNo = ((ElredorAlphaAttribute)docIssue.DocNo).GetValue();
						string docSheet = ((ElredorAlphaAttribute)docIssue.DocSheet).GetValue();
						string docRev = ((ElredorAlphaAttribute)docIssue.DocRev).GetValue();

					// Each key part has its single quotes doubled so it stays inside its SQL
					// string literal.
					docClass = docClass.Contains("'") ? docClass.Replace("'", "''") : docClass;
					docNo = docNo.Contains("'") ? docNo.Replace("'", "''") : docNo;
					docSheet = docSheet.Contains("'") ? docSheet.Replace("'", "''") : docSheet;
					docRev = docRev.Contains("'") ? docRev.Replace("'", "''") : docRev;

					if (i.Equals(0))
					{
						tempVal += "(DOC_CLASS = '" + docClass + "' AND DOC_NO = '" + docNo +
						"' AND DOC_REV = '" + docRev + "' AND DOC_SHEET = '" + docSheet + "')";
					}
					else
					{
						tempVal += " OR (DOC_CLASS = '" + docClass + "' AND DOC_NO = '" + docNo +
						"' AND DOC_REV = '" + docRev + "' AND DOC_SHEET = '" + docSheet + "')";
					}
				}
				condition += tempVal;
			}
				#endregion

			condition += ")";
		}

			return condition;
		}


		/// <summary>
		/// To update a designpart is tehre a connection of the document designpart did not exists previously (Tested with Importing the part after the doc)
		/// </summary>
		/// <param name="documentObjectConnection">The Document to designpart connection object</param>
		/// <returns>The Designpart - GUIKEY</returns>
		private string GetDesignPartKey(Weltador.Application.DocumentManagement.DocumentObjectConnection documentObjectConnection)
		{
			DesignPartDriver designPartDriver = new DesignPartDriver(ElredorConnection);

			PlantDesignPart designPartIn = new PlantDesignPart();

			// Relies on the KEY_REF parts being in the order sequence, version, standard, unlike
			// GetDesignPartKeys, which matches parts by prefix.
			string[] keyValSet = GetDesignPartInfo(((ElredorAlphaAttribute)(documentObjectConnection.KeyRef)).GetValue());

			// The substring offsets skip the prefixes: "ARTICLE_SQ=" is 11 characters,
			// "ARTICLE_VERSION=" 16 and "ARTSTD_SQ=" 10; a part that is not a number makes
			// double.Parse throw.
			designPartIn.ArticleSq.SetValue(double.Parse(keyValSet[0].Substring(11)));
			designPartIn.ArticleVersion.SetValue(double.Parse(keyValSet[1].Substring(16)));
			designPartIn.ArtstdSq.SetValue(double.Parse(keyValSet[2].Substring(10)));

			// When no design part matches these three values, an empty string is returned.
			PlantDesignPart checkArt = designPartDriver.ExistDesignPart(designPartIn);
			if (checkArt != null)
			{
				return ((ElredorAlphaAttribute)(checkArt.Keya)).GetValue();
			}
			return "";
		}

		/// <summary>
		/// To map a short revision code to its database value
		/// </summary>
		/// <param name="val">"F", "R" or "L"</param>
		/// <returns>The database value, or an empty string for an unknown code</returns>
        private string GetDBValue(string val)
        {
            switch (val) 
            { 
                case "F":
                    return "FIXED";
                case "R":
                    return "LATEST_RELEASED_REV";
                case "L":
                    return "LATEST_REVISION";
                default:
                    return "";
            }
        }
		/// <summary>
		/// Query for Designparts to fill the KEY_REF to KEYA lookup corresponding to the intial condition
		/// </summary>
		/// <param name="arts">Contains the squence of KEY_REF - R(ARTICLE_SQ):R(ARTICLE_VERSION):R(ARTSTD_SQ)</param>
		private void GetDesignPartKeys(ArrayList arts)
		{
			// Builds one OR term per KEY_REF, each matching sequence, version and standard.
			string condition = "SELECT KEY_REF, KEYA FROM PLANT_ARTICLE WHERE ";
			string standard = "";
			string articleSq = "";
			string articleVer = "";

			// Each KEY_REF is split on '^' and its parts are picked out by prefix, so their order
			// does not matter.
			for (int i = 0; i < arts.Count; i++)
			{
				string[] mySplit = GetDesignPartInfo(arts[i].ToString());
				for (int j = 0; j < mySplit.Length; j++)
				{
					if (mySplit[j].StartsWith("ARTICLE_VERSION"))
					{
						// The offset 16 skips "ARTICLE_VERSION="; the value is compared as a
						// quoted string in SQL.
						articleVer = mySplit[j].Substring(16).Replace("'", "''");
					}
					else if (mySplit[j].StartsWith("ARTICLE_SQ"))
					{
						articleSq = mySplit[j].Substring(11).Replace("'", "''");
					}
					else if (mySplit[j].StartsWith("ARTSTD_SQ"))
					{
						standard = mySplit[j].Substring(10).Replace("'", "''");
					}
				}

				if (i.Equals(0))
				{
					condition = condition + "(ARTICLE_SQ = '" + articleSq + "' AND ARTICLE_VERSION = '"
						+ articleVer + "' AND ARTSTD_SQ = '" + standard + "')";
				}
				else
				{
					condition = condition + " OR (ARTICLE_SQ = '" + articleSq + "' AND ARTICLE_VERSION = '"
						+ articleVer + "' AND ARTSTD_SQ = '" + standard + "')";
				}
			}

			// artKeys is rebuilt only when the query returns a table; otherwise it keeps its
			// earlier entries.
			ElredorDataTable objectHash = ExecuteSQLCommand(ElredorConnection, condition);
			if (objectHash != null)
			{
				artKeys.Clear();
				for (int i = 0; i < objectHash.Rows.Count; i++)
				{
					ElredorDataColumn column = objectHash.Rows[i].Columns["KEY_REF"];
					ElredorDataColumn column1 = objectHash.Rows[i].Columns["KEYA"];

					// Hashtable.Add throws if the same KEY_REF comes back twice.
					artKeys.Add(column.GetValue(objectHash.Rows[i]).ToString(), column1.GetValue(objectHash.Rows[i]).ToString());
				}
			}
		}

        /// <summary>
        /// To Segment the unsegmented query results in DocumentDesignPart connection object table
        /// </summary>
        /// <param name="objConnTab">The unsegmented query result</param>
        /// <param name="maxRows">Maximum rows in segmet</param>
        /// <param name="skipRows">Rows to be skipped in segment</param>
        /// <returns></returns>
		private Weltador.Application.DocumentManagement.DocumentObjectConnectionTable SegmentDocumentObjectConnections(Weltador.Application.DocumentManagement.DocumentObjectConnectionTable objConnTab, int maxRows, int skipRows)
		{
			Weltador.Application.DocumentManagement.DocumentObjectConnectionTable returnedValue = new Weltador.Application.DocumentManagement.DocumentObjectConnectionTable();
			int rowCount = 0;

			// The slice end is clamped to the table size; for example with 250 rows and maxRows
			// 100, skip 200 gives rows 200 to 249 and skip 100 gives rows 100 to 199.
			if (objConnTab.Rows.Count - skipRows < maxRows)
			{
				rowCount = objConnTab.Rows.Count;

			}
			else
			{
				rowCount = skipRows + maxRows;
			}

			for (int i = skipRows; i < rowCount; i++)
			{
				// The rows are added to the new table; no query is made.
				returnedValue.Rows.Add(objConnTab.Rows[i]);
			}
			return returnedValue;
		}

        /// <summary>
        /// To Retrieve Documnet reference key value from a Docuemnt object connection. Document Reference KeyValue is used this because, 
        /// no methods is exposed in WELTADOR, to provide DocID and Designpart Key directly. 
        /// </summary>
        /// <param name="businessObjectManager">Business Object Manager Contained the Client Objects</param>
        /// <param name="docArtConnInstance">The client object corresponds to the document to designpart link</param>
        /// <param name="docArtConn">The out parameter with the relevant setings of document to designpart link</param>
        /// <returns>The Aiim business object containig the refernce keys of client values</returns>
		private DocReferenceKeyValues GetDocumentIssueAndKey(BusinessObjectManager businessObjectManager, BusinessObjectInstance docArtConnInstance, ref Weltador.Application.DocumentManagement.DocumentObjectConnection docArtConn)
		{
			// Both references are looked up by GUID among the manager's instances; either may be
			// missing.
			BusinessObjectInstance documentIssueInstance = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.DocumentIssue, docArtConnInstance.Properties["DocumentIssue"].Value.ToString());
			BusinessObjectInstance designPartInstance = businessObjectManager.FindObjectByGUID(AIBusinessObjectType.DesignPart, docArtConnInstance.Properties["DesignPart"].Value.ToString());
			DocReferenceKeyValues keyValue = null;

			if (documentIssueInstance != null)
			{
				((ElredorAlphaAttribute)docArtConn.DocClass).SetValue(documentIssueInstance.Properties["Class"].Value.ToString());
				((ElredorAlphaAttribute)docArtConn.DocNo).SetValue(documentIssueInstance.Properties["Number"].Value.ToString());
				((ElredorAlphaAttribute)docArtConn.DocSheet).SetValue(documentIssueInstance.Properties["Sheet"].Value.ToString());
				((ElredorAlphaAttribute)docArtConn.DocRev).SetValue(documentIssueInstance.Properties["Revision"].Value.ToString());
			}
			else
			{
				// A document issue that is not among the instances is read from the "class, no,
				// sheet, rev" text written by Serialize; fewer than four comma-separated parts
				// make the indexing below throw.
				String[] tempDocArray = new String[4];
				char[] delimits = { ',' };
				char[] trimData = { ' ' };
				tempDocArray = docArtConnInstance.Properties["DocumentIssue"].Value.ToString().Split(delimits);
				((ElredorAlphaAttribute)docArtConn.DocClass).SetValue((tempDocArray[0]).TrimEnd(trimData).TrimStart(trimData));
				((ElredorAlphaAttribute)docArtConn.DocNo).SetValue((tempDocArray[1]).TrimEnd(trimData).TrimStart(trimData));
				((ElredorAlphaAttribute)docArtConn.DocSheet).SetValue((tempDocArray[2]).TrimEnd(trimData).TrimStart(trimData));
				((ElredorAlphaAttribute)docArtConn.DocRev).SetValue((tempDocArray[3]).TrimEnd(trimData).TrimStart(trimData));
			}

			if (designPartInstance != null)
			{
				// With a design part instance, KeyA and the version both come from it; the version
				// text must parse as a double.
				keyValue = new DocReferenceKeyValues();
				((ElredorAlphaAttribute)keyValue.KeyA).SetValue(designPartInstance.Properties["KeyA"].ToString());
				keyValue.ArticleVersion.SetValue(double.Parse(designPartInstance.Properties["Version"].Value.ToString()));
			}
			//When Designpart does not exists in the aiim. This occures when the Designpart KEyREF does not exists in the Client. 
			else
			{
				// Without a design part instance, KeyA takes the raw DesignPart value and the
				// version is left unset.
				keyValue = new DocReferenceKeyValues();
				((ElredorAlphaAttribute)keyValue.KeyA).SetValue(docArtConnInstance.Properties["DesignPart"].Value.ToString());
			}

			return keyValue;
		}
	
	#endregion

		#region Public Properties

		/// <summary>
		/// Get the designpart - document connections for the analysis. Gets <code>null</code> if <code>QueryDocArtConnections</code>
		/// is not used.
		/// </summary>
		public DocumentObjectConnectionTable DocArtConnsInAnalyzeImport
		{
			get
			{
				// Stays null until QueryDocArtConnections has run.
				if (this.docArtConnsInAnalyzeImport != null)
				{
					return this.docArtConnsInAnalyzeImport;
				}
				return null;
			}
		}
		#endregion
		#region Private Properties
	Weltador.Application.PlantDesignManagement.ServerInterface serverInterface1;
	Weltador.Application.DocumentManagement.ServerInterface serverInterface2;

	/// <summary>
	/// Used by the queries, by ImportDocsReferences and by the save method.
	/// </summary>
	Weltador.Application.DocumentManagement.IDocumentObjectConnectionManagement documentDesignPartConnectionManagement;
	Weltador.Application.DocumentManagement.IDocumentOperationsManagement docActivitiesManagement;

    /// <summary>
    /// The connection being analyzed; AnalyzeImport replaces it with the existing connection it
    /// finds, or with a new empty one.
    /// </summary>
    Weltador.Application.DocumentManagement.DocumentObjectConnection docDesingPartConn;
	/// <summary>
	/// Filled by QueryDocArtConnections and searched by ExistDocumentDesignPartConnection.
	/// </summary>
	Weltador.Application.DocumentManagement.DocumentObjectConnectionTable docArtConnsInAnalyzeImport;
    /// <summary>
    /// Filled by QueryDesignPartsForAnalyzeImport with design parts the migration driver cannot
    /// resolve.
    /// </summary>
    PlantDesignPartTable designPartNotExportedForImport;
		#endregion
	}
}
