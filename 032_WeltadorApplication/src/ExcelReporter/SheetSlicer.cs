using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// The slicer tab of the sheet pane (sheet slicer) and of the book pane (workbook slicer).
    /// The designer turns the slicer on and ticks the items the end user may slice by. The items
    /// offered are the repeated dimension items of the sheet (of all sheets for the workbook) and
    /// those chosen before. SaveGui writes the choice to the sheet or to the report book.
    /// </summary>
    public partial class SheetSlicer : UserControl
    {
        private readonly SlicerMode mode;
        private IReportSheet reportSheet;
        /// <summary>
        /// True once SetSheetSlicerInfo/SetBookSlicerInfo filled the tab, so SaveGui has a target.
        /// </summary>
        private bool loaded;

        public SheetSlicer(SlicerMode mode)
        {
            this.mode = mode;
            InitializeComponent();
            checkedListBoxItems.Enabled = false;
        }

        /// <summary>
        /// Shows the slicer settings of the sheet. A null sheet clears the tab.
        /// </summary>
        public void SetSheetSlicerInfo(IReportSheet sheet)
        {
            reportSheet = sheet;
            loaded = sheet != null;
            if (sheet == null)
            {
                Fill(false, new List<MetaDataItem>(), new List<MetaDataItem>());
                return;
            }
            Fill(sheet.SheetSlicerEnabled, sheet.SlicerItemList, CandidateItems(new[] { sheet }));
        }

        /// <summary>
        /// Shows the slicer settings of the report book.
        /// </summary>
        public void SetBookSlicerInfo()
        {
            reportSheet = null;
            loaded = true;
            var book = BrDesignTemplate.Instance.ReportBook;
            Fill(book.BookSlicerEnabled, book.SlicerItemList, CandidateItems(book.ReportSheets.Cast<IReportSheet>()));
        }

        /// <summary>
        /// Writes the slicer switch and the ticked items back to the sheet or the report book.
        /// </summary>
        public void SaveGui()
        {
            if (!loaded)
                return;

            bool enabled = checkBoxEnableSlicer.Checked;
            List<MetaDataItem> items = checkedListBoxItems.CheckedItems.Cast<SlicerListItem>().Select(i => i.Item).ToList();
            if (mode == SlicerMode.ReportSheet)
            {
                if (reportSheet == null)
                    return;
                reportSheet.SheetSlicerEnabled = enabled;
                reportSheet.SlicerItemList = items;
            }
            else
            {
                var book = BrDesignTemplate.Instance.ReportBook;
                book.BookSlicerEnabled = enabled;
                book.SlicerItemList = items;
            }
        }

        /// <summary>
        /// The dimension items repeated in the design rows and columns of the sheets.
        /// </summary>
        private static List<MetaDataItem> CandidateItems(IEnumerable<IReportSheet> sheets)
        {
            List<MetaDataItem> items = new List<MetaDataItem>();
            foreach (IReportSheet sheet in sheets)
            {
                foreach (IDesignSectionRoot section in new[] { sheet.DesignSectionRows, sheet.DesignSectionColumns })
                {
                    if (section == null)
                        continue;
                    foreach (IDesignSectionRepeater repeater in section.Repeaters)
                    {
                        if (repeater.Field is DimensionItem && !items.Contains(repeater.Field))
                            items.Add(repeater.Field);
                    }
                }
            }
            return items;
        }

        private void Fill(bool enabled, List<MetaDataItem> selected, List<MetaDataItem> candidates)
        {
            checkedListBoxItems.BeginUpdate();
            checkedListBoxItems.Items.Clear();
            foreach (MetaDataItem item in selected.Concat(candidates.Where(c => !selected.Contains(c))))
            {
                checkedListBoxItems.Items.Add(new SlicerListItem(item), selected.Contains(item));
            }
            checkedListBoxItems.EndUpdate();
            checkBoxEnableSlicer.Checked = enabled;
            checkedListBoxItems.Enabled = enabled;
        }

        private void checkBoxEnableSlicer_CheckedChanged(object sender, EventArgs e)
        {
            checkedListBoxItems.Enabled = checkBoxEnableSlicer.Checked;
        }

        /// <summary>
        /// An entry of the item list: shows the item with its dimension.
        /// </summary>
        private class SlicerListItem
        {
            public SlicerListItem(MetaDataItem item)
            {
                Item = item;
            }

            public MetaDataItem Item { get; private set; }

            public override string ToString()
            {
                return Item.Parent != null ? string.Format("{0}-{1}", Item.Parent.ItemName, Item.ItemName) : Item.ItemName;
            }
        }
    }
}
