/*
 * Connects the report workbook's Excel events, task panes and right-click menus to the report
 * controller. It covers startup actions, switching between the design sheets and the executed
 * sheets, running a report, and keeping the design model in step with the user's cell edits. The
 * selection handler stores the selected range in selectedTarget, and the right-click menu logic
 * and every copy, paste, grouping and design row handler read that range afterwards. Clicks on
 * Excel's built-in insert and delete items only record an EditType; MainWorkbook_SheetChange then
 * reads it, moves the design lines by the changed count and resets it to Default. Mode switches
 * call SwapSheets before BrSystemTemplate.Instance.Mode is changed, because the swap and the chart
 * redraw take their direction from the mode being left. A report run is bracketed by
 * PrepareReportExecution and FinalizeReportExecution, which turn Excel's screen updating, events
 * and calculation off and back on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Core;
using System.Text.RegularExpressions;
using Microsoft.Office.Tools.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using System.Text;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Vsto;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Elredor.Feature;
using Weltador.Application.Br.Core.ExecutionModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin;
using Weltador.Application.ExcelReporter.ServerAccess;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Microsoft.Office.Tools;
using System.ComponentModel;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.ExcelReporter.Writeback;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.Properties;

namespace Weltador.Application.ExcelReporter
{
    [StartupObject(0)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public sealed partial class MainWorkbook : Microsoft.Office.Tools.Excel.WorkbookBase
    {
        #region Properties
        /// <summary>
        /// Property StartPaneControl
        /// </summary>
        /// 
        internal StartPane StartPaneControl
        {
            get { return this.startPane; }
            set { this.startPane = value; }
        }

        /// <summary>
        /// Property ActionPaneControl
        /// </summary>
        /// 
        internal ActionsPane ActionPaneControl
        {
            get { return this.actionsPane; }
            set { this.actionsPane = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Forwards to the actions pane, like the other small pass-through methods here, so other
        /// classes reach the panes without touching the private fields.
        /// </summary>
        public void SetSheetName(string name)
        {
            this.actionsPane.SetSheetName(name);
        }

        public bool IsParameterPaneActive()
        {
            return this.actionsPane.IsParameterPaneActive();
        }

        /// <summary>
        /// Passes both arguments unchanged to the actions pane, which decides from RefreshType what
        /// to reload; ShowDesignerPane calls the same method with false and RefreshType.All when no
        /// data is loaded yet.
        /// </summary>
        public void ShowDisplayFieldsFromReport(bool refresh, RefreshType refreshWhat)
        {
            this.actionsPane.ShowDisplayFieldsFromReport(refresh, refreshWhat);
        }

        /// <summary>
        /// The actions pane and the start pane each have their own Execute button, so a caller that
        /// wants both in step has to call this method and SetStartPaneExecuteButton.
        /// </summary>
        public void SetActionPaneExecuteButton(bool enable)
        {
            this.actionsPane.SetExecuteBookButton(enable);
        }

        public void SetStartPaneExecuteButton(bool enable)
        {
            this.startPane.SetExecuteBookButton(enable);
        }

        /// <summary>
        /// CanFocus is used as the test for whether the pane is currently shown. A focusable pane
        /// is cleared; otherwise the pane is shown and Excel's document action task pane setting is
        /// switched on as well, because other handlers here set that setting to false.
        /// </summary>
        public void ToggleActionsPaneVisibility()
        {
            if (this.ActionsPane.CanFocus)
            {
                this.ActionsPane.Clear();
            }
            else
            {
                this.ActionsPane.Show();
                ReportController.Application.DisplayDocumentActionTaskPane = true;
            }
         
        }

        /// <summary>
        /// Same as the showing branch of ToggleActionsPaneVisibility, but it never hides anything:
        /// a pane that can already take focus is left as it is.
        /// </summary>
        public void SetActionsPaneVisible()
        {
            if (!this.ActionsPane.CanFocus)            
            {
                this.ActionsPane.Show();
                ReportController.Application.DisplayDocumentActionTaskPane = true;
            }            
        }

        #endregion

        #region Template logger

        /// <summary>
        /// Runs the post-load steps in a fixed order. Validation and an optional re-run come first,
        /// then a report ordered through OpenedTemplateId, then the write-back import. When the
        /// submitted workbook fails the sheet check, the method stops there, so no re-save,
        /// design-mode switch, function evaluation or highlighter setup happens for that book.
        /// </summary>
        private void DoPostWorkbookStartupActions()
        {
            ValidateReportOnLoad();

            // The report is run again through the same handler the Execute button on the actions
            // pane uses, with the pane itself as the sender.
            if (ReportController.ReExecuteCurrentReport)
            {
                this.actionsPane_ExecuteClick(this.actionsPane);
            }

            if (ReportController.IsReportMode && !string.IsNullOrEmpty(ReportController.OpenedTemplateId))
            {
                // A workbook opened by Order Report: the report is run with the parameters the user gives.
                // It opens in execute mode (its executed sheets shown, the design hidden), so it is
                // switched to design mode and runs as from there.
                ChangeToDesign();
                ReportController.OrderReportFromClient(ReportController.OpenedTemplateId, ReportController.ReportLoaderOperationsObject);
            }

            // A false return means the submitted workbook did not match and has already been
            // closed; nothing after this point runs.
            if (!ReplaceWriteBackData())
            {
                return;
            }
            ReSaveReportToDatabase();
            LoadReportInDesignMode();

            // A report whose data is cached but not yet rendered keeps Excel's document action
            // task pane closed.
            if (BrStateUtil.DsrdCached && !BrStateUtil.ReportRendered)
            {
                ReportController.Application.DisplayDocumentActionTaskPane = false;
            }

            ReportController.EvaluateWeltadorFunction();
            DesignElementsHighlighter.LoadSettings();
        }

     

        /// <summary>
        /// Shows the write-back transactions window with Excel's main window as its owner. The
        /// NativeWindow only wraps Excel's handle for the Show call and releases it at the end, so
        /// the wrapper never outlives the call. A closed modeless form is disposed, which is why a
        /// null or disposed instance is replaced by a new one before showing.
        /// </summary>
        private void LoadWbTransactionWindow()
        {
            NativeWindow myWindow = new NativeWindow();
            myWindow.AssignHandle(
                new IntPtr(ReportController.Application.Hwnd));

            if (this.wbTansWindow == null || this.wbTansWindow.IsDisposed)
            {
                wbTansWindow = new Writeback.WritebackTransactions();
            }
            if (!this.wbTansWindow.Visible)
            {
                this.wbTansWindow.Show(myWindow);
            }

            myWindow.ReleaseHandle();
        }

        /// <summary>
        /// Acts only when the add-in asks for design mode, and clears that request first so it
        /// applies once. A user with design access is switched to design mode; anyone else lands on
        /// the first visible sheet instead.
        /// </summary>
        private void LoadReportInDesignMode()
        {
            if (ReportController.LoadReportInDesignMode)
            {
                AddInManager.SetConnectionAddInProperty(AddInProperties.LoadReportInDesignMode, false);
                if (ServerAccessor.Instance.AccessDesignReport)
                {
                    this.startPane.ChangeToDesignMode();
                }
                else
                {
                    BrSystemTemplate.Instance.ExcelApplication.ActivateFirstVisibleSheet();
                }
            }
        }

        /// <summary>
        /// A republish request and a re-save request each swap the sheets before the report is
        /// written back, then hand the controller's error string to the add-in. If both template
        /// ids are set, both steps run, one after the other.
        /// </summary>
        private void ReSaveReportToDatabase()
        {
            if (!string.IsNullOrEmpty(ReportController.RePublishTemplateId))
            {
                SwapSheets();
                ReportAdmin.ReSaveReportToDatabase(OperationMode.Republish);
                AddInManager.SetConnectionAddInProperty(AddInProperties.ErrorString, ReportController.ErrorString);
            }
            if (!string.IsNullOrEmpty(ReportController.ReSaveTemplateId))
            {
                SwapSheets();
                ReportAdmin.ReSaveReportToDatabase(OperationMode.ReSave);
                AddInManager.SetConnectionAddInProperty(AddInProperties.ErrorString, ReportController.ErrorString);
            }
        }

        /// <summary>
        /// Copies write-back data from the workbook named by ExternalBook into this report. The
        /// wait cursor is shown during the check and the copy, and the earlier cursor comes back on
        /// both paths. On a sheet mismatch the user gets an error, the submitted workbook is closed
        /// without saving and false is returned, which stops DoPostWorkbookStartupActions. Without
        /// an external book name nothing happens and the result is true.
        /// </summary>
        private bool ReplaceWriteBackData()
        {
            if (!string.IsNullOrEmpty(ReportController.ExternalBook))
            {
                Excel.XlMousePointer previousCursor = ReportController.Application.Cursor;
                Application.Cursor = Excel.XlMousePointer.xlWait;
                Excel.Workbook submittedData = Application.Workbooks[ReportController.ExternalBook];
                // The check uses the sheet selection mode and the selected sheet list held by the
                // controller; ReplaceWriteBackData receives the same two values, plus whether only
                // write-back cells are copied.
                if (!ReportController.ValidateWorkbooks(submittedData, ReportController.SheetSelection, ReportController.SelectedSheets))
                {
                    MessageBox.Show(Resources.MSGWORKSHEETMISMATCH, ReportController.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Application.Cursor = previousCursor;
                    submittedData.Close(false, false, missing);
                    ReportBook.ExecWb.ReleaseComObject();
                    return false;
                }
                else
                {
                    ReportController.ReplaceWriteBackData(submittedData, ReportController.SheetSelection, ReportController.SelectedSheets, ReportController.IsCopyWritebackCellsOnly);
                    this.Application.Cursor = previousCursor;
                }
            }
            return true;
        }

        /// <summary>
        /// Validates only when the add-in asks for it: all data is loaded and the design validated,
        /// then the add-in is told whether any error was found. An exception from loading or
        /// validating also counts as errors found, so the flag is never left unset after a failed
        /// attempt.
        /// </summary>
        private static void ValidateReportOnLoad()
        {
            if (ReportController.ValidateOnLoad)
            {
                try
                {
                    ReportController.LoadData(true, RefreshType.All);
                    BrDesignTemplate.Instance.Validate(new UiCallback());
                    if (ErrorManager.ErrorCount > 0)
                    {
                        AddInManager.SetConnectionAddInProperty(AddInProperties.ErrorsFound, true);
                    }
                    else
                    {
                        AddInManager.SetConnectionAddInProperty(AddInProperties.ErrorsFound, false);
                    }
                }
                catch (Exception)
                {
                    AddInManager.SetConnectionAddInProperty(AddInProperties.ErrorsFound, true);
                }
            }
        }

        /// <summary>
        /// Creates the progress window and the owner wrapper around Excel's window that ExportToPdf
        /// later advances and releases. The conditions mirror those in ThisWorkbook_WindowActivate,
        /// which calls ExportToPdf under them, so this method has to run first with the same state.
        /// Progress is only shown when the VIEW_PDF property is absent, because
        /// IsPreviewerAvailable returns true whenever it exists.
        /// </summary>
        internal void CheckPdfConversionIsPossible()
        {
            if (ReportBook.ShowWithPdf)
            {
                if (BrStateUtil.DsrdCached && !this.IsPreviewerAvailable())
                {
                    // With cached data the progress window appears only when the report has
                    // neither been rendered nor rendered through bars yet.
                    if (!BrStateUtil.ReportRendered && !BrStateUtil.RenderedThroughBars)
                    {
                        this.xlMain = new NativeWindow();
                        this.xlMain.AssignHandle(new IntPtr(this.Application.Hwnd));

                        this.progress = new Progress();
                        this.progress.Show(this.xlMain);
                        // Increment starts at 25 here; ExportToPdf sets it to 25 again before the
                        // export and to 50 after it.
                        this.progress.Increment = 25;
                    }
                }
                else if (BrStateUtil.ReportRendered && !IsPreviewerAvailable())
                {
                    this.xlMain = new NativeWindow();
                    xlMain.AssignHandle(new IntPtr(this.Application.Hwnd));

                    this.progress = new Progress();
                    this.progress.Show(xlMain);
                    this.progress.Increment = 25;
                }
            }
        }

        #endregion

        #region Events

        #region Excel

        private void MainWorkbook_SheetPivotTableUpdate(object sh, Excel.PivotTable target)
        {
            string activePivotTableName = BrStateUtil.ActivePivotTableName;
        }

        /// <summary>
        /// Leaving this workbook removes its items from Excel's shared context menus, so other open
        /// workbooks show Excel's plain menus; ThisWorkbook_ActivateEvent adds them back through
        /// AddContextMenus.
        /// </summary>
        private void MainWorkbook_Deactivate()
        {
            ResetDesignMenus();
        }

        /// <summary>
        /// Runs after MainWorkbook_SheetDeactivate and checks the sheet name and pivot names it
        /// recorded. Nothing happens while DisableCallbacks is set, as during SwapSheets renaming
        /// and hiding sheets.
        /// </summary>
        private void MainWorkbook_SheetActivate(object sheet)
        {
            if (ReportController.DisableCallbacks)
            {
                return;
            }
            // Slicer visibility on the ribbon follows the sheet that is now active.
            Globals.Ribbons.IFSBARibbon.UpdateSlicerVisibility();

            // In design mode the ribbon's highlight options follow the report sheet of the
            // activated worksheet; chart sheets are not looked at.
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design && sheet is Excel.Worksheet)
            {
                IReportSheet reportSheet = ReportBook.GetReportSheet(((Excel.Worksheet)sheet).Name);
                Globals.Ribbons.IFSBARibbon.ControlHighlightOptionsStates(reportSheet);
            }

            // Only a worksheet deactivation leaves a name here; after leaving a chart sheet the
            // name is empty and the check is skipped.
            if (deActivatedWorkSheetName != String.Empty)
            {
                try
                {
                    // Looking the left sheet up by name fails when it no longer exists, such as
                    // after the user deleted it; the catch then removes that sheet's recorded
                    // pivot tables from the book's pivot collection. When the sheet still exists,
                    // the write-back transactions window opened for a cell on it is closed.
                    Excel.Worksheet deActivatedWorkSheet = (Excel.Worksheet)this.Worksheets[deActivatedWorkSheetName];
                    if (this.wbTansWindow != null)
                    {
                        this.wbTansWindow.Close();
                    }
                }
                catch (Exception)
                {
                    foreach (string pivotTableName in deletedPivots)
                    {
                        ReportBook.PivotCollection.Remove(pivotTableName);
                    }
                }
            }
            // Iterates over a copy so explanation sheets can be removed from the list inside the
            // loop. Reading Name on a sheet that is gone throws ExcelException, which marks the
            // explanation sheet as stale and drops it.
            foreach (ExplanationSheet explanationSheet in BrExecutionTemplate.Instance.ExplanationSheets.ToArray())
            {
                try
                {
                    string name = explanationSheet.ExcelSheet.Name;
                }
                catch (ExcelException)
                {
                    BrExecutionTemplate.Instance.ExplanationSheets.Remove(explanationSheet);
                }
            }
        }

        /// <summary>
        /// Closing is cancelled whenever the write-back data fails validation, so the workbook
        /// stays open for the user to correct it.
        /// </summary>
        private void MainWorkbook_BeforeClose(ref bool cancel)
        {
            cancel = !WritebackController.Instance.ValidateBeforeSave(false);
        }

        /// <summary>
        /// Records what MainWorkbook_SheetActivate needs to tell whether the sheet just left was
        /// deleted: the worksheet name or the chart sheet name, and the names of its pivot tables.
        /// All three are reset first, so values from an earlier switch never carry over.
        /// </summary>
        private void MainWorkbook_SheetDeactivate(object sheet)
        {
            if (ReportController.DisableCallbacks)
            {
                return;
            }

            deActivatedWorkSheetName = string.Empty;
            deActivatedChartSheetName = string.Empty;
            deletedPivots.Clear();
            if (sheet is Excel.Worksheet)
            {
                deActivatedWorkSheetName = ((Excel.Worksheet)sheet).Name;

                // The pivot names are taken now because once the sheet is deleted it can no longer
                // be read, and SheetActivate then only has these names to remove from the pivot
                // collection.
                foreach (Excel.PivotTable pivotTable in ((Excel.Worksheet)sheet).PivotTables(oMissing))
                {
                    deletedPivots.Add(pivotTable.Name);
                }
            }
            else
            {
                deActivatedChartSheetName = ((Excel.Chart)sheet).Name;
            }
        }

        /// <summary>
        /// Protects the sheet held in firstSheet: deleting it from the sheet tab menu shows a
        /// message, and cancelDefault = true stops Excel's own delete. Any other sheet is deleted
        /// normally. The second format argument supplies the line break used in the message text.
        /// </summary>
        private void commandSheetDelete_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            if ((Excel.Worksheet)this.ActiveSheet == firstSheet)
            {
                MessageBox.Show(String.Format(Resources.MSGPREVENTSHEETDELETE, firstSheet.Name, "\n"),
                    ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                cancelDefault = true;
            }
        }

        /// <summary>
        /// Follows the delete item of the worksheet menu bar and records an EditType for
        /// MainWorkbook_SheetChange, which acts on it after Excel has deleted the cells. From Excel
        /// 2007 on, a click whose control parent has Id 1 returns without recording anything.
        /// </summary>
        private void commandMenuDelete_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            ExcelApplicationVersion version = BrSystemTemplate.Instance.ExcelApplication.GetExcelApplicationVersion();
            if (ReportController.IsAfterExcel2007(version) && (ctrl.Parent.Id == 1))
            {
                return;
            }

            if ((selectedTarget.Columns.Count <= selectedTarget.Worksheet.Columns.Count) && (selectedTarget.Rows.Count <= selectedTarget.Worksheet.Rows.Count))
            {
                ReportController.SetOperation(EditType.DeleteCells);
            }
            else if (selectedTarget.Columns.Count.Equals(selectedTarget.Worksheet.Columns.Count))
            {
                ReportController.SetOperation(EditType.DeleteRows);
            }
            else if (selectedTarget.Rows.Count.Equals(selectedTarget.Worksheet.Rows.Count))
            {
                ReportController.SetOperation(EditType.DeleteColumns);
            }
            // cancelDefault stays false, so Excel carries out its own delete after this handler
            // has recorded the operation.
            cancelDefault = false;
        }

        /// <summary>
        /// Each insert and delete handler only records the EditType and lets Excel run its command.
        /// The design is updated afterwards in MainWorkbook_SheetChange, which reads the recorded
        /// operation and resets it to Default.
        /// </summary>
        private void commandBarButtonDeleteColumn_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            ReportController.SetOperation(EditType.DeleteColumns);
            cancelDefault = false;
        }

        /// <summary>
        /// Recorded as DeleteRows, so the change handler passes the row count as a negative number
        /// to InsertDeleteExcelLines.
        /// </summary>
        private void commandBarButtonDeleteRow_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            ReportController.SetOperation(EditType.DeleteRows);
            cancelDefault = false;
        }

        /// <summary>
        /// In report mode, a worksheet holding pivot tables refuses cell deletion with an error
        /// message and cancels Excel's delete. In every other case the deletion is recorded for the
        /// change handler and Excel goes ahead.
        /// </summary>
        private void commandBarButtonDeleteCell_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            if ((BrSystemTemplate.Instance.Mode == ReportMode.Report) && (ActiveSheet is Excel.Worksheet))
            {
                if (((Excel.Worksheet)this.ActiveSheet).PivotTables(oMissing).Count > 0)
                {
                    MessageBox.Show(string.Format(Resources.MSGPREVENTENDUSERMODEDELETEPIVOT,
                        ((Excel.Worksheet)this.ActiveSheet).Name), ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cancelDefault = true;
                    return;
                }
            }
            ReportController.SetOperation(EditType.DeleteCells);
            cancelDefault = false;
        }

        /// <summary>
        /// Recorded as InsertColumns; the change handler then shifts the design columns from the
        /// selection's first column by the number of columns selected.
        /// </summary>
        private void commandBarButtonInsertColumn_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            ReportController.SetOperation(EditType.InsertColumns);
            cancelDefault = false;
        }

        /// <summary>
        /// Recorded as InsertRows; the change handler then shifts the design rows from the
        /// selection's first row by the number of rows selected.
        /// </summary>
        private void commandBarButtonInsertRow_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            ReportController.SetOperation(EditType.InsertRows);
            cancelDefault = false;
        }

        /// <summary>
        /// Prepares Excel for executing the report. Returns false if the writeback data fails validation
        /// or if setting up the application state fails.
        /// </summary>
        /// 
        public bool PrepareReportExecution()
        {
            // Stays true unless setting up Excel throws; a failed write-back validation returns
            // false directly, before anything is changed.
            bool executionStatus = true;

            if (!WritebackController.Instance.ValidateBeforeSave(false))
            {
                return false;
            }

            // Sheets of dynamic structures are restored from their backups before the run.
            BrExecutionTemplate.Instance.RestoreFromBackedUpSheetForDynamicStructures();
            // DsrdCached survives only when it was already set and the run comes from the
            // automatic execution after a slicer selection; every other run clears it. Example:
            // cached and auto-executed keeps true, cached but started from the button gives false.
            if (BrStateUtil.DsrdCached && BrStateUtil.AutoExcutionAfterSlicerSelection)
            {
                BrStateUtil.DsrdCached = true;
            }
            else
            {
                BrStateUtil.DsrdCached = false;
            }
            try
            {
                // The cursor is kept on the controller so FinalizeReportExecution can put it back.
                // Screen updating, events and calculation are switched off for the run and
                // switched on again there.
                ReportController.PreviousCursor = ReportController.Application.Cursor;
                ReportController.Application.Cursor = Excel.XlMousePointer.xlWait;
                ReportController.DesignPane.SaveGui();
                ReportController.Application.ScreenUpdating = false;
                ReportController.Application.EnableEvents = false;
                ReportController.Application.Calculation = Excel.XlCalculation.xlCalculationManual;
                ReportController.EnableCalculation(false);
                // While ReportInProgress is set, the sheet change and selection handlers skip
                // their design-mode branches, so cells written by the run do not touch the design
                // model.
                BrStateUtil.ReportInProgress = true;
                // The execution logger is started here and ended in FinalizeReportExecution.
                ExecutionLogger.Start();
            }
            catch (Exception ex)
            {
                // A failure part way leaves some of the settings above changed; it is reported and
                // turned into a false return, and the caller is expected to still call
                // FinalizeReportExecution.
                ErrorManager.Report(ex);
                executionStatus = false;
            }
            return executionStatus;
        }

        /// <summary>
        /// Set up excelSheet for next time Report is executed.
        /// </summary>
        /// 

        public void FinalizeReportExecution()
        {
            // Undoes PrepareReportExecution: the controller's calculation is enabled before
            // Excel's calculation mode goes back to automatic, then screen updating, events and
            // the saved cursor return and the in-progress flag is cleared.
            ReportController.EnableCalculation(true);
            ReportController.Application.Calculation = Excel.XlCalculation.xlCalculationAutomatic;
            ReportController.Application.ScreenUpdating = true;
            ReportController.Application.EnableEvents = true;
            ReportController.Application.Cursor = ReportController.PreviousCursor;
            BrStateUtil.ReportInProgress = false;
            ExecutionLogger.End();
        }

        private void commandBarButtonInsertCell_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            // Recorded as InsertCells; the change handler moves design lines only when whole rows
            // or whole columns were inserted.
            ReportController.SetOperation(EditType.InsertCells);
            cancelDefault = false;
        }


        /// <summary>
        /// Follows the Excel 2013 insert control, which the same id registers on both the row and
        /// the column menu. The name of the control's parent menu decides whether rows or columns
        /// are recorded.
        /// </summary>
        private void commandBarButtonInsertRowCol_Click(Office.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            if (Ctrl.Parent.Name.ToString().Equals("Row"))
            {
                ReportController.SetOperation(EditType.InsertRows);
            }
            else
            {
                ReportController.SetOperation(EditType.InsertColumns);
            }
            CancelDefault = false;
        }

        /// <summary>
        /// Turns the selected rows into a new design row. The selection's A1 address is parsed into
        /// a start and an end row through the ref arguments, and both are passed to the row
        /// repeater control of the grid pane.
        /// </summary>
        private void commandBarButtonCreateDesignRow_Click(Office.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            int valueStart = -1;
            int valueEnd = -1;
            string range = selectedTarget.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

            ReportController.ParseRowRange(range, ref valueStart, ref valueEnd);

            actionsPane.ReportDesignPane.ReportGridPane.RowColumnDesignRow.CreateDesignRowColumn(valueStart, valueEnd);
        }

        /// <summary>
        /// Column counterpart of commandBarButtonCreateDesignRow_Click: the address is parsed as a
        /// column range and handed to the column repeater control.
        /// </summary>
        private void commandBarButtonCreateDesignColumn_Click(Office.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            int valueStart = -1;
            int valueEnd = -1;
            string range = selectedTarget.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

            ReportController.ParseColRange(range, ref valueStart, ref valueEnd);

            actionsPane.ReportDesignPane.ReportGridPane.RowColumnDesignColumn.CreateDesignRowColumn(valueStart, valueEnd);
        }

        /// <summary>
        /// The selection is parsed as in the create handler, but removal goes through the grid
        /// pane's row control with no arguments.
        /// </summary>
        private void commandBarButtonRemoveDesignRow_Click(Office.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            int valueStart = -1;
            int valueEnd = -1;
            string range = selectedTarget.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

            ReportController.ParseRowRange(range, ref valueStart, ref valueEnd);

            actionsPane.ReportDesignPane.ReportGridPane.RowColumnDesignRow.RemoveDesignRow();
        }

        /// <summary>
        /// Column counterpart of commandBarButtonRemoveDesignRow_Click, acting through the grid
        /// pane's column control.
        /// </summary>
        private void commandBarButtonRemoveDesignColumn_Click(Office.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            int valueStart = -1;
            int valueEnd = -1;
            string range = selectedTarget.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

            ReportController.ParseColRange(range, ref valueStart, ref valueEnd);

            actionsPane.ReportDesignPane.ReportGridPane.RowColumnDesignColumn.RemoveDesignRow();
        }

        /// <summary>
        /// Keeps the design model in step with cell edits in design mode, and guards write-back
        /// cells in the executed report. Any exception is swallowed after ScreenUpdating has been
        /// set back to the value read on entry.
        /// </summary>
        private void MainWorkbook_SheetChange(object sh, Excel.Range target)
        {
            bool updateStatus = this.Application.ScreenUpdating;

            try
            {
                // Skipped while callbacks are disabled, as during SwapSheets; ScreenUpdating has
                // not been touched yet at this point.
                if (ReportController.DisableCallbacks)
                {
                    return;
                }

                // Design branch: the operation recorded by the menu click handlers tells how the
                // cells moved; with none recorded the change is treated as a plain edit.
                if (BrSystemTemplate.Instance.Mode == ReportMode.Design && !BrStateUtil.ReportInProgress)
                {
                    this.Application.ScreenUpdating = false;
                    Excel.Worksheet worksheet = (Excel.Worksheet)ReportBook.ExecWb.ActiveSheet.ContextObject;
                    IReportSheet report = ReportController.GetSheet2(worksheet);

                    // Counts are made negative for deletions before InsertDeleteExcelLines.
                    // Example: deleting rows 5 to 7 gives target.Row 5 and a row count of 3,
                    // passed on as (5, -3).
                    int noOfSelectedRows = target.Rows.Count;
                    int noOfSelectedColumns = target.Columns.Count;

                    EditType operation = ReportController.GetOperation();
                    switch (operation)
                    {
                        case EditType.DeleteRows:
                            noOfSelectedRows *= -1;
                            report.InsertDeleteExcelLines(target.Row, noOfSelectedRows, DesignType.DesignRows, false);
                            break;

                        case EditType.InsertRows:
                            report.InsertDeleteExcelLines(target.Row, noOfSelectedRows, DesignType.DesignRows, false);
                            break;

                        case EditType.InsertColumns:
                            report.InsertDeleteExcelLines(target.Column, noOfSelectedColumns, DesignType.DesignColumns, false);
                            break;
                        case EditType.DeleteColumns:
                            noOfSelectedColumns *= -1;
                            report.InsertDeleteExcelLines(target.Column, noOfSelectedColumns, DesignType.DesignColumns, false);
                            break;

                        // Deleting cells counts as a line deletion only when whole columns or
                        // whole rows go. A selection covering every row deletes columns, one
                        // covering every column deletes rows, and the whole sheet does both and
                        // also removes every chart object and picture. In every case the zoom-in
                        // and drill-down entries keyed on the top-left cell are dropped.
                        case EditType.DeleteCells:
                            noOfSelectedRows *= -1;
                            noOfSelectedColumns *= -1;
                            // Compared with the negated sheet row count because the count has just
                            // been made negative.
                            if (noOfSelectedRows.Equals(-worksheet.Rows.Count))
                            {
                                report.InsertDeleteExcelLines(target.Column, noOfSelectedColumns, DesignType.DesignColumns, false);
                                actionsPane.ReportDesignPane.ReportGridPane.RowColumnDesignColumn.ActiveSheetChanged(report);
                            }
                            if (noOfSelectedColumns.Equals(-worksheet.Columns.Count))
                            {
                                report.InsertDeleteExcelLines(target.Row, noOfSelectedRows, DesignType.DesignRows, false);
                                actionsPane.ReportDesignPane.ReportGridPane.RowColumnDesignRow.ActiveSheetChanged(report);
                            }
                            if (noOfSelectedRows.Equals(-worksheet.Rows.Count) && noOfSelectedColumns.Equals(-worksheet.Columns.Count))
                            {
                                foreach (Excel.ChartObject ch in target.Worksheet.ChartObjects(missing))
                                {
                                    ch.Delete();
                                }
                                target.Worksheet.Pictures(missing).Delete(); 
                            }
                            CellKey key = new CellKey(target.Row, target.Column);
                            report.ZoomInDesign.ZoomInItems.Remove(key);
                            report.DrillDownDesign.DrillDownItems.Remove(key);
                            break;

                        // Inserting cells moves design lines only when full columns or full rows
                        // were inserted; a partial insert leaves the design as it is.
                        case EditType.InsertCells:
                            if (noOfSelectedRows.Equals(worksheet.Rows.Count))
                            {
                                report.InsertDeleteExcelLines(target.Column, noOfSelectedColumns, DesignType.DesignColumns, false);
                            }
                            else if (noOfSelectedColumns.Equals(worksheet.Columns.Count))
                            {
                                report.InsertDeleteExcelLines(target.Row, noOfSelectedRows, DesignType.DesignRows, false);
                            }
                            break;

                        // A plain edit of one cell: if its formula no longer resolves to a display
                        // item, the cell's zoom-in and drill-down entries are removed, because
                        // they refer to a display item that is gone. Multi-cell edits change
                        // nothing here.
                        default:
                            if ((noOfSelectedRows == 1) && (noOfSelectedColumns == 1))
                            {
                                Excel.Range cell = ((Excel.Worksheet)(this.ActiveSheet)).Cells[target.Row, target.Column] as Excel.Range;
                                MetaDataModel.MetaDataItemTreeNode displayNode = report.GetDisplayItem(cell.Formula.ToString(), target.Row, target.Column, null);
                                if (displayNode == null)
                                {
                                    CellKey cellKey = new CellKey(target.Row, target.Column);
                                    report.ZoomInDesign.ZoomInItems.Remove(cellKey);
                                    report.DrillDownDesign.DrillDownItems.Remove(cellKey);
                                }
                            }
                            break;
                    }

                    // The design pane is refreshed and pointed at the changed range, and the
                    // operation is reset to Default, so the next change without a menu click is
                    // treated as a plain edit. The sheet's used range size is stored in
                    // usedRowCount and usedColumnCount.
                    actionsPane.ReportDesignPane.RefreshCurrentSheet();
                    actionsPane.ReportDesignPane.SelectionChange(target);
                    ReportController.SetOperation(EditType.Default);
                    usedRowCount = ((Excel.Worksheet)sh).UsedRange.Rows.Count;
                    usedColumnCount = ((Excel.Worksheet)sh).UsedRange.Columns.Count;

                    this.Application.ScreenUpdating = updateStatus;
                }
                else
                {
                    // Report branch. Writing the old formula back below raises this event again;
                    // isDone makes that nested call only reset the flag and previousFormula and
                    // then return.
                    if (isDone)
                    {
                        isDone = false;
                        this.previousFormula = null;
                        return;
                    }
                    // Chart sheets return at once, as do sheets whose write-back transaction cell
                    // list is empty.
                    IExcelWorksheet activeSheet = ReportBook.ExecWb.ActiveSheet;
                    if (!(activeSheet.ContextObject is Excel.Worksheet))
                    {
                        return;
                    }
                    IReportSheet reportSheet = ReportBook.GetReportSheet(activeSheet.Name);
                    if (reportSheet.WritebackTransactionCellKeys != null &&
                        reportSheet.WritebackTransactionCellKeys.Count == 0)
                    {
                        return;
                    }

                    // The changed cell is matched by its top-left position against the write-back
                    // transaction cells. An edit not marked as changed is undone by restoring the
                    // formula stored by MainWorkbook_SheetSelectionChange. Either way the mark is
                    // cleared, so each marked change is accepted once.
                    IWritebackTransactionCellKey wbKey = reportSheet.WritebackTransactionCellKeys.Find(
                        x =>
                            x.EndUserCellKey.Equals(new CellKey(target.Row, target.Column)));
                    if (wbKey != null)
                    {
                        if (!wbKey.CellValueChanged)
                        {
                            isDone = true;
                            target.FormulaLocal = this.previousFormula;
                        }
                        wbKey.CellValueChanged = false;
                    }
                    // Cleared after every check so a later edit can't restore a formula stored for
                    // an earlier selection.
                    this.previousFormula = null;
                }
            }
            catch (Exception)
            {
                this.Application.ScreenUpdating = updateStatus;
            }
        }

        /// <summary>
        /// Takes care for the Right events
        /// </summary>
        /// <param name="sh"></param>
        /// <param name="target"></param>
        /// <param name="cancel"></param>
        /// 
        private void MainWorkbook_SheetBeforeRightClick(object sh, Excel.Range target, ref bool cancel)
        {
            // Sets which custom items show and which are enabled for the right-clicked range
            // before the menu opens, then makes sure the Excel 2013 insert control on the row and
            // column menus is followed.
            EnableDisableMenuItems(target);
            AddEventsForRowColInsertForExcel2013();
        }

        /// <summary>
        /// Resets the context menus, closes the workbook in the controller and closes the help processes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThisWorkbook_Shutdown(object sender, System.EventArgs e)
        {
            // CommandBar.Reset returns each of Excel's context menus to its built-in state,
            // dropping every item AddContextMenus added; menus never fetched are skipped.
            if (this.commandBarRowMenu != null)
            {
                this.commandBarRowMenu.Reset();
            }
            if (this.commandBarColumnMenu != null)
            {
                this.commandBarColumnMenu.Reset();
            }
            if (this.commandBarSheetMenu != null)
            {
                this.commandBarSheetMenu.Reset();
            }
            if (this.commandBarPivotMenu != null)
            {
                this.commandBarPivotMenu.Reset();
            }
            // The controller's workbook is closed first, then the help processes, and the
            // reference to the protected first sheet is dropped.
            ReportController.CloseWorkbook();
            CloseHelpBooks();
            this.firstSheet = null;
        }
        
        /// <summary>
        /// Asks each running help process to close its main window, then releases the Process
        /// object; a null process or one that has already exited is skipped.
        /// </summary>
        private void CloseHelpBooks()
        {
            if ((ReportController.DesignerHelpProcess != null) && (!ReportController.DesignerHelpProcess.HasExited))
            {
                ReportController.DesignerHelpProcess.CloseMainWindow();
                ReportController.DesignerHelpProcess.Close();
            }
            if ((ReportController.EndUserHelpProcess != null) && (!ReportController.EndUserHelpProcess.HasExited))
            {
                ReportController.EndUserHelpProcess.CloseMainWindow();
                ReportController.EndUserHelpProcess.Close();
            }
        }

        /// <summary>
        /// The ribbon's highlight buttons are reset before the controller prepares the book for
        /// saving; cancel is never set, so saving always goes ahead.
        /// </summary>
        private void MainWorkbook_BeforeSave(bool saveAsUi, ref bool cancel)
        {
            Globals.Ribbons.IFSBARibbon.ResetHighlightButtonStates();
            ReportController.BeforeSave();
        }

        /// <summary>
        /// Stores the new selection in selectedTarget, which the right-click menu logic and the
        /// copy, paste, grouping and design row handlers read later. Errors are reported instead of
        /// reaching Excel.
        /// </summary>
        private void MainWorkbook_SheetSelectionChange(object sh, Excel.Range target)
        {
            try
            {
                if (ReportController.DisableCallbacks)
                {
                    return;
                }

                // The ribbon tab is activated when the controller reports that it has not been
                // activated yet.
                if (!ReportController.RibbonTabActivated)
                {
                    Globals.Ribbons.IFSBARibbon.ActivateTab();
                }
                this.selectedTarget = target;

                // A cell inside a pivot table stores the pivot's name through PivotReportSelected;
                // in design mode the pane buttons and controls are then set for the pivot view.
                if (this.PivotReportSelected(target))
                {
                    if (BrSystemTemplate.Instance.Mode == ReportMode.Design && !BrStateUtil.ReportInProgress)
                    {
                        ReportController.MainCtrl.ChangeToDesign();

                        actionsPane.UpdateBaseToolStripButtonCheckedSate(false, false, false, false, false);
                        actionsPane.UpdateControlVisibility(false, false, false, true, false);
                    }
                }
                else if (BrSystemTemplate.Instance.Mode == ReportMode.Design && !BrStateUtil.ReportInProgress)
                {
                    // Any other selection in design mode goes to the design pane, which shows the
                    // design of the selected cells.
                    actionsPane.ReportDesignPane.SelectionChange(target);
                }
                else
                {
                    // Executed report: only single cells are looked at; a multi-cell selection
                    // returns and leaves the transactions window as it is.
                    if (target.Rows.Count > 1 || target.Columns.Count > 1)
                    {
                        return;
                    }

                    IReportSheet report = ReportBook.GetReportSheet(target.Parent.Name);
                    if (report == null)
                    {
                        return;
                    }

                    // A sheet without write-back transaction cells just closes the transactions
                    // window.
                    if (report.WritebackTransactionCellKeys.Count == 0)
                    {
                        if (this.wbTansWindow != null)
                        {
                            this.wbTansWindow.Close();
                        }
                        return;
                    }
                    // For a transaction cell the window is shown with that cell's entries, and its
                    // current formula is kept in previousFormula so MainWorkbook_SheetChange can
                    // undo an edit that is not marked as changed.
                    IWritebackTransactionCellKey ws = report.WritebackTransactionCellKeys.Find(
                        x =>
                            x.EndUserCellKey.RowIndex == target.Row &&
                            x.EndUserCellKey.ColIndex == target.Column);
                    if (ws == null && this.wbTansWindow != null)
                    {
                        this.wbTansWindow.Close();
                    }
                    else
                    {
                        LoadWbTransactionWindow();
                        if (this.wbTansWindow != null)
                        {
                            previousFormula = target.FormulaLocal;
                            wbTansWindow.LoadTransationEntries(report, target);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Report(ex);
            }
        }

        /// <summary>
        /// When the report mode flag is set, it is cleared in the add-in and the document action
        /// task pane is hidden. For a book shown as PDF, the export runs under the same conditions
        /// CheckPdfConversionIsPossible used to create the progress window, which ExportToPdf
        /// depends on.
        /// </summary>
        private void ThisWorkbook_WindowActivate(Excel.Window Wn)
        {
            if (ReportController.IsReportMode)
            {
                AddInManager.SetConnectionAddInProperty(AddInProperties.IsReportMode, false);
                ReportController.Application.DisplayDocumentActionTaskPane = false; //added to stop the Action Pane apearing once an WELTADOR Excel Report window is activated after the execution
            }
            if (ReportBook.ShowWithPdf)
            {
                if (BrStateUtil.DsrdCached && !this.IsPreviewerAvailable())
                {
                    if (!BrStateUtil.ReportRendered && !BrStateUtil.RenderedThroughBars)
                    {
                        this.ExportToPdf(Wn);
                    }
                }
                else if (BrStateUtil.ReportRendered && !IsPreviewerAvailable())
                {
                    this.ExportToPdf(Wn);
                }
            }
        }

        /// <summary>
        /// Reads the cell's pivot table. Excel raises a COMException when the cell is not in a
        /// pivot table, which is expected and not reported; other exceptions are reported. The
        /// finally block decides the result: a pivot found stores its name in ActivePivotTableName
        /// and gives true, no pivot clears that name and gives false.
        /// </summary>
        public bool PivotReportSelected(Excel.Range activeCell)
        {
            bool isPivotSelected;
            bool hasError = false;
            Excel.PivotTable activePivotTable = null;
            try
            {
                activePivotTable = activeCell.PivotTable;
            }
            catch (Exception exception)
            {
                if (!(exception is COMException))
                {
                    ErrorManager.Report(exception);
                }
            }
            finally
            {
                if (activePivotTable != null)
                {
                    BrStateUtil.ActivePivotTableName = activePivotTable.Name;
                    isPivotSelected = true;
                }
                else
                {
                    if (hasError)
                    {
                        isPivotSelected = true;
                    }
                    else
                    {
                        BrStateUtil.ActivePivotTableName = null;
                        isPivotSelected = false;
                    }
                }
            }
            return isPivotSelected;
        }

        /// <summary>
        /// Switches the actions pane to the designer. Display fields are loaded only when the
        /// controller has no data yet. The pane holds two child controls named ActionsPane and
        /// StartPane; this shows the first and hides the second, and ShowEndUserPane does the
        /// opposite. The cursor is restored in finally even if a step throws.
        /// </summary>
        public void ShowDesignerPane()
        {
            Excel.XlMousePointer previousCursor = ReportController.Application.Cursor;

            try
            {
                ReportController.Application.Cursor = Excel.XlMousePointer.xlWait;
                if (!ReportController.IsDataLoaded())
                {
                    this.actionsPane.ShowDisplayFieldsFromReport(false, RefreshType.All);
                }

                this.ActionsPane.Controls["ActionsPane"].Visible = true;
                this.ActionsPane.Controls["StartPane"].Visible = false;
                Globals.Ribbons.IFSBARibbon.ChangeToMode(ReportMode.Design);
                this.actionsPane.UpdateControlVisibility(true, true, true, true,true);
                this.actionsPane.UpdateBaseToolStripButtonCheckedSate(true, false, false, false,false);
                Globals.Ribbons.IFSBARibbon.ActivateTab();
            }
            finally
            {
                ReportController.Application.Cursor = previousCursor;
            }
        }

        /// <summary>
        /// Runs the report from the Execute button. Slicer selections, structure selection info and
        /// highlight states are cleared first, so none of them carries over into this run.
        /// </summary>
        public void ExecuteClick(bool cacheEnabled)
        {
            BrDesignTemplate.Instance.ReportToBeExecuted = true;
            BrStateUtil.AutoExecutionForInsertWb = false;
            ReportController.ClearSlicerSelection();
            ReportBook.StructureSelectionInfo.Clear();
            Globals.Ribbons.IFSBARibbon.ResetHighlightButtonStates(); //Reset the Highlight buttons

            // Set only by a successful controller run; it gates the pane switch, the refreshes and
            // the write-back gathering.
            bool successfulExecute = false;
            try
            {
                // Execution stops when preparation fails. The finally block still restores the
                // application state, which a preparation that failed part way has changed.
                if (!this.PrepareReportExecution())
                {
                    return;
                }
                successfulExecute = ReportController.ExecuteReportFromClient(cacheEnabled);
                if (successfulExecute)
                {
                    // After a successful run the end-user pane is shown, its parameters and used
                    // source types are refreshed, and the temporary write-back cache is emptied.
                    this.ShowEndUserPane();
                    this.startPane.RefreshParameters();
                    WritebackController.Instance.TempWritebackCache.Clear();
                    this.startPane.RefreshUsedSourceTypes();
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Report(ex);
            }
            finally
            {
                // Runs whether preparation failed, the run failed or it succeeded, so Excel's
                // settings are restored on every path.
                this.FinalizeReportExecution();
                if (successfulExecute)
                {
                    WritebackController.Instance.GatherWritebackData(); //this has to be executed after ExecuteReportFromClient has been finished
                }
                // ReportToBeExecuted is cleared on every path, matching the set at the top of the
                // method.
                BrDesignTemplate.Instance.ReportToBeExecuted = false;
            }
        }



        #region Other Private Controller related methods

        /// <summary>
        /// Activation handler. It rebuilds this workbook's context menu items, which Deactivate
        /// removed, and takes the protected sheet from the controller when it has one. With no
        /// server connection, a cached or rendered report logs on and refreshes the start pane. The
        /// book's calculation and item-loading settings are then passed to the add-in.
        /// </summary>
        private void ThisWorkbook_ActivateEvent()
        {
            AddContextMenus();
            if (ReportController.SheetToNotDelete != null)
            {
                firstSheet = ReportController.SheetToNotDelete;
            }
            if (null == ServerAccessor.Instance.Connection)
            {
                if (BrStateUtil.DsrdCached || BrStateUtil.ReportRendered)
                {
                    ReportController.Logon();
                    this.startPane.UpdateGui();
                }
            }

            AddInManager.SetConnectionAddInProperty(AddInProperties.EnableWeltadorCalc,
                ReportBook.EnableWeltadorCalc);
            AddInManager.SetConnectionAddInProperty(AddInProperties.ItemsLodedPerBook,
            ReportBook.ItemsLoadedPerBook);
        }

        public void ChangeToDesign()
        {
            // Runs only from user mode (a report, or a template opened in execute mode, as Order
            // opens it). Calling it in design mode does nothing.
            if (BrSystemTemplate.Instance.Mode == ReportMode.Report || BrSystemTemplate.Instance.Mode == ReportMode.Execute)
            {
                // Sheets of dynamic structures are restored from their backups before the swap.
                BrExecutionTemplate.Instance.RestoreFromBackedUpSheetForDynamicStructures();
                try
                {
                    // Calculation is off while sheets are swapped and names reapplied, and finally
                    // turns it back on even when the swap throws. SwapSheets runs while Mode is
                    // still Report or Execute, which tells it to swap toward the design sheets;
                    // Mode becomes Design only afterwards.
                    ReportController.Application.Calculation = Excel.XlCalculation.xlCalculationManual;
                    ReportController.EnableCalculation(false);
                    SwapSheets();
                    // The Execute button stays disabled while the dataset info window is open.
                    if (ReportController.DataSetInfoWindowVisible)
                    {
                        actionsPane.SetExecuteBookButton(false);
                    }
                    else
                    {
                        actionsPane.SetExecuteBookButton(true);
                    }
                    BrSystemTemplate.Instance.Mode = ReportMode.Design;
                    // Defined names are switched to their design-mode ranges once the design
                    // sheets carry the report sheet names.
                    NameManager.ApplyDesignModeRanges();
                }
                finally
                {
                    ReportController.EnableCalculation(true);
                    ReportController.Application.Calculation = Excel.XlCalculation.xlCalculationAutomatic;
                }
                // The controller is told about the active sheet, then the first visible sheet is
                // activated, because the sheet that was active may have been made very hidden by
                // the swap.
                ReportController.ActiveSheetChanged(this.ActiveSheet);
                BrSystemTemplate.Instance.ExcelApplication.ActivateFirstVisibleSheet();
            }
        }

        /// <summary>
        /// Opposite of ShowDesignerPane: the StartPane child is shown, the ActionsPane child
        /// hidden, the ribbon switched to report mode and the start pane refreshed.
        /// </summary>
        public void ShowEndUserPane()
        {
            this.ActionsPane.Controls["StartPane"].Visible = true;
            this.ActionsPane.Controls["ActionsPane"].Visible = false;
            Globals.Ribbons.IFSBARibbon.ChangeToMode(ReportMode.Report);
            this.startPane.UpdateGui();
            Globals.Ribbons.IFSBARibbon.ActivateTab();
        }

        /// <summary>Creates the missing hidden sheet of each report sheet and makes it very hidden.</summary>
        public void AddBlankSheets()
        {
            // Iterates over a copy of the controller's sheet list. For each report sheet whose
            // hidden sheet can't be found, an empty hidden name is turned into null before
            // GetHiddenSheet is called, and Mode is forced to Design for that call; the mode read
            // at the start of the iteration is put back at its end.
            IReportSheet[] reportSheets = new IReportSheet[ReportController.Sheets.Count];
            ReportController.Sheets.CopyTo(reportSheets);

            foreach (IReportSheet currentReportSheet in reportSheets)
            {
                IExcelWorksheet hiddenSheet = (ExcelWorksheet)BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(currentReportSheet.HiddenSheetName);
                ExcelWorksheet sheet = (ExcelWorksheet)BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(currentReportSheet.SheetName);
                ReportMode reportMode = BrSystemTemplate.Instance.Mode;

                if (hiddenSheet == null)
                {
                    if (currentReportSheet.HiddenSheetName == "")
                    {
                        currentReportSheet.HiddenSheetName = null;
                    }
                    BrSystemTemplate.Instance.Mode = ReportMode.Design;
                    hiddenSheet = BrDesignTemplate.Instance.GetHiddenSheet(currentReportSheet);

                    if (hiddenSheet != null)
                    {
                        // The created sheet is made very hidden, so it does not appear in Excel's
                        // Unhide dialog.
                        ReportController.SetSheetVisibility(hiddenSheet, Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden, null);
                    }
                }
                BrSystemTemplate.Instance.Mode = reportMode;
            }
        }

        /// <summary>
        /// Switches a design book to its executed report, only from design mode and only when
        /// executed sheets exist. The user's hidden sheets and the design charts' series are
        /// recorded before the swap, and SwapSheets runs while Mode is still Design so it swaps
        /// toward the executed sheets. Calculation is off during the swap and restored in finally.
        /// </summary>
        public void ChangeToExecutedReport(string name)
        {
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design && ReportController.ExecutedExist())
            {
                this.ReportBook.SetUserHiddenSheets();
                this.ReportBook.CacheDesignModeChartSeries();
                try
                {
                    ReportController.Application.Calculation = Excel.XlCalculation.xlCalculationManual;
                    ReportController.EnableCalculation(false);
                    SwapSheets();
                    if (ReportController.DataSetInfoWindowVisible)
                    {
                        actionsPane.SetExecuteBookButton(false);
                    }
                    else
                    {
                        actionsPane.SetExecuteBookButton(true);
                    }
                    BrSystemTemplate.Instance.Mode = ReportMode.Report;
                    // Defined names are switched to their executed-mode ranges.
                    NameManager.ApplyExecutedModeRanges();
                }
                finally
                {
                    ReportController.EnableCalculation(true);
                    ReportController.Application.Calculation = Excel.XlCalculation.xlCalculationAutomatic;
                }
                // A given sheet name is activated with A1 selected; without a name, the first
                // visible worksheet by 1-based index is activated.
                if (name != null)
                {
                    Excel._Worksheet cSheet = (Excel._Worksheet)this.Worksheets[name];

                    if (cSheet != null)
                    {
                        cSheet.Activate();
                        Excel.Range range = (Excel.Range)cSheet.Range[((Excel.Worksheet)cSheet).Cells[1, 1], ((Excel.Worksheet)cSheet).Cells[1, 1]];
                        range.Select();
                    }
                }
                else
                {
                    for (int index = 1; index <= this.Worksheets.Count; index++)
                    {
                        Excel._Worksheet cSheet = (Excel._Worksheet)this.Worksheets[index];
                        if (cSheet.Visible == Excel.XlSheetVisibility.xlSheetVisible)
                        {
                            cSheet.Activate();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Swaps pivot chart sheets whose pivot matches one in a sheet's
        /// NonBaDesignPivotHelperCollection, by renaming through temporary names; Mode is still the
        /// mode being left. Example in design mode: the pivot chart sheet Chart1 becomes
        /// Temp_Chart1 and very hidden, a chart sheet named TempChart1 takes the name Chart1 and is
        /// shown, then the first sheet is renamed to TempChart1. Every temporary name passes
        /// through GetUniqueSheetName.
        /// </summary>
        private void SwapNonBaPivotChartSheets()
        {
            foreach (ExcelChart item in ReportBook.ExecWb.Charts)
            {
                Excel.Chart sheetToFind = (Excel.Chart)item.ContextObject;
                if (sheetToFind.PivotLayout != null)
                {
                    foreach (IReportSheet currentSheet in ReportController.Sheets)
                    {
                        if (!currentSheet.IsFixedSheet)
                        {
                            // The non-BA design pivots of every non-fixed report sheet are
                            // rescanned before they are matched by pivot table name.
                            currentSheet.ScanForNonBaDesignPivots();
                            IDictionaryEnumerator dictEnum = currentSheet.NonBaDesignPivotHelperCollection.GetEnumerator();
                            while (dictEnum.MoveNext())
                            {
                                DictionaryEntry currentEntry = (DictionaryEntry)dictEnum.Current;
                                if (sheetToFind.PivotLayout.PivotTable.Name.
                                    Equals(((NonBaDesignPivotHelper)currentEntry.Value).DesignPivot.Name))
                                {
                                    string destinationSheet = sheetToFind.Name;
                                    // The temporary name frees the current name first, since Excel
                                    // does not allow two sheets with the same name.
                                    string tempSourceSheet = "Temp_" + destinationSheet;
                                    BrDesignTemplate.Instance.GetUniqueSheetName(ref tempSourceSheet);
                                    sheetToFind.Name = tempSourceSheet;

                                    string tempDestinationSheet;
                                    // In report mode the partner name is the current name with
                                    // Temp removed and the found sheet is shown; in design mode
                                    // the partner name is the current name prefixed with Temp and
                                    // the found sheet is made very hidden.
                                    if (BrSystemTemplate.Instance.Mode == ReportMode.Report)
                                    {
                                        tempDestinationSheet = destinationSheet.Replace("Temp", string.Empty);
                                        sheetToFind.Visible = Excel.XlSheetVisibility.xlSheetVisible;
                                    }
                                    else
                                    {
                                        tempDestinationSheet = "Temp" + destinationSheet;
                                        sheetToFind.Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                                    }

                                    // Every chart sheet carrying the partner name is renamed to
                                    // the freed name and gets the visibility opposite to the found
                                    // sheet's.
                                    foreach (Excel.Chart chartSheet in ReportBook.ExecWb.Charts)
                                    {
                                        if (sheetToFind.PivotLayout!=null && chartSheet.Name.Equals(tempDestinationSheet))
                                        {
                                            chartSheet.Name = destinationSheet;
                                            if (BrSystemTemplate.Instance.Mode == ReportMode.Report)
                                            {
                                                chartSheet.Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                                            }
                                            else
                                            {
                                                chartSheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
                                            }
                                        }
                                    }

                                    // Finally the found sheet takes the partner's former name,
                                    // adjusted by GetUniqueSheetName.
                                    BrDesignTemplate.Instance.GetUniqueSheetName(ref tempDestinationSheet);
                                    sheetToFind.Name = tempDestinationSheet;
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// The five flags are passed straight to the actions pane, which decides which parts of its
        /// GUI to refresh.
        /// </summary>
        public void UpdateGui(bool reportBook, bool sheet, bool grid, bool pivot,bool executedReport)
        {
            this.actionsPane.UpdateGui(reportBook, sheet, grid, pivot, executedReport);
        }

        /// <summary>
        /// The result is whatever the actions pane's own form validation returns.
        /// </summary>
        public bool ValidateForms()
        {
            return this.actionsPane.ValidateForms();
        }

        /// <summary>
        /// Return the selected target
        /// </summary>
        /// <returns>target of Excel.Range</returns>
        public Excel.Range GetSelectedTarget()
        {
            // Returns the range last stored by MainWorkbook_SheetSelectionChange or
            // SetSelectedTarget; it is null until either has run.
            return this.selectedTarget;
        }

        /// <summary> 
        /// Selected target of workbook
        /// </summary>
        /// <param name="range">Excel range</param>
        public void SetSelectedTarget(Excel.Range range)
        {
            // Overwrites the same field the selection handler sets, so the context-menu handlers
            // then work on this range.
            this.selectedTarget = range;
        }

        /// <summary>
        /// Converts a button icon into the IPictureDisp that CommandBarButton.Picture takes; any
        /// conversion failure returns null instead of throwing.
        /// </summary>
        private stdole.IPictureDisp GetImage(Image icon)
        {
            try
            {
                return ImageToPictureConverter.Convert(icon);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Make sure the report sheet is not tampered by the end user. If an end user changed the name of the hidden sheet
        /// just replace it with correct sheet.
        /// </summary>
        /// <param name="reportSheet"></param>
        /// <param name="excelSheetVisible"></param>
        private void ValidateVisibleSheet(IReportSheet reportSheet, ref IExcelWorksheet excelSheetVisible)
        {
            //If the visible sheet does not exit in the workbook, use the copy of the visible sheet to replace it
            if (excelSheetVisible != null)
            {
                // The found sheet is accepted only if its Excel worksheet is one of the cached
                // visible sheets; otherwise the cached sheet stored under the report sheet's name
                // takes its place. With an empty cache the found sheet is kept as it is.
                if (BrExecutionTemplate.Instance.CachedVisibleSheets.Count > 0)
                {
                    bool sheetExist = false;
                    foreach (KeyValuePair<string, IExcelWorksheet> item in BrExecutionTemplate.Instance.CachedVisibleSheets)
                    {
                        if (item.Value.ContextObject as Excel.Worksheet == excelSheetVisible.ContextObject as Excel.Worksheet)
                        {
                            sheetExist = true;
                            break;
                        }
                    }
                    if (!sheetExist)
                    {
                        excelSheetVisible = BrExecutionTemplate.Instance.CachedVisibleSheets[reportSheet.SheetName];
                    }
                }
            }
            else
            {
                // When no sheet carries the report sheet's name, the cached sheet stored under
                // that name is taken and renamed back to it.
                foreach (KeyValuePair<string, IExcelWorksheet> item in BrExecutionTemplate.Instance.CachedVisibleSheets)
                {
                    if (item.Key.Equals(reportSheet.SheetName))
                    {
                        try
                        {
                            excelSheetVisible = item.Value;
                            excelSheetVisible.Name = reportSheet.SheetName;//if the visible sheet is deleted from the workbook by the end user, this will crate trouble. Hence
                            break;
                        }
                        catch (ExcelException)
                        {
                            excelSheetVisible = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If the custom property VIEW_PDF is exist, reset it always to true or false depending on the configuration file value.
        /// This should have done in a better way at the MSI creation
        /// </summary>
        /// <returns></returns>
        private bool IsPreviewerAvailable()
        {
            // Also rewrites VIEW_PDF, when present, to the upper-case text of ShowWithPdf, TRUE or
            // FALSE; the return value says only whether the property exists.
            Office.DocumentProperties properties = ((Office.DocumentProperties)(this.CustomDocumentProperties));
            foreach (Office.DocumentProperty item in properties)
            {
                if (item.Name == ("VIEW_PDF"))
                {
                    item.Value = ReportBook.ShowWithPdf.ToString().ToUpper();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts the visible sheets among the report sheets' visible and hidden sheets, which
        /// MakeSheetVeryHidden needs because Excel keeps at least one sheet visible. A hidden sheet
        /// is counted only when its name differs from the visible name, so one sheet in both roles
        /// counts once. Example: Sales with hidden Sales_h and Costs with hidden Costs, all
        /// visible, gives 3.
        /// </summary>
        private int VisibleSheetCount()
        {
            int count = 0;
            foreach (IReportSheet set in ReportController.Sheets)
            {
                IExcelWorksheet visibleSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(set.SheetName);
                IExcelWorksheet hiddenSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(set.HiddenSheetName);
                if (visibleSheet != null)
                {
                    if ((Int16)(visibleSheet.Visible) == (short)Excel.XlSheetVisibility.xlSheetVisible)
                    {
                        count++;
                    }
                }
                if (set.SheetName != set.HiddenSheetName)
                {
                    if (hiddenSheet != null)
                    {
                        if ((Int16)(hiddenSheet.Visible) == (short)Excel.XlSheetVisibility.xlSheetVisible)
                        {
                            count++;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Makes a sheet very hidden only while at least two sheets are visible. Otherwise its name
        /// is parked in SheetToHide, and MakeMarkedSheetVeryHidden hides it once the swap has shown
        /// another sheet. A null sheet or report sheet does nothing.
        /// </summary>
        private void MakeSheetVeryHidden(IExcelWorksheet excelSheet, IReportSheet reportSheet)
        {
            if (excelSheet != null && reportSheet != null)
            {
                if (VisibleSheetCount() > 1)
                {
                    ReportController.SetSheetVisibility(excelSheet, Excel.XlSheetVisibility.xlSheetVeryHidden, null);
                }
                else
                {
                    reportSheet.SheetToHide = excelSheet.Name;
                }
            }
        }

        /// <summary>
        /// Second pass after all pairs are swapped: each parked sheet is hidden when enough sheets
        /// are visible by now and its mark is cleared; a sheet that is still the last visible one
        /// keeps its mark.
        /// </summary>
        private void MakeMarkedSheetVeryHidden()
        {
            foreach (IReportSheet reportSheet in ReportController.Sheets)
            {
                if (!string.IsNullOrEmpty(reportSheet.SheetToHide))
                {
                    IExcelWorksheet excelSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetToHide);
                    if (excelSheet != null)
                    {
                        if (VisibleSheetCount() > 1)
                        {
                            ReportController.SetSheetVisibility(excelSheet, Excel.XlSheetVisibility.xlSheetVeryHidden, null);
                            reportSheet.SheetToHide = null;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Swaps the design sheets and the executed report sheets. Called while the mode being left
        /// is still set: from design mode the executed sheets take the report sheets' names and are
        /// shown and the design sheets are made very hidden, from report mode the other way round.
        /// </summary>
        public void SwapSheets()
        {
            bool toReportMode = BrSystemTemplate.Instance.Mode == ReportMode.Design;
            // DisableCallbacks is saved and set so the sheet activate, deactivate and change
            // handlers ignore the renames and visibility changes; finally restores the caller's
            // value even when the swap throws.
            bool disableCallbacks = ReportController.DisableCallbacks;
            ReportController.DisableCallbacks = true;
            try
            {
                // Works on a copy of the sheet list. Fixed sheets and sheets without a hidden
                // sheet name are never swapped.
                foreach (IReportSheet reportSheet in ReportController.Sheets.ToArray())
                {
                    if (reportSheet.IsFixedSheet || string.IsNullOrEmpty(reportSheet.HiddenSheetName))
                    {
                        continue;
                    }
                    IExcelWorksheet shownSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetName);
                    if (!toReportMode)
                    {
                        // In report mode the sheet under the report sheet's name is the executed one.
                        ValidateVisibleSheet(reportSheet, ref shownSheet);
                    }
                    if (reportSheet.SheetName == reportSheet.HiddenSheetName)
                    {
                        // A generated repeating sheet exists only as an executed sheet: shown in
                        // report mode, very hidden in design mode.
                        if (shownSheet != null && toReportMode)
                        {
                            BrSystemTemplate.Instance.ExcelApplication.SetSheetVisibility(shownSheet, Weltador.Application.Br.ExcelInterface.Enumerations.XlSheetVisibility.xlSheetVisible);
                        }
                        else
                        {
                            MakeSheetVeryHidden(shownSheet, reportSheet);
                        }
                        continue;
                    }
                    // A pair is swapped only when both sheets exist: names are exchanged, the
                    // formerly hidden sheet is shown and the formerly shown one is hidden or
                    // parked. Showing comes before hiding, so the visible count does not fall to
                    // one in between and the hide can go through at once.
                    IExcelWorksheet swappedSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.HiddenSheetName);
                    if (shownSheet == null || swappedSheet == null)
                    {
                        continue;
                    }
                    BrDesignTemplate.Instance.SwapNames(shownSheet, swappedSheet);
                    BrSystemTemplate.Instance.ExcelApplication.SetSheetVisibility(swappedSheet, Weltador.Application.Br.ExcelInterface.Enumerations.XlSheetVisibility.xlSheetVisible);
                    MakeSheetVeryHidden(shownSheet, reportSheet);
                }
                // After the loop, parked sheets are hidden, pivot chart sheets swapped, chart
                // series redrawn and the sheets the user had hidden are hidden again.
                MakeMarkedSheetVeryHidden();
                SwapNonBaPivotChartSheets();
                ReDrawChartSheetCharts();
                ReportBook.HideUserHiddenSheets();
            }
            finally
            {
                ReportController.DisableCallbacks = disableCallbacks;
            }
        }

        /// <summary>
        /// Runs inside SwapSheets, so Mode is still the mode being left: the Design branch restores
        /// cached series when switching to the executed report, and the Report branch restores
        /// design formulas when switching to design. All series of a chart are deleted before the
        /// new ones are added. Errors on a chart or an embedded chart are ignored and the loop
        /// moves on.
        /// </summary>
        private void ReDrawChartSheetCharts()
        {

            // In design mode every chart sheet and embedded chart gets back the series formulas
            // cached for it. Charts with no cached entry are skipped and left as they are.
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                if (ReportController.ReportModeChartSeries.Count > 0)
                {
                    
                    foreach (ExcelChart c in ReportBook.ExecWb.Charts)
                    {
                        Excel.Chart matchingChart = (Excel.Chart)c.ContextObject;

                        try
                        {
                            Excel.SeriesCollection toBeDeleted = (Excel.SeriesCollection)((Excel._Chart)matchingChart).SeriesCollection(System.Reflection.Missing.Value);

                            ArrayList cachedSeries = (ArrayList)ReportController.ReportModeChartSeries[matchingChart];
                            if (cachedSeries == null)
                            {
                                continue;
                            }

                            foreach (Excel.Series series in toBeDeleted)
                            {
                                series.Delete();
                            }

                            foreach (String formular in cachedSeries)
                            {
                                toBeDeleted.NewSeries().Formula = formular;
                            }

                            // Embedded charts on the chart sheet are handled the same way, each
                            // with its own cached entry; continue here moves on to the next chart
                            // object.
                            foreach (Excel.ChartObject chartObj in (Excel.ChartObjects)((Excel._Chart)matchingChart).ChartObjects(System.Reflection.Missing.Value))
                            {
                                try
                                {
                                    Excel.Chart embeddedChart = chartObj.Chart;
                                    Excel.SeriesCollection toBeDeletedEmbedded = (Excel.SeriesCollection)((Excel._Chart)embeddedChart).SeriesCollection(System.Reflection.Missing.Value);

                                    ArrayList cachedEmbeddedSeries = (ArrayList)ReportController.ReportModeChartSeries[embeddedChart];
                                    if (cachedEmbeddedSeries == null)
                                    {
                                        continue;
                                    }

                                    foreach (Excel.Series series in toBeDeletedEmbedded)
                                    {
                                        series.Delete();
                                    }

                                    foreach (String formular in cachedEmbeddedSeries)
                                    {
                                        toBeDeletedEmbedded.NewSeries().Formula = formular;
                                    }
                                }
                                catch
                                { }
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            else if (BrSystemTemplate.Instance.Mode == ReportMode.Report)
            {
                if (BrDesignTemplate.Instance.ChartSheetsDesign.Count > 0)
                {
                    foreach (ExcelChart ws in ReportBook.ExecWb.Charts)
                    {
                        Excel.Chart chartForSwap = (Excel.Chart)ws.ContextObject;

                        try
                        {
                            Excel.SeriesCollection toBeDeleted = (Excel.SeriesCollection)((Excel._Chart)chartForSwap).SeriesCollection(System.Reflection.Missing.Value);

                            foreach (Excel.Series series in toBeDeleted)
                            {
                                series.Delete();
                            }

                            // In report mode each chart gets exactly one new series, with the
                            // formula GetFormularOfMatchingChartObject finds for it among the
                            // design chart sheets.
                            toBeDeleted.NewSeries().Formula = BrDesignTemplate.Instance.GetFormularOfMatchingChartObject(new ExcelChart(chartForSwap), BrDesignTemplate.Instance.ChartSheetsDesign);

                            foreach (Excel.ChartObject chartObj in (Excel.ChartObjects)((Excel._Chart)chartForSwap).ChartObjects(System.Reflection.Missing.Value))
                            {
                                try
                                {
                                    Excel.Chart embeddedChart = chartObj.Chart;
                                    Excel.SeriesCollection toBeDeletedEmbedded = (Excel.SeriesCollection)((Excel._Chart)embeddedChart).SeriesCollection(System.Reflection.Missing.Value);

                                    foreach (Excel.Series series in toBeDeletedEmbedded)
                                    {
                                        series.Delete();
                                    }

                                    toBeDeletedEmbedded.NewSeries().Formula = BrDesignTemplate.Instance.GetFormularOfMatchingChartObject(new ExcelChart(embeddedChart), BrDesignTemplate.Instance.ChartSheetsDesign);
                                }
                                catch
                                { }
                            }
                        }
                        catch
                        { }
                    }
                }
            }
        }

        /// <summary>
        /// Exports the workbook as a PDF beside it and closes it. The file name swaps the
        /// extension, e.g. Sales.xlsm becomes Sales.pdf. progress and xlMain must already have been
        /// set by CheckPdfConversionIsPossible; the owner handle is released after the export. If
        /// this is the only open workbook, Excel quits with alerts off, so no save prompt appears;
        /// otherwise only this window closes without saving.
        /// </summary>
        private void ExportToPdf(Excel.Window wn)
        {
            string filename = this.FullName.Replace(System.IO.Path.GetExtension(this.FullName), ".pdf");

            progress.Increment = 25;
            base.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF,
            filename, missing, missing, missing, missing,
            missing, true, missing);
            progress.Increment = 50;

            xlMain.ReleaseHandle();

            if (this.Application.Workbooks.Count == 1)
            {
                this.Application.DisplayAlerts = false;
                this.Application.Quit();
            }
            else
            {
                wn.Close(false);
            }
        }

        /// <summary>
        /// Runs on Excel's command bar updates. While Excel is in cell edit mode the actions pane
        /// is disabled, and the ribbon controls are updated to match; nothing happens before the
        /// ribbons exist.
        /// </summary>
        private void CommandBars_OnUpdate()
        {
            if ((Globals.Ribbons != null) && (Globals.Ribbons.IFSBARibbon != null))
            {
                this.ActionPaneControl.Enabled = !ReportController.IsExcelInEditMode();
                Globals.Ribbons.IFSBARibbon.EnableOrDisableControlsForExcelEditMode();
            }
        }

        #endregion

        /// <summary>
        /// Sets the actions pane to the executed-report view: controls and tool strip buttons are
        /// switched to their executed-report entries and the Execute button is enabled.
        /// </summary>
        public void ShowExecutedReportGui()
        {
            actionsPane.UpdateControlVisibility(false, false, false, false, true);
            actionsPane.UpdateBaseToolStripButtonCheckedSate(false, false, false, true, false);
            actionsPane.SetExecuteBookButton(true);
        }

        /// <summary>
        /// Removes grouping from the selected rows of a report sheet. The deepest outline level
        /// found in column A over the selection decides how many Ungroup passes are made;
        /// selections on other sheets do nothing.
        /// </summary>
        private void commandBarButtonRemoveRowGrouping_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            int startline = -1;
            int stopline = -1;
            double maxOutlineLevel = 1;

            IReportSheet reportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
            if (reportSheet != null)
            {
                Excel.Worksheet worksheet = selectedTarget.Worksheet;
                string range = selectedTarget.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                    Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                ReportController.ParseRowRange(range, ref startline, ref stopline);

                for (int i = startline; i <= stopline; i++)
                {
                    Excel.Range rangeSelected = (Excel.Range)worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 1]];
                    double outlineLevel = rangeSelected.Rows.OutlineLevel;
                    maxOutlineLevel = outlineLevel > maxOutlineLevel ? outlineLevel : maxOutlineLevel;
                }

                // OutlineLevel is 1 for an ungrouped row, so a plain row yields no Ungroup call.
                // A row nested two groups deep has level 3 and is peeled twice.
                int noOfCellsToUnGroup = Convert.ToInt32(maxOutlineLevel) - 1;

                // Each pass ungroups the whole start-to-stop block in column A by one level.
                // Starting from level 3 this runs twice.
                while (0 < noOfCellsToUnGroup)
                {
                    Excel.Range r = (Excel.Range)worksheet.Range[worksheet.Cells[startline, 1], worksheet.Cells[stopline, 1]];
                    r.Rows.Ungroup();
                    noOfCellsToUnGroup--;
                }
            }
        }

        /// <summary>
        /// Groups the repeaters of the design row in the selection once the grouping option dialog,
        /// if shown, was confirmed. With one repeater its lines are grouped. With several, repeater
        /// 0 is left out and the rest are grouped, first to last when summary rows are above the
        /// detail, last to first otherwise. Example: three repeaters with summary above group [1]
        /// then [2]; with summary below [2] then [1].
        /// </summary>
        private void commandBarButtonAddRowGrouping_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            IReportSheet reportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
            int valueStart = -1;
            int valueEnd = -1;
            if (reportSheet != null)
            {                
                Excel.Worksheet worksheet = selectedTarget.Worksheet;
                if (this.ShowGroupingOptionSelector(worksheet))
                {

                    string range = selectedTarget.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                               Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                    ReportController.ParseRowRange(range, ref valueStart, ref valueEnd);

                    IDesignRow startDesignRow = reportSheet.DesignSectionRows.FindDesignRowIn(valueStart, valueEnd);
                    int repCount = startDesignRow.Repeaters.Count;

                    if (repCount == 1)
                    {
                        IDesignSectionRepeater repeater = startDesignRow.Repeaters[0];

                        Excel.Range rangeSelected = (Excel.Range)worksheet.Range[worksheet.Cells[repeater.FirstLine, 1], worksheet.Cells[repeater.LastLine, 1]];
                        // EntireRow makes the group cover whole rows although only the column A
                        // cells of the repeater were addressed.
                        rangeSelected.EntireRow.Group();
                    }
                    else if (worksheet.Outline.SummaryRow == Excel.XlSummaryRow.xlSummaryAbove)
                    {
                        for (int i = 1; i < repCount; i++)
                        {
                            IDesignSectionRepeater currRepeater = startDesignRow.Repeaters[i];
                            Excel.Range rangeToGroup = (Excel.Range)worksheet.Range[worksheet.Cells[currRepeater.FirstLine, 1], worksheet.Cells[currRepeater.LastLine, 1]];
                            rangeToGroup.EntireRow.Group();
                        }
                    }
                    else
                    {
                        for (int i = repCount - 1; i >= 1; i--)
                        {
                            IDesignSectionRepeater currRepeater = startDesignRow.Repeaters[i];
                            Excel.Range rangeToGroup = (Excel.Range)worksheet.Range[worksheet.Cells[currRepeater.FirstLine, 1], worksheet.Cells[currRepeater.LastLine, 1]];
                            rangeToGroup.EntireRow.Group();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Column counterpart of commandBarButtonRemoveRowGrouping_Click, reading outline levels
        /// from row 1 and ungrouping the selected columns.
        /// </summary>
        private void commandBarButtonRemoveColGrouping_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            int startline = -1;
            int stopline = -1;
            double maxOutlineLevel = 1;

            IReportSheet reportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
            if (reportSheet != null)
            {
                Excel.Worksheet worksheet = selectedTarget.Worksheet;
                string range = selectedTarget.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                    Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                ReportController.ParseColRange(range, ref startline, ref stopline);

                for (int i = startline; i <= stopline; i++)
                {
                    Excel.Range rangeSelected = (Excel.Range)worksheet.Range[worksheet.Cells[1, i], worksheet.Cells[1, i]];
                    double outlineLevel = rangeSelected.Columns.OutlineLevel;
                    maxOutlineLevel = outlineLevel > maxOutlineLevel ? outlineLevel : maxOutlineLevel;
                }

                // As for rows, an ungrouped column (level 1) needs no Ungroup call.
                int noOfCellsToUnGroup = Convert.ToInt32(maxOutlineLevel) - 1;

                while (0 < noOfCellsToUnGroup)
                {
                    Excel.Range r = (Excel.Range)worksheet.Range[worksheet.Cells[1, startline], worksheet.Cells[1, stopline]];
                    r.Columns.Ungroup();
                    noOfCellsToUnGroup--;
                }
            }
        }

        /// <summary>
        /// Column counterpart of commandBarButtonAddRowGrouping_Click: repeater FirstLine and
        /// LastLine are column numbers here, and the order is chosen by the sheet's SummaryRow
        /// setting, as for rows.
        /// </summary>
        private void commandBarButtonAddColGrouping_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            string range = selectedTarget.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            IReportSheet reportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
            Excel.Worksheet worksheet = selectedTarget.Worksheet;
            
            int valueStart = -1;
            int valueEnd = -1;

            if (reportSheet != null && this.ShowGroupingOptionSelector(worksheet))
            {
           
                ReportController.ParseColRange(range, ref valueStart, ref valueEnd);
                IDesignRow startDesignRow = reportSheet.DesignSectionColumns.FindDesignRowIn(valueStart, valueEnd);
                int repCount = startDesignRow.Repeaters.Count;

                if (repCount == 1)
                {
                    IDesignSectionRepeater repeater = startDesignRow.Repeaters[0];
                    Excel.Range rangeSelected = (Excel.Range)worksheet.Range[worksheet.Cells[1,repeater.FirstLine ], worksheet.Cells[1,repeater.LastLine]];
                    rangeSelected.EntireColumn.Group();
                }
                else if (worksheet.Outline.SummaryRow == Excel.XlSummaryRow.xlSummaryAbove)
                {
                    for (int i = 1; i < repCount; i++)
                    {
                        IDesignSectionRepeater currRepeater = startDesignRow.Repeaters[i];
                        Excel.Range rangeToGroup = (Excel.Range)worksheet.Range[worksheet.Cells[1,currRepeater.FirstLine ], worksheet.Cells[1,currRepeater.LastLine ]];
                        rangeToGroup.EntireColumn.Group();
                    }
                }
                else
                {
                    for (int i = repCount - 1; i >= 1; i--)
                    {
                        IDesignSectionRepeater currRepeater = startDesignRow.Repeaters[i];
                        Excel.Range rangeToGroup = (Excel.Range)worksheet.Range[worksheet.Cells[1,currRepeater.FirstLine ], worksheet.Cells[1,currRepeater.LastLine ]];
                        rangeToGroup.EntireColumn.Group();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the grouping option dialog until the user turns it off: once ShowGroupingSettings
        /// comes back false, later calls return true with no dialog. Cancelling the dialog returns
        /// false and the caller groups nothing.
        /// </summary>
        private bool ShowGroupingOptionSelector(Excel.Worksheet excelWorksheet)
        {
            if (!showGroupingSetting)
            {
                return true;
            }
            ExcelGroupingOptionSelector optionSelectorWindow = new ExcelGroupingOptionSelector(excelWorksheet);
            if (optionSelectorWindow.ShowDialog() == DialogResult.OK)
            {
                showGroupingSetting = optionSelectorWindow.ShowGroupingSettings;
                return true;
            }
            return false;

        }

        /// <summary>
        /// Pastes the copied design cell into every cell of every area of the selection. For each
        /// cell the design pane is pointed at the source, the design is copied from copiedCell on
        /// the source sheet to the target key, the pane is pointed at the target and the clipboard
        /// content pasted. An error on one cell is shown as a warning and the loop continues with
        /// the next.
        /// </summary>
        private void commandBarButtonCellPaste_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            IReportSheet reportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
            foreach (Excel.Range currentRange in selectedTarget.Areas)
            {
                int rowsCount = currentRange.Rows.Count;
                int columnsCount = currentRange.Columns.Count;

                if (reportSheet != null)
                {
                    for (int i = 1; i <= rowsCount; i++)
                    {
                        for (int j = 1; j <= columnsCount; j++)
                        {
                            Excel.Range currentCell = currentRange[i, j] as Excel.Range;
                            CellKey currentKey = new CellKey(currentCell.Cells.Row, currentCell.Cells.Column);

                            try
                            {
                                actionsPane.ReportDesignPane.SelectionChange(copiedCellRange);
                                reportSheet.CopyDesignCell(copiedCell, currentKey, ReportController.GetSheet2(copiedCellRange.Worksheet));
                                actionsPane.ReportDesignPane.SelectionChange(currentCell);
                                selectedTarget.PasteSpecial(Excel.XlPasteType.xlPasteAll,
                                    Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone
                                    , missing, missing);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies one design cell: the clipboard is cleared, the selection and its top-left key
        /// stored and the cells copied. The other copy fields are cleared, so only one copy kind is
        /// pending at a time; EnableDisableMenuItems offers a paste only for the kind that is set.
        /// </summary>
        private void commandBarButtonCellCopy_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            Clipboard.Clear();
            copiedCellRange = selectedTarget;
            copiedCell = new CellKey(selectedTarget.Cells.Row, selectedTarget.Cells.Column);
            selectedTarget.Copy(missing);
            copiedRange = null;
            copiedRow = null;
            copiedColumn = null;
        }

        /// <summary>
        /// Pastes a copied sheet onto the selected sheet. If the target already has design items
        /// the user must confirm: yes notes the names of its existing chart objects and pictures so
        /// they are deleted after the paste, leaving only the copied ones; no changes nothing. The
        /// design is copied with CopyFrom before Excel pastes the cells, then the noted objects go,
        /// the mappings are refreshed and chart series are pointed at this sheet.
        /// </summary>
        private void commandBarButtonSheetPaste_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            IReportSheet reportSheetExisting = ReportController.GetSheet2(selectedTarget.Worksheet);
            Excel.ChartObjects chartObjects = null;
            Excel.Pictures picObjects = null;
            // To store the names of the existing chart objects and pictures on the worksheet if any. 
            ArrayList chrtObjectsList = new ArrayList();
            ArrayList picObjectsList = new ArrayList();
            Excel.PivotLayout pivotLayOut = null;
            try
            {               

                if (reportSheetExisting.IsAnyDesignItemExist())
                {
                    DialogResult dResult = MessageBox.Show(Resources.MSGSHEETDESIGNEXIST,
                            ReportController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dResult == DialogResult.Yes)
                    {
                        // Get all chart objects and pictures in the worksheet where sheet is copy to.
                        chartObjects = ((Excel.ChartObjects)
                                     selectedTarget.Worksheet.ChartObjects(Type.Missing));
                        picObjects = ((Excel.Pictures)
                                     selectedTarget.Worksheet.Pictures(Type.Missing));
                        // Names are noted only when the collection holds items and is visible.
                        if (chartObjects.Count > 0 && chartObjects.Visible)
                        {
                            foreach (Excel.ChartObject chartobject in chartObjects)
                            {
                                chrtObjectsList.Add(chartobject.Name);
                            }
                        }
                        if (picObjects.Count > 0 && picObjects.Visible)
                        {
                            foreach (Excel.Picture pictureObject in picObjects)
                            {
                                picObjectsList.Add(pictureObject.Name);
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                if (reportSheetExisting != null)
                {
                    reportSheetExisting.CopyFrom(copiedReportSheet, false, false);
                    actionsPane.ReportDesignPane.ActiveSheetChanged(reportSheetExisting);
                    selectedTarget.Worksheet.Paste(missing, missing);
                    #region Remove the chart objects and pictures existing in the copy to worksheet.
                    if (chrtObjectsList != null)
                    {
                        Excel.ChartObject cobject;
                        foreach (string charttobjects in chrtObjectsList)
                        {
                            cobject = (Excel.ChartObject)(((Excel.ChartObjects)
                                 selectedTarget.Worksheet.ChartObjects(missing)).Item(charttobjects));
                            cobject.Delete();
                        }
                    }
                    if (picObjectsList != null)
                    {
                        Excel.Picture picObject;
                        foreach (string picobjects in picObjectsList)
                        {
                            picObject = (Excel.Picture)(((Excel.Pictures)
                                 selectedTarget.Worksheet.Pictures(missing)).Item(picobjects));
                            picObject.Delete();
                        }
                    }
                        #endregion
                    // Refresh the mappings
                   actionsPane.ReportDesignPane.RefreshCurrentSheet() ;
                    // Replace the series formula        
                    foreach (Excel.ChartObject chartObject in ((Excel.ChartObjects)
                                     selectedTarget.Worksheet.ChartObjects(oMissing)))
                    {
                        // Pivot charts are skipped because CopyPivotTables rebuilds them. In every
                        // other chart each series formula has the source sheet name replaced, e.g.
                        // a series reading Sheet1!$B$2:$B$5 copied to Sheet2 then reads
                        // Sheet2!$B$2:$B$5.
                        pivotLayOut = chartObject.Chart.PivotLayout;
                        // Not to consider the details from pivot charts
                        if(pivotLayOut==null)
                        { 
                            Excel.SeriesCollection seriesCollection = (Excel.SeriesCollection)chartObject.Chart.SeriesCollection(oMissing);
                            foreach (Excel.Series aa in seriesCollection)
                            {
                                aa.Formula = aa.Formula.Replace(copiedWorksheet.Name, selectedTarget.Worksheet.Name);
                            }
                        }
                    }
                    CopyPivotTables();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Copies the selected report sheet: the report sheet, its used range and the worksheet are
        /// stored, all cells copied to the clipboard, and the other copy kinds cleared. Sheets that
        /// are not report sheets are ignored.
        /// </summary>
        private void commandBarButtonSheetCopy_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            copiedReportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
            if (copiedReportSheet != null)
            {
                copiedRange = selectedTarget.Worksheet.UsedRange;
                copiedWorksheet = selectedTarget.Worksheet;
                copiedWorksheet.Cells.Copy(missing);
                copiedRow = null;
                copiedColumn = null;
                copiedCell = null; 
            }
        }

        /// <summary>
        /// Pastes the copied design column onto each selected column. For every column of every
        /// area a new design row object is built from copiedColumn for that column number and added
        /// to the column section, then PasteDesignRow copies the design into it. Example: pasting
        /// onto D:E creates design columns for 4 and 5. Excel then pastes the clipboard and the
        /// first new design column is selected in the pane.
        /// </summary>
        private void commandBarButtonColumnPaste_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            int columnNoStart = 0;
            int columnsCount = 0;
            IDesignRow newDesignRow = null;
            IReportSheet report = ReportController.GetSheet2(selectedTarget.Worksheet);
            if (report != null)
            {
                foreach (Excel.Range currentRange in selectedTarget.Areas)
                {
                    columnNoStart = currentRange.Column;
                    columnsCount = currentRange.Columns.Count;

                    for (int i = 1; i <= columnsCount; i++)
                    {
                        int columnNo = columnNoStart + i-1;
                        IDesignRow tempDesignRow = CoreUtil.CreateSerializableObject(typeof(IDesignRow), new DesignRowConstructorArgs(report.DesignSectionColumns.DesignRowCount,
                        copiedColumn, report.DesignSectionColumns, columnNo, false,0)) as IDesignRow;
                        if (newDesignRow == null)
                        {
                            newDesignRow = tempDesignRow;
                        }
                        report.DesignSectionColumns.Add(tempDesignRow);
                        report.PasteDesignRow(copiedColumn, columnNo);
                    }
                }
                selectedTarget.PasteSpecial(Excel.XlPasteType.xlPasteAll, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone, missing, missing);
                this.actionsPane.ReportDesignPane.SelectDesignRow(newDesignRow);

            }
        }

        /// <summary>
        /// Copies the design column found within the selected columns. copyLineOffset is the
        /// distance from the selection start to the design column's first line, e.g. a selection
        /// from column 2 with the design column starting at 3 gives 1. The other copy kinds are
        /// cleared.
        /// </summary>
        private void commandBarButtonColumnCopy_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            string rangeAddress = selectedTarget.get_Address(missing, missing, Excel.XlReferenceStyle.xlA1, missing, missing);
            IReportSheet report = ReportController.GetSheet2(selectedTarget.Worksheet);
            if (report != null)
            {
                ReportController.ParseColRange(rangeAddress, ref copyLineStart, ref copyLineStop);
                copiedColumn = report.DesignSectionColumns.FindDesignRowIn(copyLineStart, copyLineStop);
                selectedTarget.Copy(missing);
                copyLineOffset = copiedColumn.FirstLine - copyLineStart;
                copiedRange = null;
                copiedRow = null;
                copiedCell = null;
            }
        }

        /// <summary>
        /// Row counterpart of commandBarButtonColumnPaste_Click: one new design row per selected
        /// row, built from copiedRow and added to the row section.
        /// </summary>
        private void commandBarButtonRowPaste_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            int rowNoStart = 0;
            int rowsCount = 0;
            IDesignRow newDesignRow = null;
            IReportSheet report = ReportController.GetSheet2(selectedTarget.Worksheet);
            if (report != null)
            {
                foreach (Excel.Range currentRange in selectedTarget.Areas)
                {
                    rowNoStart = currentRange.Row;
                    rowsCount = currentRange.Rows.Count;

                    for (int i = 1; i <= rowsCount; i++)
                    {
                        int rowNo = rowNoStart + i - 1;
                        IDesignRow tempDesignRow = CoreUtil.CreateSerializableObject(typeof(IDesignRow), new DesignRowConstructorArgs(report.DesignSectionRows.DesignRowCount,
                        copiedRow, report.DesignSectionRows, rowNo, false, 0)) as IDesignRow;
                        if (newDesignRow == null)
                        {
                            newDesignRow = tempDesignRow;
                        }
                        report.DesignSectionRows.Add(tempDesignRow);
                        report.PasteDesignRow(copiedRow, rowNo);
                    }
                }
                selectedTarget.PasteSpecial(Excel.XlPasteType.xlPasteAll, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone, missing, missing);
                this.actionsPane.ReportDesignPane.SelectDesignRow(newDesignRow);
            }
        }

        /// <summary>
        /// Row counterpart of commandBarButtonColumnCopy_Click, with copyLineOffset counted in
        /// rows.
        /// </summary>
        private void commandBarButtonRowCopy_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            string rangeAddress = selectedTarget.get_Address(missing, missing, Excel.XlReferenceStyle.xlA1, missing, missing);
            IReportSheet report = ReportController.GetSheet2(selectedTarget.Worksheet);
            if (report != null)
            {
                ReportController.ParseRowRange(rangeAddress, ref copyLineStart, ref copyLineStop);
                selectedTarget.Copy(missing);
                copiedRow = report.DesignSectionRows.FindDesignRowIn(copyLineStart, copyLineStop);
                copyLineOffset = copiedRow.FirstLine - copyLineStart;
                copiedRange = null;
                copiedColumn = null;
                copiedCell = null;
            }
        }

        /// <summary>
        /// While copying the sheet to another sheet a references generated in Pivot tables has 
        /// to be corrected.
        /// </summary>
        private void CopyPivotTables()
        {
            #region Variable Declaration
            ArrayList pivotNameList = new ArrayList(); // To store list of pivot names
            // ScreenUpdating is switched off for the rebuild, and the value read here is restored
            // in finally.
            bool settingData = Application.ScreenUpdating;
            #endregion

            try
            {
            #region Set up Memory.
            Application.ScreenUpdating = false;

            // Clear all the pivot tables in the active sheet
            foreach (Excel.PivotTable pivotTable in ((Excel._Worksheet)
                                this.selectedTarget.Worksheet).PivotTables(missing))
            {
                // TableRange2 spans the whole pivot including its page fields, so each pivot table
                // on the destination sheet is cleared completely.
                pivotTable.TableRange2.Clear();
            }
            #endregion

            foreach (Excel.PivotTable pivotName in ((Excel._Worksheet)
                                            this.copiedWorksheet).PivotTables(missing))
            {
                // The copied sheet's pivots are looked up in the book's pivot collection and the
                // entries sorted.
                pivotNameList.Add(ReportBook.PivotCollection[pivotName.Name]);
            }
            // Sort the list of the pivot tables by number
            pivotNameList.Sort();

            #region Delete the Existing Pivot tables and Pivot charts if any.
            // All of the charting objects deleted in the destination sheet and should
            // be recreated while creating new pivot tables.
            foreach (Excel.ChartObject chrtObject in (Excel.ChartObjects)
                                ((Excel._Worksheet)this.selectedTarget.Worksheet).ChartObjects(missing))
            {
                // Pivot charts on the destination are deleted; the loop below adds new ones in
                // their place.
                if (chrtObject.Chart.PivotLayout != null)
                    chrtObject.Delete();
            }
            #endregion


            #region Copying data from the pivot to the desination sheet

            #region First try to pick all the charting objects existing in the pivot
            #region Before copying the pivot table delete the pivot table in destination to make the name unique
            // Copy the chart objects
            foreach (Excel.ChartObject chartobj in (Excel.ChartObjects)
                            ((Excel._Worksheet)this.copiedWorksheet).ChartObjects(missing))
            {

                // For each pivot chart on the copied sheet, a chart object with the same position,
                // size and chart type is added to the destination and sourced from the pivot table
                // at the same top-left cell there.
                if (chartobj.Chart.PivotLayout != null)
                {
                    Excel.PivotTable originalpivot = chartobj.Chart.PivotLayout.PivotTable;

                    Excel.PivotTable pvTable = ((Excel.Range)
                        selectedTarget.Worksheet.Cells[originalpivot.TableRange2.Row,
                                                    originalpivot.TableRange2.Column]).PivotTable;
                    Excel.ChartObjects objDest = ((Excel.ChartObjects)
                                selectedTarget.Worksheet.ChartObjects(missing));
                    Excel.ChartObject chrt = objDest.Add(chartobj.Left, chartobj.Top,
                                    chartobj.Width, chartobj.Height);
                    chrt.Chart.ChartType = chartobj.Chart.ChartType;
                    ((Excel._Chart)chrt.Chart).SetSourceData(pvTable.TableRange2, missing);
                }
            }
            #endregion
            #endregion
            #endregion
            }
            finally
            {
            #region Restore the earlier display settings.
            Application.ScreenUpdating = settingData;
            #endregion
            }
        }

        /// <summary>
        /// This method indicates whether a DesignRow has been selected or not.
        /// </summary>
        /// <param name="selectedRowType"></param>
        /// <returns>True if a DesignRow is selected</returns>
        private bool DesignRowSelected(DesignType selectedRowType)
        {
            // Counts design rows inside the span from the first selected row or column to the
            // last, e.g. Row 4 with 5 rows gives the span 4 to 8. The result is true only for
            // exactly one design row in a single-area selection.
            IReportSheet reportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
            int noOfDesignRowsSelected = 0;
            int noOfAreasSelected = 0;

            if (selectedRowType == DesignType.DesignRows)
            {
                noOfDesignRowsSelected = reportSheet.DesignSectionRows.DesignRowsInside(selectedTarget.Row,
                    (selectedTarget.Row + selectedTarget.Rows.Count - 1));
            }
            else
            {
                noOfDesignRowsSelected = reportSheet.DesignSectionColumns.DesignRowsInside(selectedTarget.Column,
                    (selectedTarget.Column + selectedTarget.Columns.Count - 1));
            }

            noOfAreasSelected = selectedTarget.Areas.Count;

            if ((noOfDesignRowsSelected != 1) || (noOfAreasSelected != 1))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// This method indicates whether there are no DesignRows are selected.
        /// </summary>
        /// <param name="selectedRowType"></param>
        /// <returns>True if no DesignRows are selected</returns>
        public bool NoDesignRowsSelected(DesignType selectedRowType)
        {
            // Checks each selection area and stops at the first one that holds design rows; the
            // result is true when none does. Any exception gives false, which keeps the paste and
            // create buttons disabled.
            try
            {
                IReportSheet reportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
                int noOfDesignRowsSelected = 0;

                if (selectedRowType == DesignType.DesignRows)
                {
                    foreach (Excel.Range selectedArea in selectedTarget.Areas)
                    {
                        noOfDesignRowsSelected = reportSheet.DesignSectionRows.DesignRowsInsideSelectedRange(selectedArea.Row,
                        (selectedArea.Row + selectedArea.Rows.Count - 1));
                        if (noOfDesignRowsSelected > 0)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    foreach (Excel.Range selectedArea in selectedTarget.Areas)
                    {
                        noOfDesignRowsSelected = reportSheet.DesignSectionColumns.DesignRowsInsideSelectedRange(selectedArea.Column,
                        (selectedArea.Column + selectedArea.Columns.Count - 1));
                        if (noOfDesignRowsSelected > 0)
                        {
                            break;
                        }
                    }
                }

                if (noOfDesignRowsSelected == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the custom context menu items for the right-clicked range. URL items from the last
        /// click are removed and every item hidden first, then items are shown and enabled by mode
        /// and by the shape of the selection; each popup is shown only if one of its buttons ended
        /// up visible.
        /// </summary>
        private void EnableDisableMenuItems(Excel.Range target)
        {
            ClearUrlCommandBarButtons();

            try
            {
                IntializeCommandBarButtonVisibility();
            }
            catch (COMException)
            {
                // If the stored menu controls can't be reached, the menus are rebuilt through the
                // activation handler and the reset repeated.
                ThisWorkbook_ActivateEvent();
                IntializeCommandBarButtonVisibility();
            }

            // Design mode: the selection shape picks the menu. All rows and all columns is the
            // whole sheet, all rows alone means full columns, all columns alone means full rows,
            // and a single cell gets the cell items.
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                int noOfSelectedRows = target.Rows.Count;
                if (noOfSelectedRows.Equals(target.Worksheet.Rows.Count))
                {
                    int noOfSelectedColumns = target.Columns.Count;
                    if (noOfSelectedColumns.Equals(target.Worksheet.Columns.Count))
                    {
                        this.commandBarButtonSheetCopy.Visible = true;
                        this.commandBarButtonSheetCopy.Enabled = true;

                        this.commandBarButtonSheetPaste.Visible = true;
                        // Sheet paste needs a copied sheet and Excel still in cut or copy mode; a
                        // CutCopyMode of 0 means Excel is in neither.
                        if (this.copiedRange != null)
                        {
                            if(((Excel._Application)this.Application).CutCopyMode == 0)
                            {
                                commandBarButtonSheetPaste.Enabled = false;
                            }
                            else
                            {
                                commandBarButtonSheetPaste.Enabled = true;
                            }

                            
                        }
                        else
                        {
                            this.commandBarButtonSheetPaste.Enabled = false;
                        }
                    }
                    else
                    {
                        this.EnableDisableCopyPasteMenuItems(this.commandBarButtonColumnCopy,
                                                             this.commandBarButtonColumnPaste, DesignType.DesignColumns,
                                                             this.copiedColumn);
                        this.EnableDisableDesignRowMenuItems(DesignType.DesignColumns, this.commandBarButtonCreateDesignColumn,
                                                             this.commandBarButtonRemoveDesignColumn);
                        this.EnableDisableColumnGroupingMenuItem(DesignType.DesignColumns);
                    }
                }
                else
                {
                    int noOfSelectedColumns = target.Columns.Count;
                    if (noOfSelectedColumns.Equals(target.Worksheet.Columns.Count))
                    {
                        this.EnableDisableCopyPasteMenuItems(this.commandBarButtonRowCopy, this.commandBarButtonRowPaste,
                                                             DesignType.DesignRows, this.copiedRow);
                        this.EnableDisableDesignRowMenuItems(DesignType.DesignRows, this.commandBarButtonCreateDesignRow,
                                                             this.commandBarButtonRemoveDesignRow);
                        this.EnableDisableRowGroupingMenuItem(DesignType.DesignRows);
                    }
                    else
                    {
                        if (noOfSelectedRows.Equals(1))
                        {
                            if (noOfSelectedColumns.Equals(1))
                            {
                                this.commandBarButtonCellCopy.Visible = true;
                                this.commandBarButtonCellPaste.Visible = true;

                                // Cell copy is enabled only for a single-area selection on a
                                // design cell.
                                if (target.Areas.Count == 1 && IsActiveCellDesignCell(target))
                                {
                                    this.commandBarButtonCellCopy.Enabled = true;
                                }
                            }
                        }
                    }
                }

                // Cell paste is disabled without a copied cell. Otherwise, unless whole rows or
                // columns are selected, any design cell in the selection disables it; if there is
                // none it follows CutCopyMode.
                if (this.copiedCell == null)
                {
                    this.commandBarButtonCellPaste.Enabled = false;
                }
                else
                {
                    noOfSelectedRows = target.Rows.Count;
                    int noOfSelectedColumns = target.Columns.Count;
                    bool isSelectedAreaDesignCell = false;

                    if (!noOfSelectedRows.Equals(target.Worksheet.Rows.Count) && !noOfSelectedColumns.Equals(target.Worksheet.Columns.Count))
                    {
                        for (int i = 1; i <= noOfSelectedRows; i++)
                        {
                            for (int j = 1; j <= noOfSelectedColumns; j++)
                            {
                                Excel.Range currentCell = target[i, j] as Excel.Range;

                                isSelectedAreaDesignCell = isSelectedAreaDesignCell || IsActiveCellDesignCell(currentCell);

                                if (isSelectedAreaDesignCell)
                                {
                                    commandBarButtonCellPaste.Enabled = false;
                                    break;
                                }
                            }
                        }
                    }
                    if (!isSelectedAreaDesignCell)
                    {
                        if (((Excel._Application)this.Application).CutCopyMode == 0)
                        {
                            commandBarButtonCellPaste.Enabled = false;
                        }
                        else
                        {
                            commandBarButtonCellPaste.Enabled = true;
                        }
                    }
                }

            }
            else
            {
                // Report mode: full rows get the explanation sheet's URL items for the active row
                // and the write-back insert-row item, full columns get the insert-column item, and
                // a single cell gets zoom-in and drill-down where designs exist for its report
                // item.
                int noOfSelectedColumns = target.Columns.Count;
                if (noOfSelectedColumns.Equals(target.Worksheet.Columns.Count))
                {
                    ExplanationSheet excelSheet = BrExecutionTemplate.Instance.GetExplanationSheet(ReportBook.ExecWb.ActiveSheet);
                    int activeRow = ((Excel._Application)this.Application).ActiveCell.Row;
                    int activeColumn = ((Excel._Application)this.Application).ActiveCell.Column;

                    if (excelSheet != null)
                    {
                        if (excelSheet.UrlItems.GetCount() != 0)
                        {
                            // UrlItems is read with the active row minus one, so a click on row 5
                            // reads entry 4.
                            foreach (UrlItem currentUrlItem in excelSheet.UrlItems.GetItems(activeRow - 1))
                            {
                                if (currentUrlItem.UrlData != null && currentUrlItem.UrlData != "")
                                {
                                    this.AddUrlCommandBarButton(currentUrlItem);
                                }
                            }
                        }
                    }
                    this.EnableDisableWbMenuItems(activeRow, DesignType.DesignRows, this.commandBarButtonInsertWbRow);
                }
                else
                {
                    int noOfSelectedRows = target.Rows.Count;
                    if (noOfSelectedRows.Equals(target.Worksheet.Rows.Count))
                    {
                        int activeColumn = ((Excel._Application)this.Application).ActiveCell.Column;
                        this.EnableDisableWbMenuItems(activeColumn, DesignType.DesignColumns, this.commandBarButtonInsertWbCol);
                    }
                    else
                    {
                        if (noOfSelectedRows.Equals(1))
                        {
                            if (target.Columns.Count.Equals(1))
                            {
                                this.commandBarButtonZoomIn.Visible = false;
                                this.commandBarButtonZoomIn.Enabled = false;
                                this.commandBarButtonDrillDown.Visible = false;
                                this.commandBarButtonDrillDown.Enabled = false;

                                int rowActiveCell = ((Excel._Application)this.Application).ActiveCell.Row;
                                int columnActiveCell = ((Excel._Application)this.Application).ActiveCell.Column;

                                IReportSheet reportSheet = ReportController.GetSheet2((Excel.Worksheet)((ExcelWorksheet)(ReportBook.ExecWb.ActiveSheet)).ContextObject);

                                if (reportSheet != null)
                                {
                                    // Each item is shown only when the active cell maps to a
                                    // report item whose design cell has a zoom-in or drill-down
                                    // design.
                                    ReportDesignLinkItem reportItem = reportSheet.ZoomInReportItems.GetReportItem(new CellKey(rowActiveCell, columnActiveCell));
                                    if ((reportItem != null) && reportSheet.ZoomInDesign.ZoomInDesignExists(reportItem.DesignCellKey))
                                    {
                                        this.commandBarButtonZoomIn.Enabled = true;
                                        this.commandBarButtonZoomIn.Visible = true;
                                    }
                                    else
                                    {
                                        this.commandBarButtonZoomIn.Enabled = false;
                                        this.commandBarButtonZoomIn.Visible = false;
                                    }

                                    if ((reportItem != null) && reportSheet.DrillDownDesign.DrillDownDesignExists(reportItem.DesignCellKey))
                                    {
                                        this.commandBarButtonDrillDown.Enabled = true;
                                        this.commandBarButtonDrillDown.Visible = true;
                                    }
                                    else
                                    {
                                        this.commandBarButtonDrillDown.Enabled = false;
                                        this.commandBarButtonDrillDown.Visible = false;
                                    }
                                }
                            }
                            else
                            {
                                this.commandBarButtonZoomIn.Visible = false;
                                this.commandBarButtonZoomIn.Enabled = false;
                                this.commandBarButtonDrillDown.Visible = false;
                                this.commandBarButtonDrillDown.Enabled = false;
                            }
                        }
                        else
                        {
                            this.commandBarButtonZoomIn.Visible = false;
                            this.commandBarButtonZoomIn.Enabled = false;
                            this.commandBarButtonDrillDown.Visible = false;
                            this.commandBarButtonDrillDown.Enabled = false;
                        }
                    }

                }

            }

            // A popup becomes visible and enabled only when at least one of its buttons is
            // visible.
            foreach (Office.CommandBarButton currentButton in this.commandBarPopupBROptionsRow.Controls)
            {
                if (currentButton.Visible)
                {
                    this.commandBarPopupBROptionsRow.Visible = true;
                    this.commandBarPopupBROptionsRow.Enabled = true;
                    break;
                }
            }

            foreach (Office.CommandBarButton currentButton in this.commandBarPopupBROptionsColumn.Controls)
            {
                if (currentButton.Visible)
                {
                    this.commandBarPopupBROptionsColumn.Visible = true;
                    this.commandBarPopupBROptionsColumn.Enabled = true;
                    break;
                }
            }

            foreach (Office.CommandBarButton currentButton in this.commandBarPopupBROptionsSheet.Controls)
            {
                if (currentButton.Visible)
                {
                    this.commandBarPopupBROptionsSheet.Visible = true;
                    this.commandBarPopupBROptionsSheet.Enabled = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Copy is enabled when exactly one design row or column is selected. Paste is enabled only
        /// when a row or column of that kind was copied, Excel is still in cut or copy mode and the
        /// selection contains no design rows, since pasting creates new ones.
        /// </summary>
        private void EnableDisableCopyPasteMenuItems(CommandBarButton copyButton, CommandBarButton pasteButton, DesignType designType, IDesignRow design)
        {
            copyButton.Visible = true;
            copyButton.Enabled = this.DesignRowSelected(designType);

            pasteButton.Visible = true;
            if (design != null)
            {
                if (((Excel._Application)this.Application).CutCopyMode == 0)
                {
                    pasteButton.Enabled = false;
                }
                else
                {
                    pasteButton.Enabled = this.NoDesignRowsSelected(designType);
                }
            }
            else
            {
                pasteButton.Enabled = false;
            }
        }

        /// <summary>
        /// Offers row grouping only when exactly one design row is selected. When any row of the
        /// selection already has an outline level above 1, only removal is enabled; otherwise only
        /// adding is. Without a single design row both are disabled and their visibility is left as
        /// set before.
        /// </summary>
        private void EnableDisableRowGroupingMenuItem(DesignType designType)
        {
            if (this.DesignRowSelected(designType))
            {
                this.commandBarButtonRemoveRowGrouping.Visible = true;
                this.commandBarButtonAddRowGrouping.Visible = true;

                bool isAddgroupingEnable = false;

                int valueStart = -1;
                int valueEnd = -1;

                IReportSheet reportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
                Excel.Worksheet worksheet = selectedTarget.Worksheet;
                string range = selectedTarget.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                    Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                ReportController.ParseRowRange(range, ref valueStart, ref valueEnd);

                IDesignRow startDesignRow = reportSheet.DesignSectionRows.FindDesignRowIn(valueStart, valueEnd);

                for (int i = valueStart; i <= valueEnd; i++)
                {
                    Excel.Range rangeSelected = (Excel.Range)worksheet.Range[worksheet.Cells[i, 1], worksheet.Cells[i, 1]];
                    double outlineLevel = rangeSelected.Rows.OutlineLevel;
                    if (outlineLevel > 1)
                    {
                        isAddgroupingEnable = true;
                    }
                }

                if (isAddgroupingEnable)
                {
                    this.commandBarButtonAddRowGrouping.Enabled = false;
                    this.commandBarButtonRemoveRowGrouping.Enabled = true;
                }
                else
                {
                    this.commandBarButtonAddRowGrouping.Enabled = true;
                    this.commandBarButtonRemoveRowGrouping.Enabled = false;
                }
            }
            else
            {
                this.commandBarButtonRemoveRowGrouping.Enabled = false;
                this.commandBarButtonAddRowGrouping.Enabled = false;
            }
        }

        /// <summary>
        /// Column counterpart of EnableDisableRowGroupingMenuItem, reading outline levels from row
        /// 1.
        /// </summary>
        private void EnableDisableColumnGroupingMenuItem(DesignType designType)
        {
            if (this.DesignRowSelected(designType))
            {
                this.commandBarButtonRemoveColGrouping.Visible = true;
                this.commandBarButtonAddColGrouping.Visible = true;

                bool isAddgroupingEnable = false;

                int valueStart = -1;
                int valueEnd = -1;

                IReportSheet reportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
                Excel.Worksheet worksheet = selectedTarget.Worksheet;
                string range = selectedTarget.get_Address(System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                    Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                ReportController.ParseColRange(range, ref valueStart, ref valueEnd);

                for (int i = valueStart; i <= valueEnd; i++)
                {
                    Excel.Range rangeSelected = (Excel.Range)worksheet.Range[worksheet.Cells[1, i], worksheet.Cells[1, i]];
                    double outlineLevel = rangeSelected.Columns.OutlineLevel;
                    if (outlineLevel > 1)
                    {
                        isAddgroupingEnable = true;
                    }
                }

                if (isAddgroupingEnable)
                {
                    this.commandBarButtonAddColGrouping.Enabled = false;
                    this.commandBarButtonRemoveColGrouping.Enabled = true;
                }
                else
                {
                    this.commandBarButtonAddColGrouping.Enabled = true;
                    this.commandBarButtonRemoveColGrouping.Enabled = false;
                }

            }
            else
            {
                this.commandBarButtonRemoveColGrouping.Enabled = false;
                this.commandBarButtonAddColGrouping.Enabled = false;
            }
        }

        /// <summary>
        /// Sets ReportController.CurrentReportSection, which commandBarButtonInsertWb_Click reads
        /// on click: null when there are no write-back sets or no report sheet, else the section at
        /// the active row or column. The insert button shows only for a section whose repeater
        /// allows new values.
        /// </summary>
        private void EnableDisableWbMenuItems(int activeItem, DesignType designType, CommandBarButton insertWritebackButton)
        {
            Excel.Worksheet sheet = (Excel.Worksheet)ReportController.ActiveSheet;
            IReportSheet report = ReportBook.GetReportSheet(sheet.Name);

            if (BrDesignTemplate.Instance.NumberOfWritebackSets < 1)
            {
                ReportController.CurrentReportSection = null;
            }
            else if (report != null)
            {
                ReportController.CurrentReportSection = report.GetReportSectionPerExcelRow(activeItem, designType);
            }
            else
            {
                ReportController.CurrentReportSection = null;
            }
            if (ReportController.CurrentReportSection != null)
            {
                IDesignSectionRepeater currentRepeater = (IDesignSectionRepeater)ReportController.CurrentReportSection.Definition;
                if (EnableWbInsertNewRowsMenuItem(currentRepeater))
                {
                    insertWritebackButton.Visible = true;
                    insertWritebackButton.Enabled = true;
                }
                else
                {
                    insertWritebackButton.Visible = false;
                    insertWritebackButton.Enabled = false;
                }
            }
            else
            {
                insertWritebackButton.Visible = false;
                insertWritebackButton.Enabled = false;
            }
        }

        /// <summary>
        /// Create is hidden on fixed sheets and enabled only when no design rows are selected;
        /// remove is always visible and enabled for exactly one selected design row.
        /// </summary>
        private void EnableDisableDesignRowMenuItems(DesignType designType, CommandBarButton createButton, CommandBarButton removeButton)
        {
            createButton.Visible = !ReportController.GetSheet2(selectedTarget.Worksheet).IsFixedSheet;
            createButton.Enabled = this.NoDesignRowsSelected(designType) && !ReportController.GetSheet2(selectedTarget.Worksheet).IsFixedSheet;
            removeButton.Visible = true;
            removeButton.Enabled = this.DesignRowSelected(designType);
        }

        /// <summary>
        /// Baseline before each right click: every popup and item is hidden and disabled, so
        /// EnableDisableMenuItems only has to switch on what applies.
        /// </summary>
        private void IntializeCommandBarButtonVisibility()
        {
            this.commandBarPopupBROptionsRow.Visible = false;
            this.commandBarPopupBROptionsRow.Enabled = false;

            this.commandBarPopupBROptionsColumn.Visible = false;
            this.commandBarPopupBROptionsColumn.Enabled = false;

            this.commandBarPopupBROptionsSheet.Visible = false;
            this.commandBarPopupBROptionsSheet.Enabled = false;

            this.commandBarButtonSheetCopy.Visible = false;
            this.commandBarButtonSheetCopy.Enabled = false;

            this.commandBarButtonSheetPaste.Visible = false;
            this.commandBarButtonSheetPaste.Enabled = false;

            this.commandBarButtonRowCopy.Visible = false;
            this.commandBarButtonRowCopy.Enabled = false;

            this.commandBarButtonRowPaste.Visible = false;
            this.commandBarButtonRowPaste.Enabled = false;

            this.commandBarButtonColumnCopy.Visible = false;
            this.commandBarButtonColumnCopy.Enabled = false;

            this.commandBarButtonColumnPaste.Visible = false;
            this.commandBarButtonColumnPaste.Enabled = false;

            this.commandBarButtonCellCopy.Visible = false;
            this.commandBarButtonCellCopy.Enabled = false;

            this.commandBarButtonCellPaste.Visible = false;
            this.commandBarButtonCellPaste.Enabled = false;

            this.commandBarButtonZoomIn.Visible = false;
            this.commandBarButtonZoomIn.Enabled = false;
            this.commandBarButtonDrillDown.Visible = false;
            this.commandBarButtonDrillDown.Enabled = false;

            this.commandBarButtonInsertWbRow.Visible = false;
            this.commandBarButtonInsertWbRow.Enabled = false;
            this.commandBarButtonInsertWbCol.Visible = false;
            this.commandBarButtonInsertWbCol.Enabled = false;

            this.commandBarButtonCreateDesignRow.Visible = false;
            this.commandBarButtonCreateDesignRow.Enabled = false;
            this.commandBarButtonCreateDesignColumn.Visible = false;
            this.commandBarButtonCreateDesignColumn.Enabled = false;

            this.commandBarButtonRemoveDesignRow.Visible = false;
            this.commandBarButtonRemoveDesignRow.Enabled = false;
            this.commandBarButtonRemoveDesignColumn.Visible = false;
            this.commandBarButtonRemoveDesignColumn.Enabled = false;

            this.commandBarButtonAddColGrouping.Visible = false;
            this.commandBarButtonAddColGrouping.Enabled = false;
            this.commandBarButtonAddRowGrouping.Visible = false;
            this.commandBarButtonAddRowGrouping.Enabled = false;
            this.commandBarButtonRemoveColGrouping.Enabled = false;
            this.commandBarButtonRemoveColGrouping.Visible = false;
            this.commandBarButtonRemoveRowGrouping.Enabled = false;
            this.commandBarButtonRemoveRowGrouping.Visible = false;

        }

        /// <summary>
        /// The button's tag is the key under which AddUrlCommandBarButton stored the URL; a button
        /// without a tag does nothing.
        /// </summary>
        private void commandBarButtonUrl_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancelDefault)
        {
            if (ctrl.Tag != null && ctrl.Tag.Length > 0)
            {
                string urlData = zoomInUrlList[ctrl.Tag.ToString()].ToString();
                UrlManager.LaunchUrl(urlData);
            }
        }

        /// <summary>
        /// Decides whether a cell carries design: a formula resolving to a display item, criteria
        /// with an expression or not empty, or a non-empty write-back item. The report sheet used
        /// is that of the active sheet.
        /// </summary>
        private bool IsActiveCellDesignCell(Excel.Range target)
        {
            CellKey activeCellKey = null;
            ICriterias criteria = null;
            IReportSheet reportSheet = ReportController.GetSheet2((Excel.Worksheet)((ExcelWorksheet)(ReportBook.ExecWb.ActiveSheet)).ContextObject);

            MetaDataItem item = GetDisplayItem(target.Cells.Formula.ToString(), reportSheet);
            if (item != null)
            {
                return true;
            }
            else
            {
                activeCellKey = new CellKey(target.Cells.Row, target.Cells.Column);
                criteria = (ICriterias)reportSheet.CellCriteria[activeCellKey];

                IWriteBackItem writebackItem = reportSheet.GetWriteBackItem(activeCellKey.RowIndex,
                                                        activeCellKey.ColIndex, false);

                if (criteria != null)
                {
                    if (criteria.Expression != null || !criteria.IsEmpty())
                    {
                        return true;
                    }
                }
                if (writebackItem != null)
                {
                    if (!writebackItem.IsEmpty)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// Returns the display item of a formula, or null. Only text starting with = is parsed, and
        /// a parser error or no fragments gives null. Fragments with a field name must all share
        /// it, otherwise null; the last such fragment's Item is returned. Example: fragments with
        /// fields X, none, X give the second X's item; X then Y gives null.
        /// </summary>
        private MetaDataItem GetDisplayItem(string displayItem, IReportSheet report)
        {
            if (!displayItem.StartsWith("="))
                return null;

            ArrayList pfItems;
            IExcelParser pars;
            try
            {
                pars = (IExcelParser)CoreUtil.CreateObject(typeof(IExcelParser), new ExcelParserConstructorArgs(displayItem, report));
                pfItems = pars.Parse();
                if (pfItems == null)
                    return null;
            }
            catch (ReportException)
            {
                return null;
            }

            IFormulaFragment fragment = null;
            IFormulaFragment previousDisplayItem = null;

            //find the last display item by detecting items with fieldnames
            bool firstItem = true;
            foreach (IFormulaFragment item in pfItems)
            {
                if (item.FieldName != null)
                {
                    previousDisplayItem = item;
                    if (firstItem)
                    {
                        fragment = item;
                        previousDisplayItem = item;
                        firstItem = false;
                    }
                    else
                    {
                        if (fragment.FieldName != previousDisplayItem.FieldName)
                        {
                            return null; //equations on Formulas are not allowed
                        }
                        fragment = previousDisplayItem;
                    }
                }
            }

            if (previousDisplayItem != null)
            {
                return previousDisplayItem.Item;
            }
            return null;
        }

        /// <summary>
        /// True when the repeater allows inserting new write-back values, or when another repeater
        /// of the same design row covering the same first and last line does.
        /// </summary>
        private bool EnableWbInsertNewRowsMenuItem(IDesignSectionRepeater currentRepeater)
        {
            List<IDesignSectionRepeater> repeaterList = new List<IDesignSectionRepeater>();
            repeaterList = currentRepeater.DesignRow.Repeaters;

            if (currentRepeater.WbInsertNewValue)
            {
                return true;
            }
            else
            {
                foreach (IDesignSectionRepeater item in repeaterList)
                {
                    if ((currentRepeater.FirstLine == item.FirstLine) && (currentRepeater.LastLine == item.LastLine))
                    {
                        if (item.WbInsertNewValue)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #endregion

        #region Context menus

        // Names of Excel's context menus and ids of the built-in controls the customization follows.
        private const string CellMenuName = "Cell";
        private const string RowMenuName = "Row";
        private const string ColumnMenuName = "Column";
        private const string PivotMenuName = "PivotTable Context Menu";
        private const string SheetTabMenuName = "Ply";
        private const string WorksheetMenuBarName = "Worksheet Menu Bar";
        /// <summary>
        /// Tag that marks the popups added here, so ResetDesignMenus can find and delete them
        /// again.
        /// </summary>
        private const string ContextMenuTag = "WeltadorBROptions";
        /// <summary>
        /// A URL button key is this prefix followed by the number of URL buttons already added, so
        /// the first key ends in 0.
        /// </summary>
        private const string UrlButtonTagPrefix = "WeltadorUrl";
        private const int IdDeleteCells = 292;
        private const int IdDeleteRows = 293;
        private const int IdDeleteColumns = 294;
        private const int IdInsertCells = 295;
        private const int IdInsertRows = 296;
        private const int IdInsertColumns = 297;
        private const int IdEditDelete = 478;
        private const int IdDeleteSheet = 847;
        private const int IdInsertRowColExcel2013 = 3183;

        /// <summary>
        /// Adds the customization's popups to Excel's cell, row and column context menus and
        /// follows Excel's own insert and delete commands. Run on every activation of the workbook,
        /// so the items are added once and belong to this workbook only.
        /// </summary>
        private void AddContextMenus()
        {
            // Existing items are removed first, so repeated activations do not add a second set of
            // popups.
            ResetDesignMenus();
            Office.CommandBars commandBars = this.Application.CommandBars;
            this.commandBarSheetMenu = commandBars[CellMenuName];
            this.commandBarRowMenu = commandBars[RowMenuName];
            this.commandBarColumnMenu = commandBars[ColumnMenuName];
            this.commandBarPivotMenu = commandBars[PivotMenuName];

            // Each popup gets its buttons in display order; the field stored for each button is
            // what EnableDisableMenuItems later shows, hides, enables or disables.
            this.commandBarPopupBROptionsSheet = AddOptionsPopup(this.commandBarSheetMenu);
            this.commandBarButtonSheetCopy = AddMenuButton(this.commandBarPopupBROptionsSheet, Resources.MENUITEMCOPYSHEET, null, commandBarButtonSheetCopy_Click);
            this.commandBarButtonSheetPaste = AddMenuButton(this.commandBarPopupBROptionsSheet, Resources.MENUITEMPASTESHEET, null, commandBarButtonSheetPaste_Click);
            this.commandBarButtonCellCopy = AddMenuButton(this.commandBarPopupBROptionsSheet, Resources.MENUITEMCOPYDESIGNCELL, null, commandBarButtonCellCopy_Click);
            this.commandBarButtonCellPaste = AddMenuButton(this.commandBarPopupBROptionsSheet, Resources.MENUITEMPASTEDESIGNCELL, null, commandBarButtonCellPaste_Click);
            this.commandBarButtonZoomIn = AddMenuButton(this.commandBarPopupBROptionsSheet, Resources.MENUITEMZOOMIN, Resources.ZoomIn16x16, commandBarButtonZoomIn_Click);
            this.commandBarButtonDrillDown = AddMenuButton(this.commandBarPopupBROptionsSheet, Resources.MENUITEMDRILLDOWN, Resources.DrillDown16x16, commandBarButtonDrillDown_Click);

            this.commandBarPopupBROptionsRow = AddOptionsPopup(this.commandBarRowMenu);
            this.commandBarButtonRowCopy = AddMenuButton(this.commandBarPopupBROptionsRow, Resources.MENUITEMCOPYDESIGNROW, null, commandBarButtonRowCopy_Click);
            this.commandBarButtonRowPaste = AddMenuButton(this.commandBarPopupBROptionsRow, Resources.MENUITEMPASTEDESIGNROW, null, commandBarButtonRowPaste_Click);
            this.commandBarButtonCreateDesignRow = AddMenuButton(this.commandBarPopupBROptionsRow, Resources.MENUITEMCREATEROWREPEATER, null, commandBarButtonCreateDesignRow_Click);
            this.commandBarButtonRemoveDesignRow = AddMenuButton(this.commandBarPopupBROptionsRow, Resources.MENUITEMREMOVEROW, null, commandBarButtonRemoveDesignRow_Click);
            this.commandBarButtonAddRowGrouping = AddMenuButton(this.commandBarPopupBROptionsRow, Resources.MENUITEMADDROWGROUPING, null, commandBarButtonAddRowGrouping_Click);
            this.commandBarButtonRemoveRowGrouping = AddMenuButton(this.commandBarPopupBROptionsRow, Resources.MENUITEMREMOVEROWGROUPING, null, commandBarButtonRemoveRowGrouping_Click);
            this.commandBarButtonInsertWbRow = AddMenuButton(this.commandBarPopupBROptionsRow, Resources.MENUITEMINSERTROW, null, commandBarButtonInsertWb_Click);

            this.commandBarPopupBROptionsColumn = AddOptionsPopup(this.commandBarColumnMenu);
            this.commandBarButtonColumnCopy = AddMenuButton(this.commandBarPopupBROptionsColumn, Resources.MENUITEMCOPYDESIGNCOLUMN, null, commandBarButtonColumnCopy_Click);
            this.commandBarButtonColumnPaste = AddMenuButton(this.commandBarPopupBROptionsColumn, Resources.MENUITEMPASTEDESIGNCOLUMN, null, commandBarButtonColumnPaste_Click);
            this.commandBarButtonCreateDesignColumn = AddMenuButton(this.commandBarPopupBROptionsColumn, Resources.MENUITEMCREATECOLREPEATER, null, commandBarButtonCreateDesignColumn_Click);
            this.commandBarButtonRemoveDesignColumn = AddMenuButton(this.commandBarPopupBROptionsColumn, Resources.MENUITEMREMOVECOL, null, commandBarButtonRemoveDesignColumn_Click);
            this.commandBarButtonAddColGrouping = AddMenuButton(this.commandBarPopupBROptionsColumn, Resources.MENUITEMADDCOLGROUPING, null, commandBarButtonAddColGrouping_Click);
            this.commandBarButtonRemoveColGrouping = AddMenuButton(this.commandBarPopupBROptionsColumn, Resources.MENUITEMREMOVECOLGROUPING, null, commandBarButtonRemoveColGrouping_Click);
            this.commandBarButtonInsertWbCol = AddMenuButton(this.commandBarPopupBROptionsColumn, Resources.MENUITEMINSERTCOL, null, commandBarButtonInsertWb_Click);

            // Excel's own insert and delete commands are followed so that the design is moved with
            // the cells (the change event reads the recorded operation).
            FollowBuiltInControl(this.commandBarSheetMenu, IdDeleteCells, commandBarButtonDeleteCell_Click);
            FollowBuiltInControl(this.commandBarSheetMenu, IdInsertCells, commandBarButtonInsertCell_Click);
            FollowBuiltInControl(this.commandBarRowMenu, IdDeleteRows, commandBarButtonDeleteRow_Click);
            FollowBuiltInControl(this.commandBarRowMenu, IdInsertRows, commandBarButtonInsertRow_Click);
            FollowBuiltInControl(this.commandBarColumnMenu, IdDeleteColumns, commandBarButtonDeleteColumn_Click);
            FollowBuiltInControl(this.commandBarColumnMenu, IdInsertColumns, commandBarButtonInsertColumn_Click);
            FollowBuiltInControl(commandBars[WorksheetMenuBarName], IdEditDelete, commandMenuDelete_Click);
            FollowBuiltInControl(commandBars[SheetTabMenuName], IdDeleteSheet, commandSheetDelete_Click);
            AddEventsForRowColInsertForExcel2013();
            // Every item starts hidden until a right click decides what applies.
            IntializeCommandBarButtonVisibility();
        }

        /// <summary>
        /// Takes the customization's items out of Excel's context menus again (when the workbook is
        /// left), so other workbooks show Excel's plain menus.
        /// </summary>
        private void ResetDesignMenus()
        {
            // URL buttons go first, then every handler is detached from the followed built-in
            // buttons and their list is cleared.
            ClearUrlCommandBarButtons();
            foreach (Office.CommandBarButton builtInButton in this.builtInMenuButtons)
            {
                builtInButton.Click -= commandBarButtonDeleteCell_Click;
                builtInButton.Click -= commandBarButtonInsertCell_Click;
                builtInButton.Click -= commandBarButtonDeleteRow_Click;
                builtInButton.Click -= commandBarButtonInsertRow_Click;
                builtInButton.Click -= commandBarButtonDeleteColumn_Click;
                builtInButton.Click -= commandBarButtonInsertColumn_Click;
                builtInButton.Click -= commandMenuDelete_Click;
                builtInButton.Click -= commandSheetDelete_Click;
                builtInButton.Click -= commandBarButtonInsertRowCol_Click;
            }
            this.builtInMenuButtons.Clear();
            foreach (Office.CommandBar menu in new[] { this.commandBarSheetMenu, this.commandBarRowMenu, this.commandBarColumnMenu })
            {
                if (menu == null)
                {
                    continue;
                }
                Office.CommandBarControl popup;
                // FindControl returns one match at a time, so the loop deletes until none is left;
                // menus not fetched yet are skipped.
                while ((popup = menu.FindControl(Office.MsoControlType.msoControlPopup, missing, ContextMenuTag, missing, missing)) != null)
                {
                    popup.Delete(true);
                }
            }
        }

        /// <summary>
        /// From Excel 2013 on the row and column menus carry their own insert control; it is
        /// followed as well (once), each time a menu is about to open.
        /// </summary>
        private void AddEventsForRowColInsertForExcel2013()
        {
            // Unknown versions and versions before 2013 skip this. It runs on every right click,
            // and FollowBuiltInControl keeps a single subscription per handler.
            ExcelApplicationVersion version = BrSystemTemplate.Instance.ExcelApplication.GetExcelApplicationVersion();
            if (version < ExcelApplicationVersion.Excel2013 || version == ExcelApplicationVersion.Na)
            {
                return;
            }
            FollowBuiltInControl(this.commandBarRowMenu, IdInsertRowColExcel2013, commandBarButtonInsertRowCol_Click);
            FollowBuiltInControl(this.commandBarColumnMenu, IdInsertRowColExcel2013, commandBarButtonInsertRowCol_Click);
        }

        /// <summary>Removes the URL items of the previous right click from the row menu.</summary>
        private void ClearUrlCommandBarButtons()
        {
            // A COMException from Delete is ignored so the lists are still cleared; zoomInUrlList
            // is emptied with them, since its keys are only valid for these buttons.
            foreach (Office.CommandBarButton urlButton in this.urlCommandBarButtons)
            {
                urlButton.Click -= commandBarButtonUrl_Click;
                try
                {
                    urlButton.Delete(true);
                }
                catch (COMException)
                {
                }
            }
            this.urlCommandBarButtons.Clear();
            this.zoomInUrlList.Clear();
        }

        /// <summary>
        /// Adds a URL of the explanation sheet's row to the row menu; the button's tag is the key
        /// of its address in zoomInUrlList.
        /// </summary>
        public Office.CommandBarButton AddUrlCommandBarButton(UrlItem urlItem)
        {
            string key = UrlButtonTagPrefix + this.urlCommandBarButtons.Count;
            // The caption falls back to the URL itself when the item has no name.
            string caption = string.IsNullOrEmpty(urlItem.UrlName) ? urlItem.UrlData : urlItem.UrlName;
            Office.CommandBarButton urlButton = AddMenuButton(this.commandBarPopupBROptionsRow, caption, null, commandBarButtonUrl_Click);
            urlButton.Tag = key;
            urlButton.Visible = true;
            urlButton.Enabled = true;
            this.zoomInUrlList[key] = urlItem.UrlData;
            this.urlCommandBarButtons.Add(urlButton);
            return urlButton;
        }

        private Office.CommandBarPopup AddOptionsPopup(Office.CommandBar menu)
        {
            // The last argument of Controls.Add marks the control as temporary, so Excel does not
            // keep it after it closes.
            Office.CommandBarPopup popup = (Office.CommandBarPopup)menu.Controls.Add(Office.MsoControlType.msoControlPopup, missing, missing, missing, true);
            popup.Caption = Resources.CMDBARPOPUPBROPTIONS;
            popup.Tag = ContextMenuTag;
            // BeginGroup draws a separator line above the popup.
            popup.BeginGroup = true;
            return popup;
        }

        private Office.CommandBarButton AddMenuButton(Office.CommandBarPopup popup, string caption, Image icon, Office._CommandBarButtonEvents_ClickEventHandler click)
        {
            Office.CommandBarButton button = (Office.CommandBarButton)popup.Controls.Add(Office.MsoControlType.msoControlButton, missing, missing, missing, true);
            button.Caption = caption;
            button.Style = Office.MsoButtonStyle.msoButtonIconAndCaption;
            if (icon != null)
            {
                button.Picture = GetImage(icon);
            }
            button.Click += click;
            return button;
        }

        private void FollowBuiltInControl(Office.CommandBar menu, int id, Office._CommandBarButtonEvents_ClickEventHandler click)
        {
            // The built-in control is looked up by id; a menu without it is left alone. Detaching
            // before attaching keeps exactly one subscription however often this runs, and each
            // button is listed once for ResetDesignMenus.
            Office.CommandBarButton builtInButton = menu.FindControl(missing, id, missing, missing, missing) as Office.CommandBarButton;
            if (builtInButton == null)
            {
                return;
            }
            builtInButton.Click -= click;
            builtInButton.Click += click;
            if (!this.builtInMenuButtons.Contains(builtInButton))
            {
                this.builtInMenuButtons.Add(builtInButton);
            }
        }

        private void commandBarButtonZoomIn_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            // Zoom-in and drill-down share ShowDetailInformation and differ only in the BrowseType
            // passed.
            ShowDetailInformation(BrowseType.ZoomIn);
        }

        private void commandBarButtonDrillDown_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            ShowDetailInformation(BrowseType.DrillDown);
        }

        /// <summary>Zoom-in or drill-down on the active cell of the executed report.</summary>
        private void ShowDetailInformation(BrowseType browseType)
        {
            try
            {
                // Works on Excel's active cell on the active executed sheet; errors are reported
                // rather than passed to Excel.
                Excel.Range activeCell = ((Excel._Application)this.Application).ActiveCell;
                IReportSheet reportSheet = ReportController.GetSheet2((Excel.Worksheet)((ExcelWorksheet)(ReportBook.ExecWb.ActiveSheet)).ContextObject);
                if (reportSheet != null)
                {
                    ReportController.GetDetailInformation(reportSheet, new CellKey(activeCell.Row, activeCell.Column), browseType);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Report(ex);
            }
        }

        /// <summary>Inserts new write-back values into the repeater of the clicked row or column.</summary>
        private void commandBarButtonInsertWb_Click(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            // CurrentReportSection was set by EnableDisableWbMenuItems when the menu opened; the
            // dialog is modal and disposed once closed.
            if (ReportController.CurrentReportSection != null)
            {
                using (WriteBackInsertNewValues insertDialog = new WriteBackInsertNewValues(ReportController.CurrentReportSection))
                {
                    insertDialog.ShowDialog();
                }
            }
        }

        #endregion

        #region VSTO generated code

        /// <summary>
        /// Call this method from the Startup event of your host controls to initialize
        /// the cached data.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        protected override void Initialize()
        {
            // Order: base initialization first, then the host application and the Globals
            // reference, visual styles, cached data, and finally controls, components and data.
            base.Initialize();
            this.ThisApplication = this.GetHostItem<global::Microsoft.Office.Interop.Excel.Application>(typeof(global::Microsoft.Office.Interop.Excel.Application), "Application");
            Globals.MainWorkbook = this;
            global::System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
        }

        /// <summary>
        /// Call this method from the Startup event of your host controls to complete
        /// initialization.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        protected override void FinishInitialization()
        {
            // InternalStartup runs before OnStartup.
            this.InternalStartup();
            this.OnStartup();
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        protected override void InitializeDataBindings()
        {
            // Data binding is wrapped in BeginInitialization and EndInitialization, which start
            // and end initialization on both the workbook and its actions pane.
            this.BeginInitialization();
            this.BindToData();
            this.EndInitialization();
        }

        /// <summary>
        ///  Put all cached data into worksheet controls.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private void InitializeCachedData()
        {
            // Without a data host nothing is filled; with one, only an initialized cache is
            // written into the workbook.
            if (this.DataHost == null)
            {
                return;
            }

            if (this.DataHost.IsCacheInitialized)
            {
                this.DataHost.FillCachedData(this);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        private void InitializeData()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        private void BindToData()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        private void StartCaching(string MemberName)
        {
            // The caching helpers all pass this workbook and the member name to the data host.
            this.DataHost.StartCaching(this, MemberName);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        private void StopCaching(string MemberName)
        {
            this.DataHost.StopCaching(this, MemberName);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        private bool IsCached(string MemberName)
        {
            return this.DataHost.IsCached(this, MemberName);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void BeginInitialization()
        {
            // The workbook begins initialization before its actions pane, and EndInitialization
            // ends them in the reverse order.
            this.BeginInit();
            this.ActionsPane.BeginInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private void EndInitialization()
        {
            this.ActionsPane.EndInit();
            this.EndInit();
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private void InitializeControls()
        {
            // Creates the actions pane that BeginInitialization and EndInitialization wrap and
            // OnShutdown disposes.
            this.ActionsPane = Globals.Factory.CreateActionsPane(null, null, "ActionsPane", "ActionsPane", this);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeComponents()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWorkbook));
            // The image list belongs to the components container created just before it.
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ActionsPane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // Image keys are set by index, in the order the images are stored in the resource
            // stream.
            this.imageList1.Images.SetKeyName(0, "DrillDown16x16.gif");
            this.imageList1.Images.SetKeyName(1, "DrillDownMask16x16.gif");
            this.imageList1.Images.SetKeyName(2, "ZoomIn16x16.gif");
            this.imageList1.Images.SetKeyName(3, "ZoomInMask16x16.gif");
            ((System.ComponentModel.ISupportInitialize)(this.ActionsPane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool NeedsFill(string MemberName)
        {
            return this.DataHost.NeedsFill(this, MemberName);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        protected override void OnShutdown()
        {
            ((global::System.IDisposable)(this.ActionsPane)).Dispose();
            // The actions pane is disposed before the base shutdown runs.
            base.OnShutdown();
        }

        #endregion
    }
}
