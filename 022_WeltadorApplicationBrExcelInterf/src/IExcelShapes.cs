namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel Shapes interface
	/// </summary>
	public interface IExcelShapes : IExcelBase
	{
		/// <summary>
		/// Item takes an index number or a shape name.
		/// </summary>
		int Count { get; }

		IExcelShape Item( object Index );
   }
}
