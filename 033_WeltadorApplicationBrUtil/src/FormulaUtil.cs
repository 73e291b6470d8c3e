/*
 * Static text helpers for spreadsheet formulas and cell references. They turn 1-based column and
 * row numbers into A1-style names, repeat a sheet prefix across a list of cells, and strip
 * namespace prefixes from the report item functions. They also detect references to another
 * workbook and infer from a number format whether a cell holds a date. The helpers keep no state;
 * both ToCellName overloads build on ToColumnName.
 */
using System;

namespace Weltador.Application.Br.Util
{
    public class FormulaUtil
    {
        /// <summary>
        /// Create a new proper address if the cells part holds the list separator
        /// </summary>
        public static string CreateAddress(string address, string listSeparator)
        {
            // Keeps everything before the last "!" including it, dropping a leading "=" if present.
            int start = address.StartsWith("=", StringComparison.InvariantCulture) ? 1 : 0;
            // sheetname keeps the trailing "!" so it can go straight in front of each cell piece.
            // With no "!" and no leading "=", sheetname is empty and cells is the whole address.
            string sheetname = address.Substring(start, address.LastIndexOf("!", StringComparison.InvariantCulture) + 1 - start);
            string cells = address.Substring(address.LastIndexOf("!", StringComparison.InvariantCulture) + 1);

            if (cells.Contains(listSeparator))
            {
                string[] pieces = cells.Split(new[] { listSeparator }, StringSplitOptions.None);

                // Afterwards only the sheet part remains and any leading "=" stays in place, e.g.
                // "=S!A1;B2" becomes "=S!" before the joined pieces are appended.
                address = address.Replace(cells, "");
                // Repeats the sheet prefix before each piece, e.g. "'S'!A1;B2" with ";" gives
                // "'S'!A1;'S'!B2".
                string prefixedPieces = string.Join(listSeparator + sheetname, pieces);
                address += prefixedPieces;
            }

            return address;
        }

        public static string ToCellName(int colIndex, int rowIndex)
        {
            return ToColumnName(colIndex) + rowIndex;
        }

        /// <summary>
        /// Example: column 3 and row 5 with both flags set give "$C$5"; with only rowAbsolute set
        /// they give "C$5".
        /// </summary>
        public static string ToCellName(int colIndex, int rowIndex, bool colAbsolute, bool rowAbsolute)
        {
            string colAbsoluteSign = "";
            if (colAbsolute)
            {
                colAbsoluteSign = "$";
            }

            colAbsoluteSign = colAbsoluteSign + ToColumnName(colIndex);

            if (rowAbsolute)
            {
                colAbsoluteSign = colAbsoluteSign + "$";
            }

            return colAbsoluteSign + rowIndex;
        }

