using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// A public interface that exposes to the client a data item (value)
    /// stored in a data record (row or dictionary). This interface provides
    /// the set of operations that the client (usually an Expert) can carry
    /// out on what represents a value in a data source.
    /// </summary>
    public interface IElredorDataItemShim
    {
        string Value { get; }
        string Title { get; }
        string SqlColumn { get; }
        /// <summary>
        /// DataType comes from the data layer's attribute type. Value is always exposed as a
        /// string, so callers convert it using DataType.
        /// </summary>
        ElredorAttributeType DataType { get; }
    }
}
