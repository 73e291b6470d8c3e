/*
 * Internal contract for reading write-back responses: get or populate one response, query
 * responses into a new or a supplied table, and fetch a set detail response from a given instance.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IXlrWbResponseManager
    {
        XlrWbResponse GetXlrWbResponse(XlrWbResponse xlrWbResponse);
        XlrWbResponse PopulateXlrWbResponse(XlrWbResponse xlrWbResponse);
        XlrWbResponseTable QueryXlrWbResponse(XlrWbResponse condition, ElredorQueryOptions options);
        void QueryXlrWbResponse(XlrWbResponse condition, ElredorQueryOptions options, XlrWbResponseTable destination);
        XlrWbSetDetailResp GetXlrWbSetDetailResp(XlrWbSetDetailResp xlrWbSetDetailResp);
    }
}
