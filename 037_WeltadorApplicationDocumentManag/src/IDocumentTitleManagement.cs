/*
 * Declares get, populate, prepare, query and save operations for document title records.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.DocumentManagement
{
    public interface IDocumentTitleManagement
    {

        DocumentTitle GetDocumentTitle(DocumentTitle documentTitle);

        DocumentTitle PopulateDocumentTitle(DocumentTitle documentTitle);

        void PrepareDocumentTitle(ref DocumentTitle documentTitle);

      
        DocumentTitleTable QueryDocumentTitle(DocumentTitle condition, ElredorQueryOptions options);

        /// <summary>
        /// This overload writes into the caller-supplied destination instead of returning a new
        /// table.
        /// </summary>
        void QueryDocumentTitle(DocumentTitle condition, ElredorQueryOptions options, DocumentTitleTable destination);

       

     
        void SaveDocumentTitle(ref DocumentTitle documentTitle);
       

    }
}
