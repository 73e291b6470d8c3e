/*
 * Analyses the import package of the current default job and writes the result to a read-only log
 * box. A Start click runs AnalyzeImport on a background thread, while ToStartAnalyze runs it on
 * the caller's thread. The run checks that the file exists, validates it through the schema, reads
 * it into a business-object table and hands that to a MigrationDriver, whose events feed the log,
 * the progress bar and the business-object label. A Stop click only sets the shared volatile flag;
 * the driver's abort-check callback then aborts the worker, and AnalyzeImport catches that and
 * logs the abort. The schema, job driver and translator must all be set before a run.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.CommonControls.Help;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.CommonControls.Task;

namespace Weltador.Application.PlantDesign.Migration
{
    /// <summary>
    /// User control that analyses the inbound integration package (Export.xml in the import folder
    /// of the default job): the file is validated against the schema, then MigrationDriver compares
    /// its business objects with the database. Counterpart of AnalyzeOutboundIntegrationPackage.
    /// </summary>
    public class AnalyzeInboundIntegrationPackage : System.Windows.Forms.UserControl
    {
        public delegate void ActiveTaskStatusHandler(object sender, ActiveTaskStateArgs e);
        public delegate void ActiveHelpHandler(object sender, string name);

        private System.ComponentModel.Container components = null;
        private RichTextBox richTextBox1;
        private JobDriver jobDriver;
        private LocalizeEngine translator;
        private AISchema schema;
        private LinkLabel llStart;
        private LinkLabel llStop;
        private Label labelOvProg;
        private ProgressBar progressBarOverall;
        private Label labelBusinessObject;
        /// <summary>
        /// Written by the UI thread (Stop link, AnalyzeAbort) and read by the worker's event
        /// handlers; volatile so the worker sees a Stop click without locking. It also serves as a
        /// pending-abort request that is checked before a run starts.
        /// </summary>
        private volatile bool analyzeAborted = false;
        private HelpFile helpFile;
        /// <summary>
        /// The worker of the last Start click; the abort check compares it with the current thread,
        /// so only that worker is ever aborted.
        /// </summary>
        private Thread t;

        public event ActiveTaskStatusHandler TaskStatusChange;
        public event ActiveHelpHandler HelpKeyWordSetter;

        public AnalyzeInboundIntegrationPackage()
        {
            InitializeComponent();
            helpFile = new HelpFile();
            helpFile.Portlet = "AnalyzeIIP";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.llStart = new System.Windows.Forms.LinkLabel();
            this.llStop = new System.Windows.Forms.LinkLabel();
            this.labelOvProg = new System.Windows.Forms.Label();
            this.progressBarOverall = new System.Windows.Forms.ProgressBar();
            this.labelBusinessObject = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            this.llStart.Location = new System.Drawing.Point(40, 16);
            this.llStart.Name = "llStart";
            this.llStart.Size = new System.Drawing.Size(100, 16);
            this.llStart.Text = "Start";
            this.llStart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llStart_LinkClicked);
            this.llStop.Enabled = false;
            this.llStop.Location = new System.Drawing.Point(40, 40);
            this.llStop.Name = "llStop";
            this.llStop.Size = new System.Drawing.Size(100, 16);
            this.llStop.Text = "Stop";
            this.llStop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llStop_LinkClicked);
            this.labelOvProg.Location = new System.Drawing.Point(16, 72);
            this.labelOvProg.Name = "labelOvProg";
            this.labelOvProg.Size = new System.Drawing.Size(200, 16);
            this.labelOvProg.Text = "Overall Progress";
            this.labelBusinessObject.Location = new System.Drawing.Point(220, 72);
            this.labelBusinessObject.Name = "labelBusinessObject";
            this.labelBusinessObject.Size = new System.Drawing.Size(356, 16);
            this.progressBarOverall.Location = new System.Drawing.Point(16, 90);
            this.progressBarOverall.Name = "progressBarOverall";
            this.progressBarOverall.Size = new System.Drawing.Size(560, 16);
            this.richTextBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.richTextBox1.Location = new System.Drawing.Point(16, 116);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(560, 220);
            this.richTextBox1.Text = "";
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.progressBarOverall);
            this.Controls.Add(this.labelBusinessObject);
            this.Controls.Add(this.labelOvProg);
            this.Controls.Add(this.llStop);
            this.Controls.Add(this.llStart);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AnalyzeInboundIntegrationPackage";
            this.Size = new System.Drawing.Size(592, 344);
            this.Click += new System.EventHandler(this.Form_Click);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Sets the schema the package is validated against; MainForm calls it each time the view opens.
        /// </summary>
        public void Initialize(AISchema schema)
        {
            // AnalyzeImport subscribes to and validates with this schema, so a run before this
            // call throws at the first schema access, and the general catch reports it as an
            // error.
            this.schema = schema;
        }

        /// <summary>
        /// Runs the analysis on the calling thread (used by an unattended start) and returns the
        /// text written to the log.
        /// </summary>
        public string ToStartAnalyze()
        {
            richTextBox1.Clear();
            OnTaskStatusChange(TaskState.INFO, translator.LoadString("TEXT_START_ANALYZE_IMPORT"));
            // An abort already requested through AnalyzeAbort skips the run, and the flag is then
            // cleared so the next call runs normally. No worker thread exists here, so the abort
            // check never matches t during this run.
            if (!analyzeAborted)
            {
                AnalyzeImport();
            }
            analyzeAborted = false;
            return richTextBox1.Text;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public JobDriver JobDriver
        {
            set
            {
                jobDriver = value;
                // Both handlers blank the log, so results never stay on screen after the
                // connection or default job changes.
                jobDriver.ConnectionChanged += new EventHandler(jobDriver_ConnectionChanged);
                jobDriver.DefaultJobChanged += new EventHandler(jobDriver_DefaultJobChanged);
            }
            get
            {
                return jobDriver;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LocalizeEngine Translator
        {
            set
            {
                translator = value;
                // Every run calls LoadString on this engine, so it must be set before Start.
                translator.TranslateForm("AnalyzeInboundIntegrationPackage", this);
                helpFile.Translator = translator;
            }
            get
            {
                return translator;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AnalyzeAbort
        {
            set
            {
                analyzeAborted = value;
            }
        }

        private void Form_Click(object sender, EventArgs e)
        {
            OnActiveHelpChange("AnalyzeIIP");
        }

        private void llStart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            richTextBox1.Clear();
            OnActiveHelpChange("AnalyzeIIP");
            llStart.Enabled = false;
            llStop.Enabled = true;
            OnTaskStatusChange(TaskState.INFO, translator.LoadString("TEXT_START_ANALYZE_IMPORT"));
            // A listener of the INFO state change just above may have set AnalyzeAbort. In that
            // case no thread starts, an abort line with the current time is logged and the links
            // are restored at once.
            if (!analyzeAborted)
            {
                t = new Thread(new ThreadStart(RunAnalyze));
                t.IsBackground = true;
                t.Start();
            }
            else
            {
                richTextBox1.AppendText(translator.LoadString("TEXT_ANALYZE_ABORT_MSG") + " : " + DateTime.Now.ToString());
                llStart.Enabled = true;
                llStop.Enabled = false;
            }
            // Cleared after starting, so a stale request cannot block the next Start; a running
            // worker reacts only to a later Stop click.
            analyzeAborted = false;
        }

        /// <summary>
        /// Runs on the worker thread. What it and the analysis' handlers write to controls is
        /// written on the control's own thread: Mono paints a control changed from another thread
        /// on that thread (a "region" null error box, the Stop link drawn as a red X).
        /// </summary>
        private void RunAnalyze()
        {
            AnalyzeImport();
            // Invoke makes the worker wait until the links are restored, so Start becomes
            // clickable again only after the analysis and any abort handling are done.
            Invoke((MethodInvoker)delegate
            {
                llStart.Enabled = true;
                llStop.Enabled = false;
            });
        }

        private void llStop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnActiveHelpChange("AnalyzeIIP");
            // Only a request: the worker stops when the driver next raises CheckingAnalyzeAbort,
            // and until then the message handlers already drop their output.
            analyzeAborted = true;
            PrintAnalyzeStateMessage(translator.LoadString("TEXT_ABORT_WAIT"), Color.Black);
            llStop.Enabled = false;
        }

        private void OnTaskStatusChange(TaskState taskState, string stateDesc)
        {
            // Raised from the worker, listeners run synchronously on the UI thread; before the
            // handle exists the call stays on the current thread.
            if (InvokeRequired && IsHandleCreated) { Invoke(new Action<TaskState, string>(OnTaskStatusChange), taskState, stateDesc); return; }
            if (TaskStatusChange != null)
                TaskStatusChange(this, new ActiveTaskStateArgs(taskState, stateDesc));
        }

        private void OnActiveHelpChange(string name)
        {
            if (this.HelpKeyWordSetter != null)
            {
                this.HelpKeyWordSetter(this, name);
            }
        }

        private void jobDriver_ConnectionChanged(object sender, EventArgs e)
        {
            richTextBox1.Text = "";
            if (jobDriver.Connection != null)
            {
                helpFile.BaseURL = jobDriver.URL_HELP_BASE;
            }
        }

        private void jobDriver_DefaultJobChanged(object sender, EventArgs e)
        {
            richTextBox1.Text = "";
        }

        private void schema_ValidationMessage(object sender, ValidationMessageEventArgs e)
        {
            PrintAnalyzeStateMessage(e.ObjectName + " " + e.GUID + " : " + e.Message, Color.Red);
        }

        private void migrationDriver_AnalyzeImportMessage(object sender, AnalyzeImportEventArgs e)
        {
            if (!analyzeAborted)
            {
                // The type name is looked up as a term, so e.Name "X" gives the key "AIBOType.X".
                // For 12 objects of which 3 failed, the line reads "<import text> 'X' - 12 <rows>,
                // 3 <errors>".
                string businessObjectName = translator.GetTermValue("AIBOType." + e.Name);
                PrintAnalyzeStateMessage(translator.LoadString("TEXT_IMPORTBO") + " '" + businessObjectName + "' - " + e.BOCount + " " + translator.GetTermValue("TEXT_ROWS") + ", " + e.ErrorBOCount + " " + translator.GetTermValue("TEXT_ERRORS"), Color.Black);
            }
        }

        private void migrationDriver_AnalyzeImportStateMessage(object sender, AnalyzeImportStateMessages e)
        {
            if (!analyzeAborted)
            {
                PrintAnalyzeStateMessage(e.Message, e.AnalyzeMessageState == AnalyzeMessageState.Warning ? Color.Red : Color.Black);
            }
        }

        private void migrationDriver_ImportAnalyzeStart(object sender, SerializationStartEventArgs e)
        {
            if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationStartHandler(migrationDriver_ImportAnalyzeStart), sender, e); return; }
            this.progressBarOverall.Minimum = e.Min;
            this.progressBarOverall.Maximum = e.Max;
        }

        private void migrationDriver_ImportAnalyzeProgress(object sender, SerializationProgressEventArgs e)
        {
            if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationProgressHandler(migrationDriver_ImportAnalyzeProgress), sender, e); return; }
            // ProgressBar.Value throws outside Minimum..Maximum, so such values are skipped. With
            // a range of 0..50, a value of 51 leaves the bar unchanged while the label still
            // updates.
            if (e.CurrentValue >= progressBarOverall.Minimum && e.CurrentValue <= progressBarOverall.Maximum)
            {
                this.progressBarOverall.Value = e.CurrentValue;
            }
            this.labelBusinessObject.Text = translator.GetTermValue("AIBOType." + e.BusinessObjectType);
            this.labelBusinessObject.Refresh();
        }

        private void migrationDriver_ImportAnalyzeFinnish(object sender, EventArgs e)
        {
            if (InvokeRequired && IsHandleCreated) { Invoke(new EventHandler(migrationDriver_ImportAnalyzeFinnish), sender, e); return; }
            this.progressBarOverall.Value = this.progressBarOverall.Minimum;
            this.labelBusinessObject.Text = "";
        }

        private void migrationDriver_CheckingAnalyzeAbort(object sender)
        {
            // The ThreadAbortException raised here unwinds the running driver call into the first
            // catch of AnalyzeImport. During ToStartAnalyze, t is null or another thread, so
            // nothing is aborted.
            if (this.analyzeAborted && t != null && t == Thread.CurrentThread)
            {
                t.Abort();
            }
        }

        /// <summary>
        /// The analysis runs on a worker thread: the text box is written on the form's own thread.
        /// </summary>
        private void PrintAnalyzeStateMessage(string message, Color color)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                // BeginInvoke queues the write and returns at once, so the worker does not wait
                // for repainting; lines still arrive in the order they were posted.
                BeginInvoke(new Action<string, Color>(PrintAnalyzeStateMessage), message, color);
                return;
            }
            // Setting SelectionColor at the end of the text colours what AppendText adds;
            // resetting it to black keeps the next line from inheriting red.
            this.richTextBox1.SelectionColor = color;
            this.richTextBox1.AppendText(message + "\n");
            this.richTextBox1.SelectionColor = Color.Black;
        }

        /// <summary>
        /// Validates the package against the schema and lets MigrationDriver analyse its objects.
        /// </summary>
        private void AnalyzeImport()
        {
            // An import folder of C:\In and a job of J1 give C:\In\J1\Export.xml.
            string packagePath = this.jobDriver.GetValidFilePath(FilePath.ImportPath) + "\\" + this.jobDriver.DefaultJob + "\\Export.xml";
            try
            {
                PrintAnalyzeStateMessage(this.translator.LoadString("TEXT_START_ANALYZE_IMPORT") + " : " + DateTime.Now.ToString() + " ---", Color.Black);
                if (!File.Exists(packagePath))
                {
                    PrintAnalyzeStateMessage(translator.LoadString("TEXT_ERROR_MISSING_XML") + " " + packagePath, Color.Red);
                    OnTaskStatusChange(TaskState.ERROR, translator.LoadString("TEXT_ERROR_MISSING_XML"));
                    return;
                }

                // Validation messages are printed red as "name guid : message" only during this
                // validation. The finally removes the handler even if validation throws, so
                // repeated runs do not print each message twice; a new delegate to the same method
                // on the same object compares equal, which is why removal works.
                schema.ValidationMessage += new ValidationMessageHandler(schema_ValidationMessage);
                bool valid;
                try
                {
                    valid = schema.ValidateInstance(packagePath);
                }
                finally
                {
                    schema.ValidationMessage -= new ValidationMessageHandler(schema_ValidationMessage);
                }
                if (!valid)
                {
                    OnTaskStatusChange(TaskState.ERROR, translator.LoadString("TEXT_ERROR_LOAD_XML"));
                    PrintAnalyzeStateMessage(translator.LoadString("TEXT_ERROR_LOAD_XML") + "\n" + translator.LoadString("TEXT_ABORT"), Color.Red);
                    return;
                }

                Hashtable instanceObjects = schema.GetBusinessObjectCollection(packagePath);
                MigrationDriver driver = new MigrationDriver(this.jobDriver.Connection);
                driver.JobDriver = this.jobDriver;
                driver.Translator = this.translator;
                driver.AnalyzeImportMessage += new MigrationDriver.AnalyzeImportHandler(migrationDriver_AnalyzeImportMessage);
                driver.AnalyzeImportStateMessage += new MigrationDriver.AnalyzeImportStateHandler(migrationDriver_AnalyzeImportStateMessage);
                driver.ImportAnalyzeStart += new SerializationStartHandler(migrationDriver_ImportAnalyzeStart);
                driver.ImportAnalyzeProgress += new SerializationProgressHandler(migrationDriver_ImportAnalyzeProgress);
                driver.ImportAnalyzeFinnish += new EventHandler(migrationDriver_ImportAnalyzeFinnish);
                driver.CheckingAnalyzeAbort += new MigrationDriver.CheckAnalyzeAbortHandler(migrationDriver_CheckingAnalyzeAbort);
                // Checking once before the long driver call means a Stop clicked during validation
                // aborts here rather than at the first driver callback.
                migrationDriver_CheckingAnalyzeAbort(this);
                driver.AnalyzeImport(instanceObjects);
            }
            catch (ThreadAbortException)
            {
                // Without ResetAbort the exception would be raised again at the end of this catch,
                // and the worker would end before RunAnalyze restores the links.
                Thread.ResetAbort();
                PrintAnalyzeStateMessage(this.translator.LoadString("TEXT_ANALYZE_IMPORT_ABORT_MSG") + " : " + DateTime.Now.ToString() + " ---", Color.Black);
                return;
            }
            catch (Exception ex)
            {
                OnTaskStatusChange(TaskState.ERROR, translator.LoadString("TEXT_ABORT") + ": " + ex.Message);
                PrintAnalyzeStateMessage(ex.Message + "\n" + translator.LoadString("TEXT_ABORT"), Color.Red);
                return;
            }

            // Reached only when no branch above returned.
            OnTaskStatusChange(TaskState.COMPLETE, translator.LoadString("TEXT_COMPLETE_ANALYZE_IMPORT"));
            PrintAnalyzeStateMessage(this.translator.LoadString("TEXT_COMPLETE_ANALYZE_IMPORT") + " : " + DateTime.Now.ToString() + " ---", Color.Black);
        }
    }
}
