using System;
using System.Windows.Forms;
using System.ComponentModel;
using Weltador.Elredor.Windows.Forms;
using AccessProvider = Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Feature.Properties;

namespace Weltador.Elredor.Feature
{
    /// <summary>
    /// Base class for data features.
    /// </summary>
    public class ElredorDataFeatureFormBase :
        ElredorFeatureFormBase,
        IElredorDataFeature,
        IElredorPreDefinedCommands,
        IElredorBindingContainer
    {
        /// <summary>
        /// The data adapters found in the feature object.
        /// </summary>
        private ElredorActivityDataAdapter[] adapters;
        /// <summary>
        /// The only adapter the default EnumerateDataAdapters returns; if it is null, no adapters
        /// are tracked, filled or saved.
        /// </summary>
        private ElredorActivityDataAdapter mainDataAdapter;

        /// <summary>
        /// The validation failed event handler multicast delegate.
        /// </summary>
        public event ElredorCancelEventHandler ValidateBeforeSaveFailed;
        private System.ComponentModel.IContainer components;

        #region Custom Dispose handling
        /// <summary>
        /// Clean up any resources used by the ElredorDataFeatureFormBase.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Dirty and row handlers are removed so the data sets do not keep this form alive
            // after it is disposed.
            if (disposing)
            {
                // Dispose adapters, etc.
                UnsubscribeFromAdapters();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Contruction
        Weltador.Elredor.Windows.Forms.ElredorCommand commandSave;
        Weltador.Elredor.Windows.Forms.ElredorCommand commandNew;
        Weltador.Elredor.Windows.Forms.ElredorCommand commandDelete;
        /// <summary>
        /// Shared by every form on the same thread; ActivatePreDefinedCommands points it at the
        /// commands of whichever form calls it last.
        /// </summary>
        [ThreadStatic]
        static ElredorDataFeatureBaseCommands dataFeatureBaseCommands;

        /// <summary>
        /// Initializes a new instance of the <c>ElredorDataFeatureFormBase</c> class.
        /// </summary>
        [Obsolete("This method is obsolete, use a constructor which gets in the IElredorExplorer. Might need to be retained since some designers seem to fail when this is removed.", false)]
        private ElredorDataFeatureFormBase() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <c>ElredorDataFeatureFormBase</c> class.
        /// </summary>
        public ElredorDataFeatureFormBase(IElredorExplorer explorer)
            : base(explorer)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <c>ElredorDataFeatureFormBase</c> class.
        /// </summary>
        public ElredorDataFeatureFormBase(ElredorActivityContext activityContext, IElredorExplorer explorer)
            : this(explorer)
        {
            // Replaces the context that InitializeComponent created, so the object passed in here
            // is used directly.
            this.activityContext = activityContext;
        }

        /// <summary>
        /// Initializes a new instance of the <c>ElredorDataFeatureFormBase</c> class.
        /// </summary>
        public ElredorDataFeatureFormBase(ElredorActivityContext activityContext, ElredorActivityDataAdapter mainDataAdapter, IElredorExplorer explorer)
            : this(explorer)
        {
            this.activityContext = activityContext;
            this.mainDataAdapter = mainDataAdapter;
        }

        /// <summary>
        /// The ElredorActivityDataAdapter which will be used in default implementations for <see cref="DataSet"/>.
        /// </summary> 
        public ElredorActivityDataAdapter MainDataAdapter
        {
            get { return mainDataAdapter; }
            set { mainDataAdapter = value; }
        }

        /// <summary>
        /// Calls EndCurrentEdit on the IElredorBindingContainer.ControlBindingManager and on
        /// all live binding managers in the BindingContext
        /// </summary>
        private void EndAllCurrentEdits()
        {
            if (this.BindingContext != null)
            {
                // BindingContext entries hold their managers through weak references. Managers
                // that have been collected are skipped.
                foreach (System.Collections.DictionaryEntry de in this.BindingContext)
                {
                    System.Object value = de.Value;

                    if (value != null)
                    {
                        System.WeakReference wr = (System.WeakReference)value;
                        if (wr.Target != null)
                        {
                            ((BindingManagerBase)wr.Target).EndCurrentEdit();
                        }
                    }
                }
            }
            // Committed last, after the other managers; the designer code always creates it, so it
            // is not null.
            this.mainBindingManager.EndCurrentEdit();
        }
        #endregion

        #region Common data handling
        /// <summary>
        /// This method should be overridden when the feature uses different or more data adapters than the base provides.
        /// This method will find all data adapters which resides in this feature or controls attached on this feature, and
        /// subscribe to, or engage, the data for various outmost functions. If the feature uses more data adapters than one, this 
        /// method should be overridden and return all elredorDataAdapters, else the default methods do not work as expected.
        /// Example:
        /// protected override ElredorActivityDataAdapter[] EnumerateDataAdapters()
        ///        {
        ///            return new ElredorActivityDataAdapter[]
        ///            {
        ///                elredorActivityDataAdapter,
        ///                elredorActivityDataAdapter1,
        ///                elredorActivityDataAdapter2
        ///            };
        ///      }
        /// </summary>
        protected virtual ElredorActivityDataAdapter[] EnumerateDataAdapters()
        {
            // Returns null rather than an empty array when there is no main adapter. Callers check
            // for null.
            if (mainDataAdapter != null)
            {
                return new ElredorActivityDataAdapter[] { mainDataAdapter };
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Runs once from FeatureLoaded on the adapters captured there. Adapters whose DataSet is
        /// set later are not subscribed.
        /// </summary>
        private void SubscribeToAdapters()
        {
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
                }
            }
        }

        private void UnsubscribeFromAdapters()
        {
            if (adapters != null)
            {
                for (int i = 0; i < adapters.Length; i++)
                {
                    if (adapters[i].DataSet != null)
                    {
                        // Removing a new delegate works because delegates to the same method on
                        // the same target compare as equal.
                        adapters[i].DataSet.DirtyStateChanged -= new EventHandler(HandleDirtyStateChange);
                        adapters[i].DataSet.RowRemoved -= new ElredorRowCollectionChangedEventHandler(DataSet_RowRemoved);
                        adapters[i].DataSet.RowAdded -= new ElredorRowCollectionChangedEventHandler(DataSet_RowAdded);
                    }
                }
            }
        }

        private void HandleDirtyStateChange(
            object sender,
            EventArgs e)
        {
            InquireCommands(sender, e);
        }


        private void UIDirtyChangedHandler(
            object sender,
            EventArgs e)
        {
            InquireCommands(sender, e);
        }
        #endregion

        #region Overridden methods
        protected override void OnClosing(CancelEventArgs e)
        {
            // Check for unsaved data when user tries to close.
            AskForSaveIfDirty(e);
            base.OnClosing(e);
        }
        #endregion

        #region Unsaved data handling methods
        private void AskForSaveIfDirty(CancelEventArgs e)
        {
            // The non-short-circuit | evaluates both properties, though only the combined result
            // is used.
            if (DataAdaptersDirty | UIDirty)
            {
                DialogResult result =
                    ElredorMessageBox.Show(
                        Resources.SaveChanges,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1,
                        null);
                switch (result)
                {
                    case DialogResult.Cancel:
                        // Cancel
                        e.Cancel = true;
                        break;
                    case DialogResult.Yes:
                        // Save
                        e.Cancel = !Save();
                        break;
                    // No keeps the close going and drops the edits; a closed dialog (None) also
                    // falls through and the form closes.
                    case DialogResult.No:
                        // Don't Save
                        break;
                }
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support. Do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(ElredorDataFeatureFormBase));
            this.activityContext = new ElredorActivityContext(components);
            this.mainBindingManager = 
                new ElredorBindingManager(components);
            this.commandSave = 
                new ElredorCommand(components);
            this.commandNew = 
                new ElredorCommand(components);
            this.commandDelete = 
                new ElredorCommand(components);
            this.SuspendLayout();
            // 
            // commandSave
            // 
            resources.ApplyResources(this.commandSave, "commandSave");
            this.commandSave.ImageResource = "FNDWIN/Save16x16";
            this.commandSave.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandSave_Execute);
            this.commandSave.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandSave_Inquire);
            // 
            // commandNew
            // 
            resources.ApplyResources(this.commandNew, "commandNew");
            this.commandNew.ImageResource = "FNDWIN/New16x16";
            this.commandNew.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandNew_Execute);
            this.commandNew.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandNew_Inquire);
            // 
            // commandDelete
            // 
            resources.ApplyResources(this.commandDelete, "commandDelete");
            this.commandDelete.ImageResource = "FNDWIN/DeleteFile16x16";
            this.commandDelete.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandDelete_Execute);
            this.commandDelete.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandDelete_Inquire);
            // 
            // ElredorDataFeatureFormBase
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ElredorDataFeatureFormBase";
            this.ResumeLayout(false);

        }
        #endregion

        #region IElredorDataFeature Members

        public ElredorActivityContext ActivityContext
        {
            get
            {
                return this.activityContext;
            }
            set
            {
                // Copies into the existing context rather than replacing it, so components bound
                // to that context keep their reference; a null value is handed to CopyFrom as is.
                this.activityContext.CopyFrom(value);
            }
        }

        public ElredorDataSet DataSet
        {
            get { return MainDataAdapter != null ? MainDataAdapter.DataSet : null; }
        }

        /// <summary>
        /// Be default this property will return the column collection of the first table in the data set.
        /// This is to support compatibility with previous release where this property was used to get the
        /// meta data source for field meta data in the UI.
        /// If you are using the new field meta data features this property should be set to null (Nothing)
        /// and <see cref="CurrentMeta"/> should be overridden instead.
        /// </summary>
        [Browsable(false)]
        public virtual ElredorDataColumnCollection Meta
        {
            get
            {
                // Null when there is no data set or it has no tables.
                return DataSet != null && DataSet.Tables.Count > 0 ? DataSet.Tables[0].Columns : null;
            }
        }

        /// <summary>
        /// In this method one should return the ElredorDataColumnCollection to use in the UI for field meta data.
        /// The Meta property will not be used if CurrentMeta is overridden.
        /// The column collection that is returned must support the emsy column name syntax (table.column.column).
        /// </summary>
        [Browsable(false)]
        public virtual ElredorDataColumnCollection CurrentMeta
        {
            get
            {
                return this.Meta;
            }
        }

        #endregion

        #region IElredorFeature Overrides
        private void DataSet_RowRemoved(object sender, ElredorRowCollectionChangedEventArgs e)
        {
            InquireCommands(sender, e);
        }

        private void DataSet_RowAdded(object sender, ElredorRowCollectionChangedEventArgs e)
        {
            InquireCommands(sender, e);
        }

        /// <summary>
        /// Registers event handlers for the data adapters and the UI dirty state.
        /// </summary>
        public override void FeatureLoaded()
        {
            base.FeatureLoaded();
            // The adapters are captured once, here; overriding EnumerateDataAdapters only takes
            // effect if it is ready by the time the form loads.
            adapters = EnumerateDataAdapters();
            SubscribeToAdapters();
            // Edits in bound controls re-run the command inquiries, so Save is enabled as soon as
            // the user types.
            mainBindingManager.InitiateUIDirtyHandler(this, UIDirtyChangedHandler);
        }

        public override void FeatureUnloaded()
        {
            // Removed only on unload and not on dispose; forms that are disposed without closing
            // keep this subscription.
            this.mainBindingManager.UnSubscribeUIDirtyHandler(UIDirtyChangedHandler);
            base.FeatureUnloaded();
        }

        /// <summary>
        /// Executes a query on the query associated with this Feature.
        /// </summary>
        public override void FeaturePopulate()
        {
            base.FeaturePopulate();
            if (adapters != null)
            {
                for (int i = 0; i < adapters.Length; i++)
                {
                    // Each adapter is filled in the order EnumerateDataAdapters returned it.
                    adapters[i].Fill();
                }
            }
        }
        #endregion

        #region Commands - Event handling part 2
        // Used by designer in by-code-event-handling mode.

        /// <summary>
        /// Receives the INQUIRE event for all commands. The following commands are handled in this implementation:
        /// <list type="bullet">
        ///     <item>
        ///         <description><see cref="CommandSave"/></description>
        ///     </item>
        ///     <item>
        ///         <description><see cref="CommandNew"/></description>
        ///     </item>
        ///     <item>
        ///         <description><see cref="CommandDelete"/></description>
        ///     </item>
        /// </list>
        /// </summary>
        protected virtual void InquireCommands(object sender, EventArgs e)
        {
            // Save, New and Delete are all inquired on every data or UI change, so overrides
            // should call base to keep this.
            this.CommandSave.OnInquireEventFired(sender, e);
            this.CommandNew.OnInquireEventFired(sender, e);
            this.CommandDelete.OnInquireEventFired(sender, e);
        }
        #endregion

        #region Commands
        [Browsable(false)]
        public Weltador.Elredor.Windows.Forms.ElredorCommand CommandSave
        {
            get
            {
                return this.commandSave;
            }
        }
        [Browsable(false)]
        public Weltador.Elredor.Windows.Forms.ElredorCommand CommandNew
        {
            get
            {
                return this.commandNew;
            }
        }
        [Browsable(false)]
        public Weltador.Elredor.Windows.Forms.ElredorCommand CommandDelete
        {
            get
            {
                return this.commandDelete;
            }
        }
        #endregion

        #region Dataset handling methods
        /// <summary>
        /// Call this method when you wish to save all data in the data set(s) managed by the feature.
        /// </summary>
        protected virtual bool Save()
        {
            bool retVal = true;
            // Pending control edits must reach the data sets before validation and the dirty
            // checks in InvokeSaveMethods.
            EndAllCurrentEdits();
            PrepareSave();
            // Without handlers, a failed validation makes Save return false. Handlers decide the
            // result by setting Cancel, and Save returns true unless a handler cancels.
            if (ValidateBeforeSave())
            {
                InvokeSaveMethods();
                HandleResultAfterSave();
            }
            else if (ValidateBeforeSaveFailed != null)
            {
                ElredorCancelEventArgs cancelArgs = new ElredorCancelEventArgs();
                ValidateBeforeSaveFailed(this, cancelArgs);
                retVal = !cancelArgs.Cancel;
            }
            else
            {
                retVal = false;
            }

            // Run after every outcome so Save is disabled once nothing is dirty.
            InquireCommands(null, null);
            return retVal;
        }

        /// <summary>
        /// Should be overridden if there are actions to be executed before the save actually is executed.
        /// </summary>
        protected virtual void PrepareSave()
        {
        }

        /// <summary>
        /// Should be overridden if other validation than possible DataSet validation should be carried out.
        /// </summary>
        protected virtual bool ValidateBeforeSave()
        {
            // Form validation fails first, so the data sets are not checked at all.
            if (!this.Validate())
                return false;

            bool allDataSetsOk = true;

            if (adapters != null)
            {
                // Every data set is validated even after one fails, so all of their errors are
                // marked at once.
                foreach (ElredorActivityDataAdapter adapter in adapters)
                {
                    // Adapters without a DataSet are skipped, as in DataAdaptersDirty.
                    if (adapter.DataSet != null && !adapter.DataSet.Validate())
                    {
                        allDataSetsOk = false;
                    }
                }
            }
            return allDataSetsOk;
        }

        /// <summary>
        /// Does the actual saving. Should be overridden if there are more data adapters than the main data adapter.
        /// </summary>
        protected virtual void InvokeSaveMethods()
        {
            if (adapters != null)
            {
                for (int i = 0; i < adapters.Length; i++)
                {
                    // Only dirty data sets are updated, in adapter order. An exception stops the
                    // loop, so later adapters are not saved.
                    if (adapters[i].DataSet != null && adapters[i].DataSet.Dirty)
                    {
                        try
                        {
                            adapters[i].Update();
                        }
                        catch (ElredorValidationException ex)
                        {
                            // Always rethrows, so a validation error goes out of Save and
                            // HandleResultAfterSave is not called.
                            HandleValidationExceptions(ex, i);
                        }
                    }
                }
            }
        }

        private void HandleValidationExceptions(ElredorValidationException ex, int i)
        {
            // The server can send the rejected record as Base64 row bytes. The matching local row
            // is found by its row identity and given the invalid values to display.
            if (ElredorString.HasValue(ex.ValidatedRecord))
            {
                ElredorDataRow dbrow = null;
                ElredorDataRow brwRow = new ElredorDataRow();
                brwRow.LoadBytes(Convert.FromBase64String(ex.ValidatedRecord));
                if (adapters[i].FindRow(brwRow.RowIdentity, ref dbrow))
                {
                    dbrow.ApplyInvalidValues(brwRow);
                }
            }
            throw ex;
        }

        /// <summary>
        /// Should be overridden if there are more data adapters than the main data adapter
        /// </summary>
        protected virtual void HandleResultAfterSave()
        {
        }

        /// <summary>
        /// Returns true if any data adapter holds dirty data. This method can be overridden if more data adapters than the main data adapter
        /// are used. 
        /// </summary>
        protected virtual bool DataAdaptersDirty
        {
            get
            {
                if (adapters == null)
                    return false;

                for (int i = 0; i < adapters.Length; i++)
                {
                    if (adapters[i].DataSet != null && adapters[i].DataSet.Dirty)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Executes if the user has changed something, such as text in a text box, etc.
        /// </summary>
        protected virtual bool UIDirty
        {
            get
            {
                return mainBindingManager.UIDirty;
            }
        }

        #endregion

        #region Generic New and Delete methods
        /// <summary>
        /// This method should be overridden on features that should be able to handle New requests.
        /// </summary>
        public virtual void New()
        {
        }

        /// <summary>
        /// This method should be overridden on features that should be able to handle Delete requests.
        /// </summary>
        public virtual void Delete()
        {
        }

        #endregion

        #region Command Event handlers
        private void commandSave_Execute(
            object sender,
            ElredorCommandExecuteEventArgs e)
        {

            e.Handled = true;
            Save();
        }

        private void commandNew_Execute(
            object sender,
            ElredorCommandExecuteEventArgs e)
        {
            e.Handled = true;
            this.New();
        }

        private void commandDelete_Execute(
            object sender,
            ElredorCommandExecuteEventArgs e)
        {
            e.Handled = true;
            this.Delete();
        }

        private void commandSave_Inquire(
            object sender,
            ElredorCommandInquireEventArgs e)
        {
            e.Handled = true;
            this.commandSave.Visible = true;
            // Save is enabled only while some adapter data set or bound control has changes.
            this.commandSave.Enabled = DataAdaptersDirty | UIDirty;
        }

        private void commandNew_Inquire(
            object sender,
            ElredorCommandInquireEventArgs e)
        {
            e.Handled = true;
            this.commandNew.Visible = true;
        }

        private void commandDelete_Inquire(
            object sender,
            ElredorCommandInquireEventArgs e)
        {
            e.Handled = true;
            this.commandDelete.Visible = true;
        }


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

        ElredorCommandManager IElredorPreDefinedCommands.PreDefinedCommandManager
        {
            get { return DataFeatureBaseCommands.CommandManager; }
        }

        void IElredorPreDefinedCommands.ActivatePreDefinedCommands()
        {
            ElredorDataFeatureBaseCommands cm = DataFeatureBaseCommands;
            // Points the thread-shared command set at this form's commands, then refreshes their
            // enabled state.
            cm.SaveCommand = commandSave;
            cm.NewCommand = commandNew;
            cm.DeleteCommand = commandDelete;
            InquireCommands(null, null);
        }
        #endregion

        #region IElredorBindingContainer Members
        /// <summary>
        /// Public because designer-generated code in subclasses binds to it; it is created in
        /// InitializeComponent.
        /// </summary>
        public Weltador.Elredor.Windows.Forms.ElredorBindingManager mainBindingManager;
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Weltador.Elredor.AccessProvider.Activity.ElredorActivityContext activityContext;

        public System.ComponentModel.Component ElredorBindingManager
        {
            get { return this.mainBindingManager; }
        }

        #endregion
    }
}
