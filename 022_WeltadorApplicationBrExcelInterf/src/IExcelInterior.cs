using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel interior interface
	/// </summary>
	public interface IExcelInterior : IExcelBase
	{
		/// <summary>
		/// Fill colour of the cell interior as a palette index.
		/// </summary>
		XlColorIndex ColorIndex { get; set; }
     }
}
