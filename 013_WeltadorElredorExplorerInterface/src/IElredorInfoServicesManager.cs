using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{   
    /// <summary>
    /// Interface fo report registry manager
    /// </summary>
    public interface IElredorInfoServicesManager
    {
        /// <summary>
        /// Return a list of the available reports
        /// </summary>
        Dictionary<string, string> GetAvailableReports();

        /// <summary>
        /// Return whether a report is available
        /// </summary>
        /// <param name="reportId"></param>
        bool IsReportAvailable(string reportId);

        /// <summary>
        /// Returns the mode of a report
        /// </summary>
        /// <param name="reportId">ElredorReport ID</param>
        /// <returns>Targeted report Mode</returns>
        string GetReportMode(string reportId);

        /// <summary>
        /// Checks whether the parameters object keys matches with editable parameters of the specified report
        /// and throws an exception if any additional parameter exists in parameters.
        /// </summary>
        /// <param name="parameters"></param>
        void ValidateEditableParameters(string reportId, Dictionary<string,string> parameters);


        /// <summary>
        /// Return a list of the available QuickReports
        /// </summary>
        Dictionary<string, string> GetAvailableQuickReports();
        
        /// <summary>
        /// Get the SSRS Host Url from the Enterprise
        /// </summary>
        string GetSSRSHostUrl();
        /// <summary>
        /// Return whether reports are available for a component
        /// </summary>
        /// <param name="componentName"></param>
        bool IsReportsForComponentAvailable(string componentName);
    }
}
