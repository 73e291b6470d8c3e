/*
 * Moves plant-design business objects between the BusinessObjectManager and an Excel workbook
 * named after the current job. Serialize opens that workbook and maps its valid sheets by name. It
 * then reads them in a fixed dependency order into the cleared manager, turning reference cells
 * into business object IDs of objects already loaded, and it attaches rows from aggregate sheets
 * to their parents through the shared parentValues map. Deserialize goes the other way: it creates
 * a new workbook and writes one sheet per type, each placed after the sheet named in
 * previousSheetName, then saves it. Both runs report progress through start, progress and finish
 * events, one set per sheet and one per row, and both end by closing Excel through ExcelHelper.
 */
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.PluginInterfaces;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.XmlLocalization;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Weltador.Application.PlantDesign.ExcelPlugin
{
    /// <summary>
    /// Serves as both the plugin descriptor and the serializer. Serialize and Deserialize read
    /// exportPath, defaultFilePath, currentJob, translator and businessObjectManager, so those
    /// properties must be set before either method is called. The object keeps state between calls
    /// (counters, sheet map, previous sheet name, COM references), so one instance runs one
    /// Serialize or Deserialize at a time.
    /// </summary>
    public class ExcelPlugin : IBusinessObjectInstanceSerialization, IPlantDesignPlugin
    {
        #region Fields
        /// <summary>
        /// Stored and returned through the explicit IPlantDesignPlugin.Schema property. The reading
        /// and writing code takes its schema from businessObjectManager.Schema instead.
        /// </summary>
        private IAISchema schema;
        /// <summary>
        /// Serialize clears this manager and fills it from the workbook. Deserialize writes out
        /// whatever the manager holds, and every reference lookup in GetBusinessObjectID searches
        /// its current contents.
        /// </summary>
        private BusinessObjectManager businessObjectManager;
        /// <summary>
        /// Used twice when the workbook path is built, once as the folder name and once as the file
        /// base name.
        /// </summary>
        private string currentJob;
        /// <summary>
        /// Held only for the interface; neither reading nor writing uses this field.
        /// </summary>
        private string projectPath;
        /// <summary>
        /// May contain the placeholder "{ApplicationRoot}", which both Serialize and Deserialize
        /// replace with defaultFilePath before appending the job folder and file name.
        /// </summary>
        private string exportPath;
        private string defaultFilePath;
        /// <summary>
        /// Maps a sheet name to its Worksheet. Serialize rebuilds it and RetrieveWorkSheet reads
        /// it, and a missing name yields null, which the Serialize* methods treat as "nothing to
        /// read".
        /// </summary>
        private Hashtable sheets;
        /// <summary>
        /// Maps a composite parent key, with parts joined by "#AIIMEXCEL#", to the parent instance
        /// read from the current parent sheet. SerializeBusinessObject replaces it for each
        /// parent-type sheet, so an aggregate sheet must be read right after its parent sheet.
        /// </summary>
        private Hashtable parentValues;
        private ExcelHelper excelHelper;
        /// <summary>
        /// Both hold COM references that Serialize, Deserialize and Abort release explicitly with
        /// Marshal.ReleaseComObject before Excel is closed.
        /// </summary>
        private Workbook mainWorkbook;
        /// <summary>
        /// Always holds the sheet that RetrieveWorkSheet looked up last, because that method
        /// assigns this field as well as returning the sheet.
        /// </summary>
        private Worksheet mainWorkSheet;
        private LocalizeEngine translator;
        /// <summary>
        /// Sheet-level progress value for Serialize. It advances once for each sheet that exists in
        /// the workbook, including header-only sheets, and is reset to 1 at the start of each run.
        /// </summary>
        private int iCounter = 1;
        /// <summary>
        /// Sheet-level progress value for Deserialize. It advances only for types that hold
        /// instances, so it can end below the maximum sent in the start event.
        /// </summary>
        private int iDeserializeCounter = 1;
        /// <summary>
        /// Name of the sheet created last. Each new sheet is inserted after it, so the order of the
        /// create calls decides the tab order of the exported workbook.
        /// </summary>
        private string previousSheetName = "";
        #endregion
        #region Constructor
        public ExcelPlugin()
        {
        }
        #endregion
        #region Events

        /// <summary>
        /// Backing delegate for SerializationStart. It is raised once per Serialize or Deserialize
        /// run, with the range of sheet steps.
        /// </summary>
        private SerializationStartHandler SerializationStartEvt;
        public event SerializationStartHandler SerializationStart
        {
            // Lock-free add: combines the new handler with a snapshot of the field and publishes
            // the result with Interlocked.CompareExchange. If another thread changed the field in
            // between, the returned value differs from the snapshot and the loop retries with the
            // newer list.
            add
            {
                SerializationStartHandler expected;
                SerializationStartHandler current = this.SerializationStartEvt;
                do
                {
                    expected = current;
                    SerializationStartHandler updated = (SerializationStartHandler)System.Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SerializationStartEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
            // Same retry loop for removal. Delegate.Remove returns the list unchanged when the
            // handler is not in it, so removing an unknown handler has no effect.
            remove
            {
                SerializationStartHandler expected;
                SerializationStartHandler current = this.SerializationStartEvt;
                do
                {
                    expected = current;
                    SerializationStartHandler updated = (SerializationStartHandler)System.Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SerializationStartEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
        }

        /// <summary>
        /// Writes the start message to the log even when no handler is attached. min and max give
        /// the range that later SerializationProgress values fall into.
        /// </summary>
        private void OnSerializationStart(int min, int max)
        {
            LogManager.Instance().LogInformation(translator.LoadString("TEXT_LOG_PLUGIN_SERIALIZE_STARTED"));
            if (SerializationStartEvt != null)
            {
                SerializationStartEvt(this, new SerializationStartEventArgs(min, max));
            }
        }

        /// <summary>
        /// Raised once per sheet handled, carrying the sheet counter and the business object type.
        /// Its add and remove accessors use the same CompareExchange loop as SerializationStart.
        /// </summary>
        private SerializationProgressHandler SerializationProgressEvt;
        public event SerializationProgressHandler SerializationProgress
        {
            add
            {
                SerializationProgressHandler expected;
                SerializationProgressHandler current = this.SerializationProgressEvt;
                do
                {
                    expected = current;
                    SerializationProgressHandler updated = (SerializationProgressHandler)System.Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SerializationProgressEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
            remove
            {
                SerializationProgressHandler expected;
                SerializationProgressHandler current = this.SerializationProgressEvt;
                do
                {
                    expected = current;
                    SerializationProgressHandler updated = (SerializationProgressHandler)System.Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SerializationProgressEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
        }

        /// <summary>
        /// Builds a readable type name for the log before raising the event. For example, for
        /// ObjectFunction it looks up "AIBOType.ObjectFunction" first, and only if that gives an
        /// empty string does it try "AIBORType.ObjectFunction", the key used for relation types.
        /// </summary>
        private void OnSerializationProgress(int currentValue, AIBusinessObjectType businessObjectType)
        {
            string sTypeTrans = translator.GetTermValue("AIBOType." + businessObjectType.ToString());
            if (sTypeTrans.Equals(""))
                sTypeTrans = translator.GetTermValue("AIBORType." + businessObjectType.ToString());
            LogManager.Instance().LogInformation(translator.LoadString("TEXT_LOG_SERIALIZING") + sTypeTrans);
            if (SerializationProgressEvt != null)
            {
                SerializationProgressEvt(this, new SerializationProgressEventArgs(currentValue, businessObjectType));
            }
        }

        /// <summary>
        /// Raised at the end of each Serialize and Deserialize run, after Excel has been closed,
        /// even when the workbook could not be opened or created.
        /// </summary>
        private System.EventHandler SerializationFinnishEvt;
        public event System.EventHandler SerializationFinnish
        {
            add
            {
                System.EventHandler expected;
                System.EventHandler current = this.SerializationFinnishEvt;
                do
                {
                    expected = current;
                    System.EventHandler updated = (System.EventHandler)System.Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SerializationFinnishEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
            remove
            {
                System.EventHandler expected;
                System.EventHandler current = this.SerializationFinnishEvt;
                do
                {
                    expected = current;
                    System.EventHandler updated = (System.EventHandler)System.Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SerializationFinnishEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
        }

        /// <summary>
        /// Logs the end of the run, then notifies any subscribers with empty event args.
        /// </summary>
        private void OnSerializationFinnish()
        {
            LogManager.Instance().LogInformation(translator.LoadString("TEXT_LOG_PLUGIN_SERIALIZE_END"));
            if (SerializationFinnishEvt != null)
            {
                SerializationFinnishEvt(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Row-level counterpart of SerializationStart. It opens a nested progress range for the
        /// rows of one sheet, or for the instances of one type.
        /// </summary>
        private SerializationStartHandler SubSerializationStartEvt;
        public event SerializationStartHandler SubSerializationStart
        {
            add
            {
                SerializationStartHandler expected;
                SerializationStartHandler current = this.SubSerializationStartEvt;
                do
                {
                    expected = current;
                    SerializationStartHandler updated = (SerializationStartHandler)System.Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SubSerializationStartEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
            remove
            {
                SerializationStartHandler expected;
                SerializationStartHandler current = this.SubSerializationStartEvt;
                do
                {
                    expected = current;
                    SerializationStartHandler updated = (SerializationStartHandler)System.Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SubSerializationStartEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
        }

        /// <summary>
        /// Unlike the top-level events, the three sub-events write nothing to the log, since they
        /// fire once per row and the log would fill with one line per row.
        /// </summary>
        private void OnSubSerializationStart(int min, int max)
        {
            if (SubSerializationStartEvt != null)
            {
                SubSerializationStartEvt(this, new SerializationStartEventArgs(min, max));
            }
        }

        /// <summary>
        /// Raised once for each row read or instance written within the current sub range.
        /// </summary>
        private SerializationProgressHandler SubSerializationProgressEvt;
        public event SerializationProgressHandler SubSerializationProgress
        {
            add
            {
                SerializationProgressHandler expected;
                SerializationProgressHandler current = this.SubSerializationProgressEvt;
                do
                {
                    expected = current;
                    SerializationProgressHandler updated = (SerializationProgressHandler)System.Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SubSerializationProgressEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
            remove
            {
                SerializationProgressHandler expected;
                SerializationProgressHandler current = this.SubSerializationProgressEvt;
                do
                {
                    expected = current;
                    SerializationProgressHandler updated = (SerializationProgressHandler)System.Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SubSerializationProgressEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
        }

        private void OnSubSerializationProgress(int currentValue, AIBusinessObjectType businessObjectType)
        {
            if (SubSerializationProgressEvt != null)
            {
                SubSerializationProgressEvt(this, new SerializationProgressEventArgs(currentValue, businessObjectType));
            }
        }

        /// <summary>
        /// Closes the current row-level range. Each OnSubSerializationStart call in this class is
        /// paired with one OnSubSerializationFinnish on its normal path.
        /// </summary>
        private System.EventHandler SubSerializationFinnishEvt;
        public event System.EventHandler SubSerializationFinnish
        {
            add
            {
                System.EventHandler expected;
                System.EventHandler current = this.SubSerializationFinnishEvt;
                do
                {
                    expected = current;
                    System.EventHandler updated = (System.EventHandler)System.Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SubSerializationFinnishEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
            remove
            {
                System.EventHandler expected;
                System.EventHandler current = this.SubSerializationFinnishEvt;
                do
                {
                    expected = current;
                    System.EventHandler updated = (System.EventHandler)System.Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SubSerializationFinnishEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
        }

        private void OnSubSerializationFinnish()
        {
            if (SubSerializationFinnishEvt != null)
            {
                SubSerializationFinnishEvt(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Subscribers are stored through the same CompareExchange loop. None of the methods here
        /// raise it; messages about rows go to the log through OnSerializationInfoMessage instead.
        /// </summary>
        private System.EventHandler SerializationMessageEvt;
        public event System.EventHandler SerializationMessage
        {
            add
            {
                System.EventHandler expected;
                System.EventHandler current = this.SerializationMessageEvt;
                do
                {
                    expected = current;
                    System.EventHandler updated = (System.EventHandler)System.Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SerializationMessageEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
            remove
            {
                System.EventHandler expected;
                System.EventHandler current = this.SerializationMessageEvt;
                do
                {
                    expected = current;
                    System.EventHandler updated = (System.EventHandler)System.Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.SerializationMessageEvt, updated, expected);
                }
                while ((object)current != (object)expected);
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Logs a failure for incoming data. The entry joins the translated data-format caption
        /// with the translated "AIBOType.&lt;businessObject&gt;" term, and message is passed as the
        /// detail text.
        /// </summary>
        public void OnSerializationInfoMessage(string businessObject, string message)
        {
            Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance().LogError(LogFlow.Incoming, LogType.Failure, translator.LoadString("TEXT_LOG_PLUGIN_DATAFORMAT") + " " + Translator.LoadString("AIBOType." + businessObject), message);
        }

        /// <summary>
        /// Formats the "required value missing" message. For example, type "Object", property
        /// "KeyA01" and row "7" look up the term "Object.KeyA01" and pass it with "7" as arguments
        /// to the TEXT_LOG_PLUGIN_DATAFORMATMSG string.
        /// </summary>
        private void SendSerializationMessage(string businessObject, string propertyName, string rowNumber)
        {
            OnSerializationInfoMessage(businessObject, translator.LoadString("TEXT_LOG_PLUGIN_DATAFORMATMSG", Translator.LoadString(businessObject + "." + propertyName), rowNumber));
        }
        #endregion
        #region IPlantDesignPlugin Members

        /// <summary>
        /// Fixed identification values that the plugin reports to the host through
        /// IPlantDesignPlugin.
        /// </summary>
        public string PluginProductVersion
        {
            get { return "1.0"; }
        }

        public string PluginProductName
        {
            get { return "Basic for Microsoft Excel"; }
        }

        public string PluginCompanyName
        {
            get { return "WELTADOR"; }
        }

        /// <summary>
        /// Explicit interface implementation, so the schema is reachable only through an
        /// IPlantDesignPlugin reference and not through ExcelPlugin itself.
        /// </summary>
        IAISchema IPlantDesignPlugin.Schema
        {
            get
            {
                return schema;
            }
            set
            {
                schema = value;
            }
        }

        #endregion
        #region IBusinessObjectInstanceSerialization Members

        /// <summary>
        /// Plain pass-through properties for the IBusinessObjectInstanceSerialization settings.
        /// Serialize and Deserialize read their backing fields directly when building paths.
        /// </summary>
        public string ProjectPath
        {
            get
            {
                return projectPath;
            }
            set
            {
                projectPath = value;
            }
        }

        public string ExportPath
        {
            get
            {
                return exportPath;
            }
            set
            {
                exportPath = value;
            }
        }

        public string DefaultFilePath
        {
            get
            {
                return defaultFilePath;
            }
            set
            {
                defaultFilePath = value;
            }
        }

        public string CurrentJob
        {
            get
            {
                return currentJob;
            }
            set
            {
                currentJob = value;
            }
        }

        /// <summary>
        /// Returns and sets the same translator field that the logging and message methods use, so
        /// setting it changes every localized text this class produces.
        /// </summary>
        public LocalizeEngine Translator
        {
            get
            {
                return translator;
            }
            set
            {
                translator = value;
            }
        }

        /// <summary>
        /// The manager that Serialize fills and Deserialize writes out. It must be set before
        /// either call.
        /// </summary>
        public BusinessObjectManager BusinessObjectManager
        {
            get
            {
                return businessObjectManager;
            }
            set
            {
                businessObjectManager = value;
            }
        }

        /// <summary>
        /// Reads the job workbook into the manager. It opens the workbook, collects its valid
        /// sheets by name, then reads each known sheet in a fixed order. A sheet is read only after
        /// the sheets whose objects its reference cells point to, and many reads are skipped when
        /// the sheet they depend on produced no objects.
        /// </summary>
        public void Serialize()
        {
            // A new helper for each run, so the Excel instance opened here is the one that
            // CloseExcel shuts at the end.
            excelHelper = new ExcelHelper();
            // Builds the path from the export folder. For example, exportPath
            // "{ApplicationRoot}\Export", defaultFilePath "C:\Data" and job "J1" give
            // "C:\Data\Export\J1\J1.xls".
            mainWorkbook = excelHelper.OpenWorkbook(exportPath.Replace("{ApplicationRoot}", defaultFilePath) + @"\" + currentJob + @"\" + currentJob + ".xls");

            // Runs before the null check, so the manager is emptied even when the workbook fails
            // to open, and the import replaces the old contents rather than adding to them.
            businessObjectManager.ClearContent();

            if (mainWorkbook != null)
            {
                bool bStandardBusinessObjectsFound = false;
                bool bUnitOfMeasureBusinessObjectFound = false;
                bool bObjectBusinessObjectFound = false;
                bool bDesignPartBusinessObjectFound = false;
                bool bDocumentIssueBusinessObjectFound = false;

                if (mainWorkbook == null)
                    return;
                // Reset so that SerializationProgress values start at 1 for each import.
                iCounter = 1;
                // The number of sheets becomes the maximum of the top-level range. Sheets that
                // ValidAIIMSheet rejects still count here, so progress may not reach the maximum.
                int iNoOfSheets = excelHelper.GetValidNumberOfSheetsInWorkBook(mainWorkbook);
                OnSerializationStart(0, iNoOfSheets);
                sheets = new Hashtable();
                // Excel sheet indexes are 1-based, hence kk + 1.
                for (int kk = 0; kk < iNoOfSheets; kk++)
                {
                    mainWorkSheet = excelHelper.GetWorkSheet(mainWorkbook, (kk + 1));
                    if (excelHelper.ValidAIIMSheet(mainWorkSheet))
                    {
                        // Excel requires sheet names to be unique within a workbook, so
                        // Hashtable.Add sees no duplicate keys here.
                        sheets.Add(excelHelper.GetSheetName(mainWorkSheet), mainWorkSheet);
                    }                    
                }

                // Read first because ClassRelation and ObjectConnection look up their RelationType
                // values among ObjectRelationType instances.
                SerializeBusinessObject(excelHelper, RetrieveWorkSheet("ObjectRelationType"));
                // Class, KeyLabelModel, IdentitySeparator and the key models take their Standard
                // reference from the first Standard instance, so they are read only when the
                // Standard sheet produced objects.
                bStandardBusinessObjectsFound = SerializeBusinessObject(excelHelper, RetrieveWorkSheet("Standard"));
                if (bStandardBusinessObjectsFound)
                {
                    if (SerializeBusinessObject(excelHelper, RetrieveWorkSheet("Class")))
                    {
                        // ClassParent, ClassRelation and ClassProperty look up class codes among
                        // Class instances, so they run only after the Class sheet yielded objects.
                        SerializeBusinessObjectRelation(excelHelper, RetrieveWorkSheet("ClassParent"));
                        SerializeBusinessObject(excelHelper, RetrieveWorkSheet("ClassRelation"));
                        SerializeBusinessObject(excelHelper, RetrieveWorkSheet("ClassProperty"));
                    }
                    // ClassObjectKeyModel and ClassDesignPartKeyModel look up KeyLabelModel by its
                    // Name, so they depend on this sheet.
                    if (SerializeBusinessObject(excelHelper, RetrieveWorkSheet("KeyLabelModel")))
                    {
                        SerializeBusinessObject(excelHelper, RetrieveWorkSheet("ClassObjectKeyModel"));
                        SerializeBusinessObject(excelHelper, RetrieveWorkSheet("ClassDesignPartKeyModel"));
                    }
                    SerializeBusinessObject(excelHelper, RetrieveWorkSheet("IdentitySeparator"));
                }
                bUnitOfMeasureBusinessObjectFound = SerializeBusinessObject(excelHelper, RetrieveWorkSheet("UnitOfMeasure"));
                if (bUnitOfMeasureBusinessObjectFound)
                {
                    // BaseUnit relations look up UnitOfMeasure instances by Code.
                    SerializeBusinessObjectRelation(excelHelper, RetrieveWorkSheet("BaseUnit"));
                }
                // Read before the templates and group definitions, because their Attribute cells
                // are looked up among TechnicalAttributeDefinition instances.
                SerializeBusinessObject(excelHelper, RetrieveWorkSheet("TechnicalAttributeDefinition"));
                if (SerializeBusinessObject(excelHelper, RetrieveWorkSheet("TechnicalClassDefinition")))
                {
                    // The template sheet fills parentValues with keys of the form
                    // Class#AIIMEXCEL#Attribute. The TechnicalAttributeValue sheet is read right
                    // away, so its rows are grouped under those template instances before another
                    // parent sheet replaces the map.
                    if (SerializeBusinessObject(excelHelper, RetrieveWorkSheet("TechnicalClassTemplate")))
                    {
                        SerializeBusinessObjectAggregate(excelHelper, AIBusinessObjectType.TechnicalAttributeValueDefinition, RetrieveWorkSheet("TechnicalAttributeValue"), new ArrayList(new string[] { "Class", "Attribute" }));
                    }
                    // Same pairing for groups. The parent key is Class#AIIMEXCEL#Name, and the
                    // child sheet's Class and Name columns must produce the same string.
                    if (SerializeBusinessObject(excelHelper, RetrieveWorkSheet("TechnicalGroupDefinition")))
                    {
                        SerializeBusinessObjectAggregate(excelHelper, AIBusinessObjectType.TechnicalGroupSpecification, RetrieveWorkSheet("TechnicalGroupSpecification"), new ArrayList(new string[] { "Class", "Name" }));
                    }
                }
                if (bStandardBusinessObjectsFound)
                {
                    // Both sheets look up TechnicalClass among TechnicalClassDefinition instances
                    // and Class among Class instances.
                    SerializeBusinessObject(excelHelper, RetrieveWorkSheet("TechnicalClassObject"));
                    SerializeBusinessObject(excelHelper, RetrieveWorkSheet("TechnicalClassDesignPart"));
                }
                SerializeBusinessObject(excelHelper, RetrieveWorkSheet("DocumentClass"));
                // DesignPartBillOfMaterial, DesignPartTechSpec and the ObjectDesignPart targets
                // look up DesignPart instances by KeyA.
                bDesignPartBusinessObjectFound = SerializeBusinessObject(excelHelper, RetrieveWorkSheet("DesignPart"));
                if (bDesignPartBusinessObjectFound)
                {
                    SerializeBusinessObject(excelHelper, RetrieveWorkSheet("DesignPartBillOfMaterial"));
                    // The DesignPartSpecification rows are grouped by
                    // DesignPart#AIIMEXCEL#TechnicalClass and attached to the DesignPartTechSpec
                    // instances read just before.
                    if (SerializeBusinessObject(excelHelper, RetrieveWorkSheet("DesignPartTechSpec")))
                    {
                        SerializeBusinessObjectAggregate(excelHelper, AIBusinessObjectType.TechnicalAttributeValue, RetrieveWorkSheet("DesignPartSpecification"), new ArrayList(new string[] { "DesignPart", "TechnicalClass" }));
                    }
                }
                // Read before Object, since each Object's Plant reference takes the first Plant
                // instance.
                SerializeBusinessObject(excelHelper, RetrieveWorkSheet("Plant"));
                // Every Object* relation, the bill of material, connections and tech specs look up
                // objects by KeyA, so they depend on this sheet.
                bObjectBusinessObjectFound = SerializeBusinessObject(excelHelper, RetrieveWorkSheet("Object"));
                if (bObjectBusinessObjectFound)
                {
                    SerializeBusinessObjectRelation(excelHelper, RetrieveWorkSheet("ObjectFunction"));
                    SerializeBusinessObjectRelation(excelHelper, RetrieveWorkSheet("ObjectLocation"));
                    SerializeBusinessObjectRelation(excelHelper, RetrieveWorkSheet("ObjectProcess"));
                    SerializeBusinessObjectRelation(excelHelper, RetrieveWorkSheet("ObjectDesignPart"));
                    SerializeBusinessObjectRelation(excelHelper, RetrieveWorkSheet("ObjectFrom"));
                    SerializeBusinessObjectRelation(excelHelper, RetrieveWorkSheet("ObjectTo"));
                    SerializeBusinessObjectRelation(excelHelper, RetrieveWorkSheet("ObjectLoop"));
                    SerializeBusinessObjectRelation(excelHelper, RetrieveWorkSheet("ObjectPipe"));
                    SerializeBusinessObject(excelHelper, RetrieveWorkSheet("ObjectBillOfMaterial"));
                    SerializeBusinessObject(excelHelper, RetrieveWorkSheet("ObjectConnection"));
                    if (SerializeBusinessObject(excelHelper, RetrieveWorkSheet("ObjectTechSpec")))
                    {
                        SerializeBusinessObjectAggregate(excelHelper, AIBusinessObjectType.TechnicalAttributeValue, RetrieveWorkSheet("ObjectSpecification"), new ArrayList(new string[] { "Object", "TechnicalClass" }));
                    }
                }
                // DocumentIssue is read only after DocumentTitle has produced objects. Its Files
                // rows are attached using the four-part key Class#Number#Sheet#Revision, with
                // "#AIIMEXCEL#" between the parts.
                if (SerializeBusinessObject(excelHelper, RetrieveWorkSheet("DocumentTitle")))
                {
                    bDocumentIssueBusinessObjectFound = SerializeBusinessObject(excelHelper, RetrieveWorkSheet("DocumentIssue"));
                    if (bDocumentIssueBusinessObjectFound)
                    {
                        SerializeBusinessObjectAggregate(excelHelper, AIBusinessObjectType.DocumentFile, RetrieveWorkSheet("Files"), new ArrayList(new string[] { "Class", "Number", "Sheet", "Revision" }));
                    }
                    SerializeBusinessObject(excelHelper, RetrieveWorkSheet("DocumentStructure"));
                }
                // Connections can look up either Object or DocumentIssue instances, so either one
                // having produced objects is enough to read the sheet.
                if (bObjectBusinessObjectFound || bDocumentIssueBusinessObjectFound)
                {
                    SerializeBusinessObject(excelHelper, RetrieveWorkSheet("DocumentObjectConnection"));
                }

                if (bDesignPartBusinessObjectFound || bDocumentIssueBusinessObjectFound)
                {
                    SerializeBusinessObject(excelHelper, RetrieveWorkSheet("DocumentDesignPartConnection"));
                }
            }
            else
            {
                // Shown when OpenWorkbook returned null. The run still goes on to release, close
                // and raise the finish event.
                MessageBox.Show(translator.LoadString("TEXT_NO_PLUGIN"), translator.LoadString("TEXT_NO_PLUGIN_CAP"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // mainWorkSheet holds the last sheet looked up, and mainWorkbook the opened workbook;
            // both COM references are released before Excel is closed.
            if (mainWorkSheet != null)
                Marshal.ReleaseComObject(mainWorkSheet);
            if (mainWorkbook != null)
                Marshal.ReleaseComObject(mainWorkbook);

            // An exception from closing Excel is shown in a message box with its inner message, so
            // the finish event below still fires.
            try
            {
                excelHelper.CloseExcel();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message.ToString() + "    -    " + (e.InnerException != null ? e.InnerException.Message.ToString() : ""));
            }

            OnSerializationFinnish();
        }

        /// <summary>
        /// Writes the manager's contents into a new workbook at the same path that Serialize reads.
        /// Each type gets a sheet, even when it has no instances, and aggregate parents also get a
        /// child sheet for their collections. The workbook is then saved and Excel closed.
        /// </summary>
        public void Deserialize()
        {
            AIBusinessObjectType[] AIBusinessObjectTypes = businessObjectManager.BusinessObjects.BusinessObjectTypes;
            AIBusinessObjectType[] AIBusinessObjectRelationTypes = businessObjectManager.BusinessObjectRelations.BusinessObjectTypes;
            // The top-level range spans all object and relation types in the manager. Only types
            // with instances advance the counter, so the final value can stay below this maximum.
            int iNoOfSheets = AIBusinessObjectTypes.Length;

            int iNoOfRelSheets = AIBusinessObjectRelationTypes.Length;

            iDeserializeCounter = 1;
            // Cleared for each export, so the chain of sheet placement does not carry over a name
            // from an earlier run.
            previousSheetName = "";
            OnSerializationStart(0, iNoOfSheets + iNoOfRelSheets);
            excelHelper = new ExcelHelper();
            // Same folder rule as Serialize, ending with a backslash so the file name can be
            // appended. For example, "C:\Data\Export\J1\" and then "J1.xls".
            string filepath = exportPath.Replace("{ApplicationRoot}", defaultFilePath) + "\\" + currentJob + "\\";
            mainWorkbook = excelHelper.NewWorkbook(filepath + currentJob + ".xls");
            // When the workbook could not be created, no sheets are written, but Excel is still
            // closed and the finish event still fires.
            if (mainWorkbook != null)
            {
                // Each call places its sheet after the one written just before, so this sequence
                // is the tab order of the exported file. Aggregate child sheets such as
                // ObjectSpecification land right after their parent sheet.
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.Object, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.ObjectTechnicalSpecification, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.DesignPart, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.DesignPartTechnicalSpecification, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.DocumentTitle, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.DocumentIssue, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.DocumentObjectConnection, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.DocumentDesignPartConnection, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.DocumentStructure, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.ObjectBillOfMaterial, mainWorkbook);

                // Relation sheets are written between object sheets, so they appear at these
                // positions in the tab order.
                DeserializeBusinessObjectRelation(excelHelper, AIBusinessObjectType.ObjectFunction, mainWorkbook);
                DeserializeBusinessObjectRelation(excelHelper, AIBusinessObjectType.ObjectLocation, mainWorkbook);
                DeserializeBusinessObjectRelation(excelHelper, AIBusinessObjectType.ObjectDesignPart, mainWorkbook);
                DeserializeBusinessObjectRelation(excelHelper, AIBusinessObjectType.ObjectPipe, mainWorkbook);
                DeserializeBusinessObjectRelation(excelHelper, AIBusinessObjectType.ObjectProcess, mainWorkbook);
                DeserializeBusinessObjectRelation(excelHelper, AIBusinessObjectType.ObjectLoop, mainWorkbook);
                DeserializeBusinessObjectRelation(excelHelper, AIBusinessObjectType.ObjectTo, mainWorkbook);
                DeserializeBusinessObjectRelation(excelHelper, AIBusinessObjectType.ObjectFrom, mainWorkbook);

                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.ObjectConnection, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.DesignPartBillOfMaterial, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.DocumentClass, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.Standard, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.Plant, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.Class, mainWorkbook);

                DeserializeBusinessObjectRelation(excelHelper, AIBusinessObjectType.ClassParent, mainWorkbook);

                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.ClassProperty, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.ObjectRelationType, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.ClassRelation, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.KeyLabelModel, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.ClassObjectKeyModel, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.ClassDesignPartKeyModel, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.IdentitySeparator, mainWorkbook);

                DeserializeBusinessObjectRelation(excelHelper, AIBusinessObjectType.BaseUnit, mainWorkbook);

                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.UnitOfMeasure, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.TechnicalAttributeDefinition, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.TechnicalClassDefinition, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.TechnicalClassTemplate, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.TechnicalGroupDefinition, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.TechnicalClassObjectClassRelation, mainWorkbook);
                DeserializeBusinessObject(excelHelper, AIBusinessObjectType.TechnicalClassDesignPartClassRelation, mainWorkbook);

                // Saved under the same name that NewWorkbook was given, then the workbook COM
                // reference is released before Excel is closed.
                excelHelper.SaveWorkbook(mainWorkbook, filepath + currentJob + ".xls");
                Marshal.ReleaseComObject(mainWorkbook);
            }
            try
            {
                excelHelper.AllowAIIMExcelAppToOpen(true);
                excelHelper.CloseExcel();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message.ToString() + "    -    " + (e.InnerException != null ? e.InnerException.Message.ToString() : ""));
            }

            OnSerializationFinnish();
        }

        /// <summary>
        /// Writes one object type to its own sheet. The manager returns null for a type with no
        /// instances; a sheet with only the header row is still created, and the progress counter
        /// moves only when instances exist.
        /// </summary>
        private bool DeserializeBusinessObject(ExcelHelper excelHelper, AIBusinessObjectType boType, Workbook workBook)
        {
            BusinessObjectInstance[] BusinessObjectInstances = businessObjectManager.BusinessObjects[boType];
            if (BusinessObjectInstances != null)
                OnSerializationProgress(iDeserializeCounter++, boType);

            // GetNewSheetName gives the short names, such as "ObjectTechSpec", that
            // GetBusinessObjectType maps back on import. The last argument marks the type as an
            // object rather than a relation for the schema lookup.
            CreateBusinessObjectSheet(excelHelper, workBook, GetNewSheetName(boType), previousSheetName, boType, BusinessObjectInstances, true, true);
            return true;
        }

        /// <summary>
        /// Relation counterpart of DeserializeBusinessObject. It takes instances and schema from
        /// the relation collections and always returns true.
        /// </summary>
        private bool DeserializeBusinessObjectRelation(ExcelHelper excelHelper, AIBusinessObjectType borType, Workbook workBook)
        {
            BusinessObjectRelationInstance[] BusinessObjectRelationInstances = businessObjectManager.BusinessObjectRelations[borType];
            if (BusinessObjectRelationInstances != null)
                OnSerializationProgress(iDeserializeCounter++, borType);

            // For relation types GetNewSheetName falls through to the default case, so the sheet
            // name and the name stored in previousSheetName are the same enum string.
            CreateBusinessObjectSheet(excelHelper, workBook, borType.ToString(), previousSheetName, borType, BusinessObjectRelationInstances, true, false);
            previousSheetName = GetNewSheetName(borType);
            return true;
        }

        /// <summary>
        /// Creates a sheet, writes its header row from the schema, then one row per instance, and
        /// for aggregate parent types adds the child sheet right after it. It returns the sheet, or
        /// null when instances is null. MainLevel decides whether per-instance sub-progress events
        /// are raised.
        /// </summary>
        private Worksheet CreateBusinessObjectSheet(ExcelHelper excelHelper, Workbook workbook, string Name, string afterSheetName, AIBusinessObjectType Type, BusinessObjectInstance[] instances, bool MainLevel, bool isBusinessObject)
        {
            Worksheet workSheet = excelHelper.NewWorksheet(workbook, Name, afterSheetName);

            // The type is looked up in the object schema first, and replaced by the relation
            // schema entry when isBusinessObject is false.
            AIBusinessObject businessObject = businessObjectManager.Schema.BusinessObjects[Type];
            if (!isBusinessObject)
                businessObject = businessObjectManager.Schema.BusinessObjectRelations[Type];

            int iCol = 1;
            if (businessObject is AIBusinessObjectRelation)
            {
                // A relation sheet gets one header per relation point, each marked with "*" as
                // required. Relation properties get no header column here.
                foreach (AIBusinessObjectRelationPoint stepNameType in (businessObject as AIBusinessObjectRelation).RelationPoints)
                {
                    excelHelper.SetColumnFormat(workSheet, iCol);
                    excelHelper.SetCellValue(workSheet, stepNameType.Name + "*", 1, iCol);
                    excelHelper.SetFontForHeading(workSheet, stepNameType.Name, 1, iCol);
                    iCol++;
                }
            }
            else
            {
                foreach (AIProperty property in businessObject.Properties)
                {
                    // For aggregate parent types the collection property is left out of the header
                    // because CreateSheetForAggregate writes its children to a separate sheet. For
                    // example, TechnicalClassTemplate omits TechnicalAttributeValueDefinitions.
                    switch (Type)
                    {
                        case AIBusinessObjectType.TechnicalClassTemplate:
                            if (!property.Name.Equals("TechnicalAttributeValueDefinitions"))
                                iCol = SetColumnHeader(excelHelper, workSheet, Type, property, iCol);
                            break;
                        case AIBusinessObjectType.TechnicalGroupDefinition:
                            if (!property.Name.Equals("TechnicalGroupSpecifications"))
                                iCol = SetColumnHeader(excelHelper, workSheet, Type, property, iCol);
                            break;
                        case AIBusinessObjectType.ObjectTechnicalSpecification:
                            if (!property.Name.Equals("TechnicalAttributeValues"))
                                iCol = SetColumnHeader(excelHelper, workSheet, Type, property, iCol);
                            break;
                        case AIBusinessObjectType.DesignPartTechnicalSpecification:
                            if (!property.Name.Equals("TechnicalAttributeValues"))
                                iCol = SetColumnHeader(excelHelper, workSheet, Type, property, iCol);
                            break;
                        case AIBusinessObjectType.DocumentIssue:
                            if (!property.Name.Equals("Files"))
                                iCol = SetColumnHeader(excelHelper, workSheet, Type, property, iCol);
                            break;
                        case AIBusinessObjectType.DocumentSpecification:
                            if (!property.Name.Equals("TechnicalAttributeValues"))
                                iCol = SetColumnHeader(excelHelper, workSheet, Type, property, iCol);
                            break;
                        default:
                            iCol = SetColumnHeader(excelHelper, workSheet, Type, property, iCol);
                            break;
                    }
                }
            }
            // Set before any child sheet is created, so CreateSheetForAggregate places the child
            // sheet right after this one.
            previousSheetName = Name;
            // With no instances the sheet keeps just its header. Aggregate parents still get their
            // child sheet, which also receives only a header because instances is null.
            if (instances == null)
            {
                excelHelper.SetColumnWidth(workSheet);
                if ((Type.Equals(AIBusinessObjectType.TechnicalGroupDefinition) || Type.Equals(AIBusinessObjectType.TechnicalClassTemplate)
                    || Type.Equals(AIBusinessObjectType.ObjectTechnicalSpecification) || Type.Equals(AIBusinessObjectType.DesignPartTechnicalSpecification) || Type.Equals(AIBusinessObjectType.DocumentIssue))
                    || (Type.Equals(AIBusinessObjectType.DocumentSpecification)))
                    CreateSheetForAggregate(excelHelper, workbook, Type, instances);
                return null;
            }

            // Local counter for row-level progress, separate from the iCounter field used for
            // sheets.
            int iCounter = 1;

            if (MainLevel)
                OnSubSerializationStart(0, instances.Length);

            // Row 1 is the header, so instance iInst goes to row iInst + 2. For example, the third
            // instance (iInst 2) is written to row 4.
            for (int iInst = 0; iInst < instances.Length; iInst++)
            {
                if (MainLevel)
                    OnSubSerializationProgress(iCounter++, Type);

                CreateBusinessObjectRow(excelHelper, workSheet, instances[iInst], (iInst + 2));
            }

            if (MainLevel)
                OnSubSerializationFinnish();

            // The child sheet is written after the parent's rows, and it reads each parent's
            // collection property again to fill its rows.
            if (Type.Equals(AIBusinessObjectType.TechnicalGroupDefinition) || Type.Equals(AIBusinessObjectType.TechnicalClassTemplate) || Type.Equals(AIBusinessObjectType.ObjectTechnicalSpecification)
                || Type.Equals(AIBusinessObjectType.DesignPartTechnicalSpecification) || Type.Equals(AIBusinessObjectType.DocumentIssue) || Type.Equals(AIBusinessObjectType.DocumentSpecification))
                CreateSheetForAggregate(excelHelper, workbook, Type, instances);

            excelHelper.SetAutoFilter(workSheet);
            excelHelper.SetColumnWidth(workSheet);
            return workSheet;
        }

        /// <summary>
        /// Writes one instance into row iRow. For a relation, columns 1 and 2 hold the friendly
        /// names of Source and Target. Property values follow from the next column in property
        /// order, and a property holding a child collection gets no cell.
        /// </summary>
        private void CreateBusinessObjectRow(ExcelHelper excelHelper, Worksheet worksheet, BusinessObjectInstance instance, int iRow)
        {
            int iCol = 1;
            if (instance is BusinessObjectRelationInstance)
            {
                // GetUserFriendlyNameWithNotFoundBO resolves the stored reference to a display
                // value through the manager.
                excelHelper.SetCellValue(worksheet, (instance as BusinessObjectRelationInstance).Source.GetUserFriendlyNameWithNotFoundBO(businessObjectManager), iRow, iCol);
                iCol++;
                excelHelper.SetCellValue(worksheet, (instance as BusinessObjectRelationInstance).Target.GetUserFriendlyNameWithNotFoundBO(businessObjectManager), iRow, iCol);
                iCol++;

            }
            foreach (BusinessObjectPropertyInstance property in instance.Properties)
            {
                if (!property.Property.IsArray)
                {
                    excelHelper.SetCellValue(worksheet, property.GetUserFriendlyName(businessObjectManager), iRow, iCol);
                    iCol++;
                }
                else
                {
                    // An array property whose value is a BusinessObjectInstanceCollection is
                    // skipped, because such children go to their own aggregate sheet. Other array
                    // values are written as text.
                    if (!(property.Value is BusinessObjectInstanceCollection))
                    {
                        excelHelper.SetCellValue(worksheet, property.GetUserFriendlyName(businessObjectManager), iRow, iCol);
                        iCol++;
                    }
                }

            }
        }

        /// <summary>
        /// Builds the child sheet for one aggregate parent type. Each child row starts with the
        /// parent's key columns, so Serialize can regroup the children later. For types with
        /// TechnicalAttributeValue children, a Description column can be inserted at column 4.
        /// </summary>
        private void CreateSheetForAggregate(ExcelHelper excelHelper, Workbook workbook, AIBusinessObjectType Type, BusinessObjectInstance[] instances)
        {
            string sSheetName = "", sParentPropertyName = "";
            // Stays Default for any type not listed below. The name, property and extra columns
            // then stay empty.
            AIBusinessObjectType childType = AIBusinessObjectType.Default;
            ArrayList extraCols = new ArrayList();
            switch (Type)
            {
                case AIBusinessObjectType.TechnicalClassTemplate:
                    sSheetName = "TechnicalAttributeValue";
                    sParentPropertyName = "TechnicalAttributeValueDefinitions";
                    childType = AIBusinessObjectType.TechnicalAttributeValueDefinition;
                    // The extra columns come from GetExtraColumnsForAggregateSheets. For
                    // DocumentSpecification that method has no case, so its list stays empty.
                    extraCols = GetExtraColumnsForAggregateSheets(Type);
                    break;
                case AIBusinessObjectType.TechnicalGroupDefinition:
                    sSheetName = "TechnicalGroupSpecification";
                    sParentPropertyName = "TechnicalGroupSpecifications";
                    childType = AIBusinessObjectType.TechnicalGroupSpecification;
                    extraCols = GetExtraColumnsForAggregateSheets(Type);
                    break;
                case AIBusinessObjectType.ObjectTechnicalSpecification:
                    sSheetName = "ObjectSpecification";
                    sParentPropertyName = "TechnicalAttributeValues";
                    childType = AIBusinessObjectType.TechnicalAttributeValue;
                    extraCols = GetExtraColumnsForAggregateSheets(Type);
                    break;
                case AIBusinessObjectType.DesignPartTechnicalSpecification:
                    sSheetName = "DesignPartSpecification";
                    sParentPropertyName = "TechnicalAttributeValues";
                    childType = AIBusinessObjectType.TechnicalAttributeValue;
                    extraCols = GetExtraColumnsForAggregateSheets(Type);
                    break;
                case AIBusinessObjectType.DocumentSpecification:
                    sSheetName = "DocumentSpecification";
                    sParentPropertyName = "TechnicalAttributeValues";
                    childType = AIBusinessObjectType.TechnicalAttributeValue;
                    extraCols = GetExtraColumnsForAggregateSheets(Type);
                    break;
                case AIBusinessObjectType.DocumentIssue:
                    sSheetName = "Files";
                    sParentPropertyName = "Files";
                    childType = AIBusinessObjectType.DocumentFile;
                    extraCols = GetExtraColumnsForAggregateSheets(Type);
                    break;
                default:
                    break;
            }

            // Inserted after the parent sheet, and then becomes the anchor for the next sheet.
            Worksheet worksheet = excelHelper.NewWorksheet(workbook, sSheetName, previousSheetName);
            previousSheetName = sSheetName;
            int iCounter = 1;
            int iCol = 1;
            switch (Type)
            {
                case AIBusinessObjectType.TechnicalClassTemplate:
                case AIBusinessObjectType.TechnicalGroupDefinition:
                case AIBusinessObjectType.ObjectTechnicalSpecification:
                case AIBusinessObjectType.DesignPartTechnicalSpecification:
                case AIBusinessObjectType.DocumentIssue:
                case AIBusinessObjectType.DocumentSpecification:
                    //extra column is inserted for all sheet of type TechnicalValuDefinition TechnicalGroupDefintion 
                    // and those are representing the code of their parent object (ex: Class if it is in TechnicalValueDefinition)
                    iCol = SetExtraColumnInSheet(excelHelper, worksheet, extraCols, iCol);
                    break;
                default:
                    break;
            }

            // Header columns for the child type follow the extra key columns, for example from
            // column 3 when two key columns were written.
            AIBusinessObject childBusinessOject = businessObjectManager.Schema.BusinessObjects[childType];
            foreach (AIProperty property in childBusinessOject.Properties)
            {
                iCol = SetColumnHeader(excelHelper, worksheet, childType, property, iCol);
            }

            switch (Type)
            {
                case AIBusinessObjectType.ObjectTechnicalSpecification:
                case AIBusinessObjectType.DesignPartTechnicalSpecification:
                case AIBusinessObjectType.DocumentSpecification:
                    // The Description header is inserted only when TechnicalAttributeDefinition
                    // instances exist. The row loop checks the same condition, so header and cells
                    // stay aligned.
                    if (businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalAttributeDefinition] != null)
                    {
                        // Pushes every header from column 4 onward one place right. For example,
                        // Object*, TechnicalClass*, A, B, C becomes Object*, TechnicalClass*, A,
                        // Description, B, C.
                        iCol = SetExtraMidColumnInSheet(excelHelper, worksheet, new ArrayList(new string[] { "Description" }), 4);
                    }
                    break;
                default:
                    break;
            }

            // With no parent instances the sheet keeps just its header.
            if (instances == null)
            {
                excelHelper.SetColumnWidth(worksheet);
                return;
            }

            // Data rows start under the header, and the column is reset to 1 for each child row.
            iCol = 1;
            int row = 2;
            OnSubSerializationStart(0, instances.Length);
            for (int i = 0; i < instances.Length; i++)
            {

                // The children of each parent are read from the collection property chosen above.
                // A parent with a null or empty collection contributes no rows.
                BusinessObjectInstanceCollection instancesPropParent = instances[i].Properties[sParentPropertyName].Value as BusinessObjectInstanceCollection;

                if (instancesPropParent != null && instancesPropParent.Count > 0)
                {
                    // Sub-progress advances once per parent that has children, using the first
                    // child's type.
                    OnSubSerializationProgress(iCounter++, instancesPropParent[0].BusinessObjectType.Type);
                    foreach (BusinessObjectInstance childInstance in instancesPropParent)
                    {
                        for (int j = 0; j < extraCols.Count; j++)
                        {
                            // Repeats the parent's key values, looked up by the same column names,
                            // at the start of every child row. For example, Object and
                            // TechnicalClass for ObjectSpecification.
                            BusinessObjectPropertyInstance extraProperty = instances[i].Properties[extraCols[j].ToString()];
                            excelHelper.SetCellValue(worksheet, extraProperty.GetUserFriendlyName(businessObjectManager), row, iCol);
                            iCol++;
                        }


                        foreach (BusinessObjectPropertyInstance prop in childInstance.Properties)
                        {
                            // Fires when the column about to be filled is 4, the position where
                            // the Description header was inserted. After it writes, iCol is past
                            // 4, so it fires at most once per row.
                            if (iCol.Equals(4) && childInstance.BusinessObjectType.Type.Equals(AIBusinessObjectType.TechnicalAttributeValue) &&
                                businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalAttributeDefinition] != null)
                            {
                                // Finds the TechnicalAttributeDefinition whose Attribute equals
                                // the child's Attribute value and takes its Description.
                                string attributeDescription = businessObjectManager.GetPropertyValue(AIBusinessObjectType.TechnicalAttributeDefinition, "Attribute", childInstance.Properties["Attribute"].Value.ToString(), "Description");
                                excelHelper.SetCellValue(worksheet, attributeDescription, row, iCol);
                                iCol++;

                                // After the description, the current property is written into the
                                // next column, so no child value is lost from the row.
                                if (!prop.Property.IsArray)
                                {
                                    excelHelper.SetCellValue(worksheet, prop.GetUserFriendlyName(businessObjectManager), row, iCol);
                                    iCol++;
                                }
                                else
                                {
                                    if (!(prop.Value is BusinessObjectInstanceCollection))
                                    {
                                        excelHelper.SetCellValue(worksheet, prop.GetUserFriendlyName(businessObjectManager), row, iCol);
                                        iCol++;
                                    }
                                }
                            }
                            else
                            {
                                if (!prop.Property.IsArray)
                                {
                                    excelHelper.SetCellValue(worksheet, prop.GetUserFriendlyName(businessObjectManager), row, iCol);
                                    iCol++;
                                }
                                else
                                {
                                    if (!(prop.Value is BusinessObjectInstanceCollection))
                                    {
                                        excelHelper.SetCellValue(worksheet, prop.GetUserFriendlyName(businessObjectManager), row, iCol);
                                        iCol++;
                                    }
                                }
                            }

                        }
                        // Each child is one row, and the column goes back to 1 for the next child.
                        row++;
                        iCol = 1;
                    }
                }
            }

            excelHelper.SetAutoFilter(worksheet);
            excelHelper.SetColumnWidth(worksheet);
            OnSubSerializationFinnish();
        }

        /// <summary>
        /// Writes the parent-key headers starting at colIndex, each marked "*" as required, and
        /// returns the next free column. For example, Class, Name, Description starting at 1 fill
        /// columns 1 to 3 and return 4.
        /// </summary>
        private int SetExtraColumnInSheet(ExcelHelper excelHelper, Worksheet workSheet, ArrayList extraCols, int colIndex)
        {
            for (int j = 0; j < extraCols.Count; j++)
            {
                excelHelper.SetColumnFormat(workSheet, colIndex);
                excelHelper.SetCellValue(workSheet, extraCols[j].ToString() + "*", 1, colIndex);
                excelHelper.SetFontForHeading(workSheet, extraCols[j].ToString(), 1, colIndex);
                colIndex++;
            }

            return colIndex;
        }

        /// <summary>
        /// Inserts header cells at colIndex by shifting the existing headers right; only row 1 is
        /// touched, so it has to run before any data row is written. It returns the column after
        /// the last shifted header. For example, five headers with one insert at 4 return 7.
        /// </summary>
        private int SetExtraMidColumnInSheet(ExcelHelper excelHelper, Worksheet workSheet, ArrayList extraCols, int colIndex)
        {
            // If colIndex is beyond the last used column, nothing is saved and the new headers are
            // simply appended.
            int lastCol = excelHelper.GetNumberOfColumns(workSheet);
            ArrayList lastColVal = new ArrayList();
            for (int j = colIndex; j <= lastCol; j++)
            {
                lastColVal.Add(excelHelper.GetCellValue(workSheet, 1, j));
            }

            for (int j = 0; j < extraCols.Count; j++)
            {
                excelHelper.SetColumnFormat(workSheet, colIndex);
                // Unlike key columns, the inserted headers get no "*", so an empty Description
                // cell is never treated as missing data.
                excelHelper.SetCellValue(workSheet, extraCols[j].ToString(), 1, colIndex);
                excelHelper.SetFontForHeading(workSheet, extraCols[j].ToString(), 1, colIndex);
                colIndex++;
            }

            for (int j = 0; j < lastColVal.Count; j++)
            {
                excelHelper.SetColumnFormat(workSheet, colIndex);
                excelHelper.SetCellValue(workSheet, lastColVal[j].ToString(), 1, colIndex);
                excelHelper.SetFontForHeading(workSheet, lastColVal[j].ToString(), 1, colIndex);
                colIndex++;
            }

            return colIndex;
        }

        /// <summary>
        /// Lists the parent's key columns for each aggregate child sheet. Their order matters,
        /// because on import the key parts are joined in column order and must equal the parent's
        /// key string.
        /// </summary>
        private ArrayList GetExtraColumnsForAggregateSheets(AIBusinessObjectType type)
        {
            ArrayList extraCols = new ArrayList();

            switch (type)
            {
                case AIBusinessObjectType.TechnicalClassTemplate:
                    extraCols.AddRange(new string[] { "Class" });
                    break;
                case AIBusinessObjectType.TechnicalGroupDefinition:
                    // Description is written as a key column for groups, but Serialize groups
                    // these rows only by Class and Name.
                    extraCols.AddRange(new string[] { "Class", "Name" , "Description"});
                    break;
                case AIBusinessObjectType.ObjectTechnicalSpecification:
                    extraCols.AddRange(new string[] { "Object", "TechnicalClass" });
                    break;
                case AIBusinessObjectType.DesignPartTechnicalSpecification:
                    extraCols.AddRange(new string[] { "DesignPart", "TechnicalClass" });
                    break;
                case AIBusinessObjectType.DocumentIssue:
                    extraCols.AddRange(new string[] { "Class", "Number", "Sheet", "Revision" });
                    break;
                default:
                    break;
            }

            return extraCols;
        }

        /// <summary>
        /// Reads one object sheet into the manager. Row 1 holds property names, where "*" marks a
        /// required column, and each later row becomes an instance. It returns true when the
        /// manager holds any instance of the sheet's type afterwards. Parent-type sheets also
        /// record their instances in parentValues for the aggregate sheet that follows.
        /// </summary>
        private bool SerializeBusinessObject(ExcelHelper excelHelper, Worksheet workSheet)
        {
            // A missing sheet returns before the counter moves, so absent sheets do not advance
            // the top-level progress.
            if (workSheet == null)
                return false;
            int iRowCounter = 1;
            string cellValue = "";
            bool consider = false;
            AIBusinessObjectType type = GetBusinessObjectType(excelHelper.GetSheetName(workSheet));
            AIBusinessObject businessObject = businessObjectManager.Schema.BusinessObjects[type];
            int lastCol = excelHelper.GetNumberOfColumns(workSheet);
            int lastRow = excelHelper.GetNumberOfRows(workSheet);
            // A sheet with no data rows still advances the counter, so it counts as handled, and
            // returns false, which skips the sheets that depend on it.
            if (lastRow <= 1)
            {
                iCounter++;
                return false;
            }

            OnSerializationProgress(iCounter++, GetBusinessObjectType(excelHelper.GetSheetName(workSheet)));


            Hashtable isColValHash = new Hashtable();
            // Sheets whose names GetBusinessObjectType does not know map to Default and are not
            // read.
            if (type.Equals(AIBusinessObjectType.Default))
                return false;

            OnSubSerializationStart(0, lastRow);

            // A fresh map for each parent-type sheet. Keys from an earlier parent sheet are
            // dropped, so the matching aggregate sheet has to be read next.
            if (type.Equals(AIBusinessObjectType.ObjectTechnicalSpecification) || type.Equals(AIBusinessObjectType.TechnicalClassTemplate)
                || type.Equals(AIBusinessObjectType.DesignPartTechnicalSpecification) || type.Equals(AIBusinessObjectType.TechnicalGroupDefinition)
                || type.Equals(AIBusinessObjectType.DocumentIssue))
                parentValues = new Hashtable();

            // Data starts at row 2 and lastRow is inclusive.
            for (int i = 2; i <= lastRow; i++)
            {
                consider = false;
                OnSubSerializationProgress(iRowCounter++, type);
                // Cleared for each row because it holds the raw text of that row's reference
                // cells, which is later used to build the parent key.
                isColValHash.Clear();
                BusinessObjectInstance instance = new BusinessObjectInstance(businessObject);
                for (int j = 1; j <= lastCol; j++)
                {
                    // The header with "*" removed names the property. A header matching no
                    // property gives null and that column is ignored.
                    BusinessObjectPropertyInstance prop = instance.Properties[excelHelper.GetCellValue(workSheet, 1, j).Replace("*", "")];
                    cellValue = "";
                    if (prop != null)
                    {
                        cellValue = excelHelper.GetCellValue(workSheet, i, j);
                        // A blank cell in a starred column rejects the whole row unless
                        // ConsiderForErrorMessage allows it. The row is logged with its number,
                        // the other columns are skipped and the instance is never added.
                        if (excelHelper.GetCellValue(workSheet, 1, j).Contains("*") && cellValue.Equals("")
                            && ConsiderForErrorMessage(excelHelper, workSheet, type, prop.Property.Name, i))
                        {
                            SendSerializationMessage(type.ToString(), prop.Property.Name, i.ToString());
                            consider = true;
                            break;
                        }

                        // Primitive values keep the raw cell text. Conversion to bool, number or
                        // date is left to whatever consumes the property.
                        if (prop.Property.Type.Equals("string") || prop.Property.Type.Equals("bool") || prop.Property.Type.Equals("float") || prop.Property.Type.Equals("int")
                            || prop.Property.Type.Equals("date"))
                        {
                            prop.Value = cellValue;
                        }
                        else if (!prop.Property.IsArray)
                        {
                            // Single references are turned into IDs by GetBusinessObjectID, and
                            // array-typed non-primitive properties are not read from the sheet.
                            prop.Value = GetBusinessObjectID(type, instance, prop, excelHelper.GetCellValue(workSheet, i, j));
                            // Hashtable.Add throws on a repeated key, so each reference column
                            // header may appear only once per sheet.
                            isColValHash.Add(excelHelper.GetCellValue(workSheet, 1, j).Replace("*", ""), excelHelper.GetCellValue(workSheet, i, j));
                        }
                    }
                }

                string key = "";

                if (!consider)
                {
                    switch (type)
                    {
                        case AIBusinessObjectType.TechnicalClassTemplate:
                            // Uses the raw cell texts, not the resolved IDs. For example, Class
                            // "PUMP" and Attribute "FLOW" give "PUMP#AIIMEXCEL#FLOW". A repeated
                            // key within the sheet makes parentValues.Add throw.
                            key = isColValHash["Class"].ToString() + "#AIIMEXCEL#" + isColValHash["Attribute"].ToString();
                            parentValues.Add(key, instance);
                            break;
                        case AIBusinessObjectType.TechnicalGroupDefinition:
                            // Mixes the raw Class cell with the Name value stored on the instance.
                            // Name is read as a primitive, so it is also the cell text.
                            key = isColValHash["Class"].ToString() + "#AIIMEXCEL#" + instance.Properties["Name"].Value.ToString();
                            parentValues.Add(key, instance);
                            break;
                        case AIBusinessObjectType.ObjectTechnicalSpecification:
                            key = isColValHash["Object"].ToString() + "#AIIMEXCEL#" + instance.Properties["TechnicalClass"].Value.ToString();
                            parentValues.Add(key, instance);
                            break;
                        case AIBusinessObjectType.DesignPartTechnicalSpecification:
                            key = isColValHash["DesignPart"].ToString() + "#AIIMEXCEL#" + instance.Properties["TechnicalClass"].Value.ToString();
                            parentValues.Add(key, instance);
                            break;
                        case AIBusinessObjectType.DocumentIssue:
                            // All four parts come from instance values. The aggregate Files sheet
                            // must list Class, Number, Sheet and Revision in this order to build
                            // the same key.
                            key = instance.Properties["Class"].Value.ToString() + "#AIIMEXCEL#" + instance.Properties["Number"].Value.ToString() + "#AIIMEXCEL#" + instance.Properties["Sheet"].Value.ToString() + "#AIIMEXCEL#" + instance.Properties["Revision"].Value.ToString();
                            parentValues.Add(key, instance);
                            break;
                        default:
                            break;
                    }
                    businessObjectManager.BusinessObjects.Add(instance);
                }
            }
            // Releases this sheet's COM reference once its rows are read.
            if (workSheet != null)
                Marshal.ReleaseComObject(workSheet);

            OnSubSerializationFinnish();

            // Checks the manager rather than the row count, so a sheet whose rows were all
            // rejected also returns false.
            if (businessObjectManager.BusinessObjects[type] == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Reads a child sheet and attaches its rows to the parents recorded in parentValues. Rows
        /// are grouped by a key taken from the columns named in parentKeyValues. The child
        /// instances are never added to the manager directly; they are reachable only through the
        /// parent's collection property.
        /// </summary>
        private void SerializeBusinessObjectAggregate(ExcelHelper excelHelper, AIBusinessObjectType aggregateType, Worksheet aggregateWorkSheet, ArrayList parentKeyValues)
        {
            if (aggregateWorkSheet == null)
                return;

            AIBusinessObject businessObject = businessObjectManager.Schema.BusinessObjects[aggregateType];
            int lastCol = excelHelper.GetNumberOfColumns(aggregateWorkSheet);
            int lastRow = excelHelper.GetNumberOfRows(aggregateWorkSheet);
            // No data rows: the counter moves and parentValues stays untouched.
            if (lastRow <= 1)
            {
                iCounter++;
                return;
            }

            OnSerializationProgress(iCounter++, aggregateType);

            int iRowCounter = 1;
            Hashtable hashAggregateBO = new Hashtable();
            OnSubSerializationStart(0, lastRow);
            for (int i = 2; i <= lastRow; i++)
            {
                OnSubSerializationProgress(iRowCounter++, aggregateType);
                string key = "";
                BusinessObjectInstance aggregateInstance = new BusinessObjectInstance(businessObject);
                for (int j = 1; j <= lastCol; j++)
                {
                    string val = excelHelper.GetCellValue(aggregateWorkSheet, 1, j);
                    // Key parts are taken in column order, whatever the order of parentKeyValues.
                    // For example, Class "C", Number "N", Sheet "S" and Revision "R" give
                    // "C#AIIMEXCEL#N#AIIMEXCEL#S#AIIMEXCEL#R".
                    if (val != null && parentKeyValues.Contains(val.Replace("*", "")))
                    {
                        if (key.Equals(""))
                            key = excelHelper.GetCellValue(aggregateWorkSheet, i, j);
                        else
                            key += "#AIIMEXCEL#" + excelHelper.GetCellValue(aggregateWorkSheet, i, j);
                    }
                }
                for (int j = 1; j <= lastCol; j++)
                {
                    BusinessObjectPropertyInstance prop = aggregateInstance.Properties[excelHelper.GetCellValue(aggregateWorkSheet, 1, j).Replace("*", "")];
                    if (prop != null)
                    {
                        // Same value rules as SerializeBusinessObject, but with no required-column
                        // check, so rows with empty cells are kept.
                        if (prop.Property.Type.Equals("string") || prop.Property.Type.Equals("bool") || prop.Property.Type.Equals("float") || prop.Property.Type.Equals("int")
                            || prop.Property.Type.Equals("date"))
                            prop.Value = excelHelper.GetCellValue(aggregateWorkSheet, i, j);
                        else if (!prop.Property.IsArray)
                            prop.Value = GetBusinessObjectID(aggregateType, aggregateInstance, prop, excelHelper.GetCellValue(aggregateWorkSheet, i, j));
                    }
                }

                // Rows with the same key share one collection, which becomes the parent's child
                // list.
                if (!hashAggregateBO.ContainsKey(key))
                {
                    BusinessObjectInstanceCollection instances = new BusinessObjectInstanceCollection();
                    instances.Add(aggregateInstance);
                    hashAggregateBO.Add(key, instances);
                }
                else
                {
                    BusinessObjectInstanceCollection instances = (BusinessObjectInstanceCollection)hashAggregateBO[key];
                    instances.Add(aggregateInstance);
                    // The collection was changed in place, so storing it again keeps the same
                    // reference.
                    hashAggregateBO[key] = instances;
                }
            }

            IDictionaryEnumerator enumerator = hashAggregateBO.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // A group whose key matches no parent is dropped without a log entry.
                if (parentValues.ContainsKey(enumerator.Key))
                {
                    BusinessObjectInstance parentInstance = (BusinessObjectInstance)parentValues[enumerator.Key];
                    switch (aggregateType)
                    {
                        case AIBusinessObjectType.TechnicalAttributeValue:
                            // The aggregate type decides which collection property of the parent
                            // receives the group. A group replaces any value the parent held.
                            parentInstance.Properties["TechnicalAttributeValues"].Value = (BusinessObjectInstanceCollection)enumerator.Value != null ? (BusinessObjectInstanceCollection)enumerator.Value : new BusinessObjectInstanceCollection();
                            break;
                        case AIBusinessObjectType.TechnicalAttributeValueDefinition:
                            parentInstance.Properties["TechnicalAttributeValueDefinitions"].Value = (BusinessObjectInstanceCollection)enumerator.Value != null ? (BusinessObjectInstanceCollection)enumerator.Value : new BusinessObjectInstanceCollection();
                            break;
                        case AIBusinessObjectType.TechnicalGroupSpecification:
                            parentInstance.Properties["TechnicalGroupSpecifications"].Value = (BusinessObjectInstanceCollection)enumerator.Value != null ? (BusinessObjectInstanceCollection)enumerator.Value : new BusinessObjectInstanceCollection();
                            break;
                        case AIBusinessObjectType.DocumentFile:
                            parentInstance.Properties["Files"].Value = (BusinessObjectInstanceCollection)enumerator.Value != null ? (BusinessObjectInstanceCollection)enumerator.Value : new BusinessObjectInstanceCollection();
                            break;
                    }
                }
            }
            OnSubSerializationFinnish();
        }

        /// <summary>
        /// Reads one relation sheet into the manager. The Source and Target columns are turned into
        /// IDs, other named columns are stored as raw text, and every data row is added without a
        /// required-value check. It returns true whenever the sheet has data rows and a known name.
        /// </summary>
        private bool SerializeBusinessObjectRelation(ExcelHelper excelHelper, Worksheet workSheet)
        {
            if (workSheet == null)
                return false;
            int iRowCounter = 1;
            AIBusinessObjectType type = GetBusinessObjectType(excelHelper.GetSheetName(workSheet));
            AIBusinessObject businessObject = businessObjectManager.Schema.BusinessObjectRelations[type];
            int lastCol = excelHelper.GetNumberOfColumns(workSheet);
            int lastRow = excelHelper.GetNumberOfRows(workSheet);

            if (lastRow <= 1)
            {
                iCounter++;
                return false;
            }

            OnSerializationProgress(iCounter++, GetBusinessObjectType(excelHelper.GetSheetName(workSheet)));

            if (type.Equals(AIBusinessObjectType.Default))
                return false;

            OnSubSerializationStart(0, lastRow);
            for (int i = 2; i <= lastRow; i++)
            {
                OnSubSerializationProgress(iRowCounter++, type);
                BusinessObjectRelationInstance instance = new BusinessObjectRelationInstance(businessObject as AIBusinessObjectRelation);
                for (int j = 1; j <= lastCol; j++)
                {
                    if (excelHelper.GetCellValue(workSheet, 1, j).Replace("*", "").Equals("Source"))
                    {
                        // Relation types reach GetBusinessObjectID with null instance and
                        // property. This works because their cases there never touch either
                        // argument. For example, BaseUnit looks up UnitOfMeasure by Code.
                        instance.Source.Value = GetBusinessObjectID(type, null, null, excelHelper.GetCellValue(workSheet, i, j));
                    }
                    else if (excelHelper.GetCellValue(workSheet, 1, j).Replace("*", "").Equals("Target"))
                    {
                        // The target of ObjectDesignPart is a DesignPart, while
                        // GetBusinessObjectID would look up every Object* relation among Object
                        // instances, so the lookup is done here.
                        if (type.Equals(AIBusinessObjectType.ObjectDesignPart))
                            instance.Target.Value = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPart], new string[1] { "KeyA" }, new string[1] { excelHelper.GetCellValue(workSheet, i, j) });
                        else
                            instance.Target.Value = GetBusinessObjectID(type, null, null, excelHelper.GetCellValue(workSheet, i, j));
                    }
                    else
                    {
                        BusinessObjectPropertyInstance prop = instance.Properties[excelHelper.GetCellValue(workSheet, 1, j).Replace("*", "")];
                        if (prop != null)
                            prop.Value = excelHelper.GetCellValue(workSheet, i, j);
                    }
                }
                businessObjectManager.BusinessObjectRelations.Add(instance);
            }
            // Releases the sheet's COM reference after its rows are read.
            if (workSheet != null)
                Marshal.ReleaseComObject(workSheet);

            OnSubSerializationFinnish();
            return true;
        }

        /// <summary>
        /// Returns true when the schema enumerator named curEnumName has an enumeration whose Value
        /// equals curValue. An unknown enumerator name or value gives false, and
        /// GetBusinessObjectID then stores an empty string.
        /// </summary>
        private bool SerializeEnumerators(string curEnumName, string curValue)
        {
            foreach (AIEnumerator aiEnumerator in businessObjectManager.Schema.Enumerators)
            {
                if (aiEnumerator.Name.Equals(curEnumName))
                {
                    AIEnumerationCollection aiEnumerations = aiEnumerator.Enumerations;
                    foreach (AIEnumeration aiEnumeration in aiEnumerations)
                    {
                        if (aiEnumeration.Value.Equals(curValue))
                            return true;
                    }
                }
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Ends a run early: it drops the sheet map, releases the COM references still held and
        /// closes Excel. A failure while closing is shown rather than thrown.
        /// </summary>
        public void Abort()
        {
            if (sheets != null)
            {
                sheets.Clear();
            }

            if (mainWorkSheet != null)
                Marshal.ReleaseComObject(mainWorkSheet);
            if (mainWorkbook != null)
                Marshal.ReleaseComObject(mainWorkbook);
            try
            {
                excelHelper.AllowAIIMExcelAppToOpen(true);
                excelHelper.CloseExcel();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message.ToString() + "    -    " + (e.InnerException != null ? e.InnerException.Message.ToString() : ""));
            }
        }

        /// <summary>
        /// Goes through every running process. An exception from any of them stops the loop and is
        /// shown, so later hidden Excel processes stay running.
        /// </summary>
        public void RemoveInstances()
        {
            try
            {
                Process[] processes = Process.GetProcesses();

                foreach (Process p in processes)
                {
                    // Ends the hidden Excel processes, as the plug-in's own Excel runs hidden. An
                    // Excel with a window (one the user works in) is left running.
                    if (p.ProcessName.ToUpper() == "EXCEL" && p.MainWindowHandle == IntPtr.Zero)
                    {
                        // Refresh updates the cached process state, so HasExited reflects a
                        // process that ended since the list was taken.
                        p.Refresh();
                        if (!p.HasExited)
                            p.Kill();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Looks up a sheet by its exact name and also stores it in mainWorkSheet. An unknown name,
        /// or a call before Serialize built the map, returns null, which the Serialize* methods
        /// skip.
        /// </summary>
        private Worksheet RetrieveWorkSheet(string sheetName)
        {
            if (sheets != null)
            {
                mainWorkSheet = (Worksheet)sheets[sheetName];
            }
            else
            {
                mainWorkSheet = null;
            }
            return (mainWorkSheet);
        }

        /// <summary>
        /// Writes one schema property as a header cell at iCol and returns the next column. A
        /// trailing "*" marks a required column, and SerializeBusinessObject rejects rows with a
        /// blank cell there. Required normally means not nillable or part of the key, with per-type
        /// exceptions below.
        /// </summary>
        private int SetColumnHeader(ExcelHelper excelHelper, Worksheet worksheet, AIBusinessObjectType type, AIProperty property, int iCol)
        {
            excelHelper.SetColumnFormat(worksheet, iCol);
            if (!property.IsNillable || property.IsKey)
            {
                // Standard- and Plant-typed properties stay unstarred even when required, so a
                // blank cell does not reject the row on import.
                if (property.Type.Equals("Standard") || property.Type.Equals("Plant"))
                {
                    excelHelper.SetCellValue(worksheet, property.Name, 1, iCol);
                }
                else if (type.Equals(AIBusinessObjectType.ObjectBillOfMaterial))
                {
                    // For ObjectBillOfMaterial only non-nillable properties are starred. A
                    // nillable key property gets a plain header.
                    if (!property.IsNillable)
                        excelHelper.SetCellValue(worksheet, property.Name + "*", 1, iCol);
                    else
                        excelHelper.SetCellValue(worksheet, property.Name, 1, iCol);
                }
                else if (type.Equals(AIBusinessObjectType.DesignPart))
                {
                    // State and IsLatestVersion of DesignPart stay optional, while its other
                    // required properties are starred.
                    if (property.Name.Equals("State") || property.Name.Equals("IsLatestVersion"))
                        excelHelper.SetCellValue(worksheet, property.Name, 1, iCol);
                    else
                        excelHelper.SetCellValue(worksheet, property.Name + "*", 1, iCol);
                }
                else
                {
                    excelHelper.SetCellValue(worksheet, property.Name + "*", 1, iCol);
                }
            }
            else
            {
                // Optional properties get a plain header first. A few named ones then overwrite
                // that cell with a starred name, such as Title for DocumentTitle, Name for
                // DocumentFile and KeyA01 for Object and DesignPart.
                excelHelper.SetCellValue(worksheet, property.Name, 1, iCol);
                if (type.Equals(AIBusinessObjectType.DocumentTitle))
                {
                    if (property.Name.Equals("Title"))
                        excelHelper.SetCellValue(worksheet, property.Name + "*", 1, iCol);
                }
                else if (type.Equals(AIBusinessObjectType.DocumentFile))
                {
                    if (property.Name.Equals("Name"))
                        excelHelper.SetCellValue(worksheet, property.Name + "*", 1, iCol);
                }
                else
                {
                    if (type.Equals(AIBusinessObjectType.Object) || type.Equals(AIBusinessObjectType.DesignPart))
                    {
                        if (property.Name.Equals("KeyA01"))
                            excelHelper.SetCellValue(worksheet, property.Name + "*", 1, iCol);
                    }
                }
            }
            // The font call is given the plain property name, while the cell may hold the starred
            // one.
            excelHelper.SetFontForHeading(worksheet, property.Name, 1, iCol);
            return ++iCol;
        }

        /// <summary>
        /// Decides whether a blank required cell should reject the row. Blank
        /// ObjectSuperDescription or ObjectSubDescription cells of ObjectRelationType are allowed
        /// when column 1 holds an integer from 1 to 16 and does not start with "SUPER". For
        /// example, "5" is allowed and "20" is reported. Every other case returns true.
        /// </summary>
        private bool ConsiderForErrorMessage(ExcelHelper excelHelper, Worksheet worksheet, AIBusinessObjectType type, string propertyName, int rowNo)
        {
            if (type.Equals(AIBusinessObjectType.ObjectRelationType))
            {
                if (propertyName.Equals("ObjectSuperDescription") || propertyName.Equals("ObjectSubDescription"))
                {
                    // Column 1 must hold either a value starting with "SUPER" or an integer;
                    // int.Parse throws FormatException on anything else.
                    string sqliteRadius = excelHelper.GetCellValue(worksheet, rowNo, 1);
                    if (!sqliteRadius.StartsWith("SUPER") && int.Parse(sqliteRadius) <= 16 && int.Parse(sqliteRadius) >= 1)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Turns a reference cell into the ID of the object it names. The type and the property
        /// name pick which manager collection to search and by which key property. Where no lookup
        /// applies it returns an empty string. Lookups that find nothing return the cell text
        /// instead, through GetBOWithCorrectValue.
        /// </summary>
        private string GetBusinessObjectID(AIBusinessObjectType type, BusinessObjectInstance instance, BusinessObjectPropertyInstance property, string valueInExcel)
        {
            string businessObjectID = "";
            switch (type)
            {
                case AIBusinessObjectType.Standard:
                    // A Standard's ArticleStandard points to the instance itself, so it takes the
                    // instance's own ID.
                    if (property.Property.Name.Equals("ArticleStandard"))
                        businessObjectID = instance.BusinessObjectID;
                    break;
                case AIBusinessObjectType.Class:
                case AIBusinessObjectType.KeyLabelModel:
                case AIBusinessObjectType.IdentitySeparator:
                    // The Standard reference ignores the cell and takes the first Standard
                    // instance, or an empty string when none were loaded.
                    if (property.Property.Name.Equals("Standard"))
                    {
                        BusinessObjectInstance[] instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.Standard];
                        if (instances != null)
                        {
                            businessObjectID = instances.Length > 0 ? instances[0].BusinessObjectID : "";
                        }
                    }
                    break;
                case AIBusinessObjectType.ClassRelation:
                    // SubClass and SuperClass are looked up among Class instances by their Class
                    // code, and RelationType among ObjectRelationType instances.
                    if (property.Property.Name.Equals("SubClass") || property.Property.Name.Equals("SuperClass"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.Class], new string[1] { "Class" }, new string[1] { valueInExcel });
                    else if (property.Property.Name.Equals("RelationType"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.ObjectRelationType], new string[1] { "RelationType" }, new string[1] { valueInExcel });
                    break;
                case AIBusinessObjectType.ClassProperty:
                    if (property.Property.Name.Equals("Class"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.Class], new string[1] { "Class" }, new string[1] { valueInExcel });
                    break;
                case AIBusinessObjectType.ClassObjectKeyModel:
                case AIBusinessObjectType.ClassDesignPartKeyModel:
                    if (property.Property.Name.Equals("Standard"))
                    {
                        BusinessObjectInstance[] instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.Standard];
                        if (instances != null)
                        {
                            businessObjectID = instances.Length > 0 ? instances[0].BusinessObjectID : "";
                        }
                    }
                    else if (property.Property.Name.Equals("KeyLabelModel"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.KeyLabelModel], new string[1] { "Name" }, new string[1] { valueInExcel });
                    break;
                case AIBusinessObjectType.TechnicalAttributeDefinition:
                case AIBusinessObjectType.TechnicalAttributeValue:
                    // The value is kept only when it belongs to the
                    // TechnicalAttributeDefinitionType enumeration; any other text becomes an
                    // empty string.
                    if (property.Property.Name.Equals("Type") && SerializeEnumerators("TechnicalAttributeDefinitionType", valueInExcel))
                        businessObjectID = valueInExcel;
                    break;
                case AIBusinessObjectType.TechnicalClassTemplate:
                    // Class is looked up among TechnicalClassDefinition instances. Attribute uses
                    // only the text before " - ", so "FLOW - Flow rate" searches for "FLOW".
                    if (property.Property.Name.Equals("Class"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassDefinition], new string[1] { "Class" }, new string[1] { valueInExcel });
                    else if (property.Property.Name.Equals("Attribute"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalAttributeDefinition], new string[1] { "Attribute" }, new string[1] { valueInExcel.Split(new string[] { " - " }, StringSplitOptions.None).Length > 0 ? valueInExcel.Split(new string[] { " - " }, StringSplitOptions.None)[0].Trim() : valueInExcel });
                    else if (property.Property.Name.Equals("Unit"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.UnitOfMeasure], new string[1] { "Code" }, new string[1] { valueInExcel });
                    break;
                case AIBusinessObjectType.TechnicalGroupDefinition:
                    if (property.Property.Name.Equals("Class"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassDefinition], new string[1] { "Class" }, new string[1] { valueInExcel });
                    break;
                case AIBusinessObjectType.TechnicalGroupSpecification:
                case AIBusinessObjectType.TechnicalAttributeValueDefinition:
                    // Child rows of groups and templates use the same " - " rule for their
                    // Attribute column.
                    if (property.Property.Name.Equals("Attribute"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalAttributeDefinition], new string[1] { "Attribute" }, new string[1] { valueInExcel.Split(new string[] { " - " }, StringSplitOptions.None).Length > 0 ? valueInExcel.Split(new string[] { " - " }, StringSplitOptions.None)[0].Trim() : valueInExcel });
                    break;
                case AIBusinessObjectType.TechnicalClassObjectClassRelation:
                case AIBusinessObjectType.TechnicalClassDesignPartClassRelation:
                    // TechnicalClass is looked up among TechnicalClassDefinition instances and
                    // Class among Class instances, both by the Class property.
                    if (property.Property.Name.Equals("TechnicalClass"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassDefinition], new string[1] { "Class" }, new string[1] { valueInExcel });
                    else if (property.Property.Name.Equals("Class"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.Class], new string[1] { "Class" }, new string[1] { valueInExcel });
                    break;
                case AIBusinessObjectType.DesignPart:
                    // Standard takes the first Standard instance, UnitOfMeasure is looked up by
                    // Code, and State is kept only when it belongs to the DesignPartState
                    // enumeration.
                    if (property.Property.Name.Equals("Standard"))
                    {
                        BusinessObjectInstance[] instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.Standard];
                        if (instances != null)
                        {
                            businessObjectID = instances.Length > 0 ? instances[0].BusinessObjectID : "";
                        }
                    }
                    else if (property.Property.Name.Equals("UnitOfMeasure"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.UnitOfMeasure], new string[1] { "Code" }, new string[1] { valueInExcel });
                    else if (property.Property.Name.Equals("State"))
                    {
                        if (SerializeEnumerators("DesignPartState", valueInExcel))
                            businessObjectID = valueInExcel;
                    }
                    break;
                case AIBusinessObjectType.DesignPartBillOfMaterial:
                    // Both ends of the bill of material are looked up among DesignPart instances
                    // by KeyA.
                    if (property.Property.Name.Equals("SuperDesignPart") || property.Property.Name.Equals("SubDesignPart"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPart], new string[1] { "KeyA" }, new string[1] { valueInExcel });
                    break;
                case AIBusinessObjectType.DesignPartTechnicalSpecification:
                    if (property.Property.Name.Equals("DesignPart"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPart], new string[1] { "KeyA" }, new string[1] { valueInExcel });
                    break;
                case AIBusinessObjectType.Object:
                    // The Plant reference takes the first Plant instance, whatever the cell holds.
                    if (property.Property.Name.Equals("Plant"))
                    {
                        BusinessObjectInstance[] instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.Plant];
                        if (instances != null)
                        {
                            businessObjectID = instances.Length > 0 ? instances[0].BusinessObjectID : "";
                        }
                    }
                    else if (property.Property.Name.Equals("Status"))
                    {
                        // Status and OperationalStatus are kept only when they belong to their
                        // enumerations.
                        if (SerializeEnumerators("ObjectState", valueInExcel))
                            businessObjectID = valueInExcel;
                    }
                    else if (property.Property.Name.Equals("OperationalStatus"))
                    {
                        if (SerializeEnumerators("ObjectOperationalState", valueInExcel))
                            businessObjectID = valueInExcel;
                    }
                    break;
                case AIBusinessObjectType.ObjectBillOfMaterial:
                    if (property.Property.Name.Equals("DesignPart"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPart], new string[1] { "KeyA" }, new string[1] { valueInExcel });
                    else if (property.Property.Name.Equals("Object"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.Object], new string[1] { "KeyA" }, new string[1] { valueInExcel });
                    break;
                case AIBusinessObjectType.ObjectConnection:
                    // SuperObject and SubObject are looked up among Object instances by KeyA, and
                    // RelationType among ObjectRelationType instances.
                    if (property.Property.Name.Equals("SuperObject") || property.Property.Name.Equals("SubObject"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.Object], new string[1] { "KeyA" }, new string[1] { valueInExcel });
                    else if (property.Property.Name.Equals("RelationType"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.ObjectRelationType], new string[1] { "RelationType" }, new string[1] { valueInExcel });
                    break;
                case AIBusinessObjectType.ObjectTechnicalSpecification:
                    if (property.Property.Name.Equals("Object"))
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.Object], new string[1] { "KeyA" }, new string[1] { valueInExcel });
                    break;
                case AIBusinessObjectType.DocumentIssue:
                    // Status is kept only when it is a DocumentStatus value; DocumentFile below
                    // follows the same rule with DocumentFileStatus.
                    if (property.Property.Name.Equals("Status"))
                    {
                        if (SerializeEnumerators("DocumentStatus", valueInExcel))
                            businessObjectID = valueInExcel;
                    }
                    break;
                case AIBusinessObjectType.DocumentFile:
                    if (property.Property.Name.Equals("Status"))
                    {
                        if (SerializeEnumerators("DocumentFileStatus", valueInExcel))
                            businessObjectID = valueInExcel;
                    }
                    break;
                case AIBusinessObjectType.DocumentStructure:
                    if (property.Property.Name.Equals("SuperDocumentIssue") || property.Property.Name.Equals("SubDocumentIssue"))
                    {
                        // A document issue is written as one comma-separated cell. For example,
                        // "C,N,S,R" is split into the four parts matched against Class, Number,
                        // Sheet and Revision, and each part is trimmed before comparison.
                        string[] key = valueInExcel.Split(',');
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentIssue], new string[4] { "Class", "Number", "Sheet", "Revision" }, key);
                    }
                    break;
                case AIBusinessObjectType.DocumentObjectConnection:
                case AIBusinessObjectType.DocumentDesignPartConnection:
                    if (property.Property.Name.Equals("Object"))
                    {
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.Object], new string[1] { "KeyA" }, new string[1] { valueInExcel });
                    }
                    else if (property.Property.Name.Equals("DesignPart"))
                    {
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPart], new string[1] { "KeyA" }, new string[1] { valueInExcel });
                    }
                    else if (property.Property.Name.Equals("DocumentIssue"))
                    {
                        // Same four-part issue key for connections. Object and DesignPart are
                        // looked up by KeyA.
                        string[] key = valueInExcel.Split(',');
                        businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentIssue], new string[4] { "Class", "Number", "Sheet", "Revision" }, key);
                    }
                    break;
                case AIBusinessObjectType.BaseUnit:
                    // For relation types the whole cell is looked up without checking which
                    // property it fills. BaseUnit searches UnitOfMeasure by Code.
                    businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.UnitOfMeasure], new string[1] { "Code" }, new string[1] { valueInExcel });
                    break;
                case AIBusinessObjectType.ClassParent:
                    businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.Class], new string[1] { "Class" }, new string[1] { valueInExcel });
                    break;
                case AIBusinessObjectType.ObjectFunction:
                case AIBusinessObjectType.ObjectLocation:
                case AIBusinessObjectType.ObjectProcess:
                case AIBusinessObjectType.ObjectDesignPart:
                case AIBusinessObjectType.ObjectFrom:
                case AIBusinessObjectType.ObjectTo:
                case AIBusinessObjectType.ObjectLoop:
                case AIBusinessObjectType.ObjectPipe:
                    // All Object* relations look up their cell among Object instances by KeyA.
                    // ObjectDesignPart targets do not reach this case, because
                    // SerializeBusinessObjectRelation handles them itself.
                    businessObjectID = GetBOWithCorrectValue(businessObjectManager.BusinessObjects[AIBusinessObjectType.Object], new string[1] { "KeyA" }, new string[1] { valueInExcel });
                    break;
                default:
                    break;
            }
            return businessObjectID;
        }

        /// <summary>
        /// Searches instances for one whose named properties equal the trimmed values, in pairs by
        /// index, and returns its ID. A later match replaces an earlier one, and a property whose
        /// value is null is skipped in the comparison. When nothing matches, or instances is null,
        /// the values themselves are returned joined by ", ".
        /// </summary>
        private string GetBOWithCorrectValue(BusinessObjectInstance[] instances, string[] propertyNames, string[] propertyValues)
        {
            string businessObjectID = "";
            if (instances != null)
            {
                foreach (BusinessObjectInstance instance in instances)
                {
                    for (int i = 0; i < propertyNames.Length; i++)
                    {
                        if (instance.Properties[propertyNames[i]].Value != null)
                        {
                            // The first mismatch ends the check for this instance. The ID is taken
                            // only when the last property index is reached with an equal value.
                            if (!instance.Properties[propertyNames[i]].Value.Equals(propertyValues[i].Trim()))
                                break;
                            else if (i.Equals(propertyNames.Length - 1))
                                businessObjectID = instance.BusinessObjectID;
                        }
                    }
                }
            }

            // No match: the lookup values are returned in place of an ID, with the "##Business
            // object not found!##" marker removed. For example, {"C","N"} gives "C, N".
            if (businessObjectID.Equals(""))
            {
                for (int i = 0; i < propertyValues.Length; i++)
                {
                    if (!i.Equals(0))
                        businessObjectID += ", " + propertyValues[i].Replace("##Business object not found!##", "");
                    else
                        businessObjectID = propertyValues[i].Replace("##Business object not found!##", "");
                }
            }
            return businessObjectID;
        }

        /// <summary>
        /// Maps a type to the sheet name used on export. Four types get short names, such as
        /// "ObjectTechSpec" for ObjectTechnicalSpecification, and every other type uses its enum
        /// name. GetBusinessObjectType maps these names back on import.
        /// </summary>
        private string GetNewSheetName(AIBusinessObjectType type)
        {
            string sheetName = "";
            switch (type)
            {
                case AIBusinessObjectType.TechnicalClassObjectClassRelation:
                    sheetName = "TechnicalClassObject";
                    break;
                case AIBusinessObjectType.TechnicalClassDesignPartClassRelation:
                    sheetName = "TechnicalClassDesignPart";
                    break;
                case AIBusinessObjectType.ObjectTechnicalSpecification:
                    sheetName = "ObjectTechSpec";
                    break;
                case AIBusinessObjectType.DesignPartTechnicalSpecification:
                    sheetName = "DesignPartTechSpec";
                    break;
                default:
                    sheetName = type.ToString();
                    break;
            }
            return sheetName;
        }

        /// <summary>
        /// Maps a sheet name back to its type with exact, case-sensitive comparisons. Short names
        /// such as "TechnicalClassObject" map to the longer type names, and any unknown name
        /// returns Default, which the Serialize* methods skip.
        /// </summary>
        private AIBusinessObjectType GetBusinessObjectType(string name)
        {
            if (name.Equals("Standard"))
                return AIBusinessObjectType.Standard;
            else if (name.Equals("Class"))
                return AIBusinessObjectType.Class;
            else if (name.Equals("KeyLabelModel"))
                return AIBusinessObjectType.KeyLabelModel;
            else if (name.Equals("ClassObjectKeyModel"))
                return AIBusinessObjectType.ClassObjectKeyModel;
            else if (name.Equals("ClassDesignPartKeyModel"))
                return AIBusinessObjectType.ClassDesignPartKeyModel;
            else if (name.Equals("ClassRelation"))
                return AIBusinessObjectType.ClassRelation;
            else if (name.Equals("Plant"))
                return AIBusinessObjectType.Plant;
            else if (name.Equals("Object"))
                return AIBusinessObjectType.Object;
            else if (name.Equals("ObjectRelationType"))
                return AIBusinessObjectType.ObjectRelationType;
            else if (name.Equals("ObjectBillOfMaterial"))
                return AIBusinessObjectType.ObjectBillOfMaterial;
            else if (name.Equals("ObjectConnection"))
                return AIBusinessObjectType.ObjectConnection;
            else if (name.Equals("ObjectTechSpec"))
                return AIBusinessObjectType.ObjectTechnicalSpecification;
            else if (name.Equals("ClassProperty"))
                return AIBusinessObjectType.ClassProperty;
            else if (name.Equals("IdentitySeparator"))
                return AIBusinessObjectType.IdentitySeparator;
            else if (name.Equals("UnitOfMeasure"))
                return AIBusinessObjectType.UnitOfMeasure;
            else if (name.Equals("TechnicalAttributeDefinition"))
                return AIBusinessObjectType.TechnicalAttributeDefinition;
            else if (name.Equals("TechnicalClassDefinition"))
                return AIBusinessObjectType.TechnicalClassDefinition;
            else if (name.Equals("TechnicalClassTemplate"))
                return AIBusinessObjectType.TechnicalClassTemplate;
            else if (name.Equals("TechnicalGroupDefinition"))
                return AIBusinessObjectType.TechnicalGroupDefinition;
            else if (name.Equals("TechnicalGroupSpecification"))
                return AIBusinessObjectType.TechnicalGroupSpecification;
            else if (name.Equals("TechnicalAttributeValueDefinition"))
                return AIBusinessObjectType.TechnicalAttributeValueDefinition;
            else if (name.Equals("TechnicalClassObject"))
                return AIBusinessObjectType.TechnicalClassObjectClassRelation;
            else if (name.Equals("TechnicalClassDesignPart"))
                return AIBusinessObjectType.TechnicalClassDesignPartClassRelation;
            else if (name.Equals("DesignPart"))
                return AIBusinessObjectType.DesignPart;
            else if (name.Equals("DesignPartBillOfMaterial"))
                return AIBusinessObjectType.DesignPartBillOfMaterial;
            else if (name.Equals("DesignPartTechSpec"))
                return AIBusinessObjectType.DesignPartTechnicalSpecification;
            else if (name.Equals("DocumentClass"))
                return AIBusinessObjectType.DocumentClass;
            else if (name.Equals("DocumentTitle"))
                return AIBusinessObjectType.DocumentTitle;
            else if (name.Equals("DocumentIssue"))
                return AIBusinessObjectType.DocumentIssue;
            else if (name.Equals("DocumentStructure"))
                return AIBusinessObjectType.DocumentStructure;
            else if (name.Equals("DocumentObjectConnection"))
                return AIBusinessObjectType.DocumentObjectConnection;
            else if (name.Equals("DocumentDesignPartConnection"))
                return AIBusinessObjectType.DocumentDesignPartConnection;
            else if (name.Equals("BaseUnit"))
                return AIBusinessObjectType.BaseUnit;
            else if (name.Equals("ClassParent"))
                return AIBusinessObjectType.ClassParent;
            else if (name.Equals("ObjectFunction"))
                return AIBusinessObjectType.ObjectFunction;
            else if (name.Equals("ObjectLocation"))
                return AIBusinessObjectType.ObjectLocation;
            else if (name.Equals("ObjectProcess"))
                return AIBusinessObjectType.ObjectProcess;
            else if (name.Equals("ObjectDesignPart"))
                return AIBusinessObjectType.ObjectDesignPart;
            else if (name.Equals("ObjectFrom"))
                return AIBusinessObjectType.ObjectFrom;
            else if (name.Equals("ObjectTo"))
                return AIBusinessObjectType.ObjectTo;
            else if (name.Equals("ObjectLoop"))
                return AIBusinessObjectType.ObjectLoop;
            else if (name.Equals("ObjectPipe"))
                return AIBusinessObjectType.ObjectPipe;
            else
                return AIBusinessObjectType.Default;
        }
    }
}
