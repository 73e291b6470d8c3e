/*
 * Declares the contract for document revision records, keyed by class, number, sheet and revision
 * strings. It covers single-record get, populate and prepare, condition-based queries, saving, and
 * sheet, access and owner operations.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.DocumentManagement
{
    public interface IDocumentIssueManagement
    {
        void CopyAccess(string docClass, string docNo, string docSheet, string docRev, string userId);

        DocumentIssue GetDocumentRevision(DocumentIssue documentIssue);

        string GetLatestDocRev(string docClass, string docNo, string docSheet);

        string GetLatestRevision(string docClass, string docNo, string docSheet);

        string CalcNewDocSheet(string oldDocSheet);

        DocumentIssue PopulateDocumentRevision(DocumentIssue documentIssue);

        /// <summary>
        /// Passed by ref, so an implementation may replace the caller's DocumentIssue instance
        /// rather than only change its fields.
        /// </summary>
        void PrepareDocumentRevision(ref DocumentIssue documentIssue);

       
        DocumentIssueTable QueryDocumentRevision(DocumentIssue condition, ElredorQueryOptions options);

        /// <summary>
        /// Fills the caller-supplied table instead of returning a new one.
        /// </summary>
        void QueryDocumentRevision(DocumentIssue condition, ElredorQueryOptions options, DocumentIssueTable destination);

      

       
        void SaveDocumentRevision(ref DocumentIssue documentIssue);

        /// <summary>
        /// docRev is passed by ref, so the revision chosen for the new sheet can be written back to
        /// the caller.
        /// </summary>
        void CreateNewSheet(string docClass, string docNo, string docSheet, ref string docRev, string preDocSheet, string nextDocSheet, string revNote, double sheetOrder, double copyMeth, double setRev, double copyRec, 
                        string formatSize, string newDocRev);

        void UpdateRespPerson(string docClass, string docNo, string docSheet, string docRev, string newOwner, string oldOwner, string delAccLine);
       

    }
}
