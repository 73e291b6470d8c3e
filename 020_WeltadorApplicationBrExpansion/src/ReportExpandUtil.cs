using System;
using System.Collections.Generic;
using System.Linq;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Util.Common;

namespace Weltador.Application.Br.Expansion
{
   /// <summary>
   /// Range helpers of the expansion: maps design cells to the report cells they were expanded
   /// into and turns lists of cells into short address lists. Registered as IReportExpandUtil by
   /// ExecutionContextInitiator. Cell references are zero-based, addresses one-based (A1).
   /// </summary>
   public class ReportExpandUtil : IReportExpandUtil
   {
      /// <summary>
      /// Longest address list handed to one GetRange call (Excel refuses longer range strings).
      /// </summary>
      private const int MaxRangeStringLength = 255;

      private static readonly ReportExpandUtil instance = new ReportExpandUtil();

      public static ReportExpandUtil Instance => instance;

      public string Listseperator => StringUtil.ReportExpandListSep;

      /// <summary>
      /// Falls back to a comma when the sheet cannot resolve an address list joined by the
      /// current list separator.
      /// </summary>
      public static void CheckListSeparator(IExcelWorksheet sheet)
      {
         string sep = StringUtil.ReportExpandListSep;
         if (string.IsNullOrEmpty(sep) || sep == ":" || sep == "!" || sep == "$")
         {
            StringUtil.ReportExpandListSep = ",";
            return;
         }
         try
         {
            if (sheet.GetRange("A1" + sep + "A2") == null)
            {
               StringUtil.ReportExpandListSep = ",";
            }
         }
         catch (Exception)
         {
            StringUtil.ReportExpandListSep = ",";
         }
      }

      /// <summary>
      /// For each design row, the report rows (as CellRef(row, 0)) that its cells were expanded into.
      /// </summary>
      public static List<CellRef>[] GetRowExpMap(List<CellRef>[][] styleExpMap, int designRowCount)
      {
         var res = new List<CellRef>[designRowCount];
         for (int r = 0; r < designRowCount; r++)
         {
            res[r] = styleExpMap[r].Where(l => l != null).SelectMany(l => l)
               .Select(c => c.Row).Distinct().OrderBy(x => x).Select(x => new CellRef(x, 0)).ToList();
         }
         return res;
      }

      /// <summary>
      /// For each design column, the report columns (as CellRef(0, col)) that its cells were expanded into.
      /// </summary>
      public static List<CellRef>[] GetColExpMap(List<CellRef>[][] styleExpMap, int designColCount)
      {
         var res = new List<CellRef>[designColCount];
         for (int c = 0; c < designColCount; c++)
         {
            res[c] = styleExpMap.Where(row => row != null && c < row.Length && row[c] != null).SelectMany(row => row[c])
               .Select(x => x.Col).Distinct().OrderBy(x => x).Select(x => new CellRef(0, x)).ToList();
         }
         return res;
      }

      /// <summary>
      /// The ranges joined by the list separator, or an empty string for none.
      /// </summary>
      public static string GetRangeString(IEnumerable<CellRange> ranges)
      {
         return string.Join(StringUtil.ReportExpandListSep, ranges.Select(r => r.ToString()));
      }

      /// <summary>
      /// Joins the cells into rectangles: runs of rows per column first, then neighbouring columns
      /// with the same run. Gives e.g. "A1:B3,D5".
      /// </summary>
      public string GetSimplifiedRangeString(List<CellRef> cellList)
      {
         var runs = new List<int[]>(); // col, rowStart, rowStop
         foreach (var col in cellList.GroupBy(c => c.Col).OrderBy(g => g.Key))
         {
            var rows = col.Select(c => c.Row).Distinct().OrderBy(r => r).ToList();
            int start = rows[0], prev = rows[0];
            foreach (int r in rows.Skip(1))
            {
               if (r != prev + 1)
               {
                  runs.Add(new[] { col.Key, start, prev });
                  start = r;
               }
               prev = r;
            }
            runs.Add(new[] { col.Key, start, prev });
         }

         var parts = new List<string>();
         var used = new bool[runs.Count];
         for (int i = 0; i < runs.Count; i++)
         {
            if (used[i]) continue;
            int lastCol = runs[i][0];
            for (int j = i + 1; j < runs.Count; j++)
            {
               if (!used[j] && runs[j][0] == lastCol + 1 && runs[j][1] == runs[i][1] && runs[j][2] == runs[i][2])
               {
                  used[j] = true;
                  lastCol++;
               }
            }
            var from = new CellRef(runs[i][1], runs[i][0]);
            var to = new CellRef(runs[i][2], lastCol);
            parts.Add(from.Equals(to) ? from.ToString() : from + ":" + to);
         }
         return string.Join(Listseperator, parts);
      }

      /// <summary>
      /// Cuts an address list into pieces no longer than MaxRangeStringLength, each still a list
      /// joined by the list separator.
      /// </summary>
      public List<string> MakeShortRanges(string sFullRangeList)
      {
         var res = new List<string>();
         if (string.IsNullOrEmpty(sFullRangeList))
         {
            return res;
         }
         string current = null;
         foreach (string address in sFullRangeList.Split(new[] { Listseperator }, StringSplitOptions.RemoveEmptyEntries))
         {
            if (current != null && current.Length + Listseperator.Length + address.Length > MaxRangeStringLength)
            {
               res.Add(current);
               current = null;
            }
            current = current == null ? address : current + Listseperator + address;
         }
         if (current != null)
         {
            res.Add(current);
         }
         return res;
      }

      public IExcelRange GetOutputRange(IExcelWorksheet reportSheet, List<string> rangeList)
      {
         return reportSheet.GetOutputRange(reportSheet, rangeList);
      }

      /// <summary>
      /// The report range holding every cell expanded from a design cell inside inputRange, or
      /// null when none of them was printed.
      /// </summary>
      public IExcelRange GetExpandedRange(IExcelRange inputRange, IVirtualExcelSheet vsheet, IExcelWorksheet excelWorkSheet)
      {
         if (inputRange == null || vsheet == null || vsheet.StyleExpMap == null)
         {
            return null;
         }
         var cells = new List<CellRef>();
         int rowStop = Math.Min(inputRange.Row + inputRange.GetRowCount() - 1, vsheet.DesignRowCount);
         int colStop = Math.Min(inputRange.Column + inputRange.GetColumnCount() - 1, vsheet.DesignColCount);
         for (int r = inputRange.Row; r <= rowStop; r++)
         {
            for (int c = inputRange.Column; c <= colStop; c++)
            {
               var expanded = vsheet.StyleExpMap[r - 1][c - 1];
               if (expanded != null)
               {
                  cells.AddRange(expanded);
               }
            }
         }
         if (cells.Count == 0)
         {
            return null;
         }
         return GetOutputRange(excelWorkSheet, MakeShortRanges(GetSimplifiedRangeString(cells)));
      }
   }
}
