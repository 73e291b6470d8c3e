/*
 * Declares the read-only name, description and version of a schema.
 */
namespace Weltador.Application.PlantDesign.Schema
{
    public interface IAISchema
    {
        string Name { get;}
        string Description { get;}
        string Version { get; }
    }
}
