/*
 * Turns a data feature into a list page over a collection of records. The constructor adds a "show
 * details" command with a context-menu item and separator, applies themed padding, and takes over
 * the duplicate command so it stays disabled. FeaturePopulate reads the navigation URL (an action,
 * a serialized or compressed client search, or an external search), builds a condition row and
 * runs PreProcessSearch, DoSearch and AfterSearch in that order. The current record comes from
 * MainBindingList through its CurrencyManager. Changes to it reach the Explorer's data
 * notifications only between ActivationComplete and the next FeatureActivated. Quick-print support
 * finds ElredorDataGrid controls by type name, tracks the focused grid that has rows as the output
 * channel, and reports its availability through OutputChannelsStateChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;

using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider;

namespace Weltador.Elredor.Feature
{
   public partial class ElredorDocumentCollectionFeatureBase : ElredorDataFeatureBase, IElredorDocumentCollectionContainer, IElredorDocumentCollectionContainer2, IElredorRecordKeyListProvider, IElredorAttachmentDocument, IElredorAttachmentDocument3
   {
      private const string profileSectionSelections = "Selections";
      /// <summary>
      /// Parameter names and values read from the navigation URL by FeaturePopulate. When "action"
      /// is absent it is treated as "query".
      /// </summary>
      private const string urlParameterAction = "action";
      private const string urlParameterValueQuery = "query";
      private const string urlParameterValueGet = "get";
      /// <summary>
      /// Carries a ClientSearch serialized as base64. The gzip variant below carries the same data
      /// compressed before base64 encoding.
      /// </summary>
      private const string urlParameterClientSearch = "clientsearch";
      private const string urlParameterValueDuplicate = "duplicate";
      private const string urlParameterValueQueryDialog = "querydialog";
      private const string urlParameterValueEmpty = "empty";
      private const string urlParameterValuePopulate = "populate";
      private const string urlParameterExternalSearch = "external_search";
      private const string urlParameterClientSearchGzip = "clientsearchgzip";

      ElredorCommand commandShowDetails;
      ElredorToolStripMenuItem menuItemShowDetails;
      System.ComponentModel.IContainer components;
      ElredorToolStripSeparator menuItemSeparator1;
      /// <summary>
      /// Source of row selection. Assigning it through MainBindingList also replaces
      /// mainCurrencyManager, so both fields are set together.
      /// </summary>
      ElredorMasterBindingList mainBindingList;
      /// <summary>
      /// Gives the current row for Document. Its CurrentChanged event drives the record-changed
      /// notifications.
      /// </summary>
      private CurrencyManager mainCurrencyManager;
      /// <summary>
      /// Gates those notifications. FeatureActivated clears it and ActivationComplete sets it, so
      /// position changes made while the page is activating are not reported.
      /// </summary>
      private bool activationIsComplete;

      public ElredorDocumentCollectionFeatureBase()
      {
         InitializeComponent();

         // Padding is applied at construction, so it follows the theme and right-to-left setting
         // in effect at that moment.
         ApplyTablePadding(this);

         // Sets the relative order of the show-details item and its separator among the other
         // context-menu components.
         menuItemShowDetails.RelativeIndex = 500;
         menuItemSeparator1.RelativeIndex = 600;

         // Both handlers mark the event handled. Inquire always leaves the duplicate command
         // disabled, and Execute does nothing further.
         CommandDuplicate.Execute += new ElredorCommandExecuteHandler(CommandDuplicate_Execute);
         CommandDuplicate.Inquire += new ElredorCommandInquireHandler(CommandDuplicate_Inquire);

      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // A new delegate instance still removes the handler, because delegates compare equal
            // by target and method.
            CommandDuplicate.Execute -= new ElredorCommandExecuteHandler(CommandDuplicate_Execute);
            CommandDuplicate.Inquire -= new ElredorCommandInquireHandler(CommandDuplicate_Inquire);
            // The container owns the show-details command, its menu item and the separator, so
            // disposing it releases all three.
            if (components != null) components.Dispose();
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// The command is registered with the CommandManager and the two menu components are added to
      /// it. Resources then supply texts, and the menu item is bound to the command in the feature
      /// section of the standard context menu.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         var resources = new System.ComponentModel.ComponentResourceManager(typeof(ElredorDocumentCollectionFeatureBase));
         this.commandShowDetails = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.menuItemShowDetails = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.menuItemSeparator1 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);

         ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
         this.SuspendLayout();

         this.CommandManager.Commands.Add(commandShowDetails);

         this.CommandManager.Components.Add(this.menuItemShowDetails);
         this.CommandManager.Components.Add(this.menuItemSeparator1);

         // 
         // commandShowDetails
         // 
         resources.ApplyResources(this.commandShowDetails, "commandShowDetails");
         this.commandShowDetails.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandShowDetails_Execute);
         this.commandShowDetails.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandShowDetails_Inquire);

         // 
         // menuItemShowDetails
         // 
         this.menuItemShowDetails.Command = this.commandShowDetails;
         this.menuItemShowDetails.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
         this.menuItemShowDetails.PreDefinedLocationId = "standardContextMenu";
         resources.ApplyResources(this.menuItemShowDetails, "menuItemShowDetails");
         // 
         // menuItemSeparator1
         // 
         this.menuItemSeparator1.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.FeatureSection;
         this.menuItemSeparator1.PreDefinedLocationId = "standardContextMenu";
         resources.ApplyResources(this.menuItemSeparator1, "menuItemSeparator1");
         // 
         // ElredorDocumentCollectionFeatureBase
         // 
         this.Name = "ElredorDocumentCollectionFeatureBase";
         ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
         this.ResumeLayout(false);
      }


      #region Styles

      /// <summary>
      /// DefaultValue(true) is only designer metadata. The actual value always comes from the
      /// backing field.
      /// </summary>
      [DefaultValue(true)]
      [Description("Indicates whether the verification of number of rows that is initially fetched from server before the user is asked to contine is enabled or not.")]
      [Category("Behavior")]
      public bool InitialQueryChunkSizeVerificationEnabled
      {
         get
         {
            return initialQueryChunkSizeVerificationEnabled;
         }
         set
         {
            initialQueryChunkSizeVerificationEnabled = value;
         }
      }

      #endregion

      [DefaultValue(null)]
      public ElredorMasterBindingList MainBindingList
      {
         get
         {
            return this.mainBindingList;
         }
         set
         {
             // The new list is stored first. The handler is then detached from the old manager and
             // the manager for the new list is looked up.
             this.mainBindingList = value;
             // Unhooking before rehooking keeps exactly one CurrentChanged subscription. This
             // holds even when the same list is assigned again, since BindingContext returns the
             // same manager for it.
             if (mainCurrencyManager != null)
             {
                 this.mainCurrencyManager.CurrentChanged -= new EventHandler(mainCurrencyManager_CurrentChanged);
             }
             if (mainBindingList != null)
             {
                 // BindingContext hands back one shared manager per list. The cast assumes a list
                 // binding, which yields a CurrencyManager.
                 this.mainCurrencyManager = ((CurrencyManager)BindingContext[mainBindingList]);
                 this.mainCurrencyManager.CurrentChanged += new EventHandler(mainCurrencyManager_CurrentChanged);
             }
             else
             {
                 // With no list, Document returns null and no current-record notifications are
                 // raised.
                 this.mainCurrencyManager = null;
             }

         }
      }
      private void mainCurrencyManager_CurrentChanged(object sender, EventArgs e)
      {
         if (activationIsComplete)
         {
            if (Explorer != null)
            {
               // Raises both the main-record and the general record notification for the row that
               // is now current.
               Explorer.DataNotification.OnMainDataRecordChanged(new ElredorDataRecordNotificationEventArgs(Document));
               Explorer.DataNotification.OnDataRecordChanged(new ElredorDataRecordNotificationEventArgs(Document));
            }
            if (Document != null)
            {
               // Removing before adding keeps a single RowStateChanged subscription when the same
               // row becomes current more than once.
               Document.RowStateChanged -= new ElredorRowStateChangedEventHandler(Document_RowStateChanged);
               Document.RowStateChanged += new ElredorRowStateChangedEventHandler(Document_RowStateChanged);
            }
         }
      }

      /// <summary>
      /// After a save, listeners are told again about the current Document, so they see its saved
      /// state.
      /// </summary>
      protected override void HandleResultAfterSave()
      {
         base.HandleResultAfterSave();
         if (Explorer != null)
         {
             Explorer.DataNotification.OnMainDataRecordChanged(new ElredorDataRecordNotificationEventArgs(Document));
             Explorer.DataNotification.OnDataRecordChanged(new ElredorDataRecordNotificationEventArgs(Document));
         }
      }

      public override void ActivationComplete()
      {
         if (Explorer != null)
         {
             // The extra true argument is passed only here, for the first notification after
             // activation. The flag is set afterwards, so later position changes are reported
             // through mainCurrencyManager_CurrentChanged.
             Explorer.DataNotification.OnMainDataRecordChanged(new ElredorDataRecordNotificationEventArgs(Document, true));
             Explorer.DataNotification.OnDataRecordChanged(new ElredorDataRecordNotificationEventArgs(Document, true));
         }
         activationIsComplete = true;
      }

      private void Document_RowStateChanged(object sender, ElredorRowStateChangedEventArgs e)
      {
         if (Explorer != null)
         {
             // The sender is converted with "as", so the event args carry null when the sender is
             // not an ElredorDataRow.
             Explorer.DataNotification.OnMainDataRecordStateChanged(new ElredorDataRecordNotificationEventArgs(sender as ElredorDataRow, e));
             Explorer.DataNotification.OnDataRecordStateChanged(new ElredorDataRecordNotificationEventArgs(sender as ElredorDataRow, e));
         }
      }

      public ElredorCommand CommandShowDetails
      {
         get
         {
            return commandShowDetails;
         }
      }

      #region Framework Integration Stuff --- NO Releasenotes for these please

      protected override void DoSearch(ElredorDataRow row, ElredorQueryOptions options)
      {
         // When the query asks for explicit ordering, any client-side sort on the list is removed
         // first, so that sort does not override the ordering the query returns.
         if (options.OrderByFields != null && options.OrderByFields.Length > 0)
            if (MainBindingList != null)
               MainBindingList.RemoveSort();
         base.DoSearch(row, options);
      }

      /// <summary>
      /// Builds one condition per key row taken from the URL. Each condition is an AND of equality
      /// tests on every primary-key column. For example, keys A=1,B=2 and A=3,B=4 give "A=1 AND
      /// B=2" and "A=3 AND B=4", and each is added to the row with category And. Returns null when
      /// the URL yields no rows, and the caller then runs no search.
      /// </summary>
      private ElredorDataRow CreateConditionFromNavigateUrl(ElredorUrlAddress url, ElredorDataColumnCollection meta)
      {
         ElredorDataRow row = null;

         ElredorDataRow[] rows = GetRowsFromNavigateUrl(url, meta);
         if (rows.Length > 0)
         {
            row = meta.CreateRow();
            for (int i = 0; i < rows.Length; i++)
            {
               ElredorCondition con = null;
               foreach (ElredorDataColumn primaryKeyColumn in rows[i].Columns.PrimaryKey)
               {
            ElredorSimpleCondition nextcondition = new ElredorSimpleCondition(primaryKeyColumn, ElredorConditionOperatorType.Equal, primaryKeyColumn.GetValue(rows[i]));
                  if (con == null)
                     con = nextcondition;
                  else
                     con = con.And(nextcondition);
               }
               row.AddCondition(con, ElredorConditionCategoryType.And);
            }
         }
         return row;
      }

      public override void FeatureActivated()
      {
         // The flag is cleared before the base activation runs, so CurrentChanged events raised
         // during activation are ignored until ActivationComplete.
         activationIsComplete = false;
         base.FeatureActivated();
      }

      public override void FeaturePopulate()
      {
         ElredorClientSearch search = null;
         ElredorQueryOptions options = null;

         // The URL-driven path needs a main adapter with at least one table. Otherwise the base
         // population runs instead.
         if (MainDataAdapter != null && MainDataAdapter.DataSet != null && MainDataAdapter.DataSet.Tables.Count > 0)
         {
            ElredorUrlAddress url = this.ActivityContext.UrlAddress;

            string action = url.GetParameter(urlParameterAction, urlParameterValueQuery);
            string clientSearch = url.GetParameter(urlParameterClientSearch, null);
            string clientSearchGzip = url.GetParameter(urlParameterClientSearchGzip, null);
            string externalSearch = url.GetParameter(urlParameterExternalSearch, null);

            ElredorDataRow condition = null;

            // Only one search source is used. The precedence is clientsearch, then
            // clientsearchgzip, then external_search.
            if (!string.IsNullOrEmpty(clientSearch))
            {
               search = ElredorClientSearch.DeserializeBase64(clientSearch);
            }
            else if (!string.IsNullOrEmpty(clientSearchGzip))
            {
               // The compressed form is decoded from base64, decompressed and re-encoded as
               // base64, so the same DeserializeBase64 call can read it.
               search = ElredorClientSearch.DeserializeBase64(Convert.ToBase64String(ElredorCompressionUtil.Decompress(Convert.FromBase64String(clientSearchGzip))));
            }
            else if (!string.IsNullOrEmpty(externalSearch))
            {
               search = ElredorClientSearch.FromExternalSearch(externalSearch);
               // Context substitution variables in the external condition are replaced before the
               // condition is used.
               search.Condition = Weltador.Elredor.Explorer.Interfaces.IElredorApplication.ElredorApplication.ContextSubstitutionVariables.ReplaceCondition(search.Condition);
            }

            // A search taken from the URL is applied directly, except with action "querydialog".
            // In that case it is passed by ref into the dialog below as the starting search.
            if (search != null && action != urlParameterValueQueryDialog)
            {
               condition = MainDataAdapter.DataSet.Tables[0].NewRow();

               condition.SetCondition(search.Condition);
            }
            else
            {
               switch (action)
               {
                  case urlParameterValueQuery:
                     {
                        // Without a "condition" parameter, this runs a query on an empty condition
                        // row. A loaded condition must have the same column type as the main
                        // table, otherwise an ElredorSystemException is thrown.
                        string conditionUrl = url.GetParameter("condition", null);
            condition = MainDataAdapter.DataSet.Tables[0].NewRow();
                        if (conditionUrl != null)
                        {
                           ElredorDataRow.LoadConditionRow(conditionUrl, condition);

                           if (condition.Columns.Type != MainDataAdapter.DataSet.Tables[0].Columns.Type)
                              throw new ElredorSystemException("Provided condition of type " + condition.Columns.Type + " does not match main data adapter of type " + MainDataAdapter.DataSet.Tables[0].Columns.Type);
                        }
                        break;
                     }
                  case urlParameterValueGet:
                     {
                        // May return null when the URL carries no key rows, and then no search
                        // runs.
                        condition = CreateConditionFromNavigateUrl(url, MainDataAdapter.DataSet.Tables[0].Columns);
                        break;
                     }
                  case urlParameterValueQueryDialog:
                     {
                        // With no Meta, or when the dialog leaves search null, condition stays
                        // null and nothing is queried.
                        if (Meta != null)
                        {
                           // One search source is kept per feature Name. It is created and
                           // registered on first use and reused afterwards.
                           IElredorSearchExploreSource source = IElredorApplication.ElredorApplication.SearchExplore.FindSource(this.Name);
                           if (source == null)
                           {
                              source = IElredorApplication.ElredorApplication.SearchExplore.CreateStandardSearchExploreSource(Meta.CreateRow());
                              IElredorApplication.ElredorApplication.SearchExplore.RegisterSearchExploreSource(this.Name, source);
                           }
                           ElredorSearchDialogSettings settings =
                              new ElredorSearchDialogSettings(
                                 Explorer,
                                 source,
                                 new CountHitsDelegate(CountHits),
                                 this.Name,
                                 string.Empty,
                                 ElredorSearchSource.MainDataSource,
                                 SearchSourceChanged,
                                 new PublishedConditionDelegate(GetPublishedCondition));
                           Explorer.Application.SearchExplore.ShowSearchDialog(settings, ref search);
                           if (search != null)
                           {
                              search.Condition = Weltador.Elredor.Explorer.Interfaces.IElredorApplication.ElredorApplication.ContextSubstitutionVariables.ReplaceCondition(search.Condition);
               condition = MainDataAdapter.DataSet.Tables[0].NewRow();
                              condition.SetCondition(search.Condition);
                              // The URL is rewritten from "querydialog" to a clientsearch
                              // parameter holding the chosen search. Returning to this URL then
                              // reruns that search without opening the dialog.
                              url.Parameters.Remove(urlParameterAction);
                              url.SetParameter(urlParameterClientSearch, search.SerializeBase64());

                              this.Explorer.Navigation.UpdateCurrentUrl(url.ToString());
                           }
                        }
                        break;
                     }
                  case urlParameterValueEmpty:
                     {
                        // Clears the loaded rows. Condition stays null, so no query runs
                        // afterwards.
                        MainDataAdapter.DataSet.Tables[0].Rows.Clear();
                        break;
                     }
                  case urlParameterValuePopulate:
                     {
                        // A fresh condition row with no criteria, so the query is not filtered.
                        condition = MainDataAdapter.DataSet.Tables[0].NewRow();
                        break;
                     }
                  default:
                     {
                        // Any other action value is rejected with NotSupportedException.
                        throw new NotSupportedException("Navigate action '" + action + "' not supported!");
                     }
               }
            }
            if (condition != null)   // Else operate without condition, but do not override a client search, which initializes the condition!
            {
               // Under a deferred populate strategy, the used attributes are first added to the
               // condition.
               if (DeferredPopulateStrategy != ElredorDeferredPopulateStrategy.None)
               {
                  IncludeUsedAttributes(MainDataAdapter, condition);
               }

               //Set the optional sorting in the query
               if (search != null && search.SortColumns != null)
               {
                  List<ElredorAttribute> sortColumns = new List<ElredorAttribute>();

                  foreach (var column in search.SortColumns)
                  {
                     // Each sort column is wrapped in a Text-typed column only to obtain an
                     // attribute. The descending flag is applied per column, and the order of
                     // SortColumns is kept.
                     var sortingColumn = new ElredorDataColumn(column.ColumnName, ElredorAttributeType.Text);
                     var attribute = sortingColumn.NewAttribute(null);

                     if (column.Descending)
                     {
                        attribute = attribute.Descending();
                     }

                     sortColumns.Add(attribute);
                  }

                  options = new ElredorQueryOptions(0, 0, sortColumns.ToArray());
               }

               if (options == null)
                  options = ElredorQueryOptions.DefaultOptions;

               this.PreProcessSearch(condition, options);

               this.DoSearch(condition, options);

               this.AfterSearch(condition, options);
            }
         }
         else
         {
            base.FeaturePopulate();
         }
      }
      public override ElredorPageViewType ActiveViewMode
      {
         get
         {
            // Always reports the list view.
            return ElredorPageViewType.List;
         }
      }

      private void commandShowDetails_Inquire(object sender, ElredorCommandInquireEventArgs e)
      {
         // Enabled only when at least one row is selected and a Browse address exists for a
         // single-document feature of this entity.
         bool enabled = false;

         ElredorDataRowCollection docs = SelectedDocuments;

         if (docs != null && docs.Count > 0)
         {
            ElredorUrlAddressCollection addresses = NavigationService.GetAddresses(ElredorExplorerNavigationService.NavigationActivityType.Browse, typeof(ElredorSingleDocumentFeatureBase), Meta.Entity);
            if (addresses.Count > 0)
               enabled = true;
         }

         commandShowDetails.Enabled = enabled;
      }

      private void commandShowDetails_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         ShowDetailsForSelectedDocuments();
      }

      private void CommandDuplicate_Execute(object sender, ElredorCommandExecuteEventArgs e)
      {
         e.Handled = true;
      }

      private void CommandDuplicate_Inquire(object sender, ElredorCommandInquireEventArgs e)
      {
         e.Handled = true;

         bool enabled = false;
         CommandDuplicate.Enabled = enabled && !this.ReadOnly;
      }

      /// <summary>
      /// Navigates to the first Browse address for the single-document feature. Its existing
      /// parameters are cleared and replaced by the selected rows' navigation parameters. Throws
      /// InvalidOperationException when no such address exists.
      /// </summary>
      protected void ShowDetailsForSelectedDocuments()
      {
         ElredorDataRowCollection docs = SelectedDocuments;

         int docsCount = docs.Count;

         ElredorUrlAddressCollection addresses = NavigationService.GetAddresses(ElredorExplorerNavigationService.NavigationActivityType.Browse, typeof(ElredorSingleDocumentFeatureBase), Meta.Entity);

         if (addresses.Count > 0)
         {
            ElredorUrlAddress address = addresses[0];
            address.Parameters.Clear();
            ElredorDataFeatureBase.SetNavigateUrl(address, docs);
            NavigationService.Navigate(address, false, true);
         }
         else
            throw new InvalidOperationException("No URL to navigate to.");
      }

      /// <summary>
      /// Top and bottom use the grid padding. Left and right come from the feature padding and are
      /// swapped for right-to-left layouts. For example, PaddingLeft 10 and PaddingRight 4 give
      /// Padding(10, g, 4, g), or Padding(4, g, 10, g) in right-to-left.
      /// </summary>
      public static void ApplyTablePadding(ContainerControl container)
      {
         int gridPadding = ElredorThemedStyles.DataGrid.GridPadding;

         if (ElredorRightToLeftUtilities.IsRightToLeft)
         {
            container.Padding = new Padding(ElredorThemedStyles.Feature.PaddingRight, gridPadding, ElredorThemedStyles.Feature.PaddingLeft, gridPadding);
         }
         else
         {
            container.Padding = new Padding(ElredorThemedStyles.Feature.PaddingLeft, gridPadding, ElredorThemedStyles.Feature.PaddingRight, gridPadding);
         }
      }
     
      #endregion

      #region IElredorDocumentCollectionContainer Members

      [Browsable(false)]
      public virtual ElredorDataRowCollection Documents
      {
         // Rows of the first table of the DataSet, or null when there is no DataSet or it has no
         // tables.
         get
         {
            if (DataSet != null && DataSet.Tables.Count > 0)
            {
               return DataSet.Tables[0].Rows;
            }
            return null;
         }
      }

      [Browsable(false)]
      public virtual ElredorDataRowCollection SelectedDocuments
      {
         // Never null. Returns a new collection that is empty when the list is missing or empty,
         // otherwise filled in the order of SelectedIndices.
         get
         {
            ElredorDataRowCollection selected = new ElredorDataTable().Rows;
            if (mainBindingList != null && mainBindingList.Count > 0)
            {
               for (int i = 0; i < mainBindingList.SelectedIndices.Count; i++)
               {
                  selected.Add((ElredorDataRow)mainBindingList[mainBindingList.SelectedIndices[i]]);
               }
            }
            return selected;
         }
      }

      [Browsable(false)]
      public virtual ElredorDataRow FirstSelectedDocument
      {
         get
         {
            // The index is checked against Count because a selected index can point past the end
            // of the list. A non-row item gives null.
            if ((mainBindingList != null) && (mainBindingList.SelectedIndices.Count > 0))
            {
                int index = mainBindingList.SelectedIndices[0];
                if (index < mainBindingList.Count)
                {
                    return mainBindingList[index] as ElredorDataRow;
                }
            }
            return null;
         }
      }

      #endregion

      #region IElredorDocumentCollectionContainer2 Members


      public ElredorDataRow Document
      {
          get
          {
            // Null when there is no manager, the list is empty, or no position is set (Position is
            // -1).
            if (mainCurrencyManager != null && mainCurrencyManager.Count > 0 && mainCurrencyManager.Position > -1)
            {
               return (ElredorDataRow)mainCurrencyManager.Current;
            }
            return null;
         }
      }

      #endregion

      #region IElredorObjectConnectionDataProvider2 Members

      /// <summary>
      /// True only for a current row that is Unchanged or Added. Modified, deleted or detached
      /// rows, and no current row, give false.
      /// </summary>
      public bool CurrentStateAllowsObjCon()
      {
         if ((Document != null) && ((Document.RowState == ElredorDataRowState.Unchanged) || (Document.RowState == ElredorDataRowState.Added)))
         {
            return true;
         }
         return false;
      }

      #endregion

      #region IElredorCustomQuickPrint Members


      public event OutputChannelStateChangedHandler OutputChannelsStateChanged;
      /// <summary>
      /// The grid whose rows are returned by CurrentOutputChannel. It is set by
      /// InitializeOutputChannels, the Enter handler and GotFocus, each time only to a grid that
      /// has rows.
      /// </summary>
      private Control currentOutputControl;

      /// <summary>
      /// This method is used by the intermediary class to assign an event handler for handling the OutputChannelStateChangedEvents.
      /// </summary>
      public void InitializeOutputChannels()
      {
         // Listeners are told first that no output is available. The state is then raised to true
         // only if a suitable grid is found.
         ArrayList arrayLst = new ArrayList();
         if (OutputChannelsStateChanged != null)
         {
            OutputChannelsStateChanged(this, new OutputChannelStateChangedEventArgs(false));
         }
         //Extracting the grid which need to be called for output.
         ExtractTableWindows(arrayLst, Controls);

         this.Enter += new EventHandler(ElredorDocumentCollectionFeatureBase_Enter);
         foreach (Control objCon in arrayLst)
         {
            // A grid that holds focus and has rows becomes the output channel, and availability is
            // raised.
            if (objCon.ContainsFocus && CheckOutputDataExistance(objCon))
            {
               currentOutputControl = objCon;
               if (OutputChannelsStateChanged != null)
               {
                  OutputChannelsStateChanged(this, new OutputChannelStateChangedEventArgs(true));
               }
            }
            // Remove-then-add keeps a single focus subscription per grid when this method runs
            // more than once.
            objCon.GotFocus -= new EventHandler(OutputChannel_GotFocus);
            objCon.GotFocus += new EventHandler(OutputChannel_GotFocus);
            objCon.LostFocus -= new EventHandler(OutputChannel_LostFocus);
            objCon.LostFocus += new EventHandler(OutputChannel_LostFocus);
         }

         //If there is only one grid, initialize it as the output channel.
         if (arrayLst.Count == 1 && arrayLst[0] is Control)
         {
            if (CheckOutputDataExistance((Control)arrayLst[0]))
            {
               currentOutputControl = (Control)arrayLst[0];
               if (OutputChannelsStateChanged != null)
               {
                  OutputChannelsStateChanged(this, new OutputChannelStateChangedEventArgs(true));
               }
            }
         }

      }

      public void QuickPrintExecute(bool selectedRowsOnly, bool includeConditionalFormatting)
      {
      }

      public bool QuickPrintInquire()
      {
         // Always false.
         return false;
      }

      #endregion

      #region IElredorStickyNote Members

      [Browsable(false)]
      public virtual bool StickyNotesEnabled
      {
         get
         {
            return stickyNotesEnabled;
         }
      }

      #endregion

      /// <summary>
      /// Read by StickyNotesEnabled only. Nothing in this class changes it.
      /// </summary>
      bool stickyNotesEnabled = true;

      /// <summary>
      /// This method checks if any conditional formatting is applied to any column in the outputting control
      /// </summary>
      /// <returns> Returns true if atleast one column has condition formatting applied to it, else returns false</returns>
      public bool ConditionalFormattingInquire()
      {
         // Matches on the simple type name, then walks DataModel.Columns[i].Range through
         // reflection. Returns true at the first column whose range has an evaluator, and false
         // otherwise or when the channel is not such a grid.
         if ((currentOutputControl != null) && (currentOutputControl.GetType().Name == "ElredorDataGrid"))
         {
            object dataModel = currentOutputControl.GetType().GetProperty("DataModel").GetValue(currentOutputControl, null);
            object columns = null;
            object columnCount = null;
            if (dataModel != null)
            {
               columns = dataModel.GetType().GetProperty("Columns").GetValue(dataModel, null);
            }
            if (columns != null)
            {
               columnCount = columns.GetType().GetProperty("Count").GetValue(columns, null);
            }
            if (columnCount != null)
            {
               for (int loopCtr = 0; loopCtr < Convert.ToInt32(columnCount); loopCtr++)
               {
                  object[] parameters = new object[] { loopCtr };
                  Type[] types = new Type[] { typeof(int) };
                  object column = columns.GetType().GetProperty("Item", types).GetValue(columns, parameters);
                  if (column != null)
                  {
                     object range = column.GetType().GetProperty("Range").GetValue(column, null);
                     if (range != null)
                     {
                        Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridValueRange objRange = (Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridValueRange)range;
                        if ((objRange != null) && (objRange.evaluator != null))
                        {
                           return true;
                        }
                     }
                  }
               }
            }
         }
         return false;
      }
      /// <summary>
      /// Copies the rows of the output grid into the collection: every row, or only the selected
      /// ones. Copies are taken, so the grid's rows stay in their own table.
      /// </summary>
      private void ExtractElredorDataGrid(ElredorDataRowCollection collVal, bool selectedRows)
      {
         Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid grid = (Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGrid)currentOutputControl;
         foreach (Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridRow row in grid.DataModel.Rows)
         {
            // Grid rows without a RowSource are skipped.
            if (row.RowSource != null && (!selectedRows || row.Selected))
            {
               collVal.Add(row.RowSource.Clone());
            }
         }
      }

      #region IElredorPrintedOutput Members

      /// <summary>
      /// This method is used by the intermediary class to initialize the current grid.
      /// </summary>
      /// <param name="selectedRows">It decides if only the selected rows have to be printed or all the rows have to be printed</param>
      /// <param name="format">The details of the conditional formatting for the grid</param>
      /// <param name="includeSplitRows">Contains the value whether the split rows should be included in QuickPrint. Its value depends on the property IncludeSplitRowsInPrint availbale in the property sheet of the window</param>
      /// <returns> Returns the list of selected rows or all the rows in the grid</returns>
      [Browsable(false)]
      public ElredorDataRowCollection CurrentOutputChannel(bool selectedRows, out Hashtable format, bool includeSplitRows)
      {
         ElredorDataRowCollection collVal = null;
         // The format table is always returned as null.
         format = null;
         // Returns null when no grid is the output channel, and an empty collection when the
         // current control is not an ElredorDataGrid.
         if (currentOutputControl != null)
         {
            collVal = new ElredorDataTable().Rows;
            if (currentOutputControl.GetType().Name == "ElredorDataGrid")
            {
               ExtractElredorDataGrid(collVal, selectedRows);
            }
         }
         return collVal;
      }

      /// <summary>
      /// This is the eventhandler for the LostFocus event of the grid which can be printed
      /// </summary>
      /// <param name="sender">sender Object</param>
      /// <param name="e"> EventArgs</param>
      void OutputChannel_LostFocus(object sender, EventArgs e)
      {
         // Availability is withdrawn only while focus stays inside this feature. The last output
         // grid remains recorded in currentOutputControl.
         if (ContainsFocus)
         {
            if (OutputChannelsStateChanged != null)
            {
               OutputChannelsStateChanged(this, new OutputChannelStateChangedEventArgs(false));
            }
         }
      }
      /// <summary>
      /// This is the eventhandler for the GotFocus event of the grid which can be printed
      /// </summary>
      /// <param name="sender">sender Object</param>
      /// <param name="e"> EventArgs</param>
      void OutputChannel_GotFocus(object sender, EventArgs e)
      {
         // A focused grid without rows raises false but leaves the previous currentOutputControl
         // in place.
         bool outputAvailable = false;
         if (sender is Control && CheckOutputDataExistance((Control)sender))
         {
            currentOutputControl = (Control)sender;
            outputAvailable = true;
         }
         if (OutputChannelsStateChanged != null)
         {
            OutputChannelsStateChanged(this, new OutputChannelStateChangedEventArgs(outputAvailable));
         }
      }

      /// <summary>
      /// Gets the number of rows that are selected from the current binding list
      /// </summary>
      public virtual int SelectedDocumentsCount
      {
         get
         {
            // Reports 0 when the list is missing or empty, even if selected indices remain.
            int count = 0;
            if (mainBindingList != null && mainBindingList.Count > 0)
            {
               count = mainBindingList.SelectedIndices.Count;
            }
            return count;
         }
      }

      /// <summary>
      /// Checks whether the control is a grid that contains rows
      /// </summary>
      /// <param name="ctrl">The control to be checked</param>
      /// <returns>Returns true if the control is a grid with at least one row</returns>
      private bool CheckOutputDataExistance(Control ctrl)
      {
         // The grid is reached only through reflection: DataModel, then Rows, then Count. Any
         // missing step gives false.
         if (ctrl.GetType().Name == "ElredorDataGrid")
         {
            object dataModel = ctrl.GetType().GetProperty("DataModel").GetValue(ctrl, null);
            object rows = null;
            object rowCount = null;
            if (dataModel != null)
            {
               rows = dataModel.GetType().GetProperty("Rows").GetValue(dataModel, null);
            }
            if (rows != null)
            {
               rowCount = rows.GetType().GetProperty("Count").GetValue(rows, null);
            }
            if (rowCount != null && Convert.ToInt32(rowCount) > 0)
            {
               return true;
            }
         }
         return false;
      }
      /// <summary>
      /// This is the eventhandler for the Enter event of the grid which can be printed
      /// </summary>
      /// <param name="sender">sender Object</param>
      /// <param name="e"> EventArgs</param>
      void ElredorDocumentCollectionFeatureBase_Enter(object sender, EventArgs e)
      {
         bool outputAvailable = false;
         ArrayList grids = new ArrayList();
         ExtractTableWindows(grids, Controls);
         // Only the first grid that contains focus decides. If it has no rows, the search stops
         // and false is raised without checking the other grids.
         foreach (Control objCon in grids)
         {
            if (objCon.ContainsFocus)
            {
               if (!CheckOutputDataExistance(objCon))
                  break;
               currentOutputControl = objCon;
               outputAvailable = true;
               break;
            }
         }
         if (OutputChannelsStateChanged != null)
         {
            OutputChannelsStateChanged(this, new OutputChannelStateChangedEventArgs(outputAvailable));
         }
      }
      /// <summary>
      /// This is a recurive method used to extract the grids and form the arraylist. The grids in the control are identified by searching for the Type Name "ElredorDataGrid" in the control
      /// </summary>
      /// <param name="tableWindows">arraylist of grids</param>
      /// <param name="collection">The collection of controls</param>
      private void ExtractTableWindows(ArrayList tableWindows, Control.ControlCollection collection)
      {
         // Depth-first search. A matched grid is added without searching its children, so grids
         // nested inside a grid are not collected.
         foreach (Control ctrl in collection)
         {
            if (ctrl.GetType().Name == "ElredorDataGrid")
            {
               tableWindows.Add(ctrl);
            }
            else
            {
               if (ctrl.Controls.Count > 0)
               {
                  ExtractTableWindows(tableWindows, ctrl.Controls);
               }
            }
         }
      }

      #endregion

      #region IElredorAttachmentDocument3 Metohds

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public virtual IElredorRecordKeyList RecordKeyList
      {
         get
         {
            // Always null.
            return null;
         }
      }

      [Browsable(false)]
      public virtual bool AttachmentsEnabledUser
      {
         get
         {
            // Always true.
            return true;
         }
      }

      [Browsable(false)]
      public virtual string AttachmentLuName
      {
         get
         {
            // Delegates to the single-document helper using CurrentMeta.
            return ElredorSingleDocumentFeatureBase.GetAttachmentLuName(CurrentMeta);
         }
      }

      [Browsable(false)]
      public virtual Dictionary<string, string> AttachmentKeys
      {
         get
         {
            // Uses the current Document, which is null when the list has no current row.
            return ElredorSingleDocumentFeatureBase.GetAttachmentKeys(CurrentMeta, Document);
         }
      }

      public Dictionary<string, string> AttachmentKeyDescriptions
      {
         get
         {
            return ElredorSingleDocumentFeatureBase.GetAttachmentKeyDescriptions(CurrentMeta, Document);
         }
      }
      #endregion
   }
}
