using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using System.Xml.Serialization;

namespace Weltador.Elredor.Explorer.Interfaces
{
 	/// <summary>
	/// Base class for the main application interface.
	/// Use this class in your client application to access several interface of the Framework.
	/// </summary>
	public abstract class IElredorApplication : ISynchronizeInvoke
	{
		/// <summary>
		/// Static singleton IElredorApplication instance.
		/// </summary>
		protected static IElredorApplication application;
		/// <summary>
		/// Returns the IElredorApplication singleton instance.
		/// </summary>
		public static IElredorApplication ElredorApplication
		{
			get
			{
				// Null until a subclass assigns the protected static field. There is one instance
				// for the whole process.
				return application;
			}
		}

		/// <summary>
		/// Returns the application code base.
		/// </summary>
		public abstract string CodeBase { get; }

		/// <summary>
		/// Returns the aplication connection string.
		/// </summary>
		public abstract string ConnectionString { get; }

		/// <summary>
		/// Returns the application system name.
		/// </summary>
        public abstract string SystemName {get;}

		/// <summary>
		/// Returns the application server update level.
		/// </summary>
        public abstract string UpdateLevel{get;}

		/// <summary>
		/// Returns the proxy server base URL.
		/// </summary>
		public abstract string SystemBaseUrl{get;}

        /// <summary>
        /// Returns whether the setting was found and puts its value in settingValue, in the usual
        /// Try pattern.
        /// </summary>
        public abstract bool GetServerSetting(string settingName, out string settingValue);

		/// <summary>
		/// Returns the application uptime.
		/// </summary>
        public abstract TimeSpan Uptime {get;}

		/// <summary>
		/// Returns the asscociated user instance.
		/// </summary>
        public abstract IElredorApplicationUser User {get;}

		/// <summary>
		/// Returns the asscociated user session global collection instance.
		/// </summary>
        public abstract IElredorUserSessionGlobalCollection UserSessionGlobalCollection {get; set;}

		/// <summary>
		/// Returns the global ISO language code of the server.
		/// </summary>
		public abstract string CurrentLanguage { get; }

		/// <summary>
		/// Returns the service manager instance.
		/// </summary>
		public abstract IElredorServiceManager Services { get; }
		
		/// <summary>
		/// Returns the dictionary service instance.
		/// </summary>
		public abstract IElredorDictionaryService Dictionary { get; }

		/// <summary>
		/// Returns the navigator storage service instance.
		/// </summary>
		public abstract IElredorNavigatorStorageService Navigator { get; }

		/// <summary>
		/// Returns the local user settings instance.
		/// </summary>
		public abstract ElredorLocalUserSettings LocalSettings { get; }

		/// <summary>
		/// Returns the security service instance.
		/// </summary>
		public abstract IElredorSecurityService Security { get; }

		/// <summary>
		/// Returns the info services manager instance.
		/// </summary>
		public abstract IElredorInfoServicesManager InfoServicesManager { get; }

		/// <summary>
		/// Returns the search explore manager instance.
		/// </summary>
		public abstract IElredorSearchExploreManager SearchExplore { get; }

		/// <summary>
		/// Returns the map source manager instance.
		/// </summary>
		public abstract IElredorMapSourceManager MapSourceManager { get; }

		/// <summary>
		/// Returns the application deployment service instance.
		/// </summary>
		public abstract IElredorApplicationDeploymentService ApplicationDeploymentService { get; }

		/// <summary>
		/// Returns the resource utilities instance.
		/// </summary>
		public abstract IElredorResourceUtilities ResourceUtilities { get; }

		/// <summary>
		/// Returns the user profile service instance.
		/// </summary>
		public abstract IElredorUserProfileService Profile { get; }

		/// <summary>
		/// Returns the user profile options instance.
		/// </summary>
		public abstract IElredorUserProfileOptions UserProfileOptions { get; }

		/// <summary>
		/// Returns the context substitution variable manager instance.
		/// </summary>
		public abstract IElredorContextSubstitutionVariables ContextSubstitutionVariables { get; }

		/// <summary>
		/// Returns a read-only copy of system settings retrieved from the server at login time.
		/// </summary>
		public abstract ElredorReadOnlyDictionary<string, string> SystemSettings { get; }

