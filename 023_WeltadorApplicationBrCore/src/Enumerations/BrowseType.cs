/*
 * Chooses between zoom-in and drill-down browsing.
 */
#region Using Directives


#endregion

namespace Weltador.Application.Br.Core.Enumerations
{
	public enum BrowseType
	{
		ZoomIn,
		DrillDown
	}
}
