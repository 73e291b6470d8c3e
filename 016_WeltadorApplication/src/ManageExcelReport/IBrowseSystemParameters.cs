/*
 * Internal contract for reading system parameters: get or populate one parameter from a given
 * instance, or query by a condition and options, either into a new table or into a destination
 * table the caller supplies.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IBrowseSystemParameters
    {
        XlrSystemParameter GetXlrSystemParameter(XlrSystemParameter xlrSystemParameter);
        XlrSystemParameter PopulateXlrSystemParameter(XlrSystemParameter xlrSystemParameter);
        XlrSystemParameterTable QueryXlrSystemParameter(XlrSystemParameter condition, ElredorQueryOptions options);
        void QueryXlrSystemParameter(XlrSystemParameter condition, ElredorQueryOptions options, XlrSystemParameterTable destination);
    }
}
