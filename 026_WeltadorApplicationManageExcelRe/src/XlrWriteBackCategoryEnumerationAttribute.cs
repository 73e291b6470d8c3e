/*
 * Turns the name stored in a column into an XlrWriteBackCategoryEnumeration and back, so callers
 * work with the enum while the column keeps the name. The two constructors start either from a
 * column or from an enum value.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// XlrWriteBackCategoryEnumeration.
   /// </summary>
   [ElredorEnumNames("AdvancedWriteBack", "GeneralWriteBack")]
   [ElredorEnumDisplayValues("Advanced Write Back", "General Write Back")]
   internal class XlrWriteBackCategoryEnumerationAttribute : ElredorEnumAttribute
   {
      public XlrWriteBackCategoryEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      public XlrWriteBackCategoryEnumerationAttribute(XlrWriteBackCategoryEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      public new XlrWriteBackCategoryEnumeration EnumValue
      {         
         get
         {
            return ((XlrWriteBackCategoryEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(XlrWriteBackCategoryEnumeration), GetValue()));
         }
         // Writing converts the value to its name first, so a later read through the getter goes
         // back through NameToEnumValue with the same enum type.
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(XlrWriteBackCategoryEnumeration), value));
         }
      }
   }
}
