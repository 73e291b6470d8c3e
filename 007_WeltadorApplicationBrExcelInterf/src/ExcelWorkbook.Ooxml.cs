/*
 * Adapts an OOXML Workbook element to the workbook interface. Sheet-based members walk the Sheet
 * elements in document order and resolve each relationship id through the WorkbookPart. Worksheet
 * parts are wrapped as ExcelWorksheet and chart sheet parts as ExcelChart objects. Name and
 * FullName come from the ExcelApplication singleton's path. Protection is only read from existing
 * WorkbookProtection flags, while Protect, Unprotect, SetNewProtectionFlags and Activate do
 * nothing. ReleaseComObject saves the workbook element back to its part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.ExcelInterface;
using DocumentFormat.OpenXml.Drawing.Charts;
using Ap = DocumentFormat.OpenXml.ExtendedProperties;
using D = DocumentFormat.OpenXml.Drawing;
using Dgm = DocumentFormat.OpenXml.Drawing.Diagrams;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using Xdr = DocumentFormat.OpenXml.Drawing.Spreadsheet;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    public class ExcelWorkbook : IExcelWorkbook
    {
        Workbook ooxmlObject;

        #region Ctor

        public ExcelWorkbook(Workbook ooxmlObject)
        {
            this.ooxmlObject = ooxmlObject;
        }

        #endregion

        #region IExcelWorkbook Members

        public List<IExcelWorksheet> WorkSheets
        {
            get
            {
                List<IExcelWorksheet> retVal = new List<IExcelWorksheet>();
                // Sheets whose part is not a WorksheetPart, such as chart sheets, are skipped, so
                // the list can be shorter than the number of Sheet elements.
                foreach (Sheet sheet in ooxmlObject.Descendants<Sheet>())
                {
                    object wsPart = ooxmlObject.WorkbookPart.GetPartById(sheet.Id);
                    if (wsPart is WorksheetPart)
                    {
                        ExcelWorksheet ws = new ExcelWorksheet((wsPart as WorksheetPart).Worksheet);
                        retVal.Add(ws);
                    }
                }

                return retVal;
            }
            
        }

        public bool ProtectWindows
        {
            get 
            { 
                // The protection element and its attribute may each be absent, and either case
                // reads as unlocked; ProtectStructure follows the same rule.
                if(ooxmlObject.WorkbookProtection != null && ooxmlObject.WorkbookProtection.LockWindows != null)
                {
                    return ooxmlObject.WorkbookProtection.LockWindows.Value;
                }
                return false;
            }
        }

        public bool ProtectStructure
        {
            get
            {
                if (ooxmlObject.WorkbookProtection != null && ooxmlObject.WorkbookProtection.LockStructure != null)
                {
                    return ooxmlObject.WorkbookProtection.LockStructure.Value;
                }
                return false; 
            }
        }

        public IExcelNames Names
        {
            get
            {
                // Without DefinedNames an empty collection is returned, so this getter does not
                // return null.
                if (ooxmlObject.DefinedNames != null)
                {
                    return new ExcelNames(ooxmlObject.DefinedNames);
                }
                else
                {
                    return new ExcelNames(new List<ExcelName>());
                }
            }
        }

        public IExcelWorksheet ActiveSheet
        {
            get
            {
                // Only the first WorkbookView is consulted; without one the result is null.
                WorkbookView view = ooxmlObject.Descendants<WorkbookView>().FirstOrDefault();
                if (view != null)
                {
                    // ActiveTab is a zero-based position in the Sheet list and defaults to the
                    // first sheet. A chart sheet at that position yields null, because only
                    // worksheet parts are wrapped.
                    Int32 activeTab = view.ActiveTab == null ? 0 : Convert.ToInt32(view.ActiveTab.Value);
                    Sheet sheet = ooxmlObject.Descendants<Sheet>().ToArray()[activeTab];
                    if (sheet != null)
                    {
                        if (ooxmlObject.WorkbookPart.GetPartById(sheet.Id) is WorksheetPart wsPart)
                        {
                            return new ExcelWorksheet(wsPart.Worksheet);
                        }

                    }
                }
                return null;
            }
        }

        public IExcelChartSheets Charts
        {
            get
            {
                List<IExcelChart> retVal = new List<IExcelChart>();
                foreach (Sheet sheet in ooxmlObject.Descendants<Sheet>())
                {
                    object chartSheet = ooxmlObject.WorkbookPart.GetPartById(sheet.Id);
                    if (chartSheet is ChartsheetPart)
                    {
                        // One LocaChartsheet wraps each chart sheet and is shared by every
                        // ExcelChart built from that sheet's drawing; the DrawingsPart must exist.
                        var chartSheetPart = (chartSheet as ChartsheetPart).Chartsheet;
                        LocaChartsheet chart = new LocaChartsheet(chartSheetPart);
                        foreach (ChartPart chartPart in chartSheetPart.ChartsheetPart.DrawingsPart.ChartParts)
                        {
                            
                            // Each chart part contributes the first Chart element of its
                            // ChartSpace, which can be null if there is none.
                            ExcelChart excelChart = new ExcelChart(chartPart.ChartSpace.Descendants<Chart>().FirstOrDefault(), chart);
                            retVal.Add(excelChart);
                        }
                    }
                }
                return new ExcelChartSheets(retVal);
            }
        }

        public string Name
        {
            get {
                // The file name of the application path without its extension, so Report.xlsx
                // gives Report.
                return System.IO.Path.GetFileNameWithoutExtension(ExcelApplication.Instance.Path) ; }
        }

        public string FullName
        {
            get {
                // Reads the same path by casting the application's ContextObject to
                // ExcelApplication.
                return (ExcelApplication.Instance.ContextObject as ExcelApplication).Path; }
        }

        public IExcelStyles Styles
        {
            get { throw new NotSupportedException(); }
        }

        public IExcelSlicerCaches SlicerCaches
        {
            get { return new ExcelSlicerCaches(ooxmlObject); }
        }
        #endregion

        #region IExcelBase Members

        public object ContextObject
        {
            get { return ooxmlObject; }
        }

        public void Activate()
        {

        }

        #endregion

        #region IExcelWorkbook Members

        public IExcelWorksheet AddSheet(string sheetName, XlSheetVisibility visibility)
        {
            // The part is created first so that its relationship id can go into Sheet.Id; the new
            // worksheet holds only an empty SheetData.
            WorksheetPart newWorksheetPart = ooxmlObject.WorkbookPart.AddNewPart<WorksheetPart>();
            newWorksheetPart.Worksheet = new Worksheet(new SheetData());



            Sheets sheets = ooxmlObject.WorkbookPart.Workbook.GetFirstChild<Sheets>();
            string relationshipId = ooxmlObject.WorkbookPart.GetIdOfPart(newWorksheetPart);

            // Get a unique ID for the new sheet.
            uint sheetId = 1;
            // The new id is one above the current maximum rather than the count, so with ids 1, 2
            // and 5 the sheet gets 6. An empty Sheets starts at 1, and the Sheets element itself
            // must exist.
            if (sheets.Elements<Sheet>().Any())
            {
                sheetId =
                    sheets.Elements<Sheet>().Select(s => s.SheetId.Value).Max() + 1;
            }

            // Append the new worksheet and associate it with the workbook.
            Sheet sheet = new Sheet()
            {
                Id = relationshipId,
                SheetId = sheetId,
                Name = sheetName
            };
            // Unknown visibility values fall back to Visible.
            switch (visibility)
            {
                case XlSheetVisibility.xlSheetHidden:
                    sheet.State = SheetStateValues.Hidden;
                    break;
                case XlSheetVisibility.xlSheetVeryHidden:
                    sheet.State = SheetStateValues.VeryHidden;
                    break;
                case XlSheetVisibility.xlSheetVisible:
                    sheet.State = SheetStateValues.Visible;
                    break;
                default:
                    sheet.State = SheetStateValues.Visible;
                    break;
            }


            // Appended last, so the new sheet becomes the final tab; the name is used as given.
            sheets.Append(sheet);
            return new ExcelWorksheet(newWorksheetPart.Worksheet);
        }

        public int GetChartSheetCount()
        {
            // Counts the chart sheet parts related to the workbook part, regardless of the Sheet
            // list.
            return this.ooxmlObject.WorkbookPart.ChartsheetParts.Count();
        }

        public string GetEncryptedPassword()
        {
            return null;
        }

        public IExcelWorksheet GetExcelSheet(string name)
        {
            // The name comparison is exact and case-sensitive, and the first matching Sheet wins;
            // null means no sheet has that name.
            foreach(Sheet sheet in ooxmlObject.Descendants<Sheet>())
            {
                if(sheet.Name == name)
                {
                    return new ExcelWorksheet((ooxmlObject.WorkbookPart.GetPartById(sheet.Id) as WorksheetPart).Worksheet);
                }
            }
            return null;
        }

        public string GetProtectionFlags()
        {
            return null;
        }

        public IExcelWorksheet GetWorkSheet(string name)
        {
            var worksheet = this.GetExcelSheet(name);
            if(worksheet != null)
            {
                return worksheet;
            }
            // Unlike GetExcelSheet, a missing sheet raises an exception here, and the message
            // names the workbook element's local name rather than the file.
            throw new ArgumentNullException($"The Worksheet {name} does not exist in {ooxmlObject.LocalName}");
        }

        public bool IsComObject()
        {
            return false;
        }

        public void Protect(object epass, bool protectStructure, bool protectWindows)
        {
            
        }

        public int ReleaseComObject()
        {
            // Writes the in-memory workbook element back to its part; the wrapper keeps its
            // reference and the method returns 1.
            ooxmlObject.Save();
            return 1;
        }

        public void SetNewProtectionFlags()
        {

        }

        public void Unprotect(object epass)
        {

        }

        #endregion
    }
}
