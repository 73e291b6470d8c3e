using System.Collections.Generic;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Report running and printing. The ref double on the execute methods returns the result key of
	/// the generated report.
	/// </summary>
	public interface IElredorInfoServicesService
    {
        bool ReportExecute(ref double resultKey, string reportID, Dictionary<string, string> reportParameters, List<string> distributionList);
        bool ReportPrint(ReportPrintInstance report, Dictionary<string, string> parameters);
		/// <summary>
		/// This method is used to print a given list of reports.
		/// </summary>
		/// <param name="reports">List of reports</param>
		/// <param name="printParameters">parameters associated with print options</param>
		/// <returns>Returns true if the print process succeeds</returns>
		/// <remarks> All reports in the list needs to be generated successfully to continue the printing process</remarks>
        bool ReportListPrint(List<ReportPrintInstance> reports, Dictionary<string, string> printParameters);
		
		/// <summary>
		/// Executes a single report and continues in printing that report immediately.
		/// </summary>
		/// <param name="resultKey"> Result parameter of generated report </param>
		/// <param name="reportID"> Report ID of report that will be executed</param>
		/// <param name="reportParameters"> report parameters that will be sent as method arguments. </param>
		/// <param name="distributionList"> List of email ids </param>
		/// <param name="printParameters">parameters associated with print options</param>
		/// <returns>Returns true if the print process succeeds</returns>
        bool ReportExecuteAndPrint(ref double resultKey, string reportID, Dictionary<string, string> reportParameters, List<string> distributionList, Dictionary<string, string> printParameters);
        /// <summary>
        /// Opens the order dialog prefilled with the given parameters, distribution list and print
        /// options. The Empty variant opens it with none.
        /// </summary>
        bool ReportOrderDialogOpen(string reportID, Dictionary<string, string> reportParameters, List<string> distributionList, Dictionary<string, string> printParameters); 
        bool ReportOrderDialogOpenEmpty();
        /// <summary>
        /// The ref dictionary lets the implementation replace the caller's parameter dictionary,
        /// not just fill it.
        /// </summary>
        bool GetQRParameters(string quickReportId, ref Dictionary<string, string> reportParams);
		/// <summary>
		/// Quick report ids are double here and in the Crystal variants, but string in
		/// ExecuteAndViewQuickReport and RenderExcelDocument. numberOfRecords caps how many rows
		/// are returned.
		/// </summary>
		ElredorDataTable ExecuteQuickReport(double quickReportId, Dictionary<string, string> reportParameters, long numberOfRecords);
		void ExecuteAndViewQuickReport(string quickReportId, Dictionary<string, string> reportParameters);
        /// <summary>
        /// Print job ids are doubles, like report result keys.
        /// </summary>
        bool PrintJobDialogOpen(double printjobid);
		bool LoadPrintJob(double printJobId);
        void ExecuteAndViewCrystalQuickReport(double quickReportId);
        void ExecuteAndViewCrystalQuickReport(double quickReportId, Dictionary<string, string> reportParameters);
        string GetReportSchedulingMethodId();
        void RenderExcelDocument(string quickReportId);
    }
}
