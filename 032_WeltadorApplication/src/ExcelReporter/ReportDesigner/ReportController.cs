/*
 * Static helpers on the report controller for an Excel reporting client. SetHelpBase fills the
 * shared help-link fields from a server setting and the install location. ValidateWorkbooks and
 * ReplaceWriteBackData take the same external workbook and sheet-selection table: the first checks
 * that its sheet names match the report, the second copies write-back values from it into the
 * report sheets. The A1-reference parsers share the GetNextChar and RemoveLeading/RemoveTailing
 * helpers. CreateDimension converts server fact-map dimension data into Dimension and
 * DimensionItem objects and registers write-back items on the passed FactMap. Most methods read
 * shared static state such as ExecWb, ReportBook, DesignTemplate and Application.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Vsto;
using Weltador.Application.Br.Util;
using Weltador.Application.ExcelReporter;
using Weltador.Application.ExcelReporter.ServerAccess;
using Microsoft.Office.Interop.Excel;
using Math = System.Math;

using Weltador.Application.Br.Server.BrClientReportDesignHandler;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Rendering;
using System.Diagnostics;
using Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using System.Net.Configuration;
using System.Reflection;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    public partial class ReportController
    {
        #region Help Compatible

        /// <summary>
        /// Sets the help file locations for the given language.
        /// </summary>
        public static bool SetHelpBase(string langCode)
        {
            // The result is true if either the web help links or the local designer guide path was
            // resolved; a failure in the local-path step keeps whatever the web step already set.
            bool success = false;
            try
            {
                // The help server setting is read through the shared ServerAccessor, and the
                // documentation sub-path is appended before any language segment is added.
                string siteDoc = ServerAccessor.Instance.GetElredorSetting(SystemParameterNames.HELPSERVER).Value + "/ifsdoc/documentation/";
                if (string.IsNullOrEmpty(siteDoc) == false)
                {
                    UriBuilder baseUri = new UriBuilder(siteDoc);
                    // When the built URI has no host, the raw concatenated string is used as the
                    // base. Otherwise the base is normalised through baseUri.Uri first.
                    if (baseUri.Host.ToString().ToUpper().Equals(""))
                    {
                        // The langCode becomes a path segment under the documentation base, so
                        // "en" gives a base ending in
                        // "/documentation/en/DocBusinessIntelligence/...".
                        endUserHelpFileName = new UriBuilder(siteDoc + langCode + "/DocBusinessIntelligence/DocBA/EndUserHelpGuide/WELTADORBusRepEndUserHelpGuide.htm").Uri.ToString();
                        aboutHelpLink = new UriBuilder(siteDoc + langCode + "/DocBusinessIntelligence/DocBA/AboutWELTADORBusinessReporter.htm").Uri.ToString();
                    }
                    else
                    {
                        siteDoc = baseUri.Uri.ToString();
                        endUserHelpFileName = new UriBuilder(siteDoc + langCode + "/DocBusinessIntelligence/DocBA/EndUserHelpGuide/WELTADORBusRepEndUserHelpGuide.htm").Uri.ToString();
                        aboutHelpLink = new UriBuilder(siteDoc + langCode + "/DocBusinessIntelligence/DocBA/AboutWELTADORBusinessReporter.htm").Uri.ToString();
                    }
                    success = true;
                }

                // This inner try is separate so that failing to find the local designer PDF never
                // turns a resolved web link into an overall failure.
                try
                {
                    string executablePath;
                    // A ClickOnce install uses the folder of the executing assembly, taken from
                    // its CodeBase URI via LocalPath.
                    if (Weltador.Elredor.Core.ElredorDeploymentUtilities.IsClickOnceDeployed)
                    {
                        executablePath = Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath);
                    }
                    else
                    {
                        // GetDirectoryName returns the parent of the variable's value, so a value
                        // of C:\BA\bin yields C:\BA as the folder for the PDF.
                        executablePath = Path.GetDirectoryName(Environment.GetEnvironmentVariable("WELTADOR_BUSINESS_ANALYTICS_HOME"));
                    }

                    designerHelpFileName = Path.Combine(executablePath, "WELTADORBusinessReporter-DesignersGuide.PDF");
                    success = true;
                }
                catch (Exception)
                {
                    // no need to Report no help file, because help link need not to be there, since server is not always online.
                    success = success;
                }
                return success;
            }
            catch (Exception ex)
            {
                // Any failure in the outer part, including reading the server setting, is reported
                // through ErrorManager and the method returns false.
                Weltador.Application.Br.Core.ErrorHandling.ErrorManager.Report(ex.InnerException);
                return false;
            }
        }

        /// <summary>
        /// returns the value of XlrEnabledSourceType enum from the translated source type
        /// </summary>
        public static String GetEnumUsedSourceType(String translatedSourceType)
        {
            // The input must be the translated label shown to the user; it is compared exactly
            // against each resource string, and a null input throws here.
            if (translatedSourceType.Equals(Properties.Resources.MSGSOURCETYPEONLINE))
            {
                return XlrEnabledSourceType.OnLine.ToString();
            }
            else if (translatedSourceType.Equals(Properties.Resources.MSGSOURCETYPEDATAMART))
            {
                return XlrEnabledSourceType.DataMart.ToString();
            }
            else if (translatedSourceType.Equals(Properties.Resources.MSGSOURCETYPEDEFAULT))
            {
                return XlrEnabledSourceType.NotDefined.ToString();
            }
            // A label that matches none of the three resource strings yields null, not an enum
            // name.
            return null;
        }

        #endregion //Help Compatible

        /// <summary>
        /// Method to log for BA client debugginng
        /// </summary>
        public static void WriteToBacliLog(string message)
        {
            // Both names are built from the current template's result key and report id joined by
            // "^"; only source carries the extra suffix.
            String source = DesignTemplate.ResultKey + "^" + DesignTemplate.ReportId + "^" + baClientLogSuffix;
            String logName = DesignTemplate.ResultKey + "^" + DesignTemplate.ReportId;
            if (!EventLog.Exists(source) && !EventLog.SourceExists(logName))
            {
                // CreateEventSource takes (source, logName), so here the variable logName becomes
                // the event source and the variable source becomes the log name. This matches
                // WriteEntry below, which is given logName as its source.
                EventLog.CreateEventSource(logName, source);
            }
            // Every message is written with the Error entry type, whatever its content.
            EventLog.WriteEntry(logName, message, EventLogEntryType.Error);
        }

        #region WriteBack
        /// <summary>
        /// Returns true when every relevant sheet of the external workbook has a same-named, not
        /// very-hidden sheet in the executed report workbook ExecWb. The comparison is by name
        /// only.
        /// </summary>
        public static bool ValidateWorkbooks(Microsoft.Office.Interop.Excel.Workbook externalBook, Boolean sheetSelection, Hashtable selectedSheets)
        {
            ArrayList reportSheetNames = new ArrayList();
            ArrayList importedSheetNames = new ArrayList();

            foreach (Microsoft.Office.Interop.Excel.Worksheet worksheet in ReportController.ExecWb.Worksheets)
            {
                if (worksheet.Visible != XlSheetVisibility.xlSheetVeryHidden)
                {
                    reportSheetNames.Add(worksheet.Name);
                }
            }

            // Without sheet selection, every not very-hidden sheet of the external book must exist
            // in the report. For example, an extra sheet "Notes" in the import makes the result
            // false.
            if (sheetSelection == false)
            {
                foreach (Microsoft.Office.Interop.Excel.Worksheet worksheet in externalBook.Worksheets)
                {
                    if (worksheet.Visible != XlSheetVisibility.xlSheetVeryHidden)
                    {
                        importedSheetNames.Add(worksheet.Name);
                    }
                }
                foreach (string si in importedSheetNames)
                {
                    if (reportSheetNames.Contains(si) == false)
                        return false;
                }
            }
            else
            {
                // With sheet selection, only entries whose value is true are checked, and their
                // keys must be sheet names in the report. Unchecked entries are ignored even if
                // the report lacks them.
                foreach (DictionaryEntry si in selectedSheets)
                {
                    if ((bool)si.Value && reportSheetNames.Contains(si.Key) == false)
                        return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Copies write-back values from an external workbook into the matching report sheets. Each
        /// row and column section pair of each write-back group is passed to the group's
        /// ReplaceWritebackData, and the result is printed back into the report sheet. The external
        /// workbook is always closed without saving, and the user is told whether anything was
        /// copied.
        /// </summary>
        public static void ReplaceWriteBackData(Microsoft.Office.Interop.Excel.Workbook externalWorkBook, Boolean multipleSheetSelection, Hashtable selectedSheets, Boolean isCopyWritebackCellsOnly)
        {
            VirtualSheet serverSheet = null;
            VirtualSheet clientSheet = null;
            IWriteBackDataSet serverWBDataSet;

            // The previous cursor is kept so that the finally block can restore it after the wait
            // cursor, whether the import succeeds or throws.
            Microsoft.Office.Interop.Excel.XlMousePointer oldPointer = ReportController.Application.Cursor;
            bool dataCopied = false;

            ReportController.Application.Cursor = Microsoft.Office.Interop.Excel.XlMousePointer.xlWait;
            try
            {
                foreach (Microsoft.Office.Interop.Excel.Worksheet copySheet in externalWorkBook.Worksheets)
                {
                    // Only fully visible sheets are imported here, so hidden and very-hidden
                    // sheets of the external book are skipped.
                    if (copySheet.Visible == XlSheetVisibility.xlSheetVisible)
                    {
                        // The target report sheet is looked up by the external sheet's name. An
                        // external sheet with no counterpart yields null and is skipped.
                        Microsoft.Office.Interop.Excel.Worksheet pasteSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(copySheet.Name).ContextObject as Microsoft.Office.Interop.Excel.Worksheet;

                        if (pasteSheet != null)
                        {
                            IReportSheet reportSheet = ReportBook.GetReportSheet(pasteSheet.Name);
                            // In selection mode, the sheet's SheetName must be a key in
                            // selectedSheets whose value is true for the sheet to be processed.
                            if (multipleSheetSelection == false ||
                                (multipleSheetSelection == true && (bool)selectedSheets[reportSheet.SheetName]))
                            {
                                // The server-side virtual sheet is bounded by the report sheet's
                                // row and column extent after execution. The client-side one is
                                // built from the external sheet with -1 for both bounds.
                                serverSheet = new VirtualSheet(new ExcelWorksheet(pasteSheet), false, reportSheet.MaxRowsAfterExecution, reportSheet.MaxColsAfterExecution, true);
                                clientSheet = new VirtualSheet(new ExcelWorksheet(copySheet), false, -1, -1, true);
                                try
                                {
                                    foreach (IWriteBackGroup writeBackGroup in reportSheet.WriteBackGroups)
                                    {
                                        // Each write-back group gets its own data set, created
                                        // through CoreUtil.CreateObject with the group as
                                        // constructor argument. That data set is reused for every
                                        // section pair of the group.
                                        serverWBDataSet = CoreUtil.CreateObject(typeof(IWriteBackDataSet), new WriteBackDataSetConstructorArgs(writeBackGroup)) as IWriteBackDataSet;
                                        // Every row section is combined with every column section,
                                        // so a group with 2 row sections and 3 column sections
                                        // gets 6 ReplaceWritebackData calls.
                                        foreach (IReportSection serverReportSectionRow in writeBackGroup.ReportSectionsRows)
                                        {
                                            foreach (IReportSection serverReportSectionCol in writeBackGroup.ReportSectionsColumns)
                                            {
                                                writeBackGroup.ReplaceWritebackData(serverWBDataSet, serverSheet, clientSheet, serverReportSectionRow, serverReportSectionCol, isCopyWritebackCellsOnly);
                                                // The flag is set once any section pair has been
                                                // processed; it chooses between the done and
                                                // invalid-import messages.
                                                dataCopied = true;
                                            }
                                        }
                                    }
                                }
                                catch (System.Runtime.InteropServices.COMException)
                                { }
                                // The catch above ends only the remaining groups of this sheet on
                                // a COM error. The server virtual sheet is still printed back from
                                // cell (1,1), so sections already replaced reach Excel.
                                serverSheet.Print(new ExcelWorksheet(pasteSheet), 1, 1, true);
                            }
                        }
                    }
                }
            }
            finally
            {
                ReportController.Application.Cursor = oldPointer;
                // Closing with SaveChanges false means the external workbook is never modified by
                // the import, even when an exception is propagating.
                externalWorkBook.Close(false, false, Type.Missing);
                if (dataCopied)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.MSGIMPORTDONE,
                        ApplicationName,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.MSGINVALIDIMPORT,
                        ApplicationName,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
        }

        #endregion WriteBack

        #region Miscellaneous
        /// <summary>
        /// Consumes and returns the first character of text. An empty string yields (char)0, which
        /// the parsers treat as end of input.
        /// </summary>
        private static char GetNextChar(ref string text)
        {
            if (text.Length > 0)
            {
                char c = text[0];
                text = text.Substring(1);
                return c;
            }
            else
                return (char)0;
        }

        /// <summary>
        /// Reads a column-letter part and a row-number part from the front of range, leaving the
        /// rest in range and the first unconsumed character in ch. For "$B$12": after the leading $
        /// is removed, col becomes 2, the second $ is skipped, row becomes 12 and ch ends as
        /// (char)0.
        /// </summary>
        private static bool ParseCell(ref string range, ref int colIndex, ref int rowIndex, ref char ch)
        {
            RemoveLeading(ref range, "$");
            ch = GetNextChar(ref range);
            if (!char.IsLetter(ch))
                return false;

            colIndex = 0;
            while (Char.IsLetter(ch))
            {
                ch = char.ToUpper(ch);
                // Letters accumulate in base 26 with A as 1, so "AA" gives 1*26+1 = 27 and "AZ"
                // gives 52.
                colIndex = colIndex * 26 + ch - 'A' + 1;
                ch = GetNextChar(ref range);
            }
            // A single $ between letters and digits marks an absolute row and is skipped before
            // the digits are read.
            if (ch == '$')
                ch = GetNextChar(ref range);
            if (!Char.IsNumber(ch))
                return false;

            rowIndex = 0;
            while (Char.IsNumber(ch))
            {
                rowIndex = ch - '0' + rowIndex * 10;
                ch = GetNextChar(ref range);
            }
            return true;
        }


        /// <summary>
        /// Accepts only a complete single-cell reference: parsing must succeed and nothing may
        /// follow the digits. "B12" gives col 2 and row 12; "B12:C3" returns false because ch is
        /// ':' when parsing stops.
        /// </summary>
        public static bool ParseCell(String range, ref int colIndex, ref int rowIndex)
        {
            char ch = (char)0;
            if (ParseCell(ref range, ref colIndex, ref rowIndex, ref ch) && (ch == 0))
                return true;
            return false;
        }


        /// <summary>
        /// Surrounding whitespace and leading $ are stripped first, and an empty remainder returns
        /// false with col set to -1.
        /// </summary>
        public static bool ParseColumnName(string name, ref int col)
        {
            RemoveLeading(ref name, " $\t\r\n");
            RemoveTailing(ref name, " \t\r\n");

            if (name.Length == 0)
            {
                col = -1;
                return false;
            }
            else
            {
                col = 0;
                foreach (char c in name)
                {
                    char cUpper = c;
                    cUpper = char.ToUpper(cUpper);
                    // Characters that are not A to Z after upper-casing are skipped, not rejected.
                    // So "A1B" is read as "AB" and gives 28, and the method still returns true.
                    if ((cUpper >= 'A') && (cUpper <= 'Z'))
                    {
                        col = col * 26 + (cUpper - 'A' + 1);
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Unlike ParseColumnName, any non-digit after trimming rejects the whole text. "12" gives
        /// 12, while "1A" sets row to -1 and returns false.
        /// </summary>
        public static bool ParseRowName(string text, ref int row)
        {
            RemoveLeading(ref text, " $\t\r\n");
            RemoveTailing(ref text, " \t\r\n");

            if (text.Length == 0)
            {
                row = -1;
                return false;
            }
            else
            {
                row = 0;
                foreach (char c in text)
                {
                    if (Char.IsDigit(c))
                    {
                        row = row * 10 + c - '0';
                    }
                    else
                    {
                        row = -1;
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Once the leading column $ is dropped, any $ still present can only mark the row. "$A1"
        /// gives false and "A$1" gives true.
        /// </summary>
        public static bool IsRowAbsolute(String range)
        {
            String cell = range;
            RemoveLeading(ref cell, "$");
            if (cell.Contains("$"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// A reference is column-absolute only when its very first character is $, as in "$A1".
        /// </summary>
        public static bool IsColAbsolute(String range)
        {
            if (range.StartsWith("$"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads a column range such as "A:C", giving start 1 and stop 3. Dollar signs are ignored,
        /// and reading stops at the first comma, so only the first area of "A:B,D:E" is used.
        /// </summary>
        public static void ParseColRange(String range, ref int start, ref int stop)
        {
            bool isStop = false;
            start = 0;
            stop = 0;
            foreach (char ch in range)
            {
                if (ch == ':')
                {
                    isStop = true;
                }
                else if (ch == ',')
                {
                    break;
                }
                else if (ch != '$')
                {
                    if (!isStop)
                    {
                        // Letters are taken as upper case and summed in base 26 from A = 1 without
                        // conversion, so "$AA:$AB" gives 27 and 28.
                        start = start * 26 + ch - 'A' + 1;
                    }
                    else
                    {
                        stop = stop * 26 + ch - 'A' + 1;
                    }
                }
            }
        }

        /// <summary>
        /// The row counterpart of ParseColRange: "3:10" gives start 3 and stop 10, "$5:$7" gives 5
        /// and 7, and text after the first comma is ignored.
        /// </summary>
        public static void ParseRowRange(String range, ref int start, ref int stop)
        {
            bool isStop = false;
            start = 0;
            stop = 0;
            foreach (char ch in range)
            {
                if (ch == ':')
                {
                    isStop = true;
                }
                else if (ch == ',')
                {
                    break;
                }
                else if (ch != '$')
                {
                    if (!isStop)
                    {
                        // Without a colon, stop stays 0, so a single row "4" gives start 4 and
                        // stop 0.
                        start = start * 10 + ch - '0';
                    }
                    else
                    {
                        stop = stop * 10 + ch - '0';
                    }
                }
            }
        }

        /// <summary>
        /// These wrappers only forward to StringUtil, so the parsers here share its trimming rules.
        /// </summary>
        private static void RemoveLeading(ref string text, string removeList)
        {
            Weltador.Application.Br.Core.StringUtil.RemoveLeading(ref text, removeList);
        }

        public static void RemoveLeading(ref string text)
        {
            Weltador.Application.Br.Core.StringUtil.RemoveLeading(ref text);
        }

        private static void RemoveTailing(ref string text, string removeList)
        {
            Weltador.Application.Br.Core.StringUtil.RemoveTailing(ref text, removeList);
        }

        public static void RemoveTailing(ref string text)
        {
            Weltador.Application.Br.Core.StringUtil.RemoveTailing(ref text);
        }


        /// <summary>
        /// Forwards to FormulaUtil, the inverse of ParseCell for relative references.
        /// </summary>
        public static string ToCellName(int colIndex, int rowIndex)
        {
            return FormulaUtil.ToCellName(colIndex, rowIndex);
        }

        /// <summary>
        /// Converts int column index and row names to a String.
        /// </summary>
        public static string ToCellName(int colIndex, int rowIndex, bool colAbsolute, bool rowAbsolute)
        {
            return FormulaUtil.ToCellName(colIndex, rowIndex, colAbsolute, rowAbsolute);
        }


        /// <summary>
        /// Used to format a DataObject.Value to a sting.
        /// </summary>
        public static string ValueToString(object value, Datatype type)
        {
            // A null value gives an empty string for every data type, before the type is checked.
            if (value == null)
                return "";

            switch (type)
            {
                case Datatype.TypeDate:
                    // Dates stored as OLE Automation doubles are written in an invariant sortable
                    // form. For example, 1.5 becomes "1899-12-31 12:00:00", since day 0 is
                    // 1899-12-30.
                    if (value is double)
                        return DateTime.FromOADate((double)value).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    else
                        return value.ToString();
                case Datatype.TypeNumber:
                    // Numbers that arrive as strings pass through unchanged. Ints and doubles are
                    // formatted with the invariant culture, so the decimal separator is always a
                    // period.
                    if (value is String)
                        return value.ToString();
                    else if (value is int)
                        return ((int)value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    else
                        return ((Double)value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                case Datatype.TypeString:
                    return value.ToString();
                default:
                    // Data types other than date, number and string, including the unknown type
                    // that GetType can return, raise a ReportException.
                    throw new ReportException(Properties.Resources.MSGREPORTCTLRTYPENOTIMPL);
            }
        }

        /// <summary>
        /// Passes the report function calculation settings of the workbook to the connection add-in and re-enters the report function formulas on all enabled sheets
        /// </summary>
        public static void EvaluateWeltadorFunction()
        {
            //We should turn off DisplayAlerts and EnableEvents before design mode formula changing
            bool DisplayAlertsOld = Application.DisplayAlerts;
            // Both settings are saved so they can be restored after the formulas are rewritten
            // with alerts and events turned off.
            bool EnableEventsOld = Application.EnableEvents;
            Application.DisplayAlerts = false;
            Application.EnableEvents = false;
            // The workbook's calculation settings are pushed to the connection add-in before any
            // formula is re-entered, so the re-entered formulas evaluate under the current
            // settings.
            AddInManager.SetConnectionAddInProperty("EnableWeltadorCalc", new object[] { ReportBook.EnableWeltadorCalc });
            AddInManager.SetConnectionAddInProperty("ItemsLodedPerBook", new object[] { ReportBook.ItemsLoadedPerBook });
            foreach (IReportSheet sheet in DesignTemplate.EnabledSheets)
            {
                // Each design sheet is force-unprotected so that Replace can edit its cells, then
                // protected again after its four report functions have been handled.
                Weltador.Application.Br.Core.ProtectionUtil.ForcedUnprotect(sheet.ExcelDesignSheet);
                Microsoft.Office.Interop.Excel.Range tmpRange = (sheet.ExcelDesignSheet.ContextObject as Microsoft.Office.Interop.Excel.Worksheet).UsedRange;
                // Replacing each function name with itself makes Excel re-enter every formula
                // containing it, which re-evaluates those cells. Partial matching catches the name
                // anywhere in a formula.
                tmpRange.Replace("=IFSREPITEM(", "=IFSREPITEM(", XlLookAt.xlPart, XlSearchOrder.xlByRows, true, Type.Missing, Type.Missing, Type.Missing);
                tmpRange.Replace("=IFSREPITEMABS(", "=IFSREPITEMABS(", XlLookAt.xlPart, XlSearchOrder.xlByRows, true, Type.Missing, Type.Missing, Type.Missing);
                tmpRange.Replace("=IFSREPITEMSWITCHSIGN(", "=IFSREPITEMSWITCHSIGN(", XlLookAt.xlPart, XlSearchOrder.xlByRows, true, Type.Missing, Type.Missing, Type.Missing);
                tmpRange.Replace("=IFSREPPARAM(", "=IFSREPPARAM(", XlLookAt.xlPart, XlSearchOrder.xlByRows, true, Type.Missing, Type.Missing, Type.Missing);
                Weltador.Application.Br.Core.ProtectionUtil.ForcedProtect(sheet.ExcelDesignSheet);
                // The UsedRange COM object is released on each pass so that a reference to each
                // sheet's range is not held until garbage collection.
                Marshal.ReleaseComObject(tmpRange);
            }
            Application.EnableEvents = EnableEventsOld;
            Application.DisplayAlerts = DisplayAlertsOld;
        }

        #endregion //Miscellaneous

        #region Server Dim Function Items
        /// <summary>
        /// Builds a client Dimension from a server fact-map dimension. Items with a write-back type
        /// of Mandatory, Optional or KeyItem are also recorded in factMap.WriteBackDimensionItems,
        /// keyed by item id with their write-back identity.
        /// </summary>
        private static Dimension CreateDimension(FactMap factMap, XlrFactMapDim source)
        {
            Dimension dimension = new Dimension(source.UserDefinedName, source.DimensionId);

            // A missing display order becomes -1, and the same default is used for each item's
            // display orders below.
            dimension.DisplayOrder = (int)source.DisplayOrder.GetValueOrDefault(-1);

            DimensionItem di;
            string dimItemType;
            string structItemType = null;
            foreach (XlrFactMapDimItem item in source.Items)
            {
                di = new DimensionItem(item.UserDefinedName, item.DimensionItemId);
                di.SetDataType(GetType(item.DataType));
                di.DisplayOrder = (int)item.DisplayOrder.GetValueOrDefault(-1);
                di.WbDisplayOrder = (int)item.WbDisplayOrder.GetValueOrDefault(-1);
                di.CodeKey = item.CodeKey.GetValueOrDefault(false);
                di.DisplayFolder = item.DisplayFolder;
                di.TranslatedDisplayFolder = item.TranslatedDisplayFolder;

                dimItemType = item.WriteBackType;
                // The write-back type must be one of four exact, case-sensitive strings. Any other
                // value throws a ReportException and stops building the whole dimension.
                if (dimItemType.Equals("NoWriteBack"))
                {
                    di.WriteBackType = Writebacktype.Nowriteback;
                }
                else if (dimItemType.Equals("Mandatory"))
                {
                    di.WriteBackType = Writebacktype.Mandatory;
                    di.WritebackIdentity = item.WriteBackIdentity;
                    factMap.WriteBackDimensionItems.Add(di.Id, di.WritebackIdentity);
                }
                else if (dimItemType.Equals("Optional"))
                {
                    di.WriteBackType = Writebacktype.Optional;
                    di.WritebackIdentity = item.WriteBackIdentity;
                    factMap.WriteBackDimensionItems.Add(di.Id, di.WritebackIdentity);
                }
                else if (dimItemType.Equals("KeyItem"))
                {
                    di.WriteBackType = Writebacktype.KeyItem;
                    di.WritebackIdentity = item.WriteBackIdentity;
                    factMap.WriteBackDimensionItems.Add(di.Id, di.WritebackIdentity);
                }
                else
                {
                    throw new ReportException();
                }

                // The item starts as OrdinaryItem, so a structure type that matches none of the
                // strings below leaves it ordinary instead of failing.
                di.StructureItemType = StructureItemType.OrdinaryItem;
                structItemType = item.StructureItemType;
                if (structItemType.Equals("StructureId"))
                {
                    di.StructureItemType = StructureItemType.StructureId;
                    // The StructureId item becomes the dimension's structure item. If several
                    // items have this type, the last one processed is kept.
                    dimension.StructureItem = di;
                }
                else if (structItemType.Equals("NodeId"))
                {
                    di.StructureItemType = StructureItemType.NodeId;
                }
                else if (structItemType.Equals("LevelId"))
                {
                    di.StructureItemType = StructureItemType.LevelId;
                }
                else if (structItemType.Equals("LevelIdDescription"))
                {
                    di.StructureItemType = StructureItemType.LevelIdDescription;
                }
                else if (structItemType.Equals("NodeIdDescription"))
                {
                    di.StructureItemType = StructureItemType.NodeIdDescription;
                }
                else if (structItemType.Equals("StructureIdDescription"))
                {
                    di.StructureItemType = StructureItemType.StructureIdDescription;
                }
                else if (structItemType.Equals("LeafId"))
                {
                    di.StructureItemType = StructureItemType.LeafId;
                }
                else if (structItemType.Equals("OrdinaryItem"))
                {
                    di.StructureItemType = StructureItemType.OrdinaryItem;
                }

                di.ConnectedStructureItem = item.ConnectedStructureItemId;
                di.WbValGenInServer = item.WbValGenInServer.GetValueOrDefault(false);

                // Function parameters are rebuilt from scratch for each item. They are first
                // collected as XlrFunctionalParameter objects and then converted through
                // FunctionParameterUtil.
                di.ParameterFunctions.Clear();
                List<XlrFunctionalParameter> paramList = new List<XlrFunctionalParameter>();
                foreach (XlrFactMapDimItemFunctionalParam param in item.ParamFunctions)
                {
                    XlrFunctionalParameter p = new XlrFunctionalParameter();
                    p.FunctionId = param.FunctionId;
                    // Any function type other than SimpleFunction is taken as AdvancedFunction.
                    p.FunctionType = param.FunctionType == XlrFunctionType.SimpleFunction.ToString() ? XlrFunctionType.SimpleFunction : XlrFunctionType.AdvancedFunction;
                    // Parameter data types are matched case-sensitively against the upper-cased
                    // enum names, so only "NUMBER" and "STRING" are recognised; anything else
                    // leaves the type null.
                    if (param.DataType == (ElredorDataType.Number).ToString().ToUpper())
                        p.DataType = ElredorDataType.Number;
                    else if (param.DataType == (ElredorDataType.String).ToString().ToUpper())
                        p.DataType = ElredorDataType.String;
                    else
                        p.DataType = null;
                    p.Description = param.Description;
                    p.HelpText = param.HelpText;
                    p.Syntax = param.Syntax;
                    int argCounter = 0;  // To number function args uniquely
                    foreach (XlrFactMapDimItemFunctionalParamArgs arg in param.Args)
                    {
                        XlrFunctionalParamArg fpa = new XlrFunctionalParamArg();
                        fpa.FunctionId = arg.FunctionId;
                        // An argument without its own number takes its position in the list. The
                        // third argument with no ArgNo gets 2.
                        fpa.ArgNo = arg.ArgNo.GetValueOrDefault(argCounter);
                        // Argument data types, unlike parameter data types, are compared ignoring
                        // case, so "number" and "NUMBER" both map to Number.
                        if (String.Equals(arg.ArgDataType, ElredorDataType.Number.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            fpa.DataType = ElredorDataType.Number;
                        }
                        else if (String.Equals(arg.ArgDataType, ElredorDataType.String.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            fpa.DataType = ElredorDataType.String;
                        }
                        else
                        {
                            fpa.DataType = null;
                        }

                        fpa.ArgName = arg.ArgName;
                        fpa.HelpText = arg.ArgHelpText;
                        fpa.Mandatory = arg.Mandatory;
                        fpa.DefaultValue = arg.DefaultValue;

                        p.Args.Add(fpa);
                        argCounter++;
                    }

                    paramList.Add(p);
                }
                foreach (XlrFunctionalParameter paramItem in paramList)
                {
                    FunctionParameter newParam = FunctionParameterUtil.CreateFunctionParam(paramItem);
                    di.ParameterFunctions.Add(newParam);
                }
                dimension.Add(di);
            }

            return dimension;
        }

        /// <summary>
        /// Maps the server's exact upper-case type names. An unrecognised name shows a message box
        /// naming it and returns TypeUnknown, which ValueToString later rejects.
        /// </summary>
        private static Datatype GetType(String serverDataType)
        {
            if (serverDataType.Equals("DATE"))
            {
                return Datatype.TypeDate;
            }
            else if (serverDataType.Equals("NUMBER"))
            {
                return Datatype.TypeNumber;
            }
            else if (serverDataType.Equals("TEXT"))
            {
                return Datatype.TypeString;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.MSGRPTCNTRLUNKNOWNTYPE + " '" + serverDataType + "'");
                return Datatype.TypeUnknown;
            }
        }
        #endregion // Server Dim Function Items
    }
}
