namespace Weltador.Application.Br.Core.Interfaces.ConstructorArgs
{
    /// <summary>
    /// Marks the argument bag handed to an IDesignObjectFactory; each design object type has its
    /// own *ConstructorArgs class carrying the values its constructor needs.
    /// </summary>
    public interface IConstructorArgs
    {
    }
}
