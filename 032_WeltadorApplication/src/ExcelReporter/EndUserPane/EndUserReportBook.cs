/*
 * Hosts the end-user task pane, where a header toolbar switches between a home page, a parameter
 * list, a write-back form and an options panel, all held in nested split containers.
 * EnableDisplayPanels does all switching by collapsing panels and records the last home, parameter
 * or write-back choice in currentPane. ShowActivePane refreshes the login details and then replays
 * that choice. The constructor loads the parameter and used-source lists and subscribes to report
 * executions so the options console gets the latest logs. The export and import buttons open modal
 * dialogs while screen updating is paused.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ServerAccess;
using System.Windows.Forms;


namespace Weltador.Application.ExcelReporter.EndUserPane
{
    public partial class EndUserReportBook : UserControl
    {
        /// <summary>
        /// Starts as Na, which SetActivePane treats like Home, so the first ShowActivePane opens
        /// the home page; the options branch never changes it.
        /// </summary>
        private PaneType currentPane = PaneType.Na;

        /// <summary>
        /// Both lists are filled before their panes are first shown, and the write-back button is
        /// enabled only when the server grants write-back access.
        /// </summary>
        public EndUserReportBook()
        {
            InitializeComponent();
            parameterView.LoadParameters();
            usedInformationSources.LoadSourceTypes();
            toolStripButtonWriteBacks.Enabled = ServerAccessor.Instance.AccessWriteBack;
            ReportController.ReportExecuted += new ReportController.ReportExecutedHandler(ReportController_ReportExecuted);
        }

        /// <summary>
        /// The success flag is not read: the console is cleared after every run, and the timer's
        /// list, request log, response log and data set info are passed on only when the debug
        /// console is enabled.
        /// </summary>
        void ReportController_ReportExecuted(bool success)
        {
            options1.ClearConsole();
            if (BrSystemTemplate.Instance.EnableDebugConsole)
                options1.SetReportLogs(ReportController.ReportTimer.List(), ReportController.ReportTimer.GetRequestLog(), ReportController.ReportTimer.GetResponseLog(), ReportController.ReportTimer.GetDataSetInfo());
        }

        public void LoadParameters()
        {
            parameterView.LoadParameters();            
        }

        public void LoadUsedSourceTypes()
        {
            usedInformationSources.LoadSourceTypes();
        }

        public void SetWriteBack(bool enable)
        {
            writeBackForm.Enabled = enable;
        }

        /// <summary>
        /// Login details are set before the switch, so a return to the home page shows current
        /// connection data; a currentPane of WriteBack, for example, reopens the write-back form.
        /// </summary>
        public void ShowActivePane()
        {
            endUserHome.SetLoginInfo(ReportController.ConnectionDetails);
            SetActivePane(currentPane);
        }        

        public void CollectWritebackData(bool collectAll)
        {
            writeBackForm.CollectWritebackData(collectAll, true);
            writeBackForm.ShowSetHeader();
            writeBackForm.SetNavigatorButtons();
        }

        public void CommitWriteback()
        {
            writeBackForm.CommitWriteback();                        
        }

        /// <summary>
        /// The check marks are always set from the flags first; then only the first true flag among
        /// homePage, parameters, writeback and options, in that order, picks the layout.
        /// splitContainerMain shows either home (Panel1) or the nested containers (Panel2);
        /// splitContainerSub picks the parameter side or the write-back/options side, and
        /// splitContainerSub3 or splitContainerSub2 picks the panel within that side. Collapsing
        /// one panel lets the other fill its container.
        /// </summary>
        public void EnableDisplayPanels(bool homePage, bool sourceTypes, bool parameters, bool writeback, bool options)
        {
            toolStripButtonParameters.Checked = parameters;            
            toolStripButtonWriteBacks.Checked = writeback;
            toolStripButtonOptions.Checked = options;

            if (homePage)
            {
                endUserHome.SetLoginInfo(ReportController.ConnectionDetails);
                // Write-back access is re-read here only when startup support is granted;
                // otherwise the button keeps its earlier enabled state.
                if (ServerAccessor.Instance.AccessStartupSupport == true)
                {
                    toolStripButtonWriteBacks.Enabled = ServerAccessor.Instance.AccessWriteBack;
                }
                splitContainerMain.Panel1Collapsed = false;
                splitContainerMain.Panel2Collapsed = true;
                currentPane = PaneType.Home;
            }
            else if (parameters)
            {
                // Path to parameterView: main Panel2, sub Panel1, sub3 Panel1.
                splitContainerMain.Panel1Collapsed = true;
                splitContainerMain.Panel2Collapsed = false;
                splitContainerSub.Panel1Collapsed = false;
                splitContainerSub.Panel2Collapsed = true;
                splitContainerSub3.Panel1Collapsed = false;
                splitContainerSub3.Panel2Collapsed = true;
                if (toolStripButtonParameters.Checked == true)
                {
                    currentPane = PaneType.Parameter;
                    parameterView.LoadParameters();
                }
            }
            else if (writeback)
            {
                // Path to writeBackForm: main Panel2, sub Panel2, sub2 Panel1.
                splitContainerMain.Panel1Collapsed = true;
                splitContainerMain.Panel2Collapsed = false;
                splitContainerSub.Panel1Collapsed = true;
                splitContainerSub.Panel2Collapsed = false;
                splitContainerSub2.Panel1Collapsed = false;
                splitContainerSub2.Panel2Collapsed = true;
                if (toolStripButtonWriteBacks.Checked == true)
                    currentPane = PaneType.WriteBack;
            }
            else if (options)
            {
                // Path to options1: main Panel2, sub Panel2, sub2 Panel2; currentPane is left as
                // it was.
                splitContainerMain.Panel1Collapsed = true;
                splitContainerMain.Panel2Collapsed = false;
                splitContainerSub.Panel1Collapsed = true;
                splitContainerSub.Panel2Collapsed = false;
                splitContainerSub2.Panel1Collapsed = true;
                splitContainerSub2.Panel2Collapsed = false;
                options1.UpdateControlVisibility(true, false, false, true, true, false, false);
                options1.RefreshOptions();
            }
        }

        private void toolStripButtonParameters_Click(object sender, System.EventArgs e)
        {
            parameterView.LoadParameters();
            EnableDisplayPanels(false, false, true, false, false);
        }

        private void toolStripButtonWriteBacks_Click(object sender, System.EventArgs e)
        {
            EnableDisplayPanels(false, false, false, true, false);
        }

        private void toolStripButtonHome_Click(object sender, System.EventArgs e)
        {
            EnableDisplayPanels(true, false, false, false, false);
        }

        private void toolStripButtonOptions_Click(object sender, System.EventArgs e)
        {
            EnableDisplayPanels(false, false, false, false, true);
        }

        private void toolStripButtonSourceTypes_Click(object sender, System.EventArgs e)
        {
            usedInformationSources.LoadSourceTypes();            
            EnableDisplayPanels(false, true, false, false, false);
        }

        /// <summary>
        /// Clears the parameter and write-back check marks, then maps the pane to one
        /// EnableDisplayPanels call; Na and Home both open the home page, and a value with no case
        /// changes nothing.
        /// </summary>
        private void SetActivePane(PaneType paneType)
        {
            toolStripButtonParameters.Checked = false;            
            toolStripButtonWriteBacks.Checked = false;            

            switch (paneType)
            {
                case PaneType.Na:
                    {
                        EnableDisplayPanels(true, false, false, false, false);
                        break;
                    }
                case PaneType.Home:
                    {
                        EnableDisplayPanels(true, false, false, false, false);
                        break;
                    }
                case PaneType.UsedSourceTypes:
                    {
                        EnableDisplayPanels(false, true, false, false, false);
                        break;
                    }
                case PaneType.Parameter:
                    {
                        EnableDisplayPanels(false, false, true, false, false);
                        break;
                    }
                case PaneType.WriteBack:
                    {
                        EnableDisplayPanels(false, false, false, true, false);
                        break;
                    }
            }


        }
        /// <summary>
        /// Excel export toolbar button clicked
        /// </summary>
        private void toolStripButtonExport_Click(object sender, System.EventArgs e)
        {
            // The prior ScreenUpdating value is kept so the finally block restores it even if the
            // dialog throws; updating stays off while the modal export dialog is open.
            bool updateScreen = ReportController.Application.ScreenUpdating;
            try
            {
                ReportController.Application.ScreenUpdating = false;
                ExportDialog exportDialog = new ExportDialog();
                exportDialog.ShowDialog();
            }
            finally
            {
                ReportController.Application.ScreenUpdating = updateScreen;
            }
        }

        /// <summary>
        /// Excel import toolbar button clicked
        /// </summary>
        private void toolStripButtonImport_Click(object sender, System.EventArgs e)
        {
            // Same save, disable and restore of ScreenUpdating as the export handler, here around
            // the modal import dialog.
            bool updateScreen = ReportController.Application.ScreenUpdating;
            try
            {
                ReportController.Application.ScreenUpdating = false;
                SheetImportDialog importDlg = new SheetImportDialog();
                importDlg.ShowDialog();
            }
            finally
            {
                ReportController.Application.ScreenUpdating = updateScreen;
            }
        }
    }
}
