/*
 * Declares the read-only name and description of one schema object.
 */
namespace Weltador.Application.PlantDesign.Schema
{
    public interface IAISchemaObject
    {
        string Name { get;}
        string Description { get;}
    }
}
