/*
 * Binds a data column to XlrEnabledSourceTypeEnumeration, one of four names such as OnLine or
 * NotDefined, each paired with the display text at the same position. EnumValue converts between
 * the name and the enum.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// XlrEnabledSourceTypeEnumeration.
   /// </summary>
   [ElredorEnumNames("OnLine", "DataMart", "All", "NotDefined")]
   [ElredorEnumDisplayValues("On Line", "Data Mart", "All", "Not Defined")]
   internal class XlrEnabledSourceTypeEnumerationAttribute : ElredorEnumAttribute
   {
      public XlrEnabledSourceTypeEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      public XlrEnabledSourceTypeEnumerationAttribute(XlrEnabledSourceTypeEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      /// <summary>
      /// The new modifier hides rather than overrides the base EnumValue, so code that sees only
      /// the base type reaches the base member instead of this typed one.
      /// </summary>
      public new XlrEnabledSourceTypeEnumeration EnumValue
      {         
         get
         {
            return ((XlrEnabledSourceTypeEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(XlrEnabledSourceTypeEnumeration), GetValue()));
         }
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(XlrEnabledSourceTypeEnumeration), value));
         }
      }
   }
}
