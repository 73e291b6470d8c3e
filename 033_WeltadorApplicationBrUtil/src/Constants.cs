/*
 * Holds the shared string and number constants that other code matches against: spreadsheet
 * function names, hidden and temporary sheet names, help page locations, log activity labels,
 * parameter markers and size limits. All are compile-time constants except the solution-id list,
 * which is a static read-only array.
 */
namespace Weltador.Application.Br.Util
{
    public class Constants
    {
        /// <summary>
        /// These four function names are the same strings that FormulaUtil.ResolveRepItemFunction
        /// reduces namespaced calls to, and that method spells them as literals, so a rename here
        /// must be made there too.
        /// </summary>
        public const string IFSREPITEM = "IFSREPITEM";
        public const string IFSREPITEMABS = "IFSREPITEMABS";
        public const string IFSREPITEMSWITCHSIGN = "IFSREPITEMSWITCHSIGN";
        public const string WELTADOR = "WELTADOR";
        public const string IFSABS = "IFSABS";
        public const string IFSREPPARAM = "IFSREPPARAM";
        public const string DsrdSheetName = "_DSRD__";
        public const string DesignSerializedSheetName = "_DesignSerializedSheet_";
        public const string TemporaryDataTableSheetName = "_TemporaryDataTableSheet_";
        public const string DocumentFolder = "/ifsdoc/documentation/";
        public const string DesignerHelpSuffix = "/DocBusinessIntelligence/DocBA/DesignerHelpGuide/WELTADORBusRepDesignHelpGuide.htm";
        public const string DesignerHelpBook = "WELTADORBusinessReporter-DesignersGuide.PDF";
        public const string EndUserHelpSuffix = "/DocBusinessIntelligence/DocBA/EndUserHelpGuide/WELTADORBusRepEndUserHelpGuide.htm";
        public const string AboutLinkSuffix = "/DocBusinessIntelligence/DocBA/AboutWELTADORBusinessReporter.htm";
        public const string ReportRenderd = "ReportRenderd";
        public const string LogActivityPrepare = "LogPrepare";
        public const string LogActivityData = "LogData";
        public const string LogActivityRender = "LogRender";
        public const string TempPrefix = "Temp";
        public const string SheetBackupPrefix = "__dy_str_backup_";
        public const string ExcelStylesHiddenSheet = "__excel_styles_hidden_sheet__";
        public const string HiddenSheetPrefix = "Hidden_";
        public const string ReportIdVersionSeperator = "_";
        public const string BaClientVerParam = "WELTADOR BA Client Version";
        /// <summary>
        /// The readonly modifier stops the field from being reassigned but does not stop its
        /// elements from being overwritten, so callers should treat the array as fixed.
        /// </summary>
        public static readonly string[] SolutionIdParamValues =
        {
            "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}",
            "{5C725371-594A-4917-A85D-314B1921BF18}",
            "{36EB6792-3A29-43B3-8CD0-F67D266FB426}",
            "{15727DE6-F92D-4E46-ACB4-0E2C58B31A18}"
        };
        public const string SolutionIdParam = "Solution ID";
        /// <summary>
        /// The separator is three characters long, so splitting on it needs a string-based Split,
        /// not a char-based one.
        /// </summary>
        public const string FieldSeperator = "!^!";
        public const string CsVariableAffix = "#";
        public const string GlobalParameterPrefix = "@";
        public const string ParameterIdentifier = "&";
        public const string ParameterIdentifierWithEqualSign = " = &";
        public const int ParameterRecursiveLimit = 100;
        public const int NameRangeAddressCharacterLimit = 240;
        public const string WeltadorPrintAreaPrefix = "ifsprint";
        public const string WeltadorRangePrefix = "ifsrange";
    }
}
