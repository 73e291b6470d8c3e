using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;

namespace Weltador.Elredor.Data.DeferredPopulate
{
   /// <summary>
   /// The converter lets the form designer serialize an instance as a call to the (dataSet,
   /// dataMember) constructor.
   /// </summary>
   [TypeConverter(typeof(ElredorDataMemberAccessConverter))]
   public class ElredorDataMemberAccess 
   {
      private string dataMember;
      private ElredorDataSet dataSet;

      public ElredorDataMemberAccess( ElredorDataSet dataSet, string dataMember) 
      {
         this.dataMember = dataMember;
         this.dataSet = dataSet;
      }

      public ElredorDataColumn Column
      {
         // Resolved on every read, not cached, so it follows the current schema.
         get { return  ColumnFromDataMember( dataSet, dataMember); }
      }

      public string DataMember
      {
         get { return dataMember; }
      }

      public ElredorDataSet DataSet
      {
         get { return dataSet; }
      }

      public static ElredorDataColumn ColumnFromDataMember( ElredorDataSet dataSet, string dataMember)
      {
         // The first path segment is skipped, and navigation always starts at the first table.
         // "T.ADDRESS.CITY" resolves to Tables[0].Columns["ADDRESS"].ContainedRecordMeta["CITY"].
         // A single segment "CITY" reads Tables[0].Columns directly.
         string[] path = dataMember.Split( '.');
         ElredorDataColumnCollection schema = dataSet.Tables[0].Columns;
         for (int i = 1; i < path.Length-1; i++)
            schema = schema[path[i]].ContainedRecordMeta;
         // Name lookups use the lenient column Find, and an unmatched last segment returns null.
         return schema[path[path.Length-1]];
      }
   }

   public class ElredorDataMemberAccessConverter : TypeConverter 
   {
      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
      {
         if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            return true;
         return base.CanConvertTo (context, destinationType);
      }

