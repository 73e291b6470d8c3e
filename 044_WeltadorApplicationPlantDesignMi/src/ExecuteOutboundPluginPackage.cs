/*
 * A Windows Forms user control that runs an outbound export for the current job and shows its
 * progress. StartExport opens Export.xml in the job's export folder and serializes it. It then
 * hands the resulting BusinessObjectManager to the current plugin's serialization object and calls
 * Deserialize, whose events drive the two progress bars. Start runs StartExport on a new thread
 * through ThreadWithState, which calls ResultCallback afterwards; ToStartExportPlugin runs it on
 * the caller's thread instead. Stop aborts that thread and the plugin serialization. JobDriver,
 * Translator and CurrentPlugin must be set before an export, because the export and abort paths
 * use them without null checks.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.CommonControls;
using Weltador.Application.PlantDesign.CommonControls.Help;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.PluginManager;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.XmlSerialization;

namespace Weltador.Application.PlantDesign.Migration
{
	public class ExecuteOutboundPluginPackage: System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.LinkLabel llStart;
		private System.Windows.Forms.LinkLabel llStop;
		private System.Windows.Forms.Label labelOvProg;
		private System.Windows.Forms.Label labelBOProg;
		private System.Windows.Forms.ProgressBar progressBar2;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Source of the export and import folders and the job name; stays null until the JobDriver
		/// setter runs.
		/// </summary>
		private Weltador.Application.PlantDesign.Driver.JobDriver jobDriver = null;
		private LocalizeEngine translator = null;
    private Label labelBusinessObject;
		private Application.PlantDesign.Schema.AISchema schema;
		/// <summary>
		/// Supplies the BusinessObjectInstanceSerialization used in the second export step; if it
		/// is null there, the resulting exception is logged as a fatal error.
		/// </summary>
		private Plugin currentPlugin = null;
		private LogControl logControl1;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		/// <summary>
		/// Worker thread created by the most recent Start click; Stop aborts it.
		/// </summary>
		private Thread t;
		private LinkLabel llPlugIn;
		private HelpFile helpFile = null;
		/// <summary>
		/// Set by Stop before the worker is aborted, so the abort exception reaching StartExport's
		/// catch block is not logged as a fatal error.
		/// </summary>
		private bool convertAborted = false;
		public delegate void ActiveHelpHandler(object sender, string name);
		public event ActiveHelpHandler HelpKeyWordSetter = null;
    /// <summary>
    /// Kept after StartExport has used it, so AbortExportPlugIn can call Abort on the plugin
    /// serialization that is running.
    /// </summary>
    private Weltador.Application.PlantDesign.Instance.Serialization.IBusinessObjectInstanceSerialization pluginSerialization = null;

		/// <summary>
		/// The schema is kept so each export can build a fresh BusinessObjectManager from it.
		/// </summary>
		public ExecuteOutboundPluginPackage(Application.PlantDesign.Schema.AISchema schema)
		{
			this.schema = schema;

			InitializeComponent();
			helpFile = new HelpFile();
			// "ExportOPP" is the same keyword this control passes to HelpKeyWordSetter.
			helpFile.Portlet = "ExportOPP";
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExecuteOutboundPluginPackage));
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.llStart = new System.Windows.Forms.LinkLabel();
      this.llStop = new System.Windows.Forms.LinkLabel();
      this.labelOvProg = new System.Windows.Forms.Label();
      this.labelBOProg = new System.Windows.Forms.Label();
      this.progressBar2 = new System.Windows.Forms.ProgressBar();
      this.labelBusinessObject = new System.Windows.Forms.Label();
      this.logControl1 = new Weltador.Application.PlantDesign.CommonControls.Log.LogControl();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.llPlugIn = new System.Windows.Forms.LinkLabel();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      this.SuspendLayout();
      // 
      // progressBar1
      // 
      this.progressBar1.Location = new System.Drawing.Point(144, 24);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(448, 8);
      this.progressBar1.TabIndex = 4;
      // 
      // llStart
      // 
      this.llStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.llStart.LinkArea = new System.Windows.Forms.LinkArea(0, 12);
      this.llStart.Location = new System.Drawing.Point(35, 16);
      this.llStart.Name = "llStart";
      this.llStart.Size = new System.Drawing.Size(101, 16);
      this.llStart.TabIndex = 5;
      this.llStart.TabStop = true;
      this.llStart.Text = "Start";
      this.llStart.UseCompatibleTextRendering = true;
      this.llStart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llStart_LinkClicked);
      // 
      // llStop
      // 
      this.llStop.Enabled = false;
      this.llStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.llStop.LinkArea = new System.Windows.Forms.LinkArea(0, 12);
      this.llStop.Location = new System.Drawing.Point(36, 48);
      this.llStop.Name = "llStop";
      this.llStop.Size = new System.Drawing.Size(100, 16);
      this.llStop.TabIndex = 6;
      this.llStop.TabStop = true;
      this.llStop.Text = "Stop";
      this.llStop.UseCompatibleTextRendering = true;
      this.llStop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llStop_LinkClicked);
      // 
      // labelOvProg
      // 
      this.labelOvProg.Location = new System.Drawing.Point(144, 8);
      this.labelOvProg.Name = "labelOvProg";
      this.labelOvProg.Size = new System.Drawing.Size(256, 16);
      this.labelOvProg.TabIndex = 7;
      this.labelOvProg.Text = "Overall progress";
      // 
      // labelBOProg
      // 
      this.labelBOProg.Location = new System.Drawing.Point(144, 40);
      this.labelBOProg.Name = "labelBOProg";
      this.labelBOProg.Size = new System.Drawing.Size(238, 16);
      this.labelBOProg.TabIndex = 9;
      this.labelBOProg.Text = "Current business object progress";
      // 
      // progressBar2
      // 
      this.progressBar2.Location = new System.Drawing.Point(144, 56);
      this.progressBar2.Name = "progressBar2";
      this.progressBar2.Size = new System.Drawing.Size(448, 8);
      this.progressBar2.TabIndex = 8;
      // 
      // labelBusinessObject
      // 
      this.labelBusinessObject.Location = new System.Drawing.Point(388, 40);
      this.labelBusinessObject.Name = "labelBusinessObject";
      this.labelBusinessObject.Size = new System.Drawing.Size(204, 16);
      this.labelBusinessObject.TabIndex = 11;
      this.labelBusinessObject.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // logControl1
      // 
      this.logControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
      this.logControl1.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.logControl1.Location = new System.Drawing.Point(0, 109);
      this.logControl1.Name = "logControl1";
      this.logControl1.Size = new System.Drawing.Size(607, 194);
      this.logControl1.TabIndex = 12;
      this.logControl1.MouseEnter += new System.EventHandler(this.Form_Click);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(16, 16);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(16, 16);
      this.pictureBox1.TabIndex = 13;
      this.pictureBox1.TabStop = false;
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
      this.pictureBox2.Location = new System.Drawing.Point(16, 48);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(16, 16);
      this.pictureBox2.TabIndex = 14;
      this.pictureBox2.TabStop = false;
      // 
      // llPlugIn
      // 
      this.llPlugIn.AutoSize = true;
      this.llPlugIn.Location = new System.Drawing.Point(13, 83);
      this.llPlugIn.Name = "llPlugIn";
      this.llPlugIn.Size = new System.Drawing.Size(153, 13);
      this.llPlugIn.TabIndex = 15;
      this.llPlugIn.TabStop = true;
      this.llPlugIn.Text = "Open Current Plug-In Package";
      this.llPlugIn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llPlugIn_LinkClicked);
      // 
      // ExecuteOutboundPluginPackage
      // 
      this.BackColor = System.Drawing.SystemColors.Control;
      this.Controls.Add(this.llPlugIn);
      this.Controls.Add(this.pictureBox2);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.logControl1);
      this.Controls.Add(this.labelBusinessObject);
      this.Controls.Add(this.labelBOProg);
      this.Controls.Add(this.progressBar2);
      this.Controls.Add(this.labelOvProg);
      this.Controls.Add(this.llStop);
      this.Controls.Add(this.llStart);
      this.Controls.Add(this.progressBar1);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.Name = "ExecuteOutboundPluginPackage";
      this.Size = new System.Drawing.Size(608, 304);
      this.MouseEnter += new System.EventHandler(this.Form_Click);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
		#endregion

		/// <summary>
		/// Only sets the plug-in link's Enabled state from whether the job's .xls file exists.
		/// </summary>
		public void Initialize()
		{
			InitializePlugInLink();
		}

		/// <summary>
		/// Runs the export on the calling thread rather than a worker, and never calls
		/// ResultCallback. It turns Start on and Stop off itself when the export returns.
		/// </summary>
		public void ToStartExportPlugin()
		{
			OnActiveHelpChange("ExportOPP");
			llStart.Enabled = false;
			llStop.Enabled = true;
			llPlugIn.Enabled = false;

			// Cleared so that a Stop from an earlier run does not hide errors in this run.
			convertAborted = false;
			logControl1.Clear();
			logControl1.Start();
			// Blocks until the export ends, because StartExport catches its own exceptions.
			StartExport();
			llStart.Enabled = true;
			llStop.Enabled = false;
		}

		private void OnActiveHelpChange(string name)
		{
			// Raised only when a handler is attached.
			if (HelpKeyWordSetter != null)
				HelpKeyWordSetter(this, name);
		}

		private delegate void StartExportDelegate();
		private delegate void CallbackDelegate(int lineCount);

		/// <summary>
		/// Binds the export and its completion callback so a parameterless ThreadStart can run
		/// them. ThreadProc calls execute and then callback(1); ResultCallback ignores the 1. An
		/// abort rethrows at the end of StartExport's catch block, so the callback is skipped in
		/// that case.
		/// </summary>
		private class ThreadWithState
		{
			private CallbackDelegate callback;
			private StartExportDelegate execute;

			public ThreadWithState(CallbackDelegate callbackDelegate, StartExportDelegate startExportDelegate)
			{
				this.callback = callbackDelegate;
				this.execute = startExportDelegate;
			}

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

		/// <summary>
		/// Wired to MouseEnter of the control and of the log, so hovering over either one resets
		/// the help keyword.
		/// </summary>
		private void Form_Click(object sender, System.EventArgs e)
		{
			OnActiveHelpChange("ExportOPP");
		}

		private void llStart_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnActiveHelpChange("ExportOPP");
			llStart.Enabled = false;
			llStop.Enabled = true;
			llPlugIn.Enabled = false;

			convertAborted = false;
			ThreadWithState tws = new ThreadWithState(new CallbackDelegate(ResultCallback),new StartExportDelegate(StartExport));
			logControl1.Clear();
			logControl1.Start();
			// A new thread is made for each Start. It is kept in t so that Stop can abort it.
			t=new System.Threading.Thread(new System.Threading.ThreadStart(tws.ThreadProc));
			t.Start(); 
		}

		private void llStop_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnActiveHelpChange("ExportOPP");

			// Must be set before Abort so the worker's catch block sees it and stays quiet.
			convertAborted = true;
			t.Abort();
			// Runs on the UI thread, so the controls are written directly. It deletes the .xls
			// file, so InitializePlugInLink then disables the link.
			AbortExportPlugIn();
			InitializePlugInLink();
		}

		private void llPlugIn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// For ExportPath "C:\Exp" and job "J1", this builds "C:\Exp\J1\J1.xls". Process.Start
			// opens the file with the shell's associated program.
			string path = jobDriver.GetValidFilePath(FilePath.ExportPath) + "\\" + jobDriver.DefaultJob + "\\" + jobDriver.DefaultJob + ".xls";
			System.Diagnostics.Process.Start(path);
		}

		#region Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public JobDriver JobDriver
		{
			set
			{
				// Each assignment adds both handlers again, so assigning the same driver twice
				// makes each handler run twice per event.
				jobDriver = value;
				jobDriver.ConnectionChanged += new EventHandler(jobDriver_ConnectionChanged);
				jobDriver.DefaultJobChanged += new EventHandler(jobDriver_DefaultJobChanged);
			}
			get { return jobDriver; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Plugin CurrentPlugin
		{
			set { currentPlugin = value; }
			get { return currentPlugin; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LocalizeEngine Translator
		{
			set
			{
				translator = value;
				// The form is translated under the key "ExecuteOutboundPluginPackage"; the log and
				// the help file get the same translator.
				translator.TranslateForm("ExecuteOutboundPluginPackage", this);
				logControl1.Translator = translator;
				helpFile.Translator = translator;
			}
			get { return translator; }
		}

		#endregion
		#region Help methods

		private void jobDriver_ConnectionChanged(object sender, System.EventArgs e)
		{
			logControl1.Clear();

			// The help base URL is updated only while a connection exists; otherwise the old URL
			// is kept.
			if (jobDriver.Connection != null)
				helpFile.BaseURL = jobDriver.URL_HELP_BASE;
		}

		private void jobDriver_DefaultJobChanged(object sender, System.EventArgs e)
		{
			logControl1.Clear();
		}

		private void SerializationStart(object sender, SerializationStartEventArgs e)
		{
			// When called from the worker thread, the handler re-runs itself on the UI thread
			// through Invoke. If no handle exists yet, it writes the controls on the calling
			// thread.
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationStartHandler(SerializationStart), sender, e); return; }
			//Standard serialization start
			progressBar1.Minimum = e.Min;
			progressBar1.Maximum = e.Max;
		}
		
		private void SerializationProgress(object sender, SerializationProgressEventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationProgressHandler(SerializationProgress), sender, e); return; }
			//Standard serialization progress
			progressBar1.Value = e.CurrentValue;
			// Shows the type of the business object being processed, to the right of the progress
			// label; Refresh repaints it at once.
			labelBusinessObject.Text = e.BusinessObjectType.ToString();
			labelBusinessObject.Refresh();
		}

		private void SerializationFinnish(object sender, System.EventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new EventHandler(SerializationFinnish), sender, e); return; }
			//Standard serialization finnish
			progressBar1.Value = progressBar1.Minimum;
			labelBusinessObject.Text = "";
			labelBusinessObject.Refresh();
		}

		private void SubSerializationStart(object sender, SerializationStartEventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationStartHandler(SubSerializationStart), sender, e); return; }
			//Sub serialization start
			progressBar2.Minimum = e.Min;
			progressBar2.Maximum = e.Max;
		}
		
		private void SubSerializationProgress(object sender, SerializationProgressEventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationProgressHandler(SubSerializationProgress), sender, e); return; }
			//Sub serialization progress
			progressBar2.Value = e.CurrentValue;
		}

		private void SubSerializationFinnish(object sender, System.EventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new EventHandler(SubSerializationFinnish), sender, e); return; }
			//Sub serialization finnish
			progressBar2.Value = progressBar2.Minimum;
		}

		private void xmlSerialization_SerializationStart(object sender, SerializationStartEventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationStartHandler(xmlSerialization_SerializationStart), sender, e); return; }
			// Forwards the range to the application-wide progress singleton, not to this control's
			// bars.
			ApplicationProgress.Instance().OnApplicationProgressStart(e.Min, e.Max);
		}
		
		private void xmlSerialization_SerializationProgress(object sender, SerializationProgressEventArgs e)
		{	
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationProgressHandler(xmlSerialization_SerializationProgress), sender, e); return; }
			ApplicationProgress.Instance().OnApplicationProgressProgress(e.CurrentValue);
		}

		private void xmlSerialization_SerializationFinnish(object sender, System.EventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new EventHandler(xmlSerialization_SerializationFinnish), sender, e); return; }
			ApplicationProgress.Instance().OnApplicationProgressFinnish();
		}

		private void AbortExportPlugIn()
		{
			// Logged before anything is reset, so the warning is part of the log that Stop closes
			// below.
			LogManager.Instance().LogWarning(LogFlow.User, LogType.Compare, translator.LoadString("TEXT_EXPORT_PLUGIN_ABORT"));

			if (pluginSerialization != null)
			{
				pluginSerialization.Abort();
			}

			llStart.Enabled = true;
			llStop.Enabled = false;
			progressBar1.Value = progressBar1.Minimum;
			progressBar2.Value = progressBar2.Minimum;
			labelBusinessObject.Text = "";

			// Deletes the job's .xls file; InitializePlugInLink then finds it missing and disables
			// the link.
			string filePath = jobDriver.GetValidFilePath(FilePath.ExportPath) + "\\" + jobDriver.DefaultJob + "\\" + jobDriver.DefaultJob + ".xls";
			System.IO.File.Delete(filePath);

			// Closes the run's log under "Export", using the import folder path.
			logControl1.Stop(jobDriver.DefaultJob, "Export", jobDriver.GetValidFilePath(FilePath.ImportPath));
		}

		/// <summary>
		/// Called on the worker thread at the run's end: like the run's handlers above, it writes the
		/// controls on their own thread (Mono paints a control changed from another thread there).
		/// </summary>
		private void ResultCallback(int lineCount)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new CallbackDelegate(ResultCallback), lineCount); return; }
			llStart.Enabled = true;
			llStop.Enabled = false;
		}

		private void StartExport()
		{
			try
			{
				// p ends in a backslash, so adding "\\Export.xml" gives a doubled separator. For
				// example, "C:\Exp\J1\" becomes "C:\Exp\J1\\Export.xml".
				string p = jobDriver.GetValidFilePath(FilePath.ExportPath) + "\\" + jobDriver.DefaultJob + "\\";
				XmlSerialization.XmlSerialization xs = new XmlSerialization.XmlSerialization();

				xs.JobDriver = jobDriver;
				// Each run gets a new manager. The same instance is passed to the plugin below, so
				// both steps work on one object set.
				xs.BusinessObjectManager = new BusinessObjectManager(schema);
				
 				//Standard serialization
				xs.SerializationStart += new SerializationStartHandler(SerializationStart);
				xs.SerializationProgress += new SerializationProgressHandler(SerializationProgress);
				xs.SerializationFinnish += new EventHandler(SerializationFinnish);

				// If Export.xml is missing, only an error is logged. The log is still stopped and
				// the link refreshed below.
				if (!System.IO.File.Exists(p + "\\Export.xml"))
				{
					LogManager.Instance().LogError(LogFlow.Import, LogType.Info, translator.LoadString("TEXT_ERROR_MISSING_XML"), "");
				}
				else
				{
					// If Open returns false, nothing is serialized and a load error is logged.
					if (xs.Open(p + "\\Export.xml"))
					{
						//Standard serialization for out of scope AI
						xs.Serialize();
						
						//Standard serialization with progress bar behavior
						pluginSerialization = currentPlugin.BusinessObjectInstanceSerialization;
						pluginSerialization.ProjectPath = jobDriver.ProjectPath;
						pluginSerialization.ExportPath = jobDriver.ExportPath;
						pluginSerialization.CurrentJob = jobDriver.DefaultJob;
						pluginSerialization.DefaultFilePath = jobDriver.DefaultFilePath;
						pluginSerialization.Translator = translator;
						pluginSerialization.BusinessObjectManager = xs.BusinessObjectManager;

						// The plugin reports whole-object progress through the same handlers as
						// the XML step, so both drive progressBar1.
						pluginSerialization.SerializationStart += new Weltador.Application.PlantDesign.Instance.Serialization.SerializationStartHandler(SerializationStart);
						pluginSerialization.SerializationProgress += new Weltador.Application.PlantDesign.Instance.Serialization.SerializationProgressHandler(SerializationProgress);
						pluginSerialization.SerializationFinnish += new System.EventHandler(SerializationFinnish);

						//Sub serialization used for 3Dmodels, Drawings and Documents
						pluginSerialization.SubSerializationStart += new Weltador.Application.PlantDesign.Instance.Serialization.SerializationStartHandler(SubSerializationStart);
						pluginSerialization.SubSerializationProgress += new Weltador.Application.PlantDesign.Instance.Serialization.SerializationProgressHandler(SubSerializationProgress);
						pluginSerialization.SubSerializationFinnish += new System.EventHandler(SubSerializationFinnish);

						// Runs on the caller's thread. During Deserialize, the handlers above move
						// both bars through Invoke.
						pluginSerialization.Deserialize();
					}
					else
					{
						LogManager.Instance().LogError(LogFlow.Import, LogType.Info, translator.LoadString("TEXT_ERROR_LOAD_XML"), translator.LoadString("TEXT_ERROR_LOAD_XML_LONG"));
					}
				}
				// Reached after a missing or unreadable Export.xml as well as after a finished
				// export.
				logControl1.Stop(jobDriver.DefaultJob, "Export", jobDriver.GetValidFilePath(FilePath.ImportPath));
				InitializePlugInLink();
			}
			catch (Exception ex)
			{
				//Handled for stop button
				if (convertAborted != true)
				{
					LogManager.Instance().LogError(LogFlow.Import, LogType.Compare, translator.LoadString("TEXT_FATAL_ERROR"), ex.Message.ToString());
					// Collected in one delegate so the reset runs on the UI thread when the
					// failure happened on the worker thread.
					MethodInvoker reset = delegate
					{
						progressBar1.Value = progressBar1.Minimum;
						progressBar2.Value = progressBar2.Minimum;
						labelBOProg.Text = "";
					};
					if (InvokeRequired && IsHandleCreated) Invoke(reset); else reset();
					logControl1.Stop(jobDriver.DefaultJob, "Import", jobDriver.GetValidFilePath(FilePath.ImportPath));
				}
			}
		}

		private void InitializePlugInLink()
		{
			// Marshals to the UI thread, because StartExport calls this from the worker thread.
			if (InvokeRequired && IsHandleCreated) { Invoke(new MethodInvoker(InitializePlugInLink)); return; }
			if (jobDriver != null)
			{
				string path = jobDriver.GetValidFilePath(FilePath.ExportPath) + "\\" + jobDriver.DefaultJob + "\\" + jobDriver.DefaultJob + ".xls";
				// The link is enabled only when <ExportPath>\<job>\<job>.xls exists. When
				// jobDriver is null, the link keeps its current state.
				if (System.IO.File.Exists(path))
				{
					llPlugIn.Enabled = true;
				}
				else
				{
					llPlugIn.Enabled = false;
				}
			}

		}
		#endregion
	}
}
