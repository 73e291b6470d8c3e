/*
 * Modal dialog asking for the name of a new debug console mode. OK stays disabled until the name
 * holds a character other than whitespace, and ModeName returns the text trimmed. The caller reads
 * ModeName after the dialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// Asks for the name of a new custom debug console mode.
	/// </summary>
	internal class NameNewModeDialog : Form
	{
		private TextBox textBoxName;
		private Button buttonOk;
		private Button buttonCancel;

		public NameNewModeDialog()
		{
			Label label = new Label();
			label.Text = "Name of the new mode:";
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(8, 10);
			this.textBoxName = new TextBox();
			this.textBoxName.Location = new System.Drawing.Point(8, 30);
			this.textBoxName.Size = new System.Drawing.Size(260, 20);
			// The text is checked after trimming, so a name of spaces alone keeps OK disabled.
			this.textBoxName.TextChanged += delegate { buttonOk.Enabled = textBoxName.Text.Trim().Length > 0; };
			this.buttonOk = new Button();
			this.buttonOk.Text = "OK";
			this.buttonOk.DialogResult = DialogResult.OK;
			this.buttonOk.Enabled = false;
			this.buttonOk.Location = new System.Drawing.Point(112, 60);
			this.buttonCancel = new Button();
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(193, 60);
			this.Controls.AddRange(new Control[] { label, this.textBoxName, this.buttonOk, this.buttonCancel });
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new System.Drawing.Size(280, 94);
			this.Text = "New Mode";
		}

		public string ModeName
		{
			// Leading and trailing spaces are dropped, e.g. "  Network  " gives "Network".
			get { return textBoxName.Text.Trim(); }
			// Setting the text fires TextChanged, so OK is enabled or disabled to match the new
			// name.
			set { textBoxName.Text = value; }
		}
	}
}
