#region Using Directives

using System.Collections.Generic;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Util.Common;


#endregion

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    /// <summary>
    /// Turns design ranges into the output ranges of a generated report; the callers own the sheets
    /// passed in.
    /// </summary>
    public interface IReportExpandUtil
    {
        string Listseperator { get; }

        string GetSimplifiedRangeString(List<CellRef> cellList);

        /// <summary>
        /// Splits a full range list into shorter ranges; the separator used is the one given by
        /// Listseperator.
        /// </summary>
        List<string> MakeShortRanges(string sFullRangeList);

        /// <summary>
        /// get output range (the range of result of the generated report)
        /// </summary>
        IExcelRange GetOutputRange(IExcelWorksheet reportSheet, List<string> rangeList);

        /// <summary>
        /// get expanded range of the input range
        /// </summary>
        /// <param name="inputRange">input range</param>
        /// <returns>could be same as inputRange</returns>
        IExcelRange GetExpandedRange(IExcelRange inputRange, IVirtualExcelSheet vsheet, IExcelWorksheet excelWorkSheet);

    }
}
