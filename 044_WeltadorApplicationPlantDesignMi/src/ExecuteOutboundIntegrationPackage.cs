using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.CommonControls.Task;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;

namespace Weltador.Application.PlantDesign.Migration
{
	/// <summary>
	/// User control that runs the export of the default job: the plant objects are read from the
	/// database into the instance model and saved as Export.xml in the job's export folder (the
	/// outbound integration package). Counterpart of ExecuteInboundIntegrationPackage.
	/// </summary>
	public class ExecuteOutboundIntegrationPackage : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelBOProg;
		private System.Windows.Forms.ProgressBar progressBarBOProgress;
		private System.Windows.Forms.Label labelOvProg;
		private System.Windows.Forms.ProgressBar progressBarOverall;
		private System.ComponentModel.Container components = null;
		private Weltador.Application.PlantDesign.Driver.JobDriver jobDriver;
		private Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine translator;
		private Weltador.Application.PlantDesign.Schema.AISchema schema;
		private Weltador.Application.PlantDesign.CommonControls.Log.LogControl logControl1;
		private System.Windows.Forms.LinkLabel llStart;
		private System.Windows.Forms.LinkLabel llStop;
		private System.Windows.Forms.Label labelBOProgress;
		private delegate void StartExportDelegate();
		private TaskState currentTaskState;

		public delegate void ActiveTaskStatusHandler(object sender, ActiveTaskStateArgs e);
		public event ActiveTaskStatusHandler TaskStatusChange;

		public delegate void ActiveHelpHandler(object sender, string name);
		public event ActiveHelpHandler HelpKeyWordSetter;

		public delegate void ActiveScheduledTaskLogHandler(object sender, string name);
		public event ActiveScheduledTaskLogHandler ScheduledTaskLogEntry;

		private Thread t;
		private Weltador.Application.PlantDesign.CommonControls.Help.HelpFile helpFile;
		private volatile bool exportAborted = false;
		private bool noMsgs = false;

		public ExecuteOutboundIntegrationPackage(Weltador.Application.PlantDesign.Schema.AISchema schema)
		{
			this.schema = schema;
			InitializeComponent();
			helpFile = new Weltador.Application.PlantDesign.CommonControls.Help.HelpFile();
			helpFile.Portlet = "ExportOIP";
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelBOProg = new System.Windows.Forms.Label();
			this.progressBarBOProgress = new System.Windows.Forms.ProgressBar();
			this.labelOvProg = new System.Windows.Forms.Label();
			this.llStop = new System.Windows.Forms.LinkLabel();
			this.llStart = new System.Windows.Forms.LinkLabel();
			this.progressBarOverall = new System.Windows.Forms.ProgressBar();
			this.logControl1 = new Weltador.Application.PlantDesign.CommonControls.Log.LogControl();
			this.labelBOProgress = new System.Windows.Forms.Label();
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
			this.labelOvProg.Text = "Overall progress";
			this.progressBarOverall.Location = new System.Drawing.Point(16, 90);
			this.progressBarOverall.Name = "progressBarOverall";
			this.progressBarOverall.Size = new System.Drawing.Size(576, 16);
			this.labelBOProg.Location = new System.Drawing.Point(16, 114);
			this.labelBOProg.Name = "labelBOProg";
			this.labelBOProg.Size = new System.Drawing.Size(200, 16);
			this.labelBOProg.Text = "Current business object progress";
			this.labelBOProgress.Location = new System.Drawing.Point(220, 114);
			this.labelBOProgress.Name = "labelBOProgress";
			this.labelBOProgress.Size = new System.Drawing.Size(372, 16);
			this.progressBarBOProgress.Location = new System.Drawing.Point(16, 132);
			this.progressBarBOProgress.Name = "progressBarBOProgress";
			this.progressBarBOProgress.Size = new System.Drawing.Size(576, 16);
			this.logControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.logControl1.Location = new System.Drawing.Point(16, 160);
			this.logControl1.Name = "logControl1";
			this.logControl1.Size = new System.Drawing.Size(576, 176);
			this.Controls.Add(this.logControl1);
			this.Controls.Add(this.labelBOProg);
			this.Controls.Add(this.labelBOProgress);
			this.Controls.Add(this.progressBarBOProgress);
			this.Controls.Add(this.labelOvProg);
			this.Controls.Add(this.llStop);
			this.Controls.Add(this.llStart);
			this.Controls.Add(this.progressBarOverall);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ExecuteOutboundIntegrationPackage";
			this.Size = new System.Drawing.Size(608, 344);
			this.Click += new System.EventHandler(this.Form_Click);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Runs the export on the calling thread for an unattended (command-line) start: messages go
		/// to the scheduled-task log instead of message boxes.
		/// </summary>
		public void ToStartExport()
		{
			noMsgs = true;
			llStart.Enabled = false;
			llStop.Enabled = true;
			exportAborted = false;
			logControl1.Clear();
			logControl1.Start();
			OnTaskStatusChange(TaskState.Running, translator.LoadString("TEXT_START_EXECUTE_EXPORT"));
			if (!exportAborted)
			{
				this.StartExport();
			}
			llStart.Enabled = true;
			llStop.Enabled = false;
			noMsgs = false;
		}

		private void OnActiveHelpChange(string name)
		{
			if (HelpKeyWordSetter != null)
			{
				HelpKeyWordSetter(this, name);
			}
		}

		private void Form_Click(object sender, System.EventArgs e)
		{
			this.OnActiveHelpChange("ExportOIP");
		}

		private void llStart_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			llStart.Enabled = false;
			llStop.Enabled = true;
			exportAborted = false;
			logControl1.Clear();
			logControl1.Start();
			OnTaskStatusChange(TaskState.Running, translator.LoadString("TEXT_START_EXECUTE_EXPORT"));

			// A listener of the state change may set ExportAbort (the history record could not be
			// written): then no run starts.
			if (!exportAborted)
			{
				t = new Thread(new ThreadStart(RunExport));
				t.IsBackground = true;
				t.Start();
			}
			else
			{
				llStart.Enabled = true;
				llStop.Enabled = false;
				logControl1.Stop(jobDriver.DefaultJob, "Export", jobDriver.GetValidFilePath(FilePath.LogPath));
			}
			exportAborted = false;
		}

