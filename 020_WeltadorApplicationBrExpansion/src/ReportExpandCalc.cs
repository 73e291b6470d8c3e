/*
 * Works out how many rows and columns a report sheet gains from expansion without touching any
 * cells, by replaying the copies and deletions of its design sections as counts. ExpandLayout
 * resets the counters and runs a vertical pass over the section rows and a horizontal pass over
 * the section columns. It then raises each result to the highest running count seen. Each pass
 * walks the top-level repeaters, adds lines for extra copies or removes the lines of repeaters
 * with no sections, and recurses into nested repeaters per report group.
 */
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Generation;
using Weltador.Application.Br.Generation.BusinessObjects;
using System;
using System.Collections;

namespace Weltador.Application.Br.Expansion
{
    public class ReportExpandCalc : IReportExpandCalc
    {
        /// <summary>
        /// Peak and running line counts per direction; [ThreadStatic] gives each thread its own
        /// copies, and they keep their values between calls on that thread.
        /// </summary>
        [ThreadStatic]
        private static int maxColNum;
        [ThreadStatic]
        private static int maxRowNum;

        [ThreadStatic]
        private static int curColNum;
        [ThreadStatic]
        private static int curRowNum;

        /// <summary>
        /// Moves the running row count and keeps the peak, so a later deletion lowers curRowNum but
        /// not maxRowNum.
        /// </summary>
        private static void SetCurRow(int curRow)
        {
            curRowNum = curRow;
            if (maxRowNum < curRowNum)
            {
                maxRowNum = curRowNum;
            }
        }

        private static void SetCurCol(int curCol)
        {
            curColNum = curCol;
            if (maxColNum < curColNum)
            {
                maxColNum = curColNum;
            }
        }

        /// <summary>
        /// Must run before a calculation, since the thread-static counters still hold the previous
        /// calculation's values.
        /// </summary>
        private static void BeginCal(ref int newRows, ref int newCols)
        {
            newRows = 0;
            newCols = 0;
            maxRowNum = 0;
            maxColNum = 0;
            curRowNum = 0;
            curColNum = 0;
        }

        /// <summary>
        /// newRows holds the net line change and is raised to the peak if lines were copied before
        /// others were removed; for example, +6 then -3 gives a net of 3 and a peak of 6, so 6 is
        /// returned.
        /// </summary>
        private static void EndCal(ref int newRows, ref int newCols)
        {
            if (newRows < maxRowNum)
            {
                newRows = maxRowNum;
            }
            if (newCols < maxColNum)
            {
                newCols = maxColNum;
            }
        }

        public void ExpandLayout(IReportSheet reportSheetCore, ref int newRows, ref int newCols)
        {
            BeginCal(ref newRows, ref newCols);

            ReportSheet reportSheet = reportSheetCore as ReportSheet;

            ExpandLayoutDirection(reportSheet.ReportSectionRows,
                reportSheet.DesignSectionRows as DesignSectionRoot,
                Direction.Vertical,
                ref newRows);

            ExpandLayoutDirection(reportSheet.ReportSectionColumns,
                reportSheet.DesignSectionColumns as DesignSectionRoot,
                Direction.Horizontal,
                ref newCols);

            EndCal(ref newRows, ref newCols);
        }

        private static void ExpandLayoutDirection(ReportSectionRoot reportSectionRoot, DesignSectionRoot designSectionRoot, Direction dir, ref int newLines)
        {
            DesignSectionRepeater repeater;
            ArrayList reportSections;
            int firstLine = 0;
            // Each design row index has a top-level repeater; the lines it adds, nested repeaters
            // included, are summed into firstLine, which is also passed as the offset for the next
            // repeater.
            for (int designRowIdx = 0; designRowIdx < designSectionRoot.DesignRowCount; designRowIdx++)
            {
                repeater = designSectionRoot.GetRepeater(designRowIdx, 0);
                reportSections = reportSectionRoot.GetSections(designRowIdx, true);
                int expansion = 0;

                DuplicateSections(repeater.FirstLine,
                    repeater.LineCount,
                    firstLine,
                    reportSections.Count,
                    dir,
                    ref expansion);

                foreach (ReportSectionGroup section in reportSections)
                {
                    ExpandLayoutRepeater(section,
                        repeater,
                        dir,
                        ref expansion);
                }
                firstLine += expansion;
            }
            newLines = firstLine;
        }

