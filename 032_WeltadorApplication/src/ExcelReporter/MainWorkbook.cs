using System.Security.Permissions;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.ExecutionModel;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Util;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.Globals.Ribbons;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin;
using Weltador.Application.ExcelReporter.ServerAccess;
using Weltador.Application.ExcelReporter.Writeback;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter
{
  [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
  [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObject(0)]
  public sealed partial class MainWorkbook : WorkbookBase
  {
    #region Public Properties

    /// <summary>
    /// Gets or sets the start pane control.
    /// </summary>
    /// <value>The start pane control.</value>
    internal StartPane StartPaneControl
    {
      get { return startPane; }

      set { startPane = value; }
    }


    /// <summary>
    /// Gets or sets the action pane control.
    /// </summary>
    /// <value>The action pane control.</value>
    internal ActionsPane ActionPaneControl
    {
      get { return actionsPane; }

      set { actionsPane = value; }
    }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Sets the name of the sheet.
    /// </summary>
    /// <param name="name">The name.</param>
    public void SetSheetName(string name)
    {
      actionsPane.SetSheetName(name);
    }

    /// <summary>
    /// Determines whether action pane parameter pane active.
    /// returns true / false
    /// </summary>
    public bool IsParameterPaneActive()
    {
      return actionsPane.IsParameterPaneActive();
    }
    /// <summary>
    /// Shows the display fields from report.
    /// </summary>
    /// <param name="refresh">if set to <c>true</c> [refresh].</param>
    /// <param name="refreshWhat">The refresh what.</param>
    public void ShowDisplayFieldsFromReport(bool refresh, RefreshType refreshWhat)
    {
      actionsPane.ShowDisplayFieldsFromReport(refresh, refreshWhat);
    }

    /// <summary>
    /// Actions the pane open report.
    /// </summary>
    /// <param name="enable">if set to <c>true</c> [enable].</param>
    public void SetActionPaneExecuteButton(bool enable)
    {
      actionsPane.SetExecuteBookButton(enable);
    }


    /// <summary>
    /// Starts the pane open report.
    /// </summary>
    /// <param name="enable">if set to <c>true</c> [enable].</param>
    public void SetStartPaneExecuteButton(bool enable)
    {
      startPane.SetExecuteBookButton(enable);
    }


    /// <summary>
    /// Toggles the actions pane visibility.
    /// </summary>
    public void ToggleActionsPaneVisibility()
    {
      if (this.ActionsPane.CanFocus) // We have to clear parameter values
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
    /// Sets the actions pane visible.
    /// </summary>
    public void SetActionsPaneVisible()
    {
      if (!this.ActionsPane.CanFocus)
      {
        this.ActionsPane.Show();
        ReportController.Application.DisplayDocumentActionTaskPane = true;
      }
    }
    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// VSTO graph does not support custom actions pane visible when document is open (Though it is supported from Document Customisation libray and design studio)
    /// As a workaround it is required to do the actions after workbook start up and Document.StartupCompleted is the closest event that we can find yet
    /// </summary>
    private void DoPostWorkbookStartupActions()
    {
      ExecutionLogger.LogDebugMessage("Start Post workbook startup actions");
      // Validation runs before any re-execution, write-back copy or re-save, so the ErrorsFound
      // property reflects the report as it was loaded and not as it is after those steps change
      // it.
      ValidateReportOnLoad();

      // if Data Admin Screen Re-execute is selected, Report should be re-executed
      // with new RePublishTemplate values
      if (ReportController.ReExecuteCurrentReport)
      {
        // Re-execution comes before the write-back copy, so the executed sheets exist when the
        // external workbook's data is copied into them.
        actionsPane_ExecuteClick(actionsPane);
      }
      // Not to proceed if REPLACEWRITEBACKDATA action failed due to worksheet mismatch
      if (!ReplaceWriteBackData())
      {
        return;
      }
      // Not to proceed if Re-save report to database failed due to errors in executing the report
      if (!ReSaveReportToDatabase())
      {
        LoadReportInDesignMode();

        // Re-configuring Dsrd Report
        if (BrStateUtil.DsrdCached && !BrStateUtil.ReportRendered)
        {
          ReportController.Application.DisplayDocumentActionTaskPane = false;
        }
        
        // Normal Exel Report
        if (BrStateUtil.DsrdCached == false && BrStateUtil.ReportRendered == false)
        {
          ReportController.EvaluateWeltadorFunction();
        }

        DesignElementsHighlighter.LoadSettings();

        ExecutionLogger.LogDebugMessage("Done with post workbook startup actions");
      }
    }
    /// <summary>
    /// Shows the write-back transactions window owned by the Excel main window. A disposed or
    /// never-created window is rebuilt, and a window that is already visible is left alone. The
    /// NativeWindow only borrows Excel's handle, so it is released again once the window has been
    /// shown.
    /// </summary>
    private void LoadWbTransactionWindow()
    {
      var parent = new NativeWindow();
      parent.AssignHandle(new System.IntPtr(ReportController.Application.Hwnd));
      if (wbTansWindow == null || wbTansWindow.IsDisposed)
      {
        wbTansWindow = new WritebackTransactions();
      }
      
      if (!wbTansWindow.Visible)
      {
        wbTansWindow.Show(parent);
      }
      parent.ReleaseHandle();
    }

    /// <summary>
    /// Replace Execution template with DesignTemplate
    /// </summary>
    private void LoadReportInDesignMode()
    {
      // The connection add-in flag is reset first, so the design mode switch happens once per
      // request and not on every later startup.
      if (ReportController.LoadReportInDesignMode)
      {
        AddInManager.SetConnectionAddInProperty("LoadReportInDesignMode", new object[] { false });

        // If implicit design fails design template should not be loaded
        if (ServerAccessor.Instance.AccessDesignReport)
        {
          startPane.ChangeToDesignMode();
        }
        else
        {
          BrSystemTemplate.Instance.ExcelApplication.ActivateFirstVisibleSheet();
        }
      }
    }

    /// <summary>
    /// Reu-saves report to database, if Application name was passed via ASP parameters.
    /// <returns>
    ///     If Re-save successful:   true
    ///     else:                    false
    /// </returns>
    /// </summary>
    private bool ReSaveReportToDatabase()
    {
      bool resaved = false;

      // Both Publish/Re-publish template will get executed as RePublish
      if (!string.IsNullOrEmpty(ReportController.RePublishTemplateId))
      {
        SwapSheets();

        // Resaves data to Database
        ReportAdmin.ReSaveReportToDatabase(OperationMode.RePublishTemplate);
        AddInManager.SetConnectionAddInProperty("ErrorString",
            new object[] { ReportController.ErrorString });

        resaved = true;
      }

      // Re-save Template
      // Both Save/Re-save template will get executed as ReSave
      if (!string.IsNullOrEmpty(ReportController.ReSaveTemplateId))
      {

        SwapSheets();

        // Resaves data to Database
        ReportAdmin.ReSaveReportToDatabase(OperationMode.ReSaveTemplate);
        AddInManager.SetConnectionAddInProperty("ErrorString",
            new object[] { ReportController.ErrorString });

        resaved = true;
      }

      return resaved;
    }

    /// <summary>
    /// Replace write back dated in Main Sheet, in the case of calling external workbook
    /// </summary>
    private bool ReplaceWriteBackData()
    {
      // Without an external workbook name there is nothing to copy, and the method reports
      // success.
      if (!string.IsNullOrEmpty(ReportController.ExternalBook))
      {
        // The original cursor is restored on both the mismatch path and the success path. An
        // exception from ValidateWorkbooks or ReplaceWriteBackData would leave the wait cursor
        // showing.
        var origCursor = ReportController.Application.Cursor;
        Application.Cursor = Excel.XlMousePointer.xlWait;

        var externalWorkBook = Application.Workbooks[ReportController.ExternalBook];

        if (!ReportController.ValidateWorkbooks(externalWorkBook, ReportController.SheetSelection, ReportController.SelectedSheets))
        {
          // On a mismatch the external workbook is closed without saving, and the execution
          // workbook's COM reference is released before returning false.
          MessageBox.Show(Resources.MSGWORKSHEETMISMATCH, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
          Application.Cursor = origCursor;
          externalWorkBook.Close(false, false, missing);
          ((IExcelBase)ReportBook.ExecWb).ReleaseComObject();
          return false;
        }

        ReportController.ReplaceWriteBackData(externalWorkBook, ReportController.SheetSelection, ReportController.SelectedSheets, ReportController.IsCopyWritebackCellsOnly);
        Application.Cursor = origCursor;
      }
      return true;
    }

    /// <summary>
    /// Validates the report on load.
    /// </summary>
    private static void ValidateReportOnLoad()
    {
      // Any exception during load or validation is reported to the connection add-in as
      // ErrorsFound = true, not rethrown. The same flag is set when ErrorManager holds at least
      // one error.
      if (ReportController.ValidateOnLoad)
      {
        try
        {
          ReportController.LoadData(true, RefreshType.NoRefresh);

          BrDesignTemplate.Instance.Validate(new UiCallback());

          if (ErrorManager.ErrorCount > 0)
          {
            AddInManager.SetConnectionAddInProperty("ErrorsFound", new object[] { true });
          }
          else
          {
            AddInManager.SetConnectionAddInProperty("ErrorsFound", new object[] { false });
          }
        }
        catch (System.Exception)
        {
          AddInManager.SetConnectionAddInProperty("ErrorsFound", new object[] { true });
        }
      }
    }

    /// <summary>
    /// Checks whether PDF conversion is possible when user wants PDF converted output
    /// </summary>
    internal void CheckPdfConversionIsPossible()
    {
      // The progress window appears only for PDF output when no previewer is available. For a
      // cached Dsrd report it appears only when the report has been rendered neither normally nor
      // through bars. Otherwise it appears only when the report has already been rendered. Each
      // time it is shown, xlMain and progress are replaced with new instances owned by the Excel
      // window, and the first step is 25.
      if (ReportBook.ShowWithPdf)
      {
        if (BrStateUtil.DsrdCached && !IsPreviewerAvailable())
        {
          if (!BrStateUtil.ReportRendered && !BrStateUtil.RenderedThroughBars)
          {
            xlMain = new NativeWindow();
            xlMain.AssignHandle(new System.IntPtr(Application.Hwnd));

            progress = new Progress();
            progress.Show(xlMain);
            progress.Increment = 25;
          }
        }
        else
        {
          if (BrStateUtil.ReportRendered && !IsPreviewerAvailable())
          {
            xlMain = new NativeWindow();
            xlMain.AssignHandle(new System.IntPtr(Application.Hwnd));

            progress = new Progress();
            progress.Show(xlMain);
            progress.Increment = 25;
          }
        }
      }
    }

    /// <summary>
    /// Handles the SheetPivotTableUpdate event of the MainWorkbook control.
    /// </summary>
    /// <param name="sh">The sh.</param>
    /// <param name="target">The target.</param>
    private void MainWorkbook_SheetPivotTableUpdate(object sh, Excel.PivotTable target)
    {
      var name = BrStateUtil.ActivePivotTableName;
    }

    /// <summary>
    /// Mains the workbook_ deactivate.
    /// </summary>
    private void MainWorkbook_Deactivate()
    {
      ResetDesignMenus();
    }
    
    /// <summary>
    /// Handles the SheetActivate event of the MainWorkbook
    /// </summary>
    /// <param name="sheet">The activated sheet reference.</param>
    private void MainWorkbook_SheetActivate(object sheet)
    {
      // While callbacks are disabled, none of the sheet tracking below runs, so the deactivation
      // state saved earlier stays as it was.
      if (ReportController.DisableCallbacks)
      {
        return;
      }

      IFSBARibbon.UpdateSlicerVisibility();

      // Setting the menu for design mode
      if (BrSystemTemplate.Instance.Mode == ReportMode.Design && sheet is Excel.Worksheet)
      {
        var reportSheet = ReportBook.GetReportSheet(((Excel.Worksheet)sheet).Name);
        IFSBARibbon.ControlHighlightOptionsStates(reportSheet);
      }
        
      // deActivatedWorkSheetName could be sheet name or empty
      if (deActivatedWorkSheetName != string.Empty)
      {
        try
        {
          Excel.Worksheet sht = (Excel.Worksheet)((Excel.Sheets)this.Worksheets)[deActivatedWorkSheetName];
          if (wbTansWindow != null)
          {
            wbTansWindow.Close();
          }
        }
        catch (System.Exception)
        {
          //Couldn't find the previously active workSheet.So we need to remove its pivots.
          foreach (string pivot in deletedPivots)
          {
            ReportBook.PivotCollection.Remove(pivot);
          }
        }
      }

      // The loop runs over a copy because entries are removed while iterating. Reading the Excel
      // sheet name is a probe: it throws ExcelException for an explanation sheet whose Excel sheet
      // was deleted, and that entry is then dropped.
      foreach (ExplanationSheet explainSheet in BrExecutionTemplate.Instance.ExplanationSheets.ToArray())
      {
        try
        {
          var name = explainSheet.ExcelSheet.Name;

        }
        catch (ExcelException)
        {
          BrExecutionTemplate.Instance.ExplanationSheets.Remove(explainSheet);
        }
      }
    }

    /// <summary>
    /// Handles the BeforeClose event of the MainWorkbook control.
    /// </summary>
    /// <param name="cancel">if set to <c>true</c> [cancel].</param>
    private void MainWorkbook_BeforeClose(ref bool cancel)
    {
      // Closing is cancelled whenever write-back validation fails.
      cancel = !WritebackController.Instance.ValidateBeforeSave(false);
    }

    /// <summary>
    /// Mains the workbook_ sheet deactivate.
    /// sheet is a parameter that is required by Office event implementation. We do not
    /// want to change it. Therefore we supress the static message
    /// </summary>
    /// <param name="sheet">The sheet.</param>
    private void MainWorkbook_SheetDeactivate(object sheet)
    {
      if (ReportController.DisableCallbacks)
      {
        return;
      }

      // Both names and the pivot list are cleared first, so each activation only sees the sheet
      // deactivated just before it. Worksheets record their name and pivot table names. Any other
      // sheet is treated as a chart sheet.
      deActivatedWorkSheetName = string.Empty;
      deActivatedChartSheetName = string.Empty;
      deletedPivots.Clear();

      if (sheet is Excel.Worksheet)
      {
        ////Save the name of the Worksheet that is going to be deActivated.
        deActivatedWorkSheetName = ((Excel.Worksheet)sheet).Name;

        foreach (Excel.PivotTable pivotItem in ((Excel.Worksheet)sheet).PivotTables(oMissing))
        {
          //Save the pivotTables in the sheet's name space
          deletedPivots.Add(pivotItem.Name);
        }
      }
      else
      {
        //Save the name of the Chartsheet that is going to be deActivated.
        deActivatedChartSheetName = ((Excel.Chart)sheet).Name;
      }
    }

    /// <summary>
    /// Handles the Click event of the commandSheetDelete control.
    /// </summary>
    /// <param name="ctrl">The CTRL.</param>
    /// <param name="cancelDefault">if set to <c>true</c> [cancel default].</param>
    private void commandSheetDelete_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancelDefault)
    {
      // Deleting the first sheet is blocked with a message, and the default Excel delete is
      // cancelled.
      if (this.ActiveSheet == firstSheet)
      {
        MessageBox.Show(string.Format(Resources.MSGPREVENTSHEETDELETE, this.firstSheet.Name, "\n"), ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        cancelDefault = true;
      }
    }

    /// <summary>
    /// Handles Delete rows/ columns/ cells clicks once.
    /// </summary>
    /// <param name="Ctrl">The control of the delete button.</param>
    /// <param name="CancelDefault">if set to <c>[cancel default]</c>.</param>
    private void commandMenuDelete_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancelDefault)
    {
      // The operation is classified from the selection's size. A range smaller than the sheet in
      // both directions is a cell delete. A range spanning every column is a row delete, and one
      // spanning every row is a column delete. A selection covering the whole sheet counts as a
      // row delete, because that check comes first. On Excel later than 2007, this is skipped when
      // the button's parent id is 1.
      if (!(ReportController.IsAfterExcel2007(BrSystemTemplate.Instance.ExcelApplication.GetExcelApplicationVersion()) && (ctrl.Parent.Id == 1)))
      {
        if (selectedTarget.Columns.Count < selectedTarget.Worksheet.Columns.Count
            && selectedTarget.Rows.Count < selectedTarget.Worksheet.Rows.Count)
        {
          ReportController.SetOperation(EditType.DeleteCell);
        }
        else if (selectedTarget.Columns.Count.Equals(selectedTarget.Worksheet.Columns.Count))
        {
          ReportController.SetOperation(EditType.DeleteRow);
        }

        else if (selectedTarget.Rows.Count.Equals(selectedTarget.Worksheet.Rows.Count))
        {
          ReportController.SetOperation(EditType.DeleteColumn);

        }
        cancelDefault = false;
      }

    }

    /// <summary>
    /// Command bar button delete column_ click.
    /// </summary>
    /// <param name="ctrl">The CTRL.</param>
    /// <param name="cancelDefault">The cancel default.</param>
    private void commandBarButtonDeleteColumn_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancelDefault)
    {
      ReportController.SetOperation(EditType.DeleteColumn);
      cancelDefault = false;

    }

    /// <summary>
    /// Handles Delete Row Clicks.
    /// </summary>
    /// <param name="Ctrl">The control of the delete Row button.</param>
    /// <param name="CancelDefault">if set to <c>[cancel default]</c>.</param>
    private void commandBarButtonDeleteRow_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancelDefault)
    {
      ReportController.SetOperation(EditType.DeleteRow);
      cancelDefault = false;
    }

    /// <summary>
    /// Handles Delete Cell Clicks.
    /// </summary>
    /// <param name="Ctrl">The control of the delete cell button.</param>
    /// <param name="cancelDefault"></param>
    private void commandBarButtonDeleteCell_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancelDefault)
    {
      // In end-user mode, cell deletion is refused on any worksheet that contains a pivot table.
      if (BrSystemTemplate.Instance.Mode == ReportMode.EndUser && ActiveSheet is Excel.Worksheet)
      {
        if (((Excel.Worksheet)ActiveSheet).PivotTables(oMissing).Count > 0)
        {
          MessageBox.Show(string.Format(Resources.MSGPREVENTENDUSERMODEDELETEPIVOT, ((Excel.Worksheet)ActiveSheet).Name), ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
          cancelDefault = true;
          return;
        }
      }
      ReportController.SetOperation(EditType.DeleteCell);
      cancelDefault = false;
    }

    /// <summary>
    /// Handles InsertColumn Clicks.
    /// </summary>
    /// <param name="Ctrl">The control of the Insert Column button.</param>
    /// <param name="CancelDefault">if set to <c>[cancel default]</c>.</param>
    private void commandBarButtonInsertColumn_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancelDefault)
    {
      ReportController.SetOperation(EditType.InsertColumn);
      cancelDefault = false;
    }


    /// <summary>
    /// Command bar button insert row_ click.
    /// </summary>
    /// <param name="ctrl">The CTRL.</param>
    /// <param name="cancelDefault">The cancel default.</param>
    private void commandBarButtonInsertRow_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancelDefault)
    {
      ReportController.SetOperation(EditType.InsertRow);
      cancelDefault = false;
    }

    /// <summary>
    /// Prepares the report execution.
    /// </summary>
    public bool PrepareReportExecution()
    {
      // Returns false without changing any Excel state if write-back validation fails. After a
      // true result, FinalizeReportExecution must be called, because screen updating, events and
      // automatic calculation stay off until then.
      if (!WritebackController.Instance.ValidateBeforeSave(false))
      {
        return false;
      }
      BrExecutionTemplate.Instance.RestoreFromBackedUpSheetForDynamicStructures();

      // DsrdCached stays true only when it was already cached and execution was triggered by a
      // slicer selection. In every other case it is cleared.
      if ((BrStateUtil.DsrdCached) && (BrStateUtil.AutoExcutionAfterSlicerSelection))
      {
        BrStateUtil.DsrdCached = true; //Force to true for normal report execution with DSsrd previously cached
      }
      else
      {
        BrStateUtil.DsrdCached = false; // Force to false when install actions pane
      }
      
      bool success = true;

      try
      {
        // The cursor is saved before being set to wait, so FinalizeReportExecution can restore it.
        ReportController.PreviousCursor = ReportController.Application.Cursor;
        ReportController.Application.Cursor = Excel.XlMousePointer.xlWait;

        ReportController.DesignPane.SaveGui();
        ReportController.Application.ScreenUpdating = false;
        ReportController.Application.EnableEvents = false;
        ReportController.Application.Calculation = Excel.XlCalculation.xlCalculationManual;
        ReportController.EnableCalculation(false);

        BrStateUtil.ReportInProgress = true;

        ExecutionLogger.Start();
      }
      catch (System.Exception ex) 
      {
        ErrorManager.Report(ex);
        success = false;
      }

      return success;
    }

    /// <summary>
    /// Finalizes the report execution.
    /// </summary>
    public void FinalizeReportExecution()
    {

      // Calculation is turned back on and the application is restored in roughly the reverse order
      // of PrepareReportExecution.
      ReportController.EnableCalculation(true);
      ReportController.Application.Calculation = Excel.XlCalculation.xlCalculationAutomatic;
      ReportController.Application.ScreenUpdating = true;
      ReportController.Application.EnableEvents = true;
      ReportController.Application.Cursor = ReportController.PreviousCursor;

      BrStateUtil.ReportInProgress = false;

      ExecutionLogger.End();

    }

    /// <summary>
    /// Handles Insert Cell Requests
    /// </summary>
    /// <param name="Ctrl">The Insert Cell Button Control.</param>
    /// <param name="CancelDefault">The CancelDefault.</param>
    private void commandBarButtonInsertCell_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancelDefault)
    {
      ReportController.SetOperation(EditType.InsertCell);
      cancelDefault = false;
    }

    /// <summary>
    /// Handles Insert Row and Insert Column Requests
    /// </summary>
    /// <param name="Ctrl">The InsertRowCol Button Control.</param>
    /// <param name="CancelDefault">The CancelDefault.</param>
    private void commandBarButtonInsertRowCol_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
    {
      // The parent command bar's name decides the operation: only the name "Row" means an insert
      // row, and any other parent inserts a column.
      if (Ctrl.Parent.Name.ToString().Equals("Row"))
      {
        ReportController.SetOperation(EditType.InsertRow);

      }
      else
      {
        ReportController.SetOperation(EditType.InsertColumn);
      }
      CancelDefault = false;
    }

    /// <summary>
    /// Handles Create DesignRow Request.
    /// </summary>
    /// <param name="Ctrl">The CreateDesignRow Button Control.</param>
    /// <param name="CancelDefault">The CancelDefault.</param>
    private void commandBarButtonCreateDesignRow_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
    {
      // The range is parsed from the selection's A1 address. The -1 start values remain if parsing
      // does not set them.
      int from = -1, to = -1;

      ReportController.ParseRowRange(
         selectedTarget.get_Address(oMissing, oMissing, Excel.XlReferenceStyle.xlA1, oMissing, oMissing),
         ref from, ref to);

      actionsPane.ReportDesignPane.ReportGridPane.RowColumnDesignRow.CreateDesignRowColumn(from, to);

    }

    /// <summary>
    /// Handles Create DesignColumn Request.
    /// </summary>
    /// <param name="Ctrl">The CreateDesignColumn Button Control.</param>
    /// <param name="CancelDefault">The CancelDefault.</param>
    private void commandBarButtonCreateDesignColumn_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
    {
      int from = -1, to = -1;
      ReportController.ParseColRange(
         selectedTarget.get_Address(oMissing, oMissing, Excel.XlReferenceStyle.xlA1, oMissing, oMissing),
         ref from, ref to);

      actionsPane.ReportDesignPane.ReportGridPane.RowColumnDesignColumn.CreateDesignRowColumn(from, to);
    }


    /// <summary>
    /// Handles Remove DesignRow Request.
    /// </summary>
    /// <param name="Ctrl">The RemoveDesignRow Button Control.</param>
    /// <param name="CancelDefault">The CancelDefault.</param>
    private void commandBarButtonRemoveDesignRow_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
    {
      int from = -1, to = -1;

      ReportController.ParseRowRange(
         selectedTarget.get_Address(oMissing, oMissing, Excel.XlReferenceStyle.xlA1, oMissing, oMissing),
         ref from, ref to);

      actionsPane.ReportDesignPane.ReportGridPane.RowColumnDesignRow.RemoveDesignRow();

    }

    /// <summary>
    /// Handles Remove DesignColumn Request.
    /// </summary>
    /// <param name="Ctrl">The RemoveDesignColumn Button Control.</param>
    /// <param name="CancelDefault">The CancelDefault.</param>
    private void commandBarButtonRemoveDesignColumn_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
    {
      int from = -1, to = -1;

      ReportController.ParseColRange(
         selectedTarget.get_Address(oMissing, oMissing, Excel.XlReferenceStyle.xlA1, oMissing, oMissing),
         ref from, ref to);

      actionsPane.ReportDesignPane.ReportGridPane.RowColumnDesignColumn.RemoveDesignRow();
    }

    #endregion Private Methods
  }
}
