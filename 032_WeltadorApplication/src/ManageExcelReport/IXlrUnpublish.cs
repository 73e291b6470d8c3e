using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a XLR_UNPUBLISH client activity context.
   /// </summary> 
   internal interface IXlrUnpublish 
   {
		/// <summary>
		/// Takes a template request, as GetTemplate does, not a template.
		/// </summary>
		void UnpublishTemplate(XlrTemplateRequest xlrTemplateRequest);
	}
}