        /// <summary>
        /// Returns the system components object
        /// </summary>
        public abstract IElredorSystemComponents SystemComponents { get; }

		/// <summary>
		/// Fires after an explorer has been added. Used when MutipleExplorersOpened is set to <c>true</c>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public abstract event System.EventHandler ExplorerAdded;

		/// <summary>
		/// Fires after an explorer has been removed. Used when MutipleExplorersOpened is set to <c>true</c>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public abstract event System.EventHandler ExplorerRemoved;

		/// <summary>
		/// Returns the active explorer instance.
		/// </summary>
		public abstract IElredorExplorer ActiveExplorer { get; }

		/// <summary>
		/// Returns a collection of current explorers. Used when MutipleExplorersOpened is set to <c>true</c>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public abstract ArrayList Explorers { get; }

		/// <summary>
		/// Indicates whether to support multiple explorers.
		/// </summary>
		public abstract bool MultipleExplorersOpened { get; set; }

		/// <summary>
		/// Returns the server language code.
		/// </summary>
		public abstract string ServerLanguageCode { get; }

		/// <summary>
		/// Returns the first date allowed for calendar controls.
		/// </summary>
		public abstract DateTime FirstCalendarDate { get; }

		/// <summary>
		/// Returns the last date allowed for calendar contorls.
		/// </summary>
		public abstract DateTime LastCalendarDate { get; }

		/// <summary>
		/// Mutable dictionaries are exposed directly, so changes by any caller are seen by
		/// everyone.
		/// </summary>
		public abstract Dictionary<string, System.Collections.Generic.List<string>> TableDefaultHeaders { get; set; }
		public abstract Dictionary<string, int> TableDefaultHeaderRows { get; set; }




        /// <summary>
        /// Creates a new IElredorExplorer instance with a given starting URL.
        /// </summary>
        /// <param name="startUrl">The explorer start URL.</param>
        /// <param name="explorerPaneVisibility">The visibility for the explorer pane.</param>
        /// <param name="contextPaneVisibility">The visibility for the context pane.</param>
        /// <returns></returns>
        public abstract IElredorExplorer CreateExplorer(String startUrl, ElredorExplorerNavigationService.ExplorerPaneVisibility explorerPaneVisibility, ElredorExplorerNavigationService.ContextPaneVisibility contextPaneVisibility);


		/// <summary>
		/// Requests a new login for a given explorer instance.
		/// </summary>
		/// <param name="caller">The requesting explorer instance.</param>
		/// <param name="forcedShowLogin">True to force the display the login window, false to let the login window behaviour be controlled by a server setting (Skip Login).</param>
		/// <param name="e">A cancel event argumant.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public abstract void RequestRestart(IElredorExplorer caller, bool forcedShowLogin, CancelEventArgs e);

		/// <summary>
		/// Cancels the login sequence.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public abstract void CancelRestart();

		/// <summary>
		/// Return a ElredorSecurityService instance or null if the service was not supplied during connection.
		/// </summary>
		public abstract IElredorSecurityService SecurityService { get; }

		/// <summary>
		/// Returns the application deployment feature instance.
		/// </summary>
		public abstract IElredorApplicationDeployment ElredorApplicationDeployment { get; }



		/// <summary>
		/// Returns an ArrayList containing loaded plugins.
		/// </summary>
		public abstract ArrayList Plugins { get; }

		/// <summary>
		/// Returns true while the plugin manager is checking plugins.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public abstract bool PluginManagerWorking { get; }

		/// <summary>
		/// Instantiates a deferred attachments plugin.
		/// </summary>
		/// <returns>True on success, false otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public abstract bool InstantiateDeferredAttachmentsPlugin(String serviceName);


		/// <summary>
		/// Returns true if the AutoComplete functionality is enabled
		/// </summary>
		public abstract bool AutoCompleteEnabled { get; }

		/// <summary>
		/// Returns the home page URI to be used when no other page is explicitly asked for.
		/// </summary>
		public abstract string DefaultHomePage { get; }

