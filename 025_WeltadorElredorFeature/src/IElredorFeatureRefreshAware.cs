namespace Weltador.Elredor.Feature
{
    /// <summary>
    /// Implement this interface if you need the feature container to call your feature when a refresh is issued.
    /// </summary>
    public interface IElredorFeatureRefreshAware
    {
        /// <summary>
        /// Called by the feature container when a refresh is issued.
        /// </summary>
        void FeatureRefresh();
    }
}
