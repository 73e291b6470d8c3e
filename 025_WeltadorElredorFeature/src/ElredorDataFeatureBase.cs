/*
 * Gives Windows Forms data pages a shared base that connects a main data adapter, or several, to
 * bindings, toolbar commands, search, drafts, templates and URL navigation. Lifecycle overrides
 * run in this order: services are fetched, adapters are enumerated and subscribed, client cursors
 * are bound, and on populate each adapter is filled. A fill may be trimmed to the attributes that
 * bindings, controls and binding lists actually read. Dirty-state events from data sets and the
 * binding manager all funnel into InquireCommands, which re-evaluates Enabled and Visible on every
 * standard command. The toolbar-facing command holder is a per-thread object shared by every page
 * on that thread, so activation rebinds it to this page's commands and disposal clears it. Static
 * helpers encode row primary keys into navigation URLs, switching to a compressed single parameter
 * when the keys grow long, and decode them back into rows.
 */
namespace Weltador.Elredor.Feature
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Diagnostics;
   using System.Diagnostics.CodeAnalysis;
   using System.Globalization;
   using System.IO;
   using System.Linq;
   using System.Reflection;
   using System.Resources;
   using System.Text;
   using System.Windows.Forms;
   using Weltador.Elredor.AccessProvider.Activity;
   using Weltador.Elredor.Core;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.Data.DeferredPopulate;
   using Weltador.Elredor.Explorer.Interfaces;
   using Weltador.Elredor.ThemeManager;
   using Weltador.Elredor.Windows.Forms;
   using Weltador.Elredor.Windows.Forms.Interfaces;

   /// <summary>
   /// Base page class for data features. Derived pages set MainDataAdapter, or override
   /// EnumerateDataAdapters, before FeatureLoaded runs, because every adapter-driven step reads the
   /// adapter list captured there.
   /// </summary>
   [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "FNDWIN-386")]
   [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1816", Justification = "FNDWIN-273")]
   public class ElredorDataFeatureBase : ElredorFeatureBase, IElredorDataFeature, IElredorPreDefinedCommands, IElredorBindingContainer, IElredorSearchable, IElredorUISecurity, IElredorCommonPageCommandsAccessor
   {
      /// <summary>
      /// Running total of key-name plus key-value characters above which SetNavigateUrl stops
      /// writing keyN parameters and switches to one compressed parameter.
      /// </summary>
      private const UInt32 compressionThreshold = 500;

      /// <summary>
      /// Navigation target for the manage-saved-searches command; entity and data source query
      /// parameters are appended when the active feature has metadata.
      /// </summary>
      private const String SAVED_SEARCH_MANAGER_URL = "ifswin:Weltador.Application.ManageSavedSearches.SavedSearchManager";

      /// <summary>
      /// Separator placed between primary keys in the compressed URL payload;
      /// GetRowsFromNavigateUrl and GetRowCollectionFromNavigateUrl split on the same char, so both
      /// sides must change together.
      /// </summary>
      private static char recordSeperator = Convert.ToChar(30);

      /// <summary>
      /// ElredorDataFeatureBaseCommands are expensive to create. Therefor these are shared among all instances of ElredorDataFeatureBase running on the same thread, see FNDWIN-836.
      /// If two or more features need to customize commands the customized commands also become shared, not to be confused with the commands in the ElredorFormManager.Commands collection,
      /// this collection is still unique for each feature.
      /// </summary>
      [ThreadStatic]
      private static ElredorDataFeatureBaseCommands dataFeatureBaseCommands = null;

      /// <summary>
      /// Adapters this page owns, captured once in FeatureLoaded from EnumerateDataAdapters; null
      /// when no main adapter is set, and every loop over it checks for that.
      /// </summary>
      private ElredorActivityDataAdapter[] adapters;
      /// <summary>
      /// Main adapter used by DataSet, Meta, Title, search and hit counting; it has to be assigned
      /// before FeatureLoaded for the adapter list to include it.
      /// </summary>
      private ElredorActivityDataAdapter mainDataAdapter;

      /// <summary>
      /// Container that owns the activity context, the binding manager, the field extender and
      /// every command created in InitializeComponent, so Dispose releases them together.
      /// </summary>
      private IContainer components;

      /// <summary>
      /// Per-page command instances; ActivatePreDefinedCommands hands them to the shared per-thread
      /// command holder and Dispose takes them back out.
      /// </summary>
      private ElredorCommand commandSave;
      private ElredorCommand commandSaveTemplate;
      private ElredorCommand commandNew;
      private ElredorCommand commandDuplicate;
      private ElredorCommand commandDelete;
      private ElredorCommand commandLOV;
      private ElredorCommand commandNewFromDraft;
      private ElredorCommand commandSaveDraft;
      private ElredorCommand commandNewFromTemplate;
      private ElredorCommand commandSearch;
      private ElredorCommand commandPopulate;
      private ElredorCommand commandManageSavedSearches;

      /// <summary>
      /// Plain flag behind StandardToolBarVisible; nothing in this class reads it beyond the
      /// property.
      /// </summary>
      private bool standardToolbarVisible = true;
      /// <summary>
      /// Starts false and no code here assigns it, so only an override of SearchSourceChanged can
      /// make DataSourceName and the search dialog treat the source as changed.
      /// </summary>
      private bool searchSourceChanged = false;

      /// <summary>
      /// Reference box that currently has focus, set in OnLovGotFocus and cleared in
      /// OnLovLostFocus; the LOV command enables only while it is non-null.
      /// </summary>
      private ElredorReferenceBox activeLov;

      private ITemplateManagerService templateManagerService;
      private IElredorSavedSearchManager savedSearchManager;
      
      /// <summary>
      /// Sticky flag: once the binding manager reports UI dirty it stays true until Save succeeds,
      /// New runs or a caller resets UIHasBeenDirty.
      /// </summary>
      private bool uiHasBeenDirty;

      /// <summary>
      /// Binding manager for the page's controls; it reports UI dirtiness, ends edits and lists
      /// every binding that AllAccessedDataMembers inspects.
      /// </summary>
      public ElredorBindingManager mainBindingManager;
      public ElredorFieldExtender fieldExtender;

      /// <summary>
      /// Fetched in FeatureLoading, earlier than the template and saved-search services, and used
      /// by the draft commands.
      /// </summary>
      private IDraftManagerService draftManagerService;

      /// <summary>
      /// Enables the notification dialog shown when a search returns more rows than the initial query chunk size.
      /// </summary>
      protected bool initialQueryChunkSizeVerificationEnabled = true;

      /// <summary>
      /// Fired when the user press Save but the task fails.
      /// </summary>
      public event ElredorCancelEventHandler ValidateBeforeSaveFailed;

      /// <summary>
      /// Owned by components; the ActivityContext setter copies into this instance instead of
      /// replacing it.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      protected ElredorActivityContext activityContext;

      /// <summary>
      /// Default constructor.
      /// </summary>
      public ElredorDataFeatureBase()
      {
         // Creates every component and command and wires their handlers; nothing else in the
         // constructor depends on the explorer, which is only available from FeatureLoading on.
         InitializeComponent();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">True if disposing resources.</param>
      protected override void Dispose(bool disposing)
      {
         // Managed cleanup runs only for explicit disposal; the base class is called in both
         // cases.
         if (disposing)
         {
            // Reads through the property, which creates the per-thread holder if none exists yet,
            // so the clearing below always has an object to work on.
            ElredorDataFeatureBaseCommands dataFeatureBaseCommands = this.DataFeatureBaseCommands;
            if (dataFeatureBaseCommands != null)
            {
               //Make sure to get rid of shared command menues along with commands and event handlers
               dataFeatureBaseCommands.PopulateCommand = null;
               // Because the holder is shared on the thread, clearing these also removes the
               // commands for any other page there until its ActivatePreDefinedCommands fills them
               // again.
               dataFeatureBaseCommands.SaveCommand = null;
               dataFeatureBaseCommands.SaveDraftCommand = null;
               dataFeatureBaseCommands.SaveTemplateCommand = null;
               dataFeatureBaseCommands.NewCommand = null;
               dataFeatureBaseCommands.NewDraftCommand = null;
               dataFeatureBaseCommands.DuplicateCommand = null;
               dataFeatureBaseCommands.DeleteCommand = null;
               dataFeatureBaseCommands.SearchCommand = null;
               dataFeatureBaseCommands.LOVCommand = null;
               dataFeatureBaseCommands.NewFromTemplateCommand = null; 
               // Search menu items built by RefreshSavedSearchesForCurrentDataSource carry
               // commands with handlers on this page, so they are disposed here with the page.
               ToolStripDisposeUtil.ClearAndDisposeItems(dataFeatureBaseCommands.QueryButtonMenu.Items);
            }

            // Detaches the dirty, row and deferred-populate handlers from every adapter so the
            // data sets no longer call back into a disposed page.
            this.UnsubscribeFromAdapters();

            // Disposing the container releases every command, the binding manager and the activity
            // context registered in InitializeComponent.
            if (components != null)
            {
               components.Dispose();
            }
         }

         // Base disposal runs last, after this class has released its own references.
         base.Dispose(disposing);
      }

      /// <summary>
      /// This function will be used by the descendant implementations
      /// to gain access to the interface of the 
      /// Template Manager Service. 
      /// </summary>
      /// <returns></returns>
      protected ITemplateManagerService TemplateManagerService
      {
         // Null until FeatureLoaded fetches the service from the explorer.
         get { return this.templateManagerService; }
      }

      /// <summary>
      /// Get/set the main data adapter. 
      /// </summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1044", Justification = "FNDWIN-814")]
      public ElredorActivityDataAdapter MainDataAdapter
      {
         // Plain field access; changing it after FeatureLoaded does not change the captured
         // adapters array.
         get { return this.mainDataAdapter; }
         set { this.mainDataAdapter = value; }
      }

      /// <summary>
      /// Get the active LOV. Will always return null unless a reference being is focused.
      /// </summary>
      protected ElredorReferenceBox ActiveLov
      {
         get
         {
            return this.activeLov;
         }
      }

      /// <summary>
      /// Indicates if standard toolbar should be visible.
      /// </summary>
      [DefaultValue(true)]
      public bool StandardToolBarVisible
      {
         get { return standardToolbarVisible; }
         set { standardToolbarVisible = value; }
      }

      /// <summary>
      /// Virtual hook; the base returns the private flag, which stays false unless a derived class
      /// supplies its own value.
      /// </summary>
      protected virtual bool SearchSourceChanged
      {
         get { return searchSourceChanged; }
      }

      /// <summary>
      /// Key for saved and previous searches. Example: Name "OrderPage", SearchEntity.Entity
      /// "Order" and SearchSourceChanged true give "OrderPage.Order"; with SearchSourceChanged
      /// false the result is just "OrderPage".
      /// </summary>
      private string DataSourceName
      {
         get { return SearchSourceChanged && SearchEntity != null ? string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", Name, SearchEntity.Entity) : Name; }
      }

      /// <summary>
      /// Designer-style setup: every component is created with the container as owner, all commands
      /// are registered with CommandManager, resources supply captions, and most edit commands
      /// start disabled until their Inquire handlers run. Duplicate has no handlers, and
      /// ManageSavedSearches has only an Execute handler. BeginInit and SuspendLayout bracket the
      /// setup so initialization and layout are deferred until the end.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new Container();
         ComponentResourceManager resources = new ComponentResourceManager(typeof(ElredorDataFeatureBase));
         this.activityContext = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityContext(this.components);
         this.commandSave = new ElredorCommand(this.components);
         this.commandSaveTemplate = new ElredorCommand(this.components);
         this.commandNew = new ElredorCommand(this.components);
         this.commandDuplicate = new ElredorCommand(this.components);
         this.commandDelete = new ElredorCommand(this.components);
         this.mainBindingManager = new Weltador.Elredor.Windows.Forms.ElredorBindingManager(this.components);
         this.fieldExtender = new Weltador.Elredor.Windows.Forms.ElredorFieldExtender(this.components);
         this.commandLOV = new ElredorCommand(this.components);
         this.commandNewFromDraft = new ElredorCommand(this.components);
         this.commandSaveDraft = new ElredorCommand(this.components);
         this.commandNewFromTemplate = new ElredorCommand(this.components);
         this.commandSearch = new ElredorCommand(this.components);
         this.commandPopulate = new ElredorCommand(this.components);
         this.commandManageSavedSearches = new ElredorCommand(this.components);
         ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
         this.SuspendLayout();
         // 
         // CommandManager commands
         // 
         this.CommandManager.Commands.Add(this.commandNew);
         this.CommandManager.Commands.Add(this.commandSave);
         this.CommandManager.Commands.Add(this.commandSaveTemplate);
         this.CommandManager.Commands.Add(this.commandDuplicate);
         this.CommandManager.Commands.Add(this.commandDelete);
         this.CommandManager.Commands.Add(this.commandLOV);
         this.CommandManager.Commands.Add(this.commandNewFromDraft);
         this.CommandManager.Commands.Add(this.commandSaveDraft);
         this.CommandManager.Commands.Add(this.commandNewFromTemplate);
         this.CommandManager.Commands.Add(this.commandSearch);
         this.CommandManager.Commands.Add(this.commandPopulate);
         this.CommandManager.Commands.Add(this.commandManageSavedSearches);
         // 
         // commandSave
         // 
         resources.ApplyResources(this.commandSave, "commandSave");
         this.commandSave.Enabled = false;
         this.commandSave.ImageResource = "FNDWIN/PageToolbarSave";
         this.commandSave.Execute += new ElredorCommandExecuteHandler(this.commandSave_Execute);
         this.commandSave.Inquire += new ElredorCommandInquireHandler(this.commandSave_Inquire);
         // 
         // commandSaveTemplate
         // 
         resources.ApplyResources(this.commandSaveTemplate, "commandSaveTemplate");
         this.commandSaveTemplate.Enabled = false;
         this.commandSaveTemplate.ImageResource = "FNDWIN/PageToolbarSaveAsTemplate";
         this.commandSaveTemplate.POName = "EE_TEMPLATES_CONFIG";
         this.commandSaveTemplate.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandSaveTemplate_Execute);
         this.commandSaveTemplate.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandSaveTemplate_Inquire);
         // 
         // commandNew
         // 
         resources.ApplyResources(this.commandNew, "commandNew");
         this.commandNew.Enabled = false;
         this.commandNew.ImageResource = "FNDWIN/PageToolbarNew";
         this.commandNew.Execute += new ElredorCommandExecuteHandler(this.commandNew_Execute);
         this.commandNew.Inquire += new ElredorCommandInquireHandler(this.commandNew_Inquire);
         // 
         // commandDuplicate
         // 
         resources.ApplyResources(this.commandDuplicate, "commandDuplicate");
         this.commandDuplicate.Enabled = false;
         this.commandDuplicate.ImageResource = "FNDWIN/PageToolbarDuplicate";
         // 
         // commandDelete
         // 
         resources.ApplyResources(this.commandDelete, "commandDelete");
         this.commandDelete.Enabled = false;
         this.commandDelete.ImageResource = "FNDWIN/PageToolbarDelete";
         this.commandDelete.Execute += new ElredorCommandExecuteHandler(this.commandDelete_Execute);
         this.commandDelete.Inquire += new ElredorCommandInquireHandler(this.commandDelete_Inquire);
         // 
         // commandLOV
         // 
         resources.ApplyResources(this.commandLOV, "commandLOV");
         this.commandLOV.Enabled = false;
         this.commandLOV.ImageResource = "FNDWIN/PageToolbarLOV";
         this.commandLOV.Execute += new ElredorCommandExecuteHandler(this.commandLOV_Execute);
         this.commandLOV.Inquire += new ElredorCommandInquireHandler(this.commandLOV_Inquire);
         // 
         // commandNewFromDraft
         // 
         resources.ApplyResources(this.commandNewFromDraft, "commandNewFromDraft");
         this.commandNewFromDraft.ImageResource = "FNDWIN/PageToolbarDraft";
         this.commandNewFromDraft.Execute += new ElredorCommandExecuteHandler(this.commandNewFromDraft_Execute);
         this.commandNewFromDraft.Inquire += new ElredorCommandInquireHandler(this.commandNewFromDraft_Inquire);        
         //
         // commandSaveDraft
         //
         resources.ApplyResources(this.commandSaveDraft, "commandSaveDraft");
         this.commandSaveDraft.ImageResource = "FNDWIN/PageToolbarSaveAsDraft";
         this.commandSaveDraft.POName = "EE_DRAFTS_CONFIG";
         this.commandSaveDraft.Execute += new ElredorCommandExecuteHandler(this.commandSaveDraft_Execute);
         this.commandSaveDraft.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandSaveDraft_Inquire);
         // 
         // commandNewFromTemplate
         // 
         resources.ApplyResources(this.commandNewFromTemplate, "commandNewFromTemplate");
         this.commandNewFromTemplate.ImageResource = "FNDWIN/PageToolbarNewFromTemplate";
         this.commandNewFromTemplate.Execute += new ElredorCommandExecuteHandler(this.commandNewFromTemplate_Execute);
         this.commandNewFromTemplate.Inquire += new ElredorCommandInquireHandler(this.commandNewFromTemplate_Inquire);
         // 
         // commandSearch
         // 
         resources.ApplyResources(this.commandSearch, "commandSearch");
         this.commandSearch.ToolTip = Properties.Resources.CommandSearchToolTip;
         this.commandSearch.Execute += new ElredorCommandExecuteHandler(this.commandSearch_Execute);
         this.commandSearch.Inquire += new ElredorCommandInquireHandler(this.commandSearch_Inquire);
         // 
         // commandPopulate
         // 
         resources.ApplyResources(this.commandPopulate, "commandPopulate");
         this.commandPopulate.Execute += new ElredorCommandExecuteHandler(this.commandPopulate_Execute);
         this.commandPopulate.Inquire += new ElredorCommandInquireHandler(this.commandPopulate_Inquire);
         // 
         // commandManageSavedSearches
         // 
         resources.ApplyResources(this.commandManageSavedSearches, "commandManageSavedSearches");
         this.commandManageSavedSearches.ImageResource = "FNDWIN/PageToolbarSavedSearch";
         this.commandManageSavedSearches.Execute += new ElredorCommandExecuteHandler(this.commandManageSavedSearches_Execute);
         // 
         // ElredorDataFeatureBase
         // 
         this.Name = "ElredorDataFeatureBase";
         ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
         this.ResumeLayout(false);
      }

      /// <summary>
      /// Used to pass activity context information from another feature.
      /// Should never be set by Business Rules!
      /// </summary>
      [Browsable(false)]
      public ElredorActivityContext ActivityContext
      {
         // Returns the instance created in InitializeComponent, never a caller-supplied one.
         get
         {
            return this.activityContext;
         }
         set
         {
            // Copies the caller's values into the existing context, keeping the owned instance and
            // anything already holding a reference to it.
            activityContext.CopyFrom(value);
         }
      }

      /// <summary>
      /// Provides access to feature's row set.
      /// </summary>
      [Browsable(false)]
      public virtual ElredorDataSet DataSet
      {
         get
         {
            // Delegates to the main adapter; pages without a main adapter see null here and in
            // Meta.
            if (mainDataAdapter != null)
            {
               return mainDataAdapter.DataSet;
            }
            else
            {
               return null;
            }
         }
      }

      /// <summary>
      /// Provides access to feature's Meta Data.
      /// </summary>
      [Browsable(false)]
      [SuppressMessage("Microsoft.Design", "CA1044", Justification = "FNDWIN-814")]
      public virtual ElredorDataColumnCollection Meta
      {
         get
         {
            // Uses the first table's columns as the page metadata; null when there is no data set
            // or it has no tables, which the Inquire handlers treat as "commands unavailable".
            if (this.DataSet != null && this.DataSet.Tables.Count > 0)
            {
               if (this.DataSet.Tables[0].Columns != null)
               {
                  return this.DataSet.Tables[0].Columns;
               }
            }

            return null;
         }
      }

      [Browsable(false)]
      [SuppressMessage("Microsoft.Design", "CA1044", Justification = "FNDWIN-814")]
      public virtual ElredorDataColumnCollection CurrentMeta
      {
         get
         {
            // Same as Meta in the base; a derived page can override it to report a different
            // current entity.
            return this.Meta;                  
         }
      }

      /// <summary>
      /// Returns the descriptive title of the form. It is by default
      /// the entity name of the data set held by the form.
      /// </summary>
      [Browsable(false)]
      public override string Title
      {
         get
         {
            // With a main adapter and data set, the title is the entity name of the first table,
            // so it assumes that table exists; otherwise the base title is used.
            if (mainDataAdapter != null && mainDataAdapter.DataSet != null)
            {
                  return this.mainDataAdapter.DataSet.Tables[0].Columns.Entity;
            }
            else
               return base.Title;
         }
      }

      /// <summary>
      /// Return the title of this feature.
      /// </summary>
      [Browsable(false)]
      public override string LongTitle
      {
         get
         {
            // Overridden only to carry the Browsable(false) attribute.
            return base.LongTitle;
         }
      }

      /// <summary>
      /// Runs before FeatureLoaded; the draft service is fetched here so it is ready before the
      /// other services.
      /// </summary>
      public override void FeatureLoading(IElredorExplorer explorer)
      {
         base.FeatureLoading(explorer);
         // May stay null if the explorer has no such provider; commandNewFromDraft_Execute checks
         // for that.
         this.draftManagerService = this.Explorer.Services.GetServiceProvider<IDraftManagerService>();
      }

      /// <summary>
      /// Order matters: adapters are captured before subscribing, cursors get the binding context
      /// before data arrives, and deferred populate is wired only when a strategy is active.
      /// </summary>
      public override void FeatureLoaded()
      {
         base.FeatureLoaded();
         // The template service is used without null checks in commandNew_Inquire and
         // RefreshTemplatesForCurrentFeature, so it has to be available by the time commands are
         // inquired.
         this.templateManagerService = this.Explorer.Services.GetServiceProvider<ITemplateManagerService>();
         this.savedSearchManager = this.Explorer.Services.GetServiceProvider<IElredorSavedSearchManager>();
         
         // Get all our "own" adapters. 
         this.adapters = this.EnumerateDataAdapters();

         // Subscribe to adapters
         this.SubscribeToAdapters();

         // Create client cursor fields
         this.PushBindingContext();

         // Subscribe to UIDirtyChanged event
         mainBindingManager.InitiateUIDirtyHandler(this, new EventHandler(this.UIDirtyChangedHandler));

         // Subscribe to DeferredPopulate in dataSet
         if (DeferredPopulateStrategy != ElredorDeferredPopulateStrategy.None && MainDataAdapter != null && MainDataAdapter.DataSet != null)
         {
            // FillDataAdapter later removes and re-adds this same handler, which keeps exactly one
            // subscription on the main data set.
            MainDataAdapter.DataSet.DeferredPopulate += new ElredorDataPathEventHandler(DataSet_DeferredPopulate);
         }

         // Subscribe to tap index clicks
         foreach (Control control in this.Controls)
         {
            // Only direct children are checked; a tab control nested in a panel raises no
            // SearchEntityChanged.
            if (control is ElredorTabControl)
            {
               (control as ElredorTabControl).SelectedIndexChanged += new EventHandler(this.ElredorDataFeatureBase_SelectedIndexChanged);
            }
         }
      }

      /// <summary>
      /// Detaches the UI-dirty handler registered in FeatureLoaded before the base unload runs.
      /// </summary>
      public override void FeatureUnloaded()
      {
         // Must pass the same handler method used in InitiateUIDirtyHandler.
         mainBindingManager.UnSubscribeUIDirtyHandler(this.UIDirtyChangedHandler);
         base.FeatureUnloaded();
      }

      /// <summary>
      /// This event should be fired before the feature is base populated. 
      /// Part of the populate process.
      /// </summary>
      public override void FeaturePopulate()
      {
         // Base populate runs first, then each captured adapter is filled in order through the
         // virtual FillDataAdapter.
         base.FeaturePopulate();
         
         // Fill our adapters.
         if (adapters != null)
            for (int i = 0; i < this.adapters.Length; i++)
               this.FillDataAdapter(this.adapters[i]);
      }

      /// <summary>
      /// This event should be fired when all work regarding reading in data, populate etc, is finished.
      /// </summary>
      public override void ActivationComplete()
      {
         // A null row tells listeners there is no current record once activation finishes.
         if (this.Explorer != null)
         {
            // Main-record notification first, then the general one.
            Explorer.DataNotification.OnMainDataRecordChanged(new ElredorDataRecordNotificationEventArgs((ElredorDataRow)null));
            Explorer.DataNotification.OnDataRecordChanged(new ElredorDataRecordNotificationEventArgs((ElredorDataRow)null));
         }
      }

      /// <summary>
      /// Will be called if a closing of the feature form has been requested.
      /// </summary>
      /// <param name="e"></param>
      public override void FeatureDeactivating(ElredorCancelDiscardEventArgs e)
      {
         // If we are just recycling the handle, don't ask for discard, etc.
         if (!IElredorApplication.ElredorApplication.IsIdleRestarting)
            AskForSaveIfDirty(e);
      }

      /// <summary>
      /// This event should be fired after the feature has been closed.
      /// </summary>
      public override void FeatureDeactivated()
      {
         // Pairs with the subscription in FeatureActivating, so the saved search menu is refreshed
         // only while this page is active.
         this.SavedSearchManager.UnsubscribeSavedSearchesChanged(this.Explorer, savedSearchManager_SavedSearchesChanged);

         base.FeatureDeactivated();
      }

      /// <summary>
      /// This event should be fired whenever the feature becomes the active one.
      /// </summary>
      public override void FeatureActivated()
      {
         // Clearing Filled lets DataAdaptor_DeferredPopulate fill each adapter again the next time
         // it reports a deferred populate.
         base.FeatureActivated();
         if (this.adapters != null)
            for (int i = 0; i < this.adapters.Length; i++) adapters[i].Filled = false;
         // FullName identifies this page as the data source for the main and general data-source
         // notifications.
         String fullName = this.FullName;
         this.Explorer.DataNotification.OnMainDataSourceChanged(new ElredorDataSourceNotificationEventArgs(fullName));
         this.Explorer.DataNotification.OnDataSourceChanged(new ElredorDataSourceNotificationEventArgs(fullName));
         // Rebuilds the Find menu for this page because the menu lives in the shared per-thread
         // holder and may still show another page's searches.
         RefreshSavedSearchesForCurrentDataSource();
      }

      /// <summary>
      /// This event should be fired before the feature has become the active one.
      /// </summary>
      public override void FeatureActivating()
      {
         // Subscribed before base activation, so changes made while the page activates are already
         // caught.
         this.SavedSearchManager.SubscribeSavedSearchesChanged(this.Explorer, savedSearchManager_SavedSearchesChanged); 

         base.FeatureActivating();
      }

      /// <summary>
      /// Each SetTheme call is queued on the control's message loop with BeginInvoke, so it runs
      /// after this method returns. Only eight of the twelve commands are listed; SaveDraft,
      /// NewFromDraft, NewFromTemplate and ManageSavedSearches are not re-themed here.
      /// </summary>
      public override void SetTheme()
      {
         base.SetTheme();
         MethodInvoker invoker = new MethodInvoker(this.commandSave.SetTheme);
         this.BeginInvoke(invoker);
         invoker = new MethodInvoker(this.commandSaveTemplate.SetTheme);
         this.BeginInvoke(invoker);
         invoker = new MethodInvoker(this.commandNew.SetTheme);
         this.BeginInvoke(invoker);
         invoker = new MethodInvoker(this.commandDuplicate.SetTheme);
         this.BeginInvoke(invoker);
         invoker = new MethodInvoker(this.commandDelete.SetTheme);
         this.BeginInvoke(invoker);
         invoker = new MethodInvoker(this.commandSearch.SetTheme);
         this.BeginInvoke(invoker);
         invoker = new MethodInvoker(this.commandLOV.SetTheme);
         this.BeginInvoke(invoker);
         invoker = new MethodInvoker(this.commandPopulate.SetTheme);
         this.BeginInvoke(invoker);
      }

      protected override void OnLovGotFocus(object sender)
      {
         // Assumes sender is an ElredorReferenceBox. Any other sender makes activeLov null and the
         // ReadOnly check throws.
         activeLov = sender as ElredorReferenceBox;
         
         // A read-only reference box keeps the LOV command disabled even while focused.
         if( activeLov.ReadOnly)
            this.CommandLOV.Enabled = false;
         else         
            this.CommandLOV.Enabled = true;
         
         base.OnLovGotFocus(sender);
      }

      /// <summary>
      /// A reference has lost the focus.
      /// Do not call.
      /// </summary>
      protected override void OnLovLostFocus(object sender)
      {
         // Clearing the box makes ActiveLov null, which disables the LOV command in
         // commandLOV_Inquire as well as immediately below.
         activeLov = null;
         this.CommandLOV.Enabled = false;
         base.OnLovLostFocus(sender);
      }

      /// <summary>
      /// Tunes an ElredorUrlAddress instance obtained from the navigation service to reference the given row.
      /// </summary>
      /// <param name="urlAddress">the ElredorUrlAddress instance to tune</param>
      /// <param name="source">the row to reference</param>
      public static void SetNavigateUrl(ElredorUrlAddress urlAddress, ElredorDataRow source)
      {
          // Wraps the single row in an array and goes through the array overload.
          SetNavigateUrl(urlAddress, new ElredorDataRow[] { source });
      }

      /// <summary>
      /// Tunes an ElredorUrlAddress instance obtained from the navigation service to reference the given rows.
      /// </summary>
      /// <param name="urlAddress">the ElredorUrlAddress instance to tune</param>
      /// <param name="sources">the rows to reference, an empty array is allowed</param>
      public static void SetNavigateUrl(ElredorUrlAddress urlAddress, ElredorDataRow[] sources)
      {
         // Copies the rows into a collection for the collection overload; a null array throws on
         // Length, an empty one yields only the action parameter.
         ElredorDataRowCollection newSources = new ElredorDataRowCollection();
         for (int i = 0; i < sources.Length; i++)
            newSources.Add(sources[i]);
         SetNavigateUrl(urlAddress, newSources);
      }

      /// <summary>
      /// Tunes an ElredorUrlAddress instance obtained from the navigation service to reference the given rows.
      /// </summary>
      /// <param name="urlAddress">the ElredorUrlAddress instance to tune</param>
      /// <param name="sources">the rows to reference</param>
      public static void SetNavigateUrl(ElredorUrlAddress urlAddress, ElredorDataRowCollection sources)
      {
         // The initial value should always be recalculated, as two different URLs may share the same instance. 

         urlAddress.SetParameter("action", "get");
         // Running character count of the key names and values written so far, compared with
         // compressionThreshold.
         long length = 0;
         bool compress = false;
         int i;
         // Example: each formatted key of 96 characters adds 4 + 96 = 100 for key1 to key9. After
         // five rows the total is 500, which is not above the threshold; the sixth row reaches 600
         // and switches to compression.
         for (i = 0; i < sources.Count; i++)
         {
            string keyName = "key" + (i + 1);
            string value = EncodeAmpersand(urlAddress, sources[i].FormatPrimaryKey());
            length += keyName.Length;
            length += value.Length;
            // The key that crosses the threshold is not written; the loop stops and the compressed
            // branch rebuilds every key.
            if (length > compressionThreshold)
            {
               compress = true;
               break;
            }
            urlAddress.SetParameter(keyName, value);
         }

         // Compression replaces everything written so far, including the keyN parameters from the
         // first loop.
         if (compress)
         {
            // Clearing all parameters also removes any parameter the URL carried before this call,
            // so only action and zipParam remain.
            urlAddress.Parameters.Clear();
            urlAddress.SetParameter("action", "get");

            // to avoid an OutOfMemoryException when a large STRING, VARCHAR or CLOB is part of the key for record
            // we use ASCII encoding instead of UTF8 encoding.
            string _value = "";
            for (i = 0; i < sources.Count; i++)
               _value = (_value + EncodeAmpersand(urlAddress, sources[i].FormatPrimaryKey()) + recordSeperator);
            // Drops the separator appended after the last key, so splitting on the separator
            // yields exactly one entry per row.
            if (_value.Length > 0) _value = _value.Substring(0, _value.Length - 1);
            // The joined keys are turned into bytes with ASCII, the encoding the decoders use when
            // turning the decompressed bytes back into text.
            string base64Text = System.Convert.ToBase64String(Encoding.ASCII.GetBytes(_value));
            // The bytes are compressed and Base64-encoded into a single zipParam value; the
            // decoders reverse this with FromBase64String, Decompress and ASCII decoding.
            urlAddress.SetParameter("zipParam", Convert.ToBase64String(ElredorCompressionUtil.Compress(System.Convert.FromBase64String(base64Text))));

         }
      }

      /// <summary>
      /// Applied to each primary key value before it is written to the URL. Example: a key
      /// "A&amp;B" becomes "A&amp;&amp;B" only for the scheme checked below and is returned
      /// unchanged for every other scheme.
      /// </summary>
      public static string EncodeAmpersand(ElredorUrlAddress urlAddress, string value)
      {
         // The scheme comparison is an exact, case-sensitive string match.
         if (urlAddress.Scheme == "ifsapf")
         {
            // due to that ampersand character needs to be referenced with two consecutive ampersands
            // on APF URL:s and that ampersand character is a valid character in CHAR/VARCHAR2 keys.
            // we need to escape any ampersand character.
            return value.Replace("&", "&&");
         }
         return value;
      }

      /// <summary>
      /// Returns the ElredorDataRows array which had been recorded with the URL encoding format.
      /// </summary>
      /// <param name="urlAddress">the url address to be decoded</param>
      /// <param name="columns">the ElredorDataColumnCollection</param>
      /// <returns>
      /// An array containing one ElredorDataRow for each key in the URL.
      /// </returns>
      public static ElredorDataRow[] GetRowsFromNavigateUrl(ElredorUrlAddress urlAddress, ElredorDataColumnCollection columns)
      {
         // Decodes both formats SetNavigateUrl can write: keyN parameters first, then the records
         // packed into zipParam.
         int i;
         int count = 0;

         int compressedRecordsCount = 0;
         string[] compressedRecords = null;
         // An empty or missing zipParam means no compressed records; compressedRecordsCount stays
         // 0.
         if (urlAddress.GetParameter("zipParam", "").Length > 0)
         {
            // Note: Need to use same encoding as in Base64Decode, see Elredor.Ifdl.Base.BaseImpl.cs RDTImplDummyA.
            // ASCII encoding is used instead of UTF8 encoding (101415)
            //
            string base64Text = "";
            // Reverses the encoding: Base64 decode, decompress, then ASCII text split on the
            // record separator into one primary key string per row.
            base64Text = Convert.ToBase64String(ElredorCompressionUtil.Decompress(System.Convert.FromBase64String(urlAddress.GetParameter("zipParam", ""))));
            base64Text = Encoding.ASCII.GetString(System.Convert.FromBase64String(base64Text));
            compressedRecords = base64Text.Split(recordSeperator);
            compressedRecordsCount = compressedRecords.Length;
         }

         // Scans key1, key2, ... Example: key1=A and key2=B with no key3 gives count 2; key1=A
         // with an empty key2 throws.
         int parameterIndex = 1;
         while (true)
         {
            // A non-empty value extends count to this index.
            if (urlAddress.GetParameter("key" + parameterIndex, "").Length > 0)
            {
               count = parameterIndex;
            }
            else if (!ElredorString.IsEmpty(urlAddress.GetParameter("key" + parameterIndex, "NOVALUE")))
            {
               // An absent parameter returns the default "NOVALUE", which is not empty, so the
               // scan ends at the first missing key.
               break;
            }
            else
            {
               // A parameter that is present but empty matches neither check above and is reported
               // as invalid.
               throw new ElredorSystemException(string.Format("URL '{0}' is not valid. Parameter 'KEY{1}' requires a value", urlAddress.Format(), parameterIndex.ToString()));
            }
            parameterIndex++;
         }

         // Rows from keyN parameters come first, then one row per compressed record.
         ElredorDataRow[] sources = new ElredorDataRow[count + compressedRecordsCount];
         try
         {
            for (i = 0; i < count; i++)
            {
               // When the metadata names a row class, that class is created through its
               // parameterless constructor so typed rows come back; otherwise a generic row over
               // the columns is used.
               if (columns.ObjectType != null)
               {
                  sources[i] = (ElredorDataRow)columns.ObjectType.GetConstructor(new Type[0]).Invoke(new object[0]);
               }
               else
               {
                  sources[i] = new ElredorDataRow(columns);
               }
               sources[i].LoadPrimaryKey(urlAddress.GetParameter("key" + (i + 1), ""));
            }

            // Compressed rows start right after the keyN rows; index i - count maps each array
            // slot back to its compressed record.
            for (i = count; i < sources.Length; i++)
            {
               if (columns.ObjectType != null)
               {
                  sources[i] = (ElredorDataRow)columns.ObjectType.GetConstructor(new Type[0]).Invoke(new object[0]);
               }
               else
               {
                  sources[i] = new ElredorDataRow(columns);
               }
               sources[i].LoadPrimaryKey(compressedRecords[i - count]);
            }
         }
         catch (Exception e)
         {
            // Any failure while building rows or loading a key is rethrown with the URL text and
            // the original exception as inner exception.
            throw new ElredorSystemException("URL '" + urlAddress.Format() + "' is not valid.", e);
         }

         return sources;
      }

      /// <summary>
      /// Returns the ElredorDataRowCollection which had been recorded with the URL encoding format.
      /// </summary>
      /// <param name="urlAddress">the url address to be decoded</param>
      /// <param name="columns">the ElredorDataColumnCollection</param>
      /// <returns>
      /// An ElredorDataRowCollection containing one ElredorDataRow for each key in the URL.
      /// </returns>
      public static ElredorDataRowCollection GetRowCollectionFromNavigateUrl(ElredorUrlAddress urlAddress, ElredorDataColumnCollection columns)
      {
         // Same decoding as GetRowsFromNavigateUrl, but it returns a row collection and handles
         // empty keys differently.
         int i;
         int count = 0;

         int compressedRecordsCount = 0;
         string[] compressedRecords = null;
         // Same Base64, decompress and ASCII split sequence as the array version.
         if (urlAddress.GetParameter("zipParam", "").Length > 0)
         {
            // Note: Need to use same encoding as in Base64Decode, see Elredor.Ifdl.Base.BaseImpl.cs RDTImplDummyA.
            // ASCII encoding is used instead of UTF8 encoding (101415)
            //
            string base64Text = "";
            base64Text = Convert.ToBase64String(ElredorCompressionUtil.Decompress(System.Convert.FromBase64String(urlAddress.GetParameter("zipParam", ""))));
            base64Text = Encoding.ASCII.GetString(System.Convert.FromBase64String(base64Text));
            compressedRecords = base64Text.Split(recordSeperator);
            compressedRecordsCount = compressedRecords.Length;
         }

         int parameterIndex = 1;
         // Unlike the array version, the scan just stops at the first missing or empty keyN and
         // never throws for an empty value.
         while (urlAddress.GetParameter("key" + parameterIndex, "").Length > 0)
         {
            count = parameterIndex;
            parameterIndex++;
         }

         // The rows are held in the Rows collection of a new, otherwise unused table.
         ElredorDataRowCollection rowCollection = new ElredorDataTable().Rows;
         try
         {
            for (i = 0; i < count; i++)
            {
               if (columns.ObjectType != null)
               {
                  rowCollection.Add((ElredorDataRow)columns.ObjectType.GetConstructor(new Type[0]).Invoke(new object[0]));
               }
               else
               {
                  rowCollection.Add(new ElredorDataRow(columns));
               }
               rowCollection[i].LoadPrimaryKey(urlAddress.GetParameter("key" + (i + 1), ""));
            }
            // Compressed rows are appended after the keyN rows, matching the order used by
            // GetRowsFromNavigateUrl.
            for (i = 0; i < compressedRecordsCount; i++)
            {
               if (columns.ObjectType != null)
               {
                  rowCollection.Add((ElredorDataRow)columns.ObjectType.GetConstructor(new Type[0]).Invoke(new object[0]));
               }
               else
               {
                  rowCollection.Add(new ElredorDataRow(columns));
               }
               // Index arithmetic: i runs from 0 here, not from count. The compressed rows follow
               // the keyN rows, so the row index is offset by count.
               rowCollection[count + i].LoadPrimaryKey(compressedRecords[i]);
            }
         }
         catch (Exception e)
         {
            throw new ElredorSystemException("URL '" + urlAddress.Format() + "' is not valid.", e);
         }

         return rowCollection;
      }

      #region Protected methods
      /// <summary>
      /// Ends all current edits.
      /// Can be called by the developers if needed.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      public void EndAllCurrentEdits()
      {
         // Each BindingContext entry value is a WeakReference to a BindingManagerBase (.NET) or the
         // manager itself (Mono). Collected targets are skipped.
         if (BindingContext != null)
         {
            // Walks every binding manager in the control's binding context so pending edits in any
            // bound control are committed before save.
            foreach (DictionaryEntry entry in BindingContext)
            {
               BindingManagerBase manager = entry.Value is WeakReference ? ((WeakReference)entry.Value).Target as BindingManagerBase : entry.Value as BindingManagerBase;
               if (manager != null)//No matter that target can't be null since we want to cover any multithread scenario
               {
                  manager.EndCurrentEdit();
               }
            }
         }
         // The page's own binding manager is ended last, after the standard binding managers.
         mainBindingManager.EndCurrentEdit();
      }

      /// <summary>
      /// Retrieves all the interface adapters instances that
      /// this form "owns". If you need to use more than one adapter, it is necessary to override this function
      /// and add these adapters.
      /// </summary>
      /// <returns>Returns a list of all the adapters</returns>
      protected virtual ElredorActivityDataAdapter[] EnumerateDataAdapters()
      {
         // The base reports only the main adapter; pages with more adapters override this so they
         // are filled, subscribed, validated and saved too.
         if (mainDataAdapter == null)
         {
            return null;
         }
         else
         {
            return new ElredorActivityDataAdapter[] { mainDataAdapter };
         }
      }

      /// <summary>
      /// Fills one adapter with an empty condition row. With a deferred strategy the fill is
      /// skipped while the adapter's request monitor says it is currently deferred, and only
      /// attributes the page uses are queried; without one, a plain Fill runs. Filled is set only
      /// when a fill actually happens, which DataAdaptor_DeferredPopulate checks before filling
      /// again.
      /// </summary>
      public virtual void FillDataAdapter(ElredorActivityDataAdapter adapter)
      {
          if (adapter != null)
          {
              // A fresh row of the first table serves as the query condition; with no condition
              // values set it restricts nothing.
              ElredorDataRow condition = adapter.DataSet.Tables[0].NewRow();
              if (this.DeferredPopulateStrategy != ElredorDeferredPopulateStrategy.None)
              {
                  // Removing before adding guarantees one handler even when the adapter is filled
                  // repeatedly.
                  adapter.DataSet.DeferredPopulate -= new ElredorDataPathEventHandler(DataSet_DeferredPopulate);
                  adapter.DataSet.DeferredPopulate += new ElredorDataPathEventHandler(DataSet_DeferredPopulate);
                  // No monitor means the adapter is never deferred, so the fill goes ahead.
                  if (adapter.DeferredPopulateRequestMonitor == null || (adapter.DeferredPopulateRequestMonitor != null && !adapter.DeferredPopulateRequestMonitor.CurrentlyDeferred))
                  {
                      // Marks only the attributes read by bindings, controls and binding lists for
                      // inclusion in the query result.
                      this.IncludeUsedAttributes(adapter, condition);
                      adapter.Fill(condition, ElredorQueryOptions.DefaultOptions);
                      adapter.Filled = true;
                  }
              }
              else
              {
                  adapter.Fill();
                  adapter.Filled = true;
              }
          }

      
      }

      /// <summary>
      /// Same as the single-argument overload, but the caller's condition row is used, and in the
      /// non-deferred case it is passed to Fill with default options.
      /// </summary>
      public virtual void FillDataAdapter(ElredorActivityDataAdapter adapter, ElredorDataRow condition)
      {
          if (adapter != null)
          {
              if (this.DeferredPopulateStrategy != ElredorDeferredPopulateStrategy.None)
              {
                  adapter.DataSet.DeferredPopulate -= new ElredorDataPathEventHandler(DataSet_DeferredPopulate);
                  adapter.DataSet.DeferredPopulate += new ElredorDataPathEventHandler(DataSet_DeferredPopulate);
                  if (adapter.DeferredPopulateRequestMonitor == null || (adapter.DeferredPopulateRequestMonitor != null && !adapter.DeferredPopulateRequestMonitor.CurrentlyDeferred))
                  {
                      this.IncludeUsedAttributes(adapter, condition);
                      adapter.Fill(condition, ElredorQueryOptions.DefaultOptions);
                      adapter.Filled = true;
                  }
              }
              else
              {
                  adapter.Fill(condition, ElredorQueryOptions.DefaultOptions);
                  adapter.Filled = true;
              }
          }
      }
      #endregion

      /// <summary>
      /// Go through the all fields on the derived form calling the push binding function on all client
      /// cursors.
      /// </summary>
      private void PushBindingContext()
      {
         // Reflection over the runtime type's non-public instance fields finds client cursors
         // declared in the derived page.
         FieldInfo[] declaredFields = this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic);

         for (int i = 0; i < declaredFields.Length; i++)
         {
            // IsSubclassOf is false for the base cursor type itself, so only fields typed as
            // derived cursor classes are bound.
            if (declaredFields[i].FieldType.IsSubclassOf(typeof(ElredorDataTableCursorBase)))
            {
               ElredorDataTableCursorBase cursor = (ElredorDataTableCursorBase)declaredFields[i].GetValue(this);
               if (cursor == null)
               {
                  // Every cursor field must be assigned before FeatureLoaded; a null one stops
                  // loading with this exception.
                  throw new ElredorSystemException("A client cursor object in the feature is null.");
               }

               // Gives the cursor the page's binding context so it shares position with the bound
               // controls.
               cursor.SetBindingContext(this.BindingContext);
            }
         }
      }

      /// <summary>
      /// Go through all adapters and subscribe to events in them.
      /// </summary>
      private void SubscribeToAdapters()
      {
         // Each adapter's data set, when present, reports dirty changes and row additions and
         // removals; the adapter itself reports deferred populate requests.
         if (adapters != null)
         {
            for (int i = 0; i < adapters.Length; i++)
            {
               if (adapters[i].DataSet != null)
               {
                  adapters[i].DataSet.DirtyStateChanged += new EventHandler(HandleDirtyStateChange);
                  adapters[i].DataSet.RowRemoved += new ElredorRowCollectionChangedEventHandler(DataSet_RowRemoved);
                  adapters[i].DataSet.RowAdded += new ElredorRowCollectionChangedEventHandler(DataSet_RowAdded);
               }
               // Subscribed even when the adapter has no data set.
               adapters[i].DeferredPopulate += new EventHandler(DataAdaptor_DeferredPopulate);
            }
         }
      }
      
      /// <summary>
      /// Go through all adapters and unsubscribe from events in them.
      /// </summary>
      private void UnsubscribeFromAdapters()
      {
         // Mirrors SubscribeToAdapters; the same handler methods must be used so the removals
         // match.
         if( adapters != null )
         {
            for (int i = 0; i < this.adapters.Length; i++)
            {
               if (adapters[i].DataSet != null)
               {
                  adapters[i].DataSet.DirtyStateChanged -= new EventHandler(HandleDirtyStateChange);
                  adapters[i].DataSet.RowRemoved -= new ElredorRowCollectionChangedEventHandler(DataSet_RowRemoved);
                  adapters[i].DataSet.RowAdded -= new ElredorRowCollectionChangedEventHandler(DataSet_RowAdded);
               }
               adapters[i].DeferredPopulate -= new EventHandler(DataAdaptor_DeferredPopulate);
            }
         }
      }

      /// <summary>
      /// Recomputes command states, then tells the command manager whether anything, UI or data, is
      /// dirty.
      /// </summary>
      private void HandleDirtyStateChange(object sender, EventArgs e)
      {
         InquireCommands(sender, e);
         CommandManager.SetDirty(UIDirty || DataAdaptersDirty);         
      }

      /// <summary>
      /// Row count changes can change which commands are available, so the standard commands are
      /// inquired again.
      /// </summary>
      private void DataSet_RowRemoved(object sender, ElredorRowCollectionChangedEventArgs e)
      {
         // Update Commands and Environment
         InquireCommands(sender, e);
      }

      /// <summary>
      /// Same reason as DataSet_RowRemoved.
      /// </summary>
      private void DataSet_RowAdded(object sender, ElredorRowCollectionChangedEventArgs e)
      {
         // Update Commands and Environment
         InquireCommands(sender, e);
      }

      /// <summary>
      /// Raised by the binding manager when its UI dirty state changes.
      /// </summary>
      private void UIDirtyChangedHandler(object sender, EventArgs e)
      {
         // Only ever turns the flag on; a later clean state does not turn it off.
         this.uiHasBeenDirty = this.uiHasBeenDirty || this.mainBindingManager.UIDirty;
         
         InquireCommands(sender, e);
         CommandManager.SetDirty(UIDirty || DataAdaptersDirty);
      }

      /// <summary>
      /// Switching tabs may change the searchable entity, so listeners are told to re-read
      /// SearchEntity; the event args are null.
      /// </summary>
      private void ElredorDataFeatureBase_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (SearchEntityChanged != null)
            SearchEntityChanged(this, null);
      }

      /// <summary>
      /// Indicates if the form has been dirty.
      /// Please use with cautions, thats to say it could be necessary to
      /// check for other items to see if we really should have the same
      /// data or page looking exactly as the first time we went into the page.
      /// </summary>
      protected internal bool UIHasBeenDirty
      {
         // Read and written by derived pages; Save sets it to the inverse of its result.
         get
         {
            return this.uiHasBeenDirty;
         }
         set
         {
            this.uiHasBeenDirty = value;
         }
      }

      /// <summary>
      /// The save-as-template command shows only when templates are enabled and the page is a
      /// document container with a document, and it is enabled only when that document is not
      /// marked deleted.
      /// </summary>
      private void SetVisibilityForCommandSaveTemplate()
      {
         // Both conditions are required; pages that are not document containers never show the
         // command.
         if (this.Explorer.FeatureSupport.FeatureSettings.UseTemplates && this is IElredorDocumentContainer)
         {
            IElredorDocumentContainer container = this as IElredorDocumentContainer;
            this.CommandSaveTemplate.Visible = container.Document != null;
            this.CommandSaveTemplate.Enabled = container.Document != null && !container.Document.RowState.Equals(ElredorDataRowState.Deleted);
         }
         else
         {
            this.CommandSaveTemplate.Visible = false;
            this.CommandSaveTemplate.Enabled = false;
         }
      }


      #region Deferred data load strategies

      /// <summary>
      /// The base uses no deferred population, so FillDataAdapter does plain fills and
      /// FeatureLoaded wires no deferred handler unless a derived page overrides this.
      /// </summary>
      protected virtual ElredorDeferredPopulateStrategy DeferredPopulateStrategy
      {
         get
         {
            return ElredorDeferredPopulateStrategy.None;
         }
      }

      /// <summary>
      /// Builds a tree of nested hashtables naming every data member the page reads from this
      /// adapter. Example: "ORDER.LINES.PART" becomes root["LINES"]["PART"]. Sources are, in order:
      /// the adapter's declared member accesses, data-source-accessor controls, the binding
      /// manager's bindings and the page's binding-list fields.
      /// </summary>
      private System.Collections.Hashtable AllAccessedDataMembers(ElredorActivityDataAdapter adapter)
      {
         if (adapter == null)
         {
            return null;
         }

         Hashtable hTableDataMembers = new Hashtable();

         // Members the adapter declares explicitly are always included.
         foreach (ElredorDataMemberAccess memberAccess in adapter.DataMemberAccesses)
         {
            EnsureAllDataMemberLevels(memberAccess.DataMember, hTableDataMembers);
         }

         // Data-source-accessor controls report their own columns; their children are not searched
         // further.
         SearchAllControlsForAccessedDataMembers(adapter, base.Controls, hTableDataMembers);

         foreach (ElredorBindingCollection bindingCollection in mainBindingManager.AllBindings)
         {
            foreach (ElredorBinding binding in bindingCollection)
            {
               // Deferred bindings count only once their monitor is no longer deferring them.
               if (!binding.Deferred || (binding.Deferred && !binding.DeferredPopulateRequestMonitor.CurrentlyDeferred))
               {
                  // Accessor controls were already handled above, and bindings to another
                  // adapter's data are ignored.
                  if (!(binding.Control is IElredorDataSourceAccessor) && GetDataAdapterForBindingList(GetMasterBindingList(binding.DataSource)) == adapter)
                  {
                     if (binding.Column is ElredorShortcutColumn)
                     {
                        // A shortcut column adds its target path, with '/' replaced by '.', so the
                        // attribute it points to is queried.
                        EnsureAllDataMemberLevels(GetDataMemberPath(binding.DataSource) + "." + (binding.Column as ElredorShortcutColumn).Target.Replace('/', '.'), hTableDataMembers);
                     }
                     else if (!(binding.Column is ElredorClientFunctionColumn)) // Don't include client function columns
                     {
                        EnsureAllDataMemberLevels(GetDataMemberPath(binding.DataSource) + "." + binding.DataMember, hTableDataMembers);
                     }
                  }
               }
            }
         }

         // Binding lists are processed last because they can remove deferred branches added above.
         SearchForAccessedBindingLists(adapter, hTableDataMembers);

         return hTableDataMembers;
      }

      /// <summary>
      /// Recursively marks the attributes of row to fetch: the whole row is excluded first, then
      /// each key in the hashtable is included. Keys with children build a sub-row, for aggregates,
      /// or a one-row table, for arrays, describing what to fetch below them. Primary key and
      /// special columns are always included, even when no binding uses them.
      /// </summary>
      private void IncludeUsedAttributes(ElredorDataRow row, System.Collections.Hashtable hashtable)
      {
            // Starting from an all-excluded row means anything not named in the tree is left out
            // of the query.
            row.ExcludeQueryResult();
            foreach (string memberName in hashtable.Keys)
            {
               // A member name missing from the row's columns fails here.
               row[memberName].IncludeQueryResult();

               Hashtable childHashtable = (Hashtable)hashtable[memberName];

               // CHILD ATTRIBUTES
               if (childHashtable.Count > 0)
               {
                  // Child entries are meaningful only for aggregate and array columns; any other
                  // type with children is just included.
                  ElredorDataColumn column = row.Columns[memberName];
                  switch (column.Type)
                  {
                     // The aggregate's sub-row carries the child selection and is stored as the
                     // column value, so the query knows which nested attributes to return.
                     case ElredorAttributeType.Aggregate:
                        ElredorDataRow subRow = column.ContainedRecordMeta.CreateRow();
                        this.IncludeUsedAttributes(subRow, childHashtable);
                        // Each mirrored reference value in the parent is included and, when not
                        // null, copied into the matching attribute of the sub-row so parent and
                        // nested row agree.
                        foreach (ElredorReferenceMirrorColumn refCol in column.ReferenceMirrorColumns)
                        {
                           row[refCol.MirrorAttributeName].IncludeQueryResult();
                           if (!row[refCol.MirrorAttributeName].IsNull)
                              subRow[refCol.CompoundRowAttributeName].Assign(row[refCol.MirrorAttributeName]);
                        }
                        column.SetValue(row, subRow);
                        break;
                     // Arrays get a table holding a single template row describing which child
                     // attributes to fetch.
                     case ElredorAttributeType.Array:
                        ElredorDataTable dataTable = column.ContainedRecordMeta.CreateTable();
                        subRow = column.ContainedRecordMeta.CreateRow();
                        IncludeUsedAttributes(subRow, childHashtable);
                        dataTable.Rows.Add(subRow);
                        column.SetValue(row, dataTable);
                        break;
                  }
               }

               // NO CHILD ATTRIBUTES
               else
               {
                  // An aggregate or array with no accessed children is excluded again, so its
                  // nested data is not fetched.
                  ElredorDataColumn column = row.Columns[memberName];
                  // do not remove values from children to any child-attributes loaded*
                  // include all columns from this table
                  // FNDWIN-1849
                  if (column.Type == ElredorAttributeType.Aggregate || column.Type == ElredorAttributeType.Array)
                  {
                     row[memberName].ExcludeQueryResult();
                  }
               }

            }

            // Keys are required to identify rows even when no binding reads them.
            foreach (ElredorDataColumn column in row.Columns.PrimaryKey)
            {
               row[column.Name].IncludeQueryResult();
            }

            foreach (ElredorDataColumn column in row.Columns.SpecialColumns)
            {
               row[column.Name].IncludeQueryResult();
            }
      }

      /// <summary>
      /// Fires Inquire on eleven commands so each handler recomputes Enabled, Visible and captions;
      /// ManageSavedSearches is not included. Overrides should call the base to keep these updated.
      /// </summary>
      protected virtual void InquireCommands(object sender, EventArgs e)
      {
         CommandPopulate.OnInquireEventFired(sender, e);
         CommandSave.OnInquireEventFired(sender, e);
         CommandSaveDraft.OnInquireEventFired(sender, e);
         CommandSaveTemplate.OnInquireEventFired(sender, e);
         CommandNew.OnInquireEventFired(sender, e);
         CommandNewFromDraft.OnInquireEventFired(sender, e);
         CommandDuplicate.OnInquireEventFired(sender, e);
         CommandDelete.OnInquireEventFired(sender, e);
         CommandLOV.OnInquireEventFired(sender, e);
         CommandSearch.OnInquireEventFired(sender, e);
         CommandNewFromTemplate.OnInquireEventFired(sender, e);
      }
      #endregion

      /// <summary>
      /// Gets the CommandPopulate instance. 
      /// </summary>
      [Browsable(false)]
      public ElredorCommand CommandPopulate
      {
         get
         {
            return this.commandPopulate;
         }
      }

      /// <summary>
      /// Gets the CommandSave instance.
      /// </summary>
      [Browsable(false)]
      public ElredorCommand CommandSave
      {
         get
         {
            return this.commandSave;
         }
      }

      /// <summary>
      /// Gets the CommandSaveTemplate instance.
      /// </summary>
      [Browsable(false)]
      public ElredorCommand CommandSaveTemplate
      {
         get
         {
            return this.commandSaveTemplate;
         }
      }

      /// <summary>
      /// Gets the CommandNew instance.
      /// </summary>
      [Browsable(false)]
      public ElredorCommand CommandNew
      {
         get
         {
            return this.commandNew;
         }
      }

      /// <summary>
      /// Gets the CommandNewFromTemplate instance. 
      /// </summary>
      [Browsable(false)]
      public ElredorCommand CommandNewFromTemplate
      {
         get
         {
            return this.commandNewFromTemplate;
         }
      }

      /// <summary>
      /// Gets the CommandDuplicate instance.
      /// </summary>
      [Browsable(false)]
      public ElredorCommand CommandDuplicate
      {
         get
         {
            return this.commandDuplicate;
         }
      }

      /// <summary>
      /// Gets the CommandDelete instance.
      /// </summary>
      [Browsable(false)]
      public ElredorCommand CommandDelete
      {
         get
         {
            return this.commandDelete;
         }
      }

      /// <summary>
      /// Gets the CommandLOV instance.
      /// </summary>
      [Browsable(false)]
      public ElredorCommand CommandLOV
      {
         get
         {
            return this.commandLOV;
         }
      }
     
      /// <summary>
      /// Gets the CommandSearch instance.
      /// </summary>
      [Browsable(false)]
      public ElredorCommand CommandSearch
      {
         get 
         { 
            return this.commandSearch; 
         }
      }

      /// <summary>
      /// Gets the CommandSearch instance.
      /// </summary>
      [Obsolete("Use CommandSearch instead", false), Browsable(false)]
      public ElredorCommand CommandQuery
      {
         get
         {
            return this.CommandSearch;
         }
      }

      /// <summary>
      /// Gets the CommandNewFromDraft instance.
      /// </summary>
      [Browsable(false)]
      public ElredorCommand CommandNewFromDraft
      {
         get
         {
            return this.commandNewFromDraft;
         }
      }

      /// <summary>
      /// Gets the CommandSaveDraft instance.
      /// </summary>
      [Browsable(false)]
      public ElredorCommand CommandSaveDraft
      {
         get
         {
            return this.commandSaveDraft;
         }
      }


      /// <summary>
      /// Hook run before a draft is saved, both from the save-draft command and when a failed
      /// validation is handed to ValidateBeforeSaveFailed subscribers.
      /// </summary>
      protected virtual void PrepareDraft()
      {
      }

      /// <summary>
      /// Performs the Save operation and returns true if the save operation has been performed succesfully.
      /// If false it means the save had been cancelled by the validation.
      /// </summary>
      /// <returns>if the Save operation was successfull or not</returns>
      protected virtual bool Save()
      {
         // Stays true unless validation fails and no subscriber accepts the failure.
         bool succeeded = true;

         // Commits pending control edits first so validation and the update see the latest values.
         EndAllCurrentEdits();

         this.PrepareSave();
         // On failure no adapter is updated and the outcome is left to ValidateBeforeSaveFailed
         // subscribers.
         if (this.ValidateBeforeSave())
         {
            InvokeSaveMethods();
            HandleResultAfterSave();
         }
         else
         {
            // Returns true only when a subscriber exists and leaves Cancel false, after the draft
            // result hook has run.
            succeeded = OnValidateBeforeSaveFailed();
         }

         // Refreshes command states after the save; an exception from InvokeSaveMethods propagates
         // before this point.
         InquireCommands(null, null);
         // A successful save clears the has-been-dirty flag; a failed one sets it.
         this.UIHasBeenDirty = !succeeded;
         return succeeded;
      }

      /// <summary>
      /// Raises ValidateBeforeSaveFailed with a fresh cancel argument. With no subscribers nothing
      /// runs and false is returned.
      /// </summary>
      protected bool OnValidateBeforeSaveFailed()
      {
         bool failed = false;

         // PrepareDraft runs only when someone handles the event.
         if (ValidateBeforeSaveFailed != null)
         {
            PrepareDraft();

            ElredorCancelEventArgs e = new ElredorCancelEventArgs();
            ValidateBeforeSaveFailed(this, e);

            // The returned value is true when the subscribers did not cancel.
            failed = !e.Cancel;
            if (!e.Cancel)
            {
               HandleResultAfterSaveDraft();
            }
         }
         return failed;
      }
      /// <summary>
      /// Used if the developer wants to prepare save all server request to one 
      /// call instead of many consecutive smaller server calls
      /// </summary>
      protected virtual void PrepareSave()
      {
      }

      /// <summary>
      /// Gives the developer opportunity to validate before any save action
      /// Every save action in the client are strongly linked to the save action
      /// inside the server functions.
      /// </summary>
      /// <returns></returns>
      protected virtual bool ValidateBeforeSave()
      {
         // Control-level validation runs first; if it fails no data set is validated.
         if (!Validate())
         {
            return false;
         }


         bool result = true;
         if (adapters != null)
         {
            // Every adapter's data set is validated even after one fails, so all errors can be
            // flagged at once; each adapter must have a data set here.
            foreach (ElredorActivityDataAdapter adapter in adapters)
            {
               if (!adapter.DataSet.Validate())
               {
                  result = false;
               }
            }
         }

         return result;
      }

      /// <summary>
      /// Invoked by save process. Default implementation first call the entity save method if any and after that call the server process methods.
      /// </summary>
      protected virtual void InvokeSaveMethods()
      {
         // Adapters are updated in the order EnumerateDataAdapters returned them; clean adapters
         // and those without a save command are skipped.
         if (adapters != null)
            for (int i = 0; i < this.adapters.Length; i++)
            {
               // Only dirty adapters with a save command are updated. A ElredorValidationException
               // stops the loop because HandleValidationExceptions rethrows.
               if (this.adapters[i].DataSet.Dirty && this.adapters[i].SaveCommand != null)
               {
                  try
                  {
                     this.adapters[i].Update();
                  }
                  catch (ElredorValidationException valEx)
                  {
                     HandleValidationExceptions(valEx, i);
                  }
               }
            }
      }

      /// <summary>
      /// Marks the invalid values on the matching local row, then rethrows the validation exception
      /// so the save stops.
      /// </summary>
      private void HandleValidationExceptions(ElredorValidationException ex, int i)
      {
         // Only an exception carrying a serialized record can be mapped back to a row.
         if (ElredorString.HasValue(ex.ValidatedRecord))
         {
            ElredorDataRow row = null;
            ElredorDataRow validatedRecord = new ElredorDataRow();
            // The record arrives as Base64 text and is loaded from its bytes.
            validatedRecord.LoadBytes(Convert.FromBase64String(ex.ValidatedRecord));
            ElredorTrace.WriteDataRow("ValidatedRecord", validatedRecord);
            // The row is looked up by identity in the adapter at index i; when none matches,
            // nothing is marked but the exception is still rethrown.
            if (adapters[i].FindRow(validatedRecord.RowIdentity, ref row))
            {
               row.ApplyInvalidValues(validatedRecord);
            }
         }
         // Always rethrown, so InvokeSaveMethods never continues to later adapters after a
         // validation failure.
         throw ex;
      }

      protected virtual void HandleResultAfterSave()
      {
      }

      protected virtual void HandleResultAfterSaveDraft()
      {
      }

      /// <summary>
      /// Determine if any of the data used in the form has been changed.
      /// The result can be used to determine of a save action should be performed.
      /// </summary>
      protected virtual bool DataAdaptersDirty
      {
         get
         {
            // No adapters means nothing to save.
            if (adapters == null)
            {
               return false;
            }

            for (int i = 0; i < adapters.Length; i++)
            {
               if ((adapters[i].DataSet != null) && (adapters[i].DataSet.Dirty))
               {
                  return true;
               }
            }

            return false;
         }
      }

      /// <summary>
      /// Returns true if GUI is Dirty.
      /// </summary>
      protected virtual bool UIDirty
      {
         get
         {
            return mainBindingManager.UIDirty;
         }
      }

      /// <summary>
      /// Helps the We-Client either to ask the developer does the developer wish
      /// to save the changes that has been done inside the form before the feature
      /// is deactivated.
      /// </summary>
      /// <param name="e"></param>
      protected virtual void AskForSaveIfDirty(ElredorCancelDiscardEventArgs e)
      {
         // The prompt appears only when data or UI is dirty; otherwise closing goes ahead
         // untouched.
         if (DataAdaptersDirty || UIDirty)
         {
            // Activate parent form to ensure dialogs are shown modal to explorer form
            if (this.ParentForm != null && this.ParentForm != Form.ActiveForm)
            {
               this.ParentForm.Activate();
            }

            // Yes saves, No discards, Cancel keeps the page open.
            DialogResult answer = ElredorMessageBox.Show(Properties.Resources.SaveChanges, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
            switch (answer)
            {
               // Closing is cancelled when the save fails, so the user keeps the unsaved data.
               case DialogResult.Yes:
                  e.Cancel = !this.Save();
                  break;
               case DialogResult.No:
                  e.Discard = true;
                  break;
               case DialogResult.Cancel:
                  e.Cancel = true;
                  break;
            }

         }
      }

      /// <summary>
      /// The ElredorClientFeatureBase handles the default New() action. This function is
      /// the standard place for custom behaviour after a New() has been performed.
      /// </summary>
      public virtual void New()
      {
         // New resets the has-been-dirty flag; derived pages add their own creation logic.
         uiHasBeenDirty = false;         
      }

      /// <summary>
      /// The Duplicate() function should be implemented by the derived class if it needs
      /// custom behaviour.
      /// </summary>
      public virtual void Duplicate()
      {
      }

      /// <summary>
      /// The Delete() function should be implemented by the derived class if it needs
      /// custom behaviour.
      /// </summary>
      public virtual void Delete()
      {

      }

      /// <summary>
      /// Called just before search is executed, gives the developer oppetunity to 
      /// inject condition attributes from other parent data objects, enabling more
      /// narrow searches.
      /// </summary>
      /// <param name="row"></param>
      protected virtual void PreProcessSearch(ElredorDataRow row, ElredorQueryOptions options)
      {
      }

      /// <summary>
      /// Called by search command,
      /// overload to override standard data retrieval algorithm.
      /// </summary>
      /// <param name="row">row serving as condition.</param>
      protected virtual void DoSearch(ElredorDataRow row, ElredorQueryOptions options)
      {
         // Every path ends the request transaction in a finally block, so it closes even when the
         // fill throws.
         object requestTransaction = FeatureService.BeginRequestTransaction();

         // With verification on, the fill stops after InitialQueryChunkSize rows and asks
         // notifyQueryChunk whether to continue.
         if (initialQueryChunkSizeVerificationEnabled)
         {
            QueryChunkData queryChunkData = new QueryChunkData();
            queryChunkData.requestTransaction = requestTransaction;
            queryChunkData.condition = row;
            queryChunkData.count = 0;
            queryChunkData.yesToAll = false;
            queryChunkData.dialog = null;

            try
            {
                // queryChunkData travels as the tag so the callback can reuse one dialog and
                // remember the user's answers across chunks.
                MainDataAdapter.Fill(row, options, InitialQueryChunkSize, new ElredorQueryChunkNotifyDelegate(notifyQueryChunk), queryChunkData); // FNDPERFORM-1417
               }
            finally
            {
               // The dialog is created lazily by notifyQueryChunk and disposed here when the
               // search ends.
               FeatureService.EndRequestTransaction(requestTransaction);
               if (queryChunkData.dialog != null)
               {
                  queryChunkData.dialog.Dispose();
               }
            }
         }
         else
         {
            try
            {
                MainDataAdapter.Fill(row, options);
            }
            finally
            {
               FeatureService.EndRequestTransaction(requestTransaction);
            }
         }
         // "No data found" is shown only for a search that had a condition and returned no rows.
         if (row.GetCondition() != null && (DataSet.Tables[0].Rows.Count == 0))
         {
            ElredorMessageBox.Show(Properties.Resources.NoDataFound, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
         }
      }      

      /// <summary>
      /// Called after the search is made.
      /// </summary>
      /// <param name="row"></param>
      /// <param name="options"></param>
      protected virtual void AfterSearch(ElredorDataRow row, ElredorQueryOptions options)
      {
      }

      /// <summary>
      /// FNDPERFORM-1417
      /// </summary>
      protected virtual int InitialQueryChunkSize { get { return 2500; } }

      /// <summary>
      /// FNDPERFORM-1417
      /// </summary>
      protected virtual int NextQueryChunkSize { get { return 10000; } }

      /// <summary>
      /// FNDPERFORM-1417
      /// </summary>
      /// <param name="tag"></param>
      /// <param name="cancel"></param>
      /// <param name="nextQueryChunkSize"></param>
      protected void notifyQueryChunk(object tag, ref bool cancel, out int nextQueryChunkSize)
      {
         // The tag is always the QueryChunkData built in DoSearch.
         QueryChunkData queryChunkData = (QueryChunkData)tag;

         // An aborted transaction returns chunk size 0 without touching cancel, leaving the
         // caller's value.
         if (FeatureService.RequestTransactionAborted(queryChunkData.requestTransaction))
         {
            nextQueryChunkSize = 0;
            return;
         }

         // Counts how many chunk boundaries have been reached.
         queryChunkData.count++;

         cancel = false;
         // After "yes to all" the next chunks load without asking.
         if (!queryChunkData.yesToAll)
         {
            // One dialog is created on first use and reused for later chunks.
            if (queryChunkData.dialog == null)
            {
               queryChunkData.dialog = new ElredorQueryChunkNotifyDialog(this.Explorer);
               queryChunkData.dialog.Initialize(queryChunkData.condition, MainDataAdapter, NextQueryChunkSize);
            }

            // The dialog runs inside its own request transaction, ended in the finally block.
            object requestTransaction = FeatureService.BeginRequestTransaction();
            try
            {

               // Yes loads one more chunk of NextQueryChunkSize rows; Ignore does the same and
               // stops asking; any other answer cancels with size -1.
               DialogResult r = queryChunkData.dialog.ShowDialog(FindForm());
               if (r == DialogResult.Yes)
               {
                  nextQueryChunkSize = NextQueryChunkSize;
                  cancel = false;
               }
               else if (r == DialogResult.Ignore)
               {
                  nextQueryChunkSize = NextQueryChunkSize;
                  cancel = false;
                  queryChunkData.yesToAll = true;
               }
               else
               {
                  nextQueryChunkSize = -1;
                  cancel = true;
               }
            }
            finally
            {
               FeatureService.EndRequestTransaction(requestTransaction);
            }
         }
         else
         {
            // Example: initial chunk 2500, then each confirmed or yes-to-all step loads 10000
            // more.
            nextQueryChunkSize = NextQueryChunkSize;
            cancel = false;
         }
      }

      /// <summary>
      /// Holds data to neccessary to keep track of query chunk notifications.
      /// </summary>
      protected class QueryChunkData
      {
         /// <summary>
         /// Condition row of the search, passed to the dialog when it is created.
         /// </summary>
         internal ElredorDataRow condition;
         /// <summary>
         /// Number of chunk notifications so far.
         /// </summary>
         internal int count;
         /// <summary>
         /// Set when the user chooses Ignore; later chunks skip the dialog.
         /// </summary>
         internal bool yesToAll;
         /// <summary>
         /// Created on the first notification and disposed by DoSearch.
         /// </summary>
         internal ElredorQueryChunkNotifyDialog dialog;
         /// <summary>
         /// Transaction checked for abort before each prompt.
         /// </summary>
         internal object requestTransaction;

      }

      #region Command Handlers
      private void commandPopulate_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // Reload keeps the active URL but strips the action, condition and search parameters so
         // the page repopulates without a search.
         String url = this.Explorer.NavigationNotification.ActiveUrl.ToString();

         // Each name includes "=" and is matched case-insensitively by RemoveParameterFromUrl.
         string[] targets = new[] { "ACTION=", "CONDITION=", "CLIENTSEARCH=", "EXTERNAL_SEARCH=" };
         foreach (string target in targets)
            url = RemoveParameterFromUrl(target, url);

         Weltador.Elredor.Core.ElredorUrlAddress address = new Weltador.Elredor.Core.ElredorUrlAddress(url);

         // Navigates to the cleaned URL with the same two flags used for search navigation.
         NavigationService.Navigate(address,false,true);
      }

      private void commandPopulate_Inquire(object sender, ElredorCommandInquireEventArgs e)
      {
         e.Handled = true;
         // Reload needs metadata and a writable page.
         this.commandPopulate.Enabled = this.Meta != null && !ReadOnly;         
      }

      private void commandLOV_Inquire(object sender, ElredorCommandInquireEventArgs e)
      {
         e.Handled = true;
         // Enabled only while a reference box has focus and the page is writable.
         this.commandLOV.Enabled = this.ActiveLov != null && !ReadOnly;
      }

      private void commandLOV_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // Opens the list of values for the focused reference box.
         if (this.ActiveLov != null) this.ActiveLov.DisplayLov(true);
      }

      /// <summary>
      /// Excecute command Save
      /// </summary>
      private void commandSave_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // Marks the command as handled by this page.
         e.Handled = true;

         // The result is ignored here; Save already refreshed the commands and UIHasBeenDirty.
         this.Save();

         // The dirty flag is recomputed because a failed save leaves data dirty.
         this.CommandManager.SetDirty(UIDirty || DataAdaptersDirty);
         
         // A save may change the document count shown by the explorer.
         this.Explorer.FeatureSupport.OnFeatureDocumentCountChanged();            
      }

      private void commandSaveTemplate_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // Only marks the command handled; derived pages supply the actual template save.
         e.Handled = true;
      }
      
      private void commandNew_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // Runs the virtual New, which resets the has-been-dirty flag.
         e.Handled = true;
         this.New();
      }

      private void commandDelete_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // The base Delete does nothing; derived pages implement removal.
         e.Handled = true;
         this.Delete();
      }

      /// <summary>
      /// Inquire if command Save is available
      /// </summary>
      private void commandSave_Inquire(object sender, ElredorCommandInquireEventArgs e)
      {
         e.Handled = true;
         // Save is available when data or UI is dirty and the page is writable.
         this.commandSave.Enabled = (this.DataAdaptersDirty || this.UIDirty) && !ReadOnly;
      }

      private void commandSaveTemplate_Inquire(object sender, ElredorCommandInquireEventArgs e)
      {
         // Visibility and enabling are recomputed from template settings and the current document
         // on every inquire.
         SetVisibilityForCommandSaveTemplate();

         e.Handled = true;
      }

      private void commandNew_Inquire(object sender, ElredorCommandInquireEventArgs e)
      {
         e.Handled = true;

         String templateName = "";
         String previousTemplate = "";
         // When a default template applies, its name is added to the New caption and tooltip.
         if (this.templateManagerService.GetDefaultTemplate(ref templateName, ref previousTemplate, null, null))
         {
            // Ampersands in the name are doubled in the caption so they show as text instead of
            // acting as a mnemonic marker; the tooltip keeps the raw name.
            this.CommandNew.Caption = Properties.Resources.CommandNewCaption + " (" + templateName.Replace("&","&&") + ")";
            this.CommandNew.ToolTip = Properties.Resources.CommandNewCaption + " (" + templateName + ")";
         }
         else
         {
            this.CommandNew.Caption = Properties.Resources.CommandNewCaption;
            this.CommandNew.ToolTip = Properties.Resources.CommandNewCaption;
         }

         // New needs metadata and a writable page.
         commandNew.Enabled = this.Meta != null && !ReadOnly;
      }

      private void commandDelete_Inquire(object sender, ElredorCommandInquireEventArgs e)
      {
         // Unlike the other Inquire handlers, this one leaves Handled false while still setting
         // Enabled.
         e.Handled = false;
         commandDelete.Enabled = this.Meta != null && !ReadOnly;
      }

      private void commandNewFromDraft_Inquire(object sender, ElredorCommandInquireEventArgs e)
      {
         IElredorDataFeature dataFeature = null;

         // Draft creation applies to the explorer's active feature, not necessarily this page; it
         // must be a document container and a data feature with metadata.
         if (this.Explorer != null && this.Explorer.NavigationNotification.ActiveFeature is IElredorDocumentContainer)
         {
            IElredorDataFeature tempDataFeature = this.Explorer.NavigationNotification.ActiveFeature as IElredorDataFeature;

            dataFeature = tempDataFeature;

            if (tempDataFeature != null && dataFeature.Meta != null)
            {
               this.commandNewFromDraft.Visible = true;
               this.commandNewFromDraft.Enabled = true;
            }
            else
            {
               this.commandNewFromDraft.Visible = false;
               this.commandNewFromDraft.Enabled = false;
            }
         }
         else
         {
            this.commandNewFromDraft.Visible = false;
            this.commandNewFromDraft.Enabled = false;
         }
      }

      private void commandNewFromDraft_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // Does nothing without the draft service or an entity name.
         if (this.draftManagerService != null && this.Meta != null && this.Meta.Entity != null)
         {
            this.draftManagerService.NewFromDraft(this.Meta.Entity);
         }
      }

      private void commandSaveDraft_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // The derived page prepares its draft data before the service saves it.
         this.PrepareDraft();
         this.draftManagerService.SaveDraft();
         // When already editing a draft, both save commands are available only while the UI is
         // dirty.
         if (this.IsDraftUrl(this.Explorer.NavigationNotification.ActiveUrl))
         {
            commandSaveDraft.Enabled = UIDirty && !ReadOnly;
            commandSave.Enabled = UIDirty && !ReadOnly;
         }

         // Runs the same post-draft hook used when a failed validation is turned into a draft.
         HandleResultAfterSaveDraft();
         this.Explorer.FeatureSupport.OnFeatureDocumentCountChanged();            
      }
      
      private void commandSaveDraft_Inquire(object sender, Weltador.Elredor.Windows.Forms.ElredorCommandInquireEventArgs e)
      {
         IElredorDataFeature dataFeature = null;

         // Drafts must be enabled in the feature settings and the active feature must be a
         // document container.
         if (this.Explorer != null && this.Explorer.FeatureSupport.FeatureSettings.UseDrafts && this.Explorer.NavigationNotification.ActiveFeature is IElredorDocumentContainer)
         {
            IElredorDataFeature tempDataFeature = this.Explorer.NavigationNotification.ActiveFeature as IElredorDataFeature;

            dataFeature = tempDataFeature;

            if (tempDataFeature != null && dataFeature.Meta != null)
            {
               this.commandSaveDraft.Visible = true;

               // An existing draft shows the alternate caption and enables on UI dirtiness alone;
               // otherwise data or UI dirtiness counts.
               if (this.IsDraftUrl(this.Explorer.NavigationNotification.ActiveUrl))
               {
                  this.commandSaveDraft.Enabled = UIDirty && !ReadOnly;
                  this.commandSaveDraft.Caption = Weltador.Elredor.Feature.Properties.Resources.CommandSaveDraftCaption2;
               }
               else
               {
                  this.commandSaveDraft.Enabled = (this.DataAdaptersDirty || this.UIDirty) && !ReadOnly;
                  this.commandSaveDraft.Caption = Weltador.Elredor.Feature.Properties.Resources.CommandSaveDraftCaption;
               }
            }
            else
            {
               this.commandSaveDraft.Visible = false;
               this.commandSaveDraft.Enabled = false;
            }
         }
         else
         {
            this.commandSaveDraft.Visible = false;
            this.commandSaveDraft.Enabled = false;
         }

         // This check runs last and overrides the above: unless the active URL action is new,
         // draft or template, the command is shown but disabled. The comparisons are
         // case-sensitive.
         if (!this.Explorer.NavigationNotification.ActiveUrl.GetParameter("ACTION", string.Empty).Equals("new") && !this.Explorer.NavigationNotification.ActiveUrl.GetParameter("ACTION", string.Empty).Equals("draft")
            && !this.Explorer.NavigationNotification.ActiveUrl.GetParameter("ACTION", string.Empty).Equals("template"))
         {
            this.commandSaveDraft.Visible = true;
            this.commandSaveDraft.Enabled = false;
         }
      }
      #endregion

      
      /// <summary>
      /// Any change to saved searches rebuilds this page's Find menu.
      /// </summary>
      private void savedSearchManager_SavedSearchesChanged(Object sender, EventArgs e)
      {
         RefreshSavedSearchesForCurrentDataSource();
      }

      #region IElredorCommonPageCommands members
      /// <summary>
      /// Exposes the shared per-thread holder, not a per-page copy.
      /// </summary>
      IElredorCommonPageCommands IElredorCommonPageCommandsAccessor.CommonPageCommands
      {
         get { return this.DataFeatureBaseCommands; }
      }

      /// <summary>
      /// Created on first use per thread; the ThreadStatic field gives each UI thread its own
      /// holder.
      /// </summary>
      private ElredorDataFeatureBaseCommands DataFeatureBaseCommands
      {
         get
         {
            if (dataFeatureBaseCommands == null)
            {
               dataFeatureBaseCommands = new ElredorDataFeatureBaseCommands();
            }
            return dataFeatureBaseCommands;
         }
      }          	
      #endregion

      ///<summary>
      /// Returns the command manager where the common page commands resides.
      ///</summary>
      ElredorCommandManager IElredorPreDefinedCommands.PreDefinedCommandManager
      {
         // The holder's own command manager, separate from this page's CommandManager.
         get { return this.DataFeatureBaseCommands.CommandManager; }
      }

      ///<summary>
      /// Sets up command objects for the common page commands.
      ///</summary>
      void IElredorPreDefinedCommands.ActivatePreDefinedCommands()
      {
         // Points the shared holder at this page's commands, replacing whatever page used it
         // before.
         ElredorDataFeatureBaseCommands dataFeatureBaseCommands = this.DataFeatureBaseCommands;
         dataFeatureBaseCommands.PopulateCommand = this.commandPopulate;
         dataFeatureBaseCommands.SaveCommand = this.commandSave;
         dataFeatureBaseCommands.SaveDraftCommand = this.commandSaveDraft;
         dataFeatureBaseCommands.SaveTemplateCommand = this.commandSaveTemplate;
         dataFeatureBaseCommands.NewCommand = this.commandNew;
         dataFeatureBaseCommands.NewDraftCommand = this.commandNewFromDraft;
         dataFeatureBaseCommands.DuplicateCommand = this.commandDuplicate;
         dataFeatureBaseCommands.DeleteCommand = this.commandDelete;
         dataFeatureBaseCommands.SearchCommand = this.commandSearch;
         dataFeatureBaseCommands.LOVCommand = this.commandLOV;
         dataFeatureBaseCommands.NewFromTemplateCommand = this.commandNewFromTemplate;               
         
         // Inquiring right away gives the shared toolbar this page's current command states.
         InquireCommands(null,null);
      }

      #region IElredorBindingContainer Members

      /// <summary>
      /// Exposed as Component so callers need not reference the binding manager type.
      /// </summary>
      public System.ComponentModel.Component ElredorBindingManager
      {
         get
         {
            return this.mainBindingManager;
         }
      }

      #endregion

      /// <summary>
      /// Collects what the page reads from the adapter and trims the condition row's query result
      /// to that.
      /// </summary>
      protected void IncludeUsedAttributes(ElredorActivityDataAdapter adapter, ElredorDataRow row)
      {
         Hashtable hTableDataMembers = this.AllAccessedDataMembers(adapter);
         this.IncludeUsedAttributes(row, hTableDataMembers);
      }

      /// <summary>
      /// Handles a data set asking for nested data that was deferred. Adapters without a populate
      /// command are ignored.
      /// </summary>
      private void DataSet_DeferredPopulate(object sender, ElredorDataPathEventArgs e)
      {
         ElredorActivityDataAdapter adapter = this.GetDataAdapterForDataSet(sender as ElredorDataSet);
         if (adapter != null && ElredorString.HasValue(adapter.PopulateCommand))
         {
            // If the deepest row on the path is a new row the call to server should be aborted.
            if (e.RowPath[e.RowPath.Length - 1].RowState == ElredorDataRowState.Added)
            {
               return;
            }
            // The condition is built from the row path according to the page's strategy.
            ElredorDataRow condition = e.CreateDeferredPopulateCondition(this.DeferredPopulateStrategy);
            // Populates from the server with that condition and merges the returned parent into
            // the top row of the path.
            ElredorDataRow parent = adapter.Populate(condition);
            // RowPath[0] is the top-level row; the merge adds the deferred child data to it.
            e.RowPath[0].DeferredPopulateMerge(parent);
         }
      }

      /// <summary>
      /// Raised by an adapter once deferral may be lifted; the sender must be that adapter and its
      /// monitor must exist.
      /// </summary>
      private void DataAdaptor_DeferredPopulate(object sender, EventArgs e)
      {
         ElredorActivityDataAdapter adapter = (ElredorActivityDataAdapter)sender;
         // Fills only when no longer deferred and not yet filled, so repeated events cause at most
         // one fill per activation.
         if (!adapter.DeferredPopulateRequestMonitor.CurrentlyDeferred)
         {
            if (!adapter.Filled)
            {
               this.FillDataAdapter(adapter);
            }
         }
      }

      /// <summary>
      /// Matches by data set reference; returns null when no adapter owns it. The adapters array
      /// must be set.
      /// </summary>
      private ElredorActivityDataAdapter GetDataAdapterForDataSet(ElredorDataSet dataSet)
      {
         foreach (ElredorActivityDataAdapter adapter in adapters)
         {
            if (adapter.DataSet == dataSet)
            {
               return adapter;
            }
         }
         return null;
      }

      /// <summary>
      /// Sorts the page's detail and aggregate binding-list fields for this adapter into deferred
      /// and non-deferred lists. Non-deferred lists add their path only when it is already a key at
      /// the top of the tree. Deferred lists add their path once their monitor stops deferring and
      /// otherwise prune it.
      /// </summary>
      private void SearchForAccessedBindingLists(ElredorActivityDataAdapter adapter, Hashtable hTableDataMembers)
      {
         ArrayList accessedCollections = new ArrayList();
         ArrayList deferredCollections = new ArrayList();

         // Public and non-public instance fields of the runtime type are searched for binding
         // lists.
         Type controlType = this.GetType();
         FieldInfo[] fieldInfos = controlType.GetFields(BindingFlags.Instance |
                                 BindingFlags.Public |
                                 BindingFlags.NonPublic | BindingFlags.GetField);

         foreach (FieldInfo fieldInfo in fieldInfos)
         {
            // Detail and aggregate lists are both cast to ElredorDetailBindingList below, so an
            // ElredorAggregateBindingList field only works if it derives from that type.
            if (fieldInfo.FieldType.Equals(typeof(ElredorDetailBindingList)) || fieldInfo.FieldType.Equals(typeof(ElredorAggregateBindingList)))
            {
               // Each list is traced up to its master list to find which adapter it belongs to.
               if (this.GetDataAdapterForBindingList(GetMasterBindingList(((ElredorDetailBindingList)fieldInfo.GetValue(this)))) == adapter)
               {
                  if (((ElredorDetailBindingList)fieldInfo.GetValue(this)).Deferred)
                  {
                     deferredCollections.Add((ElredorDetailBindingList)fieldInfo.GetValue(this));
                  }
                  else
                  {
                     accessedCollections.Add((ElredorDetailBindingList)fieldInfo.GetValue(this));
                  }
               }
            }
         }

         // EnsureAllDataMemberLevels fills in every level of a path that is already present.
         for (int i = 0; i < accessedCollections.Count; i++)
         {
            if (hTableDataMembers.ContainsKey(GetDataMemberPath((ElredorDetailBindingList)accessedCollections[i])))
            {
               EnsureAllDataMemberLevels(GetDataMemberPath((ElredorDetailBindingList)accessedCollections[i]), hTableDataMembers);
            }
         }

         // A deferred list without a monitor, or one still deferred, has its branch removed so its
         // data is not fetched now.
         for (int i = 0; i < deferredCollections.Count; i++)
         {
            if (((ElredorDetailBindingList)deferredCollections[i]).DeferredPopulateRequestMonitor != null && !((ElredorDetailBindingList)deferredCollections[i]).DeferredPopulateRequestMonitor.CurrentlyDeferred)
            {
               EnsureAllDataMemberLevels(GetDataMemberPath((ElredorDetailBindingList)deferredCollections[i]), hTableDataMembers);
            }
            else
            {
               ExcludeDataMemberLevel(GetDataMemberPath((ElredorDetailBindingList)deferredCollections[i]), hTableDataMembers);
            }
         }
      }

      /// <summary>
      /// Searches the whole control tree of the page.
      /// </summary>
      public String GetListCommand(ElredorDataColumn col)
      {
         return GetListCommand(col, Controls);
      }

      /// <summary>
      /// Bindings to reference collection boxes are checked first. Then the control tree is walked:
      /// list-command controls are asked, data-source accessors stop the descent, and other
      /// containers are searched recursively. Returns null when nothing gives a non-empty command.
      /// </summary>
      private String GetListCommand(ElredorDataColumn col, Control.ControlCollection controls)
      {
         bool controlFound = false;
         String command = null;

         // The first reference collection box bound to this column with a non-empty command wins.
         foreach (ElredorBindingCollection bindings in mainBindingManager.AllBindings)
         {

            foreach (ElredorBinding binding in bindings)
            {
               if (binding.Column == col && binding.Control is ElredorReferenceCollectionBox)
               {
                  command = ((ElredorReferenceCollectionBox)binding.Control).ListCommand;
                  if (!String.IsNullOrEmpty(command)) return command;                  
               }
            }
         }

         // Tree walk in control order; the first non-empty command found is returned.
         for (int i = 0; i < controls.Count; i++)
         {
            if (controls[i] is Weltador.Elredor.Windows.Forms.Interfaces.IElredorListCommand)
            {
               command = ((Weltador.Elredor.Windows.Forms.Interfaces.IElredorListCommand)controls[i]).GetListCommand(col);               
               controlFound = true;
               if (!String.IsNullOrEmpty(command))
                  return command;

            }
            else if (controls[i] is IElredorDataSourceAccessor)
            {
               // Data-source accessors are not asked and their children are skipped.
               controlFound = true;
            }

            // Only controls that are neither list-command nor accessor controls are searched into.
            if (!controlFound && controls[i].Controls.Count > 0)
            {
               command = GetListCommand(col, controls[i].Controls);
               if (!String.IsNullOrEmpty(command)) return command;               
            }

            controlFound = false;
         }
         return null;
      }

      /// <summary>
      /// Asks each data-source-accessor control which members it reads from each binding list of
      /// this adapter and adds them to the tree. Recurses into other containers but not into
      /// accessors. The binding-list fields are collected again at every recursion level.
      /// </summary>
      private void SearchAllControlsForAccessedDataMembers(ElredorActivityDataAdapter adapter, Control.ControlCollection controls, Hashtable hTableDataMembers)
      {
         bool controlFound = false;
         ArrayList accessedLists = new ArrayList();

         Type controlType = this.GetType();
         FieldInfo[] fieldInfos = controlType.GetFields(BindingFlags.Instance |
                                 BindingFlags.Public |
                                 BindingFlags.NonPublic | BindingFlags.GetField);

         // Master, detail and aggregate binding-list fields of the page that trace back to this
         // adapter are collected.
         foreach (FieldInfo fieldInfo in fieldInfos)
         {
            if (fieldInfo.FieldType.Equals(typeof(ElredorMasterBindingList)) || fieldInfo.FieldType.Equals(typeof(ElredorDetailBindingList)) || fieldInfo.FieldType.Equals(typeof(ElredorAggregateBindingList)))
            {
               if (this.GetDataAdapterForBindingList(GetMasterBindingList(((ElredorBindingListBase)fieldInfo.GetValue(this)))) == adapter)
               {
                  accessedLists.Add(fieldInfo.GetValue(this));
               }
            }
         }

         // Each accessor control is asked about every collected list.
         for (int i = 0; i < controls.Count; i++)
         {
            if (controls[i] is IElredorDataSourceAccessor)
            {
               for (int j = 0; j < accessedLists.Count; j++)
               {
                  if (accessedLists[j] is ElredorDetailBindingList)
                  {
                     if (!((ElredorDetailBindingList)accessedLists[j]).Deferred)
                     {
                        UpdateAllAccessedDataMembers(((IElredorDataSourceAccessor)controls[i]).GetDataMembersForDataSource(accessedLists[j]), (ElredorBindingListBase)accessedLists[j], hTableDataMembers);
                     }
                  }
                  else if (accessedLists[j] is ElredorMasterBindingList)
                  {
                     UpdateAllAccessedDataMembers(((IElredorDataSourceAccessor)controls[i]).GetDataMembersForDataSource(accessedLists[j]), (ElredorBindingListBase)accessedLists[j], hTableDataMembers);
                  }
               }
               // Marks the accessor as handled so its children are not searched.
               controlFound = true;
            }

            // Controls that are not accessors but contain children are searched recursively.
            if (!controlFound && controls[i].Controls.Count > 0)
            {
               SearchAllControlsForAccessedDataMembers(adapter, controls[i].Controls, hTableDataMembers);
            }

            controlFound = false;
         }
      }

      /// <summary>
      /// The master binding list a binding list belongs to: a detail list's masters are followed up
      /// to the master list of the feature's data.
      /// </summary>
      private static ElredorMasterBindingList GetMasterBindingList(ElredorBindingListBase bindingList)
      {
         while (bindingList is ElredorDetailBindingList)
         {
            bindingList = ((ElredorDetailBindingList)bindingList).MasterBindingList;
         }
         return bindingList as ElredorMasterBindingList;
      }

      /// <summary>
      /// The data member path of a binding list: the record type of its master list, then the
      /// detail attribute of each list down to it, such as "ORDER.LINES.PART".
      /// </summary>
      private static String GetDataMemberPath(ElredorBindingListBase bindingList)
      {
         ElredorDetailBindingList detail = bindingList as ElredorDetailBindingList;
         if (detail == null || detail.MasterBindingList == null)
         {
            return bindingList.GetListName(null);
         }
         return GetDataMemberPath(detail.MasterBindingList) + "." + detail.DetailAttributeName;
      }

      /// <summary>
      /// Matches the master list's data set to an adapter by reference; null when none matches.
      /// </summary>
      private ElredorActivityDataAdapter GetDataAdapterForBindingList(ElredorMasterBindingList bindingList)
      {
         foreach (ElredorActivityDataAdapter adapter in adapters)
         {
            if (adapter.DataSet == bindingList.DataSet)
            {
               return adapter;
            }
         }
         return null;
      }

      /// <summary>
      /// Adds each member read from a binding list under the list's own path. Example: list path
      /// "ORDER.LINES" with member "PART_NO" adds root["LINES"]["PART_NO"].
      /// </summary>
      private void UpdateAllAccessedDataMembers(String[] dataMembersForBindingList, ElredorBindingListBase bindingList, Hashtable hTableDataMembers)
      {
         if (dataMembersForBindingList == null)
         {
            return;
         }

         // The list's full path becomes the prefix for each member.
         String parentMember = GetDataMemberPath(bindingList);
         // Assumes GetItemProperties returns an ElredorDataColumnCollection. The cast throws
         // otherwise.
         ElredorDataColumnCollection bindingColumns = (ElredorDataColumnCollection)bindingList.GetItemProperties(null);
         // The column lookup uses the member name as reported by the control.
         for (int i = 0; i < dataMembersForBindingList.Length; i++)
         {
            // This is to make sure that the adapter will include the target of the shortcut
            if (bindingColumns[dataMembersForBindingList[i]] is ElredorShortcutColumn)
            {
               EnsureAllDataMemberLevels(parentMember + "." + (bindingColumns[dataMembersForBindingList[i]] as ElredorShortcutColumn).Target.Replace('/','.'), hTableDataMembers);
            }
            else
            {
               EnsureAllDataMemberLevels(parentMember + "." + dataMembersForBindingList[i], hTableDataMembers);
            }
         }
      }

      /// <summary>
      /// Adds every level of a dotted path to the tree, creating missing child tables and reusing
      /// existing ones. Index 0 is skipped because the first segment is the record name, already
      /// the root. Example: "ORDER.LINES.PART" adds "LINES" under the root and "PART" under it; a
      /// path with a single segment adds nothing.
      /// </summary>
      private void EnsureAllDataMemberLevels(String accessedMember, Hashtable hashTable)
      {
         if (ElredorString.IsEmpty(accessedMember)) return;

         Hashtable hashtable = hashTable;
         Hashtable childHashtable;

         // Segments are split on '.', so shortcut targets must already have '/' replaced.
         String[] memberList = accessedMember.Split('.');

         // Duplicate paths reuse existing tables, so calling this twice with the same path is
         // harmless.
         for (int j = 1; j < memberList.Length; j++)
         {
            if (hashtable.Contains(memberList[j]))
            {
               childHashtable = (Hashtable)hashtable[memberList[j]];
            }
            else
            {
               childHashtable = new Hashtable();
               hashtable.Add(memberList[j], childHashtable);
            }
            hashtable = childHashtable;
         }
      }

      /// <summary>
      /// This is for those collections that does not use the very first dataset table, these collections can have same name
      /// (same dataobject) but dataset table names should always differ. Ex: EMPLOYEE_ADDRESS and EMPLOYEE_ADDRESS.PERSON_INFO.LIST
      /// </summary>
      /// <param name="member"></param>
      /// <param name="hashTable"></param>
      private void ExcludeDataMemberLevel(String member, Hashtable hashTable)
      {
         // Removes only the last segment of the path from its parent table. When a middle segment
         // is absent, the walk stays at the current level and tries the next segment there.
         Hashtable hashtable = hashTable;
         String[] memberList = member.Split('.');
         for (int j = 1; j < memberList.Length; j++)
         {
            // Descends one level per matching segment; the match at the last index is removed and
            // the walk ends.
            if (hashtable.Contains(memberList[j]))
            {
               if (j == memberList.Length - 1)
               {
                  hashtable.Remove(memberList[j]);
                  break;
               }
               else
               {
                  hashtable = (Hashtable)hashtable[memberList[j]];
               }
            }
         }
      }

      #region IElredorSearchable Members
      /// <summary>
      /// Occurs when the value of SearchEntity has changed.
      /// </summary>
      public event EventHandler SearchEntityChanged;

      /// <summary>
      /// The entity metadata of the form that shall be used for searching.
      /// </summary>
      [Browsable(false)]
      public virtual ElredorDataColumnCollection SearchEntity
      {
         get
         {
            return this.Meta;
         }
      }

      /// <summary>
      /// Indicates that the current form supports searching or not
      /// </summary>
      [Browsable(false)]
      public virtual bool IsSearchable
      {
         get { return true; }
      }

      /// <summary>
      /// Set in FeatureLoaded; the activation and deactivation overrides use it without a null
      /// check.
      /// </summary>
      protected IElredorSavedSearchManager SavedSearchManager
      {
         get
         {
            return this.savedSearchManager;
         }
      }

      /// <summary>
      /// Enforces Security to all commands
      /// specified in this feature
      /// </summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "FNDWIN-350")]
      public void ApplyUISecurity()
      {
         // The explorer of the calling thread supplies the security check; without one nothing
         // changes.
         IElredorExplorer thisThreadsExplorer = IElredorApplication.GetExplorerFromCurrentThread();
         foreach (ElredorCommand command in this.CommandManager.Commands)
         {
            // Only commands with a presentation object name are checked; of those created here,
            // SaveTemplate and SaveDraft carry one.
            if (!String.IsNullOrEmpty(command.POName) && thisThreadsExplorer != null)
            {
               if (!thisThreadsExplorer.Application.Security.IsPresObjectGranted(command.POName))
               {
                  command.Visible = false;
                  command.POGrantChecked = true;
               }
            }
         }

      }

      #endregion

      /// <summary>
      /// Tests the action parameter for the value "draft".
      /// </summary>
      private bool IsDraftUrl(ElredorUrlAddress url)
      {
         return url.GetParameter("action", string.Empty).Equals("draft");
      }

      /// <summary>
      /// Left empty: the template submenu commands, not this one, apply templates.
      /// </summary>
      private void commandNewFromTemplate_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {

      }
     
      /// <summary>
      /// Shown for document containers with metadata; enabled only when the page is writable.
      /// </summary>
      private void commandNewFromTemplate_Inquire(object sender, ElredorCommandInquireEventArgs e)
      {
         if (this.Meta != null && this is IElredorDocumentContainer)
         {
            this.commandNewFromTemplate.Visible = true;
            this.commandNewFromTemplate.Enabled = !ReadOnly;

            // The template submenus are rebuilt on every inquire, which is how they stay in step
            // with the stored templates.
            this.RefreshTemplatesForCurrentFeature();
         }
         else
         {
            this.commandNewFromTemplate.Visible = false;
            this.commandNewFromTemplate.Enabled = false;
         }
      }

      /// <summary>
      /// Finds the New menu item bound to this page's from-template command and rebuilds both its
      /// dropdown and the main menu's template list from the templates for this entity. Each
      /// template gets its own command carrying the template in Tag. The service's standard items
      /// are appended to both lists.
      /// </summary>
      private void RefreshTemplatesForCurrentFeature()
      {
         ElredorDataFeatureBaseCommands commands = this.DataFeatureBaseCommands;

         // Find tha NEW menu
         // Remove all template items 
         // Add all templates for this entity.
         foreach (ToolStripItem item in commands.NewButtonMenu.Items)
         {
            // Only toolstrip items whose command is this page's from-template command are rebuilt.
            if (item is ElredorToolStripMenuItem)
            {
               if ((item as ElredorToolStripMenuItem).Command == this.commandNewFromTemplate)
               {
                  // Found it, clear it
                  ElredorToolStripMenuItem newMenuItem = item as ElredorToolStripMenuItem;
                  // Templates are listed for this entity and this page's ToString value.
                  List<ElredorTemplate> templateList = this.templateManagerService.GetTemplates(this.Meta.Entity, ToString());
                  // Old items and their commands are disposed before the new ones are added.
                  ToolStripDisposeUtil.ClearAndDisposeItems(newMenuItem.DropDownItems);
                  ToolStripDisposeUtil.ClearAndDisposeItems(commands.MainMenuTemplatesMenuItems);

                  foreach (ElredorTemplate template in templateList)
                  {
                     // For the NewButtonMenu
                     ElredorToolStripMenuItem templateNewMenuItem = new ElredorToolStripMenuItem();

                     // Create specific command for this item
                     ElredorCommand templateCommand = new ElredorCommand();
                     // Ampersands are doubled so template names show literally instead of as
                     // mnemonic markers.
                     templateCommand.Caption = template.TemplateName.Replace("&","&&");
                     templateCommand.Tag = template;
                     // Every template command runs the same handler, which reads the template from
                     // Tag.
                     templateCommand.Execute += new ElredorCommandExecuteHandler(this.templateCommand_Execute);

                     // Associate the item with the new command
                     templateNewMenuItem.Command = templateCommand;

                     // Add to NewButtonMenu
                     newMenuItem.DropDownItems.Add(templateNewMenuItem);
                     
                     // Add to MainMenu.File.TemplatesMenu
                     commands.MainMenuTemplatesMenuItems.Add(templateNewMenuItem.CloneMenu());
                  }

                  // Add separator and "No Template" command for standard behavior
                  templateManagerService.AddStandardTemplateMenuItems(commands.MainMenuTemplatesMenuItems);
                  // The same standard items go at the end of the New dropdown as in the main menu
                  // list.
                  templateManagerService.AddStandardTemplateMenuItems(newMenuItem.DropDownItems);
               }
            }
         }
      }

      /// <summary>
      /// The template stored in the command's Tag is applied by its id.
      /// </summary>
      private void templateCommand_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         ElredorTemplate template = (ElredorTemplate)e.Command.Tag;
         this.templateManagerService.ApplyTemplate(template.TemplateId);
      }

      /// <summary>
      /// Opens the search dialog for SearchEntity and, when the dialog leaves a search, navigates
      /// to the results URL with the search serialized in the clientsearch parameter. Nothing
      /// happens when there is no search entity.
      /// </summary>
      private void commandSearch_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         ElredorClientSearch clientSearch = new ElredorClientSearch();

         if (this.SearchEntity != null)
         {

            // The source name combines page name and entity, for example "OrderPage.Order".
            string srcName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", Name, this.SearchEntity.Entity);

            // A standard search source is created from a fresh entity row and registered once,
            // then reused on later searches.
            IElredorSearchExploreSource standardSource = IElredorApplication.ElredorApplication.SearchExplore.FindSource(srcName);
            if (standardSource == null)
            {
               standardSource = IElredorApplication.ElredorApplication.SearchExplore.CreateStandardSearchExploreSource(this.SearchEntity.CreateRow());
               IElredorApplication.ElredorApplication.SearchExplore.RegisterSearchExploreSource(srcName, standardSource);
            }

            // The settings give the dialog callbacks for hit counting and for publishing the
            // condition, both built from the main adapter.
            ElredorSearchDialogSettings settings =
            new ElredorSearchDialogSettings(this.Explorer, standardSource, new CountHitsDelegate(this.CountHits), Name, String.Empty, ElredorSearchSource.MainDataSource, SearchSourceChanged, new PublishedConditionDelegate(this.GetPublishedCondition));

            this.Explorer.Application.SearchExplore.ShowSearchDialog(settings, ref clientSearch);

            // The dialog passes clientSearch by ref; a null value afterwards means nothing is
            // navigated.
            if (clientSearch != null)
            {
               ElredorUrlAddress url;
               // A result URL defined on the source wins; otherwise the active URL without its
               // ACTION parameter is used.
               if (!String.IsNullOrEmpty(standardSource.SearchResultFeatureUrl))
                  url = new ElredorUrlAddress(standardSource.SearchResultFeatureUrl);
               else
                  url = new ElredorUrlAddress(RemoveParameterFromUrl("ACTION=", this.Explorer.NavigationNotification.ActiveUrl.ToString()));

               // Context variables in the condition are replaced before serialization.
               clientSearch.Condition = IElredorApplication.ElredorApplication.ContextSubstitutionVariables.ReplaceCondition(clientSearch.Condition);

               // An external search parameter is dropped so it does not compete with the client
               // search.
               if (url.GetParameter("external_search", null) != null)
                     url.Parameters.Remove("external_search");

               // The whole search travels in the URL as Base64 text.
               url.SetParameter("clientsearch", clientSearch.SerializeBase64());

               NavigationService.Navigate(url, false, true);
            }
         }

      }
      /// <summary>
      /// Search needs metadata and a searchable page.
      /// </summary>
      private void commandSearch_Inquire(object sender, ElredorCommandInquireEventArgs e)
      {
         e.Handled = true;
         this.commandSearch.Enabled = (this.Meta != null) && this.IsSearchable;
      }

      /// <summary>
      /// Runs the saved search stored in the command Tag against the active URL, without ACTION,
      /// after replacing context variables.
      /// </summary>
      private void runSavedQueryCommand_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         // Commands without a SavedSearch tag do nothing.
         SavedSearch item = e.Command.Tag as SavedSearch;

         ElredorClientSearch clientSearch = null;

         if (item != null)
         {
            clientSearch = SavedSearchManager.LoadSavedSearch(item);

            if (clientSearch != null)
            {
               // Saved searches always target the current page, unlike commandSearch_Execute,
               // which may use a result URL from the source.
               ElredorUrlAddress url = new ElredorUrlAddress(RemoveParameterFromUrl("ACTION=", this.Explorer.NavigationNotification.ActiveUrl.ToString()));

               clientSearch.Condition = IElredorApplication.ElredorApplication.ContextSubstitutionVariables.ReplaceCondition(clientSearch.Condition);
               url.SetParameter("clientsearch", clientSearch.SerializeBase64());

               NavigationService.Navigate(url, false, true);
            }
         }
      }

      /// <summary>
      /// Enabled only when a previous search exists for this page's data source.
      /// </summary>
      private void runPreviousSearchCommand_Inquire(Object sender, ElredorCommandInquireEventArgs e)
      {
         ElredorCommand cmd = sender as ElredorCommand;
         if(cmd != null)
            cmd.Enabled = SavedSearchManager.HasPreviousSeach(DataSourceName, this.Explorer);
      }
      /// <summary>
      /// Loads the last search for DataSourceName and navigates the same way as a saved search.
      /// </summary>
      private void runPreviousSearchCommand_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         ElredorClientSearch clientSearch = SavedSearchManager.LoadPreviousSearch(DataSourceName, this.Explorer);

         if (clientSearch != null)
         {
            ElredorUrlAddress url = new ElredorUrlAddress(RemoveParameterFromUrl("ACTION=", this.Explorer.NavigationNotification.ActiveUrl.ToString()));

            clientSearch.Condition = IElredorApplication.ElredorApplication.ContextSubstitutionVariables.ReplaceCondition(clientSearch.Condition);

            url.SetParameter("clientsearch", clientSearch.SerializeBase64());

            this.Explorer.Navigation.Navigate(url, false, true);
         }
      }

      /// <summary>
      /// Cuts the first case-insensitive match of paramName up to, but not including, the next
      /// '&amp;', then drops one trailing '&amp;'. Example: "page?KEY1=5&amp;ACTION=new" becomes
      /// "page?KEY1=5&amp;" and then "page?KEY1=5".
      /// </summary>
      private string RemoveParameterFromUrl(string paramName, string url)
      {
         // Matches anywhere in the text, including inside the path part.
         int start = url.IndexOf(paramName, StringComparison.OrdinalIgnoreCase);

         if (start != -1)
         {
            // Without a later '&', the parameter runs to the end of the string.
            int end = url.IndexOf('&', start);
            if (end == -1)
            {
               url = url.Remove(start);
            }
            else
            {
               url = url.Remove(start, end - start);
            }
         }
         // Only a single trailing '&' is removed.
         url = url.LastIndexOf("&") == url.Length - 1 ? url.Remove(url.Length - 1) : url;
         return url;
      }

      /// <summary>
      /// Rebuilds the Find button menu in the shared holder: old handlers are detached, old items
      /// disposed, then the menu is filled with Find (F3), the previous search when one exists,
      /// saved searches, a separator, manage saved searches, another separator and Populate (F2).
      /// </summary>
      private void RefreshSavedSearchesForCurrentDataSource()
      {
         ElredorDataFeatureBaseCommands commands = this.DataFeatureBaseCommands;

         //Remove any existing saved queries from the Find menu
         foreach (ToolStripItem item in commands.QueryButtonMenu.Items)
         {
            // Handlers are detached first because the items and their commands are about to be
            // disposed.
            ElredorToolStripMenuItem toolStripMenuItem;
            if (item is ElredorToolStripMenuItem)
            {
               toolStripMenuItem = item as ElredorToolStripMenuItem;
               if (toolStripMenuItem.Command != null)
               {
                  // The previous search item is recognised by its caption.
                  if (toolStripMenuItem.Command.Caption == Properties.Resources.PreviousQuery)
                  {
                     toolStripMenuItem.Command.Execute -= new ElredorCommandExecuteHandler(this.runPreviousSearchCommand_Execute);
                     toolStripMenuItem.Command.Inquire -= new ElredorCommandInquireHandler(this.runPreviousSearchCommand_Inquire);
                  }
                  else if (toolStripMenuItem.Tag is SavedSearch)
                  {
                     toolStripMenuItem.Command.Execute -= new ElredorCommandExecuteHandler(this.runSavedQueryCommand_Execute);
                  }
               }
            }
         }

         // Clear the menu items and add new menu items including all saved queries
         ElredorCommand populateCommand = commands.PopulateCommand;
         ElredorCommand commandFind = commands.SearchCommand;
         // Disposes all existing items, including the commands built for earlier saved searches.
         ToolStripDisposeUtil.ClearAndDisposeItems(commands.QueryButtonMenu.Items);
         ElredorToolStripMenuItem findMenuItem = new ElredorToolStripMenuItem();
         findMenuItem.Command = commandFind;
         findMenuItem.ShortcutKeys = Keys.F3;
         findMenuItem.ShowShortcutKeys = true;
         commands.QueryButtonMenu.Items.Add(findMenuItem);

         // Searches saved for this data source come first, then those saved for the entity.
         List<SavedSearch> savedSearches = this.SavedSearchManager.ListSavedSearchesForDataSource(DataSourceName, this.Explorer);
         if (this.Meta != null)
            savedSearches.AddRange(this.SavedSearchManager.ListSavedSearchesForEntity(this.Meta.Entity, this.Explorer));

         // The previous search item is added only when one exists; its Inquire handler re-checks
         // this later.
         if (SavedSearchManager.HasPreviousSeach(DataSourceName, this.Explorer))
         {
            ElredorToolStripMenuItem previousQueryMenuItem = new ElredorToolStripMenuItem();
            ElredorCommand runPreviousSearchCommand = new ElredorCommand();
            runPreviousSearchCommand.Caption = Properties.Resources.PreviousQuery;
            runPreviousSearchCommand.Execute += new ElredorCommandExecuteHandler(this.runPreviousSearchCommand_Execute);
            runPreviousSearchCommand.Inquire += new ElredorCommandInquireHandler(this.runPreviousSearchCommand_Inquire);
            previousQueryMenuItem.Command = runPreviousSearchCommand;
            commands.QueryButtonMenu.Items.Add(previousQueryMenuItem);
         }

         // Each saved search gets its own command, with the search in Tag for
         // runSavedQueryCommand_Execute.
         foreach (SavedSearch savedSearch in savedSearches)
         {
            ElredorToolStripMenuItem queryMenuItem = new ElredorToolStripMenuItem();
            ElredorCommand runSavedQueryCommand = new ElredorCommand();

            runSavedQueryCommand.Caption = savedSearch.ToString();
            runSavedQueryCommand.Tag = savedSearch;
            runSavedQueryCommand.Execute += new ElredorCommandExecuteHandler(this.runSavedQueryCommand_Execute);

            queryMenuItem.Command = runSavedQueryCommand;
            commands.QueryButtonMenu.Items.Add(queryMenuItem);
         }


         // The Find item is already in the menu, so this separator is always added.
         if(commands.QueryButtonMenu.Items.Count > 0)
            commands.QueryButtonMenu.Items.Add(new ElredorToolStripSeparator());

         ElredorToolStripMenuItem manageSavedQueriesMenuItem = new ElredorToolStripMenuItem();
         manageSavedQueriesMenuItem.Command = commandManageSavedSearches;
         commands.QueryButtonMenu.Items.Add(manageSavedQueriesMenuItem);

         ElredorToolStripMenuItem populateMenuItem = new ElredorToolStripMenuItem();
         populateMenuItem.Command = populateCommand;
         populateMenuItem.ShortcutKeys = Keys.F2;
         populateMenuItem.ShowShortcutKeys = true;

         commands.QueryButtonMenu.Items.Add(new ElredorToolStripSeparator());
         commands.QueryButtonMenu.Items.Add(populateMenuItem);
         // Writes back the Populate command read before the rebuild.
         commands.PopulateCommand = populateCommand;
      }


      /// <summary>
      /// Executes the search. The return value could be either the row count or some specific key count.
      /// </summary>
      /// <param name="clientSearch">The search parameters</param>
      /// <returns>The number of hits for the search</returns>
      protected int CountHits(ElredorClientSearch clientSearch)
      {
         // Counts the hits of a search with a single server call that fetches only the first
         // primary key column and returns its count. Without a main adapter and data set it
         // throws.
         if (this.MainDataAdapter != null && this.MainDataAdapter.DataSet != null)
         {

            // A new row of the first table serves as the condition carrier.
            ElredorDataRow condition = this.MainDataAdapter.DataSet.Tables[0].NewRow();
            int keyIndex = 0;
            ElredorCondition substitutedCondition = null;
            
            if (clientSearch.Condition != null)
            {
               // A clone is substituted so context variable replacement does not alter the
               // caller's search.
               substitutedCondition = IElredorApplication.ElredorApplication.ContextSubstitutionVariables.ReplaceCondition((ElredorCondition)clientSearch.Condition.Clone());
            }

            condition.SetCondition(substitutedCondition);

            // Options passed to PreProcessSearch and used while building the condition.
            ElredorQueryOptions opt = new ElredorQueryOptions(1, 0);
             
            this.PreProcessSearch(condition, opt);

            // Everything is excluded so only the key column requested below comes back.
            condition.ExcludeQueryResult();

            // With no primary key, index 0, the first attribute, is counted instead.
            if (this.MainDataAdapter.DataSet.Tables[0].Columns.PrimaryKey != null && this.MainDataAdapter.DataSet.Tables[0].Columns.PrimaryKey.Count > 0)
            {
               keyIndex = this.MainDataAdapter.DataSet.Tables[0].Columns.AttributeIndex(this.MainDataAdapter.DataSet.Tables[0].Columns.PrimaryKey[0].Name);
            }
            
            // Example: primary key ORDER_NO at attribute index 3 means only index 3 is included
            // and its Count is returned.
            condition[keyIndex].IncludeQueryResult(ElredorAttributeStatus.QueryInclude);
            
            this.MainDataAdapter.Get(condition);

            // Count of the included attribute after the Get.
            return condition[keyIndex].Count;
         }
         else
         {
            // Oops! the data adapter wasn't set in the implemented class
            throw new ElredorApplicationException(Properties.Resources.MainDataAdapterNotSet);
         }
      }

      /// <summary>
      /// Builds the description of the current search published to the search dialog: the formatted
      /// condition row, the source action and the column to count. Unlike CountHits, the condition
      /// is not run through context substitution here.
      /// </summary>
      protected PublishedConditionInfo GetPublishedCondition(ElredorClientSearch clientSearch)
      {
         if (this.MainDataAdapter != null && this.MainDataAdapter.DataSet != null)
         {

            // Create the condition object
            ElredorDataRow condition = this.MainDataAdapter.DataSet.Tables[0].NewRow();
            int keyIndex = 0;

            // The caller's condition object is attached directly.
            condition.SetCondition(clientSearch.Condition);

            ElredorQueryOptions opt = new ElredorQueryOptions(1, 0);
                        
            // Let the subclass manipulate the conditions
            this.PreProcessSearch(condition, opt);
            
            // Exclude the search result
            condition.ExcludeQueryResult();

            if (this.MainDataAdapter.DataSet.Tables[0].Columns.PrimaryKey != null && this.MainDataAdapter.DataSet.Tables[0].Columns.PrimaryKey.Count > 0)
            {
               keyIndex = this.MainDataAdapter.DataSet.Tables[0].Columns.AttributeIndex(this.MainDataAdapter.DataSet.Tables[0].Columns.PrimaryKey[0].Name);
            }

            // Get the source action
            string source = this.MainDataAdapter.SelectCommand ?? this.MainDataAdapter.PopulateCommand;
            // A leading "I" followed by an uppercase letter is stripped. Example: "IOrderInfo"
            // becomes "OrderInfo" while "Invoice" stays, since 'n' is lowercase.
            if (source.StartsWith("I") && source[1] >= 'A' && source[1] <= 'Z')
               source = source.Substring(1);

            // Build the PublishedConditionInfo object
            PublishedConditionInfo publishedCondtitionInfo = new PublishedConditionInfo() 
            { 
               PublishedCondition = ElredorDataRow.FormatConditionRow(condition), 
               Source = source, 
               PublishedConditionType = PublishedConditionType.Feature,
               CountColumn = keyIndex
            };

            // Published as a feature condition counted on the key column found above.
            return publishedCondtitionInfo;
         }
         else
         {
            // Oops! the data adapter wasn't set in the implemented class
            throw new ElredorApplicationException(Properties.Resources.MainDataAdapterNotSet);
         }

      }

      /// <summary>
      /// Opens the saved search manager, scoped to the active feature's entity and this page's data
      /// source when metadata exists.
      /// </summary>
      private void commandManageSavedSearches_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         IElredorDataFeature dataFeature = this.Explorer.NavigationNotification.ActiveFeature as IElredorDataFeature;
         string url = SAVED_SEARCH_MANAGER_URL;

         // Without metadata the manager opens without parameters.
         if (dataFeature != null && dataFeature.Meta != null)
         {
            url += "?entity=" + dataFeature.Meta.Entity
                    + "&datasource=" + DataSourceName;
         }

         // Navigates with the default flags, unlike the search navigations above.
         NavigationService.Navigate(url);
      }
   }
}
