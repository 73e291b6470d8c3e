/*
 * Tells zoom-in display items apart from drill-down display items.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum DetailDisplayItemType
    {
        ZoomInItem,
        DrillDownItem
    }
}
