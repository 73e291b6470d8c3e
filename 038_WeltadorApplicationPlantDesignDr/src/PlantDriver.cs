/*
 * Moves the single plant record between the plant management service and a BusinessObjectManager
 * during export, import and import analysis. Serialize and Deserialize read the plant name from
 * the job's EXPORT or IMPORT section; export also reads the plant sequence. They query the server,
 * wrap the found plant in a BusinessObjectInstance tagged with the server object, and publish it
 * as serializer.PlantInstance. AnalyzeImport compares the package's PLT_NAME with the job's plant
 * name and reports New, Info, Warning or Ignore. It leaves the chosen plant in plantObject, which
 * PlantObject exposes. The name, sequence and standard queries turn both an empty result and a
 * service failure into null.
 */
namespace Weltador.Application.PlantDesign.Driver
{
	using System;
	using System.Collections;
	using System.Windows.Forms;

	using Weltador.Application.PlantDesign;
	using Weltador.Application.PlantDesign.CommonControls.Log;
	using Weltador.Application.PlantDesign.Instance;
	using Weltador.Application.PlantDesign.XmlLocalization;
	using Weltador.Application.PlantDesignManagement;
	using Weltador.Elredor.AccessProvider;
	using Weltador.Elredor.Data;

	public class PlantDriver : DriverBase
	{
		#region Private attributes

		Weltador.Application.PlantDesignManagement.ServerInterface					serverInterface;
		/// <summary>
		/// Plant service taken once in the constructor. Every plant query in this class goes
		/// through it.
		/// </summary>
		Weltador.Application.PlantDesignManagement.IPlantPlantManagement				plantManagement;
		/// <summary>
		/// Set by Deserialize and both analyze methods from the job they work with. Serialize reads
		/// the job from the serializer and leaves this field unchanged.
		/// </summary>
		JobDriver																jobDriver;
		/// <summary>
		/// Plant chosen by the most recent analyze call. It can be null after AnalyzeImport
		/// redirects to a plant the server does not return.
		/// </summary>
		Weltador.Application.PlantDesignManagement.PlantPlant						plantObject;

		#endregion

		#region Constructor

		/// <summary>
		/// The base constructor runs first, and its ActivityContext feeds the ServerInterface that
		/// supplies the plant service.
		/// </summary>
		internal PlantDriver(ElredorConnection Connection):base(Connection)
		{
			//Construct the service references...
			serverInterface = new ServerInterface(this.ActivityContext);
			plantManagement = serverInterface.PlantPlantManagement;
		}

		#endregion

		#region Public methods

		internal Boolean Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			// Check if the user has canceled the serialization...
			serializer.OnCheckingAbort();

			// Nothing is exported when Plant is not selected for export. False tells the caller
			// that no plant instance was added to the manager.
			if (! this.ExportBusinessObject((JobDriver) serializer.JobDriver, "Plant") )
				return false;

			// An empty plant name also ends the export, before any server query is made.
			if ((String) ((JobDriver) serializer.JobDriver).GetJobPropertyValue("EXPORT", "PLANT", "PLANT_NAME") == "")
				return false;

			// Issue the Serlialization Progress event...
			serializer.OnSerializationProgress(Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant);		


			// The job holds the sequence as text, so "12" parses to 12.0. A non-numeric value
			// throws FormatException, which nothing here catches.
			Double	plantSquence	= Double.Parse((String) (((JobDriver) serializer.JobDriver).GetJobPropertyValue("EXPORT", "PLANT", "PLANT")));
			// Export looks the plant up by sequence, not by name. A missing plant or a failed
			// query gives null and ends the export.
			PlantPlant plantPlantObj = QueryPlant(plantSquence);
			if (plantPlantObj == null) return false;
			
			Weltador.Application.PlantDesign.Schema.AIBusinessObject			businessObject			= businessObjectManager.Schema.BusinessObjects[Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant];
			BusinessObjectInstance											businessObjectInstance	= new BusinessObjectInstance(businessObject);
			
			// Hold the query result in the business object...
			businessObjectInstance.Tag = plantPlantObj;

			// Hold the values retrieved from the server in the business object...
			InitializeColumnProperties(businessObjectInstance, plantPlantObj);

			// Add the plant&standard business object to the manager so it can be processed later...
			businessObjectManager.BusinessObjects.Add(businessObjectInstance);
			// The instance is published on the serializer as well as added to the manager list.
			serializer.PlantInstance = businessObjectInstance;

			// Finished...
			return true;
		}

