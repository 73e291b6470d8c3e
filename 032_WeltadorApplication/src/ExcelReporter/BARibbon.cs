/*
 * Drives the add-in's Excel ribbon tab: each click handler hands its work to ReportController,
 * ReportAdmin, ServerAccessor, BARibbonUtility or a dialog form, and the ribbon itself mostly
 * decides which controls are visible or enabled. Ribbon2_Load runs first and has two paths. If
 * login was cancelled, it hides almost every group. Otherwise it wires the event handlers, fills
 * labels, tips and the access-type combo, and computes the first control states. The
 * Update*Visibility methods rebuild Enabled and Visible from server access flags, the mode in
 * BrSystemTemplate and flags of the report book. They run again after report execution, mode
 * changes, re-login and Excel edit-mode changes. Modeless dialogs are kept in fields and reused
 * until disposed, and highlight checkbox states are cached per report sheet.
 */
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.AggregationDomainSpecific;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.ReportSheetInterfaces;
using Weltador.Application.Br.Core.DesignModel.ReportSheetInterfaces.BrCommonInterfaces;
using Weltador.Application.Br.Core.DesignModel.ReportSheetInterfaces.BrCommonInterfaces.Aggregated.ReportSheetInterfaces;
using Weltador.Application.Br.Core.DesignModel.Util;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Extensions;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.Util;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Util;
using Weltador.Application.Br.Util;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.EndUserPane;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportParameter;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportSheet;
using Weltador.Application.ExcelReporter.ServerAccess;
using Weltador.Application.ExcelReporter.Writeback;
using Weltador.Application.ManageExcelReport;
using Weltador.Elredor.AccessProvider.ApplicationUser;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Deployment.Application;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter
{
    public partial class BARibbon : RibbonBase
    {
        // Controls
        private ReportDesigner.Controls.FindDialog findDialog;
        /// <summary>
        /// Validation window kept across clicks. ValidateReport creates it only when it is null or
        /// disposed, and hands the same instance to ReportController.ReportValidator;
        /// loading_ValidationDone shows it after the loading form finishes.
        /// </summary>
        private ReportValidation reportValidator;

        // Based on new settings
        private bool oldState;
        /// <summary>
        /// Raised by the refresh buttons. Only Ribbon2_Load subscribes Options_LoadRefreshClick,
        /// and only on the logged-in path, so with a cancelled login the event has no handler and
        /// the raising code skips it.
        /// </summary>
        public event LoadRefreshEventHandler LoadRefreshClick;
        /// <summary>
        /// Signature of LoadRefreshClick handlers. The sender passed is the ribbon itself, and no
        /// other data travels with the event: the refresh kind is read from refreshMode.
        /// </summary>
        public delegate void LoadRefreshEventHandler(object sender);

        /// <summary>
        /// Indicate the selected template Id to be initialized at the start
        /// </summary>
        private string selectedTemplateId = null; 

        // Refreshing Services
        private RefreshType refreshMode;

        /// <summary>
        /// Set to true only in ReportExecutionDone, and never set back to false in this class.
        /// UpdateWritebackVisibility and UpdateSlicerVisibility accept it or
        /// ReportController.IsReportExecuted as proof that a report has run.
        /// </summary>
        private bool isReportExecuted = false;

        public MenuEventHandler ClickMenuItem;
        public delegate void MenuEventHandler(string tag);

        /// <summary>
        /// Container of designer components. Dispose releases it only when disposing is true and it
        /// was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The RibbonBase constructor needs the VSTO ribbon factory from Globals.
        /// InitializeComponent must run before any of the control fields declared at the end of the
        /// class are touched.
        /// </summary>
        public BARibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary>
        /// Standard dispose pattern: managed components are released only on an explicit Dispose,
        /// never from the finalizer path. The base class then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Read through BrDesignTemplate.Instance on every access and never cached. Every method
        /// here therefore sees whichever report book is loaded at that moment.
        /// </summary>
        private static BrReportBook ReportBook
        {
            get { return BrDesignTemplate.Instance.ReportBook; }
        }

        /// <summary>
        /// Load order matters. Handlers are attached first, then the access-type items, labels,
        /// tips and user details are filled, and only then are control states computed, because
        /// those computations read the same singletons.
        /// </summary>
        private void Ribbon2_Load(object sender, RibbonUIEventArgs e)
        {
            // if login is not completed, only display designer help menu item
            if (BrStateUtil.LoginCancelled)
            {
                // With a cancelled login, every group is hidden first. Then only the settings
                // group and the login info are shown again, so the user can see who and where, but
                // can't start report actions.
                HideAllButtons();
                ViewSettingsAboutLoginInfoOnly();
                // Since we always had to refer to BrReportBook.Instance from the RIBBON bar uninterrupted
                // to avoid exceptions, this is not fine grained. Need to think about a better design option.
                return;
            }

            // Initializations
            this.LoadRefreshClick += new LoadRefreshEventHandler(Options_LoadRefreshClick);
            // ReportExecutionDone refreshes writeback, slicer, import/export and access states
            // whenever a report run finishes, so those buttons follow the executed state rather
            // than the load-time state.
            ReportController.ReportExecuted += new ReportController.ReportExecutedHandler(ReportExecutionDone);
            // Must run before ShowUsedSourceType or SetDataAccessType can show a choice. It
            // creates the two combo items.
            this.AddDataAccessTypes();
            // Mode-dependent labels are chosen from BrSystemTemplate.Instance.Mode at load. After
            // that, ChangeToMode keeps them in step.
            this.SetLabels();
            this.SetScreenTipsAndSuperTips();
            // Fills the user and server buttons and picks the login or re-login look of
            // splitButtonLogIn from whether a server interface exists.
            this.SetUserDetails();
            // BARibbonUtility can push a source type name into the combo through SetDataAccessType
            // without holding a reference to the ribbon.
            BARibbonUtility.ChangeDataAccessTypeEvent += new BARibbonUtility.ChangeDataAccessType(this.SetDataAccessType);
            // WriteBackForm reports the writeback outcome here. AssignWriteBackDataSet stores the
            // message and icon that PromptWritebackStatus shows later.
            WriteBackForm.setWriteBackDataSetEvent += new WriteBackForm.SetWriteBackDataSet(AssignWriteBackDataSet);

            // First pass of the state rules. The same calls are repeated by ReportExecutionDone,
            // ChangeToMode and EnableOrDisableControlsForExcelEditMode whenever their inputs
            // change.
            UpdateWritebackVisibility();
            UpdateSlicerVisibility();
            UpdateImportExportVisibility();
            UpdateAccessVisibility();
            // The shortcut group appears only in design mode, and only when
            // ReportController.ShowShortcutMenu allows it.
            ShowHideShortcutMenu(BrSystemTemplate.Instance.Mode);
        }

        /// <summary>
        /// Call Back Event After Report Template Validation
        /// </summary>
        private void loading_ValidationDone()
        {
            // Wrapping Excel's main window handle in a NativeWindow lets the modeless validator be
            // shown with Excel as its owner.
            NativeWindow win = new NativeWindow();
            win.AssignHandle(new IntPtr(ReportController.Application.Hwnd));
            // A validator that is already open is not shown a second time; it keeps its current
            // state and position.
            if (!reportValidator.Visible)
            {
                reportValidator.Show(win);
            }
            // The handle is released so the NativeWindow wrapper stops holding Excel's window.
            // Callbacks switched off in ValidateReport are switched back on from oldState right
            // after.
            win.ReleaseHandle();

            /// Reset the state
            ReportController.ReenableCallbacks(oldState);
        }

        /// <summary>
        /// Called when Order Report Button is Clicked
        /// </summary>
        private void buttonOrderReport_Click(object sender, RibbonControlEventArgs e)
        {
            // The ordering workflow lives entirely in BARibbonUtility; the ribbon adds nothing
            // before or after it.
            BARibbonUtility.OrderReport();
        }

        /// <summary>
        /// Called when Manage Archive Button is Clicked
        /// </summary>
        private void buttonManage_Click(object sender, RibbonControlEventArgs e)
        {
            // The archive dialog takes mouse capture before it is opened modally. A new instance
            // is built on every click.
            BAReportArchive dialog = new BAReportArchive();
            dialog.Capture = true;
            dialog.ShowDialog();
        }

        /// <summary>
        /// Called when New Report Button is Clicked
        /// </summary>
        private void buttonNewReport_Click(object sender, RibbonControlEventArgs e)
        {
            // Builds a workbook from the report template; see LoadNewReport for how the template
            // path is found.
            LoadNewReport();
        }

        /// <summary>
        /// Called when Save Report Button is Clicked
        /// </summary>
        private void buttonSave_Click(object sender, RibbonControlEventArgs e)
        {
            // Saving and publishing are separate steps in ReportAdmin. Publish acts on a report
            // that was saved before.
            ReportAdmin.SaveReportToDatabase();
        }

        /// <summary>
        /// Called when Publish Report Button is Clicked
        /// </summary>
        private void buttonPublish_Click(object sender, RibbonControlEventArgs e)
        {
            ReportAdmin.PublishSavedReport();
        }

        /// <summary>
        /// Called when About Button is Clicked
        /// </summary>
        private void buttonAbout_Click(object sender, RibbonControlEventArgs e)
        {
            // The About box is modal and built fresh each time.
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog();
        }

        /// <summary>
        /// To Show The Settings Page
        /// </summary>
        private void buttonSettings_Click(object sender, RibbonControlEventArgs e)
        {
            // senderName tells BAOptionsDialog which ribbon button opened it.
            // buttonReportOptions_Click uses a different name for the same dialog.
            senderName = "buttonSettings";
            BAOptionsDialog bAOptionsDialog = new BAOptionsDialog(senderName);
            bAOptionsDialog.ShowDialog();
        }

        /// <summary>
        /// called when Design Mode button is clicked
        /// </summary>
        private void buttonDesign_Click(object sender, RibbonControlEventArgs e)
        {
            // Only the start pane is told to switch. The ribbon itself is updated when the pane
            // calls back into ChangeToMode.
            ReportController.MainCtrl.StartPaneControl.ChangeToDesignMode();
        }

        /// <summary>
        /// called when Report Mode button is clicked
        /// </summary>
        private void buttonReportMode_Click(object sender, RibbonControlEventArgs e)
        {
            // Here only the ribbon controls are changed to report mode; no pane control is called.
            ChangeToMode(ReportMode.ReportMode);
        }

        /// <summary>
        /// Called when Reportmanager Button is Clicked
        /// </summary>
        private void splitButtonReportManager_Click(object sender, RibbonControlEventArgs e)
        {
            // Opened without a ReportManagerMode. The bulk buttons pass Save or Download through
            // ShowReportManager instead.
            ReportManager frm = new ReportManager();
            frm.ShowDialog();
        }

        /// <summary>
        /// called when "Run Report" button is clicked
        /// </summary>
        private void buttonRun_Click(object sender, RibbonControlEventArgs e)
        {
            // In design mode the design under edit is executed through the action pane. In report
            // mode the loaded report is run through the start pane.
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                ReportController.MainCtrl.ActionPaneControl.ExecuteDesign();
            }
            else
            {
                ReportController.MainCtrl.StartPaneControl.ExecuteReport();
            }

            // Resets the change-mode tips to the go-to-design wording after any run.
            SetGoToDesignToggleButtonScreenTip(false);
        }

        /// <summary>
        /// called when the "Validate Report" button is clicked
        /// </summary>
        private void buttonValidate_Click(object sender, RibbonControlEventArgs e)
        {
            ValidateReport();
        }

        /// <summary>
        /// called when the "Report Options" button is clicked
        /// </summary>
        private void buttonReportOptions_Click(object sender, RibbonControlEventArgs e)
        {
            // Same options dialog as buttonSettings_Click. The different senderName lets the
            // dialog pick what it shows.
            senderName = "buttonReportOptions";
            BAOptionsDialog bAOptionsDialog = new BAOptionsDialog(senderName);
            bAOptionsDialog.ShowDialog();
        }

        /// <summary>
        /// called when the "Access Type" button is clicked
        /// </summary>
        private void buttonAccessType_Click(object sender, RibbonControlEventArgs e)
        {
            // Designers choose a data access type; in report mode the user only sees the types the
            // report uses.
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                DataAccessTypeSelector frm = new DataAccessTypeSelector();
                frm.ShowDialog();
            }
            else
            {
                UsedDataAccessTypes frm = new UsedDataAccessTypes();
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Updates the data using active or in active Options
        /// </summary>
        private void Options_LoadRefreshClick(object sender)
        {
            // The current cursor is saved so the finally block can restore exactly it, whatever it
            // was, instead of forcing the default.
            XlMousePointer preCursor = ReportController.Application.Cursor;

            try
            {
                ReportController.Application.Cursor = XlMousePointer.xlWait;
                // Cleared first because Add throws on duplicate keys; a leftover entry from an
                // earlier run would break this one.
                ReportController.CustomizedSourceTypes.Clear();
                // Copies each used fact map's selected source type, keyed the same way as
                // UsedFactMaps, into ReportController for the refresh that follows.
                foreach (var entry in BrSystemTemplate.Instance.UsedFactMaps)
                {
                    ReportController.CustomizedSourceTypes.Add(entry.Key, entry.Value.SelectedSourceType);
                }
                // The refresh kind comes from refreshMode. It is set by the Refresh All and
                // Refresh IS buttons just before they raise the event.
                ReportController.MainCtrl.ShowDisplayFieldsFromReport(true, refreshMode);
            }
            finally
            {
                // Runs even if the refresh throws, so the wait cursor never sticks and no
                // source-type overrides stay behind for a later execution.
                ReportController.Application.Cursor = preCursor;
                ReportController.CustomizedSourceTypes.Clear();
            }
        }

        /// <summary>
        /// Refresh the data using active or in active Options
        /// </summary>
        private void buttonRefreshInfo_Click(object sender, RibbonControlEventArgs e)
        {
            // Raised without setting refreshMode first, so it reuses the kind left by the last
            // Refresh All or Refresh IS click, or the enum's default value before any such click.
            if (this.LoadRefreshClick != null)
            {
                this.LoadRefreshClick(this);
            }
        }

        /// <summary>
        /// called when "Bulk Save" button is clicked
        /// </summary>
        private void buttonBulkSave_Click(object sender, RibbonControlEventArgs e)
        {
            // to initialize ce connection
            // since permission is required for manage report
            ServerAccessor.Instance.ExecuteManageReportDummyServerCall();
            // The server call comes first to set up the connection that the report manager needs.
            // Then the manager opens in Save mode.
            ShowReportManager(ReportManagerMode.Save);
        }

        /// <summary>
        /// called when "Bulk Download" button is clicked
        /// </summary>
        private void buttonBulkDownload_Click(object sender, RibbonControlEventArgs e)
        {
            // to initialize ce connection
            // since permission is required for manage report
            ServerAccessor.Instance.ExecuteManageReportDummyServerCall();
            // Same server call first, then the manager opens in Download mode.
            ShowReportManager(ReportManagerMode.Download);
        }

        /// <summary>
        /// Called when material with some support type is clicked
        /// </summary>        
        private void b1_Click(object sender, RibbonControlEventArgs e)
        {
            // Each template button carries its template id in Tag. Senders that are not
            // RibbonButtons are ignored, and a button with a null Tag would throw on ToString.
            if (sender is RibbonButton)
            {
                // Load the Selected Material
                ReportAdmin.LoadSelectedTemplate(((RibbonButton)sender).Tag.ToString());
            }
        }

        /// <summary>
        /// called when the split button "Find" is pressed to open a find dialog in find mode
        /// </summary>
        private void splitButton1_Click(object sender, RibbonControlEventArgs e)
        {
            // The split button's main part and buttonFindSub_Click open the same dialog in Find
            // mode.
            this.OpenFindDialog(FindMode.Find);
        }

        /// <summary>
        /// Called when Open Report Button is Clicked
        /// </summary>
        private void splitButtonLoadReport_Click(object sender, RibbonControlEventArgs e)
        {
            // Loading goes through ReportAdmin; the ribbon states are updated later by whatever
            // mode or execution events follow.
            ReportAdmin.LoadReportFromDatabase();
        }

        /// <summary>
        /// called when "Change Mode" button is clicked
        /// </summary>
        private void toggleButtonChangeMode_Click(object sender, RibbonControlEventArgs e)
        {
            // Picks the direction from the current mode: design goes to report through the action
            // pane, and report goes to design through the start pane.
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                // load the report vie desginmode
                ReportController.MainCtrl.ActionPaneControl.GotoReportMode();
            }
            else
            {
                // change to design mode
                ReportController.MainCtrl.StartPaneControl.ChangeToDesignMode();
            }

            // Change button screen tip to match new mode
            this.SetGoToDesignToggleButtonScreenTip(BrSystemTemplate.Instance.Mode == ReportMode.Design);

            // Make sure the document actions task pane is displayed
            if (!ReportController.Application.DisplayDocumentActionTaskPane)
            {
                // The task pane is forced visible after every mode switch, since both modes work
                // through it.
                ReportController.Application.DisplayDocumentActionTaskPane = true;
            }
        }

        /// <summary>
        /// called when the combo box "comboBoxAccessType" text is changed
        /// </summary>
        private void comboBoxAccessType_TextChanged(object sender, RibbonControlEventArgs e)
        {
            // Any text change in the combo, whether typed or picked, is written into the report
            // book by ChangeAccessType.
            this.ChangeAccessType();
        }

        /// <summary>
        /// Called when Export button is clicked
        /// </summary>        
        private void buttonExport_Click(object sender, RibbonControlEventArgs e)
        {
            // See ShowExportDialog for how screen updating is held off while the dialog is open.
            ShowExportDialog();
        }

        /// <summary>
        /// Called when Import button is clicked
        /// </summary>        
        private void buttonImport_Click(object sender, RibbonControlEventArgs e)
        {
            // Mirrors export: screen updating stays off while the import dialog is open.
            ShowImportDialog();
        }

        /// <summary>
        /// Called when Help button is clicked
        /// </summary>        
        private void buttonHelp_Click(object sender, RibbonControlEventArgs e)
        {
            // Same path as the Online Help sub-button: the end-user help for the client language.
            LoadEndUserHelp();
        }

        /// <summary>
        /// Called when ReLogin button is clicked
        /// </summary>        
        private void buttonReLogin_Click(object sender, RibbonControlEventArgs e)
        {
            // After re-login the access rights may differ, so writeback and general control states
            // are recomputed at once.
            BARibbonUtility.ReLogIn();
            UpdateWritebackVisibility();
            UpdateControlVisibility();
        }

        /// <summary>
        /// called when "Log In" split button is clicked
        /// </summary>        
        private void splitButtonLogIn_Click(object sender, RibbonControlEventArgs e)
        {
            // Same sequence as buttonReLogin_Click: log in again, then recompute writeback and
            // control states.
            BARibbonUtility.ReLogIn();
            UpdateWritebackVisibility();
            UpdateControlVisibility();
        }

        /// <summary>
        /// called when "toggleButtonActionsPane" button is clicked
        /// </summary>        
        private void toggleButtonActionsPane_Click(object sender, RibbonControlEventArgs e)
        {
            // Unchecked right after each click, so the toggle works as a push button and never
            // shows a pressed state.
            ReportController.MainCtrl.ToggleActionsPaneVisibility();
            toggleButtonActionsPane.Checked = false;
        }

        /// <summary>
        /// called when the split button "Find" is pressed to open a find dialog in find mode
        /// </summary>
        private void buttonFindSub_Click(object sender, RibbonControlEventArgs e)
        {
            // The sub-item and the split button's main part do the same thing.
            this.OpenFindDialog(FindMode.Find);
        }

        /// <summary>
        /// called when the split button "Replace" is pressed to open a find dialog in replace mode
        /// </summary>
        private void buttonReplace_Click(object sender, RibbonControlEventArgs e)
        {
            // Opens the find dialog in Replace mode; see OpenFindDialog for when the mode is
            // applied.
            this.OpenFindDialog(FindMode.Replace);
        }

        /// <summary>
        /// called when the split button "Remove" is pressed to open a find dialog in remove mode
        /// </summary>
        private void buttonRemove_Click(object sender, RibbonControlEventArgs e)
        {
            // Remove mode of the same find dialog.
            this.OpenFindDialog(FindMode.Remove);
        }

        /// <summary>
        /// called when "Writeback All" button is clicked
        /// </summary>        
        private void buttonWritebackAll_Click(object sender, RibbonControlEventArgs e)
        {
            // Unlike buttonWritebackAllData_Click, this one does not offer the action pane
            // afterwards.
            WritebackAllData();
        }

        /// <summary>
        /// Refresh All Option
        /// </summary>        
        private void splitButtonRefreshAll_Click(object sender, RibbonControlEventArgs e)
        {
            // Everything is recorded before raising the event, so Options_LoadRefreshClick
            // refreshes all sources.
            refreshMode = RefreshType.Everything;

            if (this.LoadRefreshClick != null)
            {
                this.LoadRefreshClick(this);
            }

            // The confirmation is shown whether or not a handler ran, and only if the refresh did
            // not throw.
            MessageBox.Show(Weltador.Application.ExcelReporter.Properties.Resources.MSGBXREFRESHALLMSG, Weltador.Application.ExcelReporter.Properties.Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Refresh IS Materails
        /// </summary>
        private void buttonRefreshIs_Click(object sender, RibbonControlEventArgs e)
        {
            // Limits the following refresh to the services kind before the event is raised.
            refreshMode = RefreshType.InforServices;

            if (this.LoadRefreshClick != null)
            {
                this.LoadRefreshClick(this);
            }

            System.Windows.Forms.MessageBox.Show(Weltador.Application.ExcelReporter.Properties.Resources.MSGBXREFRESHISMSG, Weltador.Application.ExcelReporter.Properties.Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void buttonRefreshGlobal_Click(object sender, RibbonControlEventArgs e)
        {            
            // Variables are loaded before global parameters. An exception from either call skips
            // the confirmation message.
            ServerAccessor.Instance.LoadCsVariables();
            ServerAccessor.Instance.LoadGlobalParameters();                       
         
            System.Windows.Forms.MessageBox.Show(Weltador.Application.ExcelReporter.Properties.Resources.MSGBXREFRESHGLOBALPARAMMSG, Weltador.Application.ExcelReporter.Properties.Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// called when clicked "Refresh Settings Button"                 
        /// </summary>
        private void buttonRefreshSettings_Click(object sender, RibbonControlEventArgs e)
        {            
            // Settings are reloaded in ReportController; the message only confirms that the call
            // returned.
            ReportController.RefreshBASettings();
          
            System.Windows.Forms.MessageBox.Show(Weltador.Application.ExcelReporter.Properties.Resources.MSGBXREFRESHBAMSG, Weltador.Application.ExcelReporter.Properties.Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            
        }

        /// <summary>
        /// called when the "buttonEnvDesc" is clicked to show the server URL in browser
        /// </summary>
        private void buttonEnvDesc_Click(object sender, RibbonControlEventArgs e)
        {
            // The location comes from UrlManager and is opened in iexplore.exe. buttonEnvDesc's
            // label shows ReportController.ConnectString, set in SetUserDetails.
            string ieeLocation = UrlManager.GetIeeLocation();
            Process.Start("iexplore.exe", ieeLocation);
        }

        /// <summary>
        /// called when "Writeback" button is clicked
        /// </summary>        
        private void buttonWriteback_Click(object sender, RibbonControlEventArgs e)
        {
            // Writeback runs first. The task pane is offered afterwards, because the message it
            // depends on is set by the writeback form's callback.
            WritebackModifiedData();
            this.ShowActionPaneAfterWriteback();
        }

        /// <summary>
        /// called when "Writeback" button is clicked
        /// </summary>        
        private void buttonWritebackAllData_Click(object sender, RibbonControlEventArgs e)
        {
            // All-data variant, followed by the same task-pane step as buttonWriteback_Click.
            WritebackAllData();
            this.ShowActionPaneAfterWriteback();
        }

        /// <summary>
        /// To Show Used Data Source Type after loading report
        /// </summary>
        public void SetDataAccessType(string selectedType)
        {
            // Sets the combo text directly. The value should match one of the translated labels
            // added by AddDataAccessTypes.
            this.comboBoxAccessType.Text = selectedType;
        }

        /// <summary>
        /// Called when Parameter Button is Clicked
        /// </summary>        
        private void buttonParameters_Click(object sender, RibbonControlEventArgs e)
        {
            // Book-level buttons pass true only in the first UpdateGui flag. The sheet-level
            // buttons below pass it in the second flag.
            ReportController.MainCtrl.UpdateGui(true, false, false, false, false);

            // An empty ParameterId together with ParameterSheetAll points at the whole parameter
            // area rather than one parameter.
            Location location = new Location { ParameterId = "" };
            location.Type = LocationType.ParameterSheetAll;
            ReportController.DesignPane.ReportBookPane.SetFocus(location);
        }

        /// <summary>
        /// Called when Book Filters Button is Clicked
        /// </summary>        
        private void buttonBookFilters_Click(object sender, RibbonControlEventArgs e)
        {
            // Focuses the book filter area in the report book pane, after the same book-level
            // UpdateGui call.
            ReportController.MainCtrl.UpdateGui(true, false, false, false, false);

            Location location = new Location { Type = LocationType.FilterSheetAll };
            ReportController.DesignPane.ReportBookPane.SetFocus(location);
        }

        /// <summary>
        /// Called when Book Slicer Button is Clicked
        /// </summary>        
        private void buttonBookSlicers_Click(object sender, RibbonControlEventArgs e)
        {
            // Book slicers get their own location type in the same book pane.
            ReportController.MainCtrl.UpdateGui(true, false, false, false, false);

            Location location = new Location { Type = LocationType.ReportBookSlicers };
            ReportController.DesignPane.ReportBookPane.SetFocus(location);
        }

        /// <summary>
        /// Called when Criteria(Filter) Button is Clicked
        /// </summary>        
        private void buttonSheetCriteria_Click(object sender, RibbonControlEventArgs e)
        {
            // Sheet-level shortcuts need BrStateUtil.CurrentReportSheet to be set; a null current
            // sheet throws before SetFocus is reached.
            ReportController.MainCtrl.UpdateGui(false, true, false, false, false);
            Location location = new Location
                                    {
                                        Type = LocationType.FilterSheet,
                                        SheetName = BrStateUtil.CurrentReportSheet.SheetName
                                    };
            ReportController.DesignPane.ReportSheetPane.SetFocus(location);
        }

        /// <summary>
        /// Called when the "Sheet Repeators" Button is Clicked
        /// </summary>        
        private void buttonSheetRepeaters_Click(object sender, RibbonControlEventArgs e)
        {
            // Same sheet-level UpdateGui call, then the structure area of the current sheet gets
            // the focus.
            ReportController.MainCtrl.UpdateGui(false, true, false, false, false);

            Location location = new Location
                                    {
                                        Type = LocationType.StructureSheet, 
                                        SheetName = BrStateUtil.CurrentReportSheet.SheetName
                                    };
            ReportController.DesignPane.ReportSheetPane.SetFocus(location);
        }

        /// <summary>
        /// Called when the "Sheet Sheet Slicer" Button is Clicked
        /// </summary>        
        private void buttonSheetSlicers_Click(object sender, RibbonControlEventArgs e)
        {
            // Focuses the slicer area of the current sheet in the report sheet pane.
            ReportController.MainCtrl.UpdateGui(false, true, false, false, false);

            Location location = new Location
            {
                Type = LocationType.SheetSlicer,
                SheetName = BrStateUtil.CurrentReportSheet.SheetName
            };
            ReportController.DesignPane.ReportSheetPane.SetFocus(location);
        }

        /// <summary>
        /// To Unclick the toggle button
        /// </summary>
        private void SetActionPaneVisible()
        {
            // Shows the actions pane and clears the toggle, so the toggle never stays pressed.
            ReportController.MainCtrl.SetActionsPaneVisible();
            this.toggleButtonActionsPane.Checked = false;
        }

        /// <summary>
        /// To set ribbon button labels
        /// </summary>
        private void SetLabels()
        {
            // Every label comes from resources, so the ribbon follows the UI culture. Labels that
            // depend on the mode are set last, below.
            buttonRun.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLRUNREPORT;
            buttonNewReport.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLNEWREPORT;
            splitButtonLoadReport.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLLOADREPORT;
            buttonOrderReport.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLORDERREPORT;
            buttonManageArchive.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLMANAGEBAARCHIVE;
            buttonExport.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLEXPORTTOEXCEL;
            buttonImport.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLIMPORTFROMEXCEL;
            buttonSave.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLSAVETODATABASE;
            buttonPublish.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLPUBLISHREPORT;

            buttonWriteback.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLWRITEBACK;
            buttonWritebackAllData.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLWRITEBACKALLDATA;
            checkBoxReview.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLREVIEWCOLLECTEDDATA;
            groupWriteback.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLWRITEBACK;

            buttonReportOptions.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREPORTOPTIONS;
            splitButtonRefreshAll.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLREFRESHALL;
            buttonRefreshIs.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREFRESHINFORSERVICES;
            buttonRefreshSettings.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREFRESHBASETTINGS;
            buttonRefreshGlobal.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREFRESHGLOABALPARAMS;
            buttonBulkSave.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPBULKSAVE;                      
            buttonBulkDownload.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPBULKDOWNLOAD;
            buttonManageFolders.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLMANAGERPTSTRUCT;
            buttonValidate.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLVALIDATEREPORT;
            buttonAccessType.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLACCESSTYPE;
            splitButtonFind.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLFIND;
            buttonFindSub.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPFINDOPT;
            buttonReplace.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREPLACE;
            buttonRemove.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREMOVE;
            toggleButtonActionsPane.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLDOCUMENTACTIONS;

            splitButtonLogIn.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLLOGIN;

            buttonSettings.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLSETTINGS;
            buttonReLogin.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPRELOGIN;
            buttonAbout.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLABOUT;
            splitButtonHelp.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLHELP;
            buttonOnlineHelp.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLONLINEHELP;
            buttonDesignerGuide.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLDESIGNERHELP;

            buttonStructureSlicer.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLSTRSLICER;
            buttonSheetSlicer.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLSLICER;

            toggleButtonMarkDesignItems.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLHIGHLIGHT;
            checkBoxRow.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLDESIGNROW;
            checkBoxCol.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLDESIGNCOL;
            checkCellOptions.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLCELLOPTIONS;
            checkBoxZoonINDrillDown.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLZOOMINDRILLDOWN;
            checkBoxWriteback.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLWBCELL;
            checkBoxCellCrieria.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLCELLCRITERIA;
            
            this.groupDesign.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLDESIGNOPTIONS;
            this.groupFile.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLMANAGEREPORTS;
            this.groupSavePublish.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLSAVEPUBLISH;
            this.groupSettings.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLSETTINGS;
            this.groupManage.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLREPORTMANAGER;
            this.groupSlicers.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLSLICERS;
            this.groupHighlight.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLHIGHLIGHT;


            // In design mode the toggle offers Go to Report and the group shows design options. In
            // report mode the toggle offers Go to Design and the group shows report options.
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                toggleButtonChangeMode.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLGOTOREPORT;
                groupDesign.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLDESIGNOPTIONS;
            }
            else
            {
                toggleButtonChangeMode.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLGOTODESIGN;
                groupDesign.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLREPORTOPTIONS;
            }
        }

        /// <summary>
        /// To set ribbon button screen tips and super tips
        /// </summary>
        private void SetScreenTipsAndSuperTips()
        {
            // Screen tips and super tips come in pairs from resources. A few controls reuse a
            // label resource as their screen tip.
            buttonRun.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPRUN;
            buttonRun.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPRUN;

            buttonNewReport.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPNEWREPORT;
            buttonNewReport.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPNEWREPORT;

            splitButtonLoadReport.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPLOADREPORT;
            splitButtonLoadReport.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPLOADREPORT;

            buttonOrderReport.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPORDERREPORT;
            buttonOrderReport.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPORDERREPORT;

            buttonManageArchive.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPMANAGEARCHIVE;
            buttonManageArchive.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPMANAGEARCHIVE;

            buttonExport.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPEXPORT;
            buttonExport.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPEXPORT;

            buttonImport.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPIMPORT;
            buttonImport.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPIMPORT;

            buttonSave.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPSAVE;
            buttonSave.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPSAVE;

            buttonPublish.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPPUBLISH;
            buttonPublish.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPPUBLISH;

            buttonWriteback.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPWRITEBACK;
            buttonWriteback.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPWRITEBACK;

            buttonReportOptions.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREPORTOPTIONS;
            buttonReportOptions.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPREPORTOPTIONS;

            splitButtonRefreshAll.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREFRESHALL;
            splitButtonRefreshAll.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPREFRESHALL;

            buttonValidate.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPVALIDATE;
            buttonValidate.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPVALIDATE;

            buttonAccessType.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPACCESSTYPE;
            buttonAccessType.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPACCESSTYPE;

            splitButtonFind.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPFIND;
            splitButtonFind.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPFIND;

            toggleButtonActionsPane.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPACTIONSPANE;
            toggleButtonActionsPane.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPACTIONSPANE;

            splitButtonLogIn.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPLOGIN;
            splitButtonLogIn.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPLOGIN;

            buttonSettings.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPSETTINGS;
            buttonSettings.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPSETTINGS;

            buttonAbout.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPABOUT;
            buttonAbout.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPABOUT;

            splitButtonHelp.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPHELP;

            buttonOnlineHelp.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLONLINEHELP;
            buttonOnlineHelp.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPHELP;

            buttonDesignerGuide.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLDESIGNERHELP;
            buttonDesignerGuide.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPDESIGNERHELP;

            
                // The mode-dependent tips match SetGoToDesignToggleButtonScreenTip; both must use
                // the same resources to stay in step.
                if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
                {
                    toggleButtonChangeMode.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPCHANGEMODETOREPORT;
                    toggleButtonChangeMode.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPCHANGEMODETOREPORT;
                }
                else
                {
                    toggleButtonChangeMode.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPCHANGEMODETODESIGN;
                    toggleButtonChangeMode.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPCHANGEMODETODESIGN;
                }

                buttonRefreshIs.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREFRESHINFORSERVICES;
                buttonRefreshIs.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPREFRESHINFORSERVICES;

                buttonRefreshSettings.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREFRESHBASETTINGS;
                buttonRefreshSettings.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPREFRESHBASETTINGS;

                buttonRefreshGlobal.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREFRESHGLOABALPARAMS;
                buttonRefreshGlobal.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPREFRESHGLOABALPARAMS;

                buttonBulkSave.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPBULKSAVE;
                buttonBulkSave.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPBULKSAVE;

                buttonBulkDownload.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPBULKDOWNLOAD;
                buttonBulkDownload.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPBULKDOWNLOAD;

                buttonManageFolders.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLMANAGERPTSTRUCT;
                buttonManageFolders.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPMANAGERPT;

                buttonFindSub.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPFINDOPT;
                buttonFindSub.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPFINDOPT;

                buttonReplace.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREPLACE;
                buttonReplace.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPREPLACE;

                buttonRemove.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREMOVE;
                buttonRemove.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPREMOVE;

                buttonUserNameDesc.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPLOGGEDINUSER;
                buttonUserNameDesc.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPLOGGEDINUSER;

                buttonEnvDesc.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPSERVERURL;
                buttonEnvDesc.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPSERVERURL;

                buttonReLogin.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPRELOGIN;
                buttonReLogin.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPRELOGIN;
                comboBoxAccessType.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPACCESSTYPE;
                comboBoxAccessType.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPACCESSTYPE;

                buttonWritebackAllData.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPWRITEBACKALL;
                buttonWritebackAllData.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPWRITEBACKALL;

                checkBoxReview.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPREVIEWCOLLECTEDDATA;
                checkBoxReview.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPREVIEWCOLLECTEDDATA;

                toggleButtonMarkDesignItems.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPMARK;
                toggleButtonMarkDesignItems.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPMARK;
            
        }

        /// <summary>
        /// Hides every group the ribbon declares. ViewSettingsAboutLoginInfoOnly then brings back
        /// part of the settings group.
        /// </summary>
        private void HideAllButtons()
        {
            this.groupDesign.Visible = false;
            this.groupFile.Visible = false;
            this.groupRun.Visible = false;
            this.groupSavePublish.Visible = false;
            this.groupWriteback.Visible = false;
            this.groupManage.Visible = false;
            this.groupSettings.Visible = false;
            this.groupSlicers.Visible = false;
            this.groupHighlight.Visible = false;
            this.groupShortcuts.Visible = false;
        }


        /// <summary>
        /// After a cancelled login only the user and server descriptions and the settings button
        /// stay usable. Login buttons are shown disabled, and the help and actions-pane buttons are
        /// hidden.
        /// </summary>
        private void ViewSettingsAboutLoginInfoOnly()
        {
            groupSettings.Visible = true;
            buttonSettings.Enabled = true;
            buttonUserNameDesc.Visible = true;
            buttonEnvDesc.Visible = true;
            buttonReLogin.Enabled = false; // otherwise error while disposing the AppDomains
            splitButtonLogIn.Visible = true;
            splitButtonLogIn.Enabled = false;
            toggleButtonActionsPane.Visible = false;
            splitButtonHelp.Visible = false;
            groupSlicers.Visible = false;
        }

        /// <summary>
        /// True selects the go-to-report tips; false selects the go-to-design tips.
        /// </summary>
        private void SetGoToDesignToggleButtonScreenTip(bool isDesignMode)
        {
            if (isDesignMode)
            {
                toggleButtonChangeMode.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPCHANGEMODETOREPORT;
                toggleButtonChangeMode.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPCHANGEMODETOREPORT;

            }
            else
            {
                toggleButtonChangeMode.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPCHANGEMODETODESIGN;
                toggleButtonChangeMode.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPCHANGEMODETODESIGN;
            }
        }

        /// <summary>
        /// Handler for ReportController.ReportExecuted. The success flag is not read:
        /// isReportExecuted becomes true for failed runs as well.
        /// </summary>
        private void ReportExecutionDone(bool success)
        {
            this.isReportExecuted = true;

            // The collected-modified flag is cleared only for runs that were not started
            // automatically by a slicer selection; slicer-triggered runs keep it.
            if (!BrStateUtil.AutoExcutionAfterSlicerSelection)
                WritebackController.Instance.CollectedModified = false;

            // The four updates rerun every rule that depends on whether a report has been
            // executed.
            UpdateWritebackVisibility();

            UpdateSlicerVisibility();

            UpdateImportExportVisibility();

            UpdateAccessVisibility();
        }

        /// <summary>
        /// When Excel is in edit mode every listed control is disabled. When it is not, all are
        /// enabled and then narrowed again by the access and state rules.
        /// </summary>
        public void EnableOrDisableControlsForExcelEditMode()
        {
            bool isExcelInEditMode = ReportController.IsExcelInEditMode();
            if (isExcelInEditMode)
            {
                DisableAllControlsInRibbon();
            }
            else
            {
                // Enabling everything first and then applying the Update* methods keeps
                // permission-based disabling intact after edit mode ends.
                EnableAllControlsInRibbon();
                UpdateWritebackVisibility();
                UpdateControlVisibility();
                UpdateSlicerVisibility();
                UpdateImportExportVisibility();
                UpdateAccessVisibility();
            }
        }

        /// <summary>
        /// To set controls in the ribbon according to the mode
        /// if toMode is Design mode, it will set the controls according to Design mode
        /// if not, it will set controls according to report mode
        /// </summary>
        /// <param name="toMode">mode to which change the ribbon</param>
        public void ChangeToMode(ReportMode toMode)
        {
            // Only ReportMode.Design counts as design. Any other mode value sets the ribbon up for
            // report mode.
            bool isDesignMode;
            if (toMode == ReportMode.Design)
            {
                isDesignMode = true;
            }
            else
            {
                isDesignMode = false;
            }

            // Report mode shows writeback, slicers and export/import. Design mode shows
            // save/publish, refresh all, validate, find, new report and highlighting.
            this.buttonExport.Enabled = !isDesignMode;
            this.buttonImport.Enabled = !isDesignMode;
            
            this.buttonOrderReport.Visible = !isDesignMode;

            groupWriteback.Visible = !isDesignMode;
            buttonStructureSlicer.Visible = !isDesignMode;
            buttonSheetSlicer.Visible = !isDesignMode;
            groupSlicers.Visible = !isDesignMode;

            groupSavePublish.Visible = isDesignMode;
            splitButtonRefreshAll.Visible = isDesignMode;
            buttonValidate.Visible = isDesignMode;
            splitButtonFind.Visible = isDesignMode;
            buttonNewReport.Visible = isDesignMode;
            this.separator2.Visible = isDesignMode;
            // Report management requires both design mode and the manage-report permission.
            this.groupManage.Visible = isDesignMode && Weltador.Application.ExcelReporter.ServerAccess.ServerAccessor.Instance.AccessManageReport;
            this.comboBoxAccessType.Enabled = isDesignMode;
            this.buttonDesignerGuide.Enabled = isDesignMode;

            // Both toggles are unchecked after a switch, so neither stays pressed.
            toggleButtonChangeMode.Checked = false;
            toggleButtonActionsPane.Checked = false;
            this.groupHighlight.Visible = isDesignMode;

            if (isDesignMode)
            {
                this.groupDesign.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLDESIGNOPTIONS;
                this.toggleButtonChangeMode.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLGOTOREPORT;
                this.toggleButtonChangeMode.Image = Weltador.Application.ExcelReporter.Properties.Resources.go_to_report;
            }
            else
            {
                this.groupDesign.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLREPORTOPTIONS;
                this.toggleButtonChangeMode.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLGOTODESIGN;
                this.toggleButtonChangeMode.Image = Weltador.Application.ExcelReporter.Properties.Resources.go_to_design;
                // In report mode the structure slicer is checked again for the active sheet. That
                // depends on dynamic structures and on an executed or ordered report.
                EnableStructureSlicer();
            }
            // The state rules run after the mode-based settings, so permissions and report flags
            // get the final say.
            this.UpdateAccessVisibility();
            this.UpdateWritebackVisibility();
            this.UpdateControlVisibility();
            this.UpdateSlicerVisibility();
            this.UpdateImportExportVisibility();
            this.ShowHideShortcutMenu(toMode);

            // Tips are set last, matching the toggle label chosen above.
            SetGoToDesignToggleButtonScreenTip(isDesignMode);
        }


        /// <summary>
        /// Without design permission, both the mode toggle and the load button are hidden, not just
        /// disabled.
        /// </summary>
        private void UpdateAccessVisibility()
        {
            if (ServerAccessor.Instance.AccessDesignReport)
            {                
                toggleButtonChangeMode.Visible = true;
                splitButtonLoadReport.Visible = true;
            }
            else
            {                
                this.toggleButtonChangeMode.Visible = false;
                this.splitButtonLoadReport.Visible = false;
            }               
        }


        /// <summary>
        /// Publish is enabled strictly from the server's publish permission.
        /// </summary>
        public void SetPublish()
        {
            this.buttonPublish.Enabled = ServerAccessor.Instance.AccessPublish;
        }

        /// <summary>
        /// An empty or NotDefined source type is shown as Online. Any other value is shown through
        /// the translation lookup.
        /// </summary>
        public void ShowUsedSourceType()
        {
            if (ReportBook.SelectedSourceType == string.Empty || ReportBook.SelectedSourceType == XlrEnabledSourceTypeEnumeration.NotDefined.ToString())
            {
                this.comboBoxAccessType.Text = Translations.Instance.GetTranslatedUsedSourceType(XlrEnabledSourceTypeEnumeration.OnLine.ToString());
            }
            else
            {
                this.comboBoxAccessType.Text = Translations.Instance.GetTranslatedUsedSourceType(ReportBook.SelectedSourceType);
            }
        }

        /// <summary>
        /// To Show the Export Dialog
        /// </summary>
        private static void ShowExportDialog()
        {
            // The previous ScreenUpdating value is saved and restored in finally. A caller that
            // had already turned updating off keeps it off, and an exception inside the dialog
            // cannot leave Excel frozen.
            bool tempScreenUpdated = ReportController.Application.ScreenUpdating;
            
            try
            {
                ReportController.Application.ScreenUpdating = false;
                var dialog = new ExportDialog();
                dialog.ShowDialog();                
            }
            finally
            {
                ReportController.Application.ScreenUpdating = tempScreenUpdated;
            }            
        }

        /// <summary>
        /// To Show the Import Dialog
        /// </summary>
        private static void ShowImportDialog()
        {
            // Same save-and-restore of ScreenUpdating as ShowExportDialog.
            bool tempScreenUpdated = ReportController.Application.ScreenUpdating;
            try
            {
                ReportController.Application.ScreenUpdating = false;
                var dialog = new SheetImportDialog();
                dialog.ShowDialog();
            }
            finally
            {
                ReportController.Application.ScreenUpdating = tempScreenUpdated;
            }

        }

        /// <summary>
        /// To Load the New Report
        /// </summary>
        private static void LoadNewReport()
        {
            // The template location depends on the deployment. Network-deployed installs look in a
            // folder under the user's roaming application data.
            string addDir = String.Empty;
            string fileName = "WELTADORBusinessReporter.xltx";
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                string appDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string weltadorAppDir = Path.Combine(appDir, @"WELTADOR\WELTADOR Business Reporter");
                addDir = Path.Combine(weltadorAppDir, fileName);
            }
            else
            {
                // The variable is treated as a file path and only its directory is used. For
                // C:\Apps\Tool\run.exe the template is looked for in C:\Apps\Tool. If the variable
                // is unset, GetDirectoryName returns null and Path.Combine throws.
                string launcherPath = Environment.GetEnvironmentVariable("WELTADOR_BUSINESS_ANALYTICS_HOME");
                string launcherDir = Path.GetDirectoryName(launcherPath);
                addDir = Path.Combine(launcherDir, fileName);
            }

            // Adding a workbook with a template path creates a new, unsaved workbook based on that
            // template.
            ReportController.Application.Workbooks.Add(addDir);
           
        }        

        /// <summary>
        /// To Add Data Access Types
        /// </summary>
        private void AddDataAccessTypes()
        {
            // Two items are added, Online first and Data Mart second. Their labels are resource
            // texts, so ChangeAccessType maps the chosen text back through
            // ReportController.GetEnumUsedSourceType.
            RibbonDropDownItem itemOnline = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
            itemOnline.Label = Weltador.Application.ExcelReporter.Properties.Resources.MSGSOURCETYPEONLINE;
            this.comboBoxAccessType.Items.Add(itemOnline);

            RibbonDropDownItem itemDataMart = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
            itemDataMart.Label = Weltador.Application.ExcelReporter.Properties.Resources.MSGSOURCETYPEDATAMART;
            this.comboBoxAccessType.Items.Add(itemDataMart);
        }


        /// <summary>
        /// Writeback the data, when button is clicked
        /// </summary>        
        private void WritebackModifiedData()
        {
            // Passes false where WritebackAllData passes true; that flag is the only difference
            // between the two paths. With review checked, only collection runs here; unchecked,
            // collection and commit run together.
            if (this.checkBoxReview.Checked)
            {
                // if checkbox is checked, commit writeback set, and review the data
                ReportController.MainCtrl.StartPaneControl.CollectWritebackData(false);
            }
            else
            {
                // if checkbox is unchecked, write back is achieved without showing a dialog box.         
                // result of the writeback will be presented after completing the process
                ReportController.MainCtrl.StartPaneControl.CollectWritebackData(false);  
                ReportController.MainCtrl.StartPaneControl.CommitWriteback();
            }
        }

        /// <summary>
        /// Update writeback control according to Report Book flags
        /// </summary>
        private void UpdateWritebackVisibility()
        {            
            // Without the writeback permission, all three writeback controls are disabled,
            // whatever the report book allows.
            if (ServerAccessor.Instance.AccessWriteBack)
            {
                // Zero writeback sets disables every writeback control below, even when the book
                // allows writeback.
                int wbSetCount = BrDesignTemplate.Instance.NumberOfWritebackSets;

                // After execution, writeback needs only AllowModifiedWb and at least one set.
                // Before execution, it also needs AllowDbWritebackComparison to be off. Example:
                // with 2 sets and both flags true, it is enabled after a run but disabled before
                // one.
                if (this.isReportExecuted || ReportController.IsReportExecuted)
                {
                    if (ReportBook.AllowModifiedWb)
                    {
                        this.buttonWriteback.Enabled = wbSetCount > 0;
                    }
                    else
                    {
                        this.buttonWriteback.Enabled = false;
                    }
                }
                else
                {
                    this.buttonWriteback.Enabled = (ReportBook.AllowModifiedWb && !ReportBook.AllowDbWritebackComparison) && (wbSetCount > 0);
                }

                // Writeback of all data is governed by AllowAllWriteback alone, plus the set
                // count. It is not tied to execution.
                if (ReportBook.AllowAllWriteback)
                {
                    this.buttonWritebackAllData.Enabled = wbSetCount > 0;
                }
                else
                {
                    this.buttonWritebackAllData.Enabled = false;
                }

                // The review checkbox only needs writeback sets to exist.
                if (wbSetCount > 0)
                {
                    this.checkBoxReview.Enabled = true;
                }
                else
                {
                    this.checkBoxReview.Enabled = false;
                }
            }
            else
            {
                this.buttonWriteback.Enabled = false;
                this.buttonWritebackAllData.Enabled = false;
                this.checkBoxReview.Enabled = false;
            }
        }

        /// <summary>
        /// Both slicer buttons are disabled first, so nothing stays enabled unless a rule below
        /// turns it on. Before any execution they stay off.
        /// </summary>
        public void UpdateSlicerVisibility()
        {
            this.buttonSheetSlicer.Enabled = false;
            this.buttonStructureSlicer.Enabled = false;


            if (ReportController.IsReportExecuted || isReportExecuted)
            {
                // A book-level slicer enables the sheet slicer button on any active sheet, without
                // looking at the sheet.
                if (ReportBook.BookSlicerEnabled)
                {
                    this.buttonSheetSlicer.Enabled = true;
                }
                else
                {
                    // Without a book slicer, the active sheet must be a worksheet whose name
                    // matches a report sheet. Chart sheets leave the button disabled.
                    if (ReportController.Application.ActiveSheet is Worksheet)
                    {
                        Worksheet activeSheet = ReportController.Application.ActiveSheet;

                        // check the Slicer enabled flag in Report sheet object
                        foreach (IReportSheet reportSheet in ReportBook.ReportSheets)
                        {
                            // The loop does not break, so if two report sheets share the name, the
                            // last match decides.
                            if (reportSheet.SheetName.Equals(activeSheet.Name))
                            {
                                // Fixed sheets never get a sheet slicer, even when their slicer
                                // flag is set.
                                if (reportSheet.SheetSlicerEnabled && !reportSheet.IsFixedSheet)
                                {
                                    this.buttonSheetSlicer.Enabled = true;
                                }
                                else
                                {
                                    this.buttonSheetSlicer.Enabled = false;
                                }
                            }
                        }
                    }
                }

                // Enable if dynamic structures are present
                Globals.Ribbons.IFSBARibbon.EnableStructureSlicer();
            }
        }


        /// <summary>
        /// Design permission controls the mode toggle and Refresh All. Execution needs the execute
        /// permission and a report book that has not disabled end-user execution.
        /// </summary>
        private void UpdateControlVisibility()
        {
            if (ServerAccessor.Instance.AccessDesignReport)
            {
                toggleButtonChangeMode.Enabled = true;
                splitButtonRefreshAll.Enabled = true;
            }
            else
            {
                toggleButtonChangeMode.Enabled = false;
                splitButtonRefreshAll.Enabled = false;
            }

            if (ServerAccessor.Instance.AccessExecuteReport)
            {
                // DisableEndUserExecution wins over the execute permission.
                if (ReportBook.DisableEndUserExecution)
                {
                    this.buttonRun.Enabled = false;
                }
                else
                {
                    this.buttonRun.Enabled = true;
                }
            }
            else
            {
                this.buttonRun.Enabled = false;
            }

            this.splitButtonLoadReport.Enabled = ServerAccessor.Instance.AccessDesignReport;
            // The archive button follows the archive permission directly.
            this.buttonManageArchive.Enabled=ServerAccessor.Instance.AccessArchiveXlrClientReport;
            this.splitButtonLoadReport.Enabled = ServerAccessor.Instance.AccessStartupSupport;
            // Ordering and access-type selection follow the startup-support permission.
            this.buttonOrderReport.Enabled = ServerAccessor.Instance.AccessStartupSupport;
            this.buttonAccessType.Enabled = ServerAccessor.Instance.AccessStartupSupport;
        }

        /// <summary>
        /// To show the export and import button
        /// </summary>
        public void UpdateImportExportVisibility()
        {
            // Report mode shows export and import in the manage group and hides the design tools.
            // Design mode does the reverse. Any other mode changes nothing.
            if (BrSystemTemplate.Instance.Mode == ReportMode.ReportMode)
            {
                groupManage.Visible = true;
                this.buttonManageFolders.Visible = false;
                this.buttonBulkSave.Visible = false;
                this.buttonBulkDownload.Visible = false;
                this.buttonManageArchive.Visible = false;
                this.buttonExport.Visible = true;
                this.buttonImport.Visible = true;
            }
            else if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                groupManage.Visible = true;
                this.buttonManageFolders.Visible = true;
                this.buttonBulkSave.Visible = true;
                this.buttonBulkDownload.Visible = true;
                this.buttonManageArchive.Visible = true;
                this.buttonExport.Visible = false;
                this.buttonImport.Visible = false;
            }
        }

        /// <summary>
        /// Used while Excel is in edit mode. Each control is switched off only when it is currently
        /// on, so controls that are already off get no property write.
        /// </summary>
        private void DisableAllControlsInRibbon()
        {
            // Group File
            if (this.toggleButtonChangeMode.Enabled == true)
            {
                this.toggleButtonChangeMode.Enabled = false;
            }
            if (this.buttonRun.Enabled == true)
            {
                this.buttonRun.Enabled = false;
            }
            if (this.buttonNewReport.Enabled == true)
            {
                this.buttonNewReport.Enabled = false;
            }
            if (this.splitButtonLoadReport.Enabled == true)
            {
                this.splitButtonLoadReport.Enabled = false;
            }
            if (this.buttonOrderReport.Enabled == true)
            {
                this.buttonOrderReport.Enabled = false;
            }
            if (this.buttonManageArchive.Enabled == true)
            {
                this.buttonManageArchive.Enabled = false;
            }
            if (this.buttonExport.Enabled == true)
            {
                this.buttonExport.Enabled = false;
            }
            if (this.buttonImport.Enabled == true)
            {
                this.buttonImport.Enabled = false;
            }                
                        
            if (this.buttonSave.Enabled == true)
            {
                this.buttonSave.Enabled = false;
            }
            if (this.buttonPublish.Enabled == true)
            {
                this.buttonPublish.Enabled = false;
            }

            if (this.buttonWriteback.Enabled == true)
            {
                this.buttonWriteback.Enabled = false;
            }
            if (this.buttonWritebackAllData.Enabled == true)
            {
                this.buttonWritebackAllData.Enabled = false;
            }
            if (this.checkBoxReview.Enabled == true)
            {
                this.checkBoxReview.Enabled = false;
            }

            if (this.buttonReportOptions.Enabled == true)
            {
                this.buttonReportOptions.Enabled = false;
            }
            if (this.splitButtonRefreshAll.Enabled == true)
            {
                this.splitButtonRefreshAll.Enabled = false;
            }
            if (this.buttonValidate.Enabled == true)
            {
                this.buttonValidate.Enabled = false;
            }

            if (this.buttonAccessType.Enabled == true)
            {
                this.buttonAccessType.Enabled = false;
            }
            if (this.comboBoxAccessType.Enabled == true)
            {
                this.comboBoxAccessType.Enabled = false;
            }
            if (this.splitButtonFind.Enabled == true)
            {
                this.splitButtonFind.Enabled = false;
            }
            
            if (this.buttonManageFolders.Enabled == true)
            {
                this.buttonManageFolders.Enabled = false;
            }
            if (this.buttonBulkSave.Enabled == true)
            {
                this.buttonBulkSave.Enabled = false;
            }
            if (this.buttonBulkDownload.Enabled == true)
            {
                this.buttonBulkDownload.Enabled = false;
            }

            if (this.buttonStructureSlicer.Enabled == true)
            {
                this.buttonStructureSlicer.Enabled = false;
            }
            if (this.buttonSheetSlicer.Enabled == true)
            {
                this.buttonSheetSlicer.Enabled = false;
            }

            if (this.toggleButtonActionsPane.Enabled == true)
            {
                this.toggleButtonActionsPane.Enabled = false;
            }
            if (this.splitButtonLogIn.Enabled == true)
            {
                this.splitButtonLogIn.Enabled = false;
            }
            if (this.buttonSettings.Enabled == true)
            {
                this.buttonSettings.Enabled = false;
            }
            if (this.buttonAbout.Enabled == true)
            {
                this.buttonAbout.Enabled = false;
            }
            if (this.splitButtonHelp.Enabled == true)
            {
                this.splitButtonHelp.Enabled = false;
            }
        }

        /// <summary>
        /// Mirror of DisableAllControlsInRibbon. It turns on every control regardless of
        /// permissions, so callers must follow it with the Update* methods, as
        /// EnableOrDisableControlsForExcelEditMode does.
        /// </summary>
        private void EnableAllControlsInRibbon()
        {

            if (this.toggleButtonChangeMode.Enabled == false)
            {
                this.toggleButtonChangeMode.Enabled = true;
            }
            if (this.buttonRun.Enabled == false)
            {
                this.buttonRun.Enabled = true;
            }
            if (this.buttonNewReport.Enabled == false)
            {
                this.buttonNewReport.Enabled = true;
            }
            if (this.splitButtonLoadReport.Enabled == false)
            {
                this.splitButtonLoadReport.Enabled = true;
            }
            if (this.buttonOrderReport.Enabled == false)
            {
                this.buttonOrderReport.Enabled = true;
            }
            if (this.buttonManageArchive.Enabled == false)
            {
                this.buttonManageArchive.Enabled = true;
            }
            if (this.buttonExport.Enabled == false)
            {
                this.buttonExport.Enabled = true;
            }
            if (this.buttonImport.Enabled == false)
            {
                this.buttonImport.Enabled = true;
            }
            
            if (this.buttonSave.Enabled == false)
            {
                this.buttonSave.Enabled = true;
            }
            if (this.buttonPublish.Enabled == false)
            {
                this.buttonPublish.Enabled = true;
            }

            if (this.buttonWriteback.Enabled == false)
            {
                this.buttonWriteback.Enabled = true;
            }
            if (this.buttonWritebackAllData.Enabled == false)
            {
                this.buttonWritebackAllData.Enabled = true;
            }
            if (this.checkBoxReview.Enabled == false)
            {
                this.checkBoxReview.Enabled = true;
            }
            if (this.buttonReportOptions.Enabled == false)
            {
                this.buttonReportOptions.Enabled = true;
            }
            if (this.splitButtonRefreshAll.Enabled == false)
            {
                this.splitButtonRefreshAll.Enabled = true;
            }
            if (this.buttonValidate.Enabled == false)
            {
                this.buttonValidate.Enabled = true;
            }

            if (this.buttonAccessType.Enabled == false)
            {
                this.buttonAccessType.Enabled = true;
            }
            if (this.comboBoxAccessType.Enabled == false)
            {
                this.comboBoxAccessType.Enabled = true;
            }
            if (this.splitButtonFind.Enabled == false)
            {
                this.splitButtonFind.Enabled = true;
            }

            if (this.buttonManageFolders.Enabled == false)
            {
                this.buttonManageFolders.Enabled = true;
            }
            if (this.buttonBulkSave.Enabled == false)
            {
                this.buttonBulkSave.Enabled = true;
            }
            if (this.buttonBulkDownload.Enabled == false)
            {
                this.buttonBulkDownload.Enabled = true;
            }

            if (this.buttonStructureSlicer.Enabled == false)
            {
                this.buttonStructureSlicer.Enabled = true;
            }
            if (this.buttonSheetSlicer.Enabled == false)
            {
                this.buttonSheetSlicer.Enabled = true;
            }

            if (this.toggleButtonActionsPane.Enabled == false)
            {
                this.toggleButtonActionsPane.Enabled = true;
            }
            if (this.splitButtonLogIn.Enabled == false)
            {
                this.splitButtonLogIn.Enabled = true;
            }
            if (this.buttonSettings.Enabled == false)
            {
                this.buttonSettings.Enabled = true;
            }
            if (this.buttonAbout.Enabled == false)
            {
                this.buttonAbout.Enabled = true;
            }
            if (this.splitButtonHelp.Enabled == false)
            {
                this.splitButtonHelp.Enabled = true;
            }
        }

        /// <summary>
        /// Load the find dialog based on mode specified
        /// </summary>
        private void OpenFindDialog(FindMode mode)
        {
            // save the current guielements, since results are badly initialized on some ocassions
            ReportController.DesignPane.SaveGui();

            // Excel's window is wrapped so the modeless find dialog gets Excel as its owner.
            NativeWindow win = new NativeWindow();
            win.AssignHandle(new IntPtr(ReportController.Application.Hwnd));

            // The mode is passed only when a new dialog is built. An open, undisposed dialog is
            // reused as it is and just shown if hidden.
            if (this.findDialog == null || this.findDialog.IsDisposed)
            {
                this.findDialog = new FindDialog(mode);
            }

            if (!this.findDialog.Visible)
            {
                this.findDialog.Show(win);
            }

            // Releasing the handle detaches the wrapper without affecting Excel's window.
            win.ReleaseHandle();
        }

        /// <summary>
        /// Validate the report
        /// </summary>
        private void ValidateReport()
        {
         
            // The owner wrapper stays attached until the modal loading form returns.
            NativeWindow win = new NativeWindow();
            win.AssignHandle(new IntPtr(ReportController.Application.Hwnd));

            // The validator is created once and registered with ReportController so it has the
            // same instance the ribbon later shows.
            if (this.reportValidator == null || this.reportValidator.IsDisposed)
            {
                this.reportValidator = new ReportValidation();
                ReportController.ReportValidator = this.reportValidator;
            }

            //To make Sure that No callbacks are unintendedly called while performing certain operations
            ReportController.DisableAllCallbacks(ref this.oldState);

            // The loading form is modal. Its ValidationDone event calls loading_ValidationDone,
            // which shows the validator and restores callbacks from oldState. oldState must
            // therefore keep the value stored by DisableAllCallbacks until that event fires.
            FormLoading loading = new FormLoading();
            loading.ValidationDone += new ValidationDoneHandler(this.loading_ValidationDone);
            loading.ShowDialog(win);
            
            win.ReleaseHandle();
        }

        /// <summary>
        /// The combo text is converted to the enum string before it is stored. Change flags are
        /// raised only when the stored value really differs, so selecting the same type again does
        /// nothing further.
        /// </summary>
        private void ChangeAccessType()
        {
            string oldValue = ReportBook.SelectedSourceType;
            string selection = this.comboBoxAccessType.Text;
            ReportBook.SelectedSourceType = ReportController.GetEnumUsedSourceType(selection);

            if (oldValue != ReportBook.SelectedSourceType)
            {
                // Grid, sheet and pivot output are each marked as affected by the source type
                // change.
                ReportController.SourceTypeChangedGrid = true;
                ReportController.SourceTypeChangedSheet = true;
                ReportController.SourceTypeChangedPivot = true;

                // Changed the selected source type, and collect modified states, in order to
                // make it possible to write the source type of the last report execution to 
                // the DB once stored thereafter
                BARibbonUtility.SetFactSelectedSourceType((string)oldValue, ReportBook.SelectedSourceType);
            }
        }

        /// <summary>
        /// To Show ReportManager
        /// </summary>
        private static void ShowReportManager(ReportManagerMode mode)
        {
            // Modal manager in the requested mode; each call builds a new form.
            ReportManager frm = new ReportManager(mode);
            frm.ShowDialog();
        }
  
        /// <summary>
        /// This function called, when wnriteback button with checkbox option, passing all data in cells.
        /// </summary>
        private void WritebackAllData()
        {
            // Same two-path flow as WritebackModifiedData, but CollectWritebackData gets true.
            // With review on, only collection runs; with it off, collection and commit run
            // together.
            if (this.checkBoxReview.Checked)
            {
                // if checkbox is checked, commit writeback set, and review the data
                ReportController.MainCtrl.StartPaneControl.CollectWritebackData(true);
            }
            else
            {
                // if checkbox is unchecked, write back is achieved without showing a dialog box.         
                // result of the writeback will be presented after completing the process
                ReportController.MainCtrl.StartPaneControl.CollectWritebackData(true);
                ReportController.MainCtrl.StartPaneControl.CommitWriteback();
            }
        }

        /// <summary>
        /// Brings the add-in's tab to the front by its control id. Any exception is swallowed, and
        /// RibbonTabActivated is set only when activation did not throw.
        /// </summary>
        public void ActivateTab()
        {
            try
            {
                this.RibbonUI.ActivateTab("TabWELTADORBusinessAnalytics");
                ReportController.RibbonTabActivated = true;               
            }
            catch                
            {
                //do nothing
            }            
        }

        /// <summary>
        /// The user label is built from a resource format string with the user name and a colon as
        /// arguments. The server button shows the connect string.
        /// </summary>
        public void SetUserDetails()
        {
            string userName = "";
            userName = String.Format(Weltador.Application.ExcelReporter.Properties.Resources.MSGRPTCNTRLLOGON, ServerAccessor.Instance.UserName, ":");
            buttonUserNameDesc.Label = userName;            
            buttonEnvDesc.Label = ReportController.ConnectString;                        

            // A non-null server interface is taken as logged in: the split button shows the user
            // name and the re-login image. Otherwise it shows the login text and image.
            if (ServerAccessor.Instance.ServerInterface != null)
            {
                splitButtonLogIn.Label = ServerAccessor.Instance.UserName;
                splitButtonLogIn.Image = Weltador.Application.ExcelReporter.Properties.Resources.re_login;
            }
            else
            {
                splitButtonLogIn.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLLOGIN;
                splitButtonLogIn.Image = Weltador.Application.ExcelReporter.Properties.Resources.login1;
            }
        }

        /// <summary>
        /// Launch end user help in a new window of end user language. If the language is not 
        /// supported end user (process) is set null.
        /// </summary>
        private static void LoadEndUserHelp()
        {
            // The first two characters of ClientLang pick the help language, so ClientLang must
            // have at least two characters. Nothing happens when SetHelpBase returns false.
            if (ReportController.SetHelpBase(ServerAccessor.Instance.ClientLang.Substring(0, 2)))
            {
                // One help process is kept in ReportController. A new one is started only when
                // none is recorded; an exited one is restarted; a running one is left alone.
                if (ReportController.EndUserHelpProcess == null)
                {
                    if (ReportController.EndUserHelpFileName != null)
                    {
                        try
                        {
                            // Start errors are reported through ErrorManager and not rethrown, so
                            // the ribbon stays usable.
                            ReportController.EndUserHelpProcess = Process.Start(ReportController.EndUserHelpFileName);
                        }
                        catch (Exception ex)
                        {
                            ErrorManager.Report(ex);
                        }
                    }
                    else
                    {
                        // A null help file name means no help base could be set. The user is
                        // warned and nothing is started.
                        MessageBox.Show(Weltador.Application.ExcelReporter.Properties.Resources.MSGHELPBASENOTSET, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else if (ReportController.EndUserHelpProcess.HasExited)
                {
                    // Restarts the same Process object, so the stored reference stays valid for
                    // the next click.
                    ReportController.EndUserHelpProcess.Start();
                }        
            }
        }

        /// <summary>
        /// Launch designer help in a new window of prefered language. If the language is not supported
        /// designer (process) is set null.
        /// </summary>
        private static void LoadDesignerHelp()
        {
            // Same flow as LoadEndUserHelp, but with the designer help file and the designer
            // process slot in ReportController.
            if (ReportController.SetHelpBase(ServerAccessor.Instance.ClientLang.Substring(0, 2)))
            {
                if (ReportController.DesignerHelpProcess == null)
                {

                    if (ReportController.DesignerHelpFileName != null)
                    {
                        try
                        {
                            // Start errors are reported and swallowed, as in the end-user help.
                            ReportController.DesignerHelpProcess = Process.Start(ReportController.DesignerHelpFileName);

                        }
                        catch (Exception ex)
                        {
                            ErrorManager.Report(ex);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Weltador.Application.ExcelReporter.Properties.Resources.MSGHELPBASENOTSET, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else if (ReportController.DesignerHelpProcess.HasExited)
                {
                    // An exited designer help process is restarted in place.
                    ReportController.DesignerHelpProcess.Start();
                }
            }
        }

        private void ShowActionPaneAfterWriteback()
        {
            // If the task pane is already showing, or review mode is on, the actions pane is shown
            // without asking. Otherwise the user is asked with the writeback result message.
            if (ReportController.Application.DisplayDocumentActionTaskPane || this.checkBoxReview.Checked)
            {
                this.SetActionPaneVisible();
            }
            else
            {
                if (PromptWritebackStatus())
                {
                    this.SetActionPaneVisible();
                }
            }
        }

        private bool PromptWritebackStatus()
        {
            // Yes/No box whose default button is No, so pressing Enter does not open the pane.
            // Message and icon are whatever AssignWriteBackDataSet stored last.
            DialogResult dr = System.Windows.Forms.MessageBox.Show(writeBackMessage, Weltador.Application.ExcelReporter.Properties.Resources.PRODUCT, MessageBoxButtons.YesNo, writeBackIcon, MessageBoxDefaultButton.Button2);
            if (dr == System.Windows.Forms.DialogResult.Yes)
                return true;
            else
                return false;
        }

        private void AssignWriteBackDataSet(WritebackStatus status)
        {
            // The status text is stored in lower case. The switch below sets the icon and message
            // for three statuses, and any other status leaves the previous message and icon in
            // place.
            writeBackStatus = IWriteBackDataSet.StatusToText(status).ToLower();

            switch (status)
            {
                // Each case joins a result-specific text and the generic text, separated by a
                // blank line.
                case WritebackStatus.ProcessedWithError:
                    writeBackIcon = MessageBoxIcon.Information;
                    writeBackMessage = Weltador.Application.ExcelReporter.Properties.Resources.MSGWRBERROR + "\n\n" + Weltador.Application.ExcelReporter.Properties.Resources.MSGWRBGENERIC;
                    break;
                case WritebackStatus.Success:
                    writeBackIcon = MessageBoxIcon.Information;
                    writeBackMessage = Weltador.Application.ExcelReporter.Properties.Resources.MSGWRBSUCCESS + "\n\n" + Weltador.Application.ExcelReporter.Properties.Resources.MSGWRBGENERIC;
                    break;
                case WritebackStatus.PartialSuccess:
                    writeBackIcon = MessageBoxIcon.Error;
                    writeBackMessage = Weltador.Application.ExcelReporter.Properties.Resources.MSGWRBERROR + "\n\n" + Weltador.Application.ExcelReporter.Properties.Resources.MSGWRBGENERIC;
                    break;
            }
        }

        /// <summary>
        /// Filled by AssignWriteBackDataSet from WriteBackForm's callback and read by
        /// PromptWritebackStatus.
        /// </summary>
        private string writeBackStatus;
        private string writeBackMessage;
        /// <summary>
        /// Paired with writeBackMessage; set for the same three statuses.
        /// </summary>
        private MessageBoxIcon writeBackIcon;
        /// <summary>
        /// Modeless structure selection dialog, reused and refreshed while not disposed.
        /// </summary>
        private StructureSelectionDialog structureSelectionDlg;
        /// <summary>
        /// Modeless sheet slicer dialog. It is replaced on every click so it always belongs to the
        /// active sheet.
        /// </summary>
        private SheetSlicerDialog slicerDialog;
        /// <summary>
        /// Name of the ribbon button that last opened BAOptionsDialog, passed to the dialog's
        /// constructor.
        /// </summary>
        string senderName;

        /// <summary>
        /// Disabled first. It is enabled only when the active worksheet matches a report sheet that
        /// has a design row using dynamic structure repeaters, and the report has been executed or
        /// ordered.
        /// </summary>
        public void EnableStructureSlicer()
        {
            this.buttonStructureSlicer.Enabled = false;

            Worksheet sheet = null;
            // A non-worksheet active sheet, such as a chart sheet, returns early with the button
            // left disabled.
            if (ReportController.Application.ActiveSheet is Worksheet)
            {
                sheet = ReportController.Application.ActiveSheet;
            }
            else
            {
                return;
            }

            foreach (IReportSheet repSheet in ReportBook.ReportSheets)
            {
                if (repSheet.SheetName.Equals(sheet.Name))
                {
                    // Any single qualifying row is enough; the loop does not stop, but later rows
                    // can only enable the button again.
                    foreach (IDesignRow dr in repSheet.DesignSectionRows.DesignRows)
                    {
                        if (dr.DynamicStructureRepeatersUsed)
                        {                            
                            if (ReportController.IsReportExecuted || ReportController.IsReportOrdered)
                            {
                                this.buttonStructureSlicer.Enabled = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The dummy server call runs before the structure manager opens, the same pattern as the
        /// bulk save and download buttons.
        /// </summary>
        private void buttonManageFolders_Click(object sender, RibbonControlEventArgs e)
        {
            //To get licence count from server for MR ManageReport
            ServerAccessor.Instance.ExecuteManageReportDummyServerCall();
            ManageReportStructure frm = new ManageReportStructure();
            frm.ShowDialog();
        }

        private void buttonStructureSlicer_Click(object sender, RibbonControlEventArgs e)
        {
            // When the dynamic structure design has been restored, the slicer is refused with an
            // error message and no dialog opens.
            if (BrDesignTemplate.Instance.DynamicStructuresDesginRestored)
            {
                MessageBox.Show(Properties.Resources.MSGDYSTRRETRORED2, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A new dialog is created and shown only if none is alive. An open one gets its
            // structures refreshed and is brought to the front.
            if (this.structureSelectionDlg == null || this.structureSelectionDlg.IsDisposed)
            {
                this.structureSelectionDlg = new StructureSelectionDialog();
                this.structureSelectionDlg.Show();
            }
            else
            {
                this.structureSelectionDlg.RefreshStructures();
                this.structureSelectionDlg.Activate();
            }
        }

        private void buttonSheetSlicer_Click(object sender, RibbonControlEventArgs e)
        {
            IReportSheet repSheet = null;

            // The first report sheet whose name matches the active Excel sheet is used, and the
            // search stops there. With no match, no dialog opens.
            Worksheet excelSheet = ReportController.Application.ActiveSheet;
            foreach (IReportSheet repSheetLocal in ReportBook.ReportSheets)
            {
                if (repSheetLocal.SheetName.Equals(excelSheet.Name))
                {
                    repSheet = repSheetLocal;
                    break;
                }
            }

            if (repSheet != null)
            {
                // An open dialog is closed and replaced rather than reused, so it is always built
                // for the report sheet that is active now.
                if (this.slicerDialog == null || this.slicerDialog.IsDisposed)
                {
                    this.slicerDialog = new SheetSlicerDialog(repSheet);
                    this.slicerDialog.Show();
                }
                else
                {
                    this.slicerDialog.Close();
                    this.slicerDialog = new SheetSlicerDialog(repSheet);
                    this.slicerDialog.Show();
                }            
            }
            return;
        }

        private void toggleButtonMarkDesignItems_Click(object sender, RibbonControlEventArgs e)
        {
            // Only worksheets carry highlight state. Other sheet kinds return without touching the
            // buttons.
            if (!(ReportController.ActiveSheet is Worksheet))
                return;

            IReportSheet repSheet = ReportBook.GetReportSheet(((Worksheet)ReportController.ActiveSheet).Name);
            // Checking first clears the old control highlight, then shows the options and
            // highlights all design items. Of the six sub-options, only Row, Col and Cell Criteria
            // are set as checked.
            if (this.toggleButtonMarkDesignItems.Checked)
            {
                DesignElementsHighlighter.ClearFormatConditions(repSheet, HighlightMode.ControlHighlight);
                ShowHideHighlightOptions(true);
                DesignElementsHighlighter.HighlightDesignItems(repSheet);
                checkBoxRow.Checked = true;
                checkBoxCol.Checked = true;
                checkBoxCellCrieria.Checked = true;                
            }
            else
            {
                // Unchecking hides the options, removes the highlighting and clears all six
                // checkboxes.
                ShowHideHighlightOptions(false);
                DesignElementsHighlighter.ClearFormatConditions(repSheet, HighlightMode.ControlHighlight);
                checkBoxRow.Checked = false;
                checkBoxCol.Checked = false;
                checkCellOptions.Checked = false;
                checkBoxZoonINDrillDown.Checked = false;
                checkBoxWriteback.Checked = false;
                checkBoxCellCrieria.Checked = false;
            }

            // All seven states are cached on the report sheet, so ControlHighlightOptionsStates
            // can restore the ribbon when this sheet becomes active again.
            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.ControlHighlight, toggleButtonMarkDesignItems.Checked);
            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.Row, checkBoxRow.Checked);
            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.Col, checkBoxCol.Checked);
            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.CellOptions, checkCellOptions.Checked);
            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.ZoonINDrillDown, checkBoxZoonINDrillDown.Checked);
            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.Writeback, checkBoxWriteback.Checked);
            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.CellCriteria, checkBoxCellCrieria.Checked);
        }

        /// <summary>
        /// Shared handler of the highlight checkboxes. Each checkbox's Tag must hold the name of a
        /// HighlightMode member, and a null Tag throws on ToString.
        /// </summary>
        private void MarkUnmark(object sender, RibbonControlEventArgs e)
        {
            RibbonCheckBox checkBox = (RibbonCheckBox)sender;
            string tag = (checkBox.Tag).ToString();
            HighlightMode mode = HighlightMode.Unknown;
            // The parse result is not checked. The switch handles eight modes, and any other value
            // changes no highlighting.
            Enum.TryParse(tag, out mode);

            // The mode is parsed before this guard, but nothing is changed unless the active sheet
            // is a worksheet.
            if (!(ReportController.ActiveSheet is Worksheet))
                return;

            IReportSheet repSheet = ReportBook.GetReportSheet(((Worksheet)ReportController.ActiveSheet).Name);
            // For each handled mode, checking applies that kind of highlighting and unchecking
            // clears the format conditions of the same mode.
            switch (mode)
            {
                case HighlightMode.Row:
                    if (checkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightDesignRows(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, mode);
                    }
                    break;
                case HighlightMode.Col:
                    if (checkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightDesignCols(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, mode);
                    }
                    break;
                case HighlightMode.ZoonIN:
                    if (checkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightZoomInCells(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, mode);
                    }
                    break;
                case HighlightMode.DrillDown:
                    if (checkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightDrillDownCells(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, mode);
                    }
                    break;
                // The combined zoom-in/drill-down option applies both highlight kinds, but clears
                // them as a single mode.
                case HighlightMode.ZoonINDrillDown:
                    if (checkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightZoomInCells(repSheet);
                        DesignElementsHighlighter.HighlightDrillDownCells(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, mode);
                    }
                    break;

                case HighlightMode.Writeback:
                    if (checkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightWritebackCells(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, mode);
                    }
                    break;
                case HighlightMode.CellCriteria:
                    if (checkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightCellCriterias(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, mode);
                    }
                    break;
                case HighlightMode.CellOptions:
                    if(checkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightCellOptions(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, mode);
                    }
                    break;
            }

            // Unknown modes are not cached, so the sheet's stored states never get an Unknown key.
            if (mode != HighlightMode.Unknown)
            {
                DesignElementsHighlighter.CacheButtonState(repSheet, mode, checkBox.Checked);
            }

            // Priority is set only after something was highlighted. Clearing does not reorder
            // conditions.
            if (checkBox.Checked)
            {
                DesignElementsHighlighter.SetPriority(repSheet.ExcelDesignSheet.ContextObject as Worksheet);
            }
                
            // Runs after every checkbox change. Once all options are off, the main highlight
            // toggle turns itself off.
            ControlHighlightButtonToggleState(repSheet);
        }

        /// <summary>
        /// Toggle the toggle button state if all the options are unchecked.
        /// </summary>
        /// <param name="repSheet">report sheet whose highlight options are checked</param>
        private void ControlHighlightButtonToggleState(IReportSheet repSheet)
        {
            
            // Works on a copy, so removing ControlHighlight does not change the sheet's stored
            // states.
            Dictionary<HighlightMode, bool> tempDict = 
                new Dictionary<HighlightMode, bool>(repSheet.ButtonStates);

            tempDict.Remove(HighlightMode.ControlHighlight);

            // Example: {ControlHighlight: true, Row: false, Col: false} gives distinct values
            // {false}, so the toggle is cleared. {Row: true, Col: false} gives two values and
            // nothing changes. No stored options gives zero values and also changes nothing.
            List<bool> states = tempDict.Values.ToList<bool>().Distinct().ToList<bool>();
            if (states.Count == 1 && states[0] == false)
            {
                this.toggleButtonMarkDesignItems.Checked = false;
                ShowHideHighlightOptions(false);
                // Clearing the cache means a later ControlHighlightOptionsStates call for this
                // sheet shows everything unchecked.
                repSheet.ButtonStates.Clear();
            }
        }

        /// <summary>
        /// The six option checkboxes are shown or hidden together. The group label changes to
        /// match.
        /// </summary>
        private void ShowHideHighlightOptions(bool show)
        {
            this.checkBoxRow.Visible = show;
            this.checkBoxCol.Visible = show;
            this.checkBoxWriteback.Visible = show;
            this.checkBoxZoonINDrillDown.Visible = show;
            this.checkCellOptions.Visible = show;
            this.checkBoxCellCrieria.Visible = show;

            if (show)
            {
                this.groupHighlight.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNGRPLBLHIGHLIGHT;
            }
            else
            {
                this.groupHighlight.Label = Weltador.Application.ExcelReporter.Properties.Resources.RBNLBLHIGHLIGHT;
            }
        }

        /// <summary>
        /// To enable or disabled highlight options according to the button states 
        /// </summary>
        public void ControlHighlightOptionsStates(IReportSheet repSheet)
        {
            // Restores the ribbon from a report sheet's cached states. A null sheet leaves the
            // buttons unchanged.
            if (repSheet == null)
                return;

            // A missing key counts as unchecked. With only {Row: true} cached, the Row box is
            // checked and every other box, including the main toggle, is cleared.
            this.toggleButtonMarkDesignItems.Checked = repSheet.ButtonStates.ContainsKey(HighlightMode.ControlHighlight) && repSheet.ButtonStates[HighlightMode.ControlHighlight];
            this.checkBoxRow.Checked = repSheet.ButtonStates.ContainsKey(HighlightMode.Row) && repSheet.ButtonStates[HighlightMode.Row];
            this.checkBoxCol.Checked = repSheet.ButtonStates.ContainsKey(HighlightMode.Col) && repSheet.ButtonStates[HighlightMode.Col];
            this.checkCellOptions.Checked = repSheet.ButtonStates.ContainsKey(HighlightMode.CellOptions) && repSheet.ButtonStates[HighlightMode.CellOptions];
            this.checkBoxZoonINDrillDown.Checked = repSheet.ButtonStates.ContainsKey(HighlightMode.ZoonINDrillDown) && repSheet.ButtonStates[HighlightMode.ZoonINDrillDown];
            this.checkBoxWriteback.Checked = repSheet.ButtonStates.ContainsKey(HighlightMode.Writeback) && repSheet.ButtonStates[HighlightMode.Writeback];
            this.checkBoxCellCrieria.Checked = repSheet.ButtonStates.ContainsKey(HighlightMode.CellCriteria) && repSheet.ButtonStates[HighlightMode.CellCriteria];

            // The options are visible only when the main toggle was cached as checked.
            ShowHideHighlightOptions(this.toggleButtonMarkDesignItems.Checked);
        }

        /// <summary>
        /// To Reset Button state
        /// </summary>
        public void ResetHighlightButtonStates()
        {
            // Fixed sheets are skipped. Every other sheet loses its control highlighting and its
            // cached states.
            foreach (IReportSheet repSheet in ReportBook.ReportSheets)
            {
                // Except in fixed sheets and Report Book sheet
                if (!repSheet.IsFixedSheet)
                {
                    DesignElementsHighlighter.ClearFormatConditions(repSheet, HighlightMode.ControlHighlight);
                    repSheet.ButtonStates.Clear();
                }
            } 

            // The ribbon is reset after the sheets, so it matches the cleared caches.
            toggleButtonMarkDesignItems.Checked = false;
            checkBoxRow.Checked = false;
            checkBoxCol.Checked = false;
            checkCellOptions.Checked = false;
            checkBoxZoonINDrillDown.Checked = false;
            checkBoxWriteback.Checked = false;
            checkBoxCellCrieria.Checked = false;
            ShowHideHighlightOptions(false);
        }

        /// <summary>
        /// The shortcut group is never shown in report mode. In design mode it follows
        /// ReportController.ShowShortcutMenu.
        /// </summary>
        public void ShowHideShortcutMenu(ReportMode mode)
        {
            if (mode == ReportMode.Design)
            {
                if (ReportController.ShowShortcutMenu)
                    this.groupShortcuts.Visible = true;
                else
                    this.groupShortcuts.Visible = false;
            }
            else
            {
                this.groupShortcuts.Visible = false;
            }
        }

        /// <summary>
        /// The highlight group's dialog launcher opens the color settings modally.
        /// </summary>
        private void groupHighlight_DialogLauncherClick(object sender, RibbonControlEventArgs e)
        {
            HighlightColorSetting dlg = new HighlightColorSetting();
            dlg.ShowDialog();
        }

        private void buttonSheetOptions_Click(object sender, RibbonControlEventArgs e)
        {
        }

        /// <summary>
        /// The Online Help sub-button and the Help button share LoadEndUserHelp.
        /// </summary>
        private void buttonOnlineHelp_Click(object sender, RibbonControlEventArgs e)
        {
            LoadEndUserHelp();
        }

        /// <summary>
        /// Designer help; ChangeToMode enables this button only in design mode.
        /// </summary>
        private void buttonDesignerGuide_Click(object sender, RibbonControlEventArgs e)
        {
            LoadDesignerHelp();
        }

        private void buttonRecentReports_Click(object sender, RibbonControlEventArgs e)
        {
            // The chosen template is loaded only when the dialog returns OK with a non-null id.
            // Cancel or no selection does nothing.
            RecentReports dialog = new RecentReports();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && dialog.SelectedTemplateId != null)
            {
                ReportAdmin.LoadSelectedTemplate(dialog.SelectedTemplateId);
            }
        }

        // Ribbon controls
        internal RibbonGroup groupFile;
        /// <summary>
        /// Order Report is visible only in report mode; its Enabled state follows the
        /// startup-support permission.
        /// </summary>
        internal RibbonButton buttonOrderReport;
        internal RibbonButton buttonManageArchive;
        internal RibbonGroup groupSettings;
        internal RibbonButton buttonSettings;
        internal RibbonButton buttonAbout;
        internal RibbonButton buttonNewReport;
        internal RibbonGroup groupSavePublish;
        internal RibbonButton buttonSave;
        internal RibbonButton buttonPublish;
        internal RibbonGroup groupRun;
        /// <summary>
        /// Run button; UpdateControlVisibility enables it from the execute permission and the
        /// book's end-user execution flag.
        /// </summary>
        internal RibbonButton buttonRun;
        internal RibbonGroup groupDesign;
        internal RibbonButton buttonReportOptions;
        /// <summary>
        /// Holds the Online and Data Mart items added at load; text changes write the source type
        /// into the report book.
        /// </summary>
        internal RibbonComboBox comboBoxAccessType;
        internal RibbonButton buttonAccessType;
        internal RibbonSeparator separator1;
        internal RibbonButton buttonValidate;
        internal RibbonButton buttonBulkSave;
        internal RibbonButton buttonBulkDownload;
        internal RibbonButton buttonExport;
        internal RibbonButton buttonImport;
        internal RibbonSplitButton splitButtonFind;
        internal RibbonButton buttonFindSub;
        internal RibbonButton buttonReplace;
        internal RibbonButton buttonRemove;
        /// <summary>
        /// Split button whose sub-items choose the refresh kind before LoadRefreshClick is raised.
        /// </summary>
        internal RibbonSplitButton splitButtonRefreshAll;
        internal RibbonButton buttonRefreshIs;
        internal RibbonButton buttonRefreshSettings;
        internal RibbonButton buttonRefreshGlobal;
        internal RibbonToggleButton toggleButtonActionsPane;
        internal RibbonSeparator separator2;
        /// <summary>
        /// Shows the user name or a login prompt, depending on whether a server interface exists.
        /// </summary>
        internal RibbonSplitButton splitButtonLogIn;
        internal RibbonButton buttonUserNameDesc;
        internal RibbonButton buttonEnvDesc;
        internal RibbonButton buttonReLogin;
        internal RibbonSplitButton splitButtonLoadReport;
        internal RibbonToggleButton toggleButtonChangeMode;
        internal RibbonButton buttonWritebackAllData;
        /// <summary>
        /// Review switch: when on, writeback only collects data and the actions pane is shown
        /// afterwards without a prompt.
        /// </summary>
        internal RibbonCheckBox checkBoxReview;
        internal RibbonButton buttonWriteback;
        internal RibbonGroup groupWriteback;
        internal RibbonButton buttonManageFolders;
        internal RibbonGroup groupManage;
        internal RibbonGroup groupSlicers;
        /// <summary>
        /// Enabled only by EnableStructureSlicer, for sheets with dynamic structure repeaters after
        /// execution or ordering.
        /// </summary>
        internal RibbonButton buttonStructureSlicer;
        internal RibbonButton buttonSheetSlicer;
        internal RibbonSeparator separator3;
        internal RibbonGroup groupHighlight;
        /// <summary>
        /// Main highlight toggle. Its cached state per sheet decides whether the six option
        /// checkboxes are visible.
        /// </summary>
        internal RibbonToggleButton toggleButtonMarkDesignItems;
        internal RibbonCheckBox checkBoxRow;
        internal RibbonCheckBox checkBoxCol;
        internal RibbonCheckBox checkCellOptions;
        internal RibbonCheckBox checkBoxZoonINDrillDown;
        internal RibbonCheckBox checkBoxWriteback;
        private System.Windows.Forms.ColorDialog colorDialog1;
        internal RibbonCheckBox checkBoxCellCrieria;
        internal RibbonGroup groupShortcuts;
        /// <summary>
        /// Start of the design shortcut buttons. Each one sets the focus of a design pane to a book
        /// or sheet location.
        /// </summary>
        internal RibbonButton buttonParameters;
        internal RibbonButton buttonBookFilters;
        internal RibbonButton buttonBookSlicers;
        internal RibbonButton buttonSheetCriteria;
        internal RibbonButton buttonSheetRepeaters;
        internal RibbonButton buttonSheetSlicers;
        /// <summary>
        /// Help split button, hidden on the cancelled-login path.
        /// </summary>
        internal RibbonSplitButton splitButtonHelp;
        internal RibbonButton buttonOnlineHelp;
        internal RibbonButton buttonDesignerGuide;
        /// <summary>
        /// Opens the recent reports list; the template is loaded only on an OK result with a
        /// selected id.
        /// </summary>
        internal RibbonButton buttonRecentReports;
    }
}
