using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.ExcelReporter.Properties;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// The "Created Parameters" section of the parameters tab: a tree with one node per standard
    /// parameter (in display order, the order of the definition combo box) and under it the
    /// parameter's name and default value. Selecting a parameter here selects it in the
    /// definition section through SyncComboEvent.
    /// </summary>
    public partial class ParameterTree : UserControl
    {
        public delegate void SyncComboEventHandler(int index);

        /// <summary>
        /// Raised when the user selects a parameter node (or one of its child nodes), with the
        /// parameter's index.
        /// </summary>
        public event SyncComboEventHandler SyncComboEvent;

        private const int ImageParameters = 0;
        private const int ImageParameter = 1;
        private const int ImageName = 2;
        private const int ImageValue = 3;

        private TreeNode rootNode;
        private bool synchronizing;

        public ParameterTree()
        {
            InitializeComponent();
            this.imageList.Images.Add(Resources.Parameters16x16 ?? new System.Drawing.Bitmap(16, 16));
            this.imageList.Images.Add(Resources.Parameter16x16 ?? new System.Drawing.Bitmap(16, 16));
            this.imageList.Images.Add(Resources.ParameterName16x16 ?? new System.Drawing.Bitmap(16, 16));
            this.imageList.Images.Add(Resources.ParameterValue16x16 ?? new System.Drawing.Bitmap(16, 16));
        }

        /// <summary>
        /// Rebuilds the tree from the standard parameters of the report, keeping the selected
        /// parameter selected where it still exists.
        /// </summary>
        public void RefreshParameters()
        {
            int selected = this.GetSelectedIndex();
            this.treeViewParameters.BeginUpdate();
            try
            {
                this.treeViewParameters.Nodes.Clear();
                this.rootNode = new TreeNode(Resources.MSGPARAMTREEPARAMETERS ?? "Parameters", ImageParameters, ImageParameters);
                this.treeViewParameters.Nodes.Add(this.rootNode);
                BrExecutionContext.ParameterUtil.AllParameters.Sort();
                List<ReportParameter> parameters = BrExecutionContext.ParameterUtil.StandardParameters;
                foreach (ReportParameter parameter in parameters)
                {
                    TreeNode node = new TreeNode(parameter.PromptText ?? parameter.ParameterName, ImageParameter, ImageParameter);
                    node.Tag = parameter;
                    node.Nodes.Add(new TreeNode((Resources.MSGPARAMTREENAME ?? "Name") + ": " + parameter.ParameterName, ImageName, ImageName));
                    node.Nodes.Add(new TreeNode((Resources.MSGPARAMTREEVALUE ?? "Value") + ": " + parameter.DefaultValue, ImageValue, ImageValue));
                    this.rootNode.Nodes.Add(node);
                }
                this.rootNode.Expand();
            }
            finally
            {
                this.treeViewParameters.EndUpdate();
            }
            this.SynchronizeItems(selected);
        }

        /// <summary>
        /// Selects the parameter node at index (from the definition section) without raising
        /// SyncComboEvent back.
        /// </summary>
        public void SynchronizeItems(int index)
        {
            if (this.rootNode == null || index < 0 || index >= this.rootNode.Nodes.Count)
            {
                return;
            }
            this.synchronizing = true;
            try
            {
                this.treeViewParameters.SelectedNode = this.rootNode.Nodes[index];
                this.rootNode.Nodes[index].EnsureVisible();
            }
            finally
            {
                this.synchronizing = false;
            }
        }

        /// <summary>
        /// Index of the parameter whose node (or child node) is selected; -1 for none or the root.
        /// </summary>
        private int GetSelectedIndex()
        {
            TreeNode node = this.treeViewParameters.SelectedNode;
            while (node != null && node.Parent != null && node.Parent != this.rootNode)
            {
                node = node.Parent;
            }
            if (node == null || node == this.rootNode || node.Parent != this.rootNode)
            {
                return -1;
            }
            return node.Index;
        }

        private void treeViewParameters_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.synchronizing)
            {
                return;
            }
            int index = this.GetSelectedIndex();
            if (index >= 0 && this.SyncComboEvent != null)
            {
                this.SyncComboEvent(index);
            }
        }
    }
}
