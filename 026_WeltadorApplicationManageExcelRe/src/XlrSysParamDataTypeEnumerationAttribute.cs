/*
 * Gives typed access to a column that stores one of four names for XlrSysParamDataTypeEnumeration.
 * Reads and writes pass through ElredorTypedEnumeration, turning the stored name into the enum
 * value and back.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// XlrSysParamDataTypeEnumeration.
   /// </summary>
   [ElredorEnumNames("String", "Number", "Date", "Boolean")]
   [ElredorEnumDisplayValues("String", "Number", "Date", "Boolean")]
   internal class XlrSysParamDataTypeEnumerationAttribute : ElredorEnumAttribute
   {
      public XlrSysParamDataTypeEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      /// <summary>
      /// The initial value is converted to its name using its own runtime type, which for this
      /// parameter is always XlrSysParamDataTypeEnumeration.
      /// </summary>
      public XlrSysParamDataTypeEnumerationAttribute(XlrSysParamDataTypeEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      public new XlrSysParamDataTypeEnumeration EnumValue
      {         
         get
         {
            return ((XlrSysParamDataTypeEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(XlrSysParamDataTypeEnumeration), GetValue()));
         }
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(XlrSysParamDataTypeEnumeration), value));
         }
      }
   }
}
