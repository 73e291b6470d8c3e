/*
 * Binds a data column to XlrCriteriaFunctionEnumeration. The column keeps a name from the list
 * below, and EnumValue turns that name into the enum value and back. The display list gives one
 * text for each name, at the same position as that name.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// XlrCriteriaFunctionEnumeration.
   /// </summary>
   [ElredorEnumNames("XlrItem", "XlrOperator", "XlrString", "XlrNumber", "XlrDate", "XlrStringParameter", "XlrNumberParameter", "XlrDateParameter", "XlrStringCSVariable", "XlrNumberCSVariable", "XlrDateCSVariable", "XlrInactiveFunction", "XlrWeltadorConstant", "XlrStringGlobalParameter", "XlrNumberGlobalParameter", "XlrDateGlobalParameter", "XlrSqlConstant", "XlrCriteriaItem")]
   [ElredorEnumDisplayValues("Xlr Item", "Xlr Operator", "Xlr String", "Xlr Number", "Xlr Date", "Xlr String Parameter", "Xlr Number Parameter", "Xlr Date Parameter", "Xlr String C S Variable", "Xlr Number C S Variable", "Xlr Date C S Variable", "Xlr Inactive Function", "Xlr Weltador Constant", "Xlr String Global Parameter", "Xlr Number Global Parameter", "Xlr Date Global Parameter", "Xlr Sql Constant", "Xlr Criteria Item")]
   internal class XlrCriteriaFunctionEnumerationAttribute : ElredorEnumAttribute
   {
      /// <summary>
      /// Passes the column to the base attribute; EnumValue then reads and writes it through
      /// GetValue and SetValue.
      /// </summary>
      public XlrCriteriaFunctionEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      /// <summary>
      /// Converts the starting value to its name before the base sees it. initialValue.GetType() is
      /// the enum type itself, the same type that EnumValue names with typeof.
      /// </summary>
      public XlrCriteriaFunctionEnumerationAttribute(XlrCriteriaFunctionEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      /// <summary>
      /// The new modifier hides the base EnumValue, so callers holding this class get
      /// XlrCriteriaFunctionEnumeration without a cast.
      /// </summary>
      public new XlrCriteriaFunctionEnumeration EnumValue
      {         
         get
         {
            return ((XlrCriteriaFunctionEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(XlrCriteriaFunctionEnumeration), GetValue()));
         }
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(XlrCriteriaFunctionEnumeration), value));
         }
      }
   }
}