        /// <summary>
        /// Remove any additional _xll or IFSREPORT.FORMULA namespace string
        /// </summary>
        public static string ResolveRepItemFunction(string entry)
        {
            // Each Replace chain tries the full "_xll.IFSREPORT.FORMULA." form first, then the
            // shorter forms, and matching is case-sensitive. Because IFSREPITEM is a prefix of
            // IFSREPITEMABS and IFSREPITEMSWITCHSIGN, this block also strips the namespace from
            // those two names.
            if (entry.Contains("_xll.IFSREPITEM") == true || entry.Contains("_xll.IFSREPORT.FORMULA.IFSREPITEM") == true || entry.Contains("IFSREPORT.FORMULA.IFSREPITEM") == true)
            {
                entry = entry.Replace("_xll.IFSREPORT.FORMULA.IFSREPITEM", "IFSREPITEM").Replace("IFSREPORT.FORMULA.IFSREPITEM", "IFSREPITEM").Replace("_xll.IFSREPITEM", "IFSREPITEM");
            }

            if (entry.Contains("_xll.IFSREPITEMABS") == true || entry.Contains("_xll.IFSREPORT.FORMULA.IFSREPITEMABS") == true || entry.Contains("IFSREPORT.FORMULA.IFSREPITEMABS") == true)
            {
                entry = entry.Replace("_xll.IFSREPORT.FORMULA.IFSREPITEMABS", "IFSREPITEMABS").Replace("IFSREPORT.FORMULA.IFSREPITEMABS", "IFSREPITEMABS").Replace("_xll.IFSREPITEMABS", "IFSREPITEMABS");
            }

            if (entry.Contains("_xll.IFSREPITEMSWITCHSIGN") == true || entry.Contains("_xll.IFSREPORT.FORMULA.IFSREPITEMSWITCHSIGN") == true || entry.Contains("IFSREPORT.FORMULA.IFSREPITEMSWITCHSIGN") == true)
            {
                entry = entry.Replace("_xll.IFSREPORT.FORMULA.IFSREPITEMSWITCHSIGN", "IFSREPITEMSWITCHSIGN").Replace("IFSREPORT.FORMULA.IFSREPITEMSWITCHSIGN", "IFSREPITEMSWITCHSIGN").Replace("_xll.IFSREPITEMSWITCHSIGN", "IFSREPITEMSWITCHSIGN");
            }

            if (entry.Contains("_xll.IFSREPPARAM") == true || entry.Contains("_xll.IFSREPORT.FORMULA.IFSREPPARAM") == true || entry.Contains("IFSREPORT.FORMULA.IFSREPPARAM") == true)
            {
                entry = entry.Replace("_xll.IFSREPORT.FORMULA.IFSREPPARAM", "IFSREPPARAM").Replace("IFSREPORT.FORMULA.IFSREPPARAM", "IFSREPPARAM").Replace("_xll.IFSREPPARAM", "IFSREPPARAM");
            }

            return entry;
        }

        /// <summary>
        /// to get column name from index
        /// </summary>
        /// <param name="col">column index</param>
        /// <returns>column name</returns>
        public static string ToColumnName(int col)
        {
            // Indexes are 1-based: 1 gives "A" and 26 gives "Z".
            if (col <= 26)
            {
                return ((char)('A' + col - 1)).ToString() ?? "";
            }
            else if (col <= 702)
            {
                // Subtracting 27 makes "AA" index 0, so 27 gives "AA" and 702 gives "ZZ".
                col = col - 27;
                return ((char)('A' + col / 26)).ToString() + ((char)('A' + col % 26));
            }
            else
            {
                // Three letters start at 703. After the shift, 676 gives 676/676-1 = 0, 676/26%26
                // = 0 and 676%26 = 0, i.e. "AAA".
                col = col - 27;
                return ((char)('A' + col / 676 - 1)).ToString() + ((char)('A' + col / 26 % 26)) + ((char)('A' + col % 26));
            }
        }

		public static bool IsExternalWorkBook(string currentWorkbookName, string formula)
		{
            if (string.IsNullOrEmpty(formula))
            {
                return false;
            }
			// Only the first "[" and the first "]" are read, and the name comparison is
			// case-sensitive. For example, "[Book2.xlsx]Sheet1!A1" checked against "Book1.xlsx"
			// returns true.
			if (formula.Contains("["))
			{
				int startIndex = formula.IndexOf("[", StringComparison.InvariantCulture);
				int lastIndex = formula.IndexOf("]", StringComparison.InvariantCulture);

				string extWorkBookName = formula.Substring(startIndex + 1, lastIndex - startIndex - 1);

				if (currentWorkbookName != extWorkBookName)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			return false;
		}

        /// <summary>
        /// Check if cell is date
        /// </summary>
        public static bool IsCellFormattedToDate(string dateFormatIn)
        {
            bool isDate = false;
            switch (dateFormatIn)
		    {
                case null:
                    break;
                default:
		            // This is a character test on the format code only: "yyyy-mm-dd" and "h:mm"
		            // count as dates, while "0.00" and an empty format do not.
		            var dateChars = new[] { 'd', 'H', 'h', 'm', 's', 'y'};
                    if (dateFormatIn.IndexOfAny(dateChars) >= 0)
			        {
				        isDate = true;
                    }
                    break;
		    }
            return isDate;
        }
    }
}
