namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel Pictures interface
	/// </summary>
	public interface IExcelPictures : IExcelBase
	{
		/// <summary>
		/// Number of pictures on the sheet and whether they are visible.
		/// </summary>
		int Count { get; }
		bool Visible { get; }
	}
}
