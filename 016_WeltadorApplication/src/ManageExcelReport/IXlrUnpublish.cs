/*
 * Internal contract with one member that unpublishes the template named by a template request.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IXlrUnpublish
    {
        void UnpublishTemplate(XlrTemplateRequest xlrTemplateRequest);
    }
}
