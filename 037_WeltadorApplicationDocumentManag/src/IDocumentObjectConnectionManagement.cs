/*
 * Declares the contract for links between documents and other objects. It covers get, populate,
 * prepare and save for one connection, condition-based queries, and a bulk import.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.DocumentManagement
{
    public interface IDocumentObjectConnectionManagement
    {

        DocumentObjectConnection GetDocumentObjectConnection(DocumentObjectConnection documentObjectConnection);

        /// <summary>
        /// The reference and log tables are passed by ref and may be replaced. docRefKeyValues is
        /// passed by value.
        /// </summary>
        void ImportDocsReferences(ref DocumentObjectConnectionTable docReferences, DocReferenceKeyValuesTable docRefKeyValues, double standard, double plant, string luName, ref DocLogTable logs);

        DocumentObjectConnection PopulateDocumentObjectConnection(DocumentObjectConnection documentObjectConnection);

        void PrepareDocumentObjectConnection(ref DocumentObjectConnection documentObjectConnection);

        
        DocumentObjectConnectionTable QueryDocumentObjectConnection(DocumentObjectConnection condition, ElredorQueryOptions options);

        /// <summary>
        /// Writes results into the caller's table instead of returning a new one.
        /// </summary>
        void QueryDocumentObjectConnection(DocumentObjectConnection condition, ElredorQueryOptions options, DocumentObjectConnectionTable destination);

       

        
        void SaveDocumentObjectConnection(ref DocumentObjectConnection documentObjectConnection);
       

    }
}
