// Stand-in for the Explorer client program's main window (IElredorExplorer, 013) and the explorer
// services a page uses (feature support, navigation and data notifications, navigation): it shows one
// feature page (navigating only to other addresses of it) and drives its life cycle (loading,
// activating, populating; deactivating and unloading when the window closes). Members no page here
// calls are not offered by the stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Core;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Feature;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommandUIProvider;

namespace Weltador.Stubs.ExplorerHost
{
    /// <summary>
    /// A window that shows one feature page and drives its life cycle. Open refuses the page with a
    /// message box on the first required activity or view that is not granted. Otherwise it gives
    /// the page an address built from its type name, and a data page an activity context on that
    /// address. It then loads, adds, activates and populates the page, raising navigation events
    /// between the steps, merges its record commands into the File menu and page toolbar, and
    /// applies UI security. Closing deactivates the page, which may cancel the close, then unloads
    /// it. Navigation reaches only other addresses of the same page, which repopulate it.
    /// </summary>
    public sealed class HostExplorer : Form, IElredorExplorer, IElredorExplorerFeatureService,
        IElredorExplorerNavigationNotificationService, IElredorExplorerDataNotificationService, IElredorExplorerNavigationService
    {
        private readonly HostApplication application;
        private readonly HostServiceManager services = new HostServiceManager();
        private readonly ElredorFeatureSettings featureSettings = new ElredorFeatureSettings();
        private IElredorFeature feature;
        private ElredorUrlAddress activeUrl;
        private readonly ElredorCommandUIProvider commandUI;
        private readonly ToolStrip pageToolBar = new ToolStrip();

        internal HostExplorer(HostApplication application)
        {
            this.application = application;
            this.Text = "Explorer";
            this.Size = new System.Drawing.Size(900, 600);
            // The page's commands are merged into the window's menu: its record commands into the
            // File menu, its toolbar buttons into the page toolbar under the menu.
            MenuStrip mainMenu = new MenuStrip();
            ToolStripMenuItem fileMenu = new ToolStripMenuItem("&File");
            mainMenu.Items.Add(fileMenu);
            // The themes of the archive, the current one checked; choosing one switches to it.
            ToolStripMenuItem themeMenu = new ToolStripMenuItem("&Theme");
            mainMenu.Items.Add(themeMenu);
            themeMenu.DropDownItems.Add(new ToolStripSeparator()); // filled when opened
            themeMenu.DropDownOpening += delegate
            {
                themeMenu.DropDownItems.Clear();
                foreach (string theme in ElredorThemeManager.AvailableThemes)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(theme) { Checked = theme == ElredorThemeManager.CurrentTheme };
                    item.Click += delegate { ElredorThemeManager.SetCurrentTheme(item.Text); };
                    themeMenu.DropDownItems.Add(item);
                }
            };
            this.Controls.Add(pageToolBar);
            this.Controls.Add(mainMenu);
            this.MainMenuStrip = mainMenu;
            commandUI = new ElredorCommandUIProvider();
            commandUI.SetMainMenu(mainMenu, -1);
            commandUI.UILocations.Add(new ElredorCommandUILocation(ElredorCommandUILocation.LocationInternalMenuFile, fileMenu,
                ElredorCommandUILocation.ElredorCommandUILocationInsertPosition.AtEnd, commandUI));
            commandUI.UILocations.Add(new ElredorCommandUILocation(ElredorCommandUILocation.LocationFrameworkPageToolBar, pageToolBar,
                ElredorCommandUILocation.ElredorCommandUILocationInsertPosition.AtEnd, commandUI));
            services.AddServiceProvider(commandUI);
            services.AddServiceProvider<IElredorSavedSearchManager>(new HostSavedSearchManager());
            services.AddServiceProvider<ITemplateManagerService>(new HostTemplateManager());
        }

        private static NotSupportedException NotInStandIn(string member)
        {
            return new NotSupportedException(member + " is not offered by the Explorer stand-in.");
        }

        /// <summary>
        /// The page shown in the window.
        /// </summary>
        public IElredorFeature Feature
        {
            get { return feature; }
        }

