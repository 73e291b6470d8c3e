/*
 * Separates simple from advanced functions, with a display text for each; __na has no entry.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   [ElredorEnumNames("SimpleFunction", "AdvancedFunction")]
   [ElredorEnumDisplayValues("Simple Function", "Advanced Function")]
   internal enum XlrFunctionTypeEnumeration
   {
      SimpleFunction,
      AdvancedFunction,
      __na
   }
}
