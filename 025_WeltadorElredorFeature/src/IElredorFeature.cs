namespace Weltador.Elredor.Feature
{
    using System;

    using Weltador.Elredor.Data;
    using Weltador.Elredor.Explorer.Interfaces;

    /// <summary>
    /// If needed this class can be extended to inform the features about it's activation and deactivation.
    /// </summary>
    public interface IElredorFeature
    {
        void OnTitleChanged();
        /// <summary>
        /// The flag tells whether the change is happening while the feature is activating rather
        /// than while it is already active.
        /// </summary>
        void MainDataSourceChanged(bool featureIsActivating);


        // FEATURE LOADING
        void FeatureLoading(IElredorExplorer explorer);
        void FeatureLoaded();

        // FEATURE ACTIVATION
        void FeatureActivating();
        void FeatureActivated();

        // FEATURE POPULATE
        void FeaturePopulate();

        // FEATURE DEACTIVATION
        void FeatureDeactivating(ElredorCancelDiscardEventArgs e);
        void FeatureDeactivated();

        // FEATURE UNLOADING
        void FeatureUnloading();
        void FeatureUnloaded();

        // FEATURE TITLE
        string Title { get; }
        /// <summary>
        /// Longer form of Title; TitleChanged is raised when either title changes.
        /// </summary>
        string LongTitle { get; }
        event EventHandler TitleChanged;

        // PAGE VIEW MODE
        ElredorPageViewType ActiveViewMode { get; }
    }
}
