/*
 * Expands a report sheet's layout and passes the new row and column counts through ref arguments.
 */
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;

namespace Weltador.Application.Br.Core.Interfaces
{
    public interface IReportExpandCalc
    {
        void ExpandLayout(IReportSheet reportSheet, ref int newRows, ref int newCols);
    }
}
