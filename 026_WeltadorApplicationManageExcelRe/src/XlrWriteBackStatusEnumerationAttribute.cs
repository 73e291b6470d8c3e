/*
 * Holds a write-back status as one of three names in a column and exposes it as
 * XlrWriteBackStatusEnumeration. Each read converts the stored name through
 * ElredorTypedEnumeration, so no enum value is kept between calls.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// XlrWriteBackStatusEnumeration.
   /// </summary>
   [ElredorEnumNames("Posted", "Processed", "ProcessedWithError")]
   [ElredorEnumDisplayValues("Posted", "Processed", "Processed With Error")]
   internal class XlrWriteBackStatusEnumerationAttribute : ElredorEnumAttribute
   {
      public XlrWriteBackStatusEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      public XlrWriteBackStatusEnumerationAttribute(XlrWriteBackStatusEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      /// <summary>
      /// Hides the base EnumValue with new, so the typed conversion applies only when the object is
      /// used through this class rather than through ElredorEnumAttribute.
      /// </summary>
      public new XlrWriteBackStatusEnumeration EnumValue
      {         
         get
         {
            return ((XlrWriteBackStatusEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(XlrWriteBackStatusEnumeration), GetValue()));
         }
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(XlrWriteBackStatusEnumeration), value));
         }
      }
   }
}
