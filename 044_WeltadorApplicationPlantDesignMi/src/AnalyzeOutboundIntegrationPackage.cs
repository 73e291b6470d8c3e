/*
 * Runs the outbound integration package export analysis on a background thread and shows its
 * progress in a Windows Forms panel. Clicking Start clears the log, wraps AnalyzeExport and
 * ResultCallback in a ThreadWithState and starts a worker thread. AnalyzeExport builds a
 * MigrationDriver whose events feed the two progress bars, the business-object label and the
 * rich-text log. Each of those control writes goes to the UI thread through OnFormThread. Stop
 * only sets the shared volatile analyzeAborted flag, and the driver's abort check then aborts the
 * worker thread. JobDriver and Translator must be assigned before Start is clicked, because the
 * worker reads both.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.CommonControls.Help;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.CommonControls;
using Weltador.Application.PlantDesign.CommonControls.Task;

namespace Weltador.Application.PlantDesign.Migration
{
    public class AnalyzeOutboundIntegrationPackage : System.Windows.Forms.UserControl
    {
        //delegates 
        public delegate void ActiveTaskStatusHandler(object sender, ActiveTaskStateArgs e);
        public delegate void ActiveHelpHandler(object sender, string name);

        private System.Windows.Forms.Panel mainPanel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private RichTextBox richTextBox1;
        private JobDriver jobDriver;
        private System.Windows.Forms.Label lblInvisible;
        private LocalizeEngine translator;
        private LinkLabel llStart;
        private LinkLabel llStop;
        private Label labelOvProg;
        private Label labelBOProg;
        private ProgressBar progressBarOverall;
        private ProgressBar progressBarBO;
        private Label labelBusinessObject;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        /// <summary>
        /// Written on the UI thread (by Stop and AnalyzeAbort) and read on the worker thread
        /// through the abort check, hence volatile.
        /// </summary>
        private volatile bool analyzeAborted = false;
        private HelpFile helpFile;
        /// <summary>
        /// Worker thread of the current run; it is replaced on each Start and aborted from
        /// migrationDriver_CheckingAnalyzeAbort.
        /// </summary>
        Thread t;

        /// <summary>
        /// Last state passed to either OnTaskStatusChange overload.
        /// </summary>
        private TaskState currentTaskState;//current task state
        //events
        public event ActiveTaskStatusHandler TaskStatusChange;
        public event ActiveHelpHandler HelpKeyWordSetter;
        
        public AnalyzeOutboundIntegrationPackage()
        {
            InitializeComponent();
            helpFile = new HelpFile();
            // Help key for this panel; Form_Click and the Start/Stop handlers send the same key
            // through HelpKeyWordSetter.
            helpFile.Portlet = "AnalyzeOIP";
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalyzeOutboundIntegrationPackage));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelBusinessObject = new System.Windows.Forms.Label();
            this.progressBarBO = new System.Windows.Forms.ProgressBar();
            this.progressBarOverall = new System.Windows.Forms.ProgressBar();
            this.labelBOProg = new System.Windows.Forms.Label();
            this.labelOvProg = new System.Windows.Forms.Label();
            this.llStop = new System.Windows.Forms.LinkLabel();
            this.llStart = new System.Windows.Forms.LinkLabel();
            this.lblInvisible = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pictureBox2);
            this.mainPanel.Controls.Add(this.pictureBox1);
            this.mainPanel.Controls.Add(this.labelBusinessObject);
            this.mainPanel.Controls.Add(this.progressBarBO);
            this.mainPanel.Controls.Add(this.progressBarOverall);
            this.mainPanel.Controls.Add(this.labelBOProg);
            this.mainPanel.Controls.Add(this.labelOvProg);
            this.mainPanel.Controls.Add(this.llStop);
            this.mainPanel.Controls.Add(this.llStart);
            this.mainPanel.Controls.Add(this.lblInvisible);
            this.mainPanel.Controls.Add(this.richTextBox1);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(592, 344);
            this.mainPanel.TabIndex = 0;
            this.mainPanel.MouseEnter += new System.EventHandler(this.Form_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(16, 47);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 21);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // labelBusinessObject
            // 
            this.labelBusinessObject.Location = new System.Drawing.Point(384, 40);
            this.labelBusinessObject.Name = "labelBusinessObject";
            this.labelBusinessObject.Size = new System.Drawing.Size(200, 16);
            this.labelBusinessObject.TabIndex = 10;
            this.labelBusinessObject.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // progressBarBO
            // 
            this.progressBarBO.Location = new System.Drawing.Point(144, 56);
            this.progressBarBO.Name = "progressBarBO";
            this.progressBarBO.Size = new System.Drawing.Size(432, 8);
            this.progressBarBO.TabIndex = 9;
            // 
            // progressBarOverall
            // 
            this.progressBarOverall.Location = new System.Drawing.Point(144, 24);
            this.progressBarOverall.Name = "progressBarOverall";
            this.progressBarOverall.Size = new System.Drawing.Size(432, 8);
            this.progressBarOverall.TabIndex = 8;
            // 
            // labelBOProg
            // 
            this.labelBOProg.Location = new System.Drawing.Point(144, 40);
            this.labelBOProg.Name = "labelBOProg";
            this.labelBOProg.Size = new System.Drawing.Size(240, 23);
            this.labelBOProg.TabIndex = 7;
            this.labelBOProg.Text = "Current business object progress";
            // 
            // labelOvProg
            // 
            this.labelOvProg.Location = new System.Drawing.Point(144, 8);
            this.labelOvProg.Name = "labelOvProg";
            this.labelOvProg.Size = new System.Drawing.Size(240, 23);
            this.labelOvProg.TabIndex = 6;
            this.labelOvProg.Text = "Overall Progress";
            // 
            // llStop
            // 
            this.llStop.Enabled = false;
            this.llStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llStop.LinkArea = new System.Windows.Forms.LinkArea(0, 11);
            this.llStop.Location = new System.Drawing.Point(40, 44);
            this.llStop.Name = "llStop";
            this.llStop.Size = new System.Drawing.Size(88, 23);
            this.llStop.TabIndex = 5;
            this.llStop.TabStop = true;
            this.llStop.Text = "Stop";
            this.llStop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llStop.UseCompatibleTextRendering = true;
            this.llStop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llStop_LinkClicked);
            // 
            // llStart
            // 
            this.llStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llStart.LinkArea = new System.Windows.Forms.LinkArea(0, 12);
            this.llStart.Location = new System.Drawing.Point(40, 16);
            this.llStart.Name = "llStart";
            this.llStart.Size = new System.Drawing.Size(88, 24);
            this.llStart.TabIndex = 4;
            this.llStart.TabStop = true;
            this.llStart.Text = "Start";
            this.llStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llStart.UseCompatibleTextRendering = true;
            this.llStart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llStart_LinkClicked);
            // 
            // lblInvisible
            // 
            this.lblInvisible.Location = new System.Drawing.Point(144, 16);
            this.lblInvisible.Name = "lblInvisible";
            this.lblInvisible.Size = new System.Drawing.Size(8, 16);
            this.lblInvisible.TabIndex = 0;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.Location = new System.Drawing.Point(8, 80);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(576, 256);
            this.richTextBox1.TabIndex = 3;
            this.richTextBox1.Text = "";
            this.richTextBox1.MouseEnter += new System.EventHandler(this.Form_Click);
            // 
            // AnalyzeOutboundIntegrationPackage
            // 
            this.Controls.Add(this.mainPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AnalyzeOutboundIntegrationPackage";
            this.Size = new System.Drawing.Size(592, 344);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public JobDriver JobDriver
        {
            set
            {
                jobDriver = value;
                // Both handlers clear the log, so it never keeps results from an earlier
                // connection or default job.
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
                // Translates the control texts under this form's key. Start and every log message
                // also read translator, so it must be set first.
                translator.TranslateForm("AnalyzeOutboundIntegrationPackage", this);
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
            // Lets the host request an abort. If it is set while idle, the next Start prints the
            // abort message instead of starting the worker.
            set
            {
                analyzeAborted = value;
            }
        }
        #endregion
        #region Events, delegates

        /// <summary>
        /// Wired to MouseEnter of the panel and of the log, so hovering over either reports this
        /// panel's help keyword.
        /// </summary>
        private void Form_Click(object sender, EventArgs e)
        {
            OnActiveHelpChange("AnalyzeOIP");
        }

        private void llStart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            richTextBox1.Clear();
            OnActiveHelpChange("AnalyzeOIP");
            llStart.Enabled = false;
            llStop.Enabled = true;
            // The worker runs AnalyzeExport and then ResultCallback, which re-enables Start once
            // the run ends.
            ThreadWithState tws = new ThreadWithState(new CallbackDelegate(ResultCallback), new StartAnalyzeExportDelegate(this.AnalyzeExport));
            t = new Thread(new ThreadStart(tws.ThreadProc));
            OnTaskStatusChange(TaskState.INFO, translator.LoadString("TEXT_START_ANALYZE_EXPORT"));
            if (!analyzeAborted)
            {
                // A background thread does not keep the process alive if the application exits
                // mid-analysis.
                t.IsBackground = true;
                t.Start();
            }
            else
            {
                richTextBox1.AppendText(translator.LoadString("TEXT_ANALYZE_ABORT_MSG") + " : " + DateTime.Now.ToString());
                llStart.Enabled = true;
                llStop.Enabled = false;
            }
            // Cleared on both paths, so a pending abort request is consumed by this Start.
            analyzeAborted = false;
        }
        private void llStop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnActiveHelpChange("AnalyzeOIP");
            // Only sets the flag; the worker stops at the driver's next abort check, and Start
            // stays disabled until ResultCallback runs.
            analyzeAborted = true;
            PrintAnalyzeStateMessage(translator.LoadString("TEXT_ABORT_WAIT"), Color.Black);
            llStop.Enabled = false;
        }

        private void OnTaskStatusChange(TaskState taskState)
        {
            this.currentTaskState = taskState;
            if (TaskStatusChange != null)
                TaskStatusChange(this, new ActiveTaskStateArgs(taskState));
        }

        private void OnTaskStatusChange(TaskState taskState, string stateDesc)
        {
            // Uses a synchronous Invoke, so the worker waits while subscribers handle the status
            // on the UI thread. If no handle exists yet, the event is raised on the calling
            // thread.
            if (InvokeRequired && IsHandleCreated) { Invoke(new Action<TaskState, string>(OnTaskStatusChange), taskState, stateDesc); return; }
            this.currentTaskState = taskState;
            if (TaskStatusChange != null)
                TaskStatusChange(this, new ActiveTaskStateArgs(taskState, stateDesc));
        }

        private void jobDriver_ConnectionChanged(object sender, EventArgs e)
        {
            richTextBox1.Text = "";
            // The help base URL is refreshed only when a connection exists; on null the previous
            // URL is kept.
            if (jobDriver.Connection != null)
            {
                helpFile.BaseURL = jobDriver.URL_HELP_BASE;
            }
        }
        private void jobDriver_DefaultJobChanged(object sender, EventArgs e)
        {
            richTextBox1.Text = "";
        }

        private void migrationDriver_AnalyzeExportMessage(object sender, AnalyzeExportEventArgs e)
        {
            if (!analyzeAborted)
            {
                // Business-object type names are localized through the term key "AIBOType." plus
                // the name.
                string BusinessObjectName = translator.GetTermValue("AIBOType." + e.Name);
                // For e.Count 12 the line reads the TEXT_EXPORTBO text, the quoted localized name,
                // " - 12 " and the TEXT_ROWS term.
                PrintAnalyzeStateMessage(translator.LoadString("TEXT_EXPORTBO") + " '" + BusinessObjectName + "' - " + e.Count + " " + translator.GetTermValue("TEXT_ROWS"), Color.Black);
                // Each reported object is shown as finished by filling the per-object bar, and
                // ResetAnalyzeTool empties it again.
                OnFormThread(delegate { this.progressBarBO.Value = this.progressBarBO.Maximum; });
            }
        }

        private void migrationDriver_ExportAnalyzeStart(object sender, SerializationStartEventArgs e)
        {
            OnFormThread(delegate
            {
                // Sets the range before any progress value arrives. ProgressBar.Value throws
                // ArgumentOutOfRangeException outside Minimum..Maximum, so later CurrentValue
                // values must fall inside this range.
                this.progressBarOverall.Minimum = e.Min;
                this.progressBarOverall.Maximum = e.Max;
            });
        }

        private void migrationDriver_ExportAnalyzeProgress(object sender, SerializationProgressEventArgs e)
        {
            OnFormThread(delegate
            {
                this.progressBarOverall.Value = e.CurrentValue;
                this.labelBusinessObject.Text = translator.GetTermValue("AIBOType." + e.BusinessObjectType);
                // Refresh repaints at once instead of waiting for the next paint cycle.
                this.labelBusinessObject.Refresh();
            });

        }

        private void migrationDriver_ExportAnalyzeFinnish(object sender, EventArgs e)
        {
            ResetAnalyzeTool();
        }

        private void migrationDriver_CheckingAnalyzeAbort(object sender)
        {
            if (this.analyzeAborted)
            {
                // Abort raises ThreadAbortException in the worker thread, and AnalyzeExport
                // catches it to log the abort.
                t.Abort();
            }
        }

        private delegate void CallbackDelegate(int lineCount);
        private delegate void StartAnalyzeExportDelegate();
        private void OnActiveHelpChange(string name)
        {
            if (this.HelpKeyWordSetter != null)
            {
                this.HelpKeyWordSetter(this, name);
            }
        }

        /// <summary>
        /// Restores the Start/Stop links on the UI thread, whether the run finished, failed or was
        /// aborted.
        /// </summary>
        private void ResultCallback(int lineCount)
        {
            OnFormThread(delegate
            {
                llStart.Enabled = true;
                llStop.Enabled = false;
            });
        }
        /// <summary>
        /// Pairs the work with its completion callback, so a parameterless ThreadStart can run both
        /// in order on the worker thread.
        /// </summary>
        private class ThreadWithState
        {
            private CallbackDelegate callback;
            private StartAnalyzeExportDelegate execute;

            public ThreadWithState(CallbackDelegate callbackDelegate, StartAnalyzeExportDelegate startExportDelegate)
            {
                this.callback = callbackDelegate;
                this.execute = startExportDelegate;
            }

            public void ThreadProc()
            {
                if (execute != null)
                {
                    this.execute();
                }
                if (callback != null)
                {
                    this.callback(1);
                }
            }
        }

        /// <summary>
        /// Returns both bars to their minimum and blanks the object label; it runs on the driver's
        /// finish event and after each handled error.
        /// </summary>
        private void ResetAnalyzeTool()
        {
            OnFormThread(delegate
            {
                this.progressBarOverall.Value = this.progressBarOverall.Minimum;
                this.progressBarBO.Value = this.progressBarBO.Minimum;
                this.labelBusinessObject.Text = "";
                this.labelBusinessObject.Refresh();
            });
        }

        /// <summary>
        /// The analysis runs on a worker thread: the controls are written on the form's own thread.
        /// </summary>
        private void OnFormThread(MethodInvoker write)
        {
            // BeginInvoke queues the write without waiting. If the handle is not created yet, the
            // write runs directly on the calling thread.
            if (InvokeRequired && IsHandleCreated)
                BeginInvoke(write);
            else
                write();
        }

        private void PrintAnalyzeStateMessage(string message, Color color)
        {
            OnFormThread(delegate
            {
                // Font and colour are set on the empty selection at the end of the text, so the
                // appended text takes them. The colour is then set back to black for later text.
                Font font = new Font("Tahoma", 8.0f, FontStyle.Regular);
                this.richTextBox1.SelectionFont = font;
                this.richTextBox1.SelectionColor = color;
                this.richTextBox1.AppendText(message + "\n");
                this.richTextBox1.Refresh();
                this.richTextBox1.SelectionColor = Color.Black;
            });
        }

        private void AnalyzeExport()
        {
            // A new MigrationDriver is made for each run, and all five handlers are attached
            // before driver.AnalyzeExport starts.
            MigrationDriver driver = new MigrationDriver(this.jobDriver.Connection);
            driver.JobDriver = this.jobDriver;
            driver.AnalyzeExportMessage += new MigrationDriver.AnalyzeExportHandler(migrationDriver_AnalyzeExportMessage);
            driver.ExportAnalyzeStart += new Weltador.Application.PlantDesign.Instance.Serialization.SerializationStartHandler(migrationDriver_ExportAnalyzeStart);
            driver.ExportAnalyzeProgress += new SerializationProgressHandler(migrationDriver_ExportAnalyzeProgress);
            driver.ExportAnalyzeFinnish += new EventHandler(migrationDriver_ExportAnalyzeFinnish);
            driver.CheckingAnalyzeAbort += new Weltador.Application.PlantDesign.Driver.MigrationDriver.CheckAnalyzeAbortHandler(migrationDriver_CheckingAnalyzeAbort);
            try
            {
                // Checks the flag once before the driver starts, so a Stop that arrives during
                // setup aborts at once.
                migrationDriver_CheckingAnalyzeAbort(this);
                OnFormThread(delegate { richTextBox1.Text = this.translator.LoadString("TEXT_START_ANALYZE_EXPORT") + " : " + DateTime.Now.ToString() + " ---\n"; });
                driver.AnalyzeExport();
            }
            catch (MissingStandardException)
            {
                PrintAnalyzeStateMessage(translator.LoadString("TEXT_ERROR_STD_MISSING")
                    + ". " + translator.LoadString("TEXT_ERROR_GET_STD_INFO")
                    + "\n" + translator.LoadString("TEXT_ABORT"), Color.Red);
                ResetAnalyzeTool();
            }
            catch (MissingPlantException)
            {
                PrintAnalyzeStateMessage(translator.LoadString("TEXT_ERROR_PLANT_MISSING")
                        + ". " + translator.LoadString("TEXT_ERROR_GET_PLANT_INFO")
                        + "\n" + translator.LoadString("TEXT_ABORT"), Color.Red);
                ResetAnalyzeTool();
            }

            catch (ThreadAbortException)
            {
                // The runtime rethrows ThreadAbortException at the end of this block, so
                // ThreadProc never reaches its own callback and the code after the try does not
                // run. That is why ResultCallback is called here.
                PrintAnalyzeStateMessage(this.translator.LoadString("TEXT_ANALYZE_EXPORT_ABORT_MSG") + " : " + DateTime.Now.ToString() + " ---", Color.Black);
                ResultCallback(1);
                ResetAnalyzeTool();
            }
            catch (Exception)
            {
                // Any other failure is reported both as an ERROR task status and in red in the
                // log.
                OnTaskStatusChange(TaskState.ERROR, translator.LoadString("TEXT_ABORT") + ": " + translator.LoadString("TEXT_ERROR_BO_ANAIMPORT_REF_NOT_SET"));
                PrintAnalyzeStateMessage(translator.LoadString("TEXT_ERROR_BO_ANAIMPORT_REF_NOT_SET") + "\n" + translator.LoadString("TEXT_ABORT"), Color.Red);
                ResetAnalyzeTool();
            }

            // Reached after normal completion and after the three non-abort handlers.
            OnTaskStatusChange(TaskState.COMPLETE, translator.LoadString("TEXT_COMPLETE_EXECUTE_EXPORT"));
            PrintAnalyzeStateMessage(this.translator.LoadString("TEXT_COMPLETE_ANALYZE_EXPORT") + " : " + DateTime.Now.ToString() + " ---", Color.Black);
        }
        #endregion
    }
}
