/*
 * Edits whether the current report sheet repeats once per value of a metadata item, in which sort
 * order, and how the generated sheets are named. The grid keeps one row: its first cell holds the
 * item id, its button cell opens a field picker, and its third cell holds the sort order; the item
 * can also be dropped in as an =IFSREPITEM formula. Almost every edit handler calls SaveGui, which
 * writes row 0 and the naming controls into BrStateUtil.CurrentReportSheet. SetRepeaterValues
 * loads a sheet into the controls with disableEvents set, so those saves are skipped. Removing
 * rows ends with a fresh empty row.
 */
using Weltador.Application.Br.Core;

using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.MetaDataModel;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    public partial class SheetRepeaterPane : UserControl
    {
        /// <summary>
        /// Created on each LOV click and set back to null after the dialog closes.
        /// </summary>
        private SelectDisplayFieldDialog selectFieldDialog;
        /// <summary>
        /// Follows the sort combo's selection and the shown sheet's sort order. SaveGui stores this,
        /// not the cell value.
        /// </summary>
        private string sortSelectedItem = Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC;
        /// <summary>
        /// Checked only by SaveGui; other handlers, such as the checkbox one, still make their UI
        /// changes while it is set.
        /// </summary>
        private bool disableEvents = false;
        public SheetRepeaterPane()
        {
            InitializeComponent();
            // The two sort choices are resource strings, and the ascending one is also the default
            // written to the sheet.
            ColumnSort.Items.Clear();
            ColumnSort.Items.Add(Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC);
            ColumnSort.Items.Add(Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERDSC);
            // The grid does not let the user add rows, so this row is the one the pane edits.
            dataGridViewRepeater.Rows.Add();
            dataGridViewRepeater.Rows[0].Cells[2].Value = Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC;
            dataGridViewRepeater.SetDefaultHeaderStyle();
        }

        public void SaveGui()
        {
            if (disableEvents)
                return;
            
            // Does nothing when no sheet is current.
            IReportSheet reportSheet = BrStateUtil.CurrentReportSheet;
            if (reportSheet != null)
            {
                foreach (DataGridViewRow row in dataGridViewRepeater.Rows)
                {
                    // Only row 0 is read. An empty or missing item id turns repeating off and
                    // resets sorting to ascending. Otherwise the id is looked up in the template
                    // and stored together with the tracked sort choice.
                    if (row.Index == 0)
                    {
                        if (row.Cells[0].Value != null && row.Cells[0].Value.ToString() != "")
                        {
                            reportSheet.IsRepeatingSheet = true;
                            MetaDataItem metaItem = BrSystemTemplate.Instance.GetMetaDataItem(row.Cells[0].Value.ToString());
                            reportSheet.RepeatingItem = metaItem;
                            reportSheet.IsOriginalSheet = true;
                            reportSheet.SheetSorting = sortSelectedItem;
                        }
                        else
                        {
                            reportSheet.IsRepeatingSheet = false;
                            reportSheet.RepeatingItem = null;
                            reportSheet.IsOriginalSheet = true;
                            reportSheet.SheetSorting = Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC;
                            reportSheet.IsCustomSheetName = false;
                            reportSheet.SheetNamePrefix = "";
                        }
                    }
                }
                // These run after the loop, so they override the else branch's reset with the
                // current control values. ClearOptions then empties the controls for a
                // non-repeating sheet, which can fire handlers that call SaveGui again.
                reportSheet.IsCustomSheetName = checkBoxCustomSheetName.Checked;
                reportSheet.SheetNamePrefix = textBoxSheetPrefix.Text;
                ShowHideRemovePane(reportSheet.IsRepeatingSheet);
                ClearOptions(!reportSheet.IsRepeatingSheet);
            }
        }

        /// <summary>
        /// Expects a non-null sheet, and a non-null RepeatingItem whenever IsRepeatingSheet is
        /// true.
        /// </summary>
        public void SetRepeaterValues(IReportSheet reportSheet)
        {
            disableEvents = true;

            // For a fixed sheet, the grid and naming panel are disabled, so no repeater can be
            // edited.
            if (reportSheet.IsFixedSheet)
            {
                dataGridViewRepeater.Enabled = false;
                panelBottom.Enabled = false;
            }
            else
            {
                dataGridViewRepeater.Enabled = true;
                panelBottom.Enabled = true;
            }

            if (reportSheet.IsRepeatingSheet)
            {
                dataGridViewRepeater.Rows[0].Cells[0].Value = reportSheet.RepeatingItem.Id;
                dataGridViewRepeater.Rows[0].Cells[2].Value = reportSheet.SheetSorting;
                // The tracked choice must match the cell, since SaveGui stores the field rather
                // than the cell value.
                sortSelectedItem = reportSheet.SheetSorting;
            }
            else
            {
                dataGridViewRepeater.Rows[0].Cells[0].Value = null;
                sortSelectedItem = Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC;
                dataGridViewRepeater.Rows[0].Cells[2].Value = Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC;
            }
            // Setting these fires their handlers; with disableEvents set, only the textbox enable
            // and clear side effects take place, and the save is skipped.
            checkBoxCustomSheetName.Checked = reportSheet.IsCustomSheetName;
            textBoxSheetPrefix.Text = reportSheet.SheetNamePrefix;

            disableEvents = false;
        }

        private void ShowHideRemovePane(bool show)
        {
            // A height of 25 shows the remove-button panel; a height of 0 hides it without
            // changing Visible.
            if (show)
            {
                panelRemove.Height = 25;
            }
            else
            {
                panelRemove.Height = 0;
            }
        }

        private void ClearOptions(bool clear)
        {
            if (clear)
            {
                checkBoxCustomSheetName.Checked = false;
                textBoxSheetPrefix.Clear();
            }
        }

        private void dataGridViewRepeater_DragOver(object sender, DragEventArgs e)
        {
            string formula = null;
            Point point = ((DataGridView)sender).PointToClient(new Point(e.X, e.Y));
            DataGridView.HitTestInfo hit = ((DataGridView)sender).HitTest(point.X, point.Y);

            // Only a drag over the item column of a real row (not the header, RowIndex -1),
            // carrying a recognised non-structure item, shows the copy cursor.
            if (hit.ColumnIndex != 0)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (hit.RowIndex == -1)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            formula = GetDragField((string)e.Data.GetData(DataFormats.Text));

            if (formula == null)
            {
                e.Effect = e.Effect = DragDropEffects.None;
                return;
            }

            if (BrSystemTemplate.Instance.GetMetaDataItem(formula).IsStructureItem())
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = DragDropEffects.Copy;
        }
        private static string GetDragField(string formula)
        {
            if (formula == null)
                return null;

            // The prefix =IFSREPITEM(" is 13 characters, so the name starts at index 13 and ends
            // at the next quote. For =IFSREPITEM("Region",...), ix is 19 and the result is Region.
            if (!formula.StartsWith("=IFSREPITEM(\""))
                return null;

            int ix = formula.IndexOf('"', 13);
            if (ix == -1)
                return null;

            string item = formula.Substring(13, ix - 13);

            // Names unknown to the template are rejected, so callers may dereference the lookup
            // result.
            if (BrSystemTemplate.Instance.GetMetaDataItem(item) == null)
                return null;

            return item;
        }

        private void dataGridViewRepeater_DragDrop(object sender, DragEventArgs e)
        {
            string formula = null;
            Point point = ((DataGridView)sender).PointToClient(new Point(e.X, e.Y));
            DataGridView.HitTestInfo hit = ((DataGridView)sender).HitTest(point.X, point.Y);

            if (hit.ColumnIndex != 0)
                return;

            if (hit.RowIndex == -1)
                return;

            formula = GetDragField((string)e.Data.GetData(DataFormats.Text));

            if (formula == null)
                return;

            // Same checks as DragOver. A passing drop writes the item name into the cell, which
            // fires CellValueChanged and so SaveGui.
            if (BrSystemTemplate.Instance.GetMetaDataItem(formula).IsStructureItem())
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            ((DataGridView)sender).Rows[hit.RowIndex].Cells[hit.ColumnIndex].Value = formula;
        }

        private void dataGridViewRepeater_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks and every column except the button column 1.
            if (e.RowIndex <= -1)
                return;

            if (e.ColumnIndex != 1)
                return;

            if (selectFieldDialog == null)
                selectFieldDialog = new SelectDisplayFieldDialog(new DataSourceFilterStructureItems());

            // Places the dialog at the pane's Location mapped to screen coordinates.
            selectFieldDialog.Location = this.PointToScreen(this.Location);

            if (selectFieldDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Writes only the picked item's id into column 0; the value change triggers
                // SaveGui.
                dataGridViewRepeater.Rows[e.RowIndex].Cells[0].Value = selectFieldDialog.SelectedItem.MetaItem.Id;
            }

            selectFieldDialog = null;
        }

        private void dataGridViewRepeater_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            InsertRowOnDelete();
        }

        /// <summary>
        /// SaveGui runs before the replacement row exists. Setting the new row's sort cell then
        /// fires CellValueChanged, so SaveGui runs again and, with an empty item cell, marks the
        /// sheet non-repeating.
        /// </summary>
        private void InsertRowOnDelete()
        {
            SaveGui();
            dataGridViewRepeater.Rows.Add();
            dataGridViewRepeater.Rows[0].Cells[2].Value = Weltador.Application.ExcelReporter.Properties.Resources.MSGREPEATERSORTODERASC;
        }

        private void dataGridViewRepeater_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            SaveGui();
        }

        private void dataGridViewRepeater_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            SaveGui();
        }

        private void dataGridViewRepeater_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            SaveGui();
        }

        /// <summary>
        /// Unchecking clears the prefix first; that clear fires TextChanged, which also saves,
        /// before this handler saves.
        /// </summary>
        private void checkBoxItemToSheetName_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCustomSheetName.Checked)
            {
                textBoxSheetPrefix.Enabled = true;
            }
            else
            {
                textBoxSheetPrefix.Text = "";
                textBoxSheetPrefix.Enabled = false;
            }
            SaveGui();
        }

        private void textBoxSheetPrefix_TextChanged(object sender, EventArgs e)
        {
            SaveGui();
        }

        private void dataGridViewRepeater_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox cb = e.Control as ComboBox;
            if (cb != null)
            {
                // The grid reuses its editing control, so removing the handler before adding it
                // keeps a single subscription.
                cb.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
                cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
            }
        }

        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stored in the field because the cell's value is committed only when editing ends.
            sortSelectedItem = ((ComboBox)sender).SelectedItem.ToString();
            SaveGui();
        }

        private void dToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Removes the selected rows except the new-row placeholder. Each removal fires
            // RowsRemoved and a save, and an emptied grid gets its blank row back.
            if (dataGridViewRepeater.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dataGridViewRepeater.SelectedRows)
                {
                    if (!row.IsNewRow)
                    {
                        dataGridViewRepeater.Rows.Remove(row);
                    }
                }
                if (dataGridViewRepeater.Rows.Count == 0)
                {
                    InsertRowOnDelete();
                }
            }
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Delete is offered only while a row is selected.
            if(dataGridViewRepeater.SelectedRows.Count > 0)
            {
                dToolStripMenuItem.Enabled = true;
            }
            else
            {
                dToolStripMenuItem.Enabled = false;
            }
        }

        private void buttonRemoveSheetRepeaters_Click(object sender, EventArgs e)
        {
            // Clear empties the grid, so a blank row is inserted, which makes the sheet
            // non-repeating on the save that follows.
            dataGridViewRepeater.Rows.Clear();
            if (dataGridViewRepeater.Rows.Count==0)
            {
                InsertRowOnDelete();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
