/*
 * Collects the charts shown on one worksheet or chartsheet and deletes them by name. The
 * constructor takes a snapshot of the host's chart parts and wraps each Chart element as an
 * ExcelChartObject. Count and enumeration read that snapshot. DeleteChartObject edits the drawing
 * part directly, using the same name-based anchor match as ExcelChart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Drawing.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using Weltador.Application.Br.ExcelInterface.Enumerations;


namespace Weltador.Application.Br.ExcelInterface.Ooxml {
	internal class ExcelChartObjects : IExcelChartObjects {

        private IExcelWorksheetOrChartsheet worksheet;
        /// <summary>
        /// Filled once in the constructor; DeleteChartObject removes parts from the package but not
        /// entries from this list, so Count and enumeration still include a deleted chart.
        /// </summary>
        private List<ExcelChartObject> chartObjects = new List<ExcelChartObject>();

		public ExcelChartObjects(IExcelWorksheetOrChartsheet excelWorksheet) {
			this.worksheet = excelWorksheet;
			if (excelWorksheet != null && excelWorksheet.DrawingsPart != null && excelWorksheet.DrawingsPart.ChartParts != null) {
				foreach (ChartPart cp in excelWorksheet.DrawingsPart.ChartParts) {
                    // For a chartsheet, only chart parts that have a chart drawing part are taken;
                    // for any other host, every chart part counts.
                    if ( ! ( excelWorksheet is LocaChartsheet ) || cp.ChartDrawingPart != null ) {
                        if ( cp.ChartSpace != null ) {
                            foreach ( var chart in cp.ChartSpace.Elements<DocumentFormat.OpenXml.Drawing.Charts.Chart>() ) {
                                this.chartObjects.Add( new ExcelChartObject( chart, this.worksheet ) );
                            }
                        }
                    }
                }
			}
        }

		public int Count {
			get {	return this.chartObjects.Count;	}
		}

		public bool Visible {
			get { return true; }
		}

		public object ContextObject {
			get { throw new NotSupportedException(); }
		}
		public IExcelChartObject AddChartObject(IExcelChart chart) {
			throw new NotSupportedException();
		}

		public void DeleteChartObject(IExcelChartObject chartObject) {
			// For a chartsheet host the name comes from the sheet itself; otherwise it comes from
			// the chart's graphic frame.
			string chartName = chartObject.Chart.Name;
			DrawingsPart dp = this.worksheet.DrawingsPart;
			if(dp != null) {
				WorksheetDrawing worksheetDrawing1 = dp.WorksheetDrawing;
				TwoCellAnchor twoCellAnchor = null;
				foreach (TwoCellAnchor ta in worksheetDrawing1.Elements<TwoCellAnchor>()) {
					if(ta.InnerXml.Contains("<c:chart") && ta.Descendants<NonVisualDrawingProperties>().FirstOrDefault().Name.Value.Equals(chartName)) {
						var cr = ta.Descendants<DocumentFormat.OpenXml.Drawing.GraphicData>().FirstOrDefault().ElementAt(0) as ChartReference;
						ChartPart partId = dp.GetPartById(cr.Id.Value) as ChartPart;
						twoCellAnchor = ta;
						dp.DeletePart(partId);
					}
				}
				// As in ExcelChart.DeleteChart, the anchor is removed after the loop so the
				// Elements enumeration is not changed while it runs.
				worksheetDrawing1.RemoveChild(twoCellAnchor);
			}
		}

		public IEnumerator GetEnumerator() {
			return this.chartObjects.GetEnumerator();
		}

		public bool IsComObject() {
			return false;
		}


		public int ReleaseComObject() {
			return 0;
		}
	}
}
