using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// ImplementationTypeEnumeration.
   /// </summary>
   [ElredorEnumNames("CLIENT", "SERVER")]
   [ElredorEnumDisplayValues("Client", "Server")]
   internal class ImplementationTypeEnumerationAttribute : ElredorEnumAttribute
   {
      public ImplementationTypeEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      public ImplementationTypeEnumerationAttribute(ImplementationTypeEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      /// <summary>
      /// Hides the base EnumValue so callers get the typed enumeration instead.
      /// </summary>
      public new ImplementationTypeEnumeration EnumValue
      {         
         get
         {
            return ((ImplementationTypeEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(ImplementationTypeEnumeration), GetValue()));
         }
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(ImplementationTypeEnumeration), value));
         }
      }
   }
}
