/*
 * Holds a single open record, always row 0 of the first table, and decides how to fill it from the
 * "action" parameter of the activity URL: get, new, duplicate, draft, template, query dialog,
 * empty, or a populate search. A client search in the URL takes priority over the action.
 * Alongside the document it keeps a list of record rows, documentSelectorRows, which it exposes
 * through the record key list members for selection, next/previous moves and sorting. After a save
 * or delete, HandleResultAfterSave rewrites the URL and rebuilds that list, using flags that
 * Delete set earlier. Command handlers for New, Save Template, Duplicate and Delete are attached
 * in the constructor and detached in Dispose. The attachment members turn the document's primary
 * key into key/value and key/description maps.
 */
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Feature.Properties;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommonControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Elredor.Feature
{
    /// <summary>
    /// Base for features that show one record at a time and can step through a list of records that
    /// share the same columns.
    /// </summary>
    public class ElredorSingleDocumentFeatureBase : ElredorDataFeatureBase,
        IElredorDocumentContainer,
        IElredorDataFeature,
        IElredorFeature,
        IElredorRecordKeyListProvider,
        IElredorRecordKeyList,
        INotifyCollectionChanged,
        IEnumerable,
        INotifyPropertyChanged,
        IElredorAttachmentDocument,
        IElredorAttachmentDocument3
    {
        /// <summary>
        /// URL parameter names and the values that FeaturePopulate, HandleResultAfterSave and the
        /// command handlers read and write; "action" picks the populate path and "id" carries a
        /// draft or template id.
        /// </summary>
        private const string urlParameterAction = "action";
        private const string urlParameterSource = "source";
        private const string urlParameterId = "id";
        private const string urlParameterSelection = "selection";
        private const string urlParameterValueGet = "get";
        private const string urlParameterValueNew = "new";
        private const string urlParameterValueDuplicate = "duplicate";
        private const string urlParameterValueDraft = "draft";
        private const string urlParameterValueTemplate = "template";
        private const string urlParameterClientSearch = "clientsearch";
        private const string urlParameterValueQueryDialog = "querydialog";
        private const string urlParameterValueEmpty = "empty";
        private const string urlParameterValuePopulate = "populate";
        private const string urlParameterExternalSearch = "external_search";
        /// <summary>
        /// Carries a search that is compressed and then base64 encoded; FeaturePopulate only reads
        /// it when no plain clientsearch parameter is present.
        /// </summary>
        private const string urlParameterClientSearchGzip = "clientsearchgzip";
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Formatted primary key of the document as of the last PopulateDocument call or first
        /// save; the delete path uses it to drop that key from the keyN URL parameters.
        /// </summary>
        private string currentDocumentKey;
        /// <summary>
        /// Set by Delete and read once by HandleResultAfterSave, which then clears it;
        /// AskForSaveIfDirty also clears it when the user discards changes.
        /// </summary>
        private bool deleteAction;
        /// <summary>
        /// Position in documentSelectorRows of the record being deleted, or -1 when there is none.
        /// Delete only sets it while it is -1, so the first Delete before a save decides it.
        /// </summary>
        private int deletedIndex = -1;
        /// <summary>
        /// Rows shown in the record key list; null means there is no list. Assignments to it are
        /// paired with a Reset CollectionChanged notification.
        /// </summary>
        private ElredorDataRowCollection documentSelectorRows;
        /// <summary>
        /// Index into DisplayColumns that RecordKeyListSort sorts by; SortDirection holds the
        /// matching order.
        /// </summary>
        private int sortCol;
        private SortOrder sortOrder;
        /// <summary>
        /// Stays false from FeatureActivated until ActivationComplete. PopulateDocument raises
        /// record-changed notifications only when it is true, because ActivationComplete raises the
        /// same notifications itself.
        /// </summary>
        private bool activationIsComplete;
        private bool stickyNotesEnabled = true;

        /// <summary>
        /// Attaches handlers to the inherited commands; Dispose removes exactly the same set.
        /// </summary>
        public ElredorSingleDocumentFeatureBase()
        {
            this.InitializeComponent();
            this.CommandNew.Execute += new ElredorCommandExecuteHandler(this.CommandNew_Execute);
            this.CommandSaveTemplate.Execute += new ElredorCommandExecuteHandler(this.CommandSaveTemplate_Execute);
            this.CommandSaveTemplate.Inquire += new ElredorCommandInquireHandler(this.CommandSaveTemplate_Inquire);
            this.CommandDuplicate.Execute += new ElredorCommandExecuteHandler(this.CommandDuplicate_Execute);
            this.CommandDuplicate.Inquire += new ElredorCommandInquireHandler(this.CommandDuplicate_Inquire);
            this.CommandDelete.Inquire += new ElredorCommandInquireHandler(this.CommandDelete_Inquire);
        }

        /// <summary>
        /// Detaching with newly built delegates works because delegates with the same target and
        /// method compare equal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.CommandNew.Execute -= new ElredorCommandExecuteHandler(this.CommandNew_Execute);
                this.CommandSaveTemplate.Execute -= new ElredorCommandExecuteHandler(this.CommandSaveTemplate_Execute);
                this.CommandSaveTemplate.Inquire -= new ElredorCommandInquireHandler(this.CommandSaveTemplate_Inquire);
                this.CommandDuplicate.Execute -= new ElredorCommandExecuteHandler(this.CommandDuplicate_Execute);
                this.CommandDuplicate.Inquire -= new ElredorCommandInquireHandler(this.CommandDuplicate_Inquire);
                this.CommandDelete.Inquire -= new ElredorCommandInquireHandler(this.CommandDelete_Inquire);
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            new ComponentResourceManager(typeof(ElredorSingleDocumentFeatureBase));
            this.SuspendLayout();
            this.Name = "ElredorSingleDocumentFeatureBase";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Joins the primary key values in key column order with ";" between them; for example, key
        /// values 10 and "A" give "10;A". A null row gives null, not an empty string.
        /// </summary>
        private string GetKey(ElredorDataRow row)
        {
            string key = null;
            if (row != null)
            {
                foreach (ElredorDataColumn propertyDescriptor in (PropertyDescriptorCollection)row.Columns.PrimaryKey)
                {
                    if (!ElredorString.IsEmpty(key))
                        key += ";";
                    key += propertyDescriptor.GetValue(row).ToString();
                }
            }
            return key;
        }

        /// <summary>
        /// Empty string when there is no document. SelectedRecord compares this value with each
        /// list row's FormatPrimaryKey to find the current record.
        /// </summary>
        [Browsable(false)]
        public virtual string DocumentKey
        {
            get
            {
                ElredorDataRow document = this.Document;
                if (document != null)
                    return document.FormatPrimaryKey();
                else
                    return "";
            }
        }

        /// <summary>
        /// Null when there is no DataSet, no table, or an empty first table; callers such as Get
        /// and SelectedRecord turn a null here into ElredorDataNotFoundException.
        /// </summary>
        [Browsable(false)]
        public virtual ElredorDataRow Document
        {
            get
            {
                if (this.DataSet != null && this.DataSet.Tables.Count > 0 && this.DataSet.Tables[0].Rows.Count > 0)
                    return this.DataSet.Tables[0].Rows[0];

                return null;
            }
        }

        /// <summary>
        /// True only when a document exists and is new (Added) or has unsaved changes (Modified); a
        /// document that has not changed since loading, or no document at all, gives false.
        /// </summary>
        public bool CurrentStateAllowsObjCon()
        {
            return this.Document != null && (this.Document.RowState == ElredorDataRowState.Modified || this.Document.RowState == ElredorDataRowState.Added);
        }

        [Browsable(false)]
        public virtual bool StickyNotesEnabled
        {
            get
            {
                return stickyNotesEnabled;
            }
        }

        public override string Title
        {
            get
            {
                return base.Title;
            }
        }

        public override string LongTitle
        {
            get
            {
                return base.LongTitle;
            }
        }

        /// <summary>
        /// Resets the flag before the base runs, so a document loaded during activation does not
        /// send notifications before ActivationComplete sends them once.
        /// </summary>
        public override void FeatureActivated()
        {
            activationIsComplete = false;
            base.FeatureActivated();
        }

        public override void FeatureLoaded()
        {
            base.FeatureLoaded();
        }

        /// <summary>
        /// When there is no MainDataAdapter, the base implementation handles populating. Otherwise
        /// the action parameter defaults to "populate" when the URL has none.
        /// </summary>
        public override void FeaturePopulate()
        {
            if (this.MainDataAdapter != null)
            {
                ElredorUrlAddress urlAddress = this.ActivityContext.UrlAddress;
                string action = urlAddress.GetParameter(urlParameterAction, urlParameterValuePopulate);
                ElredorClientSearch elredorClientSearch = null;
                ElredorDataRow row = null;
                ElredorQueryOptions options = null;
                // The list is dropped and listeners are told to reset before any path runs, so a
                // failing action leaves an empty list rather than the previous one.
                this.documentSelectorRows = null;
                this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                string clientSearch = urlAddress.GetParameter(urlParameterClientSearch, null);
                string externalSearch = urlAddress.GetParameter(urlParameterExternalSearch, null);
                string clientSearchGzip = urlAddress.GetParameter(urlParameterClientSearchGzip, null);
                // The three search parameters are tried in this order, clientsearch first, and
                // only the first one present is used.
                if (!string.IsNullOrEmpty(clientSearch))
                {
                    elredorClientSearch = ElredorClientSearch.DeserializeBase64(clientSearch);
                }
                else if (!string.IsNullOrEmpty(clientSearchGzip))
                {
                    // The decompressed bytes are base64 encoded again so that one
                    // DeserializeBase64 call can handle both the plain and the compressed form.
                    string base64String = Convert.ToBase64String(ElredorCompressionUtil.Decompress(Convert.FromBase64String(clientSearchGzip)));
                    elredorClientSearch = ElredorClientSearch.DeserializeBase64(base64String);
                }
                else if (!string.IsNullOrEmpty(externalSearch))
                {
                    elredorClientSearch = ElredorClientSearch.FromExternalSearch(externalSearch);
                    // Context substitution variables in an external search condition are replaced
                    // before the condition is used.
                    elredorClientSearch.Condition = IElredorApplication.ElredorApplication.ContextSubstitutionVariables.ReplaceCondition(elredorClientSearch.Condition);
                }
                if (elredorClientSearch != null)
                {
                    // A new row that carries the condition acts as the query; the action switch is
                    // skipped entirely in this case.
                    row = this.MainDataAdapter.DataSet.Tables[0].NewRow();
                    row.SetCondition(elredorClientSearch.Condition);
                }
                else
                {
                    switch (action)
                    {
                        case urlParameterValueGet:
                            this.Get();
                            break;
                        case urlParameterValueNew:
                            this.New();
                            break;
                        case urlParameterValueDuplicate:
                            this.Duplicate();
                            break;
                        case urlParameterValueDraft:
                            this.Draft();
                            break;
                        case urlParameterValueTemplate:
                            this.Template();
                            break;
                        // Looks up the search source registered under the feature name and creates
                        // and registers a standard one when it is missing, so later dialogs reuse
                        // it. The dialog fills elredorClientSearch through the ref argument.
                        case urlParameterValueQueryDialog:
                            if (this.Meta != null)
                            {
                                IElredorSearchExploreSource source = IElredorApplication.ElredorApplication.SearchExplore.FindSource(this.Name);
                                if (source == null)
                                {
                                    source = IElredorApplication.ElredorApplication.SearchExplore.CreateStandardSearchExploreSource(this.Meta.CreateRow());
                                    IElredorApplication.ElredorApplication.SearchExplore.RegisterSearchExploreSource(this.Name, source);
                                }
                                ElredorSearchDialogSettings settings = new ElredorSearchDialogSettings(this.Explorer, source, new CountHitsDelegate(this.CountHits), this.Name, string.Empty, ElredorSearchSource.MainDataSource, this.SearchSourceChanged, new PublishedConditionDelegate(this.GetPublishedCondition));
                                this.Explorer.Application.SearchExplore.ShowSearchDialog(settings, ref elredorClientSearch);
                                if (elredorClientSearch != null)
                                {
                                    row = this.MainDataAdapter.DataSet.Tables[0].NewRow();
                                    row.SetCondition(elredorClientSearch.Condition);
                                    // The current URL is changed so that it carries the chosen
                                    // search as clientsearch in place of the querydialog action.
                                    // Reopening this URL then goes through the client search
                                    // branch and does not show the dialog again.
                                    urlAddress.Parameters.Remove(urlParameterAction);
                                    urlAddress.SetParameter(urlParameterClientSearch, elredorClientSearch.SerializeBase64());
                                    this.Explorer.Navigation.UpdateCurrentUrl(urlAddress.ToString());
                                }
                            }
                            break;
                        case urlParameterValueEmpty:
                            // Leaves row null, so no search runs and the feature shows no
                            // document.
                            this.MainDataAdapter.DataSet.Tables[0].Rows.Clear();
                            break;
                        case urlParameterValuePopulate:
                            // A condition-less row, so the search below runs with no condition and
                            // any "no data" message is suppressed.
                            row = this.MainDataAdapter.DataSet.Tables[0].NewRow();
                            break;
                        default:
                            throw new NotSupportedException("Navigate action '" + action + "' not supported!");
                    }
                }
                // Only a client search, a query dialog that returned a search, or the populate
                // action reach this point; get, new, duplicate, draft and template fill the data
                // themselves.
                if (row != null)
                {
                    // With deferred populating, only the attributes in use are requested.
                    if (this.DeferredPopulateStrategy != ElredorDeferredPopulateStrategy.None)
                        this.IncludeUsedAttributes(this.MainDataAdapter, row);
                    // Each sort column becomes an attribute on a Text column that only carries its
                    // name, marked descending where the search asks for it.
                    if (elredorClientSearch != null && elredorClientSearch.SortColumns != null)
                    {
                        List<ElredorAttribute> sortAttributes = new List<ElredorAttribute>();
                        foreach (ElredorSortingColumn sortingColumn in elredorClientSearch.SortColumns)
                        {
                            ElredorDataColumn column = new ElredorDataColumn(sortingColumn.ColumnName, ElredorAttributeType.Text);
                            ElredorAttribute attribute = column.NewAttribute(null);
                            if (sortingColumn.Descending)
                                attribute = attribute.Descending();
                            sortAttributes.Add(attribute);
                        }
                        options = new ElredorQueryOptions(0, 0, sortAttributes.ToArray());
                    }
                    if (options == null)
                        options = ElredorQueryOptions.DefaultOptions;
                    // Runs in this order so that subclasses can adjust the condition before the
                    // search and react after it.
                    this.PreProcessSearch(row, options);
                    this.DoSearch(row, options);
                    this.AfterSearch(row, options);
                }
            }
            else
                base.FeaturePopulate();
        }

        /// <summary>
        /// Always Single, whatever the record list holds.
        /// </summary>
        public override ElredorPageViewType ActiveViewMode
        {
            get
            {
                return ElredorPageViewType.Single;
            }
        }

        /// <summary>
        /// Opens the records keyed in the URL. Only the first one becomes the open document; the
        /// others are fetched with key and display columns only, for the record key list. Throws
        /// ElredorDataNotFoundException when no document could be loaded.
        /// </summary>
        protected virtual void Get()
        {
            if (this.MainDataAdapter.DataSet != null && this.MainDataAdapter.DataSet.Tables.Count > 0)
            {
                // Builds one row per key in the URL. Index 0 is loaded fully as the document, and
                // its loaded values are copied back into the list row so the list shows current
                // data.
                ElredorDataRowCollection dataRowCollection = ElredorDataFeatureBase.GetRowCollectionFromNavigateUrl(this.ActivityContext.UrlAddress, this.MainDataAdapter.DataSet.Tables[0].Columns);
                for (int index = 0; index < dataRowCollection.Count; ++index)
                {
                    if (index == 0)
                    {
                        this.PopulateDocument(dataRowCollection[index]);
                        if (this.Document != null)
                            dataRowCollection[index].LoadDataRow(this.Document);
                    }
                    else
                    {
                        // Other keys are fetched with only key and display columns, which is
                        // enough for the record key list.
                        this.SetIncludedColumnsForGetMethod(dataRowCollection[index]);
                        this.MainDataAdapter.Get(dataRowCollection[index]);
                    }
                }
                this.documentSelectorRows = dataRowCollection;
                this.CollectionChanged(dataRowCollection, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            // Checked outside the DataSet test, so a missing DataSet also ends in
            // ElredorDataNotFoundException.
            if (this.Document == null)
                throw new ElredorDataNotFoundException(string.Empty);
        }

        /// <summary>
        /// Loads the row as the document, updates the explorer and banner titles, and records
        /// currentDocumentKey. Record-changed notifications are sent only once activation is
        /// complete.
        /// </summary>
        protected virtual void PopulateDocument(ElredorDataRow row)
        {
            if (this.DeferredPopulateStrategy != ElredorDeferredPopulateStrategy.None)
                this.IncludeUsedAttributes(this.MainDataAdapter, row);
            this.MainDataAdapter.Fill(row, new ElredorQueryOptions(1, 0));
            this.Explorer.FeatureSupport.ExplorerTitle = this.LongTitle;
            this.Explorer.FeatureSupport.BannerTitle = this.Title;
            this.currentDocumentKey = this.DocumentKey;
            if (this.activationIsComplete)
            {
                this.Explorer.DataNotification.OnMainDataRecordChanged(new ElredorDataRecordNotificationEventArgs(this.Document, true));
                this.Explorer.DataNotification.OnDataRecordChanged(new ElredorDataRecordNotificationEventArgs(this.Document, true));
            }
            // Removing the handler before adding it keeps a second call on the same row from
            // subscribing twice.
            row.RowStateChanged -= new ElredorRowStateChangedEventHandler(this.row_RowStateChanged);
            row.RowStateChanged += new ElredorRowStateChangedEventHandler(this.row_RowStateChanged);
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the notifications that PopulateDocument held back during activation, plus a
        /// document count change, and then allows later populates to send their own.
        /// </summary>
        public override void ActivationComplete()
        {
            if (this.Explorer != null)
            {
                this.Explorer.DataNotification.OnMainDataRecordChanged(new ElredorDataRecordNotificationEventArgs(this.Document, true));
                this.Explorer.DataNotification.OnDataRecordChanged(new ElredorDataRecordNotificationEventArgs(this.Document, true));
                this.Explorer.FeatureSupport.OnFeatureDocumentCountChanged();
            }
            this.activationIsComplete = true;
        }

        /// <summary>
        /// Forwards a state change of the document row to both the main-record and general
        /// notification channels; nothing is sent when there is no Explorer.
        /// </summary>
        private void row_RowStateChanged(object sender, ElredorRowStateChangedEventArgs e)
        {
            if (this.Explorer == null)
                return;
            this.Explorer.DataNotification.OnMainDataRecordStateChanged(new ElredorDataRecordNotificationEventArgs(sender as ElredorDataRow, e));
            this.Explorer.DataNotification.OnDataRecordStateChanged(new ElredorDataRecordNotificationEventArgs(sender as ElredorDataRow, e));
        }

        /// <summary>
        /// Limits a query row to its primary key columns plus the attributes named in the column
        /// format string. For example, "&lt;%NAME%&gt; (&lt;%ID%&gt;)" adds NAME and ID, and the
        /// text outside the tokens is ignored.
        /// </summary>
        private void SetIncludedColumnsForGetMethod(ElredorDataRow row)
        {
            // Excludes every attribute first, so only what is included below comes back from the
            // query.
            row.ExcludeQueryResult();
            foreach (ElredorDataColumn propertyDescriptor in (PropertyDescriptorCollection)row.Columns.PrimaryKey)
                row[propertyDescriptor.Name].IncludeQueryResult();
            string attributeName = "";
            bool insideToken = false;
            string formatString = row.Columns.FormatString;
            // Small state machine: insideToken is true between "<%" and "%>", and attributeName
            // collects the name in between. Text outside tokens is ignored, a token naming no
            // existing attribute is skipped, and an unterminated token at the end is dropped.
            for (int index = 0; index < formatString.Length; ++index)
            {
                if (insideToken)
                {
                    // A '%' not followed by '>' is kept as part of the attribute name.
                    if (formatString[index] == '%' && formatString.Length > index + 1 && formatString[index + 1] == '>')
                    {
                        ++index;
                        insideToken = false;
                        if (row.Columns.AttributeExist(attributeName))
                            row[attributeName].IncludeQueryResult();
                        attributeName = "";
                    }
                    else
                        attributeName += formatString[index];
                }
                else if (formatString[index] == '<' && formatString.Length > index + 1 && formatString[index + 1] == '%')
                {
                    ++index;
                    insideToken = true;
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no DataSet or table. When a default template id is configured
        /// and valid, the current URL is switched to the template action and Template builds the
        /// row; otherwise a fresh row is created from metadata.
        /// </summary>
        public override void New()
        {
            if (this.MainDataAdapter.DataSet != null && this.MainDataAdapter.DataSet.Tables.Count > 0)
            {
                string defaultTemplateId = this.GetDefaultTemplateId();
                if (this.IsValidDefaultTemplate(defaultTemplateId))
                {
                    // Clearing the rows first makes the new row become row 0, and so the Document.
                    this.MainDataAdapter.DataSet.Tables[0].Rows.Clear();
                    ElredorUrlAddress url = this.ActivityContext.UrlAddress;
                    this.ClearPredefinedUrlParameters(url);
                    url.SetParameter(urlParameterAction, urlParameterValueTemplate);
                    url.SetParameter(urlParameterId, defaultTemplateId);
                    // Updates the current URL in place without navigating, then builds the
                    // template document directly.
                    this.NavigationService.UpdateCurrentUrl(url.Format());
                    this.Template();
                }
                else
                {
                    this.MainDataAdapter.DataSet.Tables[0].Rows.Clear();
                    ElredorDataRow empty = this.CreateRowFromMetaData();
                    // A subclass override of CreateRowFromMetaData that returns null stops New
                    // here.
                    if (empty == null)
                        throw new ElredorSystemException("CreateRowFromMetaData returned null");
                    this.InvokePrepareNew(empty);
                    this.AddNewRowToDataset(empty);
                    this.HandleResultAfterNew(empty);
                    // The defaults are not user edits, so AskForSaveIfDirty will not prompt for an
                    // untouched new document.
                    this.UIHasBeenDirty = false;
                }
            }
        }

        /// <summary>
        /// A URL with no action compares an empty string and gives false; the comparison is exact
        /// and case-sensitive.
        /// </summary>
        public static bool IsNewUrl(ElredorUrlAddress url)
        {
            return url.GetParameter(urlParameterAction, string.Empty).Equals(urlParameterValueNew);
        }

        /// <summary>
        /// False when there is no activity context or URL; IsDraft, IsDuplicate and IsTemplate
        /// follow the same pattern.
        /// </summary>
        public bool IsNew
        {
            get
            {
                if (this.ActivityContext == null || this.ActivityContext.UrlAddress == null)
                    return false;
                return ElredorSingleDocumentFeatureBase.IsNewUrl(this.ActivityContext.UrlAddress);
            }
        }

        public static bool IsDraftUrl(ElredorUrlAddress url)
        {
            return url.GetParameter(urlParameterAction, string.Empty).Equals(urlParameterValueDraft);
        }

        public bool IsDraft
        {
            get
            {
                if (this.ActivityContext == null || this.ActivityContext.UrlAddress == null)
                    return false;
                return ElredorSingleDocumentFeatureBase.IsDraftUrl(this.ActivityContext.UrlAddress);
            }
        }

        public static bool IsDuplicateUrl(ElredorUrlAddress url)
        {
            return url.GetParameter(urlParameterAction, string.Empty).Equals(urlParameterValueDuplicate);
        }

        public bool IsDuplicate
        {
            get
            {
                if (this.ActivityContext == null || this.ActivityContext.UrlAddress == null)
                    return false;
                else
                    return ElredorSingleDocumentFeatureBase.IsDuplicateUrl(this.ActivityContext.UrlAddress);
            }
        }

        /// <summary>
        /// An untouched new, template or draft document is left without a prompt. When the user
        /// chooses to discard, a pending delete is cancelled so that the next save is not treated
        /// as a delete.
        /// </summary>
        protected override void AskForSaveIfDirty(ElredorCancelDiscardEventArgs e)
        {
            string action = this.ActivityContext.UrlAddress.GetParameter(urlParameterAction, "");
            if (!this.UIHasBeenDirty && (action.Equals(urlParameterValueNew) || action.Equals(urlParameterValueTemplate) || action.Equals(urlParameterValueDraft)))
                return;
            base.AskForSaveIfDirty(e);
            if (!e.Discard)
                return;
            this.deleteAction = false;
        }

        /// <summary>
        /// Override point for the row New, Duplicate and Template start from; each of those callers
        /// throws when it returns null.
        /// </summary>
        protected virtual ElredorDataRow CreateRowFromMetaData()
        {
            return this.MainDataAdapter.DataSet.Tables[0].Columns.CreateRow();
        }

        /// <summary>
        /// Applies client default values first, then the adapter's prepare step, but only when a
        /// PrepareCommand is set.
        /// </summary>
        protected virtual void InvokePrepareNew(ElredorDataRow newRow)
        {
            newRow.RequestDefaultValues();
            if (!ElredorString.IsEmpty(this.MainDataAdapter.PrepareCommand))
                this.MainDataAdapter.Prepare(newRow);
        }

        protected virtual void AddNewRowToDataset(ElredorDataRow newRow)
        {
            this.MainDataAdapter.DataSet.Tables[0].Rows.Add(newRow);
        }

        /// <summary>
        /// Empty hook, called after New, Duplicate or Template has added its row to the table.
        /// </summary>
        protected virtual void HandleResultAfterNew(ElredorDataRow newRow)
        {
        }

        /// <summary>
        /// The new row receives default and prepared values before the source is merged.
        /// DoMergeRowAttributes only fills attributes that are not yet Existent, so those values
        /// take priority over the source record.
        /// </summary>
        public override void Duplicate()
        {
            if (this.MainDataAdapter.DataSet == null || this.MainDataAdapter.DataSet.Tables.Count <= 0)
                return;
            this.MainDataAdapter.DataSet.Tables[0].Rows.Clear();
            ElredorDataRow empty = this.CreateRowFromMetaData();
            if (empty == null)
                throw new ElredorSystemException("CreateRowFromMetaData returned null");
            this.InvokePrepareNew(empty);
            this.MergeDuplicateSource(empty);
            this.AddNewRowToDataset(empty);
            this.HandleResultAfterNew(empty);
        }

        protected virtual void MergeRowAttributes(ElredorDataRow newRow, ElredorDataRow sourceRow)
        {
            ElredorSingleDocumentFeatureBase.DoMergeRowAttributes(newRow, sourceRow);
        }

        /// <summary>
        /// Copies a source row into a new row of the same runtime type, matching columns by index.
        /// CREATED_BY and CREATED_DATE are skipped, aggregates and arrays are merged recursively,
        /// and plain attributes are assigned only where the new row does not already have a value.
        /// </summary>
        public static void DoMergeRowAttributes(ElredorDataRow newRow, ElredorDataRow sourceRow)
        {
            if (newRow.GetType() != sourceRow.GetType())
                throw new ElredorSystemException("Source and Destination rows does not have matching types.");
            for (int index = 0; index < newRow.Columns.Count; ++index)
            {
                ElredorAttribute newAttribute = newRow[index];
                ElredorAttribute sourceAttribute = sourceRow[index];
                if (newAttribute.Name == "CREATED_BY")
                {
                    ElredorTrace.WriteLine("Skipping CREATED_BY in Duplicate Operation");
                }
                else if (newAttribute.Name == "CREATED_DATE")
                {
                    ElredorTrace.WriteLine("Skipping CREATED_DATE in Duplicate Operation");
                }
                else if (newAttribute.Column.Type == ElredorAttributeType.Aggregate)
                {
                    // A contained row is created on the new side only when the source has one;
                    // mirror columns are then refreshed and the source row state is copied over.
                    ElredorDataRow newContainedRow = newAttribute.Column.GetValue(newRow) as ElredorDataRow;
                    ElredorDataRow sourceContainedRow = sourceAttribute.Column.GetValue(sourceRow) as ElredorDataRow;
                    if (sourceContainedRow != null)
                    {
                        if (newContainedRow == null)
                        {
                            newContainedRow = newAttribute.Column.ContainedRecordMeta.CreateRow();
                            newAttribute.Column.SetValue(newRow, newContainedRow);
                        }
                        ElredorSingleDocumentFeatureBase.DoMergeRowAttributes(newContainedRow, sourceContainedRow);
                        newAttribute.Column.UpdateMirrorColumns(newRow, newContainedRow, false);
                        newContainedRow.RowState = sourceContainedRow.RowState;
                    }
                }
                else if (newAttribute.Column.Type == ElredorAttributeType.Array)
                {
                    // Rows are matched by position and extra source rows are appended. For
                    // example, a new array with 1 row and a source with 3 merges source row 0 into
                    // the existing row and adds two rows for source rows 1 and 2; extra rows
                    // already in the new array stay.
                    ElredorDataRowCollection rows = ((ElredorArrayAttribute)newAttribute).GetValue().Rows;
                    ElredorDataRowCollection dataRowCollection = ((ElredorArrayAttribute)sourceAttribute).GetValue().Rows;
                    for (int rowIndex = 0; rowIndex < dataRowCollection.Count; ++rowIndex)
                    {
                        ElredorDataRow row;
                        if (rowIndex >= rows.Count)
                        {
                            row = ((ElredorArrayAttribute)newAttribute).GetValue().NewRow();
                            ((ElredorArrayAttribute)newAttribute).GetValue().Rows.Add(row);
                        }
                        else
                            row = rows[rowIndex];
                        ElredorSingleDocumentFeatureBase.DoMergeRowAttributes(row, dataRowCollection[rowIndex]);
                    }
                }
                else if (!newAttribute.Existent)
                    newAttribute.Assign(sourceAttribute);
            }
        }

        /// <summary>
        /// The number of keyed rows in the URL decides the source. With none, the source parameter
        /// is loaded as a condition row; with one, that record is fetched and merged; more than one
        /// throws.
        /// </summary>
        protected virtual void MergeDuplicateSource(ElredorDataRow newRow)
        {
            ElredorDataRow[] rowsFromNavigateUrl = ElredorDataFeatureBase.GetRowsFromNavigateUrl(this.ActivityContext.UrlAddress, this.MainDataAdapter.DataSet.Tables[0].Columns);
            switch (rowsFromNavigateUrl.Length)
            {
                case 0:
                    ElredorUrlAddress urlAddress = this.ActivityContext.UrlAddress;
                    string parameter = urlAddress.GetParameter(urlParameterSource, null);
                    if (parameter == null)
                        throw new ElredorSystemException("No duplicate source is set");
                    ElredorDataRow row = new ElredorDataRow();
                    ElredorDataRow.LoadConditionRow(parameter, row);
                    this.MergeRowAttributes(newRow, row);
                    break;
                case 1:
                    this.MainDataAdapter.Get(rowsFromNavigateUrl[0]);
                    this.MergeRowAttributes(newRow, rowsFromNavigateUrl[0]);
                    break;
                default:
                    throw new ElredorSystemException("Only one duplicate source is allowed");
            }
        }

        /// <summary>
        /// Loads the draft named by the id parameter into the first table. The list is dropped and
        /// the document count is refreshed even when no draft service or id was available and
        /// nothing was loaded.
        /// </summary>
        protected virtual void Draft()
        {
            if (this.MainDataAdapter.DataSet != null && this.MainDataAdapter.DataSet.Tables.Count > 0)
            {
                IDraftManagerService service = this.Explorer.Services.GetServiceProvider<IDraftManagerService>();
                if (service != null)
                {
                    string draftIdFromNavigateUrl = this.GetDraftIdFromNavigateUrl(this.ActivityContext.UrlAddress);
                    if (ElredorString.HasValue(draftIdFromNavigateUrl))
                    {
                        service.GetDraft(draftIdFromNavigateUrl, this.DataSet.Tables[0]);
                        this.UIHasBeenDirty = false;
                    }
                }
            }
            this.documentSelectorRows = null;
            this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            this.Explorer.FeatureSupport.OnFeatureDocumentCountChanged();
        }

        private string GetDraftIdFromNavigateUrl(ElredorUrlAddress url)
        {
            return url.GetParameter(urlParameterId, null);
        }

        private static bool IsTemplateUrl(ElredorUrlAddress url)
        {
            return url.GetParameter(urlParameterAction, string.Empty).Equals(urlParameterValueTemplate);
        }

        /// <summary>
        /// Requires a non-empty id, a template service, and GetDefaultTemplate returning true; the
        /// category and layout it fills are not used here.
        /// </summary>
        private bool IsValidDefaultTemplate(string defaultTemplateId)
        {
            string category = string.Empty;
            string layout = string.Empty;
            return ElredorString.HasValue(defaultTemplateId) && this.TemplateManagerService != null && this.TemplateManagerService.GetDefaultTemplate(ref category, ref layout, null, null);
        }

        public bool IsTemplate
        {
            get
            {
                if (this.ActivityContext == null || this.ActivityContext.UrlAddress == null)
                    return false;
                return ElredorSingleDocumentFeatureBase.IsTemplateUrl(this.ActivityContext.UrlAddress);
            }
        }

        /// <summary>
        /// Builds a prepared row and a blank source row, then lets the template service fill the
        /// source from the URL id; a missing id throws. Without a template service, the blank
        /// source row is merged as it is.
        /// </summary>
        protected virtual void Template()
        {
            if (this.MainDataAdapter.DataSet == null || this.MainDataAdapter.DataSet.Tables.Count <= 0)
                return;
            this.MainDataAdapter.DataSet.Tables[0].Rows.Clear();
            ElredorDataRow row = this.CreateRowFromMetaData();
            if (row == null)
                throw new ElredorSystemException("CreateRowFromMetaData returned null");
            this.InvokePrepareNew(row);
            ElredorDataRow sourceRow = this.CreateRowFromMetaData();
            if (sourceRow == null)
                throw new ElredorSystemException("CreateRowFromMetaData returned null");
            if (this.TemplateManagerService != null)
            {
                string templateIdFromNavigateUrl = this.GetTemplateIdFromNavigateUrl(this.ActivityContext.UrlAddress);
                if (!ElredorString.HasValue(templateIdFromNavigateUrl))
                    throw new ElredorSystemException("No template id was supplied in url");
                sourceRow = this.TemplateManagerService.GetTemplate(templateIdFromNavigateUrl, sourceRow);
            }
            if (sourceRow != null)
            {
                // Unlike Duplicate, all non-key attributes are marked as not existent first, so
                // the template's values replace the defaults set by InvokePrepareNew.
                this.SetAttrToNonExistent(row);
                this.MergeRowAttributes(row, sourceRow);
                this.AddNewRowToDataset(row);
                this.HandleResultAfterNew(row);
                this.UIHasBeenDirty = false;
            }
            else
            {
                // When the service returns no template, the URL is rewritten to the new action and
                // New runs instead.
                ElredorUrlAddress url = this.ActivityContext.UrlAddress;
                this.ClearPredefinedUrlParameters(url);
                url.SetParameter(urlParameterAction, urlParameterValueNew);
                this.NavigationService.UpdateCurrentUrl(url.Format());
                this.New();
            }
        }

        /// <summary>
        /// Key columns are left untouched so any key set while preparing the row stays in place.
        /// </summary>
        private void SetAttrToNonExistent(ElredorDataRow dataRow)
        {
            for (int index = 0; index < dataRow.Columns.Count; ++index)
            {
                ElredorAttribute elredorAttribute = dataRow[index];
                if (!dataRow.Columns.PrimaryKey.IsPrimaryKey(dataRow.Columns[index]))
                    elredorAttribute.Existent = false;
            }
        }

        private string GetTemplateIdFromNavigateUrl(ElredorUrlAddress url)
        {
            return url.GetParameter(urlParameterId, null);
        }

        /// <summary>
        /// Reads DefaultTemplate from this feature's "Templates/" profile section, giving an empty
        /// string when it is not set.
        /// </summary>
        private string GetDefaultTemplateId()
        {
            string templatesSection = this.Explorer.Application.Profile.GetFeatureSection(this.ToString(), "Templates/");
            return (string)this.Explorer.Application.Profile.GetValue(templatesSection, "DefaultTemplate", typeof(string), "");
        }

        /// <summary>
        /// Only records the delete; HandleResultAfterSave does the list and URL updates once the
        /// save has run. A -1 index here means no list record was selected.
        /// </summary>
        public override void Delete()
        {
            this.deleteAction = true;
            if (this.deletedIndex != -1)
                return;
            this.deletedIndex = this.GetSelectedRowIndex();
        }

        /// <summary>
        /// Handles three cases: the first save of a new, draft, duplicate or template document; a
        /// delete in a search or action-less view; and a delete in a keyed get view. Afterwards
        /// both delete flags are reset and the document notifications are sent.
        /// </summary>
        protected override void HandleResultAfterSave()
        {
            ElredorUrlAddress url = this.ActivityContext.UrlAddress;
            string action = url.GetParameter(urlParameterAction, "");
            if (action.Equals(urlParameterValueDraft))
            {
                // The draft service is told which draft was saved before
                // ClearPredefinedUrlParameters removes the id parameter.
                IDraftManagerService service = this.Explorer.Services.GetServiceProvider<IDraftManagerService>();
                if (service != null)
                    service.OnDocumentSave(url.GetParameter(urlParameterId, null));
            }
            if (action.Equals(urlParameterValueNew) || action.Equals(urlParameterValueDraft) || (action.Equals(urlParameterValueDuplicate) || action.Equals(urlParameterValueTemplate)))
            {
                // The URL becomes a get for the saved document, with its key as key1, so a reload
                // fetches it as an existing record.
                this.ClearPredefinedUrlParameters(url);
                url.SetParameter(urlParameterAction, urlParameterValueGet);
                url.SetParameter("key1", this.DocumentKey);
                this.currentDocumentKey = this.DocumentKey;
                this.NavigationService.UpdateCurrentUrl(url.Format());
                if (this.MainDataAdapter.DataSet != null && this.MainDataAdapter.DataSet.Tables.Count > 0)
                {
                    ElredorDataRowCollection dataRowCollection = ElredorDataFeatureBase.GetRowCollectionFromNavigateUrl(this.ActivityContext.UrlAddress, this.MainDataAdapter.DataSet.Tables[0].Columns);
                    for (int index = 0; index < dataRowCollection.Count; ++index)
                    {
                        this.SetIncludedColumnsForGetMethod(dataRowCollection[index]);
                        this.MainDataAdapter.Get(dataRowCollection[index]);
                        // With an existing list the saved record is appended and announced as an
                        // Add; without one, the fetched rows become the new list.
                        if (this.documentSelectorRows != null)
                        {
                            this.documentSelectorRows.Add(dataRowCollection[index]);
                            this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, dataRowCollection[index]));
                        }
                    }
                    if (this.documentSelectorRows == null)
                    {
                        this.documentSelectorRows = dataRowCollection;
                        this.CollectionChanged(dataRowCollection, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    }
                }
            }
            else if (this.deleteAction && url.GetParameter(urlParameterClientSearch, null) != null || this.deleteAction && action.Equals(""))
            {
                if (this.deletedIndex > -1)
                {
                    // After the removal, the row now at the old index is selected, or the first
                    // row when the deleted one was last; for example, deleting index 2 of 3 leaves
                    // 2 rows and selects index 0.
                    this.documentSelectorRows.Remove(this.deletedIndex);
                    if (this.deletedIndex < this.documentSelectorRows.Count)
                        this.SelectedRecord = this.documentSelectorRows[this.deletedIndex];
                    else if (this.documentSelectorRows.Count > 0)
                        this.SelectedRecord = this.documentSelectorRows[0];
                    this.CollectionChanged(this.documentSelectorRows, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
            else if (this.deleteAction && action.Equals(urlParameterValueGet) && !string.IsNullOrEmpty(this.currentDocumentKey))
            {
                // Collects key1, key2 and so on, stopping at the first missing or empty one, and
                // leaves out the deleted document's key. For example, key1=A, key2=B and key3=C
                // with B deleted become key1=A and key2=C, and Get then opens A.
                ArrayList arrayList = new ArrayList();
                int keyNumber = 1;
                while (true)
                {
                    string parameter = url.GetParameter("key" + keyNumber.ToString(), "");
                    if (parameter.Length != 0)
                    {
                        if (!parameter.Equals(this.currentDocumentKey))
                            arrayList.Add(parameter);
                        ++keyNumber;
                    }
                    else
                        break;
                }
                this.ClearPredefinedUrlParameters(url);
                if (arrayList.Count > 0)
                {
                    url.SetParameter(urlParameterAction, urlParameterValueGet);
                    int key = 1;
                    foreach (string remainingKey in arrayList)
                    {
                        url.SetParameter("key" + key.ToString(), remainingKey);
                        ++key;
                    }
                    this.NavigationService.UpdateCurrentUrl(url.Format());
                    this.Get();
                }
                else
                {
                    // With no keys left, the feature switches to a new, empty document.
                    url.SetParameter(urlParameterAction, urlParameterValueNew);
                    this.NavigationService.UpdateCurrentUrl(url.Format());
                    this.documentSelectorRows = null;
                    this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    this.New();
                }
            }
            this.deleteAction = false;
            this.deletedIndex = -1;
            if (this.Explorer == null)
                return;
            this.Explorer.DataNotification.OnMainDataRecordChanged(new ElredorDataRecordNotificationEventArgs(this.Document, true));
            this.Explorer.DataNotification.OnDataRecordChanged(new ElredorDataRecordNotificationEventArgs(this.Document, true));
        }

        /// <summary>
        /// A saved draft has no record list and no unsaved edits.
        /// </summary>
        protected override void HandleResultAfterSaveDraft()
        {
            base.HandleResultAfterSaveDraft();
            this.documentSelectorRows = null;
            this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            this.UIHasBeenDirty = false;
        }

        /// <summary>
        /// Runs the search inside a request transaction that is always ended. With chunk
        /// verification enabled, results go into a temporary DataSet so they can become the record
        /// list, and the adapter's own DataSet is restored afterwards.
        /// </summary>
        protected override void DoSearch(ElredorDataRow row, ElredorQueryOptions options)
        {
            object requestTransaction = this.FeatureService.BeginRequestTransaction();
            if (this.initialQueryChunkSizeVerificationEnabled)
            {
                ElredorDataFeatureBase.QueryChunkData data = new ElredorDataFeatureBase.QueryChunkData();
                data.requestTransaction = requestTransaction;
                data.condition = row;
                data.count = 0;
                data.yesToAll = false;
                data.dialog = null;
                ElredorDataSet dataSet = this.MainDataAdapter.DataSet;
                try
                {
                    // The search itself fetches only key and display columns; the first hit is
                    // then loaded fully through PopulateDocument.
                    this.SetIncludedColumnsForGetMethod(row);
                    ElredorDataTable elredorDataTable = dataSet.Tables[0].Columns.CreateTable();
                    this.MainDataAdapter.DataSet = new ElredorDataSet();
                    this.MainDataAdapter.DataSet.Tables.Add(elredorDataTable);
                    this.MainDataAdapter.Fill(row, options, this.InitialQueryChunkSize, new ElredorQueryChunkNotifyDelegate(this.notifyQueryChunk), data);
                    int count = this.MainDataAdapter.DataSet.Tables[0].Rows.Count;
                    this.documentSelectorRows = this.MainDataAdapter.DataSet.Tables[0].Rows;
                    this.CollectionChanged(this.documentSelectorRows, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    this.MainDataAdapter.DataSet = dataSet;
                    if (count > 0)
                    {
                        this.PopulateDocument(this.documentSelectorRows[0]);
                        if (this.Document != null)
                            this.MainDataAdapter.DataSet.Tables[0].Rows[0].LoadDataRow(this.Document);
                    }
                    else if (row.GetCondition() != null)
                        ElredorMessageBox.Show(Resources.NoDataFound, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
                }
                finally
                {
                    // Restores the original DataSet even when Fill throws, and disposes any dialog
                    // the chunk callback opened.
                    this.MainDataAdapter.DataSet = dataSet;
                    this.FeatureService.EndRequestTransaction(requestTransaction);
                    if (data.dialog != null)
                        data.dialog.Dispose();
                }
            }
            else
            {
                try
                {
                    this.MainDataAdapter.Fill(row, options);
                    if (row.GetCondition() != null && this.DataSet.Tables[0].Rows.Count == 0)
                        ElredorMessageBox.Show(Resources.NoDataFound, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
                }
                finally
                {
                    this.FeatureService.EndRequestTransaction(requestTransaction);
                }
            }
        }

        /// <summary>
        /// Removes the action, id, selection, source and all search parameters, plus every key
        /// parameter, before a new action is written.
        /// </summary>
        private void ClearPredefinedUrlParameters(ElredorUrlAddress url)
        {
            this.RemoveUrlParameters(url, urlParameterAction, urlParameterId, urlParameterSelection, urlParameterSource, urlParameterClientSearch, urlParameterExternalSearch, urlParameterClientSearchGzip);
            this.RemoveUrlKeyParameters(url);
        }

        private void RemoveUrlParameters(ElredorUrlAddress url, params string[] parameters)
        {
            // Iterates backwards so RemoveAt does not skip the element that moves into the freed
            // slot. Names are matched exactly and case-sensitively.
            for (int index = url.Parameters.Count - 1; index >= 0; --index)
            {
                if (Array.IndexOf<string>(parameters, url.Parameters[index].ParameterName) >= 0)
                    url.Parameters.RemoveAt(index);
            }
        }

        private void RemoveUrlKeyParameters(ElredorUrlAddress url)
        {
            for (int index = url.Parameters.Count - 1; index >= 0; --index)
            {
                ElredorUrlParameter parameter = url.Parameters[index];
                // Matches "key" and any name with a digit right after "key": "key1", "key12" and
                // even "key2x" are removed, while "keyboard" stays. This differs from
                // ClearKeyParameters.
                if (parameter.ParameterName == "key" || parameter.ParameterName.StartsWith("key") && parameter.ParameterName.Length > 3 && char.IsNumber(parameter.ParameterName, 3))
                    url.Parameters.RemoveAt(index);
            }
        }

        /// <summary>
        /// Works on a clone, so the current URL stays unchanged, and navigates to either the
        /// default template or a new document.
        /// </summary>
        private void CommandNew_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            e.Handled = true;
            string defaultTemplateId = this.GetDefaultTemplateId();
            if (this.IsValidDefaultTemplate(defaultTemplateId))
            {
                ElredorUrlAddress url = this.ActivityContext.UrlAddress.Clone();
                this.ClearPredefinedUrlParameters(url);
                url.SetParameter(urlParameterAction, urlParameterValueTemplate);
                url.SetParameter(urlParameterId, defaultTemplateId);
                this.NavigationService.Navigate(url, false, true);
            }
            else
            {
                ElredorUrlAddress url = this.ActivityContext.UrlAddress.Clone();
                this.ClearPredefinedUrlParameters(url);
                url.SetParameter(urlParameterAction, urlParameterValueNew);
                this.NavigationService.Navigate(url, false, true);
            }
        }

        private void CommandSaveTemplate_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            e.Handled = true;
            // Wraps the current document in a new table over Meta, ends pending edits, and hands
            // the table to the template service under this feature's entity, title and name.
            ElredorDataTable table = new ElredorDataTable(this.Meta);
            table.Rows.Add(this.Document);
            if (table != null)
                this.EndAllCurrentEdits();
            this.TemplateManagerService.SaveTemplate(this.Explorer, table, this.Meta.Entity, this.Title, this.ToString());
            this.UIHasBeenDirty = false;
        }

        /// <summary>
        /// The command shows only when templates are enabled and the active feature is a document
        /// container that has metadata. It is enabled only while there are unsaved changes and the
        /// feature is not read-only.
        /// </summary>
        private void CommandSaveTemplate_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            IElredorDataFeature elredorDataFeature = null;
            if (this.Explorer != null && this.Explorer.FeatureSupport.FeatureSettings.UseTemplates && this.Explorer.NavigationNotification.ActiveFeature is IElredorDocumentContainer)
            {
                elredorDataFeature = this.Explorer.NavigationNotification.ActiveFeature as IElredorDataFeature;
                if (elredorDataFeature != null && elredorDataFeature.Meta != null)
                {
                    this.CommandSaveTemplate.Visible = true;
                    this.CommandSaveTemplate.Enabled = (this.DataAdaptersDirty || this.UIDirty) && !this.ReadOnly;
                    return;
                }
            }
            this.CommandSaveTemplate.Visible = false;
            this.CommandSaveTemplate.Enabled = false;
        }

        private void CommandDuplicate_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            e.Handled = true;
            // Clears the search and key parameters from a clone, then writes the current document
            // into the URL through SetNavigateUrl. MergeDuplicateSource reads that back through
            // GetRowsFromNavigateUrl.
            ElredorUrlAddress url = this.ActivityContext.UrlAddress.Clone();
            if (url.GetParameter(urlParameterClientSearch, null) != null)
                url.Parameters.Remove(urlParameterClientSearch);
            if (url.GetParameter(urlParameterExternalSearch, null) != null)
                url.Parameters.Remove(urlParameterExternalSearch);
            if (url.GetParameter(urlParameterClientSearchGzip, null) != null)
                url.Parameters.Remove(urlParameterClientSearchGzip);
            this.ClearKeyParameters(url);
            ElredorDataFeatureBase.SetNavigateUrl(url, this.Document);
            url.SetParameter(urlParameterAction, urlParameterValueDuplicate);
            this.NavigationService.Navigate(url);
        }

        /// <summary>
        /// Removes parameters named "key" plus an integer, ignoring case: "KEY7" is removed, while
        /// "key2x" and plain "key" stay because the rest does not parse as an int.
        /// </summary>
        private void ClearKeyParameters(ElredorUrlAddress urlAddress)
        {
            List<ElredorUrlParameter> elredorUrlParameterList = new List<ElredorUrlParameter>();
            foreach (ElredorUrlParameter elredorUrlParameter in urlAddress.Parameters)
            {
                int result;
                if (elredorUrlParameter.ParameterName.StartsWith("key", StringComparison.OrdinalIgnoreCase) && int.TryParse(elredorUrlParameter.ParameterName.Substring(3, elredorUrlParameter.ParameterName.Length - 3), out result))
                    elredorUrlParameterList.Add(elredorUrlParameter);
            }
            foreach (ElredorUrlParameter parameter in elredorUrlParameterList)
                urlAddress.Parameters.Remove(parameter);
        }

        /// <summary>
        /// Allowed only when there is a data table and a document with a non-empty key, and the
        /// feature is not read-only.
        /// </summary>
        private void CommandDuplicate_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            e.Handled = true;
            bool canDuplicate = false;
            if (this.ActivityContext.UrlAddress != null && this.MainDataAdapter != null && (this.MainDataAdapter.DataSet != null && this.MainDataAdapter.DataSet.Tables.Count > 0) && !string.IsNullOrEmpty(this.DocumentKey))
                canDuplicate = true;
            this.CommandDuplicate.Enabled = canDuplicate && !this.ReadOnly;
        }

        private void CommandDelete_Inquire(object sender, ElredorCommandInquireEventArgs e)
        {
            e.Handled = true;
            // Deleting is not offered for a new or draft URL, because those documents are not
            // stored records yet.
            this.CommandDelete.Enabled = this.Meta != null && !this.IsNew && (!this.IsDraft && !this.ReadOnly);
        }

        /// <summary>
        /// The feature itself is the record key list.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IElredorRecordKeyList RecordKeyList
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Columns named in the metadata's format string, or null without metadata; SortColumn
        /// indexes this collection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElredorDataColumnCollection DisplayColumns
        {
            get
            {
                if (this.Meta != null)
                    return this.Meta.GetFormatStringColumns();
                return null;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElredorDataRowCollection Records
        {
            get
            {
                return this.documentSelectorRows;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElredorDataRow SelectedRecord
        {
            // Finds the list row whose formatted primary key equals DocumentKey by a linear
            // search; returns null when there is no list or document, or the document is not in
            // the list.
            get
            {
                if (this.documentSelectorRows != null)
                {
                    string documentKey = this.DocumentKey;
                    if (!ElredorString.IsEmpty(documentKey))
                    {
                        foreach (ElredorDataRow elredorDataRow in this.documentSelectorRows)
                        {
                            if (elredorDataRow.FormatPrimaryKey() == documentKey)
                                return elredorDataRow;
                        }
                    }
                }
                return null;
            }
            // A null value is ignored. Pending edits are ended and the user may be asked to save;
            // cancelling leaves the current document in place. The record is then reloaded from a
            // new row holding only its key, not taken from the list row.
            set
            {
                if (value == null)
                    return;
                this.EndAllCurrentEdits();
                ElredorCancelDiscardEventArgs e = new ElredorCancelDiscardEventArgs();
                this.AskForSaveIfDirty(e);
                if (e.Cancel)
                    return;
                this.UIHasBeenDirty = false;
                ElredorDataRow row = value.Columns.CreateRow();
                row.LoadPrimaryKey(value.FormatPrimaryKey());
                this.PopulateDocument(row);
                this.Explorer.FeatureSupport.OnFeatureDocumentCountChanged();
                // Thrown after the attempted load when the key no longer finds a record.
                if (this.Document == null)
                    throw new ElredorDataNotFoundException(string.Empty);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SelectedRecordRowId
        {
            // Empty when no list row matches the current document.
            get
            {
                if (this.SelectedRecord != null)
                    return this.SelectedRecord.RowIdentity;
                return string.Empty;
            }
            // Selects by row identity and throws ElredorDataNotFoundException when no list row
            // matches.
            set
            {
                if (this.documentSelectorRows != null)
                {
                    for (int index = 0; index < this.documentSelectorRows.Count; ++index)
                    {
                        if (this.documentSelectorRows[index].RowIdentity == value)
                        {
                            this.SelectedRecord = this.documentSelectorRows[index];
                            return;
                        }
                    }
                }
                throw new ElredorDataNotFoundException(string.Empty);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanSelectNextRecord
        {
            get
            {
                // For a list of 3, index 2 gives false and index 1 gives true; no selection (-1)
                // gives false.
                int selectedRowIndex = this.GetSelectedRowIndex();
                if (selectedRowIndex >= 0)
                    return selectedRowIndex < this.documentSelectorRows.Count - 1;
                else
                    return false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanSelectPreviousRecord
        {
            get
            {
                return this.GetSelectedRowIndex() > 0;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SortColumn
        {
            get
            {
                return this.sortCol;
            }
            // PropertyChanged is raised on every set, even when the value does not change.
            set
            {
                this.sortCol = value;
                if (this.PropertyChanged == null)
                    return;

                this.PropertyChanged(this, new PropertyChangedEventArgs("SortColumn"));
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SortOrder SortDirection
        {
            get
            {
                return this.sortOrder;
            }
            set
            {
                this.sortOrder = value;
                if (this.PropertyChanged == null)
                    return;

                this.PropertyChanged(this, new PropertyChangedEventArgs("SortDirection"));
            }
        }

        public void SelectNextRecord()
        {
            int selectedRowIndex = this.GetSelectedRowIndex();
            // Nothing happens with no selection or when the last row is selected; otherwise the
            // move reloads the document and may prompt to save.
            if (selectedRowIndex == -1 || selectedRowIndex >= this.documentSelectorRows.Count - 1)
                return;
            this.SelectedRecord = this.documentSelectorRows[selectedRowIndex + 1];
        }

        public void SelectPreviousRecord()
        {
            int selectedRowIndex = this.GetSelectedRowIndex();
            if (selectedRowIndex == -1 || selectedRowIndex <= 0)
                return;
            this.SelectedRecord = this.documentSelectorRows[selectedRowIndex - 1];
        }

        public void RecordKeyListSort()
        {
            // A copy of the list taken before sorting keeps the selected row object, so it can be
            // found again at its new position afterwards.
            ElredorDataRow[] elredorDataRowArray = new ElredorDataRow[this.documentSelectorRows.Count];
            this.documentSelectorRows.CopyTo(elredorDataRowArray, 0);
            int selectedRowIndex = this.GetSelectedRowIndex();
            // SortOrder.None maps to 0, Ascending to 1, and any other order to 2.
            this.documentSelectorRows.SortRows(this.DisplayColumns[this.SortColumn], this.SortDirection != SortOrder.None ? (this.SortDirection == SortOrder.Ascending ? 1 : 2) : 0);
            // Reselecting goes through the SelectedRecord setter, so it reloads the document and
            // may ask to save.
            this.SelectedRecord = this.documentSelectorRows[this.documentSelectorRows.IndexOf(elredorDataRowArray[selectedRowIndex])];
            if (this.CollectionChanged == null)
                return;
            this.CollectionChanged(this.documentSelectorRows, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Compares RowIdentity rather than object references; returns -1 when there is no list, no
        /// selected record, or no match.
        /// </summary>
        private int GetSelectedRowIndex()
        {
            ElredorDataRow selectedRecord = this.SelectedRecord;
            if (this.documentSelectorRows != null && selectedRecord != null)
            {
                for (int index = 0; index < this.documentSelectorRows.Count; ++index)
                {
                    if (this.documentSelectorRows[index].RowIdentity == selectedRecord.RowIdentity)
                        return index;
                }
            }
            return -1;
        }

        [Browsable(false)]
        public virtual bool AttachmentsEnabledUser
        {
            get
            {
                return true;
            }
        }

        [Browsable(false)]
        public virtual string AttachmentLuName
        {
            get
            {
                // The metadata entity, or an empty string when there is no metadata or entity.
                return ElredorSingleDocumentFeatureBase.GetAttachmentLuName(this.CurrentMeta);
            }
        }

        [Browsable(false)]
        public virtual Dictionary<string, string> AttachmentKeys
        {
            get
            {
                return ElredorSingleDocumentFeatureBase.GetAttachmentKeys(this.CurrentMeta, this.Document);
            }
        }

        public Dictionary<string, string> AttachmentKeyDescriptions
        {
            get
            {
                return ElredorSingleDocumentFeatureBase.GetAttachmentKeyDescriptions(this.CurrentMeta, this.Document);
            }
        }

        internal static string GetAttachmentLuName(ElredorDataColumnCollection meta)
        {
            if (meta == null || meta.Entity == null)
                return string.Empty;
            return meta.Entity;
        }

        /// <summary>
        /// Maps each primary key column name, passed through ToUpperCaseName, to that column's
        /// value in the document as a string; returns null when the metadata or document is
        /// missing.
        /// </summary>
        internal static Dictionary<string, string> GetAttachmentKeys(ElredorDataColumnCollection meta, ElredorDataRow document)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            if (meta == null || document == null)
                return null;
            IEnumerator enumerator = meta.PrimaryKey.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ElredorDataColumn current = (ElredorDataColumn)enumerator.Current;
                dictionary.Add(ElredorDataColumn.ToUpperCaseName(current.Name), current.GetValue(document).ToString());
            }
            return dictionary;
        }

        /// <summary>
        /// Returns one header per column in column order. Translations for all columns that have a
        /// TermPath are fetched in one call, and the display name is used when no translation is
        /// found.
        /// </summary>
        private static List<string> GetTranslationsForColumnHeaders(ElredorDataColumnCollection columns)
        {
            List<string> termPaths = new List<string>();
            Dictionary<string, string> dictionary = null;
            List<string> headers = new List<string>();
            for (int index = 0; index < columns.Count; ++index)
            {
                if (ElredorString.HasValue(columns[index].TermPath))
                    termPaths.Add(columns[index].TermPath);
            }
            if (termPaths.Count > 0)
                dictionary = IElredorApplication.ElredorApplication.ResourceUtilities.GetModelTranslations(termPaths);
            for (int index = 0; index < columns.Count; ++index)
            {
                string header = columns[index].DisplayName;
                if (dictionary != null && columns[index].TermPath != null && dictionary.ContainsKey(columns[index].TermPath))
                    header = dictionary[columns[index].TermPath];
                headers.Add(header);
            }
            return headers;
        }

        internal static Dictionary<string, string> GetAttachmentKeyDescriptions(ElredorDataColumnCollection meta, ElredorDataRow document)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            if (meta == null || document == null)
                return null;
            ElredorDataColumnCollection primaryKey = meta.PrimaryKey;
            // Headers line up with the key columns by position, which is why they are read by
            // index.
            List<string> headersForColumnHeaders = ElredorSingleDocumentFeatureBase.GetTranslationsForColumnHeaders(primaryKey);
            for (int index = 0; index < primaryKey.Count; ++index)
                dictionary.Add(ElredorDataColumn.ToUpperCaseName(primaryKey[index].Name), headersForColumnHeaders[index]);
            return dictionary;
        }

        public IEnumerator GetEnumerator()
        {
            // Reads through RecordKeyList, so a subclass that overrides it changes what gets
            // enumerated.
            if (this.RecordKeyList.Records != null)
                return this.RecordKeyList.Records.GetEnumerator();
            else
                return this.GetEmptyEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// An iterator that yields nothing, so enumeration never returns null when there is no
        /// list.
        /// </summary>
        private IEnumerator GetEmptyEnumerator()
        {
            yield break;
        }
    }
}
