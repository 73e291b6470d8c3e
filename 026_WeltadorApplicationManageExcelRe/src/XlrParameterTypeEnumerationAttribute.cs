using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// XlrParameterTypeEnumeration.
   /// </summary>
   [ElredorEnumNames("DimensionItem", "FactItem", "StringConstant", "NumberConstant", "DateConstant", "DateTimeConstant", "SimpleFunction", "ComplexFunction")]
   [ElredorEnumDisplayValues("Dimension Item", "Fact Item", "String Constant", "Number Constant", "Date Constant", "Date Time Constant", "Simple Function", "Complex Function")]
   internal class XlrParameterTypeEnumerationAttribute : ElredorEnumAttribute
   {
      public XlrParameterTypeEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      public XlrParameterTypeEnumerationAttribute(XlrParameterTypeEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      /// <summary>
      /// Hides the base EnumValue so callers get the typed enumeration instead.
      /// </summary>
      public new XlrParameterTypeEnumeration EnumValue
      {         
         get
         {
            return ((XlrParameterTypeEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(XlrParameterTypeEnumeration), GetValue()));
         }
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(XlrParameterTypeEnumeration), value));
         }
      }
   }
}
