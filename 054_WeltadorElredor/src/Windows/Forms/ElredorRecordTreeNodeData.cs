/*
 * Holds the Tag data for the nodes of a record tree. Each node wraps either a whole row or a
 * single attribute, and NodeType depends on which constructor was used. The nested
 * AttributeDescriptor classes are the objects a property grid shows for an attribute node. The
 * base class exposes the null, updatable, mandatory, existent, dirty and status flags, and each
 * subclass adds a typed Value. Integer, number, decimal and timestamp values are shown as strings:
 * an empty string means null or non-existent when read, and setting one marks the attribute null.
 * Updatable and Mandatory look up the row held in the parent node's Tag, so an attribute node must
 * sit under a row node.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
   internal class ElredorRecordTreeNodeData
   {
      private ElredorDataRow row;
      private ElredorAttribute attribute;
      private TreeNode node;

      public ElredorRecordTreeNodeData(TreeNode node, ElredorDataRow row)
      {
         this.row = row;
         this.node = node;
      }

      public ElredorRecordTreeNodeData(TreeNode node, ElredorAttribute attribute)
      {
         this.attribute = attribute;
         this.node = node;
      }

      public ElredorDataRow Row
      {
         get { return row; }
      }

      public TreeNode Node
      {
         get { return node; }
      }

      public ElredorRecordTreeNodeType NodeType
      {
         get
         {
            // The row constructor leaves attribute null, so such nodes report Row. The attribute
            // constructor leaves row null, so Row returns null for attribute nodes.
            return attribute == null ? ElredorRecordTreeNodeType.Row : ElredorRecordTreeNodeType.Attribute;
         }
      }

      public ElredorAttribute Attribute
      {
         get
         {
            return attribute;
         }
      }

      internal object PropertyDescriptor
      {
         get
         {
            // The descriptor is obtained from AttributeTypeHelper on every read rather than being
            // stored in this object.
            return AttributeTypeHelper.GetPropertyDescriptor(this);
         }
      }

      internal class AttributeDescriptor
      {
         ElredorRecordTreeNodeData nodeData;

         internal AttributeDescriptor(ElredorRecordTreeNodeData nodeData)
         {
            this.nodeData = nodeData;
         }

         internal ElredorRecordTreeNodeData GetNodeData()
         {
            return nodeData;
         }

         [RefreshProperties(RefreshProperties.All)]
         [Description("Indicates if the value is null")]
         public bool IsNull
         {
            get
            { 
               return nodeData.Attribute.IsNull; 
            }
            set
            {
               // Setting IsNull can make the attribute's child nodes meaningless, so the tree is
               // pruned right after the change.
               nodeData.Attribute.IsNull = value;
               RefreshTreeNode();
            }
         }

         [Description("Indicates if the value is updatable")]
         [RefreshProperties(RefreshProperties.All)]
         public bool Updatable
         {
            get
            {
               // The parent node's Tag is cast to row-node data to get the row for the column's
               // attribute info. A node without a parent throws NullReferenceException, and a
               // parent with some other Tag throws InvalidCastException.
               return nodeData.Attribute.Column.GetAttributeInfo(((ElredorRecordTreeNodeData)nodeData.Node.Parent.Tag).Row).Updatable;
            }
         }

         [Description("Indicates if the value is mandatory")]
         [RefreshProperties(RefreshProperties.All)]
         public bool Mandatory
         {
            get
            {
               return nodeData.Attribute.Column.GetAttributeInfo(((ElredorRecordTreeNodeData)nodeData.Node.Parent.Tag).Row).Mandatory;
            }
         }

         [RefreshProperties(RefreshProperties.All)]
         [Description("Indicates if the value exists at all\n" +
            "A non-existent attribute hasn't been retrieved from the server and will not be sent to the server")]
         public bool Existent
         {
            get
            { 
               return nodeData.Attribute.Existent; 
            }
            set
            {
               // Existent, like IsNull, prunes the node's children after the change, so the tree
               // follows the new state.
               nodeData.Attribute.Existent = value;
               RefreshTreeNode();
            }
         }

         [Description("Indicated if the value is dirty")]
         public bool Dirty
         {
            get
            { 
               return nodeData.Attribute.Dirty; 
            }
            set
            {
               // Dirty and Status only change the attribute and never touch the tree nodes.
               nodeData.Attribute.Dirty = value;
            }
         }

         [Description("Query include category")]
         [RefreshProperties(RefreshProperties.All)]
         public ElredorAttributeStatus Status
         {
            get
            { 
               return nodeData.Attribute.Status; 
            }
            set
            {
               nodeData.Attribute.Status = value;
            }
         }

         private void RefreshTreeNode()
         {
            // Children are removed when the attribute is null, or when it is an array whose value
            // has zero rows. Nothing is re-added here, so clearing IsNull later leaves the node
            // without children.
            if (nodeData.Attribute.IsNull || ((nodeData.Attribute is ElredorArrayAttribute) && ((ElredorArrayAttribute)nodeData.Attribute).GetValue().Rows.Count == 0))
            {
               nodeData.Node.Nodes.Clear();
            }
         }
      }

      internal class AlphaAttributeDescriptor : AttributeDescriptor
      {
         internal AlphaAttributeDescriptor(ElredorRecordTreeNodeData nodeData)
         : base(nodeData)
         {
         }

         [RefreshProperties(RefreshProperties.All)]
         [Description("The attribute value")]
         public string Value
         {
            get
            {
               // Text passes straight through in both directions. Unlike the numeric descriptors,
               // an empty string is not turned into null.
               return ((ElredorAlphaAttribute)GetNodeData().Attribute).GetValue();
            }
            set
            {
               ((ElredorAlphaAttribute)GetNodeData().Attribute).SetValue(value);
            }
         }
      }

      internal class IntegerAttributeDescriptor : AttributeDescriptor
      {
         internal IntegerAttributeDescriptor(ElredorRecordTreeNodeData nodeData)
         : base(nodeData)
         {}

         [RefreshProperties(RefreshProperties.All)]
         [Description("The attribute value")]
         public string Value
         {
            get
            {
               ElredorIntegerAttribute attr = (ElredorIntegerAttribute)GetNodeData().Attribute;
               // A non-existent or null attribute reads as an empty string, so Int64.MinValue is
               // only passed to GetValue when a value is expected.
               if (!attr.Existent || attr.IsNull) return String.Empty;
               return attr.GetValue(Int64.MinValue).ToString();
            }
            set
            {
               ElredorIntegerAttribute attr = (ElredorIntegerAttribute)GetNodeData().Attribute;
               // Empty input marks the attribute null instead of being parsed. Text such as "12a"
               // makes Int64.Parse throw FormatException, and text beyond the Int64 range throws
               // OverflowException, in both cases before SetValue runs.
               if (ElredorString.IsEmpty(value))
               {
                  attr.IsNull = true;
               }
               else
               {
                  attr.SetValue(Int64.Parse(value));
               }
            }
         }
      }

      internal class TimestampAttributeDescriptor : AttributeDescriptor
      {
         internal TimestampAttributeDescriptor(ElredorRecordTreeNodeData nodeData)
         : base(nodeData)
         {
         }

         [Description("The attribute value")]
         [RefreshProperties(RefreshProperties.All)]
         public string Value
         {
            get
            {
               ElredorTimeStampAttribute attr = (ElredorTimeStampAttribute)GetNodeData().Attribute;
               if (!attr.Existent || attr.IsNull) return String.Empty;
               // The timestamp's text form comes from its own ToString, which is the same form its
               // Parse accepts in the setter below.
               return attr.ToString();
            }
            set
            {
               ElredorTimeStampAttribute attr = (ElredorTimeStampAttribute)GetNodeData().Attribute;
               if (ElredorString.IsEmpty(value))
               {
                  attr.IsNull = true;
               }
               else
               {
                  // Non-empty text goes to the attribute's own Parse; this descriptor does no
                  // checking of its own.
                  attr.Parse(value);
               }
            }
         }
      }

      internal class BinaryAttributeDescriptor : AttributeDescriptor
      {
         internal BinaryAttributeDescriptor(ElredorRecordTreeNodeData nodeData)
         : base(nodeData)
         {
         }

         [RefreshProperties(RefreshProperties.All)]
         [Description("The attribute value")]
         public byte[] Value
         {
            get
            {
               // The byte array is handed over as-is, with no empty-to-null conversion.
               return ((ElredorBinaryAttribute)GetNodeData().Attribute).GetValue();
            }
            set
            {
               ((ElredorBinaryAttribute)GetNodeData().Attribute).SetValue(value);
            }
         }
      }

      internal class BoolAttributeDescriptor : AttributeDescriptor
      {
         internal BoolAttributeDescriptor(ElredorRecordTreeNodeData nodeData)
         : base(nodeData)
         {
         }

         [RefreshProperties(RefreshProperties.All)]
         [Description("The attribute value")]
         public bool Value
         {
            get
            {
               // Bool values have no empty or null mapping; the attribute's value is returned
               // directly.
               return ((ElredorBoolAttribute)GetNodeData().Attribute).GetValue();
            }
            set
            {
               ((ElredorBoolAttribute)GetNodeData().Attribute).SetValue(value);
            }
         }
      }

      internal class NumberAttributeDescriptor : AttributeDescriptor
      {
         internal NumberAttributeDescriptor(ElredorRecordTreeNodeData nodeData)
         : base(nodeData)
         { }

         [Description("The attribute value")]
         [RefreshProperties(RefreshProperties.All)]
         public string Value
         {
            get
            {
               ElredorNumberAttribute attr = (ElredorNumberAttribute)GetNodeData().Attribute;
               if (!attr.Existent || attr.IsNull) return String.Empty;
               // Output follows the current culture's number formatting, and so does Double.Parse
               // in the setter, so text written under one culture may not parse under another:
               // "1,5" can mean one and a half or fifteen.
               return attr.GetValue(Double.MinValue).ToString();
            }
            set
            {
               ElredorNumberAttribute attr = (ElredorNumberAttribute)GetNodeData().Attribute;
               if (ElredorString.IsEmpty(value))
               {
                  attr.IsNull = true;
               }
               else
               {
                  attr.SetValue(Double.Parse(value));
               }
            }
         }
      }

      internal class DecimalAttributeDescriptor : AttributeDescriptor
      {
         internal DecimalAttributeDescriptor(ElredorRecordTreeNodeData nodeData)
         : base(nodeData)
         {
         }

         [RefreshProperties(RefreshProperties.All)]
         [Description("The attribute value")]
         public string Value
         {
            get
            {
               ElredorDecimalAttribute attr = (ElredorDecimalAttribute)GetNodeData().Attribute;
               if (!attr.Existent || attr.IsNull) return String.Empty;
               // Decimal follows the same empty-string and culture rules as the integer and number
               // descriptors, but uses Decimal.Parse, which throws OverflowException outside the
               // decimal range.
               return attr.GetValue(Decimal.MinValue).ToString();
            }
            set
            {
               ElredorDecimalAttribute attr = (ElredorDecimalAttribute)GetNodeData().Attribute;
               if (ElredorString.IsEmpty(value))
               {
                  attr.IsNull = true;
               }
               else
               {
                  attr.SetValue(Decimal.Parse(value));
               }
            }
         }
      }
   }
}
