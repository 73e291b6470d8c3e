/*
 * Runs a database export and import of business objects by calling a fixed chain of migration
 * drivers, each handed this object and the shared BusinessObjectManager. Serialize and Deserialize
 * walk the same order: standards, classes and key label models, units of measure, technical
 * definitions, document classes, design parts, plant objects, documents, and finally the
 * connections between them. A driver's boolean result decides whether its dependent drivers run.
 * The drivers share state through the internal lookup tables and the StandardInstance and
 * PlantInstance fields. Progress, messages and the finish notice go to subscribers through the
 * events. JobDriver, Translator and BusinessObjectManager must be set before either run starts.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using Weltador.Application.AiimJobManagement;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Elredor.Data;
using System.Xml.Serialization;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// Variables and operations for run-time database serialization and deserialization of objects.
	/// </summary>
	public class DatabaseSerialization : IBusinessObjectInstanceSerialization
	{
		#region Private attributes

		private BusinessObjectManager			manager;
        /// <summary>
        /// Filled in the constructor from Server.xml, or 200 when that file is absent, and can be
        /// replaced through MaxRows.
        /// </summary>
        private int                             maxRows;
        /// <summary>
        /// Kept as a field so that SetPlantObjectComplete can read the outcome of the last object
        /// import after Deserialize has assigned it.
        /// </summary>
        private bool                            isObjectImported;
        private JobDriver						jobDriver;
		private LocalizeEngine					translator;
        private MigrationDriver                 migrationDriver;
        private string                          defaultFilePath;
        private int currentValue;
        private int subCurrentValue;
        /// <summary>
        /// These lookup tables are internal so the migration drivers can fill and query them during
        /// a run; Serialize empties them at its start, while Deserialize does not.
        /// </summary>
        internal Hashtable ObjectsByKeyRef = new Hashtable();
        internal Hashtable ObjectsByObjectSeq = new Hashtable();
        internal Hashtable KeyLabelModelsByModelSq = new Hashtable();
        internal Hashtable DesignPartsByKeyRef = new Hashtable();
        internal Hashtable DesignPartsBySeqAndVersion = new Hashtable();
        internal Hashtable DocumentsByClassNoSheetRev = new Hashtable();
        /// <summary>
        /// Both instances are reset to null when a run starts, so a non-null value means a driver
        /// assigned it during the current run.
        /// </summary>
        internal BusinessObjectInstance StandardInstance;
        internal BusinessObjectInstance PlantInstance;

		#endregion

		////////
		// Events and delegates
		////////
		public delegate void CheckAbortHandler();
		public delegate void SerializationMessageHandler(object sender, string messageHeader, string message);
		/// <summary>
		/// Used for yes/no prompts: handlers answer by changing the ref bool.
		/// </summary>
		public delegate void SerializationMsgImportHandler(object sender, string messageHeader, string message, ref bool result);

		public event SerializationMessageHandler	SerializationMessage;
		public event SerializationMsgImportHandler	SerializationMsgImpContinue; 
		public event CheckAbortHandler CheckingAbort;
		public event SerializationStartHandler		SerializationStart;
		public event EventHandler					SerializationFinnish;
		public event SerializationProgressHandler	SerializationProgress;
		//
		public event SerializationStartHandler		SubSerializationStart;
		public event EventHandler					SubSerializationFinnish;
		public event SerializationProgressHandler	SubSerializationProgress;

		public DatabaseSerialization()
		{
			// int.Parse throws when the configured MaxRecords is not a whole number, so a bad
			// Server.xml makes construction fail.
			maxRows = int.Parse(GetMaxRows());
		}

		//Event wrapper methods
		private void OnSerializationMessage(string messageHeader, string Message)
		{
			if (SerializationMessage != null)
				SerializationMessage(this, messageHeader, Message);
		}

		/// <summary>
		/// The caller's value is the default answer: with no subscriber, or a subscriber that
		/// leaves it alone, that value is returned unchanged.
		/// </summary>
		private bool OnSerializationImportMsg(string messageHeader, string message, bool continued)
		{
			if (SerializationMsgImpContinue != null)
				SerializationMsgImpContinue(this, messageHeader, message, ref continued);
			return continued;
		}


		/// <summary>
		/// Resets the main step counter to 1, so the first progress event after a start reports
		/// step 1 of max.
		/// </summary>
		private void OnSerializationStart(int max)
		{
			LogManager.Instance().LogInformation(translator.LoadString("TEXT_LOG_DB_SERIALIZE_STARTED"));
			currentValue = 1;
			if (SerializationStart != null)
				SerializationStart(this, new SerializationStartEventArgs(1, max));
		}

		internal void OnSubSerializationStart(int max)
		{
			subCurrentValue = 1;
			if (SubSerializationStart != null)
				SubSerializationStart(this, new SerializationStartEventArgs(1, max));
		}

		/// <summary>
		/// Reports the current counter value and then increments it; after a start with max 5, the
		/// first three calls report 1, 2 and 3.
		/// </summary>
		internal void OnSerializationProgress(AIBusinessObjectType businessObjectType)
		{
			LogManager.Instance().LogInformation(translator.LoadString("TEXT_LOG_SERIALIZING") + translator.GetTermValue("AIBOType." + businessObjectType));
			if (SerializationProgress != null)
				SerializationProgress(this, new SerializationProgressEventArgs(currentValue++, businessObjectType));
		}

		/// <summary>
		/// Uses its own counter, so sub-progress within one step does not disturb the main step
		/// count.
		/// </summary>
		internal void OnSubSerializationProgress(AIBusinessObjectType businessObjectType)
		{
			if (SubSerializationProgress != null)
				SubSerializationProgress(this, new SerializationProgressEventArgs(subCurrentValue++, businessObjectType));
		}

		private void OnSerializationFinnish()
		{
			LogManager.Instance().LogInformation(translator.LoadString("TEXT_LOG_DB_SERIALIZE_END"));
			if (SerializationFinnish != null)
				SerializationFinnish(this, EventArgs.Empty);
		}

		internal void OnSubSerializationFinnish()
		{
			if (SubSerializationFinnish != null)
				SubSerializationFinnish(this, EventArgs.Empty);
		}

		public void OnCheckingAbort()
		{
			if(CheckingAbort != null)
				CheckingAbort();
		}

		/// <summary>
		/// Gives the step total shown at export start: every EXPORT/CHECKED row whose value parses
		/// as true counts once, Template and DesignPart rows count twice, and the Assets,
		/// Configuration, Document and Part subgroups are skipped. For example, true Template and
		/// Plant rows give 2 + 1 = 3.
		/// </summary>
		private int CountExportObjects()
		{
			int totalCount = 0;

			// Without a properties table there is nothing to count, so the start event is raised
			// with a maximum of 0.
			if (jobDriver.PropertiesTable == null)
				return totalCount;

			foreach (AiimJobProperties jobProperties in jobDriver.PropertiesTable.Rows)
			{
				if (jobProperties.Process.GetValue().Equals("EXPORT") && jobProperties.Key.GetValue().Equals("CHECKED"))
				{
					//Skip Asset, Configuration, Document, Part
					if (jobProperties.SubGroup.GetValue().Equals("Assets") ||
						jobProperties.SubGroup.GetValue().Equals("Configuration") ||
						jobProperties.SubGroup.GetValue().Equals("Document") ||
						jobProperties.SubGroup.GetValue().Equals("Part"))
						continue;

					// bool.Parse accepts only "true" or "false" in any case; any other text throws
					// here.
					if (!jobProperties.Value.Equals("") && bool.Parse(jobProperties.Value.GetValue()))
					{
						if (jobProperties.SubGroup.GetValue().Equals("Template") 
						 || jobProperties.SubGroup.GetValue().Equals("DesignPart"))
							totalCount += 1;

						totalCount += 1;
					}
				}
			}
			return totalCount;
		}

		public int MaxRows
		{
			set{maxRows = value;}
			get{return maxRows;}
		}

		public BusinessObjectManager BusinessObjectManager
        {
			set{manager = value;}
			get{return manager;}
		}

		/// <summary>
		/// Ignores any value that is not a JobDriver. Each accepted value builds a new
		/// MigrationDriver on that job's connection, replacing all earlier drivers.
		/// </summary>
		public object JobDriver
		{
			set 
			{
				if (value is JobDriver)
				{
					jobDriver = (JobDriver) value;
					migrationDriver = new MigrationDriver(jobDriver.Connection);
				}
			}
			get{return jobDriver;}
		}

		public string ProjectPath
		{
			get{return null;}
			set{}
		}

		public string ExportPath
		{
			get{return null;}
			set{}
		}

		public string CurrentJob
		{
			get{return null;}
			set{}
		}

		public LocalizeEngine Translator
		{
			// The translator reaches the migration driver only if one already exists when this is
			// set, so setting JobDriver first and Translator afterwards lets the current driver
			// receive it.
			set
			{
				translator = value;
				if (migrationDriver != null)
					migrationDriver.Translator = translator;
			}
			get{return translator;}
		}

		/// <summary>
		/// Needs jobDriver, manager and translator set beforehand; the counting and logging at the
		/// start use all three.
		/// </summary>
		public void Serialize()
		{
			OnSerializationStart(CountExportObjects());

			// Emptying the manager and the lookup tables stops objects from an earlier run leaking
			// into this export.
			manager.ClearContent();

			KeyLabelModelsByModelSq.Clear();
			ObjectsByKeyRef.Clear();
			ObjectsByObjectSeq.Clear();
			DesignPartsByKeyRef.Clear();
			DesignPartsBySeqAndVersion.Clear();
			DocumentsByClassNoSheetRev.Clear();

			StandardInstance						= null;
			PlantInstance						= null; 

			bool result								= false;
			bool resultObject						= false;
			bool resultDesignPart					= false;
			bool resultDocEnvelope					= false;

			// Relation types are exported first and their result is not checked, so later drivers
			// can rely on them being present.
			this.migrationDriver.ObjectRelationTypeDriver.Serialize(this, manager);

			// Class, relation, property and key model exports are attempted only when the standard
			// was exported; their children run only when the parent driver succeeded.
			if (migrationDriver.StandardDriver.Serialize(this, manager))
			{
				if (this.migrationDriver.ClassDriver.Serialize(this, manager))  //Class
				{
					this.migrationDriver.ClassRelationDriver.Serialize(this, manager);
					this.migrationDriver.ClassPropertiesDriver.Serialize(this,manager);
				}
				if (this.migrationDriver.KeyLabelModelDriver.Serialize(this, manager)) //Key Label Model
				{
					this.migrationDriver.ClassObjKeyModelDriver.Serialize(this, manager);
					this.migrationDriver.ClassDesignPartKeyModelDriver.Serialize(this, manager);
				}
				migrationDriver.IdentitySeperatorDriver.Serialize(this, manager);
			}
			else if (jobDriver.GetJobPropertyValue("EXPORT","PartStandard","CHECKED") == "True" || jobDriver.GetJobPropertyValue("EXPORT","ConfigStandard","CHECKED") == "True")
			{
				// Exporting a checked standard type with no standard name stops the export here,
				// and the finish event is not raised.
				if (jobDriver.GetJobPropertyValue("EXPORT","STANDARD", "STANDARD_NAME") == "")
				{
					LogManager.Instance().LogWarning(LogFlow.Aiim, LogType.Database, translator.LoadString("TEXT_ERROR_STD_MISSING"), translator.LoadString("TEXT_ERROR_GET_STD_INFO"));
					OnSerializationMessage(translator.LoadString("TEXT_ERROR_STD_MISSING"), translator.LoadString("TEXT_ERROR_GET_STD_INFO") + "\n\n" + translator.LoadString("TEXT_EXPORT_ABORT"));
					return;
				}
			}
			// A false result here skips all technical definitions and is checked again before the
			// design parts.
			result						= migrationDriver.UnitOfMeasureDriver.Serialize(this, manager);
			if(result)
			{
		       // Attribute definitions are exported in two passes: by filter before the class
		       // definitions, and by template once the templates have been exported.
		       migrationDriver.TechnicalAttributeDefinitionDriver.SerializeByFilter(this, manager);
				if(migrationDriver.TechnicalClassDefinitionDriver.Serialize(this, manager,  this.migrationDriver.TechClassObjClassRelationDriver, this.migrationDriver.TechClassArtClassRelationDriver))
				{
					if(migrationDriver.TechnicalClassTemplatesDriver.Serialize(this, manager))
					{
					 migrationDriver.TechnicalAttributeDefinitionDriver.SerializeByTemplates(this, manager);
					 migrationDriver.TechnicalGroupDefinitionDriver.Serialize(this, manager);
					}
				}
			}
			// The tech class to object and article class relations run only when the standard
			// chain has set StandardInstance.
			if(StandardInstance!= null)
			{
				migrationDriver.TechClassObjClassRelationDriver.Serialize(this, manager);
				migrationDriver.TechClassArtClassRelationDriver.Serialize(this, manager);
			}
            migrationDriver.DocClassDriver.Serialize(this, manager);

            if (StandardInstance != null)
            {
                // Design parts need units of measure, so a failed earlier attempt is retried here
                // before they are exported.
                if (!result)
                {
                    result = migrationDriver.UnitOfMeasureDriver.Serialize(this, manager);
                }
                if (result)
                {
                    resultDesignPart = migrationDriver.DesignPartDriver.Serialize(this, manager);
                    if (resultDesignPart)
                    {
                        resultDesignPart = true;
                        migrationDriver.DesignPartBillOfMaterialDriver.Serialize(this, manager);
                        migrationDriver.DesignPartTechnicalSpecificationDriver.Serialize(this, manager);
                    }
                }
            }

			// Object bill of material, connection and technical specification exports run only
			// when the plant and the objects were both exported.
			if (migrationDriver.PlantDriver.Serialize(this, manager))
			{
				resultObject = migrationDriver.ObjectDriver.Serialize(this, manager);
					
				if (resultObject)
				{
					resultObject = true;
					this.migrationDriver.ObjectBillOfMaterialDriver.Serialize(this, manager);
					migrationDriver.ObjectConnectionDriver.Serialize(this, manager);
					migrationDriver.ObjectTechnicalSpecificationDriver.Serialize(this, manager);
				}
			}else if (
				(jobDriver.GetJobPropertyValue("EXPORT","DesignObject","CHECKED") == "True" && jobDriver.GetJobPropertyValue("EXPORT","Plant","CHECKED") == "True"
				 && jobDriver.GetJobPropertyValue("EXPORT","PLANT", "PLANT_NAME") == "") ||
				(jobDriver.GetJobPropertyValue("EXPORT","Plant","CHECKED") == "True"
				 && jobDriver.GetJobPropertyValue("EXPORT","PLANT", "PLANT_NAME") == ""))

			{
				LogManager.Instance().LogWarning(LogFlow.Aiim, LogType.Database, translator.LoadString("TEXT_ERROR_PLANT_MISSING"), translator.GetTermValue("TEXT_ERROR_GET_PLANT_INFO"));
				OnSerializationMessage(translator.GetTermValue("TEXT_ERROR_PLANT_MISSING"), translator.GetTermValue("TEXT_ERROR_GET_PLANT_INFO") + "\n\n" + translator.LoadString("TEXT_EXPORT_ABORT"));
				return;	
			}

			if (migrationDriver.DocumentTitleDriver.Serialize(this, manager))
			{
				resultDocEnvelope = migrationDriver.DocumentIssueDriver.Serialize(this, manager);
				if (resultDocEnvelope)
				{
					migrationDriver.DocumentStructureDriver.Serialize(this, manager);
				}
			}

			// Document to object connections are exported when either side was exported in this
			// run; design part connections below follow the same rule.
			if (resultDocEnvelope || resultObject)
			{
				migrationDriver.DocumentObjectConnectionDriver.Serialize(this, manager);
			}

			if (resultDocEnvelope || resultDesignPart)
			{
				migrationDriver.DocumentDesignPartConnectionDriver.Serialize(this, manager);
			}

			OnSerializationFinnish();
		}

		/// <summary>
		/// Looks the key up in one of the lookup tables; a missing key gives null from the
		/// Hashtable indexer and yields the marker text instead of an ID. A stored value that is
		/// not a BusinessObjectInstance makes the cast throw.
		/// </summary>
		internal string FindInstance(Hashtable table, string key)
		{
		    object obj=table[key];
		    return (obj == null ? "##Business object not found!##" : ((BusinessObjectInstance)obj).BusinessObjectID);
		}

		/// <summary>
		/// Imports from the manager's loaded content into the database in the same dependency order
		/// as Serialize. Expected failures are logged rather than rethrown, and the finish event is
		/// still raised.
		/// </summary>
		public void Deserialize()
		{
			////Variables
			StandardInstance						= null;
			PlantInstance							= null; 
			bool result								= false;
			bool resultTech							= false;
			bool resultAttribute					= false;
			bool resultDesignPart					= false;
			bool resultDocEnvelope					= false;
			// Never changed in this method.
			bool deserializeContinued				= true;

			AIBusinessObjectType[] boTypes			= manager.BusinessObjects.BusinessObjectTypes;
			AIBusinessObjectType[] rTypes			= manager.BusinessObjectRelations.BusinessObjectTypes;
			// The progress total starts at the number of loaded object types and adds one step for
			// each standard or plant import that is checked but has no instances loaded. For
			// example, 10 types with a checked ConfigStandard and Plant but neither loaded give
			// 12; with functional blocks and no relation types the total becomes 12 + 1 = 13.
			int totalBOCnt							= boTypes.Length;
			int totalRelCnt							= rTypes.Length;
			BusinessObjectInstance[] configStandard	= manager.BusinessObjects[AIBusinessObjectType.Standard];
			if (configStandard == null)
				if (migrationDriver.StandardDriver.BusinessObjectChecked(jobDriver,"ConfigStandard","IMPORT") || 
					migrationDriver.StandardDriver.BusinessObjectChecked(jobDriver,"PartStandard","IMPORT"))
					totalBOCnt							+= 1;
			BusinessObjectInstance[] plant				= manager.BusinessObjects[AIBusinessObjectType.Plant];
			if (plant == null)
				if (migrationDriver.PlantDriver.BusinessObjectChecked(jobDriver,"Plant","IMPORT"))
					totalBOCnt							+= 1;
			BusinessObjectInstance[] functionalBlock	= manager.BusinessObjects[AIBusinessObjectType.FunctionalBlock];
			if (functionalBlock != null && functionalBlock.Length > 0 && totalRelCnt.Equals(0))
				totalRelCnt							+= 1;

			bool checkIDSep					        = false;
			// Defaults to true so the separator driver always gets true when the separator check
			// is skipped.
			bool idSepChanged				        = true;

			// Separator changes are checked only when IDSeparator is imported together with design
			// objects or design parts, since those imports depend on it.
			if (migrationDriver.IdentitySeperatorDriver.BusinessObjectChecked(jobDriver,"IDSeparator","IMPORT") && migrationDriver.ObjectDriver.BusinessObjectChecked(jobDriver,"DesignObject","IMPORT"))
			{
				checkIDSep = true;
			}
			else if (migrationDriver.IdentitySeperatorDriver.BusinessObjectChecked(jobDriver,"IDSeparator","IMPORT") && migrationDriver.DesignPartDriver.BusinessObjectChecked(jobDriver,"DesignPart","IMPORT"))
			{
				checkIDSep = true;
			}

			if (checkIDSep)
			{
				string standardSq						= migrationDriver.StandardDriver.GetStandardSq(this, manager);
				idSepChanged						= migrationDriver.IdentitySeperatorDriver.CheckIDSepChanges(manager, standardSq);
				if (idSepChanged)
				{
					// With no subscriber the default answer false ends the import before the start
					// event, so nothing is written.
					if (!OnSerializationImportMsg(Translator.LoadString("TEXT_WARNING_MSG"),Translator.LoadString("TEXT_WARNING_IMPORT"),false))
							return;
				}
			}

			OnSerializationStart(totalBOCnt + totalRelCnt);	
			// This result gates only the class relation import further down.
			result									= this.migrationDriver.ObjectRelationTypeDriver.Deserialize(this, manager);
		
			try
			{
				if (migrationDriver.StandardDriver.Deserialize(this, manager))
				{
					if(this.migrationDriver.ClassDriver.Deserialize(this, manager)) //Class
					{
						this.migrationDriver.ClassPropertiesDriver.Deserialize(this, manager);
						if(result) this.migrationDriver.ClassRelationDriver.Deserialize(this, manager);
					}
					if (this.migrationDriver.KeyLabelModelDriver.Deserialize(this, manager)) //Key Label Model
					{
						
						this.migrationDriver.ClassObjKeyModelDriver.Deserialize(this, manager);
						this.migrationDriver.ClassDesignPartKeyModelDriver.Deserialize(this, manager);
					}
					// Receives whether the separator changed, or the default true when that was
					// not checked.
					migrationDriver.IdentitySeperatorDriver.Deserialize(this, manager, idSepChanged);
				}
			
				migrationDriver.UnitOfMeasureDriver.Deserialize(this, manager);
				resultTech							= migrationDriver.TechnicalClassDefinitionDriver.Deserialize(this, manager);
				resultAttribute						= migrationDriver.TechnicalAttributeDefinitionDriver.Deserialize(this, manager);

				// Templates and group definitions need both technical class and attribute
				// definitions to have imported.
				if(resultTech)
				{
					if(resultAttribute)
					{
						this.migrationDriver.TechnicalClassTemplatesDriver.Deserialize(this, manager);
						this.migrationDriver.TechnicalGroupDefinitionDriver.Deserialize(this, manager);
					}
				}
				if(StandardInstance!= null)
				{
					this.migrationDriver.TechClassObjClassRelationDriver.Deserialize(this, manager);
					this.migrationDriver.TechClassArtClassRelationDriver.Deserialize(this, manager);
				}
                migrationDriver.DocClassDriver.Deserialize(this, manager);

                if (StandardInstance != null)
                {
                    resultDesignPart = migrationDriver.DesignPartDriver.Deserialize(this, manager);
                    if (resultDesignPart)
                    {
                        this.migrationDriver.DesignPartBillOfMaterialDriver.Deserialize(this, manager);
                        migrationDriver.DesignPartTechnicalSpecificationDriver.Deserialize(this, manager);
                    }
                }

				if (migrationDriver.PlantDriver.Deserialize(this, manager))
				{
					// Stored in the field so that SetPlantObjectComplete and the document
					// connection step below can use it.
					isObjectImported			= migrationDriver.ObjectDriver.Deserialize(this, manager);
					if (isObjectImported)
					{
						this.migrationDriver.ObjectBillOfMaterialDriver.Deserialize(this, manager);
						migrationDriver.ObjectConnectionDriver.Deserialize(this, manager);
						migrationDriver.ObjectTechnicalSpecificationDriver.Deserialize(this, manager);
					}
				}
				else if (jobDriver.GetJobPropertyValue("IMPORT","DesignObject","CHECKED") == "True" && jobDriver.GetJobPropertyValue("IMPORT","PLANT", "PLANT_NAME") == "")
				{
					throw new MissingPlantException();
				}

				if (migrationDriver.DocumentTitleDriver.Deserialize(this, manager))
				{
					resultDocEnvelope		= migrationDriver.DocumentIssueDriver.Deserialize(this, manager);
					if (resultDocEnvelope)
					{
						migrationDriver.DocumentStructureDriver.Deserialize(this, manager);
					}
				}

				if (isObjectImported || resultDocEnvelope)
				{
					migrationDriver.DocumentObjectConnectionDriver.Deserialize(this, manager);
				}

				if (resultDesignPart || resultDocEnvelope)
				{
					migrationDriver.DocumentDesignPartConnectionDriver.Deserialize(this, manager);
				}

                // Reached only when every step above ran without throwing.
                SetPlantObjectComplete();
            }
			catch(MissingStandardException)
			{
				LogManager.Instance().LogWarning(LogFlow.Aiim, LogType.Database, translator.LoadString("TEXT_ERROR_STD_MISSING"), translator.LoadString("TEXT_ERROR_GET_STD_INFO"));
			}
			catch(MissingPlantException)
			{
				LogManager.Instance().LogWarning(LogFlow.Aiim, LogType.Database, translator.LoadString("TEXT_ERROR_PLANT_MISSING"), translator.LoadString("TEXT_ERROR_GET_PLANT_INFO"));
			}
			catch(System.Threading.ThreadAbortException exc)
			{
				throw exc;
			}
			catch(Exception ex)
			{
				// Reports the inner exception's message when there is one, since that usually
				// carries the underlying cause.
				LogManager.Instance().LogError(LogFlow.Aiim , default(LogType), translator.LoadString("TEXT_ABORT"), translator.LoadString("TEXT_ERROR_BO_IMPORT_REF_NOT_SET") + (ex.InnerException != null ? ex.InnerException.Message: ex.Message));
			}
			OnSerializationFinnish();
		}

		/// <summary>
		/// Marks the imported objects as complete only when the last object import in Deserialize
		/// succeeded.
		/// </summary>
		public void SetPlantObjectComplete()
		{
			if (isObjectImported)
			{
				this.migrationDriver.ObjectDriver.SetCompleted(manager, jobDriver);
			}
		}

		public void Abort()
		{
			
		}

		public void OnSerializationInfoMessage(string businessObject,string message)
		{

		}

        /// <summary>
        /// Reads the MaxRecords text from Server.xml in the default folder and returns "200" when
        /// that file does not exist.
        /// </summary>
        private string GetMaxRows()
        {
            string fileName = GetDefaultFilePath() + "\\Server.xml";
            ConfigurationData configData = new ConfigurationData();

            XmlSerializer configSerializer = new XmlSerializer(typeof(ConfigurationData));

            if (File.Exists(fileName))
            {
                FileStream fs = new FileStream(fileName, FileMode.Open);
                configData = (ConfigurationData)configSerializer.Deserialize(fs);
                fs.Close();

                return configData.MaxRecords;
            }

            return "200";
        }

        /// <summary>
        /// On Windows NT 6.1 or later, and on any major version above 6, the path is a fixed
        /// subfolder under the roaming application data folder; otherwise it is the application's
        /// startup folder. For example, version 6.0 keeps the startup folder, while 10.0 uses
        /// application data.
        /// </summary>
        private string GetDefaultFilePath()
        {
            string startupPath;
            startupPath = System.Windows.Forms.Application.StartupPath;

            // Check the OS variant to assign the right default path
            OperatingSystem os = System.Environment.OSVersion;
            if (os.Platform.Equals(PlatformID.Win32NT))
            {
                switch (os.Version.Major)
                {
                    case 6:
                        if (os.Version.Minor >= 1)
                        {
                            startupPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) +
                                "\\WELTADOR Applications\\Asset Information Integration Manager 1.4.0";
                        }
                        break;
                    default:
                        if (os.Version.Major > 6)
                        {
                            startupPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) +
                                "\\WELTADOR Applications\\Asset Information Integration Manager 1.4.0";
                        }
                        break;
                }
            }

            return startupPath;
        }

        public string DefaultFilePath
        {
            get { return defaultFilePath; }
            set { defaultFilePath = value; }
        }
    }
}
