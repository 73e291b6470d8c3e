/*
 * Lists which source types are enabled.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   [ElredorEnumNames("OnLine", "DataMart", "All", "NotDefined")]
   [ElredorEnumDisplayValues("On Line", "Data Mart", "All", "Not Defined")]
   internal enum XlrEnabledSourceTypeEnumeration
   {
      OnLine,
      DataMart,
      All,
      /// <summary>
      /// NotDefined is a named, displayable member, unlike __na, which has no entry.
      /// </summary>
      NotDefined,
      __na
   }
}
