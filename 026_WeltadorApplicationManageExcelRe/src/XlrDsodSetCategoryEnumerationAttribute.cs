/*
 * Binds a data column to XlrDsodSetCategoryEnumeration. The column keeps one of the eight names
 * below, paired by position with the display texts, and EnumValue converts between name and enum
 * value.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// XlrDsodSetCategoryEnumeration.
   /// </summary>
   [ElredorEnumNames("Sum", "List", "BasicData", "Pivot", "Lov", "ZoomIn", "DrillDown", "Transaction")]
   [ElredorEnumDisplayValues("Sum", "List", "Basic Data", "Pivot", "Lov", "Zoom In", "Drill Down", "Transaction")]
   internal class XlrDsodSetCategoryEnumerationAttribute : ElredorEnumAttribute
   {
      public XlrDsodSetCategoryEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      /// <summary>
      /// Takes an enum value and hands its name to the base, in the same way the setter stores one.
      /// </summary>
      public XlrDsodSetCategoryEnumerationAttribute(XlrDsodSetCategoryEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      public new XlrDsodSetCategoryEnumeration EnumValue
      {         
         get
         {
            // Getter and setter form a round trip: NameToEnumValue reads back the name that
            // EnumValueToName wrote through SetValue.
            return ((XlrDsodSetCategoryEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(XlrDsodSetCategoryEnumeration), GetValue()));
         }
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(XlrDsodSetCategoryEnumeration), value));
         }
      }
   }
}
