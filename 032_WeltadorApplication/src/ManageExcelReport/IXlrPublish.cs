using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a XLR_PUBLISH client activity context.
   /// </summary> 
   internal interface IXlrPublish 
   {
		XlrTemplateTable ListDesignTemplate(bool includeSystemTemplates, bool sortByLatestDescending);
		/// <summary>
		/// Takes the template file as well; PublishSavedTemplate takes only the template.
		/// </summary>
		void SaveAndPublishTemplate(XlrTemplate xlrTemplate, XlrTemplateFile xlrTemplateFile);
		void SaveStructureRequest(ref XlrStructRequestTable xlrStructRequest);
        void PublishSavedTemplate(XlrTemplate xlrTemplate);
   }
}
