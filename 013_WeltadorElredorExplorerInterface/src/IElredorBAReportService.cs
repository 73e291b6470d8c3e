using System;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
  #region Interface IElredorBAReportService

  /// <summary>
  /// Generalize dependencies with BAES services.
  /// </summary>
  public interface IElredorBAReportService
  {
    /// <summary>
    /// Posts a scheduled job to BAES via the ScheduleService service object.
    /// </summary>
    /// <param name="scheduleJobID">The JOB ID for the posted job. This code is later needed to retrieve a state for the scheduled job.</param>
    /// <param name="reportIdFull">The FULL report ID.</param>
    /// <param name="reportParameterString">The report parameter String. Created from the ElredorParameterString GUI Control.</param>
    /// <param name="users">The users that should get a copy of the created report result</param>
    /// <returns>Success.</returns>
    bool PostScheduledJobForBAES(out double scheduleJobID, string reportIdFull, string reportParameterString, string users);

    /// <summary>
    /// Runs Microsoft Excel 2010 and displays a result Excel workbook in the toolbar widget.
    /// </summary>
    /// <param name="reportId">The report id for the report.</param>
    /// <param name="resultKey">The result key for a saved Excel file from the report result.</param>
    void ShowWithExcel(string reportId, double resultKey);

    /// <summary>
    ///  View the report result Excel workbook in Microsoft Excel from the archived reports.
    /// </summary>
    /// <param name="reportId"></param>
    /// <param name="resultKey"></param>
    void ShowArchivedReportWithExcel(string reportId, double resultKey);

    /// <summary>
    /// An Action prior executing a report. The reason is to ensure that some of the editable parameter values are not set to empty.
    /// </summary>
    /// <param name="reportId"></param>
    /// <param name="parameterAttr"></param>
    void ValidateEditableParameters(string reportId, string parameterAttr);

    /// <summary>
    /// Triggers when user request to save the result.
    /// </summary>
    /// <param name="reportId"></param>
    /// <param name="resultKey"></param>
    void ExportResultDataSet(string reportId, double resultKey);

    /// <summary>
    /// Check before the Export (Save as Excel) action starts if report has been executed and if result Excel exists for that report.
    /// </summary>
    /// <param name="reportId"></param>
    /// <param name="resultKey"></param>
    /// <returns></returns>
    bool IsExportResultDataSetPossible(string reportId, double resultKey);

    /// <summary>
    /// Check before the PDF output actions start if report has been executed and if result PDF exists for that report.
    /// </summary>
    /// <param name="reportId"></param>
    /// <param name="resultKey"></param>
    /// <returns></returns>
    bool CheckPDFOutputIsPossible(string reportId, double resultKey);

    /// <summary>
    /// validating the archived result list before the print methods start (i.e checking if any of selected reports are empty)
    /// </summary>
    /// <param name="reportList"></param>
    /// <returns></returns>
    bool IsPrintPossible(Dictionary<double, string> reportList);

    /// <summary>
    /// Prints the selected report results
    /// </summary>
    /// <param name="reportList"></param>
    void PrintPDFReports(Dictionary<double, string> reportList);

  }
  #endregion
}
