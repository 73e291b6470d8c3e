using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.ExcelInterface.Vsto;
using Weltador.Application.ExcelReporter.DrillDown;
using Weltador.Application.ExcelReporter.Writeback;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;
using Microsoft.Office.Interop.Excel;
using Weltador.Application.ExcelReporter.Properties;
 

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    /// <summary>
    /// The user control used when a Cell (or a range of cells) is selected in the report 
    /// </summary> 
    internal class Cell : UserControl 
    {
        private int mColIndex = -1;
        private int mRowIndex = -1;
        private TabPage mTabPageDrillDown;
        private TabPage mTabPageWriteBack;
        private TabPage mTabPageZoomIn;
        private TabPage mTabPageCellFormat;
        private bool mDropCallBack = false;
        private Hashtable mLocationType;
        private WriteBackSetup mWriteBackSetup;
        private ZoomInSetup mZoomInSetup;
        private DrillDownSetup mDrillDownSetup;
        private object oMissing = System.Type.Missing;
        private CellValueFormatPane cellValueSetup;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxSelectCell;
        private CommonControls.FilterCriteriaTabs filterCriteriaTabs;

        public Cell()
        {
            InitializeComponent();

            mWriteBackSetup = new WriteBackSetup();
            mWriteBackSetup.Dock = DockStyle.Fill;

            mZoomInSetup = new ZoomInSetup();
            mZoomInSetup.Dock = DockStyle.Fill;

            mDrillDownSetup = new DrillDownSetup();
            mDrillDownSetup.Dock = DockStyle.Fill;

            cellValueSetup = new CellValueFormatPane();
            cellValueSetup.Dock = DockStyle.Fill;

            filterCriteriaTabs.AddTab(Resources.MSGWRITEBACKTABNAME, mWriteBackSetup, ref mTabPageWriteBack);
            filterCriteriaTabs.AddTab(Resources.MSGZOOMINTABNAME, mZoomInSetup, ref mTabPageZoomIn);
            filterCriteriaTabs.AddTab(Resources.MSGDRILLDOWNTABNAME, mDrillDownSetup, ref mTabPageDrillDown);
            filterCriteriaTabs.AddTab(Resources.MSGOPTIONS, cellValueSetup, ref mTabPageCellFormat);

            filterCriteriaTabs.LovClicked += new CommonControls.FilterCriteriaTabs.LovClickEventHandler(filterCriteriaGrid_LovClicked);
        }
        private void filterCriteriaGrid_LovClicked()
        {
            ReportController.LovLocation.Type = LocationType.CellCriteria;
        }

        public void ActiveSheetChanged(IReportSheet reportSheet)
        {
            ClearGui();
            FillCellCombo(reportSheet);
        }
        public void ActiveSheetChangedToNewSheetLocation(IReportSheet reportSheet, Location loc)
        {
            ClearGui();
            SelectCell(loc);
        }
        /// <summary>
        /// Will display all the cells in the sheet in a combo box. 
        /// For easier navigation between header, body, footer areas
        /// mLocationType is a hashtable storing the LocationTypes for each displayed item 
        /// </summary>
        /// <param name="reportSheet"> The report sheet</param>
        private void FillCellCombo(IReportSheet reportSheet)
        {
            mLocationType = new Hashtable();
            List<string> items = reportSheet.ListDisplayItems(mLocationType);
            comboBoxSelectCell.Items.Clear();
            foreach (string item in items)
            {
                comboBoxSelectCell.Items.Add(item);
            }
        }

        public bool ValidateForms()
        {
            if (!filterCriteriaTabs.ValidateForms())
                return false;

            mWriteBackSetup.SaveGui();


            return true;
        }
        /// <summary>
        /// Sets all the tabs to its cleared state
        /// </summary>
        private void ClearGui()
        {
            filterCriteriaTabs.ClearGui();
            mWriteBackSetup.ClearGui();
            mZoomInSetup.Clear();
            mDrillDownSetup.Clear();

        }
        /// <summary>
        /// Saves the selected cell's design attributes
        /// </summary>
        public void SaveGui()
        {
            IReportSheet reportSheet = BrStateUtil.CurrentReportSheet;
            if (reportSheet == null)
                return;

            filterCriteriaTabs.SaveGui();

            mWriteBackSetup.SaveGui();

            mZoomInSetup.SaveGui();

            mDrillDownSetup.SaveGui();

            if (filterCriteriaTabs.IsCriteriaEmpty)
            {
                 reportSheet.DeleteCriteria(mRowIndex, mColIndex);
            }
           
            if (mWriteBackSetup.WriteBackItem != null && mWriteBackSetup.WriteBackItem.IsEmpty)
                reportSheet.DeleteWriteBackItem(mRowIndex, mColIndex);

            if (mWriteBackSetup.WriteBackItem != null && mWriteBackSetup.WriteBackItem != null)
            {
                mWriteBackSetup.WriteBackItem.SwapNumericSignWriteback = cellValueSetup.GetSwapNumericSignWritebackChecked();
                mWriteBackSetup.WriteBackItem.SwapNumericSignReport = cellValueSetup.GetSwapNumericSignChecked();  
            }
           


        }

        /// <summary>
        /// Performs all actios  when a cell is selected
        /// ZoomIn and Drilldowns only availabe for Facts
        /// </summary>
        /// <param name="loc"> The location</param>
        public void SelectCell(Location loc)
        {
            bool hasWriteBackItem = false;
            bool swapNumericSignWriteback = false;
            bool swapNumericSignReport = false;

            if (loc == null)
            {
                return;
            }

            FillCellCombo(loc.Sheet);
            mDropCallBack = true;
            comboBoxSelectCell.Text = ReportController.ToCellName(loc.ColIndex, loc.RowIndex);
            mDropCallBack = false;

            if (mColIndex != loc.ColIndex || mRowIndex != loc.RowIndex)
            {
                if (mColIndex != -1)
                    SaveGui();
            }
            if (loc.ColIndex == -1)
            {
                mColIndex = -1;
                mRowIndex = -1;
                filterCriteriaTabs.SetCriterias(null, null);
                mWriteBackSetup.SetWriteBackItem(null);
            }
            else
            {
                mColIndex = loc.ColIndex;
                mRowIndex = loc.RowIndex;
                ICriterias crit = loc.Sheet.GetCellCriterias(loc.RowIndex, loc.ColIndex);
                loc.AdvancedCriteria = crit.UseAdvancedCriteria;
                loc.Position = 0;
                filterCriteriaTabs.SetCriterias(crit, loc.Sheet.GetCombinedCriterias(loc.RowIndex, loc.ColIndex));
                IWriteBackItem writebackItem = loc.Sheet.GetWriteBackItem(loc.RowIndex, loc.ColIndex, true);
                writebackItem.Refresh();
                mWriteBackSetup.SetWriteBackItem(writebackItem);
                if (writebackItem != null && !string.IsNullOrEmpty(writebackItem.ItemId))
                {
                    hasWriteBackItem = true;
                    swapNumericSignWriteback = writebackItem.SwapNumericSignWriteback;
                    swapNumericSignReport = writebackItem.SwapNumericSignReport;
                }
            }

            if (loc.RowIndex < 1 || loc.ColIndex < 1)
            {
                mZoomInSetup.Clear();
                mDrillDownSetup.Clear();
                EnableTabs(false);
                comboBoxSelectCell.Text = null;

                cellValueSetup.SetRange(false, hasWriteBackItem, swapNumericSignWriteback, swapNumericSignReport, null);
            }
            else
            {
                Range cellRange = ((Worksheet)loc.Sheet.ExcelDesignSheet.ContextObject).Cells[loc.RowIndex, loc.ColIndex] as Range;
                if (cellRange.Formula == null || cellRange.Formula.ToString().Equals(string.Empty))
                    ErrorManager.ClearDisplayItemError(loc);

                MetaDataItem metaItem = loc.Sheet.GetDisplayItem(cellRange.Formula.ToString(), mRowIndex, mColIndex, null);
                if (metaItem != null)
                {
                    ErrorManager.ClearDisplayItemError(loc);
                    if (metaItem is FactItem)
                    {
                        EnableTabs(true);

                        ArrayList dataSetDefinition = GetDataSetDefinition(metaItem, loc.Sheet, loc.RowIndex, loc.ColIndex);

                        FactItem factItem = (FactItem)metaItem;

                        ZoomInDesignItem ZoomInItem = loc.Sheet.ZoomInDesign.GetZoomInDisplayItems(loc.RowIndex, loc.ColIndex, true);
                        if (!factItem.SupportsZoomIn)
                            ZoomInItem.Enabled = false;
                        mZoomInSetup.SetZoomInItems(ZoomInItem, dataSetDefinition, (FactItem)metaItem);

                        DrillDownDesignItem drillItem = loc.Sheet.DrillDownDesign.GetDrillDownDisplayItems(loc.RowIndex, loc.ColIndex, true);
                        if (!factItem.SupportsDrillDown)
                            drillItem.Enabled = false;

                        drillItem.DrillDownFromFactId = metaItem.Parent.Parent.Id;
                        mDrillDownSetup.SetDrillDownItems(drillItem, dataSetDefinition, (FactItem)metaItem);
                    }
                    else
                    {
                        mZoomInSetup.Clear();
                        mDrillDownSetup.Clear();
                        EnableTabs(false);
                    }
                   
                    cellValueSetup.SetRange(true, hasWriteBackItem, swapNumericSignWriteback, swapNumericSignReport, cellRange);
                }
                else
                {
                    mZoomInSetup.Clear();
                    mDrillDownSetup.Clear();
                    EnableTabs(false);
                   
                    cellValueSetup.SetRange(false, hasWriteBackItem, swapNumericSignWriteback, swapNumericSignReport, null);
                }
            }
            switch (loc.Type)
            {
                case LocationType.CellCriteria:
                    if (ReportController.LastControl == LocationType.CellCriteria)
                    {
                        if (ReportController.LastTabIndex >= 0 && ReportController.LastTabIndex <= 5)
                        {
                            filterCriteriaTabs.TabControl.SelectedIndex = ReportController.LastTabIndex;
                        }
                        else
                        {
                            if (loc.AdvancedCriteria)
                            {
                                filterCriteriaTabs.TabControl.SelectedIndex = 1;
                                ReportController.LastTabIndex = 1;
                            }
                            else
                            {
                                filterCriteriaTabs.TabControl.SelectedIndex = 0;
                                ReportController.LastTabIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        if (loc.AdvancedCriteria)
                        {
                            filterCriteriaTabs.TabControl.SelectedIndex = 1;
                            ReportController.LastTabIndex = 1;
                        }
                        else
                        {
                            filterCriteriaTabs.TabControl.SelectedIndex = 0;
                            ReportController.LastTabIndex = 0;
                        }
                    }
                    ReportController.LastControl = LocationType.CellCriteria;
                    break;
                case LocationType.CellWriteBackItem:
                    mWriteBackSetup.SetFocus(loc);
                    filterCriteriaTabs.TabControl.SelectedIndex = 2;
                    break;
                case LocationType.CellZoomIn:
                    if (mTabPageZoomIn.Enabled)
                        filterCriteriaTabs.TabControl.SelectedIndex = 3;
                    break;
                case LocationType.CellDrillDown:
                    if (mTabPageDrillDown.Enabled)
                        filterCriteriaTabs.TabControl.SelectedIndex = 4;
                    break;
                case LocationType.CellOptions:
                    filterCriteriaTabs.TabControl.SelectedIndex = 5;
                    break;

            }
        }
        /// <summary>
        /// Returns all metadetaitems in the cells sited in the same row and column (header and footer).
        /// </summary>
        /// <param name="factItem"> The point cell</param>
        /// <param name="reportSheet">The report sheet</param>
        /// <param name="row">The row index</param>
        /// <param name="col">The column index</param>
        /// <returns></returns>
        private ArrayList GetDataSetDefinition(MetaDataItem factItem, IReportSheet reportSheet, int row, int col)
        {
            ArrayList dataSetDefinition = new ArrayList();

            IDesignRow rowDef = reportSheet.DesignSectionRows.FindDesignRowIn(row, row);

            if (rowDef != null)
            {
                for (int i = rowDef.FirstLine; i <= rowDef.LastLine; i++)
                {
                    Microsoft.Office.Interop.Excel.Range r = (Microsoft.Office.Interop.Excel.Range)((Microsoft.Office.Interop.Excel.Worksheet)reportSheet.ExcelDesignSheet.ContextObject).Rows.get_Item(i, oMissing);
                    Microsoft.Office.Interop.Excel.Range q = ((Microsoft.Office.Interop.Excel.Application)((Microsoft.Office.Interop.Excel.Worksheet)reportSheet.ExcelDesignSheet.ContextObject).Application).Intersect(r.EntireRow, ((Microsoft.Office.Interop.Excel.Worksheet)reportSheet.ExcelDesignSheet.ContextObject).UsedRange, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);
                    if (q != null)
                    {
                        foreach (Microsoft.Office.Interop.Excel.Range c in q.Cells)
                        {
                            MetaDataItem mi = reportSheet.GetDisplayItem(c.Formula.ToString(), mRowIndex, mColIndex, new ExcelRange(c));
                            if (mi != null && !dataSetDefinition.Contains(mi.Id))
                            {
                                if (mi is FactItem)
                                {
                                    if (factItem.Parent.Parent == mi.Parent.Parent)
                                        dataSetDefinition.Add(mi.Id);
                                }
                                else
                                    dataSetDefinition.Add(mi.Id);
                            }
                        }
                    }
                }

            }

            IDesignRow colDef = reportSheet.DesignSectionColumns.FindDesignRowIn(col, col);
            if (colDef != null)
            {
                for (int i = colDef.FirstLine; i <= colDef.LastLine; i++)
                {
                    Microsoft.Office.Interop.Excel.Range c = (Microsoft.Office.Interop.Excel.Range)((Microsoft.Office.Interop.Excel.Worksheet)reportSheet.ExcelDesignSheet.ContextObject).Columns.get_Item(i, oMissing);
                    Microsoft.Office.Interop.Excel.Range q = ((Microsoft.Office.Interop.Excel.Application)((Microsoft.Office.Interop.Excel.Worksheet)reportSheet.ExcelDesignSheet.ContextObject).Application).Intersect(c.EntireColumn, ((Microsoft.Office.Interop.Excel.Worksheet)reportSheet.ExcelDesignSheet.ContextObject).UsedRange, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);
                    if (q != null)
                    {
                        foreach (Microsoft.Office.Interop.Excel.Range cellCol in q.Cells)
                        {
                            MetaDataItem mi = reportSheet.GetDisplayItem(cellCol.Formula.ToString(), mRowIndex, mColIndex, new ExcelRange(cellCol));
                            if (mi != null && !dataSetDefinition.Contains(mi.Id))
                            {
                                if (mi is FactItem)
                                {
                                    if (factItem.Parent.Parent == mi.Parent.Parent)
                                        dataSetDefinition.Add(mi.Id);
                                }
                                else
                                    dataSetDefinition.Add(mi.Id);
                            }
                        }
                    }
                }
            }

            return dataSetDefinition;
        }
        /// <summary>
        /// Select a cell using the combo box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxSelectCell_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mDropCallBack)
                return;

            int index = comboBoxSelectCell.SelectedIndex;
            if (index == -1)
                return;

            string item = (string)comboBoxSelectCell.Items[index];
            Location loc = new Location();
            loc.Sheet = BrStateUtil.CurrentReportSheet;

            loc.Type = (LocationType)mLocationType[item];
           
            int colIndex = loc.ColIndex;
            int rowIndex = loc.RowIndex;
            ReportController.ParseCell(item, ref colIndex, ref rowIndex);
            loc.ColIndex = colIndex;
            loc.RowIndex = rowIndex;

            ReportController.SetFocus(loc);
        }
        private void EnableTabs(bool option)
        {
            mTabPageZoomIn.Enabled = option;
            mTabPageDrillDown.Enabled = option;
        }
        /// <summary>
        /// Adds the item to the criteria tab. 
        /// Used when an ColumnValues or DisplayItem is dropped into the Criteria or CriteriaItem tab.
        /// </summary>
        /// <param name="item">The ColumnValues or DisplayItem</param>
        public void ReplaceCriteriaItem(string item, bool isParameter)
        {
            filterCriteriaTabs.ReplaceCriteriaItem(item, isParameter);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cell));
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxSelectCell = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.filterCriteriaTabs = new CommonControls.FilterCriteriaTabs();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBoxSelectCell);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // comboBoxSelectCell
            // 
            resources.ApplyResources(this.comboBoxSelectCell, "comboBoxSelectCell");
            this.comboBoxSelectCell.FormattingEnabled = true;
            this.comboBoxSelectCell.Name = "comboBoxSelectCell";
            this.comboBoxSelectCell.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectCell_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.filterCriteriaTabs);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // filterCriteriaTabs
            // 
            resources.ApplyResources(this.filterCriteriaTabs, "filterCriteriaTabs");
            this.filterCriteriaTabs.Name = "filterCriteriaTabs";
            // 
            // Cell
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "Cell";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
