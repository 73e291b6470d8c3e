using Weltador.Elredor.AccessProvider;
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
  #region Interface IElredorBIReportService

  /// <summary>
  /// Generalize dependencies with BI-Reports services.
  /// </summary>
  public interface IElredorBIReportService
  {
    /// <summary>
    /// Execute And View MS Report Quick Report using SQL Reporting Services.
    /// </summary>
    /// <param name="quickReportId"></param>
    /// <param name="reportParameters"></param>
    void ExecuteAndViewMSReportQuickReport(double quickReportId, Dictionary<string, string> reportParameters);

    /// <summary>
    /// Execute And View Dashboard Quick Report using SQL Reporting Services.
    /// </summary>
    /// <param name="quickReportId"></param>
    /// <param name="reportParameters"></param>
    void ExecuteAndViewDashboardQuickReport(double quickReportId, Dictionary<string, string> reportParameters);

    /// <summary>
    /// Execute And View Web Report Quick Report using SQL Reporting Services.
    /// </summary>
    /// <param name="quickReportId"></param>
    /// <param name="reportParameters"></param>
    /// <param name="uri"></param>
    void ExecuteAndViewWebReportQuickReport(double quickReportId, Dictionary<string, string> reportParameters, string uri);
    
    /// <summary>
    /// Gets the host url of the reporting services server
    /// </summary>
    /// <param name="showErrorMessage"></param>
    /// <returns></returns>
    string GetSSRSHostUrl(bool showErrorMessage);

    /// <summary>
    /// Checks if the list of values for a quick report type can be opened
    /// </summary>
    /// <param name="reportType"></param>
    /// <returns></returns>
    bool IsOpenMSBIQuickReportLoVPossible(string reportType);

    /// <summary>
    /// Gets the value selected in the list of values for a quick report type
    /// </summary>
    /// <param name="reportType"></param>
    /// <param name="oldReference"></param>
    /// <returns></returns>
    string GetMSBIQuickReportLoVValue(string reportType, string oldReference);

    /// <summary>
    /// Validates and corrects a file reference for a quick report type
    /// </summary>
    /// <param name="reportType"></param>
    /// <param name="fileReference"></param>
    /// <returns></returns>
    string ValidateAndCorrectFileReference(string reportType, string fileReference);

    /// <summary>
    /// gets the value of a parameter
    /// </summary>
    /// <param name="parameterName"></param>
    /// <returns></returns>
    string GetParameterValue(string parameterName);
  }
  #endregion
}
