/*
 * Internal contract for write-back collections: saving, preparing, getting, populating and
 * querying collection records, obtaining a new collection id, and processing or posting write-back
 * data for a collection id.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IXlrWbManager
    {
        void SaveXlrWbCollection(ref XlrWbCollection xlrWbCollection);
        void PrepareXlrWbCollection(ref XlrWbCollection xlrWbCollection);
        XlrWbCollection GetXlrWbCollection(XlrWbCollection xlrWbCollection);
        XlrWbCollection PopulateXlrWbCollection(XlrWbCollection xlrWbCollection);
        XlrWbCollectionTable QueryXlrWbCollection(XlrWbCollection condition, ElredorQueryOptions options);
        void QueryXlrWbCollection(XlrWbCollection condition, ElredorQueryOptions options, XlrWbCollectionTable destination);

        /// <summary>
        /// Returns a double, while ProcessWriteBack and PostWritebackData take a long, so a new id
        /// needs an explicit conversion before it can be passed to them.
        /// </summary>
        double GetNewCollectionId();
        XlrWbResponse ProcessWriteBack(long collectionId);
        void PostWritebackData(long collectionId);
    }
}
