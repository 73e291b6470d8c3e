/*
 * Shows and edits three flags of the current report sheet: fixed sheet, pivot auto-refresh for a
 * fixed sheet, and disabled for execution. SetOptions loads a sheet into the check boxes with the
 * change handlers muted. SaveGui writes all three boxes back to BrStateUtil.CurrentReportSheet.
 * The handlers react to user clicks by recoloring the sheet and keeping the two fixed-sheet boxes
 * consistent with each other.
 */
using Weltador.Application.Br.Core;
using System;
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    public partial class SheetOptionsPane : UserControl
    {
        /// <summary>
        /// While true, the CheckedChanged handlers return at once, so loading values in SetOptions
        /// neither recolors the sheet nor writes back to it.
        /// </summary>
        private bool disableEvents = false;
        public SheetOptionsPane()
        {
            InitializeComponent();
        }

        public void SaveGui()
        {
            IReportSheet reportSheet = BrStateUtil.CurrentReportSheet;
            if (reportSheet != null)
            {
                reportSheet.IsFixedSheet = checkBoxFixedSheet.Checked;
                reportSheet.IsFixedSheetRefreshPivots = checkBoxAutoRefreshPivot.Checked;
                reportSheet.DisabledForExecution = checkBoxDisableSheet.Checked;
            }
        }

        public void SetOptions(IReportSheet reportSheet)
        {
            disableEvents = true;

            // A null sheet leaves all three boxes unchecked.
            checkBoxFixedSheet.Checked = reportSheet != null && reportSheet.IsFixedSheet;
            checkBoxAutoRefreshPivot.Checked = reportSheet != null && reportSheet.IsFixedSheetRefreshPivots;
            checkBoxDisableSheet.Checked = reportSheet != null && reportSheet.DisabledForExecution;

            disableEvents = false;
        }

        private void checkBoxFixedSheet_CheckedChanged(object sender, EventArgs e)
        {
            if (disableEvents)
                return;

            IReportSheet clickedReportSheet = BrStateUtil.CurrentReportSheet;
            if (clickedReportSheet != null)
            {
                clickedReportSheet.SetFixedSheetColors(checkBoxFixedSheet.Checked, true);
            }

            // IsFixedSheet is written here directly, while the pivot refresh flag is written only
            // by SaveGui.
            if (checkBoxFixedSheet.Checked)
            {
                checkBoxAutoRefreshPivot.Enabled = true;
                if (clickedReportSheet != null)
                    clickedReportSheet.IsFixedSheet = true;
            }
            else
            {
                // Unchecking fixed also unchecks auto-refresh; that handler then does nothing
                // because its box is unchecked.
                checkBoxAutoRefreshPivot.Checked = false;
                if (clickedReportSheet != null)
                    clickedReportSheet.IsFixedSheet = false;
            }
        }

        private void checkBoxAutoRefreshPivot_CheckedChanged(object sender, EventArgs e)
        {
            if (disableEvents)
                return;

            // Checking auto-refresh forces fixed on, which runs checkBoxFixedSheet_CheckedChanged
            // to recolor the sheet and mark it fixed.
            if (BrStateUtil.CurrentReportSheet != null && checkBoxAutoRefreshPivot.Checked)
            {
                checkBoxFixedSheet.Checked = true;
            }
        }

        private void checkBoxDisableSheet_CheckedChanged(object sender, EventArgs e)
        {
            if (disableEvents)
                return;

            IReportSheet clickedReportSheet = BrStateUtil.CurrentReportSheet;
            if (clickedReportSheet != null)
            {
                // Only recolors; DisabledForExecution itself is stored by SaveGui.
                clickedReportSheet.SetDisabledSheetColors(checkBoxDisableSheet.Checked, true);
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal void setFocus()
        {
            this.Select();
            this.checkBoxFixedSheet.Focus();
        }
    }
}
