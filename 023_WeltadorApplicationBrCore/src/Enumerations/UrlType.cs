#region Using Directives


#endregion

namespace Weltador.Application.Br.Core.Enumerations
{
	/// <summary>
	/// Link target kind: drill-down, zoom-in or row.
	/// </summary>
	public enum UrlType
	{
		DrillDown,
		ZoomIn,
		Row
	}
}
