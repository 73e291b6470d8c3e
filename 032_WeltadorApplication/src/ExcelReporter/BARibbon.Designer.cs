using BrClientReportExecutionHandler = Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using BrClientReportDesignHandler = Weltador.Application.Br.Server.BrClientReportDesignHandler;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;
using System.Windows.Forms;
using Weltador.Application.Br.Authenticator.Interactive;
using Weltador.Application.Br.Server;
using Microsoft.Win32;
using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.ExcelReporter.ReportDesigner;
using System.Diagnostics;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.Br.Connectioninfo;
using Weltador.Application.Br.Core;
using System.IO;
using Weltador.Application.ExcelReporter.EndUserPane;
using System.Deployment.Application;
using Weltador.Application.ExcelReporter.Writeback;
using Weltador.Application.Br.Core.ErrorHandling;
using System.ComponentModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.ExcelReporter.ServerAccess;

namespace Weltador.Application.ExcelReporter
{
    public partial class BARibbon : RibbonBase
    {
        public event LoadRefreshEventHandler LoadRefreshClick;
        public delegate void LoadRefreshEventHandler(object sender);

        // Controls
        private ReportDesigner.Controls.FindDialog findDialog;
        private ReportValidation reportValidator;
        private EndUserPane.StructureSelectionDialog structureSelectionDlg;
        private SheetSlicerDialog slicerDialog;

        // Based on new settings
        private bool oldState;

        // Refreshing Services
        private RefreshType refreshMode;

        private bool isReportExecuted = false;

        /// <summary>Name of the ribbon button that opened the options dialog.</summary>
        private string senderName;

        // Write-back result shown to the user
        private string writeBackStatus;
        private string writeBackMessage;
        private MessageBoxIcon writeBackIcon;

        private static BrReportBook ReportBook
        {
            get { return BrDesignTemplate.Instance.ReportBook; }
        }

        private void Ribbon2_Load(object sender, RibbonUIEventArgs e)
        {
            if (BrStateUtil.LoginCancelled)
            {
                HideAllButtons();
                ViewSettingsAboutLoginInfoOnly();
                return;
            }

            LoadRefreshClick += Options_LoadRefreshClick;
            ReportController.ReportExecuted += new ReportController.ReportExecutedHandler(ReportExecutionDone);

            AddDataAccessTypes();
            SetLabels();
            SetScreenTipsAndSuperTips();
            SetUserDetails();
            AddRecentReportMenuItems(); //add latest reports if there are any            
            BARibbonUtility.ChangeDataAccessTypeEvent += new BARibbonUtility.ChangeDataAccessType(SetDataAccessType);
            WriteBackForm.setWriteBackDataSetEvent += new WriteBackForm.SetWriteBackDataSet(AssignWriteBackDataSet);

            UpdateWritebackVisibility();
            UpdateSlicerVisibility();
            UpdateImportExportVisibility();
            UpdateAccessVisibility();

            ShowHideShortcutMenu(BrSystemTemplate.Instance.Mode);

        }

        private void loading_ValidationDone()
        {
            NativeWindow excelWin = new NativeWindow();
            excelWin.AssignHandle(new IntPtr(ReportController.Application.Hwnd));

            if (!reportValidator.Visible)
            {
                reportValidator.Show(excelWin);
            }

            excelWin.ReleaseHandle();

            ReportController.ReenableCallbacks(oldState);
        }

        private void buttonOrderReport_Click(object sender, RibbonControlEventArgs e)
        {
          
            BARibbonUtility.OrderReport();
        }

        private void buttonManage_Click(object sender, RibbonControlEventArgs e)
        {
            BAReportArchive archive = new BAReportArchive();
            archive.Capture = true;
            archive.ShowDialog();
        }

        private void buttonNewReport_Click(object sender, RibbonControlEventArgs e)
        {
            LoadNewReport();
        }

        private void buttonSave_Click(object sender, RibbonControlEventArgs e)
        {
            ReportAdmin.SaveReportToDatabase();

            AddRecentReportMenuItems(); //add latest reports if there are any
        }

        private void buttonPublish_Click(object sender, RibbonControlEventArgs e)
        {
            ReportAdmin.PublishSavedReport();
            AddRecentReportMenuItems();
        }

        private void buttonAbout_Click(object sender, RibbonControlEventArgs e)
        {
            AboutBox ab = new AboutBox();
            ab.ShowDialog();
        }

        private void buttonSettings_Click(object sender, RibbonControlEventArgs e)
        {
            senderName = "buttonSettings";
            BAOptionsDialog options = new BAOptionsDialog(senderName);
            options.ShowDialog();
        }

        private void buttonDesign_Click(object sender, RibbonControlEventArgs e)
        {
            ReportController.MainCtrl.StartPaneControl.ChangeToDesignMode();
        }

        private void buttonReportMode_Click(object sender, RibbonControlEventArgs e)
        {
            ChangeToMode(ReportMode.Report);
        }

        private void splitButtonReportManager_Click(object sender, RibbonControlEventArgs e)
        {
            ReportManager reportManager = new ReportManager();
            reportManager.ShowDialog();
        }

        private void buttonRun_Click(object sender, RibbonControlEventArgs e)
        {
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                ReportController.MainCtrl.ActionPaneControl.ExecuteDesign();
            }
            else
            {
                ReportController.MainCtrl.StartPaneControl.ExecuteReport();
            }

            SetGoToDesignToggleButtonScreenTip(false);
        }

        private void buttonValidate_Click(object sender, RibbonControlEventArgs e)
        {
            XlMousePointer oldType = ReportController.Application.Cursor;

            try
            {
                ReportController.Application.Cursor = XlMousePointer.xlWait;

                ValidateReport();
            }
            finally
            {
                ReportController.Application.Cursor = oldType;
            }
        }

        private void buttonReportOptions_Click(object sender, RibbonControlEventArgs e)
        {
            senderName = "buttonReportOptions";
            BAOptionsDialog options = new BAOptionsDialog(senderName);
            options.ShowDialog();
        }


