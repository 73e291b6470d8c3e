/*
 * Declares document-level operations: access ownership checks, document creation, number
 * generation and lookups of defaults and file types.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.DocumentManagement
{
    public interface IDocumentOperationsManagement
    {

        /// <summary>
        /// Returns a string rather than a bool, so callers must compare against whatever values an
        /// implementation produces.
        /// </summary>
        string IsUserAccessOwner(string docClass, string docNo, string docSheet, string docRev, string userId);

        void CreateNewDocument(string docClass, string docNo, string docSheet, string docRev, string title, string luNameObject, string info, double structure, string formatSize, string docAttr);

     
        string GenerateDocNumber(string docClass, string bookingList, string id1, string id2, string attr);
        string GetDocClassDefault(string docClass, string luName, string entryCode);
        string GetDocmanDefault(string luName, string entryCode);
        string GetExtendedFileTypes(string docClass, string process);
    }
}
