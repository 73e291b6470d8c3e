/*
 * Lists the kinds of element a criteria expression can hold, such as items, operators, constants,
 * parameters and variables, with one name and one display text per member.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Both lists run in member declaration order; __na is the only member without an entry.
   /// </summary>
   [ElredorEnumNames("XlrItem", "XlrOperator", "XlrString", "XlrNumber", "XlrDate", "XlrStringParameter", "XlrNumberParameter", "XlrDateParameter", "XlrStringCSVariable", "XlrNumberCSVariable", "XlrDateCSVariable", "XlrInactiveFunction", "XlrWeltadorConstant", "XlrStringGlobalParameter", "XlrNumberGlobalParameter", "XlrDateGlobalParameter", "XlrSqlConstant", "XlrCriteriaItem")]
   [ElredorEnumDisplayValues("Xlr Item", "Xlr Operator", "Xlr String", "Xlr Number", "Xlr Date", "Xlr String Parameter", "Xlr Number Parameter", "Xlr Date Parameter", "Xlr String C S Variable", "Xlr Number C S Variable", "Xlr Date C S Variable", "Xlr Inactive Function", "Xlr Weltador Constant", "Xlr String Global Parameter", "Xlr Number Global Parameter", "Xlr Date Global Parameter", "Xlr Sql Constant", "Xlr Criteria Item")]
   internal enum XlrCriteriaFunctionEnumeration
   {
      XlrItem,
      XlrOperator,
      XlrString,
      XlrNumber,
      XlrDate,
      /// <summary>
      /// String, number and date variants repeat for parameters, CS variables and global
      /// parameters, each time in that order.
      /// </summary>
      XlrStringParameter,
      XlrNumberParameter,
      XlrDateParameter,
      XlrStringCSVariable,
      XlrNumberCSVariable,
      XlrDateCSVariable,
      XlrInactiveFunction,
      XlrWeltadorConstant,
      XlrStringGlobalParameter,
      XlrNumberGlobalParameter,
      XlrDateGlobalParameter,
      XlrSqlConstant,
      XlrCriteriaItem,
      __na
   }
}
