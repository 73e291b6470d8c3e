// Stand-in for the Explorer client program's application object (IElredorApplication, 013): one per
// process, holding the connection to the application server stand-in, the services the pages ask for
// and the open explorer windows; it starts the theme manager with the theme archive beside it. Members no page here calls are not offered by the stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Core;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Stubs.ExplorerHost
{
    /// <summary>
    /// Holds one connection and builds from it the activity context, the user, the security service
    /// and the credentials. The profile is registered as the user profile service, and the theme
    /// manager is started on the program's base directory. CreateExplorer opens a window and keeps
    /// it in the explorer list until it closes. It makes that window the thread's explorer, which
    /// is cleared on disposal if it is still current, and raises ExplorerAdded. ActiveExplorer is
    /// the thread's explorer, else the first open one, else null, and the Invoke members run on
    /// that window. Members not served throw NotSupportedException; others give fixed values, such
    /// as no plugins and empty system settings.
    /// </summary>
    public sealed class HostApplication : IElredorApplication
    {
        private readonly ElredorConnection connection;
        private readonly ElredorActivityContext activityContext;
        private readonly HostServiceManager services = new HostServiceManager();
        private readonly HostProfile profile = new HostProfile();
        private readonly HostProfileOptions profileOptions;
        private readonly HostSecurity security;
        private readonly HostContextVariables contextVariables = new HostContextVariables();
        private readonly HostSearchExplore searchExplore = new HostSearchExplore();
        private readonly Dictionary<string, string> systemSettings = new Dictionary<string, string>();
        private readonly ArrayList explorers = new ArrayList();
        private readonly DateTime started = DateTime.Now;
        private readonly HostUser user;

        public HostApplication(ElredorConnection connection)
        {
            this.connection = connection;
            this.activityContext = new ElredorActivityContext(connection, connection.ConnectionString);
            this.user = new HostUser(connection.Credential.UserName);
            this.security = new HostSecurity(connection);
            services.AddServiceProvider<IElredorUserProfileService>(profile);
            profileOptions = new HostProfileOptions(profile);
            application = this;
            // The theme archive ships beside the program (themes\themes.zip, from 055).
            ElredorThemeManager.Start(CodeBase);
        }

        public ElredorConnection Connection
        {
            get { return connection; }
        }

        /// <summary>
        /// Opens an explorer window (on the calling thread, which must run a message loop) and
        /// makes it the thread's explorer.
        /// </summary>
        public HostExplorer CreateExplorer()
        {
            HostExplorer explorer = new HostExplorer(this);
            explorers.Add(explorer);
            explorer.FormClosed += delegate { explorers.Remove(explorer); };
            // A closed window is no longer the thread's explorer (message boxes then have no owner).
            explorer.Disposed += delegate { if (GetExplorerFromCurrentThread() == explorer) SetThreadExplorer(null); };
            SetThreadExplorer(explorer);
            EventHandler added = ExplorerAdded;
            if (added != null)
                added(this, EventArgs.Empty);
            return explorer;
        }

        private static NotSupportedException NotInStandIn(string member)
        {
            return new NotSupportedException(member + " is not offered by the Explorer stand-in.");
        }

        public override string CodeBase { get { return AppDomain.CurrentDomain.BaseDirectory; } }
        public override string ConnectionString { get { return connection.ConnectionString; } }
        public override string SystemName { get { return "Explorer stand-in"; } }
        public override string UpdateLevel { get { return string.Empty; } }
        public override string SystemBaseUrl { get { return connection.ConnectionString; } }
        public override bool GetServerSetting(string settingName, out string settingValue) { return systemSettings.TryGetValue(settingName, out settingValue); }
        public override TimeSpan Uptime { get { return DateTime.Now - started; } }
        public override IElredorApplicationUser User { get { return user; } }
        public override IElredorUserSessionGlobalCollection UserSessionGlobalCollection { get { throw NotInStandIn("UserSessionGlobalCollection"); } set { throw NotInStandIn("UserSessionGlobalCollection"); } }
        public override string CurrentLanguage { get { return connection.Locale ?? "en"; } }
        public override IElredorServiceManager Services { get { return services; } }
        public override IElredorDictionaryService Dictionary { get { throw NotInStandIn("Dictionary"); } }
        public override IElredorNavigatorStorageService Navigator { get { throw NotInStandIn("Navigator"); } }
        public override ElredorLocalUserSettings LocalSettings { get { throw NotInStandIn("LocalSettings"); } }
        public override IElredorSecurityService Security { get { return security; } }
        public override IElredorInfoServicesManager InfoServicesManager { get { throw NotInStandIn("InfoServicesManager"); } }
        public override IElredorSearchExploreManager SearchExplore { get { return searchExplore; } }
        public override IElredorMapSourceManager MapSourceManager { get { throw NotInStandIn("MapSourceManager"); } }
        public override IElredorApplicationDeploymentService ApplicationDeploymentService { get { throw NotInStandIn("ApplicationDeploymentService"); } }
        public override IElredorResourceUtilities ResourceUtilities { get { throw NotInStandIn("ResourceUtilities"); } }
        public override IElredorUserProfileService Profile { get { return profile; } }
        public override IElredorUserProfileOptions UserProfileOptions { get { return profileOptions; } }
        public override IElredorContextSubstitutionVariables ContextSubstitutionVariables { get { return contextVariables; } }
        /// <summary>
        /// The server's system settings (REMOTE_DEBUGGING, PROFILING, SQL_TRACE … = ON allow the debug
        /// console's advanced options); the stand-in server sends none, so all are off.
        /// </summary>
        public override ElredorReadOnlyDictionary<string, string> SystemSettings { get { return new ElredorReadOnlyDictionary<string, string>(systemSettings); } }
        public override IElredorSystemComponents SystemComponents { get { throw NotInStandIn("SystemComponents"); } }
        public override event EventHandler ExplorerAdded;
        public override event EventHandler ExplorerRemoved { add { } remove { } }
        public override IElredorExplorer ActiveExplorer { get { return GetExplorerFromCurrentThread() ?? (explorers.Count > 0 ? (IElredorExplorer)explorers[0] : null); } }
        public override ArrayList Explorers { get { return explorers; } }
        public override bool MultipleExplorersOpened { get { return explorers.Count > 1; } set { } }
        public override string ServerLanguageCode { get { return CurrentLanguage; } }
        public override DateTime FirstCalendarDate { get { return new DateTime(1, 1, 1); } }
        public override DateTime LastCalendarDate { get { return new DateTime(9999, 12, 31); } }
        public override Dictionary<string, List<string>> TableDefaultHeaders { get; set; }
        public override Dictionary<string, int> TableDefaultHeaderRows { get; set; }
        public override IElredorExplorer CreateExplorer(String startUrl, ElredorExplorerNavigationService.ExplorerPaneVisibility explorerPaneVisibility, ElredorExplorerNavigationService.ContextPaneVisibility contextPaneVisibility) { throw NotInStandIn("CreateExplorer(url)"); }
        public override void RequestRestart(IElredorExplorer caller, bool forcedShowLogin, CancelEventArgs e) { throw NotInStandIn("RequestRestart"); }
        public override void CancelRestart() { }
        public override IElredorSecurityService SecurityService { get { throw NotInStandIn("SecurityService"); } }
        public override IElredorApplicationDeployment ElredorApplicationDeployment { get { throw NotInStandIn("ElredorApplicationDeployment"); } }
        public override ArrayList Plugins { get { return new ArrayList(); } }
        public override bool PluginManagerWorking { get { return false; } }
        public override bool InstantiateDeferredAttachmentsPlugin(String serviceName) { return false; }
        public override bool AutoCompleteEnabled { get { return false; } }
        public override string DefaultHomePage { get { return ElredorUrlAddress.ElredorUrlIfswinBlank; } }
        public override string OptionalAssemblyResolvePath { get { return AppDomain.CurrentDomain.BaseDirectory; } }
        public override SecurityMode SecurityMode { get { throw NotInStandIn("SecurityMode"); } }
        public override CultureInfo SystemDefaultCulture { get { return CultureInfo.CurrentCulture; } }
        public override Process StartWELTADOR(ProcessStartInfo startInfo) { throw NotInStandIn("StartWELTADOR"); }
        public override ElredorConnectionCredentials GetCredentials() { return new ElredorConnectionCredentials(connection.Credential.UserName, connection.Credential.Password); }
        public override ElredorActivityContext ActivityContext { get { return activityContext; } }
        public override bool IsIdleRestarting { get { return false; } }
        public override IElredorDownloadManager DownloadManager { get { throw NotInStandIn("DownloadManager"); } }

        private ISynchronizeInvoke Window
        {
            get { return (ISynchronizeInvoke)ActiveExplorer; }
        }

        public override IAsyncResult BeginInvoke(Delegate method, object[] args) { return Window.BeginInvoke(method, args); }
        public override object EndInvoke(IAsyncResult result) { return Window.EndInvoke(result); }
        public override object Invoke(Delegate method, object[] args) { return Window.Invoke(method, args); }
        public override bool InvokeRequired { get { return Window.InvokeRequired; } }
    }
}
