/*
 * Shows a three-column list of every assembly loaded in the current application domain. The list
 * is filled once, in the constructor, so it is a snapshot taken when the form is created and never
 * refreshes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// Lists the assemblies loaded in the application domain with version and location.
	/// </summary>
	internal class frmLoadedAssemblies : Form
	{
		private ListView listViewAssemblies;

		public frmLoadedAssemblies()
		{
			this.listViewAssemblies = new ListView();
			this.listViewAssemblies.Dock = DockStyle.Fill;
			this.listViewAssemblies.View = View.Details;
			this.listViewAssemblies.FullRowSelect = true;
			this.listViewAssemblies.Columns.Add("Name", 220);
			this.listViewAssemblies.Columns.Add("Version", 90);
			this.listViewAssemblies.Columns.Add("Location", 400);
			this.Controls.Add(this.listViewAssemblies);
			this.Text = "Loaded Assemblies";
			this.Size = new System.Drawing.Size(740, 480);
			this.StartPosition = FormStartPosition.CenterParent;

			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				AssemblyName name = assembly.GetName();
				string location;
				try
				{
					// Dynamic assemblies have no file on disk, so they get a marker text; the
					// catch covers assemblies whose Location throws NotSupportedException, which
					// then show an empty location.
					location = assembly.IsDynamic ? "(dynamic)" : assembly.Location;
				}
				catch (NotSupportedException)
				{
					location = "";
				}
				ListViewItem item = new ListViewItem(name.Name);
				item.SubItems.Add(name.Version == null ? "" : name.Version.ToString());
				item.SubItems.Add(location);
				this.listViewAssemblies.Items.Add(item);
			}
			// Setting Sorting after the fill sorts the items already added by their text, which is
			// the Name column.
			this.listViewAssemblies.Sorting = SortOrder.Ascending;
		}
	}
}
