/*
 * Writeback category, either general or advanced.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum WritebackCategory
    {
        General,
        Advanced
    }
}
