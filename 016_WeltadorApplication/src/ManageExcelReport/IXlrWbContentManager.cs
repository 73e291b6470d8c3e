/*
 * Internal contract for write-back content records: save and prepare take the record by ref and
 * may replace it, get and populate return one record, and the query pair returns or fills a table.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IXlrWbContentManager
    {
        void SaveXlrWbContent(ref XlrWbContent xlrWbContent);
        void PrepareXlrWbContent(ref XlrWbContent xlrWbContent);
        XlrWbContent GetXlrWbContent(XlrWbContent xlrWbContent);
        XlrWbContent PopulateXlrWbContent(XlrWbContent xlrWbContent);
        XlrWbContentTable QueryXlrWbContent(XlrWbContent condition, ElredorQueryOptions options);
        void QueryXlrWbContent(XlrWbContent condition, ElredorQueryOptions options, XlrWbContentTable destination);
    }
}
