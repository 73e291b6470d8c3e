using System.Reflection;
using Weltador.Elredor.Data.Serialization;

namespace Weltador.Elredor.Data.Serialization
{
    ///<summary>
    /// Custom publishing <-> unmarshalling support for an individual ElredorAttribute that is part
    /// of the persistent export from a ElredorCustomRecord object (value type object).
    ///</summary>
    public interface IElredorCustomRecordAttributeSerializer
    {
        ///<summary>
        /// Called when a ElredorCustomRecord owned property should populate an export buffer.
        ///</summary>
        bool Serialize(PropertyInfo propertyInfo, object instance, out ElredorAttribute attr);
        ///<summary>
        /// Called when a ElredorCustomRecord owned property should unmarshal it contents from a buffer.
        ///</summary>
        bool Deserialize(PropertyInfo propertyInfo, object instance, ElredorAttribute attr);
    }
}
