using System.Windows.Forms;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Service that enables invocation of a LIST OF VALUES command. The LOV is displayed through the dialog that can be invoked once the 
	/// list of values are retrieved.
	/// </summary>
	/// <remarks><para>The LOV service is responsible for retrieving the list-of-values based on the reference datacolumn definition. The 
	/// retrieval can be from the given datacolumn's metadata, or through a metadata driven LOV controller, or through a dialog that overrides 
	/// the BOD sheet, or through all of these methods combined.
	/// </para>
	/// <para>The retrieved list may be cached based on the setting in the <c>ReverenceField</c> and/or based on the preferences defined in  
	/// the report-it catalog definition matrix for the LOV. The default behavior is to cache the retrieved LOV. Caching should generally be 
	/// disabled for all combo-boxes, as the display is permanent and should not initiate replacing an existing cached LOV page for something 
	/// different.
	/// </para>
	/// <para>This service is accessed from either the current or the nearest parent feature, depending on where the service is registered. 
	/// The default implementation registers a single instance with a request transaction service, which is always registered with the 
	/// Root-level <see cref="IElredorServiceManager"/>. This ensures that only one instance of the LOV service is used within a feature tree. 
	/// Theme specific services are able to use services that are registered with the local service manager.</para></remarks>
	public interface IElredorLOVService
    {
        /// <summary>
        /// Indicates whether the LOV will support multiple selections.
        /// </summary>
        bool MultiSelect { get; set; }

        /// <summary>
        /// Allows overriding the standard LOVCommand
        /// </summary>
        string ListCommand { get; set; }
		
		/// <summary>
		/// Selected LOV rows
		/// </summary>
		ElredorDataRowCollection SelectedRows { get; }

		/// <summary>
		/// Initialize the service with common contextual parameters.
		/// </summary>
		/// <param name="invoker">Control that requests the LOV.</param>
		/// <param name="explorer">Current Explorer instance</param>
		/// <param name="handler">Current access handler instance that should own and control the lifecycle of this service instance</param>
		/// <param name="referenceField">Referring data column</param>
		/// <param name="caching">Caching type for the report-it catalog service request caching</param>
		/// <param name="condition">Condition row associated with the data column</param>
		void Initialize(Control invoker, IElredorExplorer explorer, ElredorActivityHandlerBase handler, ElredorDataColumn referenceField, ElredorCacheType caching, ElredorDataRow condition);

		/// <summary>
		/// Updates the LOV query condition based on the condition set in the IElredorClientSearch
		/// </summary>
		void SetCondition();
		
		/// <summary>
		/// Finds an item that matches the specified pattern.
		/// </summary>
		/// <param name="matchPattern">The pattern to look for.</param>
		/// <returns>The index of the matching LOV item.</returns>
		int FindMatch(string matchPattern);

		/// <summary>
		/// Invokes a configuration dialog for the query condition of the LOVLU/PACKAGE if one exists.
		/// </summary>
		/// <returns>true if the operation completed successfully, otherwise false</returns>
		bool ConditionDialog();

	    /// <summary>
	    /// Clear all caches associated in this instance.
	    /// </summary>
	    void ClearCache();
	}
    /// <summary>
    /// Additional method for <see cref="IElredorLOVService"/>
    /// </summary>
    public interface IElredorLOVService2
    {
        /// <summary>
        /// Set ClientSearch value to be used in LOV (eg: BasicSearch)
        /// </summary>
        /// <param name="clientsearch">
        /// The client search definition.
        /// </param>
        void SetClientSearch(ElredorClientSearch clientsearch);
    }
}
