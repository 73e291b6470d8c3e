using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a XLR_REPORT_UPG_MANAGER client activity context.
   /// </summary> 
   internal interface IXlrReportUpgManager 
   {
		/// <summary>
		/// Retrieved when SourceType SourceCondition is given
		/// </summary>
		XlrUpgReport GetXlrUpgReport(XlrUpgReport xlrUpgReport);
		/// <summary>
		/// Retrieves when SourceType SourceCondition is given
		/// </summary>
		XlrUpgReport PopulateXlrUpgReport(XlrUpgReport xlrUpgReport);
		XlrUpgReportTable QueryXlrUpgReport(XlrUpgReport condition, ElredorQueryOptions options);
		void QueryXlrUpgReport(XlrUpgReport condition, ElredorQueryOptions options, XlrUpgReportTable destination);
        XlrUpgReport GetReportByRowid(string reportSource, string rowid);
        XlrUpgReportTable GetReportList(string reportSource);
        /// <summary>
        /// The file goes in as a byte array with its row id and object version; the result comes
        /// back as a string.
        /// </summary>
        string SaveUpgradedFileObject(string sourcetype, string rowid, string objversion, byte[] lobloc);
        /// <summary>
        /// The file comes back through the out byte array.
        /// </summary>
        void GetReportFile(out byte[] fileobject, string sourcetablename, string sourceobjid);
	}
}
