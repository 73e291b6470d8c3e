using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// Shows the full text of a bind variable value from the debug console's PL/SQL pane.
	/// </summary>
	internal class frmBindVariableDataViewer : Form
	{
		private TextBox textBoxValue;

		public frmBindVariableDataViewer()
		{
			this.textBoxValue = new TextBox();
			this.textBoxValue.Multiline = true;
			this.textBoxValue.ReadOnly = true;
			this.textBoxValue.ScrollBars = ScrollBars.Both;
			this.textBoxValue.WordWrap = false;
			this.textBoxValue.Dock = DockStyle.Fill;
			this.textBoxValue.Font = new System.Drawing.Font("Courier New", 9F);
			this.Controls.Add(this.textBoxValue);
			this.Text = "Bind Variable Value";
			this.Size = new System.Drawing.Size(600, 400);
			this.ShowInTaskbar = false;
		}

		public string Value
		{
			get { return textBoxValue.Text; }
			set { textBoxValue.Text = value; }
		}
	}
}
