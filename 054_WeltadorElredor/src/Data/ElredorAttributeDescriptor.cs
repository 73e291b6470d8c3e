/*
 * Exposes the simple attributes of an ElredorDataRow as component-model properties, so a property
 * grid or data binding can read and write them. ElredorDataRowDescriptor builds one AttrDescriptor
 * for each attribute whose column is neither Aggregate nor Array. It does this once, in its
 * constructor, and then hands out that same collection. Each AttrDescriptor keeps the row and
 * attribute it was built for, so the component argument of GetValue and SetValue is ignored.
 * Timestamp attributes appear as strings, read through ToString and written through Parse. Every
 * other value goes through its column's GetValue and SetValue on the row.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;

using Weltador.Elredor;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Data
{
   internal class ElredorDataRowDescriptor : ICustomTypeDescriptor
   {
      PropertyDescriptorCollection props;

      public ElredorDataRowDescriptor(ElredorDataRow row)
      {
         // Create a PropertyDescriptorCollection without any starting members.
         // The ElredorAttributes could be anything, even future ElredorAttribute types, 
         // so lets stick to the known simple types.
         this.props = new PropertyDescriptorCollection(null);

         // The same index i picks the column for the filter and the attribute from the row, so
         // columns and attributes are paired by position.
         for (int i = 0; i < row.Count; i++)
         {
            if (IsSimpleAttribute(row.Columns[i]))
            {
               props.Add(new AttrDescriptor(row[i], row));
            }
         }
      }

      private bool IsSimpleAttribute(ElredorDataColumn column)
      {
         return column.Type != ElredorAttributeType.Aggregate && column.Type != ElredorAttributeType.Array;
      }

      #region ICustomTypeDescriptor Members

      public TypeConverter GetConverter()
      {
         return null;
      }

      public EventDescriptorCollection GetEvents(Attribute[] attributes)
      {
         return EventDescriptorCollection.Empty;
      }

      public EventDescriptorCollection GetEvents()
      {
         return EventDescriptorCollection.Empty;
      }

      public string GetComponentName()
      {
         return null;
      }

      /// <summary>
      /// The descriptor itself is reported as the owner. The AttrDescriptors never use the
      /// component they receive, so no real row object is needed here.
      /// </summary>
      public object GetPropertyOwner(PropertyDescriptor pd)
      {
         return this;
      }

      public AttributeCollection GetAttributes()
      {
         return AttributeCollection.Empty;
      }

      /// <summary>
      /// The attribute filter is ignored, and every call returns the one collection built in the
      /// constructor.
      /// </summary>
      public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
      {
         return props;
      }

      public PropertyDescriptorCollection GetProperties()
      {
         return props;
      }

      public object GetEditor(Type editorBaseType)
      {
         return null;
      }

      public PropertyDescriptor GetDefaultProperty()
      {
         return null;
      }

      public EventDescriptor GetDefaultEvent()
      {
         return null;
      }

      public string GetClassName()
      {
         return null;
      }

      #endregion
   }

   internal class AttrDescriptor : PropertyDescriptor
   {
      private ElredorAttribute attribute;
      private ElredorTimeStampAttribute tsAttribute;
      private ElredorDataRow row;

      public AttrDescriptor(ElredorAttribute attribute, ElredorDataRow row) : base(attribute.Name, null)
      {
         this.attribute = attribute;
         // This field is non-null only for timestamp attributes. GetValue, SetValue and
         // PropertyType branch on it so the value can be handled as text.
         this.tsAttribute = attribute as ElredorTimeStampAttribute;
         this.row = row;
      }

      public override bool CanResetValue(object component)
      {
         return false;
      }

      public override object GetValue(object component)
      {
         if (tsAttribute != null)
         {
            return tsAttribute.ToString();
         }
         return attribute.Column.GetValue(row);
      }

      public override Type ComponentType
      {
         get { return typeof(ElredorDataRowDescriptor); }
      }

      public override bool IsLocalizable
      {
         get { return false; }
      }

      public override bool IsReadOnly
      {
         get { return false; }
      }

      public override Type PropertyType
      {
         get
         {
            if (attribute is ElredorTimeStampAttribute)
            {
               return typeof(string);
            }
            return attribute.Column.PropertyType;
         }
      }

      public override void ResetValue(object component) {}

      public override void SetValue(object component, object value)
      {
         if (tsAttribute != null)
         {
            // The value is cast to string, which matches the string PropertyType reported for
            // timestamps. Any other value type throws InvalidCastException before Parse runs.
            tsAttribute.Parse((string)value);
            return;
         }
         // The column writes the value into the row this descriptor was created with, not into the
         // component passed in.
         attribute.Column.SetValue(row, value);
      }

      public override bool ShouldSerializeValue(object component)
      {
         return false;
      }
   }
}
