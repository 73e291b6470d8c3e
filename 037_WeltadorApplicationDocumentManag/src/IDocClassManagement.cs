/*
 * Declares the operations on document classes: fetch, populate, prepare, save and query, plus a
 * bulk import that takes the class table and a log table by reference.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.DocumentManagement
{
    /// <summary>
    /// Contract for document classes.
    /// </summary>
    public interface IDocClassManagement
    {
        DocumentClass GetDocumentClass(DocumentClass documentClass);

        void ImportDocClasses(ref DocumentClassTable docClasses, ref DocLogTable logs);

        DocumentClass PopulateDocumentClass(DocumentClass documentClass);

        void PrepareDocumentClass(ref DocumentClass documentClass);

        DocumentClassTable QueryDocumentClass(DocumentClass condition, ElredorQueryOptions options);

        /// <summary>
        /// Fills a table supplied by the caller instead of returning a new one.
        /// </summary>
        void QueryDocumentClass(DocumentClass condition, ElredorQueryOptions options, DocumentClassTable destination);

        void SaveDocumentClass(ref DocumentClass documentClass);
    }
}
