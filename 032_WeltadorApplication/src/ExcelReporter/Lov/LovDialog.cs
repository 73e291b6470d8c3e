using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter.Lov
{
    /// <summary>
    /// List-of-values picker. SetLovParameters fetches the values of a metadata item from the
    /// server (LovDataSet, the item's LOV query) and fills the list; without an item the dialog
    /// takes typed values, one per line, checked against the given data type. After
    /// DialogResult.OK, SelectedValues holds the picked values of the item's own column.
    /// </summary>
    public partial class LovDialog : Form
    {
        private ArrayList selectedValues = new ArrayList();
        private ListViewItemComparer listViewValuesComparer = new ListViewItemComparer();
        private MetaDataItem lovItem;
        private Datatype valueType;
        private int valueColumn;

        public LovDialog()
        {
            InitializeComponent();
            listViewValues.ListViewItemSorter = listViewValuesComparer;
        }

        public ArrayList SelectedValues
        {
            get { return selectedValues; }
        }

        /// <summary>
        /// Prepares the dialog for one item. Returns false when the values cannot be fetched (not
        /// logged in, or no LOV definition for the item); the dialog should then not be shown.
        /// Several values can be picked for the multi-value operators (in set, not in, and the
        /// LessOrEqual that multi-value parameters use).
        /// </summary>
        public bool SetLovParameters(MetaDataItem item, ReportOperator reportOperator, LovDisplayType displayType,
            ParentValueDisplayMode parentValueDisplayMode, Datatype type, LovDisplayType defaultDisplayType)
        {
            lovItem = item;
            valueType = type;
            selectedValues.Clear();
            listViewValues.Items.Clear();
            listViewValues.Columns.Clear();
            textBoxManual.Text = "";
            valueColumn = 0;
            bool multi = reportOperator == ReportOperator.InSet || reportOperator == ReportOperator.NotIn || reportOperator == ReportOperator.LessOrEqual;
            listViewValues.MultiSelect = multi;

            bool manual = item == null;
            listViewValues.Visible = !manual;
            textBoxManual.Visible = manual;
            labelManual.Visible = manual;
            textBoxManual.Multiline = multi;
            if (manual)
            {
                this.Text = ReportController.ApplicationName;
                buttonOk.Enabled = true;
                return true;
            }

            this.Text = item.ItemName;
            LovDataSet lovDataSet = new LovDataSet(item);
            if (!lovDataSet.GetLovProperty())
            {
                return false;
            }
            lovDataSet.GetLovValues(lovDataSet.ParentItems);
            FillList(lovDataSet);
            buttonOk.Enabled = false;
            return true;
        }

        /// <summary>
        /// One column per LOV display item; the picked value comes from the column of the item
        /// itself, or the first column when the item is not among the display items.
        /// </summary>
        private void FillList(LovDataSet lovDataSet)
        {
            foreach (object header in lovDataSet.DisplayItems)
            {
                listViewValues.Columns.Add(header == null ? "" : header.ToString());
            }
            int index = lovDataSet.MetaDataItems.IndexOf(lovItem.Id);
            valueColumn = index < 0 ? 0 : index;

            object[,] data = lovDataSet.LovData;
            if (data == null)
            {
                return;
            }
            if (listViewValues.Columns.Count == 0)
            {
                listViewValues.Columns.Add(lovItem.ItemName);
            }
            listViewValues.BeginUpdate();
            for (int row = 0; row < data.GetLength(0); row++)
            {
                string[] texts = new string[Math.Max(1, data.GetLength(1))];
                for (int col = 0; col < data.GetLength(1); col++)
                {
                    texts[col] = data[row, col] == null ? "" : Convert.ToString(data[row, col], CultureInfo.CurrentCulture);
                }
                ListViewItem listItem = new ListViewItem(texts);
                listItem.Tag = data.GetLength(1) > valueColumn ? data[row, valueColumn] : null;
                listViewValues.Items.Add(listItem);
            }
            listViewValues.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            listViewValues.EndUpdate();
        }

        /// <summary>
        /// Typed values: one per line; numbers and dates must parse in the current culture.
        /// </summary>
        private bool ReadManualValues()
        {
            selectedValues.Clear();
            foreach (string line in textBoxManual.Lines)
            {
                string text = line.Trim();
                if (text.Length == 0)
                {
                    continue;
                }
                if (valueType == Datatype.TypeNumber && !ParameterController.ValidateNumber(text))
                {
                    MessageBox.Show(this, string.Format("{0}: {1}", Properties.Resources.MSGCRITERIAPSRNUMBERTYPEMISMATCH, text), ReportController.ApplicationName);
                    return false;
                }
                if (valueType == Datatype.TypeDate && !ParameterController.ValidateDate(text))
                {
                    MessageBox.Show(this, string.Format("{0}: {1}", Properties.Resources.MSGCRITERIAPSRDATETYPEMISMATCH, text), ReportController.ApplicationName);
                    return false;
                }
                selectedValues.Add(text);
            }
            return true;
        }

        private void PrepareSelectedValues()
        {
            selectedValues.Clear();
            foreach (ListViewItem item in listViewValues.SelectedItems)
            {
                selectedValues.Add(item.Tag ?? item.SubItems[0].Text);
            }
        }

        private void listViewValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonOk.Enabled = listViewValues.SelectedItems.Count > 0;
        }

        private void listViewValues_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the current sort column flips the direction; another column starts ascending.
            if (e.Column == listViewValuesComparer.SortColumn)
            {
                listViewValuesComparer.Order = listViewValuesComparer.Order == System.Windows.Forms.SortOrder.Ascending ? System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.Ascending;
            }
            else
            {
                listViewValuesComparer.SortColumn = e.Column;
                listViewValuesComparer.Order = System.Windows.Forms.SortOrder.Ascending;
            }
            listViewValues.Sort();
        }

        private void listViewValues_DoubleClick(object sender, EventArgs e)
        {
            if (listViewValues.SelectedItems.Count > 0)
            {
                PrepareSelectedValues();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (lovItem == null)
            {
                if (!ReadManualValues())
                {
                    return;
                }
            }
            else
            {
                PrepareSelectedValues();
            }
            this.DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
