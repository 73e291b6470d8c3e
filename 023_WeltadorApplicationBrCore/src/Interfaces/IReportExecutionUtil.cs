/*
 * Report execution helper that deletes the end-user chart sheets of pivots.
 */
#region Using Directives



#endregion

namespace Weltador.Application.Br.Core.Interfaces
{
	public interface IReportExecutionUtil
	{
        void DeleteEndUserChartSheetsOfPivots();
	}
}
