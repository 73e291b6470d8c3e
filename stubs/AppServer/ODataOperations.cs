// Stand-in for the application server: the projections' actions and functions that the clients call,
// answered from the rows saved in the stand-in (no business logic behind them, but for a report's execution
// in ODataExecution.cs and the write-back in ODataWriteback.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Weltador.Stubs.AppServer
{
    internal sealed class ODataEntityResult
    {
        internal ODataType Type;
        internal ODataRow Row;
    }

    internal static class ODataOperations
    {
        internal static readonly object NoContent = new object();
        private const string ExecutionServer = "BrClientBrExecutionServerHandler";

        /// <summary>Runs one operation; false when the stand-in does not offer it.</summary>
        internal static bool Invoke(ODataRequest request, string name, ODataType boundType, ODataRow boundRow, Dictionary<string, object> p, out object result)
        {
            ODataStore store = request.Store;
            string handler = request.Model.Handler;
            result = NoContent;
            switch (handler + "." + name)
            {
                // ---- server information ----
                case "BrClientServerInfoHandler.GetServerVersion":
                    result = Rows(store, handler, "BrbaseProperty").Where(r => (r.Get("Name") as string) == "WELTADOR_BR_VERSION").Select(r => r.Get("Value")).FirstOrDefault();
                    return true;
                case "BrClientServerInfoHandler.GetCurrentUsername":
                    result = request.User;
                    return true;
                case "BrClientServerInfoHandler.GetCurrentUserDescription":
                    // The description saved for the user in the report archive projection, else the user name.
                    result = Rows(store, "BrClientReportArchiveHandler", "User").Where(r => (r.Get("Identity") as string) == request.User).Select(r => r.Get("Description")).FirstOrDefault() ?? request.User;
                    return true;

                // ---- execution server queue ----
                case ExecutionServer + ".SetReportStatusToReadyForRendering":
                    RenderingInfo(store, p["ReportId"], p["ResultKey"]).Values["RenderingStatus"] = "ReadyForRendering";
                    return true;
                case ExecutionServer + ".GetReportToRender":
                {
                    // The next report waiting for rendering is handed to this machine and service.
                    var next = Rows(store, ExecutionServer, "XlrReportRenderingInfo").FirstOrDefault(r => (r.Get("RenderingStatus") as string) == "ReadyForRendering");
                    if (next != null)
                    {
                        next.Values["RenderingStatus"] = "RenderingInProgress";
                        next.Values["MachineName"] = p["MachineName"];
                        next.Values["ServiceName"] = p["ServiceName"];
                    }
                    result = Queue(store, next == null ? new ODataRow[0] : new[] { next });
                    return true;
                }
                case ExecutionServer + ".InitializeRenderingQueue":
                {
                    // Reports this machine left in progress go back to waiting, and are listed.
                    var reset = Rows(store, ExecutionServer, "XlrReportRenderingInfo").Where(r => (r.Get("RenderingStatus") as string) == "RenderingInProgress" && Equals(r.Get("MachineName"), p["MachineName"])).ToList();
                    reset.ForEach(r => r.Values["RenderingStatus"] = "ReadyForRendering");
                    result = Queue(store, reset);
                    return true;
                }
                case ExecutionServer + ".SaveRenderedReport":
                {
                    RenderingInfo(store, p["ReportId"], p["ResultKey"]).Values["RenderingStatus"] = "RenderingCompleted";
                    var archive = Find(store, ExecutionServer, "ExcelReportArchive", p["ReportId"], p["ResultKey"]);
                    archive.Values["ReportFileObjKey"] = p["ReportFileObjkey"];
                    archive.Values["PdfReportFileObjKey"] = p["PdfReportFileObjkey"];
                    archive.Values["StoredAsPdf"] = p["PdfReportFileObjkey"] != null;
                    return true;
                }

                // ---- report execution (ODataExecution.cs) ----
                case "BrClientReportExecutionHandler.Execute":
                    result = ODataExecution.Execute(request, p["TemplateId"] as string, p["ParameterObjkey"] as string);
                    return true;
                case "BrClientReportExecutionHandler.ExecuteLov":
                    result = ODataExecution.Execute(request, p["TemplateId"] as string, p["ParameterObjkey"] as string, true);
                    return true;

                // ---- new identities ----
                case "BrClientReportExecutionHandler.GetNewTemplateId":
                    result = "T" + store.Next("TemplateId").ToString(CultureInfo.InvariantCulture);
                    return true;
                case "BrClientReportExecutionHandler.GetNewStructureRequestId":
                    result = store.Next("StructureRequestId");
                    return true;
                case "BrClientWritebackHandler.GetNewCollectionId":
                    result = Math.Max(store.Next("CollectionId"), Rows(store, handler, "XlrWbCollection").Select(r => r.Get("CollectionId")).OfType<decimal>().DefaultIfEmpty(0m).Max() + 1);
                    return true;
                case "BrClientFrameworkServicesHandler.CreateNewFileContentsVirtual":
                {
                    var row = new ODataRow();
                    store.Complete(handler, request.Model.Types["FileContentsVirtual"], row);
                    Rows(store, handler, "FileContentsVirtual").Add(row);
                    result = row.Get("Objkey");
                    return true;
                }
                case "BrClientFrameworkServicesHandler.GetContextSubstitutionVarValue":
                    result = Rows(store, handler, "ContextSubstitutionVar").Where(r => Equals(r.Get("Name"), p["Name"])).Select(r => r.Get("Value") ?? r.Get("DefaultValue")).FirstOrDefault();
                    return true;

                // ---- saving requests that the server takes note of ----
                case "BrClientReportExecutionHandler.DeleteTemplate":
                    foreach (var type in request.Model.Types.Values)
                        Rows(store, handler, type.Name).RemoveAll(r => Equals(r.Get("TemplateId"), p["TemplateId"]));
                    return true;
                case "BrClientWritebackHandler.XlrWbCollection_PerformWriteback":
                    ODataWriteback.Perform(store, boundRow);
                    result = true;
                    return true;
                case "BrClientReportExecutionHandler.XlrTemplate_Publish":
                    boundRow.Values["Published"] = true;
                    return true;
                case "BrClientOperationalReportAdministrationHandler.PublishTemplate":
                case "BrClientOperationalReportAdministrationHandler.UnpublishTemplate":
                {
                    var template = Rows(store, "BrClientReportExecutionHandler", "XlrTemplate").FirstOrDefault(r => Equals(r.Get("TemplateId"), p["TemplateId"]));
                    if (template == null) throw new ODataException(404, "No template " + p["TemplateId"] + ".");
                    // a version published takes the place of the report's one published before (one published version a report)
                    if (name == "PublishTemplate")
                        Rows(store, "BrClientReportExecutionHandler", "XlrTemplate").Where(r => Equals(r.Get("ReportDefinitionId"), template.Get("ReportDefinitionId"))).ToList().ForEach(r => r.Values["Published"] = false);
                    template.Values["Published"] = name == "PublishTemplate";
                    return true;
                }
                case "BrClientReportArchiveHandler.ReportAccess_PerformPermissionModification":
                    // Taken note of; the access members were saved with the report access itself.
                    return true;
            }
            return false;
        }

        private static List<ODataRow> Rows(ODataStore store, string handler, string type) { return store.Rows(handler, type); }

        private static ODataRow Find(ODataStore store, string handler, string type, object reportId, object resultKey)
        {
            var rows = store.Rows(handler, type);
            var row = rows.FirstOrDefault(r => Equals(r.Get("ReportId"), reportId) && ODataFilter.Compare(r.Get("ResultKey"), resultKey) == 0);
            if (row == null)
            {
                row = new ODataRow();
                row.Values["ReportId"] = reportId;
                row.Values["ResultKey"] = resultKey;
                rows.Add(row);
            }
            return row;
        }

        private static ODataRow RenderingInfo(ODataStore store, object reportId, object resultKey)
        {
            return Find(store, ExecutionServer, "XlrReportRenderingInfo", reportId, resultKey);
        }

        /// <summary>A new report queue listing the given reports; its object key is the answer.</summary>
        private static string Queue(ODataStore store, IEnumerable<ODataRow> reports)
        {
            string objkey = Guid.NewGuid().ToString("N").ToUpperInvariant();
            store.Rows(ExecutionServer, "XlrBresReportQueue").Add(new ODataRow { Values = { ["Objkey"] = objkey } });
            foreach (var report in reports)
            {
                var member = new ODataRow();
                member.Values["Objkey"] = Guid.NewGuid().ToString("N").ToUpperInvariant();
                member.Values["ParentObjkey"] = objkey;
                member.Values["ReportId"] = report.Get("ReportId");
                member.Values["ResultKey"] = report.Get("ResultKey");
                store.Rows(ExecutionServer, "XlrBresReportQueueMember").Add(member);
            }
            return objkey;
        }
    }
}
