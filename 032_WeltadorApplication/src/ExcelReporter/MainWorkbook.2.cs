/*
 * Handles the workbook-level Excel events of the report add-in and the actions that switch between
 * designing and executing a report. In design mode, sheet edits are turned into row or column
 * shifts on the report sheet model, using the pending operation from ReportController, which is
 * then reset to None. Outside design mode, selection change and sheet change work as a pair on
 * writeback transaction cells. Selection change loads the transaction window and stores the cell's
 * formula in previousFormula; sheet change may write it back and uses isDone to skip the change
 * event its own write raises. ExecuteClick and ShowDesignerPane drive the ribbon and panes when
 * the mode changes.
 */
#pragma warning disable CA1506
namespace Weltador.Application.ExcelReporter
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Runtime.InteropServices;
   using System.Windows.Forms;
   using Weltador.Application.Br.Core;
   using Weltador.Application.Br.Core.ContainerObjects;
   using Weltador.Application.Br.Core.DesignModel;
   using Weltador.Application.Br.Core.DesignModel.DesignElements;
   using Weltador.Application.Br.Core.DesignModel.Interfaces;
   using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
   using Weltador.Application.Br.Core.Enumerations;
   using Weltador.Application.Br.Core.ErrorHandling;
   using Weltador.Application.Br.Core.IDb;
   using Weltador.Application.Br.ExcelInterface;
   using Weltador.Application.Br.Server.MiddleTier;
   using Weltador.Application.Br.Util;
   using Weltador.Application.ExcelReporter.MaterialLayout;
   using Weltador.Application.ExcelReporter.MetaDataModel;
   using Weltador.Application.ExcelReporter.ReportDesigner;
   using Weltador.Application.ExcelReporter.ServerAccess;
   using Weltador.Application.ExcelReporter.Writeback;
   using Microsoft.Office.Interop.Excel;
   using Microsoft.Office.Tools.Excel;
   using static Weltador.Application.Br.Core.ContainerObjects.BrBoolSettingIds;
   using BindingFlags = System.Reflection.BindingFlags;
   using CellKey = Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey;
   using MessageType = Weltador.Application.Br.Core.ContainerObjects.MessageType;
   using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;

   /// <summary>
   /// This class is main workbook which get call before the excel start up.
   /// </summary>
   [global::Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
   [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
   public sealed partial class MainWorkbook
   {
      #region Sheet Event Handlers

      /// <summary>
      /// Procedure to handle the sheet change event of the workbook.
      /// </summary>
      /// <param name="sh">Visible sheet of the workbook.</param>
      /// <param name="target">Target object is the data selection.</param>
      void MainWorkbook_SheetChange(object sh, Microsoft.Office.Interop.Excel.Range target)
      {
         // The current ScreenUpdating value is captured first so the design branch and the catch
         // block can restore it after turning updates off.
         bool screenUpdating = Application.ScreenUpdating;
         try
         {
            // While callbacks are disabled, changes are made by the add-in itself, so the model is
            // left untouched.
            if (ReportController.DisableCallbacks)
            {
               return;
            }
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design && BrStateUtil.ReportInProgress == false)
            {
               Application.ScreenUpdating = false;

               // ActiveSheet is wrapped by the Excel interface layer; its ContextObject is the
               // interop Worksheet that ReportController.GetSheet2 maps to the report sheet model.
               Worksheet activeSheet = ((Worksheet)((IExcelBase)ReportBook.ExecWb.ActiveSheet).ContextObject);
               IReportSheet currentSheet = ReportController.GetSheet2(activeSheet);

               int rowCount = target.Rows.Count;
               int columnCount = target.Columns.Count;

               // The pending operation is set elsewhere before Excel applies the edit, so this
               // change event learns what kind of edit produced it.
               EditType operation = ReportController.GetOperation();

               switch (operation)
               {
                  case EditType.Delete:
                     // For Delete the row count is negated, while Add passes it unchanged; for
                     // example, deleting rows 5 to 7 calls InsertDeleteExcelLines(5, -3,
                     // DesignRows).
                     rowCount *= -1;
                     currentSheet.InsertDeleteExcelLines(target.Row, rowCount, DesignType.DesignRows);
                     break;
                  case EditType.Add:
                     currentSheet.InsertDeleteExcelLines(target.Row, rowCount, DesignType.DesignRows);
                     break;
                  case EditType.RibbonDelete:
                     // Ribbon deletes work on columns, so the column count is negated and the
                     // target's first column is the anchor.
                     columnCount *= -1;
                     currentSheet.InsertDeleteExcelLines(target.Column, columnCount, DesignType.DesignColumns);
                     break;
                  case EditType.RibbonAdd:
                     currentSheet.InsertDeleteExcelLines(target.Column, columnCount, DesignType.DesignColumns);
                     break;
                  case EditType.Clear:
                     // Both counts are negated so they can be compared with the negated sheet
                     // size, which tells whether whole columns or whole rows were cleared.
                     rowCount *= -1;
                     columnCount *= -1;

                     // The cleared range spans every row of the sheet, so whole columns were
                     // cleared. For example, clearing columns B:C gives columnCount -2 and calls
                     // InsertDeleteExcelLines(2, -2, DesignColumns).
                     if (rowCount.Equals(-activeSheet.Rows.Count))
                     {
                        currentSheet.InsertDeleteExcelLines(target.Column, columnCount, DesignType.DesignColumns);
                        actionsPane.ReportDesignPane.ReportGridPane.RowColumnDesignColumn.ActiveSheetChanged(currentSheet);
                     }
                     // The cleared range spans every column of the sheet, so whole rows were
                     // cleared and the design rows are shifted instead.
                     if (columnCount.Equals(-activeSheet.Columns.Count))
                     {
                        currentSheet.InsertDeleteExcelLines(target.Row, rowCount, DesignType.DesignRows);
                        actionsPane.ReportDesignPane.ReportGridPane.RowColumnDesignRow.ActiveSheetChanged(currentSheet);
                     }
                     // When the whole sheet was cleared, charts and pictures are deleted too,
                     // because clearing cells leaves those shapes in place.
                     if (rowCount.Equals(-activeSheet.Rows.Count) && columnCount.Equals(-activeSheet.Columns.Count))
                     {
                        foreach (ChartObject obj in target.Worksheet.ChartObjects(missing))
                        {
                           obj.Delete();
                        }
                        target.Worksheet.Pictures(missing).Delete();
                     }

                     // Zoom-in and drill-down entries are keyed by the top-left cell of the
                     // target, so only that cell's entries are dropped.
                     CellKey cellKey = new CellKey(target.Row, target.Column);
                     currentSheet.ZoomInDesign.ZoomInItems.Remove(cellKey);
                     currentSheet.DrillDownDesign.DrillDownItems.Remove(cellKey);
                     break;
                  case EditType.Paste:
                     // A paste that spans full columns shifts design columns. A paste that spans
                     // full rows shifts design rows. Any other paste leaves the model unchanged.
                     if (rowCount.Equals(activeSheet.Rows.Count))
                     {
                        currentSheet.InsertDeleteExcelLines(target.Column, columnCount, DesignType.DesignColumns);
                     }
                     else if (columnCount.Equals(activeSheet.Columns.Count))
                     {
                        currentSheet.InsertDeleteExcelLines(target.Row, rowCount, DesignType.DesignRows);
                     }
                     break;
                  default:
                     // A single-cell edit whose formula no longer resolves to a display item loses
                     // its zoom-in and drill-down entries. Multi-cell edits with no pending
                     // operation are ignored here.
                     if (rowCount == 1 && columnCount == 1)
                     {
                        Range range = ((Worksheet)this.ActiveSheet).Cells[target.Row, target.Column] as Range;
                        if (currentSheet.GetDisplayItem(range.Formula.ToString(), target.Row, target.Column, null) == null)
                        {
                           var cellKeyItem = new CellKey(target.Row, target.Column);
                           currentSheet.ZoomInDesign.ZoomInItems.Remove(cellKeyItem);
                           currentSheet.DrillDownDesign.DrillDownItems.Remove(cellKeyItem);
                        }
                     }
                     break;
               }

               // The design pane is refreshed and re-synced to the target so it reflects the
               // shifted model.
               actionsPane.ReportDesignPane.RefreshCurrentSheet();
               actionsPane.ReportDesignPane.SelectionChange(target);

               // Resetting to None keeps the next ordinary edit from being treated as the same
               // insert, delete, clear or paste.
               ReportController.SetOperation(EditType.None);

               // The used range size is stored after every design edit, for code elsewhere in the
               // class that reads usedRowCount and usedColumnCount.
               usedRowCount = ((Worksheet)sh).UsedRange.Rows.Count;
               usedColumnCount = ((Worksheet)sh).UsedRange.Columns.Count;
               Application.ScreenUpdating = screenUpdating;
            }
            else
            {
               // isDone is set just below when this handler restores a formula; writing
               // FormulaLocal raises SheetChange again, and this branch swallows that nested event
               // once and clears the stored formula.
               if (isDone)
               {
                  isDone = false;
                  previousFormula = null;
                  return;
               }

               IExcelWorksheet exWs = ReportBook.ExecWb.ActiveSheet;
               // Chart sheets and other non-worksheet sheets have no cell keys, so they are
               // skipped.
               if (!(((IExcelBase)exWs).ContextObject is Worksheet))
               {
                  return;
               }

               IReportSheet sheet = ReportBook.GetReportSheet(exWs.Name);
               // A sheet without writeback transaction cells has nothing to guard.
               if (sheet.WritebackTransactionCellKeys != null && sheet.WritebackTransactionCellKeys.Count == 0)
               {
                  return;
               }

               // The changed cell is matched against the end-user cell of each transaction key by
               // row and column.
               IWritebackTransactionCellKey key =
                   sheet.WritebackTransactionCellKeys.Find(x => x.EndUserCellKey.Equals(new CellKey(target.Row, target.Column)));
               if (key != null)
               {
                  // If the value was not changed through the transaction window, the formula
                  // captured at selection time is written back, and isDone marks the change event
                  // that this write raises.
                  if (!key.CellValueChanged)
                  {
                     isDone = true;
                     target.FormulaLocal = previousFormula;
                  }
                  // The flag is cleared after each change, so every edit must set it again through
                  // the transaction window to be kept.
                  key.CellValueChanged = false;
               }

               previousFormula = null;
            }
         }
         catch (Exception)
         {
            // Any failure is swallowed, but screen updating is still restored so Excel does not
            // stay frozen.
            Application.ScreenUpdating = screenUpdating;
         }
      }

      /// <summary>
      /// Procedure to handle the before right click event of the workbook.
      /// </summary>
      /// <param name="sh">Worksheet of the workbook.</param>
      /// <param name="target"> Range target.The Range object.</param>
      /// <param name="cancel">Boolean cancel.</param>
      void MainWorkbook_SheetBeforeRightClick(object sh, Microsoft.Office.Interop.Excel.Range target, ref bool cancel)
      {
         // Context menu items are enabled or disabled for the clicked range before Excel shows the
         // menu.
         EnableDisableMenuItems(target);
         AddEventsForRowColInsertForExcel2013();
      }

      /// <summary>
      /// Procedure to handle the shutdown case.
      /// </summary>
      /// <param name="sender">Shutdown object.</param>
      /// <param name="e">Event argument.</param>
      void ThisWorkbook_Shutdown(object sender, System.EventArgs e)
      {
         if (commandBarRowMenu != null)
         {
            // Each custom command bar is reset only if it was created, which returns Excel's
            // built-in menus to their default items.
            commandBarRowMenu.Reset();
         }
         if (commandBarColumnMenu != null)
         {
            commandBarColumnMenu.Reset();
         }
         if (commandBarSheetMenu != null)
         {
            commandBarSheetMenu.Reset();
         }
         if (commandBarPivotMenu != null)
         {
            commandBarPivotMenu.Reset();
         }
         // Clearing firstSheet drops the protected-sheet reference taken in
         // ThisWorkbook_ActivateEvent.
         firstSheet = null;
      }

      /// <summary>
      /// To close the help books.
      /// </summary>
      void CloseHelpBooks()
      {
         // Each help process is closed only if it was started and is still running.
         // CloseMainWindow asks it to close its window, and Close releases the Process handle.
         if (ReportController.DesignerHelpProcess != null && !ReportController.DesignerHelpProcess.HasExited)
         {
            ReportController.DesignerHelpProcess.CloseMainWindow();
            ReportController.DesignerHelpProcess.Close();
         }

         if (ReportController.EndUserHelpProcess != null && !ReportController.EndUserHelpProcess.HasExited)
         {
            ReportController.EndUserHelpProcess.CloseMainWindow();
            ReportController.EndUserHelpProcess.Close();
         }
      }
      #endregion


      #region Workbook Event handlers

      /// <summary>
      /// Procedure to handle the workbook before save event.
      /// </summary>
      /// <param name="saveAsUi">save as ui</param>
      /// <param name="cancel">mark as canceled if true</param>
      void MainWorkbook_BeforeSave(bool saveAsUi, ref bool cancel)
      {
         // Highlight states on the ribbon are reset before the controller's save logic, so the
         // saved workbook does not keep highlight toggles.
         Globals.Ribbons.IFSBARibbon.ResetHighlightButtonStates();
         ReportController.BeforeSave();
      }

      /// <summary>
      /// Workbook selection change event
      /// </summary>
      /// <param name="sh">excel sheet</param>
      /// <param name="target">excel range</param>
      void MainWorkbook_SheetSelectionChange(object sh, Microsoft.Office.Interop.Excel.Range target)
      {
         try
         {
            if (ReportController.DisableCallbacks)
            {
               return;
            }

            // The ribbon tab is activated on the first selection change after it has not yet been
            // activated.
            if (!ReportController.RibbonTabActivated)
            {
               Globals.Ribbons.IFSBARibbon.ActivateTab();
            }

            // The selection is stored in selectedTarget for use outside this event.
            selectedTarget = target;
            // PivotReportSelected also updates BrStateUtil.ActivePivotTableName, so the pivot
            // state is current before either branch runs.
            if (PivotReportSelected(target))
            {
               if (BrSystemTemplate.Instance.Mode == ReportMode.Design &&
                  BrStateUtil.ReportInProgress == false)
               {
                  // Selecting inside a pivot table in design mode switches the controller to
                  // design and shows only the fourth control group on the actions pane.
                  ReportController.MainCtrl.ChangeToDesign();
                  actionsPane.UpdateBaseToolStripButtonCheckedSate(false, false, false, false, false);
                  actionsPane.UpdateControlVisibility(false, false, false, true, false);
               }
            }
            else
            {
               if (BrSystemTemplate.Instance.Mode == ReportMode.Design &&
                  BrStateUtil.ReportInProgress == false)
               {
                  actionsPane.ReportDesignPane.SelectionChange(target);
               }
               else
               {
                  // Outside design mode, only single-cell selections are checked against writeback
                  // transaction cells.
                  if (target.Rows.Count <= 1 && target.Columns.Count <= 1)
                  {
                     IReportSheet reportSheet = ReportBook.GetReportSheet(target.Parent.Name);
                     if (reportSheet == null)
                     {
                        return;
                     }

                     // With no transaction cells on the sheet, any open transaction window is
                     // closed.
                     if (reportSheet.WritebackTransactionCellKeys.Count == 0)
                     {
                        if (wbTansWindow != null)
                        {
                           wbTansWindow.Close();
                        }

                        return;
                     }

                     // The window is closed when the selected cell is not a transaction cell and a
                     // window is open. Otherwise the window is loaded and filled for the cell.
                     if ((reportSheet.WritebackTransactionCellKeys.Find(x => x.EndUserCellKey.RowIndex == target.Row &&
                             x.EndUserCellKey.ColIndex == target.Column) == null) && wbTansWindow != null)
                     {
                        wbTansWindow.Close();
                     }
                     else
                     {
                        // Loading transaction window
                        LoadWbTransactionWindow();

                        if (wbTansWindow != null)
                        {
                           // The formula is stored before the window loads entries, so
                           // MainWorkbook_SheetChange can restore it if the cell is edited
                           // directly rather than through the window.
                           previousFormula = target.FormulaLocal;
                           wbTansWindow.LoadTransationEntries(reportSheet, target);
                        }
                     }
                  }
               }
            }
         }
         catch (Exception ex)
         {
            // Selection errors are reported instead of being thrown back into Excel's event
            // dispatch.
            ErrorManager.Report(ex);
         }
      }

      /// <summary>
      /// Procedure to handle the windows activate event.
      /// </summary>
      /// <param name="Wn">Window of excel </param>
      void ThisWorkbook_WindowActivate(Microsoft.Office.Interop.Excel.Window Wn)
      {
         ExecutionLogger.LogDebugMessage("Workbook Window Activate - Initiate");
         if (ReportController.IsReportMode)
         {
            // In report mode the connection add-in's IsReportMode property is set to false and the
            // document action task pane is hidden.
            AddInManager.SetConnectionAddInProperty("IsReportMode", new object[] { false });
            ReportController.Application.DisplayDocumentActionTaskPane = false;
         }

         if (ReportBook.ShowWithPdf)
         {
            // When the report definition is cached and no previewer is available, the export runs
            // only if the report has not been rendered and was not rendered through bars.
            if (BrStateUtil.DsrdCached && !IsPreviewerAvailable())
            {
               if (!BrStateUtil.ReportRendered && !BrStateUtil.RenderedThroughBars)
               {
                  ExportToPdf(Wn);
               }
            }
            else if (BrStateUtil.ReportRendered && !IsPreviewerAvailable())
            {
               ExportToPdf(Wn);
            }
         }

         ExecutionLogger.LogDebugMessage("Workbook Window Activate - Finished");
      }

      /// <summary>
      /// This method is used to check whether the active cell is from pivot table or not.
      /// </summary>
      /// <param name="activeCell">This param contains <see cref="Range"/> object.</param>
      /// <returns> This method returns <c>true</c> if Cell selected is from Pivot Table,in other cases it returns <c>false</c>.</returns>
      public bool PivotReportSelected(Microsoft.Office.Interop.Excel.Range activeCell)
      {
         bool status = false;
         bool cellsSelected = false;
         PivotTable pivotTable = null;

         try
         {
            // Reading Range.PivotTable throws a COMException when the cell is outside any pivot
            // table, so that exception is expected and not reported.
            pivotTable = activeCell.PivotTable;
         }
         catch (Exception Ex)
         {
            if (!(Ex is COMException))
            {
               ErrorManager.Report(Ex);
            }
         }
         finally
         {
            // The finally block records the pivot table name when one was found and clears it
            // otherwise, so ActivePivotTableName always matches the last checked cell.
            if (pivotTable != null)
            {
               BrStateUtil.ActivePivotTableName = pivotTable.Name;
               status = true;
            }
            else if (cellsSelected)
            {
               status = true;
            }
            else
            {
               BrStateUtil.ActivePivotTableName = null;
               status = false;
            }
         }

         return status;
      }

      /// <summary>
      /// Procedure to display the report design pane.
      /// </summary>
      public void ShowDesignerPane()
      {
         // The wait cursor is shown while the panes switch, and the original pointer is restored
         // in the finally block even if switching fails.
         XlMousePointer originalPointer = ReportController.Application.Cursor;
         try
         {
            ReportController.Application.Cursor = XlMousePointer.xlWait;
            // Display fields are prepared only when no report data has been loaded yet.
            if (!ReportController.IsDataLoaded())
            {
               actionsPane.ShowDisplayFieldsFromReport(false);
            }

            // The start pane is hidden and the actions pane is shown, with all control groups
            // visible and only the first toolbar button checked.
            ActionsPane.Controls["ActionsPane"].Visible = true;
            ActionsPane.Controls["StartPane"].Visible = false;
            Globals.Ribbons.IFSBARibbon.ChangeToMode(ReportMode.Design);

            actionsPane.UpdateControlVisibility(true, true, true, true, true);
            actionsPane.UpdateBaseToolStripButtonCheckedSate(true, false, false, false, false);
            Globals.Ribbons.IFSBARibbon.ActivateTab();
         }
         finally
         {
            ReportController.Application.Cursor = originalPointer;
         }
      }

      /// <summary>
      /// Procedure to handle the execute click event.
      /// </summary>
      public void ExecuteClick(bool cacheEnabled)
      {
         // ReportToBeExecuted stays true for the whole run and is cleared in the finally block
         // whatever the outcome.
         BrDesignTemplate.Instance.ReportToBeExecuted = true;
         BrStateUtil.AutoExecutionForInsertWb = false;

         // Slicer and structure selections from the previous run are cleared so they do not filter
         // the new execution.
         ReportController.ClearSlicerSelection();

         // Clear structure selection if present
         this.ReportBook.StructureSelectionInfo.Clear();

         Globals.Ribbons.IFSBARibbon.ResetHighlightButtonStates();
         bool executionSuccess = false;

         try
         {
            // If preparation fails the method returns, but the finally block still runs
            // FinalizeReportExecution and resets the flag.
            if (!PrepareReportExecution())
            {
               return;
            }

            // On success the end-user pane replaces the designer, the start pane reloads
            // parameters and source types, and the temporary writeback cache is emptied.
            executionSuccess = ReportController.ExecuteReportFromClient(cacheEnabled);

            if (executionSuccess)
            {
               ShowEndUserPane();
               startPane.RefreshParameters();
               WritebackController.Instance.TempWritebackCache.Clear();
               startPane.RefreshUsedSourceTypes();
            }
         }
         catch (Exception ex)
         {
            ErrorManager.Report(ex);
         }
         finally
         {
            FinalizeReportExecution();

            if (executionSuccess)
            {
               // Writeback data is gathered only after FinalizeReportExecution and only for a
               // successful run.
               WritebackController.Instance.GatherWritebackData();
            }
            BrDesignTemplate.Instance.ReportToBeExecuted = false;
         }
      }

      /// <summary>
      /// Procedure to handle the Excel activate event.
      /// </summary>
      void ThisWorkbook_ActivateEvent()
      {
         // Context menus are added again on every activation.
         AddContextMenus();
         if (ReportController.SheetToNotDelete != null)
         {
            // The sheet marked by ReportController as not to be deleted is kept in firstSheet
            // until shutdown.
            firstSheet = ReportController.SheetToNotDelete;
         }

         // A missing session is reopened only when a report definition is cached or a report has
         // been rendered; the start pane GUI is then updated.
         if (ServerAccessor.Instance.SessionContext == null)
         {
            if (BrStateUtil.DsrdCached ||
                BrStateUtil.ReportRendered)
            {
               ReportController.Logon();
               startPane.UpdateGui();
            }
         }

         // This workbook's calculation and items-loaded settings are pushed to the connection
         // add-in on each activation, so they follow the active workbook.
         AddInManager.SetConnectionAddInProperty("EnableWeltadorCalc", new object[] { ReportBook.EnableWeltadorCalc });
         AddInManager.SetConnectionAddInProperty("ItemsLodedPerBook", new object[] { ReportBook.ItemsLoadedPerBook });
      }
      #endregion
   }
}
