/*
 * A user control that shows one AnalyticalStructure as a tree and exposes the node, level and
 * bottom-level choice the user makes. LoadStructures builds the tree. Roots are nodes with no
 * parent id, and children are attached by matching ParentNodeId against the parent TreeNode's
 * text. Each TreeNode's Tag holds its level id. Each selection runs HighlightNodeSelection, which
 * stores the level, refills the bottom-level combo and moves the highlight colors. The owning
 * dialog sets the ids and reads the public properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel;

namespace Weltador.Application.ExcelReporter.EndUserPane
{
    public partial class StructureSelector : UserControl
    {
        /// <summary>
        /// Root TreeNodes created by AddRootNodes; LoadStructures walks this list to attach
        /// children.
        /// </summary>
        ArrayList rootNodes = new ArrayList();
        ArrayList selectedNodes = new ArrayList();
        TreeNode rootNode;
        TreeNode previousSelectedNode;
        int structureLevelId;
        /// <summary>
        /// -1 means no repeater has been assigned yet; the dialog sets both ids before loading.
        /// </summary>
        int structureRequestId = -1;
        int repeaterId = -1;

        public int RepeaterId
        {
            get { return repeaterId; }
            set { repeaterId = value; }
        }

        string selectedlevel;
        public string Selectedlevel
        {
            get { return selectedlevel; }
            set { selectedlevel = value; }
        }

        public int StructureRequestId
        {
            get { return structureRequestId; }
            set { structureRequestId = value; }
        }

        #region Private Variables
        AnalyticalStructure structure;
        #endregion

        #region Private Properties
        internal AnalyticalStructure Structure
        {
            get { return structure; }
            set { structure = value; }
        }

        #endregion

        public StructureSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null structure leaves the tree empty with nothing selected. Otherwise the first root
        /// is selected, and HighlightNodeSelection is also called directly so that the labels,
        /// combo and Selectedlevel are filled even when no AfterSelect event follows.
        /// </summary>
        internal void LoadStructures(AnalyticalStructure structure)
        {
            structureTreeView.Nodes.Clear();
            this.structure = structure;
            if (structure != null)
            {
                AddRootNodes(structure);
                foreach (TreeNode node in rootNodes)
                {
                    AddChildNodes(node, structure);
                }
            }

            if (structureTreeView.Nodes.Count > 0)
            {
                structureTreeView.SelectedNode = structureTreeView.Nodes[0];
                HighlightNodeSelection(structureTreeView.Nodes[0]);
            }
        }

        void AddRootNodes(AnalyticalStructure response)
        {
            foreach (StructureNode node in response.DsrdStructureNodes.Values)
            {
                if (node.ParentNodeId == null || node.ParentNodeId.Equals(string.Empty))
                {
                    // Node text is the NodeId, which AddChildNodes compares against each node's
                    // ParentNodeId.
                    rootNode = new TreeNode(node.NodeId);
                    rootNodes.Add(rootNode);

                    if (!string.IsNullOrEmpty(node.LevelId))
                    {
                        rootNode.Tag = node.LevelId;
                    }
                    else
                    {
                        // A root without a level id is treated as level "1".
                        rootNode.Tag = "1";
                    }
                    structureTreeView.Nodes.Add(rootNode);
                }
            }
        }

        /// <summary>
        /// Scans every structure node for each parent and recurses depth-first, so the work grows
        /// with the square of the node count.
        /// </summary>
        void AddChildNodes(TreeNode parentNode, AnalyticalStructure response)
        {
            structureLevelId++;
            foreach (StructureNode node in response.DsrdStructureNodes.Values)
            {
                if ((node.ParentNodeId != null) && node.ParentNodeId.Equals(parentNode.Text))
                {
                    TreeNode childNode = new TreeNode(node.NodeId);
                    parentNode.Nodes.Add(childNode);

                    // Only a null LevelId is derived. An empty string is kept as the tag.
                    if (node.LevelId != null)
                    {
                        childNode.Tag = node.LevelId;
                    }
                    else
                    {
                        // The level is derived from the parent's tag, so a parent tagged "2" gives
                        // "3". int.Parse throws if the parent's tag is not numeric.
                        structureLevelId = int.Parse(parentNode.Tag.ToString()) + 1;
                        childNode.Tag = structureLevelId.ToString();
                    }
                    AddChildNodes(childNode, response);
                }
            }
        }
        
        private void structureTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            HighlightNodeSelection(e.Node);            
        }

        /// <summary>
        /// Fills the combo with the selected level and every level after it in structure order.
        /// Example: levels [A,B,C] with B selected gives B, C. A level that is not in the list
        /// leaves the combo empty.
        /// </summary>
        private void HighlightNodeSelection(TreeNode selectedNode)
        {
            labelSelectedNode.Text = selectedNode.Text;
            labelSelectedLevel.Text = selectedNode.Tag.ToString();
            selectedlevel = selectedNode.Tag.ToString();

            List<string> levels = structure.GetLevelsInOrder();
            bool isParent = false;
            comboBoxLevels.Items.Clear();

            foreach (string level in levels)
            {
                if (isParent)
                {
                    comboBoxLevels.Items.Add(level);
                }
                if (level.Equals(selectedlevel))
                {
                    isParent = true;
                    comboBoxLevels.Items.Add(level);
                }
            }        

            // Resets the previous node to the tree's colors so that only one node stays
            // highlighted.
            if (previousSelectedNode != null)
            {
                previousSelectedNode.BackColor = structureTreeView.BackColor;
                previousSelectedNode.ForeColor = structureTreeView.ForeColor;
            }

            selectedNode.BackColor = SystemColors.Highlight;
            selectedNode.ForeColor = Color.White;
            previousSelectedNode = selectedNode;
        }

        public Boolean SelectedNodeOnly
        {
            get { return checkBoxNodeSelection.Checked; }
        }

        public string SelectedNode
        {
            // Needs a selected tree node; LoadStructures selects the first root when there is one.
            get { return structureTreeView.SelectedNode.Text; }
        }

        public Boolean ShowAllLevels
        {
            get { return checkBoxShowAll.Checked; }
        }

        /// <summary>
        /// Empty when no bottom level has been picked, in which case SaveStructureSelection counts
        /// through to the last level.
        /// </summary>
        public string TargetBottomLevel
        {
            get { return comboBoxLevels.Text; }
        }

        /// <summary>
        /// The bottom-level combo is usable only while "show all" is unchecked; the designer starts
        /// it checked.
        /// </summary>
        private void checkBoxShowAll_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxShowAll.Checked)
            {
                labelLevelSelection.Enabled = false;
                comboBoxLevels.Enabled = false;
            }
            else
            {
                labelLevelSelection.Enabled = true;
                comboBoxLevels.Enabled = true;
            }
        }
    }
}
