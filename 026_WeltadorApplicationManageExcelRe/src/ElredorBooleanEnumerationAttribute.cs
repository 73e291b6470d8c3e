using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// ElredorBooleanEnumeration.
   /// </summary>
   [ElredorEnumNames("FALSE", "TRUE")]
   [ElredorEnumDisplayValues("False", "True")]
   internal class ElredorBooleanEnumerationAttribute : ElredorEnumAttribute
   {
      public ElredorBooleanEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      public ElredorBooleanEnumerationAttribute(ElredorBooleanEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      /// <summary>
      /// Hides the base EnumValue so callers get the typed enumeration instead.
      /// </summary>
      public new ElredorBooleanEnumeration EnumValue
      {         
         get
         {
            return ((ElredorBooleanEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(ElredorBooleanEnumeration), GetValue()));
         }
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(ElredorBooleanEnumeration), value));
         }
      }
   }
}
