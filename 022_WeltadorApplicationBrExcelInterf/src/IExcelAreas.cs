using System.Collections;
using System.Collections.Generic;

namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel Areas interface
	/// </summary>
	public interface IExcelAreas : IEnumerable, IExcelBase
	{
		/// <summary>
		/// Number of areas; a single contiguous range has one.
		/// </summary>
		int Count
		{
			get;
		}
	}
}
