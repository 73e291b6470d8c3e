using System;
using System.Windows.Forms;

using Weltador.Elredor.Windows.Forms;
using System.ComponentModel;

using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.Interfaces;
using AccessProvider = Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Feature.Properties;

namespace Weltador.Elredor.Feature
{
    /// <summary>
    /// Base class for features.
    /// </summary>
    public class ElredorFeatureFormBase : ElredorForm, IElredorFeature
    {
        /// <summary>
        /// Set the first time the form is activated, so FeaturePopulate runs once per form even
        /// though Activated fires on every return of focus.
        /// </summary>
        bool populated = false;
        IElredorUserProfileAutomationService userProfileService;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Parameterless path for the designer; it passes a null explorer, so no services are
        /// looked up and the user profile is neither loaded nor written.
        /// </summary>
        private ElredorFeatureFormBase() : this(null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <c>ElredorFeatureFormBase</c> class.
        /// </summary>
        public ElredorFeatureFormBase(IElredorExplorer explorer)
            : base(explorer)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        #region Custom Dispose handling
        /// <summary>
        /// Clean up any resources used by the ElredorFeatureFormBase.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support. Do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.HelpButton = true;
            this.Name = "ElredorFeatureFormBase";
            this.Load += new EventHandler(FeatureFormBase_Load);
            this.Activated += new EventHandler(FeatureFormBase_Activated);
            this.Closing += new CancelEventHandler(FeatureFormBase_Closing);
            this.Closed += new EventHandler(FeatureFormBase_Closed);
            this.HelpRequested += new HelpEventHandler(FeatureBase_HelpRequested);
            this.HelpButtonClicked += new CancelEventHandler(FeatureBase_HelpButtonClicked);
        }
        #endregion

        public event EventHandler TitleChanged;

        #region IElredorFeature Members
        /// <summary>
        /// The feature object is about to be loaded.
        /// </summary>
        public virtual void FeatureLoading(IElredorExplorer explorer)
        {
            // With no explorer there is no profile service, and the profile load below does
            // nothing.
            if (explorer != null)
            {
                GetServices(explorer);
            }
            // The profile is keyed by the runtime type's full name, so each subclass keeps its own
            // stored settings.
            LoadFeatureUserProfile();
        }

        /// <summary>
        /// The feature object has been loaded. The page is loaded at this stage but
        /// is not visible on the form.
        /// </summary>
        public virtual void FeatureLoaded()
        {
        }

        /// <summary>
        /// The feature object is about to be be activated (i.e. visible). The page is
        /// visible at this stage but has not been activated with the keyboard focus.
        /// </summary>
        public virtual void FeatureActivating()
        {
        }

        /// <summary>
        /// The feature object has been activated. The first control on the page received keyboard focus.
        /// </summary>
        public virtual void FeatureActivated()
        {
        }

        /// <summary>
        /// The page has been selected for the first time. At this stage the feature should populate itself, e.g. fill its DataSet(s) with rows from
        /// the database.
        /// </summary>
        public virtual void FeaturePopulate()
        {
        }


        /// <summary>
        /// The feature object is about to be deactivated. At this stage, the feature has a chance to cancel the activation of the
        /// previously selected page, usually information about this is transfered on the ElredorCancelEventArgs, and can be checked in the
        /// Feature using ElredorCancelEventArg.Cancel. ElredorCancelEventArg also provides Discard property to let IElredorFeature know its time to
        /// release its resources. In case of a multi page feature, ElredorPageTypeCollection.ReleaseAllPages() can be used to release all loaded pages.
        /// </summary>
        public virtual void FeatureDeactivating(ElredorCancelDiscardEventArgs e)
        {
        }


        /// <summary>
        /// The page has been deactivated. At this stage one should not access any controls since
        /// they have been deactivated.
        /// </summary>
        public virtual void FeatureDeactivated()
        {
            // Profile values are written back here, and closing calls this only when the close was
            // not cancelled.
            WriteFeatureUserProfile();
        }

        /// <summary>
        /// The page is about to be unloaded. The page is in the process of being
        /// removed from the form. The page is still accessible at this stage.
        /// </summary>
        public virtual void FeatureUnloading()
        {
        }
        
        /// <summary>
        /// The page has been unloaded, i.e. it does not exist any more. The page is disposed
        /// in conjunction with this event after the exit from this method and it can't be used after this.
        /// </summary>
        public virtual void FeatureUnloaded()
        {
        }

        /// <summary>
        /// The main data source has been changed. The feature should populate itself.
        /// </summary>
        public virtual void MainDataSourceChanged(bool featureIsActivating)
        {
        }

        /// <summary>
        /// The name of the page as it appears on the edge of the dialog.
        /// To remove the edge, simply return the empty string (i.e. ElredorString.Empty).
        /// </summary>
        [Browsable(false)]
        public virtual string Title
        {
            get
            {
                return Name;
            }
        }


        /// <summary>
        /// Long title.
        /// </summary>
        [Browsable(false)]
        public virtual string LongTitle
        {
            get
            {
                return Title;
            }
        }
        [
            Browsable(false)
        ]
        public virtual ElredorPageViewType ActiveViewMode
        {
            get
            {
                return ElredorPageViewType.Dialog;
            }
        } 
        #endregion

