/*
 * Says whether a data table setting points at an input cell or at the used range.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum ExcelDataTableSettingType
	{
		InputCell,
		UsedRange
	}
}
