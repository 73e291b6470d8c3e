/*
 * Expands a report's design layout so that each design section appears once per matching report
 * section, first along rows and then along columns. Two parallel sets of helpers do the work: one
 * edits a VirtualExcelSheet in memory, the other edits an Excel worksheet directly by inserting,
 * copying and deleting ranges. In both, ExpandLayoutDirection walks the top-level design rows,
 * DuplicateSections copies or removes a section's lines, and ExpandLayoutRepeater recurses into
 * nested repeaters for each report group. A ref counter of lines added minus lines deleted is
 * threaded through every call and becomes the offset for the next design row. The Excel entry
 * point takes the in-memory path when OptimizeExpansion is set, and turns off Excel's screen
 * updating, events and automatic calculation while it runs.
 */
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.BRBusinessLogic;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Generation.BusinessObjects;
using Weltador.Application.Br.Util;
using System;
using System.Collections;

namespace Weltador.Application.Br.Expansion
{
   /// <summary>
   /// Exec class for the expand layout phase. Takes a parse tree consisting of all design sections as input
   /// and turns into the complete design layout, with all the repeated sections.
   /// This is part of the middle phase in the report generation process.
   /// </summary>
   public static class ReportExpandExec
   {
      /// <summary>
      /// Executes expansion of the report layout. Will expand the design sections as many times
      /// as necessary, to meet the requirements of the data model.
      /// </summary>
      /// <param name="reportSheet">Root node for data model and designtemplate</param>
      public static void ExpandLayout(ReportSheet reportSheet, VirtualExcelSheet virtualExcelSheet)
      {
         // Rows are fully expanded before columns start, and each pass takes its report and design
         // roots from the matching direction.
         ExpandLayoutDirection(virtualExcelSheet, reportSheet.ReportSectionRows, reportSheet.DesignSectionRows as DesignSectionRoot, Direction.Horizontal);
         ExpandLayoutDirection(virtualExcelSheet, reportSheet.ReportSectionColumns, reportSheet.DesignSectionColumns as DesignSectionRoot, Direction.Vertical);
      }

      /// <summary>
      /// For each top-level design row, makes one copy of its lines per report section and then
      /// expands nested repeaters inside each group. offset is the net number of lines earlier
      /// design rows added or removed, so this row's design-time FirstLine is shifted to where it
      /// now sits.
      /// </summary>
      private static void ExpandLayoutDirection(VirtualExcelSheet sheet,
                                                ReportSectionRoot reportSectionRoot,
                                                DesignSectionRoot designSectionRoot,
                                                Direction dir)
      {
         int offset = 0;
         for (int designRow = 0; designRow < designSectionRoot.DesignRowCount; designRow++)
         {
            DesignSectionRepeater designRepeater = designSectionRoot.GetRepeater(designRow, 0);
            ArrayList reportSections = reportSectionRoot.GetSections(designRow, true);
            int newLines = 0;
            // newLines restarts at zero for each design row and collects both this duplication and
            // all nested ones. Example: a 2-line section with 3 report sections adds 4 lines
            // before any child repeater adds more.
            DuplicateSections(sheet, designRepeater.FirstLine, designRepeater.LineCount, offset, reportSections.Count, dir, ref newLines);
            foreach (ReportSectionGroup reportGroup in reportSections)
            {
               ExpandLayoutRepeater(sheet, reportGroup, designRepeater, dir, ref newLines);
            }
            // The running offset now includes this design row, so the next design row's lines are
            // found below everything inserted or deleted here.
            offset += newLines;
            // A pivot design row is recorded with the offset reached after its own expansion.
            if (designRepeater.DesignRow.DesignType == DesignType.Pivot)
               ((ReportSheet)designSectionRoot.ReportSheet).ReportPivotCollection.Add(designSectionRoot.DesignRows[designRow], offset);
         }
      }

