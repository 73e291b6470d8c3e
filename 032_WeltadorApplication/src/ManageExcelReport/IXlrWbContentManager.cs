using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a XLR_WB_CONTENT_MANAGER client activity context.
   /// </summary> 
   internal interface IXlrWbContentManager 
   {
		/// <summary>
		/// Both take the content by ref, so the caller's object may be replaced by the result.
		/// </summary>
		void SaveXlrWbContent(ref XlrWbContent xlrWbContent);
		void PrepareXlrWbContent(ref XlrWbContent xlrWbContent);
		/// <summary>
		/// Retrieved when WbContentId and SequenceNo is given
		/// </summary>
		XlrWbContent GetXlrWbContent(XlrWbContent xlrWbContent);
		/// <summary>
		/// Retrieved when WbContentId is given
		/// </summary>
		XlrWbContent PopulateXlrWbContent(XlrWbContent xlrWbContent);
		/// <summary>
		/// The second overload fills a given table.
		/// </summary>
		XlrWbContentTable QueryXlrWbContent(XlrWbContent condition, ElredorQueryOptions options);
		void QueryXlrWbContent(XlrWbContent condition, ElredorQueryOptions options, XlrWbContentTable destination);
	}
}
