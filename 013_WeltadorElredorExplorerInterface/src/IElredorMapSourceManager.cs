using System.Collections.Generic;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Manages the mapping between higher-level dialog logic and the individual search controls 
    /// used when searching data maps.
    /// </summary>
    /// <remarks>The intent with this interface is to ensure that the basic search dialog does not own 
    /// or manage the search controls. Search controls ought to be managed by the feature responsible 
    /// for the search.</remarks>
	public interface IElredorMapSourceManager
	{
        /// <summary>
        /// Registers a map 
        /// </summary>
        /// <param name="sourceName">The technical short name of the explore source</param>
        /// <param name="source">The instance used in the basic search dialog.</param>
        /// <remarks>Upo dialog closure, the explore source may be detached from the dialog and moved
        /// to the application page tree.</remarks>
	    void RegisterMapSource(string sourceName, IElredorSearchExploreSource source);

        /// <summary>
        /// Returns a list of the current map sources.
        /// </summary>
        /// <returns>A collection of current map sources.</returns>
	    IEnumerable<IElredorSearchExploreSource> GetMapSources();

        /// <summary>
        /// Finds the specified map source
        /// </summary>
        /// <param name="mapSourceName">Technical name of the source.</param>
        /// <returns>The specific explore source, if it exists.</returns>
	    IElredorSearchExploreSource FindMapSource(string mapSourceName);


        /// <summary>
        /// Displays the basic search dialog safely based on available search source controls.
        /// </summary>
        /// <param name="settings">Settings to use when opening the dialog.</param>
        /// <param name="clientSearch">Basic search data transfer object with current or default settings.</param>
        /// <remarks>Information about selected items is returned in the DTO for the search</remarks>
        /// <seealso cref="ElredorSearchDialogSettings"/>
	    DialogResult ShowSearchDialog(ElredorSearchDialogSettings settings, ref ElredorClientSearch clientSearch);

        /// <summary>
        /// Displays the basic search dialog safely based on available search source controls.
        /// </summary>
        /// <param name="settings">Settings to use when opening the dialog.</param>
        /// <param name="clientSearch">Basic search data transfer object with current or default settings.</param>
        /// <param name="searchInfo">basic search result</param>
        /// <remarks>Information about selected items is returned in the DTO for the search</remarks>
        /// <seealso cref="ElredorSearchDialogSettings"/>
	    DialogResult ShowSearchDialog(ElredorSearchDialogSettings settings, ref ElredorClientSearch clientSearch, out ElredorSearchInfo searchInfo);

        /// <summary>
        /// Gets the active Basic Search field panel instance.
        /// </summary>
        /// <param name="explorer">The current explorer instance</param>
        /// <returns>The registered instance, or a default instance if custom instance is not registered.</returns>
        IElredorSearchFieldPanel GetSearchFieldPanel(IElredorExplorer explorer);
    }
}
