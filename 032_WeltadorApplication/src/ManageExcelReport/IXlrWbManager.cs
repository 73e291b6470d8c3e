using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a XLR_WB_MANAGER client activity context.
   /// </summary> 
   internal interface IXlrWbManager 
   {
		void SaveXlrWbCollection(ref XlrWbCollection xlrWbCollection);
		void PrepareXlrWbCollection(ref XlrWbCollection xlrWbCollection);
		/// <summary>
		/// Retrieved when CollectionId is given
		/// </summary>
		XlrWbCollection GetXlrWbCollection(XlrWbCollection xlrWbCollection);
		/// <summary>
		/// Retrieved when XLR_WB_COLLECTION is given
		/// </summary>
		XlrWbCollection PopulateXlrWbCollection(XlrWbCollection xlrWbCollection);
		XlrWbCollectionTable QueryXlrWbCollection(XlrWbCollection condition, ElredorQueryOptions options);
		void QueryXlrWbCollection(XlrWbCollection condition, ElredorQueryOptions options, XlrWbCollectionTable destination);
		/// <summary>
		/// Returns the new id as a double, while ProcessWriteBack and PostWritebackData take a
		/// long.
		/// </summary>
		double GetNewCollectionId();
		/// <summary>
		/// Only ProcessWriteBack returns a response; PostWritebackData returns nothing.
		/// </summary>
		XlrWbResponse ProcessWriteBack(long collectionId);
		void PostWritebackData(long collectionId);
	}
}
