/*
 * Binds a data column to XlrDocumentCategoryEnumeration. The column keeps one of the five names
 * below, each paired with the display text at the same position, and EnumValue converts between
 * that name and the enum.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// XlrDocumentCategoryEnumeration.
   /// </summary>
   [ElredorEnumNames("Startup", "DesignMaster", "ResultHandling", "Design", "Lobby")]
   [ElredorEnumDisplayValues("Startup", "Design Master", "Result Handling", "Design", "Lobby")]
   internal class XlrDocumentCategoryEnumerationAttribute : ElredorEnumAttribute
   {
      public XlrDocumentCategoryEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      /// <summary>
      /// Stores the name that EnumValueToName gives for the starting value, not the enum value
      /// itself.
      /// </summary>
      public XlrDocumentCategoryEnumerationAttribute(XlrDocumentCategoryEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      public new XlrDocumentCategoryEnumeration EnumValue
      {         
         get
         {
            // Reads the stored name with GetValue and maps it back to the enum.
            return ((XlrDocumentCategoryEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(XlrDocumentCategoryEnumeration), GetValue()));
         }
         set
         {
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(XlrDocumentCategoryEnumeration), value));
         }
      }
   }
}
