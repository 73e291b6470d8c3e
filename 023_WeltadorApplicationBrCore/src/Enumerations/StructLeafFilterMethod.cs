/*
 * How structure leaves are filtered: all, directly or indirectly.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum StructLeafFilterMethod
    {
        All,
        Directly,
        Indirectly
    }
}
