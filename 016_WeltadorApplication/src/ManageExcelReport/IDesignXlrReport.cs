/*
 * Internal contract for designing report templates. It covers reading, saving, updating and
 * deleting templates and their files, and listing templates and source navigators. It also builds
 * structure responses, reads fact maps and lists of values, runs a template to get a Dsrd or
 * bytes, and stores or clears report structures. Several members repeat ones in the execute,
 * publish and startup contracts with the same signatures, so one implementing method can satisfy
 * all of them.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IDesignXlrReport
    {
        XlrTemplate GetTemplateNew(XlrTemplate xlrTemplate);
        /// <summary>
        /// The request is passed by ref, so the implementation may replace the caller's request
        /// object as well as returning a response.
        /// </summary>
        XlrStructResponse BuildStructureResponse(ref XlrStructRequest xlrStructRequest);
        XlrTemplateBasic GetDesignDocInfo();
        XlrFactMap GetFactMap(FactMapRequest factMapRequest);
        XlrLov GetLov(XlrLovRequest xlrLovRequest, XlrTemplate xlrTemplate);
        XlrLovProperty GetLovProperty(XlrLovRequest xlrLovRequest);
        void SaveDesignTemplate(XlrTemplate xlrTemplate, XlrTemplateFile xlrTemplateFile);
        XlrTemplate GetTemplate(XlrTemplateRequest xlrTemplateRequest);
        XlrTemplateFile GetTemplateFile(XlrTemplateRequest xlrTemplateRequest);
        /// <summary>
        /// Takes a whole table by ref, so callers should reread their variable after the call.
        /// </summary>
        void SaveStructureRequest(ref XlrStructRequestTable xlrStructRequest);
        XlrTemplateTable QueryXlrTemplate(XlrTemplate condition, ElredorQueryOptions options);
        void QueryXlrTemplate(XlrTemplate condition, ElredorQueryOptions options, XlrTemplateTable destination);
        Dsrd RequestTemplateResult(XlrTemplate xlrTemplate, XlrTemplateParamInput xlrTemplateParamInput);
        byte[] RequestTemplateResultAsXmlInBinary(XlrTemplate xlrTemplate, XlrTemplateParamInput xlrTemplateParamInput);
        /// <summary>
        /// The first flag controls whether system templates are included, and the second whether
        /// the newest come first.
        /// </summary>
        XlrTemplateTable ListDesignTemplate(bool includeSystemTemplates, bool sortByLatestDescending);
        XlrSourceNavigatorTable ListSourceNavigator();
        XlrTemplateTable ListUserDesignTemplate(bool includeSystemTemplates);
        void DeleteTemplate(string templateId);
        void UpdateDesignTemplate(XlrTemplate xlrTemplate, XlrTemplateFile xlrTemplateFile);
        void UpdateTemplateList(XlrTemplateTable xlrTemplateList);
        XlrReportStructureTable GetReportStructure(XlrReportStructure condition, ElredorQueryOptions options);
        void GetReportStructure(XlrReportStructure condition, ElredorQueryOptions options, XlrReportStructureTable destination);
        void SaveReportStructure(XlrReportStructureTable reportStructure);
        /// <summary>
        /// Returns two strings, insFile and fileName, through out parameters for the given template
        /// id and folder path.
        /// </summary>
        void RequestPublishedTemplateAsIns(out string insFile, out string fileName, string templateId, string folderPath);
        void ClearReportStructures();
    }
}
