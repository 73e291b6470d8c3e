/*
 * Internal contract for reading global parameters: get or populate one parameter from a given
 * instance, or query by a condition and options, either returning a new table or filling a
 * destination table.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IXlrQueryGlobalParameter
    {
        XlrGlobalParameter GetXlrGlobalParameter(XlrGlobalParameter xlrGlobalParameter);
        XlrGlobalParameter PopulateXlrGlobalParameter(XlrGlobalParameter xlrGlobalParameter);
        XlrGlobalParameterTable QueryXlrGlobalParameter(XlrGlobalParameter condition, ElredorQueryOptions options);
        void QueryXlrGlobalParameter(XlrGlobalParameter condition, ElredorQueryOptions options, XlrGlobalParameterTable destination);
    }
}
