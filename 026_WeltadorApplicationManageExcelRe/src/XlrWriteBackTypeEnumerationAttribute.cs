/*
 * Wraps a data attribute whose stored value is a write-back type name and exposes it as
 * XlrWriteBackTypeEnumeration, converting through ElredorTypedEnumeration on every read and write.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   [ElredorEnumNames("NoWriteBack", "Mandatory", "Optional", "KeyItem")]
   [ElredorEnumDisplayValues("No Write Back", "Mandatory", "Optional", "Key Item")]
   internal class XlrWriteBackTypeEnumerationAttribute : ElredorEnumAttribute
   {
      public XlrWriteBackTypeEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      /// <summary>
      /// Seeds the stored value with the enumeration name of initialValue, not its numeric value.
      /// </summary>
      public XlrWriteBackTypeEnumerationAttribute(XlrWriteBackTypeEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      /// <summary>
      /// Hides the base EnumValue with new, so only references typed as this class get the typed
      /// conversion.
      /// </summary>
      public new XlrWriteBackTypeEnumeration EnumValue
      {         
         get
         {
            return ((XlrWriteBackTypeEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(XlrWriteBackTypeEnumeration), GetValue()));
         }
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(XlrWriteBackTypeEnumeration), value));
         }
      }
   }
}
