/*
 * Moves the plant standard between the standard management service and a BusinessObjectManager for
 * export, import and import analysis. Serialize and Deserialize take the name from the job's
 * EXPORT or IMPORT STANDARD_NAME and query it with aggregate and array columns excluded. They
 * publish the wrapped result as serializer.StandardInstance, and GetStandardSq resolves the same
 * import name to its sequence. AnalyzeImport compares the package's STD_NAME with the job, reports
 * the outcome as analyze messages, and leaves the chosen standard in stdObj. StandardObject
 * exposes stdObj only when it has a StdSq value. QueryStandard and QueryStandards log service
 * exceptions and turn empty or failed results into null.
 */
namespace Weltador.Application.PlantDesign.Driver
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using Weltador.Application.PlantDesign;
	using Weltador.Application.PlantDesign.CommonControls.Log;
	using Weltador.Application.PlantDesign.Exceptions;
	using Weltador.Application.PlantDesign.Instance;
	using Weltador.Application.PlantDesign.XmlLocalization;
	using Weltador.Application.PlantDesignManagement;
	using Weltador.Elredor.AccessProvider;
	using Weltador.Elredor.Data;
	using Weltador.Elredor.Data.Typed;


	public class StandardDriver : DriverBase
	{
		#region Private attributes

		ServerInterface						 serverInterface;
		/// <summary>
		/// Standard service reference, taken from a ServerInterface built on the inherited
		/// ActivityContext.
		/// </summary>
		IPlantStandardManagement			 standardManagement;
		JobDriver							 jobDriver;
		/// <summary>
		/// Standard chosen by the last analyze call. StandardObject hides it when it is null or has
		/// no StdSq value.
		/// </summary>
		Weltador.Application.PlantDesignManagement.PlantStandard	 stdObj;

		#endregion

		#region Constructor

		//Constructor
		internal StandardDriver(ElredorConnection Connection):base(Connection)
		{
			//Construct the service references...
			serverInterface		= new ServerInterface(this.ActivityContext);
			standardManagement	= serverInterface.PlantStandardManagement;
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Export proceeds when either ConfigStandard or PartStandard is selected. It returns false
		/// only when both are off or the standard is not found.
		/// </summary>
		internal Boolean Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			// Check if the user has canceled the serialization...
			serializer.OnCheckingAbort();

			//CP04-46618, If either config or part standards are exported
			if (! ExportBusinessObject((JobDriver) serializer.JobDriver, "ConfigStandard") &&
				! ExportBusinessObject((JobDriver) serializer.JobDriver, "PartStandard"))
				return false;

			// Issue the Serlialization Progress event...
			serializer.OnSerializationProgress(Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.PlantStandard);		

			// There is no empty-name check here, unlike plant export. An empty name is queried
			// like any other and ends the export only if nothing matches.
			String			standardName			=       (String) (((JobDriver) serializer.JobDriver).GetJobPropertyValue("EXPORT", "STANDARD", "STANDARD_NAME"));
			// Only the first match is used, and its aggregate and array columns are marked with
			// ExcludeQueryResult by QueryStandard(String).
			PlantStandard	plantStandardObject		= QueryStandard(standardName);

			if (plantStandardObject == null)
				return false;

			// The progress event reports PlantStandard, but the instance is built from the
			// Standard schema entry. Deserialize and GetStandardSq look up that same Standard type
			// in the manager.
			Weltador.Application.PlantDesign.Schema.AIBusinessObject		businessObject			= businessObjectManager.Schema.BusinessObjects[Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Standard];
			BusinessObjectInstance									businessObjectInstance	= new BusinessObjectInstance(businessObject);
			
			// Hold the query result in the business object...
			businessObjectInstance.Tag = plantStandardObject;

			// Hold the values retrieved from the server in the business object...
			InitializeColumnProperties(businessObjectInstance, plantStandardObject);

			// Copy Business Object ID to hold a proper value for Export
			businessObjectInstance.Properties["ArticleStandard"].Value = businessObjectInstance.BusinessObjectID;
				
			// Add the config standard business object to the manager so it can be processed later...
			businessObjectManager.BusinessObjects.Add(businessObjectInstance);
			// Before being added, ArticleStandard was set to the instance's own BusinessObjectID,
			// so the exported standard carries its own ID under that property.
			serializer.StandardInstance = businessObjectInstance;

			// Finished...
			return true;
		}

		/// <summary>
		/// Import proceeds when either standard kind is checked. Unlike plant import, an empty job
		/// standard name throws MissingStandardException rather than returning false.
		/// </summary>
		internal Boolean Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			// Check if the user has canceled the de-serialization...
			serializer.OnCheckingAbort();

			// If either config or part standards are imported
			if (! this.BusinessObjectChecked((JobDriver) serializer.JobDriver, "ConfigStandard", "IMPORT") &&
				! this.BusinessObjectChecked((JobDriver) serializer.JobDriver, "PartStandard", "IMPORT"))
				return false;

			// Existing Standard instances, read before anything changes; null when the manager
			// holds none.
			Weltador.Application.PlantDesign.Instance.BusinessObjectInstance[]	currentList	= businessObjectManager.BusinessObjects[Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Standard];

			// Issue the de-serialization event...
			serializer.OnSerializationProgress(Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.PlantStandard);		

			jobDriver				= (JobDriver) serializer.JobDriver;
			String				standardName		= jobDriver.GetJobPropertyValue("IMPORT", "STANDARD", "STANDARD_NAME");
			PlantStandard	standardObject;
			Weltador.Application.PlantDesign.Schema.AIBusinessObject		businessObject			= businessObjectManager.Schema.BusinessObjects[Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Standard];
			BusinessObjectInstance									businessObjectInstance	= new BusinessObjectInstance(businessObject);

			

			// If no standard name throw exception
			if (standardName.Equals(""))
				throw new MissingStandardException();

			// May be null when the standard is missing or the query failed. The next steps still
			// run with it.
			standardObject = QueryStandard(standardName);

			InitializeColumnProperties(businessObjectInstance, standardObject);

			// The swap happens before the null check. Even when false is returned, the first
			// Standard instance has already been replaced by the new one, which then has no Tag
			// and no ToImport state.
			if (currentList != null)
				businessObjectManager.BusinessObjects.Remove(currentList[0]);
			businessObjectManager.BusinessObjects.Add(businessObjectInstance);

			// If no standard is available
			if (standardObject == null)
				return false;

			businessObjectInstance.Tag = standardObject;
			businessObjectInstance.ImportState = Weltador.Application.PlantDesign.Schema.AIBusinessObjectImportState.ToImport;
			serializer.StandardInstance = businessObjectInstance;

			// Finished...		
			return true;
		}

		public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
		{	
			// Reset to an empty PlantStandard first, so an early return leaves no standard from a
			// previous call.
			stdObj = new PlantStandard();
			this.BusinessObject = stdObj;
			
			// Set before the mandatory check, so the identifier is already in place when that
			// check fails and returns.
			this.Identifier = this.GetIdentifier(paramValues);

			//Check for mandatory fields => STD_NAME
			if (! base.CheckMandatoryValues(paramValues) )
				return;

			// Get (STD_NAME)
			String	standardName = ((Hashtable) paramValues["Instance"])["STD_NAME"].ToString();

			this.jobDriver = jobDriver;
			// Compared ordinally and case-sensitively with the package's STD_NAME. Any difference,
			// even "Std1" against "STD1", takes the redirect path.
			String stdNameFromJob = this.jobDriver.GetJobPropertyValue("IMPORT","STANDARD","STANDARD_NAME");				
			// Check if the standard to be imported is different from the install
			if (! stdNameFromJob.Equals(standardName))
			{
				// The job names no standard: Warning, then Ignore, with stdObj left as the empty
				// PlantStandard.
				if (stdNameFromJob == "")
				{
					OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, 
												this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.PlantStandard.ToString()), 
												this.Translator.GetTermValue("TEXT_ERROR_STD_MISSING") + ". " + this.Translator.GetTermValue("TEXT_ERROR_GET_STD_INFO") );										
					OnAnalyzeImportStateMessage(AnalyzeMessageState.Ignore);
					return;
				}

				// Redirect into the job's standard; stdObj stays null if it does not exist, and
				// StandardObject then reports null.
				standardName	= stdNameFromJob;
				stdObj			= QueryStandard(standardName);

				OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, 
											this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.PlantStandard.ToString()), 
											this.Translator.LoadString("TEXT_IMPORT_TO_NEW", this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.PlantStandard.ToString())) + " [" + standardName + "]");
				// Returning here skips both the BusinessObject reassignment and the
				// ArticleStandard reference check further down.
				return;
			}

			// Same name in package and job. A missing standard is created from paramValues and
			// reported New; an existing one is compared by AnalyseInstanceProperties.
			stdObj = QueryStandard(standardName);
			if (stdObj == null)
			{
				stdObj				= new PlantStandard();
				this.createBusinessObject(stdObj, paramValues);
				OnAnalyzeImportStateMessage(AnalyzeMessageState.New, this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.PlantStandard.ToString()), this.Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.PlantStandard.ToString()), standardName));
			}
			else
			{				
				//Compare the instance status with the install values for Publish, Used and Deliver.
				//Dialogs are presented to warn about compabitilites of settings
				AnalyseInstanceProperties(stdObj , paramValues, migrationDriver,Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.PlantStandard);
			}
			// the package's standard is registered as this one, which its classes and models read
			this.BusinessObject = stdObj;
			// Reached on both the New and the existing path. If the package instance has no
			// ArticleStandard entry, the lookup yields null and ToString throws
			// NullReferenceException.
			string std = (((Hashtable)paramValues["Instance"]) as Hashtable)["ArticleStandard"].ToString();
			CheckObjectRefernceExists(migrationDriver, Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Standard, std, false);			
		}

		/// <summary>
		/// For a package without a standard instance, only the job's STANDARD_NAME is checked. An
		/// empty name does nothing and leaves stdObj unchanged.
		/// </summary>
		public void AnalyzeImportWhenNullStdInstance(JobDriver jobDriver)
		{
			this.jobDriver = jobDriver;
			String stdNameFromJob = jobDriver.GetJobPropertyValue("IMPORT","STANDARD","STANDARD_NAME");				
			if (! stdNameFromJob.Equals(""))
			{
				stdObj = new PlantStandard();
				stdObj = QueryStandard(stdNameFromJob);
				// Not found on the server: reported New with an empty placeholder. Found: a
				// Warning that the package lacks the instance.
				if (stdObj == null)
				{
					stdObj = new PlantStandard();
					OnAnalyzeImportStateMessage(AnalyzeMessageState.New, this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.PlantStandard.ToString()), this.Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.PlantStandard.ToString()), stdNameFromJob));
					return;
				}
				OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.PlantStandard.ToString()), this.Translator.LoadString("TEXT_AI_STD_NOINSTANCE", stdNameFromJob));
			}
		}
		#endregion

		#region PlantFramework Queries
		
		// Query all standards
		public PlantStandardTable QueryStandards()
		{
			// Aggregate and array columns are excluded on the template before querying every
			// standard.
			PlantStandard	plantStdTemp	= new PlantStandard();
			plantStdTemp					= (PlantStandard) excludeAllAggregates(plantStdTemp);

			PlantStandardTable		plantTable		= new PlantStandardTable();

			// A service exception is logged and swallowed. The table is then judged by its row
			// count like a normal result, and an empty table gives null.
			try
			{
				this.standardManagement.QueryPlantStandard(plantStdTemp, Options, plantTable);
			}
			catch (System.Exception e)
			{
				Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance().LogError(LogFlow.PlantFramework, LogType.ServiceError, e);
			}
			
			if (plantTable.Count > 0) 
				return plantTable;

			return null;
		}

		// Query with the standard name
		public PlantStandard QueryStandard(String standardName)
		{
			// The template excludes aggregate and array columns and is filtered only by StdName
			// here.
			PlantStandard	plantStdTemp	= new PlantStandard();
			plantStdTemp					= (PlantStandard) excludeAllAggregates(plantStdTemp);
			plantStdTemp.StdName.SetValue(standardName);

			return QueryStandard(plantStdTemp);
		}


		// Query plant std table
		public PlantStandard QueryStandard(PlantStandard plantStandard)
		{
			// The given template is used as is, so column exclusions are whatever the caller set.
			// An exception logs and returns null; with several matches, only the first row is
			// returned.
			PlantStandardTable		plantTable		= new PlantStandardTable();

			try
			{
				this.standardManagement.QueryPlantStandard(plantStandard, Options, plantTable);
			}
			catch (System.Exception e)
			{
				Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance().LogError(LogFlow.PlantFramework, LogType.ServiceError, e);
				return null;
			}
			
			if (plantTable.Count > 0) 
				return plantTable[0];

			return null;
		}

		/// <summary>
		/// Resolves the job's IMPORT standard name to its StdSq as text. An empty name and a
		/// standard the server does not return both throw MissingStandardException.
		/// </summary>
		public String GetStandardSq(DatabaseSerialization	serializer, BusinessObjectManager	businessObjectManager)
		{
			Weltador.Application.PlantDesign.Instance.BusinessObjectInstance[]	currentList	= businessObjectManager.BusinessObjects[Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Standard];

			jobDriver				= (JobDriver) serializer.JobDriver;
			String				standardName		= jobDriver.GetJobPropertyValue("IMPORT", "STANDARD", "STANDARD_NAME");

			// If no standard name throw exception
			if (standardName.Equals(""))
				throw new MissingStandardException();

			PlantStandard standardObject = QueryStandard(standardName);
			// Throws MissingStandardException when the named standard is missing or the query
			// failed, since QueryStandard returns null then.
			if (standardObject == null)
				throw new MissingStandardException();
			return standardObject.StdSq.GetValue(0).ToString();
		}

		/// <summary>
		/// Returns the service's table unchanged, so an empty result stays an empty table, while an
		/// exception is logged and gives null.
		/// </summary>
		private PlantStandardTable QueryPlantStandard(PlantStandard plantStandard)
		{
			try
			{
				return this.standardManagement.QueryPlantStandard(plantStandard, Options);
			}
			catch (System.Exception e)
			{
				Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance().LogError(LogFlow.PlantFramework, LogType.ServiceError, e);
				return null;
			}
		}

		/// <summary>
		/// Fills the caller's table. On an exception it only logs, and the caller judges the table
		/// itself.
		/// </summary>
		private void QueryPlantStandard(PlantStandard plantStandard, PlantStandardTable plantStandardTable)
		{
			try
			{
				this.standardManagement.QueryPlantStandard(plantStandard, Options, plantStandardTable);
			}
			catch (System.Exception e)
			{
				Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance().LogError(LogFlow.PlantFramework, LogType.ServiceError, e);
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Unlike the plant version, the GUID fallback has no brackets. STD_NAME "S1" gives "[S1]",
		/// while a null or empty name gives the bare GUID.
		/// </summary>
		private String GetIdentifier(Hashtable paramValues)
		{
			Object propIdentifier	= ((Hashtable) paramValues["Instance"])["STD_NAME"];
			if ( propIdentifier == null || propIdentifier.ToString().Equals("") )
			{
				return ((Hashtable) paramValues["Instance"])["GUID"].ToString();
			}
			return "[" + propIdentifier.ToString() + "]";
		}

		/// <summary>
		/// Marks every Aggregate or Array column with ExcludeQueryResult and returns the same view
		/// object, which is why callers can cast the result back to PlantStandard.
		/// </summary>
		private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
		{
			foreach(ElredorDataColumn column in view.Columns)
			{
				if (column.Type.Equals(ElredorAttributeType.Aggregate) || column.Type.Equals(ElredorAttributeType.Array))
				{
					view[column.Name].ExcludeQueryResult();
				}
			}

			return view;
		}
		#endregion
		public PlantStandard StandardObject
		{
			get{
				// Null both before any analyze call sets stdObj and when the held standard's StdSq
				// has no value. Callers get a standard only when it carries a sequence.
				if (this.stdObj == null || ((ElredorAttribute) this.stdObj.StdSq).IsNull)
					return null;
				else
					return this.stdObj;
				}
		}
	}
}
