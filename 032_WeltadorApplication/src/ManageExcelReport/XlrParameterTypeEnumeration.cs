/*
 * Lists what a parameter can be: a dimension or fact item, a string, number, date or date-time
 * constant, or a simple or complex function.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   [ElredorEnumNames("DimensionItem", "FactItem", "StringConstant", "NumberConstant", "DateConstant", "DateTimeConstant", "SimpleFunction", "ComplexFunction")]
   [ElredorEnumDisplayValues("Dimension Item", "Fact Item", "String Constant", "Number Constant", "Date Constant", "Date Time Constant", "Simple Function", "Complex Function")]
   internal enum XlrParameterTypeEnumeration
   {
      DimensionItem,
      FactItem,
      StringConstant,
      NumberConstant,
      DateConstant,
      /// <summary>
      /// Date-time constants have their own member, separate from DateConstant.
      /// </summary>
      DateTimeConstant,
      SimpleFunction,
      ComplexFunction,
      __na
   }
}
