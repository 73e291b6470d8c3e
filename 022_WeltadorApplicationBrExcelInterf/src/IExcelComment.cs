namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel Comment interface
	/// </summary>
	public interface IExcelComment : IExcelBase
	{
		/// <summary>
		/// The drawing shape that displays the comment.
		/// </summary>
		IExcelShape Shape { get; }
	}
}
