using System;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Helper class that provides helpful functions for working with attributes in a treeview and propertygrid.
   /// </summary>
   internal abstract class AttributeTypeHelper
   {


      /// <summary>
      /// Generates a string that is suitable for placing in the Text property of a Node in the TreeView used for
      /// displaying records.
      /// </summary>
      /// <param name="attr">The attribute that we are displaying.</param>
      /// <returns>String containing text that may then be placed as the <i>Text</i> property of a <see cref="System.Windows.Forms.TreeNode"/>  </returns>
      internal static string NodeValueText(ElredorAttribute attr)
      {

         // A non-existent attribute shows its count when one is known, and -1 means no count, so
         // "N/A" is shown instead.
         if (!attr.Existent)
         {
            if (attr.Count != -1)
               return "Count:" + attr.Count.ToString();
            else
               return "N/A";
         }
         // An invalid value is checked before null so that it is never shown as "<null>".
         if (attr.IsInvalidValue)
            return "<invalid value>";

         if (attr.IsNull)
            return "<null>";



         // Binary content is not shown as text, only a fixed label.
         if (attr is ElredorBinaryAttribute)
            return "Binary Data";

         // Arrays and aggregates get empty text because their contents appear as child nodes.
         if (attr is ElredorArrayAttribute || attr is ElredorAggregateAttribute)
            return "";

         return attr.ToString();
      }

      internal static object GetPropertyDescriptor(ElredorRecordTreeNodeData nodeData)
      {
         // A node with no attribute stands for a whole row and gets a row descriptor.
         if (nodeData.Attribute == null)
            return new ElredorDataRowDescriptor(nodeData.Row);



         else if (nodeData.Attribute is ElredorAlphaAttribute)
            return new ElredorRecordTreeNodeData.AlphaAttributeDescriptor(nodeData);
         else if (nodeData.Attribute is ElredorIntegerAttribute)
            return new ElredorRecordTreeNodeData.IntegerAttributeDescriptor(nodeData);
         else if (nodeData.Attribute is ElredorTimeStampAttribute)
            return new ElredorRecordTreeNodeData.TimestampAttributeDescriptor(nodeData);
         else if (nodeData.Attribute is ElredorBinaryAttribute)
            return new ElredorRecordTreeNodeData.BinaryAttributeDescriptor(nodeData);
         else if (nodeData.Attribute is ElredorBoolAttribute)
            return new ElredorRecordTreeNodeData.BoolAttributeDescriptor(nodeData);
         else if (nodeData.Attribute is ElredorNumberAttribute)
            return new ElredorRecordTreeNodeData.NumberAttributeDescriptor(nodeData);
         else if (nodeData.Attribute is ElredorDecimalAttribute)
            return new ElredorRecordTreeNodeData.DecimalAttributeDescriptor(nodeData);
         else
            return new ElredorRecordTreeNodeData.AttributeDescriptor(nodeData);
      }
   }
}