        /// <summary>
        /// Shows a feature page the way the Explorer navigates to it: a page whose required activities
        /// or views the user is not granted is refused; else the page is loaded, put into the window,
        /// activated and populated, and its commands that are not granted are hidden.
        /// </summary>
        /// <returns>False when the page was refused.</returns>
        public bool Open(IElredorFeature page)
        {
            foreach (ElredorSecurityRequirementsAttribute requirement in page.GetType().GetCustomAttributes(typeof(ElredorSecurityRequirementsAttribute), true))
                foreach (string name in requirement.SecurityRequirements)
                    if (requirement.Required && !(requirement.SecurityRequirementType == ElredorSecurityRequirementType.Activity
                        ? application.Security.IsActivityGranted(name) : application.Security.IsViewGranted(name)))
                    {
                        ElredorMessageBox.Show("You are not granted " + requirement.SecurityRequirementType + " " + name + ", which the page needs.",
                            page.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Stop, this);
                        return false;
                    }
            feature = page;
            activeUrl = new ElredorUrlAddress(ElredorUrlAddress.ElredorUriSchemeFeature + ElredorUrlAddress.ElredorUriSchemeDelimiter + page.GetType().FullName);
            Raise(Navigating);
            // A data page works on the application's connection, at the address it was opened with.
            ElredorDataFeatureBase dataPage = page as ElredorDataFeatureBase;
            if (dataPage != null)
                dataPage.ActivityContext = new ElredorActivityContext(application.Connection, activeUrl);
            // A page that turns its standard toolbar off (StandardToolBarVisible) is shown without it.
            pageToolBar.Visible = dataPage == null || dataPage.StandardToolBarVisible;
            page.FeatureLoading(this);
            Control control = (Control)page;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            control.BringToFront();
            // The page is put on screen before it is populated, so work it hands back to its own
            // thread (Invoke) finds its window.
            control.CreateControl();
            page.FeatureLoaded();
            Raise(NavigateFeatureActivating);
            page.FeatureActivating();
            Raise(NavigateFeaturePopulating);
            page.FeaturePopulate();
            Raise(NavigateFeaturePopulated);
            // A data page's record commands are shared by the pages of a thread: the Explorer points
            // them at the page and shows them, before the page, activated, fills its Find menu from them.
            IElredorPreDefinedCommands recordCommands = page as IElredorPreDefinedCommands;
            if (recordCommands != null)
            {
                recordCommands.ActivatePreDefinedCommands();
                commandUI.LoadCommandManager(recordCommands.PreDefinedCommandManager);
            }
            page.FeatureActivated();
            Raise(NavigateFeatureActivated);
            IElredorFeatureInternal activation = page as IElredorFeatureInternal;
            if (activation != null)
                activation.ActivationComplete();
            IElredorUISecurity uiSecurity = page as IElredorUISecurity;
            if (uiSecurity != null)
                uiSecurity.ApplyUISecurity();
            Text = page.Title + " - Explorer";
            Raise(NavigateCompleted);
            return true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (feature == null || e.Cancel)
                return;
            ElredorCancelDiscardEventArgs leave = new ElredorCancelDiscardEventArgs();
            Raise(NavigateFeatureDeactivating);
            feature.FeatureDeactivating(leave);
            if (leave.Cancel)
            {
                e.Cancel = true;
                return;
            }
            feature.FeatureDeactivated();
            if (feature is IElredorPreDefinedCommands)
                commandUI.UnloadCommandManager(((IElredorPreDefinedCommands)feature).PreDefinedCommandManager);
            Raise(NavigateFeatureDeactivated);
            feature.FeatureUnloading();
            feature.FeatureUnloaded();
            feature = null;
        }

        private void Raise(ElredorNavigationEventHandler handler)
        {
            if (handler != null)
                handler(this, new ElredorNavigationEventArgs(activeUrl));
        }

        #region IElredorExplorer
        // Explicit, as the Explorer has it: the message box finds the window under this name.
        Form IElredorExplorer.ExplorerForm { get { return this; } }
        public IElredorApplication Application { get { return application; } }
        public IElredorServiceManager Services { get { return services; } }
        public IElredorExplorerNavigationService Navigation { get { return this; } }
        public IElredorExplorerFeatureService FeatureSupport { get { return this; } }
        public IElredorInfoServicesService InfoServices { get { throw NotInStandIn("InfoServices"); } }
        public IElredorBroadcastMessagesService BroadcastMessagesService { get { throw NotInStandIn("BroadcastMessagesService"); } }
        public IElredorExplorerNavigationNotificationService NavigationNotification { get { return this; } }
        public IElredorExplorerDataNotificationService DataNotification { get { return this; } }
        public ArrayList Plugins { get { return application.Plugins; } }
        public event EventHandler ExplorerStarted { add { } remove { } }
        public NetworkCredential Credential { get { return new NetworkCredential(); } }
        public ElredorExplorerNavigationService.ExplorerPaneVisibility ExplorerPaneVisibility { get { throw NotInStandIn("ExplorerPaneVisibility"); } }
        public ElredorExplorerNavigationService.ContextPaneVisibility ContextPaneVisibility { get { throw NotInStandIn("ContextPaneVisibility"); } }
        public void ShowToolbarMenu() { }
        public Dictionary<string, string> WindowSettings { get { return new Dictionary<string, string>(); } }
        public void ShowRecentScreens() { }
        public bool IsRecordSelectorPinned { get { return false; } }
        public bool IsRecordSelectorVisible { get { return false; } }
        public void HidePinnedRecordSelector() { }
        public void ShowPinnedRecordSelector() { }
        #endregion

