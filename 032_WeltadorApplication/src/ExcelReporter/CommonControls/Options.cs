using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ServerAccess;
using Weltador.Application.ExcelReporter.UIControls;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// The options section of the book pane (designer) and of the end-user pane: an accordion of
    /// seven sections, in this order: the debug console of the last run, the save and publish
    /// options, the highlight colours, the writeback options, the debug options, refreshing the
    /// settings and refreshing the global parameters. Each pane shows the sections that apply to
    /// it (UpdateControlVisibility). The option pages record the clicks; Apply stores them, as
    /// OK does in the options dialog.
    /// </summary>
    public partial class Options : UserControl
    {
        private readonly List<TitleButton> headers = new List<TitleButton>();
        private readonly List<Control> sections = new List<Control>();

        public Options()
        {
            InitializeComponent();
            this.headers.AddRange(new TitleButton[] { this.titleButtonConsole, this.titleButtonSavePublish, this.titleButtonHighlight,
                this.titleButtonWriteback, this.titleButtonDebug, this.titleButtonSettings, this.titleButtonGlobalParameters });
            this.sections.AddRange(new Control[] { this.debugConsole, this.savePublishOptions, this.panelHighlight,
                this.writebackOptions, this.debugOptions, this.panelSettings, this.panelGlobalParameters });
            foreach (TitleButton header in this.headers)
            {
                header.BackColor = ThemeManager.WELTADORPurple;
                header.ForeColor = System.Drawing.Color.White;
                header.SetAccordionImageAndStatus(ThemeManager.TitleBarStatus.expanded);
                header.Click += new EventHandler(this.titleButton_Click);
            }
        }

        /// <summary>
        /// Shows or hides each section (header and content), in the order of the class summary.
        /// </summary>
        public void UpdateControlVisibility(bool console, bool savePublish, bool highlight, bool writeback, bool debug, bool settings, bool globalParameters)
        {
            bool[] visible = new bool[] { console, savePublish, highlight, writeback, debug, settings, globalParameters };
            for (int i = 0; i < visible.Length; i++)
            {
                this.headers[i].Visible = visible[i];
                this.sections[i].Visible = visible[i] && this.headers[i].Status != ThemeManager.TitleBarStatus.collapsed;
            }
            this.buttonApply.Visible = savePublish || writeback || debug;
        }

        /// <summary>
        /// Reloads the option pages from the templates (the report may have changed) and shows the
        /// console tabs that the debug options ask for.
        /// </summary>
        public void RefreshOptions()
        {
            this.savePublishOptions.LoadData();
            this.savePublishOptions.DisableCheckBoxes();
            this.writebackOptions.LoadData();
            this.writebackOptions.DisableCheckBoxes();
            this.debugOptions.LoadData();
            this.debugOptions.DisableCheckBoxes();
            this.debugConsole.CheckConsoleTabs();
        }

        public void ClearConsole()
        {
            this.debugConsole.Clear();
        }

        /// <summary>
        /// Shows the logs of the last run in the debug console.
        /// </summary>
        public void SetReportLogs(List<string[]> activities, string request, string response, string dataSetInfo)
        {
            this.debugConsole.SetReportLogs(activities, request, response, dataSetInfo);
        }

        private void titleButton_Click(object sender, EventArgs e)
        {
            TitleButton header = (TitleButton)sender;
            Control section = this.sections[this.headers.IndexOf(header)];
            bool expand = header.Status == ThemeManager.TitleBarStatus.collapsed;
            section.Visible = expand;
            header.SetAccordionImageAndStatus(expand ? ThemeManager.TitleBarStatus.expanded : ThemeManager.TitleBarStatus.collapsed);
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            this.savePublishOptions.SaveData();
            this.writebackOptions.SaveData();
            this.debugOptions.SaveData();
            this.debugConsole.CheckConsoleTabs();
        }

        private void buttonHighlight_Click(object sender, EventArgs e)
        {
            using (HighlightColorSetting highlightForm = new HighlightColorSetting())
            {
                highlightForm.ShowDialog();
            }
        }

        private void buttonRefreshSettings_Click(object sender, EventArgs e)
        {
            ReportController.RefreshBASettings();
            MessageBox.Show(Resources.MSGBXREFRESHBAMSG, Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void buttonRefreshGlobal_Click(object sender, EventArgs e)
        {
            ServerAccessor.Instance.LoadCsVariables();
            ServerAccessor.Instance.LoadGlobalParameters();
            MessageBox.Show(Resources.MSGBXREFRESHGLOBALPARAMMSG, Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
