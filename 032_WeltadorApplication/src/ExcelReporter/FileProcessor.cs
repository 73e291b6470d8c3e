using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// The file helpers of the report client: the result-set decompression of the Office add-in's
    /// FileProcessor, and the check whether the open report workbook uses the current formula names.
    /// </summary>
    public class FileProcessor : Br.Bres.Ooxml.OoxmlAddin.FileProcessor
    {
        /// <summary>Custom document property that marks a workbook whose formulas were upgraded.</summary>
        private const string BaClientNewFormulaParam = "WELTADOR BA Client New Formula";

        /// <summary>The report's own hidden sheets hold no report formulas.</summary>
        private static readonly string[] ExcludingWorkSheetList = { "_DesignSerializedSheet_", "TemporaryPivotSheet", "_DSRD__" };

        /// <summary>Calls of the former formula functions (string literal as first argument).</summary>
        private static readonly string[] FormerFormulas = { "WELTADOR(\"", "IFSABS(\"", "WELTADORParameter(\"" };

        /// <summary>
        /// True when the workbook is marked as upgraded, or when none of its worksheets holds a
        /// call of a former formula function; false when the formulas still need the upgrade.
        /// </summary>
        public static bool IsBaFormulaUpgraded(Excel.Workbook workbook)
        {
            foreach (object property in workbook.CustomDocumentProperties)
            {
                dynamic documentProperty = property;
                if (BaClientNewFormulaParam.Equals((string)documentProperty.Name, StringComparison.OrdinalIgnoreCase)
                    && !string.IsNullOrEmpty(Convert.ToString(documentProperty.Value)))
                {
                    return true;
                }
            }

            foreach (Excel.Worksheet sheet in workbook.Worksheets)
            {
                if (Array.IndexOf(ExcludingWorkSheetList, sheet.Name) >= 0)
                {
                    continue;
                }
                object formulas = sheet.UsedRange.Formula;
                object[,] formulaArray = formulas as object[,];
                if (formulaArray != null)
                {
                    foreach (object formula in formulaArray)
                    {
                        if (IsFormerFormula(formula as string))
                        {
                            return false;
                        }
                    }
                }
                else if (IsFormerFormula(formulas as string))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IsFormerFormula(string formula)
        {
            if (string.IsNullOrEmpty(formula) || !formula.StartsWith("="))
            {
                return false;
            }
            foreach (string former in FormerFormulas)
            {
                if (formula.IndexOf(former, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
