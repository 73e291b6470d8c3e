/*
 * IConstructorArgs wrapping the IExcelWorksheet passed in, which stays settable afterwards.
 */
using Weltador.Application.Br.ExcelInterface;

namespace Weltador.Application.Br.Core.Interfaces.ConstructorArgs
{
    public class ReportSheetConstructorArgs: IConstructorArgs
    {
        public ReportSheetConstructorArgs( IExcelWorksheet sheet)
        {
            Sheet = sheet;
        }
        public IExcelWorksheet Sheet { get; set; }
    }
}
