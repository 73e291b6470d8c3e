/*
 * Tells the component designer that an ElredorTabPage can become an InstanceDescriptor. The
 * designer then recreates the page with its parameterless constructor and writes its property
 * values as separate statements.
 */
using System;

using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;


namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Lets the designer serialize an ElredorTabPage as a call to its parameterless constructor.
    /// </summary>
    public class ElredorTabPageConverter : TypeConverter
    {
		 public ElredorTabPageConverter() : base()
		 {
		 }
		 public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		 {
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
			    return true;
			}
			return base.CanConvertTo(context, destinationType);
		 }

		 public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		 {
			if (destinationType == typeof(InstanceDescriptor) && value is ElredorTabPage)
			{
			    ConstructorInfo constr = typeof(ElredorTabPage).GetConstructor(new Type[0]);
			    if (constr != null)
			    {
				   // With no arguments and isComplete false, the designer serializes the page's
				   // remaining properties itself.
				   return new InstanceDescriptor(constr, null, false);
			    }
			}
			return base.ConvertTo(context, culture, value, destinationType);
		 }
	  }
}