		internal Boolean Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			// Check if the user has canceled the de-serialization...
			serializer.OnCheckingAbort();

			// Import uses BusinessObjectChecked on the IMPORT section, while export uses
			// ExportBusinessObject.
			if (! this.BusinessObjectChecked((JobDriver) serializer.JobDriver, "Plant", "IMPORT") )
				return false;
			jobDriver = (JobDriver) serializer.JobDriver;
			String	plantName = jobDriver.GetJobPropertyValue("IMPORT", "PLANT", "PLANT_NAME");

			if (plantName == "") return false;
			// Read before the server query. It holds the Plant instances already in the manager,
			// or null when there are none.
			Weltador.Application.PlantDesign.Instance.BusinessObjectInstance[]	currentList	= businessObjectManager.BusinessObjects[Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant];

			// Issue the de-serialization event...
			serializer.OnSerializationProgress(Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant);		

			PlantPlant plantObject1 = QueryPlant(plantName);
			// A plant the server does not return leaves the plant instance read from the file in
			// place.
			if (plantObject1 == null)
				return false;
			Weltador.Application.PlantDesign.Schema.AIBusinessObject	businessObject				= businessObjectManager.Schema.BusinessObjects[Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant];
			BusinessObjectInstance								businessObjectInstance1		= new BusinessObjectInstance(businessObject);

			InitializeColumnProperties(businessObjectInstance1, plantObject1);

			// Only the first existing Plant instance is removed. When currentList is null, the new
			// instance is simply added.
			if (currentList != null)
				businessObjectManager.BusinessObjects.Remove(currentList[0]);
			businessObjectManager.BusinessObjects.Add(businessObjectInstance1);

			// Tag and ImportState are set after the instance is already in the manager list; only
			// plants the server returned reach this point.
			businessObjectInstance1.Tag = plantObject1;
			businessObjectInstance1.ImportState = Weltador.Application.PlantDesign.Schema.AIBusinessObjectImportState.ToImport;
			serializer.PlantInstance = businessObjectInstance1;

