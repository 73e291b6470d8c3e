/*
 * Moves identity separator records for one plant standard between the in-memory business object
 * model and the plant design server. Serialize reads the server rows in pages and turns each into
 * a business object instance. Deserialize sends instances to the server in batches and maps each
 * returned row back onto its instance to set the import state. AnalyzeImport checks incoming rows
 * against two cached tables, which QueryIdentitySeparators and QueryClassesForAnalyzeImport must
 * load beforehand. Records are matched on standard sequence, class name and the Obj and Art flags.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Specialized;

using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

using Weltador.Application.PlantDesign;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.CommonControls;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesignManagement;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// Driver for identity separators; every server call goes through identitySeperatorManagement,
	/// which the constructor builds once.
	/// </summary>
	public class IdentitySeperatorDriver : DriverBase
	{
		/// <summary>
		/// Server facade created from the base class ActivityContext; it supplies the identity
		/// separator management service.
		/// </summary>
		private ServerInterface serverInterface;
		private IPlantIdentitySeperatorManagement identitySeperatorManagement;

		/// <summary>
		/// Cache of the standard's existing separators; QueryIdentitySeparators fills it and
		/// ExistIdentitySeparatorForAnalyzeImport and IDSepInAnalzyImport read it. It stays null
		/// until that call is made.
		/// </summary>
		private PlantIdentitySeperatorTable idSepInAnalzyImport;
		/// <summary>
		/// Cache of the plant classes named by the rows being analysed;
		/// QueryClassesForAnalyzeImport fills it and ExistPlantClass reads it.
		/// </summary>
		private PlantClassTable classesNotExportedForImport;

		/// <summary>
		/// The base constructor runs first, so ActivityContext is ready when the server facade is
		/// built from it.
		/// </summary>
		internal IdentitySeperatorDriver(Weltador.Elredor.AccessProvider.ElredorConnection Connection) : base(Connection)
		{
			this.serverInterface = new ServerInterface(ActivityContext);
			this.identitySeperatorManagement = this.serverInterface.PlantIdentitySeperatorManagement;
		}

		/// <summary>
		/// Returns false without adding anything if the job does not export "IDSeparator";
		/// otherwise it appends one instance per server row for the serializer's standard and
		/// returns true.
		/// </summary>
		internal bool Serialize(DatabaseSerialization serializer, Weltador.Application.PlantDesign.Instance.BusinessObjectManager businessObjectManager)
		{
			// Lets the serializer stop the run before any work is done.
			serializer.OnCheckingAbort();

			if(!ExportBusinessObject((JobDriver)serializer.JobDriver,"IDSeparator"))
			{
				return false;
			}
			serializer.OnSerializationProgress(AIBusinessObjectType.IdentitySeparator);
			
			// The standard instance's Tag holds the PlantStandard whose first StdSq value selects
			// the rows to read.
			PlantStandard plantStandard = (PlantStandard)serializer.StandardInstance.Tag;
			AIBusinessObject boIdSeperator = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.IdentitySeparator];

			// Sets up paging from the unfiltered row count; DevideQueryIn, MaxRows and SkipRows(i)
			// come from this setup.
			InitializeDevidedQuery(serializer, this.Count());

			for(int i = 0; i < this.DevideQueryIn;i++) 
			{
				// Page i is read with the configured page size and the skip offset for that page.
				PlantIdentitySeperatorTable plantIdentitySeperatorTable = this.QueryPlantIdentitySeperators(plantStandard.StdSq.GetValue(0), this.MaxRows, this.SkipRows(i));
				foreach(PlantIdentitySeperator plantIdentitySeperator in plantIdentitySeperatorTable.Rows)
				{
					BusinessObjectInstance businessObjectInstance = new BusinessObjectInstance(boIdSeperator);

					// Copies the row's column values into the instance properties before the
					// standard reference is overwritten.
					InitializeColumnProperties(businessObjectInstance, plantIdentitySeperator);

					// Links each instance to the standard being exported through its business
					// object ID.
					businessObjectInstance.Properties["Standard"].Value = serializer.StandardInstance.BusinessObjectID;
					businessObjectManager.BusinessObjects.Add(businessObjectInstance);
				}
			}
			// Closes the paging started by InitializeDevidedQuery and must follow the loop.
			this.FinalizeDevidedQuery();

			return true;
		}

		/// <summary>
		/// Returns false when the job does not import "IDSeparator", when there are no separator
		/// instances, or when a server import call throws. With carryOutImport false, every
		/// instance is marked Changed without contacting the server.
		/// </summary>
		internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager, bool carryOutImport)
		{	
			serializer.OnCheckingAbort();

			if(!BusinessObjectChecked((JobDriver)serializer.JobDriver,"IDSeparator", "IMPORT"))
			{
				return false;
			}

			// The indexer yields null when the manager holds no instances of this type, and that
			// case returns false.
			BusinessObjectInstance[] idSepInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.IdentitySeparator];

			if(idSepInstances == null)
			{
				return false;
			}
			
			serializer.OnSerializationProgress(AIBusinessObjectType.IdentitySeparator);
			// Sub-progress is sized by the total instance count, not by the batch count.
			serializer.OnSubSerializationStart(idSepInstances.Length);

			BusinessObjectInstance boInstance;
			BusinessObjectInstance standardInstance = serializer.StandardInstance;
			PlantStandard plantStandard = (PlantStandard)standardInstance.Tag;
			PlantIdentitySeperatorTable plantIdentitySeperatorTable = null;
			Hashtable serializationKeyIndex = new Hashtable();

			if(carryOutImport)
			{
				// Batch count and batch size come from the total number of instances to import.
				this.InitializeDevidedQuery(serializer, idSepInstances.Length);

				for(int i = 0; i < DevideQueryIn;i++) 
				{
					serializer.OnSubSerializationProgress(AIBusinessObjectType.IdentitySeparator);

					ArrayList serializationKeys = new ArrayList();

					// The key index is cleared per batch, so duplicate keys are only caught inside
					// the same batch.
					serializationKeyIndex.Clear();

					plantIdentitySeperatorTable = new PlantIdentitySeperatorTable();
					// Batch i covers indices MaxRows*i up to MaxRows*(i+1); with MaxRows 100,
					// batch 1 covers 100 to 199. The last batch always runs to the array length so
					// that the remainder is included.
					int max = serializer.MaxRows *(i+1);
					if(i.Equals(DevideQueryIn - 1))
					{
						max = idSepInstances.Length;
					}
					for(int j = serializer.MaxRows * i; j < max ; j++)
					{
						boInstance = idSepInstances[j];
						boInstance.Properties["Standard"].Value = standardInstance.BusinessObjectID;

						PlantIdentitySeperator plantIdentitySeperator = new PlantIdentitySeperator();
						this.InitializeEntity(plantIdentitySeperator, boInstance);

						// The row always gets the target standard's sequence, whatever the
						// imported data said.
						plantIdentitySeperator.StdSq.SetValue(plantStandard.StdSq.GetValue(0));
						
						// Key is standard, class, Obj and Art joined by "-". A second row with the
						// same key is skipped and marked Unchanged.
						if(!(serializationKeyIndex.Contains( plantIdentitySeperator.StdSq.GetValue(0)+"-"+plantIdentitySeperator.ClassName.GetValue()+"-" + plantIdentitySeperator.Obj.GetValue() +"-" + plantIdentitySeperator.Art.GetValue())))
						{
							// new Element
							plantIdentitySeperatorTable.Add(plantIdentitySeperator);

							// Added in the same order as rows enter the table, so a position in
							// this list matches a row position in the batch.
							serializationKeys.Add(plantIdentitySeperator.StdSq.GetValue(0)+"AIIMIMPKEYSEP"+plantIdentitySeperator.ClassName.GetValue()+"AIIMIMPKEYSEP"+ plantIdentitySeperator.Obj.GetValue() + "AIIMIMPKEYSEP"+ plantIdentitySeperator.Art.GetValue());
							// Maps the key to j, the row's index in the full instance array, so
							// that returned rows can be traced back to their instance.
							serializationKeyIndex.Add(plantIdentitySeperator.StdSq.GetValue(0)+"-"+plantIdentitySeperator.ClassName.GetValue()+"-"+ plantIdentitySeperator.Obj.GetValue() +"-"+ plantIdentitySeperator.Art.GetValue(), j);
						}
						else
						{
							// Element already added to table
							LogManager.Instance().LogWarning(LogFlow.Serialization, LogType.File, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("BusinessObjectType.IDSeparator"), plantIdentitySeperator.StdSq.GetValue(0)+"-"+plantIdentitySeperator.ClassName.GetValue()+"-"+ plantIdentitySeperator.Obj.GetValue() +"-"+ plantIdentitySeperator.Art.GetValue()));
							// The duplicate is not sent to the server, and its instance is
							// reported as not changed.
							boInstance.ImportState = AIBusinessObjectImportState.Unchanged;
						}
					}

					PlantIdentitySeperatorTable completePlantIdentitySeparatorTable = null;
					LogTable lTable = new LogTable();
					// The server may replace the table and fill lTable through the ref parameters.
					try
					{
						identitySeperatorManagement.ImportIdentitySeparators(ref plantIdentitySeperatorTable, ref lTable);
					}
					catch (Exception ex)
					{
						LogManager.Instance().LogError(LogFlow.Serialization, LogType.File, ex);
						// A failed batch ends the whole import; later batches are not sent and the
						// sub-progress for this batch is not finished.
						return false;
					}
					completePlantIdentitySeparatorTable = plantIdentitySeperatorTable;

					foreach(Weltador.Application.PlantDesignManagement.Log log in lTable)
					{
						if (! log.Message.GetValue().Equals(""))
						{
							// Log IDs are parsed as integers and used as positions in
							// serializationKeys to find the display key of the failing row.
							LogManager.Instance().LogError(LogFlow.Serialization, LogType.File, Translator.LoadString("TEXT_ERROR_BO_IMPORT_IDSEP",Translator.LoadString("AIBOType.IdentitySeparator"), GetDisplayKeyValue(AIBusinessObjectType.IdentitySeparator, serializationKeys[int.Parse(log.LogID.GetValue())].ToString())),new Exception(log.Message.GetValue()));
						}
					}
				
					// Each row the server returned is matched to its instance by the same "-" key
					// built before import.
					if(completePlantIdentitySeparatorTable != null)
					{
						// Same array as idSepInstances; the indices stored in
						// serializationKeyIndex refer to it.
						BusinessObjectInstance[] idSeperatorInstances = businessObjectManager.BusinessObjects[AIBusinessObjectType.IdentitySeparator];
						for (int rowIndex = 0; rowIndex < completePlantIdentitySeparatorTable.Count; rowIndex++)
						{
							PlantIdentitySeperator plantIdentitySeparator = completePlantIdentitySeparatorTable[rowIndex];							
							int plantIdentitySeparatorIndex;
							try
							{
								// A row whose key is not in the index makes the cast of the null
								// lookup throw, so it is logged as missing and skipped.
								plantIdentitySeparatorIndex = (int)serializationKeyIndex[plantIdentitySeparator.StdSq.GetValue(0)+"-"+plantIdentitySeparator.ClassName.GetValue()+"-"+ plantIdentitySeparator.Obj.GetValue()+"-"+ plantIdentitySeparator.Art.GetValue()];
							}
							catch(Exception)
							{
								LogManager.Instance().LogError(LogFlow.Serialization, LogType.File, Translator.LoadString("TEXT_ERROR_BO_IMPORT",Translator.LoadString("BusinessObjectType.IDSeparator"), plantIdentitySeparator.ClassName.GetValue()), new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL",Translator.LoadString("BusinessObjectType.IDSeparator"))));
								continue ;
							}

							BusinessObjectInstance identitySeperatorInstance = idSeperatorInstances[plantIdentitySeparatorIndex];
							// Modified rows mark the instance Changed and keep the row in Tag.
							// Unchanged rows mark it Unchanged. Any other row state leaves the
							// import state as it was.
							if(plantIdentitySeparator.RowState.Equals(ElredorDataRowState.Modified))
							{
								identitySeperatorInstance.ImportState = AIBusinessObjectImportState.Changed;
								identitySeperatorInstance.Tag = plantIdentitySeparator;
							}
							else if(plantIdentitySeparator.RowState.Equals(ElredorDataRowState.Unchanged))
							{
								identitySeperatorInstance.ImportState = AIBusinessObjectImportState.Unchanged;
							}		
						}
					}
					serializer.OnSubSerializationFinnish();	
				}
			}
			else
			{
				// Without an import, progress is reported and finished once per instance.
				foreach(BusinessObjectInstance boi in idSepInstances)
				{
					serializer.OnSubSerializationProgress(AIBusinessObjectType.IdentitySeparator);
					boi.ImportState = AIBusinessObjectImportState.Changed;
					serializer.OnSubSerializationFinnish();	
				}
			}

			return true;
		}

		/// <summary>
		/// Returns true as soon as one instance has no matching server record or differs in any
		/// prefix, separator or suffix field, and false when none do or there are no instances.
		/// stdSq must parse as a double.
		/// </summary>
		public bool CheckIDSepChanges(Weltador.Application.PlantDesign.Instance.BusinessObjectManager businessObjectManager, string stdSq)
		{
			BusinessObjectInstance[] boIdSeps = businessObjectManager.BusinessObjects[AIBusinessObjectType.IdentitySeparator];
			BusinessObjectInstance idSepInst;
			PlantIdentitySeperator idSepDbObj;

			// No instances means nothing to compare, so this counts as no change.
			if (boIdSeps == null)
			{
				return false;
			}

			for(int i = 0; i < boIdSeps.Length;i++)
			{
				idSepInst = boIdSeps[i];
				// Each instance is looked up on the server by standard, class and the Obj and Art
				// flags, one query per instance.
				idSepDbObj = this.ExistIdentitySeparator(double.Parse(stdSq), idSepInst.Properties["Class"].Value.ToString(), idSepInst.Properties["ValidForObject"].Value, idSepInst.Properties["ValidForDesignPart"].Value);
				if (idSepDbObj == null)
				{
					return true;
				}

				// Fields are compared one by one as strings against the matching instance
				// property, A set first and then B set.
				if (! idSepDbObj.Prefixa.GetValue().Equals(idSepInst.Properties["PrefixA"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepa1.GetValue().Equals(idSepInst.Properties["SeparatorA1"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepa2.GetValue().Equals(idSepInst.Properties["SeparatorA2"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepa3.GetValue().Equals(idSepInst.Properties["SeparatorA3"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepa4.GetValue().Equals(idSepInst.Properties["SeparatorA4"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepa5.GetValue().Equals(idSepInst.Properties["SeparatorA5"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepa6.GetValue().Equals(idSepInst.Properties["SeparatorA6"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepa7.GetValue().Equals(idSepInst.Properties["SeparatorA7"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepa8.GetValue().Equals(idSepInst.Properties["SeparatorA8"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepa9.GetValue().Equals(idSepInst.Properties["SeparatorA9"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Suffixa.GetValue().Equals(idSepInst.Properties["SuffixA"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Prefixb.GetValue().Equals(idSepInst.Properties["PrefixB"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepb1.GetValue().Equals(idSepInst.Properties["SeparatorB1"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepb2.GetValue().Equals(idSepInst.Properties["SeparatorB2"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepb3.GetValue().Equals(idSepInst.Properties["SeparatorB3"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepb4.GetValue().Equals(idSepInst.Properties["SeparatorB4"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepb5.GetValue().Equals(idSepInst.Properties["SeparatorB5"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepb6.GetValue().Equals(idSepInst.Properties["SeparatorB6"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepb7.GetValue().Equals(idSepInst.Properties["SeparatorB7"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepb8.GetValue().Equals(idSepInst.Properties["SeparatorB8"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Sepb9.GetValue().Equals(idSepInst.Properties["SeparatorB9"].ToString()))
				{
					return true;
				}
				if (! idSepDbObj.Suffixb.GetValue().Equals(idSepInst.Properties["SuffixB"].ToString()))
				{
					return true;
				}
			} 
			// Reached only when every instance matched its server record in all compared fields.
			return false;
		}

		/// <summary>
		/// Reports one incoming row to the analysis pad as new, ignored, a warning or a property
		/// comparison. The existing-row check uses the cache from QueryIdentitySeparators, and the
		/// class check for new rows uses the cache from QueryClassesForAnalyzeImport.
		/// </summary>
		public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
		{
			PlantIdentitySeperator plantIdentitySeparator = new PlantIdentitySeperator();
			// BusinessObject and Identifier are set first so that the base class methods called
			// below can refer to this row.
			this.BusinessObject = plantIdentitySeparator;
			this.Identifier = GetIdentifier(paramValues);
			// Rows lacking mandatory values produce no further analysis here.
			if(this.CheckMandatoryValues(paramValues))
			{
				string instanceStandardID = ((Hashtable)paramValues["Instance"])["Standard"].ToString();
				string className = ((Hashtable)paramValues["Instance"])["CLASSNAME"].ToString();
				// The separator's standard must already be known to the migration driver;
				// otherwise a "not imported" warning is posted.
				if(this.CheckObjectRefernceExists(migrationDriver,AIBusinessObjectType.Standard,instanceStandardID,false))
				{
					// Element 2 of the stored instance array holds the PlantStandard.
					double stdSq = ((PlantStandard)((System.Array)migrationDriver.InstanceObjects[instanceStandardID]).GetValue(2)).StdSq.GetValue(0);

					// Looked up with the raw OBJ and ART values; ConvertBoolValues runs only after
					// this lookup.
					plantIdentitySeparator = this.ExistIdentitySeparatorForAnalyzeImport(stdSq,className, ((Hashtable)paramValues["Instance"])["OBJ"], ((Hashtable)paramValues["Instance"])["ART"]);
					this.ConvertBoolValues(paramValues);
					if (plantIdentitySeparator == null)
					{
						//New Identity Separator
						plantIdentitySeparator = new PlantIdentitySeperator();
						// Write message to Import Analyzation Pad.
						try
						{
							string standardName = ((PlantStandard)((System.Array)migrationDriver.InstanceObjects[instanceStandardID]).GetValue(2)).StdName.GetValue();

							createBusinessObject(plantIdentitySeparator,paramValues);

							int st = (int) AnalyzeMessageState.New;
							string wheree = Translator.GetTermValue("AIBOType."+AIBusinessObjectType.IdentitySeparator.ToString());
							string whatt = Translator.LoadString("TEXT_AI_NEW_IDSEP_IMPORTED", Translator.GetTermValue("AIBOType."+AIBusinessObjectType.IdentitySeparator.ToString()), className);
							this.OnAnalyzeImportStateMessage((AnalyzeMessageState)st, wheree, whatt);

							//Check if new recored can be analyzed through
							plantIdentitySeparator = this.Analyze_PrepairNewIdentitySeparator(stdSq, className, ((Hashtable)paramValues["Instance"])["OBJ"], ((Hashtable)paramValues["Instance"])["ART"], standardName);
							// A null result posts Ignore and ends the analysis of this row.
							if (plantIdentitySeparator == null)
							{
								this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Ignore);
								return;
							}
						}
						catch(Weltador.Application.PlantDesign.Exceptions.InvalidPlantClassException e)
						{
							// A class that is not in the class cache turns the already-posted New
							// message into a follow-up warning. Any other exception, including the
							// one for class name "%", is dropped silently by the empty catch
							// below.
							this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType."+AIBusinessObjectType.IdentitySeparator.ToString()), e.ExceptionMessage);
						}
						catch(Exception)
						{
						}
					}
					else
					{
						// Existing rows are compared property by property against the incoming
						// values.
						this.AnalyseInstanceProperties(plantIdentitySeparator, paramValues, migrationDriver, AIBusinessObjectType.IdentitySeparator);
					}
				}
				else
				{
					// Write message to Import Analyzation Pad.
					int wheret = (int)AnalyzeMessageState.Warning;
					// Both texts use the localized term for the identity separator type; the
					// message also names the class.
					string whert = Translator.GetTermValue("AIBOType."+AIBusinessObjectType.IdentitySeparator.ToString());
					string whart = Translator.LoadString("TEXT_AI_IDSEP_NOT_IMPORT", Translator.GetTermValue("AIBOType."+AIBusinessObjectType.IdentitySeparator.ToString()), className);
					this.OnAnalyzeImportStateMessage((AnalyzeMessageState)wheret, whert, whart);
				}
			}
		}

		/// <summary>
		/// Fills the analysis cache with every separator of the standard, passing -1 for both row
		/// limit and skip instead of paged values.
		/// </summary>
		public void QueryIdentitySeparators(double stdSq)
		{
			this.idSepInAnalzyImport = new PlantIdentitySeperatorTable();
			// Copies the query result into the new table that
			// ExistIdentitySeparatorForAnalyzeImport searches.
			this.idSepInAnalzyImport.LoadDataTable(this.QueryPlantIdentitySeperators(stdSq, -1, -1));
		}
		
		/// <summary>
		/// Loads only the plant classes named by the incoming rows, in pages, into the cache used
		/// by ExistPlantClass. Each element of idSeps is a Hashtable whose "Instance" entry holds
		/// CLASSNAME.
		/// </summary>
		public void QueryClassesForAnalyzeImport(double stdSQ, ArrayList idSeps, MigrationDriver migrationDriver)
		{
			// Collect all identity separator class name to avoid full class table request
			this.classesNotExportedForImport = new PlantClassTable();
			StringCollection queryCond = new StringCollection();

			// The configured page size arrives as text and must parse as an int.
			int maxRows = int.Parse(this.GetMaxRows());
			for(int i = 0; i < idSeps.Count; i++)
			{
				string className = ((Hashtable)((Hashtable)idSeps[i])["Instance"])["CLASSNAME"].ToString();
				if (!queryCond.Contains(className))
				{
					queryCond.Add(className);
				}				
			}

			// No class names means the query is skipped and the cache stays empty but not null.
			if (queryCond.Count > 0)
			{
				// Page count rounds up: 250 distinct names with maxRows 100 give 2.5, so 3 pages
				// with skips 0, 100 and 200.
				double devideQueryIn = System.Math.Ceiling(((double)queryCond.Count )/maxRows);
				for(int i = 0;i < (int)devideQueryIn; i++)
				{
					// Each page passes the full name list and pages through the matching classes
					// by skip offset.
					PlantClassTable tempClassTable = migrationDriver.ClassDriver.QueryPlantClasses(stdSQ, queryCond, maxRows, maxRows * i);
					for(int j=0; j < tempClassTable.Rows.Count; j++)
					{
						PlantClass plantClass = (PlantClass)tempClassTable.Rows[j];
						this.classesNotExportedForImport.Add(plantClass);
					}
				}
			}
		}

		/// <summary>
		/// Counts rows of "PLANT_STANDARD_FORMAT" with no condition; Serialize sizes its paging
		/// from this.
		/// </summary>
		internal long Count()
		{
			return CountExecute("PLANT_STANDARD_FORMAT", null);
		}

		/// <summary>
		/// Same count restricted by the given condition string.
		/// </summary>
		internal long Count(string condition)
		{
			return CountExecute("PLANT_STANDARD_FORMAT", condition);
		}

		/// <summary>
		/// Queries by example: only StdSq is set, so every separator of that standard matches,
		/// paged by maxRows and skipRows.
		/// </summary>
		private PlantIdentitySeperatorTable QueryPlantIdentitySeperators(double standard, int maxRows, int skipRows)
		{
			PlantIdentitySeperator plantIdentitySeperator = new PlantIdentitySeperator();
			// Aggregate and binary columns are left out of the result.
			plantIdentitySeperator = (PlantIdentitySeperator) this.excludeAllAggregates(plantIdentitySeperator);

			plantIdentitySeperator.StdSq.SetValue(standard);

			return identitySeperatorManagement.QueryPlantIdentitySeperator(plantIdentitySeperator, new ElredorQueryOptions(maxRows, skipRows));
		}

		/// <summary>
		/// Returns false and logs a warning with the first line of the inner exception's message
		/// when the save throws.
		/// </summary>
		private bool SavePlantIdentitySeperator(PlantIdentitySeperator plantIdentitySeperator)
		{	
			try
			{
				this.identitySeperatorManagement.SavePlantIdentitySeperator(ref plantIdentitySeperator);
			}
			catch (Exception e)
			{
				// Only the text before the first newline is logged.
				LogManager.Instance().LogWarning(LogFlow.Serialization, LogType.File, Translator.LoadString("AIBOType.IdentitySeparator"), e.InnerException.Message.Split('\n')[0]);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Function that verifies if the plant identity separator record is exist or not
		/// </summary>
		/// <param name="standardSq">standardSq of the BO to check</param>
		/// <param name="className">class Name of the plantIdentitySeparator</param>
		/// <returns>Return the plant identity separator if Exist else it returns null</returns>
		private PlantIdentitySeperator ExistIdentitySeparatorForAnalyzeImport(double standardSq, string className, object obj, object art)
		{
			// Searches only the cached table; with no cache loaded, every row looks new.
			if (this.idSepInAnalzyImport != null)
			{
				// Missing flags default to "1". Present values go through StringToBool, so
				// anything other than "True" or "False" becomes "" and matches no row.
				string boolObj = (obj != null) ? StringToBool((string) obj) : "1";
				string boolart = (art != null) ? StringToBool((string) art) : "1";

				foreach(PlantIdentitySeperator idSepInAI in this.idSepInAnalzyImport.Rows)
				{
					// All four fields must match: standard, class name, Obj and Art.
					if(idSepInAI.StdSq.GetValue(0).Equals(standardSq)
						&& idSepInAI.ClassName.GetValue().Equals(className)
						&& idSepInAI.Obj.GetValue().Equals(boolObj)
						&& idSepInAI.Art.GetValue().Equals(boolart))
					{
						return idSepInAI;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Function that verifies if the plant identity separator data is exist in IMAN DB or not
		/// </summary>
		/// <param name="standardSq">standardSq of the BO to check</param>
		/// <param name="className">class Name of the plantIdentitySeparator</param>
		/// <returns>Return the plant identity separator if Exist else it returns null</returns>
		private PlantIdentitySeperator ExistIdentitySeparator(double standardSq, string className, object obj, object art)
		{
            // Builds a query-by-example probe from standard, class and flags, and returns the
            // first matching server row or null.
            PlantIdentitySeperator plantIdentitySeperator = new PlantIdentitySeperator();
			plantIdentitySeperator = (PlantIdentitySeperator) this.excludeAllAggregates(plantIdentitySeperator);
			plantIdentitySeperator.StdSq.SetValue(standardSq);
			plantIdentitySeperator.ClassName.SetValue(className);

			// When either flag is missing, the server's prepared default is used for the missing
			// flag only.
			if (obj == null || art == null)
			{
				//load from default
				this.LoadBooleanValuesWithDefaultValues(plantIdentitySeperator, obj, art);
			}
			else
			{
				plantIdentitySeperator.Obj.SetValue(StringToBool((string) obj));
				plantIdentitySeperator.Art.SetValue(StringToBool((string) art));
			}

			// Uses the base class query options; only row 0 of the result is returned.
			PlantIdentitySeperatorTable plantIdentitySeperatorTable = identitySeperatorManagement.QueryPlantIdentitySeperator(plantIdentitySeperator,this.Options);
			if (plantIdentitySeperatorTable.Count > 0)
			{
				return plantIdentitySeperatorTable[0];
			}
			return null;
		}

		/// <summary>
		/// Function that verifies if the plant class is exist in IMAN DB or not
		/// </summary>
		/// <param name="stdSq">standardSq of the BO to check</param>
		/// <param name="className">class Name of the plantIdentitySeparator</param>
		/// <returns>Return the plant class if Exist else it returns null</returns>
		private PlantClass ExistPlantClass(double stdSq, string className)
		{
			// Searches only the cache; with no cache loaded, every class is reported as missing.
			if (this.classesNotExportedForImport != null)
			{
				foreach(PlantClass plantClass in this.classesNotExportedForImport.Rows)
				{
					if(plantClass.StdSq.GetValue(0).Equals(stdSq)
						&& plantClass.ClassName.GetValue().Equals(className))
					{
						return plantClass;
					}				
				}
			}
			return null;
		}

		/// <summary>
		/// Returns a new separator filled with defaults by the server, or null after logging an
		/// error if preparation throws.
		/// </summary>
		private PlantIdentitySeperator PrepaprePlantIdentitySeperator()
		{	
			PlantIdentitySeperator plantIdentitySeperator = new PlantIdentitySeperator();
			// Default values are requested before the server prepares the entity.
			plantIdentitySeperator.RequestDefaultValues();

			try
			{
				this.identitySeperatorManagement.PreparePlantIdentitySeperator(ref plantIdentitySeperator);
			}
			catch(Exception e)
			{
				LogManager.Instance().LogError(LogFlow.Serialization, LogType.File, e);
				return null;
			}

			return plantIdentitySeperator;
		}

		/// <summary>
		/// Marks aggregate and binary columns so that queries using this view leave them out, and
		/// returns the same view so callers can cast it back.
		/// </summary>
		private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
		{
			foreach (ElredorDataColumn column in view.Columns)
			{
				if (column.Type.Equals(ElredorAttributeType.Aggregate) || column.Type.Equals(ElredorAttributeType.Binary))
				{
					view[column.Name].ExcludeQueryResult();
				}
			}
			return view;
		}

		/// <summary>
		/// Gives a bracketed label for log messages: "[PUMP]" for class name PUMP, or the GUID in
		/// brackets when CLASSNAME is null or empty.
		/// </summary>
		private string GetIdentifier(Hashtable paramValues)
		{
			object BOName = ((Hashtable)paramValues["Instance"])["CLASSNAME"];
			if (BOName == null || BOName.ToString().Equals(""))
			{
				return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
			}
			else
			{
				return "[" + (((Hashtable)paramValues["Instance"])["CLASSNAME"].ToString()) + "]";
			}
		}

		/// <summary>
		/// Maps "1" to "True" and "0" to "False"; any other value gives "".
		/// </summary>
		private string BoolToString(string boolValue)
		{
			if (boolValue.Equals("1"))
			{
				return "True";
			}
			else if (boolValue.Equals("0"))
			{
				return "False";
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Maps "True" to "1" and "False" to "0", case-sensitively; "true" or any other value gives
		/// "".
		/// </summary>
		private string StringToBool(string stringValue)
		{
			if (stringValue.Equals("True"))
			{
				return "1";
			}
			else if (stringValue.Equals("False"))
			{
				return "0";
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Returns the given separator unchanged.
		/// </summary>
		private PlantIdentitySeperator PrepairNewIdentitySeparator(PlantIdentitySeperator plantIdentitySeparator)
		{
			//Alter all new Identity Separators here
			return plantIdentitySeparator;
		}

		/// <summary>
		/// Builds the unsaved separator for a new row, or throws when the class is "%" or is not in
		/// the class cache.
		/// </summary>
		private PlantIdentitySeperator Analyze_PrepairNewIdentitySeparator(double stdSq, string className, object obj, object art, string standardName)
		{
			// The class name "%" is rejected with a plain Exception, which AnalyzeImport swallows.
			if (!className.Equals("%"))
			{
				if (this.ExistPlantClass(stdSq, className) == null)
				{
					// The exception carries the class name and the standard name for the warning
					// shown by AnalyzeImport.
					throw new Weltador.Application.PlantDesign.Exceptions.InvalidPlantClassException(className, standardName);
				}

				// Only the key fields are set: standard, class, and Obj and Art as the text of the
				// values passed in.
				PlantIdentitySeperator turnValue = new PlantIdentitySeperator();
				turnValue.StdSq.SetValue(stdSq);
				turnValue.ClassName.SetValue(className);
				
				turnValue.Obj.SetValue(obj.ToString());
				turnValue.Art.SetValue(art.ToString());
			
				return turnValue;
			}
			else
			{
				throw new Exception();
			}

		}

		/// <summary>
		/// Fills only the missing flags from a server-prepared default; if both are missing, both
		/// are filled. When defaults cannot be prepared, the flags stay unset.
		/// </summary>
		private void LoadBooleanValuesWithDefaultValues(PlantIdentitySeperator plantIdentitySeparator, object obj, object art)
		{
			PlantIdentitySeperator defaultValue = this.PrepaprePlantIdentitySeperator();
			// A null default, logged by PrepaprePlantIdentitySeperator, leaves the probe without
			// those flag values.
			if(defaultValue != null)
			{
				if (obj == null && art == null)
				{
					plantIdentitySeparator.Obj.SetValue(defaultValue.Obj.GetValue());
					plantIdentitySeparator.Art.SetValue(defaultValue.Art.GetValue());
				} 
				else if (obj == null)
				{
					plantIdentitySeparator.Obj.SetValue(defaultValue.Obj.GetValue());
				}
				else
				{
					plantIdentitySeparator.Art.SetValue(defaultValue.Art.GetValue());
				}
			}
		}

		/// <summary>
		/// Exposes the analysis cache; it is null until QueryIdentitySeparators has run.
		/// </summary>
		public PlantIdentitySeperatorTable IDSepInAnalzyImport
		{
			get
			{
				if(this.idSepInAnalzyImport != null)
				{
					return this.idSepInAnalzyImport;
				}
				return null;
			}
		}
	}
}
