using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// The interface contract for the Explorer's 'surface area' that it exposes for other
	/// plugins/assemblies  that enable the Explorer to be extended
	/// </summary>
    public interface IElredorExplorer : ISynchronizeInvoke
    {
        /// <summary>
        /// IElredorExplorer derives from ISynchronizeInvoke. An explorer can therefore be passed
        /// wherever the subscribe methods expect the object that callbacks are tied to.
        /// </summary>
        Form ExplorerForm { get; }
        IElredorApplication Application { get; }
        IElredorServiceManager Services { get; }
        IElredorExplorerNavigationService Navigation { get; }
        IElredorExplorerFeatureService FeatureSupport { get; }
        IElredorInfoServicesService InfoServices { get; } 
        IElredorBroadcastMessagesService BroadcastMessagesService { get; }
        IElredorExplorerNavigationNotificationService NavigationNotification { get; }
        IElredorExplorerDataNotificationService DataNotification { get; }
        /// <summary>
        /// Plugins is a non-generic ArrayList, so callers cast each element themselves.
        /// </summary>
        ArrayList Plugins { get; }

        event EventHandler ExplorerStarted;

        /// <summary>
        /// Returns than empty network credential structure. This property is stubbed out because it is not reliable to construct 
        /// a Windows.Forms dialog from a secondary assembly.  If the user is using a client userid and password dialog then
        /// this should be constructed on the client side and the credential given to the application.
        /// </summary>
        [Obsolete("This method will return empty credentials")]
        NetworkCredential Credential { get; }
        /// <summary>
        /// Both visibility values use types nested in ElredorExplorerNavigationService.
        /// </summary>
        ElredorExplorerNavigationService.ExplorerPaneVisibility ExplorerPaneVisibility { get; }
        
        ElredorExplorerNavigationService.ContextPaneVisibility ContextPaneVisibility { get; }

        void ShowToolbarMenu();

        /// <summary>
        /// gets window details
        /// </summary>
        Dictionary<string, string> WindowSettings { get; }

        /// <summary>
        /// Show most recently selected screens in a menu
        /// </summary>
        void ShowRecentScreens();

        /// <summary>
        /// Returns whether the record selector is currently pinned
        /// </summary>
        bool IsRecordSelectorPinned { get; }

        /// <summary>
        /// Returns whether the record selector is currently visible
        /// </summary>
        bool IsRecordSelectorVisible { get; }  

        /// <summary>
        /// Hide record selector control 
        /// </summary>
        void HidePinnedRecordSelector();

        /// <summary>
        /// Show the pinned record selector control 
        /// </summary>
        void ShowPinnedRecordSelector();     
       
	}
}
