/*
 * Sort direction: ascending, descending or none.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum SortOrder
    {
        Asc,
        Desc,
        None
    }
}
