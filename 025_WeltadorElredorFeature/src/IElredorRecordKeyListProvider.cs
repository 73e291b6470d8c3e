/*
 * Hands a record key list to callers through one read-only property.
 */
namespace Weltador.Elredor.Feature
{
    public interface IElredorRecordKeyListProvider
    {
        IElredorRecordKeyList RecordKeyList { get; }
    }
}