      public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType ) 
      {
         if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
         {
            Trace.WriteLine("ElredorDataMemberAccessConverter.ConvertTo InstanceDescriptor");
            ElredorDataMemberAccess argument = (ElredorDataMemberAccess)value;

            System.Reflection.ConstructorInfo ctor = typeof(ElredorDataMemberAccess).GetConstructor(new Type[]{typeof(ElredorDataSet), typeof(string)});
            // The final true marks the constructor call as a complete description, so no property
            // assignments are emitted after it.
            System.ComponentModel.Design.Serialization.InstanceDescriptor descriptor = new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] {argument.DataSet, argument.DataMember}, true);
            Trace.WriteLine("ElredorDataMemberAccessConverter.ConvertTo InstanceDescriptor return");
            return descriptor;
         }

         return base.ConvertTo( context, culture, value, destinationType);
      }
   }

   class ElredorDeferredPopulateRequestMonitorConverter : TypeConverter 
   {
      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
      {
         if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            return true;
         return base.CanConvertTo (context, destinationType);
      }

      public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType ) 
      {
         if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
         {
            Trace.WriteLine("DeferredPopulateRequestMonitorConverter.ConvertTo InstanceDescriptor");
            ElredorDeferredPopulateRequestMonitor argument = (ElredorDeferredPopulateRequestMonitor)value;

            // A monitor without a control is emitted as the parameterless constructor. It is
            // therefore recreated as a manual monitor that starts deferred.
            if (argument.Control != null)
            {
               System.Reflection.ConstructorInfo ctor = typeof(ElredorDeferredPopulateRequestMonitor).GetConstructor( new Type[]{typeof(object), typeof(string), typeof(bool)});
               System.ComponentModel.Design.Serialization.InstanceDescriptor descriptor = new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] {argument.Control, argument.PropertyName, argument.DeferredWhen}, true);
               Trace.WriteLine("DeferredPopulateRequestMonitorConverter.ConvertTo InstanceDescriptor return");
               return descriptor;
            }
            else
            {
               System.Reflection.ConstructorInfo ctor = typeof(ElredorDeferredPopulateRequestMonitor).GetConstructor( new Type[]{});
               System.ComponentModel.Design.Serialization.InstanceDescriptor descriptor = new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] {}, true);
               Trace.WriteLine("DeferredPopulateRequestMonitorConverter.ConvertTo InstanceDescriptor return");
               return descriptor;
            }
         }

         return base.ConvertTo( context, culture, value, destinationType);
      }
   }

   /// <summary>
   /// A strongly typed collection of ElredorDeferredPopulate.ElredorDataMemberAccess objects.
   /// </summary>
   [DefaultProperty("Item")]
   public class ElredorDataMemberAccessCollection : CollectionBase
   {
      public ElredorDataMemberAccessCollection()
      {
      }

      public void Add( ElredorDataMemberAccess memberAccess)
      {
         InnerList.Add(memberAccess);
      }

      public ElredorDataMemberAccess this[int index] 
      {
         get {return (ElredorDataMemberAccess)InnerList[index];}
         set {InnerList[index] = value;}
      }
   }

   [TypeConverter(typeof(ElredorDeferredPopulateRequestMonitorConverter))]
   public class ElredorDeferredPopulateRequestMonitor
   {
      object control;
      string propertyName;
      bool deferredWhen;
      bool currentlyDeferred;
      /// <summary>
      /// Raised only when a watched property change leaves the control needing data.
      /// </summary>
      public event System.EventHandler OnDeferredPopulate;

      /// <summary>
      /// A monitor for a WinForms control property.
      /// It first checks that a the supplied control is a valid control,
      /// and that it is possible to attribute an event handler to the named 
      /// property.  If not, the class does not support deferred population.
      /// </summary>
      /// <param name="control">The data member whose values we are interested in tracking.</param>
      /// <param name="propertyName">The property of the control the indicates deferred state.</param>
      /// <param name="deferredWhen">Some controls have a + button that indicates a deferred
      /// population (lots of data) in one state (when false) and no data in another state
      /// (when the control has been expanded).  Thus we provide a mechanism that sais when
      /// we have expanded the control we need data to fill it, and we need and when we have not
      /// expanded the control there is not need to poulate it with data.
      /// </param>
      public ElredorDeferredPopulateRequestMonitor( object control, string propertyName, bool deferredWhen)
      {
         this.control = control;
         this.propertyName = propertyName;
         this.deferredWhen = deferredWhen;
         try
         {
            Type controlType = this.control.GetType();
            // The control must expose a "<propertyName>Changed" event compatible with
            // EventHandler, for example "ExpandedChanged" for "Expanded".
            System.Reflection.EventInfo eventInfo = controlType.GetEvent(this.propertyName+"Changed");
            if (eventInfo != null)
               eventInfo.AddEventHandler( this.control, new System.EventHandler(this.DeferredPopulateRequestMonitorChanged));
            else
            {
               // Any failure, including a null control, leaves a manual monitor with
               // CurrentlyDeferred false.
               this.control = null;
               this.propertyName = null;
            }
         }
         catch
         {
            this.control = null;
            this.propertyName = null;
         }
      }

      /// <summary>
      /// A monitor for a WinForms control property.
      /// It first checks that a the supplied control is a valid control,
      /// and that it is possible to attribute an event handler to the named 
      /// property.  If not, the class does not support deferred population.
      /// </summary>
      /// <param name="control">The data member whose values we are interested in tracking.</param>
      /// <param name="propertyName">The property of the control the indicates deferred state.</param>
      public ElredorDeferredPopulateRequestMonitor( object control, string propertyName)
         : this(control, propertyName, true)
      {}

      /// <summary>
      /// A mechanism to implement or disable deferred population manually.
      /// <seealso cref="CurrentlyDeferred"/>.
      /// </summary>
      public ElredorDeferredPopulateRequestMonitor()
      {
         // A manual monitor starts out deferred.
         this.currentlyDeferred = true;
      }

      public object Control 
      { 
         get { return this.control; }
      }

      public string PropertyName
      {
         get { return this.propertyName; }
      }

      public bool CurrentlyDeferred
      {
         get 
         { 
            // Without a control, the stored flag is returned. With one, the named property must be
            // a bool and is read on every call.
            if (this.control == null)
               return this.currentlyDeferred;
            PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties( this.control);
            bool value = (bool)properties[this.propertyName].GetValue(this.control);
            // With deferredWhen false and property "Expanded", a collapsed control (false) is
            // deferred and an expanded one is not.
            return value == this.deferredWhen;
         }
      }


      public bool DeferredWhen 
      {
         // Changing this after construction flips the meaning of the property at once.
         set { this.deferredWhen = value; }
         get { return this.deferredWhen; }
      }

      private void DeferredPopulateRequestMonitorChanged(object sender, EventArgs eventArgs)
      {
         // A change back into the deferred state raises nothing. The event fires again on each
         // change that leaves the control not deferred.
         if (OnDeferredPopulate != null && !this.CurrentlyDeferred)
            OnDeferredPopulate(this, EventArgs.Empty);
      }
   }
}
