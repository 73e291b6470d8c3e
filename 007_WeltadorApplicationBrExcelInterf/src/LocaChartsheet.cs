/*
 * Wraps a chartsheet element so it can be handled through the shared sheet interface. The workbook
 * is read each time from ExcelApplication.Instance.ContextObject, taken as a SpreadsheetDocument.
 * Name and Visibility find the workbook's Sheet entry by matching the chartsheet part's
 * relationship id against each Sheet's Id, then read or write that entry. Delete finds the entry
 * by comparing each sheet part's Chartsheet with the wrapped one, then removes both the entry and
 * the part.
 */
using System.Collections.Generic;
using System.Linq;

using Weltador.Application.Br.ExcelInterface.Enumerations;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    internal class LocaChartsheet : IExcelWorksheetOrChartsheet
    {
        /// <summary>
        /// The only stored state; the Sheet entry is looked up again on every access, so changes
        /// made elsewhere are seen.
        /// </summary>
        private Chartsheet chartsheet;

        public LocaChartsheet(Chartsheet chartsheet)
        {
            this.chartsheet = chartsheet;
        }

        /// <summary>
        /// Part that owns the chartsheet, exposed as a general OpenXmlPart so worksheets and
        /// chartsheets share one member.
        /// </summary>
        public OpenXmlPart SheetPart => chartsheet.ChartsheetPart!;

        public DrawingsPart DrawingsPart => chartsheet.ChartsheetPart!.DrawingsPart!;
        
        public string Name
        {
            get
            {
                SpreadsheetDocument? doc = ExcelApplication.Instance.ContextObject as SpreadsheetDocument;
                WorkbookPart workbookPart = doc!.WorkbookPart!;
                IEnumerable<Sheet> sheets = workbookPart.Workbook!.Descendants<Sheet>();
                // Relationship id of the part within the workbook part; Sheet.Id holds ids of the
                // same kind, which is what lets the entry be matched.
                string chartSheetPartId = workbookPart.GetIdOfPart(chartsheet.ChartsheetPart!);
                return sheets.Where(sh => sh.Id!.Value == chartSheetPartId).FirstOrDefault()!.Name!;
            }
            set
            {
                SpreadsheetDocument? doc = ExcelApplication.Instance.ContextObject as SpreadsheetDocument;
                WorkbookPart workbookPart = doc!.WorkbookPart!;
                IEnumerable<Sheet> sheets = workbookPart.Workbook!.Descendants<Sheet>();
                string chartSheetPartId = workbookPart.GetIdOfPart(chartsheet.ChartsheetPart!);
                // Writes only the Name attribute of the Sheet entry.
                sheets.Where(sh => sh.Id!.Value == chartSheetPartId).FirstOrDefault()!.Name = value;
            }
        }

        public XlSheetVisibility Visibility
        {
            get
            {
                SpreadsheetDocument? doc = ExcelApplication.Instance.ContextObject as SpreadsheetDocument;
                WorkbookPart workbookPart = doc!.WorkbookPart!;
                IEnumerable<Sheet> sheets = workbookPart.Workbook!.Descendants<Sheet>();
                string chartSheetPartId = workbookPart.GetIdOfPart(chartsheet.ChartsheetPart!);
                Sheet? sheet = sheets.Where(sh => sh.Id!.Value == chartSheetPartId).FirstOrDefault();

                // A missing State attribute counts as visible. For example, Hidden maps to
                // xlSheetHidden.
                if (sheet.State != null && sheet.State.HasValue)
                {
                    if (sheet.State!.Value == SheetStateValues.Visible)
                        return XlSheetVisibility.xlSheetVisible;
                    else if (sheet.State!.Value == SheetStateValues.VeryHidden)
                        return XlSheetVisibility.xlSheetVeryHidden;
                    else if (sheet.State!.Value == SheetStateValues.Hidden)
                        return XlSheetVisibility.xlSheetHidden;
                }
                return XlSheetVisibility.xlSheetVisible;
            }
            set
            {
                SpreadsheetDocument? doc = ExcelApplication.Instance.ContextObject as SpreadsheetDocument;
                WorkbookPart workbookPart = doc!.WorkbookPart!;
                IEnumerable<Sheet> sheets = workbookPart.Workbook!.Descendants<Sheet>();
                string chartSheetPartId = workbookPart.GetIdOfPart(chartsheet.ChartsheetPart!);
                Sheet? sheet = sheets.Where(sh => sh.Id!.Value == chartSheetPartId).FirstOrDefault();
                // Creates the State attribute first, so the switch below only has to set its
                // Value.
                if (sheet.State == null)
                    sheet.State = new EnumValue<SheetStateValues>(SheetStateValues.Visible);

                switch (value)
                {
                    case XlSheetVisibility.xlSheetVeryHidden:
                        sheet.State!.Value = SheetStateValues.VeryHidden;
                        break;
                    case XlSheetVisibility.xlSheetHidden:
                        sheet.State!.Value = SheetStateValues.Hidden;
                        break;
                    case XlSheetVisibility.xlSheetVisible:
                    // Any value not listed here also makes the sheet visible.
                    default:
                        sheet.State!.Value = SheetStateValues.Visible;
                        break;
                }
            }
        }

        public void Delete()
        {
            Sheet? sheetToRemove = null;
            ChartsheetPart? sheetPartToRemove = null;

            SpreadsheetDocument? doc;
            // Delete does nothing if the context object is not a SpreadsheetDocument or if no
            // sheet matches.
            if ((doc = ExcelApplication.Instance.ContextObject as SpreadsheetDocument) != null)
            {
                foreach (Sheet sheet in doc!.WorkbookPart!.Workbook!.Sheets!)
                {
                    OpenXmlPart chartsheetPart = (doc!.WorkbookPart!.GetPartById(sheet.Id!));
                    // Matches by reference, so only the part holding this very Chartsheet element
                    // is chosen.
                    if (chartsheetPart is ChartsheetPart && ((ChartsheetPart)chartsheetPart).Chartsheet == chartsheet)
                    {
                        sheetToRemove = sheet;
                        sheetPartToRemove = (ChartsheetPart)chartsheetPart;
                        break;
                    }
                }
                // Removal waits until after the loop, so the Sheets collection is not changed
                // while it is being enumerated.
                if (sheetToRemove != null)
                {
                    // Removes the Sheet entry first, then deletes the chartsheet part from the
                    // workbook part.
                    sheetToRemove.Remove();
                    doc.WorkbookPart.DeletePart(sheetPartToRemove!);
                }
            }
        }
    }
}
