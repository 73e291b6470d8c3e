using System;
using System.Collections.Generic;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.UiHelpers;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    /// <summary>
    /// The part of ReportController that joins the workbook customization, its panes and the
    /// loader: the objects created at start-up and the events the panes listen to.
    /// </summary>
    public partial class ReportController
    {
        /// <summary>The workbook customization (set when it starts up).</summary>
        public static MainWorkbook MainCtrl
        {
            get { return Globals.MainWorkbook; }
        }

        public static SystemParameterController SystemParameterControllerObject { get; set; }

        public static ReportLoaderOperations ReportLoaderOperationsObject { get; set; }

        public static ReportValidation ReportValidator { get; set; }

        /// <summary>The designer's pane (inside the document actions pane).</summary>
        public static ReportDesignPane DesignPane
        {
            get { return MainCtrl.ActionPaneControl.ReportDesignPane; }
        }

        /// <summary>The progress window of the running execution.</summary>
        public static ReportExecutionProgress ProgressDialog { get; set; }

        /// <summary>Raised when the list of design errors changed.</summary>
        public static event ErrorListUpdateHandler ErrorListUpdate;

        /// <summary>Raised when a report execution ended.</summary>
        public static event ReportExecutedHandler ReportExecuted;

        /// <summary>Raised when loading a report ended.</summary>
        public static event LoadReportDoneHandler LoadReportDone;

        public static void UpdateErrorListDelegate()
        {
            if (ErrorListUpdate != null)
                ErrorListUpdate(ErrorManager.ErrorMessages);
        }

        /// <summary>Hands the errors to the listeners; true when there are errors.</summary>
        public static bool UpdateErrorList()
        {
            UpdateErrorListDelegate();
            return ErrorManager.ErrorMessages.Count > 0;
        }

        public static void UpdateReportExecuted(bool success)
        {
            if (ReportExecuted != null)
                ReportExecuted(success);
        }

        public static void UpdateLoadReportDoneDelegate(bool status)
        {
            if (LoadReportDone != null)
                LoadReportDone(status);
        }

        /// <summary>Shows the design item at the location in the designer's pane.</summary>
        public static void SetFocus(Location location)
        {
            DesignPane.SetFocus(location, true);
        }

        public static void SetFocus(List<Location> locations, bool sheetSelection)
        {
            foreach (Location location in locations)
                DesignPane.SetFocus(location, sheetSelection);
        }
    }
}
