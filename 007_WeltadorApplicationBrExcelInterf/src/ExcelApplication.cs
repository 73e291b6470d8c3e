/*
 * Lets report code drive a spreadsheet file through the same application interface a live
 * spreadsheet program would offer, by working on an Open XML SpreadsheetDocument in memory. The
 * constructor stores the document and registers the new object as the calling thread's Instance.
 * ReleaseMemory clears that registration and disposes the document, so nothing here should be used
 * after it. Most members either edit the workbook part directly (sheet lookup, active tab, styles,
 * calculation flags, custom properties) or go through ExcelWorkbook, ExcelWorksheet and ExcelRange
 * wrappers that are created fresh on every access. Members that only make sense for a running
 * program return fixed values, pass their input through unchanged, or throw NotSupportedException;
 * the sheet-deletion helpers also read and change shared template singletons.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Color = DocumentFormat.OpenXml.Spreadsheet.Color;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.ExcelInterface.Ooxml.Range;
using Weltador.Application.Br.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Weltador.Application.Br.ExcelInterface.Ooxml {
    /// <summary>
    /// Excel Application Interface
    /// </summary>
    public class ExcelApplication : IExcelApplication, IExcelBase {
        /// <summary>
        /// The open package that every member reads or edits; ContextObject exposes it,
        /// ReleaseMemory disposes it and sets it to null, and any later member call that reaches
        /// the package will then throw a NullReferenceException.
        /// </summary>
        private SpreadsheetDocument ooxmlObject;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ooxmlObject">Open Xml Document</param>
        /// <param name="path">path for document</param>
        public ExcelApplication(SpreadsheetDocument ooxmlObject, string path) {
            this.Path = path;
            this.ooxmlObject = ooxmlObject;
            Instance = this;
        }

        /// <summary>
        /// Backed by a ThreadLocal, so each thread sees only the object last constructed on that
        /// thread, and null on a thread where none was constructed or after ReleaseMemory ran
        /// there.
        /// </summary>
        public static ExcelApplication Instance { get { return instance.Value; } private set { instance.Value = value; } }
        private static ThreadLocal<ExcelApplication> instance = new ThreadLocal<ExcelApplication>();

        /// <summary>
        /// Returns the raw SpreadsheetDocument as object; RemoveBaConnection casts it back to
        /// SpreadsheetDocument to reach the custom properties part.
        /// </summary>
        public object ContextObject {
            get {
                return this.ooxmlObject;
            }
        }

        /// <summary>
        /// Path to application
        /// </summary>
        public string Path { get; }

        /// <summary>
        /// Sets flag for generation of excel events.
        /// </summary>
        public bool EnableEvents { get; set; } = true;

        /// <summary>
        /// Flag to enable/disable status bar.
        /// </summary>
        public bool DisplayStatusBar { get; set; } = true;

        /// <summary>
        /// Set calculation enum.
        /// </summary>
        public XlCalculation Calculation { get; set; } = XlCalculation.xlCalculationAutomatic;

        /// <summary>
        /// Cursor view selection.
        /// </summary>
        public XlMousePointer Cursor { get; set; } = XlMousePointer.xlDefault;

        /// <summary>
        /// Release the resources on closing the excel.
        /// </summary>
        public void ReleaseMemory() {
            // Clears the thread registration first, then disposes the package and drops the
            // reference; after this ContextObject returns null and any member that touches the
            // workbook part throws.
            instance.Value = null;
            this.ooxmlObject.Dispose();
            this.ooxmlObject = null;
        }

        /// <summary>
        /// Releases unmanaged object.
        /// </summary>
        /// <returns></returns>
        public int ReleaseComObject() {
            // Always reports 1, because there is no external object to release for an in-memory
            // document.
            return 1;
        }

        /// <summary>
        /// To compare object hash with com exel object.
        /// </summary>
        /// <returns></returns>
        public bool IsComObject() {
            // Always false, so callers that treat COM objects specially take their non-COM path
            // for this class.
            return false;
        }

        /// <summary>
        /// Get Range from cel address
        /// </summary>
        /// <param name="cell1">Cell Address</param>
        /// <returns>Excel Range</returns>
        public IExcelRange GetRange(string cell1) {
            // Both start as null; GetSheetNameAndCellAdress fills cellAddress every time, but
            // fills sheetName only when the address contains a '!'.
            string sheetName = null;
            string cellAddress = null;
            // The sheet name comes from the address text; a plain cell address without a sheet
            // part refers to the active sheet.
            GetSheetNameAndCellAdress(cell1, ref sheetName, ref cellAddress);
            // GetExcelSheet returns null for an unknown sheet name, and dereferencing its
            // ContextObject then throws; the cast yields null if the wrapper does not hold a
            // Worksheet element.
            Worksheet worksheetPart = (sheetName == null ? ExecWb.ActiveSheet : GetExcelSheet(sheetName)).ContextObject as Worksheet;
            // The range only records the cell address text and the worksheet element; the address
            // is not checked here, so an invalid address surfaces only when the range is used.
            return new ExcelRange(new ExcelRangeOoxmlHolder() { CellAddress = cellAddress, Worksheet = worksheetPart });
        }

        /// <summary>
        /// Gets current excel workbook.
        /// </summary>
        public IExcelWorkbook ExecWb {
            get {
                // Each read builds a new wrapper around the same Workbook element, so two reads
                // give different wrapper objects that share the same underlying XML.
                return new ExcelWorkbook(this.ooxmlObject.WorkbookPart.Workbook);
            }

            set {
                // The workbook comes from the package and cannot be swapped, so any assignment
                // throws.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets excel worksheet.
        /// </summary>
        /// <param name="name">Worksheet Name</param>
        /// <returns>Worksheet</returns>
        public IExcelWorksheet GetExcelSheet(string name) {
            // Walks the workbook's sheet list in document order and resolves each entry's
            // relationship id to its part.
            foreach (Sheet sheet in this.ooxmlObject.WorkbookPart.Workbook.Sheets) {
                var part = this.ooxmlObject.WorkbookPart.GetPartById(sheet.Id);
                // Only worksheet parts can match; sheet entries that point to any other part type,
                // such as a chart sheet, are skipped even if their name matches.
                if (part is WorksheetPart) {
                    var worksheetPart = part as WorksheetPart;
                    // The comparison is ordinal and case-sensitive, so "Sheet1" does not match
                    // "sheet1"; the first sheet with an exact match wins.
                    if (sheet.Name.Value.Equals(name)) {
                        return new ExcelWorksheet(worksheetPart.Worksheet);
                    }
                }
            }
            // No match gives null rather than an exception; callers such as GetRange do not check
            // for it.
            return null;
        }

        /// <summary>
        /// Gets active workbook.
        /// </summary>
        public IExcelWorkbook ActiveWorkbook {
            get {
                // There is only one document per object, so the active workbook is the same fresh
                // wrapper that ExecWb builds.
                return this.ExecWb;
            }
        }

        /// <summary>
        /// Enable or disbale updates.
        /// </summary>
        public bool ScreenUpdating {
            // Plain stored flag; nothing in this class reads it, so setting it changes no output.
            get; set;
        }

        /// <summary>
        /// Show/Hide system alerts.
        /// </summary>
        public bool DisplayAlerts {
            // Plain stored flag with no effect on the document inside this class.
            get; set;
        }

        /// <summary>
        /// Activate first visible sheet in book.
        /// </summary>
        public void ActivateFirstVisibleSheet() {
            // Only the first workbook view is changed; a workbook without any view element is left
            // untouched.
            var bookViews = this.ooxmlObject.WorkbookPart.Workbook.Descendants<WorkbookView>().FirstOrDefault();
            var sheets = this.ooxmlObject.WorkbookPart.Workbook.Descendants<Sheet>().ToList();
            // A sheet with no State attribute counts as visible, matching the Open XML default,
            // along with sheets explicitly marked visible.
            var visibleSheets = this.ooxmlObject.WorkbookPart.Workbook.Descendants<Sheet>().Where(s => s.State == null || s.State == SheetStateValues.Visible).ToList();
            if (bookViews != null && sheets.Count > 0 && visibleSheets.Count > 0) {
                // ActiveTab is a position among all sheets, hidden ones included, so the index is
                // taken from the full list. Example: sheets [Setup (hidden), Data (no state), Sum
                // (visible)] give visibleSheets[0] = Data and ActiveTab = 1.
                bookViews.ActiveTab = (uint)sheets.IndexOf(visibleSheets[0]);
            }
        }

        /// <summary>
        /// Gets first Worksheet.
        /// </summary>
        /// <returns>Worksheet Name</returns>
        public string GetFirstVisibleSheetName() {
            // The workbook view is only checked for existence; the name is taken from the sheet
            // list, not from the view's active tab.
            var bookViews = this.ooxmlObject.WorkbookPart.Workbook.Descendants<WorkbookView>().FirstOrDefault();
            var visibleSheets = this.ooxmlObject.WorkbookPart.Workbook.Descendants<Sheet>().Where(s => s.State == null || s.State == SheetStateValues.Visible).ToList();
            if (bookViews != null && visibleSheets.Count > 0) {
                // Returns the first visible sheet in document order, which is the same sheet
                // ActivateFirstVisibleSheet would make active.
                return (string)visibleSheets.First().Name;
            } else {
                // Returns an empty string, not null, when there is no workbook view or no visible
                // sheet, so callers must test for empty.
                return string.Empty;
            }
        }

        /// <summary>
        /// Freeze visible rows
        /// </summary>
        public bool FreezePanes {
            get {
                // Pane freezing is not modelled for the document, so both reading and writing
                // throw.
                throw new NotSupportedException();
            }

            set {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Decide split panes
        /// </summary>
        public bool Split {
            get {
                // Pane splitting is not modelled either; reading or setting it throws just like
                // FreezePanes.
                throw new NotSupportedException();
            }

            set {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Remove WeltadorRange[SheetName] Named ranges
        /// </summary>
        public void DeleteWeltadorRangeRanges() {
            // Matching names are collected first and deleted in a second loop, so no name is
            // removed from the collection while it is still being enumerated.
            List<IExcelName> rangesToBeDeleted = new List<IExcelName>();
            foreach (var name in this.ExecWb.Names) {
                // The prefix test is case-sensitive, so a name whose prefix differs only in letter
                // case is kept.
                if (name.Name.StartsWith("ifsrange") || //xlsx files
                  name.Name.StartsWith("ifsprint")) //xps/ps files
                    rangesToBeDeleted.Add(name);
            }
            foreach (var range in rangesToBeDeleted) {
                range.Delete();
            }
        }

        /// <summary>
        /// Update worksheet visibility
        /// </summary>
        /// <param name="worksheet">worksheet</param>
        /// <param name="visibility">new visibility level</param>
        public void SetSheetVisibility(IExcelWorksheet worksheet, XlSheetVisibility visibility, IExcelWorkbook workbook = null) {
            // Delegates entirely to the worksheet wrapper; the workbook parameter is ignored.
            worksheet.Visible = visibility;
        }

        /// <summary>
        /// Print warning message
        /// </summary>
        public void PrintWarningMessageToEndUser(bool tooManyRowsAtServer, bool baPivotDetected) {
            // With neither flag set nothing is written and the stylesheet is left unchanged.
            if (!tooManyRowsAtServer && !baPivotDetected) {
                return;
            }
            // Builds one new font, one new fill and one new cell format, then points the message
            // cells at that format. Each call appends a fresh set, so calling this twice leaves
            // two identical styles in the stylesheet.
            WorkbookPart workbookPart = this.ooxmlObject.WorkbookPart;
            //create custom style
            Font font = new Font();
            // The font is larger only for the row-limit case. Example: with both flags true the
            // size is 16, yet the sheets still get the three pivot messages, because
            // baPivotDetected decides the text further down.
            FontSize fsize = new FontSize() { Val = tooManyRowsAtServer ? 16 : 12 };
            // ARGB text: fully opaque red for the warning font.
            Color color = new Color { Rgb = "FFFF0000" };
            FontName fname = new FontName { Val = "Calibri" };
            FontFamilyNumbering filyN = new FontFamilyNumbering { Val = 2 };
            FontScheme fn = new FontScheme { Val = FontSchemeValues.Minor };
            font.Append(fsize);
            font.Append(color);
            font.Append(fname);
            font.Append(filyN);
            font.Append(fn);
            // Each Append is followed by incrementing Count so the count attribute keeps matching
            // the child list; the new element's index is read from that count below.
            workbookPart.WorkbookStylesPart.Stylesheet.Fonts.AppendChild(font);
            workbookPart.WorkbookStylesPart.Stylesheet.Fonts.Count++;

            // A solid pattern fill with a white foreground, so the message cells show red text on
            // white.
            Fill fill = new Fill();
            PatternFill pf = new PatternFill() { PatternType = PatternValues.Solid };
            ForegroundColor fc = new ForegroundColor { Rgb = "FFFFFFFF" };
            BackgroundColor bc = new BackgroundColor { Indexed = 64 };
            pf.Append(fc);
            pf.Append(bc);
            fill.Append(pf);
            workbookPart.WorkbookStylesPart.Stylesheet.Fills.AppendChild(fill);
            workbookPart.WorkbookStylesPart.Stylesheet.Fills.Count++;

            // The new font and fill are the last children, so their zero-based index is Count - 1.
            // Example: a stylesheet with 3 fonts and Count 3 reaches Count 4 after the append,
            // giving FontId 3. This holds only if Count matched the real number of children before
            // the append.
            uint indexfonts = Convert.ToUInt32(workbookPart.WorkbookStylesPart.Stylesheet.Fonts.Count - 1);
            uint indexFill = Convert.ToUInt32(workbookPart.WorkbookStylesPart.Stylesheet.Fills.Count - 1);
            // Number format, border and base format all point to entry 0, and ApplyFont and
            // ApplyFill make the new font and fill take effect.
            CellFormat cf = new CellFormat() {
                NumberFormatId = 0,
                FontId = new UInt32Value(indexfonts),
                FillId = new UInt32Value(indexFill),
                BorderId = 0,
                FormatId = 0,
                ApplyFont = true,
                ApplyFill = true
            };
            workbookPart.WorkbookStylesPart.Stylesheet.CellFormats.AppendChild(cf);
            workbookPart.WorkbookStylesPart.Stylesheet.CellFormats.Count++;
            // Same rule as above: the appended cell format is last, so its index is the new Count
            // minus 1, and that index becomes every message cell's StyleIndex.
            uint styleIndex = Convert.ToUInt32(workbookPart.WorkbookStylesPart.Stylesheet.CellFormats.Count - 1);

            // Only visible sheets get the message; hidden and very hidden sheets are left as they
            // are.
            foreach (var item in this.ExecWb.WorkSheets) {
                if (item.Visible == XlSheetVisibility.xlSheetVisible) {
                    if (baPivotDetected) {
                        // The three message lines are written through the wrapper into A1 to A3,
                        // and those cells are expected to exist as Cell elements before the style
                        // pass below runs.
                        item.Cells(1, 1).Value2 = Translations.Instance.MSGBAPIVOTNOTSUPPORTED1;
                        item.Cells(2, 1).Value2 = Translations.Instance.MSGBAPIVOTNOTSUPPORTED2;
                        // The style is applied by searching the sheet XML for cells whose
                        // reference is exactly A1, A2 or A3; a cell stored under any other
                        // reference text is not restyled.
                        item.Cells(3, 1).Value2 = Translations.Instance.MSGBAPIVOTNOTSUPPORTED3;
                        ((item.ContextObject as Worksheet).Descendants<Cell>().Where(c => new List<string>(new string[] { "A1", "A2", "A3" }).Contains(c.CellReference.Value)).ToList())
                            .ForEach(delegate (Cell cell) { cell.StyleIndex = new UInt32Value(styleIndex); });
                    } else {
                        // The row-limit case writes a single line into A1; the next line then
                        // looks up the A1 cell element to restyle it, and it throws if no such
                        // element exists.
                        item.Cells(1, 1).Value2 = Translations.Instance.MSGSERVERROWLIMITREACHED;
                        (item.ContextObject as Worksheet).Descendants<Cell>().Where(c => c.CellReference.Value == "A1").FirstOrDefault().StyleIndex = new UInt32Value(styleIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every sheet generated from a repeating template sheet and drops each from the
        /// design model. ToArray takes a snapshot of the repeating originals, so removing generated
        /// entries from ReportSheets does not disturb the outer loop.
        /// </summary>
        public void DeleteGeneratedSheetsForSheetRepeaters() {
            foreach (IReportSheet repeatingSheet in BrDesignTemplate.Instance.ReportBook.ReportSheets.Where(d => d.IsRepeatingSheet && d.IsOriginalSheet).ToArray()) {
                foreach (IReportSheet generatedSheet in repeatingSheet.GeneratedSheetList) {
                    // The sheet is looked up by name through the shared system template's
                    // application, not through this object; that lookup returning null would make
                    // the next line throw.
                    IExcelWorksheet sheetToBeDeleted = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(generatedSheet.SheetName);

                    // A very hidden sheet is moved down to merely hidden before it is deleted, the
                    // same order RemoveGeneratedExcelSheetsInRemoveList follows.
                    if (sheetToBeDeleted.Visible == XlSheetVisibility.xlSheetVeryHidden) {
                        sheetToBeDeleted.Visible = XlSheetVisibility.xlSheetHidden;
                    }
                    sheetToBeDeleted.Delete();
                    // The Contains check makes removal idempotent, so a generated sheet that is
                    // already absent from the report book is skipped without error.
                    if (BrDesignTemplate.Instance.ReportBook.ReportSheets.Contains(generatedSheet)) {
                        BrDesignTemplate.Instance.ReportBook.ReportSheets.Remove(generatedSheet);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes each sheet queued in the execution template's removal list; the list itself is
        /// not cleared here, so calling this again repeats the attempts.
        /// </summary>
        public void RemoveGeneratedExcelSheetsInRemoveList() {
            foreach (IExcelWorksheet sheetToBeDeleted in BrExecutionTemplate.Instance.ExcelSheetsToBeDeleted) {
                // Each sheet gets its own try, so one sheet that fails to change visibility or
                // delete is skipped and the rest are still processed.
                try {
                    //Unhide very hidden sheets and delete them
                    if (sheetToBeDeleted.Visible == XlSheetVisibility.xlSheetVeryHidden) {
                        sheetToBeDeleted.Visible = XlSheetVisibility.xlSheetHidden;
                    }
                    sheetToBeDeleted.Delete();
                } catch (Exception) {
                    // Worksheet object seems to be invalid.
                }
            }
        }

        /// <summary>
        /// dest is deleted first, and then src is copied using dest's name.
        /// </summary>
        public void Copy(IExcelWorksheet src, ref IExcelWorksheet dest) {
            dest.Delete();
            src.Copy(src, dest.Name);
            // The caller's dest reference is replaced with the workbook's active sheet as read
            // right after the copy, so the caller never keeps the deleted wrapper.
            dest = BrSystemTemplate.Instance.ExcelApplication.ExecWb.ActiveSheet;
        }

        /// <summary>
        /// Sheet contents are not copied here; the caller's dest reference is only replaced with
        /// the workbook's current active sheet.
        /// </summary>
        public void CopySheetContent(IExcelWorksheet src, ref IExcelWorksheet dest) {
            //Not implemented in ooxml
            dest = BrSystemTemplate.Instance.ExcelApplication.ExecWb.ActiveSheet;
        }

        /// <summary>
        /// Addresses are returned unchanged in both directions, so no language-specific rewriting
        /// happens for the document.
        /// </summary>
        public string FormatSourceDataForLocalLanguage(string address) {
            return address;
        }

        public string ReFormatAddressForLocalLanguage(string address) {
            return address;
        }

        /// <summary>
        /// Always reports Version16, whatever the file contains.
        /// </summary>
        public ExcelApplicationVersion GetExcelApplicationVersion() {
            return ExcelApplicationVersion.Version16;
        }

        /// <summary>
        /// The formula comes back unchanged; the reference styles and reference type are ignored,
        /// so callers get no A1/R1C1 conversion here.
        /// </summary>
        public string ConvertFormula(string formula, XlReferenceStyle fromReferenceStyle, XlReferenceStyle toReferenceStyle, XlReferenceType referenceType) {
            return formula;
        }

        public string GetDataTableFunctionName() {
            // Fixed formula prefix callers can use to recognise data-table formulas in cell text.
            return "=TABLE(";
        }
        #region Optimization Methods

        /// <summary>
        /// Deliberately empty; calling it changes nothing in the document.
        /// </summary>
        public void ChangeToDesignMode() {
            //using this method to renames the range starting with "ifsrange".
            //Not applicable for OOXML Library.
        }

        /// <summary>
        /// Both flags get the same value: true asks for a full recalculation when the file is next
        /// opened, and false clears that request. It needs an existing calculation properties
        /// element, or the assignment throws.
        /// </summary>
        public void EnableCalculation(bool value) {
            ooxmlObject.WorkbookPart.Workbook.CalculationProperties.ForceFullCalculation = new BooleanValue(value);
            ooxmlObject.WorkbookPart.Workbook.CalculationProperties.FullCalculationOnLoad = new BooleanValue(value);
        }

        public void RemoveBaConnection() {
            // A document without a custom file properties part has no property to remove.
            CustomFilePropertiesPart customPropertiesPart = (this.ContextObject as SpreadsheetDocument).CustomFilePropertiesPart;
            if (customPropertiesPart == null) {
                return;
            }
            // Reads all custom properties, then finds the two to remove in one pass; the removals
            // wait until after the loop so the descendant sequence is not modified while it is
            // being enumerated.
            IEnumerable<CustomDocumentProperty> properties = customPropertiesPart.Properties.Descendants<CustomDocumentProperty>();
            CustomDocumentProperty weltadorBaClientProp = null;
            CustomDocumentProperty solutionIdProp = null;
            foreach (CustomDocumentProperty property in properties) {
                // If more than one property has this name, only the last one seen is remembered
                // and removed.
                if (property.Name.Value == "WELTADOR BA Client Version") {
                    weltadorBaClientProp = property;
                }
                // The solution id property is removed only when it has a FormatId whose
                // upper-cased value appears in Constants.SolutionIdParamValues; otherwise it
                // stays. As with the name above, only the last match is removed.
                if (property.Name.Value == "Solution ID" && property.FormatId != null && property.FormatId.HasValue && Constants.SolutionIdParamValues.Contains(property.FormatId.Value.ToUpper())) {
                    solutionIdProp = property;
                }
            }
            // Either property may be missing; each is removed on its own, so finding only one
            // still removes that one.
            if (weltadorBaClientProp != null) {
                weltadorBaClientProp.Remove();
            }
            if (solutionIdProp != null) {
                solutionIdProp.Remove();
            }
        }

        #region Union methods

        public IExcelRange Union(IExcelRange r0, IExcelRange r1) {
            //The merge cells and hyperlink is lost as there is no support available to create
            //merge cells with multiple ranges in ooxml. So, returning first range.
            return r0;
        }

        /// <summary>
        /// Every overload from three to thirty arguments wraps its ranges, in argument order, into
        /// one multi-area ExcelRange. The as casts turn any argument that is not an ExcelRange into
        /// a null entry in the list rather than throwing. Only the two-argument overload above
        /// differs, returning r0 alone.
        /// </summary>
        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange, r17 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange, r17 as ExcelRange, r18 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange, r17 as ExcelRange, r18 as ExcelRange, r19 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange, r17 as ExcelRange, r18 as ExcelRange, r19 as ExcelRange, r20 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange, r17 as ExcelRange, r18 as ExcelRange, r19 as ExcelRange, r20 as ExcelRange, r21 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange, r17 as ExcelRange, r18 as ExcelRange, r19 as ExcelRange, r20 as ExcelRange, r21 as ExcelRange, r22 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange, r17 as ExcelRange, r18 as ExcelRange, r19 as ExcelRange, r20 as ExcelRange, r21 as ExcelRange, r22 as ExcelRange, r23 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange, r17 as ExcelRange, r18 as ExcelRange, r19 as ExcelRange, r20 as ExcelRange, r21 as ExcelRange, r22 as ExcelRange, r23 as ExcelRange, r24 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange, r17 as ExcelRange, r18 as ExcelRange, r19 as ExcelRange, r20 as ExcelRange, r21 as ExcelRange, r22 as ExcelRange, r23 as ExcelRange, r24 as ExcelRange, r25 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25, IExcelRange r26) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange, r17 as ExcelRange, r18 as ExcelRange, r19 as ExcelRange, r20 as ExcelRange, r21 as ExcelRange, r22 as ExcelRange, r23 as ExcelRange, r24 as ExcelRange, r25 as ExcelRange, r26 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25, IExcelRange r26, IExcelRange r27) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange, r17 as ExcelRange, r18 as ExcelRange, r19 as ExcelRange, r20 as ExcelRange, r21 as ExcelRange, r22 as ExcelRange, r23 as ExcelRange, r24 as ExcelRange, r25 as ExcelRange, r26 as ExcelRange, r27 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25, IExcelRange r26, IExcelRange r27, IExcelRange r28) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange, r17 as ExcelRange, r18 as ExcelRange, r19 as ExcelRange, r20 as ExcelRange, r21 as ExcelRange, r22 as ExcelRange, r23 as ExcelRange, r24 as ExcelRange, r25 as ExcelRange, r26 as ExcelRange, r27 as ExcelRange, r28 as ExcelRange });
        }

        public IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25, IExcelRange r26, IExcelRange r27, IExcelRange r28, IExcelRange r29) {
            return new ExcelRange(new List<ExcelRange>() { r0 as ExcelRange, r1 as ExcelRange, r2 as ExcelRange, r3 as ExcelRange, r4 as ExcelRange, r5 as ExcelRange, r6 as ExcelRange, r7 as ExcelRange, r8 as ExcelRange, r9 as ExcelRange, r10 as ExcelRange, r11 as ExcelRange, r12 as ExcelRange, r13 as ExcelRange, r14 as ExcelRange, r15 as ExcelRange, r16 as ExcelRange, r17 as ExcelRange, r18 as ExcelRange, r19 as ExcelRange, r20 as ExcelRange, r21 as ExcelRange, r22 as ExcelRange, r23 as ExcelRange, r24 as ExcelRange, r25 as ExcelRange, r26 as ExcelRange, r27 as ExcelRange, r28 as ExcelRange, r29 as ExcelRange });
        }

        #endregion Union methods
        #endregion Optimization Methods

        /// <summary>
        /// Cell address in form of Sheet1!C1, or C1
        /// </summary>
        /// <param name="rangeAddress">Cell address in form of Sheet1!C1, or C1</param>
        /// <param name="sheetName">Extracted Sheet name</param>
        /// <param name="cellAddress">Extracted Cell address</param>
        private void GetSheetNameAndCellAdress(string rangeAddress, ref string sheetName, ref string cellAddress) {
            // A leading '=' is stripped so formula-style references such as =Sheet1!C1 split the
            // same way as Sheet1!C1.
            if (rangeAddress.StartsWith("=")) {
                rangeAddress = rangeAddress.Substring(1);
            }
            if (rangeAddress.Contains("!")) {
                // The last '!' is used so a quoted sheet name containing '!' stays whole. Example:
                // 'A!B'!C1 gives cell C1 and sheet 'A!B', which becomes A!B once the quotes are
                // removed.
                int index = rangeAddress.LastIndexOf("!");
                cellAddress = rangeAddress.Substring(index + 1);
                sheetName = rangeAddress.Substring(0, index);
                if (sheetName.StartsWith("'")) {
                    // Quote removal just drops the first and last characters, so doubled
                    // apostrophes inside a quoted name stay doubled. Example: ='Q1 Data'!B2 gives
                    // sheet Q1 Data and cell B2.
                    sheetName = sheetName.Substring(1, sheetName.Length - 2);
                }
            } else {
                // Without a '!', sheetName stays as the caller passed it, which is null from
                // GetRange, where it means the active sheet.
                cellAddress = rangeAddress;
            }
        }

        public RenderingMode RenderingMode {
            get {
                // Always reports IPAP, regardless of the document.
                return RenderingMode.IPAP;
            }
        }
    }
}
