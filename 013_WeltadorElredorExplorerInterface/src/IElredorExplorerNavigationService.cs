/*
 * Navigation contract of the explorer. Navigate overloads accept a string URL, a navigator entry
 * or a URL address, with either boolean newWindow and repopulate flags or an options value. Home,
 * refresh, back and forward navigation and the history list sit beside them. The service also
 * looks up addresses by activity type, feature base type and entity, checks URL schemes, and
 * builds external URLs.
 */
using System;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface IElredorExplorerNavigationService
    {
        void Navigate(string url);
        void Navigate(ElredorNavigatorEntry entry);
        void Navigate(ElredorUrlAddress url);
        /// <summary>
        /// Each longer URL address overload adds one flag to the previous one: first newWindow,
        /// then repopulate.
        /// </summary>
        void Navigate(ElredorUrlAddress url, bool newWindow);
        void Navigate(ElredorUrlAddress url, bool newWindow, bool repopulate);
		void Navigate(ElredorNavigatorEntry navigatorEntry, bool newWindow, bool repopulate);
        /// <summary>
        /// The options-based overloads cover all three target kinds and are the alternative to the
        /// boolean flags.
        /// </summary>
        void Navigate(string url, ElredorExplorerNavigationService.ElredorNavigationOptions navigationOptions);
        void Navigate(ElredorNavigatorEntry entry, ElredorExplorerNavigationService.ElredorNavigationOptions navigationOptions);
        void Navigate(ElredorUrlAddress url, ElredorExplorerNavigationService.ElredorNavigationOptions navigationOptions);
        void NavigateHome();
        void NavigateRefresh();
        void NavigateBack();
        void NavigateForward();
        ElredorUrlAddressCollection NavigationHistory { get; }		
		void UpdateCurrentUrl(string url);
		/// <summary>
		/// These three overloads filter by activity type combined with a feature base type, an
		/// entity, or both.
		/// </summary>
		ElredorUrlAddressCollection GetAddresses(ElredorExplorerNavigationService.NavigationActivityType activityType, Type featureBaseType, string entity);
		ElredorUrlAddressCollection GetAddresses(ElredorExplorerNavigationService.NavigationActivityType activityType, Type featureBaseType);
		ElredorUrlAddressCollection GetAddresses(ElredorExplorerNavigationService.NavigationActivityType activityType, string entity);
		/// <summary>
		/// Detail addresses are looked up by entity alone, with no activity type.
		/// </summary>
		ElredorUrlAddressCollection GetAddressesForDetail(string entity);
		bool IsUrlSchemeWeltadorSpecific(ElredorUrlAddress urlAddress);
		bool IsUrlSchemeSupportedWithinExplorer(ElredorUrlAddress urlAddress);
        /// <summary>
        /// Determines whether this instance [can create external URL] (<c>true</c>) or not (<c>false</c>).
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can create external URL]; otherwise, <c>false</c>.
        /// </returns>
        bool CanCreateExternalUrl();
        /// <summary>
        /// Gets the external URL.
        /// </summary>
        /// <param name="urlAddress">The URL address.</param>
        /// <returns>the external URL</returns>
        string GetExternalUrl(ElredorUrlAddress urlAddress);
    }
}
