/*
 * Wraps one OpenXML chart element together with the worksheet or chartsheet that holds it, and
 * maps chart operations onto the spreadsheet package. Name, visibility and deletion branch on the
 * host: a LocaChartsheet handles them itself, while for other hosts the code finds the drawing
 * anchor whose chart part holds this same Chart element and edits its graphic frame. Series come
 * from the plot area's XML. Pivot links are read and rewritten by splitting the pivot source name
 * at its last "!". CloneExcelChart copies a chartsheet's parts into new parts and registers a new
 * workbook sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Drawing.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Office2013.Drawing.ChartStyle;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Core.ContainerObjects;


namespace Weltador.Application.Br.ExcelInterface.Ooxml {
	internal class ExcelChart : IExcelChart {

		/// <summary>
		/// Compared by reference in GetTwoCellAnchor, so it must be the exact element instance
		/// inside the package's chart part, not a copy.
		/// </summary>
		private DocumentFormat.OpenXml.Drawing.Charts.Chart ooxmlObject;
		// Use for ChartSheet
		private IExcelWorksheetOrChartsheet excelWorkOrChartSheet;

		public ExcelChart(DocumentFormat.OpenXml.Drawing.Charts.Chart chart, IExcelWorksheetOrChartsheet excelWorksheet) {
			ooxmlObject = chart;
			excelWorkOrChartSheet = excelWorksheet;
		}

		public IExcelPivotLayout PivotLayout {
			get {
				
				// Each sheet of the report workbook is tested against the sheet name taken from
				// the chart's pivot source; the first sheet that matches supplies the
				// WorksheetPart for the pivot layout.
				foreach (IExcelWorksheet poSheet in BrDesignTemplate.Instance.ReportBook.ExecWb.WorkSheets) {
					
					// The pivot source lookup does not depend on poSheet. If the chart has none,
					// the first pass of the loop returns null.
					DocumentFormat.OpenXml.Drawing.Charts.PivotSource ps = (ooxmlObject.Parent as ChartSpace).Descendants<DocumentFormat.OpenXml.Drawing.Charts.PivotSource>().FirstOrDefault();
					if(ps != null) {
						// '[1]PivotTableOrder'!PivotOrder$
						string pivotTable = ps.PivotTableName.Text;
						// For '[1]PivotTableOrder'!PivotOrder$ this gives the table "PivotOrder$".
						// The sheet part becomes "[1]PivotTableOrder" after the quotes are
						// trimmed, then "PivotTableOrder" once the text up to "]" is dropped.
						string pivotTableName = pivotTable.Substring(pivotTable.LastIndexOf("!")+1);
						string sheetName = pivotTable.Substring(0, pivotTable.LastIndexOf("!")).Trim('\'');
						if (sheetName.StartsWith("[")) {
							int ind = sheetName.IndexOf("]");
							sheetName = sheetName.Substring(ind +1);
						}
						if(!sheetName.Equals(poSheet.Name)) {
							continue;
						}

						return new ExcelPivotLayout(pivotTableName, (poSheet.ContextObject as Worksheet).WorksheetPart);
					}
					return null;
				}
				return null;
			}
		}

        public IExcelChartObjects ChartObjects {
			get {
				return new ExcelChartObjects(this.excelWorkOrChartSheet);
			}
		}

		public string Name {
            get {
                // A chartsheet's chart carries the sheet's name; an embedded chart's name is
                // stored on its graphic frame.
                if(excelWorkOrChartSheet is LocaChartsheet) {
					return (excelWorkOrChartSheet as LocaChartsheet).Name;
				}
				return GetChartName();
			}
			set {
				if(excelWorkOrChartSheet is LocaChartsheet) {
					(excelWorkOrChartSheet as LocaChartsheet).Name = value;
				} else {
					SetChartName(value);
				}
			}
		}

		public XlSheetVisibility Visible {
			get {
				if(excelWorkOrChartSheet is LocaChartsheet) {
					return (excelWorkOrChartSheet as LocaChartsheet).Visibility;
				}
                // Visibility exists only for chartsheets; reading or setting it for an embedded
                // chart throws.
                throw new NotSupportedException();
			}
            set {
                if(excelWorkOrChartSheet is LocaChartsheet) {
					(excelWorkOrChartSheet as LocaChartsheet).Visibility = value;
				} else {
                    throw new NotSupportedException();
				}
			}
		}

		public object ContextObject {
			get { return ooxmlObject; }
		}

		public void Delete() {
            if(excelWorkOrChartSheet is LocalWorksheet) {
				// The chart is found by the name on its graphic frame, so charts sharing a name
				// are all affected by DeleteChart.
				DeleteChart(excelWorkOrChartSheet.DrawingsPart, GetChartName());
			} else if(excelWorkOrChartSheet is LocaChartsheet) {
				(excelWorkOrChartSheet as LocaChartsheet).Delete();
			}
		}


		public bool IsComObject() {
			throw new NotSupportedException();
		}

		public IExcelChart Location(XlChartLocation location, string name) {
			throw new NotSupportedException();
		}

		public void Move(IExcelChart chart) {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Left empty, so it succeeds and changes nothing.
		/// </summary>
		public void Refresh() {
		}

		/// <summary>
		/// Always reports 1; no COM object is involved.
		/// </summary>
		public int ReleaseComObject() {
			return 1;
		}

		public IExcelSeries SeriesCollection(int index) {
			ExcelSeries excelSeries = null;
			var list = GetSeriesCollection();
			// Callers pass a 1-based index, so index 1 reads list[0]. An index past the end
			// returns null.
			int i = index - 1;
            if (list.Count > i) {
				excelSeries = list[i];

			}
			return excelSeries;
		}

		public IExcelSeriesCollection SeriesCollection() {
			var list = GetSeriesCollection();
			return new ExcelSeriesCollection(ooxmlObject, list);
		}

		public void SetChartProperties(IExcelPivotTable endUserPivot, IExcelWorksheet excelSheet, IExcelChart designChart) {
			//   '[1]PivotTableOrder'!PivotOrder$

			DocumentFormat.OpenXml.Drawing.Charts.PivotSource pivSource = (ooxmlObject.Parent as ChartSpace).Descendants<DocumentFormat.OpenXml.Drawing.Charts.PivotSource>().FirstOrDefault();
			if(pivSource != null) {
				string pivotTable = pivSource.PivotTableName.Text;
				string pivotTableName = pivotTable.Substring(pivotTable.LastIndexOf("!") + 1);
				// Unlike PivotLayout, quotes are not trimmed here. For an unquoted "[1]Orders!Tab"
				// the prefix "[1]" is dropped, so oldSheetName is "Orders" and the text becomes
				// "[1]Sheet2!Tab" for a sheet named Sheet2.
				string oldSheetName = pivotTable.Substring(0, pivotTable.LastIndexOf("!"));
				if (oldSheetName.StartsWith("[")) {
					int ind = oldSheetName.IndexOf("]");
					oldSheetName = oldSheetName.Substring(ind + 1);
				}

				// Replace swaps every occurrence of the old name in the string, not only the sheet
				// part.
				pivotTable = pivotTable.Replace(oldSheetName, excelSheet.Name);
				pivSource.PivotTableName.Text = pivotTable;
			}
		}


		public void Unprotect() {
			throw new NotSupportedException();
		}

		#region Helpers


		private List<ExcelSeries> GetSeriesCollection() {
			var list = new List<ExcelSeries>();
			// Descendants run in document order, so the first element whose inner XML holds a
			// "<c:ser" tag is the outermost plot group that contains series. Only that one group
			// is read, and the match relies on the "c" prefix in the serialized XML.
			var charts =  ooxmlObject.PlotArea.Descendants().Where(d => d.InnerXml.Contains("<c:ser")).FirstOrDefault();
			if(charts != null) {
				foreach(var series in charts.Descendants().Where(d => d.OuterXml.Contains("<c:ser"))) {
					// Every series gets the type resolved from the shared group element, so all of
					// them report the same chart type.
					list.Add(new ExcelSeries(series, ResolveChartType(charts)));
				}
			}
			return list;
		}

		private XlChartType ResolveChartType(OpenXmlElement item) {
			// Any element that is not a BarChart, and any bar grouping other than the three
			// listed, yields xlColumnStacked.
			XlChartType chartType = XlChartType.xlColumnStacked;
			if(item is BarChart && (item as BarChart).BarGrouping.Val.InnerText == "clustered") {
				chartType = XlChartType.xlColumnClustered;
			}else if(item is BarChart && (item as BarChart).BarGrouping.Val.InnerText == "pie") {
				chartType = XlChartType.xlPie;
			}else if(item is BarChart && (item as BarChart).BarGrouping.Val.InnerText == "stacked") {
				chartType = XlChartType.xlColumnStacked;
			}
			return chartType;
		}

		private OpenXmlCompositeElement GetTwoCellAnchor(DrawingsPart dp) {

			OpenXmlCompositeElement twc = null;
			// Two-cell anchors are searched first and absolute anchors second. An anchor matches
			// when its referenced chart part's first Chart is this very element instance; null
			// comes back if neither kind matches.
			foreach (TwoCellAnchor ta in dp.WorksheetDrawing.Elements<TwoCellAnchor>()) {
				if(ta.InnerXml.Contains("<c:chart")) {
					var cr = ta.Descendants<DocumentFormat.OpenXml.Drawing.GraphicData>().FirstOrDefault().ElementAt(0) as ChartReference;
					ChartSpace chartSpace = (dp.GetPartById(cr.Id.Value) as ChartPart).ChartSpace;
					if(ooxmlObject == chartSpace.Descendants<DocumentFormat.OpenXml.Drawing.Charts.Chart>().FirstOrDefault()) {
						twc = ta;
						break;
					}
				}
            }
            if(twc != null) {
				return twc;
			}
			// The chartsheet drawings built by CloneExcelChart hold their chart in an absolute
			// anchor, which this second pass covers.
			foreach (AbsoluteAnchor ta in dp.WorksheetDrawing.Elements<AbsoluteAnchor>()) {
				if(ta.InnerXml.Contains("<c:chart")) {
					var cr = ta.Descendants<DocumentFormat.OpenXml.Drawing.GraphicData>().FirstOrDefault().ElementAt(0) as ChartReference;
					ChartSpace chartSpace = (dp.GetPartById(cr.Id.Value) as ChartPart).ChartSpace;
					if(ooxmlObject == chartSpace.Descendants<DocumentFormat.OpenXml.Drawing.Charts.Chart>().FirstOrDefault()) {
						twc = ta;
						break;
					}
				}
			}
			return twc;
		}

		/// <summary>
		/// Get the chart name from its graphic frame
		/// </summary>
		private string GetChartName() {
			// Stays empty when no anchor or graphic frame for this chart is found.
			string name = "";
			var gf = GetGraphicFrame(GetTwoCellAnchor(excelWorkOrChartSheet.DrawingsPart));
			if(gf != null) {
				name = gf.NonVisualGraphicFrameProperties.NonVisualDrawingProperties.Name;
			}
			return name;
		}

		private static GraphicFrame GetGraphicFrame(OpenXmlCompositeElement twc) {
			GraphicFrame gf = null;
			if(twc is AbsoluteAnchor) {
				gf = (twc as AbsoluteAnchor).Descendants<GraphicFrame>().FirstOrDefault();
			}else if(twc is TwoCellAnchor) {
				gf = (twc as TwoCellAnchor).Descendants<GraphicFrame>().FirstOrDefault();
			}
			return gf;
		}

		/// <summary>
		/// Set the chart name on its graphic frame
		/// </summary>
		private void SetChartName(string chartName) {
			// Does nothing when the chart's anchor or frame cannot be found.
			var gf = GetGraphicFrame(GetTwoCellAnchor(excelWorkOrChartSheet.DrawingsPart));
			if(gf != null) {
				gf.NonVisualGraphicFrameProperties.NonVisualDrawingProperties.Name= chartName;
			}
		}



		private void DeleteChart(DrawingsPart dp, string chartName) {
			WorksheetDrawing worksheetDrawing1 = dp.WorksheetDrawing;
			TwoCellAnchor twoCellAnchor = null;
			foreach (TwoCellAnchor ta in worksheetDrawing1.Elements<TwoCellAnchor>()) {
				// Every two-cell anchor whose first drawing name equals chartName has its chart
				// part deleted. Only the last anchor matched is kept for removal below.
				if(ta.InnerXml.Contains("<c:chart") && ta.Descendants<NonVisualDrawingProperties>().FirstOrDefault().Name.Value.Equals(chartName)) {
					var cr = ta.Descendants<DocumentFormat.OpenXml.Drawing.GraphicData>().FirstOrDefault().ElementAt(0) as ChartReference;
					ChartPart partId = dp.GetPartById(cr.Id.Value) as ChartPart;
					twoCellAnchor = ta;
					dp.DeletePart(partId);
				}
			}
			// The chart part is deleted while the loop runs, but the anchor is removed only after
			// it ends, because removing children during Elements enumeration would disturb the
			// iteration.
			worksheetDrawing1.RemoveChild(twoCellAnchor);
        }

        #endregion
        /// <summary>
        /// Compares serialized XML, so two distinct charts with identical markup are equal. other's
        /// ContextObject must be a Chart, otherwise otherChart is null.
        /// </summary>
        public bool Equals(IExcelChart other) {
            string ownXml = this.ooxmlObject.OuterXml;
            var otherChart = other.ContextObject as DocumentFormat.OpenXml.Drawing.Charts.Chart;
            return ownXml.Equals(otherChart.OuterXml);
        }

        /// <summary>
        /// The host must be a LocaChartsheet, because its part is read as a ChartsheetPart. Only
        /// the first chart part of its drawing is copied, together with its optional color-style
        /// and chart-style parts.
        /// </summary>
        public IExcelChart CloneExcelChart(string chartSheetName) {

			
			SpreadsheetDocument sd = ExcelApplication.Instance.ContextObject as SpreadsheetDocument;
			WorkbookPart wbPart = sd.WorkbookPart;
			LocaChartsheet excelchartsheet = (this.excelWorkOrChartSheet as LocaChartsheet);
			ChartsheetPart chSp = excelchartsheet.SheetPart as ChartsheetPart;
			// Every XML tree is deep-cloned before any new part is created, so the new parts own
			// copies and edits to them leave the source chartsheet unchanged.
			Chartsheet newChSheet = (Chartsheet)chSp.Chartsheet.CloneNode(true);
			var chartPart = chSp.DrawingsPart.ChartParts.FirstOrDefault();
			ChartSpace newChartSpace = (ChartSpace)chartPart.ChartSpace.CloneNode(true);
			var worksheetDrawing = (WorksheetDrawing)chSp.DrawingsPart.WorksheetDrawing.CloneNode(true);

			DocumentFormat.OpenXml.Office2013.Drawing.ChartStyle.ColorStyle newColorStyle = null;
			if(chartPart.ChartColorStyleParts.FirstOrDefault() != null) {
				newColorStyle = (DocumentFormat.OpenXml.Office2013.Drawing.ChartStyle.ColorStyle)chartPart.ChartColorStyleParts.FirstOrDefault().ColorStyle.CloneNode(true);
			}

			DocumentFormat.OpenXml.Office2013.Drawing.ChartStyle.ChartStyle newChartStyle = null;
			if (chartPart.ChartStyleParts.FirstOrDefault() != null) {
				newChartStyle = (DocumentFormat.OpenXml.Office2013.Drawing.ChartStyle.ChartStyle)chartPart.ChartStyleParts.FirstOrDefault().ChartStyle.CloneNode(true);
			}
			// The new parts are chained as workbook part, then chartsheet part, then drawings
			// part, then chart part, so each one can be reached from the one before it.
			ChartsheetPart newChartsheetPart = wbPart.AddNewPart<ChartsheetPart>();
			newChartsheetPart.Chartsheet = newChSheet;
			DrawingsPart newDrawingPart = newChartsheetPart.AddNewPart<DrawingsPart>();

			string newDrawingId = newChartsheetPart.GetIdOfPart(newDrawingPart);
			// The cloned chartsheet still holds the relationship id of the source drawing; this
			// repoints it at the new drawings part.
			newChSheet.Elements<DocumentFormat.OpenXml.Spreadsheet.Drawing>().FirstOrDefault().Id = newDrawingId;
			ChartPart newChartPart = newDrawingPart.AddNewPart<ChartPart>();

			newChartPart.ChartSpace = newChartSpace;


            if (newColorStyle != null)
            {
                var newColorStylePart = newChartPart.AddNewPart<ChartColorStylePart>();
                newColorStylePart.ColorStyle = newColorStyle;
            }
            if (newChartStyle != null)
            {

                var newChartStylePart = newChartPart.AddNewPart<ChartStylePart>();
                newChartStylePart.ChartStyle = newChartStyle;
            }


            // Likewise, the chart reference inside the cloned absolute anchor is repointed to the
            // new chart part before the drawing is attached.
            string newChartId = newDrawingPart.GetIdOfPart(newChartPart);

            ((worksheetDrawing.Elements<AbsoluteAnchor>().FirstOrDefault()
                .Elements<DocumentFormat.OpenXml.Drawing.Spreadsheet.GraphicFrame>().FirstOrDefault().Graphic
                .Elements<DocumentFormat.OpenXml.Drawing.GraphicData>()).FirstOrDefault()
                .Elements<DocumentFormat.OpenXml.Drawing.Charts.ChartReference>().FirstOrDefault()).Id.Value = newChartId;

            newDrawingPart.WorksheetDrawing = worksheetDrawing;




            string chartsheetRelId = wbPart.GetIdOfPart(newChartsheetPart);
			DocumentFormat.OpenXml.Spreadsheet.Sheets workbookSheets = wbPart.Workbook.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.Sheets>();
			uint newSheetId = 1;
			if(workbookSheets.Elements<DocumentFormat.OpenXml.Spreadsheet.Sheet>().Any()) {
				// The new sheet id is the highest existing id plus one; ids 1, 2 and 5 give 6, and
				// an empty sheet list gives 1.
				newSheetId = workbookSheets.Elements<DocumentFormat.OpenXml.Spreadsheet.Sheet>().Select(s => s.SheetId.Value).Max() + 1;
			}
			Sheet newSheet = new Sheet() { Id = chartsheetRelId, SheetId = newSheetId, Name = chartSheetName };
			
			workbookSheets.Append(newSheet);

			// The returned chart wraps the element inside the new part, so later name or delete
			// calls act on the copy.
			LocaChartsheet localCSheet = new LocaChartsheet(newChartsheetPart.Chartsheet);
			return new ExcelChart(newChartPart.ChartSpace.Descendants<DocumentFormat.OpenXml.Drawing.Charts.Chart>().FirstOrDefault(), localCSheet);

        }
	}
}