        #region IElredorExplorerFeatureService
        public string ExplorerTitle { get { return Text; } set { Text = value; } }
        public string BannerTitle { get; set; }
        public ElredorFeatureSettings FeatureSettings { get { return featureSettings; } }
        public IElredorFrameworkControl LastActiveFrameworkControl { get; set; }
        public object BeginRequestTransaction() { return new object(); }
        public void EndRequestTransaction(object handle) { }
        public bool RequestTransactionAborted(object handle) { return false; }
        public void OnFeatureMainDataSourceChanged(string mainDataSourceName)
        {
            MainDataSourceChangedEventHandler handler = FeatureMainDataSourceChanged;
            if (handler != null)
                handler(this, new MainDataSourceChangedEventArgs(mainDataSourceName));
        }
        public void OnFeatureDocumentCountChanged() { }
        public event EventHandler FeatureFocusChanged;
        public void OnFeatureFocusChanged()
        {
            EventHandler handler = FeatureFocusChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        public event EventHandler RefreshContextPane;
        public void OnRefreshContextPane(EventArgs e)
        {
            EventHandler handler = RefreshContextPane;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region IElredorExplorerNavigationNotificationService
        public event ElredorNavigationEventHandler Navigating;
        public event ElredorNavigationEventHandler NavigateCompleted;
        public event ElredorNavigationEventHandler NavigateCancelled { add { } remove { } }
        public event ElredorNavigationEventHandler NavigateFeatureActivating;
        public event ElredorNavigationEventHandler NavigateFeatureActivated;
        public event ElredorNavigationEventHandler NavigateFeaturePopulating;
        public event ElredorNavigationEventHandler NavigateFeaturePopulated;
        public event ElredorNavigationEventHandler NavigateFeatureDeactivating;
        public event ElredorNavigationEventHandler NavigateFeatureDeactivated;
        public event ElredorNavigationErrorEventHandler NavigateError { add { } remove { } }
        public event MainDataSourceChangedEventHandler FeatureMainDataSourceChanged;
        public ElredorUrlAddress ActiveUrl { get { return activeUrl; } }
        public ElredorUrlAddress RootUrl { get { return activeUrl; } }
        public ContainerControl ActiveFeature { get { return feature as ContainerControl; } }
        public event ElredorNavigationEventHandler ActiveUrlChanged { add { } remove { } }
        #endregion

        #region IElredorExplorerDataNotificationService
        public event ElredorDataSourceNotificationEventHandler MainDataSourceChanged;
        public event ElredorDataSourceNotificationEventHandler ChartModeChanged;
        public event ElredorDataSourceNotificationEventHandler DataSourceChanged;
        public event ElredorDataRecordNotificationEventHandler MainDataRecordChanged;
        public event ElredorDataRecordNotificationEventHandler DataRecordChanged;
        public event ElredorDataRecordNotificationEventHandler MainDataRecordStateChanged;
        public event ElredorDataRecordNotificationEventHandler DataRecordStateChanged;

        public void OnChartModeChanged(ElredorDataSourceNotificationEventArgs e) { Raise(ChartModeChanged, e); }
        public void OnMainDataSourceChanged(ElredorDataSourceNotificationEventArgs e) { Raise(MainDataSourceChanged, e); }
        public void OnDataSourceChanged(ElredorDataSourceNotificationEventArgs e) { Raise(DataSourceChanged, e); }
        public void OnMainDataRecordChanged(ElredorDataRecordNotificationEventArgs e) { Raise(MainDataRecordChanged, e); }
        public void OnDataRecordChanged(ElredorDataRecordNotificationEventArgs e) { Raise(DataRecordChanged, e); }
        public void OnMainDataRecordStateChanged(ElredorDataRecordNotificationEventArgs e) { Raise(MainDataRecordStateChanged, e); }
        public void OnDataRecordStateChanged(ElredorDataRecordNotificationEventArgs e) { Raise(DataRecordStateChanged, e); }

        private void Raise(ElredorDataSourceNotificationEventHandler handler, ElredorDataSourceNotificationEventArgs e)
        {
            if (handler != null)
                handler(this, e);
        }

        private void Raise(ElredorDataRecordNotificationEventHandler handler, ElredorDataRecordNotificationEventArgs e)
        {
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region IElredorExplorerNavigationService
        // The stand-in shows the one page it was started with; it navigates nowhere else.
        public void Navigate(string url) { throw NotInStandIn("Navigate"); }
        public void Navigate(ElredorNavigatorEntry entry) { throw NotInStandIn("Navigate"); }
        public void Navigate(ElredorUrlAddress url) { throw NotInStandIn("Navigate"); }
        public void Navigate(ElredorUrlAddress url, bool newWindow) { throw NotInStandIn("Navigate"); }
        /// <summary>
        /// Goes to another address of the shown page (a search, a populate) in this window: the page
        /// works on the new address and is populated again.
        /// </summary>
        public void Navigate(ElredorUrlAddress url, bool newWindow, bool repopulate)
        {
            if (newWindow || feature == null || !string.Equals(url.BaseUrl, activeUrl.BaseUrl, StringComparison.OrdinalIgnoreCase))
                throw NotInStandIn("Navigate to another page");
            activeUrl = url;
            ElredorDataFeatureBase dataPage = feature as ElredorDataFeatureBase;
            if (dataPage != null)
                dataPage.ActivityContext = new ElredorActivityContext(application.Connection, activeUrl);
            NavigateRefresh();
        }
        public void Navigate(ElredorNavigatorEntry navigatorEntry, bool newWindow, bool repopulate) { throw NotInStandIn("Navigate"); }
        public void Navigate(string url, ElredorExplorerNavigationService.ElredorNavigationOptions navigationOptions) { throw NotInStandIn("Navigate"); }
        public void Navigate(ElredorNavigatorEntry entry, ElredorExplorerNavigationService.ElredorNavigationOptions navigationOptions) { throw NotInStandIn("Navigate"); }
        public void Navigate(ElredorUrlAddress url, ElredorExplorerNavigationService.ElredorNavigationOptions navigationOptions) { throw NotInStandIn("Navigate"); }
        public void NavigateHome() { throw NotInStandIn("NavigateHome"); }
        /// <summary>
        /// Populates the shown page again.
        /// </summary>
        public void NavigateRefresh()
        {
            if (feature == null)
                return;
            Raise(NavigateFeaturePopulating);
            feature.FeaturePopulate();
            Raise(NavigateFeaturePopulated);
        }
        public void NavigateBack() { throw NotInStandIn("NavigateBack"); }
        public void NavigateForward() { throw NotInStandIn("NavigateForward"); }
        public ElredorUrlAddressCollection NavigationHistory { get { throw NotInStandIn("NavigationHistory"); } }
        public void UpdateCurrentUrl(string url) { activeUrl = new ElredorUrlAddress(url); }
        public ElredorUrlAddressCollection GetAddresses(ElredorExplorerNavigationService.NavigationActivityType activityType, Type featureBaseType, string entity) { throw NotInStandIn("GetAddresses"); }
        public ElredorUrlAddressCollection GetAddresses(ElredorExplorerNavigationService.NavigationActivityType activityType, Type featureBaseType) { throw NotInStandIn("GetAddresses"); }
        public ElredorUrlAddressCollection GetAddresses(ElredorExplorerNavigationService.NavigationActivityType activityType, string entity) { throw NotInStandIn("GetAddresses"); }
        public ElredorUrlAddressCollection GetAddressesForDetail(string entity) { throw NotInStandIn("GetAddressesForDetail"); }
        public bool IsUrlSchemeWeltadorSpecific(ElredorUrlAddress urlAddress) { return urlAddress != null && urlAddress.ToString().StartsWith(ElredorUrlAddress.ElredorUriSchemeFeature + ElredorUrlAddress.ElredorUriSchemeDelimiter, StringComparison.OrdinalIgnoreCase); }
        public bool IsUrlSchemeSupportedWithinExplorer(ElredorUrlAddress urlAddress) { return IsUrlSchemeWeltadorSpecific(urlAddress); }
        public bool CanCreateExternalUrl() { return false; }
        public string GetExternalUrl(ElredorUrlAddress urlAddress) { throw NotInStandIn("GetExternalUrl"); }
        #endregion
    }
}
