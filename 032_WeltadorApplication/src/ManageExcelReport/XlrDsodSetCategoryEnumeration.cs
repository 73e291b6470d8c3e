/*
 * Lists the eight Dsod set categories, from Sum and List through ZoomIn, DrillDown and
 * Transaction, each with a display text; __na has none.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   [ElredorEnumNames("Sum", "List", "BasicData", "Pivot", "Lov", "ZoomIn", "DrillDown", "Transaction")]
   [ElredorEnumDisplayValues("Sum", "List", "Basic Data", "Pivot", "Lov", "Zoom In", "Drill Down", "Transaction")]
   internal enum XlrDsodSetCategoryEnumeration
   {
      Sum,
      List,
      BasicData,
      Pivot,
      Lov,
      ZoomIn,
      DrillDown,
      Transaction,
      __na
   }
}
