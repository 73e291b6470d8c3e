using System;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Data.Serialization
{
    /// <summary>
    /// Attribute used to apply customization of serialization of a record field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ElredorRecordSerializableAttribute : Attribute
    {
        /// <summary>
        /// Not to be used for serialization of the property.
        /// </summary>
        public ElredorRecordSerializableAttribute()
        {
        }
        /// <param name="customSerializationType">
        /// The custom serialization type is a class implementing the
        /// interface ElredorCustomRecordFieldSerializer.
        /// </param>
        public ElredorRecordSerializableAttribute(Type customSerializationType)
        {
        }
    }
}
