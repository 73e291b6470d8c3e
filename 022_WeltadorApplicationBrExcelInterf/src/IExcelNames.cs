/*
 * Enumerable set of names. Add takes a name and refers-to text, optionally with a worksheet, and
 * Item looks a name up by string.
 */
using System.Collections.Generic;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel Names interface
   /// </summary>
   public interface IExcelNames : IExcelBase, IEnumerable<IExcelName>
   {
      IExcelName Add( string name, string refersTo );
      IExcelName Add( string name, string refersTo, IExcelWorksheet workSheet );
      IExcelName Item( string index );
   }
}
