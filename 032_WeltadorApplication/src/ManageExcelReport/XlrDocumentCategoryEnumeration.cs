/*
 * Lists the document categories Startup, DesignMaster, ResultHandling, Design and Lobby, each with
 * a display text; __na has none.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   [ElredorEnumNames("Startup", "DesignMaster", "ResultHandling", "Design", "Lobby")]
   [ElredorEnumDisplayValues("Startup", "Design Master", "Result Handling", "Design", "Lobby")]
   internal enum XlrDocumentCategoryEnumeration
   {
      Startup,
      DesignMaster,
      ResultHandling,
      Design,
      Lobby,
      __na
   }
}
