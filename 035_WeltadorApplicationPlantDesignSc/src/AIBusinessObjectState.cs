/*
 * Lists the four change states a business object can hold.
 */
namespace Weltador.Application.PlantDesign.Schema
{
    public enum AIBusinessObjectState
    {
           Added,
           Deleted,
           Modified,
           Unchanged
    }
}
