/*
 * Runs an inbound import for the job driver's current default job. It loads that job's Export.xml
 * from the import folder into a business object manager, passes the manager to a database
 * serialization step, and saves the result as Imported.xml in the job's export folder. The Start
 * link runs the import on a background thread, and ToStartImport runs it on the caller's thread
 * with message boxes replaced by task log entries. Progress, message and abort-check events from
 * both serialization objects come back into handlers here. Those handlers marshal onto the UI
 * thread and share the importAborted, noMsgs and currentTaskState flags with the run.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.XmlSerialization;
using Weltador.Application.PlantDesign.CommonControls.Task;
using Weltador.Application.PlantDesign.CommonControls.Help;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;

namespace Weltador.Application.PlantDesign.Migration
{
	/// <summary>
	/// JobDriver and Translator must both be set before an import starts, because StartExport,
	/// AbortImport and the start paths dereference them without null checks.
	/// </summary>
	public class ExecuteInboundIntegrationPackage : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelBOProg;
		private System.Windows.Forms.ProgressBar progressBarBOProgress;
		private System.Windows.Forms.Label labelOvProg;
		private System.Windows.Forms.ProgressBar progressBarOverall;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Supplies the default job name and the import, export and log folders, and raises the
		/// connection and job-change events handled below.
		/// </summary>
		private Weltador.Application.PlantDesign.Driver.JobDriver jobDriver;
		private Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine translator;
		private Weltador.Application.PlantDesign.Schema.AISchema schema;
        private Weltador.Application.PlantDesign.CommonControls.Log.LogControl logControl1;
		private System.Windows.Forms.LinkLabel llStart;
		private System.Windows.Forms.LinkLabel llStop;
		private delegate void StartExportDelegate();
		private delegate void CallbackDelegate(int lineCount);
		private System.Windows.Forms.Label lblInvisible;
        /// <summary>
        /// Last state passed to OnTaskStatusChange; StartExport reads it after the database step to
        /// skip the Completed status when an abort was reported during the run.
        /// </summary>
        private TaskState currentTaskState;
		//The eventhandler which is fired when changing task state
        public delegate void ActiveTaskStatusHandler(object sender, Weltador.Application.PlantDesign.CommonControls.Task.ActiveTaskStateArgs e);
        public event ActiveTaskStatusHandler TaskStatusChange;

        public delegate void ActiveHelpHandler(object sender, string name);
        public event ActiveHelpHandler HelpKeyWordSetter;

        public delegate void ActiveScheduledTaskLogHandler(object sender, string name);
        public event ActiveScheduledTaskLogHandler ScheduledTaskLogEntry;

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label labelBOProgress;
		/// <summary>
		/// Worker thread created by the last Start click; databaseSerialization_CheckingAbort
		/// aborts this thread when a stop was requested.
		/// </summary>
		private Thread t;

        private Weltador.Application.PlantDesign.CommonControls.Help.HelpFile helpFile;

        /// <summary>
        /// Written by the Stop link, the ImportAbort setter and the run itself, and read on the
        /// worker thread to decide whether to abort and whether to update the object progress bar.
        /// </summary>
        private bool importAborted = false;
        /// <summary>
        /// When true, serialization messages and continue questions go to ScheduledTaskLogEntry and
        /// are answered without a dialog; only ToStartImport sets it.
        /// </summary>
        private bool noMsgs = false;
		public ExecuteInboundIntegrationPackage(Weltador.Application.PlantDesign.Schema.AISchema schema)
		{
			this.schema = schema;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			helpFile = new Weltador.Application.PlantDesign.CommonControls.Help.HelpFile();
            // The same keyword is sent by Form_Click when the help keyword is activated.
            helpFile.Portlet = "ImportIIP";
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Weltador.Application.PlantDesign.Migration.ExecuteInboundIntegrationPackage));
			this.labelBOProg = new System.Windows.Forms.Label();
			this.progressBarBOProgress = new System.Windows.Forms.ProgressBar();
			this.labelOvProg = new System.Windows.Forms.Label();
			this.llStop = new System.Windows.Forms.LinkLabel();
			this.llStart = new System.Windows.Forms.LinkLabel();
			this.progressBarOverall = new System.Windows.Forms.ProgressBar();
			this.logControl1 = new Weltador.Application.PlantDesign.CommonControls.Log.LogControl();
			this.lblInvisible = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.labelBOProgress = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// labelBOProg
			// 
			this.labelBOProg.Location = new System.Drawing.Point(144, 40);
			this.labelBOProg.Name = "labelBOProg";
			this.labelBOProg.Size = new System.Drawing.Size(280, 16);
			this.labelBOProg.TabIndex = 17;
			this.labelBOProg.Text = "Current business object progress";
			// 
			// progressBarBOProgress
			// 
			this.progressBarBOProgress.Location = new System.Drawing.Point(144, 56);
			this.progressBarBOProgress.Name = "progressBarBOProgress";
			this.progressBarBOProgress.Size = new System.Drawing.Size(448, 8);
			this.progressBarBOProgress.TabIndex = 16;
			// 
			// labelOvProg
			// 
			this.labelOvProg.Location = new System.Drawing.Point(144, 8);
			this.labelOvProg.Name = "labelOvProg";
			this.labelOvProg.Size = new System.Drawing.Size(280, 16);
			this.labelOvProg.TabIndex = 15;
			this.labelOvProg.Text = "Overall progress";
			// 
			// llStop
			// 
			this.llStop.Enabled = false;
			this.llStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.llStop.LinkArea = new System.Windows.Forms.LinkArea(0, 12);
			this.llStop.Location = new System.Drawing.Point(40, 48);
			this.llStop.Name = "llStop";
			this.llStop.Size = new System.Drawing.Size(88, 16);
			this.llStop.TabIndex = 14;
			this.llStop.TabStop = true;
			this.llStop.Text = "Stop";
			this.llStop.UseCompatibleTextRendering = true;
			this.llStop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llStop_LinkClicked);
			// 
			// llStart
			// 
			this.llStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.llStart.LinkArea = new System.Windows.Forms.LinkArea(0, 12);
			this.llStart.Location = new System.Drawing.Point(40, 16);
			this.llStart.Name = "llStart";
			this.llStart.Size = new System.Drawing.Size(96, 16);
			this.llStart.TabIndex = 13;
			this.llStart.TabStop = true;
			this.llStart.Text = "Start";
			this.llStart.UseCompatibleTextRendering = true;
			this.llStart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llStart_LinkClicked);
			// 
			// progressBarOverall
			// 
			this.progressBarOverall.Location = new System.Drawing.Point(144, 24);
			this.progressBarOverall.Name = "progressBarOverall";
			this.progressBarOverall.Size = new System.Drawing.Size(448, 8);
			this.progressBarOverall.TabIndex = 12;
			// 
			// logControl1
			// 
			this.logControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.logControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.logControl1.Location = new System.Drawing.Point(0, 72);
			this.logControl1.Name = "logControl1";
			this.logControl1.Size = new System.Drawing.Size(607, 271);
			this.logControl1.TabIndex = 18;
			// 
			// lblInvisible
			// 
			this.lblInvisible.Location = new System.Drawing.Point(120, 16);
			this.lblInvisible.Name = "lblInvisible";
			this.lblInvisible.Size = new System.Drawing.Size(8, 16);
			this.lblInvisible.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 19;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(16, 47);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(16, 16);
			this.pictureBox2.TabIndex = 20;
			this.pictureBox2.TabStop = false;
			// 
			// labelBOProgress
			// 
			this.labelBOProgress.Location = new System.Drawing.Point(424, 40);
			this.labelBOProgress.Name = "labelBOProgress";
			this.labelBOProgress.Size = new System.Drawing.Size(168, 23);
			this.labelBOProgress.TabIndex = 21;
			this.labelBOProgress.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ExecuteInboundIntegrationPackage
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblInvisible);
			this.Controls.Add(this.logControl1);
			this.Controls.Add(this.labelBOProg);
			this.Controls.Add(this.progressBarBOProgress);
			this.Controls.Add(this.labelOvProg);
			this.Controls.Add(this.llStop);
			this.Controls.Add(this.llStart);
			this.Controls.Add(this.progressBarOverall);
			this.Controls.Add(this.labelBOProgress);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ExecuteInboundIntegrationPackage";
			this.Size = new System.Drawing.Size(608, 344);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs the whole import synchronously on the calling thread, so the button states set here
		/// only last for the call and are restored once StartExport returns.
		/// </summary>
		public void ToStartImport()
		{
			noMsgs = true;
			llStart.Enabled = false;
			llStop.Enabled = true;
			importAborted = false;
			logControl1.Clear();
			logControl1.Start();
			// Raised before the run so subscribers see Running first; a later abort or completion
			// inside StartExport overrides it.
			OnTaskStatusChange(TaskState.Running, translator.LoadString("TEXT_START_EXECUTE_IMPORT"));
			this.StartExport();
			llStart.Enabled = true;
			llStop.Enabled = false;
			noMsgs = false;
		}

		// To ensure that the help keyword is changing, when there is some activity in the class
		private void OnActiveHelpChange(string name)
        {
            // Copying is not done here, so a subscriber removed between the check and the call
            // would leave a null delegate.
            if (HelpKeyWordSetter != null)
            {
                HelpKeyWordSetter(this, name);
            }
        }

		// When clicking on any area of this usercontrol, activate the help keyword.
		// This is desirable because no other window is needed to work with
		// if only single mouseclicks are used.
        private void Form_Click(object sender, System.EventArgs e)
        {
            this.OnActiveHelpChange("ImportIIP");
        }

		private void llStart_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			llStart.Enabled = false;
			llStop.Enabled = true;
			importAborted = false;

			// Pairs StartExport with ResultCallback so the worker thread runs the import and then
			// restores the links and log writing.
			ThreadWithState tws = new ThreadWithState(ResultCallback, new StartExportDelegate(this.StartExport));
			logControl1.Clear();
			logControl1.Start();
			// The thread is created but not started yet, so a TaskStatusChange subscriber that
			// sets ImportAbort during the next call can still prevent the run.
			t = new Thread(new ThreadStart(tws.ThreadProc));
            OnTaskStatusChange(TaskState.Running, translator.LoadString("TEXT_START_EXECUTE_IMPORT"));

            if( importAborted == false ) 				//abort occurs within start, this prevents new thread starting when connection is lost.
            {
                t.IsBackground = true;
                t.Start();
            }
            else
            {
                llStart.Enabled = true;
                llStop.Enabled = false;
                // When the run is refused, the log is closed here, because no worker will reach a
                // logControl1.Stop call.
                logControl1.Stop(jobDriver.DefaultJob, "Import", jobDriver.GetValidFilePath(FilePath.LogPath));
            }
			// Runs on the UI thread right after the worker starts or is refused, so the flag is
			// cleared whether or not a run began.
			importAborted = false;
		}

		private void llStop_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Only records the request; the worker stops when databaseSerialization next calls
			// CheckingAbort.
			importAborted = true; //abortion might be done through Import manager

            LogManager.Instance().LogInformation(LogFlow.FromUser, LogType.File, translator.LoadString("TEXT_ABORT_WAIT"));
            // Log writing stays off from the stop request until AbortImport, or the run's end when
            // no abort check follows the request, turns it back on.
            LogManager.Instance().LogWritingEnable = false;
			// Start stays disabled until AbortImport or ResultCallback re-enables it.
			llStop.Enabled = false;
		}

		private void AbortImport()
		{ 
			// Re-enters itself on the UI thread when called from the worker; when no invoke is
			// needed it runs the body directly.
			if (InvokeRequired && IsHandleCreated) { Invoke(new MethodInvoker(AbortImport)); return; }
            // Setting Aborted here also updates currentTaskState, which StartExport checks so that
            // it does not report Completed afterwards.
            OnTaskStatusChange(TaskState.Aborted, translator.LoadString("TEXT_ABORT_EXECUTE_IMPORT"));
            LogManager.Instance().LogWritingEnable = true;
            LogManager.Instance().LogWarning(LogFlow.FromInterface, LogType.File, translator.LoadString("TEXT_IMPORT_ABORT"));
			llStart.Enabled = true;
			llStop.Enabled = false;
			// Both bars go back to their minimum so the next run starts from an empty display.
			progressBarOverall.Value = progressBarOverall.Minimum;
			progressBarBOProgress.Value = progressBarBOProgress.Minimum;
			logControl1.Stop(jobDriver.DefaultJob, "Import", jobDriver.GetValidFilePath(FilePath.LogPath));
		}

		private void jobDriver_ConnectionChanged(object sender, System.EventArgs e)
		{
			logControl1.Clear();
			// The help base URL is only taken from a live connection; with a null connection the
			// previous URL stays.
			if (jobDriver.Connection != null)
			{
				helpFile.BaseURL = jobDriver.URL_HELP_BASE;
			}
		}

		private void jobDriver_DefaultJobChanged(object sender, System.EventArgs e)
		{
			logControl1.Clear();
		}

        /*
         * Make sure progress and progressBars are updated
         */
        private void SerializationStart(Object sender, Weltador.Application.PlantDesign.Instance.Serialization.SerializationStartEventArgs e)
		{
			// Sets the overall bar range first, so SerializationProgress can range-check values
			// against the new limits.
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationStartHandler(SerializationStart), sender, e); return; }
			progressBarOverall.Minimum = e.Min;
			progressBarOverall.Maximum = e.Max;
		}

		private void SerializationProgress(Object sender, Weltador.Application.PlantDesign.Instance.Serialization.SerializationProgressEventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationProgressHandler(SerializationProgress), sender, e); return; }
			// As in the outbound view: the object relation step is reported also when the package
			// holds no relation types, one past the maximum the import counted.
			if (e.CurrentValue >= progressBarOverall.Minimum && e.CurrentValue <= progressBarOverall.Maximum)
			{
				progressBarOverall.Value = e.CurrentValue;
			}
        }

        private void SerializationFinnish(System.Object sender, System.EventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new EventHandler(SerializationFinnish), sender, e); return; }
			progressBarOverall.Value = progressBarOverall.Minimum;
		}

		private void SubSerializationStart(Object sender, Weltador.Application.PlantDesign.Instance.Serialization.SerializationStartEventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationStartHandler(SubSerializationStart), sender, e); return; }
			// Defines the per-object bar range for the next run of SubSerializationProgress
			// values.
			progressBarBOProgress.Minimum = e.Min;
			progressBarBOProgress.Maximum = e.Max;
		}

		private void SubSerializationProgress(Object sender, Weltador.Application.PlantDesign.Instance.Serialization.SerializationProgressEventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationProgressHandler(SubSerializationProgress), sender, e); return; }
            // While an abort is pending, object progress is ignored so the display is not redrawn
            // during the stop.
            if (importAborted == false)
            {
                progressBarBOProgress.Value = e.CurrentValue;
                // The label shows the translated term for the object type, for example the type
                // Valve looks up the key AIBOType.Valve.
                labelBOProgress.Text = translator.GetTermValue("AIBOType." + e.BusinessObjectType.ToString());
                // Refresh forces an immediate repaint so the label keeps up with rapid progress
                // events.
                labelBOProgress.Refresh();
            }
		}

        private void SubSerializationFinnish(System.Object sender, System.EventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new EventHandler(SubSerializationFinnish), sender, e); return; }
            if (importAborted == false)
            {
                progressBarBOProgress.Value = progressBarOverall.Minimum;
                labelBOProgress.Text = "";
                labelBOProgress.Refresh();
            }
        }


        //Event for error message handling
        private void databaseSerialization_SerializationMessage(Object sender, string messageHeader, string message)
        {
            //Scheduled imports show no message boxes, they write to the task log instead
            if (noMsgs == false)
            {
                // The warning box blocks until the user closes it, and the abort below runs only
                // afterwards.
                System.Windows.Forms.MessageBox.Show(message, messageHeader, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            else
            {
                OnScheduledTaskLogEntry(translator.LoadString("TEXT_ABORT") + ": " + message);
            }
            // Every serialization message ends the import, whether it was shown to the user or
            // written to the task log.
            AbortImport();
        }

        /// <summary>
        /// The ref result tells databaseSerialization whether to go on with the import; false is
        /// always paired with an AbortImport call.
        /// </summary>
        private void databaseSerialization_SerializationMsgImpContinue(Object sender, string messageHeader, string message, ref bool result)
        {
            if (noMsgs == false)
            {
                IDSeparatorImport isi = new IDSeparatorImport();
                isi.Translator = translator;
                System.Windows.Forms.DialogResult dr = isi.ShowDialog();

                // Only an explicit No stops the import; Yes or any other way of closing the dialog
                // lets it continue.
                if (dr == System.Windows.Forms.DialogResult.No)
                {
                    result = false;
                    AbortImport();
                }
                else
                {
                    result = true;
                }
                return;
            }
            else
            {
                // Without a dialog the import cannot be confirmed, so it is always stopped and the
                // question text is logged as the reason.
                result = false;
                OnScheduledTaskLogEntry(translator.LoadString("TEXT_ABORT") + ": " + translator.LoadString("IDSeparatorImport.txtMsg2"));
                AbortImport();
            }
        }

        /// <summary>
        /// Polled by databaseSerialization during Deserialize on the thread running the import;
        /// aborting t raises ThreadAbortException there, which StartExport catches.
        /// </summary>
        private void databaseSerialization_CheckingAbort()
        {
            if (importAborted == true)
            {
                t.Abort();
            }
        }

		/// <summary>
		/// Called on the worker thread at the run's end: like the run's handlers above, it writes the
		/// controls on their own thread (Mono paints a control changed from another thread there).
		/// </summary>
		private void ResultCallback(int lineCount)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new CallbackDelegate(ResultCallback), lineCount); return; }
			// Turns log writing back on after a Stop request that was not followed by an abort
			// check before the run ended.
			LogManager.Instance().LogWritingEnable = true;
			llStart.Enabled = true;
			llStop.Enabled = false;
		}

        private void OnScheduledTaskLogEntry(string msg)
        {
            if (this.ScheduledTaskLogEntry != null)
            {
                ScheduledTaskLogEntry(this, msg);
            }
        }

        /// <summary>
        /// Unlike the overload below, this one does not marshal to the UI thread and sends no
        /// description.
        /// </summary>
        private void OnTaskStatusChange(TaskState taskState)
        {
            currentTaskState = taskState;
            if (this.TaskStatusChange != null)
            {
                TaskStatusChange(this, new Weltador.Application.PlantDesign.CommonControls.Task.ActiveTaskStateArgs(taskState));
            }
        }

        private void OnTaskStatusChange(TaskState taskState, string stateDesc)
        {
            // Marshals to the UI thread so TaskStatusChange subscribers always run there when the
            // handle exists.
            if (InvokeRequired && IsHandleCreated) { Invoke(new Action<TaskState, string>(OnTaskStatusChange), taskState, stateDesc); return; }
            currentTaskState = taskState;
            if (this.TaskStatusChange != null)
            {
                TaskStatusChange(this, new Weltador.Application.PlantDesign.CommonControls.Task.ActiveTaskStateArgs(taskState, stateDesc));
            }
        }

        private void StartExport()
		{
			// Both paths are the job's subfolder under the configured folder, for example import
			// folder C:\Imp and job J give C:\Imp\J\.
			string pathLoader = this.jobDriver.GetValidFilePath(FilePath.ImportPath) + "\\" + this.jobDriver.DefaultJob + "\\";
			string pathSave = this.jobDriver.GetValidFilePath(FilePath.ExportPath) + "\\" + this.jobDriver.DefaultJob + "\\";

			Weltador.Application.PlantDesign.XmlSerialization.XmlSerialization xmlSerialization = new Weltador.Application.PlantDesign.XmlSerialization.XmlSerialization();
			xmlSerialization.JobDriver = jobDriver;
			xmlSerialization.BusinessObjectManager = new BusinessObjectManager(schema);
			
			// The XML step reports through the same overall bar handlers as the database step that
			// follows.
			xmlSerialization.SerializationStart +=new Weltador.Application.PlantDesign.Instance.Serialization.SerializationStartHandler(SerializationStart);
            xmlSerialization.SerializationProgress +=new Weltador.Application.PlantDesign.Instance.Serialization.SerializationProgressHandler(SerializationProgress);
            xmlSerialization.SerializationFinnish +=new System.EventHandler(SerializationFinnish);

			// A missing Export.xml is logged to file and screen and the run ends without raising a
			// Completed or Aborted status.
			if (!File.Exists( pathLoader + "\\Export.xml" ) ) 
			{
				Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance().LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.FromInterface,
                    LogType.Both, translator.LoadString("TEXT_ERROR_MISSING_XML"), "");

				logControl1.Stop(jobDriver.DefaultJob, "Import", jobDriver.GetValidFilePath(FilePath.LogPath));
				return;
			}

            // Open returns false when the file cannot be loaded, which is handled by the final
            // else branch.
            if (xmlSerialization.Open(pathLoader + "\\Export.xml"))
            {
                try
                {
                    // Drives the overall bar through the handlers attached above before the
                    // database step begins.
                    xmlSerialization.Serialize();

                    Weltador.Application.PlantDesign.Driver.DatabaseSerialization databaseSerialization = new Weltador.Application.PlantDesign.Driver.DatabaseSerialization();
                    databaseSerialization.JobDriver = jobDriver;
                    databaseSerialization.Translator = translator;
                    databaseSerialization.DefaultFilePath = this.jobDriver.DefaultFilePath;
                    // The database step works on the same manager the XML step filled, so both
                    // steps share one set of business objects.
                    databaseSerialization.BusinessObjectManager = xmlSerialization.BusinessObjectManager;

                    databaseSerialization.SerializationStart += new Weltador.Application.PlantDesign.Instance.Serialization.SerializationStartHandler(SerializationStart);
                    databaseSerialization.SerializationProgress += new Weltador.Application.PlantDesign.Instance.Serialization.SerializationProgressHandler(SerializationProgress);
                    databaseSerialization.SerializationFinnish += new System.EventHandler(SerializationFinnish);

                    databaseSerialization.SubSerializationStart += new Weltador.Application.PlantDesign.Instance.Serialization.SerializationStartHandler(SubSerializationStart);
                    databaseSerialization.SubSerializationProgress += new Weltador.Application.PlantDesign.Instance.Serialization.SerializationProgressHandler(SubSerializationProgress);
                    databaseSerialization.SubSerializationFinnish += new System.EventHandler(SubSerializationFinnish);
                    // These three handlers let the database step ask the user, report failures
                    // that stop the run, and check for a stop request.
                    databaseSerialization.SerializationMessage += new Weltador.Application.PlantDesign.Driver.DatabaseSerialization.SerializationMessageHandler(this.databaseSerialization_SerializationMessage);
                    databaseSerialization.SerializationMsgImpContinue += new Weltador.Application.PlantDesign.Driver.DatabaseSerialization.SerializationMsgImportHandler(this.databaseSerialization_SerializationMsgImpContinue);
                    databaseSerialization.CheckingAbort += new Weltador.Application.PlantDesign.Driver.DatabaseSerialization.CheckAbortHandler(this.databaseSerialization_CheckingAbort);
                    // Database work comes first, then the XML side's Deserialize, and only after
                    // both does the file get saved.
                    databaseSerialization.Deserialize();
                    xmlSerialization.Deserialize();

                    // An abort reported by a message handler during Deserialize leaves
                    // currentTaskState at Aborted, and then Completed is skipped.
                    if (currentTaskState != TaskState.Aborted)
                    {
                        this.OnTaskStatusChange(TaskState.Completed, translator.LoadString("TEXT_COMPLETE_EXECUTE_IMPORT"));
                    }

				    if (!Directory.Exists(pathSave)) 
				    { 
					    Directory.CreateDirectory(pathSave); 
				    }
				    // Imported.xml is written even when a message handler has aborted the run
				    // without raising an exception.
				    xmlSerialization.SaveAs(pathSave + "\\Imported.xml");

                    logControl1.Stop(jobDriver.DefaultJob, "Import", jobDriver.GetValidFilePath(FilePath.LogPath));
                }
                catch (System.Threading.ThreadAbortException)
				{
                    // Cleared before AbortImport so the object progress handlers, which test the
                    // flag, are no longer blocked.
                    importAborted = false;
                    this.AbortImport();
				}
				catch(Exception ex)
				{
                    Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance().LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.FromInterface,
                        LogType.File, translator.LoadString("TEXT_FATAL_ERROR"), (ex.InnerException != null ? ex.InnerException : ex).ToString());

					// The bars and label are reset together in one delegate so they can be
					// marshaled as one call to the UI thread.
					MethodInvoker reset = delegate
					{
						progressBarBOProgress.Value = progressBarBOProgress.Minimum;
						progressBarOverall.Value = progressBarOverall.Minimum;
						labelBOProgress.Text = "";
					};
					// Invoke is used from the worker; a synchronous run from ToStartImport on the
					// UI thread resets directly.
					if (InvokeRequired && IsHandleCreated) Invoke(reset); else reset();
					logControl1.Stop(jobDriver.DefaultJob, "Import", jobDriver.GetValidFilePath(FilePath.LogPath));
				}
    		}
			else
			{
				// Both a short and a long text are logged when the XML cannot be opened.
				Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance().LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.FromInterface,
                    LogType.Both, translator.LoadString("TEXT_ERROR_LOAD_XML"), translator.LoadString("TEXT_ERROR_LOAD_XML_LONG"));

				logControl1.Stop(jobDriver.DefaultJob, "Import", jobDriver.GetValidFilePath(FilePath.LogPath));
            }
		}

		// Public properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Weltador.Application.PlantDesign.Driver.JobDriver JobDriver 
		{
			get
			{
				return jobDriver;
			}
			set
			{
				jobDriver = value;
				// Setting a driver subscribes to its events so the log clears when the connection
				// or default job changes.
				jobDriver.ConnectionChanged += new EventHandler(jobDriver_ConnectionChanged);
				jobDriver.DefaultJobChanged += new EventHandler(jobDriver_DefaultJobChanged);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine Translator
		{
			get
			{
				return translator;
			}
			set
			{
				translator = value;
				// Applies the translated texts to this control's own captions and shares the
				// engine with the log control and help file.
				translator.TranslateForm("ExecuteInboundIntegrationPackage", this);
				logControl1.Translator = translator;
				helpFile.Translator = translator;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ImportAbort
		{
			// Write-only, it lets outside code request a stop through the same flag the Stop link
			// sets and CheckingAbort reads.
			set
			{
				importAborted = value;
			}
		}

		// Subclass for callthreads
		private class ThreadWithState
		{
			private ExecuteInboundIntegrationPackage.CallbackDelegate callback;
			private ExecuteInboundIntegrationPackage.StartExportDelegate execute;
	
			public ThreadWithState( ExecuteInboundIntegrationPackage.CallbackDelegate callbackDelegate, ExecuteInboundIntegrationPackage.StartExportDelegate startExportDelegate)
			{
				callback = callbackDelegate;
				execute = startExportDelegate;
			}
	
			/// <summary>
			/// Runs on the worker thread, first the import and then the callback with a fixed count
			/// of 1.
			/// </summary>
			public void ThreadProc()
			{
				if (execute != null)
				{
					execute();
				}
				if (callback != null)
				{
					callback(1);
				}
			}
		}
	}
}
