using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Linq;
using System.Reflection;

namespace Weltador.Elredor.AccessProvider.Activity
{
    /// <summary>
    /// Base class for all activity handler implementations.
    /// </summary>
    [TypeConverter(typeof(ActivityHandlerBaseTypeConverter))]
    public class ElredorActivityHandlerBase : Component
    {
        private ElredorActivityContext ctx;

        /// <summary>
        /// Default constructor
        /// </summary>
        protected ElredorActivityHandlerBase()
        {
        }

        /// <summary>
        /// Use when creating a handler instance directly from code
        /// </summary>
        /// <param name="context">Parent activity context</param>
        protected ElredorActivityHandlerBase(ElredorActivityContext context)
        {
            ctx = context;
        }

        /// <summary>
        /// Activity context. 
        /// </summary>
        [Description("Provides fuctionality for server interaction within an activity")]
        public ElredorActivityContext ActivityContext
        {
            get { return ctx; }
            set { ctx = value; }
        }
    }



    /// <summary>
    /// Lets the designer serialize a handler as a constructor call taking its activity context, so
    /// generated code rebuilds it through the ElredorActivityContext constructor instead of property
    /// assignments.
    /// </summary>
    internal class ActivityHandlerBaseTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
                                         System.Globalization.CultureInfo culture, object value,
                                         Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
            {
                // Requires each concrete handler to declare a constructor taking exactly one
                // ElredorActivityContext; without it the constructor lookup returns null and the
                // descriptor cannot be built.
                ConstructorInfo ci = value.GetType().GetConstructor(new Type[] { typeof(ElredorActivityContext) });
                // The final true marks the descriptor as complete, so no further property
                // assignments are emitted after the constructor call.
                return new InstanceDescriptor(ci, new object[] { ((ElredorActivityHandlerBase)value).ActivityContext }, true);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
