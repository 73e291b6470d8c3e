/*
 * Declares a contract that exposes the OpenXML part behind a sheet and its drawings part.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    internal interface IExcelWorksheetOrChartsheet
    {
        OpenXmlPart SheetPart { get; }

        DrawingsPart DrawingsPart { get; }

    }
}
