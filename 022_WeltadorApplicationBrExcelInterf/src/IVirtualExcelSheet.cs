/*
 * Read-only view of a virtual sheet: its style expansion map and the row and column counts of both
 * the design and the report.
 */
using System.Collections.Generic;
using Weltador.Application.Br.Util.Common;

namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel virtual sheet interface
	/// </summary>
	public interface IVirtualExcelSheet
	{
		List <CellRef> [][]StyleExpMap
		{
			get;
		}

		int DesignRowCount
		{
			get;
		}

		int DesignColCount
		{
			get;
		}

		int ReportRowCount
		{
			get;
		}

		int ReportColCount
		{
			get;
		}

	}
}
