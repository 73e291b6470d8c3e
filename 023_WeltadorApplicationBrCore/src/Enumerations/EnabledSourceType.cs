/*
 * Source kinds a feature can be enabled for, such as online, data mart, all, backup and fact.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum EnabledSourceType
    {
        OnLine,
        DataMart,
        All,
        NotDefined,
        __na,
        Backup,
        Fact
    }
}
