/*
 * Presents the pivot tables of one worksheet as ExcelPivotTable wrappers. Count reads the
 * worksheet's pivot table parts directly and does not use the cached list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
	internal class ExcelPivotTables : IExcelPivotTables
	{
		private Worksheet worksheet;
		private List<ExcelPivotTable> pivotObjects = new List<ExcelPivotTable>();

		public ExcelPivotTables(Worksheet excelWorksheet)
		{
			worksheet = excelWorksheet;
		}

		public int Count
		{
			get
			{
				try
				{
					return worksheet.WorksheetPart.PivotTableParts.Count();
				}
				catch (ExcelException ex)
				{
					throw new ExcelException(ex);
				}
			}
		}

		public object ContextObject
		{
			get { return pivotObjects; }
		}

		public IEnumerator GetEnumerator()
		{
			// The list is rebuilt on every enumeration, so ContextObject shows the wrappers from
			// the most recent enumeration and is empty before the first one.
			pivotObjects.Clear();
			foreach (PivotTablePart pivotTablePart in worksheet.WorksheetPart.PivotTableParts)
			{
				pivotObjects.Add(new ExcelPivotTable(pivotTablePart));
			}
			return pivotObjects.GetEnumerator();
		}

		public bool IsComObject()
		{
			return false;
		}

		public int ReleaseComObject()
		{
			return 1;
		}
	}
}
