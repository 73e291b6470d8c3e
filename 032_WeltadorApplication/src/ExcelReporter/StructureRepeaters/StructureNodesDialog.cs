/*
 * Lets the user choose the node or level of a structure that a section repeater should repeat on.
 * The choice is made either by picking in a tree built from a structure response, or by naming a
 * parameter whose text starts with "&". The constructor seeds the fields and controls from the
 * repeater, but the tree stays empty until BuildTreeStructure is called; that call fills it,
 * reselects the repeater's stored value and may open the criteria pane. Tree selection, the check
 * boxes and the parameter tab all update the shared selectedNode, selectedLevel and
 * repeaterCriteria fields. OK or a tree double click fixes them and closes with DialogResult.OK,
 * after which the caller reads the outcome through the read-only properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.StructureRepeaters;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.Lov;

namespace Weltador.Application.ExcelReporter.StructureRepeaters
{
   using Properties = Weltador.Application.ExcelReporter.Properties.Resources;

   /// <summary>
   /// This public class handles the creation of structure tree
   /// </summary>
   public class StructureNodesDialog : Form
   {
      #region Private Members
      /// <summary>
      /// Collectin to store RootNodes
      /// </summary>
      private System.Collections.ArrayList rootNodes = new System.Collections.ArrayList();
      /// <summary>
      /// This object reference to store the root node
      /// </summary>
      private TreeNode rootNode;
      /// <summary>
      /// collection to store selected nodes
      /// </summary>
      private System.Collections.ArrayList selectedNodes = new System.Collections.ArrayList();
      /// <summary>
      /// Level id of the structure
      /// </summary>
      private int structureLevelId;
      /// <summary>
      /// This variable behave attribute to hide or display criteria panel
      /// </summary>
      private bool hide;
      /// <summary>
      /// This varibale attribute to show or hide criteria panel
      /// </summary>
      private bool criteriaPanelVisible;
      /// <summary>
      /// This varible is to store the selected structure item value
      /// </summary>
      private string selectedNode;
      /// <summary>
      /// This variable is to store the selected structure item level
      /// </summary>
      private string selectedLevel;
      /// <summary>
      /// This variable store the selected filter method
      /// </summary>
      private StructRepeaterFilterMethod filterMethod = StructRepeaterFilterMethod.Na;
      /// <summary>
      /// This varialbe is to store the structure repeater
      /// </summary>
      private IDesignSectionRepeater repeater;
      /// <summary>
      /// This variale is to store the repeater criteria
      /// </summary>
      private StructureRepeaterCriteria repeaterCriteria;
      /// <summary>
      /// Variable to store the selected option[level/node]
      /// </summary>
      private bool considerOnlyTheNode = false;
      /// <summary>
      /// Instance to store lov dialog
      /// </summary>
      private LovDialog lovDialog = null;
      /// <summary>
      /// Variable is to check whether paramter is used
      /// </summary>
      private bool isParameterUsed = false;
      #endregion

      #region Designer Members
      /// <summary>
      /// Disposed in Dispose when it is not null.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private Panel panelTop;
      private Panel panelBottom;
      private Button buttonOk;
      private Button buttonCancel;
      private Button buttonCriteria;
      private Panel panelOptions;
      private TabControl tabControlSelection;
      private TabPage tabPageTreeView;
      private Panel panelCenter;
      private SplitContainer splitContainer1;
      private TreeView structureTreeView;
      private Panel panelTreeBottom;
      private CheckBox checkBoxNodeEntry;
      private Panel panelTreeTop;
      private Label labelSelectedLevelDisplay;
      private Label labelSelectedLevel;
      /// <summary>
      /// Criteria control in the right split panel. It receives the nodes of the selected level
      /// through InitiateNodeTalbe and gives back the filter method and the chosen nodes when the
      /// dialog is confirmed.
      /// </summary>
      private StructureCriteria structureCriteria1;
      private TabPage tabPageParam;
      private Panel panelTop1;
      private Button buttonLovLevel;
      private Button buttonLovNode;
      /// <summary>
      /// Parameter text for a level. After validation or a list-of-values pick, only one of this
      /// box and the node box holds text.
      /// </summary>
      private TextBox textBoxSelectedLevel;
      private TextBox textBoxSelectedNode;
      private Label labelLevel;
      private Label structureNode;
      private GroupBox groupBoxParameters;
      private CheckBox checkBoxUseParam;
      /// <summary>
      /// Its text is mapped to a StructLeafFilterMethod by comparing it with the resource strings
      /// added in the constructor.
      /// </summary>
      private ComboBox comboBoxIncludeOptions;
      private Label labelIncludeOptions;
      private CheckBox checkBoxOnlyNode;
      #endregion

      #region Constructor
      /// <summary>
      /// Creates the dialog for the given structure and repeater
      /// </summary>
      /// <param name="structureItemValue">Structure shown in the title</param>
      /// <param name="isParameterUsed">Whether a parameter is used for the structure</param>
      /// <param name="repeater">The structure repeater</param>
      public StructureNodesDialog(string structureItemValue, bool isParameterUsed, IDesignSectionRepeater repeater)
      {
         // Must run first, because every following line reads or sets designer controls.
         InitializeComponent();
         this.isParameterUsed = isParameterUsed;
         // The criteria pane starts hidden, and the splitter is pushed to the full width of
         // panelCenter so the tree fills the tab.
         this.splitContainer1.Panel2.Hide();
         this.splitContainer1.SplitterDistance = panelCenter.Width;

         // repeaterCriteria decides whether the repeater's stored value is treated as a node or as
         // a level.
         if (repeater != null)
         {
            repeaterCriteria = repeater.NodeCriteria;
         }

         // The stored value goes into selectedNode for Node criteria and into selectedLevel
         // otherwise, so the dialog starts from the repeater's existing choice.
         if (repeater.NodeLevelValue != null)
         {
            if (repeaterCriteria == StructureRepeaterCriteria.Node)
               selectedNode = repeater.NodeLevelValue;
            else
               selectedLevel = repeater.NodeLevelValue;
         }

         this.repeater = repeater;
         this.checkBoxUseParam.Checked = false;

         // The items are rebuilt from the same resource strings that the StructLeafFilterMethod
         // property compares against, replacing the items loaded by InitializeComponent, so those
         // comparisons match exactly.
         comboBoxIncludeOptions.Items.Clear();
         comboBoxIncludeOptions.Items.Add(Properties.MSGSTRUCTINCLUDEALL);
         comboBoxIncludeOptions.Items.Add(Properties.MSGSTRUCTINCDIRECTLYATTACHED);
         comboBoxIncludeOptions.Items.Add(Properties.MSGSTRUCTINCINDIRECTLYATTACHED);

         // Any leaf filter other than Directly or Indirectly, All included, shows the include-all
         // text.
         if (repeater.StructLeafFilterMethod == StructLeafFilterMethod.Directly)
         {
            comboBoxIncludeOptions.Text = Properties.MSGSTRUCTINCDIRECTLYATTACHED;
         }
         else if (repeater.StructLeafFilterMethod == StructLeafFilterMethod.Indirectly)
         {
            comboBoxIncludeOptions.Text = Properties.MSGSTRUCTINCINDIRECTLYATTACHED;
         }
         else
         {
            comboBoxIncludeOptions.Text = Properties.MSGSTRUCTINCLUDEALL;
         }

         // Setting Checked raises the CheckedChanged handlers. For the only-node box, a true value
         // while selectedNode is empty shows the specify-node message and clears the box again.
         this.checkBoxOnlyNode.Checked = repeater.ConsiderOnlyTheNode;
         this.checkBoxNodeEntry.Checked = repeater.NodeEntry;

         // Parameter mode is on when the caller reports a parameter or when the stored value
         // starts with "&". For example, a stored "&Region" with Node criteria lands in the node
         // text box, and the dialog opens on the parameter tab at index 1.
         if (isParameterUsed || (repeater.NodeLevelValue != null && repeater.NodeLevelValue.StartsWith("&")))
         {
            if (repeater.NodeLevelValue != null && repeater.NodeLevelValue.StartsWith("&"))
            {
               if (repeaterCriteria == StructureRepeaterCriteria.Node)
                  this.textBoxSelectedNode.Text = repeater.NodeLevelValue;
               else
                  this.textBoxSelectedLevel.Text = repeater.NodeLevelValue;
            }
            // The box was set false above, so this change raises
            // checkBoxUseParameters_CheckedChanged, which also runs EnableParameters. Running it
            // again in the next line gives the same state.
            this.checkBoxUseParam.Checked = true;
            this.tabControlSelection.SelectedIndex = 1;
            this.EnableParameters();
            if (isParameterUsed)
            {
               // When the caller reports a parameter, the box is locked so the user cannot switch
               // back to tree selection.
               this.checkBoxUseParam.Enabled = false;
            }
         }
         else
         {
            // Checked is already false, so no CheckedChanged event fires here, and
            // DisableParameters has to be called directly.
            this.checkBoxUseParam.Checked = false;
            this.DisableParameters();
         }

         // The title combines the structure value with the repeater's first and last line.
         this.Text = Properties.TITLENODELEVELDIALOG + structureItemValue + " - " + Properties.MSGREPEATERTABNAME + ": " + repeater.FirstLine + "-" + repeater.LastLine;
      }
      #endregion

      #region Public Property

      /// <summary>
      /// Property to sotre selected nodes
      /// </summary>
      public System.Collections.ArrayList SelectedNodes
      {
         // Returns the same list instance that ShowCriteriaPane and the criteria control fill, not
         // a copy.
         get { return selectedNodes; }
      }

      /// <summary>
      /// Property to store Filter method
      /// </summary>
      public StructRepeaterFilterMethod FilterMethod
      {
         // Stays Na until OK or a tree double click reads it from the criteria control.
         get { return this.filterMethod; }
      }

      /// <summary>
      /// Store selected node
      /// </summary>
      public string SelectedNode
      {
         // Updated by tree selection, a list-of-values pick and the OK button, which may also
         // clear it.
         get { return selectedNode; }
      }
      /// <summary>
      /// Store selected level
      /// </summary>
      public string SelectedLevel
      {
         // Holds the Tag of the selected tree node, a list-of-values pick or the level parameter
         // text.
         get { return selectedLevel; }
      }
      /// <summary>
      /// Store structure repeater criteria
      /// </summary>
      public StructureRepeaterCriteria RepeaterCriteria
      {
         // Taken from the repeater in the constructor and recomputed by OK and by a tree double
         // click.
         get { return repeaterCriteria; }
      }
      /// <summary>
      /// Store the selection option (level/node)
      /// </summary>
      public bool ConsiderOnlyTheNode
      {
         get { return considerOnlyTheNode; }
      }


      /// <summary>
      /// property to store filter method
      /// </summary>
      public StructLeafFilterMethod StructLeafFilterMethod
      {
         get
         {
            // Derived from the combo text on every read rather than stored. For example, the
            // directly-attached text returns Directly, and any unmatched text falls back to All.
            if (comboBoxIncludeOptions.Text == Properties.MSGSTRUCTINCLUDEALL)
            {
               return StructLeafFilterMethod.All;
            }
            else if (comboBoxIncludeOptions.Text == Properties.MSGSTRUCTINCDIRECTLYATTACHED)
            {
               return StructLeafFilterMethod.Directly;
            }
            else if (comboBoxIncludeOptions.Text == Properties.MSGSTRUCTINCINDIRECTLYATTACHED)
            {
               return StructLeafFilterMethod.Indirectly;
            }
            return StructLeafFilterMethod.All;
         }
      }

      /// <summary>
      /// Variable to store nodeentry value from dm
      /// </summary>
      private bool nodeEntry = false;

      /// <summary>
      /// Stays false until OK or a double click copies the node entry box. The constructor only
      /// sets the box, not this field.
      /// </summary>
      public bool NodeEntry
      {
         get { return nodeEntry; }
      }


      #endregion

      #region Event Handling
      /// <summary>
      /// this method handles the Tree view after selection events 
      /// </summary>
      /// <param name="sender">instance of treeview</param>
      /// <param name="e">Event args</param>
      private void structureTreeView_AfterSelect(object sender, TreeViewEventArgs e)
      {
         // Tag holds the level id string set by AddRootNodes or AddChildNodes, and Text holds the
         // node id. Both fields are updated whichever one the label shows.
         this.selectedLevel = e.Node.Tag.ToString();
         this.selectedNode = e.Node.Text;

         // Either the only-node box or the node entry box makes the label show the node instead of
         // the level.
         if (this.checkBoxOnlyNode.Checked || this.checkBoxNodeEntry.Checked)
         {
            this.labelSelectedLevel.Text = Properties.TITLESELECTEDNODE + ":";
            this.labelSelectedLevelDisplay.Text = this.selectedNode;
         }

         else
         {
            this.labelSelectedLevel.Text = Properties.TITLESELECTEDLEVEL + ":";
            this.labelSelectedLevelDisplay.Text = this.selectedLevel;
         }

         // While the pane is open it is reloaded, so its node list follows the level of the new
         // selection.
         if (criteriaPanelVisible)
         {
            ShowCriteriaPane(structureTreeView.SelectedNode);
         }
      }

      /// <summary>
      /// This method handles the event occures when clicking ok button
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void buttonOk_Click(object sender, EventArgs e)
      {
         // Read first, whichever selection mode is active.
         this.filterMethod = structureCriteria1.GetFilterMethod();

         // Runs only when ShowCriteriaPane has already filled the list. The list is passed by
         // reference so the criteria control can change or replace it.
         if (selectedNodes.Count > 0)
         {
            structureCriteria1.GetSelectedNodes(ref selectedNodes);
         }

         // In parameter mode the text boxes override the tree selection. Usually one of them is
         // empty, because validation and list-of-values picks clear the other.
         if (checkBoxUseParam.Checked)
         {
            this.selectedLevel = this.textBoxSelectedLevel.Text;
            this.selectedNode = this.textBoxSelectedNode.Text;
         }
         else
         {
            // Without parameter mode, an "&" value carried over from the repeater is not a tree
            // selection, so it is cleared rather than returned as a literal.
            if (selectedLevel != null && selectedLevel.StartsWith("&"))
            {
               selectedLevel = null;
            }

            if (selectedNode != null && selectedNode.StartsWith("&"))
            {
               selectedNode = null;
            }
         }

         considerOnlyTheNode = this.checkBoxOnlyNode.Checked;

         nodeEntry = this.checkBoxNodeEntry.Checked;
         // Example: node "A10" with level "3" gives Level, unless the only-node or node entry box
         // is checked, in which case it gives Node. A node with no level, as with node-only
         // parameter text, gives Node. No node gives Level.
         if (this.selectedNode == "" || this.selectedNode == null )
         {
            repeaterCriteria = StructureRepeaterCriteria.Level;
         }
            // For level only it must be added to criteria even level string is empty.
         else if (selectedLevel != null && selectedLevel.Length > 0)
         {
            if ((this.checkBoxOnlyNode.Checked || this.checkBoxNodeEntry.Checked))
               repeaterCriteria = StructureRepeaterCriteria.Node;
            else
               repeaterCriteria = StructureRepeaterCriteria.Level;
         }
         else
         {
            repeaterCriteria = StructureRepeaterCriteria.Node;
         }

         // Setting DialogResult closes the modal dialog with OK.
         DialogResult = DialogResult.OK;
      }

      /// <summary>
      /// This method handles the event occures when double click on the structure tree nodes
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void structureTreeView_DoubleClick(object sender, EventArgs e)
      {
         // Read before the null check, so a double click with nothing selected updates
         // FilterMethod but leaves the dialog open.
         filterMethod = structureCriteria1.GetFilterMethod();
         if (structureTreeView.SelectedNode == null)
         {
            return;
         }
         // Same reading as in AfterSelect, but taken from the tree's current selection.
         this.selectedLevel = structureTreeView.SelectedNode.Tag.ToString();
         this.selectedNode = structureTreeView.SelectedNode.Text;

         considerOnlyTheNode = this.checkBoxOnlyNode.Checked;

         nodeEntry = this.checkBoxNodeEntry.Checked;


         if (selectedNodes.Count > 0)
         {
            structureCriteria1.GetSelectedNodes(ref selectedNodes);
         }

         // The only-node check below decides the final value: Node when it is checked and Level
         // otherwise. Unlike buttonOk_Click, the node entry box plays no part.
         if (this.selectedNode == "" || this.selectedNode == null)
            repeaterCriteria = StructureRepeaterCriteria.Level;
         else
            repeaterCriteria = StructureRepeaterCriteria.Node;
         if (this.checkBoxOnlyNode.Checked)
         {
            considerOnlyTheNode = true;
            repeaterCriteria = StructureRepeaterCriteria.Node;
         }
         else
         {
            considerOnlyTheNode = false;
            repeaterCriteria = StructureRepeaterCriteria.Level;
         }


         // Closes the dialog just as the OK button does.
         DialogResult = DialogResult.OK;
      }

      /// <summary>
      /// This method handles the event occures when clicking criteria button
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void buttonCriteria_Click(object sender, EventArgs e)
      {
         // hide false means the pane is closed. Opening loads the nodes of the selected level, and
         // closing moves the splitter to full width and hides the panel.
         if (!hide)
         {
            ShowCriteriaPane(structureTreeView.SelectedNode);
            buttonCriteria.Text = "<< " + Properties.MSGCRITERIA;
         }
         else
         {
            this.criteriaPanelVisible = false;
            splitContainer1.SplitterDistance = splitContainer1.Width;
            splitContainer1.Panel2.Hide();
            buttonCriteria.Text =  Properties.MSGCRITERIA + " >>";
         }
         // Flipped after every click, so the button alternates between opening and closing.
         hide = !hide;
      }

      /// <summary>
      /// This method handles the event occures when check box checking or unchecking
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void checkBoxUseParameters_CheckedChanged(object sender, EventArgs e)
      {
         // Only checkBoxUseParam is wired to this handler, so the cast holds.
         if (((CheckBox)sender).Checked)
         {
            // When both boxes hold text, both are cleared, because a parameter selection keeps
            // only one of node or level.
            if ((textBoxSelectedNode.Text != null && textBoxSelectedNode.Text.Length > 0) &&
                (textBoxSelectedLevel.Text != null && textBoxSelectedLevel.Text.Length > 0))
            {
               this.textBoxSelectedLevel.Text = null;
               this.textBoxSelectedNode.Text = null;
            }
            this.EnableParameters();
         }
         else
         {
            // Turning parameters off disables the text boxes and the list-of-values buttons and
            // may re-enable the tree.
            this.DisableParameters();
         }
      }

      /// <summary>
      /// This method handles the event occures when check box only node
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void checkBoxOnlyNode_CheckedChanged(object sender, EventArgs e)
      {
         if (((CheckBox)sender).Checked)
         {

            // The only-node option needs a node. Resetting Checked here re-enters this handler
            // with false, which sets repeaterCriteria to Level.
            if (selectedNode == null || selectedNode == "")
            {
               MessageBox.Show(Properties.MSGSPECIFYNODEVALUE, ReportController.ApplicationName);
               this.checkBoxOnlyNode.Checked = false;
               return;
            }


            // Only-node excludes the criteria pane: it is closed and hide is reset, so a later
            // criteria click would open it again.
            this.buttonCriteria.Enabled = false;
            this.criteriaPanelVisible = false;
            this.splitContainer1.SplitterDistance = splitContainer1.Width;
            this.splitContainer1.Panel2.Hide();
            this.buttonCriteria.Text = Properties.MSGCRITERIA + " >>";
            this.hide = false;

            // The labels belong to the tree tab and are refreshed only in tree mode.
            if (!this.checkBoxUseParam.Checked)
            {
               this.labelSelectedLevel.Text = Properties.TITLESELECTEDNODE + ":";
               this.labelSelectedLevelDisplay.Text = selectedNode;
            }
         }
         else
         {
            // The criteria button returns only in tree mode, because parameter mode keeps it
            // disabled.
            if (!this.checkBoxUseParam.Checked)
               this.buttonCriteria.Enabled = true;
            this.repeaterCriteria = StructureRepeaterCriteria.Level;
            if (!this.checkBoxUseParam.Checked)
            {
               this.labelSelectedLevel.Text = Properties.TITLESELECTEDLEVEL + ":";
               this.labelSelectedLevelDisplay.Text = selectedLevel;
            }
         }
      }

      /// <summary>
      /// This method is for LOV values when clciking brw button(Node)
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void buttonLovNode_Click(object sender, EventArgs e)
      {
         // Opens the list of values for node ids.
         ShowLovDialog(StructureRepeaterCriteria.Node);
      }
      /// <summary>
      /// This method is for LOV values when clicking brw button(Level)
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void buttonLovLevel_Click(object sender, EventArgs e)
      {
         // Opens the list of values for level ids.
         ShowLovDialog(StructureRepeaterCriteria.Level);
      }

      /// <summary>
      /// Event handling method for node parameter textbox validating
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void textBoxSelectedNode_Validating(object sender, System.ComponentModel.CancelEventArgs e)
      {
         // A node value excludes a level value: the level side is cleared and disabled, and
         // only-node becomes available.
         if (textBoxSelectedNode.Text != null && textBoxSelectedNode.Text.Length > 0)
         {
            this.buttonLovLevel.Enabled = false;
            this.textBoxSelectedLevel.Text = null;
            this.textBoxSelectedLevel.Enabled = false;
            this.checkBoxOnlyNode.Enabled = true;
            // Cancelling keeps the focus in the box until a valid "&" parameter name is entered.
            if (!ValidateParameters(textBoxSelectedNode.Text))
            {
               e.Cancel = true;
               return;
            }
         }
         else
         {
            // An empty node box reopens the level box only for structures that have a level id
            // item.
            if (AccountingStructure())
            {
               this.textBoxSelectedLevel.Enabled = true;
               this.buttonLovLevel.Enabled = true;
            }
            else
            {
               this.textBoxSelectedLevel.Enabled = false;
               this.buttonLovLevel.Enabled = false;
            }
         }
      }

      /// <summary>
      /// Event handling method for level parameter textbox validating
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void textBoxSelectedLevel_Validating(object sender, System.ComponentModel.CancelEventArgs e)
      {
         // A level value excludes the node side and the only-node option.
         if (textBoxSelectedLevel.Text != null && textBoxSelectedLevel.Text.Length > 0)
         {
            this.buttonLovNode.Enabled = false;
            this.textBoxSelectedNode.Text = null;
            this.textBoxSelectedNode.Enabled = false;
            // Unchecking raises checkBoxOnlyNode_CheckedChanged, which sets repeaterCriteria to
            // Level.
            this.checkBoxOnlyNode.Checked = false;
            this.checkBoxOnlyNode.Enabled = false;
            if (!ValidateParameters(textBoxSelectedLevel.Text))
            {
               e.Cancel = true;
               return;
            }
         }
         else
         {
            // An empty level box reopens the node side.
            this.buttonLovNode.Enabled = true;
            this.textBoxSelectedNode.Enabled = true;
         }
      }

      /// <summary>
      /// Paint handler of the options panel
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void panelOptions_Paint(object sender, PaintEventArgs e)
      {
      }

      /// <summary>
      /// Event handling for node entry checkbox
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void checkBoxNodeEntry_CheckedChanged(object sender, EventArgs e)
      {
         // Only this box is considered here. Unchecking it shows the level even if the only-node
         // box is still checked.
         if (((CheckBox)sender).Checked)
         {
            this.labelSelectedLevel.Text = Properties.TITLESELECTEDNODE + ":";
            this.labelSelectedLevelDisplay.Text = this.selectedNode;
         }
         else
         {
            this.labelSelectedLevel.Text = Properties.TITLESELECTEDLEVEL + ":";
            this.labelSelectedLevelDisplay.Text = this.selectedLevel;
         }
      }
      #endregion

      /// <summary>
      /// This method retrieve the selected tree using recusrsion
      /// </summary>
      /// <param name="selectedValue">The string value that is to be searched</param>
      /// <param name="parent">The tree node in which the value should be looked for</param>
      /// <returns></returns>
      private TreeNode GetSelectedTreeNode(string selectedValue, TreeNode parent)
      {
         // Depth-first, pre-order search that returns the first match. A null parent starts at the
         // tree's top-level nodes. It matches on Tag when the repeater's own NodeCriteria is Level
         // and on Text otherwise, so the dialog's repeaterCriteria field is not used. Example:
         // Level "2" returns the first node tagged "2" in that order.
         if (parent == null)
         {
            foreach (TreeNode node in structureTreeView.Nodes)
            {
               if (repeater.NodeCriteria == StructureRepeaterCriteria.Level)
               {
                  if (node.Tag.ToString() == selectedValue)
                     return node;
               }
               else
               {
                  if (node.Text == selectedValue)
                     return node;
               }

               // A root's subtree is searched fully before the next root is tried.
               TreeNode foundNode = GetSelectedTreeNode(selectedValue, node);
               if (foundNode != null)
                  return foundNode;
            }
         }
         else
         {
            foreach (TreeNode childNode in parent.Nodes)
            {
               if (repeater.NodeCriteria == StructureRepeaterCriteria.Level)
               {
                  if (childNode.Tag.ToString() == selectedValue)
                     return childNode;
               }
               else
               {
                  if (childNode.Text == selectedValue)
                     return childNode;
               }

               // Descends into each child before moving on to its siblings.
               TreeNode foundNode = GetSelectedTreeNode(selectedValue, childNode);
               if (foundNode != null)
                  return foundNode;
            }
         }
         // No node matched in this subtree.
         return null;
      }

      /// <summary>
      /// This method add root nodes for the tree view
      /// </summary>
      /// <param name="response"></param>
      private void AddRootNodes(XlrStructResponse response)
      {
         // Response entries without a parent id become roots. Each root is also kept in rootNodes
         // so BuildTreeStructure can attach children to it.
         foreach (XlrStructResponseNode tempNode in response.Nodes)
         {
            // IsNullOrEmpty already covers the empty-string case.
            if (string.IsNullOrEmpty(tempNode.ParentNodeId) || tempNode.ParentNodeId.Equals(""))
            {
               rootNode = new TreeNode(tempNode.NodeId);
               rootNodes.Add(rootNode);
               if (!string.IsNullOrEmpty(tempNode.LevelId))
               {
                  rootNode.Tag = tempNode.LevelId;
               }
               else
               {
                  // Roots without a level id count as level "1", so numbered child levels start at
                  // "2".
                  rootNode.Tag = "1";
               }

               structureTreeView.Nodes.Add(rootNode);
            }
         }
      }

      /// <summary>
      /// This method add structure nodes to tree
      /// </summary>
      /// <param name="parentNode"></param>
      /// <param name="response"></param>
      private void AddChildNodes(TreeNode parentNode, XlrStructResponse response)
      {
         // The counter rises on every call, but a child's tag never takes that raised value. When
         // a level id is missing, the counter is reset to the parent's tag plus one, so root "1"
         // gives child "2" and grandchild "3".
         structureLevelId++;
         foreach (XlrStructResponseNode tempNode in response.Nodes)
         {
            // Children are found by comparing ParentNodeId with the parent's Text, which holds its
            // NodeId. The whole response is scanned once for each parent.
            if (!string.IsNullOrEmpty(tempNode.ParentNodeId) && tempNode.ParentNodeId.Equals(parentNode.Text))
            {
               TreeNode node = new TreeNode(tempNode.NodeId);
               parentNode.Nodes.Add(node);

               if (!string.IsNullOrEmpty(tempNode.LevelId))
               {
                  node.Tag = tempNode.LevelId;
               }
               else
               {
                  // int.Parse throws FormatException if the parent's tag, for example a level id
                  // taken from the response, is not a number.
                  structureLevelId = int.Parse(parentNode.Tag.ToString()) + 1;
                  node.Tag = structureLevelId.ToString();
               }
               // Recursion depth follows the depth of the structure.
               AddChildNodes(node, response);
            }

         }
      }

      /// <summary>
      /// This method is to add create the tree structure withe the given input
      /// </summary>
      /// <param name="structureItem"></param>
      /// <param name="structureItemValue"></param>
      /// <param name="response"></param>
      /// <param name="parenttable"></param>
      internal void BuildTreeStructure(string structureItem, string structureItemValue, XlrStructResponse response, List<StructureRequestParent> parenttable)
      {
         // A response passed in by the caller is used as is.
         XlrStructResponse structureResponse = null;
         List<XlrStructRequestParent> requestParentTable = new List<XlrStructRequestParent>();
         structureResponse = response;

         // The parent table is converted to request parents for the StructureController lookups.
         foreach (StructureRequestParent parent in parenttable)
         {
            XlrStructRequestParent requestParent = new XlrStructRequestParent();
            requestParent.ParentDimItemId = parent.ParentDimensionItemId;
            requestParent.ParentValue = parent.ParentValue;
            requestParent.ValueIsParameter = parent.ValueIsParameter;
            requestParentTable.Add(requestParent);
         }
         //If the response is a null referance this is becasue of a optimized call to 
         //Build tree data which does not have a response assigned. So assigned new response here.
         if (structureResponse == null)
         {
            // A stored response is looked up first.
            structureResponse = StructureController.GetResponse(structureItem, structureItemValue, requestParentTable);
         }

         // If there is still no response, the request is rebuilt. Without parameters, the
         // structure is fetched and then looked up again. With parameters, a temporary response is
         // built instead.
         if (structureResponse == null)
         {
            StructureRequest request = StructureUtil.GetAddedStructureRequest(structureItem, structureItemValue, parenttable, BrDesignTemplate.Instance.ReportBook.StructureRequestSet);
            if (!StructureUtil.IsParameterUsed(request))
            {
               StructureController.GetXlrStructureResponse(request);
               structureResponse = StructureController.GetResponse(structureItem, structureItemValue, requestParentTable);
            }
            else
            {
               structureResponse = StructureController.BuildTemporaryResponse(structureItem, structureItemValue, requestParentTable);
            }
         }

         // If the response is found which is most common it will be executed.

         if (structureResponse != null)
         {
            // Roots must exist first, because AddChildNodes is driven from the rootNodes list.
            AddRootNodes(structureResponse);

            foreach (TreeNode node in rootNodes)
            {
               AddChildNodes(node, structureResponse);
            }

            // The repeater's filter method is restored into the criteria control even when no tree
            // node matches the stored value.
            if (repeater.NodeLevelValue != null)
            {
               TreeNode tempNode = GetSelectedTreeNode(repeater.NodeLevelValue, null);
               structureCriteria1.SetFilterMethod(repeater.StructureFilterMethod);

               if (tempNode != null)
               {
                  // Setting SelectedNode raises AfterSelect, which refreshes selectedLevel,
                  // selectedNode and the label from that node.
                  structureTreeView.SelectedNode = tempNode;

                  // Level criteria open the pane at once. hide is flipped so that the next
                  // criteria click closes it.
                  if (repeaterCriteria == StructureRepeaterCriteria.Level)
                  {
                     ShowCriteriaPane(tempNode);
                     buttonCriteria.Text = "<< " + Properties.MSGCRITERIA;
                     hide = !hide;
                  }
               }
            }
         }
      }

      /// <summary>
      /// This method store nodes to the selected notes collection based on the selected level
      /// </summary>
      /// <returns></returns>
      private void AddAllNodesForLevel(TreeNode selectedNode)
      {
         // The list is rebuilt on every call. The level comes from the tree's current selection,
         // and the parameter only serves as a null check. With no node the level stays null, and
         // since every tag is a non-null string, the list ends up empty.
         this.selectedNodes.Clear();
         string level = null;

         if (selectedNode != null)
         {
            level = structureTreeView.SelectedNode.Tag.ToString();
         }

         // Example: root A "1" with children B "2" and C "2", where C has child D "3". Selecting C
         // gives B and C, in depth-first order.
         foreach (TreeNode node in this.structureTreeView.Nodes)
         {
            //If rootnode level is the same level that needs to add all nodes
            //from this level should be added
            if (node.Tag.ToString() == level)
               selectedNodes.Add(node.Text);

            AddNodesByLevel(node, level);
         }
      }

      /// <summary>
      /// This method add the nodes added to the treeview for a specific level to 
      /// arraylist so that they can be used in cawning
      /// </summary>
      /// <param name="rootNode">The node the child nodes which are to be added should be retrieved from</param>
      /// <param name="selectedLevel">The value of the tree view to which the child node should be added</param>
      private void AddNodesByLevel(TreeNode rootNode, string selectedLevel)
      {
         // Keeps descending below matching nodes, so every descendant is checked.
         foreach (TreeNode node in rootNode.Nodes)
         {
            //If node level is the same level that needs to add all nodes
            //from this level should be added
            if (node.Tag.ToString() == selectedLevel)
               selectedNodes.Add(node.Text);

            AddNodesByLevel(node, selectedLevel);
         }
      }

      /// <summary>
      /// This method to show criteria pane.
      /// </summary>
      /// <param name="node"></param>
      private void ShowCriteriaPane(TreeNode node)
      {
         // Every node on the selected level is passed, together with the repeater's saved filter
         // nodes.
         AddAllNodesForLevel(node);
         structureCriteria1.InitiateNodeTalbe(this.selectedNodes, repeater.SelectedFilterNodes);
         // The splitter is set only when the pane opens, so a width the user dragged is kept while
         // it stays open. Example: a width of 500 gives (500/5)*3 = 300.
         if (!this.criteriaPanelVisible)
         {
            this.splitContainer1.SplitterDistance = (panelCenter.Width / 5) * 3;
         }
         this.splitContainer1.Panel2.Show();
         this.criteriaPanelVisible = true;
      }




      /// <summary>
      /// This method to enable parameter fields and related lov buttons
      /// </summary>
      private void EnableParameters()
      {
         // A box with text is enabled, and with both empty both are enabled. An empty box while
         // the other holds text keeps its previous Enabled state.
         if (this.textBoxSelectedNode.Text != null && this.textBoxSelectedNode.Text.Length > 0)
         {
            this.textBoxSelectedNode.Enabled = true;
         }
         if (this.textBoxSelectedLevel.Text != null && textBoxSelectedLevel.Text.Length > 0)
         {
            this.textBoxSelectedLevel.Enabled = true;
         }
         if ((textBoxSelectedNode.Text == null || textBoxSelectedNode.Text == "") &&
             (textBoxSelectedLevel.Text == null || textBoxSelectedLevel.Text == ""))
         {
            this.textBoxSelectedLevel.Enabled = true;
            this.textBoxSelectedNode.Enabled = true;
         }

         this.buttonLovLevel.Enabled = true;
         this.buttonLovNode.Enabled = true;

         // A level parameter is offered only for structures that have a level id item.
         if (!AccountingStructure())
         {
            this.textBoxSelectedLevel.Enabled = false;
            this.buttonLovLevel.Enabled = false;
         }

         // Tree selection and criteria are off while parameters are in use.
         this.splitContainer1.Enabled = false;
         this.buttonCriteria.Enabled = false;
      }

      /// <summary>
      /// This method to disable parameter fields and related lov buttons
      /// </summary>
      private void DisableParameters()
      {
         // All parameter inputs are switched off.
         this.textBoxSelectedLevel.Enabled = false;
         this.textBoxSelectedNode.Enabled = false;
         this.buttonLovLevel.Enabled = false;
         this.buttonLovNode.Enabled = false;

         // When the caller reports a parameter, the tree stays disabled. The criteria button
         // returns only if only-node is unchecked, as the two are exclusive.
         if (!isParameterUsed)
         {
            this.splitContainer1.Enabled = true;
            if (!this.checkBoxOnlyNode.Checked)
            {
               this.buttonCriteria.Enabled = true;
            }
         }
      }

      /// <summary>
      /// This method to show Lov dialog box 
      /// </summary>
      /// <param name="repeaterCriteria">Repeater criteria object to determine whether node/level</param>
      private void ShowLovDialog(StructureRepeaterCriteria repeaterCriteria)
      {
         // The structure type id is the parent of the repeater's dimension field.
         string structureTypeId = ((DimensionItem)repeater.Field).Parent.Id;
         MetaDataItem structureItem = null;
         // Level values come from the level id item and node values from the node id item.
         if (repeaterCriteria == StructureRepeaterCriteria.Level)
         {
            structureItem = BrSystemTemplate.Instance.GetStructureTypeItem(structureTypeId, StructureItemType.LevelId);
         }
         else if (repeaterCriteria == StructureRepeaterCriteria.Node)
         {
            structureItem = BrSystemTemplate.Instance.GetStructureTypeItem(structureTypeId, StructureItemType.NodeId);
         }

         MetaDataItem structureDimensionItem = new DimensionItem(((DimensionItem)structureItem).ItemName, ((DimensionItem)structureItem).ConnectedStructureItem, structureItem.Type, false, true);

         // The list-of-values location must point at the repeater's design row before the dialog
         // opens.
         ReportController.LovLocation.DesignRow = repeater.DesignRow.Id;
         // One list-of-values dialog is reused for the life of this dialog. A click while it is
         // visible does nothing.
         if (lovDialog == null) { lovDialog = new LovDialog(); }
         if (!lovDialog.Visible)
         { 
            lovDialog.Location = this.PointToScreen(this.Location);
            if (structureDimensionItem == null)
            {
               System.Windows.Forms.MessageBox.Show(Properties.MSGSTRUCTNOTEXIST, ReportController.ApplicationName);
               return;
            }
            // The dialog is shown only when SetLovParameters returns true.
            bool parameterUsed = lovDialog.SetLovParameters(structureDimensionItem, ReportOperator.Equal, LovDisplayType.BOTH, ParentValueDisplayMode.None, structureDimensionItem.Type, LovDisplayType.BOTH);
            if (parameterUsed)
            {
               lovDialog.Capture = true;
               // Only the first selected value is used. As in the Validating handlers, picking one
               // side clears and disables the other, and a level pick also clears only-node.
               if (lovDialog.ShowDialog(this) == DialogResult.OK && lovDialog.SelectedValues.Count > 0)
               {
                  if (repeaterCriteria == StructureRepeaterCriteria.Level)
                  {
                     this.buttonLovNode.Enabled = false;
                     this.checkBoxOnlyNode.Enabled = false;
                     this.checkBoxOnlyNode.Checked = false;
                     this.textBoxSelectedNode.Text = null;
                     this.textBoxSelectedNode.Enabled = false;
                     this.textBoxSelectedLevel.Text = lovDialog.SelectedValues[0].ToString();
                     this.selectedLevel = lovDialog.SelectedValues[0].ToString();
                  }
                  else
                  {
                     this.buttonLovLevel.Enabled = false;
                     this.checkBoxOnlyNode.Enabled = true;
                     this.textBoxSelectedLevel.Text = null;
                     this.textBoxSelectedLevel.Enabled = false;
                     this.textBoxSelectedNode.Text = lovDialog.SelectedValues[0].ToString();
                     this.selectedNode = lovDialog.SelectedValues[0].ToString();
                  }
               }
            }
         }
      }

      /// <summary>
      /// This method validates the given parameter
      /// </summary>
      /// <param name="parameterName">Id of the parameter</param>
      /// <returns>true if successful validation, false if fails</returns>
      private bool ValidateParameters(string parameterName)
      {
         // Only names starting with "&" whose remainder is a known parameter pass. For example,
         // "&Year" looks up "Year", while a plain "Year" fails and the message shows the whole
         // text.
         if (parameterName.StartsWith("&"))
         {
            if (BrExecutionContext.ParameterUtil.GetParameterByName(parameterName.Substring(1)) == null)
            {
               MessageBox.Show(string.Format(ExcelReporter.Properties.Resources.MSGCRITERIAPSRPARAMDOESNOTEXIST, parameterName.Substring(1)), ReportController.ApplicationName);
               return false;
            }
         }
         else
         {
            MessageBox.Show(string.Format(ExcelReporter.Properties.Resources.MSGCRITERIAPSRPARAMDOESNOTEXIST, parameterName), ReportController.ApplicationName);
            return false;
         }
         return true;
      }


      /// <summary>
      /// Method to check whether the structure being executed is a Accounting Structure
      /// </summary>
      /// <returns>True if Accounting Structure, False if not</returns>
      private bool AccountingStructure()
      {
         // A structure counts as an accounting structure exactly when its type has a level id
         // item.
         string structureTypeId = ((DimensionItem)repeater.Field).Parent.Id;
         // This is the same lookup ShowLovDialog makes for level values.
         MetaDataItem structureItem = BrSystemTemplate.Instance.GetStructureTypeItem(structureTypeId, StructureItemType.LevelId);
         if (structureItem == null)
            return false;
         return true;
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed</param>
      protected override void Dispose(bool disposing)
      {
         // Disposes designer components before the base form cleans up.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Creates and lays out the controls of the dialog
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StructureNodesDialog));
         this.panelTop = new Panel();
         this.panelOptions = new Panel();
         this.comboBoxIncludeOptions = new ComboBox();
         this.labelIncludeOptions = new Label();
         this.checkBoxOnlyNode = new CheckBox();
         this.panelBottom = new Panel();
         this.buttonCriteria = new Button();
         this.buttonOk = new Button();
         this.buttonCancel = new Button();
         this.tabControlSelection = new TabControl();
         this.tabPageTreeView = new TabPage();
         this.panelCenter = new Panel();
         this.splitContainer1 = new SplitContainer();
         this.structureTreeView = new TreeView();
         this.panelTreeBottom = new Panel();
         this.checkBoxNodeEntry = new CheckBox();
         this.panelTreeTop = new Panel();
         this.labelSelectedLevelDisplay = new Label();
         this.labelSelectedLevel = new Label();
         this.structureCriteria1 = new StructureCriteria();
         this.tabPageParam = new TabPage();
         this.panelTop1 = new Panel();
         this.structureNode = new Label();
         this.groupBoxParameters = new GroupBox();
         this.checkBoxUseParam = new CheckBox();
         this.labelLevel = new Label();
         this.textBoxSelectedLevel = new TextBox();
         this.buttonLovNode = new Button();
         this.buttonLovLevel = new Button();
         this.textBoxSelectedNode = new TextBox();
         this.panelTop.SuspendLayout();
         this.panelOptions.SuspendLayout();
         this.panelBottom.SuspendLayout();
         this.tabControlSelection.SuspendLayout();
         this.tabPageTreeView.SuspendLayout();
         this.panelCenter.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
         this.splitContainer1.Panel1.SuspendLayout();
         this.splitContainer1.Panel2.SuspendLayout();
         this.splitContainer1.SuspendLayout();
         this.panelTreeBottom.SuspendLayout();
         this.panelTreeTop.SuspendLayout();
         this.tabPageParam.SuspendLayout();
         this.panelTop1.SuspendLayout();
         this.groupBoxParameters.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelTop
         // 
         this.panelTop.Controls.Add(this.panelOptions);
         resources.ApplyResources(this.panelTop, "panelTop");
         this.panelTop.Name = "panelTop";
         // 
         // panelOptions
         // 
         this.panelOptions.Controls.Add(this.comboBoxIncludeOptions);
         this.panelOptions.Controls.Add(this.labelIncludeOptions);
         this.panelOptions.Controls.Add(this.checkBoxOnlyNode);
         resources.ApplyResources(this.panelOptions, "panelOptions");
         this.panelOptions.Name = "panelOptions";
         this.panelOptions.Paint += new PaintEventHandler(this.panelOptions_Paint);
         // 
         // comboBoxIncludeOptions
         // 
         this.comboBoxIncludeOptions.DropDownStyle = ComboBoxStyle.DropDownList;
         this.comboBoxIncludeOptions.FormattingEnabled = true;
         this.comboBoxIncludeOptions.Items.AddRange(new object[] {
            resources.GetString("comboBoxIncludeOptions.Items"),
            resources.GetString("comboBoxIncludeOptions.Items1"),
            resources.GetString("comboBoxIncludeOptions.Items2")});
         resources.ApplyResources(this.comboBoxIncludeOptions, "comboBoxIncludeOptions");
         this.comboBoxIncludeOptions.Name = "comboBoxIncludeOptions";
         // 
         // labelIncludeOptions
         // 
         resources.ApplyResources(this.labelIncludeOptions, "labelIncludeOptions");
         this.labelIncludeOptions.Name = "labelIncludeOptions";
         // 
         // checkBoxOnlyNode
         // 
         resources.ApplyResources(this.checkBoxOnlyNode, "checkBoxOnlyNode");
         this.checkBoxOnlyNode.Name = "checkBoxOnlyNode";
         this.checkBoxOnlyNode.UseVisualStyleBackColor = true;
         this.checkBoxOnlyNode.CheckedChanged += new EventHandler(this.checkBoxOnlyNode_CheckedChanged);
         // 
         // panelBottom
         // 
         this.panelBottom.Controls.Add(this.buttonCriteria);
         this.panelBottom.Controls.Add(this.buttonOk);
         this.panelBottom.Controls.Add(this.buttonCancel);
         resources.ApplyResources(this.panelBottom, "panelBottom");
         this.panelBottom.Name = "panelBottom";
         // 
         // buttonCriteria
         // 
         resources.ApplyResources(this.buttonCriteria, "buttonCriteria");
         this.buttonCriteria.Name = "buttonCriteria";
         this.buttonCriteria.UseVisualStyleBackColor = true;
         this.buttonCriteria.Click += new EventHandler(this.buttonCriteria_Click);
         // 
         // buttonOk
         // 
         resources.ApplyResources(this.buttonOk, "buttonOk");
         this.buttonOk.Name = "buttonOk";
         this.buttonOk.UseVisualStyleBackColor = true;
         this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
         // 
         // buttonCancel
         // 
         resources.ApplyResources(this.buttonCancel, "buttonCancel");
         this.buttonCancel.DialogResult = DialogResult.Cancel;
         this.buttonCancel.Name = "buttonCancel";
         this.buttonCancel.UseVisualStyleBackColor = true;
         // 
         // tabControlSelection
         // 
         resources.ApplyResources(this.tabControlSelection, "tabControlSelection");
         this.tabControlSelection.Controls.Add(this.tabPageTreeView);
         this.tabControlSelection.Controls.Add(this.tabPageParam);
         this.tabControlSelection.Name = "tabControlSelection";
         this.tabControlSelection.SelectedIndex = 0;
         // 
         // tabPageTreeView
         // 
         this.tabPageTreeView.Controls.Add(this.panelCenter);
         resources.ApplyResources(this.tabPageTreeView, "tabPageTreeView");
         this.tabPageTreeView.Name = "tabPageTreeView";
         this.tabPageTreeView.UseVisualStyleBackColor = true;
         // 
         // panelCenter
         // 
         this.panelCenter.Controls.Add(this.splitContainer1);
         resources.ApplyResources(this.panelCenter, "panelCenter");
         this.panelCenter.Name = "panelCenter";
         // 
         // splitContainer1
         // 
         this.splitContainer1.BorderStyle = BorderStyle.Fixed3D;
         resources.ApplyResources(this.splitContainer1, "splitContainer1");
         this.splitContainer1.Name = "splitContainer1";
         // 
         // splitContainer1.Panel1
         // 
         this.splitContainer1.Panel1.Controls.Add(this.structureTreeView);
         this.splitContainer1.Panel1.Controls.Add(this.panelTreeBottom);
         this.splitContainer1.Panel1.Controls.Add(this.panelTreeTop);
         // 
         // splitContainer1.Panel2
         // 
         this.splitContainer1.Panel2.Controls.Add(this.structureCriteria1);
         // 
         // structureTreeView
         // 
         this.structureTreeView.BorderStyle = BorderStyle.None;
         resources.ApplyResources(this.structureTreeView, "structureTreeView");
         this.structureTreeView.Name = "structureTreeView";
         this.structureTreeView.AfterSelect += new TreeViewEventHandler(this.structureTreeView_AfterSelect);
         this.structureTreeView.DoubleClick += new EventHandler(this.structureTreeView_DoubleClick);
         // 
         // panelTreeBottom
         // 
         this.panelTreeBottom.Controls.Add(this.checkBoxNodeEntry);
         resources.ApplyResources(this.panelTreeBottom, "panelTreeBottom");
         this.panelTreeBottom.Name = "panelTreeBottom";
         // 
         // checkBoxNodeEntry
         // 
         resources.ApplyResources(this.checkBoxNodeEntry, "checkBoxNodeEntry");
         this.checkBoxNodeEntry.Name = "checkBoxNodeEntry";
         this.checkBoxNodeEntry.UseVisualStyleBackColor = true;
         this.checkBoxNodeEntry.CheckedChanged += new EventHandler(this.checkBoxNodeEntry_CheckedChanged);
         // 
         // panelTreeTop
         // 
         this.panelTreeTop.Controls.Add(this.labelSelectedLevelDisplay);
         this.panelTreeTop.Controls.Add(this.labelSelectedLevel);
         resources.ApplyResources(this.panelTreeTop, "panelTreeTop");
         this.panelTreeTop.Name = "panelTreeTop";
         // 
         // labelSelectedLevelDisplay
         // 
         resources.ApplyResources(this.labelSelectedLevelDisplay, "labelSelectedLevelDisplay");
         this.labelSelectedLevelDisplay.ForeColor = System.Drawing.Color.Green;
         this.labelSelectedLevelDisplay.Name = "labelSelectedLevelDisplay";
         // 
         // labelSelectedLevel
         // 
         resources.ApplyResources(this.labelSelectedLevel, "labelSelectedLevel");
         this.labelSelectedLevel.Name = "labelSelectedLevel";
         // 
         // structureCriteria1
         // 
         resources.ApplyResources(this.structureCriteria1, "structureCriteria1");
         this.structureCriteria1.Name = "structureCriteria1";
         // 
         // tabPageParam
         // 
         this.tabPageParam.Controls.Add(this.panelTop1);
         resources.ApplyResources(this.tabPageParam, "tabPageParam");
         this.tabPageParam.Name = "tabPageParam";
         this.tabPageParam.UseVisualStyleBackColor = true;
         // 
         // panelTop1
         // 
         this.panelTop1.Controls.Add(this.structureNode);
         this.panelTop1.Controls.Add(this.groupBoxParameters);
         resources.ApplyResources(this.panelTop1, "panelTop1");
         this.panelTop1.Name = "panelTop1";
         // 
         // structureNode
         // 
         resources.ApplyResources(this.structureNode, "structureNode");
         this.structureNode.Name = "structureNode";
         // 
         // groupBoxParameters
         // 
         resources.ApplyResources(this.groupBoxParameters, "groupBoxParameters");
         this.groupBoxParameters.Controls.Add(this.checkBoxUseParam);
         this.groupBoxParameters.Controls.Add(this.labelLevel);
         this.groupBoxParameters.Controls.Add(this.textBoxSelectedLevel);
         this.groupBoxParameters.Controls.Add(this.buttonLovNode);
         this.groupBoxParameters.Controls.Add(this.buttonLovLevel);
         this.groupBoxParameters.Controls.Add(this.textBoxSelectedNode);
         this.groupBoxParameters.Name = "groupBoxParameters";
         this.groupBoxParameters.TabStop = false;
         // 
         // checkBoxUseParam
         // 
         resources.ApplyResources(this.checkBoxUseParam, "checkBoxUseParam");
         this.checkBoxUseParam.Name = "checkBoxUseParam";
         this.checkBoxUseParam.UseVisualStyleBackColor = true;
         this.checkBoxUseParam.CheckedChanged += new EventHandler(this.checkBoxUseParameters_CheckedChanged);
         // 
         // labelLevel
         // 
         resources.ApplyResources(this.labelLevel, "labelLevel");
         this.labelLevel.Name = "labelLevel";
         // 
         // textBoxSelectedLevel
         // 
         resources.ApplyResources(this.textBoxSelectedLevel, "textBoxSelectedLevel");
         this.textBoxSelectedLevel.Name = "textBoxSelectedLevel";
         this.textBoxSelectedLevel.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxSelectedLevel_Validating);
         // 
         // buttonLovNode
         // 
         resources.ApplyResources(this.buttonLovNode, "buttonLovNode");
         this.buttonLovNode.Name = "buttonLovNode";
         this.buttonLovNode.UseVisualStyleBackColor = true;
         this.buttonLovNode.Click += new EventHandler(this.buttonLovNode_Click);
         // 
         // buttonLovLevel
         // 
         resources.ApplyResources(this.buttonLovLevel, "buttonLovLevel");
         this.buttonLovLevel.Name = "buttonLovLevel";
         this.buttonLovLevel.UseVisualStyleBackColor = true;
         this.buttonLovLevel.Click += new EventHandler(this.buttonLovLevel_Click);
         // 
         // textBoxSelectedNode
         // 
         resources.ApplyResources(this.textBoxSelectedNode, "textBoxSelectedNode");
         this.textBoxSelectedNode.Name = "textBoxSelectedNode";
         this.textBoxSelectedNode.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxSelectedNode_Validating);
         // 
         // StructureNodesDialog
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(this.tabControlSelection);
         this.Controls.Add(this.panelBottom);
         this.Controls.Add(this.panelTop);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "StructureNodesDialog";
         this.ShowIcon = false;
         this.panelTop.ResumeLayout(false);
         this.panelOptions.ResumeLayout(false);
         this.panelOptions.PerformLayout();
         this.panelBottom.ResumeLayout(false);
         this.tabControlSelection.ResumeLayout(false);
         this.tabPageTreeView.ResumeLayout(false);
         this.panelCenter.ResumeLayout(false);
         this.splitContainer1.Panel1.ResumeLayout(false);
         this.splitContainer1.Panel2.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
         this.splitContainer1.ResumeLayout(false);
         this.panelTreeBottom.ResumeLayout(false);
         this.panelTreeBottom.PerformLayout();
         this.panelTreeTop.ResumeLayout(false);
         this.panelTreeTop.PerformLayout();
         this.tabPageParam.ResumeLayout(false);
         this.panelTop1.ResumeLayout(false);
         this.panelTop1.PerformLayout();
         this.groupBoxParameters.ResumeLayout(false);
         this.groupBoxParameters.PerformLayout();
         this.ResumeLayout(false);
      }

      #endregion
   }
   
}