      private static void ExpandLayoutRepeater(VirtualExcelSheet sheet,
                                               ReportSectionGroup reportGroup,
                                               DesignSectionRepeater repeater,
                                               Direction dir,
                                               ref int newLines)
      {
         // No further nested repeater means this group is a leaf and has nothing more to copy.
         DesignSectionRepeater designRepeater = repeater.NextRepeater;
         if (designRepeater == null) return;

         // The nested repeater's lines are found from the group's own FirstLine plus the lines
         // that come before the nested repeater inside the outer one, so the design offset is
         // passed as 0. A group with no expandable children has these lines deleted, and a group
         // with one child keeps them as they are.
         DuplicateSections(sheet, reportGroup.FirstLine + repeater.LinesBefore(), designRepeater.LineCount, 0, reportGroup.ExpandableChildren.Count, dir, ref newLines);
         // Each child recurses one repeater level deeper and adds to the same newLines counter.
         foreach (ReportSectionGroup reportChild in reportGroup.ExpandableChildren.Values)
         {
            ExpandLayoutRepeater(sheet, reportChild, designRepeater, dir, ref newLines);
         }
      }

      private static void DuplicateSections(VirtualExcelSheet sheet,
                                            int firstLine,
                                            int lineCount,
                                            int offset,
                                            int sectionsTodo,
                                            Direction dir,
                                            ref int newLines)
      {
         // With exactly one section nothing happens, because the design lines already form the
         // first copy. Negative counts also do nothing.
         if (sectionsTodo > 1)
         {
            //the rest will be zero for exponential phase 1
            DuplicateSections2(sheet, firstLine, lineCount, offset, 1, sectionsTodo - 1, dir, ref newLines);
         }
         else if (sectionsTodo == 0)
         {
            // Deleting lines lowers newLines, so the offset for later design rows can shrink.
            DeleteLines(sheet, firstLine + offset, firstLine + offset + lineCount - 1, dir, ref newLines);
         }
      }

      private static void DuplicateSections2(VirtualExcelSheet sheet,
                                             int firstLine,
                                             int lineCount,
                                             int offset,
                                             int sectionsDone,
                                             int sectionsTodo,
                                             Direction dir,
                                             ref int newLines)
      {
         int sectionsToCopy;
         if (sectionsDone > sectionsTodo) sectionsToCopy = sectionsTodo;
         else sectionsToCopy = sectionsDone;

         // The offset is applied to the first line once, and the copy source always starts at the
         // first section.
         CopyLines(sheet, firstLine + offset, lineCount, sectionsDone, sectionsToCopy, dir, ref newLines);
         sectionsTodo = sectionsTodo - sectionsToCopy;
         if (sectionsTodo > 0)
            DuplicateSections2(sheet, firstLine, lineCount, offset, sectionsDone * 2, sectionsTodo, dir, ref newLines);
      }

      private static void CopyLines(VirtualExcelSheet sheet,
                                    int start,
                                    int lineCount,
                                    int sectionsDoneCount,
                                    int sectionsToCopy,
                                    Direction dir,
                                    ref int newLines)
      {
         // The source is the first sectionsToCopy sections starting at start, and destination is
         // the line just after the sectionsDone copies already present. Example: start 3,
         // lineCount 2, done 2, toCopy 2 gives stop 6 and destination 7, so the new lines are 7 to
         // 10.
         int stop = start + sectionsToCopy * lineCount - 1;
         // newLines is raised before the size check, so a thrown exception leaves the counter
         // already increased.
         newLines = newLines + sectionsToCopy * lineCount;
         int destination = start + sectionsDoneCount * lineCount;

         if (dir == Direction.Horizontal)
         {
            // stop - start + destination is the last destination line, 10 in the example. It is
            // checked against MaxRows before the sheet is changed.
            if (stop - start + destination > BrSystemTemplate.Instance.MaxRows)
            {
               ReportException e = new ReportException(string.Format(Translations.Instance.MSGMAXROWS,
                                                            BrSystemTemplate.Instance.MaxRows));
               throw e;
            }
            // Line numbers here are 1-based, as the Excel Cells calls in the classic path show, so
            // the virtual sheet receives each one minus one. The copy spans every column up to
            // CurrentEdgeCol, and the trailing flag is true in this row branch.
            sheet.CopyInsert(start - 1, 0, stop - 1, sheet.CurrentEdgeCol, destination - 1, 0, true);
         }
         else
         {
            if (stop - start + destination > BrSystemTemplate.Instance.MaxColumns)
            {
               ReportException e = new ReportException(string.Format(Translations.Instance.MSGMAXCOLUMNS,
                                                            BrSystemTemplate.Instance.MaxColumns));
               throw e;
            }
            // The column mirror of the row copy: it spans every row up to CurrentEdgeRow, and the
            // flag is false.
            sheet.CopyInsert(0, start - 1, sheet.CurrentEdgeRow, stop - 1, 0, destination - 1, false);
         }
      }

