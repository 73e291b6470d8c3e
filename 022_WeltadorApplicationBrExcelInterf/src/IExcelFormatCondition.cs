namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel Format Condition interface
	/// </summary>
	public interface IExcelFormatCondition : IExcelBase
	{
		/// <summary>
		/// The range this conditional format is applied to.
		/// </summary>
		IExcelRange AppliesTo { get; }
	}
}
