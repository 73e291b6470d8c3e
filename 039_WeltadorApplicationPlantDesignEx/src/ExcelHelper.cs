using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Threading;

namespace Weltador.Application.PlantDesign.ExcelPlugin{
    /// <summary>
    /// Library for accessing and modifying excelworkbooks
    /// </summary>
    public class ExcelHelper
    {        
        /// <summary>
        /// Excel Application
        /// </summary>
        private Excel.ApplicationClass excelApplication = null;

        /// <summary>
        /// Current culture info
        /// </summary>
        private CultureInfo currentCultureInfo;

        /// <summary>
        /// New culture info
        /// </summary>
        private CultureInfo newCultureInfo;

        /// <summary>
        /// Excelhelper constructor.
        /// </summary>
        public ExcelHelper()
        {                        
            // Captured once here; PostCall always restores this value, so the helper should be
            // created and used on the same thread.
            currentCultureInfo = Thread.CurrentThread.CurrentCulture;
            newCultureInfo = new CultureInfo("en-US");
        }

        /// <summary>
        /// Closes excel when this object is destroyed. 
        /// Avoid that excell sits in the background taking up resources and making it 
        /// harder to switch between applications.
        /// </summary>
        ~ExcelHelper()
        {
            if (excelApplication != null)
            {
                try
                {
                    // Quit can fail if the COM server is already gone by finalization time; the
                    // error is swallowed because a finalizer must not throw.
                    excelApplication.Quit();
                }
                catch (Exception) 
                {
                }
            }
        }

        /// <summary>
        /// Creates an empty excel application. Doesnt return a value but sets the excelApplication value to the created application.
        /// </summary>
        private void CreateApplication()
        {
            // Only one application instance is created per helper; later calls reuse it.
            if (excelApplication == null)
            {
                excelApplication = new Excel.ApplicationClass();
                // Force the ExcelApplication to run hidden.
                excelApplication.Visible = false;
                excelApplication.UserControl = false;
            }
        }

        /// <summary>
        /// Shows the excel application.
        /// </summary>
        public void Show()
        {
            // Requires a prior call that created the application, otherwise the field is null.
            excelApplication.Visible = true;
            excelApplication.UserControl = true;
        }

        public void AllowAIIMExcelAppToOpen(bool allow)
        {
            PreCall();
            excelApplication.IgnoreRemoteRequests = !allow;
            PostCall();
        }

        /// <summary>
        /// Switches the thread culture to en-US for the duration of an interop call, so numbers and
        /// dates passed to or read from the spreadsheet application use invariant-style formatting
        /// regardless of the user's locale. Every public call that uses it must pair it with
        /// PostCall.
        /// </summary>
        private void PreCall()
        {
            Thread.CurrentThread.CurrentCulture = newCultureInfo;
        }

        /// <summary>
        /// Restores the culture captured in the constructor, not the one active when PreCall ran,
        /// so a culture change made on this thread after construction is overwritten.
        /// </summary>
        private void PostCall()
        {
            Thread.CurrentThread.CurrentCulture = currentCultureInfo;
        }

