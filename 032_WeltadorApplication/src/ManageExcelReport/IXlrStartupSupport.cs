/*
 * Declares the template lookups of the startup context: single templates and their files, design
 * and recent template lists, report structures, template queries and the language code in use.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a XLR_STARTUP_SUPPORT client activity context.
   /// </summary> 
   internal interface IXlrStartupSupport 
   {
        XlrTemplate GetTemplate(XlrTemplateRequest xlrTemplateRequest);
        XlrTemplateFile GetTemplateFile(XlrTemplateRequest xlrTemplateRequest);
        string GetUsedLangCode(string clientLangCode);
        XlrTemplateTable ListDesignTemplate(bool includeSystemTemplates, bool sortByLatestDescending);
        /// <summary>
        /// Takes the same two flags as ListDesignTemplate plus a count argument.
        /// </summary>
        XlrTemplateTable ListRecentTemplates(bool includeSystemTemplates, bool sortByLatestDescending, long count);
        /// <summary>
        /// Queries come in pairs: one overload returns a new table, the other fills the destination
        /// table passed in.
        /// </summary>
        XlrReportStructureTable GetReportStructure(XlrReportStructure condition, Weltador.Elredor.Data.ElredorQueryOptions options);
        void GetReportStructure(XlrReportStructure condition, Weltador.Elredor.Data.ElredorQueryOptions options, XlrReportStructureTable destination);
        XlrTemplateTable QueryXlrTemplate(XlrTemplate condition, Weltador.Elredor.Data.ElredorQueryOptions options);
        void QueryXlrTemplate(XlrTemplate condition, Weltador.Elredor.Data.ElredorQueryOptions options, XlrTemplateTable destination);
    }
}
