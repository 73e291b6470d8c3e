/*
 * Hosts the report designer's side pane, with a tool strip docked above a ReportDesignPane that
 * fills the rest. The Run button only raises ExecuteClick to whoever has subscribed. The five view
 * buttons ask ReportController.MainCtrl.UpdateGui to switch views, each setting exactly one of its
 * flags. UpdateGui here applies those same five flags twice: once to the design pane's visibility
 * and once to the checked state of the matching buttons. Data loading, sheet naming, the parameter
 * check and validation are passed straight through to the design pane.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ReportDesigner.Error;

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// The designer's document actions pane: a tool strip (run, and the book, sheet, grid, pivot and
    /// executed-report views) over the ReportDesignPane.
    /// </summary>
    public class ActionsPane : UserControl
    {
        public delegate void ExecuteEventHandler(object sender);

        /// <summary>Raised when the designer runs the report.</summary>
        public event ExecuteEventHandler ExecuteClick;

        private readonly ToolStrip toolStrip = new ToolStrip();
        private readonly ToolStripButton buttonExecute = new ToolStripButton("Run");
        /// <summary>
        /// Held in the same order as the five UpdateGui flags (book, sheet, grid, pivot, report),
        /// because UpdateBaseToolStripButtonCheckedSate pairs buttons and flags by index.
        /// </summary>
        private readonly ToolStripButton[] viewButtons;
        private readonly ReportDesignPane reportDesignPane = new ReportDesignPane();

        public ActionsPane()
        {
            Name = "ActionsPane";
            Dock = DockStyle.Fill;
            viewButtons = new[] { new ToolStripButton("Book"), new ToolStripButton("Sheet"), new ToolStripButton("Grid"), new ToolStripButton("Pivot"), new ToolStripButton("Report") };
            buttonExecute.Click += (s, e) => ExecuteDesign();
            // Each view button sets only its own position among the five flags, so the Sheet
            // button passes false, true, false, false, false.
            viewButtons[0].Click += (s, e) => ReportController.MainCtrl.UpdateGui(true, false, false, false, false);
            viewButtons[1].Click += (s, e) => ReportController.MainCtrl.UpdateGui(false, true, false, false, false);
            viewButtons[2].Click += (s, e) => ReportController.MainCtrl.UpdateGui(false, false, true, false, false);
            viewButtons[3].Click += (s, e) => ReportController.MainCtrl.UpdateGui(false, false, false, true, false);
            viewButtons[4].Click += (s, e) => ReportController.MainCtrl.UpdateGui(false, false, false, false, true);
            toolStrip.Items.Add(buttonExecute);
            toolStrip.Items.Add(new ToolStripSeparator());
            toolStrip.Items.AddRange(viewButtons);
            reportDesignPane.Dock = DockStyle.Fill;
            // The Fill pane is added before the tool strip so that layout docks the strip to its
            // default top band first and the pane fills only what is left. In the reverse order,
            // the pane would sit under the strip.
            Controls.Add(reportDesignPane);
            Controls.Add(toolStrip);
        }

        public ReportDesignPane ReportDesignPane
        {
            get { return reportDesignPane; }
        }

        /// <summary>Runs the report from the designer.</summary>
        public void ExecuteDesign()
        {
            // With no subscriber, the Run button does nothing.
            if (ExecuteClick != null)
                ExecuteClick(this);
        }

        public void SetExecuteBookButton(bool enable)
        {
            buttonExecute.Enabled = enable;
        }

        /// <summary>Shows the chosen view and marks its button.</summary>
        public void UpdateGui(bool reportBook, bool sheet, bool grid, bool pivot, bool executedReport)
        {
            UpdateControlVisibility(reportBook, sheet, grid, pivot, executedReport);
            UpdateBaseToolStripButtonCheckedSate(reportBook, sheet, grid, pivot, executedReport);
        }

        public void UpdateControlVisibility(bool reportBook, bool sheet, bool grid, bool pivot, bool executedReport)
        {
            // Grid and pivot share one area of the design pane, so either flag shows it, and only
            // the checked buttons tell them apart.
            reportDesignPane.UpdateControlVisibility(reportBook, sheet, grid || pivot, executedReport);
        }

        public void UpdateBaseToolStripButtonCheckedSate(bool reportBook, bool sheet, bool grid, bool pivot, bool executedReport)
        {
            bool[] states = { reportBook, sheet, grid, pivot, executedReport };
            // States has exactly five entries, so a sixth view button would throw
            // IndexOutOfRangeException here unless UpdateGui also gains a flag.
            for (int i = 0; i < viewButtons.Length; i++)
                viewButtons[i].Checked = states[i];
        }

        /// <summary>Reloads the information sources (or what refreshWhat names) and shows them.</summary>
        public void ShowDisplayFieldsFromReport(bool refresh, RefreshType refreshWhat = RefreshType.All)
        {
            // The fact maps are reloaded only when LoadData reports success; otherwise the pane
            // keeps what it already shows.
            if (ReportController.LoadData(refresh, refreshWhat))
                reportDesignPane.LoadFactMaps();
        }

        public void SetSheetName(string name)
        {
            reportDesignPane.SetSheetName(name);
        }

        public bool IsParameterPaneActive()
        {
            return reportDesignPane.IsParameterPaneActive();
        }

        public bool ValidateForms()
        {
            return reportDesignPane.ValidateForms();
        }

        /// <summary>Leaves the designer for the end-user view (the executed report, when there is one).</summary>
        public void GotoReportMode()
        {
            ReportController.MainCtrl.ChangeToExecutedReport(null);
            ReportController.MainCtrl.ShowEndUserPane();
        }

        /// <summary>Shows the design errors in the error list dialog.</summary>
        public void ShowErrorPane(List<ErrorMessage> errors)
        {
            ErrorListDialog dialog = ErrorDialogProvider.GetInstance().GetDialog();
            dialog.UpdateErrorList(errors);
            // Show is modeless, so this returns at once and the designer stays usable while the
            // list is open.
            dialog.Show();
        }
    }
}
