/*
 * Collects a debugger host and port and turns a button click into a RemoteDebug event whose start
 * flag is the opposite of the current state. The owner does the actual start or stop and then sets
 * IsRemoteDebugStarted, which flips the caption and locks or unlocks the text boxes.
 */
using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// Panel where the user gives the host and port of a PL/SQL debugger and starts or stops
	/// remote debugging of the server invokes; raises RemoteDebug for the owner to act on.
	/// </summary>
	public class RemoteDebugControl : System.Windows.Forms.UserControl
	{
		private const String constStart = "Start";
		private const String constStop = "Stop";

		private Label labelHost;
		private TextBox txtHost;
		private Label labelPort;
		private TextBox txtPort;
		private Button buttonStart;

		public delegate void RemoteDebugEventHandler(object sender, RemoteDebugEventArgs e);

		public event RemoteDebugEventHandler RemoteDebug;

		public RemoteDebugControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Like SQLTraceControl, the state lives in the button caption: "Stop" means debugging runs.
		/// </summary>
		internal Boolean IsRemoteDebugStarted
		{
			get { return buttonStart.Text == constStop; }
			set
			{
				buttonStart.Text = value ? constStop : constStart;
				// The host and port cannot be edited while debugging runs, so a stop request
				// carries the same values that started it.
				txtHost.Enabled = txtPort.Enabled = !value;
			}
		}

		private void InitializeComponent()
		{
			this.labelHost = new Label();
			this.txtHost = new TextBox();
			this.labelPort = new Label();
			this.txtPort = new TextBox();
			this.buttonStart = new Button();
			this.SuspendLayout();
			this.labelHost.AutoSize = true;
			this.labelHost.Location = new System.Drawing.Point(3, 8);
			this.labelHost.Text = "Debugger Host:";
			this.txtHost.Location = new System.Drawing.Point(90, 5);
			this.txtHost.Size = new System.Drawing.Size(160, 20);
			this.txtHost.Name = "txtHost";
			this.labelPort.AutoSize = true;
			this.labelPort.Location = new System.Drawing.Point(260, 8);
			this.labelPort.Text = "Port:";
			this.txtPort.Location = new System.Drawing.Point(295, 5);
			this.txtPort.Size = new System.Drawing.Size(60, 20);
			this.txtPort.Name = "txtPort";
			this.buttonStart.Location = new System.Drawing.Point(365, 4);
			this.buttonStart.Size = new System.Drawing.Size(75, 22);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Text = constStart;
			this.buttonStart.Click += new EventHandler(this.buttonStart_Click);
			this.Controls.AddRange(new Control[] { this.labelHost, this.txtHost, this.labelPort, this.txtPort, this.buttonStart });
			this.Name = "RemoteDebugControl";
			this.Size = new System.Drawing.Size(944, 30);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void buttonStart_Click(object sender, EventArgs e)
		{
			// The control never changes its own state here; after acting on the event, the owner
			// must set IsRemoteDebugStarted or the button keeps its caption.
			bool start = !IsRemoteDebugStarted;
			if (start && (txtHost.Text.Trim().Length == 0 || txtPort.Text.Trim().Length == 0))
			{
				MessageBox.Show(this, "Enter the host and port of the PL/SQL debugger.", "Remote Debug", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			RemoteDebugEventHandler handler = RemoteDebug;
			if (handler != null)
				handler(this, new RemoteDebugEventArgs(start, txtHost.Text.Trim(), txtPort.Text.Trim()));
		}
	}
}
