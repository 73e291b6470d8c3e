namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// Names of the connection add-in's properties that the workbook sets through
    /// AddInManager.SetConnectionAddInProperty (the add-in reads them after the workbook has
    /// loaded, validated or re-saved a report).
    /// </summary>
    internal static class AddInProperties
    {
        /// <summary>Errors were found while the report was validated on load.</summary>
        public const string ErrorsFound = "ErrorsFound";

        /// <summary>The errors gathered while the report was loaded or re-saved.</summary>
        public const string ErrorString = "ErrorString";

        /// <summary>The report is to be opened in the designer (a one-time request).</summary>
        public const string LoadReportInDesignMode = "LoadReportInDesignMode";

        /// <summary>The workbook was opened to show an executed report.</summary>
        public const string IsReportMode = "IsReportMode";

        /// <summary>The report's functions are calculated by the WELTADOR Calc engine.</summary>
        public const string EnableWeltadorCalc = "EnableWeltadorCalc";

        /// <summary>The items already loaded per workbook.</summary>
        public const string ItemsLodedPerBook = "ItemsLodedPerBook";
    }
}
