/*
 * Wraps one pivot table part of an Open XML spreadsheet package and exposes its location range,
 * name, cache id and source data. The source data is not stored in the table part.
 * FindPivotTableCacheDefinitionPart climbs from the table part to its worksheet and then to the
 * workbook. It finds the workbook pivot cache whose id equals CacheIndex and resolves its cache
 * definition part by relationship id. SourceData and SetSourceData read or write the sheet name
 * and range there. RefreshTable only sets the cache's refresh-on-load flag.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.ExcelInterface.Ooxml.Range;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
	public class ExcelPivotTable : IExcelPivotTable
	{
		private PivotTablePart ooxmlObject;

		public ExcelPivotTable(PivotTablePart ooxmlObject)
		{
			this.ooxmlObject = ooxmlObject;
		}

		public IExcelRange TableRange2
		{
			get 
			{
				FindPivotTableCacheDefinitionPart();

				ExcelRangeOoxmlHolder excelRangeOoxmlHolder = new ExcelRangeOoxmlHolder();
				Location location = ooxmlObject.PivotTableDefinition.Location;
				// The location reference is a range on the sheet that owns this table part, so
				// that sheet's worksheet is paired with it.
				excelRangeOoxmlHolder.Worksheet = (ooxmlObject.GetParentParts().FirstOrDefault() as WorksheetPart).Worksheet;
				excelRangeOoxmlHolder.CellAddress = location.Reference;
				return new ExcelRange(excelRangeOoxmlHolder);
			}
		}

		public string SourceData
		{
			get
			{
				var pivotTableCacheDefinitionPart = FindPivotTableCacheDefinitionPart();
				var cellAddress = pivotTableCacheDefinitionPart.PivotCacheDefinition.CacheSource.WorksheetSource.Reference.ToString();
				var sheetName = pivotTableCacheDefinitionPart.PivotCacheDefinition.CacheSource.WorksheetSource.Sheet.ToString();

				// Names containing a space are quoted, e.g. sheet "Q1 Data" with "A1:D20" gives
				// "'Q1 Data'!A1:D20".
				if (sheetName.Contains(" "))
				{
					sheetName = "'" + sheetName + "'";
				}

				return sheetName + "!" + cellAddress;
			}
			set
			{
				var pivotTableCacheDefinitionPart = FindPivotTableCacheDefinitionPart();
				// A "!" means both sheet and range are replaced; without one only the range
				// changes and the sheet name is kept.
				if (value.Contains("!"))
				{
					SplitCellAddressAndSheetname(value, out string cellAddress, out string sheetName);
					AssignSoureDataValues(pivotTableCacheDefinitionPart, sheetName, cellAddress);
				}
				else
				{
					pivotTableCacheDefinitionPart.PivotCacheDefinition.CacheSource.WorksheetSource.Reference = value;
				}
			}
		}

		private static void SplitCellAddressAndSheetname(string value, out string cellAddress, out string sheetName)
		{
			// Splitting at the last "!" keeps any "!" inside a quoted sheet name, e.g. "'Q1
			// Data'!A1:D20" gives range "A1:D20" and sheet "'Q1 Data'".
			var lastIndexOf = value.LastIndexOf("!");

			cellAddress = value.Substring(lastIndexOf + 1);
			sheetName = value.Substring(0, lastIndexOf);
			if (sheetName.StartsWith("'"))
			{
				// Drops the first and last characters, turning "'Q1 Data'" into "Q1 Data".
				sheetName = sheetName.Substring(1, sheetName.Length - 2);
			}
		}

		public void SetSourceData(string sourceData, string sheetName)
		{
			var pivotTableCacheDefinitionPart = FindPivotTableCacheDefinitionPart();

			// The sheetName argument is used only when sourceData carries no sheet prefix.
			if (sourceData.Contains("!"))
			{
				SplitCellAddressAndSheetname(sourceData, out string cellAddress, out string tempSheetName);
				AssignSoureDataValues(pivotTableCacheDefinitionPart, tempSheetName, cellAddress);
			}
			else
			{
				AssignSoureDataValues(pivotTableCacheDefinitionPart, sheetName, sourceData);
			}
		}

		private static void AssignSoureDataValues(PivotTableCacheDefinitionPart pivotTableCacheDefinitionPart, string sheetName, string cellAddress)
		{
			pivotTableCacheDefinitionPart.PivotCacheDefinition.CacheSource.WorksheetSource.Reference = cellAddress;
			pivotTableCacheDefinitionPart.PivotCacheDefinition.CacheSource.WorksheetSource.Sheet = sheetName;
		}
		
		public string Name
		{
			get { return ooxmlObject.PivotTableDefinition.Name; }
		}

		public int CacheIndex
		{
			get { return (int)ooxmlObject.PivotTableDefinition.CacheId.Value; }
			// CacheId is unsigned, so Convert.ToUInt32 throws OverflowException for negative
			// values; changing it also changes which cache FindPivotTableCacheDefinitionPart
			// resolves.
			set { ooxmlObject.PivotTableDefinition.CacheId.Value = Convert.ToUInt32(value); }
		}

		public object ContextObject
		{
			get
			{
				try
				{
					return ooxmlObject;
				}
				catch (Exception exception)
				{
					throw new ExcelException(exception);
				}
			}
		}

		public bool IsComObject()
		{
			return false;
		}

		private PivotTableCacheDefinitionPart FindPivotTableCacheDefinitionPart()
		{
			var workbookPart = (ooxmlObject.GetParentParts().FirstOrDefault() as WorksheetPart)
				.GetParentParts().FirstOrDefault() as WorkbookPart;

			// The workbook's PivotCache entry links the numeric cache id to a relationship id, and
			// that id selects the cache definition part.
			var pivotCache = workbookPart.Workbook.PivotCaches
				.Descendants<PivotCache>().Where(p => p.CacheId == CacheIndex).FirstOrDefault();

			return (PivotTableCacheDefinitionPart)workbookPart.GetPartById(pivotCache.Id);
		}

		public void RefreshTable()
		{
			// Nothing is recalculated here; the flag asks the spreadsheet application to refresh
			// the cache when the file is opened.
			FindPivotTableCacheDefinitionPart().PivotCacheDefinition.RefreshOnLoad = true;
		}

		public int ReleaseComObject()
		{
			return 1;
		}

		public Worksheet GetWorksheet()
		{
			return (ooxmlObject.GetParentParts().FirstOrDefault() as WorksheetPart).Worksheet;
		}
	}
}
