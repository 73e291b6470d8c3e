using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   [ElredorEnumNames("FALSE", "TRUE")]
   [ElredorEnumDisplayValues("False", "True")]
   internal enum ElredorBooleanEnumeration
   {
      FALSE,
      TRUE,
      /// <summary>
      /// __na has no entry in ElredorEnumNames or ElredorEnumDisplayValues.
      /// </summary>
      __na
   }
}
