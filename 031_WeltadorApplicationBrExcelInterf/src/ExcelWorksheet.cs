/*
 * Wraps a single Excel interop worksheet behind IExcelWorksheet so that callers work with
 * interface types and interface enums instead of the interop API. Most members forward to the
 * wrapped worksheet, put the result in a fresh wrapper on each access, and rethrow any
 * COMException as ExcelException. Beyond plain forwarding, the class keeps sheet-level protection
 * data in named custom properties. It merges lists of address strings into one range in batches
 * sized to fit Application.Union. It also rewrites chart series through a report chart manager and
 * scans the design grid for merged areas. The only state is the wrapped worksheet, so every
 * operation acts directly on the live workbook.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Expansion;
using VSTO = Microsoft.Office.Interop.Excel;
using Weltador.Application.Br.Util.Common;
using Weltador.Application.Br.ExcelInterface.BRBusinessLogic;
using Weltador.Application.Br.ExcelInterface.Structs;
using Weltador.Application.Br.ExcelInterface.Vsto.Enumerations;
using Microsoft.Office.Core;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    /// <summary>
    /// Each instance holds one interop worksheet. Several members read another wrapper's
    /// ContextObject, so the wrappers passed in are expected to hold interop worksheets.
    /// </summary>
    public class ExcelWorksheet : IExcelWorksheet
    {
        /// <summary>
        /// The wrapped interop worksheet, set once in the constructor. Every member reads or
        /// changes the workbook through this object, and ContextObject hands out this same
        /// reference.
        /// </summary>
        private VSTO.Worksheet vstoObject;

        /// <summary>
        /// Stores the given interop worksheet as it is. Only the reference is assigned, and no
        /// Excel call is made during construction.
        /// </summary>
        public ExcelWorksheet(VSTO.Worksheet vstoWorksheet)
        {
            try
            {
                vstoObject = vstoWorksheet;
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        #region Interface Members

        /// <summary>
        /// Returns the raw interop worksheet. Exist, Copy, Move and GetOutputRange use this value
        /// to pass sheets back into interop calls.
        /// </summary>
        public object ContextObject
        {
            get
            {
                try
                {
                    return vstoObject;
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        /// <summary>
        /// Each read wraps the worksheet's current UsedRange in a new ExcelRange. The result
        /// therefore reflects any cells added or cleared since the last read.
        /// </summary>
        public IExcelRange UsedRange
        {
            get
            {
                try
                {
                    return new ExcelRange(vstoObject.UsedRange);
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        public IExcelShapes Shapes
        {
            get
            {
                try
                {
                    return new ExcelShapes(vstoObject.Shapes);
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        /// <summary>
        /// Reports whether cell contents are protected, read straight from the interop worksheet on
        /// every access.
        /// </summary>
        public Boolean ProtectContents
        {
            get
            {
                try
                {
                    return vstoObject.ProtectContents;
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        public Boolean ProtectDrawingObjects
        {
            get
            {
                try
                {
                    return vstoObject.ProtectDrawingObjects;
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        public Boolean ProtectScenarios
        {
            get
            {
                try
                {
                    return vstoObject.ProtectScenarios;
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        /// <summary>
        /// Converts between the interop XlEnableSelection and the interface enum with EnumUtil in
        /// both directions. Callers never see the interop type.
        /// </summary>
        public Weltador.Application.Br.ExcelInterface.Enumerations.XlEnableSelection EnableSelection
        {
            get
            {
                try
                {
                    return EnumUtil.ToInterfaceXlEnableSelection(vstoObject.EnableSelection);
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
            set
            {
                try
                {
                    vstoObject.EnableSelection = EnumUtil.ToVstoXlEnableSelection(value);
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any wrapper in the list holds this wrapper's interop object. It
        /// returns false for an empty list.
        /// </summary>
        public bool Exist(List<IExcelWorksheet> worksheets)
        {
            try
            {
                foreach (IExcelWorksheet iws in worksheets)
                {
                    // Both operands are typed object, so == compares references rather than
                    // content. A match means the other wrapper holds the very same interop
                    // instance that this wrapper holds.
                    if (iws.ContextObject == vstoObject)
                        return true;
                }
                return false;
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        /// <summary>
        /// Writes a red notice into A1, but only when the sheet is fully visible. Hidden and very
        /// hidden sheets are left untouched.
        /// </summary>
        public void PrintDisabledSheetMessage()
        {
            try
            {
                if (vstoObject.Visible == VSTO.XlSheetVisibility.xlSheetVisible)
                {
                    // A single-cell range for A1, used for formatting after the text is written
                    // through Cells[1, 1].
                    VSTO.Range range = vstoObject.Range["A1", "A1"];
                    vstoObject.Cells[1, 1] = "This sheet is disabled for execution";
                    range.Interior.Color = ColorTranslator.ToOle(Color.White);
                    range.Font.Color = ColorTranslator.ToOle(Color.Red);
                    range.Font.Size = 12;
                    // Row 1 and column A are unhidden so that the notice in A1 can actually be
                    // seen.
                    range.EntireColumn.Hidden = false;
                    range.EntireRow.Hidden = false;
                    // Releases the A1 range that was created here, so that Excel does not keep a
                    // reference to it.
                    Marshal.ReleaseComObject(range);
                }
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        /// <summary>
        /// Clears the used range of values and formats, deletes every shape, and removes outline
        /// grouping. Excel events and alerts are switched off for the duration.
        /// </summary>
        public void ClearSheet()
        {
            // Saves the current EnableEvents and DisplayAlerts values before changing them, so the
            // finally block can put back exactly what the caller had. Each this.Application read
            // builds a new ExcelApplication wrapper over the same Excel application.
            bool oldEnable = this.Application.EnableEvents;
            bool oldDisplayAlerts = this.Application.DisplayAlerts;

            try
            {
                // With alerts off, Excel does not stop to show prompts during the clear. With
                // events off, event handlers do not run for these changes.
                this.Application.DisplayAlerts = false;
                this.Application.EnableEvents = false;

                VSTO.Range usedRange = vstoObject.UsedRange;
                
                // The used range is captured once, before the clear. ClearOutline later works on
                // that same captured range rather than on a recomputed one.
                usedRange.Clear();

                // Shapes are not part of the used range, so they are deleted separately with
                // ClearShapes.
                ClearShapes();
                usedRange.ClearOutline();
            }
            finally
            {
                // Runs even if a clear step throws, so the application is never left with events
                // or alerts off because of this method.
                this.Application.EnableEvents = oldEnable;
                this.Application.DisplayAlerts = oldDisplayAlerts;
            }
        }



        /// <summary>
        /// The result type depends on what PivotTables() returns. A single PivotTable object is
        /// wrapped as ExcelPivotTable and a PivotTables collection as ExcelPivotTables. Any other
        /// result yields null.
        /// </summary>
        public object PivotTables
        {
            get
            {
                try
                {
                    // PivotTables() is called once here to test the result's type, and then again
                    // inside the branch that wraps the result.
                    object pObject = vstoObject.PivotTables();
                    if (pObject is VSTO.PivotTable) // for single pivot tables
                        return new ExcelPivotTable(vstoObject.PivotTables());
                    else if (pObject is VSTO.PivotTables) // for 0 or multiple pivot tables
                        return new ExcelPivotTables(vstoObject.PivotTables());
                    else // if it neither a pivot table nor pivot tables
                        return null;
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        /// <summary>
        /// Turns on contents protection (the third argument is true). It passes back the sheet's
        /// own current drawing, scenario, user-interface-only and Allow* settings, so protecting
        /// with this method keeps those options as they already are.
        /// </summary>
        public void Protect(object epass)
        {
            VSTO.Worksheet vstows = vstoObject;
            // A null password becomes Type.Missing, so Excel treats the password as not supplied
            // instead of receiving a null value.
            if (epass == null)
                epass = Type.Missing;

            // The arguments follow Worksheet.Protect's positional order: Password, DrawingObjects,
            // Contents, Scenarios, UserInterfaceOnly, then the Allow* flags. Reordering them would
            // apply the settings to the wrong options.
            vstows.Protect(epass, vstows.ProtectDrawingObjects, true, vstows.ProtectScenarios, vstows.ProtectionMode,
                                vstows.Protection.AllowFormattingCells, vstows.Protection.AllowFormattingColumns, vstows.Protection.AllowFormattingRows,
                                vstows.Protection.AllowInsertingColumns, vstows.Protection.AllowInsertingRows, vstows.Protection.AllowInsertingHyperlinks,
                                vstows.Protection.AllowDeletingColumns, vstows.Protection.AllowDeletingRows,
                                vstows.Protection.AllowSorting, vstows.Protection.AllowFiltering, vstows.Protection.AllowUsingPivotTables);

        }

        /// <summary>
        /// Passes epass straight to Worksheet.Unprotect. Unlike Protect, a null password is not
        /// converted to Type.Missing here.
        /// </summary>
        public void Unprotect(object epass)
        {
            try
            {
                vstoObject.Unprotect(epass);
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }
        
        /// <summary>
        /// Adds a named string custom property to the worksheet. FindCustomProperty and the
        /// password and protection members read properties of this kind back by name.
        /// </summary>
        public void AddCustomProperty(string propertyName, string value)
        {
            try
            {
                vstoObject.CustomProperties.Add(propertyName, value);
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        /// <summary>
        /// The protection metadata lives in the sheet's custom properties: ifsbametadata1 holds the
        /// encrypted password, ifsbametadata2 marks the sheet as protected by the add-in.
        /// </summary>
        private VSTO.CustomProperty FindCustomProperty(string propertyName)
        {
            // Scans the sheet's custom properties in order and returns the first one whose name
            // equals propertyName under string ==, which is ordinal and case-sensitive. It returns
            // null when nothing matches.
            foreach (VSTO.CustomProperty property in vstoObject.CustomProperties)
            {
                if (property.Name == propertyName)
                    return property;
            }
            return null;
        }

        /// <summary>
        /// Deletes the first custom property with the given name. It returns false when no property
        /// of that name exists, so the caller can tell whether anything was removed.
        /// </summary>
        private bool RemoveCustomProperty(string propertyName)
        {
            try
            {
                VSTO.CustomProperty property = FindCustomProperty(propertyName);
                if (property == null)
                    return false;
                property.Delete();
                return true;
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        /// <summary>
        /// Returns the value of the ifsbametadata1 property as a string. It returns null when the
        /// property is missing and also when its value is not a string.
        /// </summary>
        public string GetEncryptedPassword()
        {
            VSTO.CustomProperty property = FindCustomProperty("ifsbametadata1");
            return property != null ? property.Value as string : null;
        }

        /// <summary>
        /// The sheet counts as protected by this mechanism whenever the ifsbametadata2 property
        /// exists, whatever its value.
        /// </summary>
        public bool IsProtectionSet()
        {
            return FindCustomProperty("ifsbametadata2") != null;
        }

        /// <summary>
        /// Returns true only if an ifsbametadata1 property was found and deleted.
        /// </summary>
        public bool RemovePassword()
        {
            return RemoveCustomProperty("ifsbametadata1");
        }

        /// <summary>
        /// Returns true only if an ifsbametadata2 property was found and deleted.
        /// </summary>
        public bool RemoveProtection()
        {
            return RemoveCustomProperty("ifsbametadata2");
        }

        /// <summary>
        /// Copies this sheet in front of the given sheet and, when a name is supplied, renames the
        /// copy.
        /// </summary>
        public void Copy(IExcelWorksheet sheet, string newName)
        {
            try
            {
                // The interop object of the target wrapper is passed as Copy's Before argument.
                vstoObject.Copy(sheet.ContextObject);
                // The copy is placed directly before the given sheet.
                if (!string.IsNullOrEmpty(newName))
                    ((VSTO.Worksheet)((VSTO.Worksheet)sheet.ContextObject).Previous).Name = newName;
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        /// <summary>
        /// Protects this sheet with the protection options read from another sheet, while leaving
        /// cell contents unlocked (the Contents argument is false).
        /// </summary>
        public void Protect(object epass, IExcelWorksheet sourceSheet)
        {
            try
            {
                // sourceSheet must be an ExcelWorksheet, because its private interop object is
                // read directly instead of going through ContextObject.
                VSTO.Worksheet sourceworksheet = (sourceSheet as ExcelWorksheet).vstoObject;

                if (epass == null)
                    epass = Type.Missing;
                // The argument order matches Worksheet.Protect. Every flag after Contents is taken
                // from the source sheet, which mirrors its drawing, scenario, user-interface-only
                // and Allow* settings onto this sheet.
                vstoObject.Protect(epass, sourceworksheet.ProtectDrawingObjects, false, sourceworksheet.ProtectScenarios, sourceworksheet.ProtectionMode,
                                sourceworksheet.Protection.AllowFormattingCells, sourceworksheet.Protection.AllowFormattingColumns, sourceworksheet.Protection.AllowFormattingRows,
                                sourceworksheet.Protection.AllowInsertingColumns, sourceworksheet.Protection.AllowInsertingRows, sourceworksheet.Protection.AllowInsertingHyperlinks,
                                sourceworksheet.Protection.AllowDeletingColumns, sourceworksheet.Protection.AllowDeletingRows,
                                sourceworksheet.Protection.AllowSorting, sourceworksheet.Protection.AllowFiltering, sourceworksheet.Protection.AllowUsingPivotTables);
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        public void Select()
        {
            try
            {
                vstoObject.Select();
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        public IExcelRange Rows
        {
            get
            {
                try
                {
		            return new ExcelRange(vstoObject.Rows);
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        public IExcelRange Columns
        {
            get
            {
                try
                {
                    return new ExcelRange(vstoObject.Columns);
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        /// <summary>
        /// Reads and writes the tab name. If Excel refuses a new name, the COMException surfaces as
        /// ExcelException.
        /// </summary>
        public string Name
        {
            get
            {
                try
                {
                    return vstoObject.Name;
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
            set
            {
                try
                {
                    vstoObject.Name = value;
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }
        
        /// <summary>
        /// Index is the sheet's one-based position among the workbook's sheets, cast to UInt32. The
        /// value therefore changes when sheets are moved, inserted or deleted before this one.
        /// </summary>
        public UInt32 SheetId
        {
            get { return (UInt32)vstoObject.Index; }
        }

        /// <summary>
        /// Each read wraps the worksheet's Application in a new ExcelApplication, so repeated reads
        /// give different wrapper objects over the same Excel application.
        /// </summary>
        public IExcelApplication Application
        {
            get
            {
                try
                {
                    return new ExcelApplication(vstoObject.Application);
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        /// <summary>
        /// Wraps the sheet's full Cells collection, which covers every cell on the sheet rather
        /// than only the used area.
        /// </summary>
        public IExcelRange Cells()
        {
            try
            {
                return new ExcelRange(vstoObject.Cells);
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        /// <summary>
        /// Chooses the Before/After form of Worksheet.Move from which targets are present and have
        /// a non-null ContextObject. A missing side is passed as Type.Missing.
        /// </summary>
        public void Move(IExcelWorksheet before, IExcelWorksheet after)
        {
            try
            {
                // When both targets are present, both are handed to Excel. The next two branches
                // handle an absent before target and an absent after target.
                if (before != null && before.ContextObject != null && after != null && after.ContextObject != null)
                    vstoObject.Move(before.ContextObject, after.ContextObject);
                else if (before == null || before.ContextObject == null)
                    vstoObject.Move(Type.Missing, after.ContextObject);
                else if (after == null || after.ContextObject == null)
                    vstoObject.Move(before.ContextObject, Type.Missing);
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        public IExcelNames Names
        {
            get
            {
                try
                {
                    return new ExcelNames(vstoObject.Names);
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        public IExcelPictures Pictures
        {
            get
            {
                try
                {
                    return new ExcelPictures(vstoObject.Pictures());
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        public IExcelChartObjects ChartObjects
        {
            get
            {
                try
                {
                    return new ExcelChartObjects(vstoObject.ChartObjects());
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }
        public IExcelTab Tab
        {
            get
            {
                try
                {
                    return new ExcelTab(vstoObject.Tab);
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
            // Only reading is supported. Assigning Tab throws NotSupportedException.
            set
            {
                throw new NotSupportedException();
            }
        }


        /// <summary>
        /// Builds the rectangle spanned by two cells, located by the Row and Column of each
        /// argument. For example, arguments at row 2, column 3 and row 5, column 4 give C2:D5.
        /// </summary>
        public IExcelRange GetRange(IExcelRange cell1, IExcelRange cell2)
        {
            try
            {
                return new ExcelRange(vstoObject.Range[vstoObject.Cells[cell1.Row, cell1.Column], vstoObject.Cells[cell2.Row, cell2.Column]]);
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        /// <summary>
        /// Returns the single cell at one-based row r1 and column c1, so (1, 1) is A1.
        /// </summary>
        public IExcelRange GetRange(int r1, int c1)
        {
            try
            {
                return new ExcelRange(vstoObject.Cells[r1, c1]);
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        /// <summary>
        /// Resolves an A1-style address or a defined name through Worksheet.Range. Excel rejects
        /// text it cannot resolve, and that error surfaces as ExcelException.
        /// </summary>
        public IExcelRange GetRange(string text)
        {
            try
            {
                return new ExcelRange(vstoObject.Range[text]);
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        /// <summary>
        /// Returns the cell's Formula, which is the formula text or the constant value shown in the
        /// cell. It returns null when the indexed item is not a Range.
        /// </summary>
        public object GetFormula(int rowIndex, int colIndex)
        {
            try
            {
                VSTO.Range rng = vstoObject.Cells[rowIndex, colIndex] as VSTO.Range;
                if (rng == null)
                {
                    return null;
                }
                return rng.Formula;
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }
        
        public void DeletePivotTableByName(string pivotName)
        {
        }

        public void DeleteSlicersByPivotTable(string pivotTableName)
        {
        }

        /// <summary>
        /// One-based row and column indexes. The result wraps only that one cell.
        /// </summary>
        public IExcelRange Cells(int rowIndex, int colIndex)
        {
            try
            {
                return new ExcelRange(vstoObject.Cells[rowIndex, colIndex]);
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }
        
        /// <summary>
        /// Maps sheet visibility between the interface enum and the interop enum with EnumUtil,
        /// covering visible, hidden and very hidden.
        /// </summary>
        public Weltador.Application.Br.ExcelInterface.Enumerations.XlSheetVisibility Visible
        {
            get
            {
                try
                {
                    return EnumUtil.ToInterfaceXlSheetVisibility(vstoObject.Visible);
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
            set
            {
                try
                {
                    vstoObject.Visible = EnumUtil.ToVstoXlSheetVisibility(value);
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        public void Activate()
        {
            try
            {
                vstoObject.Activate();
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        /// <summary>
        /// Hands the wrapped object to ExcelUtilVsto.ReleaseComObject and returns that call's
        /// result.
        /// </summary>
        public int ReleaseComObject()
        {
            try
            {
                return ExcelUtilVsto.ReleaseComObject(vstoObject);
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        public Boolean IsComObject()
        {
            try
            {
                return ExcelUtilVsto.IsComObject(vstoObject);
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }
        #endregion

        #region Public Methods

        public void ExpandRowGroupings()
        {
            // Shows row outline levels up to 8, the deepest outline level Excel allows, so every
            // grouped row becomes visible.
            vstoObject.Outline.ShowLevels(8);
        }

        /// <summary>
        /// Collapses row groupings by calling ShowLevels for levels 8 down to 1. The last call that
        /// Excel accepts decides the visible level.
        /// </summary>
        public void CollapseRowGroupings()
        {
            //Have done for loop instead of setting 8 is to collapse according to the number of levels existing. 
                for (int i = 8; i > 0; i--)
                {
                    try
                    {
                        // For levels Excel rejects, the failure is swallowed and the loop moves on
                        // to the next lower level. When level 1 succeeds, only the top outline
                        // level stays shown.
                        vstoObject.Outline.ShowLevels(i);
                    }
                    catch
                    {

                        continue;
                    }
                }            
                   
        }

        /// <summary>
        /// For each ordinary (non-pivot) chart on the sheet, hands every series to the chart
        /// manager together with an extended formula. It then removes the series the manager
        /// rejects and appends the new series the manager collects.
        /// </summary>
        public void ReportExpansionSetChartEquations(IBRReportChartManager reportChartManager)
        {
            try
            {
                // When the sheet's ChartObjects() result is not a ChartObjects collection, the
                // method returns without changing anything.
                VSTO.ChartObjects charts = vstoObject.ChartObjects() as VSTO.ChartObjects;
                if (charts == null)
                {
                    return;
                }
                foreach (VSTO.ChartObject chartObject in charts)
                {
                    // Charts with a PivotLayout are pivot charts and are skipped. Only charts
                    // whose series come straight from ranges are rewritten.
                    if (chartObject != null && chartObject.Chart != null && chartObject.Chart.PivotLayout == null)
                    {
                        VSTO.SeriesCollection seriesCollection = chartObject.Chart.SeriesCollection() as VSTO.SeriesCollection;
                        if (seriesCollection != null)
                        {
                            // The formulas are built in a first pass, before any series is
                            // changed, so that every entry reflects the chart as it was on entry.
                            List<string> seriesFormula = new List<string>(seriesCollection.Count);
                            foreach (VSTO.Series ser in seriesCollection)
                            {
                                // Removes the closing parenthesis of the SERIES formula and
                                // appends a comma, the string form of the series' ChartType and a
                                // new closing parenthesis. A formula f(a,b,c,1) therefore becomes
                                // f(a,b,c,1,T), where T is that chart type text.
                                string chartSeriesFormula = ser.Formula.Remove(ser.Formula.Length - 1);
                                chartSeriesFormula = chartSeriesFormula + "," + ser.ChartType + ")";
                                seriesFormula.Add(chartSeriesFormula);
                            }
                            // i ties each series in the second pass to its formula from the first
                            // pass by position. It also supplies the series' one-based index as i
                            // + 1.
                            int i = 0;
                            Dictionary<ChartSeries, IExcelSeries> addingChartSeries = new Dictionary<ChartSeries, IExcelSeries>();
                            List<int> deletingChartIndexList = new List<int>();
                            foreach (VSTO.Series series in seriesCollection)
                            {
                                try
                                {
                                    // UpdateChartSeries may add entries to addingChartSeries
                                    // through the ref argument. A false result marks the series
                                    // for removal.
                                    if (!reportChartManager.UpdateChartSeries(seriesFormula[i], new ExcelSeries(series), this, ref addingChartSeries))
                                    {
                                        // Stores the one-based SeriesCollection index, because
                                        // SeriesCollection(k) in the delete loop is indexed from
                                        // 1.
                                        deletingChartIndexList.Add(i + 1);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure on one series is reported without stopping the
                                    // loop, so the remaining series of the chart are still
                                    // processed.
                                    ErrorManager.Report(string.Format(Translations.Instance.MSGCHARTSERIESFAIL, chartObject.Name, series.Formula), ex, false);
                                }
                                // Incremented outside the try, so i stays aligned with
                                // seriesFormula even when a series throws.
                                i++;
                            }

                            // Deletions and additions are applied only when at least one new
                            // series has been collected. Rejected series are left in place
                            // otherwise.
                            if (addingChartSeries != null && addingChartSeries.Count > 0)
                            {
                                try
                                {
                                    //Remove Deleting chart series
                                    if (deletingChartIndexList != null && deletingChartIndexList.Count > 0)
                                    {
                                        // Walks from the highest index down, so deleting series k
                                        // does not shift the indexes of lower series still waiting
                                        // to be checked.
                                        for (int k = seriesCollection.Count; k > 0; k--)
                                        {
                                            if (deletingChartIndexList.Contains(k))
                                            {
                                                chartObject.Chart.SeriesCollection(k).Delete();
                                            }
                                        }
                                    }

                                    // Add new series
                                    foreach (ChartSeries cs in addingChartSeries.Keys)
                                    {
                                        // Each collected ChartSeries becomes a new series in the
                                        // same collection, with its chart type converted through
                                        // EnumUtil.
                                        VSTO.Series newSeries = seriesCollection.NewSeries();
                                        newSeries.ChartType = EnumUtil.ToVstoXlChartType(cs.ChartType);
                                        // The new series gets its formula from the ChartSeries'
                                        // ToString result.
                                        newSeries.Formula = cs.ToString();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure here is reported once for the whole chart, and the
                                    // loop moves on to the next chart object.
                                    ErrorManager.Report("Error creating new chart series.", ex, false);
                                }
                            }
                        }
                    }


                }
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        /// <summary>
        /// Passes both arguments straight to Worksheet.Range. Each can be an address string or an
        /// interop Range, and the second may be Type.Missing.
        /// </summary>
        public IExcelRange GetRange(object cell1, object cell2)
        {
            try
            {
                return new ExcelRange(vstoObject.Range[cell1, cell2]);
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }

        /// <summary>
        /// Merges the address strings in rangeList into one range on brReportSheet. It returns null
        /// for an empty list.
        /// </summary>
        public IExcelRange GetOutputRange(IExcelWorksheet brReportSheet, List<string> rangeList)
        {
            VSTO.Worksheet reportSheet = brReportSheet.ContextObject as VSTO.Worksheet;
            if (rangeList.Count == 0)
                return null;
            VSTO.Range range = null;
            VSTO.Application app = reportSheet.Application;

            // A single address is passed through Union with itself. The result is a Union-built
            // range just like the multi-address path produces.
            if (rangeList.Count == 1)
            {
                range = reportSheet.Range[rangeList[0]];
                range = app.Union(range, range);
                // The application reference is released on this early-return path as well, because
                // the shared release at the end is not reached from here.
                Marshal.ReleaseComObject(app);
                app = null;
                return new ExcelRange(range);
            }

            // Application.Union accepts at most 30 ranges, so the addresses are taken 29 at a
            // time, which leaves one slot for the union built so far. For 31 addresses the groups
            // are 29 and 2: the first union joins 29 ranges, and the second joins 2 new ranges
            // plus the previous union, 3 in total.
            foreach (List<string> strShortList in rangeList.InSetsOf(29))
            {
                // Resolves each address in the group to an interop Range on the report sheet.
                List<VSTO.Range> rgs = GetExcelRanges(reportSheet, strShortList);

                // Adds the union from the previous groups as the last argument, which carries it
                // forward into the new union.
                if (range != null)
                    rgs.Add(range);

                // itemsCount is fixed before the switch, so the release loop below frees exactly
                // the ranges passed to Union, including the previous union.
                int itemsCount = rgs.Count;

                // Union has no array form, so each count from 2 to 30 has its own call with that
                // many arguments. The 29-address groups plus one carried union keep the count
                // within that span.
                switch (itemsCount)
                {
                    case 2:
                        range = app.Union(rgs[0],
                            rgs[1]);
                        break;
                    case 3:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2]);
                        break;
                    case 4:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3]);
                        break;
                    case 5:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4]);
                        break;
                    case 6:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5]);
                        break;
                    case 7:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6]);
                        break;
                    case 8:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7]);
                        break;
                    case 9:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8]);
                        break;
                    case 10:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9]);
                        break;
                    case 11:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10]);
                        break;
                    case 12:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11]);
                        break;
                    case 13:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12]);
                        break;
                    case 14:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13]);
                        break;
                    case 15:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14]);
                        break;
                    case 16:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15]);
                        break;
                    case 17:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16]);
                        break;
                    case 18:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16],
                            rgs[17]);
                        break;
                    case 19:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16],
                            rgs[17],
                            rgs[18]);
                        break;
                    case 20:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16],
                            rgs[17],
                            rgs[18],
                            rgs[19]);
                        break;
                    case 21:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16],
                            rgs[17],
                            rgs[18],
                            rgs[19],
                            rgs[20]);
                        break;
                    case 22:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16],
                            rgs[17],
                            rgs[18],
                            rgs[19],
                            rgs[20],
                            rgs[21]);
                        break;
                    case 23:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16],
                            rgs[17],
                            rgs[18],
                            rgs[19],
                            rgs[20],
                            rgs[21],
                            rgs[22]);
                        break;
                    case 24:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16],
                            rgs[17],
                            rgs[18],
                            rgs[19],
                            rgs[20],
                            rgs[21],
                            rgs[22],
                            rgs[23]);
                        break;
                    case 25:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16],
                            rgs[17],
                            rgs[18],
                            rgs[19],
                            rgs[20],
                            rgs[21],
                            rgs[22],
                            rgs[23],
                            rgs[24]);
                        break;
                    case 26:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16],
                            rgs[17],
                            rgs[18],
                            rgs[19],
                            rgs[20],
                            rgs[21],
                            rgs[22],
                            rgs[23],
                            rgs[24],
                            rgs[25]);
                        break;
                    case 27:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16],
                            rgs[17],
                            rgs[18],
                            rgs[19],
                            rgs[20],
                            rgs[21],
                            rgs[22],
                            rgs[23],
                            rgs[24],
                            rgs[25],
                            rgs[26]);
                        break;
                    case 28:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16],
                            rgs[17],
                            rgs[18],
                            rgs[19],
                            rgs[20],
                            rgs[21],
                            rgs[22],
                            rgs[23],
                            rgs[24],
                            rgs[25],
                            rgs[26],
                            rgs[27]);
                        break;
                    case 29:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16],
                            rgs[17],
                            rgs[18],
                            rgs[19],
                            rgs[20],
                            rgs[21],
                            rgs[22],
                            rgs[23],
                            rgs[24],
                            rgs[25],
                            rgs[26],
                            rgs[27],
                            rgs[28]);
                        break;
                    case 30:
                        range = app.Union(rgs[0],
                            rgs[1],
                            rgs[2],
                            rgs[3],
                            rgs[4],
                            rgs[5],
                            rgs[6],
                            rgs[7],
                            rgs[8],
                            rgs[9],
                            rgs[10],
                            rgs[11],
                            rgs[12],
                            rgs[13],
                            rgs[14],
                            rgs[15],
                            rgs[16],
                            rgs[17],
                            rgs[18],
                            rgs[19],
                            rgs[20],
                            rgs[21],
                            rgs[22],
                            rgs[23],
                            rgs[24],
                            rgs[25],
                            rgs[26],
                            rgs[27],
                            rgs[28],
                            rgs[29]);
                        break;
                    // Any count without a case leaves range unchanged for this group.
                    default:
                        break;
                }

                // Release the COM objects that were used to create the Unioned range.
                for (int i = 0; i < itemsCount; i++)
                {
                    // After the union call, range points to the new union object. Releasing the
                    // inputs, and with them the previous union, frees intermediates that are no
                    // longer needed.
                    Marshal.ReleaseComObject(rgs[i]);
                    rgs[i] = null;
                }
                rgs = null;
            }
            // The application object read from the report sheet is released once all groups have
            // been merged.
            Marshal.ReleaseComObject(app);
            app = null;
            return new ExcelRange(range);
        }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Deletes every defined name in the sheet's Names collection first, and then deletes the
        /// sheet itself.
        /// </summary>
        public void Delete()
        {
            try
            {
                //Delete all the defined names in the worksheet
                foreach (VSTO.Name name in vstoObject.Names)
                {
                    // Removes each name one by one while enumerating the interop Names collection.
                    name.Delete();
                }

                // Deleting a sheet through interop may be met by an Excel confirmation prompt
                // unless DisplayAlerts is off. Any COM failure surfaces as ExcelException.
                vstoObject.Delete();
            }
            catch (COMException COMexception)
            {
                throw new ExcelException(COMexception);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Deletes every shape on the sheet. ClearSheet calls it because Clear on the used range
        /// leaves shapes in place.
        /// </summary>
        private void ClearShapes()
        {
            VSTO.Shapes shapeCollection = vstoObject.Shapes;

            // Counts down from the last one-based index, so each deletion leaves the indexes of
            // the shapes still to be deleted unchanged.
            for (int i = shapeCollection.Count; i > 0; i--)
            {
                shapeCollection.Item(i).Delete();
            }
        }

        /// <summary>
        /// Turns each address string into an interop Range on the given sheet, in the same order as
        /// the input. The caller is responsible for releasing these ranges.
        /// </summary>
        private List<VSTO.Range> GetExcelRanges(VSTO.Worksheet reportSheet, List<string> strShortList)
        {
            List<VSTO.Range> rgs = new List<VSTO.Range>();
            foreach (string ns in strShortList)
            {
                rgs.Add(reportSheet.Range[ns]);
            }
            return rgs;
        }

        /// <summary>
        /// Delegates to the source range's Copy, passing false as its second argument.
        /// </summary>
        public void CopyAndPasteFormatCondition(IExcelRange source, IExcelRange destination)
        {
            source.Copy(destination, false);
        }

        #endregion

        #region ITemplateCreationExtension methods:

        public void SetPivotTableRefreshOnLoad()
        {
        }

        /// <summary>
        /// Places outline summary rows above their detail rows, so groupings created later on this
        /// sheet expand downward from the summary row.
        /// </summary>
        public void SetSummaryRowsToAbove()
        {
            vstoObject.Outline.SummaryRow = VSTO.XlSummaryRow.xlSummaryAbove;
        }

        public void CopyPivotCacheParts(IExcelWorksheet newSheet)
        {
        }

        public void CopySlicerCacheParts(IExcelWorksheet newSheet)
        {
        }

        /// <summary>
        /// Not supported for this implementation. It throws NotSupportedException on every call.
        /// </summary>
        public void RemoveChildElement(object element)
        {
            throw new NotSupportedException();
        }

        public IExcelPageSetup PageSetup
        {
            get
            {
                try
                {
                    return new ExcelPageSetup(vstoObject.PageSetup);
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        public IExcelFormatConditions FormatConditions
        {
            get
            {
                try
                {
                    // The conditions are taken from the current used range rather than from the
                    // whole sheet, so formatting rules outside that area are not included.
                    return new ExcelFormatConditions(vstoObject.UsedRange.FormatConditions);
                }
                catch (COMException COMexception)
                {
                    throw new ExcelException(COMexception);
                }
            }
        }

        /// <summary>
        /// Walks the used range cell by cell and returns the first cell whose Value2 matches
        /// styleName under ==. It returns null when no cell matches.
        /// </summary>
        public IExcelRange GetStyledCell(string styleName)
        {
            IExcelRange usedRange = UsedRange;
            IExcelRange styledCell = null;
            // The ExcelRange is enumerated through IEnumerable, yielding one IExcelRange per cell
            // in Excel's enumeration order.
            foreach (IExcelRange cell in (IEnumerable)usedRange)
            {
                if (cell.Value2 == styleName)
                {
                    styledCell = cell;
                    break;
                }
            }
            return styledCell;
        }

        /// <summary>
        /// Widens the design size so that merged areas crossing its edge are fully included. Only
        /// cells inside the original rows and columns are scanned.
        /// </summary>
        public void UpdateDesignForMergedCells(ref int desingRows, ref int designCols)
        {
            // The bounds are copied before the loops, so raising desingRows or designCols inside
            // the loop does not extend the scan to the newly added cells.
            int rowCount = desingRows;
            int columnCount = designCols;

            for (int row = 1; row <= rowCount; row++)
            {
                for (int col = 1; col <= columnCount; col++)
                {
                    VSTO.Range cell = vstoObject.Cells[row, col];
                    if (cell.MergeCells)
                    {
                        // The merge area's corners are converted to zero-based row and column
                        // indexes.
                        CellRef startRef = new CellRef(cell.MergeArea.Row - 1, cell.MergeArea.Column - 1);
                        // The last row is Row + Rows.Count - 2 in zero-based form. For a merge
                        // over B2:D5, Row 2 with 4 rows gives 4, and Column 2 with 3 columns gives
                        // 3.
                        CellRef endRef = new CellRef(cell.MergeArea.Row + cell.MergeArea.Rows.Count - 2, cell.MergeArea.Column + cell.MergeArea.Columns.Count - 2);
                        // endRef.Row + 1 turns the zero-based end back into a one-based row. For
                        // B2:D5 that is 5, so desingRows grows to at least 5 and designCols to at
                        // least 4.
                        if (endRef.Row + 1 > desingRows)
                        {
                            desingRows = endRef.Row + 1;
                        }
                        if (endRef.Col + 1 > designCols)
                        {
                            designCols = endRef.Col + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects the zero-based start and end of every merged area that meets the scanned grid
        /// of desingRows by designCols one-based cells.
        /// </summary>
        public HashSet<CellRange> GetMergedRangeList(int desingRows, int designCols)
        {
            // Every cell of a merged area reports the same MergeArea, so the
            // CellRangeEqualityComparer decides when those repeated ranges count as one entry.
            var mergedCells = new HashSet<CellRange>(new CellRangeEqualityComparer());

            for (int row = 1; row <= desingRows; row++)
            {
                for (int col = 1; col <= designCols; col++)
                {
                    VSTO.Range cell = vstoObject.Cells[row, col];
                    if (cell.MergeCells)
                    {
                        CellRef startRef = new CellRef(cell.MergeArea.Row - 1, cell.MergeArea.Column - 1);
                        // Uses the same zero-based conversion as UpdateDesignForMergedCells. For
                        // B2:D5 the start is (1, 1) and the end is (4, 3).
                        CellRef endRef = new CellRef(cell.MergeArea.Row + cell.MergeArea.Rows.Count - 2, cell.MergeArea.Column + cell.MergeArea.Columns.Count - 2);
                        mergedCells.Add(new CellRange(startRef, endRef));
                    }
                }
            }
            return mergedCells;
        }

        public List<IExcelRange> GetDataValidationSqref()
        {
            return null;
        }

        public void SetDataValidationSqref(List<IExcelRange> range)
        {
        }
        #endregion
    }
}
