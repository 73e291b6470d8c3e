/*
 * Internal contract for reading functional parameters, shaped like the system and global parameter
 * contracts: get or populate one parameter from a given instance, or query by a condition and
 * options into a new or a supplied table.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IXlrFunctionalParameterBrowser
    {
        XlrFunctionalParameter GetXlrFunctionalParameter(XlrFunctionalParameter xlrFunctionalParameter);
        XlrFunctionalParameter PopulateXlrFunctionalParameter(XlrFunctionalParameter xlrFunctionalParameter);
        XlrFunctionalParameterTable QueryXlrFunctionalParameter(XlrFunctionalParameter condition, ElredorQueryOptions options);
        void QueryXlrFunctionalParameter(XlrFunctionalParameter condition, ElredorQueryOptions options, XlrFunctionalParameterTable destination);
    }
}