		private void RunExport()
		{
			StartExport();
			OnFormThread(delegate
			{
				llStart.Enabled = true;
				llStop.Enabled = false;
			});
		}

		/// <summary>
		/// The export runs on a worker thread; the page's controls are written on the form's thread.
		/// </summary>
		private void OnFormThread(MethodInvoker write)
		{
			if (InvokeRequired && IsHandleCreated)
				BeginInvoke(write);
			else
				write();
		}

		private void llStop_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			exportAborted = true;
			LogManager.Instance().LogInformation(LogFlow.FromUser, LogType.File, translator.LoadString("TEXT_ABORT_WAIT"));
			llStop.Enabled = false;
		}

		private void AbortExport()
		{
			OnTaskStatusChange(TaskState.Aborted, translator.LoadString("TEXT_ABORT_EXECUTE_EXPORT"));
			LogManager.Instance().LogWarning(LogFlow.FromInterface, LogType.File, translator.LoadString("TEXT_EXPORT_ABORT"));
			OnFormThread(delegate
			{
				llStart.Enabled = true;
				llStop.Enabled = false;
				progressBarOverall.Value = progressBarOverall.Minimum;
				progressBarBOProgress.Value = progressBarBOProgress.Minimum;
			});
			logControl1.Stop(jobDriver.DefaultJob, "Export", jobDriver.GetValidFilePath(FilePath.LogPath));
		}

		private void jobDriver_ConnectionChanged(object sender, System.EventArgs e)
		{
			logControl1.Clear();
			if (jobDriver.Connection != null)
			{
				helpFile.BaseURL = jobDriver.URL_HELP_BASE;
			}
		}

		private void jobDriver_DefaultJobChanged(object sender, System.EventArgs e)
		{
			logControl1.Clear();
		}

		private void SerializationStart(Object sender, SerializationStartEventArgs e)
		{
			OnFormThread(delegate
			{
				progressBarOverall.Minimum = e.Min;
				progressBarOverall.Maximum = e.Max;
			});
		}

		private void SerializationProgress(Object sender, SerializationProgressEventArgs e)
		{
			OnFormThread(delegate
			{
				if (e.CurrentValue >= progressBarOverall.Minimum && e.CurrentValue <= progressBarOverall.Maximum)
				{
					progressBarOverall.Value = e.CurrentValue;
				}
			});
		}

		private void SerializationFinnish(System.Object sender, System.EventArgs e)
		{
			OnFormThread(delegate { progressBarOverall.Value = progressBarOverall.Minimum; });
		}

		private void SubSerializationStart(Object sender, SerializationStartEventArgs e)
		{
			OnFormThread(delegate
			{
				progressBarBOProgress.Minimum = e.Min;
				progressBarBOProgress.Maximum = e.Max;
			});
		}

		private void SubSerializationProgress(Object sender, SerializationProgressEventArgs e)
		{
			OnFormThread(delegate
			{
				if (!exportAborted && e.CurrentValue >= progressBarBOProgress.Minimum && e.CurrentValue <= progressBarBOProgress.Maximum)
				{
					progressBarBOProgress.Value = e.CurrentValue;
					labelBOProgress.Text = translator.GetTermValue("AIBOType." + e.BusinessObjectType.ToString());
					labelBOProgress.Refresh();
				}
			});
		}

		private void SubSerializationFinnish(System.Object sender, System.EventArgs e)
		{
			OnFormThread(delegate
			{
				if (!exportAborted)
				{
					progressBarBOProgress.Value = progressBarBOProgress.Minimum;
					labelBOProgress.Text = "";
					labelBOProgress.Refresh();
				}
			});
		}

		private void databaseSerialization_SerializationMessage(Object sender, string messageHeader, string message)
		{
			if (noMsgs == false)
			{
				System.Windows.Forms.MessageBox.Show(message, messageHeader, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			else
			{
				OnScheduledTaskLogEntry(translator.LoadString("TEXT_ABORT") + ": " + message);
			}
			AbortExport();
		}

		private void databaseSerialization_CheckingAbort()
		{
			if (exportAborted && t != null && t == Thread.CurrentThread)
			{
				t.Abort();
			}
		}

		private void OnScheduledTaskLogEntry(string msg)
		{
			if (this.ScheduledTaskLogEntry != null)
			{
				ScheduledTaskLogEntry(this, msg);
			}
		}

		private void OnTaskStatusChange(TaskState taskState, string stateDesc)
		{
			currentTaskState = taskState;
			if (this.TaskStatusChange != null)
			{
				TaskStatusChange(this, new ActiveTaskStateArgs(taskState, stateDesc));
			}
		}

		/// <summary>
		/// Database → instance model → Export.xml in the export folder of the default job.
		/// </summary>
		private void StartExport()
		{
			string pathSave = this.jobDriver.GetValidFilePath(FilePath.ExportPath) + "\\" + this.jobDriver.DefaultJob + "\\";
			try
			{
				DatabaseSerialization databaseSerialization = new DatabaseSerialization();
				databaseSerialization.JobDriver = jobDriver;
				databaseSerialization.Translator = translator;
				databaseSerialization.DefaultFilePath = this.jobDriver.DefaultFilePath;
				databaseSerialization.BusinessObjectManager = new BusinessObjectManager(schema);

				databaseSerialization.SerializationStart += new SerializationStartHandler(SerializationStart);
				databaseSerialization.SerializationProgress += new SerializationProgressHandler(SerializationProgress);
				databaseSerialization.SerializationFinnish += new System.EventHandler(SerializationFinnish);
				databaseSerialization.SubSerializationStart += new SerializationStartHandler(SubSerializationStart);
				databaseSerialization.SubSerializationProgress += new SerializationProgressHandler(SubSerializationProgress);
				databaseSerialization.SubSerializationFinnish += new System.EventHandler(SubSerializationFinnish);
				databaseSerialization.SerializationMessage += new DatabaseSerialization.SerializationMessageHandler(this.databaseSerialization_SerializationMessage);
				databaseSerialization.CheckingAbort += new DatabaseSerialization.CheckAbortHandler(this.databaseSerialization_CheckingAbort);
				databaseSerialization.Serialize();

				if (currentTaskState == TaskState.Aborted)
				{
					return;
				}

				Weltador.Application.PlantDesign.XmlSerialization.XmlSerialization xmlSerialization = new Weltador.Application.PlantDesign.XmlSerialization.XmlSerialization();
				xmlSerialization.JobDriver = jobDriver;
				xmlSerialization.BusinessObjectManager = databaseSerialization.BusinessObjectManager;
				xmlSerialization.SerializationStart += new SerializationStartHandler(SerializationStart);
				xmlSerialization.SerializationProgress += new SerializationProgressHandler(SerializationProgress);
				xmlSerialization.SerializationFinnish += new System.EventHandler(SerializationFinnish);
				xmlSerialization.Deserialize();

				if (!Directory.Exists(pathSave))
				{
					Directory.CreateDirectory(pathSave);
				}
				xmlSerialization.SaveAs(pathSave + "\\Export.xml");

				this.OnTaskStatusChange(TaskState.Completed, translator.LoadString("TEXT_COMPLETE_EXECUTE_EXPORT"));
				logControl1.Stop(jobDriver.DefaultJob, "Export", jobDriver.GetValidFilePath(FilePath.LogPath));
			}
			catch (System.Threading.ThreadAbortException)
			{
				Thread.ResetAbort();
				exportAborted = false;
				this.AbortExport();
			}
			catch (Exception ex)
			{
				LogManager.Instance().LogError(LogFlow.FromInterface, LogType.File, translator.LoadString("TEXT_FATAL_ERROR"), (ex.InnerException != null ? ex.InnerException : ex).ToString());
				OnTaskStatusChange(TaskState.ERROR, translator.LoadString("TEXT_FATAL_ERROR"));
				OnScheduledTaskLogEntry(translator.LoadString("TEXT_FATAL_ERROR") + ": " + ex.Message);
				OnFormThread(delegate
				{
					progressBarBOProgress.Value = progressBarBOProgress.Minimum;
					progressBarOverall.Value = progressBarOverall.Minimum;
					labelBOProgress.Text = "";
				});
				logControl1.Stop(jobDriver.DefaultJob, "Export", jobDriver.GetValidFilePath(FilePath.LogPath));
			}
		}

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
				translator.TranslateForm("ExecuteOutboundIntegrationPackage", this);
				logControl1.Translator = translator;
				helpFile.Translator = translator;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ExportAbort
		{
			set
			{
				exportAborted = value;
			}
		}
	}
}
