using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.ErrorHandling;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// Lets the designer choose the fact maps (information sources) the report works with. The
    /// data sources are shown as a tree; each one with a fact map gets a check box, ticked when
    /// the fact map is used already. OK makes the ticked fact maps the used ones.
    /// </summary>
    public partial class SelectFactMaps : Form
    {
        public SelectFactMaps()
        {
            InitializeComponent();
            FillTree();
        }

        /// <summary>
        /// The fact ids whose boxes are ticked.
        /// </summary>
        public List<string> SelectedFactMapIds
        {
            get
            {
                List<string> ids = new List<string>();
                CollectChecked(treeViewFactMaps.Nodes, ids);
                return ids;
            }
        }

        private void FillTree()
        {
            treeViewFactMaps.BeginUpdate();
            treeViewFactMaps.Nodes.Clear();
            foreach (DataSource dataSource in BrSystemTemplate.Instance.DataSources.OrderBy(d => d.ItemName))
            {
                AddNode(dataSource, treeViewFactMaps.Nodes);
            }
            treeViewFactMaps.ExpandAll();
            treeViewFactMaps.EndUpdate();
        }

        private void AddNode(DataSource dataSource, TreeNodeCollection nodes)
        {
            TreeNode node = new TreeNode(dataSource.ItemName);
            if (!string.IsNullOrEmpty(dataSource.FactId))
            {
                node.Tag = dataSource.FactId;
                node.Checked = BrSystemTemplate.Instance.UsedFactMaps.ContainsKey(dataSource.FactId);
            }
            nodes.Add(node);
            foreach (DataSource child in dataSource.Children.OfType<DataSource>().OrderBy(d => d.ItemName))
            {
                AddNode(child, node.Nodes);
            }
        }

        private static void CollectChecked(TreeNodeCollection nodes, List<string> ids)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked && node.Tag is string && !ids.Contains((string)node.Tag))
                {
                    ids.Add((string)node.Tag);
                }
                CollectChecked(node.Nodes, ids);
            }
        }

        /// <summary>
        /// Makes the ticked fact maps the used ones: unticked ones are dropped, the others added
        /// again, so that those whose items ReportController.LoadData cleared are loaded anew.
        /// </summary>
        private void ApplySelection()
        {
            List<string> selected = SelectedFactMapIds;
            BrSystemTemplate.Instance.UsedFactMaps.Clear();
            foreach (string factMapId in selected)
            {
                try
                {
                    BrSystemTemplate.Instance.AddUsedFactMap(factMapId);
                }
                catch (LoadException ex)
                {
                    ErrorManager.Report(ex);
                }
            }
            BrSystemTemplate.Instance.SetParentDataSource();
        }

        private void treeViewFactMaps_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Folders without a fact map cannot be chosen.
            if (!(e.Node.Tag is string))
            {
                e.Cancel = true;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            ApplySelection();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
