/*
 * Highlight modes for design sheet cells. IReportSheet.ButtonStates keeps an on/off flag keyed by
 * each mode.
 */
#region Using Directives

#endregion

namespace Weltador.Application.Br.Core.Enumerations
{
    public enum HighlightMode
    {
        DesignRow,
        DesignCol,
        ZoomInCell,
        DrillDownCell,
        WritebackCell,
        CellCriteria,
        CellOptions,
        All,
        None,
        ZoomInDrillDownCell
    }
}
