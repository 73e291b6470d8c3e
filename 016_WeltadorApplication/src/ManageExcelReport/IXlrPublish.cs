/*
 * Internal contract for publishing templates: listing design templates, saving a template with its
 * file and publishing it in one call, publishing an already saved template, and saving structure
 * requests.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IXlrPublish
    {
        XlrTemplateTable ListDesignTemplate(bool includeSystemTemplates, bool sortByLatestDescending);
        void SaveAndPublishTemplate(XlrTemplate xlrTemplate, XlrTemplateFile xlrTemplateFile);
        void SaveStructureRequest(ref XlrStructRequestTable xlrStructRequest);
        void PublishSavedTemplate(XlrTemplate xlrTemplate);
    }
}
