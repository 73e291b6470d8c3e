/*
 * Excel workbook formats: legacy xls, xlsx and macro-enabled xlsm.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum ExcelFileVersion
    {
        XLS2003,
        XLSX2007,
        XLSM2007,
        __na
    }
}
