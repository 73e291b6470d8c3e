using System.Windows.Forms;
using Weltador.Application.ExcelReporter.EndUserPane;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// The end user's document actions pane: a tool strip (run, design) over the EndUserReportBook
    /// (home, information sources, parameters, write-back).
    /// </summary>
    public class StartPane : UserControl
    {
        private readonly ToolStrip toolStrip = new ToolStrip();
        private readonly ToolStripButton buttonExecute = new ToolStripButton("Run");
        private readonly ToolStripButton buttonDesign = new ToolStripButton("Design");
        private readonly EndUserReportBook endUserReportBook = new EndUserReportBook();

        public StartPane()
        {
            Name = "StartPane";
            Dock = DockStyle.Fill;
            buttonExecute.Click += (s, e) => ExecuteReport();
            buttonDesign.Click += (s, e) => ChangeToDesignMode();
            toolStrip.Items.Add(buttonExecute);
            toolStrip.Items.Add(buttonDesign);
            endUserReportBook.Dock = DockStyle.Fill;
            Controls.Add(endUserReportBook);
            Controls.Add(toolStrip);
        }

        /// <summary>Runs the report against the server (no cached result).</summary>
        public void ExecuteReport()
        {
            ReportController.MainCtrl.ExecuteClick(false);
        }

        /// <summary>Back to the designer, when the user may design.</summary>
        public void ChangeToDesignMode()
        {
            ReportController.MainCtrl.ChangeToDesign();
            ReportController.MainCtrl.ShowDesignerPane();
        }

        public void SetExecuteBookButton(bool enable)
        {
            buttonExecute.Enabled = enable;
        }

        public void UpdateGui()
        {
            endUserReportBook.ShowActivePane();
        }

        public void UpdateControlVisibility()
        {
            buttonDesign.Visible = ServerAccess.ServerAccessor.Instance.AccessDesignReport;
        }

        public void RefreshParameters()
        {
            endUserReportBook.LoadParameters();
        }

        public void RefreshUsedSourceTypes()
        {
            endUserReportBook.LoadUsedSourceTypes();
        }

        /// <summary>Collects the write-back sets in the pane's write-back view, which it shows.</summary>
        public void CollectWritebackData(bool collectAll)
        {
            endUserReportBook.EnableDisplayPanels(false, false, false, true, false);
            endUserReportBook.CollectWritebackData(collectAll);
        }

        public void CommitWriteback()
        {
            endUserReportBook.CommitWriteback();
        }
    }
}
