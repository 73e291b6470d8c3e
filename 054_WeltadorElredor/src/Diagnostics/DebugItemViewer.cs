using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// A window with the detail panes of one traced row, opened from the debug console's list.
	/// </summary>
	internal class DebugItemViewer : Form
	{
		private readonly DebugItemViewPanel panel;

		public DebugItemViewer(ListViewItem item, ElredorDebugMonitor monitor)
		{
			this.panel = new DebugItemViewPanel();
			this.panel.Dock = DockStyle.Fill;
			this.panel.View = monitor;
			this.Controls.Add(this.panel);
			this.Text = "Debug Item - " + item.Text;
			this.Size = new System.Drawing.Size(800, 600);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			if (monitor.SelectedDebugMode != null)
				this.panel.UpdateMode(monitor.SelectedDebugMode);
			this.panel.ShowItemInfo(item);
		}
	}
}
