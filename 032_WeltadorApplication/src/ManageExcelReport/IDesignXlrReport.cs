using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a DESIGN_XLR_REPORT client activity context.
   /// </summary> 
   internal interface IDesignXlrReport 
   {
		XlrTemplate GetTemplateNew(XlrTemplate xlrTemplate);
		/// <summary>
		/// Execute structure request and create structure resopones.
		/// </summary>
		XlrStructResponse BuildStructureResponse(ref XlrStructRequest xlrStructRequest);
		/// <summary>
		/// used to retrieve info about a document that needs design (cproved)
		/// </summary>
		XlrTemplateBasic GetDesignDocInfo();
		/// <summary>
		/// High level method that is used to retrieve ElredorDataTableGroup used in Factmap dialogs.
		/// </summary>
		XlrFactMap GetFactMap(FactMapRequest factMapRequest);
		XlrLov GetLov(XlrLovRequest xlrLovRequest, XlrTemplate xlrTemplate);
		XlrLovProperty GetLovProperty(XlrLovRequest xlrLovRequest);
		XlrTemplate GetTemplate(XlrTemplateRequest xlrTemplateRequest);
		XlrTemplateFile GetTemplateFile(XlrTemplateRequest xlrTemplateRequest);
		XlrTemplateTable QueryXlrTemplate(XlrTemplate condition, ElredorQueryOptions options);
		void QueryXlrTemplate(XlrTemplate condition, ElredorQueryOptions options, XlrTemplateTable destination);
		/// <summary>
		/// The first flag adds system templates and the second orders the list by latest first;
		/// ListUserDesignTemplate takes only the first.
		/// </summary>
		XlrTemplateTable ListDesignTemplate(bool includeSystemTemplates, bool sortByLatestDescending);
		XlrSourceNavigatorTable ListSourceNavigator();
		XlrTemplateTable ListUserDesignTemplate(bool includeSystemTemplates);
		Dsrd RequestTemplateResult(XlrTemplate xlrTemplate, XlrTemplateParamInput xlrTemplateParamInput);
		byte[] RequestTemplateResultAsXmlInBinary(XlrTemplate xlrTemplate, XlrTemplateParamInput xlrTemplateParamInput);
		void SaveDesignTemplate(XlrTemplate xlrTemplate, XlrTemplateFile xlrTemplateFile);
		/// <summary>
		/// The whole request table is passed by ref, so the caller's table may be replaced after
		/// saving.
		/// </summary>
		void SaveStructureRequest(ref XlrStructRequestTable xlrStructRequest);
		void UpdateTemplateList(XlrTemplateTable xlrTemplateList);
        void DeleteTemplate(string templateId);
      void UpdateDesignTemplate(XlrTemplate xlrTemplate, XlrTemplateFile xlrTemplateFile);
        /// <summary>
        /// Both overloads take a condition and query options; the second fills the destination
        /// table given.
        /// </summary>
        XlrReportStructureTable GetReportStructure(XlrReportStructure condition, Weltador.Elredor.Data.ElredorQueryOptions options);
        void GetReportStructure(XlrReportStructure condition, Weltador.Elredor.Data.ElredorQueryOptions options, XlrReportStructureTable destination);
        void SaveReportStructure(XlrReportStructureTable reportStructure);

      /// <summary>
      /// Both the file content and its name come back as out strings; the template id and folder
      /// path go in.
      /// </summary>
      void RequestPublishedTemplateAsIns(out string insFile, out string fileName, string templateId, string folderPath);
      void ClearReportStructures();
   }
}
