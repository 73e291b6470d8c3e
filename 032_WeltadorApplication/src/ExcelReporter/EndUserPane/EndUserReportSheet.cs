/*
 * Empty end-user sheet pane: a header label above an unfilled split container.
 */
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter.EndUserPane
{
    public partial class EndUserReportSheet : UserControl
    {
        public EndUserReportSheet()
        {
            InitializeComponent();
        }
    }
}
