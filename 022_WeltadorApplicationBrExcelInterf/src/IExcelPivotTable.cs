/*
 * Pivot table contract: table range, source data (set directly or with a sheet name), name,
 * refresh and cache index.
 */
namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel PivotTable interface
	/// </summary>
	public interface IExcelPivotTable : IExcelBase
	{
		IExcelRange TableRange2 { get; }
		string SourceData { get; set; }
		string Name { get; }
		void RefreshTable();
		void SetSourceData( string sourceData, string sheetName );
      int CacheIndex { get; set; }
   }
}
