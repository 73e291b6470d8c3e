/*
 * Holds one OpenXML chart and its host sheet, and builds a new ExcelChart for them each time Chart
 * is read. It reports that it is not a COM object, and ReleaseComObject returns 0.
 */
using DocumentFormat.OpenXml.Drawing.Charts;

using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface.Ooxml {
	internal class ExcelChartObject : IExcelChartObject {

		private DocumentFormat.OpenXml.Drawing.Charts.Chart ooxmlObject;

        private IExcelWorksheetOrChartsheet excelWorksheet;

        public ExcelChartObject(DocumentFormat.OpenXml.Drawing.Charts.Chart chart, IExcelWorksheetOrChartsheet excelWorksheet) {
			ooxmlObject = chart;
			this.excelWorksheet = excelWorksheet;
		}

		public IExcelChart Chart {
			get {
				return new ExcelChart(ooxmlObject, excelWorksheet);
			}
		}

		public object ContextObject {
			get { return ooxmlObject; }
		}



		public bool IsComObject() {
			return false;
		}


		public int ReleaseComObject() {
			return 0;
		}


	}
}