        private static void ExpandLayoutRepeater(ReportSectionGroup reportGroup,
            DesignSectionRepeater repeater,
            Direction dir,
            ref int newLines)
        {
            DesignSectionRepeater subRepeater = repeater.NextRepeater;
            if (subRepeater == null)
            {
                return;
            }
            // Nested sections start after the lines that precede the sub-repeater within this
            // group, and their count is the group's expandable children.
            DuplicateSections(reportGroup.FirstLine + repeater.LinesBefore(),
                subRepeater.LineCount, 0,
                reportGroup.ExpandableChildren.Count,
                dir,
                ref newLines);

            foreach (ReportSectionGroup childGroup in reportGroup.ExpandableChildren.Values)
            {
                ExpandLayoutRepeater(childGroup, subRepeater, dir, ref newLines);
            }
        }

        private static void DuplicateSections(int firstLine,
                                              int lineCount,
                                              int offset,
                                              int sectionsTodo,
                                              Direction dir,
                                              ref int newLines)
        {
            // The design already holds one copy: n sections need n - 1 copies, one section needs
            // nothing, and zero sections remove the lineCount lines.
            if (sectionsTodo > 1)
            {
                DuplicateSections2(firstLine,
                                   lineCount,
                                   offset,
                                   1,
                                   sectionsTodo - 1,
                                   dir,
                                   ref newLines);
            }
            else if (sectionsTodo == 0)
            {
                DeleteLines(firstLine + offset,
                            firstLine + offset + lineCount - 1,
                            dir,
                            ref newLines);
            }
        }

        private static void DuplicateSections2(int firstLine,
                                               int lineCount,
                                               int offset,
                                               int sectionsDone,
                                               int sectionsTodo,
                                               Direction dir,
                                               ref int newLines)
        {
            int sectionsToCopy;
            // Copies double each step and never exceed what is already done; for example, 4 copies
            // are made as 1, then 2, then 1, adding 4 × lineCount lines in all.
            if (sectionsDone > sectionsTodo)
            {
                sectionsToCopy = sectionsTodo;
            }
            else
            {
                sectionsToCopy = sectionsDone;
            }

            CopyLines(lineCount, sectionsToCopy, dir, ref newLines);

            sectionsTodo -= sectionsToCopy;

            if (sectionsTodo > 0)
            {
                DuplicateSections2(firstLine,
                                   lineCount,
                                   offset,
                                   sectionsDone * 2,
                                   sectionsTodo,
                                   dir,
                                   ref newLines);
            }
        }

        private static void CopyLines(int lineCount, int sectionsToCopy, Direction dir, ref int newLines)
        {
            // For example, 3 lines copied twice add 6 to newLines and move the running count for
            // the pass's direction by 6.
            int copyCount = sectionsToCopy * lineCount;
            newLines += copyCount;

            if (dir == Direction.Vertical)
            {
                SetCurRow(curRowNum + copyCount);
            }
            else
            {
                SetCurCol(curColNum + copyCount);
            }
        }

        private static void DeleteLines(int start, int stop, Direction dir, ref int nextOffset)
        {
            // Removes stop - start + 1 lines, which is lineCount as DuplicateSections passes it.
            int offset = stop - start + 1;
            nextOffset -= offset;
            if (dir == Direction.Vertical)
            {
                SetCurRow(curRowNum - offset);
            }
            else
            {
                SetCurCol(curColNum - offset);
            }
        }
    }
}
