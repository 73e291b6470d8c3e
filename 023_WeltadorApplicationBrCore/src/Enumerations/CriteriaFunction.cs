namespace Weltador.Application.Br.Core.Enumerations
{
    /// <summary>
    /// Parameters which can be passed to Excel functions to get report data. this function will be
    /// internally resolved into *.dsrd function m_ReportData in order to access data.
    /// XLR Corresponds to xffXLR in Excel,
    /// DSRD Corresponds to functions in dsrd. so that,
    /// if DSRD component changes, these also should be changed at the appropriate level.
    /// </summary>
    public enum CriteriaFunction
    {
        /// <summary>
        /// The numbers are fixed. They must stay in step with the matching DSRD functions, so
        /// values must not be renumbered.
        /// </summary>
        XlrItem = 0,
        XlrOperator = 1,
        XlrString = 2,
        XlrNumber = 3,
        XlrDate = 4,
        XlrStringParameter = 5,
        XlrNumberParameter = 6,
        XlrDateParameter = 7,
        XlrStringCSVariable = 8,
        XlrNumberCSVariable = 9,
        XlrDateCSVariable = 10,
        XlrInactiveFunction = 11,
        XlrWeltadorConstant = 12,
        XlrStringGlobalParameter = 13,
        XlrNumberGlobalParameter = 14,
        XlrDateGlobalParameter = 15,
        XlrSqlConstant = 16,
        XlrCriteriaItem = 17,
        /// <summary>
        /// Marks a value outside the defined functions.
        /// </summary>
        __na = 18,
    }
}
