using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Manages the <see cref="IElredorLOVService"/> interactions with features.
    /// </summary>
    public interface IElredorLOVManagerService
    {
        /// <summary>
        /// Finds a <see cref="IElredorLOVService"/> implementation to serve as the standard LOV provider for
        /// a specified reference <see cref="ElredorDataColumn"/>.
        /// </summary>
        /// <param name="referenceField">The data column to be associated with the LOV service.</param>
        /// <returns>The configured <see cref="IElredorLOVService"/> implementation.</returns>
        IElredorLOVService FindConfiguredLOVService(ElredorDataColumn referenceField);


        /// <summary>
        /// Gets the configured standard list-of-values provider.
        /// </summary>
        /// <returns>The configured <see cref="IElredorLOVService"/> implementation.</returns>
        IElredorLOVService GetStandardLOVProvider();


        /// <summary>
        /// Find a matching list-of-value item and return the result as a dialog result.
        /// </summary>
        /// <param name="lovService">The LOV service to be used when displaying the list.</param>
        /// <returns>True is a specific item was selected.</returns>
        bool ShowDialog(IElredorLOVService lovService);
    }
}