      private static void DeleteLines(VirtualExcelSheet sheet, int start, int stop, Direction dir, ref int nextOffset)
      {
         nextOffset = nextOffset - (stop - start + 1);
         if (dir == Direction.Horizontal)
         {
            sheet.Delete(start - 1, 0, stop - 1, sheet.CurrentEdgeCol, true);
         }
         else
         {
            sheet.Delete(0, start - 1, sheet.CurrentEdgeRow, stop - 1, false);
         }
      }

      public static void ExpandLayout(ReportSheet reportSheet, IExcelWorksheet excelReportSheet)
      {
         // Charts are scanned before either expansion path runs.
         reportSheet.ScanForCharts(excelReportSheet);
         // The Excel application settings are saved here and restored in finally, so an exception
         // during expansion still leaves Excel as it was.
         if (BrDesignTemplate.Instance.ReportBook.OptimizeExpansion)
         {
            IExcelApplication app = BrSystemTemplate.Instance.ExcelApplication;
            bool tmpScreenUpdate = app.ScreenUpdating;
            bool tmpEnableEvents = app.EnableEvents;
            XlCalculation tmpCalculation = app.Calculation;
            bool tmpDisplayAlerts = app.DisplayAlerts;
            bool tmpStatusBar = app.DisplayStatusBar;

            // Screen updates, events, automatic calculation, alerts and the status bar are
            // switched off while the many range operations run.
            app.ScreenUpdating = false;
            app.EnableEvents = false;
            app.Calculation = XlCalculation.xlCalculationManual;
            app.DisplayAlerts = false;
            app.DisplayStatusBar = false;

            try
            {
               ExpandUsingNewLogic(reportSheet, excelReportSheet, new ReportChartManager(), new ReportExpandCalc());
               // The timer started inside ExpandUsingNewLogic is reported only if that call
               // returns without an exception.
               ReportTimer.Instance.ReportTime();
            }
            finally
            {
               app.ScreenUpdating = tmpScreenUpdate;
               app.EnableEvents = tmpEnableEvents;
               app.Calculation = tmpCalculation;
               app.DisplayAlerts = tmpDisplayAlerts;
               app.DisplayStatusBar = tmpStatusBar;
            }
         }
         else
         {
            // The classic path edits the worksheet directly, and Excel's settings stay unchanged.
            ExpandUsingClassicLogic(reportSheet, excelReportSheet);
         }
      }

      /// <summary>
      /// Executes expansion using Excel API:s exclusively.
      /// </summary>
      /// <param name="reportSheet">Root node for data model and designtemplate</param>
      private static void ExpandUsingClassicLogic(ReportSheet reportSheet, IExcelWorksheet excelReportSheet)
      {
         ReportTimer.Instance.Start("Expand Layout:" + reportSheet.SheetName, "LogRender");
         // Uses the IExcelWorksheet overloads, which insert and copy real rows and columns instead
         // of working on the in-memory sheet.
         ExpandLayoutDirection(excelReportSheet, reportSheet.ReportSectionRows, reportSheet.DesignSectionRows as DesignSectionRoot, Direction.Horizontal);
         ExpandLayoutDirection(excelReportSheet, reportSheet.ReportSectionColumns, reportSheet.DesignSectionColumns as DesignSectionRoot, Direction.Vertical);
         ReportTimer.Instance.ReportTime();
      }

