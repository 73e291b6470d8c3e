using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// This interface provides explorer related services to features. It provides methods to perform
    /// common explorer supported operations like request transactions and it also provides support for
    /// accessing some explorer services (e.g. identifying features within other features).
    /// 
    /// This interface is not meant to provide all explorer specific services to the application. Developers
    /// should use the aggregated Explorer service provider to retrieve any services. Only very feature specific
    /// stuff should be added to this interface.
    /// </summary>
    public interface IElredorExplorerFeatureService
    {        
        /// <summary>
        /// Gets or sets the title of the explorer window.
        /// </summary>
        /// <value>The title.</value>
        string ExplorerTitle { get; set; }
        /// <summary>
        /// Gets or sets the banner title.
        /// </summary>
        /// <value>The banner title.</value>
        string BannerTitle { get; set; }
        /// <summary>
        /// Gets feature settings from the active device, creates them if does not exist.
        /// </summary>
        /// <value>The device specific settings.</value>
        ElredorFeatureSettings FeatureSettings { get; }
        /// <summary>
        /// Gets or sets the last active framework control.
        /// </summary>
        /// <value>The last active UI control.</value>
        IElredorFrameworkControl LastActiveFrameworkControl { get; set; }      
        /// <summary>
        /// Begins the request transaction.
        /// </summary>
        object BeginRequestTransaction();
        /// <summary>
        /// Ends the request transaction.
        /// </summary>
        /// <param name="handle">The handle.</param>
        void EndRequestTransaction(object handle);
        /// <summary>
        /// Request transactions the aborted.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <returns>
        /// 	<c>true</c> if [request transaction aborted] [the specified handle]; otherwise, <c>false</c>.
        /// </returns>
        bool RequestTransactionAborted(object handle);
        /// <summary>
        /// Called when a view's datasource is changed. This will notify the aggregate explorer to update all pages hosted
        /// within the explorer.
        /// </summary>
        /// <param name="mainDataSourceName"></param>
        void OnFeatureMainDataSourceChanged(string mainDataSourceName);
        /// <summary>
        /// Called when the number of documents hosted by the application framework (AccessHandler) changes.
        /// </summary>
        void OnFeatureDocumentCountChanged();  
        /// <summary>
        /// Occurs when [feature focus changed].
        /// </summary>
        event EventHandler FeatureFocusChanged;
        /// <summary>
        /// Raises the <see cref="E:FeatureFocusChanged"/> event.
        /// </summary>
        void OnFeatureFocusChanged();
        /// <summary>
        /// Occurs when [refresh context pane].
        /// </summary>
        event EventHandler RefreshContextPane;
        /// <summary>
        /// Raises the <see cref="E:RefreshContextPane"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnRefreshContextPane(EventArgs e);
    }
}
