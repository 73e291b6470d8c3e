/*
 * Renames the old report functions to their new names inside a spreadsheet file, then marks the
 * file as done with a text custom property. Each entry point first reads that marker through
 * OpenXmlFileProcessor.GetCustomProperty and stops if it holds any value. Otherwise the private
 * UpgradeBaFormula opens the workbook, passes every formula and shared string on the non-excluded
 * sheets through ReplaceWeltadorFormula, and saves. The marker is written only after that
 * succeeds, once the workbook has been closed and the same file is reopened as a package.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Windows.Forms;

namespace Weltador.Application.BAReportUpgradeUtility
{
    public static class BaFormulaUpgrader
    {
        /// <summary>
        /// Sheet names are compared exactly and case-sensitively, and cells on these sheets are
        /// never rewritten.
        /// </summary>
        private static readonly List<string> ExcludingWorkSheetList = new List<string>()
        {
            "_DesignSerializedSheet_", "TemporaryPivotSheet", "_DSRD__"
        };
        
        /// <summary>
        /// Name of the marker property; any non-empty value makes IsFormulaAlreadyUpgraded report
        /// the file as done.
        /// </summary>
        const string BaClientNewFormulaParam = "WELTADOR BA Client New Formula";
        
        /// <summary>
        /// Each old/new pair is matched as plain text up to the opening quote. WELTADOR(" does not
        /// match inside WELTADORParameter(" because the parenthesis must follow directly.
        /// </summary>
        const string BaWeltadorFormulaOld = "WELTADOR(\"";
        const string BaWeltadorFormulaNew = "IFSREPITEM(\"";

        const string BaWeltadorAbsFormulaOld = "IFSABS(\"";
        const string BaWeltadorAbsFormulaNew = "IFSREPITEMABS(\"";

        const string BaWeltadorParameterFormulaOld = "WELTADORParameter(\"";
        const string BaWeltadorParameterFormulaNew = "IFSREPPARAM(\"";

        private static bool UpgradeBaFormula(String fullName)
        {
            string buff = null;
            int index = -1;
            try
            {
                using (SpreadsheetDocument spreadsheet = SpreadsheetDocument.Open(fullName, true))
                {

                    var workbookPart = spreadsheet.WorkbookPart;
                    Workbook workBook = workbookPart.Workbook;
                    IEnumerable<Sheet> sheets = workBook.Descendants<DocumentFormat.OpenXml.Spreadsheet.Sheet>();
                    // Null when the workbook has no shared string part, which turns the shared
                    // string branch below off.
                    SharedStringTable sharedStringTable = workbookPart.SharedStringTablePart?.SharedStringTable;

                    foreach (var sheet in sheets)
                    {
                        if (!ExcludingWorkSheetList.Contains(sheet.Name.Value))
                        {
                            if (workbookPart.GetPartById(sheet.Id) is WorksheetPart wsPart)
                            {
                                foreach (Cell cell in wsPart.Worksheet.Descendants<Cell>())
                                {
                                    if (cell.CellFormula != null)
                                    {
                                        buff = cell.CellFormula.Text;
                                        if (ReplaceWeltadorFormula(ref buff))
                                        {
                                            cell.CellFormula.Text = buff;
                                        }
                                    }
                                    else if (sharedStringTable != null && cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
                                    {
                                        // SharedString: the value points to the shared string table
                                        if (int.TryParse(cell.CellValue.InnerText, out index))
                                        {
                                            // The index selects a shared string item whose inner
                                            // XML is rewritten in place, so every cell sharing it
                                            // sees the change. Later cells pointing to it find
                                            // nothing left to replace. An index outside the table
                                            // throws, and the catch below ends the whole upgrade.
                                            buff = sharedStringTable.ChildElements[index].InnerXml;
                                            if (ReplaceWeltadorFormula(ref buff))
                                            {
                                                sharedStringTable.ChildElements[index].InnerXml = buff;
                                            }
                                        }

                                    }

                                }
                            }
                        }
                    }

                    // Saves the workbook part; the edited worksheet and shared string parts are
                    // written when the document is closed.
                    workBook.Save();
                    spreadsheet.Close();
                }

                return true;
            }
            catch (Exception exc)
            {
                // Any failure, such as a file that cannot be opened or a bad shared string index,
                // is shown to the user and returned as false. The callers then leave the marker
                // unset.
                MessageBox.Show(exc.Message, About.ApplicationName);
                return false;
            }

        }
        
        /// <summary>
        /// Applies the three renames in turn and returns true if any matched. The renamed names
        /// never contain an old pattern, so running this twice changes nothing more, e.g.
        /// "=WELTADOR(\"A\")" becomes "=IFSREPITEM(\"A\")" and then stays.
        /// </summary>
        static bool ReplaceWeltadorFormula(ref string cellContent)
        {
            bool replaceStatus = false;
            // Null or empty content returns false and is left untouched.
            if (!String.IsNullOrEmpty(cellContent))
            {
                if (cellContent.Contains(BaWeltadorFormulaOld))
                {
                    cellContent = cellContent.Replace(BaWeltadorFormulaOld, BaWeltadorFormulaNew);
                    replaceStatus = true;
                }

                if (cellContent.Contains(BaWeltadorAbsFormulaOld))
                {
                    cellContent = cellContent.Replace(BaWeltadorAbsFormulaOld, BaWeltadorAbsFormulaNew);
                    replaceStatus = true;
                }

                if (cellContent.Contains(BaWeltadorParameterFormulaOld))
                {
                    cellContent = cellContent.Replace(BaWeltadorParameterFormulaOld, BaWeltadorParameterFormulaNew);
                    replaceStatus = true;
                }
            }
            return replaceStatus;
        }

        internal static UpgradeStatus UpgradeBaFormula(string fullName, UpgradeStatus baReportUpgradeStatus)
        {
            // An Error from an earlier step passes through unchanged. So does any status when the
            // marker is already present, so an upgraded file keeps the status it came in with.
            if (IsFormulaAlreadyUpgraded(fullName) || baReportUpgradeStatus == UpgradeStatus.Error)
            {
                return baReportUpgradeStatus;
            }

            // Short-circuits so the marker is written only after the rewrite succeeded; either
            // step failing gives Error. An exception from the marker write is not caught here.
            if (!UpgradeBaFormula(fullName)
                || !OpenXmlFileProcessor.SetCustomProperty(fullName, BaClientNewFormulaParam,
                    "TRUE", PropertyTypes.Text))
            {
                return UpgradeStatus.Error;
            }

            return UpgradeStatus.Done;
        }

        public static bool IsFormulaAlreadyUpgraded(string fullName)
        {
            // GetCustomProperty gives null when the file has no custom property part and an empty
            // string when the property is absent; both mean not upgraded. Any text, even FALSE,
            // means upgraded.
            string customProperty = OpenXmlFileProcessor.GetCustomProperty(fullName, BaClientNewFormulaParam);
            if (!string.IsNullOrEmpty(customProperty))
            {
                return true;
            }

            return false;
        }

        public static bool UpgradeBaFormulaOnWorkbookOpen(String fullName)
        {
            try
            {
                // Returns true at once for a marked file. It returns false when the rewrite or
                // marker write fails, and false for any exception, including one raised while
                // reading the marker.
                if (!IsFormulaAlreadyUpgraded(fullName))
                {
                    if (UpgradeBaFormula(fullName))
                    {
                        return OpenXmlFileProcessor.SetCustomProperty(fullName, BaClientNewFormulaParam,
                            "TRUE", PropertyTypes.Text);
                    }
                    return false;
                   
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
