/*
 * A Windows Forms user control that hosts three editing panes for the report design: the book
 * pane, the sheet pane and the grid pane. Most public methods forward a call to one or more of
 * these panes. Excel selection changes arrive in SelectionChange, which turns the selected range
 * into a Location with ParseRange and passes it to SetFocus. SetFocus then shows the matching pane
 * and selects the matching tree item. When SetFocus activates a sheet or cell in Excel itself,
 * mDropCallback stays set for that call, so that SelectionChange ignores the event the call
 * raises.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;

using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Vsto;
using Weltador.Application.ExcelReporter.MetaDataModel;
using Weltador.Application.ExcelReporter.Properties;

using MsExcel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    public partial class ReportDesignPane : UserControl
    {

        /// <summary>
        /// Set to true only around the Select calls in SetFocus, so that SelectionChange returns at
        /// once instead of handling a selection this class made itself. It is public through
        /// DropCallback, so other code can suppress the handler the same way.
        /// </summary>
        private bool mDropCallback = false;
        private MainWorkbook mMainCtrl;

        private IContainer components = null;
        /// <summary>
        /// Layout: splitContainer1.Panel1 holds splitContainer3, whose Panel1 holds the book pane.
        /// splitContainer1.Panel2 holds splitContainer2, whose Panel1 holds the sheet pane and
        /// whose Panel2 holds the grid pane. UpdateControlVisibility collapses panels to choose
        /// which pane shows.
        /// </summary>
        private SplitContainer splitContainer1;
        private ReportBookPane reportBookPane;
        private SplitContainer splitContainer2;
        private ReportSheetPane reportSheetPane;
        private ReportGridPane reportGridPane;
        private SplitContainer splitContainer3;

        public ReportGridPane ReportGridPane
        {
            get { return reportGridPane; }
        }

        public ReportSheetPane ReportSheetPane
        {
            get { return reportSheetPane; }
        }

        public ReportBookPane ReportBookPane
        {
            get { return reportBookPane; }
        }

        /// <summary>
        /// Read by SelectionChange. While it is true, Excel selection events are dropped.
        /// </summary>
        public bool DropCallback
        {
            get { return mDropCallback; }
            set { mDropCallback = value; }
        }

        public ReportDesignPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives the fact maps to all three panes, in the order grid, book, sheet.
        /// </summary>
        public void LoadFactMaps()
        {
            reportGridPane.LoadFactMaps();
            reportBookPane.LoadFactMaps();
            reportSheetPane.LoadFactMaps();
        }

        public void SetSelectedFactMap(String factMapId)
        {
            reportGridPane.SetSelectedFactMap(factMapId);
            reportBookPane.SetSelectedFactMap(factMapId);
            reportSheetPane.SetSelectedFactMap(factMapId);
        }

        /// <summary>
        /// Only the book and grid panes are checked. The book pane goes first, so the grid pane is
        /// not validated once the book pane fails.
        /// </summary>
        public bool ValidateForms()
        {
            if (!reportBookPane.ValidateForms())
            {
                return false;
            }
            if (!reportGridPane.ValidateForms())
            {
                return false;
            }
            return true;
        }


        public bool IsParameterPaneActive()
        {
            return reportBookPane.IsParameterPaneActive();
        }

        /// <summary>
        /// Refills the column and row design combos of the grid pane for the current sheet.
        /// </summary>
        public void RefreshCurrentSheet()
        {
            reportGridPane.RowColumnDesignColumn.FillCombo();
            reportGridPane.RowColumnDesignRow.FillCombo();
        }

        /// <summary>
        /// Any design type other than DesignColumns goes to the row editor. The combo is refilled
        /// before Update is given the design row.
        /// </summary>
        public void SelectDesignRow(IDesignRow designRow)
        {
            if (designRow.DesignType == DesignType.DesignColumns)
            {
                reportGridPane.RowColumnDesignColumn.FillCombo();
                reportGridPane.RowColumnDesignColumn.Update(designRow);
            }
            else
            {
                reportGridPane.RowColumnDesignRow.FillCombo();
                reportGridPane.RowColumnDesignRow.Update(designRow);
            }
        }

        public void DisplayParameters()
        {
            reportBookPane.DisplayParameters();
        }

        public void RefreshParameterCombo()
        {
            reportBookPane.RefreshParameterCombo();
        }

        public void LoadDisplayFields(IDataSourceFilter filter)
        {
            reportGridPane.LoadDisplayFields(filter);
            reportBookPane.LoadDisplayFields(filter);
            reportSheetPane.LoadDisplayFields(filter);
        }

        /// <summary>
        /// Only the sheet and grid panes are told about the new sheet. The book pane is not, since
        /// it is not bound to a sheet here.
        /// </summary>
        public void ActiveSheetChanged(IReportSheet reportSheet)
        {
            reportSheetPane.ActiveSheetChanged(reportSheet);
            reportGridPane.ActiveSheetChanged(reportSheet);
        }

        /// <summary>
        /// Same as ActiveSheetChanged, but the grid pane also gets the location to move to on the
        /// new sheet.
        /// </summary>
        public void ActiveSheetChangedToNewSheetLocation(IReportSheet reportSheet, Location loc)
        {
            reportSheetPane.ActiveSheetChanged(reportSheet);
            reportGridPane.ActiveSheetChangedToNewSheetLocation(reportSheet, loc);
        }

        public void LoadDone()
        {
            reportBookPane.LoadDone();
        }

        /// <summary>
        /// Classifies an Excel range as a Location. The checks run in order: fixed sheet, whole
        /// sheet, full columns, full rows, single cell, then multiple cells. The result is null
        /// when the worksheet is not a report design sheet. It is also null for a selection of
        /// several cells that is neither a pivot selection nor a merged cell that parses.
        /// </summary>
        Location ParseRange(MsExcel.Range roTarget)
        {
            int col, row;
            String addr = roTarget.get_Address(Type.Missing, Type.Missing, MsExcel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
            IDesignRow designRow;

            // The report sheet is found from the Excel worksheet. A worksheet that does not belong
            // to the report book gives null, and no Location is made.
            IReportSheet sheet = BrDesignTemplate.Instance.ReportBook.GetReportSheetByExcelDesignSheet(new ExcelWorksheet(roTarget.Worksheet));
            if (sheet == null)
            {
                return null;
            }
            Location loc = new Location();
            loc.Sheet = sheet;

            // On a fixed sheet every selection, even a single cell, maps to FactMapSheet.
            if (loc.Sheet != null && loc.Sheet.IsFixedSheet)
            {
                loc.Type = LocationType.FactMapSheet;
            }
            else if (roTarget.Rows.Count == roTarget.Worksheet.Rows.Count && roTarget.Columns.Count == roTarget.Worksheet.Columns.Count)
            {
                loc.Type = LocationType.EntireSheet;
            }
            else if (roTarget.Rows.Count == roTarget.Worksheet.Rows.Count)
            {
                // Properties cannot be passed by ref, so the indexes go through locals. For
                // example, selecting all of column C gives a range as tall as the sheet and one
                // column wide, so this branch parses the column span out of the A1 address.
                int start = loc.StartIndex;
                int stop = loc.StopIndex;
                ReportController.ParseColRange(addr, ref start, ref stop);
                loc.StartIndex = start;
                loc.StopIndex = stop;
                designRow = sheet.DesignSectionColumns.FindDesignRowIn(loc.StartIndex, loc.StopIndex);
                if (designRow != null)
                {
                    loc.DesignCol = designRow.Id;
                }
                // The type is DesignColumn even when no design column lies in the range. In
                // that case DesignCol is left unset.
                loc.Type = LocationType.DesignColumn;
            }
            else if (roTarget.Columns.Count == roTarget.Worksheet.Columns.Count)
            {
                // The row counterpart of the column branch: a range as wide as the worksheet is
                // one or more whole rows.
                int start = loc.StartIndex;
                int stop = loc.StopIndex;
                ReportController.ParseRowRange(addr, ref start, ref stop);
                loc.StartIndex = start;
                loc.StopIndex = stop;
                designRow = sheet.DesignSectionRows.FindDesignRowIn(loc.StartIndex, loc.StopIndex);
                if (designRow != null)
                {
                    loc.DesignRow = designRow.Id;
                }
                // As with columns, the type is DesignRow even when no design row lies in the
                // range, and DesignRow is then left unset.
                loc.Type = LocationType.DesignRow;
            }
            else
            {
                if ((roTarget.Rows.Count.Equals(1)) && (roTarget.Columns.Count.Equals(1)))
                {
                    // A value of -1 marks "no cell". SetFocus selects a cell only when both
                    // indexes differ from -1.
                    col = -1;
                    row = -1;

                    if (ReportController.ParseCell(addr, ref col, ref row))
                    {
                        loc.ColIndex = col;
                        loc.RowIndex = row;
                    }
                    else
                    {
                        loc.ColIndex = -1;
                        loc.RowIndex = -1;
                    }

                    // A pivot selection overrides the plain Cell type. The pivot name comes from
                    // the shared state in BrStateUtil, not from the range.
                    if (ReportController.MainCtrl.PivotReportSelected(roTarget))
                    {
                        loc.Type = LocationType.PivotCell;
                        loc.PivotName = BrStateUtil.ActivePivotTableName;
                    }
                    else
                    {
                        loc.Type = LocationType.Cell;
                    }
                }
                else //Multiple Cell Selection
                {
                    if (ReportController.MainCtrl.PivotReportSelected(roTarget))
                    {
                        loc.Type = LocationType.PivotCell;
                        loc.PivotName = BrStateUtil.ActivePivotTableName;
                        // For a multi-cell pivot selection, the top-left cell of the range
                        // (Range.Row and Range.Column) stands for the location.
                        loc.ColIndex = roTarget.Column;
                        loc.RowIndex = roTarget.Row;
                    }
                    else
                    {
                        try
                        {
                            // A merged area is reported by Excel as several cells, so it is
                            // treated as one cell when its address parses to both indexes. Any
                            // exception from Excel or the parser is swallowed, and the method
                            // falls through to the null result.
                            if (roTarget.MergeCells)
                            {
                                col = -1;
                                row = -1;
                                ReportController.ParseCell(addr, ref col, ref row);
                                if (col != -1 && row != -1)
                                {
                                    loc.ColIndex = col;
                                    loc.RowIndex = row;
                                    loc.Type = LocationType.Cell;
                                    return loc;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        
                        // A plain block of several cells has no design meaning here, so no
                        // Location is returned.
                        loc = null;
                    }
                }
            }

            return loc;
        }

        /// <summary>
        /// Sheets are renamed before the panes store their state. The book, sheet and grid panes
        /// are then saved in that order.
        /// </summary>
        public void SaveGui()
        {
            ReportController.RenameSheets();
            reportBookPane.SaveGui();
            reportSheetPane.SaveGui();
            reportGridPane.SaveGui();
        }

        /// <summary>
        /// Both row and column editors of the grid pane get the same controller.
        /// </summary>
        public void SetCtrl(MainWorkbook mainCtrl)
        {
            mMainCtrl = mainCtrl;
            reportGridPane.RowColumnDesignRow.SetCtrl(mainCtrl);
            reportGridPane.RowColumnDesignColumn.SetCtrl(mainCtrl);
        }

        /// <summary>
        /// Moves the UI to a location. If sheetSelection is true, the sheet and cell are activated
        /// in Excel first. Then the right pane is shown and its tree item is selected, and the
        /// location is kept in ReportController.LovLocation. A null location does nothing.
        /// </summary>
        public void SetFocus(Location location, Boolean sheetSelection)
        {
            if (location == null)
            {
                return;
            }

            if (location.Sheet != null & sheetSelection)
            {
                MsExcel.Worksheet excelSheetToSelect = location.Sheet.ExcelDesignSheet.ContextObject as MsExcel.Worksheet;

                // A hidden sheet cannot be selected. The user gets a message, and the method
                // returns before any pane or tree update.
                if (excelSheetToSelect.Visible != MsExcel.XlSheetVisibility.xlSheetVisible)
                {
                    MessageBox.Show(Resources.MSGFOCUSHIDDEN + excelSheetToSelect.Name, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //////	next if not already in line
                if (((MsExcel.Worksheet)ReportController.ActiveSheet) != excelSheetToSelect)
                {
                    //////  saveGuiOnLeave to old if exist 
                    if ((BrStateUtil.CurrentReportSheet != null && !BrStateUtil.ReportInProgress))
                    {
                        SaveGui();
                    }

                    // Selecting the sheet raises Excel's selection event. The flag makes
                    // SelectionChange ignore it, so SetFocus is not called again from inside
                    // itself.
                    mDropCallback = true;
                    excelSheetToSelect.Select(true);
                    mDropCallback = false;

                    ActiveSheetChangedToNewSheetLocation(location.Sheet, location);

                    BrStateUtil.CurrentReportSheet = location.Sheet;
                }

                //////	next select cell if any
                if (location.ColIndex != -1 && location.RowIndex != -1)
                {
                    mDropCallback = true;
                    // Excel's Cells indexer takes the row first and then the column.
                    excelSheetToSelect.Cells[location.RowIndex, location.ColIndex].Select();
                    mDropCallback = false;
                }
            }

            if (location.Sheet != null)
            {
                // The sheet name is shown even when sheetSelection is false.
                ReportController.MainCtrl.SetSheetName(location.Sheet.ExcelDesignSheet.Name);
            }

            //////	next Select tree item
            switch (location.Type)
            {
                case LocationType.Cell:
                case LocationType.ArrayHeader:
                case LocationType.ArrayRecordLine:
                case LocationType.ArrayFamilyLine:
                case LocationType.ArrayElemenet:

                    // Cell-like locations show the book pane when the parameter pane is active.
                    // Otherwise they show the grid pane with the cell selected.
                    if (ReportController.MainCtrl.IsParameterPaneActive())
                    {
                        ReportController.MainCtrl.UpdateGui(true, false, false, false, false);
                    }
                    else
                    {
                        ReportController.MainCtrl.UpdateGui(false, false, true, false, false);
                        reportGridPane.SetCellSelection(location);
                    }
                    break;
                case LocationType.DesignColumn:
                case LocationType.FactMapColumn:
                    ReportController.MainCtrl.UpdateGui(false, false, true, false, false);
                    reportGridPane.SetColSelection(location);
                    break;
                case LocationType.DesignRow:
                case LocationType.FactMapRow:
                    ReportController.MainCtrl.UpdateGui(false, false, true, false, false);
                    reportGridPane.SetRowSelection(location);
                    break;
                // In each case the UpdateGui flag set matches the pane that is then given the
                // location: the first flag goes with the book pane, the second with the sheet pane
                // and the third with the grid pane.
                case LocationType.StdParameterDesign:
                case LocationType.ParameterComboItem:
                case LocationType.Interrow:
                case LocationType.ReportHeading:
                case LocationType.ChartComponent:
                    ReportController.MainCtrl.UpdateGui(true, false, false, false, false);
                    reportBookPane.SetFocus(location);
                    break;
                case LocationType.Sheet:
                case LocationType.FactMapAsSheet:
                case LocationType.FactMapSheet:
                    ReportController.MainCtrl.UpdateGui(false, true, false, false, false);
                    reportSheetPane.SetFocus(location);
                    break;
                case LocationType.EntireSheet:
                    ReportController.MainCtrl.UpdateGui(false, true, false, false, false);
                    reportSheetPane.SetFocus(location);
                    break;
                case LocationType.FactMapColumnRange:
                    ReportController.MainCtrl.UpdateGui(false, false, true, false, false);
                    reportGridPane.SetCellSelection(location);
                    break;
                // These types move no tree selection, but they still reach the LovLocation update
                // below.
                case LocationType.InterRow1:
                case LocationType.InterRow0:
                case LocationType.PivotCell:
                    break;
                default:
                    // A location type not listed here is treated as an error.
                    throw new ReportException();
            }

            // A new Location is built from the focused one and stored.
            ReportController.LovLocation = new Location(location);
        }

        public void SetSheetName(string name)
        {
            reportGridPane.SetSheetName(name);
            reportSheetPane.SetSheetName(name);
        }

        /// <summary>
        /// Handles a change of the Excel selection. It does nothing while mDropCallback is set.
        /// </summary>
        public void SelectionChange(Microsoft.Office.Interop.Excel.Range roTarget)
        {
            if (mDropCallback)
            {
                return;
            }

            Location loc = ParseRange(roTarget);

            IReportSheet sheet = ReportController.GetSheet2(roTarget.Worksheet);
            // A sheet change found here is handled like the one in SetFocus. The old sheet's state
            // is saved, the panes are told, and the sheet becomes current. The range is then
            // stored as the selected target, which UpdateControlVisibility later reads back.
            if (sheet != null && BrStateUtil.CurrentReportSheet != sheet)
            {
                ReportController.MainCtrl.UpdateGui(false, false, true, false, false);

                if ((BrStateUtil.CurrentReportSheet != null && !BrStateUtil.ReportInProgress))
                {
                    SaveGui();
                }

                ActiveSheetChanged(sheet);
                ActiveSheetChangedToNewSheetLocation(sheet, loc);
                BrStateUtil.CurrentReportSheet = sheet;
                ReportController.MainCtrl.SetSelectedTarget(roTarget);
            }

            // sheetSelection is false because Excel already has this selection, so only the panes
            // and tree follow. A null loc from ParseRange makes SetFocus return at once.
            SetFocus(loc, false);
            //////	next Quick check on report book and sheet. The Selected sheet in Excel form is not nececcery the selecetd sheet in Report Book sides.
            BrDesignTemplate.Instance.ValidateQuick(new UiCallback());
        }


        /// Make visible the current tap in Excel form, hide the other ones.
        public void UpdateControlVisibility(Boolean reportBookVisible,
                                            Boolean sheetVisible,
                                            Boolean gridVisible,
                                            Boolean executedReportVisible)
        {
            // The first true flag in the order book, sheet, grid, executed report decides the
            // layout. If all are false, nothing changes. Showing the book opens
            // splitContainer1.Panel1 and splitContainer3.Panel1 and collapses everything else.
            if (reportBookVisible)
            {
                splitContainer1.Panel1Collapsed = false;
                splitContainer1.Panel2Collapsed = true;
                splitContainer2.Panel1Collapsed = true;
                splitContainer2.Panel2Collapsed = true;
                splitContainer3.Panel1Collapsed = false;
                splitContainer3.Panel2Collapsed = true;
                Globals.Ribbons.IFSBARibbon.SetPublish();
                reportBookPane.ShowLoginInfo();
                return;
            }

            // The sheet pane sits in splitContainer1.Panel2 and splitContainer2.Panel1.
            if (sheetVisible)
            {
                splitContainer1.Panel1Collapsed = true;
                splitContainer1.Panel2Collapsed = false;
                splitContainer2.Panel1Collapsed = false;
                splitContainer2.Panel2Collapsed = true;
                splitContainer3.Panel1Collapsed = true;
                splitContainer3.Panel2Collapsed = true;
                reportSheetPane.RefreshTreeView();
                return;
            }

            // The grid pane sits in splitContainer1.Panel2 and splitContainer2.Panel2. Once shown,
            // it moves its tree selection to the last Excel selection stored by SelectionChange.
            if (gridVisible)
            {
                splitContainer1.Panel1Collapsed = true;
                splitContainer1.Panel2Collapsed = false;
                splitContainer2.Panel1Collapsed = true;
                splitContainer2.Panel2Collapsed = false;
                splitContainer3.Panel1Collapsed = true;
                splitContainer3.Panel2Collapsed = true;
                reportGridPane.RefreshTreeView();

                MsExcel.Range selection = ReportController.MainCtrl.GetSelectedTarget();

                if (selection != null)
                {
                    Location loc = null;

                    // A failed parse is ignored, and the grid keeps its selection, as it does when
                    // the stored range gives no Location.
                    try
                    {
                        loc = ParseRange(selection);
                    }
                    catch (Exception)
                    {
                    }

                    if (loc != null)
                    {
                        reportGridPane.SetCellSelection(loc);
                    }
                }
            }
            else if (executedReportVisible)
            {
                // Shows splitContainer3.Panel2; InitializeComponent adds no control to that panel.
                splitContainer1.Panel1Collapsed = false;
                splitContainer1.Panel2Collapsed = true;
                splitContainer2.Panel1Collapsed = true;
                splitContainer2.Panel2Collapsed = true;
                splitContainer3.Panel1Collapsed = true;
                splitContainer3.Panel2Collapsed = false;
            }
        }

        /// <summary>
        /// The criteria item is replaced in all three panes, in the order book, sheet, grid.
        /// </summary>
        public void ReplaceCriteriaItem(String item, Boolean isParameter)
        {
            reportBookPane.ReplaceCriteriaItem(item, isParameter);
            reportSheetPane.ReplaceCriteriaItem(item, isParameter);
            reportGridPane.ReplaceCriteriaItem(item, isParameter);
        }

        public void AddParameterFilterCriteria(ReportParameter param)
        {
            reportBookPane.AddParameterFilterCriteria(param);
        }

        public void AddFilterCriteriaOnBookLevel(string field)
        {
            reportBookPane.AddFilterCriteria(field);
        }

        public void AddFilterCriteriaOnCurrentSheetLevel(string field)
        {
            reportSheetPane.AddFilterCriteria(field);
        }

        /// <summary>
        /// Disposes the component container when called from Dispose, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the nested split-container layout and applies sizes and text from the control's
        /// resources. Layout stays suspended until every container is filled, and each BeginInit
        /// and SuspendLayout is matched by an EndInit and ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportDesignPane));
            this.splitContainer1 = new SplitContainer();
            this.splitContainer3 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.reportBookPane = new ReportBookPane();
            this.reportSheetPane = new ReportSheetPane();
            this.reportGridPane = new ReportGridPane();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this.reportBookPane);
            this.splitContainer3.Panel2Collapsed = true;
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.reportSheetPane);
            this.splitContainer2.Panel2.Controls.Add(this.reportGridPane);
            // 
            // reportBookPane
            // 
            resources.ApplyResources(this.reportBookPane, "reportBookPane");
            this.reportBookPane.Name = "reportBookPane";
            // 
            // reportSheetPane
            // 
            resources.ApplyResources(this.reportSheetPane, "reportSheetPane");
            this.reportSheetPane.Name = "reportSheetPane";
            // 
            // reportGridPane
            // 
            resources.ApplyResources(this.reportGridPane, "reportGridPane");
            this.reportGridPane.Name = "reportGridPane";
            // 
            // ReportDesignPane
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer1);
            this.Name = "ReportDesignPane";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }


}