      private static void ExpandUsingNewLogic(ReportSheet reportSheet, IExcelWorksheet excelReportSheet, IBRReportChartManager reportChartManager, IReportExpandCalc reportExpandCalc)
      {
         // The virtual sheet is built from the report sheet, and its design and report sizes are
         // logged with the timer label.
         VirtualExcelSheet virtualExcelSheet = VirtualExcelSheet.Create(reportSheet, reportChartManager, reportExpandCalc);

         string designInfo = String.Format("Design:{0}x{1}", virtualExcelSheet.DesignRowCount, virtualExcelSheet.DesignColCount);
         string reportInfo = string.Format("Report:{0}x{1}", virtualExcelSheet.ReportRowCount, virtualExcelSheet.ReportColCount);
         ReportTimer.Instance.Start("Expand Layout: " + reportSheet.SheetName + " (Optimized; " + designInfo + "; " + reportInfo + ") ", "LogRender");

         // When CopyValuesToArray returns false, nothing else runs and the Excel report sheet is
         // not changed by this method.
         if (ReportValueCopier.CopyValuesToArray(reportSheet.ExcelDesignSheet, virtualExcelSheet))
         {
            // Order matters: the layout is expanded in memory first, then shape sizes are stored,
            // room is made in Excel, and formats and values are written.
            ExpandLayout(reportSheet, virtualExcelSheet);
            ReportChartManager.StoreShapeSizes(virtualExcelSheet, excelReportSheet);
            ReportValueCopier.MakeRoomForReport(excelReportSheet, virtualExcelSheet);

            try
            {
               // Any failure while copying formats is logged as a debug message, and the values
               // are still copied after it.
               ReportFormatCopier.CopyFormatsToExcel(reportSheet, reportSheet.ExcelDesignSheet, excelReportSheet, virtualExcelSheet);
            }
            catch (Exception e)
            {
               ExecutionLogger.LogDebugMessage(e.Message);
            }

            ReportValueCopier.CopyValuesToExcel(excelReportSheet, virtualExcelSheet, reportSheet);
         }
      }


      /// <summary>
      /// The original implementation of the expandlayout logic. Works on repeaters, one at a time, executing 
      /// row or column copies in Excel.
      /// </summary>
      private static void ExpandLayoutDirection(IExcelWorksheet sheet, ReportSectionRoot reportSectionRoot, DesignSectionRoot designSectionRoot, Direction dir)
      {
         // Same algorithm as the virtual-sheet version, but each duplication becomes a real Excel
         // insert and copy, and the pivot offset is recorded the same way.
         int offset = 0;
         for (int designRow = 0; designRow < designSectionRoot.DesignRowCount; designRow++)
         {
            DesignSectionRepeater designRepeater = designSectionRoot.GetRepeater(designRow, 0);
            ArrayList reportSections = reportSectionRoot.GetSections(designRow, true);
            int newLines = 0;
            // Outer sections are copied first, then every report group expands its nested
            // repeaters, with all of them adding into the one newLines counter.
            DuplicateSections(sheet, designRepeater.FirstLine, designRepeater.LineCount, offset, reportSections.Count, dir, ref newLines);
            foreach (ReportSectionGroup reportGroup in reportSections)
            {
               ExpandLayoutRepeater(sheet, reportGroup, designRepeater, dir, ref newLines);
            }
            offset = offset + newLines;
            //after that this design row has been expanded lets tell where the pivot area is for fast reload of data
            if (designRepeater.DesignRow.DesignType == DesignType.Pivot)
               ((ReportSheet)designSectionRoot.ReportSheet).ReportPivotCollection.Add(designSectionRoot.DesignRows[designRow], offset);
         }
      }

      private static void ExpandLayoutRepeater(IExcelWorksheet sheet, ReportSectionGroup reportGroup, DesignSectionRepeater repeater, Direction dir, ref int newLines)
      {
         DesignSectionRepeater designRepeater = repeater.NextRepeater;
         if (designRepeater == null) return;

         // As in the virtual version, the group's FirstLine plus LinesBefore locates the nested
         // lines, and the child count decides whether they are copied, kept or deleted.
         DuplicateSections(sheet, reportGroup.FirstLine + repeater.LinesBefore(), designRepeater.LineCount, 0, reportGroup.ExpandableChildren.Count, dir, ref newLines);
         foreach (ReportSectionGroup reportChild in reportGroup.ExpandableChildren.Values)
         {
            ExpandLayoutRepeater(sheet, reportChild, designRepeater, dir, ref newLines);
         }
      }

      private static void DuplicateSections(IExcelWorksheet sheet,
                                            int firstLine,
                                            int lineCount,
                                            int offset,
                                            int sectionsTodo,
                                            Direction dir,
                                            ref int newLines)
      {
         if (sectionsTodo > 1)
         {
            //the rest will be zero for exponential phase 1
            DuplicateSections2(sheet, firstLine, lineCount, offset, 1, sectionsTodo - 1, dir, ref newLines);
         }
         else if (sectionsTodo == 0)
         {
            // A design row with no report sections has its template lines removed from the
            // worksheet.
            DeleteLines(sheet, firstLine + offset, firstLine + offset + lineCount - 1, dir, ref newLines);
         }
      }

