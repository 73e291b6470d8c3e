using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.ExcelReporter.StructureRepeaters
{
    /// <summary>
    /// Criteria of a structure repeater on a level: the level's nodes, of which the checked ones
    /// are included in or excluded from the repeater (or no filter at all).
    /// </summary>
    public partial class StructureCriteria : UserControl
    {
        public StructureCriteria()
        {
            InitializeComponent();
            radioButtonAll.Checked = true;
        }

        /// <summary>
        /// Fills the list with the nodes of the level; the nodes the repeater filters on are
        /// checked.
        /// </summary>
        public void InitiateNodeTalbe(ArrayList levelNodes, List<string> selectedFilterNodes)
        {
            checkedListBoxNodes.BeginUpdate();
            checkedListBoxNodes.Items.Clear();
            foreach (object node in levelNodes)
            {
                string nodeText = node == null ? string.Empty : node.ToString();
                checkedListBoxNodes.Items.Add(nodeText, selectedFilterNodes != null && selectedFilterNodes.Contains(nodeText));
            }
            checkedListBoxNodes.EndUpdate();
        }

        /// <summary>Replaces the nodes in selectedNodes with the checked ones.</summary>
        public void GetSelectedNodes(ref ArrayList selectedNodes)
        {
            selectedNodes.Clear();
            foreach (object node in checkedListBoxNodes.CheckedItems)
            {
                selectedNodes.Add(node.ToString());
            }
        }

        /// <summary>Include or exclude the checked nodes; Na when the repeater takes all nodes.</summary>
        public StructRepeaterFilterMethod GetFilterMethod()
        {
            if (radioButtonInclude.Checked)
            {
                return StructRepeaterFilterMethod.Include;
            }
            if (radioButtonExclude.Checked)
            {
                return StructRepeaterFilterMethod.Exclude;
            }
            return StructRepeaterFilterMethod.Na;
        }

        public void SetFilterMethod(StructRepeaterFilterMethod filterMethod)
        {
            radioButtonInclude.Checked = filterMethod == StructRepeaterFilterMethod.Include;
            radioButtonExclude.Checked = filterMethod == StructRepeaterFilterMethod.Exclude;
            radioButtonAll.Checked = filterMethod != StructRepeaterFilterMethod.Include && filterMethod != StructRepeaterFilterMethod.Exclude;
        }

        private void radioButtonAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // With no filter the node list has no meaning.
            checkedListBoxNodes.Enabled = !radioButtonAll.Checked;
        }
    }
}
