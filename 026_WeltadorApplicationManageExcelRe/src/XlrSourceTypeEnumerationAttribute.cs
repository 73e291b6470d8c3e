/*
 * Maps the name stored in a data column to an XlrSourceTypeEnumeration value. The constructors
 * bind the attribute to a column or seed it from an enum value, and EnumValue converts on every
 * read and write.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// XlrSourceTypeEnumeration.
   /// </summary>
   [ElredorEnumNames("OnLine", "DataMart")]
   [ElredorEnumDisplayValues("On Line", "Data Mart")]
   internal class XlrSourceTypeEnumerationAttribute : ElredorEnumAttribute
   {
      public XlrSourceTypeEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      /// <summary>
      /// Seeds the stored value with the enum's name rather than the enum itself, so it matches
      /// what a bound column holds.
      /// </summary>
      public XlrSourceTypeEnumerationAttribute(XlrSourceTypeEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      /// <summary>
      /// Declared with new, so code holding this object as an ElredorEnumAttribute reaches the base
      /// EnumValue, not this typed one.
      /// </summary>
      public new XlrSourceTypeEnumeration EnumValue
      {         
         get
         {
            return ((XlrSourceTypeEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(XlrSourceTypeEnumeration), GetValue()));
         }
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(XlrSourceTypeEnumeration), value));
         }
      }
   }
}