      private static void DuplicateSections2(IExcelWorksheet sheet,
                                             int firstLine,
                                             int lineCount,
                                             int offset,
                                             int sectionsDone,
                                             int sectionsTodo,
                                             Direction dir,
                                             ref int newLines)
      {
         int sectionsToCopy;
         if (sectionsDone > sectionsTodo) sectionsToCopy = sectionsTodo;
         else sectionsToCopy = sectionsDone;

         // Each call copies at most as many sections as already exist, so the number of Excel copy
         // operations grows with the logarithm of the section count.
         CopyLines(sheet, firstLine + offset, lineCount, sectionsDone, sectionsToCopy, dir, ref newLines);
         sectionsTodo = sectionsTodo - sectionsToCopy;
         if (sectionsTodo > 0)
            DuplicateSections2(sheet, firstLine, lineCount, offset, sectionsDone * 2, sectionsTodo, dir, ref newLines);
      }

      private static void CopyLines(IExcelWorksheet sheet,
                                    int start,
                                    int lineCount,
                                    int sectionsDoneCount,
                                    int sectionsToCopy,
                                    Direction dir,
                                    ref int newLines)

      {
         // stop and destination are computed as in the virtual version. Because sectionsToCopy is
         // never more than sectionsDone, destination is always at least stop + 1.
         int stop = start + sectionsToCopy * lineCount - 1;
         IExcelRange source;
         newLines = newLines + sectionsToCopy * lineCount;
         int destination = start + sectionsDoneCount * lineCount;

         if (dir == Direction.Horizontal)
         {
            // The last destination line is checked against MaxRows before any rows are inserted.
            if (stop - start + destination > BrSystemTemplate.Instance.MaxRows)
            {
               ReportException e = new ReportException(string.Format(Translations.Instance.MSGMAXROWS,
                                                            BrSystemTemplate.Instance.MaxRows));
               throw e;
            }
            // The source range is taken before the insert. Because the insert happens at or below
            // stop + 1, the source rows do not move.
            source = sheet.GetRange(sheet.Cells(start, 1), sheet.Cells(stop, 1)).EntireRow;
            // Blank rows are inserted first so that the existing lines at the destination shift
            // down instead of being overwritten by the copy.
            sheet.GetRange(sheet.Cells(destination, 1), sheet.Cells((destination + (stop - start)), 1)).EntireRow.Insert(XlInsertShiftDirection.xlShiftDown);
            source.Copy(sheet.GetRange(sheet.Cells(destination, 1), sheet.Cells((destination + (stop - start)), 1)).EntireRow, false);

         }
         else
         {
            // The column branch applies the same limit check against MaxColumns.
            if ((stop - start + destination) > BrSystemTemplate.Instance.MaxColumns)
            {
               ReportException e = new ReportException(string.Format(Translations.Instance.MSGMAXCOLUMNS,
                                                            BrSystemTemplate.Instance.MaxColumns));
               throw e;
            }
            source = sheet.GetRange(sheet.Cells(1, start), sheet.Cells(1, stop)).EntireColumn;
            // Blank columns are inserted at the destination, shifting existing columns right,
            // before the source columns are copied in.
            sheet.GetRange(sheet.Cells(1, destination), sheet.Cells(1, (destination + (stop - start)))).EntireColumn.Insert(XlInsertShiftDirection.xlShiftToRight);
            source.Copy(sheet.GetRange(sheet.Cells(1, destination), sheet.Cells(1, (destination + (stop - start)))).EntireColumn, false);

         }
      }

      private static void DeleteLines(IExcelWorksheet sheet, int start, int stop, Direction dir, ref int nextOffset)
      {
         // The count of deleted lines is subtracted from the caller's counter before the range is
         // removed.
         nextOffset = nextOffset - (stop - start + 1);
         if (dir == Direction.Horizontal)
         {
            //source line(s) deleted
            sheet.GetRange(sheet.Cells(start, 1), sheet.Cells(stop, sheet.Columns.Count)).Delete(XlDeleteShiftDirection.xlShiftUp);
         }
         else
         {
            // Deleting columns spans every sheet row and shifts the remaining columns to the left.
            sheet.GetRange(sheet.Cells(1, start), sheet.Cells(sheet.Rows.Count, stop)).Delete(XlDeleteShiftDirection.xlShiftToLeft);
         }
      }

   }
}
