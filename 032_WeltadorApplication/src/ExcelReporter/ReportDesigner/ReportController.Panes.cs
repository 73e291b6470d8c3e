using System;
using System.Collections.Generic;
using Weltador.Application.Br.Core.ErrorHandling;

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
    }
}
