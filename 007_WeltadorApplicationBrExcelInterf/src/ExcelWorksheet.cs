/*
 * Wraps one worksheet of an Open XML SDK spreadsheet package behind IExcelWorksheet, finding in
 * the constructor the workbook's Sheet entry whose relationship points at this worksheet inside
 * the document held by ExcelApplication.Instance.ContextObject. Range members build an
 * ExcelRangeOoxmlHolder holding an address or bounds plus this worksheet and wrap it in
 * ExcelRange. Copy, Move and Delete change the workbook's Sheets list, and since a sheet-scoped
 * name's LocalSheetId is a position in that list, they map names to Sheet entries before the
 * change and renumber them after it. Copy and the pivot and slicer cache copy methods duplicate
 * parts by adding them to a temporary in-memory package and then back into the live workbook under
 * the next free relationship id. Protection state is read and removed through custom properties
 * found by name.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using Weltador.Application.Br.ExcelInterface.Ooxml.Range;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Core;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Color = DocumentFormat.OpenXml.Spreadsheet.Color;
using Weltador.Application.Br.ExcelInterface.BRBusinessLogic;
using Weltador.Application.Br.ExcelInterface.Structs;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Util.Common;

using DocumentFormat.OpenXml.Drawing.Spreadsheet;
using x = DocumentFormat.OpenXml.Office2010.Excel;
using xd = DocumentFormat.OpenXml.Office2010.Drawing.Slicer;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    /// <summary>
    /// Keeps the worksheet element and its workbook Sheet entry side by side: name, id and
    /// visibility read and write the Sheet entry, while cell, protection, pivot and drawing members
    /// work on the worksheet element and its part.
    /// </summary>
    public class ExcelWorksheet : IExcelWorksheet
    {
        /// <summary>
        /// The worksheet root element; ContextObject returns it, and Exist compares it by reference
        /// to tell whether another wrapper sits on the same worksheet.
        /// </summary>
        private readonly Worksheet ooxmlObject;
        /// <summary>
        /// Workbook-level entry for this worksheet; it stays null when the context is not a
        /// SpreadsheetDocument or no entry matches, and members such as Name, SheetId, Visible,
        /// Delete and Move dereference it.
        /// </summary>
        private readonly Sheet sheet;

        public ExcelWorksheet(Worksheet ooxmlObject)
        {
            this.ooxmlObject = ooxmlObject;

            // Each Sheet entry carries a relationship id; resolving it to a part and comparing
            // that part's Worksheet by reference with ooxmlObject finds the entry for this
            // worksheet, and the loop stops at the first match.
            if (ExcelApplication.Instance.ContextObject is SpreadsheetDocument spreadSheet)
                foreach (Sheet s in spreadSheet.WorkbookPart.Workbook.Sheets)
                {
                    var part = spreadSheet.WorkbookPart.GetPartById(s.Id);
                    if (part is WorksheetPart wp)
                        if (wp.Worksheet == ooxmlObject)
                            { sheet = s; break; }
                }
        }

        /// <summary>
        /// Builds the same single-cell holder as the public Cells, but returns it typed as
        /// ExcelRange so the merge helpers below can read MergeCells and MergeArea without a cast;
        /// the address is ToColumnName(colIndex) followed by the row number.
        /// </summary>
        private ExcelRange GetCells(int rowIndex, int colIndex)
        {
            var holder = new ExcelRangeOoxmlHolder
            {
                RangeType = RangeType.Cells,
                Row = rowIndex,
                Column = colIndex,
                CellAddress = ExcelRangeUtilOoxml.ToColumnName(colIndex) + rowIndex,
                Worksheet = ooxmlObject
            };
            return new ExcelRange(holder);
        }

        /// <summary>
        /// The range always starts at A1 and ends at the largest column used by any cell combined
        /// with the RowIndex of the last Row element in document order; e.g. cells in columns A, D
        /// and B with the last row numbered 5 give A1:D5. With no row or no cell the address stays
        /// A1.
        /// </summary>
        public IExcelRange UsedRange
        {
            get
            {
                var holder = new ExcelRangeOoxmlHolder { Worksheet = ooxmlObject, ColStart = 1, RowStart = 1, CellAddress = "A1" };

                // Requires the worksheet to contain a SheetData element; the lookups below read it
                // directly.
                var sheetData = ooxmlObject.Elements<SheetData>().FirstOrDefault();
                var lastRow = sheetData.Descendants<Row>().LastOrDefault();

                if (lastRow != null && sheetData.Descendants<Cell>().Count() > 0)
                {
                    // Every cell reference is parsed to a column number, the largest is turned
                    // back into column letters, and the last row's index is appended to form the
                    // bottom-right corner.
                    var lasCellRef = ExcelRangeUtilOoxml.ToColumnName(sheetData.Descendants<Cell>().Max(cell => ExcelRangeUtilOoxml.ToColumnNumber(ExcelRangeUtilOoxml.GetColumnIndex(cell.CellReference.Value)))) + lastRow.RowIndex.Value;

                    holder.CellAddress += ":" + lasCellRef;
                }

                return new ExcelRange(holder);
            }
        }

        public IExcelShapes Shapes
        {
            get
            {
                // Any failure while building the shapes wrapper reaches the caller wrapped in
                // ExcelException.
                try
                { 
                    return new ExcelShapes(this.ooxmlObject); 
                }
                catch (Exception e)
                {
                    throw new ExcelException(e);
                }
            }
        }

        public IExcelRange Rows
        {
            get
            {
                // The range runs from row 1 to the RowIndex of the last Row child of SheetData;
                // with no SheetData or no row the null-conditional chain falls back to 1, so
                // RowEnd is at least 1.
                var holder = new ExcelRangeOoxmlHolder { Worksheet = ooxmlObject, RangeType = RangeType.Rows, RowStart = 1};

                var sheetData = ooxmlObject.Elements<SheetData>().FirstOrDefault();
                var lastRow = sheetData?.Elements<Row>().LastOrDefault();

                holder.RowEnd = (int)(lastRow?.RowIndex.Value ?? 1);
                holder.CountScope = CountScope.Worksheet;

                return new ExcelRange(holder);
            }
        }

        /// <summary>
        /// Reads and writes the Name attribute of the workbook's Sheet entry, not anything inside
        /// the worksheet part.
        /// </summary>
        public string Name
        {
            get => (string) this.sheet.Name;
            set => this.sheet.Name = value;
        }

        /// <summary>
        /// SheetId is the workbook's id for the sheet and does not change when sheets are
        /// reordered, unlike the position in Sheets that ActiveTab and LocalSheetId use.
        /// </summary>
        public uint SheetId => (uint)this.sheet.SheetId;

        public IExcelApplication Application => ExcelApplication.Instance;

        /// <summary>
        /// ColEnd is the largest column number of any cell; when SheetData has no Row it is 1, and
        /// when rows exist but hold no cell it keeps the holder's default value.
        /// </summary>
        public IExcelRange Columns
        {
            get
            {
                ExcelRangeOoxmlHolder holder = new ExcelRangeOoxmlHolder();
                holder.Worksheet = ooxmlObject;
                holder.RangeType = RangeType.Columns;
                holder.ColStart = 1;

                var sheetData = ooxmlObject.Elements<SheetData>().FirstOrDefault();
                var lastRow = sheetData.Descendants<Row>().LastOrDefault();

                if (lastRow != null)
                {
                    if (sheetData.Descendants<Cell>().Count() > 0)
                    {
                        var lastColumn = sheetData.Descendants<Cell>().Max(cell => ExcelRangeUtilOoxml.ToColumnNumber(ExcelRangeUtilOoxml.GetColumnIndex(cell.CellReference.Value)));

                        holder.ColEnd = lastColumn;
                    }
                }
                else
                {
                    holder.ColEnd = 1;
                }
                holder.CountScope = CountScope.Worksheet;

                return new ExcelRange(holder);
            }
        }

        public IExcelTab Tab
        {
            get
            {
                // An empty SheetProperties is created on first access so the tab wrapper has an
                // element to write into; reading Tab therefore changes the worksheet when the
                // element was missing.
                if(ooxmlObject.SheetProperties == null)
                {
                    ooxmlObject.SheetProperties = new SheetProperties();
                }
                return new ExcelTab(ooxmlObject.SheetProperties);
            }

            set => throw new NotSupportedException();
        }

        public IExcelPictures Pictures => throw new NotSupportedException();

        /// <summary>
        /// Returns null rather than an empty collection when the sheet has no pivot table, so
        /// callers test for null.
        /// </summary>
        public object PivotTables
        {
            get
            {
                var pivotTables = new ExcelPivotTables(this.ooxmlObject);

                if (pivotTables.Count > 0)
                    return pivotTables;

                return null;
            }
        }

        /// <summary>
        /// Maps the two selection flags of SheetProtection: both present and true gives
        /// xlNoSelection, only SelectLockedCells true gives xlUnlockedCells, and anything else,
        /// including a sheet without SheetProtection, gives xlNoRestrictions.
        /// </summary>
        public XlEnableSelection EnableSelection
        {
            get
            {
                var sheetPotection = ooxmlObject.Elements<SheetProtection>().FirstOrDefault();
                if (sheetPotection != null)
                {
                    if (sheetPotection.SelectLockedCells != null && sheetPotection.SelectLockedCells.Value
                        && sheetPotection.SelectUnlockedCells != null && sheetPotection.SelectUnlockedCells.Value)
                    {
                        return XlEnableSelection.xlNoSelection;
                    }
                    else if (sheetPotection.SelectLockedCells != null && sheetPotection.SelectLockedCells.Value)
                    {
                        return XlEnableSelection.xlUnlockedCells;
                    }
                }

                return XlEnableSelection.xlNoRestrictions;
            }

            // Mirrors the getter; when the sheet has no SheetProtection element the value is
            // dropped, so protection must exist before selection rules can be stored.
            set
            {
                var sheetPotection = ooxmlObject.Elements<SheetProtection>().FirstOrDefault();
                if (sheetPotection != null)
                {
                    // xlNoRestrictions removes both attributes instead of writing false, so the
                    // getter falls through to its default.
                    if (value == XlEnableSelection.xlNoRestrictions)
                    {
                        sheetPotection.SelectLockedCells = null;
                        sheetPotection.SelectUnlockedCells = null;
                    }
                    else if (value == XlEnableSelection.xlUnlockedCells)
                    {
                        sheetPotection.SelectLockedCells = new BooleanValue(true);
                        sheetPotection.SelectUnlockedCells = null;
                    }
                    else
                    {
                        sheetPotection.SelectLockedCells = new BooleanValue(true);
                        sheetPotection.SelectUnlockedCells = new BooleanValue(true);
                    }
                }
            }
        }

        public bool ProtectContents
        {
            get
            {
                var sheetPotection = ooxmlObject.Elements<SheetProtection>().FirstOrDefault();
                // The property pattern checks that SheetProtection exists and carries the sheet
                // attribute before Value is read, so a missing element or attribute gives false.
                return sheetPotection is { Sheet: not null } && sheetPotection.Sheet.Value;
            }
        }

        public bool ProtectDrawingObjects
        {
            get
            {
                var sheetPotection = ooxmlObject.Elements<SheetProtection>().FirstOrDefault();
                // Same rule for the objects attribute: true only when SheetProtection exists and
                // objects is present and true.
                return sheetPotection is { Objects: not null } && sheetPotection.Objects.Value;
            }
        }

        public bool ProtectScenarios
        {
            get
            {
                var sheetPotection = ooxmlObject.Elements<SheetProtection>().FirstOrDefault();
                // Same rule for the scenarios attribute of SheetProtection.
                return sheetPotection is { Scenarios: not null } && sheetPotection.Scenarios.Value;
            }
        }

        public XlSheetVisibility Visible
        {
            // A missing State, or one with a value outside the three handled, reads as visible.
            get
            {
                if (sheet.State != null && sheet.State.HasValue)
                    if (sheet.State.Value == SheetStateValues.Hidden)
                        return XlSheetVisibility.xlSheetHidden;
                    else if (sheet.State.Value == SheetStateValues.VeryHidden)
                        return XlSheetVisibility.xlSheetVeryHidden;
                    else if (sheet.State.Value == SheetStateValues.Visible)
                        return XlSheetVisibility.xlSheetVisible;

                return XlSheetVisibility.xlSheetVisible;
            }

            set
            {
                // State is created first so the switch below can assign State.Value on an existing
                // attribute.
                if (this.sheet.State == null)
                    this.sheet.State = new EnumValue<SheetStateValues>(SheetStateValues.Visible);

                // Values outside the three named visibilities fall to Visible.
                switch (value)
                {
                    case XlSheetVisibility.xlSheetHidden: this.sheet.State.Value = SheetStateValues.Hidden; break;
                    case XlSheetVisibility.xlSheetVisible: this.sheet.State.Value = SheetStateValues.Visible; break;
                    case XlSheetVisibility.xlSheetVeryHidden: this.sheet.State.Value = SheetStateValues.VeryHidden; break;
                    default: this.sheet.State.Value = SheetStateValues.Visible; break;
                }

                ooxmlObject.Save();
            }
        }


        public object ContextObject => ooxmlObject;

        /// <summary>
        /// A new chart objects wrapper is built on every access, so each read in
        /// ReportExpansionSetChartEquations works on a fresh wrapper around the same worksheet.
        /// </summary>
        public IExcelChartObjects ChartObjects => new ExcelChartObjects(new LocalWorksheet(this.ooxmlObject));

        /// <summary>
        /// ActiveTab holds a position in the Sheets list, not a SheetId, so the index is this
        /// entry's position; e.g. the third sheet gives 2. Nothing changes when the context is not
        /// a SpreadsheetDocument or the workbook has no WorkbookView.
        /// </summary>
        public void Activate()
        {
            if (ExcelApplication.Instance.ContextObject is SpreadsheetDocument spreadSheet)
            {
                var sheets = spreadSheet.WorkbookPart.Workbook.Descendants<Sheets>().FirstOrDefault();

                uint index = (uint)sheets.ToList().IndexOf(sheet);

                var bookViews = spreadSheet.WorkbookPart.Workbook.Descendants<WorkbookView>().FirstOrDefault();

                if (bookViews != null)
                {
                    if (bookViews.ActiveTab == null)
                        bookViews.ActiveTab = new UInt32Value(index);
                    else
                        bookViews.ActiveTab.Value = index;

                    // After ActiveTab is set, the tabSelected flag on this sheet's first sheet
                    // view is cleared.
                    TabSelected(spreadSheet);
                }
            }
        }

        /// <summary>
        /// Stores value as a custom property part whose relationship id is "rId" followed by the
        /// property name, so a given name always maps to the same id, e.g. name Owner gives
        /// rIdOwner. A property already holding that id is removed together with its part first, so
        /// the id is free for the new part.
        /// </summary>
        public void AddCustomProperty(string propertyName, string value)
        {
            string relationshipId = "rId" + propertyName;
            if (ooxmlObject.WorksheetPart.CustomPropertyParts.Count() > 0)
            {
                var customProperties = ooxmlObject.Elements<CustomProperties>().FirstOrDefault();
                if (customProperties != null)
                {
                    var chProperty = customProperties.Elements<CustomProperty>().Where(cp => { return (string)cp.Id == relationshipId; }).FirstOrDefault();
                    if (chProperty != null)
                    {
                        customProperties.RemoveChild(chProperty);
                        // An emptied CustomProperties container is removed; it is created again
                        // below when the new property is appended.
                        if (!customProperties.HasChildren)
                        {
                            ooxmlObject.RemoveChild(customProperties);
                        }

                        // The stale part is found through the same relationship id and deleted, so
                        // AddCustomPropertyPart can reuse that id.
                        CustomPropertyPart customPropertyPart = (CustomPropertyPart)ooxmlObject.WorksheetPart.GetPartById(relationshipId);
                        if (customPropertyPart != null)
                        {
                            ooxmlObject.WorksheetPart.DeletePart(customPropertyPart);
                        }
                    }
                }
            }

            // Encoding.Unicode gives UTF-16 little-endian bytes without a byte-order mark, and
            // those bytes are the part's whole content.
            byte[] myData = Encoding.Unicode.GetBytes(value);
            CustomPropertyPart propertyPart = ooxmlObject.WorksheetPart.AddCustomPropertyPart(CustomPropertyPartType.Spreadsheet, relationshipId);
            using (MemoryStream stream = new MemoryStream(myData))
                propertyPart.FeedData(stream);

            var properties = ooxmlObject.Elements<CustomProperties>().FirstOrDefault();

            // The container is appended as the last child of the worksheet when none exists yet.
            if (properties == null)
            {
                properties = ooxmlObject.AppendChild(new CustomProperties());
            }

            // The new property links the name to the relationship id of the part just added.
            CustomProperty property = properties.AppendChild(new CustomProperty());
            property.Id = relationshipId;
            property.Name = propertyName;
        }

        public IExcelRange Cells(int rowIndex, int colIndex)
        {
            // The address is ToColumnName(colIndex) followed by the row number; Row and Column
            // keep the numeric position alongside it.
            var holder = new ExcelRangeOoxmlHolder
            {
                RangeType = RangeType.Cells,
                Row = rowIndex,
                Column = colIndex,
                CellAddress = ExcelRangeUtilOoxml.ToColumnName(colIndex) + rowIndex,
                Worksheet = ooxmlObject
            };
            return new ExcelRange(holder);
        }

        /// <summary>
        /// Compares the underlying Worksheet by reference, so two different wrapper objects around
        /// the same worksheet count as the same sheet; any exception during the scan is wrapped in
        /// ExcelException.
        /// </summary>
        public bool Exist(List<IExcelWorksheet> worksheets)
        {
            try
            {
                foreach (var sheet in worksheets)
                    if (sheet.ContextObject == this.ooxmlObject)
                        return true;

                return false;
            }
            catch (Exception e)
            {
                throw new ExcelException(e);
            }
        }

        public string GetEncryptedPassword()
        {
            return null;
        }

        /// <summary>
        /// An empty list gives null, one address gives the range from reportSheet directly, and
        /// several give a union ExcelRange; sheet prefixes are stripped so every address resolves
        /// on reportSheet, e.g. Data!A1:B2 becomes A1:B2.
        /// </summary>
        public IExcelRange GetOutputRange(IExcelWorksheet reportSheet, List<string> rangeList)
        {
            if (rangeList.Count == 0)
                return null;

            List<ExcelRange> unionList = new List<ExcelRange>();

            if (rangeList.Count == 1)
                return reportSheet.GetRange(RemoveSheetName(rangeList[0]));

            // The cast requires reportSheet.GetRange to return ExcelRange instances, as this
            // class's GetRange overloads do.
            rangeList.ForEach(range => unionList.Add((ExcelRange)reportSheet.GetRange(RemoveSheetName(range))));

            return new ExcelRange(unionList);
        }

        /// <summary>
        /// Removes this sheet from the workbook: names scoped to it are dropped, names scoped to
        /// other sheets are renumbered to their sheets' new positions, calculation chain cells with
        /// its SheetId are removed, and last the worksheet part is deleted. Nothing happens unless
        /// the context is a SpreadsheetDocument.
        /// </summary>
        public void Delete()
        {
            if (ExcelApplication.Instance.ContextObject is SpreadsheetDocument spreadSheet)
            {
                Dictionary<DefinedName, Sheet> defineNameMap = new Dictionary<DefinedName, Sheet>();
                List<DefinedName> definedNameRemove = new List<DefinedName>();
                WorkbookPart workbookPart = spreadSheet.WorkbookPart;
                int sheetId = (int)sheet.SheetId.Value;

                if (workbookPart.Workbook.DefinedNames != null)
                {
                    // LocalSheetId is a position in Sheets, so ElementAt resolves it to a Sheet
                    // entry; names whose sheet has the same Name as this one are marked for
                    // removal, and the rest keep a link to their Sheet entry for renumbering.
                    foreach (var dn in workbookPart.Workbook.DefinedNames.Where(d => ((DefinedName)d).LocalSheetId != null))
                    {
                        Sheet s = workbookPart.Workbook.Sheets.ElementAt((int)((DefinedName)dn).LocalSheetId.Value) as Sheet;

                        if (s.Name != this.sheet.Name)
                            defineNameMap.Add(((DefinedName)dn), s);
                        else
                            definedNameRemove.Add((DefinedName)dn);
                    }
                }

                // The scoped names and this Sheet entry are removed before renumbering, so IndexOf
                // sees the shortened list; e.g. with sheets A, B, C and this sheet A, a name
                // scoped to C goes from 2 to 1.
                definedNameRemove.ForEach(n => n.Remove());
                workbookPart.Workbook.Sheets.RemoveChild(this.sheet);

                ReCalculateLocalSheetIdForNameRanges(workbookPart.Workbook, defineNameMap);

                if (workbookPart.CalculationChainPart != null)
                {
                    // The list is a snapshot, with each omitted sheet id written out, so calculation
                    // cells can be removed while looping; cells are matched by SheetId, which was
                    // captured before the sheet element was removed.
                    foreach (var cc in ExcelRangeUtilOoxml.GetCalcChainCells(workbookPart.CalculationChainPart).Where(c => c.SheetId != null && c.SheetId.Value == sheetId))
                    {
                        cc.Remove();
                    }
                }

                // The worksheet part is deleted last, after the Sheet entry that pointed at it is
                // gone.
                spreadSheet.WorkbookPart.DeletePart(this.ooxmlObject.WorksheetPart);
            }
        }

        /// <summary>
        /// Returns the same range as UsedRange.
        /// </summary>
        public IExcelRange Cells()
        {
            return UsedRange;
        }

        /// <summary>
        /// Reorders a copy of the Sheet list and then swaps in a new Sheets element. With before
        /// set, this sheet lands just ahead of it; with after set, just behind it; with both set
        /// both moves run and the after placement is final. E.g. A, B, C with this sheet C and
        /// before A: removing C leaves A, B, A is at 0, and the result is C, A, B.
        /// </summary>
        public void Move(IExcelWorksheet before, IExcelWorksheet after)
        {
            // The workbook is reached through the package that owns this worksheet part rather
            // than through ExcelApplication.
            var wbPart = ((SpreadsheetDocument) ooxmlObject.WorksheetPart.OpenXmlPackage).WorkbookPart;
            var sheets = wbPart.Workbook.Descendants<Sheets>().FirstOrDefault();
            var list = wbPart.Workbook.Descendants<Sheet>().ToList();

            if (before != null)
            {
                // The target's Sheet entry is found by the relationship id of its worksheet part,
                // which equals the Id attribute of that entry.
                var relationshipId = wbPart.GetIdOfPart((before.ContextObject as Worksheet).WorksheetPart);
                var sheetBefore = list.FirstOrDefault(s => s.Id.HasValue && s.Id.Value == relationshipId);

                list.Remove(this.sheet);
                // The index is taken after this sheet is removed, so inserting there puts this
                // sheet directly ahead of the target.
                int index = list.IndexOf(sheetBefore);
                list.Insert(index, this.sheet);
            }

            if (after != null)
            {
                var relationshipId = wbPart.GetIdOfPart((after.ContextObject as Worksheet).WorksheetPart);
                var sheetAfter = list.FirstOrDefault(s => s.Id.HasValue && s.Id.Value == relationshipId);

                list.Remove(this.sheet);
                int index = list.IndexOf(sheetAfter);

                // Inserting at index + 1 puts this sheet directly after the target, or at the end
                // when the target is last.
                list.Insert(index + 1, this.sheet);
            }

            Sheets newOrderSheets = new Sheets();

            // Scoped names are mapped to their Sheet elements while positions still follow the old order.
            var defineNameMap = new Dictionary<DefinedName, Sheet>();
            CacheDesignSheetBasedOnNameRange(wbPart.Workbook, defineNameMap);

            // Each Sheet element is already parented under the old Sheets element, so it is detached
            // before being appended to the new container.
            list.ForEach(sheet => { sheet.Remove(); newOrderSheets.Append(sheet); });
            wbPart.Workbook.ReplaceChild(newOrderSheets, sheets);
            
            // LocalSheetId refers to a sheet's position in the Sheets list, not to its SheetId, so
            // every scoped name is renumbered to the new position of the sheet it was mapped to.
            ReCalculateLocalSheetIdForNameRanges(wbPart.Workbook, defineNameMap);
        }

        /// <summary>
        /// Returns only names scoped to this sheet, those whose LocalSheetId equals this sheet's
        /// position in Sheets; workbook-wide names are left out. A workbook without DefinedNames,
        /// or a context that is not a SpreadsheetDocument, gives an empty collection.
        /// </summary>
        public IExcelNames Names
        {
            get
            {
                try
                {
                    if (ExcelApplication.Instance.ContextObject is SpreadsheetDocument spreadSheet)
                    {
                        int index = spreadSheet.WorkbookPart.Workbook.Sheets.ToList().IndexOf(this.sheet);
                        var definedNames = spreadSheet.WorkbookPart.Workbook.DefinedNames;
                        if (definedNames != null)
                        {
                            var namesWithLocalSheet = definedNames.Elements<DefinedName>()
                                .Where(d => d.LocalSheetId != null && d.LocalSheetId.Value == index).ToList();

                            List<ExcelName> excelNames = new List<ExcelName>();
                            namesWithLocalSheet.ForEach(d => excelNames.Add(new ExcelName(d)));

                            return new ExcelNames(excelNames);
                        }
                    }

                    return new ExcelNames(new List<ExcelName> ());
                }
                catch (Exception e)
                {
                    throw new ExcelException(e);
                }
            }
        }

        public IExcelPageSetup PageSetup => new ExcelPageSetup(this.ooxmlObject);

        /// <summary>
        /// Conditional formatting blocks are ordered by the Priority of their first rule, lowest
        /// first; each block needs at least one rule carrying Priority for the sort key to be read.
        /// </summary>
        public IExcelFormatConditions FormatConditions => new ExcelFormatConditions(ooxmlObject.Elements<ConditionalFormatting>().OrderBy(c => c.Elements<ConditionalFormattingRule>().FirstOrDefault().Priority.Value).ToList());

        public IExcelRange GetRange(IExcelRange cell1, IExcelRange cell2)
        {
            var holder = new ExcelRangeOoxmlHolder(cell1, cell2, ooxmlObject);
            return new ExcelRange(holder);
        }

        /// <summary>
        /// A single row and column pair is the same as Cells.
        /// </summary>
        public IExcelRange GetRange(int r1, int c1)
        {
            return this.Cells(r1, c1);
        }

        /// <summary>
        /// Text containing StringUtil.ReportExpandListSep is split into several addresses, each
        /// becoming its own holder on this sheet, and returned as one union range; otherwise a
        /// single holder is built. StringSplitOptions.None keeps empty pieces between adjacent
        /// separators, and each piece still gets a holder.
        /// </summary>
        public IExcelRange GetRange(string text)
        {
            ExcelRangeOoxmlHolder holder = null;

            if (text.Contains(StringUtil.ReportExpandListSep))
            {
                List<ExcelRange> rangeList = new List<ExcelRange>();
                var rangeSplit = text.Split(new string[] { StringUtil.ReportExpandListSep }, StringSplitOptions.None).ToList();
                foreach (var range in rangeSplit)
                {
                    holder = new ExcelRangeOoxmlHolder(range, ooxmlObject);
                    rangeList.Add(new ExcelRange(holder));
                }

                return new ExcelRange(rangeList);
            }
            else
            {
                holder = new ExcelRangeOoxmlHolder(text, ooxmlObject);
                return new ExcelRange(holder);
            }
        }

        public IExcelRange GetRange(object cell1, object cell2)
        {
            var holder = new ExcelRangeOoxmlHolder(cell1, cell2, ooxmlObject);
            return new ExcelRange(holder);
        }

        /// <summary>
        /// Builds a one-cell range like Cells and returns its Formula.
        /// </summary>
        public object GetFormula(int rowIndex, int colIndex)
        {
            var range = new ExcelRange(new ExcelRangeOoxmlHolder
            {
                RangeType = RangeType.Cells,
                Row = rowIndex,
                Column = colIndex,
                CellAddress = ExcelRangeUtilOoxml.ToColumnName(colIndex) + rowIndex,
                Worksheet = ooxmlObject
            });

            return range.Formula;
        }

        public bool IsComObject()
        {
            return false;
        }

        /// <summary>
        /// True only when a custom property named ifsbametadata2 is present; the content of its
        /// part is not read. A worksheet without a part, or without custom property parts, counts
        /// as not protected.
        /// </summary>
        public bool IsProtectionSet()
        {
            if (ooxmlObject.WorksheetPart == null)
                return false;

            if (ooxmlObject.WorksheetPart.CustomPropertyParts.Count() > 0)
            {
                var customProperties = ooxmlObject.Elements<CustomProperties>().FirstOrDefault();
                if (customProperties != null)
                {
                    var chProperty = customProperties.Elements<CustomProperty>().Where(cp => { return (string)cp.Name == "ifsbametadata2"; }).FirstOrDefault();
                    if (chProperty != null)
                        return true;
                }
            }

            return false;
        }

        public void Protect(object epass)
        {
            
        }

        /// <summary>
        /// Sets ActiveTab to this sheet's position like Activate does, but leaves the tabSelected
        /// flag of the sheet views unchanged.
        /// </summary>
        public void Select()
        {
            var wbPart = ((SpreadsheetDocument)ooxmlObject.WorksheetPart.OpenXmlPackage).WorkbookPart;
            var list = wbPart.Workbook.Descendants<Sheets>().FirstOrDefault().ToList();
            var bookViews = wbPart.Workbook.Descendants<WorkbookView>().FirstOrDefault();

            int index = list.IndexOf(this.sheet);

            if (bookViews != null)
                bookViews.ActiveTab = new UInt32Value((uint)index);
        }

        /// <summary>
        /// Reaches this sheet's worksheet through the Sheet entry's relationship id rather than
        /// through ooxmlObject, and works only on the first SheetView of the first SheetViews.
        /// </summary>
        private void TabSelected(SpreadsheetDocument spreadSheet)
        {
            var wrkSheetViews = ((WorksheetPart)spreadSheet.WorkbookPart.GetPartById(sheet.Id))?.Worksheet.GetFirstChild<SheetViews>();
            var sheetView = wrkSheetViews?.GetFirstChild<SheetView>();

            // Clears the flag on the first view of this sheet; a sheet without views (as AddSheet
            // makes) has no flag to clear.
            if (sheetView != null)
                sheetView.TabSelected = false;
        }

        /// <summary>
        /// Copies this worksheet into the workbook as a new sheet named newName, inserted before
        /// the sheet whose Name equals the Name of the sheet parameter, which here hides the field,
        /// and makes the copy the active tab. Adding the part to a temporary in-memory package and
        /// then adding that part back to the live workbook makes the SDK copy it into the live
        /// package as a separate part.
        /// </summary>
        public void Copy(IExcelWorksheet sheet, string newName)
        {
            if (ExcelApplication.Instance.ContextObject is SpreadsheetDocument spreadSheet)
            {
                Sheet newAddedSheet = new Sheet();

                Dictionary<DefinedName, Sheet> defineNameMap = new Dictionary<DefinedName, Sheet>();

                using (MemoryStream generatedDocument = new MemoryStream())
                {
                    using (SpreadsheetDocument mySpreadsheet = SpreadsheetDocument.Create(generatedDocument, spreadSheet.DocumentType))
                    {
                        WorkbookPart workbookPart1 = mySpreadsheet.AddWorkbookPart();
                        WorksheetPart worksheetPart = workbookPart1.AddPart(this.ooxmlObject.WorksheetPart);

                        // The copy gets the first rIdN id not yet used in the workbook part.
                        string worksheetPartId = GetNextSheetPartId(spreadSheet);
                        WorksheetPart newWorksheetPart = spreadSheet.WorkbookPart.AddPart(worksheetPart, worksheetPartId);

                        // The code name is only rewritten when the copy has SheetProperties; it
                        // becomes the first SheetN code name that no worksheet part uses.
                        if (newWorksheetPart.Worksheet.SheetProperties != null)
                        {
                            newWorksheetPart.Worksheet.SheetProperties.CodeName = new StringValue(GetNewSheetCodeName(spreadSheet));
                        }

                        var sheets = spreadSheet.WorkbookPart.Workbook.GetFirstChild<Sheets>();

                        newAddedSheet.Name = newName;
                        newAddedSheet.Id = spreadSheet.WorkbookPart.GetIdOfPart(newWorksheetPart);
                        // SheetId is one more than the largest existing SheetId, e.g. ids 1, 2 and
                        // 5 give 6; positions play no part in it.
                        newAddedSheet.SheetId = (UInt32Value) (sheets.Max<OpenXmlElement, UInt32Value>(s => ((Sheet)s).SheetId) + 1);

                        var cacheSheet = sheets.ToList().Find(ds => ((Sheet)ds).Name == sheet.Name) as Sheet;

                        // Scoped names are mapped to Sheet entries before the insert, while
                        // positions still match LocalSheetId, and renumbered after it; e.g. a name
                        // at position 1 whose sheet is pushed to 2 by the copy landing ahead of it
                        // gets LocalSheetId 2.
                        CacheDesignSheetBasedOnNameRange(spreadSheet.WorkbookPart.Workbook, defineNameMap);

                        sheets.InsertBefore(newAddedSheet, cacheSheet);

                        ReCalculateLocalSheetIdForNameRanges(spreadSheet.WorkbookPart.Workbook, defineNameMap);

                        var bookViews = spreadSheet.WorkbookPart.Workbook.Descendants<WorkbookView>().FirstOrDefault();

                        // Holds the copy's position in Sheets, which is what ActiveTab expects,
                        // not its SheetId.
                        UInt32Value sheetId = (uint)sheets.ToList().IndexOf(newAddedSheet);

                        if (bookViews != null)
                        {
                            if (bookViews.ActiveTab == null)
                            {
                                bookViews.ActiveTab = new UInt32Value(sheetId);
                            }
                            else
                                bookViews.ActiveTab.Value = sheetId;
                            TabSelected(spreadSheet);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives each pivot table on newSheet its own copied pivot cache definition with a new
        /// cache id; nothing happens unless the context is a SpreadsheetDocument.
        /// </summary>
        public void CopyPivotCacheParts(IExcelWorksheet newSheet)
        {
            if (ExcelApplication.Instance.ContextObject is SpreadsheetDocument spreadSheet)
            {
                CreatePivotCacheParts(spreadSheet, newSheet);
            }
        }

        /// <summary>
        /// Copies every slicer cache used by this sheet's slicers and attaches the copies to
        /// newSheet: newSheet's slicers and their drawings are renamed with a suffix, each cache is
        /// copied with the suffixed name, retargeted to newSheet's SheetId, given a pivot cache id,
        /// and registered both as a defined name and in the workbook's slicer cache list.
        /// </summary>
        public void CopySlicerCacheParts(IExcelWorksheet newSheet)
        {
            var pCacheNameTag = "SC1";  //Name part of the final string
            var pNameTag = "SS1";       //Name part of the final string
            var slicerCacheNameList = new List<string>();

            if (ExcelApplication.Instance.ContextObject is SpreadsheetDocument spreadSheet)
            {
                using (MemoryStream generatedDocument = new MemoryStream())
                {
                    using (SpreadsheetDocument mySpreadsheet = SpreadsheetDocument.Create(generatedDocument, spreadSheet.DocumentType))
                    {
                        WorkbookPart workbookPart = mySpreadsheet.AddWorkbookPart();

                        //Check which slicer caches are being used in current sheet
                        foreach (var slicersPart in ooxmlObject.WorksheetPart.SlicersParts.ToList())
                        {
                            foreach (x.Slicer slicer in slicersPart.Slicers)
                            {
                                // A cache name is recorded once even when several slicers share
                                // it, so each cache is copied once below.
                                if (!slicerCacheNameList.Contains(slicer.Cache.Value))
                                {
                                    slicerCacheNameList.Add(slicer.Cache.Value);
                                }
                            }
                        }

                        //Iterate through all slicers and modify their names to avoid name duplication problem
                        var worksheet = (Worksheet)newSheet.ContextObject;
                        foreach (var slicersPart in worksheet.WorksheetPart.SlicersParts.ToList())
                        {
                            foreach (x.Slicer slicer in slicersPart.Slicers)
                            {

                                // The anchor is looked up by the slicer's current name before
                                // renaming, because the drawing still carries that name.
                                var anchor = GetExistingTwoCellAnchor(worksheet, slicer.Name);

                                // Slicer names gain the SS1 suffix and cache references the SC1
                                // suffix; e.g. slicer Region using cache Slicer_Region becomes
                                // RegionSS1 using Slicer_RegionSC1, the name given to the copied
                                // cache definition below.
                                var newSlicerName = slicer.Name.Value + pNameTag;

                                slicer.Cache.Value = slicer.Cache.Value + pCacheNameTag;
                                slicer.Name.Value = newSlicerName;

                                // Both the graphic frame's drawing name and the slicer element
                                // inside its graphic data are renamed so the drawing keeps
                                // pointing at the renamed slicer; this needs
                                // GetExistingTwoCellAnchor to have found an anchor.
                                anchor.Descendants<GraphicFrame>().FirstOrDefault().NonVisualGraphicFrameProperties.NonVisualDrawingProperties.Name = newSlicerName;
                                anchor.Descendants<GraphicFrame>().FirstOrDefault().Graphic.GraphicData.Descendants<xd.Slicer>().FirstOrDefault().Name = newSlicerName;
                            }
                        }

                        // SheetId of the new sheet; the copied caches use it as the TabId of their
                        // pivot table entries.
                        var tabId = GetWorksheetTabId((Worksheet)newSheet.ContextObject, spreadSheet);

                        var pivotCacheToIdMap = new Dictionary<PivotTableCacheDefinitionPart, int>();
                        foreach (var slicerCacheName in slicerCacheNameList)
                        {
                            // The source cache is looked up by its original name, gathered from
                            // this sheet's slicers before any suffix was added.
                            var oldSlicerCachePart = GetSlicerCacheDefinition(spreadSheet, slicerCacheName);

                            // Added to the temporary package and then back to the live workbook
                            // under the next free relationship id, which yields a separate copy of
                            // the cache definition.
                            var slicerCachePart = workbookPart.AddPart(oldSlicerCachePart);

                            string SlicerCachePartId = GetNextSheetPartId(spreadSheet);
                            var newSlicerCachePart = spreadSheet.WorkbookPart.AddPart(slicerCachePart, SlicerCachePartId);

                            newSlicerCachePart.SlicerCacheDefinition.Name = slicerCacheName + pCacheNameTag;

                            var pivotCacheTableName = "";
                            // Every pivot table entry of the copied cache is pointed at the new
                            // sheet; the name kept is that of the last entry, used below to find
                            // the matching pivot table on the new sheet.
                            foreach (x.SlicerCachePivotTable pivotCache in newSlicerCachePart.SlicerCacheDefinition.SlicerCachePivotTables)
                            {
                                pivotCache.TabId = tabId;
                                pivotCacheTableName = pivotCache.Name;
                            }

                            // A random id from 10000000 to 999999999 is drawn for each slicer
                            // cache; when the matching pivot table's cache definition already got
                            // an id earlier in this call, that id is used instead, so slicer
                            // caches sharing a pivot cache get the same id.
                            var pivotCacheIndex = new Random().Next(10000000, 1000000000);

                            foreach (var pivotTablePart in (newSheet.ContextObject as Worksheet).WorksheetPart.PivotTableParts)
                            {
                                if (pivotTablePart.PivotTableDefinition.Name.Equals(pivotCacheTableName))
                                {
                                    var pivotTableCacheDefinitionPart = FindPivotTableCacheDefinitionPart(pivotTablePart, spreadSheet.WorkbookPart);
                                    if (pivotCacheToIdMap.ContainsKey(pivotTableCacheDefinitionPart))
                                        pivotCacheIndex = pivotCacheToIdMap[pivotTableCacheDefinitionPart];
                                    else
                                    {
                                        pivotCacheToIdMap.Add(pivotTableCacheDefinitionPart, pivotCacheIndex);
                                        // The id is written into each extension's pivot cache
                                        // definition that has a PivotCacheId; a definition without
                                        // an extension list is passed over.
                                        foreach (PivotCacheDefinitionExtension extension in pivotTableCacheDefinitionPart.PivotCacheDefinition.PivotCacheDefinitionExtensionList?.Elements<PivotCacheDefinitionExtension>() ?? Enumerable.Empty<PivotCacheDefinitionExtension>())
                                        {
                                            var cacheDefinition = extension.Descendants<x.PivotCacheDefinition>().FirstOrDefault();
                                            if (cacheDefinition?.PivotCacheId != null)
                                                cacheDefinition.PivotCacheId.Value = Convert.ToUInt32(pivotCacheIndex);
                                        }
                                    }
                                }
                            }
                            
                            // Requires the copied definition to hold TabularSlicerCache data; it
                            // receives the id chosen above, which matches its pivot cache
                            // definition when a matching pivot table was found.
                            newSlicerCachePart.SlicerCacheDefinition.SlicerCacheData.TabularSlicerCache.PivotCacheId.Value = Convert.ToUInt32(pivotCacheIndex);

                            var root = spreadSheet.WorkbookPart.Workbook.DefinedNames;
                            // A workbook defined name equal to the new cache name with the text
                            // #N/A is added; this requires the workbook to have a DefinedNames
                            // element.
                            var newlyAddedRange = new DefinedName() { Name = newSlicerCachePart.SlicerCacheDefinition.Name, Text = "#N/A" };
                            root.AppendChild(newlyAddedRange);

                            // Slicer caches are listed in the workbook's extension list; the list,
                            // and the extension with its fixed Uri holding SlicerCaches, are
                            // created when absent.
                            var sExtensionList = spreadSheet.WorkbookPart.Workbook.Descendants<WorkbookExtensionList>().FirstOrDefault();
                            if (sExtensionList == null)
                            {
                                sExtensionList = new WorkbookExtensionList();
                                spreadSheet.WorkbookPart.Workbook.AppendChild(sExtensionList);
                            }

                            var slicerCaches = sExtensionList.Descendants<x.SlicerCaches>().FirstOrDefault();
                            if (slicerCaches == null)
                            {
                                slicerCaches = sExtensionList.AppendChild(new WorkbookExtension() { Uri = "{BBE1A952-AA13-448e-AADC-164F8A28A991}" }).AppendChild(new x.SlicerCaches());
                            }

                            // The entry's Id is the relationship id of the new slicer cache part.
                            slicerCaches.AppendChild(new x.SlicerCache() { Id = SlicerCachePartId });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first two-cell anchor in the worksheet's drawing whose slicer graphic has
        /// the name slicerName, or null when none matches; the worksheet needs a drawings part.
        /// </summary>
        private TwoCellAnchor GetExistingTwoCellAnchor(Worksheet worksheet, string slicerName)
        {
            foreach (TwoCellAnchor twoCellAnchor in worksheet.WorksheetPart.DrawingsPart.WorksheetDrawing.Elements<TwoCellAnchor>())
            {
                // Only two-cell anchors are considered; those without a slicer graphic frame yield
                // null and are skipped.
                var slicer = twoCellAnchor.Descendants<GraphicFrame>().FirstOrDefault()?.Graphic?.GraphicData?.Descendants<xd.Slicer>().FirstOrDefault();

                if (slicer != null && slicer.Name.Equals(slicerName))
                {
                    return twoCellAnchor;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the SheetId of the Sheet entry whose relationship resolves to worksheet,
        /// compared by reference, or 0 when no entry does.
        /// </summary>
        private uint GetWorksheetTabId(Worksheet worksheet, SpreadsheetDocument spreadSheet)
        {
            foreach (var item in spreadSheet.WorkbookPart.Workbook.Sheets)
            {
                var part = spreadSheet.WorkbookPart.GetPartById(((Sheet)item).Id);
                if (part is WorksheetPart wp)
                {
                    if (wp.Worksheet == worksheet)
                        return (uint)((Sheet)item).SheetId;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns the first slicer cache part whose definition Name equals slicerCacheName, or
        /// null when none does.
        /// </summary>
        private SlicerCachePart GetSlicerCacheDefinition(SpreadsheetDocument spreadSheet, string slicerCacheName)
        {
            foreach (var slicerCachePart in spreadSheet.WorkbookPart.SlicerCacheParts)
            {
                if (slicerCachePart.SlicerCacheDefinition.Name.Equals(slicerCacheName))
                {
                    return slicerCachePart;
                }
            }

            return null;
        }

        /// <summary>
        /// For each pivot table on newSheet, its current cache definition is copied through the
        /// temporary package into the workbook under the next free relationship id, given a cache
        /// id one above the highest, registered in PivotCaches and made the table's cache. E.g.
        /// caches 3 and 7 give 8, and the next table gets 9 because the new entry is already
        /// counted.
        /// </summary>
        private void CreatePivotCacheParts(SpreadsheetDocument spreadSheet, IExcelWorksheet newSheet)
        {
            using (MemoryStream generatedDocument = new MemoryStream())
            {
                using (SpreadsheetDocument mySpreadsheet = SpreadsheetDocument.Create(generatedDocument, spreadSheet.DocumentType))
                {
                    WorkbookPart workbookPart = mySpreadsheet.AddWorkbookPart();

                    foreach (var pivotTablePart in (newSheet.ContextObject as Worksheet).WorksheetPart.PivotTableParts)
                    {
                        var oldPivotTableCacheDefinitionPart = FindPivotTableCacheDefinitionPart(pivotTablePart, spreadSheet.WorkbookPart);

                        var pivotTableCacheDefinitionPart = workbookPart.AddPart(oldPivotTableCacheDefinitionPart);

                        var pivotTableCacheDefinitionPartId = GetNextSheetPartId(spreadSheet);

                        var newPivotTableCacheDefinitionPart = spreadSheet.WorkbookPart.AddPart(pivotTableCacheDefinitionPart, pivotTableCacheDefinitionPartId);

                        var newPivotCacheId = GetNextPivotCacheId(spreadSheet.WorkbookPart);

                        spreadSheet.WorkbookPart.Workbook.PivotCaches.AppendChild(new PivotCache { CacheId = Convert.ToUInt32(newPivotCacheId), Id = pivotTableCacheDefinitionPartId });

                        pivotTablePart.PivotTableDefinition.CacheId.Value = Convert.ToUInt32(newPivotCacheId);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the pivot table's CacheId to the PivotCache entry with the same CacheId and then
        /// its relationship id to the cache definition part; a matching entry must exist.
        /// </summary>
        private PivotTableCacheDefinitionPart FindPivotTableCacheDefinitionPart(PivotTablePart pivotTablePart, WorkbookPart workbookPart)
        {
            uint cacheIndex = pivotTablePart.PivotTableDefinition.CacheId.Value;

            var oldPivotCache = workbookPart.Workbook.PivotCaches.Descendants<PivotCache>().Where(p => ((uint)p.CacheId) == cacheIndex).FirstOrDefault();

            var pivotTableCacheDefinitionPart = (PivotTableCacheDefinitionPart)workbookPart.GetPartById(oldPivotCache.Id);

            return pivotTableCacheDefinitionPart;
        }

        /// <summary>
        /// Largest CacheId plus one; requires the workbook to have PivotCaches with at least one
        /// entry.
        /// </summary>
        private int GetNextPivotCacheId(WorkbookPart workbookPart)
        {
            UInt32 maxValue = workbookPart.Workbook.PivotCaches.Descendants<PivotCache>().Select(p => p.CacheId).Max();

            return (int)maxValue + 1;
        }

        private string RemoveSheetName(string rangeAddress)
        {
            // LastIndexOf keeps only the text after the final exclamation mark, so a quoted sheet
            // name containing one still works: 'A!B'!C3 gives C3; an address without one is
            // returned unchanged.
            if (rangeAddress.Contains("!"))
            {
                int index = rangeAddress.LastIndexOf("!");

                return rangeAddress.Substring(index + 1);
            }
            else
                return rangeAddress;
        }

        /// <summary>
        /// Probes rId1, rId2 and so on and returns the first id the workbook part does not resolve,
        /// whether GetPartById gives null or throws ArgumentOutOfRangeException; e.g. rId1 to rId3
        /// in use gives rId4, while a gap at rId2 gives rId2. Sheet, slicer cache and pivot cache
        /// copies all take their ids from it.
        /// </summary>
        private string GetNextSheetPartId(SpreadsheetDocument spreadSheet)
        {
            var checkId = "rId";
            var checkIndex = 1;

            while (true)
            {
                var checkSheetPart = checkId + checkIndex;
                try
                {
                    if (spreadSheet.WorkbookPart.GetPartById(checkSheetPart) == null)
                    {
                        return checkSheetPart;
                    }
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    return checkSheetPart;
                }

                checkIndex++;
            }
        }

        /// <summary>
        /// Tries Sheet1, Sheet2 and so on and returns the first that no worksheet part uses as
        /// CodeName; worksheets without SheetProperties are not counted.
        /// </summary>
        private string GetNewSheetCodeName(SpreadsheetDocument spreadSheet)
        {
            var checkId = "Sheet";
            var checkIndex = 1;

            while (true)
            {
                var checkSheetCodeName = checkId + checkIndex;

                bool isSheetNameExists = false;
                foreach (var item in spreadSheet.WorkbookPart.WorksheetParts)
                {
                    if (item.Worksheet.SheetProperties != null && checkSheetCodeName.Equals(item.Worksheet.SheetProperties.CodeName))
                    {
                        isSheetNameExists = true;
                        break;
                    }
                }

                if (!isSheetNameExists)
                {
                    return checkSheetCodeName;
                }

                checkIndex++;
            }
        }

        /// <summary>
        /// Writes a fixed message into A1 styled with a newly appended font, fill and cell format;
        /// these are appended on every call, even when matching entries already exist.
        /// </summary>
        public void PrintDisabledSheetMessage()
        {
            var workbook = ((SpreadsheetDocument)ooxmlObject.WorksheetPart.OpenXmlPackage).WorkbookPart;
            var sheetData = ooxmlObject.Elements<SheetData>().FirstOrDefault();

            var font = new Font();
            var fontSize = new FontSize { Val = 12 };
            var color = new Color() { Rgb = "FFFF0000" };
            var fontName = new FontName() { Val = "Calibri" };
            var fontFamilyNumbering = new FontFamilyNumbering() { Val = 2 };
            var fontScheme = new FontScheme() { Val = FontSchemeValues.Minor };
            font.Append(fontSize);
            font.Append(color);
            font.Append(fontName);
            font.Append(fontFamilyNumbering);
            font.Append(fontScheme);
            workbook.WorkbookStylesPart.Stylesheet.Fonts.AppendChild(font);
            // Count attributes are raised by hand, and each new entry's index is then Count - 1,
            // which requires Count to have matched the number of children before the append; e.g.
            // 3 fonts make Count 4, and the new font is index 3.
            workbook.WorkbookStylesPart.Stylesheet.Fonts.Count = workbook.WorkbookStylesPart.Stylesheet.Fonts.Count + 1U;

            var fill = new Fill();
            var patternFill = new PatternFill() { PatternType = DocumentFormat.OpenXml.Spreadsheet.PatternValues.Solid };
            var foregroundColor = new ForegroundColor { Rgb = "FFFFFFFF" };
            var backgroundColor = new BackgroundColor { Indexed = 64 };
            patternFill.Append(foregroundColor);
            patternFill.Append(backgroundColor);
            fill.Append(patternFill);
            workbook.WorkbookStylesPart.Stylesheet.Fills.AppendChild(fill);
            workbook.WorkbookStylesPart.Stylesheet.Fills.Count = workbook.WorkbookStylesPart.Stylesheet.Fills.Count + 1U;

            uint fontIndex = workbook.WorkbookStylesPart.Stylesheet.Fonts.Count - 1U;
            uint colorIndex = workbook.WorkbookStylesPart.Stylesheet.Fills.Count - 1U;

            // The format joins the new font and fill with number format 0 and border 0; its own
            // index, Count - 1, becomes the cell's StyleIndex.
            var cellFormat = new CellFormat() { NumberFormatId = 0U, FontId = (UInt32Value)fontIndex, FillId = (UInt32Value)colorIndex, BorderId = 0U, FormatId = 0U, ApplyFont = true, ApplyFill = true };
            workbook.WorkbookStylesPart.Stylesheet.CellFormats.AppendChild(cellFormat);
            workbook.WorkbookStylesPart.Stylesheet.CellFormats.Count = workbook.WorkbookStylesPart.Stylesheet.CellFormats.Count + 1U;

            uint styleIndex = workbook.WorkbookStylesPart.Stylesheet.CellFormats.Count - 1U;

            // Row 1 is created when missing and inserted as the first child of SheetData, keeping
            // rows in ascending order.
            var testRow = sheetData.Elements<Row>().Where(r => r.RowIndex.Value == 1).FirstOrDefault();
            if (testRow == null)
            {
                testRow = new Row()
                {
                    RowIndex = 1U,
                    Spans = new ListValue<StringValue>() { InnerText = "1:1" },
                    Height = 15.75D,
                    DyDescent = 0.25D
                };
                sheetData.InsertAt(testRow, 0);
            }

            // The text is stored directly in the cell as a string type rather than in the shared
            // string table.
            var cell = new Cell() { CellReference = "A1", StyleIndex = (UInt32Value)styleIndex, DataType = CellValues.String };
            var cellValue = new CellValue("This sheet is disabled for execution");
            cell.Append(cellValue);

            // An existing A1 is replaced whole, dropping its former value, formula and style;
            // otherwise the new cell is inserted first in row 1, ahead of any other column.
            var targetCell = testRow.Elements<Cell>().Where(c => c.CellReference.Value == "A1").FirstOrDefault();
            if (targetCell == null)
                testRow.InsertAt(cell, 0);
            else
                testRow.ReplaceChild(cell, targetCell);
        }

        public void Protect(object epass, IExcelWorksheet sourceSheet)
        {
            
        }

        public int ReleaseComObject()
        {
            return 1;
        }

        /// <summary>
        /// Deletes the custom property named ifsbametadata1 and the part its relationship id points
        /// to; returns true only when both are found and the part is deleted. When the property is
        /// found but its part is not, the property is still removed and false is returned.
        /// </summary>
        public bool RemovePassword()
        {
            if (ooxmlObject.WorksheetPart.CustomPropertyParts.Count() > 0)
            {
                var customProperties = ooxmlObject.Elements<CustomProperties>().FirstOrDefault();
                if (customProperties != null)
                {
                    var chProperty = customProperties.Elements<CustomProperty>().Where(cp => { return (string) cp.Name == "ifsbametadata1"; }).FirstOrDefault();

                    if (chProperty != null)
                    {
                        customProperties.RemoveChild(chProperty);
                        if (!customProperties.HasChildren)
                        {
                            ooxmlObject.RemoveChild(customProperties);
                        }

                        // The relationship id is read from the property after it was detached; the
                        // attribute stays on the detached element.
                        CustomPropertyPart customPropertyPart = (CustomPropertyPart)ooxmlObject.WorksheetPart.GetPartById(chProperty.Id);
                        if (customPropertyPart != null)
                        {
                            ooxmlObject.WorksheetPart.DeletePart(customPropertyPart);
                            return true;
                        }
                        return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Same steps as RemovePassword for the property named ifsbametadata2, the one
        /// IsProtectionSet looks for, so after a true return IsProtectionSet gives false unless a
        /// second property with that name exists.
        /// </summary>
        public bool RemoveProtection()
        {
            if (ooxmlObject.WorksheetPart.CustomPropertyParts.Count() > 0)
            {
                var customProperties = ooxmlObject.Elements<CustomProperties>().FirstOrDefault();
                if (customProperties != null)
                {
                    var chProperty = customProperties.Elements<CustomProperty>().Where(cp => { return (string) cp.Name == "ifsbametadata2"; }).FirstOrDefault();

                    if (chProperty != null)
                    {
                        customProperties.RemoveChild(chProperty);
                        if (!customProperties.HasChildren)
                        {
                            ooxmlObject.RemoveChild(customProperties);
                        }

                        CustomPropertyPart customPropertyPart = (CustomPropertyPart)ooxmlObject.WorksheetPart.GetPartById(chProperty.Id);
                        if (customPropertyPart != null)
                        {
                            ooxmlObject.WorksheetPart.DeletePart(customPropertyPart);
                            return true;
                        }
                        return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// For each chart that is not a pivot chart, each series formula is extended with its chart
        /// type and handed to reportChartManager.UpdateChartSeries, which fills seriesMap with
        /// series to create; those are then cloned and given their formulas, and series whose
        /// update returned false are deleted.
        /// </summary>
        public void ReportExpansionSetChartEquations(IBRReportChartManager reportChartManager)
        {
            try
            {
                if (this.ChartObjects == null || this.ChartObjects.Count == 0)
                    return;

                foreach (ExcelChartObject chartObject in this.ChartObjects)
                {
                    if (chartObject != null && chartObject.Chart != null)
                    {
                        if (chartObject.Chart.PivotLayout == null)
                        {
                            if (chartObject.Chart.SeriesCollection() is ExcelSeriesCollection seriesCollection)
                            {
                                List<string> chartSeriesFormulas = new List<string>(seriesCollection.Count);
                                foreach (ExcelSeries series in seriesCollection)
                                {
                                    // The formula's last character, its closing parenthesis, is
                                    // dropped and the chart type appended as one more argument;
                                    // e.g. =SERIES(a,b,c,1) becomes =SERIES(a,b,c,1,T) for chart
                                    // type T.
                                    string formula = series.Formula.Remove(series.Formula.Length - 1);

                                    formula += ("," + series.ChartType + ")");
                                    chartSeriesFormulas.Add(formula);
                                }

                                // idx walks the series in the same order as the formula list and
                                // advances even when an update throws, so later formulas stay
                                // paired with their own series.
                                int idx = 0;
                                Dictionary<ChartSeries, IExcelSeries> seriesMap = new Dictionary<ChartSeries, IExcelSeries>();
                                List<int> validateDesignCharts = new List<int>();

                                foreach (ExcelSeries seriesObject in seriesCollection)
                                {
                                    try
                                    {
                                        if (!reportChartManager.UpdateChartSeries(chartSeriesFormulas[idx], seriesObject, this, ref seriesMap))
                                        {
                                            // Failed series are recorded by 1-based position, the
                                            // numbering SeriesCollection(i) takes.
                                            validateDesignCharts.Add(idx + 1);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // A failure on one series is reported and the loop goes on
                                        // with the next one.
                                        Weltador.Application.Br.Core.ErrorHandling.ErrorManager.Report(string.Format(Translations.Instance.MSGCHARTSERIESFAIL, chartObject.Chart.Name, seriesObject.Formula), e);
                                    }
                                    idx++;
                                }

                                if (seriesMap != null && seriesMap.Count > 0)
                                {
                                    try
                                    {
                                        foreach (var value in seriesMap)
                                        {
                                            seriesCollection.CloneSeries(value.Value).SetChartFormula(value.Key);
                                        }
                                        if (validateDesignCharts != null && validateDesignCharts.Count > 0)
                                        {
                                            // Deleting from the highest position down keeps the
                                            // lower positions valid; e.g. with 2 and 4 flagged, 4
                                            // is removed first, then 2. This deletion only runs
                                            // when seriesMap holds at least one series to clone.
                                            for (int i = seriesCollection.Count; i > 0; i--)
                                            {
                                                if (validateDesignCharts.Contains(i))
                                                    chartObject.Chart.SeriesCollection(i).Delete();
                                            }
                                        }

                                    }
                                    catch (Exception e)
                                    {
                                        Weltador.Application.Br.Core.ErrorHandling.ErrorManager.Report("Error creating new chart series.", e);
                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // Only COM exceptions are wrapped in ExcelException; other exceptions leave the
                // method as they are.
                throw new ExcelException(e);
            }
        }

        public void Unprotect(object epass)
        {
            
        }

        /// <summary>
        /// Empties SheetData and drops conditional formatting and merged ranges; other worksheet
        /// elements such as data validations and drawings stay. Requires a SheetData element.
        /// </summary>
        public void ClearSheet()
        {
            ooxmlObject.Elements<SheetData>().FirstOrDefault().RemoveAllChildren();
            ooxmlObject.RemoveAllChildren<ConditionalFormatting>();
            ooxmlObject.RemoveAllChildren<MergeCells>();
        }

        /// <summary>
        /// For each row with an outlineLevel other than the text 0, the collapsed and hidden
        /// attributes are removed so the row shows. A row without outlineLevel makes GetAttribute
        /// throw KeyNotFoundException, which is caught so the row is left as it is.
        /// </summary>
        public void ExpandRowGroupings()
        {
            var sheetDataRows = ooxmlObject.GetFirstChild<SheetData>().Elements<Row>();

            foreach (var row in sheetDataRows)
            {
                try
                {
                    if(row.GetAttribute("outlineLevel", string.Empty).Value != "0")
                    {
                        row.RemoveAttribute("collapsed", string.Empty);
                        row.RemoveAttribute("hidden", string.Empty);
                    }
                }
                catch (KeyNotFoundException)
                {
                }
            }
        }

        /// <summary>
        /// Mirrors ExpandRowGroupings: each row carrying a nonzero outlineLevel gets collapsed and
        /// hidden set to 1, while rows without outlineLevel are skipped through the caught
        /// exception; column groupings are not touched.
        /// </summary>
        public void CollapseRowGroupings()
        {
            var sheetDataRows = ooxmlObject.GetFirstChild<SheetData>().Elements<Row>();

            foreach (var row in sheetDataRows)
            {
                try
                {
                    if (row.GetAttribute("outlineLevel", string.Empty).Value != "0")
                    {
                        row.SetAttribute(new OpenXmlAttribute("collapsed", string.Empty, "1"));
                        row.SetAttribute(new OpenXmlAttribute("hidden", string.Empty, "1"));
                    }
                }
                catch (KeyNotFoundException)
                {
                }
            }
        }

        public void CopyAndPasteFormatCondition(IExcelRange source, IExcelRange destination)
        {
            // Both ranges must be built by this OOXML layer, since their ContextObject is passed
            // on as ExcelRangeOoxmlHolder.
            ExcelRangeUtilOoxml.CopyAndPasteFormatConditions(source.ContextObject as ExcelRangeOoxmlHolder, destination.ContextObject as ExcelRangeOoxmlHolder);
        }

        /// <summary>
        /// Calls RefreshTable on each pivot table of this sheet.
        /// </summary>
        public void SetPivotTableRefreshOnLoad()
        {
            var pivotTables = new ExcelPivotTables(this.ooxmlObject);
            foreach (ExcelPivotTable item in pivotTables)
            {
                item.RefreshTable();
            }
        }

        /// <summary>
        /// Sets summaryBelow to false in the outline properties, creating SheetProperties or
        /// OutlineProperties as needed; a new OutlineProperties is appended as the last child of
        /// SheetProperties.
        /// </summary>
        public void SetSummaryRowsToAbove()
        {
            if(this.ooxmlObject.SheetProperties == null)
            {
                this.ooxmlObject.SheetProperties = new SheetProperties();
                this.ooxmlObject.SheetProperties.AppendChild(new OutlineProperties { SummaryBelow = false });
            }
            else if(this.ooxmlObject.SheetProperties.OutlineProperties == null)
            {
                this.ooxmlObject.SheetProperties.AppendChild(new OutlineProperties { SummaryBelow = false });
            }
            else
            {
                ooxmlObject.SheetProperties.OutlineProperties.SummaryBelow = false;
            }
        }

        /// <summary>
        /// Removes the first child whose type name, e.g. MergeCells, equals element;
        /// string.Equals(object) is true only when element is a string with the same text.
        /// Returning right after Remove stops the loop before it runs on the changed child list.
        /// </summary>
        public void RemoveChildElement(object element)
        {
            foreach (var item in ooxmlObject.ChildElements)
            {
                if(item.GetType().Name.Equals(element))
                {
                    item.Remove();

                    return;
                }
            }
        }

        /// <summary>
        /// Scans UsedRange cell by cell and returns the first cell whose value, read as element
        /// [1,1] of the Value2 array, is the string styleName; returns null when none matches.
        /// </summary>
        public IExcelRange GetStyledCell(string styleName)
        {
            IExcelRange uRange = this.UsedRange;
            IExcelRange styleCell = null;

            foreach (IExcelRange c in uRange.Cells)
            {
                if (((object[,])c.Value2)[1, 1] as string == styleName)
                {
                    styleCell = c;
                    break;
                }
            }

            return styleCell;
        }

        /// <summary>
        /// Grows desingRows and designCols so the design area covers every merge area touched by a
        /// cell of the original area; the loop bounds are copied first so growing the area does not
        /// widen the scan. end is the 0-based last row and column of the merge area; e.g. a merge
        /// at row 4 spanning 3 rows ends at 0-based row 5, so desingRows becomes at least 6.
        /// </summary>
        public void UpdateDesignForMergedCells(ref int desingRows, ref int designCols)
        {
            int designRows = desingRows;
            int designColumns = designCols;
            for (int r = 1; r <= designRows; r++)
            {
                for (int c = 1; c <= designColumns; c++)
                {
                    ExcelRange cell = this.GetCells(r, c);
                    if (cell.MergeCells)
                    {
                        var end = new CellRef(cell.MergeArea.Row + cell.MergeArea.Rows.Count - 2, cell.MergeArea.Column + cell.MergeArea.Columns.Count - 2);
                        if (end.Row + 1 > desingRows)
                        {
                            desingRows = end.Row + 1;
                        }
                        if (end.Col + 1 > designCols)
                        {
                            designCols = end.Col + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects 0-based ranges for every merge area touched by the area from row 1, column 1 to
        /// desingRows, designCols. Each cell of a merge area yields the same range; e.g. a 2 by 2
        /// merge at row 2, column 2 gives start (1,1) and end (2,2) four times, and folding those
        /// repeats is left to CellRangeEqualityComparer.
        /// </summary>
        public HashSet<CellRange> GetMergedRangeList(int desingRows, int designCols)
        {
            HashSet<CellRange> mergedRangeList = new HashSet<CellRange>(new CellRangeEqualityComparer());
            for (int r = 1; r <= desingRows; r++)
            {
                for (int c = 1; c <= designCols; c++)
                {
                    ExcelRange cell = this.GetCells(r, c);
                    if (cell.MergeCells)
                    {
                        var start = new CellRef(cell.MergeArea.Row - 1, cell.MergeArea.Column - 1);
                        var end = new CellRef(cell.MergeArea.Row + cell.MergeArea.Rows.Count - 2, cell.MergeArea.Column + cell.MergeArea.Columns.Count - 2);
                        mergedRangeList.Add(new CellRange(start, end));
                    }
                }
            }
            return mergedRangeList;
        }

        /// <summary>
        /// Maps every sheet-scoped name to the Sheet entry that its LocalSheetId position names
        /// right now; it must run before the Sheets list changes. Keys are the DefinedName elements
        /// themselves.
        /// </summary>
        private void CacheDesignSheetBasedOnNameRange(Workbook workbook, Dictionary<DefinedName, Sheet> defineNameMap)
        {
            if (workbook.DefinedNames != null)
            {
                foreach (var dn in workbook.DefinedNames.Where(d => ((DefinedName) d).LocalSheetId != null))
                {
                    Sheet s = workbook.Sheets.ElementAt((int)((DefinedName)dn).LocalSheetId.Value) as Sheet;
                    defineNameMap.Add(((DefinedName)dn), s);
                }
            }
        }

        /// <summary>
        /// Rewrites each mapped name's LocalSheetId to the current position of its Sheet entry,
        /// found by reference; e.g. a name mapped to sheet C becomes 0 once C is moved to the
        /// front. The name is looked up in DefinedNames by reference, so it must still be in the
        /// workbook.
        /// </summary>
        private void ReCalculateLocalSheetIdForNameRanges(Workbook workbook, Dictionary<DefinedName, Sheet> defineNameMap)
        {
            foreach (var kv in defineNameMap)
            {
                var index = workbook.Sheets.ToList().IndexOf(kv.Value);
                ((DefinedName)workbook.DefinedNames.First(d => d == kv.Key)).LocalSheetId = (uint)index;
            }
        }

        public void DeletePivotTableByName(string pivotName)
        {
            // Matching parts are collected first, because deleting parts while enumerating
            // PivotTableParts would change that collection.
            var list = new List<PivotTablePart>();
            foreach (var pivotTableDefinitionPart in ooxmlObject.WorksheetPart.PivotTableParts)
            {
                if(pivotTableDefinitionPart.PivotTableDefinition.Name.Equals(pivotName))
                {
                    list.Add(pivotTableDefinitionPart);
                }
            }

            // The first parent part of the worksheet part is taken as the workbook part.
            var bookPart = (WorkbookPart)ooxmlObject.WorksheetPart.GetParentParts().FirstOrDefault();

            // Each matching pivot table is deleted together with the cache definition part and
            // PivotCache entry its CacheId points to; the CacheId is read before the table's part
            // is deleted.
            foreach (var pivotTableDefinitionPart in list)
            {
                var cacheIndex = pivotTableDefinitionPart.PivotTableDefinition.CacheId.Value;
                //DELETE PIVOT TABLE
                ooxmlObject.WorksheetPart.DeletePart(pivotTableDefinitionPart);

                var oldPivotCache = bookPart.Workbook.PivotCaches.Descendants<PivotCache>().Where(p => ((uint)p.CacheId) == cacheIndex).FirstOrDefault();
                var pivotTableCacheDefinitionPart = (PivotTableCacheDefinitionPart)bookPart.GetPartById(oldPivotCache.Id);
                //DELETE PIVOT CACHE DIFINITION PART
                bookPart.DeletePart(pivotTableCacheDefinitionPart);
                //REMOVE FROM WORKBOOK
                oldPivotCache.Remove();
            }
        }

        /// <summary>
        /// Removes the slicers tied to the named pivot table on this sheet: the slicer caches that
        /// list it, the slicers using those caches with their drawing anchors, slicers parts left
        /// empty with their worksheet references, and the caches' workbook entries and parts.
        /// Nothing happens unless the context is a SpreadsheetDocument.
        /// </summary>
        public void DeleteSlicersByPivotTable(string pivotTableName)
        {
            if (ExcelApplication.Instance.ContextObject is SpreadsheetDocument spreadSheet)
            {
                var tabId = GetWorksheetTabId(ooxmlObject, spreadSheet);

                var slicerCachesToDelete = new List<SlicerCachePart>();

                foreach (var slicerCachePart in spreadSheet.WorkbookPart.SlicerCacheParts)
                {
                    foreach (x.SlicerCachePivotTable sCachePivotTable in slicerCachePart.SlicerCacheDefinition.SlicerCachePivotTables)
                    {
                        // A cache matches only when both the pivot table name and the TabId, this
                        // sheet's SheetId, agree, so a pivot table of the same name on another
                        // sheet keeps its slicers.
                        if (sCachePivotTable.Name == pivotTableName && sCachePivotTable.TabId == tabId)
                        {
                            slicerCachesToDelete.Add(slicerCachePart);
                            break;
                        }
                    }
                }

                var slicerPartsToDelete = new List<SlicersPart>();

                foreach (var slicerPart in ooxmlObject.WorksheetPart.SlicersParts)
                {
                    var slicersToDelete = new List<x.Slicer>();
                    foreach (x.Slicer slicer in slicerPart.Slicers)
                    {
                        // A slicer is removed when its cache name equals the name of any cache
                        // marked for deletion.
                        if (slicerCachesToDelete.Where(s => s.SlicerCacheDefinition.Name == slicer.Cache.Value).FirstOrDefault() != null)
                        {
                            slicersToDelete.Add(slicer);
                        }
                    }

                    foreach (var slicer in slicersToDelete)
                    {
                        // The anchor is found through the slicer's name and removed before the
                        // slicer itself, since the lookup needs that name.
                        var anchor = GetExistingTwoCellAnchor(ooxmlObject, slicer.Name);
                        if (anchor != null)
                            anchor.Remove();

                        slicer.Remove();
                    }

                    // A slicers part left with no slicer is queued and deleted after the loop,
                    // because deleting parts inside it would change SlicersParts.
                    if (slicerPart.Slicers.ChildElements.Count == 0)
                        slicerPartsToDelete.Add(slicerPart);
                }

                var extensionList = ooxmlObject.Descendants<WorksheetExtensionList>().FirstOrDefault();
                foreach (var slicerPart in slicerPartsToDelete)
                {
                    // The relationship id is read while the part is still related to the worksheet
                    // part, and is used to find the matching SlicerRef.
                    var id = ooxmlObject.WorksheetPart.GetIdOfPart(slicerPart);

                    if (extensionList != null)
                    {
                        var slicerList = extensionList.Descendants<x.SlicerList>().FirstOrDefault();
                        if (slicerList != null)
                        {
                            // The reference with the same id is removed, and an emptied SlicerList
                            // is removed as well.
                            var slicerRef = slicerList.FirstOrDefault(s => ((x.SlicerRef)s).Id.Value == id);
                            if (slicerRef != null)
                                slicerRef.Remove();

                            if (slicerList.ChildElements.Count == 0)
                                slicerList.Remove();
                        }
                    }

                    ooxmlObject.WorksheetPart.DeletePart(slicerPart);
                }

                // Workbook-level SlicerCache entries whose id points at a deleted cache are
                // removed, an emptied SlicerCaches element is dropped, and then the cache parts
                // are deleted in one batch.
                var wExtensionList = spreadSheet.WorkbookPart.Workbook.Descendants<WorkbookExtensionList>().FirstOrDefault();
                if (wExtensionList != null)
                {
                    x.SlicerCaches slicerCaches = wExtensionList.Descendants<x.SlicerCaches>().FirstOrDefault();
                    if (slicerCaches != null)
                    {
                        foreach (var scp in slicerCachesToDelete)
                        {
                            var id = spreadSheet.WorkbookPart.GetIdOfPart(scp);

                            var sc = slicerCaches.FirstOrDefault(s => ((x.SlicerCache)s).Id.Value == id);
                            if (sc != null)
                                sc.Remove();
                        }

                        if (slicerCaches.ChildElements.Count == 0)
                            slicerCaches.Remove();
                    }
                }

                spreadSheet.WorkbookPart.DeleteParts(slicerCachesToDelete);
            }
        }

        /// <summary>
        /// Returns one range per DataValidation that carries sqref, in document order; a sheet
        /// without DataValidations gives an empty list.
        /// </summary>
        public List<IExcelRange> GetDataValidationSqref()
        {
            var dataValidations = ooxmlObject.Elements<DataValidations>().FirstOrDefault();
            List<IExcelRange> excelRangeList = new List<IExcelRange>();
            if (dataValidations != null)
            {
                foreach (DataValidation item in dataValidations)
                {
                    var sqref = item.GetAttribute("sqref", string.Empty).Value;

                    if (sqref != null)
                    {
                        IExcelRange excelRange = new ExcelRange(new ExcelRangeOoxmlHolder(sqref, ooxmlObject));
                        excelRangeList.Add(excelRange);
                    }
                }
            }

            return excelRangeList;
        }

        /// <summary>
        /// Writes range[i].Address into the sqref of the i-th DataValidation in document order;
        /// range must have at least as many entries as there are validations, and it lines up with
        /// the list from GetDataValidationSqref only when every validation has sqref.
        /// </summary>
        public void SetDataValidationSqref(List<IExcelRange> range)
        {
            int i = 0;

            var dataValidations = ooxmlObject.Elements<DataValidations>().FirstOrDefault();
            if (dataValidations != null)
            {
                foreach (DataValidation item in dataValidations)
                {
                    item.SetAttribute(new OpenXmlAttribute("sqref", string.Empty, range[i].Address));
                    i++;
                }
            }
        }
    }
}
