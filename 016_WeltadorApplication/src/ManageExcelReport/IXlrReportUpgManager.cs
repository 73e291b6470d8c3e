/*
 * Internal contract for report upgrades. It offers the usual get, populate and query members for
 * upgrade report records. It also lists reports by source, fetches one by source and row id, and
 * reads or saves report file bytes.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IXlrReportUpgManager
    {
        XlrUpgReport GetXlrUpgReport(XlrUpgReport xlrUpgReport);
        XlrUpgReport PopulateXlrUpgReport(XlrUpgReport xlrUpgReport);
        XlrUpgReportTable QueryXlrUpgReport(XlrUpgReport condition, ElredorQueryOptions options);
        void QueryXlrUpgReport(XlrUpgReport condition, ElredorQueryOptions options, XlrUpgReportTable destination);

        XlrUpgReport GetReportByRowid(string reportSource, string rowid);
        XlrUpgReportTable GetReportList(string reportSource);
        /// <summary>
        /// Takes the file as a byte array together with a source type, row id and object version,
        /// and returns a string.
        /// </summary>
        string SaveUpgradedFileObject(string sourcetype, string rowid, string objversion, byte[] lobloc);
        void GetReportFile(out byte[] fileobject, string sourcetablename, string sourceobjid);
    }
}
