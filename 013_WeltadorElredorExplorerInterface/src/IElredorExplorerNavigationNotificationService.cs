using System.Windows.Forms;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Event API for Navigation Events
	/// </summary>
    public interface IElredorExplorerNavigationNotificationService
    {
        /// <summary>
        /// Occurs when Navigation stated. (Not a cancelable event)
        /// </summary>
        event ElredorNavigationEventHandler Navigating;
        /// <summary>
        /// Occurs when Navigation Completed.
        /// </summary>
        event ElredorNavigationEventHandler NavigateCompleted;
        /// <summary>
        /// Occurs when Navigation Cancelled due to any possible reason.
        /// </summary>
        event ElredorNavigationEventHandler NavigateCancelled;
        /// <summary>
        /// Feature lifecycle events follow paired stages: activating and activated, populating and
        /// populated, deactivating and deactivated.
        /// </summary>
        event ElredorNavigationEventHandler NavigateFeatureActivating;
        event ElredorNavigationEventHandler NavigateFeatureActivated;
        event ElredorNavigationEventHandler NavigateFeaturePopulating;
        event ElredorNavigationEventHandler NavigateFeaturePopulated;
        event ElredorNavigationEventHandler NavigateFeatureDeactivating;
        event ElredorNavigationEventHandler NavigateFeatureDeactivated;
        /// <summary>
        /// Errors use their own handler type, ElredorNavigationErrorEventHandler, instead of the shared
        /// navigation handler.
        /// </summary>
        event ElredorNavigationErrorEventHandler NavigateError;
        event MainDataSourceChangedEventHandler FeatureMainDataSourceChanged;
        ElredorUrlAddress ActiveUrl { get; }
        ElredorUrlAddress RootUrl { get; }
        /// <summary>
        /// ActiveFeature is the hosted container control of the current feature.
        /// </summary>
        ContainerControl ActiveFeature { get; }

        /// <summary>
        /// Occurs when [active URL changed].
        /// </summary>
        event ElredorNavigationEventHandler ActiveUrlChanged;
    }
}
