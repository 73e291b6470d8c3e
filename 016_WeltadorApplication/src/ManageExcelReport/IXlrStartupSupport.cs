/*
 * Internal contract for startup support: reading templates and their files, listing design and
 * recent templates, reading report structures, querying templates, and choosing the language code
 * to use from the client's code.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
    internal interface IXlrStartupSupport
    {
        XlrTemplate GetTemplate(XlrTemplateRequest xlrTemplateRequest);
        XlrTemplateFile GetTemplateFile(XlrTemplateRequest xlrTemplateRequest);
        string GetUsedLangCode(string clientLangCode);
        XlrTemplateTable ListDesignTemplate(bool includeSystemTemplates, bool sortByLatestDescending);
        /// <summary>
        /// Takes the same two flags as ListDesignTemplate plus a long count that limits how many
        /// recent templates are requested.
        /// </summary>
        XlrTemplateTable ListRecentTemplates(bool includeSystemTemplates, bool sortByLatestDescending, long count);
        XlrReportStructureTable GetReportStructure(XlrReportStructure condition, ElredorQueryOptions options);
        void GetReportStructure(XlrReportStructure condition, ElredorQueryOptions options, XlrReportStructureTable destination);
        XlrTemplateTable QueryXlrTemplate(XlrTemplate condition, ElredorQueryOptions options);
        void QueryXlrTemplate(XlrTemplate condition, ElredorQueryOptions options, XlrTemplateTable destination);
    }
}
