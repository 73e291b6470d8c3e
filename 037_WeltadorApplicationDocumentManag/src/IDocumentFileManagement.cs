/*
 * Declares the document-file operations: check-in and check-out, revision copying, access and
 * location lookups, and file transfer. Most members identify a file by document class, number,
 * sheet and revision, passed as separate strings. The reference members work on DocumentFile rows
 * and tables instead.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.DocumentManagement
{
    /// <summary>
    /// Contract for document files: check-in and check-out, file references and file transfer.
    /// </summary>
    public interface IDocumentFileManagement
    {
        void CheckInFile(string docClass, string docNo, string docSheet, string docRev, string docType, string fileName, string fileType, string checkCurrentState, string oldFileExt, string newFile);

        void CheckOutFile(string docClass, string docNo, string docSheet, string docRev, string docType, string checkOutPath, string checkOutFileName);

        /// <summary>
        /// The copy options are passed as double values, not as booleans.
        /// </summary>
        void CopyInfo(string docClass, string docNo, string docSheet, string docRev, string oldDocRev, double copyStructure, double copyAppRoute, double copyFile, double copyAccess, double newRevision);

        void CreateNewRevision(string docClass, string docNo, string docSheet, string docRev, string oldDocRev, string docRevText, double updateObjRef, double approvalUpdate, double copyRec, string formatSize);

        void CheckInViewTypeOriFile(string docClass, string docNo, string docSheet, string docRev, string fileName);

        string GetAccess(string docClass, string docNo, string docSheet, string docRev, string userId);

        string GetCurrentLocation(string docClass);

        /// <summary>
        /// Every argument is passed by reference, so an implementation may write back to any of
        /// them, including fileNo.
        /// </summary>
        void GetDocumentFile(ref string docClass, ref string docNo, ref string docSheet, ref string docRev, ref string docType, ref double fileNo, ref string fileName);

        DocumentFile GetDocumentFileReference(DocumentFile documentFile);

        string GetDocumentType(ref string fileExt);

        string GetEditAccess(ref string docClass, ref string docNo, ref string docSheet, ref string docRev);

        /// <summary>
        /// GetFile takes docRev before docSheet, which is the reverse of the order used by the
        /// other members here, so positional arguments must be passed with care.
        /// </summary>
        string GetFile(string docClass, string docNo, string docRev, string docSheet, string docType, string fileName, double fileNo, string checkOutPath);

        string GetFileTransferTicket();

        string GetFileType(ref string fileExt);

        string GetLocationType(ref string locationName);

        DocumentFile PopulateDocumentFileReference(DocumentFile documentFile);

        void PrepareDocumentFileReference(ref DocumentFile documentFile);

        void PutDocumentFile(ref string docClass, ref string docNo, ref string docSheet, ref string docRev, ref string docType, ref string fileName);

        /// <summary>
        /// PutFile takes a transfer ticket string, and GetFileTransferTicket is the member in this
        /// interface that returns a string of that name.
        /// </summary>
        void PutFile(string docClass, string docNo, string docSheet, string docRev, string docType, string fileName, string transferTicket);

        DocumentFileTable QueryDocumentFileReference(DocumentFile condition, ElredorQueryOptions options);

        /// <summary>
        /// This overload writes results into destination rather than returning a new table.
        /// </summary>
        void QueryDocumentFileReference(DocumentFile condition, ElredorQueryOptions options, DocumentFileTable destination);

        void SaveDocumentFileReference(ref DocumentFile documentFile);
    }
}
