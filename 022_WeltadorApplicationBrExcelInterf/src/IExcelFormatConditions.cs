using System.Collections;

namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel Format Conditions interface
	/// </summary>
	public interface IExcelFormatConditions : IExcelBase, IEnumerable
	{
		/// <summary>
		/// Count, indexer and Delete, which removes all conditions in the collection.
		/// </summary>
		int Count { get; }
		void Delete();
		IExcelFormatCondition this[ int key ] { get; }
	}
}
