/*
 * Lets the designer serialize an ElredorDataGridCell as a constructor call. When asked for an
 * InstanceDescriptor, the converter finds the cell type's four-argument constructor and pairs it
 * with the cell's current values. Every other target type goes to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Configuration.Assemblies;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   internal class CellConverter: System.ComponentModel.TypeConverter
   {
      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)  
      {
         if (destinationType == typeof(InstanceDescriptor))  
         {
            return true;
         }
         
         return base.CanConvertTo(context, destinationType);
      } 

      public override object ConvertTo(ITypeDescriptorContext context,System.Globalization.CultureInfo culture, object value, Type destinationType)  
      {
               
         if (destinationType == typeof(InstanceDescriptor)) 
         {  
            // The cast assumes value is a cell, so any other object throws InvalidCastException
            // here.
            ElredorDataGridCell cell = (ElredorDataGridCell)value;
            //Get the parameterized constructor of the cell class
            ConstructorInfo constructor = value.GetType().GetConstructor(new Type[]{typeof(object),typeof(System.Drawing.Color),typeof(short), typeof(ElredorDataGridEditMode)});

            object[] array ;
            array = new object[]{cell.Value,cell.BackColor,cell.Image,cell.editMode};
            // Passing true marks the descriptor complete, so the serializer emits only this
            // constructor call and no later property assignments.
            InstanceDescriptor descriptor = new InstanceDescriptor(constructor, array, true);
            return descriptor;
         }
         return base.ConvertTo(context, culture, value, destinationType);
      }
  
   }
}
