/*
 * Base component for plugins hosted by the explorer window. Construction builds the CommandManager
 * and registers six predefined command locations with it. The explicit
 * IElredorExplorerPlugin.Initialize stores the explorer, copies the activity context, finds the
 * shared command UI provider, subscribes to navigation and data notifications, and only then calls
 * the virtual Initialize. As features are activated and deactivated, the handlers attach or detach
 * this plugin's commands in the active feature's standard context menu. The explicit Terminate
 * calls the virtual Terminate first, then unsubscribes and clears the stored references. The
 * properties that reach through the explorer work only between the two calls.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Core;
using Weltador.Elredor.Feature;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommandUIProvider;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Plugin
{
   /// <summary>
   /// Base for main-window add-ins. The window calls the explicit IElredorExplorerPlugin members, and
   /// derived classes override the public Initialize, Terminate, SetTheme and OnChartModeChanged
   /// hooks.
   /// </summary>
   public class ElredorExplorerPluginBase : ElredorLocalizedComponent, IElredorExplorerPlugin, IElredorCommandManager, IElredorThemeable
   {
      /// <summary>
      /// Created once in the parameterless constructor, after InitializeComponent has built the
      /// components container it is given. It is also returned by the explicit
      /// IElredorCommandManager.CommandManager.
      /// </summary>
      public readonly ElredorCommandManager CommandManager;

      /// <summary>
      /// Created empty in InitializeComponent. The ActivityContext setter later copies into this
      /// instance rather than replacing it.
      /// </summary>
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      protected ElredorActivityContext activityContext;

      private IContainer components;
      private IElredorExplorer explorer;
      private ElredorCommandUIProvider uIProvider;
      private ElredorCommandUILocation contextMenuUILocation;
      /// <summary>
      /// Filled lazily by ContextPaneUIService. Terminate does not reset it, so the value found
      /// earlier is still returned afterwards.
      /// </summary>
      private IElredorExplorerContextPaneUIService contextPaneUIService = null;

      /// <summary>
      /// Chains to the parameterless constructor first, so the CommandManager and its locations
      /// exist before this component joins the container. A null container throws only after that
      /// setup has run.
      /// </summary>
      public ElredorExplorerPluginBase(IContainer container)
         : this()
      {
        if (container == null)
        {
            throw new ArgumentNullException("container");
        }

        container.Add(this);
      }

      public ElredorExplorerPluginBase()
      {
         InitializeComponent();
         this.CommandManager = new ElredorCommandManager(components);
         // Locations are registered here, before any explorer is attached, so derived classes can
         // place commands in them while they are being constructed.
         this.AddElredorPreDefinedLocationsForExplorerForm();
      }

      /// <summary>
      /// The CommandManager is disposed before the components container that was passed to it. The
      /// base class is disposed last.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          this.CommandManager.Dispose();
          if (components != null)
          {
            components.Dispose();
          }
        }
        base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
        components = new System.ComponentModel.Container();
        this.activityContext = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityContext(components);
      }

      /// <summary>
      /// Refers to the Navigation Notification Service exposed by the Framework Window, this can be used
      /// to listen to all the Navigation Notifications
      /// </summary>
      [Browsable(false)]
      public IElredorExplorerNavigationNotificationService NavigationNotificationService
      {
         // Dereferences explorer, which is null until the explicit Initialize runs and is set to
         // null again by Terminate, so reading it outside that period throws a
         // NullReferenceException.
         get { return this.explorer.NavigationNotification; }
      }

      /// <summary>
      /// Refers to the Data Notification Service exposed by the Framework Window, this can be used
      /// to listen to all the Data Source Notifications
      /// </summary>
      [Browsable(false)]
      public IElredorExplorerDataNotificationService DataNotificationService
      {
         get { return this.explorer.DataNotification; }
      }

      /// <summary>
      /// Refers to the Context Pane UI service exposed by the framework window which can be used to to invoke
      /// features and display  them in the context tabs area.
      /// </summary>
      [Browsable(false)]
      public IElredorExplorerContextPaneUIService ContextPaneUIService
      {
         get{
            // A null lookup result is not cached, so the lookup is repeated on every read until
            // the service is found.
            if(contextPaneUIService == null)
               contextPaneUIService = explorer.Services.GetServiceProvider<IElredorExplorerContextPaneUIService>();
            return contextPaneUIService;
         }
      }

      /// <summary>
      /// Refers to the Navigation Service exposed by the Framework Window which can be used to navigate 
      /// to features in the Framework Window
      /// </summary>
      [Browsable(false)]
      public IElredorExplorerNavigationService NavigationService
      {
         get { return this.explorer.Navigation; }
      }

      /// <summary>
      /// Refers to the Framework Window
      /// </summary>
      public IElredorExplorer Explorer
      {
         get { return explorer; }
      }

      [Browsable(false)]
      public ElredorActivityContext ActivityContext
      {
        get
        {
          return activityContext;
        }
        // Copies value into the existing context rather than keeping the caller's object. After
        // Terminate has nulled the field, a new context is created first.
        set
        {
          if (activityContext == null)
            activityContext = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityContext(components);
          activityContext.CopyFrom(value);
        }
      }

      private void InitializeCommandUIProvider()
      {
          // The provider comes from the explorer's services, so every plugin in the same window
          // uses the same provider instance.
          uIProvider = explorer.Services.RequestService<ElredorCommandUIProvider>(null);
          contextMenuUILocation = new ElredorCommandUILocation();
          contextMenuUILocation.UIProvider = uIProvider;
          contextMenuUILocation.InsertPosition = ElredorCommandUILocation.ElredorCommandUILocationInsertPosition.AtEnd;
          contextMenuUILocation.LocationName = ElredorCommandUILocation.LocationStandardContextMenu;
          
          // The location is registered only if no location with this name exists yet. If another
          // plugin has already added one, this plugin's contextMenuUILocation is not the one held
          // by the provider.
          if (!uIProvider.UILocations.Contains(contextMenuUILocation.LocationName))
            uIProvider.UILocations.Add(contextMenuUILocation);
      }

      private void AddElredorPreDefinedLocationsForExplorerForm()
      {
          ElredorPreDefinedLocation pl = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainMenuFile,
              "File Menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.ElredorMainMenu);

          this.CommandManager.PreDefinedLocations.Add(pl);

          pl = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainMenuView,
              "View Menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.ElredorMainMenu);

          this.CommandManager.PreDefinedLocations.Add(pl);

          pl = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainMenuTools,
              "Tools Menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.ElredorMainMenu);

          this.CommandManager.PreDefinedLocations.Add(pl);

          pl = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainMenuHelp,
              "Help Menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.ElredorMainMenu);

          this.CommandManager.PreDefinedLocations.Add(pl);

          pl = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationFrameworkPageToolBar,
              "Standard page toolbar", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.ElredorPageToolBar);

          this.CommandManager.PreDefinedLocations.Add(pl);

          pl = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationStandardContextMenu,
             "Standard context menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.ElredorStandardContextMenu);

          this.CommandManager.PreDefinedLocations.Add(pl);
      }

      public virtual void Initialize()
      {
      }

      public virtual void Terminate()
      {
      }

      /// <summary>
      /// Order matters here. explorer must be set before InitializeCommandUIProvider and the
      /// service properties run. uIProvider and contextMenuUILocation must exist before a
      /// navigation event reaches the handlers. The derived Initialize runs last, once services and
      /// commands are ready.
      /// </summary>
      void IElredorExplorerPlugin.Initialize(ElredorActivityContext activityContext, IElredorExplorer explorer)
      {
        this.explorer = explorer;
        this.ActivityContext = activityContext;

        //Initialize the command ui provider for the window
        InitializeCommandUIProvider();

        // Navigate notifications
        this.NavigationNotificationService.NavigateFeatureActivated += new ElredorNavigationEventHandler(navigationNotificationService_NavigateFeatureActivated);
        this.NavigationNotificationService.NavigateFeatureDeactivated += new ElredorNavigationEventHandler(navigationNotificationService_NavigateFeatureDeactivated);
        this.NavigationNotificationService.NavigateCompleted += new ElredorNavigationEventHandler(navigationNotificationService_NavigateCompleted);
        // The handler is virtual, so an override in a derived class receives chart mode
        // notifications without subscribing itself.
        this.DataNotificationService.ChartModeChanged += new ElredorDataSourceNotificationEventHandler(OnChartModeChanged);
        
        this.Initialize();
      }

      /// <summary>
      /// The derived Terminate runs first, while the explorer and its services are still reachable.
      /// </summary>
      void IElredorExplorerPlugin.Terminate()
      {
        this.Terminate();

        // Navigate notifications
        this.NavigationNotificationService.NavigateFeatureActivated -= new ElredorNavigationEventHandler(navigationNotificationService_NavigateFeatureActivated);
        this.NavigationNotificationService.NavigateFeatureDeactivated -= new ElredorNavigationEventHandler(navigationNotificationService_NavigateFeatureDeactivated);
        this.NavigationNotificationService.NavigateCompleted -= new ElredorNavigationEventHandler(navigationNotificationService_NavigateCompleted);
        this.DataNotificationService.ChartModeChanged -= new ElredorDataSourceNotificationEventHandler(OnChartModeChanged);

        // From here on, the explorer-based properties throw. A later ActivityContext set creates a
        // fresh context because this field is null.
        this.explorer = null;
        this.activityContext = null;
        this.uIProvider = null;
        this.contextMenuUILocation = null;
      }

      ElredorCommandManager IElredorCommandManager.CommandManager
      {
         get
         {
            return CommandManager;
         }
      }

      /// <summary>
      /// SetThemes is called to set the theme once the ThemeManager is redefined within
      /// the Framework Window
      /// </summary>
      public virtual void SetTheme()
      {
         // Commands are themed one by one; a derived override that does not call this base method
         // skips them.
         foreach (ElredorCommand command in CommandManager.Commands)
         {
            // Call SetTheme on all commands
            command.SetTheme();
         }
      }

      #region Eventhandlers

      private void navigationNotificationService_NavigateFeatureActivated(object sender, ElredorNavigationEventArgs e)
      {
          // Only active features implementing IElredorStandardContextMenu receive this plugin's
          // commands; for other features this handler does nothing.
          IElredorStandardContextMenu contextMenu = NavigationNotificationService.ActiveFeature as IElredorStandardContextMenu;
          if (contextMenu != null)
          {
              // The parent menu must be assigned before LoadCommandManager so the commands are
              // placed in this feature's context menu.
              contextMenuUILocation.ParentComponent = contextMenu.GetContextMenu(ContextMenuSource.Feature);
              uIProvider.LoadCommandManager(this.CommandManager);
          }
      }

      private void navigationNotificationService_NavigateFeatureDeactivated(object sender, ElredorNavigationEventArgs e)
      {
          // Commands are unloaded only when the active feature offers a context menu. The parent
          // is cleared and Inquire runs in every case.
          IElredorStandardContextMenu contextMenu = NavigationNotificationService.ActiveFeature as IElredorStandardContextMenu;
          if (contextMenu != null)
          {
              uIProvider.UnloadCommandManager(this.CommandManager);
          }
          
          contextMenuUILocation.ParentComponent = null;
          this.CommandManager.Inquire();
      }

      private void navigationNotificationService_NavigateCompleted(object sender, ElredorNavigationEventArgs e)
      {
          this.CommandManager.Inquire();
      }

      #endregion

      protected virtual void OnChartModeChanged(object sender, ElredorDataSourceNotificationEventArgs e)
      {
      }
   }
}
