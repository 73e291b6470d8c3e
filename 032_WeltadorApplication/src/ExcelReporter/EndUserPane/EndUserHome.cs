using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;

namespace Weltador.Application.ExcelReporter.EndUserPane
{
    /// <summary>
    /// The end user's home page: which report the workbook holds and whom it is logged on as.
    /// </summary>
    public partial class EndUserHome : UserControl
    {
        public EndUserHome()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the log-on details (empty when not logged on) and the report's template id and
        /// description.
        /// </summary>
        public void SetLoginInfo(string connectionDetails)
        {
            labelLoginInfo.Text = connectionDetails ?? string.Empty;
            var reportBook = BrDesignTemplate.Instance.ReportBook;
            labelReportName.Text = reportBook == null ? string.Empty : reportBook.TemplateId;
            labelReportDescription.Text = reportBook == null ? string.Empty : reportBook.ReportDescription;
        }
    }
}
