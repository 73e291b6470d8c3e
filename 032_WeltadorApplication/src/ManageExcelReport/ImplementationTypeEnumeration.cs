/*
 * Marks an implementation as client or server; __na has no name or display entry.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   [ElredorEnumNames("CLIENT", "SERVER")]
   [ElredorEnumDisplayValues("Client", "Server")]
   internal enum ImplementationTypeEnumeration
   {
      CLIENT,
      SERVER,
      __na
   }
}
