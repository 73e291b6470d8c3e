/*
 * Drives outline grouping commands and the actions-pane state for report sheets. Command bar
 * clicks act on the selected range held in selectedTarget. Its A1 address is parsed by
 * ReportController.ParseRowRange into a start row and an end row. The worksheet must map to a
 * report sheet through ReportController.GetSheet2, or nothing happens. Removal finds the deepest
 * outline level in the range and ungroups repeatedly, while adding groups the row spans of the
 * design row's repeaters. A command bar update hook keeps the actions pane and ribbon controls in
 * step with Excel's edit mode.
 */
#pragma warning disable 1591

using System;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter {
    
    
    /// <summary>
    /// The workbook class of the Main project.
    /// </summary>
    [global::Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
    [global::System.Security.Permissions.PermissionSet(global::System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
    public sealed partial class MainWorkbook : Microsoft.Office.Tools.Excel.WorkbookBase {
        
        private void CommandBars_OnUpdate()
        {
            // When the ribbons do not exist yet, the handler returns without touching the actions
            // pane either.
            if( Globals.Ribbons == null || Globals.Ribbons.IFSBARibbon == null ) return;
            // The actions pane is disabled whenever ReportController.IsExcelInEditMode returns
            // true, and is enabled again on a later update once it returns false.
            this.ActionPaneControl.Enabled = !ReportController.IsExcelInEditMode();
            Globals.Ribbons.IFSBARibbon.EnableOrDisableControlsForExcelEditMode();
        }

        public void ShowExecutedReportGui()
        {
            // Only the fifth visibility flag and the fourth checked flag are set. The execute book
            // button is also switched on.
            this.actionsPane.UpdateControlVisibility(false, false, false, false, true);
            this.actionsPane.UpdateBaseToolStripButtonCheckedSate(false, false, false, true, false);
            this.actionsPane.SetExecuteBookButton(true);
        }

        private void commandBarButtonRemoveRowGrouping_Click(Microsoft.Office.Core.CommandBarButton Ctrl,
            ref bool CancelDefault)
        {
            int startRow = -1;
            int endRow = -1;
            // This starts at 1, the level of a row without grouping, so no ungroup pass runs when
            // no row in the range is grouped.
            double maxLevels = 1;

            IReportSheet tmpSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
            if (tmpSheet != null)
            {
                Worksheet workSheet = selectedTarget.Worksheet;
                
                // The selection address, in A1 style, is reduced to its first and last row
                // numbers, which are written into startRow and endRow.
                ReportController.ParseRowRange(selectedTarget.get_Address(oMissing, oMissing, XlReferenceStyle.xlA1, oMissing, oMissing), ref startRow, ref endRow);
                
                for (int i = startRow; i <= endRow; i++)
                {
                    // Reading a single cell in column 1 is enough, because Rows.OutlineLevel of
                    // that cell's range gives the outline level of its whole row.
                    double levels = workSheet.Range[workSheet.Cells[i, 1], workSheet.Cells[i,1]].Rows.OutlineLevel;
                    if (levels > maxLevels)
                    {
                        maxLevels = levels;
                    }
                }
                #region Removing all Grouping
                // Each Ungroup call removes one outline level, so the whole row range is ungrouped
                // once for each level above 1 at its deepest row. For example, rows with levels
                // 1, 3 and 2 give two passes.
                int iMaxLevels = Convert.ToInt32(maxLevels);
                for (int i = 1; i < iMaxLevels; i++)
                {
                    workSheet.Range[workSheet.Cells[startRow, 1], workSheet.Cells[endRow, 1]].Rows.Ungroup();
                }
                #endregion
            }
        }

        private void commandBarButtonAddRowGrouping_Click(Microsoft.Office.Core.CommandBarButton Ctrl,
            ref bool CancelDefault)
        {
            IReportSheet sheet = ReportController.GetSheet2(selectedTarget.Worksheet);
            int startRow = -1;
            int endRow = -1;
            if (sheet != null)
            {
                Worksheet workSheet = selectedTarget.Worksheet;
                // Grouping goes ahead only when ShowGroupingOptionSelector returns true for this
                // worksheet; otherwise the click does nothing.
                if (ShowGroupingOptionSelector(workSheet))
                {

                    ReportController.ParseRowRange(selectedTarget.get_Address(oMissing, oMissing, XlReferenceStyle.xlA1, oMissing, oMissing), ref startRow, ref endRow);
                    // The design row found within the selected rows supplies the repeaters, whose
                    // FirstLine and LastLine bound each group.
                    IDesignRow designRow = sheet.DesignSectionRows.FindDesignRowIn(startRow, endRow);
                    int repeaterCount = designRow.Repeaters.Count;
                    //Only main part will be grouped if the repeater count is 1
                    if (repeaterCount == 1)
                    {
                        IDesignSectionRepeater repeater = designRow.Repeaters[0];
                        // EntireRow is grouped, so the outline covers whole sheet rows from the
                        // repeater's first line to its last line.
                        workSheet.Range[workSheet.Cells[repeater.FirstLine, 1], workSheet.Cells[repeater.LastLine, 1]].EntireRow.Group(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    }
                    //If the outline summary Below property is set to no
                    else if((int)(workSheet.Outline.SummaryRow)==0)
                    {
                        // With more than one repeater, repeater 0 is never grouped. SummaryRow 0
                        // is xlSummaryAbove, and in that case repeaters 1 upward are grouped in
                        // ascending order. For three repeaters, index 1 is grouped and then index
                        // 2.
                        for (int i = 1; i < repeaterCount; i++)
                        {
                            IDesignSectionRepeater repeater = designRow.Repeaters[i];
                            workSheet.Range[workSheet.Cells[repeater.FirstLine, 1], workSheet.Cells[repeater.LastLine, 1]].EntireRow.Group(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        }
                    }
                    else
                    {
                        // For any other SummaryRow value, the same repeaters are grouped from the
                        // last one back down to index 1. For three repeaters, that is index 2 and
                        // then index 1.
                        for (int i = repeaterCount-1; i >= 1; i--)
                        {
                            IDesignSectionRepeater repeater = designRow.Repeaters[i];
                            workSheet.Range[workSheet.Cells[repeater.FirstLine, 1], workSheet.Cells[repeater.LastLine, 1]].EntireRow.Group(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        }
                    }


                }
            }
        }
    }
}

#pragma warning restore 1591
