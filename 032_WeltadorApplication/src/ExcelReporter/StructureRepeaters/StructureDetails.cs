/*
 * Lists one grid row per structure repeater and edits a PendingDetails snapshot in each row's Tag
 * instead of the repeater itself. The grid's button cells open the value list or the node dialog,
 * which change only the snapshot, and ShowDetails then redraws the row's cells from it. On OK the
 * snapshots are copied onto the repeaters, with the default value read from its editable grid
 * cell. Cancel closes the form without touching any repeater. SetDesignRow must be called before
 * the dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.StructureRepeaters;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.ExcelReporter.Lov;

namespace Weltador.Application.ExcelReporter.StructureRepeaters
{
    /// <summary>
    /// Structure details of the structure repeaters of a design row: per repeater the structure
    /// (picked from the structure item's value list), the node or level the repeater starts from
    /// (picked in the structure tree, StructureNodesDialog) and the default value. Changes are kept
    /// in the dialog and written to the repeaters only on OK; DesignRow then returns the design row
    /// with the new details.
    /// </summary>
    public partial class StructureDetails : Form
    {
        /// <summary>
        /// Values of one repeater while the dialog is open.
        /// </summary>
        private class PendingDetails
        {
            public IDesignSectionRepeater Repeater;
            public string StructureValue;
            public StructureRepeaterCriteria NodeCriteria;
            public string NodeLevelValue;
            public string DefaultValue;
            /// <summary>
            /// Set only after the node dialog returned OK, and reset when the structure changes, so
            /// the filter fields below are copied to the repeater only after the tree dialog was
            /// confirmed.
            /// </summary>
            public bool TreeChosen;
            public StructRepeaterFilterMethod FilterMethod;
            public bool ConsiderOnlyTheNode;
            public StructLeafFilterMethod LeafFilterMethod;
            public bool NodeEntry;
            /// <summary>
            /// Node values are stored as strings, converted from the dialog's objects with
            /// Convert.ToString.
            /// </summary>
            public List<string> SelectedNodes = new List<string>();
        }

        private IDesignRow designRow;
        /// <summary>
        /// Created on the first structure click and reused for every later one.
        /// </summary>
        private LovDialog lovDialog;

        public StructureDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the same row given to SetDesignRow; OK updates its repeaters in place.
        /// </summary>
        public IDesignRow DesignRow
        {
            get { return designRow; }
        }

        /// <summary>
        /// Lists the repeaters of the row that repeat a structure.
        /// </summary>
        public void SetDesignRow(IDesignRow row)
        {
            designRow = row;
            // Clearing before the null check means a null row leaves an empty grid.
            dataGridViewStructures.Rows.Clear();
            if (row == null)
            {
                return;
            }
            foreach (IDesignSectionRepeater repeater in row.Repeaters)
            {
                // Repeaters without a structure item get no grid row, so the grid can have fewer
                // rows than the design row has repeaters.
                if (repeater.StructureItem == null)
                {
                    continue;
                }
                // Filter settings are not copied here; TreeChosen starts false, so OK leaves the
                // repeater's existing filter settings unchanged.
                PendingDetails details = new PendingDetails
                {
                    Repeater = repeater,
                    StructureValue = repeater.StructureValue,
                    NodeCriteria = repeater.NodeCriteria,
                    NodeLevelValue = repeater.NodeLevelValue,
                    DefaultValue = repeater.DefaultRepeaterValue
                };
                int index = dataGridViewStructures.Rows.Add();
                // Every other handler finds a row's snapshot by casting this Tag.
                dataGridViewStructures.Rows[index].Tag = details;
                ShowDetails(dataGridViewStructures.Rows[index]);
            }
        }

        private void ShowDetails(DataGridViewRow row)
        {
            PendingDetails details = (PendingDetails)row.Tag;
            // Uses the field's item name when a field is set, otherwise the stored field name.
            row.Cells[ColumnRepeater.Index].Value = details.Repeater.Field != null ? details.Repeater.Field.ItemName : details.Repeater.FieldName;
            row.Cells[ColumnStructure.Index].Value = details.StructureValue;
            row.Cells[ColumnNodeLevel.Index].Value = details.NodeLevelValue;
            row.Cells[ColumnDefault.Index].Value = details.DefaultValue;
        }

        private void dataGridViewStructures_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header arrive with a row index of -1.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewRow row = dataGridViewStructures.Rows[e.RowIndex];
            PendingDetails details = (PendingDetails)row.Tag;
            if (e.ColumnIndex == ColumnStructureLov.Index)
            {
                SelectStructure(details);
            }
            else if (e.ColumnIndex == ColumnNodeLevelSelect.Index)
            {
                SelectNodeOrLevel(details);
            }
            // Redraws the row after any click, even when nothing was chosen.
            ShowDetails(row);
        }

        /// <summary>
        /// A new structure clears the node or level chosen for the old one.
        /// </summary>
        private void SelectStructure(PendingDetails details)
        {
            if (lovDialog == null)
            {
                lovDialog = new LovDialog();
            }
            lovDialog.StartPosition = FormStartPosition.CenterParent;
            // The dialog opens only if SetLovParameters succeeds, and only the first selected
            // value is used.
            if (lovDialog.SetLovParameters(details.Repeater.StructureItem, ReportOperator.Equal, LovDisplayType.Value, ParentValueDisplayMode.DesignTime, details.Repeater.StructureItem.Type, LovDisplayType.Value)
                && lovDialog.ShowDialog(this) == DialogResult.OK && lovDialog.SelectedValues.Count > 0)
            {
                string value = lovDialog.SelectedValues[0].ToString();
                // Choosing the same structure again keeps the node or level already chosen.
                if (value != details.StructureValue)
                {
                    details.StructureValue = value;
                    details.NodeLevelValue = null;
                    details.TreeChosen = false;
                }
            }
        }

        private void SelectNodeOrLevel(PendingDetails details)
        {
            // A node or level needs a structure first; a null or empty value only shows a message.
            if (string.IsNullOrEmpty(details.StructureValue))
            {
                MessageBox.Show(this, Properties.Resources.MSGSTRUCTNOTEXIST, ReportDesigner.ReportController.ApplicationName);
                return;
            }
            // A value starting with "&", such as "&Region", is passed to the dialog as a parameter
            // reference.
            bool isParameterUsed = details.StructureValue.StartsWith("&");
            using (StructureNodesDialog dialog = new StructureNodesDialog(details.StructureValue, isParameterUsed, details.Repeater))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                details.TreeChosen = true;
                details.NodeCriteria = dialog.RepeaterCriteria;
                // Node criteria keep the selected node; any other criteria keep the selected
                // level.
                details.NodeLevelValue = dialog.RepeaterCriteria == StructureRepeaterCriteria.Node ? dialog.SelectedNode : dialog.SelectedLevel;
                details.FilterMethod = dialog.FilterMethod;
                details.ConsiderOnlyTheNode = dialog.ConsiderOnlyTheNode;
                details.LeafFilterMethod = dialog.StructLeafFilterMethod;
                details.NodeEntry = dialog.NodeEntry;
                // The list is replaced on each confirmed choice, not added to.
                details.SelectedNodes.Clear();
                foreach (object node in dialog.SelectedNodes)
                {
                    details.SelectedNodes.Add(Convert.ToString(node));
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Commits a Default cell that is still being edited, so its value is included when
            // read below.
            dataGridViewStructures.EndEdit();
            foreach (DataGridViewRow row in dataGridViewStructures.Rows)
            {
                PendingDetails details = (PendingDetails)row.Tag;
                IDesignSectionRepeater repeater = details.Repeater;
                string defaultValue = Convert.ToString(row.Cells[ColumnDefault.Index].Value);
                // An empty cell becomes null: Convert.ToString turns a null cell value into "",
                // whose length is 0.
                repeater.DefaultRepeaterValue = defaultValue.Length == 0 ? null : defaultValue;
                repeater.StructureValue = details.StructureValue;
                repeater.NodeCriteria = details.NodeCriteria;
                repeater.NodeLevelValue = details.NodeLevelValue;
                // Without a confirmed tree choice, the repeater's filter method, leaf filter, node
                // entry and filter nodes stay as they were.
                if (details.TreeChosen)
                {
                    repeater.StructureFilterMethod = details.FilterMethod;
                    repeater.ConsiderOnlyTheNode = details.ConsiderOnlyTheNode;
                    repeater.StructLeafFilterMethod = details.LeafFilterMethod;
                    repeater.NodeEntry = details.NodeEntry;
                    repeater.SelectedFilterNodes.Clear();
                    repeater.SelectedFilterNodes.AddRange(details.SelectedNodes);
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
