/*
 * Border settings of a range: colour index and line style, both readable and writable.
 */
using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel borders interface
   /// </summary>
   public interface IExcelBorders : IExcelBase
   {
      XlColorIndex ColorIndex { get; set; }
      XlLineStyle LineStyle { get; set; }
   }
}
