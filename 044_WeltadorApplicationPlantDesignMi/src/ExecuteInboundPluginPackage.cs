/*
 * Runs a plugin-driven import inside a Windows Forms control. The Start link launches a worker
 * thread that has the current plugin's serializer fill a new business object manager built from
 * the schema. That manager is then passed to the XML serializer and saved as Export.xml under the
 * job's import folder. Progress events from both serializers are marshalled to the UI thread to
 * drive two progress bars, a type label and the application-wide progress. JobDriver,
 * CurrentPlugin and Translator must be set before a run, because StartImport and the abort path
 * use all three. Stop sets an abort flag, aborts the worker, tells the serializer to abort and
 * resets the display.
 */
namespace Weltador.Application.PlantDesign.Migration
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Weltador.Application.PlantDesign.Instance.Serialization;
	using Weltador.Application.PlantDesign.Driver;
	using Weltador.Application.PlantDesign.PluginManager;
	using Weltador.Application.PlantDesign.CommonControls;
	using Weltador.Application.PlantDesign.CommonControls.Log;
	using Weltador.Application.PlantDesign.Instance;
	using Weltador.Application.PlantDesign.Exceptions;
	using Weltador.Application.PlantDesign.XmlLocalization;
	using Weltador.Application.PlantDesign.Schema;
	using System.Threading;
	using Weltador.Application.PlantDesign.CommonControls.Help;
	using System.IO;
	
	/// <summary>
	/// Summary description for ExecuteInboundPluginPackage.
	/// </summary>
	public class ExecuteInboundPluginPackage : System.Windows.Forms.UserControl
	{		
		/// <summary>
		/// Bundles the work and completion delegates so that a parameterless ThreadStart can run
		/// them on a worker thread.
		/// </summary>
		private class ThreadWithState
		{		

			private CallbackDelegate callback;
			private StartImportDelegate execute;
			
			public ThreadWithState(CallbackDelegate callbackDelegate, StartImportDelegate startImportDelegate)
			{
				callback = callbackDelegate;
				execute= startImportDelegate;				
			}
			/// <summary>
			/// Runs the import, then reports completion with a fixed count of 1. StartImport
			/// catches every exception, so the callback normally still runs after a failure. After
			/// Thread.Abort, the ThreadAbortException is rethrown at the end of that catch block,
			/// so the callback is skipped and the Stop handler restores the links instead.
			/// </summary>
			public void ThreadProc()
			{		
				if (execute != null)
					execute();
				if (callback != null)
					callback(1);
			}
						
		}

		private delegate void CallbackDelegate(int lineCount);
		private delegate void StartImportDelegate();

		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.LinkLabel llStart;
		private System.Windows.Forms.LinkLabel llStop;
		private System.Windows.Forms.Label labelOvProg;
		private System.Windows.Forms.Label labelBOProg;
		private System.Windows.Forms.ProgressBar progressBar2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private JobDriver jobDriver;
		private LocalizeEngine translator;
		private System.Windows.Forms.Label labelBusinessObject;
		private AISchema schema;
		private Plugin currentPlugin;
		private CommonControls.Log.LogControl logControl1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		
		/// <summary>
		/// Worker thread started by the last Start click; the Stop handler aborts it.
		/// </summary>
		private Thread t;
		/// <summary>
		/// Serializer of the running plugin, kept so the abort path can call Abort on it; it is
		/// null until the first StartImport.
		/// </summary>
		private IBusinessObjectInstanceSerialization pluginSerialization;
		private HelpFile helpFile;
		/// <summary>
		/// Set by Stop before aborting so that StartImport's catch block neither logs the abort as
		/// a fatal error nor resets the display a second time.
		/// </summary>
		private bool convertAborted = false;

		public delegate void ActiveHelpHandler(Object sender, String name);
		private ActiveHelpHandler  activeHelpHandler = null;
        /// <summary>
        /// The accessors update the handler field without a lock. Each loop reads the current
        /// delegate and builds the combined or reduced one. It swaps the new one in only if the
        /// field still holds what was read, and retries when another thread changed it in between.
        /// </summary>
        public event ActiveHelpHandler HelpKeyWordSetter
        {
            add
            {
                ActiveHelpHandler localHandler;
                do
                {
                    localHandler = activeHelpHandler;
                } while (!Object.ReferenceEquals(System.Threading.Interlocked.CompareExchange(ref activeHelpHandler,
                                    (ActiveHelpHandler)Delegate.Combine(localHandler, value),
                                    localHandler), localHandler));
            }

            remove
            {
                ActiveHelpHandler localHandler;
                do
                {
                    localHandler = activeHelpHandler;
                } while (!Object.ReferenceEquals(System.Threading.Interlocked.CompareExchange(ref activeHelpHandler,
                                    (ActiveHelpHandler)Delegate.Remove(localHandler, value),
                                    localHandler), localHandler));
            }
        }

		/// <summary>
		/// The schema is kept so that every import run can build a fresh BusinessObjectManager from
		/// it.
		/// </summary>
		public ExecuteInboundPluginPackage(AISchema schema)
		{
			this.schema = schema;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            //
            // This is for help
            //
            helpFile = new HelpFile();
            // This is the same keyword that every handler here passes to OnActiveHelpChange.
            helpFile.Portlet = "ImportIPP";
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExecuteInboundPluginPackage));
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
			this.logControl1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.logControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.logControl1.Location = new System.Drawing.Point(0, 72);
			this.logControl1.Name = "logControl1";
			this.logControl1.Size = new System.Drawing.Size(607, 231);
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
			// ExecuteInboundPluginPackage
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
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
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ExecuteInboundPluginPackage";
			this.Size = new System.Drawing.Size(608, 304);
			this.MouseEnter += new System.EventHandler(this.Form_Click);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Runs the import synchronously on the calling thread instead of on a worker, so the
		/// caller blocks until StartImport returns; the links are toggled around the call as the
		/// threaded path and ResultCallback do.
		/// </summary>
		public void ToStartImportPlugin()
		{						
            // This is for help
            OnActiveHelpChange("ImportIPP");

			llStart.Enabled = false;
			llStop.Enabled = true;
			convertAborted = false;
			logControl1.Clear();			
			logControl1.Start();
			StartImport();	
			llStart.Enabled = true;
			llStop.Enabled = false;
		}

        /// <summary>
        /// Raises HelpKeyWordSetter with the given keyword; nothing happens when no handler is
        /// subscribed.
        /// </summary>
        void OnActiveHelpChange(String name)
        {
            if (activeHelpHandler != null)
            {
                activeHelpHandler(this, name);
            }
        }

        /// <summary>
        /// Wired to MouseEnter of the control and of its log view, so hovering over either raises
        /// the help keyword again.
        /// </summary>
        private void Form_Click(object sender, System.EventArgs e)
        {
            // This is for help
            OnActiveHelpChange("ImportIPP");
        }
	
		private void llStart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            // This is for help
            OnActiveHelpChange("ImportIPP");

			// Start is disabled and Stop enabled for the duration of the run; ResultCallback or
			// AbortImportPlugIn reverses this.
			llStart.Enabled = false;
			llStop.Enabled = true;
			// Cleared so that a previous Stop does not silence errors from this run.
			convertAborted = false;
			ThreadWithState tws = new ThreadWithState(new CallbackDelegate(ResultCallback), new StartImportDelegate(StartImport));
			logControl1.Clear();			
			logControl1.Start();
			// The import runs off the UI thread, which is why every progress handler below
			// marshals through Invoke.
			t = new Thread(new ThreadStart(tws.ThreadProc));
			t.Start();			
		}
		
		private void llStop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            // This is for help
            OnActiveHelpChange("ImportIPP");
			
			// Must be set before Abort so that the worker's catch block sees it and skips error
			// logging.
			convertAborted = true;
			t.Abort();
			// Runs on the UI thread, so it may set the controls directly.
			AbortImportPlugIn();				
		}
        
		/// <summary>
		/// A connection change clears the log and, when the new connection is not null, points the
		/// help file at the driver's help base URL.
		/// </summary>
		private void jobDriver_ConnectionChanged(object sender, EventArgs e)
		{
			logControl1.Clear();
			if(jobDriver.Connection != null)
			{
				helpFile.BaseURL = jobDriver.URL_HELP_BASE;
			}
		}
				
		private void jobDriver_DefaultJobChanged(object sender, EventArgs e)
		{
			logControl1.Clear();
		}
	
		/// <summary>
		/// Logs a translated warning and asks the serializer to stop. It then restores the links,
		/// empties both bars and the type label, and closes the log for the default job's import
		/// path.
		/// </summary>
		private void AbortImportPlugIn()
		{								
			LogManager.Instance().LogWarning(LogFlow.Import, LogType.File, translator.LoadString("TEXT_IMPORT_PLUGIN_ABORT"));
			
			if (pluginSerialization != null)
				pluginSerialization.Abort();

			llStart.Enabled = true;
			llStop.Enabled = false;
			progressBar1.Value = progressBar1.Minimum;
			progressBar2.Value= progressBar2.Minimum;
			labelBusinessObject.Text = "";
			
			logControl1.Stop(jobDriver.DefaultJob, 
				"Import", 
				jobDriver.GetValidFilePath(FilePath.ImportPath));
		}
		
		/// <summary>
		/// The lineCount parameter is not used. Completion only re-enables Start and disables Stop.
		/// Called on the worker thread: like the run's handlers below, it writes the controls on
		/// their own thread (Mono paints a control changed from another thread there).
		/// </summary>
		private void ResultCallback(int lineCount)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new CallbackDelegate(ResultCallback), lineCount); return; }
			llStart.Enabled = true;
			llStop.Enabled = false;
		}
		
		private void StartImport()
		{
			try
			{
				// Each run configures the plugin's serializer with the driver's paths, the current
				// job, the translator and a new manager over the schema, and subscribes the
				// progress handlers before serializing.
				pluginSerialization = currentPlugin.BusinessObjectInstanceSerialization;
				pluginSerialization.ProjectPath = jobDriver.ProjectPath;
				pluginSerialization.ExportPath = jobDriver.ExportPath;
				pluginSerialization.CurrentJob = jobDriver.DefaultJob;
				pluginSerialization.DefaultFilePath = jobDriver.DefaultFilePath;
				pluginSerialization.Translator = this.translator;
				pluginSerialization.BusinessObjectManager = new BusinessObjectManager(schema);
				pluginSerialization.SerializationStart += new SerializationStartHandler(SerializationStart);
				pluginSerialization.SerializationProgress += new SerializationProgressHandler(SerializationProgress);
				pluginSerialization.SerializationFinnish += new EventHandler(SerializationFinnish);
				pluginSerialization.SubSerializationStart += new SerializationStartHandler(SubSerializationStart);
				pluginSerialization.SubSerializationProgress += new SerializationProgressHandler(SubSerializationProgress);
				pluginSerialization.SubSerializationFinnish += new EventHandler(SubSerializationFinnish);
				// Serialize works on the business object manager; the XML serializer below is
				// handed that same manager.
				pluginSerialization.Serialize();

                // Example: an import path of C:\Imp and a default job J1 give C:\Imp\J1, and the
                // file is saved as C:\Imp\J1\Export.xml.
                String dir = jobDriver.GetValidFilePath(FilePath.ImportPath) + "\\" + jobDriver.DefaultJob;


                Weltador.Application.PlantDesign.XmlSerialization.XmlSerialization serialization;
                serialization = new Weltador.Application.PlantDesign.XmlSerialization.XmlSerialization();
                serialization.BusinessObjectManager = pluginSerialization.BusinessObjectManager;
                serialization.JobDriver = jobDriver;
                serialization.SerializationStart += new SerializationStartHandler(xmlSerialization_SerializationStart);
                serialization.SerializationProgress += new SerializationProgressHandler(xmlSerialization_SerializationProgress);
                serialization.SerializationFinnish += new EventHandler(xmlSerialization_SerializationFinnish);
                serialization.Deserialize();

                // The job folder is created on demand so that SaveAs writes into an existing
                // directory.
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                serialization.SaveAs(dir + "\\Export.xml");

				logControl1.Stop(jobDriver.DefaultJob, 
					"Import", 
					jobDriver.GetValidFilePath(FilePath.ImportPath));
			}
			catch (Exception e)
			{
				// An aborted run has already been reset and its log closed in AbortImportPlugIn,
				// so only genuine failures are logged and cleaned up here.
				if (convertAborted == false)
				{					
					LogManager.Instance().LogError(LogFlow.Import, LogType.File, translator.LoadString("TEXT_FATAL_ERROR"), e.Message.ToString());
					// The reset goes through Invoke because this catch block usually runs on the
					// worker thread.
					MethodInvoker reset = delegate
					{
						progressBar1.Value = progressBar1.Minimum;
						progressBar2.Value= progressBar2.Minimum;
						labelBusinessObject.Text = "";
					};
					if (InvokeRequired && IsHandleCreated) Invoke(reset); else reset();
			
					logControl1.Stop(jobDriver.DefaultJob, 
						"Import", 
						jobDriver.GetValidFilePath(FilePath.ImportPath));
				}
			}
		}
		
		/// <summary>
		/// Setting the driver subscribes this control to its connection and default-job change
		/// events, both of which clear the log. Hidden keeps the designer from writing the property
		/// into InitializeComponent.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public JobDriver JobDriver 
		{
			get {return this.jobDriver;}

			set 
			{
				this.jobDriver = value;
				jobDriver.ConnectionChanged += new EventHandler(jobDriver_ConnectionChanged);
				jobDriver.DefaultJobChanged += new EventHandler(jobDriver_DefaultJobChanged);
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public Plugin CurrentPlugin 
		{
			get {return this.currentPlugin;}
			set 
			{
				this.currentPlugin = value;
			}
		}
		
		/// <summary>
		/// Setting the translator translates this control's texts under the key
		/// ExecuteInboundPluginPackage and hands the same engine to the log view and the help file.
		/// The value must not be null, because the setter calls it at once.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public LocalizeEngine Translator
		{
			get { return this.translator;}
			set 
			{
				this.translator = value;

				this.translator.TranslateForm("ExecuteInboundPluginPackage", this);
				
				logControl1.Translator = translator;

                //
                // This is for help
                //
                helpFile.Translator = translator;
			}
		}
		
		#region Local events

		private void SerializationStart(object sender, SerializationStartEventArgs e)
		{			
			// Each handler re-invokes itself on the UI thread when raised from the worker. If no
			// handle exists yet, the condition is false and the controls are updated on the
			// calling thread.
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationStartHandler(SerializationStart), sender, e); return; }
			// This range bounds the values that SerializationProgress may set. A CurrentValue
			// outside Min..Max makes the ProgressBar throw, and Invoke carries that exception back
			// to StartImport's catch.
			progressBar1.Minimum = e.Min;
			progressBar1.Maximum = e.Max;
		}

		private void SerializationProgress(object sender, SerializationProgressEventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationProgressHandler(SerializationProgress), sender, e); return; }
			progressBar1.Value = e.CurrentValue;			
			labelBusinessObject.Text = e.BusinessObjectType.ToString();
			// Refresh repaints the label immediately instead of waiting for the next paint
			// message.
			labelBusinessObject.Refresh();
		}

		private void SerializationFinnish(object sender, EventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new EventHandler(SerializationFinnish), sender, e); return; }
			// Returning to Minimum empties the overall bar once the plugin serializer reports
			// completion.
			progressBar1.Value = progressBar1.Minimum;
			labelBusinessObject.Text = "";
			labelBusinessObject.Refresh();
		}

		private void SubSerializationStart(object sender, SerializationStartEventArgs e)
		{			
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationStartHandler(SubSerializationStart), sender, e); return; }
			// The second bar follows the sub-level events, the progress within the current
			// business object.
			progressBar2.Minimum = e.Min;
            progressBar2.Maximum = e.Max;
		}

		private void SubSerializationProgress(object sender, SerializationProgressEventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationProgressHandler(SubSerializationProgress), sender, e); return; }
			progressBar2.Value = e.CurrentValue;
		}

		private void SubSerializationFinnish(object sender, EventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new EventHandler(SubSerializationFinnish), sender, e); return; }
			progressBar2.Value = progressBar2.Minimum;
		}

		#endregion

		#region XML serialization events

		private void xmlSerialization_SerializationStart(object sender, SerializationStartEventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationStartHandler(xmlSerialization_SerializationStart), sender, e); return; }
			// XML serializer progress goes to the ApplicationProgress singleton, not to this
			// control's bars.
			ApplicationProgress.Instance().OnApplicationProgressStart(e.Min, e.Max);
		}

		private void xmlSerialization_SerializationProgress(object sender, SerializationProgressEventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new SerializationProgressHandler(xmlSerialization_SerializationProgress), sender, e); return; }
			ApplicationProgress.Instance().OnApplicationProgressProgress(e.CurrentValue);
		}

		private void xmlSerialization_SerializationFinnish(object sender, EventArgs e)
		{
			if (InvokeRequired && IsHandleCreated) { Invoke(new EventHandler(xmlSerialization_SerializationFinnish), sender, e); return; }
			ApplicationProgress.Instance().OnApplicationProgressFinnish();
		}

		#endregion
	}
}
