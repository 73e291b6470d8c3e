using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    /// <summary>A row of the report list: one version of a report template.</summary>
    internal class ReportListViewItem : ListViewItem
    {
        public XlrTemplate Template { get; set; }
    }

    /// <summary>A row of the report list: a report with all its versions (the latest first).</summary>
    internal class ReportSetListViewItem : ListViewItem
    {
        public List<XlrTemplate> TemplateSet { get; set; }
    }

    /// <summary>A row of the report list that stands for a folder of the folder tree.</summary>
    internal class FolderListViewItem : ListViewItem
    {
        public FolderNode TreeViewFolder { get; set; }
    }
}
