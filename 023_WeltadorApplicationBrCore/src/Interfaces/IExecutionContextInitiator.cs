namespace Weltador.Application.Br.Core.Interfaces
{
    /// <summary>
    /// Marks a class that registers its assembly's implementations in the execution context.
    /// BrExecutionContext.InitContext finds every such class in the loaded assemblies and calls
    /// its public static InitContext() method.
    /// </summary>
    public interface IExecutionContextInitiator
    {
    }
}
