/*
 * Wraps a worksheet element for the shared sheet interface, exposing its worksheet part and that
 * part's drawings part.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    internal class LocalWorksheet : IExcelWorksheetOrChartsheet
    {
        private Worksheet worksheet;

        public LocalWorksheet(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public OpenXmlPart SheetPart => worksheet.WorksheetPart!;

        public DrawingsPart DrawingsPart => worksheet.WorksheetPart!.DrawingsPart!;
    }
}
