using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// The designer's start page in the report book pane: who is logged on to which server and
    /// the templates used last. Double-clicking a template (or Open) loads it from the server.
    /// </summary>
    public partial class RecentTemplates : UserControl
    {
        public RecentTemplates()
        {
            InitializeComponent();
            buttonOpen.Enabled = false;
        }

        /// <summary>
        /// Shows the log-on details. Once logged on, the recent templates are listed.
        /// </summary>
        /// <param name="loginInfo">The text of the log-on (user and server); empty when logged off.</param>
        public void SetDesignLoginInfo(string loginInfo)
        {
            labelLoginInfo.Text = loginInfo;
            listViewTemplates.Items.Clear();
            buttonOpen.Enabled = false;
            if (!string.IsNullOrEmpty(loginInfo))
            {
                FillRecentTemplates();
            }
        }

        /// <summary>
        /// Lists the recent templates in the order the server returns them (latest first).
        /// </summary>
        private void FillRecentTemplates()
        {
            List<XlrTemplate> templates = ReportAdmin.ListRecentTemplates();
            listViewTemplates.BeginUpdate();
            listViewTemplates.Items.Clear();
            if (templates != null)
            {
                foreach (XlrTemplate template in templates)
                {
                    ListViewItem listItem = new ListViewItem(template.TemplateId);
                    listItem.SubItems.Add(template.Description);
                    listViewTemplates.Items.Add(listItem);
                }
            }
            listViewTemplates.EndUpdate();
        }

        private void OpenSelectedTemplate()
        {
            if (listViewTemplates.SelectedItems.Count == 1)
            {
                ReportAdmin.LoadSelectedTemplate(listViewTemplates.SelectedItems[0].Text);
            }
        }

        private void listViewTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonOpen.Enabled = listViewTemplates.SelectedItems.Count == 1;
        }

        private void listViewTemplates_DoubleClick(object sender, EventArgs e)
        {
            OpenSelectedTemplate();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            OpenSelectedTemplate();
        }

        private void linkLabelRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FillRecentTemplates();
        }
    }
}
