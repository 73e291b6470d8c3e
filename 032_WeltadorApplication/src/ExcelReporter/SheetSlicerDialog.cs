using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// The end user's slicer of an executed sheet: one tab per slicer item of the workbook and of
    /// the sheet, listing the values the last run found. Apply keeps the checked values and runs
    /// the report again from its cached result, showing only the rows of those values.
    /// </summary>
    public partial class SheetSlicerDialog : Form
    {
        /// <summary>What a tab slices: an item, its values and where the selection is kept.</summary>
        private sealed class SlicerTab
        {
            public MetaDataItem Item;
            public List<object> Values;
            public Dictionary<MetaDataItem, List<object>> Selection;
            public CheckedListBox ValueList;
        }

        private readonly IReportSheet reportSheet;
        private readonly List<SlicerTab> slicerTabs = new List<SlicerTab>();

        public SheetSlicerDialog(IReportSheet reportSheet)
        {
            InitializeComponent();
            this.reportSheet = reportSheet;
            this.Text = this.Text + " - " + reportSheet.SheetName;
            var reportBook = BrDesignTemplate.Instance.ReportBook;
            if (reportBook.BookSlicerEnabled)
            {
                foreach (MetaDataItem item in reportBook.SlicerItemList)
                {
                    AddSlicerTab(item, BrExecutionTemplate.Instance.BookSlicerValues, BrExecutionTemplate.Instance.BookSlicerSelectedValues);
                }
            }
            if (reportSheet.SheetSlicerEnabled)
            {
                foreach (MetaDataItem item in reportSheet.SlicerItemList)
                {
                    AddSlicerTab(item, reportSheet.SheetSlicerValues, reportSheet.SheetSlicerSelectedValues);
                }
            }
            buttonApply.Enabled = slicerTabs.Count > 0;
        }

        private void AddSlicerTab(MetaDataItem item, Dictionary<MetaDataItem, List<object>> values, Dictionary<MetaDataItem, List<object>> selection)
        {
            SlicerTab slicerTab = new SlicerTab
            {
                Item = item,
                Values = values.ContainsKey(item) ? values[item] : new List<object>(),
                Selection = selection,
                ValueList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true }
            };
            foreach (object value in slicerTab.Values)
            {
                // Without a selection every value is shown.
                bool selected = !selection.ContainsKey(item) || selection[item].Contains(value);
                slicerTab.ValueList.Items.Add(value, selected);
            }
            TabPage tabPage = new TabPage(item.ItemName);
            tabPage.Controls.Add(slicerTab.ValueList);
            tabControlItems.TabPages.Add(tabPage);
            slicerTabs.Add(slicerTab);
        }

        /// <summary>
        /// Keeps the checked values of every item; an item with all values checked is not sliced.
        /// </summary>
        public void SaveSelection()
        {
            foreach (SlicerTab slicerTab in slicerTabs)
            {
                if (slicerTab.ValueList.CheckedItems.Count == slicerTab.ValueList.Items.Count)
                {
                    slicerTab.Selection.Remove(slicerTab.Item);
                    continue;
                }
                List<object> selectedValues = new List<object>();
                foreach (object value in slicerTab.ValueList.CheckedItems)
                {
                    selectedValues.Add(value);
                }
                slicerTab.Selection[slicerTab.Item] = selectedValues;
            }
        }

        private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (tabControlItems.SelectedIndex < 0)
            {
                return;
            }
            CheckedListBox valueList = slicerTabs[tabControlItems.SelectedIndex].ValueList;
            for (int index = 0; index < valueList.Items.Count; index++)
            {
                valueList.SetItemChecked(index, checkBoxSelectAll.Checked);
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            SaveSelection();
            // The report runs again from its cached result with the new selection.
            BrStateUtil.AutoExcutionAfterSlicerSelection = true;
            try
            {
                if (ReportController.MainCtrl.PrepareReportExecution())
                    ReportController.ExecuteReportFromClient(true);
            }
            finally
            {
                ReportController.MainCtrl.FinalizeReportExecution();
            }
        }
    }
}
