/*
 * Defines a read-only data column whose values are computed for each row by the handlers on its
 * ClientFunction event rather than stored. It also works as a designer component. It keeps a Site,
 * raises Disposed, and hides a fixed set of inherited properties from property browsing through
 * its ICustomTypeDescriptor members. ElredorClientFunctionColumnConverter lets the designer
 * recreate it as a constructor call that takes its name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Reflection;

namespace Weltador.Elredor.Data
{
   public delegate object ElredorClientFunction(ElredorDataRow dataRow);

   [DesignTimeVisible(false)]
   [TypeConverter(typeof(ElredorClientFunctionColumnConverter))]
   public class ElredorClientFunctionColumn : ElredorDataColumn, IComponent, ICustomTypeDescriptor
   {
      /// <summary>
      /// Multicast delegate behind ClientFunction, which reads invoke directly. At least one
      /// handler must be attached first, because invoking a null delegate throws
      /// NullReferenceException. With several handlers, only the last one's return value is used.
      /// </summary>
      private ElredorClientFunction clientFunction;
      private EventHandler disposedHandler;

      /// <summary>
      /// Property names that FilterProperties drops from every property collection this column
      /// reports, which hides these inherited column properties from designers and property grids.
      /// </summary>
      private string[] NamesToRemove = { "Attributes", "Category", "ComponentType", "ContainedRecordMeta", "Converter", "DefaultLov", "Description", "DesignTimeOnly", "DisplayName", "EnumerationType", "IsBrowsable", "IsLocalizable", "Ordinal", "ParentContainerMeta", "PropertyType", "Queryable", "ReferenceMirrorColumns", "ReferenceQualifiers", "SerializationVisibility", "TermID", "TermUsageID" };

      [Description("Represents the method which evaluates the value the function column.")]
      public event ElredorClientFunction ClientFunction
      {
         add { clientFunction += value; }
         remove { clientFunction -= value; }
      }

      public ElredorClientFunctionColumn()
      {
      }

      public ElredorClientFunctionColumn(string name)
         : base(name)
      {
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Disposed handlers run only when disposing is true, which is the path taken by the public
      /// Dispose.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (disposing && disposedHandler != null)
            disposedHandler(this, EventArgs.Empty);
      }

      private ISite currentSite;
      [Browsable(false)]
      public virtual ISite Site
      {
         get
         {
            return currentSite;
         }
         set
         {
            currentSite = value;
         }
      }

      [Browsable(false)]
      public event EventHandler Disposed
      {
         add { disposedHandler += value; }
         remove { disposedHandler -= value; }
      }

      private ElredorBindingListBase bindinglistBase;
      [Browsable(false)]
      public ElredorBindingListBase Bindinglist
      {
         get { return bindinglistBase; }
         set { bindinglistBase = value; }
      }

      public string ColumnName
      {
         get { return base.Name; }
         set { base.Name = value; }
      }

      [Browsable(false)]
      public new string Name
      {
         get
         {
            return base.Name;
         }
         set
         {
            base.Name = value;
         }
      }
      /// <summary>
      /// Follows the designer's ShouldSerialize naming pattern, so Name is never written out as a
      /// property assignment. The converter passes the name through the constructor instead.
      /// </summary>
      internal bool ShouldSerializeName()
      {
         return false;
      }

      [Browsable(false)]
      public override bool IsReadOnly
      {
         // Always true, because values come only from the function and SetValue throws.
         get
         {
            return true;
         }
      }

      public override ElredorAttributeInfo GetAttributeInfo(ElredorDataRow dataRow)
      {
         // The function runs on every request and nothing is cached, so each call evaluates the
         // row again.
         return new ElredorAttributeInfo(this.clientFunction(dataRow), false, false);
      }

      /// <summary>
      /// The component has to be an ElredorDataRow, or the cast throws.
      /// </summary>
      public override object GetValue(object component)
      {
         return clientFunction((ElredorDataRow)component);
      }

      public override void SetValue(object component, object value)
      {
         throw new ElredorSystemException("Can not set values to Function columns");
      }

      #region ICustomTypeDescriptor
      /// <summary>
      /// Builds a new collection with every descriptor whose name is not in NamesToRemove, leaving
      /// the incoming collection as it was.
      /// </summary>
      private PropertyDescriptorCollection FilterProperties(PropertyDescriptorCollection pdc)
      {
         ArrayList names = new ArrayList();
         foreach (string name in NamesToRemove)
            names.Add(name);
         {
            PropertyDescriptorCollection filteredPdc = new PropertyDescriptorCollection(new PropertyDescriptor[] { });
            foreach (PropertyDescriptor pd in pdc)
            {
               if (!names.Contains(pd.Name))
                  filteredPdc.Add(pd);
            }
            return filteredPdc;
         }
      }

      public TypeConverter GetConverter()
      {
         // These ICustomTypeDescriptor members pass true for noCustomTypeDesc, so TypeDescriptor
         // describes the class itself instead of calling back into these same methods, which would
         // recurse without end.
         return TypeDescriptor.GetConverter(this, true);
      }

      public EventDescriptorCollection GetEvents(Attribute[] attributes)
      {
         return TypeDescriptor.GetEvents(this, attributes, true);
      }

      EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
      {
         return TypeDescriptor.GetEvents(this, true);
      }

      public string GetComponentName()
      {
         return TypeDescriptor.GetComponentName(this, true);
      }

      public object GetPropertyOwner(PropertyDescriptor pd)
      {
         return this;
      }

      public AttributeCollection GetAttributes()
      {
         return TypeDescriptor.GetAttributes(this, true);
      }

      public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
      {
         // Both GetProperties overloads filter, so property browsing never shows the names in
         // NamesToRemove.
         PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this, attributes, true);
         return FilterProperties(pdc);
      }

      PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
      {
         PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this, true);
         return FilterProperties(pdc);
      }

      public override object GetEditor(Type editorBaseType)
      {
         return TypeDescriptor.GetEditor(this, editorBaseType, true);
      }

      public PropertyDescriptor GetDefaultProperty()
      {
         return TypeDescriptor.GetDefaultProperty(this, true);
      }

      public EventDescriptor GetDefaultEvent()
      {
         return TypeDescriptor.GetDefaultEvent(this, true);
      }

      public string GetClassName()
      {
         return TypeDescriptor.GetClassName(this, true);
      }

      #endregion
   }

   /// <summary>
   /// Turns a column into an InstanceDescriptor so the designer serializer can emit a constructor
   /// call with the column's name. Any other destination type goes to the base converter.
   /// </summary>
   class ElredorClientFunctionColumnConverter : TypeConverter
   {
      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
      {
         if (destinationType == typeof(InstanceDescriptor))
         {
            return true;
         }
         return base.CanConvertTo(context, destinationType);
      }

      public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
      {
         if (destinationType == typeof(InstanceDescriptor))
         {
            ElredorClientFunctionColumn column = (ElredorClientFunctionColumn)value;
            // The string constructor is looked up on the runtime type of value, so a subclass is
            // recreated through its own (string) constructor.
            ConstructorInfo ctor = value.GetType().GetConstructor(new Type[] { typeof(string) });
            object[] args = new object[] { column.Name };
            // Passing true for isComplete marks the constructor call as a full description of the
            // column.
            return new InstanceDescriptor(ctor, args, true);
         }
         return base.ConvertTo(context, culture, value, destinationType);
      }
   }
}
