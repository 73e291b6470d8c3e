namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel Chart Object interface
	/// </summary>
	public interface IExcelChartObject : IExcelBase
	{
		/// <summary>
		/// The chart embedded in this object.
		/// </summary>
		IExcelChart Chart { get; }	
    }
}
