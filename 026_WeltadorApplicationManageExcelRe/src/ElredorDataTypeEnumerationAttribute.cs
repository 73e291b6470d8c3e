using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// ElredorDataTypeEnumeration.
   /// </summary>
   [ElredorEnumNames("STRING", "NUMBER", "DATE")]
   [ElredorEnumDisplayValues("String", "Number", "Date")]
   internal class ElredorDataTypeEnumerationAttribute : ElredorEnumAttribute
   {
      public ElredorDataTypeEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      public ElredorDataTypeEnumerationAttribute(ElredorDataTypeEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      /// <summary>
      /// Hides the base EnumValue so callers get the typed enumeration instead.
      /// </summary>
      public new ElredorDataTypeEnumeration EnumValue
      {         
         get
         {
            return ((ElredorDataTypeEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(ElredorDataTypeEnumeration), GetValue()));
         }
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(ElredorDataTypeEnumeration), value));
         }
      }
   }
}