        #region IElredorFeature Methods
        /// <summary>
        /// Subclasses call this after their Title changes so hosts listening on TitleChanged can
        /// refresh the caption.
        /// </summary>
        public virtual void OnTitleChanged()
        {
            if (TitleChanged != null)
            {
                TitleChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Overidden methods
        /// <summary>
        /// Closing hook that runs after FeatureDeactivating has allowed the close; setting e.Cancel
        /// here keeps the form open and skips FeatureDeactivated and FeatureUnloading.
        /// </summary>
        protected virtual void OnClosing(CancelEventArgs e)
        {
        }
        #endregion

        #region Local methods
        private void GetServices(IElredorExplorer explorer)
        {
            // Needs explorer.Application to be set; a null service result is allowed and turns
            // profile load and write into no-ops.
            userProfileService = explorer.Application.Services.GetServiceProvider<IElredorUserProfileAutomationService>();
        }

        /// <summary>
        /// Shows the Extended Help window.
        /// </summary>
        void ShowWhatsThis()
        {
            // Without an explorer there is no host window to switch to the help cursor, so nothing
            // happens.
            if (Explorer != null)
            {
                Explorer.ExplorerForm.Cursor = Cursors.Help;
                ElredorWhatsThis whats = new ElredorWhatsThis(this.Explorer, this);
                // Capturing the mouse lets the next click on a control go to the help window
                // instead of to that control.
                whats.Capture = true;
            }
        }

        private void LoadFeatureUserProfile()
        {
            if (userProfileService != null)
            {
                // The profile is loaded before its values are applied to this form's controls.
                userProfileService.LoadUserProfile(ElredorControlHost.FEATURE, GetType().FullName);
#pragma warning disable WELTADOR7014
                userProfileService.SetProfileValues(this, ElredorControlHost.FEATURE, GetType().FullName);
#pragma warning restore WELTADOR7014
            }
        }

        private void WriteFeatureUserProfile()
        {
            if (userProfileService != null)
            {
                userProfileService.WriteProfileValues(this, ElredorControlHost.FEATURE, GetType().FullName);
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Exceptions thrown while handling window messages are shown to the user and then
        /// swallowed, so the message loop keeps running.
        /// </summary>
        protected override void WndProc(
            ref Message m)
        {
            try
            {
                base.WndProc(ref m);
            }
            catch (Exception ee)
            {
                ElredorException err = new ElredorSystemException("Error in WndProc", ee);
                err.Show();
            }
        } 
        #endregion

        #region Event Handlers
        /// <summary>
        /// Order is fixed: services and profile first, then FeatureLoaded (where subclasses
        /// subscribe to adapters), then FeatureActivating. A failure is shown and the form still
        /// opens.
        /// </summary>
        private void FeatureFormBase_Load(object sender,
            EventArgs e)
        {
            try
            {
                // Feature loading
                FeatureLoading(Explorer);
                FeatureLoaded();
                FeatureActivating();
            }
            catch (Exception ex)
            {
                ElredorException.Show("Failed to show dialog", ex);
            }
        }


        private void FeatureFormBase_Activated(object sender,
            EventArgs e)
        {
            FeatureActivated();
            // The populated flag is set before FeaturePopulate runs, so a populate that throws is
            // not retried on later activations.
            if (!populated)
            {
                populated = true;
                FeaturePopulate();
            }
        }


        /// <summary>
        /// Closing sequence: ask the feature, then OnClosing (the unsaved-data prompt in
        /// subclasses). Deactivate and unload only if neither cancels.
        /// </summary>
        private void FeatureFormBase_Closing(object sender,
            CancelEventArgs e)
        {
            ElredorCancelDiscardEventArgs cde = new ElredorCancelDiscardEventArgs();
            FeatureDeactivating(cde);
            e.Cancel = cde.Cancel;
            if (!e.Cancel)
            {
                OnClosing(e);
                if (!e.Cancel)
                {
                    // Feature unloading
                    FeatureDeactivated();
                    FeatureUnloading();
                }
            }
        }

        private void FeatureFormBase_Closed(object sender,
            EventArgs e)
        {
            // Runs after the close has gone through; subclasses release their handlers here.
            FeatureUnloaded();
        }

        private void FeatureBase_HelpButtonClicked(object sender,
            CancelEventArgs e)
        {
            ShowWhatsThis();
            // Cancelling stops the standard help-button mode, so the extended help window is used
            // instead.
            e.Cancel = true;
        }


        private void FeatureBase_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Shift+F1 opens extended help on a control. Plain F1 opens the client help topic
            // named after this form's type.
            if ((ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                ShowWhatsThis();
            }
            else
            {
                if (Explorer != null)
                {
                    IElredorHelpService helpService = Explorer.Services.GetServiceProvider<IElredorHelpService>();

                    System.Collections.Generic.Dictionary<ElredorHelpParameterType, object> parameters = 
                        new System.Collections.Generic.Dictionary<ElredorHelpParameterType, object>();
                    parameters.Add(ElredorHelpParameterType.Context, GetType().FullName);
                    // No null check here: the explorer must have a help service registered.
                    helpService.ShowElredorHelp( ElredorHelpType.Page, parameters);
                }
            }
            // Marked handled in every branch so the request does not bubble to the parent form.
            hlpevent.Handled = true;
        }
        #endregion
    }
}
