using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.ExcelReporter.Lov;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// The criteria tabs of the book, sheet, design row/column and cell panes. Tab 0 holds the
    /// criteria grid (one row per condition: data item id and condition text such as
    /// "= 'A'", "IN 1;2" or "= &amp;PARAM"), tab 1 the advanced criteria (one expression with AND,
    /// OR and parentheses) together with the criteria in effect (the combined criteria of the
    /// book, sheet, row and column). The panes append their own tabs with AddTab, so these take
    /// the indexes from 2 on. The GUI works on the ICriterias handed in by SetCriterias and
    /// writes back to it in SaveGui.
    /// </summary>
    public partial class FilterCriteriaTabs : UserControl
    {
        public delegate void LovClickEventHandler();

        /// <summary>
        /// Raised when the value list of a criteria row is opened, before the dialog is shown, so
        /// the pane can record where the list belongs (ReportController.LovLocation).
        /// </summary>
        public event LovClickEventHandler LovClicked;

        private const int ColumnField = 0;
        private const int ColumnCondition = 1;
        private const int ColumnLov = 2;

        private ICriterias criterias;
        private ICriterias combinedCriterias;
        private bool dirty;
        private bool loading;
        private LovDialog lovDialog;
        private SheetRepeaterPane sheetRepeaterControl;
        private SheetSlicer sheetSlicerControl;

        public FilterCriteriaTabs()
        {
            InitializeComponent();
            this.columnField.ToolTipText = Resources.MSGCRITERIAGRIDFIELDTOOLTIP;
            this.columnCondition.ToolTipText = Resources.MSGCRITERIAGRIDOPERATORTOOLTIP;
            this.columnLov.ToolTipText = Resources.MSGCRITERIAGRIDLOVTOOLTIP;
            this.EnableGui(false);
        }

        #region Properties
        /// <summary>
        /// The tab control; the panes select tabs by index.
        /// </summary>
        public TabControl TabControl
        {
            get { return this.tabControlCriteria; }
        }

        /// <summary>
        /// True when the criteria hold no row and no advanced criteria (after SaveGui).
        /// </summary>
        public bool IsCriteriaEmpty
        {
            get { return this.criterias == null || this.criterias.IsEmpty(); }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Appends a tab showing the control; tabPage returns the new page.
        /// </summary>
        public void AddTab(string text, Control control, ref TabPage tabPage)
        {
            tabPage = new TabPage(text);
            tabPage.Name = "tabPage" + (control.Name ?? string.Empty);
            tabPage.UseVisualStyleBackColor = true;
            control.Dock = DockStyle.Fill;
            tabPage.Controls.Add(control);
            this.tabControlCriteria.TabPages.Add(tabPage);
        }

        /// <summary>
        /// The sheet repeater tab of the sheet pane; it is enabled only while a sheet's criteria
        /// are shown.
        /// </summary>
        public void SetSheetRepeaterControl(SheetRepeaterPane sheetRepeater)
        {
            this.sheetRepeaterControl = sheetRepeater;
        }

        /// <summary>
        /// The sheet slicer tab of the sheet pane; it is enabled only while a sheet's criteria are
        /// shown.
        /// </summary>
        public void SetSheetSlicerControl(SheetSlicer sheetSlicer)
        {
            this.sheetSlicerControl = sheetSlicer;
        }

        /// <summary>
        /// Shows the criteria to edit and the criteria in effect there. With null the tabs are
        /// cleared and locked.
        /// </summary>
        public void SetCriterias(ICriterias criterias, ICriterias combinedCriterias)
        {
            this.loading = true;
            try
            {
                this.criterias = criterias;
                this.combinedCriterias = combinedCriterias;
                this.dataGridViewCriteria.Rows.Clear();
                this.checkBoxAdvanced.Checked = false;
                this.textBoxAdvanced.Text = string.Empty;
                if (criterias != null)
                {
                    foreach (ICriteriaRow row in criterias.Rows)
                    {
                        int index = this.dataGridViewCriteria.Rows.Add();
                        this.dataGridViewCriteria.Rows[index].Cells[ColumnField].Value = row.RawFieldName;
                        this.dataGridViewCriteria.Rows[index].Cells[ColumnCondition].Value = row.RawValue;
                    }
                    this.checkBoxAdvanced.Checked = criterias.UseAdvancedCriteria;
                    this.textBoxAdvanced.Text = criterias.AdvancedCriteria ?? string.Empty;
                }
                this.ShowCombinedCriterias();
                this.dirty = false;
            }
            finally
            {
                this.loading = false;
            }
            this.EnableGui(criterias != null);
        }

        /// <summary>
        /// Clears the tabs; nothing is written back afterwards.
        /// </summary>
        public void ClearGui()
        {
            this.SetCriterias(null, null);
        }

        /// <summary>
        /// Writes the edited rows and the advanced criteria back to the criteria shown. Rows
        /// without a data item are dropped. Nothing is written when nothing was edited.
        /// </summary>
        public void SaveGui()
        {
            this.dataGridViewCriteria.EndEdit();
            if (this.criterias == null || !this.dirty)
            {
                return;
            }
            this.criterias.Rows.Clear();
            foreach (DataGridViewRow gridRow in this.dataGridViewCriteria.Rows)
            {
                if (gridRow.IsNewRow)
                {
                    continue;
                }
                string field = CellText(gridRow.Cells[ColumnField]);
                if (field.Length == 0)
                {
                    continue;
                }
                ICriteriaRow row = CoreUtil.CreateSerializableObject(typeof(ICriteriaRow),
                    new CriteriaRowConstructorArgs(field, CellText(gridRow.Cells[ColumnCondition]))) as ICriteriaRow;
                // A row that does not parse yet is kept as typed; ValidateForms reports it.
                row.ParseSafe();
                this.criterias.Rows.Add(row);
            }
            this.criterias.UseAdvancedCriteria = this.checkBoxAdvanced.Checked;
            this.criterias.AdvancedCriteria = this.textBoxAdvanced.Text;
            this.criterias.NotifyChange();
            this.dirty = false;
            this.ShowCombinedCriterias();
        }

        /// <summary>
        /// Saves and checks the criteria. The first row that has a condition but no data item, or
        /// that does not parse, is selected and reported; invalid advanced criteria are reported
        /// on tab 1.
        /// </summary>
        public bool ValidateForms()
        {
            this.SaveGui();
            if (this.criterias == null)
            {
                return true;
            }
            if (this.criterias.UseAdvancedCriteria)
            {
                if (!this.criterias.NotifyChange())
                {
                    this.tabControlCriteria.SelectedIndex = 1;
                    MessageBox.Show(Resources.MSGINVALIDCRITERIA, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.textBoxAdvanced.Focus();
                    return false;
                }
                return true;
            }
            foreach (DataGridViewRow gridRow in this.dataGridViewCriteria.Rows)
            {
                if (gridRow.IsNewRow)
                {
                    continue;
                }
                string field = CellText(gridRow.Cells[ColumnField]);
                string condition = CellText(gridRow.Cells[ColumnCondition]);
                string message = null;
                if (field.Length == 0)
                {
                    if (condition.Length > 0)
                    {
                        message = Resources.MSGINCOMPLETECRITERIA;
                    }
                }
                else
                {
                    ICriteriaRow row = CoreUtil.CreateSerializableObject(typeof(ICriteriaRow),
                        new CriteriaRowConstructorArgs(field, condition)) as ICriteriaRow;
                    if (!row.ParseSafe())
                    {
                        message = Resources.MSGINVALIDCRITERIA;
                    }
                }
                if (message != null)
                {
                    this.tabControlCriteria.SelectedIndex = 0;
                    this.dataGridViewCriteria.CurrentCell = gridRow.Cells[field.Length == 0 ? ColumnField : ColumnCondition];
                    MessageBox.Show(message + Environment.NewLine + field + " " + condition, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Turns the advanced criteria tab on or off (a basic repeater takes no advanced
        /// criteria); turning it off goes back to the criteria rows.
        /// </summary>
        public void EnableAdvancedCriteria(bool enable)
        {
            if (!enable && this.checkBoxAdvanced.Checked)
            {
                this.checkBoxAdvanced.Checked = false;
            }
            this.checkBoxAdvanced.Enabled = enable && this.criterias != null;
            this.textBoxAdvanced.Enabled = enable && this.criterias != null;
        }

        /// <summary>
        /// Adds a criteria row on the data item and starts editing its condition.
        /// </summary>
        public void AddFilterCriteria(string field)
        {
            if (this.criterias == null || string.IsNullOrEmpty(field))
            {
                return;
            }
            this.tabControlCriteria.SelectedIndex = 0;
            int index = this.dataGridViewCriteria.Rows.Add();
            this.dataGridViewCriteria.Rows[index].Cells[ColumnField].Value = field;
            this.dirty = true;
            this.dataGridViewCriteria.CurrentCell = this.dataGridViewCriteria.Rows[index].Cells[ColumnCondition];
            this.dataGridViewCriteria.BeginEdit(true);
        }

        /// <summary>
        /// Adds a criteria row that filters the parameter's data item on the parameter
        /// ("= &amp;NAME").
        /// </summary>
        public void AddParameterFilterCriteria(ReportParameter param)
        {
            if (this.criterias == null || param == null)
            {
                return;
            }
            string field = param.MetadataItemId ?? param.DimensionItemId ?? param.FactItemId;
            this.tabControlCriteria.SelectedIndex = 0;
            int index = this.dataGridViewCriteria.Rows.Add();
            this.dataGridViewCriteria.Rows[index].Cells[ColumnField].Value = field;
            this.dataGridViewCriteria.Rows[index].Cells[ColumnCondition].Value = " = &" + param.ParameterName;
            this.dirty = true;
            this.SaveGui();
        }

        /// <summary>
        /// Called by Find after it replaced or removed the item (a parameter when isParameter) in
        /// the criteria themselves: the tabs show the criteria again as they are now, so the rows
        /// shown before are not written back over them.
        /// </summary>
        public void ReplaceCriteriaItem(string item, bool isParameter)
        {
            this.SetCriterias(this.criterias, this.combinedCriterias);
        }

        /// <summary>
        /// Moves to the criteria named by the location (an error or search result): the advanced
        /// text at its position, or the grid row (RowNo, else the row of DataItemId).
        /// </summary>
        public void SetFocus(Location location)
        {
            if (location == null || this.criterias == null)
            {
                return;
            }
            if (location.AdvancedCriteria)
            {
                this.tabControlCriteria.SelectedIndex = 1;
                this.textBoxAdvanced.Focus();
                if (location.Position >= 0 && location.Position <= this.textBoxAdvanced.Text.Length)
                {
                    this.textBoxAdvanced.SelectionStart = location.Position;
                }
                return;
            }
            this.tabControlCriteria.SelectedIndex = 0;
            int rowIndex = -1;
            if (location.RowNo >= 0 && location.RowNo < this.dataGridViewCriteria.Rows.Count)
            {
                rowIndex = location.RowNo;
            }
            else if (!string.IsNullOrEmpty(location.DataItemId))
            {
                foreach (DataGridViewRow gridRow in this.dataGridViewCriteria.Rows)
                {
                    if (location.DataItemId.Equals(gridRow.Cells[ColumnField].Value))
                    {
                        rowIndex = gridRow.Index;
                        break;
                    }
                }
            }
            if (rowIndex >= 0)
            {
                this.dataGridViewCriteria.Focus();
                this.dataGridViewCriteria.CurrentCell = this.dataGridViewCriteria.Rows[rowIndex].Cells[ColumnCondition];
            }
        }
        #endregion

        #region Private Methods
        private static string CellText(DataGridViewCell cell)
        {
            return cell.Value == null ? string.Empty : cell.Value.ToString().Trim();
        }

        private void EnableGui(bool enable)
        {
            this.dataGridViewCriteria.Enabled = enable;
            this.toolStripButtonDelete.Enabled = enable;
            this.checkBoxAdvanced.Enabled = enable;
            this.textBoxAdvanced.Enabled = enable;
            if (this.sheetRepeaterControl != null)
            {
                this.sheetRepeaterControl.Enabled = enable;
            }
            if (this.sheetSlicerControl != null)
            {
                this.sheetSlicerControl.Enabled = enable;
            }
        }

        /// <summary>
        /// Shows the criteria in effect (read only); criteria that do not print are left out.
        /// </summary>
        private void ShowCombinedCriterias()
        {
            string text = string.Empty;
            if (this.combinedCriterias != null)
            {
                try
                {
                    text = this.combinedCriterias.ToString();
                }
                catch (Exception)
                {
                    text = string.Empty;
                }
            }
            this.textBoxCombined.Text = text.Trim();
        }

        /// <summary>
        /// Builds the condition text of the values picked in the value list: "= value" for one,
        /// "IN value;value" (culture list separator) for several. Numbers stay bare, other values
        /// are quoted with inner quotes doubled.
        /// </summary>
        internal static string BuildCondition(ArrayList values, Datatype type)
        {
            StringBuilder buf = new StringBuilder(values.Count > 1 ? "IN " : "= ");
            for (int i = 0; i < values.Count; i++)
            {
                if (i > 0)
                {
                    buf.Append(CultureInfo.CurrentCulture.TextInfo.ListSeparator);
                }
                string value = values[i] == null ? string.Empty : values[i].ToString();
                if (type == Datatype.TypeNumber)
                {
                    buf.Append(value);
                }
                else
                {
                    buf.Append("'").Append(value.Replace("'", "''")).Append("'");
                }
            }
            return buf.ToString();
        }

        private void ShowLov(DataGridViewRow row)
        {
            MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(CellText(row.Cells[ColumnField]));
            if (item == null)
            {
                MessageBox.Show(Resources.MSGINCOMPLETECRITERIA, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (this.LovClicked != null)
            {
                this.LovClicked();
            }
            if (this.lovDialog == null)
            {
                this.lovDialog = new LovDialog();
            }
            if (this.lovDialog.Visible)
            {
                return;
            }
            this.lovDialog.StartPosition = FormStartPosition.CenterScreen;
            if (this.lovDialog.SetLovParameters(item, ReportOperator.InSet, LovDisplayType.LOV_IN_MODEL, ParentValueDisplayMode.DesignTime, item.Type, LovDisplayType.Model)
                && this.lovDialog.ShowDialog() == DialogResult.OK
                && this.lovDialog.SelectedValues.Count > 0)
            {
                row.Cells[ColumnCondition].Value = BuildCondition(this.lovDialog.SelectedValues, item.Type);
                this.dirty = true;
            }
        }
        #endregion

        #region Event Handlers
        private void dataGridViewCriteria_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.loading)
            {
                this.dirty = true;
            }
        }

        private void dataGridViewCriteria_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != ColumnLov || this.dataGridViewCriteria.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            this.ShowLov(this.dataGridViewCriteria.Rows[e.RowIndex]);
        }

        private void dataGridViewCriteria_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            this.dirty = true;
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = this.dataGridViewCriteria.CurrentRow;
            if (row != null && !row.IsNewRow)
            {
                this.dataGridViewCriteria.Rows.Remove(row);
                this.dirty = true;
            }
        }

        private void checkBoxAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            this.dataGridViewCriteria.ReadOnly = this.checkBoxAdvanced.Checked;
            if (!this.loading)
            {
                this.dirty = true;
            }
        }

        private void textBoxAdvanced_TextChanged(object sender, EventArgs e)
        {
            if (!this.loading)
            {
                this.dirty = true;
            }
        }

        /// <summary>
        /// The panes follow the selected tab through TabIndexChanged.
        /// </summary>
        private void tabControlCriteria_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnTabIndexChanged(e);
        }
        #endregion
    }
}