        private void buttonAccessType_Click(object sender, RibbonControlEventArgs e)
        {
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                var dataAccessTypeSelector = new DataAccessTypeSelector();
                dataAccessTypeSelector.ShowDialog();
            }
            else
            {
                var dataAccessTypeSelector = new UsedDataAccessTypes();
                dataAccessTypeSelector.ShowDialog();
            }

        }

        private void Options_LoadRefreshClick(object sender)
        {
            XlMousePointer oldType = ReportController.Application.Cursor;
            try
            {
                ReportController.Application.Cursor = XlMousePointer.xlWait;

                ReportController.CustomizedSourceTypes.Clear();
                foreach (KeyValuePair<string, FactMap> factPair in BrSystemTemplate.Instance.UsedFactMaps)
                {
                    ReportController.CustomizedSourceTypes.Add(factPair.Key, factPair.Value.SelectedSourceType);
                }
                ReportController.MainCtrl.ShowDisplayFieldsFromReport(true, refreshMode);
            }
            finally
            {
                ReportController.Application.Cursor = oldType;
                ReportController.CustomizedSourceTypes.Clear();
            }
        }

        private void buttonRefreshInfo_Click(object sender, RibbonControlEventArgs e)
        {
            if (LoadRefreshClick != null)
            {
                LoadRefreshClick.Invoke(this);
            }
        }

        private void buttonBulkSave_Click(object sender, RibbonControlEventArgs e)
        {
            ServerAccessor.Instance.CheckManageReportAccess();
            ShowReportManager(ReportManagerMode.BulkSaveRepublish);
        }

        private void buttonBulkDownload_Click(object sender, RibbonControlEventArgs e)
        {
            ServerAccessor.Instance.CheckManageReportAccess();
            ShowReportManager(ReportManagerMode.BulkDownloadValidate);

        }

        private void b1_Click(object sender, RibbonControlEventArgs e)
        {
            if (sender is RibbonButton)
            {
                var ribbon = (RibbonButton)sender;
                ReportAdmin.LoadSelectedTemplate(ribbon.Tag.ToString());
            }
        }

        #region FindMenu
        private void splitButton1_Click(object sender, RibbonControlEventArgs e)
        {
            OpenFindDialog(FindMode.Find);
        }

        private void splitButtonLoadReport_Click(object sender, RibbonControlEventArgs e)
        {

            ReportAdmin.LoadReportFromDatabase();
        }

        private void toggleButtonChangeMode_Click(object sender, RibbonControlEventArgs e)
        {
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                ReportController.MainCtrl.ActionPaneControl.GotoReportMode();
            }
            else
            {
                ReportController.MainCtrl.StartPaneControl.ChangeToDesignMode();
            }

            SetGoToDesignToggleButtonScreenTip(BrSystemTemplate.Instance.Mode == ReportMode.Design);

            if (!ReportController.Application.DisplayDocumentActionTaskPane)
            {
                ReportController.Application.DisplayDocumentActionTaskPane = true;
            }

        }

        private void comboBoxAccessType_TextChanged(object sender, RibbonControlEventArgs e)
        {
            ChangeAccessType();
        }

        private void buttonExport_Click(object sender, RibbonControlEventArgs e)
        {
            ShowExportDialog();
        }

        private void buttonImport_Click(object sender, RibbonControlEventArgs e)
        {
            ShowImportDialog();
        }
        private void buttonHelp_Click(object sender, RibbonControlEventArgs e)
        {
            LoadEndUserHelp();
        }

        private void buttonReLogin_Click(object sender, RibbonControlEventArgs e)
        {
            BARibbonUtility.ReLogIn();
            UpdateWritebackVisibility();
            UpdateControlVisibility();
        }

        private void splitButtonLogIn_Click(object sender, RibbonControlEventArgs e)
        {
            BARibbonUtility.ReLogIn();
            UpdateWritebackVisibility();
            UpdateControlVisibility();
        }
        #endregion

        private void toggleButtonActionsPane_Click(object sender, RibbonControlEventArgs e)
        {
            ReportController.MainCtrl.ToggleActionsPaneVisibility();
            toggleButtonActionsPane.Checked = false;
        }

        private void buttonFindSub_Click(object sender, RibbonControlEventArgs e)
        {
            OpenFindDialog(FindMode.Find);
        }

        private void buttonReplace_Click(object sender, RibbonControlEventArgs e)
        {
            OpenFindDialog(FindMode.Replace);
        }

        private void buttonRemove_Click(object sender, RibbonControlEventArgs e)
        {
            OpenFindDialog(FindMode.Remove);
        }

        private void buttonWritebackAll_Click(object sender, RibbonControlEventArgs e)
        {
            WritebackAllData();
        }

        private void splitButtonRefreshAll_Click(object sender, RibbonControlEventArgs e)
        {
            refreshMode = RefreshType.All;
            if (LoadRefreshClick != null)
            {
                LoadRefreshClick.Invoke(this);
            }
            MessageBox.Show(Properties.Resources.MSGBXREFRESHALLMSG, Properties.Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void buttonRefreshIs_Click(object sender, RibbonControlEventArgs e)
        {
            refreshMode = RefreshType.InformationSources;
            if (LoadRefreshClick != null)
            {
                LoadRefreshClick.Invoke(this);
            }
            MessageBox.Show(Properties.Resources.MSGBXREFRESHISMSG, Properties.Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        private void buttonRefreshGlobal_Click(object sender, RibbonControlEventArgs e)
        {
            ServerAccessor.Instance.LoadCsVariables();

            ServerAccessor.Instance.LoadGlobalParameters();

            MessageBox.Show(Properties.Resources.MSGBXREFRESHGLOBALPARAMMSG, Properties.Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        private void buttonRefreshSettings_Click(object sender, RibbonControlEventArgs e)
        {
            ReportController.RefreshBASettings();

            MessageBox.Show(Properties.Resources.MSGBXREFRESHBAMSG, Properties.Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
        private void buttonEnvDesc_Click(object sender, RibbonControlEventArgs e)
        {
            UrlManager.LaunchUrl(UrlManager.GetAurenaLocation());
        }

        private void buttonWriteback_Click(object sender, RibbonControlEventArgs e)
        {
            WritebackModifiedData();
            ShowActionPaneAfterWriteback();
        }

        private void buttonWritebackAllData_Click(object sender, RibbonControlEventArgs e)
        {
            WritebackAllData();
            ShowActionPaneAfterWriteback();
        }

        public void SetDataAccessType(string selectedType)
        {
            this.comboBoxAccessType.Text = selectedType;
        }

        private void buttonParameters_Click(object sender, RibbonControlEventArgs e)
        {
            ReportController.MainCtrl.UpdateGui(true, false, false, false, false);
            Location location = new Location
            {
                ParameterId = "",
                Type = LocationType.StdParameterDesign
            };
            ReportController.DesignPane.ReportBookPane.SetFocus(location);
        }

        private void buttonBookFilters_Click(object sender, RibbonControlEventArgs e)
        {
            ReportController.MainCtrl.UpdateGui(true, false, false, false, false);
            Location location = new Location
            {
                Type = LocationType.CriteriaReport
            };
            ReportController.DesignPane.ReportBookPane.SetFocus(location);
        }

        private void buttonBookSlicers_Click(object sender, RibbonControlEventArgs e)
        {
            ReportController.MainCtrl.UpdateGui(true, false, false, false, false);
            Location location = new Location
            {
                Type = LocationType.BookSlicers
            };
            ReportController.DesignPane.ReportBookPane.SetFocus(location);
        }

        private void buttonSheetCriteria_Click(object sender, RibbonControlEventArgs e)
        {
            ReportController.MainCtrl.UpdateGui(false, true, false, false, false);
            Location location = new Location
            {
                Type = LocationType.CriteriaSheet,
                SheetName = BrStateUtil.CurrentReportSheet.SheetName
            };
            ReportController.DesignPane.ReportSheetPane.SetFocus(location);
        }

        private void buttonSheetRepeaters_Click(object sender, RibbonControlEventArgs e)
        {
            ReportController.MainCtrl.UpdateGui(false, true, false, false, false);
            Location location = new Location
            {
                Type = LocationType.RepeaterSheet,
                SheetName = BrStateUtil.CurrentReportSheet.SheetName
            };
            ReportController.DesignPane.ReportSheetPane.SetFocus(location);
        }

        private void buttonSheetSlicers_Click(object sender, RibbonControlEventArgs e)
        {
            ReportController.MainCtrl.UpdateGui(false, true, false, false, false);
            Location location = new Location
            {
                Type = LocationType.SheetSlicers,
                SheetName = BrStateUtil.CurrentReportSheet.SheetName
            };
            ReportController.DesignPane.ReportSheetPane.SetFocus(location);
        }

        private void SetActionPaneVisible()
        {
            ReportController.MainCtrl.SetActionsPaneVisible();
            toggleButtonActionsPane.Checked = false;
        }

        #region Private routines
        private void SetLabels()
        {
            buttonRun.Label = Properties.Resources.RBNLBLRUNREPORT;
            buttonNewReport.Label = Properties.Resources.RBNLBLNEWREPORT;
            splitButtonLoadReport.Label = Properties.Resources.RBNLBLLOADREPORT;
            menuRecent.Label = Properties.Resources.RBNLBLRECENTRPT;
            buttonOrderReport.Label = Properties.Resources.RBNLBLORDERREPORT;
            buttonManageArchive.Label = Properties.Resources.RBNLBLMANAGEBAARCHIVE;
            buttonExport.Label = Properties.Resources.RBNLBLEXPORTTOEXCEL;
            buttonImport.Label = Properties.Resources.RBNLBLIMPORTFROMEXCEL;
            buttonSave.Label = Properties.Resources.RBNLBLSAVETODATABASE;
            buttonPublish.Label = Properties.Resources.RBNLBLPUBLISHREPORT;
            buttonWriteback.Label = Properties.Resources.RBNLBLWRITEBACK;
            buttonWritebackAllData.Label = Properties.Resources.RBNLBLWRITEBACKALLDATA;
            checkBoxReview.Label = Properties.Resources.RBNLBLREVIEWCOLLECTEDDATA;
            groupWriteback.Label = Properties.Resources.RBNLBLWRITEBACK;
            buttonReportOptions.Label = Properties.Resources.RBNSCNTPREPORTOPTIONS;
            splitButtonRefreshAll.Label = Properties.Resources.RBNLBLREFRESHALL;
            buttonRefreshIs.Label = Properties.Resources.RBNSCNTPREFRESHINFORSERVICES;
            buttonRefreshSettings.Label = Properties.Resources.RBNSCNTPREFRESHBASETTINGS;
            buttonRefreshGlobal.Label = Properties.Resources.RBNSCNTPREFRESHGLOABALPARAMS;
            buttonBulkSave.Label = Properties.Resources.RBNSCNTPBULKSAVE;
            buttonBulkDownload.Label = Properties.Resources.RBNSCNTPBULKDOWNLOAD;
            buttonManageFolders.Label = Properties.Resources.RBNLBLMANAGERPTSTRUCT;
            buttonValidate.Label = Properties.Resources.RBNLBLVALIDATEREPORT;
            buttonAccessType.Label = Properties.Resources.RBNLBLACCESSTYPE;
            splitButtonFind.Label = Properties.Resources.RBNLBLFIND;
            buttonFindSub.Label = Properties.Resources.RBNSCNTPFINDOPT;
            buttonReplace.Label = Properties.Resources.RBNSCNTPREPLACE;
            buttonRemove.Label = Properties.Resources.RBNSCNTPREMOVE;
            toggleButtonActionsPane.Label = Properties.Resources.RBNLBLDOCUMENTACTIONS;
            splitButtonLogIn.Label = Properties.Resources.RBNLBLLOGIN;
            buttonSettings.Label = Properties.Resources.RBNLBLSETTINGS;
            buttonReLogin.Label = Properties.Resources.RBNSCNTPRELOGIN;
            buttonAbout.Label = Properties.Resources.RBNLBLABOUT;
            splitButtonHelp.Label = Properties.Resources.RBNLBLHELP;
            buttonOnlineHelp.Label = Properties.Resources.RBNLBLONLINEHELP;
            buttonDesignerGuide.Label = Properties.Resources.RBNLBLDESIGNERHELP;
            buttonStructureSlicer.Label = Properties.Resources.RBNLBLSTRSLICER;
            buttonSheetSlicer.Label = Properties.Resources.RBNLBLSLICER;
            toggleButtonMarkDesignItems.Label = Properties.Resources.RBNLBLHIGHLIGHT;
            checkBoxRow.Label = Properties.Resources.RBNLBLDESIGNROW;
            checkBoxCol.Label = Properties.Resources.RBNLBLDESIGNCOL;
            checkCellOptions.Label = Properties.Resources.RBNLBLCELLOPTIONS;
            checkBoxZoonINDrillDown.Label = Properties.Resources.RBNLBLZOOMINDRILLDOWN;
            checkBoxWriteback.Label = Properties.Resources.RBNLBLWBCELL;
            checkBoxCellCrieria.Label = Properties.Resources.RBNLBLCELLCRITERIA;

            groupDesign.Label = Properties.Resources.RBNLBLDESIGNOPTIONS;
            groupFile.Label = Properties.Resources.RBNLBLMANAGEREPORTS;
            groupSavePublish.Label = Properties.Resources.RBNLBLSAVEPUBLISH;
            groupSettings.Label = Properties.Resources.RBNLBLSETTINGS;
            groupManage.Label = Properties.Resources.RBNLBLREPORTMANAGER;
            groupSlicers.Label = Properties.Resources.RBNLBLSLICERS;
            groupHighlight.Label = Properties.Resources.RBNLBLHIGHLIGHT;

            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                toggleButtonChangeMode.Label = Properties.Resources.RBNLBLGOTOREPORT;
                groupDesign.Label = Properties.Resources.RBNLBLDESIGNOPTIONS;
            }
            else
            {
                toggleButtonChangeMode.Label = Properties.Resources.RBNLBLGOTODESIGN;
                groupDesign.Label = Properties.Resources.RBNLBLREPORTOPTIONS;
            }

        }

        private void SetScreenTipsAndSuperTips()
        {
            buttonRun.ScreenTip = Properties.Resources.RBNSCNTPRUN;
            buttonRun.SuperTip = Properties.Resources.RBNSUPTPRUN;
            buttonNewReport.ScreenTip = Properties.Resources.RBNSCNTPNEWREPORT;
            buttonNewReport.SuperTip = Properties.Resources.RBNSUPTPNEWREPORT;
            splitButtonLoadReport.ScreenTip = Properties.Resources.RBNSCNTPLOADREPORT;
            splitButtonLoadReport.SuperTip = Properties.Resources.RBNSUPTPLOADREPORT;
            buttonOrderReport.ScreenTip = Properties.Resources.RBNSCNTPORDERREPORT;
            buttonOrderReport.SuperTip = Properties.Resources.RBNSUPTPORDERREPORT;
            buttonManageArchive.ScreenTip = Properties.Resources.RBNSCNTPMANAGEARCHIVE;
            buttonManageArchive.SuperTip = Properties.Resources.RBNSUPTPMANAGEARCHIVE;
            buttonExport.ScreenTip = Properties.Resources.RBNSCNTPEXPORT;
            buttonExport.SuperTip = Properties.Resources.RBNSUPTPEXPORT;
            buttonImport.ScreenTip = Properties.Resources.RBNSCNTPIMPORT;
            buttonImport.SuperTip = Properties.Resources.RBNSUPTPIMPORT;
            buttonSave.ScreenTip = Properties.Resources.RBNSCNTPSAVE;
            buttonSave.SuperTip = Properties.Resources.RBNSUPTPSAVE;
            buttonPublish.ScreenTip = Properties.Resources.RBNSCNTPPUBLISH;
            buttonPublish.SuperTip = Properties.Resources.RBNSUPTPPUBLISH;
            buttonWriteback.ScreenTip = Properties.Resources.RBNSCNTPWRITEBACK;
            buttonWriteback.SuperTip = Properties.Resources.RBNSUPTPWRITEBACK;
            buttonReportOptions.ScreenTip = Properties.Resources.RBNSCNTPREPORTOPTIONS;
            buttonReportOptions.SuperTip = Properties.Resources.RBNSUPTPREPORTOPTIONS;
            splitButtonRefreshAll.ScreenTip = Properties.Resources.RBNSCNTPREFRESHALL;
            splitButtonRefreshAll.SuperTip = Properties.Resources.RBNSUPTPREFRESHALL;
            buttonValidate.ScreenTip = Properties.Resources.RBNSCNTPVALIDATE;
            buttonValidate.SuperTip = Properties.Resources.RBNSUPTPVALIDATE;
            buttonAccessType.ScreenTip = Properties.Resources.RBNSCNTPACCESSTYPE;
            buttonAccessType.SuperTip = Properties.Resources.RBNSUPTPACCESSTYPE;
            splitButtonFind.ScreenTip = Properties.Resources.RBNSCNTPFIND;
            splitButtonFind.SuperTip = Properties.Resources.RBNSUPTPFIND;
            toggleButtonActionsPane.ScreenTip = Properties.Resources.RBNSCNTPACTIONSPANE;
            toggleButtonActionsPane.SuperTip = Properties.Resources.RBNSUPTPACTIONSPANE;
            splitButtonLogIn.ScreenTip = Properties.Resources.RBNSCNTPLOGIN;
            splitButtonLogIn.SuperTip = Properties.Resources.RBNSUPTPLOGIN;
            buttonSettings.ScreenTip = Properties.Resources.RBNSCNTPSETTINGS;
            buttonSettings.SuperTip = Properties.Resources.RBNSUPTPSETTINGS;
            buttonAbout.ScreenTip = Properties.Resources.RBNSCNTPABOUT;
            buttonAbout.SuperTip = Properties.Resources.RBNSUPTPABOUT;
            splitButtonHelp.ScreenTip = Properties.Resources.RBNSCNTPHELP;
            buttonOnlineHelp.ScreenTip = Properties.Resources.RBNLBLONLINEHELP;
            buttonOnlineHelp.SuperTip = Properties.Resources.RBNSUPTPHELP;
            buttonDesignerGuide.ScreenTip = Properties.Resources.RBNLBLDESIGNERHELP;
            buttonDesignerGuide.SuperTip = Properties.Resources.RBNSUPTPDESIGNERHELP;

            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                toggleButtonChangeMode.ScreenTip = Properties.Resources.RBNSCNTPCHANGEMODETOREPORT;
                toggleButtonChangeMode.SuperTip = Properties.Resources.RBNSUPTPCHANGEMODETOREPORT;
            }
            else
            {
                toggleButtonChangeMode.ScreenTip = Properties.Resources.RBNSCNTPCHANGEMODETODESIGN;
                toggleButtonChangeMode.SuperTip = Properties.Resources.RBNSUPTPCHANGEMODETODESIGN;
            }

            buttonRefreshIs.ScreenTip = Properties.Resources.RBNSCNTPREFRESHINFORSERVICES;
            buttonRefreshIs.SuperTip = Properties.Resources.RBNSUPTPREFRESHINFORSERVICES;
            buttonRefreshSettings.ScreenTip = Properties.Resources.RBNSCNTPREFRESHBASETTINGS;
            buttonRefreshSettings.SuperTip = Properties.Resources.RBNSUPTPREFRESHBASETTINGS;
            buttonRefreshGlobal.ScreenTip = Properties.Resources.RBNSCNTPREFRESHGLOABALPARAMS;
            buttonRefreshGlobal.SuperTip = Properties.Resources.RBNSUPTPREFRESHGLOABALPARAMS;
            buttonBulkSave.ScreenTip = Properties.Resources.RBNSCNTPBULKSAVE;
            buttonBulkSave.SuperTip = Properties.Resources.RBNSUPTPBULKSAVE;
            buttonBulkDownload.ScreenTip = Properties.Resources.RBNSCNTPBULKDOWNLOAD;
            buttonBulkDownload.SuperTip = Properties.Resources.RBNSUPTPBULKDOWNLOAD;
            buttonManageFolders.ScreenTip = Properties.Resources.RBNLBLMANAGERPTSTRUCT;
            buttonManageFolders.SuperTip = Properties.Resources.RBNSUPTPMANAGERPT;
            buttonFindSub.ScreenTip = Properties.Resources.RBNSCNTPFINDOPT;
            buttonFindSub.SuperTip = Properties.Resources.RBNSUPTPFINDOPT;
            buttonReplace.ScreenTip = Properties.Resources.RBNSCNTPREPLACE;
            buttonReplace.SuperTip = Properties.Resources.RBNSUPTPREPLACE;
            buttonRemove.ScreenTip = Properties.Resources.RBNSCNTPREMOVE;
            buttonRemove.SuperTip = Properties.Resources.RBNSUPTPREMOVE;
            buttonUserNameDesc.ScreenTip = Properties.Resources.RBNSCNTPLOGGEDINUSER;
            buttonUserNameDesc.SuperTip = Properties.Resources.RBNSUPTPLOGGEDINUSER;
            buttonEnvDesc.ScreenTip = Properties.Resources.RBNSCNTPSERVERURL;
            buttonEnvDesc.SuperTip = Properties.Resources.RBNSUPTPSERVERURL;
            buttonReLogin.ScreenTip = Properties.Resources.RBNSCNTPRELOGIN;
            buttonReLogin.SuperTip = Properties.Resources.RBNSUPTPRELOGIN;
            comboBoxAccessType.ScreenTip = Properties.Resources.RBNSCNTPACCESSTYPE;
            comboBoxAccessType.SuperTip = Properties.Resources.RBNSUPTPACCESSTYPE;
            buttonWritebackAllData.ScreenTip = Properties.Resources.RBNSCNTPWRITEBACKALL;
            buttonWritebackAllData.SuperTip = Properties.Resources.RBNSUPTPWRITEBACKALL;
            checkBoxReview.ScreenTip = Properties.Resources.RBNSCNTPREVIEWCOLLECTEDDATA;
            checkBoxReview.SuperTip = Properties.Resources.RBNSUPTPREVIEWCOLLECTEDDATA;
            toggleButtonMarkDesignItems.ScreenTip = Properties.Resources.RBNSCNTPMARK;
            toggleButtonMarkDesignItems.SuperTip = Properties.Resources.RBNSUPTPMARK;
        }

        private void HideAllButtons()
        {
            groupDesign.Visible = false;
            groupFile.Visible = false;
            groupRun.Visible = false;
            groupSavePublish.Visible = false;
            groupWriteback.Visible = false;
            groupManage.Visible = false;
            groupSettings.Visible = false;
            groupSlicers.Visible = false;
            this.groupHighlight.Visible = false;
            groupShortcuts.Visible = false;

        }

        private void ViewSettingsAboutLoginInfoOnly()
        {
                groupSettings.Visible = true;
                buttonSettings.Enabled = true;
                buttonUserNameDesc.Visible = true;
                buttonEnvDesc.Visible = true;
                buttonReLogin.Enabled = false;
                splitButtonLogIn.Visible = true;
                splitButtonLogIn.Enabled = false;
                toggleButtonActionsPane.Visible = false;
                splitButtonHelp.Visible = false;
                groupSlicers.Visible = false;         

        }

        private void SetGoToDesignToggleButtonScreenTip(bool isDesignMode)
        {
            if (isDesignMode)
            {
                this.toggleButtonChangeMode.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPCHANGEMODETOREPORT;
                this.toggleButtonChangeMode.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPCHANGEMODETOREPORT;
            }
            else
            {
                this.toggleButtonChangeMode.ScreenTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSCNTPCHANGEMODETODESIGN;
                this.toggleButtonChangeMode.SuperTip = Weltador.Application.ExcelReporter.Properties.Resources.RBNSUPTPCHANGEMODETODESIGN;
            }
        }

        private void CreateRibbonMenuButton(SortedList<int, BrClientReportExecutionHandler.XlrTemplate> sortedList, int i)
        {
            var curTemplate = sortedList.ElementAt(i).Value;
            RibbonButton newButton = Globals.Factory.GetRibbonFactory().CreateRibbonButton();
            newButton.Label = curTemplate.Description;
            newButton.Tag = curTemplate.TemplateId;
            newButton.ScreenTip = curTemplate.TemplateId;

            this.menuRecent.Items.Add(newButton);
            newButton.Click += new RibbonControlEventHandler(b1_Click);
        }

        private void ReportExecutionDone(bool success)
        {
            isReportExecuted = true;
            if (!BrStateUtil.AutoExcutionAfterSlicerSelection)
            {
                WritebackController.Instance.CollectedModified = false;
            }
            UpdateWritebackVisibility();
            UpdateSlicerVisibility();
            UpdateImportExportVisibility();
            UpdateAccessVisibility();

        }

        public void EnableOrDisableControlsForExcelEditMode()
        {
            if (ReportController.IsExcelInEditMode())
            {
                DisableAllControlsInRibbon();
            }
            else
            {
                EnableAllControlsInRibbon();

                UpdateWritebackVisibility();
                UpdateControlVisibility();
                UpdateSlicerVisibility();
                UpdateImportExportVisibility();
                UpdateAccessVisibility();
            }
        }

        public void ChangeToMode(ReportMode toMode)
        {
            bool isDesignMode;
            if (toMode == ReportMode.Design)
            {
                isDesignMode = true;
            }
            else
            {
                isDesignMode = false;
            }

            //Button for Export
            this.buttonExport.Enabled = !(isDesignMode);

            //Button for Import
            this.buttonImport.Enabled = !(isDesignMode);

            //Button for OrderReport
            this.buttonOrderReport.Visible = !(isDesignMode);

            //Group for Writeback
            this.groupWriteback.Visible = !(isDesignMode);

            //Button for StructureSlicer
            this.buttonStructureSlicer.Visible = !(isDesignMode);

            //Button for Slicer
            this.buttonSheetSlicer.Visible = !(isDesignMode);

            this.groupSlicers.Visible = !(isDesignMode);

            //Group for SavePublish
            this.groupSavePublish.Visible = isDesignMode;

            //Button for RefreshAll
            this.splitButtonRefreshAll.Visible = isDesignMode;

            //Button for Validate
            this.buttonValidate.Visible = isDesignMode;

            //Buttton for FindMenu
            this.splitButtonFind.Visible = isDesignMode;

            //Button for NewReport 
            this.buttonNewReport.Visible = isDesignMode;

            //Seperater 
            this.separator2.Visible = isDesignMode;

            //Group for ReportManager
            this.groupManage.Visible = isDesignMode && ServerAccessor.Instance.AccessManageReport;

            //Combobox for AccessType
            this.comboBoxAccessType.Enabled = isDesignMode;

            //Button for Help
            this.buttonDesignerGuide.Enabled = isDesignMode;

            //Button for Toggle Edit Mode  
            toggleButtonChangeMode.Checked = false;

             //Button for Toggle Action Pane            
             toggleButtonActionsPane.Checked = false;

            this.groupHighlight.Visible = isDesignMode;

            //Group for report options
            if (isDesignMode == true)
            {
                groupDesign.Label = Properties.Resources.RBNLBLDESIGNOPTIONS;
                toggleButtonChangeMode.Label = Properties.Resources.RBNLBLGOTOREPORT;
                toggleButtonChangeMode.Image = Properties.Resources.go_to_report;
            }
            else
            {
                groupDesign.Label = Properties.Resources.RBNLBLREPORTOPTIONS;
                toggleButtonChangeMode.Label = Properties.Resources.RBNLBLGOTODESIGN;
                toggleButtonChangeMode.Image = Properties.Resources.go_to_design;

                EnableStructureSlicer();
            }

            UpdateAccessVisibility();
            UpdateWritebackVisibility();
            UpdateControlVisibility();
            UpdateSlicerVisibility();
            UpdateImportExportVisibility();
            ShowHideShortcutMenu(toMode);

            SetGoToDesignToggleButtonScreenTip(isDesignMode);
        }

        private void UpdateAccessVisibility()
        {
            if (ServerAccessor.Instance.AccessDesignReport == true)
            {
                this.toggleButtonChangeMode.Visible = true;
                this.splitButtonLoadReport.Visible = true;
            }
            else
            {
                this.toggleButtonChangeMode.Visible = false;
                this.splitButtonLoadReport.Visible = false;
            }
        }

        public void SetPublish()
        {
            buttonPublish.Enabled = ServerAccessor.Instance.AccessPublish;

        }
        public void ShowUsedSourceType()
        {

            if (ReportBook.SelectedSourceType == string.Empty || ReportBook.SelectedSourceType == BrClientReportDesignHandler.XlrEnabledSourceType.NotDefined.ToString())
            {
                comboBoxAccessType.Text = Translations.Instance.GetTranslatedUsedSourceType(BrClientReportDesignHandler.XlrEnabledSourceType.OnLine.ToString());
            }
            else
            {
                comboBoxAccessType.Text = Translations.Instance.GetTranslatedUsedSourceType(ReportBook.SelectedSourceType);
            }
        }

        private void AddRecentReportMenuItems()
        {
            var sortedList = BARibbonUtility.GetSortedReportListByDate();
            if (sortedList != null)
            {   // clear the items in reent reports
                this.menuRecent.Items.Clear();
                var count = sortedList.Count - 1;
                if (count > 9) //User cannot select more than the 10 most recent
                {                    
                    for(int i= count;i>(count-10);i--)
                    {
                        CreateRibbonMenuButton(sortedList, i);
                    }                    
                }
                else
                {
                    for (int i = count; i > -1; i--)
                    {
                        CreateRibbonMenuButton(sortedList, i);
                    }
                }
               

            }

        }

        private static void ShowExportDialog()
        {
            Boolean screenUpdate = ReportController.Application.ScreenUpdating;
            try
            {
                ReportController.Application.ScreenUpdating = false;
                ExportDialog ed = new ExportDialog();
                ed.ShowDialog();
            }
            finally
            {
                ReportController.Application.ScreenUpdating = screenUpdate;
            }
        }

        private static void ShowImportDialog()
        {
            Boolean screenUpdate = ReportController.Application.ScreenUpdating;
            try
            {
                ReportController.Application.ScreenUpdating = false;
                SheetImportDialog id = new SheetImportDialog();
                id.ShowDialog();
            }
            finally
            {
                ReportController.Application.ScreenUpdating = screenUpdate;
            }
        }

        private static void LoadNewReport()
        {
            String newReportPath = String.Empty;
            String weltadorReportTemplate = @"WELTADORBusinessReporter.xltx";

            if (Weltador.Elredor.Core.ElredorDeploymentUtilities.IsClickOnceDeployed)
            {
                var myDocuments = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WELTADOR\\WELTADOR Business Reporter");
                newReportPath = Path.Combine(myDocuments, weltadorReportTemplate);
            }
            else
            {
                //In developer mode this test is needed, since the template does not exist in the WELTADORBarHome.  
                var exePath = Path.GetDirectoryName(System.Environment.GetEnvironmentVariable("WELTADOR_BUSINESS_ANALYTICS_HOME"));
                newReportPath = Path.Combine(exePath, weltadorReportTemplate);
            }

            ReportController.Application.Workbooks.Add(newReportPath);
        }

        private void AddDataAccessTypes()
        {
            RibbonDropDownItem itemAll = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
            itemAll.Label = Properties.Resources.MSGSOURCETYPEONLINE;
            this.comboBoxAccessType.Items.Add(itemAll);

            RibbonDropDownItem itemDataMart = Globals.Factory.GetRibbonFactory().CreateRibbonDropDownItem();
            itemDataMart.Label = Properties.Resources.MSGSOURCETYPEDATAMART;
            this.comboBoxAccessType.Items.Add(itemDataMart);
        }

        private void WritebackModifiedData()
        {
            if (checkBoxReview.Checked)
            {
                ReportController.MainCtrl.StartPaneControl.CollectWritebackData(false);
            }
            else
            {
                ReportController.MainCtrl.StartPaneControl.CollectWritebackData(false);
                ReportController.MainCtrl.StartPaneControl.CommitWriteback();
            }
        }

        private void UpdateWritebackVisibility()
        {
            if (!ServerAccessor.Instance.AccessWriteBack)
            {
                this.buttonWriteback.Enabled = false;
                this.buttonWritebackAllData.Enabled = false;
                this.checkBoxReview.Enabled = false;
                return;
            }

            int numberOfSets = BrDesignTemplate.Instance.NumberOfWritebackSets;
            if (isReportExecuted || ReportController.IsReportExecuted)
            {
                if (ReportBook.AllowModifiedWb)
                {
                    this.buttonWriteback.Enabled = numberOfSets > 0;
                }
                else
                {
                    this.buttonWriteback.Enabled = false;
                }
            }
            else
            {
                this.buttonWriteback.Enabled = ReportBook.AllowModifiedWb && !ReportBook.AllowDbWritebackComparison && numberOfSets > 0;
            }


            if (ReportBook.AllowAllWriteback)
            {
                this.buttonWritebackAllData.Enabled = numberOfSets > 0;
            }
            else
            {
                this.buttonWritebackAllData.Enabled = false;
            }

            if (numberOfSets > 0)
            {
                this.checkBoxReview.Enabled = true;
            }
            else
            {
                this.checkBoxReview.Enabled = false;
            }
        }
        public void UpdateSlicerVisibility()
        {
            this.buttonSheetSlicer.Enabled = false;
            this.buttonStructureSlicer.Enabled = false;

            if (ReportController.IsReportExecuted || isReportExecuted)
            {

                if (ReportBook.BookSlicerEnabled)
                {
                    this.buttonSheetSlicer.Enabled = true;
                }
                else if (ReportController.Application.ActiveSheet is Excel.Worksheet)
                {
                    Excel.Worksheet repSheet = ((Excel.Worksheet)ReportController.Application.ActiveSheet);
                    foreach (IReportSheet iRepSheet in ReportBook.ReportSheets)
                    {
                        if (iRepSheet.SheetName.Equals(repSheet.Name))
                        {
                            if (iRepSheet.SheetSlicerEnabled && !iRepSheet.IsFixedSheet)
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
                Globals.Ribbons.IFSBARibbon.EnableStructureSlicer();
            }
        }
        private void UpdateControlVisibility()
        {
            if (ServerAccessor.Instance.AccessDesignReport)
            {
                this.toggleButtonChangeMode.Enabled = true;
                this.splitButtonRefreshAll.Enabled = true;
            }
            else
            {
                this.toggleButtonChangeMode.Enabled = false;
                this.splitButtonRefreshAll.Enabled = false;
            }

            if (ServerAccessor.Instance.AccessExecuteReport)
            {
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
            this.buttonManageArchive.Enabled = ServerAccessor.Instance.AccessArchiveXlrClientReport;
            this.splitButtonLoadReport.Enabled = ServerAccessor.Instance.AccessStartupSupport;
            this.buttonOrderReport.Enabled = ServerAccessor.Instance.AccessStartupSupport;
            this.buttonAccessType.Enabled = ServerAccessor.Instance.AccessStartupSupport;
        }
        //Group for Import/Export

        public void UpdateImportExportVisibility()
        {
            if (BrSystemTemplate.Instance.Mode == ReportMode.Report)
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


        private void DisableAllControlsInRibbon()
        {
            if (toggleButtonChangeMode.Enabled)
            {
                toggleButtonChangeMode.Enabled = false;
            }

            if (buttonRun.Enabled)
            {
                buttonRun.Enabled = false;
            }

            if (buttonNewReport.Enabled)
            {
                buttonNewReport.Enabled = false;
            }

            if (splitButtonLoadReport.Enabled)
            {
                splitButtonLoadReport.Enabled = false;
            }

            if (buttonOrderReport.Enabled)
            {
                buttonOrderReport.Enabled = false;
            }

            if (buttonManageArchive.Enabled)
            {
                buttonManageArchive.Enabled = false;
            }

            if (buttonExport.Enabled)
            {
                buttonExport.Enabled = false;
            }

            if (buttonImport.Enabled)
            {
                buttonImport.Enabled = false;
            }

            if (buttonSave.Enabled)
            {
                buttonSave.Enabled = false;
            }

            if (buttonPublish.Enabled)
            {
                buttonPublish.Enabled = false;
            }

            if (buttonWriteback.Enabled)
            {
                buttonWriteback.Enabled = false;
            }

            if (buttonWritebackAllData.Enabled)
            {
                buttonWritebackAllData.Enabled = false;
            }

            if (checkBoxReview.Enabled)
            {
                checkBoxReview.Enabled = false;
            }

            if (buttonReportOptions.Enabled)
            {
                buttonReportOptions.Enabled = false;
            }

            if (splitButtonRefreshAll.Enabled)
            {
                splitButtonRefreshAll.Enabled = false;
            }

            if (buttonValidate.Enabled)
            {
                buttonValidate.Enabled = false;
            }

            if (buttonAccessType.Enabled)
            {
                buttonAccessType.Enabled = false;
            }

            if (comboBoxAccessType.Enabled)
            {
                comboBoxAccessType.Enabled = false;
            }

            if (splitButtonFind.Enabled)
            {
                splitButtonFind.Enabled = false;
            }

            if (buttonManageFolders.Enabled)
            {
                buttonManageFolders.Enabled = false;
            }

            if (buttonBulkSave.Enabled)
            {
                buttonBulkSave.Enabled = false;
            }

            if (buttonBulkDownload.Enabled)
            {
                buttonBulkDownload.Enabled = false;
            }

            if (buttonStructureSlicer.Enabled)
            {
                buttonStructureSlicer.Enabled = false;
            }

            if (buttonSheetSlicer.Enabled)
            {
                buttonSheetSlicer.Enabled = false;
            }

            if (toggleButtonActionsPane.Enabled)
            {
                toggleButtonActionsPane.Enabled = false;
            }

            if (splitButtonLogIn.Enabled)
            {
                splitButtonLogIn.Enabled = false;
            }

            if (buttonSettings.Enabled)
            {
                buttonSettings.Enabled = false;
            }

            if (buttonAbout.Enabled)
            {
                buttonAbout.Enabled = false;
            }

            if (splitButtonHelp.Enabled)
            {
                splitButtonHelp.Enabled = false;
            }
        }

        private void EnableAllControlsInRibbon()
        {
            if (!toggleButtonChangeMode.Enabled)
            {
                toggleButtonChangeMode.Enabled = true;
            }

            if (!buttonRun.Enabled)
            {
                buttonRun.Enabled = true;
            }

            if (!buttonNewReport.Enabled)
            {
                buttonNewReport.Enabled = true;
            }

            if (!splitButtonLoadReport.Enabled)
            {
                splitButtonLoadReport.Enabled = true;
            }

            if (!buttonOrderReport.Enabled)
            {
                buttonOrderReport.Enabled = true;
            }

            if (!buttonManageArchive.Enabled)
            {
                buttonManageArchive.Enabled = true;
            }

            if (!buttonExport.Enabled)
            {
                buttonExport.Enabled = true;
            }

            if (!buttonImport.Enabled)
            {
                buttonImport.Enabled = true;
            }

            if (!buttonSave.Enabled)
            {
                buttonSave.Enabled = true;
            }

            if (!buttonPublish.Enabled)
            {
                buttonPublish.Enabled = true;
            }

            if (!buttonWriteback.Enabled)
            {
                buttonWriteback.Enabled = true;
            }

            if (!buttonWritebackAllData.Enabled)
            {
                buttonWritebackAllData.Enabled = true;
            }

            if (!checkBoxReview.Enabled)
            {
                checkBoxReview.Enabled = true;
            }

            if (!buttonReportOptions.Enabled)
            {
                buttonReportOptions.Enabled = true;
            }

            if (!splitButtonRefreshAll.Enabled)
            {
                splitButtonRefreshAll.Enabled = true;
            }

            if (!buttonValidate.Enabled)
            {
                buttonValidate.Enabled = true;
            }

            if (!buttonAccessType.Enabled)
            {
                buttonAccessType.Enabled = true;
            }

            if (!comboBoxAccessType.Enabled)
            {
                comboBoxAccessType.Enabled = true;
            }

            if (!splitButtonFind.Enabled)
            {
                splitButtonFind.Enabled = true;
            }

            if (!buttonManageFolders.Enabled)
            {
                buttonManageFolders.Enabled = true;
            }

            if (!buttonBulkSave.Enabled)
            {
                buttonBulkSave.Enabled = true;
            }

            if (!buttonBulkDownload.Enabled)
            {
                buttonBulkDownload.Enabled = true;
            }

            if (!buttonStructureSlicer.Enabled)
            {
                buttonStructureSlicer.Enabled = true;
            }

            if (!buttonSheetSlicer.Enabled)
            {
                buttonSheetSlicer.Enabled = true;
            }

            if (!toggleButtonActionsPane.Enabled)
            {
                toggleButtonActionsPane.Enabled = true;
            }

            if (!splitButtonLogIn.Enabled)
            {
                splitButtonLogIn.Enabled = true;
            }

            if (!buttonSettings.Enabled)
            {
                buttonSettings.Enabled = true;
            }

            if (!buttonAbout.Enabled)
            {
                buttonAbout.Enabled = true;
            }

            if (!splitButtonHelp.Enabled)
            {
                splitButtonHelp.Enabled = true;
            }
        }

        private void OpenFindDialog(FindMode mode)
        {
            ReportController.DesignPane.SaveGui();
            NativeWindow excelWin = new NativeWindow();
            excelWin.AssignHandle(new IntPtr(ReportController.Application.Hwnd));

            //When FindDialog is closed, Dispose() method of Findialog throws an error.
            if (findDialog == null || findDialog.IsDisposed)
            {
                findDialog = new FindDialog(mode);
            }

            if (!findDialog.Visible)
            {
                findDialog.Show(excelWin);
            }

            excelWin.ReleaseHandle();
        }

        private void ValidateReport()
        {
            //When ReportValidation is closed, Dispose() method of ReportValidation throws an error.
            if (reportValidator == null || reportValidator.IsDisposed)
            {
                reportValidator = new ReportValidation();
                ReportController.ReportValidator = reportValidator;
            }

            ReportController.DisableAllCallbacks(ref oldState);
            try
            {
                ReportController.LoadData(true, RefreshType.All);
                BrDesignTemplate.Instance.Validate(new UiCallback());
            }
            catch
            {
                ReportController.ReenableCallbacks(oldState);
                throw;
            }

            loading_ValidationDone();
        }

        private void ChangeAccessType()
        {
            string currentSelection = ReportBook.SelectedSourceType;
            string newSelection = comboBoxAccessType.Text;
            ReportBook.SelectedSourceType = ReportController.GetEnumUsedSourceType(newSelection);
            if (currentSelection != ReportBook.SelectedSourceType)
            {
                ReportController.SourceTypeChangedGrid = true;
                ReportController.SourceTypeChangedSheet = true;
                ReportController.SourceTypeChangedPivot = true;
                BARibbonUtility.SetFactSelectedSourceType(currentSelection, ReportBook.SelectedSourceType);
            }
        }
        private static void ShowReportManager(ReportManagerMode mode)
        {
            ReportManager reportManager = new ReportManager(mode);
            reportManager.ShowDialog();
        }
        private void WritebackAllData()
        {
            if (checkBoxReview.Checked)
            {
                ReportController.MainCtrl.StartPaneControl.CollectWritebackData(true);
            }
            else
            {
                ReportController.MainCtrl.StartPaneControl.CollectWritebackData(true);
                ReportController.MainCtrl.StartPaneControl.CommitWriteback();
            }
        }

        public void ActivateTab()
        {
            try
            {
                base.RibbonUI.ActivateTab(TabWELTADORBusinessAnalytics.Name);
                ReportController.RibbonTabActivated = true;
            }
            catch (Exception)
            {
                //Ignore
            }
        }

        public void SetUserDetails()
        {
            // Logged on: the user and the environment are shown; otherwise the log-on button.
            if (ServerAccessor.Instance.SessionContext != null)
            {
                string logInText = string.Format(Properties.Resources.MSGRPTCNTRLLOGON, (ServerAccessor.Instance.UserId + " : " + ServerAccessor.Instance.UserName), ServerAccessor.Instance.ConnectString);
                this.buttonEnvDesc.Label = ServerAccessor.Instance.SessionContext.GetSessionTokens().ConnectString;
                this.splitButtonLogIn.Label = ServerAccessor.Instance.UserId;
                this.splitButtonLogIn.Image = Properties.Resources.re_login;
                buttonUserNameDesc.Label = logInText;
            }
            else
            {  
                this.splitButtonLogIn.Label = Properties.Resources.RBNLBLLOGIN;
                this.splitButtonLogIn.Image = Properties.Resources.login1;
            }
        }

        #region Help menu
        private static void LoadEndUserHelp()
        {
            if (ReportController.SetHelpBase(ServerAccessor.Instance.ClientLang.Substring(0, 2)))
            {
                if (ReportController.EndUserHelpProcess == null)
                {
                    if (ReportController.EndUserHelpFileName != null)
                    {
                        try
                        {
                            ReportController.EndUserHelpProcess = Process.Start(ReportController.EndUserHelpFileName);
                        }
                        catch (Exception err)
                        {
                            ErrorManager.Report(err);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.MSGHELPBASENOTSET, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (ReportController.EndUserHelpProcess.HasExited)
                {
                    ReportController.EndUserHelpProcess.Start();
                }

            }
        }
        private static void LoadDesignerHelp()
        {
            if (ReportController.SetHelpBase(ServerAccessor.Instance.ClientLang.Substring(0, 2)))
            {
                if (ReportController.DesignerHelpProcess == null)
                {
                    if (ReportController.DesignerHelpFileName != null)
                    {
                        try
                        {
                            ReportController.DesignerHelpProcess = Process.Start(ReportController.DesignerHelpFileName);
                        }
                        catch (Exception err)
                        {
                            ErrorManager.Report(err);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.MSGHELPBASENOTSET, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (ReportController.DesignerHelpProcess.HasExited)
                {
                    ReportController.DesignerHelpProcess.Start();
                }

            }
        }
        #endregion

        private void ShowActionPaneAfterWriteback()
        {
            if (ReportController.Application.DisplayDocumentActionTaskPane || checkBoxReview.Checked)
            {
                SetActionPaneVisible();
            }
            else
            {
                if (PromptWritebackStatus())
                {
                    SetActionPaneVisible();
                }
            }
        }

        private bool PromptWritebackStatus()
        {
            return MessageBox.Show(writeBackMessage, Properties.Resources.PRODUCT, MessageBoxButtons.YesNo, writeBackIcon, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }
        private void AssignWriteBackDataSet(WritebackStatus status)
        {
            writeBackStatus = IWriteBackDataSet.StatusToText(status).ToLower();
            switch (status)
            {
                case WritebackStatus.ProcessedWithError:
                    writeBackIcon = MessageBoxIcon.Information;
                    writeBackMessage = Properties.Resources.MSGWRBERROR + "\n\n" + Properties.Resources.MSGWRBGENERIC;
                    break;
                case WritebackStatus.Processed:
                    writeBackIcon = MessageBoxIcon.Information;
                    writeBackMessage = Properties.Resources.MSGWRBSUCCESS + "\n\n" + Properties.Resources.MSGWRBGENERIC;
                    break;
                case WritebackStatus.RuleError:
                    writeBackIcon = MessageBoxIcon.Hand;
                    writeBackMessage = Properties.Resources.MSGWRBERROR + "\n\n" + Properties.Resources.MSGWRBGENERIC;
                    break;
                default:
                    break;
            }
        }

        public void EnableStructureSlicer()
        {
            this.buttonStructureSlicer.Enabled = false;
            Excel.Worksheet activeSheet;
            if (ReportController.Application.ActiveSheet is Excel.Worksheet)
            {
                activeSheet = (Excel.Worksheet)ReportController.Application.ActiveSheet;
            }
            else
            {
                return;
            }

            foreach (IReportSheet repSheet in ReportBook.ReportSheets)
            {
                if (repSheet.SheetName.Equals(activeSheet.Name))
                {
                    foreach (var row in repSheet.DesignSectionRows.DesignRows)
                    {
                        if (row.DynamicStructureRepeatersUsed)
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

        private void buttonManageFolders_Click(object sender, RibbonControlEventArgs e)
        {
            ServerAccessor.Instance.CheckManageReportAccess();
            ManageReportStructure manageReportStructure = new ManageReportStructure();
            manageReportStructure.ShowDialog();
        }

        private void buttonStructureSlicer_Click(object sender, RibbonControlEventArgs e)
        {
            if (BrDesignTemplate.Instance.DynamicStructuresDesginRestored)
            {
                MessageBox.Show(Properties.Resources.MSGDYSTRRETRORED2, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (structureSelectionDlg == null || structureSelectionDlg.IsDisposed)
            {
                structureSelectionDlg = new EndUserPane.StructureSelectionDialog();
                structureSelectionDlg.Show();
            }
            else
            {
                structureSelectionDlg.RefreshStructures();
                structureSelectionDlg.Activate();
            }
        }

        private void buttonSheetSlicer_Click(object sender, RibbonControlEventArgs e)
        {
            IReportSheet reportSheet = null;

            Excel.Worksheet activeSheet = ((Excel.Worksheet)ReportController.Application.ActiveSheet);
            foreach (IReportSheet repSheet in ReportBook.ReportSheets)
            {
                if (repSheet.SheetName.Equals(activeSheet.Name))
                {
                    reportSheet = repSheet;
                    break;
                }



            }
            if (reportSheet != null)
            {
                if (slicerDialog == null || slicerDialog.IsDisposed)
                {
                    slicerDialog = new SheetSlicerDialog(reportSheet);
                    slicerDialog.Show();
                }
                else
                {
                    slicerDialog.Close();
                    slicerDialog = new SheetSlicerDialog(reportSheet);
                    slicerDialog.Show();
                }
            }
        }

        private void toggleButtonMarkDesignItems_Click(object sender, RibbonControlEventArgs e)
        {
            if (!(ReportController.ActiveSheet is Excel.Worksheet))
                return;

            IReportSheet repSheet = ReportBook.GetReportSheet(((Excel.Worksheet)ReportController.ActiveSheet).Name);

            if (toggleButtonMarkDesignItems.Checked == true)
            {
                DesignElementsHighlighter.ClearFormatConditions(repSheet, HighlightMode.All);
                ShowHideHighlightOptions(true);
                DesignElementsHighlighter.HighlightDesignItems(repSheet);

                checkBoxRow.Checked = true;
                checkBoxCol.Checked = true;
                checkBoxCellCrieria.Checked = true;
            }
            else
            {
                ShowHideHighlightOptions(false);
                DesignElementsHighlighter.ClearFormatConditions(repSheet, HighlightMode.All);

                checkBoxRow.Checked = false;
                checkBoxCol.Checked = false;
                checkCellOptions.Checked = false;
                checkBoxZoonINDrillDown.Checked = false;
                checkBoxWriteback.Checked = false;
                checkBoxCellCrieria.Checked = false;
            }

            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.All, toggleButtonMarkDesignItems.Checked);
            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.DesignRow, checkBoxRow.Checked);
            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.DesignCol, checkBoxCol.Checked);
            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.CellOptions, checkCellOptions.Checked);
            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.ZoomInDrillDownCell, checkBoxZoonINDrillDown.Checked);
            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.WritebackCell, checkBoxWriteback.Checked);
            DesignElementsHighlighter.CacheButtonState(repSheet, HighlightMode.CellCriteria, checkBoxCellCrieria.Checked);

        }

        private void MarkUnmark(object sender, RibbonControlEventArgs e)
        {
            RibbonCheckBox chkBox = (RibbonCheckBox)sender;
            string mode = chkBox.Tag.ToString();

            HighlightMode hlmode = HighlightMode.None;
            Enum.TryParse(mode, out hlmode);

            if (!(ReportController.ActiveSheet is Excel.Worksheet))
                return;

            IReportSheet repSheet = ReportBook.GetReportSheet(((Excel.Worksheet)ReportController.ActiveSheet).Name);

            switch (hlmode)
            {
                case HighlightMode.DesignRow:
                    if (chkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightDesignRows(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, hlmode);
                    }
                    break;
                case HighlightMode.DesignCol:
                    if (chkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightDesignCols(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, hlmode);
                    }
                    break;
                case HighlightMode.ZoomInCell:
                    if (chkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightZoomInCells(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, hlmode);
                    }
                    break;
                case HighlightMode.DrillDownCell:
                    if (chkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightDrillDownCells(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, hlmode);
                    }
                    break;
                case HighlightMode.ZoomInDrillDownCell:
                    if (chkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightZoomInCells(repSheet);
                        DesignElementsHighlighter.HighlightDrillDownCells(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, hlmode);
                    }
                    break;
                case HighlightMode.WritebackCell:
                    if (chkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightWritebackCells(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, hlmode);
                    }
                    break;
                case HighlightMode.CellCriteria:
                    if (chkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightCellCriterias(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, hlmode);
                    }
                    break;
                case HighlightMode.CellOptions:
                    if (chkBox.Checked)
                    {
                        DesignElementsHighlighter.HighlightCellOptions(repSheet);
                    }
                    else
                    {
                        DesignElementsHighlighter.ClearFormatConditions(repSheet, hlmode);
                    }
                    break;
                default:
                    break;
            }

            if (hlmode != HighlightMode.None)
            {
                DesignElementsHighlighter.CacheButtonState(repSheet, hlmode, chkBox.Checked);
            }
            if (chkBox.Checked)
            {
                DesignElementsHighlighter.SetPriority(((IExcelBase)repSheet.ExcelDesignSheet).ContextObject as Excel.Worksheet);
            }
            ControlHighlightButtonToggleState(repSheet);
        }

        private void ControlHighlightButtonToggleState(IReportSheet repSheet)
        {
            Dictionary<HighlightMode, bool> highlightButtonState = new Dictionary<HighlightMode, bool>(repSheet.ButtonStates);
            highlightButtonState.Remove(HighlightMode.All);
            List<bool> buttonValues = highlightButtonState.Values.Distinct().ToList();

            if (buttonValues.Count == 1 && !buttonValues[0])
            {
                toggleButtonMarkDesignItems.Checked = false;
                ShowHideHighlightOptions(false);
                repSheet.ButtonStates.Clear();
            }
        }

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
                groupHighlight.Label = Properties.Resources.RBNGRPLBLHIGHLIGHT;
            }
            else
            {
                groupHighlight.Label = Properties.Resources.RBNLBLHIGHLIGHT;
            }
        }

        public void ControlHighlightOptionsStates(IReportSheet repSheet)
        {
            if (repSheet == null)
            {
                return;
            }

            if (repSheet.ButtonStates.ContainsKey(HighlightMode.All) && repSheet.ButtonStates[HighlightMode.All])
            {
                toggleButtonMarkDesignItems.Checked = true;
            }
            else
            {
                toggleButtonMarkDesignItems.Checked = false;
            }
            checkBoxRow.Checked = repSheet.ButtonStates.ContainsKey(HighlightMode.DesignRow) && repSheet.ButtonStates[HighlightMode.DesignRow];
            checkBoxCol.Checked = repSheet.ButtonStates.ContainsKey(HighlightMode.DesignCol) && repSheet.ButtonStates[HighlightMode.DesignCol];
            checkCellOptions.Checked = repSheet.ButtonStates.ContainsKey(HighlightMode.CellOptions) && repSheet.ButtonStates[HighlightMode.CellOptions];
            checkBoxZoonINDrillDown.Checked = repSheet.ButtonStates.ContainsKey(HighlightMode.ZoomInDrillDownCell) && repSheet.ButtonStates[HighlightMode.ZoomInDrillDownCell];
            checkBoxWriteback.Checked = repSheet.ButtonStates.ContainsKey(HighlightMode.WritebackCell) && repSheet.ButtonStates[HighlightMode.WritebackCell];
            checkBoxCellCrieria.Checked = repSheet.ButtonStates.ContainsKey(HighlightMode.CellCriteria) && repSheet.ButtonStates[HighlightMode.CellCriteria];

            ShowHideHighlightOptions(toggleButtonMarkDesignItems.Checked);
        }

        public void ResetHighlightButtonStates()
        {
            //Make sure that user doesn't have to use highlight function to see a new report sheet. 
            foreach (IReportSheet repSheet in ReportBook.ReportSheets)
            {
                if (!repSheet.IsFixedSheet)
                {
                    DesignElementsHighlighter.ClearFormatConditions(repSheet, HighlightMode.All);
                    repSheet.ButtonStates.Clear();
                }
            }

            toggleButtonMarkDesignItems.Checked = false;
            checkBoxRow.Checked = false;
            checkBoxCol.Checked = false;
            checkCellOptions.Checked = false;
            checkBoxZoonINDrillDown.Checked = false;
            checkBoxWriteback.Checked = false;
            checkBoxCellCrieria.Checked = false;

            ShowHideHighlightOptions(false);
        }

        public void ShowHideShortcutMenu(ReportMode mode)
        {
            if (mode == ReportMode.Design)
            {
                if (ReportController.ShowShortcutMenu)
                {
                    groupShortcuts.Visible = true;
                }
                else
                {
                    groupShortcuts.Visible = false;
                }

            }
            else
            {
                groupShortcuts.Visible = false;
            }
        }

        private void groupHighlight_DialogLauncherClick(object sender, RibbonControlEventArgs e)
        {
            HighlightColorSetting highlightForm = new HighlightColorSetting();
            highlightForm.ShowDialog();
        }

        private void buttonSheetOptions_Click(object sender, RibbonControlEventArgs e)
        {
          
        }
        #endregion

        private void buttonOnlineHelp_Click(object sender, RibbonControlEventArgs e)
        {
            LoadEndUserHelp();
        }

        private void buttonDesignerGuide_Click(object sender, RibbonControlEventArgs e)
        {
            LoadDesignerHelp();
        }

        public BARibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Microsoft.Office.Tools.Ribbon.RibbonDialogLauncher ribbonDialogLauncherImpl1 = this.Factory.CreateRibbonDialogLauncher();
            this.TabWELTADORBusinessAnalytics = this.Factory.CreateRibbonTab();
            this.groupRun = this.Factory.CreateRibbonGroup();
            this.buttonRun = this.Factory.CreateRibbonButton();
            this.toggleButtonChangeMode = this.Factory.CreateRibbonToggleButton();
            this.groupFile = this.Factory.CreateRibbonGroup();
            this.splitButtonLoadReport = this.Factory.CreateRibbonSplitButton();
            this.menuRecent = this.Factory.CreateRibbonMenu();
            this.buttonNewReport = this.Factory.CreateRibbonButton();
            this.buttonOrderReport = this.Factory.CreateRibbonButton();
            this.groupSavePublish = this.Factory.CreateRibbonGroup();
            this.buttonSave = this.Factory.CreateRibbonButton();
            this.buttonPublish = this.Factory.CreateRibbonButton();
            this.groupSlicers = this.Factory.CreateRibbonGroup();
            this.buttonStructureSlicer = this.Factory.CreateRibbonButton();
            this.buttonSheetSlicer = this.Factory.CreateRibbonButton();
            this.groupWriteback = this.Factory.CreateRibbonGroup();
            this.buttonWriteback = this.Factory.CreateRibbonButton();
            this.buttonWritebackAllData = this.Factory.CreateRibbonButton();
            this.checkBoxReview = this.Factory.CreateRibbonCheckBox();
            this.groupManage = this.Factory.CreateRibbonGroup();
            this.buttonManageFolders = this.Factory.CreateRibbonButton();
            this.buttonBulkSave = this.Factory.CreateRibbonButton();
            this.buttonBulkDownload = this.Factory.CreateRibbonButton();
            this.buttonManageArchive = this.Factory.CreateRibbonButton();
            this.buttonExport = this.Factory.CreateRibbonButton();
            this.buttonImport = this.Factory.CreateRibbonButton();
            this.groupHighlight = this.Factory.CreateRibbonGroup();
            this.toggleButtonMarkDesignItems = this.Factory.CreateRibbonToggleButton();
            this.checkBoxRow = this.Factory.CreateRibbonCheckBox();
            this.checkBoxCellCrieria = this.Factory.CreateRibbonCheckBox();
            this.checkCellOptions = this.Factory.CreateRibbonCheckBox();
            this.checkBoxCol = this.Factory.CreateRibbonCheckBox();
            this.checkBoxWriteback = this.Factory.CreateRibbonCheckBox();
            this.checkBoxZoonINDrillDown = this.Factory.CreateRibbonCheckBox();
            this.groupDesign = this.Factory.CreateRibbonGroup();
            this.buttonReportOptions = this.Factory.CreateRibbonButton();
            this.separator1 = this.Factory.CreateRibbonSeparator();
            this.splitButtonRefreshAll = this.Factory.CreateRibbonSplitButton();
            this.buttonRefreshIs = this.Factory.CreateRibbonButton();
            this.buttonRefreshSettings = this.Factory.CreateRibbonButton();
            this.buttonRefreshGlobal = this.Factory.CreateRibbonButton();
            this.buttonValidate = this.Factory.CreateRibbonButton();
            this.buttonAccessType = this.Factory.CreateRibbonButton();
            this.comboBoxAccessType = this.Factory.CreateRibbonComboBox();
            this.separator2 = this.Factory.CreateRibbonSeparator();
            this.splitButtonFind = this.Factory.CreateRibbonSplitButton();
            this.buttonFindSub = this.Factory.CreateRibbonButton();
            this.buttonReplace = this.Factory.CreateRibbonButton();
            this.buttonRemove = this.Factory.CreateRibbonButton();
            this.groupSettings = this.Factory.CreateRibbonGroup();
            this.toggleButtonActionsPane = this.Factory.CreateRibbonToggleButton();
            this.separator3 = this.Factory.CreateRibbonSeparator();
            this.buttonSettings = this.Factory.CreateRibbonButton();
            this.buttonAbout = this.Factory.CreateRibbonButton();
            this.splitButtonHelp = this.Factory.CreateRibbonSplitButton();
            this.buttonOnlineHelp = this.Factory.CreateRibbonButton();
            this.buttonDesignerGuide = this.Factory.CreateRibbonButton();
            this.splitButtonLogIn = this.Factory.CreateRibbonSplitButton();
            this.buttonUserNameDesc = this.Factory.CreateRibbonButton();
            this.buttonEnvDesc = this.Factory.CreateRibbonButton();
            this.buttonReLogin = this.Factory.CreateRibbonButton();
            this.groupShortcuts = this.Factory.CreateRibbonGroup();
            this.buttonParameters = this.Factory.CreateRibbonButton();
            this.buttonBookFilters = this.Factory.CreateRibbonButton();
            this.buttonBookSlicers = this.Factory.CreateRibbonButton();
            this.buttonSheetCriteria = this.Factory.CreateRibbonButton();
            this.buttonSheetRepeaters = this.Factory.CreateRibbonButton();
            this.buttonSheetSlicers = this.Factory.CreateRibbonButton();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.TabWELTADORBusinessAnalytics.SuspendLayout();
            this.groupRun.SuspendLayout();
            this.groupFile.SuspendLayout();
            this.groupSavePublish.SuspendLayout();
            this.groupSlicers.SuspendLayout();
            this.groupWriteback.SuspendLayout();
            this.groupManage.SuspendLayout();
            this.groupHighlight.SuspendLayout();
            this.groupDesign.SuspendLayout();
            this.groupSettings.SuspendLayout();
            this.groupShortcuts.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabWELTADORBusinessAnalytics
            // 
            this.TabWELTADORBusinessAnalytics.Groups.Add(this.groupRun);
            this.TabWELTADORBusinessAnalytics.Groups.Add(this.groupFile);
            this.TabWELTADORBusinessAnalytics.Groups.Add(this.groupSavePublish);
            this.TabWELTADORBusinessAnalytics.Groups.Add(this.groupSlicers);
            this.TabWELTADORBusinessAnalytics.Groups.Add(this.groupWriteback);
            this.TabWELTADORBusinessAnalytics.Groups.Add(this.groupManage);
            this.TabWELTADORBusinessAnalytics.Groups.Add(this.groupHighlight);
            this.TabWELTADORBusinessAnalytics.Groups.Add(this.groupDesign);
            this.TabWELTADORBusinessAnalytics.Groups.Add(this.groupSettings);
            this.TabWELTADORBusinessAnalytics.Groups.Add(this.groupShortcuts);
            this.TabWELTADORBusinessAnalytics.KeyTip = "I";
            this.TabWELTADORBusinessAnalytics.Label = "WELTADOR Business Reporter";
            this.TabWELTADORBusinessAnalytics.Name = "TabWELTADORBusinessAnalytics";
            // 
            // groupRun
            // 
            this.groupRun.Items.Add(this.buttonRun);
            this.groupRun.Items.Add(this.toggleButtonChangeMode);
            this.groupRun.Name = "groupRun";
            // 
            // buttonRun
            // 
            this.buttonRun.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonRun.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.run_report_green;
            this.buttonRun.KeyTip = "R";
            this.buttonRun.Label = "Run";
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.ScreenTip = "Run Report";
            this.buttonRun.ShowImage = true;
            this.buttonRun.SuperTip = "Execute the current WELTADOR Business Analytics report and navigate to report mode";
            this.buttonRun.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonRun_Click);
            // 
            // toggleButtonChangeMode
            // 
            this.toggleButtonChangeMode.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.toggleButtonChangeMode.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.go_to_design;
            this.toggleButtonChangeMode.KeyTip = "G";
            this.toggleButtonChangeMode.Label = "Go to Design";
            this.toggleButtonChangeMode.Name = "toggleButtonChangeMode";
            this.toggleButtonChangeMode.ScreenTip = "Go to Design";
            this.toggleButtonChangeMode.ShowImage = true;
            this.toggleButtonChangeMode.SuperTip = "Navigate to WELTADOR Business Analytics report design mode if the current user has the necessary permissions";
            this.toggleButtonChangeMode.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.toggleButtonChangeMode_Click);
            // 
            // groupFile
            // 
            this.groupFile.Items.Add(this.splitButtonLoadReport);
            this.groupFile.Items.Add(this.buttonNewReport);
            this.groupFile.Items.Add(this.buttonOrderReport);
            this.groupFile.Label = "File";
            this.groupFile.Name = "groupFile";
            // 
            // splitButtonLoadReport
            // 
            this.splitButtonLoadReport.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.splitButtonLoadReport.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.loadreport;
            this.splitButtonLoadReport.Items.Add(this.menuRecent);
            this.splitButtonLoadReport.Label = "Load Report";
            this.splitButtonLoadReport.Name = "splitButtonLoadReport";
            this.splitButtonLoadReport.ScreenTip = "Load Report";
            this.splitButtonLoadReport.SuperTip = "Load an WELTADOR Business Analytics report design from the database";
            this.splitButtonLoadReport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.splitButtonLoadReport_Click);
            // 
            // menuRecent
            // 
            this.menuRecent.Dynamic = true;
            this.menuRecent.Label = "Recent Reports";
            this.menuRecent.Name = "menuRecent";
            this.menuRecent.ShowImage = true;
            // 
            // buttonNewReport
            // 
            this.buttonNewReport.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonNewReport.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.new_report;
            this.buttonNewReport.Label = "New Report";
            this.buttonNewReport.Name = "buttonNewReport";
            this.buttonNewReport.ScreenTip = "New Report";
            this.buttonNewReport.ShowImage = true;
            this.buttonNewReport.SuperTip = "Create a new WELTADOR Business Analytics report workbook";
            this.buttonNewReport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonNewReport_Click);
            // 
            // buttonOrderReport
            // 
            this.buttonOrderReport.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonOrderReport.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.order_report;
            this.buttonOrderReport.Label = "Order Report";
            this.buttonOrderReport.Name = "buttonOrderReport";
            this.buttonOrderReport.ScreenTip = "Order Report";
            this.buttonOrderReport.ShowImage = true;
            this.buttonOrderReport.SuperTip = "Order a published WELTADOR Business Analytics report";
            this.buttonOrderReport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonOrderReport_Click);
            // 
            // groupSavePublish
            // 
            this.groupSavePublish.Items.Add(this.buttonSave);
            this.groupSavePublish.Items.Add(this.buttonPublish);
            this.groupSavePublish.Label = "Save";
            this.groupSavePublish.Name = "groupSavePublish";
            // 
            // buttonSave
            // 
            this.buttonSave.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonSave.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.save_to_database;
            this.buttonSave.Label = "Save Report";
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.ScreenTip = "Save Report";
            this.buttonSave.ShowImage = true;
            this.buttonSave.SuperTip = "Save the current WELTADOR Business Analytics report to database";
            this.buttonSave.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSave_Click);
            // 
            // buttonPublish
            // 
            this.buttonPublish.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonPublish.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.publish_report;
            this.buttonPublish.Label = "Publish Report";
            this.buttonPublish.Name = "buttonPublish";
            this.buttonPublish.ScreenTip = "Publish Report";
            this.buttonPublish.ShowImage = true;
            this.buttonPublish.SuperTip = "Publish the current WELTADOR Business Analytics reports to WELTADOR Reporting";
            this.buttonPublish.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonPublish_Click);
            // 
            // groupSlicers
            // 
            this.groupSlicers.Items.Add(this.buttonStructureSlicer);
            this.groupSlicers.Items.Add(this.buttonSheetSlicer);
            this.groupSlicers.Label = "Slicers";
            this.groupSlicers.Name = "groupSlicers";
            // 
            // buttonStructureSlicer
            // 
            this.buttonStructureSlicer.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonStructureSlicer.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.debug_32x32;
            this.buttonStructureSlicer.Label = "Structure Slicer";
            this.buttonStructureSlicer.Name = "buttonStructureSlicer";
            this.buttonStructureSlicer.ShowImage = true;
            this.buttonStructureSlicer.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonStructureSlicer_Click);
            // 
            // buttonSheetSlicer
            // 
            this.buttonSheetSlicer.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonSheetSlicer.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.slicer;
            this.buttonSheetSlicer.Label = "Slicer";
            this.buttonSheetSlicer.Name = "buttonSheetSlicer";
            this.buttonSheetSlicer.ShowImage = true;
            this.buttonSheetSlicer.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSheetSlicer_Click);
            // 
            // groupWriteback
            // 
            this.groupWriteback.Items.Add(this.buttonWriteback);
            this.groupWriteback.Items.Add(this.buttonWritebackAllData);
            this.groupWriteback.Items.Add(this.checkBoxReview);
            this.groupWriteback.Label = "Writeback";
            this.groupWriteback.Name = "groupWriteback";
            // 
            // buttonWriteback
            // 
            this.buttonWriteback.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonWriteback.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.writeback1;
            this.buttonWriteback.Label = "Writeback";
            this.buttonWriteback.Name = "buttonWriteback";
            this.buttonWriteback.ScreenTip = "Writeback";
            this.buttonWriteback.ShowImage = true;
            this.buttonWriteback.SuperTip = "Writeback data in modified cells according to the writeback configuration. ";
            this.buttonWriteback.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonWriteback_Click);
            // 
            // buttonWritebackAllData
            // 
            this.buttonWritebackAllData.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.writeback_all_datasets;
            this.buttonWritebackAllData.Label = "Writeback All Data";
            this.buttonWritebackAllData.Name = "buttonWritebackAllData";
            this.buttonWritebackAllData.ShowImage = true;
            this.buttonWritebackAllData.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonWritebackAllData_Click);
            // 
            // checkBoxReview
            // 
            this.checkBoxReview.Label = "Review Collected Data";
            this.checkBoxReview.Name = "checkBoxReview";
            // 
            // groupManage
            // 
            this.groupManage.Items.Add(this.buttonManageFolders);
            this.groupManage.Items.Add(this.buttonBulkSave);
            this.groupManage.Items.Add(this.buttonBulkDownload);
            this.groupManage.Items.Add(this.buttonManageArchive);
            this.groupManage.Items.Add(this.buttonExport);
            this.groupManage.Items.Add(this.buttonImport);
            this.groupManage.Label = "Manage Reports";
            this.groupManage.Name = "groupManage";
            // 
            // buttonManageFolders
            // 
            this.buttonManageFolders.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.folder_settings;
            this.buttonManageFolders.Label = "Manage Report Structure";
            this.buttonManageFolders.Name = "buttonManageFolders";
            this.buttonManageFolders.ShowImage = true;
            this.buttonManageFolders.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonManageFolders_Click);
            // 
            // buttonBulkSave
            // 
            this.buttonBulkSave.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.Bulk_save_and_republish;
            this.buttonBulkSave.Label = "Bulk Save and Republish";
            this.buttonBulkSave.Name = "buttonBulkSave";
            this.buttonBulkSave.ScreenTip = "Bulk Save and Republish";
            this.buttonBulkSave.ShowImage = true;
            this.buttonBulkSave.SuperTip = "Provides the possibility to perform Bulk Save and Republish operations on WELTADOR Business Analytics reports";
            this.buttonBulkSave.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonBulkSave_Click);
            // 
            // buttonBulkDownload
            // 
            this.buttonBulkDownload.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.Download_and_validated;
            this.buttonBulkDownload.Label = "Download and Validate ";
            this.buttonBulkDownload.Name = "buttonBulkDownload";
            this.buttonBulkDownload.ScreenTip = "Download and Validate";
            this.buttonBulkDownload.ShowImage = true;
            this.buttonBulkDownload.SuperTip = "Provides the possibility to perform Download and Validate operations on WELTADOR Business Analytics reports";
            this.buttonBulkDownload.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonBulkDownload_Click);
            // 
            // buttonManageArchive
            // 
            this.buttonManageArchive.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.manage_BA_archive;
            this.buttonManageArchive.Label = "Manage Archive";
            this.buttonManageArchive.Name = "buttonManageArchive";
            this.buttonManageArchive.ScreenTip = "Manage Archive";
            this.buttonManageArchive.ShowImage = true;
            this.buttonManageArchive.SuperTip = "Open, Save, Download or Delete WELTADOR Business Analytics Reports in the export archive";
            this.buttonManageArchive.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonManage_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.export_to_excel;
            this.buttonExport.Label = "Export";
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.ScreenTip = "Export to Excel";
            this.buttonExport.ShowImage = true;
            this.buttonExport.SuperTip = "Provides different options related to export of an WELTADOR Business Analytics report to an ordinary Microsoft Excel file";
            this.buttonExport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonExport_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.import_from_excel;
            this.buttonImport.Label = "Import";
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.ScreenTip = "Import From Excel";
            this.buttonImport.ShowImage = true;
            this.buttonImport.SuperTip = "Provides the possibility to import data into a target WELTADOR Business Analytics report from an Excel report previously exported using the Export functionality";
            this.buttonImport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonImport_Click);
            // 
            // groupHighlight
            // 
            this.groupHighlight.DialogLauncher = ribbonDialogLauncherImpl1;
            this.groupHighlight.Items.Add(this.toggleButtonMarkDesignItems);
            this.groupHighlight.Items.Add(this.checkBoxRow);
            this.groupHighlight.Items.Add(this.checkBoxCellCrieria);
            this.groupHighlight.Items.Add(this.checkCellOptions);
            this.groupHighlight.Items.Add(this.checkBoxCol);
            this.groupHighlight.Items.Add(this.checkBoxWriteback);
            this.groupHighlight.Items.Add(this.checkBoxZoonINDrillDown);
            this.groupHighlight.Label = "Highlight";
            this.groupHighlight.Name = "groupHighlight";
            this.groupHighlight.DialogLauncherClick += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.groupHighlight_DialogLauncherClick);
            // 
            // toggleButtonMarkDesignItems
            // 
            this.toggleButtonMarkDesignItems.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.toggleButtonMarkDesignItems.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.highlighter;
            this.toggleButtonMarkDesignItems.KeyTip = "G";
            this.toggleButtonMarkDesignItems.Label = "Highlight";
            this.toggleButtonMarkDesignItems.Name = "toggleButtonMarkDesignItems";
            this.toggleButtonMarkDesignItems.ScreenTip = "Highlight";
            this.toggleButtonMarkDesignItems.ShowImage = true;
            this.toggleButtonMarkDesignItems.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.toggleButtonMarkDesignItems_Click);
            // 
            // checkBoxRow
            // 
            this.checkBoxRow.Label = "Design Row";
            this.checkBoxRow.Name = "checkBoxRow";
            this.checkBoxRow.Tag = "DesignRow";
            this.checkBoxRow.Visible = false;
            this.checkBoxRow.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.MarkUnmark);
            // 
            // checkBoxCellCrieria
            // 
            this.checkBoxCellCrieria.Label = "Cell Criterias";
            this.checkBoxCellCrieria.Name = "checkBoxCellCrieria";
            this.checkBoxCellCrieria.Tag = "CellCriteria";
            this.checkBoxCellCrieria.Visible = false;
            this.checkBoxCellCrieria.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.MarkUnmark);
            // 
            // checkCellOptions
            // 
            this.checkCellOptions.Label = "Cell Options";
            this.checkCellOptions.Name = "checkCellOptions";
            this.checkCellOptions.Tag = "CellOptions";
            this.checkCellOptions.Visible = false;
            this.checkCellOptions.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.MarkUnmark);
            // 
            // checkBoxCol
            // 
            this.checkBoxCol.Label = "Design Column";
            this.checkBoxCol.Name = "checkBoxCol";
            this.checkBoxCol.Tag = "DesignCol";
            this.checkBoxCol.Visible = false;
            this.checkBoxCol.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.MarkUnmark);
            // 
            // checkBoxWriteback
            // 
            this.checkBoxWriteback.Label = "Writeback Cells";
            this.checkBoxWriteback.Name = "checkBoxWriteback";
            this.checkBoxWriteback.Tag = "WritebackCell";
            this.checkBoxWriteback.Visible = false;
            this.checkBoxWriteback.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.MarkUnmark);
            // 
            // checkBoxZoonINDrillDown
            // 
            this.checkBoxZoonINDrillDown.Label = "Zoon In/Drill Down";
            this.checkBoxZoonINDrillDown.Name = "checkBoxZoonINDrillDown";
            this.checkBoxZoonINDrillDown.Tag = "ZoomInDrillDownCell";
            this.checkBoxZoonINDrillDown.Visible = false;
            this.checkBoxZoonINDrillDown.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.MarkUnmark);
            // 
            // groupDesign
            // 
            this.groupDesign.Items.Add(this.buttonReportOptions);
            this.groupDesign.Items.Add(this.separator1);
            this.groupDesign.Items.Add(this.splitButtonRefreshAll);
            this.groupDesign.Items.Add(this.buttonValidate);
            this.groupDesign.Items.Add(this.buttonAccessType);
            this.groupDesign.Items.Add(this.comboBoxAccessType);
            this.groupDesign.Items.Add(this.separator2);
            this.groupDesign.Items.Add(this.splitButtonFind);
            this.groupDesign.Label = "Design Options";
            this.groupDesign.Name = "groupDesign";
            // 
            // buttonReportOptions
            // 
            this.buttonReportOptions.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonReportOptions.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.report_options;
            this.buttonReportOptions.Label = "Report Options";
            this.buttonReportOptions.Name = "buttonReportOptions";
            this.buttonReportOptions.ScreenTip = "Report Options";
            this.buttonReportOptions.ShowImage = true;
            this.buttonReportOptions.SuperTip = "View/change options of this report related to WELTADOR Business Analytics functionality";
            this.buttonReportOptions.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonReportOptions_Click);
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            // 
            // splitButtonRefreshAll
            // 
            this.splitButtonRefreshAll.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.refresh_all;
            this.splitButtonRefreshAll.Items.Add(this.buttonRefreshIs);
            this.splitButtonRefreshAll.Items.Add(this.buttonRefreshSettings);
            this.splitButtonRefreshAll.Items.Add(this.buttonRefreshGlobal);
            this.splitButtonRefreshAll.Label = "Refresh All";
            this.splitButtonRefreshAll.Name = "splitButtonRefreshAll";
            this.splitButtonRefreshAll.ScreenTip = "Refresh All";
            this.splitButtonRefreshAll.SuperTip = "Refresh Information Sources, WELTADOR Business Analytics Settings and Global Parameters";
            this.splitButtonRefreshAll.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.splitButtonRefreshAll_Click);
            // 
            // buttonRefreshIs
            // 
            this.buttonRefreshIs.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.refresh_information_sources;
            this.buttonRefreshIs.Label = "Refresh Information Sources";
            this.buttonRefreshIs.Name = "buttonRefreshIs";
            this.buttonRefreshIs.ScreenTip = "Refresh Information Sources";
            this.buttonRefreshIs.ShowImage = true;
            this.buttonRefreshIs.SuperTip = "Refresh Information Sources";
            this.buttonRefreshIs.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonRefreshIs_Click);
            // 
            // buttonRefreshSettings
            // 
            this.buttonRefreshSettings.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.Refresh_BA_settings;
            this.buttonRefreshSettings.Label = "Refresh WELTADOR Business Analytics Settings";
            this.buttonRefreshSettings.Name = "buttonRefreshSettings";
            this.buttonRefreshSettings.ScreenTip = "Refresh WELTADOR Business Analytics Settings";
            this.buttonRefreshSettings.ShowImage = true;
            this.buttonRefreshSettings.SuperTip = "Refresh WELTADOR Business Analytics Settings";
            this.buttonRefreshSettings.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonRefreshSettings_Click);
            // 
            // buttonRefreshGlobal
            // 
            this.buttonRefreshGlobal.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.refresh_global_parameters;
            this.buttonRefreshGlobal.Label = "Refresh Global Parameters";
            this.buttonRefreshGlobal.Name = "buttonRefreshGlobal";
            this.buttonRefreshGlobal.ScreenTip = "Refresh Global Parameters";
            this.buttonRefreshGlobal.ShowImage = true;
            this.buttonRefreshGlobal.SuperTip = "Refresh WELTADOR Business Analytics Global Parameters";
            this.buttonRefreshGlobal.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonRefreshGlobal_Click);
            // 
            // buttonValidate
            // 
            this.buttonValidate.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.validate_report;
            this.buttonValidate.Label = "Validate Report";
            this.buttonValidate.Name = "buttonValidate";
            this.buttonValidate.ScreenTip = "Validate";
            this.buttonValidate.ShowImage = true;
            this.buttonValidate.SuperTip = "Validate the design of the current WELTADOR Business Analytics report";
            this.buttonValidate.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonValidate_Click);
            // 
            // buttonAccessType
            // 
            this.buttonAccessType.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.data_access_type;
            this.buttonAccessType.Label = "Access Type";
            this.buttonAccessType.Name = "buttonAccessType";
            this.buttonAccessType.ScreenTip = "Access Type";
            this.buttonAccessType.ShowImage = true;
            this.buttonAccessType.SuperTip = "Provides the possibility to select access type for Information Sources";
            this.buttonAccessType.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonAccessType_Click);
            // 
            // comboBoxAccessType
            // 
            this.comboBoxAccessType.Label = "Access Type:";
            this.comboBoxAccessType.Name = "comboBoxAccessType";
            this.comboBoxAccessType.ShowLabel = false;
            this.comboBoxAccessType.Text = null;
            this.comboBoxAccessType.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxAccessType_TextChanged);
            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            // 
            // splitButtonFind
            // 
            this.splitButtonFind.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.splitButtonFind.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.find;
            this.splitButtonFind.Items.Add(this.buttonFindSub);
            this.splitButtonFind.Items.Add(this.buttonReplace);
            this.splitButtonFind.Items.Add(this.buttonRemove);
            this.splitButtonFind.Label = "Find";
            this.splitButtonFind.Name = "splitButtonFind";
            this.splitButtonFind.ScreenTip = "Find";
            this.splitButtonFind.SuperTip = "Performs Find, Replace or Remove operation on a data item or a parameter within the current WELTADOR Business Analytics report";
            this.splitButtonFind.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.splitButton1_Click);
            // 
            // buttonFindSub
            // 
            this.buttonFindSub.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.find_16;
            this.buttonFindSub.Label = "Find";
            this.buttonFindSub.Name = "buttonFindSub";
            this.buttonFindSub.ScreenTip = "Find";
            this.buttonFindSub.ShowImage = true;
            this.buttonFindSub.SuperTip = "Find a data item or a parameter within the current WELTADOR Business Analytics report";
            this.buttonFindSub.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonFindSub_Click);
            // 
            // buttonReplace
            // 
            this.buttonReplace.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.replace;
            this.buttonReplace.Label = "Replace";
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.ScreenTip = "Replace";
            this.buttonReplace.ShowImage = true;
            this.buttonReplace.SuperTip = "Replace a data item or a parameter within the current WELTADOR Business Analytics report";
            this.buttonReplace.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonReplace_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.remove;
            this.buttonRemove.Label = "Remove";
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.ScreenTip = "Remove";
            this.buttonRemove.ShowImage = true;
            this.buttonRemove.SuperTip = "Remove a data item or a parameter within the current WELTADOR Business Analytics report";
            this.buttonRemove.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonRemove_Click);
            // 
            // groupSettings
            // 
            this.groupSettings.Items.Add(this.toggleButtonActionsPane);
            this.groupSettings.Items.Add(this.separator3);
            this.groupSettings.Items.Add(this.buttonSettings);
            this.groupSettings.Items.Add(this.buttonAbout);
            this.groupSettings.Items.Add(this.splitButtonHelp);
            this.groupSettings.Items.Add(this.splitButtonLogIn);
            this.groupSettings.Label = "Settings";
            this.groupSettings.Name = "groupSettings";
            // 
            // toggleButtonActionsPane
            // 
            this.toggleButtonActionsPane.Checked = true;
            this.toggleButtonActionsPane.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.toggleButtonActionsPane.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.document_actions;
            this.toggleButtonActionsPane.Label = "Document Actions";
            this.toggleButtonActionsPane.Name = "toggleButtonActionsPane";
            this.toggleButtonActionsPane.ScreenTip = "Document Actions";
            this.toggleButtonActionsPane.ShowImage = true;
            this.toggleButtonActionsPane.SuperTip = "Toggle the visibility of Document Actions pane.";
            this.toggleButtonActionsPane.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.toggleButtonActionsPane_Click);
            // 
            // separator3
            // 
            this.separator3.Name = "separator3";
            // 
            // buttonSettings
            // 
            this.buttonSettings.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.settings;
            this.buttonSettings.Label = "Settings";
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.ScreenTip = "Settings";
            this.buttonSettings.ShowImage = true;
            this.buttonSettings.SuperTip = "View and/or change general WELTADOR Business Analytics settings";
            this.buttonSettings.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSettings_Click);
            // 
            // buttonAbout
            // 
            this.buttonAbout.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.about;
            this.buttonAbout.Label = "About";
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.ScreenTip = "About";
            this.buttonAbout.ShowImage = true;
            this.buttonAbout.SuperTip = "Display general information about WELTADOR Business Analytics";
            this.buttonAbout.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonAbout_Click);
            // 
            // splitButtonHelp
            // 
            this.splitButtonHelp.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.help;
            this.splitButtonHelp.Items.Add(this.buttonOnlineHelp);
            this.splitButtonHelp.Items.Add(this.buttonDesignerGuide);
            this.splitButtonHelp.Label = "Help";
            this.splitButtonHelp.Name = "splitButtonHelp";
            // 
            // buttonOnlineHelp
            // 
            this.buttonOnlineHelp.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.online_help;
            this.buttonOnlineHelp.Label = "Online Help";
            this.buttonOnlineHelp.Name = "buttonOnlineHelp";
            this.buttonOnlineHelp.ShowImage = true;
            this.buttonOnlineHelp.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonOnlineHelp_Click);
            // 
            // buttonDesignerGuide
            // 
            this.buttonDesignerGuide.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.designer_help;
            this.buttonDesignerGuide.Label = "Designer's Guide";
            this.buttonDesignerGuide.Name = "buttonDesignerGuide";
            this.buttonDesignerGuide.ShowImage = true;
            this.buttonDesignerGuide.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonDesignerGuide_Click);
            // 
            // splitButtonLogIn
            // 
            this.splitButtonLogIn.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.splitButtonLogIn.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.login1;
            this.splitButtonLogIn.Items.Add(this.buttonUserNameDesc);
            this.splitButtonLogIn.Items.Add(this.buttonEnvDesc);
            this.splitButtonLogIn.Items.Add(this.buttonReLogin);
            this.splitButtonLogIn.Label = "Login";
            this.splitButtonLogIn.Name = "splitButtonLogIn";
            this.splitButtonLogIn.ScreenTip = "Login";
            this.splitButtonLogIn.SuperTip = "Provides the possibility to login to WELTADOR Business Analytics";
            this.splitButtonLogIn.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.splitButtonLogIn_Click);
            // 
            // buttonUserNameDesc
            // 
            this.buttonUserNameDesc.Label = "Not Logged in";
            this.buttonUserNameDesc.Name = "buttonUserNameDesc";
            this.buttonUserNameDesc.ScreenTip = "Current User";
            this.buttonUserNameDesc.ShowImage = true;
            this.buttonUserNameDesc.SuperTip = "Name of user currently logged in to WELTADOR Business Analytic";
            // 
            // buttonEnvDesc
            // 
            this.buttonEnvDesc.Label = " ";
            this.buttonEnvDesc.Name = "buttonEnvDesc";
            this.buttonEnvDesc.ScreenTip = "Application Server URL";
            this.buttonEnvDesc.ShowImage = true;
            this.buttonEnvDesc.SuperTip = "Opens up WELTADOR Enterprise Explorer";
            this.buttonEnvDesc.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonEnvDesc_Click);
            // 
            // buttonReLogin
            // 
            this.buttonReLogin.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.login1;
            this.buttonReLogin.Label = "Change Environment";
            this.buttonReLogin.Name = "buttonReLogin";
            this.buttonReLogin.ScreenTip = "Change Environment";
            this.buttonReLogin.ShowImage = true;
            this.buttonReLogin.SuperTip = "Provides the possibility to login to another environment";
            this.buttonReLogin.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonReLogin_Click);
            // 
            // groupShortcuts
            // 
            this.groupShortcuts.Items.Add(this.buttonParameters);
            this.groupShortcuts.Items.Add(this.buttonBookFilters);
            this.groupShortcuts.Items.Add(this.buttonBookSlicers);
            this.groupShortcuts.Items.Add(this.buttonSheetCriteria);
            this.groupShortcuts.Items.Add(this.buttonSheetRepeaters);
            this.groupShortcuts.Items.Add(this.buttonSheetSlicers);
            this.groupShortcuts.Label = "Shortcuts";
            this.groupShortcuts.Name = "groupShortcuts";
            this.groupShortcuts.Visible = false;
            // 
            // buttonParameters
            // 
            this.buttonParameters.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.parameters;
            this.buttonParameters.Label = "Parameters";
            this.buttonParameters.Name = "buttonParameters";
            this.buttonParameters.ShowImage = true;
            this.buttonParameters.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonParameters_Click);
            // 
            // buttonBookFilters
            // 
            this.buttonBookFilters.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.filterCriteria;
            this.buttonBookFilters.Label = "Workbook Filters";
            this.buttonBookFilters.Name = "buttonBookFilters";
            this.buttonBookFilters.ShowImage = true;
            this.buttonBookFilters.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonBookFilters_Click);
            // 
            // buttonBookSlicers
            // 
            this.buttonBookSlicers.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.slicer;
            this.buttonBookSlicers.Label = "Workbook Slicers";
            this.buttonBookSlicers.Name = "buttonBookSlicers";
            this.buttonBookSlicers.ShowImage = true;
            this.buttonBookSlicers.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonBookSlicers_Click);
            // 
            // buttonSheetCriteria
            // 
            this.buttonSheetCriteria.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.sheet_filters;
            this.buttonSheetCriteria.Label = "Sheet Filters";
            this.buttonSheetCriteria.Name = "buttonSheetCriteria";
            this.buttonSheetCriteria.ShowImage = true;
            this.buttonSheetCriteria.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSheetCriteria_Click);
            // 
            // buttonSheetRepeaters
            // 
            this.buttonSheetRepeaters.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.reportbook;
            this.buttonSheetRepeaters.Label = "Sheet Repeaters";
            this.buttonSheetRepeaters.Name = "buttonSheetRepeaters";
            this.buttonSheetRepeaters.ShowImage = true;
            this.buttonSheetRepeaters.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSheetRepeaters_Click);
            // 
            // buttonSheetSlicers
            // 
            this.buttonSheetSlicers.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.sheet_slicer;
            this.buttonSheetSlicers.Label = "Sheet Slicers";
            this.buttonSheetSlicers.Name = "buttonSheetSlicers";
            this.buttonSheetSlicers.ShowImage = true;
            this.buttonSheetSlicers.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSheetSlicers_Click);
            // 
            // BARibbon
            // 
            this.Name = "BARibbon";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.TabWELTADORBusinessAnalytics);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon2_Load);
            this.TabWELTADORBusinessAnalytics.ResumeLayout(false);
            this.TabWELTADORBusinessAnalytics.PerformLayout();
            this.groupRun.ResumeLayout(false);
            this.groupRun.PerformLayout();
            this.groupFile.ResumeLayout(false);
            this.groupFile.PerformLayout();
            this.groupSavePublish.ResumeLayout(false);
            this.groupSavePublish.PerformLayout();
            this.groupSlicers.ResumeLayout(false);
            this.groupSlicers.PerformLayout();
            this.groupWriteback.ResumeLayout(false);
            this.groupWriteback.PerformLayout();
            this.groupManage.ResumeLayout(false);
            this.groupManage.PerformLayout();
            this.groupHighlight.ResumeLayout(false);
            this.groupHighlight.PerformLayout();
            this.groupDesign.ResumeLayout(false);
            this.groupDesign.PerformLayout();
            this.groupSettings.ResumeLayout(false);
            this.groupSettings.PerformLayout();
            this.groupShortcuts.ResumeLayout(false);
            this.groupShortcuts.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal RibbonTab TabWELTADORBusinessAnalytics;
        internal RibbonGroup groupRun;
        internal RibbonButton buttonRun;
        internal RibbonToggleButton toggleButtonChangeMode;
        internal RibbonGroup groupFile;
        internal RibbonSplitButton splitButtonLoadReport;
        internal RibbonMenu menuRecent;
        internal RibbonButton buttonNewReport;
        internal RibbonButton buttonOrderReport;
        internal RibbonGroup groupSavePublish;
        internal RibbonButton buttonSave;
        internal RibbonButton buttonPublish;
        internal RibbonGroup groupSlicers;
        internal RibbonButton buttonStructureSlicer;
        internal RibbonButton buttonSheetSlicer;
        internal RibbonGroup groupWriteback;
        internal RibbonButton buttonWriteback;
        internal RibbonButton buttonWritebackAllData;
        internal RibbonCheckBox checkBoxReview;
        internal RibbonGroup groupManage;
        internal RibbonButton buttonManageFolders;
        internal RibbonButton buttonBulkSave;
        internal RibbonButton buttonBulkDownload;
        internal RibbonButton buttonManageArchive;
        internal RibbonButton buttonExport;
        internal RibbonButton buttonImport;
        internal RibbonGroup groupHighlight;
        internal RibbonToggleButton toggleButtonMarkDesignItems;
        internal RibbonCheckBox checkBoxRow;
        internal RibbonCheckBox checkBoxCellCrieria;
        internal RibbonCheckBox checkCellOptions;
        internal RibbonCheckBox checkBoxCol;
        internal RibbonCheckBox checkBoxWriteback;
        internal RibbonCheckBox checkBoxZoonINDrillDown;
        internal RibbonGroup groupDesign;
        internal RibbonButton buttonReportOptions;
        internal RibbonSeparator separator1;
        internal RibbonSplitButton splitButtonRefreshAll;
        internal RibbonButton buttonRefreshIs;
        internal RibbonButton buttonRefreshSettings;
        internal RibbonButton buttonRefreshGlobal;
        internal RibbonButton buttonValidate;
        internal RibbonButton buttonAccessType;
        internal RibbonComboBox comboBoxAccessType;
        internal RibbonSeparator separator2;
        internal RibbonSplitButton splitButtonFind;
        internal RibbonButton buttonFindSub;
        internal RibbonButton buttonReplace;
        internal RibbonButton buttonRemove;
        internal RibbonGroup groupSettings;
        internal RibbonToggleButton toggleButtonActionsPane;
        internal RibbonSeparator separator3;
        internal RibbonButton buttonSettings;
        internal RibbonButton buttonAbout;
        internal RibbonSplitButton splitButtonHelp;
        internal RibbonButton buttonOnlineHelp;
        internal RibbonButton buttonDesignerGuide;
        internal RibbonSplitButton splitButtonLogIn;
        internal RibbonButton buttonUserNameDesc;
        internal RibbonButton buttonEnvDesc;
        internal RibbonButton buttonReLogin;
        internal RibbonGroup groupShortcuts;
        internal RibbonButton buttonParameters;
        internal RibbonButton buttonBookFilters;
        internal RibbonButton buttonBookSlicers;
        internal RibbonButton buttonSheetCriteria;
        internal RibbonButton buttonSheetRepeaters;
        internal RibbonButton buttonSheetSlicers;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }

}
