/*
 * Operation a writeback row performs: create, update, delete or Na.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum WritebackRowCrud
    {
        Create,
        Update,
        Delete,
        Na
    }
}
