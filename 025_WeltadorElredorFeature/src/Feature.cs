using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Weltador.Elredor.Feature
{
    #region Interfaces
    /// <summary>
    /// Hidden from the designer property grid and from IntelliSense.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IElredorCommonPageCommandsAccessor
    {
        IElredorCommonPageCommands CommonPageCommands { get; }
    }

    public interface IElredorChartContainer
    {
        bool IsInChartMode { get; }
        /// <summary>
        /// noRefresh defaults to false, so callers that omit it get a refresh when the chart is
        /// shown.
        /// </summary>
        void ShowChart(bool show, bool invokedFromToggleButton, bool noRefresh = false);
        void RefreshChart();
        List<Weltador.Elredor.Windows.Forms.ElredorCommand> GetCustomChartCommands();
    }

    public interface IElredorBackAndForwardNavigation
    {
        bool CanGoForward { get; }
        /// <summary>
        /// The bool result reports whether the move took place; check CanGoForward first.
        /// </summary>
        bool GoForward();

        bool CanGoBack { get; }
        /// <summary>
        /// The bool result reports whether the move took place; check CanGoBack first.
        /// </summary>
        bool GoBack();
    }

    public interface IElredorDataFeature : IElredorFeature
    {
        Weltador.Elredor.AccessProvider.Activity.ElredorActivityContext ActivityContext { get; set; }
        Weltador.Elredor.Data.ElredorDataSet DataSet { get; }
        Weltador.Elredor.Data.ElredorDataColumnCollection Meta { get; }
        Weltador.Elredor.Data.ElredorDataColumnCollection CurrentMeta { get; }
        event ElredorCancelEventHandler ValidateBeforeSaveFailed;
    }

    public interface IElredorAttachmentDocument
    {
        bool AttachmentsEnabledUser { get; }
        String AttachmentLuName { get; }
        Dictionary<String, String> AttachmentKeys { get; }
    }

    /// <summary>
    /// Adds a member on top of IElredorAttachmentDocument without changing that interface for existing
    /// implementers.
    /// </summary>
    public interface IElredorAttachmentDocument2
    {
        String MainDataSourceLuName { get; }
    }

    public interface IElredorAttachmentDocument3
    {
        Dictionary<String, String> AttachmentKeyDescriptions { get; }
    }
    #endregion Interfaces

    /// <summary>
    /// Descibes when to perform cancellation when a queue is included in the Navigation Feature Automated Data Refresh framework.
    /// </summary>
    public enum ElredorQueuedBackgroundWorkerCancellationPolicy
    {
        /// <summary>
        /// Cancels the background thread automatically when the user moves away from the feature.
        /// </summary>
        AutomaticCancelOnNavigationDeactivating,
        /// <summary>
        /// Does not cancel the background thread automatically when the user moves away from the feature.
        /// </summary>
        ManualCancellation
    }

    /// <summary>
    /// Descibes when to perform cancellation when a queue is included in the Navigation Feature Automated Data Refresh framework.
    /// </summary>
    public enum ElredorAsyncOption
    {
        /// <summary>
        /// The background thread continues to stay alive until the user navigates away from the feature.
        /// </summary>
        StayAlive,
        /// <summary>
        /// Terminates the thread when the feature instance is disposed.
        /// </summary>
        FeatureLifetime
    }

    /// <summary>
    /// Descibes the source of the context menu shown.
    /// </summary>
    public enum ContextMenuSource
    {
        /// <summary>
        /// Feature means the menu belongs to the whole feature; ActiveControl means the focused
        /// control.
        /// </summary>
        Feature,
        ActiveControl
    }
}
