/*
 * Coordinates the analysis phase of migrating plant design business objects between a database and
 * instance data, in both export and import directions. The constructor builds one driver per
 * business object type, all from the same connection. AnalyzeExport and AnalyzeImport then walk
 * the object types in a fixed order, bracketed by a start notification and a finish notification.
 * AdditionalAnalyzeImport runs caller-selected basic data validations with the same start/finish
 * bracketing. Progress is reported through two counters: currentValue for the overall run and
 * subCurrentValue for a nested run. Each counter is reset to 1 by its start method and advanced by
 * its progress methods, so start must be called before progress for the numbers to be meaningful.
 */
using Weltador.Application.Docman.FileManagement;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Elredor.Data;
using System;
using System.Collections;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.PlantDesign.Schema ;
using Microsoft.Win32;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Instance.Serialization;
using System.ServiceProcess;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// Main migration class. MigrationDriver acts as client to communicate to DriverBase which in turn connects to database.
	/// </summary>
	public partial class MigrationDriver   {
		private string user;
		/// <summary>
		/// Per-type drivers, each created in the constructor from the caller's connection; the
		/// import path subscribes to their state messages through RegisterAnalyzeImportStateEvents.
		/// </summary>
		private ObjectRelationTypeDriver objectRelationTypeDriver;
		private StandardDriver standardDriver;
		private ClassDriver classDriver;
		private KeyLabelModelDriver keyLabelModelDriver;
		private ClassObjectKeyModelDriver classObjKeyModelDriver;
		private PlantDriver plantDriver;
		private IdentitySeperatorDriver identitySeperatorDriver;
		private ClassPropertiesDriver classPropertiesDriver;
		private ClassRelationDriver classRelationDriver;
		private ClassDesignPartKeyModelDriver classDesignPartKeyModelDriver;
		private TechClassObjClassRelationDriver techClassObjClassRelationDriver;
		private TechnicalClassDefinitionDriver technicalClassDefinitionDriver;
		private TechClassArtClassRelationDriver techClassArtClassRelationDriver;
		private UnitOfMeasureDriver unitOfMeasureDriver;
		private ObjectDriver objectDriver;
		private ObjectBillOfMaterialDriver objectBillOfMaterialDriver;
		private DesignPartDriver designPartDriver;
		private DesignPartBillOfMaterialDriver designPartBillOfMaterialDriver;
		private ObjectConnectionDriver objectConnectionDriver;
		private DocClassDriver docClassDriver;
		private DocumentTitleDriver documentTitleDriver;
		private DocumentIssueDriver documentIssueDriver;
		private DocumentFileDriver documentFileDriver;
		private DocumentStructureDriver documentStructureDriver;
		private DocumentDesignPartConnectionDriver documentDesignPartConnectionDriver;
		private	TechnicalAttributeDefinitionDriver technicalAttributeDefinitionDriver;
		private TechnicalClassTemplatesDriver technicalClassTemplatesDriver;
		private TechnicalAttributeValueDefinitionDriver technicalAttributeValueDefinitionDriver;
		private TechnicalAttributeValueDriver technicalAttributeValueDriver;
		private ObjectTechnicalSpecificationDriver objectTechnicalSpecificationDriver;
		private DesignPartTechnicalSpecificationDriver designPartTechnicalSpecificationDriver;
		private TechnicalGroupDefinitionDriver technicalGroupDefinitionDriver;
		private TechnicalGroupSpecificationDriver technicalGroupSpecificationDriver;
		private DocumentObjectConnectionDriver documentObjectConnectionDriver;
		/// <summary>
		/// Passed to the db count queries in AnalyzeExport and AnalyzeImport to size the overall
		/// progress range.
		/// </summary>
		private JobDriver jobDriver;		
		/// <summary>
		/// Looks up localized text by term key; AdditionalAnalyzeImport uses it to word its failure
		/// warning.
		/// </summary>
		private Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine translator;
		/// <summary>
		/// Shared DriverBase used here only for the object counts that set the maximum of the
		/// overall progress range.
		/// </summary>
		private DriverBase db;
		private NotificationOption notificationOption;

		/// <summary>
		/// Notification delegates invoked by the On* helpers below. When a field is null, the
		/// matching helper does nothing, but counters are still reset or advanced where the helper
		/// does so.
		/// </summary>
		private System.EventHandler importAnalyzeFinnishHandler ;
		private Instance.Serialization.SerializationProgressHandler importAnalyzeProgressHandler ;
		private Instance.Serialization.SerializationStartHandler subImportAnalyzeStartHandler ;
		private System.EventHandler subImportAnalyzeFinnishHandler ;
		/// <summary>
		/// Both sub progress delegates draw from subCurrentValue, so object reports and relation
		/// reports within one sub range share one numbering sequence.
		/// </summary>
		private Instance.Serialization.SerializationProgressHandler subSerializationProgressHandler;
		private Instance.Serialization.SerializationRelProgressHandler subSerializationRelProgressHandler;
		private Instance.Serialization.SerializationStartHandler exportAnalyzeStartHandler ;
		private System.EventHandler exportAnalyzeFinnishHandler ;
		private Instance.Serialization.SerializationProgressHandler exportAnalyzeProgressHandler;
		#region "Events in Driver Namespace"
		/// <summary>
		/// Event that is triggered during analysis export after transferring each business object 
		/// </summary>
		public event AnalyzeExportHandler AnalyzeExportMessage;
		/// <summary>
		///  Event that is triggered during analysis import after transferring each business object 
		/// </summary>
		public event AnalyzeImportHandler AnalyzeImportMessage;
		/// <summary>
		///Event that triggered during analysis import to indicate the status of the business object is processing 
		/// </summary>
		public event AnalyzeImportStateHandler AnalyzeImportStateMessage;

		/// <summary>
		/// Event that is triggered when searching existing object in plant design to avoid analysing the same object again. This happens when multiple objects are referring the same object.
		/// </summary>
		public event SearchingObjectHandler SearchingObjects;
		/// <summary>
		/// Event that is triggered when analyzing cancelation 
		/// </summary>
		public event CheckAnalyzeAbortHandler CheckingAnalyzeAbort;
		#endregion

		/// <summary>
		/// Event that is triggered when the import analysis starts
		/// </summary>
		public event Instance.Serialization.SerializationStartHandler ImportAnalyzeStart;

		/// <summary>
		/// Position carried by the next overall progress report. OnExportAnalyzeStart and
		/// OnImportAnalyzeStart set it to 1, and the progress helpers post-increment it, so the
		/// first report carries 1.
		/// </summary>
		private int currentValue;
		/// <summary>
		/// Same role as currentValue for a nested range. OnSubImportAnalyzeStart resets it
		/// independently of the overall counter.
		/// </summary>
		private int subCurrentValue;
		private Double std;
		private bool isEmpty = true;
		private bool isValid = true;
		private bool isIgnore;
		private long businessObjectCount;
		private long errorneousCount;
		private string basicDataExpOption = "";
		private string plantName;
		private string techClass;
		private ElredorDataTable classTab;
		private ElredorDataTable techClassTab;
		private ElredorDataTable designPartTab;
		private ElredorDataTable objectTab;
		private ElredorDataTable docIssueTab;
		/// <summary>
		/// Set by AdditionalAnalyzeImport to the caller's basic data table before any validation
		/// runs.
		/// </summary>
		private Hashtable basicDataForAnalyzeImport;
		/// <summary>
		/// Replaced on every AnalyzeImport or AdditionalAnalyzeImport call. It holds a reference to
		/// the caller's Hashtable, so changes the caller makes to that table remain visible here.
		/// </summary>
		private Hashtable instanceObjects;
		/// <summary>
		/// Starts with an initial capacity of 6 entries; the table still grows if more are added.
		/// </summary>
		private Hashtable properties = new Hashtable(6);

		/// <param name="connection">The connection of type ElredorConnection contains the information to open connection to database(Elredor.UI.Connections.dll)</param>
		/// <summary>
		///		Constructor
		///	</summary>
		public MigrationDriver(ElredorConnection connection) {
			
				// The DriverBase is created first. Every driver after it receives the same
				// connection object rather than a connection derived from db.
				this.db = new DriverBase (connection);
				this.objectRelationTypeDriver= new ObjectRelationTypeDriver(connection);
				this.standardDriver = new StandardDriver(connection);
				this.classDriver = new ClassDriver(connection);
				this.keyLabelModelDriver = new KeyLabelModelDriver(connection);
				this.classObjKeyModelDriver = new ClassObjectKeyModelDriver(connection);
				this.plantDriver = new PlantDriver(connection);
				this.identitySeperatorDriver = new IdentitySeperatorDriver(connection);
				this.classPropertiesDriver = new ClassPropertiesDriver(connection);
				this.classRelationDriver = new ClassRelationDriver(connection);
				this.classDesignPartKeyModelDriver = new ClassDesignPartKeyModelDriver(connection);				
				this.techClassObjClassRelationDriver = new TechClassObjClassRelationDriver(connection);
				this.techClassArtClassRelationDriver = new TechClassArtClassRelationDriver(connection);
				this.technicalClassDefinitionDriver = new TechnicalClassDefinitionDriver(connection);
				this.unitOfMeasureDriver = new UnitOfMeasureDriver(connection);
				this.objectConnectionDriver = new ObjectConnectionDriver(connection);
				this.objectDriver = new ObjectDriver(connection);
				this.objectBillOfMaterialDriver = new ObjectBillOfMaterialDriver(connection);
				this.designPartDriver = new DesignPartDriver(connection);
				this.designPartBillOfMaterialDriver = new DesignPartBillOfMaterialDriver(connection);				
				this.docClassDriver = new DocClassDriver(connection);
				this.documentTitleDriver = new DocumentTitleDriver(connection);
				this.documentIssueDriver = new DocumentIssueDriver(connection);
				this.documentFileDriver = new DocumentFileDriver(connection);
				this.documentStructureDriver = new DocumentStructureDriver(connection);	
				this.documentObjectConnectionDriver = new DocumentObjectConnectionDriver(connection);
				this.documentDesignPartConnectionDriver = new DocumentDesignPartConnectionDriver(connection);
				this.technicalAttributeDefinitionDriver = new TechnicalAttributeDefinitionDriver(connection);
				this.technicalGroupDefinitionDriver = new TechnicalGroupDefinitionDriver(connection);
				this.technicalGroupSpecificationDriver = new TechnicalGroupSpecificationDriver(connection);
				this.technicalClassTemplatesDriver = new TechnicalClassTemplatesDriver(connection);
				this.technicalAttributeValueDefinitionDriver = new TechnicalAttributeValueDefinitionDriver(connection);
				this.technicalAttributeValueDriver = new TechnicalAttributeValueDriver(connection);
				this.objectTechnicalSpecificationDriver = new ObjectTechnicalSpecificationDriver(connection);
				this.designPartTechnicalSpecificationDriver = new DesignPartTechnicalSpecificationDriver(connection);
		}

		#region "Export"

		/// <summary>
		/// This is the First level method for export, populates the list of all existing business objects. 
		///	</summary>
		public void AnalyzeExport() {

				// The count of exportable objects becomes the maximum of the progress range. The
				// start helper also resets currentValue to 1 before the first type is analyzed.
				OnExportAnalyzeStart(db.CountExportObjects(jobDriver));
				//then start searching
				AnalyzeExportBusinessObj("RelationType");
				AnalyzeExportBusinessObj("ConfigStandard");
				AnalyzeExportBusinessObj("Class");
				AnalyzeExportBusinessObj("ClassRelation");
				AnalyzeExportBusinessObj("ClassProperty");
				AnalyzeExportBusinessObj("IDModel");
				AnalyzeExportBusinessObj("ClassObjectKeyModel");
				AnalyzeExportBusinessObj("ClassDesignPartKeyModel");
				AnalyzeExportBusinessObj("IDSeparator");
				AnalyzeExportBusinessObj("UnitOfMeasure");
				AnalyzeExportBusinessObj("TechnicalClass");
				AnalyzeExportBusinessObj("Template");
				AnalyzeExportBusinessObj("Attribute");
				AnalyzeExportBusinessObj("AttributeValueDefinition");
				AnalyzeExportBusinessObj("Group");
				AnalyzeExportBusinessObj("GroupSpecification");
				AnalyzeExportBusinessObj("ObjectClassChars");
				AnalyzeExportBusinessObj("DesignPartClassChars");
				AnalyzeExportBusinessObj("DocumentClass");
				AnalyzeExportBusinessObj("DesignPart");
				AnalyzeExportBusinessObj("DesignPartBOM");
				AnalyzeExportBusinessObj("DesignPartChars");
				AnalyzeExportBusinessObj("Plant");
				AnalyzeExportBusinessObj("DesignObject");
				AnalyzeExportBusinessObj("DesignObjectBOM");
				AnalyzeExportBusinessObj("DesignObjectConn");
				AnalyzeExportBusinessObj("DesignObjectChars");	
				AnalyzeExportBusinessObj("AttributeValue");	
				AnalyzeExportBusinessObj("DocumentTitle");
				AnalyzeExportBusinessObj("DocumentIssue");
				AnalyzeExportBusinessObj("DocumentFile");
				AnalyzeExportBusinessObj("DocumentStructure");				
				AnalyzeExportBusinessObj("DocumentObjectConn");
				AnalyzeExportBusinessObj("DocumentDesignPartConn");
				AnalyzeExportBusinessObj("DocumentChars");				
				// Raised only when every step above returns normally. No try/finally surrounds the
				// sequence, so an exception skips the finish notification.
				OnExportAnalyzeFinnish();
		}
		#endregion

		#region "Import"

		/// <summary>
		/// Routes the state event of every driver created in the constructor to the same
		/// AnalyzeImportObjectStateMessage handler, so per-object states from any type reach one
		/// place.
		/// </summary>
		private void RegisterAnalyzeImportStateEvents() {
				objectRelationTypeDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				standardDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				classDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				keyLabelModelDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				classObjKeyModelDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				plantDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				identitySeperatorDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				classPropertiesDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				classRelationDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				classDesignPartKeyModelDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				techClassObjClassRelationDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				techClassArtClassRelationDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				technicalClassDefinitionDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				unitOfMeasureDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				objectConnectionDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				objectDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				objectBillOfMaterialDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				designPartDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				designPartBillOfMaterialDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				docClassDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				documentTitleDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				documentIssueDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				documentFileDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				documentStructureDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				documentObjectConnectionDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				documentDesignPartConnectionDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				technicalAttributeDefinitionDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				technicalGroupDefinitionDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				technicalGroupSpecificationDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				technicalClassTemplatesDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				technicalAttributeValueDefinitionDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				technicalAttributeValueDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				objectTechnicalSpecificationDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
				designPartTechnicalSpecificationDriver.AnalyzeImportStateMessage+=new DriverBase.AnalyzeImportStateMessageHandler(this.AnalyzeImportObjectStateMessage);
		}
		
	/// <summary>
	///		This is the one of the main methods for Import. Method populates the list of all existing business objects. 		
	///	</summary>
		public void AnalyzeImport (Hashtable  InstanceObjects) {
				// Subscription happens before the start event and the first per-type call, so
				// state messages raised during any step are already forwarded.
				RegisterAnalyzeImportStateEvents();
				// Sizes the overall progress range from the import object count and resets
				// currentValue to 1.
				OnImportAnalyzeStart ( db.CountImportObjects(jobDriver));
				// Stored before the per-type calls so that the instance data is in place when
				// analysis of the first type begins.
				instanceObjects = InstanceObjects;
				
				// The import order differs from export: Plant and Object are analyzed before the
				// configuration and class data. The set of types also differs; there are no
				// DesignObject, chars, AttributeValue or DocumentFile steps here.
				AnalyzeImportBusinessObj (AIBusinessObjectType.Plant);
				AnalyzeImportBusinessObj (AIBusinessObjectType.Object);
				AnalyzeImportBusinessObj(AIBusinessObjectType.RelationType);
				AnalyzeImportBusinessObj (AIBusinessObjectType.ConfigStandard);
				AnalyzeImportBusinessObj(AIBusinessObjectType.IDModel);
				AnalyzeImportBusinessObj (AIBusinessObjectType.IDSeparator);
				AnalyzeImportBusinessObj(AIBusinessObjectType.Class);
				AnalyzeImportBusinessObj(AIBusinessObjectType.ClassRelation);
				AnalyzeImportBusinessObj (AIBusinessObjectType.ClassProperty);
				AnalyzeImportBusinessObj(AIBusinessObjectType.ClassDesignPartKeyModel);
				AnalyzeImportBusinessObj (AIBusinessObjectType.ClassObjectKeyModel);
				AnalyzeImportBusinessObj (AIBusinessObjectType.TechnicalClass);
				// Templates read the analysed rows of the units and attributes they name.
				AnalyzeImportBusinessObj (AIBusinessObjectType.UnitOfMeasure);
				AnalyzeImportBusinessObj(AIBusinessObjectType.Attribute);
				AnalyzeImportBusinessObj(AIBusinessObjectType.Template);
				AnalyzeImportBusinessObj(AIBusinessObjectType.AttributeValueDefinition);
				AnalyzeImportBusinessObj (AIBusinessObjectType.Group);
				AnalyzeImportBusinessObj (AIBusinessObjectType.GroupSpecification);
				AnalyzeImportBusinessObj (AIBusinessObjectType.ObjectClassChars);
				AnalyzeImportBusinessObj (AIBusinessObjectType.DesignPartClassChars );
				AnalyzeImportBusinessObj (AIBusinessObjectType.DocumentClass );				
				AnalyzeImportBusinessObj(AIBusinessObjectType.DesignPart);
				AnalyzeImportBusinessObj (AIBusinessObjectType.DesignPartBOM);
				AnalyzeImportBusinessObj (AIBusinessObjectType.DesignObjectBOM);
				AnalyzeImportBusinessObj (AIBusinessObjectType.DesignObjectConn);
				AnalyzeImportBusinessObj(AIBusinessObjectType.DocumentTitle);
				AnalyzeImportBusinessObj (AIBusinessObjectType.DocumentIssue);
				AnalyzeImportBusinessObj(AIBusinessObjectType.DocumentStructure);
				AnalyzeImportBusinessObj (AIBusinessObjectType.DocumentObjectConn);
				AnalyzeImportBusinessObj (AIBusinessObjectType.DocumentDesignPartConn);
				// As in export, this is reached only when no step throws.
				OnImportAnalyzeFinnish();
		}

	/// <summary>
	///		This is the one of the main methods for Import. Method validates the selected basic data against the imported business objects. 
	///	</summary>
		public void AdditionalAnalyzeImport (Hashtable  InstanceObjects,Hashtable plantDesignBasicData,Array selectedValidations, AISchema schema) {
		
				// The overall range counts selected validations rather than business objects. For
				// example, three selected validations give a range of 1 to 3.
				OnImportAnalyzeStart ( selectedValidations.Length);

				// Both tables are stored in fields before the loop. Each is kept by reference, not
				// copied.
				instanceObjects = InstanceObjects;
				basicDataForAnalyzeImport = plantDesignBasicData;
			try{
				// Each selected entry is turned into a validation name through ToString and
				// checked against the given schema. The abort check runs before each validation,
				// including the first, so a cancellation is seen before any work on the next entry
				// starts.
				foreach(object obj in selectedValidations){
					OnCheckingAnalyzeAbort();
					ValidateBasicData(obj.ToString(),schema);
				}
			}
			catch(Exception){
				OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning ,translator.GetTermValue("TEXT_AI_ADDITIONAL_ANALYZE_FAIL"),"");
			}
				// Reached after both a normal finish and a caught failure, because the catch above
				// swallows the exception.
				OnImportAnalyzeFinnish();
		}

		/// <summary>
		/// Invokes subscribers synchronously on the calling thread with only the sender. With no
		/// subscriber it returns immediately.
		/// </summary>
		private void OnCheckingAnalyzeAbort(){
			if(this.CheckingAnalyzeAbort!=null)
				this.CheckingAnalyzeAbort(this);
		}
		/// <summary>
		/// Passes the count and business object name straight into AnalyzeExportEventArgs. Nothing
		/// is raised when there are no subscribers.
		/// </summary>
		private void OnAnalyzeExportMessage (long count, string businessObject ) {
			if (AnalyzeExportMessage != null)
				AnalyzeExportMessage(this,new AnalyzeExportEventArgs(  count,  businessObject  ));
		}
		/// <summary>
		/// Carries both the processed count and the erroneous count for a business object, in that
		/// order.
		/// </summary>
		private void OnAnalyzeImportMessage (long BOcount,long errorBOCount,string businessObject) {
				if (AnalyzeImportMessage != null)
					AnalyzeImportMessage(this,new AnalyzeImportEventArgs(BOcount,errorBOCount,  businessObject ) );
		}

		/// <summary>
		/// Argument order is state, business object, then message, matching the
		/// AnalyzeImportStateMessages constructor.
		/// </summary>
		private void OnAnalyzeImportStateMessage (AnalyzeMessageState analyzeState, string businessObject ,string message) {
				if (AnalyzeImportStateMessage != null)
					AnalyzeImportStateMessage(this,new AnalyzeImportStateMessages (analyzeState,businessObject,message));
		}
		/// <summary>
		/// Tells subscribers which business object type is being searched for existing instances,
		/// before that search runs.
		/// </summary>
		private void OnSearchingObjects(AIBusinessObjectType businessObjectType){
			if(this.SearchingObjects!=null)
				this.SearchingObjects(this,new SearchingObjectsArgs(businessObjectType));
		}

		/// <summary>
		/// The counter is reset even when no handler is set. The reported range is 1 to max; with
		/// max 3, three progress reports carry 1, 2 and 3, after which currentValue is 4.
		/// </summary>
		private void OnExportAnalyzeStart (int max)   {
			this.currentValue = 1;
			if(exportAnalyzeStartHandler !=null)
				exportAnalyzeStartHandler (this,new Weltador.Application.PlantDesign.Instance.Serialization.SerializationStartEventArgs(1,max));
		}

		/// <summary>
		/// Internal so other code in the assembly can advance the overall export progress. The
		/// post-increment means the value sent is the one before the step is counted.
		/// </summary>
		internal void OnExportAnalyzeProgress(AIBusinessObjectType businessObjectType){
			if(this.exportAnalyzeProgressHandler!=null)
				this.exportAnalyzeProgressHandler(this,new Weltador.Application.PlantDesign.Instance.Serialization.SerializationProgressEventArgs(this.currentValue++,businessObjectType));
		}
		/// <summary>
		/// Sends EventArgs.Empty, so the finish notification carries no data.
		/// </summary>
		private void OnExportAnalyzeFinnish(){
			if(this.exportAnalyzeFinnishHandler!=null)
				this.exportAnalyzeFinnishHandler(this,EventArgs.Empty);
		}

		/// <summary>
		/// Uses the same currentValue as export, so running an import analysis restarts numbering
		/// from 1 regardless of any earlier export. Unlike export start, this goes through the
		/// public ImportAnalyzeStart event.
		/// </summary>
		private void OnImportAnalyzeStart (int max) {
			this.currentValue = 1;			
			if(ImportAnalyzeStart!=null)
				ImportAnalyzeStart(this,new Weltador.Application.PlantDesign.Instance.Serialization.SerializationStartEventArgs(1,max));
		}
		/// <summary>
		/// Opens a nested range of 1 to max within the current overall step. It resets only
		/// subCurrentValue, leaving currentValue untouched.
		/// </summary>
		internal void OnSubImportAnalyzeStart ( int max) {
			this.subCurrentValue = 1;			
			if(subImportAnalyzeStartHandler!=null)
				subImportAnalyzeStartHandler(this,new Weltador.Application.PlantDesign.Instance.Serialization.SerializationStartEventArgs(1,max));
		}
		/// <summary>
		/// Post-increments currentValue. Calls made after the count given to OnImportAnalyzeStart
		/// is used up keep increasing past max.
		/// </summary>
		internal void OnImportAnalyzeProgress (AIBusinessObjectType businessObjectType) {
			if(importAnalyzeProgressHandler!=null)
				importAnalyzeProgressHandler(this,new Weltador.Application.PlantDesign.Instance.Serialization.SerializationProgressEventArgs(this.currentValue++,businessObjectType));
		}
		/// <summary>
		/// Shares subCurrentValue with OnSubSerializationRelProgress. For example, two object
		/// reports followed by one relation report carry 1, 2 and 3.
		/// </summary>
		internal void OnSubSerializationProgress (AIBusinessObjectType businessObjectType) {
			if(subSerializationProgressHandler!=null)
				subSerializationProgressHandler(this,new Weltador.Application.PlantDesign.Instance.Serialization.SerializationProgressEventArgs(this.subCurrentValue++,businessObjectType));
		}
		/// <summary>
		/// Reports progress for an additional relation, identified by name, within the nested
		/// range. It advances the same counter as object reports.
		/// </summary>
		internal void OnSubSerializationRelProgress (string additionalRel) {
			if(subSerializationRelProgressHandler!=null)
				subSerializationRelProgressHandler(this,new Weltador.Application.PlantDesign.Instance.Serialization.SerializationRelProgressEventArgs(this.subCurrentValue++,additionalRel));
		}

		/// <summary>
		/// Closes the overall import range. AnalyzeImport and AdditionalAnalyzeImport both call it
		/// last.
		/// </summary>
		private void OnImportAnalyzeFinnish(){
			if(importAnalyzeFinnishHandler!=null)
				importAnalyzeFinnishHandler(this,EventArgs.Empty);
		}
		/// <summary>
		/// Closes a nested range opened by OnSubImportAnalyzeStart. The overall counter is not
		/// changed, so overall progress continues from where it was.
		/// </summary>
		internal void OnSubImportAnalyzeFinnish(){
			if(subImportAnalyzeFinnishHandler!=null)
				subImportAnalyzeFinnishHandler(this,EventArgs.Empty);
		}			
		#endregion
	}
}
