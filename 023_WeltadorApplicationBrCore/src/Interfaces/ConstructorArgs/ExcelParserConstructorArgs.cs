/*
 * IConstructorArgs pairing a formula string with its report sheet and an optional row and column
 * position.
 */
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;

namespace Weltador.Application.Br.Core.Interfaces.ConstructorArgs
{
    public class ExcelParserConstructorArgs: IConstructorArgs
    {
        public IReportSheet ReportSheet { get; set; }
        public string Formula { get; set; }
        public int Row { get; set; }
        public int Column { get; set; }

        public ExcelParserConstructorArgs(string formula, IReportSheet reportSheet, int row,int column)
        {
            ReportSheet = reportSheet;
            Formula = formula;
            Row = row;
            Column = column;
        }

        /// <summary>
        /// Without a position, Row and Column are set to 0.
        /// </summary>
        public ExcelParserConstructorArgs(string formula, IReportSheet reportSheet)
        {
            ReportSheet = reportSheet;
            Formula = formula;
            Row = 0;
            Column = 0;
        }
    }
}
