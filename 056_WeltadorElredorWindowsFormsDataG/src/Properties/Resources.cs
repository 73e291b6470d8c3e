// Resource class of the assembly. No .resx exists in the code base: the strings are the plain
// texts their names give, and the images are blank placeholders.
using System.Drawing;

namespace Weltador.Elredor.Windows.Forms.DataGrid.Properties
{
    /// <summary>
    /// Every member is a get-only static property that returns a fixed English literal or builds a
    /// new image. No resource manager, culture or cache is involved, so the value never depends on
    /// set-up or on the current UI language.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// True and False are display texts in their own right. They equal what bool.ToString
        /// gives, but nothing here ties them to it.
        /// </summary>
        internal static string True { get { return "True"; } }
        internal static string False { get { return "False"; } }
        internal static string And { get { return "And"; } }
        internal static string Or { get { return "Or"; } }
        internal static string Top { get { return "Top"; } }
        internal static string Bottom { get { return "Bottom"; } }
        internal static string Equal { get { return "Equal to"; } }
        internal static string NotEqualTo { get { return "Not equal to"; } }
        internal static string LessThan { get { return "Less than"; } }
        internal static string LessThenOrEqualTo { get { return "Less than or equal to"; } }
        internal static string LargerThan { get { return "Larger than"; } }
        internal static string LargerOrEqualTo { get { return "Larger than or equal to"; } }
        internal static string Between { get { return "Between"; } }
        internal static string Contains { get { return "Contains"; } }
        internal static string DoesNotContain { get { return "Does not contain"; } }
        internal static string BeginsWith { get { return "Begins with"; } }
        internal static string DoesNotBeginWith { get { return "Does not begin with"; } }
        internal static string EndsWith { get { return "Ends with"; } }
        internal static string DoesNotEndWith { get { return "Does not end with"; } }
        internal static string NotLike { get { return "Not like"; } }
        internal static string AnyValue { get { return "Any value"; } }
        internal static string NoValue { get { return "No value"; } }
        internal static string MustHaveValue { get { return "Must have a value"; } }
        internal static string Allvaluesincolumn { get { return "All values in column"; } }
        internal static string FontStyleRegular { get { return "Regular"; } }
        internal static string FontStyleBold { get { return "Bold"; } }
        internal static string FontStyleItalic { get { return "Italic"; } }
        internal static string FilterAll { get { return "All"; } }
        internal static string CustomFilter { get { return "(Custom)"; } }
        internal static string CustomFilterDialog { get { return "Custom Filter"; } }
        internal static string Blanks { get { return "Blanks"; } }
        internal static string NonBlanks { get { return "Non Blanks"; } }
        internal static string ConditionsAreMet { get { return "Conditions are met"; } }
        internal static string ConditionsAreNotMet { get { return "Conditions are not met"; } }
        internal static string IndicateMandatoryFields { get { return "Indicate mandatory fields"; } }
        internal static string SearchCompleted { get { return "Search Completed"; } }
        internal static string SearchCompletedMessage { get { return "The search has been completed."; } }
        /// <summary>
        /// RowNumber, ColumnNumber, ItemCount and NumberOfErrorsDiscovered each hold a {0} slot for
        /// string.Format. For example, string.Format(RowNumber, 250) gives "Row number (1 - 250):"
        /// and string.Format(ItemCount, 3) gives "3 items". Shown without formatting, the braces
        /// appear as they stand.
        /// </summary>
        internal static string RowNumber { get { return "Row number (1 - {0}):"; } }
        internal static string ColumnNumber { get { return "Column number (1 - {0}):"; } }
        internal static string ItemCount { get { return "{0} items"; } }
        internal static string NumberOfErrorsDiscovered { get { return "Number of errors discovered: {0}"; } }
        internal static string FormatError { get { return "Format error."; } }
        internal static string CellError { get { return "Cell error"; } }
        internal static string CellFormatError { get { return "The value does not match the format of the cell."; } }
        internal static string UnknownCellError { get { return "Unknown cell error"; } }
        internal static string RowError { get { return "Row error"; } }
        internal static string InvalidRefValue { get { return "Invalid reference value."; } }
        internal static string ResetFormattingAllColumnsInTable { get { return "Reset formatting of all columns in the table?"; } }
        internal static string CondionalFormatValueExceed { get { return "The conditional format value is exceeded."; } }
        internal static string ColumnFormat { get { return "Column Format"; } }
        /// <summary>
        /// Also a string.Format pattern: string.Format(ColumnFormatDescription, "KIND") gives
        /// "Format of column KIND".
        /// </summary>
        internal static string ColumnFormatDescription { get { return "Format of column {0}"; } }

        /// <summary>
        /// Every image property calls Blank or BlankIcon on each read, so two reads give two
        /// separate objects. Each caller owns the one it got and may dispose it without affecting
        /// any other reader.
        /// </summary>
        internal static Bitmap EditRowIcon { get { return Blank(); } }
        internal static Bitmap DeleteRowIcon { get { return Blank(); } }
        internal static Bitmap Expand { get { return Blank(); } }
        internal static Bitmap Collapse { get { return Blank(); } }
        internal static Bitmap MassUpdate { get { return Blank(); } }
        internal static Bitmap MassUpdateSelect { get { return Blank(); } }
        internal static Bitmap Check { get { return Blank(); } }
        internal static Bitmap Uncheck { get { return Blank(); } }
        internal static Bitmap CheckDisable { get { return Blank(); } }
        internal static Bitmap UncheckDisable { get { return Blank(); } }
        internal static Bitmap UncheckNull { get { return Blank(); } }
        /// <summary>
        /// Mandatory and ErrorMark are Icon rather than Bitmap, so they come from BlankIcon, which
        /// turns a blank bitmap into an icon handle.
        /// </summary>
        internal static Icon Mandatory { get { return BlankIcon(); } }
        internal static Icon ErrorMark { get { return BlankIcon(); } }

        /// <summary>
        /// new Bitmap(16, 16) uses the 32-bit ARGB pixel format with every pixel zero, so the image
        /// is fully transparent and draws nothing wherever it is shown.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        private static Icon BlankIcon()
        {
            // GetHicon creates a separate GDI icon handle from the bitmap's pixels, so the bitmap
            // itself is no longer needed once the handle exists. The using block disposes it right
            // after Icon.FromHandle wraps that handle.
            using (Bitmap bitmap = Blank())
                return Icon.FromHandle(bitmap.GetHicon());
        }
    }
}
