/*
 * Dialog for the debug console's general options: two row counts, where 0 means no limit, and
 * whether and where to write a trace log file. The owner sets the properties before showing it and
 * reads them back after OK. The path box and browse button are only enabled while the log checkbox
 * is ticked.
 */
using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// General debug console options: list and buffer sizes (0 = no limit) and the trace log file.
	/// </summary>
	internal class GeneralOptionsDialog : Form
	{
		private NumericUpDown numericRowsInDisplay;
		private NumericUpDown numericRowsInBuffer;
		private CheckBox checkBoxWriteTraceLogFile;
		private TextBox textBoxTraceLogFilePath;
		private Button buttonBrowse;

		public GeneralOptionsDialog()
		{
			// Each number box sits at the given top, aligned with its label.
			this.numericRowsInDisplay = NewNumber(10);
			this.numericRowsInBuffer = NewNumber(40);
			this.checkBoxWriteTraceLogFile = new CheckBox();
			this.checkBoxWriteTraceLogFile.Text = "Write trace log file";
			this.checkBoxWriteTraceLogFile.AutoSize = true;
			this.checkBoxWriteTraceLogFile.Location = new System.Drawing.Point(8, 72);
			// Both path controls start disabled and follow the checkbox from then on, so setting
			// WriteTraceLogFile to true enables them through this handler.
			this.checkBoxWriteTraceLogFile.CheckedChanged += delegate { textBoxTraceLogFilePath.Enabled = buttonBrowse.Enabled = checkBoxWriteTraceLogFile.Checked; };
			this.textBoxTraceLogFilePath = new TextBox();
			this.textBoxTraceLogFilePath.Location = new System.Drawing.Point(8, 96);
			this.textBoxTraceLogFilePath.Size = new System.Drawing.Size(290, 20);
			this.textBoxTraceLogFilePath.Enabled = false;
			this.buttonBrowse = new Button();
			this.buttonBrowse.Text = "...";
			this.buttonBrowse.Location = new System.Drawing.Point(304, 95);
			this.buttonBrowse.Size = new System.Drawing.Size(28, 22);
			this.buttonBrowse.Enabled = false;
			this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
			Button buttonOk = new Button();
			buttonOk.Text = "OK";
			// Buttons carrying a DialogResult close a modal dialog with that result, and no click
			// handler is needed.
			buttonOk.DialogResult = DialogResult.OK;
			buttonOk.Location = new System.Drawing.Point(176, 132);
			Button buttonCancel = new Button();
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new System.Drawing.Point(257, 132);
			this.Controls.AddRange(new Control[] { NewLabel("Rows in display:", 12), this.numericRowsInDisplay, NewLabel("Rows in buffer:", 42), this.numericRowsInBuffer,
				this.checkBoxWriteTraceLogFile, this.textBoxTraceLogFilePath, this.buttonBrowse, buttonOk, buttonCancel });
			this.AcceptButton = buttonOk;
			this.CancelButton = buttonCancel;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new System.Drawing.Size(344, 166);
			this.Text = "General Options";
		}

		private static NumericUpDown NewNumber(int top)
		{
			NumericUpDown number = new NumericUpDown();
			number.Location = new System.Drawing.Point(120, top);
			number.Size = new System.Drawing.Size(90, 20);
			// NumericUpDown's minimum stays at its default of 0, so values run from 0 to
			// int.MaxValue and the int casts in the getters cannot overflow.
			number.Maximum = int.MaxValue;
			return number;
		}

		private static Label NewLabel(string text, int top)
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(8, top);
			return label;
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "Log files (*.log)|*.log|All files (*.*)|*.*";
				// Opens on the path already typed, so browsing starts from the current file.
				dialog.FileName = textBoxTraceLogFilePath.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					textBoxTraceLogFilePath.Text = dialog.FileName;
			}
		}

		public int RowsInDisplay
		{
			get { return (int)numericRowsInDisplay.Value; }
			// A value outside 0 to int.MaxValue makes NumericUpDown throw
			// ArgumentOutOfRangeException.
			set { numericRowsInDisplay.Value = value; }
		}

		public int RowsInBuffer
		{
			get { return (int)numericRowsInBuffer.Value; }
			set { numericRowsInBuffer.Value = value; }
		}

		public bool WriteTraceLogFile
		{
			get { return checkBoxWriteTraceLogFile.Checked; }
			set { checkBoxWriteTraceLogFile.Checked = value; }
		}

		public string TraceLogFilePath
		{
			get { return textBoxTraceLogFilePath.Text; }
			// A null path is shown as an empty box.
			set { textBoxTraceLogFilePath.Text = value ?? ""; }
		}
	}
}