			// Finished...
			return true;
		}


		public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
		{	
			// Reset first, so an early return leaves a fresh empty PlantPlant in both plantObject
			// and BusinessObject instead of a plant from an earlier call.
			plantObject = new PlantPlant();
			this.BusinessObject = plantObject;

			// When mandatory values are missing, this method returns without reporting a message
			// of its own.
			if (! base.CheckMandatoryValues(paramValues) )
				return;

			// Get Plant
			String	plantName = ((Hashtable) paramValues["Instance"])["PLT_NAME"].ToString();

			this.jobDriver = jobDriver;
			// String.Equals compares ordinally and case-sensitively. A package plant "PlantA"
			// against job plant "planta" counts as different and takes the redirect branch.
			String plantNameFromJob = this.jobDriver.GetJobPropertyValue("IMPORT","PLANT","PLANT_NAME");				
			// Check if the plant to be imported is different from the inatll plant
			if (! plantNameFromJob.Equals(plantName))
			{
				// The job names no plant: warn, then mark the object Ignore, leaving plantObject
				// as the empty PlantPlant.
				if (plantNameFromJob == "")
				{
					OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, 
												this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant.ToString()), 
												this.Translator.GetTermValue("TEXT_ERROR_PLANT_MISSING") + ". " + this.Translator.GetTermValue("TEXT_ERROR_GET_PLANT_INFO") );										
					OnAnalyzeImportStateMessage(AnalyzeMessageState.Ignore);
					return;
				}

				plantName		= plantNameFromJob;
				// Redirect path. The job's plant is looked up but never compared with the package
				// values, and BusinessObject still holds the empty PlantPlant from the start of
				// the method.
				plantObject		= QueryPlant(plantName);

				OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, 
											this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant.ToString()), 
											this.Translator.LoadString("TEXT_IMPORT_TO_NEW", this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant.ToString())) + " : " + plantName);
				return;
			}

			
			// Names match. A missing plant becomes a new one built from paramValues; an existing
			// plant goes on to the property comparison.
			plantObject = QueryPlant(plantName);
			if (plantObject == null)
			{
				plantObject = new PlantPlant();
				this.createBusinessObject(plantObject, paramValues);

				OnAnalyzeImportStateMessage(AnalyzeMessageState.New, this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant.ToString()), this.Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant.ToString()), plantName));
				return;
			}
			
			//Compare the instance status with the install values for Publish, Used and Deliver.
			//Error messages are added to check the compatibility of settings
			AnalyseInstanceProperties(plantObject, paramValues, migrationDriver, Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant);
		}

		/// <summary>
		/// Used when the package carries no plant instance, so only the job's plant name is
		/// checked. An empty name returns with no message and leaves plantObject as it was.
		/// </summary>
		public void AnalyzeImportWhenNullPlantInstance(JobDriver jobDriver)
		{
			this.jobDriver = jobDriver;
			String plantName = jobDriver.GetJobPropertyValue("IMPORT","PLANT","PLANT_NAME");				
			if (! plantName.Equals(""))
			{
				plantObject = new PlantPlant();
				plantObject = QueryPlant(plantName);
				// Not found on the server: reported New with an empty placeholder. Found: reported
				// as a Warning that the package lacks the instance.
				if (plantObject == null)
				{
					plantObject = new PlantPlant();
					OnAnalyzeImportStateMessage(AnalyzeMessageState.New, this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant.ToString()), this.Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant.ToString()), plantName));
					return;
				}
				OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, this.Translator.GetTermValue("AIBOType." + Weltador.Application.PlantDesign.Schema.AIBusinessObjectType.Plant.ToString()), this.Translator.LoadString("TEXT_AI_PLANT_NOINSTANCE", plantName));
			}
		}

		#endregion

		#region PlantFramework Queries
		
		/// <summary>
		/// Fills PltName on a fresh template and returns the first row. Index 0 is only read when
		/// the private QueryPlants returned a non-empty table; with several matches, the first row
		/// wins.
		/// </summary>
		public PlantPlant QueryPlant(String plantName)
		{
			PlantPlant	plantTemp	= new PlantPlant();
			plantTemp.PltName.SetValue(plantName);

			PlantPlantTable	plantTable = QueryPlants(plantTemp);

			if (plantTable == null) 
				return null;
			else
				return plantTable[0];
		}

		/// <summary>
		/// Same lookup keyed by PltSq; Serialize uses this one.
		/// </summary>
		public PlantPlant QueryPlant(Double plantSequence)
		{
			PlantPlant	plantTemp	= new PlantPlant();
			plantTemp.PltSq.SetValue(plantSequence);

			PlantPlantTable	plantTable = QueryPlants(plantTemp);

			if (plantTable == null)
				return null;
			else
				return plantTable[0];
		}

		/// <summary>
		/// Returns every plant whose StdSq matches, or null when there are none or the query fails.
		/// </summary>
		public PlantPlantTable QueryPlants(Double standardSequence)
		{			
			PlantPlant	plantTemp	= new PlantPlant();
			plantTemp.StdSq.SetValue(standardSequence);

			return QueryPlants(plantTemp);
		}

		/// <summary>
		/// Calls the service directly with an empty template. Unlike the other queries, it returns
		/// an empty table as is and lets service exceptions propagate.
		/// </summary>
		public PlantPlantTable QueryPlants()
		{			
			return this.plantManagement.QueryPlantPlant(new PlantPlant(), Options);
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Builds a bracketed identifier: PLT_NAME "P1" gives "[P1]". A null or empty name falls
		/// back to the GUID in brackets.
		/// </summary>
		private String GetIdentifier(Hashtable paramValues)
		{
			Object propIdentifier	= ((Hashtable) paramValues["Instance"])["PLT_NAME"];
			if ( propIdentifier == null || propIdentifier.ToString().Equals("") )
			{
				return "[" + ((Hashtable) paramValues["Instance"])["GUID"].ToString() + "]";
			}
			return "[" + propIdentifier.ToString() + "]";
		}
		#endregion

		#region Internal methods

		internal long Count()
		{
			return this.CountExecute("PLANT_PLANT", null);
		}

		#endregion

		#region Private methods
		//*************************************************************************
		//Methods -Plant
		//*************************************************************************
		private PlantPlantTable QueryPlants(PlantPlant plant)
		{
			// All the filtered plant queries funnel through here. No rows and a service exception
			// both yield null, the exception logged under LogFlow.Server, so callers cannot tell
			// them apart.
			try
			{
				PlantPlantTable	plantTable = this.plantManagement.QueryPlantPlant(plant, Options);
				if (plantTable.Count == 0)
					return null;
				else
					return plantTable;
			}
			catch (System.Exception e)
			{
				Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance().LogError(LogFlow.Server, LogType.ServiceError, e);
				return null;
			}
		}

		#endregion
		/// <summary>
		/// Not recomputed on read; it reflects whichever analyze method ran last.
		/// </summary>
		public PlantPlant  PlantObject
		{
			get{return plantObject;}
		}
	}
}
