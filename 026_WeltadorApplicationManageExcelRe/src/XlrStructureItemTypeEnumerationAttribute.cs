/*
 * Converts a data column's stored text to and from XlrStructureItemTypeEnumeration values. The two
 * attributes list ten stored names and their display texts in matching order, and EnumValue
 * converts through ElredorTypedEnumeration by name.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// XlrStructureItemTypeEnumeration.
   /// </summary>
   [ElredorEnumNames("StructureId", "LevelId", "NodeId", "OrdinaryItem", "StructureIdDescription", "LevelIdDescription", "NodeIdDescription", "ParentLevelId", "ParentNodeId", "LeafId")]
   [ElredorEnumDisplayValues("Structure Id", "Level Id", "Node Id", "Ordinary Item", "Structure Id Description", "Level Id Description", "Node Id Description", "Parent Level Id", "Parent Node Id", "Leaf Id")]
   internal class XlrStructureItemTypeEnumerationAttribute : ElredorEnumAttribute
   {
      /// <summary>
      /// Wraps an existing data column instead of starting from a value.
      /// </summary>
      public XlrStructureItemTypeEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      /// <summary>
      /// Starts from the name of initialValue, looked up through its runtime type, instead of from
      /// a column.
      /// </summary>
      public XlrStructureItemTypeEnumerationAttribute(XlrStructureItemTypeEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      /// <summary>
      /// Hides the base EnumValue so callers get the typed enumeration instead.
      /// </summary>
      public new XlrStructureItemTypeEnumeration EnumValue
      {         
         get
         {
            // The cast is needed because NameToEnumValue is given the type at run time and does
            // not return the typed enumeration.
            return ((XlrStructureItemTypeEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(XlrStructureItemTypeEnumeration), GetValue()));
         }
         set
         {
            // Stores the enum's name, not its number.
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(XlrStructureItemTypeEnumeration), value));
         }
      }
   }
}