        /// <summary>
        /// Opens a workbook at the speciefied path.
        /// </summary>
        public Excel.Workbook OpenWorkbook(string file)
        {
            CreateApplication();
            PreCall();
            Excel.Workbooks workbooks = excelApplication.Workbooks;
            if (!File.Exists(file))
            {
                // The culture must be restored before every early return, otherwise the thread
                // keeps en-US after this call.
                PostCall();
                return null;
            }
            Excel.Workbook workbook = workbooks.Open(file, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            PostCall();
            return workbook;
        }

        /// <summary>
        /// Creates a new workbook. 
        /// </summary>
        public Excel.Workbook NewWorkbook(string file)
        {
            CreateApplication();
            // Sets IgnoreRemoteRequests so that documents opened from outside do not attach to
            // this hidden instance; this call does its own PreCall/PostCall pair before the one
            // below.
            AllowAIIMExcelAppToOpen(false);
 
            PreCall();            
           
            Excel.Workbooks workbooks = excelApplication.Workbooks;
            Excel.Workbook workbook = workbooks.Add(System.Reflection.Missing.Value);
            // Alerts are turned off so SaveAs overwrites an existing file without a prompt
            // blocking the hidden application.
            excelApplication.DisplayAlerts = false;
            try
            {
                // Saved in shared access mode in the classic workbook format; the new workbook
                // object is returned only if this save succeeds.
                workbook.SaveAs(file, Excel.XlFileFormat.xlWorkbookNormal,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value,
                                Excel.XlSaveAsAccessMode.xlShared,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value);
            }
            catch (Exception)
            {
                // On a failed save the alerts and the culture are restored before returning.
                excelApplication.DisplayAlerts = true;
                PostCall();
                return null;
            }            

            excelApplication.DisplayAlerts = true;
            PostCall();
            return workbook;
        }

        /// <summary>
        /// Saves a workbook at speciefied path.
        /// </summary>
        public void SaveWorkbook(Excel.Workbook workBook, string file)
        {
            PreCall();
            // An existing file is saved in place under its current name; the path is only used
            // when no file exists there yet.
            if (File.Exists(file))
            {
                workBook.Save();
            }
            else
            {
                workBook.SaveAs(file, System.Reflection.Missing.Value
                                , System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value
                                , Excel.XlSaveAsAccessMode.xlShared, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value
                                , System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            }
            PostCall();
        }

        /// <summary>
        /// Close excel. Releases all excel objects.
        /// </summary>
        public void CloseExcel()
        {
            try
            {
                // release the objects
                Marshal.ReleaseComObject(excelApplication.Workbooks);
                PreCall();
                // Alerts are disabled so Quit does not stop on a save prompt for unsaved
                // workbooks.
                excelApplication.DisplayAlerts = false;
                excelApplication.Quit();
                PostCall();
                Marshal.ReleaseComObject(excelApplication);

                // run the garbage collector
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception e)
            {
                throw e;
            }            
        }

        /// <summary>
        /// Creates a new worksheet in specified workbook.
        /// </summary>
        public Excel.Worksheet NewWorksheet(Excel.Workbook workbook, string name, string afterSheetName)
        {
            CreateApplication();
            PreCall();
            Excel.Worksheet newSheet = null;
            // An empty name means no placement; a name that matches no sheet falls back to the
            // default position as well.
            if (afterSheetName != "")
            {
                Excel.Worksheet afterSheet = null;

                for (int i = 1; i <= workbook.Sheets.Count; i++)
                {
                    // Sheets are indexed from 1, and the name comparison is case sensitive.
                    if (((Excel.Worksheet)workbook.Sheets[i]).Name.Equals(afterSheetName))
                    {
                        afterSheet = (Excel.Worksheet)workbook.Sheets[i];
                        break;
                    }
                }

                if (afterSheet != null)
                {
                    newSheet = (Excel.Worksheet)workbook.Sheets.Add(Type.Missing, afterSheet, Type.Missing, Type.Missing);
                }
                else
                {
                    newSheet = (Excel.Worksheet)workbook.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
            }
            else
            {
                newSheet = (Excel.Worksheet)workbook.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }

            if (name.Length > 30)
            {
                // Names longer than 30 characters are cut to their first 20, so a 35-character
                // name becomes 20 characters; names of 21 to 30 characters pass through unchanged.
                name = name.Substring(0, 20);
            }
            newSheet.Name = name;
            PostCall();            
            return newSheet;
        }

        public void DeleteWorkSheet(Excel.Workbook workbook, string sheetName)
        {
            PreCall();
            Excel.Worksheet workSheet = GetWorkSheetByName(workbook, sheetName);
            // A missing sheet is silently ignored.
            if (workSheet != null)
            {
                ((Excel._Worksheet)workSheet).Delete();                
            }
            PostCall();
        }

        /// <summary>
        /// Gets the worksheet on specified index. Index to small or to high throws exception.
        /// </summary>
        public Excel.Worksheet GetWorkSheet(Excel.Workbook workBook, int index)
        {
            CreateApplication();
            PreCall();
            // The index starts at 1; an index outside 1..Count throws from the interop call, and
            // PostCall is then skipped.
            Excel.Worksheet workSheet = (Excel.Worksheet)workBook.Sheets[index];
            PostCall();
            return workSheet;
        }

        /// <summary>
        /// Gets the worksheet with specefied name. The comparison is case sensitive.
        /// </summary>
        public Excel.Worksheet GetWorkSheetByName(Excel.Workbook workBook, string workSheetName)
        {
            CreateApplication();
            PreCall();
            Excel.Worksheet workSheetResult = null;
            // The loop does not stop at a match, so if names repeated, the last matching sheet
            // would be returned; null means no match.
            for (int i = 1; i <= workBook.Sheets.Count; i++)
            {
                Excel.Worksheet workSheet = (Excel.Worksheet)workBook.Sheets[i];
                if (workSheet.Name.Equals(workSheetName))
                {
                    workSheetResult = workSheet;
                } 
            }
            PostCall();
            return workSheetResult;
        }

        /// <summary>
        /// Sets specified header cell font bold. 
        /// </summary>
        public void SetFontForHeading(Excel.Worksheet worksheet, string newValue, int row, int coll)
        {
            PreCall();
            Microsoft.Office.Interop.Excel.Range range = (Microsoft.Office.Interop.Excel.Range)worksheet.Cells[row, coll];
            Excel.Font font = range.Font;
            font.Bold = true;
            PostCall();
            Marshal.ReleaseComObject(font);
            Marshal.ReleaseComObject(range);
        }

        /// <summary>
        /// Sets specified worksheet column width to fit longest cell value.
        /// </summary>
        public void SetColumnWidth(Excel.Worksheet workSheet)
        {
            PreCall();
            Excel.Range column = workSheet.Columns;
            column.Columns.AutoFit();
            PostCall();
            Marshal.ReleaseComObject(column);
        }

        /// <summary>
        /// Sets cell value. Colored red if value has been empty.
        /// </summary>
        public void SetCellValue(Excel.Worksheet worksheet, string newValue, int row, int coll)
        {
            PreCall();
            Microsoft.Office.Interop.Excel.Range range = (Microsoft.Office.Interop.Excel.Range)worksheet.Cells[row, coll];
            Excel.Font font = range.Font;
            // The marker text is stripped from the written value and the cell font turns red, so a
            // value like "abc##Business object not found!##" is stored as "abc" in red. A null
            // value clears the cell.
            if (newValue != null && newValue.Contains("##Business object not found!##"))
            {
                font.Color = ColorTranslator.ToWin32(Color.Red);
                range.Value2 = newValue.Replace("##Business object not found!##", "");
            }
            else
            {
                range.Value2 = newValue;
            }
            PostCall();
            Marshal.ReleaseComObject(range);
        }

        /// <summary>
        /// Set Format as Text fo given column.
        /// </summary>
        public void SetColumnFormat(Excel.Worksheet worksheet, int colIndex)
        {
            PreCall();
            Microsoft.Office.Interop.Excel.Range range = (Microsoft.Office.Interop.Excel.Range)worksheet.Cells[1, colIndex];
            // "@" is the text number format; the whole column of the given cell is set, so later
            // values are kept as typed rather than converted.
            range.Columns.EntireColumn.NumberFormat = "@";
            PostCall();
            Marshal.ReleaseComObject(range);
        }

        /// <summary>
        /// Applies autofilter on worksheet
        /// </summary>
        public void SetAutoFilter(Excel.Worksheet worksheet)
        {
            PreCall();
            Microsoft.Office.Interop.Excel.Range range = worksheet.UsedRange;
            // The filter is only applied when the used range has more than one row, i.e. a header
            // plus at least one data row.
            if (range.Rows.Count > 1)
            {
                for (int i = 1; i <= range.Columns.Count; i++)
                {
                    ((Excel.Range)range).AutoFilter(i, Type.Missing, Excel.XlAutoFilterOperator.xlAnd, Type.Missing, Type.Missing);
                }
            }
            PostCall();
            Marshal.ReleaseComObject(range);
        }

        /// <summary>
        /// Gets the value of cell at specified row and column.
        /// </summary>
        public string GetCellValue(Excel.Worksheet worksheet, int row, int coll)
        {
            string value = "";
            PreCall();
            Excel.Range range = (Excel.Range)worksheet.Cells[row, coll];
            // Value2 gives the raw value without currency or date conversion; an empty cell yields
            // an empty string.
            value = range.Value2 != null ? range.Value2.ToString() : "";
            PostCall();
            Marshal.ReleaseComObject(range);
            return value;
        }

        /// <summary>
        /// Number of columns in the data range.
        /// </summary>
        public int GetNumberOfColumns(Excel.Worksheet worksheet)
        {
            int nColumns = 0;
            PreCall();
            // The used range can start below row 1 or right of column 1, so this count is not the
            // index of the last column.
            Excel.Range range = worksheet.UsedRange;
            nColumns = range.Columns.Count;
            PostCall();
            Marshal.ReleaseComObject(range);
            return nColumns;
        }

        /// <summary>
        /// Number of valid rows in the worksheet ( the used range )
        /// </summary>        
        public int GetNumberOfRows(Excel.Worksheet worksheet)
        {
            int nRows = 0;
            PreCall();
            Excel.Range range = worksheet.UsedRange;
            nRows = range.Rows.Count;
            PostCall();
            Marshal.ReleaseComObject(range);
            return nRows;
        }


        /// <summary>
        /// Gets the total number of sheets in a workbook.
        /// </summary>
        public int GetTotalNumberOfSheetsInWorkBook(Excel.Workbook workBook)
        {
            int numberOfSheets = 0;
            PreCall();
            numberOfSheets = workBook.Sheets.Count;                                    
            PostCall();
            return numberOfSheets;
        }

        /// <summary>
        /// Gets only the valid sheets which might be opened from AIIM. Excludes default sheets
        /// </summary>        
        public int GetValidNumberOfSheetsInWorkBook(Excel.Workbook workBook)
        {
            int numberOfSheets = 0;
            PreCall();
            numberOfSheets = workBook.Sheets.Count;           
            // Every sheet whose name begins with "Sheet" is treated as a default sheet and not
            // counted; the comparison is case sensitive and culture sensitive under the en-US
            // culture set above.
            foreach (Excel.Worksheet w in workBook.Sheets)
            {
                if (w.Name.StartsWith("Sheet"))
                {
                    numberOfSheets--;
                }
            }            
            PostCall();
            return numberOfSheets;
        }

        /// <summary>
        /// Gets the sheet name
        /// </summary>              
        public string GetSheetName(Excel.Worksheet worksheet)
        {
            string sheetName = "";            
            PreCall();
            sheetName = worksheet.Name;
            PostCall();
            return sheetName;
        }

        /// <summary>
        /// Checks if worksheet is valida in AIIM context
        /// </summary>
        public bool ValidAIIMSheet(Excel.Worksheet worksheet)
        {
            bool validSheet = false;           
            PreCall();
            // Uses the same "Sheet" prefix rule as the count of valid sheets, so the two stay
            // consistent.
            if (worksheet.Name.StartsWith("Sheet"))
            {
                validSheet = false;                
            }
            else
            {
                validSheet = true;
            }
            PostCall();                
            return validSheet;
        }

        /// <summary>
        /// Automatically set the widths of each column by fitting to content
        /// </summary>
        public void AutoFitWorksheet(Excel.Worksheet worksheet)
        {
            PreCall();
            // Cells are selected before fitting, which changes the active selection in the sheet.
            worksheet.Cells.Select();
            worksheet.Cells.AutoFit();
            PostCall();
        }

        /// <summary>
        /// Pastes the worksheet
        /// </summary>
        public void Paste(Excel.Worksheet worksheet)
        {
            PreCall();
            worksheet.Paste();
            PostCall();
        }

        /// <summary>
        /// Copy the worksheet
        /// </summary>
        public void Copy(Excel.Worksheet worksheet)
        {
            PreCall();
            // Copy without arguments copies the sheet into a new workbook in the same application.
            worksheet.Copy();
            PostCall();
        }
    }
}
