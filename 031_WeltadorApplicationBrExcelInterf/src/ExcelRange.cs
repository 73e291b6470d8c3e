/*
 * Wraps one Excel interop Range and exposes it through the program's range interfaces, so callers
 * work with IExcelRange instead of interop types. Most members pass straight through to the held
 * Range and rethrow any COMException as an ExcelException. Child ranges, the worksheet, comments,
 * pivot tables, interior and borders come back as new wrapper objects around whatever Excel
 * returns. A few helpers act beyond the range itself: formula rewriting turns off the
 * application's alerts, and one style helper looks up a hidden style sheet through a singleton.
 * The three Add...ToOutput methods turn cells, rows or columns of a design range into report
 * coordinates, using expansion maps supplied by the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Util.Common;
using Excel = Microsoft.Office.Interop.Excel;
using Enum= Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.ExcelInterface.Vsto.Enumerations;
using Weltador.Application.Br.Core.ContainerObjects;
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    /// <summary>
    /// Implementing IEnumerable lets a foreach over this wrapper yield one ExcelRange for each
    /// cell. Members without a try block let a COMException pass through unchanged.
    /// </summary>
    public class ExcelRange : IExcelRange, IEnumerable, IExcelBase
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor and never replaced, so every member works on the same Excel
        /// cells. FindNext and GetItem also read this field directly on other ExcelRange instances.
        /// </summary>
        private Excel.Range vstoObject;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the raw interop range typed as object. Callers such as Copy(IExcelRange, bool)
        /// and SetMissingStyleAndIndentation cast it back to Excel.Range.
        /// </summary>
        public object ContextObject
        {
            get
            {
                try
                {
                    return vstoObject;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// The argument is stored without any check, so a null range is accepted here and fails
        /// only when a member is used.
        /// </summary>
        public ExcelRange(Excel.Range actualRange)
        {
            try
            {
                vstoObject = actualRange;
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Rewrites formulas that call the three functions with the "IFSREPORT.FORMULA." prefix so
        /// they use the bare names. DisplayAlerts is switched off first so Excel raises no prompt
        /// during the replacements, then set back to the value read at the start. Replace uses
        /// xlPart and MatchCase true.
        /// </summary>
        public void RemoveInvalidWeltadorFunction()
        {
            bool displayAlertSetting = BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts;
            BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts = false;
            Excel.Range exRange = this.ContextObject as Excel.Range;
            // Each pattern ends with "(", so this pattern does not match the ABS variant on the
            // next line. Each pattern also begins with "=". For example,
            // "=IFSREPORT.FORMULA.IFSREPITEM(A1)" becomes "=IFSREPITEM(A1)", but
            // "=SUM(IFSREPORT.FORMULA.IFSREPITEM(A1))" has no "=" before the prefix and is left as
            // is.
            exRange.Replace("=IFSREPORT.FORMULA.IFSREPITEM(", "=IFSREPITEM(", Excel.XlLookAt.xlPart, Excel.XlSearchOrder.xlByRows, true, Type.Missing, Type.Missing, Type.Missing);
            exRange.Replace("=IFSREPORT.FORMULA.IFSREPITEMABS(", "=IFSREPITEMABS(", Excel.XlLookAt.xlPart, Excel.XlSearchOrder.xlByRows, true, Type.Missing, Type.Missing, Type.Missing);
            exRange.Replace("=IFSREPORT.FORMULA.IFSREPPARAM(", "=IFSREPPARAM(", Excel.XlLookAt.xlPart, Excel.XlSearchOrder.xlByRows, true, Type.Missing, Type.Missing, Type.Missing);
            BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts = displayAlertSetting;
        }

        /// <summary>
        /// Pastes only the comments from the clipboard onto this range and leaves values and
        /// formats alone. A Copy on the source range must come first.
        /// </summary>
        public void PasteComments()
        {
            try
            {
                vstoObject.PasteSpecial(Excel.XlPasteType.xlPasteComments, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone, Type.Missing, Type.Missing);
              
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }        

        /// <summary>
        /// Searches the whole row for any content ("*"), going backwards by columns from the
        /// default start cell. The search therefore wraps round to the right end, and its first hit
        /// is the rightmost filled cell. The result is an absolute sheet column, unlike
        /// GetFirstNonEmptyCell. For example, if A, C and F are filled, it returns 6. It returns -1
        /// for an empty row.
        /// </summary>
        public int GetLastNonEmptyCell()
        {
            Excel.Range rg = vstoObject.EntireRow.Cells.Find("*", System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Excel.XlSearchOrder.xlByColumns, Excel.XlSearchDirection.xlPrevious, false, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            if (rg != null)
            {
                return rg.Column;
            }
            else
            {
                return -1;
            }
        }

        #endregion

        #region IExcelRange Members

        /// <summary>
        /// 1-based sheet row of the range's first cell.
        /// </summary>
        public int Row
        {
            get
            {
                try
                {
                    return vstoObject.Row;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// 1-based sheet column of the range's first cell.
        /// </summary>
        public int Column
        {
            get
            {
                try
                {
                    return vstoObject.Column;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Excel rejects this with a COM error when the cell already has a comment; the error
        /// reaches the caller as an ExcelException.
        /// </summary>
        public IExcelComment AddComment(string comment)
        {
            try
            {
                return new ExcelComment(vstoObject.AddComment(comment));
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        /// <summary>
        /// A wrapper is built every time, even when the cell has no comment, so a null test on the
        /// result cannot detect a missing comment.
        /// </summary>
        public IExcelComment Comment
        {
            get
            {
                try
                {
                    return new ExcelComment(vstoObject.Comment);
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }
        /// <summary>
        /// Value2 is the raw value, with no currency or date conversion. For a range of more than
        /// one cell it is a two-dimensional object array.
        /// </summary>
        public object Value2
        {
            get
            {
                try
                {
                    return vstoObject.Value2;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
                
            }
            set
            {
                try
                {
                    vstoObject.Value2 = value;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        public object Formula
        {
            get
            {
                try
                {
                    return vstoObject.Formula;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
            set
            {
                try
                {

                    vstoObject.Formula = value;
                   
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Reads Parent from COM again for each test and for the cast. It wraps a parent that is a
        /// range or a worksheet and returns null for any other kind of parent.
        /// </summary>
        public object Parent 
        {
            get 
            {
                try 
                {
                    if (this.vstoObject.Parent is Excel.Range)
                    {
                        return new ExcelRange((Excel.Range)this.vstoObject.Parent);
                    }
                    else if (this.vstoObject.Parent is Excel.Worksheet)
                    {
                        return new ExcelWorksheet((Excel.Worksheet)this.vstoObject.Parent);
                    }
                    return null;
                }
                catch (COMException comEx) 
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Typed as object because Excel returns null for a range whose rows have different
        /// heights.
        /// </summary>
        public object RowHeight
        {
            get
            {
                try
                {
                    return vstoObject.RowHeight;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
            set
            {
                try
                {
                    vstoObject.RowHeight = value;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }
        public void UnMerge()
        {
            try
            {
                vstoObject.UnMerge();
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        public void ClearFormats()
        {
            try
            {
                vstoObject.ClearFormats();
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        public void ClearOutline()
        {
            try
            {
                vstoObject.ClearOutline();
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        public void Merge()
        {
            try
            {
                vstoObject.Merge();
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        public void AutoFit()
        {
            try
            {
                vstoObject.AutoFit();
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        /// <summary>
        /// Passes the two input cells to Excel's Range.Table and wraps whatever Excel returns in an
        /// ExcelPivotTable.
        /// </summary>
        public IExcelPivotTable Table(object rowInput, object colInput)
        {
            try
            {
                return new ExcelPivotTable(vstoObject.Table(rowInput, colInput));
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        public void Ungroup()
        {
            try
            {
                vstoObject.Ungroup();
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        /// <summary>
        /// Puts the range on the clipboard. PasteFormats and PasteComments on the target range then
        /// take parts of it from there.
        /// </summary>
        public void Copy()
        {
            try
            {
                vstoObject.Copy();
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        /// <summary>
        /// Pastes only the clipboard formats, with skip-blanks and transpose both off.
        /// </summary>
        public void PasteFormats()
        {
            try
            {
                vstoObject.PasteSpecial(Excel.XlPasteType.xlPasteFormats, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone, false, false);
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        /// <summary>
        /// Removes values and formulas but keeps formats and comments, unlike Clear.
        /// </summary>
        public void ClearContents()
        {
            try
            {
                vstoObject.ClearContents();
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        /// <summary>
        /// The two ints go to Excel as the RowAbsolute and ColumnAbsolute arguments, not as a
        /// position. They choose whether the row and column parts of the address carry "$". The
        /// reference style is mapped to the interop enum by EnumUtil.
        /// </summary>
        public string GetAddress(int row, int column, Weltador.Application.Br.ExcelInterface.Enumerations.XlReferenceStyle referenceStyle)
        {
            try
            {
                return this.vstoObject.get_Address(row, column, EnumUtil.ToVstoXlReferenceStyle(referenceStyle));
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        public IExcelRange EntireRow
        {
            get
            {
                try
                {
                    return new ExcelRange(this.vstoObject.EntireRow);
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Excel returns the number format as object; the getter returns its string form.
        /// </summary>
        public string NumberFormat
        {
            get
            {
                try
                {
                    return vstoObject.NumberFormat.ToString();
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }

            }
            set
            {
                try
                {
                    vstoObject.NumberFormat = value;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Each contiguous block of a multi-block range is one area.
        /// </summary>
        public IExcelAreas Areas
        {
            get
            {
                try
                {
                     return new ExcelAreas(this.vstoObject.Areas);
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        public bool MergeCells
        {
            get
            {
                try
                {
                    return this.vstoObject.MergeCells;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// For a cell that is not merged, Excel returns the cell itself.
        /// </summary>
        public IExcelRange MergeArea
        {
            get
            {
                try
                {
                    return new ExcelRange(this.vstoObject.MergeArea);
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Iterating the returned wrapper still goes through GetEnumerator, which walks Cells, so
        /// it yields single cells rather than whole rows. AddRowRangeToOutput iterates the interop
        /// Rows directly for that reason.
        /// </summary>
        public IExcelRange Rows
        {
            get
            {
                try
                {
                    return new ExcelRange(this.vstoObject.Rows);
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }
        public IExcelRange Columns
        {
            get
            {
                try
                {
                    return new ExcelRange(this.vstoObject.Columns);
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }
        public IExcelRange Cells
        {
            get
            {
                try
                {
                    return new ExcelRange(this.vstoObject.Cells);
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        public IExcelWorksheet Worksheet
        {
            get
            {
                try
                {
                    return new ExcelWorksheet(this.vstoObject.Worksheet);
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Continues a search started by Find. nextCell must be an ExcelRange, because its private
        /// field is read through a cast; any other IExcelRange raises InvalidCastException, which
        /// is not caught here.
        /// </summary>
        public IExcelRange FindNext(IExcelRange nextCell)
        {
            try
            {
                return new ExcelRange(this.vstoObject.FindNext(((ExcelRange)nextCell).vstoObject));
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        /// <summary>
        /// Matches the text anywhere in the cell formulas, case-sensitively, row by row, starting
        /// after the top-left cell. When nothing matches, Excel returns null and that null is still
        /// wrapped. The result is therefore never null.
        /// </summary>
        public IExcelRange Find(string formula)
        {
            try
            {
                return new ExcelRange(this.vstoObject.Find(formula, Type.Missing, Excel.XlFindLookIn.xlFormulas, Excel.XlLookAt.xlPart, Excel.XlSearchOrder.xlByRows, Excel.XlSearchDirection.xlNext, true, false, false));
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        /// <summary>
        /// Excel raises a COM error when no defined name refers to this range; it reaches the
        /// caller as an ExcelException.
        /// </summary>
        public string Name
        {
            get
            {
                try
                {
                    return ((Excel.Name)vstoObject.Name).Name;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        public int GetColumnCount()
        {
            try
            {
                return this.vstoObject.Columns.Count;
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        /// <summary>
        /// Copies straight to the destination without the clipboard. Values, formulas and formats
        /// all come along. This method catches every exception, not only COM errors, so a null
        /// destination also ends up as an ExcelException.
        /// </summary>
        public void Copy(IExcelRange range, bool autoGenStructRepeaters = false)
        {
            try
            {
                this.vstoObject.Copy(range.ContextObject);
            }
            catch (Exception ex)
            {
                throw new ExcelException(ex);
            }

        }

        /// <summary>
        /// Builds the whole list before returning, so every cell gets its wrapper up front.
        /// Enumerating an entire column therefore creates one wrapper per sheet row. Changes made
        /// to the sheet during the loop do not change the list.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            List<IExcelRange> lstRanges = new List<IExcelRange>();
            try
            {
                foreach (Excel.Range r in this.vstoObject.Cells)
                {
                    lstRanges.Add(new ExcelRange(r));
                }

            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }

            return lstRanges.GetEnumerator();
        }

        public int GetRowCount()
        {
            try
            {
                return this.vstoObject.Rows.Count;
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        /// <summary>
        /// Excel raises a COM error when the range is not inside a pivot table.
        /// </summary>
        public IExcelPivotTable PivotTable
        {
            get
            {
                try
                {
                    return new ExcelPivotTable(this.vstoObject.PivotTable);
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Reading PivotCell throws when the cell lies outside a pivot table, and any exception is
        /// taken as false. When the read succeeds, the PivotCell object is released at once because
        /// only its existence matters.
        /// </summary>
        public bool IsPivotCell()
        {
            try
            {
                Marshal.ReleaseComObject(this.vstoObject.PivotCell);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The program's shift direction is mapped to the interop enum by EnumUtil.
        /// </summary>
        public void Delete(XlDeleteShiftDirection direction)
        {
            try
            {
                this.vstoObject.Delete(EnumUtil.ToVstoXlDeleteShiftDirection(direction));
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        /// <summary>
        /// Counts the items of the held range: cells for an ordinary range, or rows or columns for
        /// a wrapper from Rows or Columns.
        /// </summary>
        public int Count
        {
            get
            {
                try
                {
                    return this.vstoObject.Count;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        public IExcelRange EntireColumn
        {
            get
            {
                try
                {
                    return new ExcelRange(this.vstoObject.EntireColumn);
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// With no direction given, Excel picks the shift from the range's shape.
        /// </summary>
        public void Delete()
        {
            try
            {
                this.vstoObject.Delete();
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        /// <summary>
        /// Hands the held range to ExcelUtilVsto.ReleaseComObject and passes its int result on.
        /// </summary>
        public int ReleaseComObject()
        {
            try
            {
                return  ExcelUtilVsto.ReleaseComObject(vstoObject);
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        /// <summary>
        /// Uses the other range as Excel's index. A non-ExcelRange argument makes the as-cast give
        /// null, and reading its field then throws a NullReferenceException, which is not caught.
        /// </summary>
        public IExcelRange GetItem(IExcelRange range)
        {
            try
            {
                return new ExcelRange(vstoObject.get_Item((range as ExcelRange).vstoObject));
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        /// <summary>
        /// With one index, Excel counts cells left to right across the range's width and then down.
        /// For B2:D5, index 4 is B3. The result is typed object but is always an ExcelRange.
        /// </summary>
        public object GetItem(int row)
        {
            try
            {
                return new ExcelRange(vstoObject.get_Item(row));
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
       

        /// <summary>
        /// Removes values, formulas, formats and comments alike.
        /// </summary>
        public void Clear()
        {
            try
            {
                vstoObject.Clear();
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        public bool IsComObject() 
        {
            try
            {
                return ExcelUtilVsto.IsComObject(vstoObject);
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }


        /// <summary>
        /// Uses Excel's defaults, an absolute A1 address such as "$B$2:$D$5".
        /// </summary>
        public string Address
        {
            get
            {
                try
                {
                    return  vstoObject.get_Address();
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        public string AddressLocal
        {
            get
            {
                try
                {
                    return vstoObject.get_AddressLocal();
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Returns the same text as Address.
        /// </summary>
        public string AddressNameRange
        {
            get
            {
                return this.Address;
            }
        }

        

        /// <summary>
        /// Maps the shift direction through EnumUtil and returns Excel's result object unchanged.
        /// </summary>
        public object Insert(XlInsertShiftDirection direction)
        {
            try
            {
                return this.vstoObject.Insert(EnumUtil.ToVstoXlInsertShiftDirection(direction));
            }
            catch (COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }
        /// <summary>
        /// Performs the full direct copy, so values and formulas reach the destination along with
        /// any conditional formats.
        /// </summary>
        public void CopyAndPasteFormatCondition(IExcelRange destination)
        {
            this.Copy(destination, false); 
            
        }
        /// <summary>
        /// Sets the style for the cell.
        /// </summary>
        /// <param name="styleName">Style</param>
        public void SetStyle(string styleName)
        {
            vstoObject.Style = styleName;
        }

        /// <summary>
        /// Excel adds this amount to the current indent level rather than setting it, so a negative
        /// value reduces the indent.
        /// </summary>
        public void InsertIndent(int indent)
        {
            vstoObject.InsertIndent(indent);
        }

        /// <summary>
        /// Sets the level on whole sheet rows, not only on the cells of this range.
        /// </summary>
        public void SetOutlineLevel(int i)
        {
            this.vstoObject.EntireRow.OutlineLevel = i;
        }

        /// <summary>
        /// Groups the whole sheet rows that the range covers.
        /// </summary>
        public void Group()
        {
            this.vstoObject.EntireRow.Group();
        }

        /// <summary>
        /// Checks indexes 1 to 99 of the range's first row, counted from the range's left edge,
        /// because Cells indexes relative to the range. The checked cells can lie beyond the
        /// range's right edge; for a range at C5, index 3 is E5. It returns the first index whose
        /// Value2 is not null, or 0 when none is found.
        /// </summary>
        public int GetFirstNonEmptyCell() 
        {
            for (int index = 1; index < 100; index++) 
            {
                if (vstoObject.Cells[1, index].Value2 != null ) 
                {
                    return index;
                }            
            }
            return 0;
        }

        /// <summary>
        /// The indent is added to the top-left cell only, and always, even when it is zero or
        /// negative. The style is applied to the whole range and is skipped when the name is null.
        /// </summary>
        public void SetStyleAndIndentation(string styleName, int indentation)
        {
            ((Excel.Range)this.vstoObject.Cells[1, 1]).InsertIndent(indentation);
            if (styleName !=null)
                this.vstoObject.Style = styleName;        
        }


        /// <summary>
        /// Adds the indent only when it is positive. The style name is resolved through a styled
        /// cell on the hidden style sheet of BrDesignTemplate.Instance.ReportBook, and that cell's
        /// style name is applied to this range. When no styled cell exists, the method returns and
        /// leaves the style unchanged; any indent added above stays.
        /// </summary>
        public void SetMissingStyleAndIndentation(string styleName, int indentation)
        {
            Excel.Range r = this.vstoObject.Cells[1, 1];
            if (indentation > 0)
                r.InsertIndent(indentation);
            if (styleName !=null)
            {
                IExcelRange iRange= BrDesignTemplate.Instance.ReportBook.GetHiddenStyleSheet().GetStyledCell(styleName);
                if (iRange == null)
                    return;          
                string style = ((Excel.Style)((Excel.Range)iRange.ContextObject).Style).Name;
                this.vstoObject.Style = style;
            }
        }
        

        public IExcelInterior Interior
        {
            get
            {
                try
                {
                    return new ExcelInterior(this.vstoObject.Interior); 
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        public IExcelBorders Borders
        {
            get 
            {
                try
                {
                    return new ExcelBorders(this.vstoObject.Borders);
                }
                catch(COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Distance in points from the top of the sheet to the range's top edge.
        /// </summary>
        public object Top
        {
            get
            {
                try
                {
                    return vstoObject.Top;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Distance in points from the sheet's left edge to the range's left edge.
        /// </summary>
        public object Left
        {
            get
            {
                try
                {
                    return vstoObject.Left;
                }
                catch (COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Turns each cell into zero-based output references. A cell inside the map takes its entry
        /// from styleExpMap, and a null entry means the cell keeps its own coordinates. styleExpMap
        /// must have mapRows rows, each at least mapCols long.
        /// </summary>
        public void AddCellRangeToOutput(IVirtualExcelSheet vsheet, int mapRows, int mapCols, List<CellRef>[][] styleExpMap, List<CellRef> outputCellList)
        {
            foreach(Excel.Range rg in vstoObject.Cells)
            {
                // Both indexes must be inside the map, because styleExpMap is indexed
                // [row][column]. A cell past the map in only one direction is shifted in that
                // direction only.
                if(rg.Row - 1 < mapRows && rg.Column - 1 < mapCols)
                {
                    List<CellRef> cellList = styleExpMap[rg.Row - 1][rg.Column - 1];
                    if (cellList != null)
                    {
                        outputCellList.AddRange(cellList);
                    }
                    else
                    {
                        outputCellList.Add(new CellRef(rg.Row - 1, rg.Column - 1));
                    }
                }
                else
                {                    
                    // An index past the map is shifted by the report size minus the design size.
                    // For example, with mapRows 10, DesignRowCount 10 and ReportRowCount 25, sheet
                    // row 12 (index 11) becomes 11 + 15 = 26.
                    CellRef cr = new CellRef(rg.Row - 1 < mapRows ? rg.Row - 1 : rg.Row -1  + (vsheet.ReportRowCount - vsheet.DesignRowCount), 
                        rg.Column - 1 < mapCols ? rg.Column - 1 : rg.Column -1 + ( vsheet.ReportColCount - vsheet.DesignColCount) );
                    outputCellList.Add(cr);
                }
            }


        }

        /// <summary>
        /// The row version of AddCellRangeToOutput, with the column always 0. A null entry in
        /// rowExpMap keeps the row index. For example, with rowExpMap length 8, DesignRowCount 8
        /// and ReportRowCount 20, sheet row 10 (index 9) becomes 9 + 12 = 21.
        /// </summary>
        public void AddRowRangeToOutput(IVirtualExcelSheet vsheet, List<CellRef>[] rowExpMap, List<CellRef> outputCellList)
        {
            foreach (Excel.Range rg in vstoObject.Rows)
            {
                if (rg.Row - 1 < rowExpMap.Length)
                {
                    List<CellRef> cellList = rowExpMap[rg.Row - 1];
                    if (cellList != null)
                    {
                        outputCellList.AddRange(cellList);
                    }
                    else
                    {
                        outputCellList.Add(new CellRef(rg.Row - 1, 0));
                    }
                }
                else
                {
                    CellRef cr = new CellRef(rg.Row - 1 + (vsheet.ReportRowCount - vsheet.DesignRowCount), 0);
                    outputCellList.Add(cr);
                }
            }
        }

        /// <summary>
        /// The column version of AddRowRangeToOutput, with the row always 0. Columns past the end
        /// of colExpMap are shifted by ReportColCount minus DesignColCount.
        /// </summary>
        public void AddColRangeToOutput(IVirtualExcelSheet vsheet, List<CellRef>[] colExpMap, List<CellRef> outputCellList)
        {
            foreach (Excel.Range rg in vstoObject.Columns)
            {
                if (rg.Column - 1 < colExpMap.Length)
                {
                    List<CellRef> cellList = colExpMap[rg.Column - 1];
                    if (cellList != null)
                    {
                        outputCellList.AddRange(cellList);
                    }
                    else
                    {
                        outputCellList.Add(new CellRef(0, rg.Column - 1));
                    }
                }
                else
                {
                    CellRef cr = new CellRef(0, rg.Column - 1 + (vsheet.ReportColCount - vsheet.DesignColCount));
                    outputCellList.Add(cr);
                }
            }


        }

        /// <summary>
        /// Trigger the selection of the cell.
        /// </summary>
        public void Select()
        {
            // Excel raises a COM error when the range's sheet is not active. That error is not
            // turned into an ExcelException here.
            vstoObject.Select();
        }
        #endregion


    }
}
