namespace Weltador.Application.Br.Core.UiHelpers
{
	public enum LocationTypeDetail
	{
		/// <summary>
		/// NotDefined is 0, so a default-initialized detail reads as not defined.
		/// </summary>
		NotDefined,
		FilterCriteriaComplete,
		FilterCriteriaCondition,
		RepeaterBasicData,
		RepeaterStop,
		RepeaterStart,
		RepeaterComplete,
		RepeaterStructure,
		/// <summary>
		/// Columns of the repeater grid and the title of a repeater.
		/// </summary>
		DataItemId,
		RepeaterId,
		SortOrder,
		Title
	}
}
