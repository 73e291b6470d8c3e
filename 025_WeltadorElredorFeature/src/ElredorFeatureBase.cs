/*
 * Base control for explorer features: it builds a command manager with a fixed set of menu and
 * toolbar locations, keeps a feature context menu that gets merged into other menus, and tracks
 * focus on framework controls. The host drives it through the feature callbacks. FeatureLoading
 * stores the explorer and loads the user profile, and FeatureActivating reloads that profile after
 * a profile switch. FeatureActivated hooks the command manager into the shared UI provider and
 * raises data notifications, and FeatureDeactivated unhooks it and writes the profile back.
 * Profile values are keyed by the type's full name, and the activeProfileLoaded flag carries a
 * profile switch forward to the next activation.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommandUIProvider;
using Weltador.Elredor.Windows.Forms.DataGrid;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Explorer.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using INavigationService = Weltador.Elredor.Explorer.Interfaces.IElredorExplorerNavigationService;
using FeatureService = Weltador.Elredor.Explorer.Interfaces.IElredorExplorerFeatureService;

namespace Weltador.Elredor.Feature
{

    /// <summary>
    /// Provides a base class for features based on the ElredorUserControl class.
    /// </summary>
    public class ElredorFeatureBase : ElredorUserControl, IElredorFeature, IElredorFeatureInternal, IElredorCommandManager, IElredorStandardContextMenu, ISupportInitialize, IElredorFrameworkControl, IElredorFrameworkControlContainer
    {
        /// <summary>
        /// Created once in the constructor on the components container, with this feature as its
        /// Parent; it is handed to the UI provider on activation and taken back on deactivation.
        /// </summary>
        public readonly ElredorCommandManager CommandManager;
        /// <summary>
        /// Set by FeatureLoading or the Explorer setter and cleared on dispose. NavigationService,
        /// FeatureService and the focus handler read it, while the Explorer getter reads the
        /// current thread's explorer instead.
        /// </summary>
        IElredorExplorer explorer;
        IElredorUserProfileAutomationService userProfileFeatureService;
        /// <summary>
        /// True between BeginInit and EndInit; OnReadOnlyChanged leaves child controls alone while
        /// it is set.
        /// </summary>
        bool initComponents;
        /// <summary>
        /// Holds the feature's own commands. It is merged into other context menus and is the
        /// fallback returned by GetContextMenu.
        /// </summary>
        protected ElredorContextMenuStrip contextMenuFeature;
        /// <summary>
        /// Starts true, so nothing is reloaded until a profile switch or a failed load clears it;
        /// ReLoadFeatureUserProfile acts only when it is false.
        /// </summary>
        bool activeProfileLoaded = true;
        private ElredorCommandUIProvider uIProvider;
        private ElredorCommandUILocation contextMenuUILocation;
        private IContainer components;
        /// <summary>
        /// Represents a new instance of the ElredorFeaturBase class.
        /// </summary>
        public ElredorFeatureBase()
        {
            // Creates components and contextMenuFeature, so both exist before the command manager
            // and the UI location below refer to them.
            InitializeComponent();
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }
            CommandManager = new ElredorCommandManager(components);
            CommandManager.Parent = this;
            // Locations must be registered before the UI provider is set up, so commands can
            // target them by name.
            AddElredorPreDefinedLocationsForExplorerForm();
            // Does nothing when the current thread has no explorer; uIProvider then stays null,
            // and FeatureActivated and FeatureDeactivated depend on it.
            InitializeCommandUIProvider();
            CommandManager.DoIncludeStandardContextMenu += new System.EventHandler(CommandManager_DoIncludeStandardContextMenu);
            ControlAdded += ElredorFeatureBase_ControlAdded;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the ElredorFeatureBase and its child controls and optionally releases the managed resources
        /// </summary>
        /// <param name="disposing">trueto release both managed and unmanaged resources; falseto release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (CommandManager != null)
                {
                    // A new delegate with the same target and method compares equal, so this
                    // removes the handler added in the constructor.
                    CommandManager.DoIncludeStandardContextMenu -= new System.EventHandler(CommandManager_DoIncludeStandardContextMenu);
                }
                ControlAdded -= ElredorFeatureBase_ControlAdded;
                if (components != null)
                {
                    components.Dispose();
                }
                // The menu was created with components, so disposing the container may already
                // have disposed it; the check keeps it from being disposed twice.
                if (!contextMenuFeature.IsDisposed)
                {
                    contextMenuFeature.Dispose();
                }
                explorer = null;
            }
            base.Dispose(disposing);
        }
        
        protected virtual void OnLovLostFocus(object sender)
        {
        }
        protected virtual void OnLovGotFocus(object sender)
        {
        }
        private void AddElredorPreDefinedLocationsForExplorerForm()
        {

            // Registers seven locations in turn: four main menus (File, View, Tools, Help), the
            // standard context menu and two toolbars. Each pairs a location name with a display
            // caption and the kind of strip that holds it.
            ElredorPreDefinedLocation uiLocationFile = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainMenuFile
                , "File Menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.MenuStrip);
            CommandManager.PreDefinedLocations.Add(uiLocationFile);


            ElredorPreDefinedLocation uiLocationView = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainMenuView
                , "View Menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.MenuStrip);
            CommandManager.PreDefinedLocations.Add(uiLocationView);


            ElredorPreDefinedLocation uiLocationContextMenu = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationStandardContextMenu
                , "Standard context menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.ContextMenuStrip);
            CommandManager.PreDefinedLocations.Add(uiLocationContextMenu);


            ElredorPreDefinedLocation uiLocationTools = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainMenuTools
                , "Tools Menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.MenuStrip);
            CommandManager.PreDefinedLocations.Add(uiLocationTools);


            ElredorPreDefinedLocation uiLocationHelp = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainMenuHelp
                , "Help Menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.MenuStrip);
            CommandManager.PreDefinedLocations.Add(uiLocationHelp);

            ElredorPreDefinedLocation uiLocationPageToolBar = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationFrameworkPageToolBar
                , "Standard page toolbar", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.ToolStrip);
            CommandManager.PreDefinedLocations.Add(uiLocationPageToolBar);

            ElredorPreDefinedLocation uiLocationMainToolBar = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainToolBar
                , "Main toolbar", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.ToolStrip);
            CommandManager.PreDefinedLocations.Add(uiLocationMainToolBar);
        }

        // Gets reference to services handled by InfocusModule.
        private void GetServices(IElredorExplorer explorer)
        {
            // The provider may return null; every profile method checks for null, so a feature
            // without this service simply skips profile loading and saving.
            userProfileFeatureService = explorer.Application.Services.GetServiceProvider<IElredorUserProfileAutomationService>();
        }

        private void InitializeCommandUIProvider()
        {
            if (Explorer != null)
            {
                // The provider and the standard context menu location are shared by every feature
                // on this explorer.
                uIProvider = Explorer.Services.RequestService<ElredorCommandUIProvider>(null);
                contextMenuUILocation = new ElredorCommandUILocation();
                contextMenuUILocation.InsertPosition = ElredorCommandUILocation.ElredorCommandUILocationInsertPosition.AtEnd;
                contextMenuUILocation.LocationName = ElredorCommandUILocation.LocationStandardContextMenu;
                // Points at this instance's menu only until activation, when FeatureActivated
                // repoints the shared location at whichever feature is active.
                contextMenuUILocation.ParentComponent = contextMenuFeature;
                contextMenuUILocation.UIProvider = uIProvider;

                // The standard context menu location is shared through the provider, so it is
                // added only once across all features. Each feature sets its own menu as
                // ParentComponent when it is activated.
                if (!uIProvider.UILocations.Contains(contextMenuUILocation.LocationName))
                    uIProvider.UILocations.Add(contextMenuUILocation);
            }

        }


        private void LoadFeatureUserProfile()
        {
            // Both subscriptions are made even when the profile service is missing, and
            // FeatureUnloading removes them again.
            Explorer.Application.Profile.SubscribeEndAllCurrentChanges(Explorer, userProfileService_EndAllCurrentChanges);
            Explorer.Application.Profile.SubscribeActiveProfileChanged(Explorer, userProfileService_ActiveProfileChanged);

            if (userProfileFeatureService != null)
            {
                // The profile key is the feature kind plus the type's full name, so every instance
                // of one feature type shares a profile. A false result leaves activeProfileLoaded
                // cleared, so the next activation tries again.
                activeProfileLoaded = userProfileFeatureService.LoadUserProfile(ElredorControlHost.FEATURE, FullName);
                userProfileFeatureService.SetProfileValues(this, ElredorControlHost.FEATURE, FullName);
            }
        }

        private void ReLoadFeatureUserProfile()
        {
            // Reloads only after a profile switch or a failed load, then calls the
            // ActiveProfileChanged hook so derived features can react to the new values.
            if (userProfileFeatureService != null && !activeProfileLoaded)
            {
                activeProfileLoaded = userProfileFeatureService.LoadUserProfile(ElredorControlHost.FEATURE, FullName);
                userProfileFeatureService.SetProfileValues(this, ElredorControlHost.FEATURE, FullName);
                ActiveProfileChanged();
            }
        }

        private void ResetToUserProfile()
        {
            if (userProfileFeatureService != null)
            {
                activeProfileLoaded = userProfileFeatureService.LoadUserProfile(ElredorControlHost.FEATURE, FullName);
                userProfileFeatureService.SetProfileValues(this, ElredorControlHost.FEATURE, FullName);
            }
        }

        private void WriteFeatureUserProfile()
        {
            if (userProfileFeatureService != null)
            {
                // A write failure is reported to the user and traced but not rethrown, so
                // deactivation and change handling continue. The trace uses the inner exception,
                // which adds nothing when it is null.
                try
                {
                    userProfileFeatureService.WriteProfileValues(this, ElredorControlHost.FEATURE, FullName);
                }
                catch (Exception ex)
                {
                    ElredorMessageBox.Show("Could not save user profile settings for " + Title, "Update User Profile", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ElredorTrace.WriteLine("UserProfile", FullName + " - Could not write profile values " + ex.InnerException);
                }
            }
        }

        private void MergeStandardContextMenu(ElredorContextMenuStrip menu)
        {
            // Gives each feature item its position as MergeIndex with Append before merging; for
            // example, three items get indices 0, 1 and 2. A null menu, as when the sender is not
            // an ElredorContextMenuStrip, is ignored.
            int pos = 0;
            if (menu != null)
            {
                // The flag on the target menu makes the merge happen once per menu, however often
                // the event fires.
                if (!menu.StandardContextMenuIncluded)
                {
                    foreach (ToolStripItem item in contextMenuFeature.Items)
                    {
                        item.MergeIndex = pos;
                        item.MergeAction = MergeAction.Append;
                        pos++;
                    }
                    menu.MergeMenu(contextMenuFeature);
                    menu.StandardContextMenuIncluded = true;
                }
            }
        }

        /// <summary>
        /// While inside BeginInit/EndInit, child controls are not touched, so designer-set values
        /// are not overridden during initialization. Only direct children are visited. For each
        /// one, IElredorUpdatable wins over a ReadOnly property, and Enabled is the fallback.
        /// </summary>
        protected override void OnReadOnlyChanged(EventArgs e)
        {
            if (!DesignMode)
            {
                if (!initComponents)
                {
                    // Layout is suspended while many children change and resumed without forcing
                    // an immediate layout.
                    this.SuspendLayout();
                    int count = Controls.Count;
                    Control c;
                    IElredorUpdatable uc;
                    PropertyDescriptor pd;
                    bool ro = ReadOnly;
                    for (int i = 0; i < count; i++)
                    {
                        c = Controls[i];
                        uc = c as IElredorUpdatable;
                        // The property is looked up by name, so any control exposing a ReadOnly
                        // property is covered. It receives ro itself, while Updatable and Enabled
                        // receive its inverse: with ReadOnly true, a text box gets ReadOnly true,
                        // an updatable control gets Updatable false and a button gets Enabled
                        // false.
                        pd = TypeDescriptor.GetProperties(c)["ReadOnly"];
                        if (uc != null)
                        {
                            uc.Updatable = !ro;
                        }
                        else if (pd != null)
                        {
                            pd.SetValue(c, ro);
                        }
                        else
                        {
                            c.Enabled = !ro;
                        }
                    }
                    this.ResumeLayout(false);
                    // Runs only when children were actually updated, not in design mode or during
                    // initialization.
                    CommandManager.Inquire();
                }
            }
            // The base handler runs in every case, including design mode and initialization.
            base.OnReadOnlyChanged(e);
        }

        /// <summary>
        /// Resets the look and feel for the feature based on the active theme.
        /// </summary>
        public override void SetTheme()
        {
            // The base theme goes first, so the feature background set below replaces what it
            // applied.
            base.SetTheme();
            if (UseThemes)
            {
                BackColor = ElredorThemedStyles.Feature.Background;
                MethodInvoker mi;
                foreach (ElredorCommand command in CommandManager.Commands)
                {
                    mi = command.SetTheme;
                    // Each command's SetTheme is queued on this control's message loop and runs
                    // later, so it needs a window handle for this control or a parent.
                    BeginInvoke(mi);
                }
            }
        }

        private void CommandManager_DoIncludeStandardContextMenu(object sender, EventArgs e)
        {
            MergeStandardContextMenu(sender as ElredorContextMenuStrip);
        }

        private void ElredorFeatureBase_ControlAdded(object sender, ControlEventArgs e)
        {
            // Only controls added directly to the feature raise this event; the recursive
            // registration covers the controls already nested inside the added one.
            RegisterGotFocusForFrameworkControls(e.Control);
            
            if (e.Control is ElredorReferenceBox)
            {
                var ctrl = e.Control;
                // Reference boxes get their focus changes routed to the virtual OnLovGotFocus and
                // OnLovLostFocus, which do nothing unless a derived feature overrides them.
                ctrl.GotFocus += ElredorFeatureBase_LovGotFocus;
                ctrl.LostFocus += ElredorFeatureBase_LovLostFocus;
            }
        }

        private void RegisterGotFocusForFrameworkControls(Control ctrl)
        {
            if (ctrl is IElredorFrameworkControl)
            {
                // Removing before adding keeps one subscription even when the same control is
                // registered twice.
                ctrl.GotFocus -= ElredorFeatureBase_FrameworkControlGotFocus;
                ctrl.GotFocus += ElredorFeatureBase_FrameworkControlGotFocus;
            }
            else
            {
                // Recursion stops at the first framework control on each branch, so framework
                // controls nested inside another framework control are not registered.
                foreach (Control nestedCtrl in ctrl.Controls)
                {
                    RegisterGotFocusForFrameworkControls(nestedCtrl);
                }
            }
        }

        private void UnRegisterGotFocusForFrameworkControls(Control ctrl)
        {
            if (ctrl is IElredorFrameworkControl)
                ctrl.GotFocus -= ElredorFeatureBase_FrameworkControlGotFocus;
            else
            {
                foreach (Control nestedCtrl in ctrl.Controls)
                {
                    UnRegisterGotFocusForFrameworkControls(nestedCtrl);
                }
            }
        }

        void ElredorFeatureBase_LovGotFocus(object sender, System.EventArgs e)
        {
            OnLovGotFocus(sender);
        }

        void ElredorFeatureBase_LovLostFocus(object sender, System.EventArgs e)
        {
            OnLovLostFocus(sender);
        }

        void ElredorFeatureBase_FrameworkControlGotFocus(object sender, System.EventArgs e)
        {
            // Before FeatureLoading or the Explorer setter has run, focus changes are not
            // recorded.
            if (explorer == null)
                return;

            // The cast is null when the sender is not a framework control, which clears the
            // recorded control.
            Explorer.FeatureSupport.LastActiveFrameworkControl = sender as IElredorFrameworkControl;
        }

        public ElredorContainerInfo ContainerInfo
        {
            get
            {
                
                // A new info object is built on every read, so changing the returned object has no
                // lasting effect.
                ElredorContainerInfo containerInfo = new ElredorContainerInfo();
                
                containerInfo.IsContextAware = true;
                containerInfo.UseCustomControlCollection = false;

                return containerInfo;
            }
        }

        List<IElredorFrameworkControl> IElredorFrameworkControlContainer.GetCustomFrameworkControls()
        {
            //This should not be called since IsContextAware is set to true
            return null;
        }

        string IElredorFrameworkControlContainer.GetContext(Control control)
        {
            //This should not be called since IsContextAware is set to true
            return this.GetType().ToString();
        }


        void userProfileService_EndAllCurrentChanges(object sender, EventArgs e)
        {
            // Every loaded feature receives this event, but only the active feature writes its
            // values.
            if (Explorer != null && Explorer.NavigationNotification != null && Explorer.NavigationNotification.ActiveFeature == this)
            {                
                WriteFeatureUserProfile();
            }
        }

        void userProfileService_ActiveProfileChanged(object sender, EventArgs e)
        {
            // Every feature is marked stale, so inactive ones reload in FeatureActivating the next
            // time they are shown.
            this.activeProfileLoaded = false;

            if (Explorer.NavigationNotification.ActiveFeature == this)
            {
                ReLoadFeatureUserProfile();
                if (Explorer != null && Explorer.NavigationNotification != null && Explorer.NavigationNotification.ActiveFeature == this)
                {
                    // Refreshes the current page so it is redrawn with the values of the new
                    // profile.
                    Explorer.Navigation.NavigateRefresh();
                }
            }
        }

        public virtual void ActiveProfileChanged()
        {
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuFeature = new Weltador.Elredor.Windows.Forms.ElredorContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // contextMenuFeature
            // 
            this.contextMenuFeature.Name = "contextMenuFeature";
            // 
            // ElredorFeatureBase
            // 
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ElredorFeatureBase";
            this.Size = new System.Drawing.Size(600, 296);
            this.ResumeLayout(false);

        }


        #region IFeature Members

        /// <summary>
        /// Event that occurs when the Title property for the feature has changed.
        /// </summary>
        public event EventHandler TitleChanged;

        /// <summary>
        /// Occurs before the feature is loaded.
        /// </summary>
        /// <remarks>Reserved for framework code.</remarks>
        public virtual void FeatureLoading(IElredorExplorer explorer)
        {
            // The field is set first, because the focus handler and the service properties read
            // it.
            this.explorer = explorer;

            GetServices(explorer);
            
            // A non-empty viewsettings parameter on the active URL skips both the profile
            // subscriptions and the profile load.
            string s = Explorer.NavigationNotification.ActiveUrl.GetParameter("viewsettings", "");
            if (ElredorString.IsEmpty(s))
            {
                LoadFeatureUserProfile();
            }
        }

        /// <summary>
        /// Occurs after the feature has been loaded.
        /// </summary>
        /// <remarks>Reserved for framework code.</remarks>
        public virtual void FeatureLoaded()
        {
        }

        /// <summary>
        /// Occurs before the feature is activated.
        /// </summary>
        /// <remarks>Reserved for framework code.</remarks>
        public virtual void FeatureActivating()
        {
            string s = Explorer.NavigationNotification.ActiveUrl.GetParameter("viewsettings", "");
            if (ElredorString.IsEmpty(s))
            {
                ReLoadFeatureUserProfile();
            }
        }

        /// <summary>
        /// Occurs after the feature has been actived.
        /// </summary>
        /// <remarks>Reserved for framework code.</remarks>
        public virtual void FeatureActivated()
        {
            // The shared context menu location is repointed to this feature's menu before the
            // command manager is loaded, so its commands land in this feature's menu.
            uIProvider.UILocations[ElredorCommandUILocation.LocationStandardContextMenu].ParentComponent = contextMenuFeature;
            uIProvider.LoadCommandManager(CommandManager);

            Explorer.FeatureSupport.OnFeatureFocusChanged();

            // The feature itself becomes the last active framework control until a child framework
            // control takes focus.
            Explorer.FeatureSupport.LastActiveFrameworkControl = this;

            // Data features are left out; other features raise main data source and data source
            // changed with their full name as the source.
            if (!(this is ElredorDataFeatureBase))
            {                
                string fullName = FullName;
                Explorer.DataNotification.OnMainDataSourceChanged(new ElredorDataSourceNotificationEventArgs(fullName));
                Explorer.DataNotification.OnDataSourceChanged(new ElredorDataSourceNotificationEventArgs(fullName));
            }
        }

        /// <summary>
        /// The namespace-qualified type name, for example A.B.Foo for class Foo in namespace A.B;
        /// it keys the user profile and the data source notifications.
        /// </summary>
        internal string FullName => GetType().FullName;

        /// <summary>
        /// Populate Fields for the feature.
        /// </summary>
        public virtual void FeaturePopulate()
        {
        }

        /// <summary>
        /// Occurs when the feature is about to be deactivated.
        /// </summary>
        public virtual void FeatureDeactivating(ElredorCancelDiscardEventArgs e)
        {
            UnRegisterGotFocusForFrameworkControls(this);
        }

        /// <summary>
        /// Occurs after the feature has been deactivated.
        /// </summary>
        public virtual void FeatureDeactivated()
        {
            // Commands are removed from the shared provider before the profile is written and the
            // last active control is cleared.
            uIProvider.UnloadCommandManager(CommandManager);
            WriteFeatureUserProfile();

            //this is used to reset the last active control when the current navigation state change because of ex: user clicks on a 
            //hyperlink in Attention center podlet or Smart news podlet. In this scenario it is not guarateed that control deactivates event will be fired.
            IElredorApplication.GetExplorerFromCurrentThread().FeatureSupport.LastActiveFrameworkControl = null;
        }

        /// <summary>
        /// Occurs before the feature is unloaded.
        /// </summary>
        public virtual void FeatureUnloading()
        {
            // Removes the two profile subscriptions made in LoadFeatureUserProfile.
            Explorer.Application.Profile.UnsubscribeEndAllCurrentChanges(Explorer, userProfileService_EndAllCurrentChanges);
            Explorer.Application.Profile.UnsubscribeActiveProfileChanged(Explorer, userProfileService_ActiveProfileChanged);

        }

        /// <summary>
        /// Occurs after the feature has been unloaded.
        /// </summary>
        public virtual void FeatureUnloaded()
        {
        }

        /// <summary>
        /// Raises the change title event.
        /// </summary>
        public virtual void OnTitleChanged()
        {
            // Raises TitleChanged with this feature as sender and empty arguments; nothing happens
            // when no handler is attached.
            if (TitleChanged != null)
                TitleChanged(this, EventArgs.Empty);
        }

        public virtual void MainDataSourceChanged(bool featureIsActivating)
        {
            // The featureIsActivating argument is not used; the notification always carries this
            // feature's string form.
            Explorer.FeatureSupport.OnFeatureMainDataSourceChanged(ToString());
        }        

        [Browsable(false)]
        public virtual string Title
        {
            get
            {
                // Defaults to the short type name; LongTitle in turn defaults to Title.
                return GetType().Name;
            }
        }

        [Browsable(false)]
        public virtual string LongTitle
        {
            get
            {
                return Title;
            }
        }

        [Browsable(false)]
        public virtual ElredorPageViewType ActiveViewMode
        {
            get { return ElredorPageViewType.Other; }
        }

        public virtual void ActivationComplete()
        {
            if (Explorer != null)
            {
                // Both record notifications carry a null row.
                Explorer.DataNotification.OnMainDataRecordChanged(new ElredorDataRecordNotificationEventArgs((ElredorDataRow)null));
                Explorer.DataNotification.OnDataRecordChanged(new ElredorDataRecordNotificationEventArgs((ElredorDataRow)null));
            }
        }
        #endregion

        #region IElredorCommandManager Members

        ElredorCommandManager IElredorCommandManager.CommandManager
        {
            get { return CommandManager; }
        }
        #endregion

        #region IElredorStandardContextMenuInterface Members

        ElredorContextMenuStrip IElredorStandardContextMenu.GetContextMenu(ContextMenuSource source)
        {
            // Only the active-control source can yield a grid menu; every other source returns the
            // feature menu.
            if (source == ContextMenuSource.ActiveControl)
            {
                Control activeCtrl = this.ActiveControl;
                // With no active control, a single child docked to fill the feature is used in its
                // place.
                if (activeCtrl == null && this.Controls.Count == 1 && this.Controls[0].Dock == DockStyle.Fill)
                {
                    activeCtrl = this.Controls[0];
                }
                if (activeCtrl != null)
                {
                    if (activeCtrl is ElredorDataGrid || activeCtrl is ElredorIndexList)
                    {
                        // An empty grid menu falls back to the feature menu. The cast yields null
                        // if the grid's menu is not an ElredorContextMenuStrip.
                        if (activeCtrl.ContextMenuStrip != null && activeCtrl.ContextMenuStrip.Items.Count > 0)
                        {
                            // A grid or index list with at least one menu item wins. An empty or
                            // missing grid menu falls through to the feature menu.
                            return activeCtrl.ContextMenuStrip as ElredorContextMenuStrip;
                        }
                    }
                }
            }
            return contextMenuFeature;
        }
        #endregion

        #region Interface Members
        public void BeginInit()
        {
            initComponents = true;
        }

        public void EndInit()
        {
            // Ending initialization does not reapply ReadOnly, so a change made between BeginInit
            // and EndInit reaches the children only on the next change.
            initComponents = false;
        }

        /// <summary>
        /// Gets the Explorer Interface from the thread.
        /// </summary>
        [Browsable(false)]
        public IElredorExplorer Explorer
        {
            get
            {
                // The getter returns the current thread's explorer, not the value stored by the
                // setter, so reading after setting can return a different object.
                return IElredorApplication.GetExplorerFromCurrentThread();
            }
            set
            {
                explorer = value;
            }
        }

        [Browsable(false)]
        public INavigationService NavigationService
        {
            get
            {                
                // Returns null until FeatureLoading or the Explorer setter has stored an explorer;
                // FeatureService below follows the same rule.
                if(explorer == null)
                    return null;
                return explorer.Navigation;
            }
        }
                
        [Browsable(false)]
        public FeatureService FeatureService
        {
            get
            {                
                if(explorer == null)
                    return null;
                return explorer.FeatureSupport;
            }
        }
        #endregion


        #region IElredorFrameworkControl Members

        public string WhatsThisControlId
        {
            // Empty here, as is DisplayText below, and Info returns null.
            get { return ""; }
        }

        public string DisplayText
        {
            get { return ""; }
        }

        [Browsable(false)]
        public ElredorControlInfo Info
        {
            get { return null; }
        }

        Control IElredorFrameworkControl.Parent
        {
            // Returns the ordinary parent control through the framework control interface.
            get { return base.Parent; }
        }

        #endregion
    }
}