		/// <summary>
		/// Returns the value of the OptionalAssemblyResolvePath deployment parameter. The AppDomain's
		/// AssemblyResolve event is handled by the implementing class in this case.
		/// </summary>
		public abstract string OptionalAssemblyResolvePath {get;}

		/// <summary>
		/// Returns the security mode.
		/// </summary>
		public abstract SecurityMode SecurityMode
		{
			get;
		}
 
		/// <summary>
		/// Returns the system default culture.
		/// </summary>
		public abstract CultureInfo SystemDefaultCulture
		{
			get;
		}



		/// <summary>
		/// Starts an external process using given process start information.
		/// </summary>
		/// <param name="startInfo">Process start information.</param>
		/// <returns>The newly created process.</returns>
		public abstract System.Diagnostics.Process StartWELTADOR(ProcessStartInfo startInfo);



		/// <summary>
		/// Returns current user connection credentials.
		/// </summary>
		/// <returns></returns>
		public abstract ElredorConnectionCredentials GetCredentials();

		/// <summary>
		/// Returns an activity context that should be used in all activities (Java or .NET).
		/// </summary>
		public abstract ElredorActivityContext ActivityContext
		{
			get;
		}

		/// <summary>
		/// Returns true if Idle Restarting is underways, false if not.
		/// </summary>
		public abstract bool IsIdleRestarting
		{
			get;
		}

		public abstract IElredorDownloadManager DownloadManager { get; }


		/// <summary>
		/// Delegate committing a call to a method that synchronizes with UI. The call made by BeginInvoke returns immediately.
		/// </summary>
		/// <param name="method">Delegate encapsulating the method calling to be executed.</param>
		/// <param name="args">Array containing the arguments passed to the calling method.</param>
		/// <returns>An object containing the return value of the called method. </returns>
		/// <seealso href="https://msdn.microsoft.com/en-us/library/system.componentmodel.isynchronizeinvoke.begininvoke.aspx"/>
		public abstract IAsyncResult BeginInvoke(Delegate method, object[] args);

		/// <summary>
		/// Returns method call result after completion.
		/// </summary>
		/// <param name="result">The result of calling asynchronous BeginInvoke method.</param>
		/// <returns>Returns the value generated by the method asynchronously called by BeginInvoke.</returns>
		public abstract object EndInvoke(IAsyncResult result);

		/// <summary>
		/// Executes the specified delegate on thread that owns the implementing control's underlying window handle.
		/// </summary>
		/// <param name="method">Delegate encapsulating a method that takes no parameters.</param>
		/// <param name="args">Array containing the arguments to be passed to the calling method.</param>
		/// <returns>An object containingthe value of the calling method of the delegate as a dynamically typed object.</returns>
		public abstract object Invoke(Delegate method, object[] args);

		/// <summary>
		/// Specifies whether the caller must call Invoke when calling an object that implements this interface.
		/// </summary>
		public abstract bool InvokeRequired { get;  }


		/// <summary>
		/// Returns the explorer related to the current thread.
		/// </summary>
		/// <returns></returns>
		public static IElredorExplorer GetExplorerFromCurrentThread()
		{
			// Named slots are per thread, so each UI thread can resolve its own explorer.
			LocalDataStoreSlot slot = Thread.GetNamedDataSlot("ElredorExplorer");
			WeakReference weakExplorer = Thread.GetData(slot) as WeakReference;
			// The reference is weak, so the thread does not keep a closed explorer alive. The
			// method returns null once it has been collected or if none was ever set.
			if (weakExplorer != null && weakExplorer.IsAlive)
			{
				// Between the IsAlive check and reading Target the explorer can be collected, so
				// this can still return null.
				return weakExplorer.Target as IElredorExplorer;
			}

			return null;
		}

		/// <summary>
		/// Assigns a given explorer to the current thread.
		/// </summary>
		/// <param name="explorer">The explorer instance to be attached to the current thread.</param>
		protected static void SetThreadExplorer(IElredorExplorer explorer)
		{
			LocalDataStoreSlot slot = Thread.GetNamedDataSlot("ElredorExplorer");
			// Replaces any explorer set earlier on this thread. The weak reference lets a disposed
			// explorer be collected.
			Thread.SetData(slot, new WeakReference(explorer));
		}
	}
}
