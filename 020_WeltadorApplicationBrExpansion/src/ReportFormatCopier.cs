/*
 * Copies the formatting of a design worksheet onto its expanded report worksheet in Excel.
 * CopyFormatsToExcel is the entry point: it unmerges the report and builds per-row and per-column
 * expansion maps from the virtual sheet. It then copies whole-row formats and whole-column formats
 * from each design line to the report lines that line expanded into, and copies conditional
 * formats range by range. Finally it re-creates merged areas at their expanded positions and
 * repositions shapes. Row and column copies run in rounds, so a target line that still has copies
 * of its own pending is written only in a later round, and multi-line leaf repeaters are copied as
 * one block from their first line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Generation.BusinessObjects;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Util.Common;
using CellRef = Weltador.Application.Br.Util.Common.CellRef;
using CellRange = Weltador.Application.Br.Util.Common.CellRange;

namespace Weltador.Application.Br.Expansion
{
   internal static class ReportFormatCopier
   {
      /// <summary>
      /// The current culture's list separator, read once when the type is initialised;
      /// CopyFormatConditions cuts multi-area addresses at it.
      /// </summary>
      private static readonly string GlobalListSeparator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;

      internal static void CopyFormatsToExcel(ReportSheet reportSheet, IExcelWorksheet excelDesignSheet,
         IExcelWorksheet excelReportSheet, VirtualExcelSheet vSheet)
      {
         ReportExpandUtil.CheckListSeparator(excelReportSheet);

         // Existing merges are removed before any copying and re-created at their expanded
         // positions by SetMergedRangeList near the end; a failed unmerge is only logged and the
         // copy continues.
         if (vSheet.MergedRanges.Count > 0)
         {
            try
            {
               excelReportSheet.UsedRange.UnMerge();
            }
            catch (Exception ex)
            {
               ExecutionLogger.LogDebugMessage("Unmerge operation failed: " + ex.Message);
            }
         }
         // 1. Create a map for each row and column
         var rowExpMap = ReportExpandUtil.GetRowExpMap(vSheet.StyleExpMap, vSheet.DesignRowCount);
         var colExpMap = ReportExpandUtil.GetColExpMap(vSheet.StyleExpMap, vSheet.DesignColCount);

         // 2. Find all repeaters in the design
         var rowRepeaters = GetRowRepeaterInfo(reportSheet);
         // Only leaf repeaters covering more than one design line are collected, as 0-based
         // inclusive ranges.
         var colRepeaters = GetColRepeaterInfo(reportSheet);
         // This one count decides both whether the report's existing conditional formats are
         // deleted and whether any are copied; with zero, the report's own conditions are left
         // untouched.
         var designFormatConditions = excelDesignSheet.FormatConditions.Count;

         if (designFormatConditions > 0)
         {
            excelReportSheet.FormatConditions.Delete();
         }

         CopyToExcelFormats(excelReportSheet, rowExpMap, colExpMap, rowRepeaters, colRepeaters);

         if (designFormatConditions > 0)
         {
            try
            {
               // A failure here is logged, and merges and shapes are still processed afterwards.
               CopyFormatConditions(excelDesignSheet, excelReportSheet, vSheet, designFormatConditions);
            }
            catch (Exception ex)
            {
               ExecutionLogger.LogDebugMessage($"{Translations.Instance.MSGCONDFORMAPPLYERR}: {ex}");
            }
         }

         if (vSheet.MergedRanges.Count > 0)
         {
            SetMergedRangeList(vSheet.MergedRanges, vSheet.ExpMap, excelReportSheet);
         }

         // Shapes are moved last, using the same row and column maps that drove the format copy.
         ReportChartManager.RepositionShapes(excelReportSheet, vSheet, rowExpMap, colExpMap);
      }

      /// <summary>
      /// Copies whole-row formats and then whole-column formats in rounds. Each round, SplitList
      /// separates the entries that can be copied now from those that must wait; the first set is
      /// copied and the loop repeats with the second. Afterwards, formats beyond the last report
      /// row and column are cleared.
      /// </summary>
      private static void CopyToExcelFormats(IExcelWorksheet reportSheet, List<CellRef>[] pRowExpMap,
         List<CellRef>[] pColExpMap, List<RowRangeRef> rowRepeaters, List<ColRangeRef> colRepeaters)
      {
         var rowExpMap = pRowExpMap;
         do
         {
            var rowExpMapCurr = new List<CellRef>[rowExpMap.Length];
            var rowExpMapNext = new List<CellRef>[rowExpMap.Length];

            // The arguments are passed in the opposite order to SplitList's parameter names.
            // SplitList's first array, holding the entries copyable now, lands in rowExpMapNext
            // here. Its second array, holding the deferred entries, lands in rowExpMapCurr and
            // becomes the next round's input.
            SplitList(rowExpMap, true, ref rowExpMapNext, ref rowExpMapCurr);

            CopyToExcelRowFormats(reportSheet, rowExpMapNext, rowRepeaters);
            // The loop ends once a round defers nothing.
            rowExpMap = rowExpMapCurr;
         } while (!IsListEmpty(rowExpMap));

         var colExpMap = pColExpMap;
         do
         {
            var colExpMapCurr = new List<CellRef>[colExpMap.Length];
            var colExpMapNext = new List<CellRef>[colExpMap.Length];

            SplitList(colExpMap, false, ref colExpMapNext, ref colExpMapCurr);
            CopyToExcelColFormats(reportSheet, colExpMapNext, colRepeaters);
            colExpMap = colExpMapCurr;
         } while (!IsListEmpty(colExpMap));

         // This is the length of the map array, compared below with the last row actually
         // referenced.
         var totalRowCount = pRowExpMap.Count();
         var totalColCount = pColExpMap.Count();

         // GetLastRef takes the last reference of the highest non-null map entry, and its Row is
         // treated as the last report row in use.
         var lastRowRef = GetLastRef(pRowExpMap);
         var lastColRef = GetLastRef(pColExpMap);

         // Example: with a 10-entry row map whose last reference is row 5, reportRowCount is 6, so
         // rows 7 to the sheet's last row (1-based) lose their formats and outline.
         var reportRowCount = lastRowRef.Row + 1;
         var reportColCount = lastColRef.Col + 1;

         // Set default formatting for other rows... (Patch since our own VirtualExcel is not able to clear formats)
         // Clear any formats set by generate since too many rows
         if (reportRowCount < totalRowCount)
         {
            // Cells takes 1-based indices, so reportRowCount + 1 is the first row after the
            // report.
            var rowRefFrom = reportSheet.Cells(reportRowCount + 1, 1).Address;
            var rowRefTo = reportSheet.Cells(reportSheet.Rows.Count, 1).Address;

            IExcelRange rows = reportSheet.GetRange(rowRefFrom, rowRefTo).EntireRow;
            rows.ClearFormats();
            // A failing outline removal is ignored, and the finally block still releases the COM
            // range.
            try
            {
               rows.Rows.ClearOutline();
            }
            catch
            {
               // no need to propagate, not important
            }
            finally
            {
               rows.ReleaseComObject();
            }
         }
         // The same clearing is applied to columns, without outline removal.
         if (reportColCount < totalColCount)
         {
            var colRefFrom = reportSheet.Cells(1, reportColCount + 1).Address;
            var colRefTo = reportSheet.Cells(1, reportSheet.Columns.Count).Address;

            IExcelRange cols = reportSheet.GetRange(colRefFrom, colRefTo).EntireColumn;
            cols.ClearFormats();
            cols.ReleaseComObject();
         }
      }

      /// <summary>
      /// For each design conditional format, the AppliesTo range is mapped onto the report through
      /// the IReportExpandUtil registered in the execution context, and the condition is copied
      /// there. If the direct copy throws, it falls back to a clipboard copy followed by
      /// PasteFormats.
      /// </summary>
      private static void CopyFormatConditions(IExcelWorksheet designSheet, IExcelWorksheet reportSheet,
         VirtualExcelSheet vSheet, int formatCondCount)
      {
         IExcelRange designRange = null;
         IExcelRange reportRange = null;
         var isServer = BrSystemTemplate.Instance.ExcelApplication.RenderingMode == RenderingMode.Server;

         // Both modes visit formatCondCount conditions: server mode uses indices 0 to count - 1,
         // because the break below stops at count, while other modes use 1 to count.
         for (int i = isServer ? 0 : 1; i <= formatCondCount; i++)
         {
            if (isServer && i == formatCondCount)
            {
               break;
            }

            object condition = designSheet.FormatConditions[i];
            if (condition != null)
            {
               designRange = ((IExcelFormatCondition)condition).AppliesTo;
            }

            if (designRange != null)
            {
               reportRange = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil)))
                           .GetExpandedRange(designRange, vSheet, reportSheet);

               if (reportRange != null)
               {
                  // When AppliesTo lists several areas joined by the list separator, only the
                  // first area serves as the copy source; with "," as separator, "A1:A3,C1:C3"
                  // becomes "A1:A3".
                  if (designRange.Address.Contains(GlobalListSeparator))
                  {
                     designRange = designSheet.GetRange(
                        designRange.Address.Substring(0, designRange.Address.IndexOf(GlobalListSeparator)));
                  }

                  try
                  {
                     designSheet.CopyAndPasteFormatCondition(designRange, reportRange);
                  }
                  catch
                  {
                     designRange.Copy();
                     reportRange.PasteFormats();
                  }
               }
            }
            // Both COM ranges are released at the end of every iteration.
            designRange?.ReleaseComObject();
            reportRange?.ReleaseComObject();
         }
      }

      private static void SplitList(List<CellRef>[] list, bool isRowWise, ref List<CellRef>[] rowExpMapCurr,
         ref List<CellRef>[] rowExpMapNext)
      {
         for (var index = list.Length - 1; index >= 0; index--)
         {
            var curLineFormats = list[index];
            if (curLineFormats != null)
            {
               var rowExpMapLlevel = new List<CellRef>();
               var rowExpMapNextLlevel = new List<CellRef>();

               foreach (var f in curLineFormats)
               {
                  var row = isRowWise ? f.Row : f.Col;
                  if (row < index)
                  {
                     if (list[row] != null && list[row].Count > 0)
                     {
                        rowExpMapNextLlevel.Add(f);
                     }
                     else
                     {
                        rowExpMapLlevel.Add(f);
                     }
                  }
                  else
                  {
                     rowExpMapLlevel.Add(f);
                  }
               }

               rowExpMapCurr[index] = rowExpMapLlevel;
               rowExpMapNext[index] = rowExpMapNextLlevel;
            }
         }
      }

      /// <summary>
      /// Returns true when every entry is null or empty, and also for an empty array.
      /// </summary>
      private static bool IsListEmpty(List<CellRef>[] list)
      {
         foreach (var curLineFormats in list)
         {
            if (curLineFormats != null && curLineFormats.Count > 0)
            {
               return false;
            }
         }
         return true;
      }

      /// <summary>
      /// Walks design rows from bottom to top. For each row, it copies the row's format, or its
      /// whole leaf repeater's block when the row is the repeater's first line, onto the entire
      /// report rows listed for it. Other rows inside a repeater are skipped, because the block
      /// copy from the first line covers them.
      /// </summary>
      private static void CopyToExcelRowFormats(IExcelWorksheet reportSheet, List<CellRef>[] rowExpMap,
         List<RowRangeRef> rowRepeaters)
      {
         for (var row = rowExpMap.Length - 1; row >= 0; row--)
         {
            var cellRefs = rowExpMap[row];
            if (cellRefs != null)
            {
               // The self reference (row, 0) is dropped so a row is not copied onto itself, and a
               // row with no other targets is skipped. This alters only the round's list created
               // by SplitList.
               cellRefs.Remove(new CellRef(row, 0));
               if (cellRefs.Count > 0)
               {
                  var repeater = GetRowRepeater(row, rowRepeaters);

                  if (repeater == null || repeater.Start == row)
                  {
                     // The targets become a simplified range string, are split into short address
                     // pieces and resolved on the report sheet, then widened to entire rows.
                     var newRange = ReportExpandUtil.Instance.GetSimplifiedRangeString(cellRefs);
                     var shortRanges = ReportExpandUtil.Instance.MakeShortRanges(newRange);
                     IExcelRange range = ReportExpandUtil.Instance.GetOutputRange(reportSheet, shortRanges);
                     range = range.EntireRow;

                     IExcelRange src;
                     if (repeater != null && repeater.Start == row)
                     {
                        // repeater.ToString yields the 1-based row span, for example "3:5" for
                        // RowRangeRef(2, 4).
                        src = reportSheet.GetRange(repeater.ToString());
                     }
                     else
                     {
                        // Rows.GetItem is 1-based, hence row + 1.
                        src = (IExcelRange)reportSheet.Rows.GetItem(row + 1);
                     }

                     try
                     {
                        // An ExcelException from the copy is swallowed, and the remaining rows are
                        // still processed.
                        src.Copy(range);
                     }
                     catch (ExcelException)
                     {
                     }
                     src.ReleaseComObject();
                     range.ReleaseComObject();
                  }
               }
            }
         }
      }

      /// <summary>
      /// This is the column counterpart of CopyToExcelRowFormats. Unlike the row version, it skips
      /// the copy when source and target addresses are equal and does not catch exceptions from the
      /// copy.
      /// </summary>
      private static void CopyToExcelColFormats(IExcelWorksheet reportSheet, List<CellRef>[] colExpMap,
         List<ColRangeRef> colRepeaters)
      {
         for (var col = colExpMap.Length - 1; col >= 0; col--)
         {
            var cellRefs = colExpMap[col];
            if (cellRefs != null)
            {
               cellRefs.Remove(new CellRef(0, col));
               if (cellRefs.Count > 0)
               {
                  var repeater = GetColRepeater(col, colRepeaters);

                  if (repeater == null || repeater.Start == col)
                  {
                     var newRange = ReportExpandUtil.Instance.GetSimplifiedRangeString(cellRefs);
                     var shortRanges = ReportExpandUtil.Instance.MakeShortRanges(newRange);
                     IExcelRange range = ReportExpandUtil.Instance.GetOutputRange(reportSheet, shortRanges);
                     range = range.EntireColumn;

                     IExcelRange src;
                     if (repeater != null && repeater.Start == col)
                     {
                        src = reportSheet.GetRange(repeater.ToString());
                     }
                     else
                     {
                        src = reportSheet.Columns.GetItem(col + 1) as IExcelRange;
                     }

                     if (!src.Address.Equals(range.Address))
                     {
                        src.Copy(range);
                     }
                     src.ReleaseComObject();
                     range.ReleaseComObject();
                  }
               }
            }
         }
      }

      private static List<RowRangeRef> GetRowRepeaterInfo(ReportSheet reportSheet)
      {
         var leafRepParents = new List<RowRangeRef>();
         foreach (DesignSectionRepeater repeater in reportSheet.DesignSectionRows.DesignRows.Cast<DesignRow>().SelectMany(designRow => designRow.Repeaters.Cast<DesignSectionRepeater>().Where(repeater => repeater.NextRepeater == null && repeater.LastLine > repeater.FirstLine)))
         {
            leafRepParents.Add(new RowRangeRef(repeater.FirstLine - 1, repeater.LastLine - 1));
         }

         return leafRepParents;
      }

      /// <summary>
      /// This is the same collection for column repeaters, read from DesignSectionColumns.
      /// </summary>
      private static List<ColRangeRef> GetColRepeaterInfo(ReportSheet reportSheet)
      {
         var leafRepParents = new List<ColRangeRef>();
         foreach (DesignSectionRepeater repeater in reportSheet.DesignSectionColumns.DesignRows.Cast<DesignRow>().SelectMany(designRow => designRow.Repeaters.Cast<DesignSectionRepeater>().Where(repeater => repeater.NextRepeater == null && repeater.LastLine > repeater.FirstLine)))
         {
            leafRepParents.Add(new ColRangeRef(repeater.FirstLine - 1, repeater.LastLine - 1));
         }

         return leafRepParents;
      }

      /// <summary>
      /// Returns the first repeater whose inclusive Start..Stop contains row, or null if none does.
      /// </summary>
      private static RowRangeRef GetRowRepeater(int row, List<RowRangeRef> leafRepRows)
      {
         foreach (var rep in leafRepRows)
         {
            if (rep.Start <= row && row <= rep.Stop)
            {
               return rep;
            }
         }

         return null;
      }

      private static ColRangeRef GetColRepeater(int row, List<ColRangeRef> leafRepCols)
      {
         foreach (var rep in leafRepCols)
         {
            if (rep.Start <= row && row <= rep.Stop)
            {
               return rep;
            }
         }

         return null;
      }

      /// <summary>
      /// For every merged design range, finds each place the expansion map copied it to and merges
      /// those report areas. Excel alerts are off meanwhile, and the prior setting is restored
      /// afterwards, also after a logged exception, which stops the remaining merges.
      /// </summary>
      private static void SetMergedRangeList(HashSet<CellRange> mergedRanges, CellRef[][] expMap, IExcelWorksheet excelReportSheet)
      {
         var displayAlerts = excelReportSheet.Application.DisplayAlerts;
         excelReportSheet.Application.DisplayAlerts = false;
         var anyMerged = false;
         try
         {
            foreach (var cellRange in mergedRanges)
            {
               CellRef cellRangeStart = cellRange.Start;
               CellRef cellRangeEnd = cellRange.Stop;

               var yLocalMergedRanges = new List<CellRange>();

               CellRef current = null;
               CellRef localStart = null;
               CellRef localEnd = null;

               // Scans the map in row-major order, where expMap[i][j] is the design cell placed at
               // report cell (i, j). A copy starts where the design start cell appears and ends
               // where the design end cell appears after it.
               for (var i = 0; i < expMap.Length; i++)
               {
                  for (var j = 0; j < expMap[i].Length; j++)
                  {
                     current = expMap[i][j];
                     if (current != null)
                     {
                        // localEnd is always a newly built CellRef, so ReferenceEquals matches no
                        // map entry. A found pair is therefore recorded at the next non-null cell,
                        // which may itself start a new pair. Example: start and end at (0,0),(0,1)
                        // and again at (2,0),(2,1) give two ranges.
                        if (localEnd != null && !ReferenceEquals(localEnd, current))
                        {
                           yLocalMergedRanges.Add(new CellRange(localStart, localEnd));
                           localStart = null;
                           localEnd = null;
                        }

                        if (localStart == null)
                        {
                           if (current.Equals(cellRangeStart))
                           {
                              localStart = new CellRef(i, j);
                           }
                        }
                        else
                        {
                           if (current.Equals(cellRangeEnd))
                           {
                              localEnd = new CellRef(i, j);
                           }
                        }
                     }
                  }
               }

               // The last pair has no later cell to close it, so it is added after the scan.
               if (localStart != null && localEnd != null)
               {
                  yLocalMergedRanges.Add(new CellRange(localStart, localEnd));
               }

               var outputRanges = new List<string>();
               // Server mode merges all copies of one design range in a single call, through one
               // address joined with StringUtil.ReportExpandListSep.
               if (BrSystemTemplate.Instance.ExcelApplication.RenderingMode == RenderingMode.Server)
               {
                  if (yLocalMergedRanges.Count > 0)
                  {
                     yLocalMergedRanges.ForEach(localRange => outputRanges.Add(localRange.ToString()));

                     IExcelRange mergeThisRange = excelReportSheet.GetRange(string.Join(StringUtil.ReportExpandListSep, outputRanges));
                     mergeThisRange.Merge();
                     anyMerged = true;
                  }
                  else if (!anyMerged)
                  {
                     // In server mode, a merge with no expanded match removes the MergeCells
                     // element while nothing has been merged yet.
                     excelReportSheet.RemoveChildElement("MergeCells");
                  }
               }
               else
               {
                  // Client mode builds one union address, splits it with MakeShortRanges and
                  // merges each piece separately; when no copy was found, outputRanges stays empty
                  // and nothing is merged.
                  var unionRange = ReportExpandUtil.GetRangeString(yLocalMergedRanges);
                  if (!string.IsNullOrWhiteSpace(unionRange))
                  {
                     outputRanges = ReportExpandUtil.Instance.MakeShortRanges(unionRange);
                  }

                  foreach (var mergeAddress in outputRanges)
                  {
                     IExcelRange mergeThisRange = excelReportSheet.GetRange(mergeAddress);
                     mergeThisRange.Merge();
                     mergeThisRange.ReleaseComObject();
                  }
               }
            }
         }
         catch (Exception ex)
         {
            ExecutionLogger.LogDebugMessage("Re-merge operation failed: " + ex.Message);
         }
         excelReportSheet.Application.DisplayAlerts = displayAlerts;
      }

      /// <summary>
      /// Returns the last reference of the highest-index non-null list. When every entry is null it
      /// returns (lastInx, lastInx), for example (9, 9) for 10 entries, which makes
      /// CopyToExcelFormats clear nothing.
      /// </summary>
      private static CellRef GetLastRef(List<CellRef>[] list)
      {
         var lastInx = list.Count() - 1;
         for (var i = lastInx; i >= 0; i--)
         {
            if(list[i] != null)
            {
               return list[i].Last();
            }
         }

         return new CellRef(lastInx, lastInx);
      }
   }
}
