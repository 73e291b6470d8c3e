/*
 * Lists the plug-ins of a plug-in manager, one selectable row at a time, and returns the choice
 * through DialogResult and SelectedPlugin. The constructor fills the list once and stores each
 * Plugin object in its row's Tag. OK or a double-click reads the selected row's Tag back. None and
 * Cancel close with DialogResult.No or Cancel and leave SelectedPlugin untouched. Set
 * SelectedPlugin after construction to preselect a row.
 */
using System;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.PluginManager;

namespace Weltador.Application.PlantDesign.Migration
{
    /// <summary>
    /// Lists the plug-ins the plug-in manager found; OK takes the selected one (SelectedPlugin),
    /// No clears the job's plug-in, Cancel leaves it.
    /// </summary>
    public class PluginSelector : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListView listViewPlugins;
        private System.Windows.Forms.ColumnHeader columnProduct;
        private System.Windows.Forms.ColumnHeader columnVersion;
        private System.Windows.Forms.ColumnHeader columnCompany;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnNone;
        private System.Windows.Forms.Button btnCancel;

        private Weltador.Application.PlantDesign.PluginManager.PluginManager pluginManager;
        private Plugin selectedPlugin;
        private LocalizeEngine translator;
        private JobDriver jobDriver;

        public PluginSelector(Weltador.Application.PlantDesign.PluginManager.PluginManager pluginManager)
        {
            this.pluginManager = pluginManager;
            InitializeComponent();
            // Rows are added in the manager's order; an empty collection leaves an empty list, on
            // which OK does nothing.
            foreach (Plugin plugin in pluginManager.Plugins)
            {
                ListViewItem item = new ListViewItem(new string[] { plugin.ProductName, plugin.ProductVersion, plugin.CompanyName });
                item.Tag = plugin;
                listViewPlugins.Items.Add(item);
            }
        }

        private void InitializeComponent()
        {
            this.listViewPlugins = new System.Windows.Forms.ListView();
            this.columnProduct = new System.Windows.Forms.ColumnHeader();
            this.columnVersion = new System.Windows.Forms.ColumnHeader();
            this.columnCompany = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnNone = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.columnProduct.Text = "Product";
            this.columnProduct.Width = 180;
            this.columnVersion.Text = "Version";
            this.columnVersion.Width = 70;
            this.columnCompany.Text = "Company";
            this.columnCompany.Width = 110;
            this.listViewPlugins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnProduct, this.columnVersion, this.columnCompany });
            this.listViewPlugins.FullRowSelect = true;
            this.listViewPlugins.HideSelection = false;
            this.listViewPlugins.Location = new System.Drawing.Point(12, 12);
            this.listViewPlugins.MultiSelect = false;
            this.listViewPlugins.Name = "listViewPlugins";
            this.listViewPlugins.Size = new System.Drawing.Size(380, 160);
            this.listViewPlugins.View = System.Windows.Forms.View.Details;
            this.listViewPlugins.DoubleClick += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Location = new System.Drawing.Point(155, 184);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnNone.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNone.Location = new System.Drawing.Point(236, 184);
            this.btnNone.Name = "btnNone";
            this.btnNone.Text = "None";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(317, 184);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(404, 218);
            this.Controls.Add(this.listViewPlugins);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnNone);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PluginSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select plug-in";
            this.ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no row selected the click is ignored and the dialog stays open, because
            // DialogResult is only set below.
            if (listViewPlugins.SelectedItems.Count == 0)
            {
                return;
            }
            selectedPlugin = (Plugin)listViewPlugins.SelectedItems[0].Tag;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The plug-in chosen; set before showing to preselect the job's current plug-in.
        /// </summary>
        public Plugin SelectedPlugin
        {
            get { return selectedPlugin; }
            set
            {
                selectedPlugin = value;
                foreach (ListViewItem item in listViewPlugins.Items)
                {
                    // Matches by reference against the Tag objects stored by the constructor, so
                    // only a Plugin instance taken from the same manager preselects a row; null or
                    // an unknown plug-in clears every selection.
                    item.Selected = (value != null && item.Tag == value);
                }
            }
        }

        public LocalizeEngine Translator
        {
            get { return translator; }
            set
            {
                translator = value;
                translator.TranslateForm("PluginSelector", this);
            }
        }

        public JobDriver JobDriver
        {
            get { return jobDriver; }
            set { jobDriver = value; }
        }
    }
}
