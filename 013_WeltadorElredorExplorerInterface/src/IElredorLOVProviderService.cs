namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Interface that can be implemented to provide additional data retrieval functionality to LOVs.
    /// </summary>
    public interface IElredorLOVProviderService
    {
        /// <summary>
        /// Called when the object is activated.
        /// </summary>
        void Activating();

        /// <summary>
        /// Called when the object is deactivated.
        /// </summary>
        void Deactivating();
    }
}
