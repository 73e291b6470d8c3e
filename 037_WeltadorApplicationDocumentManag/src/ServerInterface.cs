/*
 * Exposes document-management operations through seven interfaces, all implemented by one class
 * that forwards each call to a named ElredorActivityCommand. The constructor that takes a context
 * builds one command per operation, and every method then follows one of a few shapes. Record
 * calls hand a record, and sometimes a fresh empty record, to the command. Query calls fill a
 * table through ExecuteReader. Scalar calls pack their arguments into a named ElredorDataRow,
 * execute it, then read ref outputs and a "__RESULT" entry back from that same row. The import
 * methods also take tables in and out, creating new tables or refilling the caller's own depending
 * on whether each one is null.
 */
using System.Diagnostics;
using System.Data;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
namespace Weltador.Application.DocumentManagement {
   /// <summary>
   /// One object plays every interface role. Every interface member is implemented explicitly, so
   /// the methods are reachable only through an interface-typed reference, such as the seven
   /// properties below. All state is the set of command fields, which are assigned once in the
   /// context constructor and then only read, so each call depends solely on its arguments and the
   /// context captured at construction.
   /// </summary>
   public class ServerInterface : ElredorActivityHandlerBase, IDocClassManagement, IDocumentFileManagement, IDocumentIssueManagement, IDocumentObjectConnectionManagement, IDocumentOperationsManagement, IDocumentStructureManagement, IDocumentTitleManagement 
   {

      /// <summary>
      /// Each of the 61 fields holds the command for exactly one interface method and is used by
      /// that method alone. A new operation needs three coordinated edits: a field here, an
      /// assignment in the context constructor with its "Interface.Method" name, and the method
      /// that executes it.
      /// </summary>
      private ElredorActivityCommand docClassManagementGetDocumentClass;
      private ElredorActivityCommand docClassManagementImportDocClasses;
      private ElredorActivityCommand docClassManagementPopulateDocumentClass;
      private ElredorActivityCommand docClassManagementPrepareDocumentClass;
      private ElredorActivityCommand docClassManagementQueryDocumentClass;
      private ElredorActivityCommand docClassManagementSaveDocumentClass;
      /// <summary>
      /// The DocumentFileManagement commands start here; most of their methods identify a document
      /// by DocClass, DocNo, DocSheet and DocRev.
      /// </summary>
      private ElredorActivityCommand documentFileManagementCheckInFile;
      private ElredorActivityCommand documentFileManagementCheckOutFile;
      private ElredorActivityCommand documentFileManagementCopyInfo;
      private ElredorActivityCommand documentFileManagementCreateNewRevision;
      private ElredorActivityCommand documentFileManagementCheckInViewTypeOriFile;
      private ElredorActivityCommand documentFileManagementGetAccess;
      private ElredorActivityCommand documentFileManagementGetCurrentLocation;
      private ElredorActivityCommand documentFileManagementGetDocumentFile;
      private ElredorActivityCommand documentFileManagementGetDocumentFileReference;
      private ElredorActivityCommand documentFileManagementGetDocumentType;
      private ElredorActivityCommand documentFileManagementGetEditAccess;
      private ElredorActivityCommand documentFileManagementGetFile;
      private ElredorActivityCommand documentFileManagementGetFileTransferTicket;
      private ElredorActivityCommand documentFileManagementGetFileType;
      private ElredorActivityCommand documentFileManagementGetLocationType;
      private ElredorActivityCommand documentFileManagementPopulateDocumentFileReference;
      private ElredorActivityCommand documentFileManagementPrepareDocumentFileReference;
      private ElredorActivityCommand documentFileManagementPutDocumentFile;
      private ElredorActivityCommand documentFileManagementPutFile;
      private ElredorActivityCommand documentFileManagementQueryDocumentFileReference;
      private ElredorActivityCommand documentFileManagementSaveDocumentFileReference;
      /// <summary>
      /// Commands for DocumentIssueManagement, which works on revisions and sheets.
      /// </summary>
      private ElredorActivityCommand documentIssueManagementCopyAccess;
      private ElredorActivityCommand documentIssueManagementGetDocumentRevision;
      private ElredorActivityCommand documentIssueManagementGetLatestDocRev;
      private ElredorActivityCommand documentIssueManagementGetLatestRevision;
      private ElredorActivityCommand documentIssueManagementCalcNewDocSheet;
      private ElredorActivityCommand documentIssueManagementPopulateDocumentRevision;
      private ElredorActivityCommand documentIssueManagementPrepareDocumentRevision;
      private ElredorActivityCommand documentIssueManagementQueryDocumentRevision;
      private ElredorActivityCommand documentIssueManagementSaveDocumentRevision;
      private ElredorActivityCommand documentIssueManagementCreateNewSheet;
      private ElredorActivityCommand documentIssueManagementUpdateRespPerson;
      /// <summary>
      /// Commands for DocumentObjectConnectionManagement.
      /// </summary>
      private ElredorActivityCommand documentObjectConnectionManagementGetDocumentObjectConnection;
      private ElredorActivityCommand documentObjectConnectionManagementImportDocsReferences;
      private ElredorActivityCommand documentObjectConnectionManagementPopulateDocumentObjectConnection;
      private ElredorActivityCommand documentObjectConnectionManagementPrepareDocumentObjectConnection;
      private ElredorActivityCommand documentObjectConnectionManagementQueryDocumentObjectConnection;
      private ElredorActivityCommand documentObjectConnectionManagementSaveDocumentObjectConnection;
      /// <summary>
      /// Commands for DocumentOperationsManagement, whose methods are all scalar calls built from
      /// parameter rows.
      /// </summary>
      private ElredorActivityCommand documentOperationsManagementCreateNewDocument;
      private ElredorActivityCommand documentOperationsManagementGenerateDocNumber;
      private ElredorActivityCommand documentOperationsManagementGetDocClassDefault;
      private ElredorActivityCommand documentOperationsManagementGetDocmanDefault;
      private ElredorActivityCommand documentOperationsManagementGetExtendedFileTypes;
      private ElredorActivityCommand documentOperationsManagementIsUserAccessOwner;
      /// <summary>
      /// Commands for DocumentStructureManagement.
      /// </summary>
      private ElredorActivityCommand documentStructureManagementGetDocStructure;
      private ElredorActivityCommand documentStructureManagementImportDocStructures;
      private ElredorActivityCommand documentStructureManagementPopulateDocStructure;
      private ElredorActivityCommand documentStructureManagementPrepareDocStructure;
      private ElredorActivityCommand documentStructureManagementQueryDocStructure;
      private ElredorActivityCommand documentStructureManagementSaveDocStructure;
      /// <summary>
      /// Commands for DocumentTitleManagement.
      /// </summary>
      private ElredorActivityCommand documentTitleManagementGetDocumentTitle;
      private ElredorActivityCommand documentTitleManagementPopulateDocumentTitle;
      private ElredorActivityCommand documentTitleManagementPrepareDocumentTitle;
      private ElredorActivityCommand documentTitleManagementQueryDocumentTitle;
      private ElredorActivityCommand documentTitleManagementSaveDocumentTitle;

      /// <summary>
      /// Passes a null context to the base and assigns none of the command fields, so every field
      /// keeps the C# default of null. The interface methods dereference these fields, so they can
      /// run only on an instance built with the constructor that takes a context.
      /// </summary>
      public ServerInterface() : base((ElredorActivityContext)null)
      {

      }

      /// <summary>
      /// Creates all 61 commands against the same context, so every call made through this instance
      /// uses that one ctx. The string given to each command is its only link to a server-side
      /// operation, and a misspelling there is not caught at compile time.
      /// </summary>
      public ServerInterface(ElredorActivityContext ctx) : base(ctx)
      {
         // Each name has the form "<interface name without the I>.<method name>". For example,
         // IDocClassManagement.GetDocumentClass maps to "DocClassManagement.GetDocumentClass".
         docClassManagementGetDocumentClass = new ElredorActivityCommand(ctx, "DocClassManagement.GetDocumentClass");
         docClassManagementImportDocClasses = new ElredorActivityCommand(ctx, "DocClassManagement.ImportDocClasses");
         docClassManagementPopulateDocumentClass = new ElredorActivityCommand(ctx, "DocClassManagement.PopulateDocumentClass");
         docClassManagementPrepareDocumentClass = new ElredorActivityCommand(ctx, "DocClassManagement.PrepareDocumentClass");
         docClassManagementQueryDocumentClass = new ElredorActivityCommand(ctx, "DocClassManagement.QueryDocumentClass");
         docClassManagementSaveDocumentClass = new ElredorActivityCommand(ctx, "DocClassManagement.SaveDocumentClass");
         documentFileManagementCheckInFile = new ElredorActivityCommand(ctx, "DocumentFileManagement.CheckInFile");
         documentFileManagementCheckOutFile = new ElredorActivityCommand(ctx, "DocumentFileManagement.CheckOutFile");
         documentFileManagementCopyInfo = new ElredorActivityCommand(ctx, "DocumentFileManagement.CopyInfo");
         documentFileManagementCreateNewRevision = new ElredorActivityCommand(ctx, "DocumentFileManagement.CreateNewRevision");
         documentFileManagementCheckInViewTypeOriFile = new ElredorActivityCommand(ctx, "DocumentFileManagement.CheckInViewTypeOriFile");
         documentFileManagementGetAccess = new ElredorActivityCommand(ctx, "DocumentFileManagement.GetAccess");
         documentFileManagementGetCurrentLocation = new ElredorActivityCommand(ctx, "DocumentFileManagement.GetCurrentLocation");
         documentFileManagementGetDocumentFile = new ElredorActivityCommand(ctx, "DocumentFileManagement.GetDocumentFile");
         documentFileManagementGetDocumentFileReference = new ElredorActivityCommand(ctx, "DocumentFileManagement.GetDocumentFileReference");
         documentFileManagementGetDocumentType = new ElredorActivityCommand(ctx, "DocumentFileManagement.GetDocumentType");
         documentFileManagementGetEditAccess = new ElredorActivityCommand(ctx, "DocumentFileManagement.GetEditAccess");
         documentFileManagementGetFile = new ElredorActivityCommand(ctx, "DocumentFileManagement.GetFile");
         documentFileManagementGetFileTransferTicket = new ElredorActivityCommand(ctx, "DocumentFileManagement.GetFileTransferTicket");
         documentFileManagementGetFileType = new ElredorActivityCommand(ctx, "DocumentFileManagement.GetFileType");
         documentFileManagementGetLocationType = new ElredorActivityCommand(ctx, "DocumentFileManagement.GetLocationType");
         documentFileManagementPopulateDocumentFileReference = new ElredorActivityCommand(ctx, "DocumentFileManagement.PopulateDocumentFileReference");
         documentFileManagementPrepareDocumentFileReference = new ElredorActivityCommand(ctx, "DocumentFileManagement.PrepareDocumentFileReference");
         documentFileManagementPutDocumentFile = new ElredorActivityCommand(ctx, "DocumentFileManagement.PutDocumentFile");
         documentFileManagementPutFile = new ElredorActivityCommand(ctx, "DocumentFileManagement.PutFile");
         documentFileManagementQueryDocumentFileReference = new ElredorActivityCommand(ctx, "DocumentFileManagement.QueryDocumentFileReference");
         documentFileManagementSaveDocumentFileReference = new ElredorActivityCommand(ctx, "DocumentFileManagement.SaveDocumentFileReference");
         documentIssueManagementCopyAccess = new ElredorActivityCommand(ctx, "DocumentIssueManagement.CopyAccess");
         documentIssueManagementGetDocumentRevision = new ElredorActivityCommand(ctx, "DocumentIssueManagement.GetDocumentRevision");
         documentIssueManagementGetLatestDocRev = new ElredorActivityCommand(ctx, "DocumentIssueManagement.GetLatestDocRev");
         documentIssueManagementGetLatestRevision = new ElredorActivityCommand(ctx, "DocumentIssueManagement.GetLatestRevision");
         documentIssueManagementCalcNewDocSheet = new ElredorActivityCommand(ctx, "DocumentIssueManagement.CalcNewDocSheet");
         documentIssueManagementPopulateDocumentRevision = new ElredorActivityCommand(ctx, "DocumentIssueManagement.PopulateDocumentRevision");
         documentIssueManagementPrepareDocumentRevision = new ElredorActivityCommand(ctx, "DocumentIssueManagement.PrepareDocumentRevision");
         documentIssueManagementQueryDocumentRevision = new ElredorActivityCommand(ctx, "DocumentIssueManagement.QueryDocumentRevision");
         documentIssueManagementSaveDocumentRevision = new ElredorActivityCommand(ctx, "DocumentIssueManagement.SaveDocumentRevision");
         documentIssueManagementCreateNewSheet = new ElredorActivityCommand(ctx, "DocumentIssueManagement.CreateNewSheet");
         documentIssueManagementUpdateRespPerson = new ElredorActivityCommand(ctx, "DocumentIssueManagement.UpdateRespPerson");
         documentObjectConnectionManagementGetDocumentObjectConnection = new ElredorActivityCommand(ctx, "DocumentObjectConnectionManagement.GetDocumentObjectConnection");
         documentObjectConnectionManagementImportDocsReferences = new ElredorActivityCommand(ctx, "DocumentObjectConnectionManagement.ImportDocsReferences");
         documentObjectConnectionManagementPopulateDocumentObjectConnection = new ElredorActivityCommand(ctx, "DocumentObjectConnectionManagement.PopulateDocumentObjectConnection");
         documentObjectConnectionManagementPrepareDocumentObjectConnection = new ElredorActivityCommand(ctx, "DocumentObjectConnectionManagement.PrepareDocumentObjectConnection");
         documentObjectConnectionManagementQueryDocumentObjectConnection = new ElredorActivityCommand(ctx, "DocumentObjectConnectionManagement.QueryDocumentObjectConnection");
         documentObjectConnectionManagementSaveDocumentObjectConnection = new ElredorActivityCommand(ctx, "DocumentObjectConnectionManagement.SaveDocumentObjectConnection");
         documentOperationsManagementCreateNewDocument = new ElredorActivityCommand(ctx, "DocumentOperationsManagement.CreateNewDocument");
         documentOperationsManagementGenerateDocNumber = new ElredorActivityCommand(ctx, "DocumentOperationsManagement.GenerateDocNumber");
         documentOperationsManagementGetDocClassDefault = new ElredorActivityCommand(ctx, "DocumentOperationsManagement.GetDocClassDefault");
         documentOperationsManagementGetDocmanDefault = new ElredorActivityCommand(ctx, "DocumentOperationsManagement.GetDocmanDefault");
         documentOperationsManagementGetExtendedFileTypes = new ElredorActivityCommand(ctx, "DocumentOperationsManagement.GetExtendedFileTypes");
         documentOperationsManagementIsUserAccessOwner = new ElredorActivityCommand(ctx, "DocumentOperationsManagement.IsUserAccessOwner");
         documentStructureManagementGetDocStructure = new ElredorActivityCommand(ctx, "DocumentStructureManagement.GetDocStructure");
         documentStructureManagementImportDocStructures = new ElredorActivityCommand(ctx, "DocumentStructureManagement.ImportDocStructures");
         documentStructureManagementPopulateDocStructure = new ElredorActivityCommand(ctx, "DocumentStructureManagement.PopulateDocStructure");
         documentStructureManagementPrepareDocStructure = new ElredorActivityCommand(ctx, "DocumentStructureManagement.PrepareDocStructure");
         documentStructureManagementQueryDocStructure = new ElredorActivityCommand(ctx, "DocumentStructureManagement.QueryDocStructure");
         documentStructureManagementSaveDocStructure = new ElredorActivityCommand(ctx, "DocumentStructureManagement.SaveDocStructure");
         documentTitleManagementGetDocumentTitle = new ElredorActivityCommand(ctx, "DocumentTitleManagement.GetDocumentTitle");
         documentTitleManagementPopulateDocumentTitle = new ElredorActivityCommand(ctx, "DocumentTitleManagement.PopulateDocumentTitle");
         documentTitleManagementPrepareDocumentTitle = new ElredorActivityCommand(ctx, "DocumentTitleManagement.PrepareDocumentTitle");
         documentTitleManagementQueryDocumentTitle = new ElredorActivityCommand(ctx, "DocumentTitleManagement.QueryDocumentTitle");
         documentTitleManagementSaveDocumentTitle = new ElredorActivityCommand(ctx, "DocumentTitleManagement.SaveDocumentTitle");
      }

      /// <summary>
      /// This and the six properties after it return the same instance typed as one of its
      /// interfaces. Because the implementations are explicit, these properties are the plain way
      /// to reach them, for example server.DocumentFileManagement.GetFile(...). No new object is
      /// created.
      /// </summary>
      public IDocClassManagement DocClassManagement
      {
         get { return this; }
      }

      public IDocumentFileManagement DocumentFileManagement
      {
         get { return this; }
      }

      public IDocumentIssueManagement DocumentIssueManagement
      {
         get { return this; }
      }

      public IDocumentObjectConnectionManagement DocumentObjectConnectionManagement
      {
         get { return this; }
      }

      public IDocumentOperationsManagement DocumentOperationsManagement
      {
         get { return this; }
      }

      public IDocumentStructureManagement DocumentStructureManagement
      {
         get { return this; }
      }

      public IDocumentTitleManagement DocumentTitleManagement
      {
         get { return this; }
      }

      /// <summary>
      /// Hands the command the caller's record as input, plus a freshly created record. The fresh
      /// record is what is returned, so the result is whatever the command writes into that second
      /// argument. The code here never copies the caller's record into it.
      /// </summary>
      DocumentClass IDocClassManagement.GetDocumentClass(DocumentClass documentClass)
      {
         // A new record is created on every call, so two calls never share a result object.
         DocumentClass documentClassLocal = new DocumentClass();
         docClassManagementGetDocumentClass.ExecuteNonQuery(documentClass, documentClassLocal);
         return documentClassLocal;
      }

      /// <summary>
      /// Sends the docClasses and logs tables to the import command and returns results through
      /// both ref parameters. For each parameter a null value and a supplied table take different
      /// paths, both before and after execution, so the caller may pass null to receive a newly
      /// built table or pass an existing table to have it refilled.
      /// </summary>
      void IDocClassManagement.ImportDocClasses(ref DocumentClassTable docClasses, ref DocLogTable logs)
      {
         // The row name is in upper case with a _PARAMETERS suffix. The same convention is used by
         // every parameter row in this class.
         ElredorDataRow docClassManagementImportDocClassesParameters =
            new ElredorDataRow("DOCCLASSMANAGEMENT_IMPORTDOCCLASSES_PARAMETERS");
         // With no table to wrap, only a column is declared: its type is Array and its contained
         // record metadata is DocumentClass.Schema. This gives the command a typed, empty slot, so
         // the read after execution can still find a "DocClasses" entry.
         if (docClasses == null)
         {
            docClassManagementImportDocClassesParameters.Columns.Add("DocClasses", ElredorAttributeType.Array).ContainedRecordMeta = DocumentClass.Schema;
         }
         else
         {
            // A supplied table is wrapped in an ElredorArrayAttribute under the same key, so after
            // execution the lookup uses the same name on either path.
            docClassManagementImportDocClassesParameters.Add("DocClasses", new ElredorArrayAttribute(docClasses));
         }
         // Logs get the same null-or-wrap choice as docClasses, with DocLog.Schema as the element
         // metadata.
         if (logs == null)
         {
            docClassManagementImportDocClassesParameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = DocLog.Schema;
         }
         else
         {
            docClassManagementImportDocClassesParameters.Add("Logs", new ElredorArrayAttribute(logs));
         }
         // Both entries must be in the row before this call, and both are read back from the same
         // row afterwards. Building a second row here would lose the outputs.
         docClassManagementImportDocClasses.ExecuteNonQuery(docClassManagementImportDocClassesParameters);
         // The null check is made again on the original ref value. The parameter has not been
         // reassigned yet, so the read-back takes the same branch that was chosen before
         // execution.
         if (docClasses == null)
         {
            // Casts the array's value to DocumentClassTable and assigns it to the caller's
            // variable. If GetValue returns another type, this explicit cast throws
            // InvalidCastException.
            docClasses = (DocumentClassTable)(docClassManagementImportDocClassesParameters["DocClasses"] as ElredorArrayAttribute).GetValue();
         }
         else
         {
            // When the caller supplied a table, the returned value is loaded into that same object
            // through LoadDataTable. The caller's reference therefore stays pointed at its own
            // instance.
            docClasses.LoadDataTable((docClassManagementImportDocClassesParameters["DocClasses"] as ElredorArrayAttribute).GetValue());
         }
         // Logs are read back the same way as docClasses, picking the branch that matches the
         // setup above.
         if (logs == null)
         {
            logs = (DocLogTable)(docClassManagementImportDocClassesParameters["Logs"] as ElredorArrayAttribute).GetValue();
         }
         else
         {
            logs.LoadDataTable((docClassManagementImportDocClassesParameters["Logs"] as ElredorArrayAttribute).GetValue());
         }
      }

      /// <summary>
      /// Follows the same shape as GetDocumentClass: the input record plus a fresh record go to the
      /// command, and the fresh record is returned. The difference lies only in which named command
      /// runs.
      /// </summary>
      DocumentClass IDocClassManagement.PopulateDocumentClass(DocumentClass documentClass)
      {
         DocumentClass documentClassLocal = new DocumentClass();
         docClassManagementPopulateDocumentClass.ExecuteNonQuery(documentClass, documentClassLocal);
         return documentClassLocal;
      }

      /// <summary>
      /// The ref parameter is never reassigned here. The caller's variable keeps its object, and
      /// any result can arrive only through changes the command makes to that object.
      /// </summary>
      void IDocClassManagement.PrepareDocumentClass(ref DocumentClass documentClass)
      {
         docClassManagementPrepareDocumentClass.ExecuteNonQuery(documentClass);
      }

      /// <summary>
      /// Creates an empty table and delegates to the overload that takes a destination. The cast to
      /// the interface is needed because the overload is implemented explicitly and cannot be
      /// called on this directly.
      /// </summary>
      DocumentClassTable IDocClassManagement.QueryDocumentClass(DocumentClass condition, ElredorQueryOptions options)
      {
         DocumentClassTable destination = new DocumentClassTable();
         ((IDocClassManagement)this).QueryDocumentClass(condition, options, destination);
         return destination;
      }

      /// <summary>
      /// Wraps the condition record, the options and the destination table in one
      /// ElredorActivityQueryRow and runs the command with ExecuteReader, not ExecuteNonQuery. Rows
      /// from the query are expected in destination, which the caller owns and may reuse.
      /// </summary>
      void IDocClassManagement.QueryDocumentClass(DocumentClass condition, ElredorQueryOptions options, DocumentClassTable destination)
      {
         docClassManagementQueryDocumentClass.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Sends the record through ExecuteNonQuery alone. As in PrepareDocumentClass, the ref
      /// variable is never reassigned here.
      /// </summary>
      void IDocClassManagement.SaveDocumentClass(ref DocumentClass documentClass)
      {
         docClassManagementSaveDocumentClass.ExecuteNonQuery(documentClass);
      }

      /// <summary>
      /// Adds all ten string arguments as text attributes under fixed keys, then executes. Nothing
      /// is read back, so the method returns no result of its own, and a failure can only surface
      /// from the command call.
      /// </summary>
      void IDocumentFileManagement.CheckInFile(string docClass, string docNo, string docSheet, string docRev, string docType, string fileName, string fileType, string checkCurrentState, string oldFileExt, string newFile)
      {
         ElredorDataRow documentFileManagementCheckInFileParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_CHECKINFILE_PARAMETERS");
         documentFileManagementCheckInFileParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentFileManagementCheckInFileParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentFileManagementCheckInFileParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentFileManagementCheckInFileParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentFileManagementCheckInFileParameters.Add("DocType", new ElredorTextAttribute(docType));
         documentFileManagementCheckInFileParameters.Add("FileName", new ElredorTextAttribute(fileName));
         documentFileManagementCheckInFileParameters.Add("FileType", new ElredorTextAttribute(fileType));
         // CheckCurrentState, OldFileExt and NewFile are strings like the identifiers, so any
         // flag-like meaning is left to the command.
         documentFileManagementCheckInFileParameters.Add("CheckCurrentState", new ElredorTextAttribute(checkCurrentState));
         documentFileManagementCheckInFileParameters.Add("OldFileExt", new ElredorTextAttribute(oldFileExt));
         documentFileManagementCheckInFileParameters.Add("NewFile", new ElredorTextAttribute(newFile));
         documentFileManagementCheckInFile.ExecuteNonQuery(documentFileManagementCheckInFileParameters);
      }

      /// <summary>
      /// Builds a row from the document key, DocType and the two check-out destination values, then
      /// executes. The method reads no output.
      /// </summary>
      void IDocumentFileManagement.CheckOutFile(string docClass, string docNo, string docSheet, string docRev, string docType, string checkOutPath, string checkOutFileName)
      {
         ElredorDataRow documentFileManagementCheckOutFileParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_CHECKOUTFILE_PARAMETERS");
         documentFileManagementCheckOutFileParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentFileManagementCheckOutFileParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentFileManagementCheckOutFileParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentFileManagementCheckOutFileParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentFileManagementCheckOutFileParameters.Add("DocType", new ElredorTextAttribute(docType));
         documentFileManagementCheckOutFileParameters.Add("CheckOutPath", new ElredorTextAttribute(checkOutPath));
         documentFileManagementCheckOutFileParameters.Add("CheckOutFileName", new ElredorTextAttribute(checkOutFileName));
         documentFileManagementCheckOutFile.ExecuteNonQuery(documentFileManagementCheckOutFileParameters);
      }

      /// <summary>
      /// The first five arguments go in as text attributes and the last five as number attributes.
      /// The doubles are passed unchanged, whatever values the caller chooses.
      /// </summary>
      void IDocumentFileManagement.CopyInfo(string docClass, string docNo, string docSheet, string docRev, string oldDocRev, double copyStructure, double copyAppRoute, double copyFile, double copyAccess, double newRevision)
      {
         ElredorDataRow documentFileManagementCopyInfoParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_COPYINFO_PARAMETERS");
         documentFileManagementCopyInfoParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentFileManagementCopyInfoParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentFileManagementCopyInfoParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentFileManagementCopyInfoParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentFileManagementCopyInfoParameters.Add("OldDocRev", new ElredorTextAttribute(oldDocRev));
         // Each number attribute wraps the caller's double directly, so a value such as 0.5 or -1
         // is sent as is. Any range rule is left to the command.
         documentFileManagementCopyInfoParameters.Add("CopyStructure", new ElredorNumberAttribute(copyStructure));
         documentFileManagementCopyInfoParameters.Add("CopyAppRoute", new ElredorNumberAttribute(copyAppRoute));
         documentFileManagementCopyInfoParameters.Add("CopyFile", new ElredorNumberAttribute(copyFile));
         documentFileManagementCopyInfoParameters.Add("CopyAccess", new ElredorNumberAttribute(copyAccess));
         documentFileManagementCopyInfoParameters.Add("NewRevision", new ElredorNumberAttribute(newRevision));
         documentFileManagementCopyInfo.ExecuteNonQuery(documentFileManagementCopyInfoParameters);
      }

      /// <summary>
      /// Mixes six text values and three number values, then one more text value. The keys must
      /// match the names the command expects, because the row is looked up by key and not by
      /// position.
      /// </summary>
      void IDocumentFileManagement.CreateNewRevision(string docClass, string docNo, string docSheet, string docRev, string oldDocRev, string docRevText, double updateObjRef, double approvalUpdate, double copyRec, string formatSize)
      {
         ElredorDataRow documentFileManagementCreateNewRevisionParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_CREATENEWREVISION_PARAMETERS");
         documentFileManagementCreateNewRevisionParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentFileManagementCreateNewRevisionParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentFileManagementCreateNewRevisionParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentFileManagementCreateNewRevisionParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentFileManagementCreateNewRevisionParameters.Add("OldDocRev", new ElredorTextAttribute(oldDocRev));
         documentFileManagementCreateNewRevisionParameters.Add("DocRevText", new ElredorTextAttribute(docRevText));
         documentFileManagementCreateNewRevisionParameters.Add("UpdateObjRef", new ElredorNumberAttribute(updateObjRef));
         documentFileManagementCreateNewRevisionParameters.Add("ApprovalUpdate", new ElredorNumberAttribute(approvalUpdate));
         documentFileManagementCreateNewRevisionParameters.Add("CopyRec", new ElredorNumberAttribute(copyRec));
         // FormatSize is text even though it sits after the numeric arguments. Keep the attribute
         // type in step with the parameter type if the signature changes.
         documentFileManagementCreateNewRevisionParameters.Add("FormatSize", new ElredorTextAttribute(formatSize));
         documentFileManagementCreateNewRevision.ExecuteNonQuery(documentFileManagementCreateNewRevisionParameters);
      }

      /// <summary>
      /// This and CheckOutFile are the only write-style file calls here whose row carries no
      /// DocType entry. The row holds just the four-part key and FileName.
      /// </summary>
      void IDocumentFileManagement.CheckInViewTypeOriFile(string docClass, string docNo, string docSheet, string docRev, string fileName)
      {
         ElredorDataRow documentFileManagementCheckInViewTypeOriFileParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_CHECKINVIEWTYPEORIFILE_PARAMETERS");
         documentFileManagementCheckInViewTypeOriFileParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentFileManagementCheckInViewTypeOriFileParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentFileManagementCheckInViewTypeOriFileParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentFileManagementCheckInViewTypeOriFileParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentFileManagementCheckInViewTypeOriFileParameters.Add("FileName", new ElredorTextAttribute(fileName));
         documentFileManagementCheckInViewTypeOriFile.ExecuteNonQuery(documentFileManagementCheckInViewTypeOriFileParameters);
      }

      /// <summary>
      /// Returns the "__RESULT" entry the command leaves in the parameter row. The input values are
      /// not read back.
      /// </summary>
      string IDocumentFileManagement.GetAccess(string docClass, string docNo, string docSheet, string docRev, string userId)
      {
         ElredorDataRow documentFileManagementGetAccessParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_GETACCESS_PARAMETERS");
         documentFileManagementGetAccessParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentFileManagementGetAccessParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentFileManagementGetAccessParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentFileManagementGetAccessParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentFileManagementGetAccessParameters.Add("UserId", new ElredorTextAttribute(userId));
         documentFileManagementGetAccess.ExecuteNonQuery(documentFileManagementGetAccessParameters);
         // "__RESULT" is the key every scalar method in this class uses for its return value. The
         // entry must be an ElredorAlphaAttribute: with any other type the as cast yields null and
         // the GetValue call throws.
         return (documentFileManagementGetAccessParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// The row carries only DocClass, and the returned string comes from "__RESULT".
      /// </summary>
      string IDocumentFileManagement.GetCurrentLocation(string docClass)
      {
         ElredorDataRow documentFileManagementGetCurrentLocationParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_GETCURRENTLOCATION_PARAMETERS");
         documentFileManagementGetCurrentLocationParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentFileManagementGetCurrentLocation.ExecuteNonQuery(documentFileManagementGetCurrentLocationParameters);
         return (documentFileManagementGetCurrentLocationParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Every argument is a ref value: it is sent in, then overwritten from the row after
      /// execution. Callers can therefore pass a partial key and receive the completed values,
      /// provided the command fills them in.
      /// </summary>
      void IDocumentFileManagement.GetDocumentFile(ref string docClass, ref string docNo, ref string docSheet, ref string docRev, ref string docType, ref double fileNo, ref string fileName)
      {
         ElredorDataRow documentFileManagementGetDocumentFileParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_GETDOCUMENTFILE_PARAMETERS");
         documentFileManagementGetDocumentFileParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentFileManagementGetDocumentFileParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentFileManagementGetDocumentFileParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentFileManagementGetDocumentFileParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentFileManagementGetDocumentFileParameters.Add("DocType", new ElredorTextAttribute(docType));
         documentFileManagementGetDocumentFileParameters.Add("FileNo", new ElredorNumberAttribute(fileNo));
         documentFileManagementGetDocumentFileParameters.Add("FileName", new ElredorTextAttribute(fileName));
         // The read-back must follow execution and use the same row object. All seven outputs are
         // copied from this row, none from the original arguments.
         documentFileManagementGetDocumentFile.ExecuteNonQuery(documentFileManagementGetDocumentFileParameters);
         docClass = (documentFileManagementGetDocumentFileParameters["DocClass"] as ElredorAlphaAttribute).GetValue();
         docNo = (documentFileManagementGetDocumentFileParameters["DocNo"] as ElredorAlphaAttribute).GetValue();
         docSheet = (documentFileManagementGetDocumentFileParameters["DocSheet"] as ElredorAlphaAttribute).GetValue();
         docRev = (documentFileManagementGetDocumentFileParameters["DocRev"] as ElredorAlphaAttribute).GetValue();
         docType = (documentFileManagementGetDocumentFileParameters["DocType"] as ElredorAlphaAttribute).GetValue();
         // FileNo is read through ElredorNumberAttribute with GetValue(0D), while the other
         // outputs are read as ElredorAlphaAttribute. A type change to any field means changing
         // both the Add above and this read.
         fileNo = (documentFileManagementGetDocumentFileParameters["FileNo"] as ElredorNumberAttribute).GetValue(0D);
         fileName = (documentFileManagementGetDocumentFileParameters["FileName"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Sends the given record and a new DocumentFile to the command, and returns the new one.
      /// </summary>
      DocumentFile IDocumentFileManagement.GetDocumentFileReference(DocumentFile documentFile)
      {
         DocumentFile documentFileLocal = new DocumentFile();
         documentFileManagementGetDocumentFileReference.ExecuteNonQuery(documentFile, documentFileLocal);
         return documentFileLocal;
      }

      /// <summary>
      /// Both returns come from the row after execution: fileExt is overwritten by the "FileExt"
      /// entry, and the result is taken from "__RESULT".
      /// </summary>
      string IDocumentFileManagement.GetDocumentType(ref string fileExt)
      {
         ElredorDataRow documentFileManagementGetDocumentTypeParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_GETDOCUMENTTYPE_PARAMETERS");
         documentFileManagementGetDocumentTypeParameters.Add("FileExt", new ElredorTextAttribute(fileExt));
         documentFileManagementGetDocumentType.ExecuteNonQuery(documentFileManagementGetDocumentTypeParameters);
         // The ref output is assigned before the return expression runs. A null from the as cast
         // on this line therefore throws before any result is returned.
         fileExt = (documentFileManagementGetDocumentTypeParameters["FileExt"] as ElredorAlphaAttribute).GetValue();
         return (documentFileManagementGetDocumentTypeParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// The four key parts are ref values and are read back from the row after execution, as in
      /// GetDocumentFile. The string result comes from "__RESULT".
      /// </summary>
      string IDocumentFileManagement.GetEditAccess(ref string docClass, ref string docNo, ref string docSheet, ref string docRev)
      {
         ElredorDataRow documentFileManagementGetEditAccessParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_GETEDITACCESS_PARAMETERS");
         documentFileManagementGetEditAccessParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentFileManagementGetEditAccessParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentFileManagementGetEditAccessParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentFileManagementGetEditAccessParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentFileManagementGetEditAccess.ExecuteNonQuery(documentFileManagementGetEditAccessParameters);
         docClass = (documentFileManagementGetEditAccessParameters["DocClass"] as ElredorAlphaAttribute).GetValue();
         docNo = (documentFileManagementGetEditAccessParameters["DocNo"] as ElredorAlphaAttribute).GetValue();
         docSheet = (documentFileManagementGetEditAccessParameters["DocSheet"] as ElredorAlphaAttribute).GetValue();
         docRev = (documentFileManagementGetEditAccessParameters["DocRev"] as ElredorAlphaAttribute).GetValue();
         return (documentFileManagementGetEditAccessParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// This signature takes docRev before docSheet, unlike the other methods here. The keys are
      /// added by name, so the server sees the right fields, but callers must pass their arguments
      /// in this order.
      /// </summary>
      string IDocumentFileManagement.GetFile(string docClass, string docNo, string docRev, string docSheet, string docType, string fileName, double fileNo, string checkOutPath)
      {
         ElredorDataRow documentFileManagementGetFileParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_GETFILE_PARAMETERS");
         documentFileManagementGetFileParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentFileManagementGetFileParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentFileManagementGetFileParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentFileManagementGetFileParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentFileManagementGetFileParameters.Add("DocType", new ElredorTextAttribute(docType));
         documentFileManagementGetFileParameters.Add("FileName", new ElredorTextAttribute(fileName));
         documentFileManagementGetFileParameters.Add("FileNo", new ElredorNumberAttribute(fileNo));
         documentFileManagementGetFileParameters.Add("CheckOutPath", new ElredorTextAttribute(checkOutPath));
         documentFileManagementGetFile.ExecuteNonQuery(documentFileManagementGetFileParameters);
         return (documentFileManagementGetFileParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Needs no input. Executes an empty row and returns its "__RESULT" entry.
      /// </summary>
      string IDocumentFileManagement.GetFileTransferTicket()
      {
         // The row is still created because the command receives its output through it. Without a
         // row there would be nowhere to read "__RESULT" from.
         ElredorDataRow documentFileManagementGetFileTransferTicketParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_GETFILETRANSFERTICKET_PARAMETERS");
         documentFileManagementGetFileTransferTicket.ExecuteNonQuery(documentFileManagementGetFileTransferTicketParameters);
         return (documentFileManagementGetFileTransferTicketParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Has the same shape as GetDocumentType but runs a different command. The result and the ref
      /// fileExt are both read from the row after execution.
      /// </summary>
      string IDocumentFileManagement.GetFileType(ref string fileExt)
      {
         ElredorDataRow documentFileManagementGetFileTypeParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_GETFILETYPE_PARAMETERS");
         documentFileManagementGetFileTypeParameters.Add("FileExt", new ElredorTextAttribute(fileExt));
         documentFileManagementGetFileType.ExecuteNonQuery(documentFileManagementGetFileTypeParameters);
         fileExt = (documentFileManagementGetFileTypeParameters["FileExt"] as ElredorAlphaAttribute).GetValue();
         return (documentFileManagementGetFileTypeParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// locationName is sent in, replaced by the row's "LocationName" entry, and the type string
      /// is returned from "__RESULT".
      /// </summary>
      string IDocumentFileManagement.GetLocationType(ref string locationName)
      {
         ElredorDataRow documentFileManagementGetLocationTypeParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_GETLOCATIONTYPE_PARAMETERS");
         documentFileManagementGetLocationTypeParameters.Add("LocationName", new ElredorTextAttribute(locationName));
         documentFileManagementGetLocationType.ExecuteNonQuery(documentFileManagementGetLocationTypeParameters);
         locationName = (documentFileManagementGetLocationTypeParameters["LocationName"] as ElredorAlphaAttribute).GetValue();
         return (documentFileManagementGetLocationTypeParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Sends the given record and a fresh record to the command, and returns the fresh one. The
      /// shape matches GetDocumentFileReference.
      /// </summary>
      DocumentFile IDocumentFileManagement.PopulateDocumentFileReference(DocumentFile documentFile)
      {
         DocumentFile documentFileLocal = new DocumentFile();
         documentFileManagementPopulateDocumentFileReference.ExecuteNonQuery(documentFile, documentFileLocal);
         return documentFileLocal;
      }

      /// <summary>
      /// The ref parameter is never reassigned. The command receives the caller's DocumentFile
      /// object as its only argument.
      /// </summary>
      void IDocumentFileManagement.PrepareDocumentFileReference(ref DocumentFile documentFile)
      {
         documentFileManagementPrepareDocumentFileReference.ExecuteNonQuery(documentFile);
      }

      /// <summary>
      /// Behaves like GetDocumentFile without a FileNo. All six ref values go in as text and are
      /// replaced from the row after execution.
      /// </summary>
      void IDocumentFileManagement.PutDocumentFile(ref string docClass, ref string docNo, ref string docSheet, ref string docRev, ref string docType, ref string fileName)
      {
         ElredorDataRow documentFileManagementPutDocumentFileParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_PUTDOCUMENTFILE_PARAMETERS");
         documentFileManagementPutDocumentFileParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentFileManagementPutDocumentFileParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentFileManagementPutDocumentFileParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentFileManagementPutDocumentFileParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentFileManagementPutDocumentFileParameters.Add("DocType", new ElredorTextAttribute(docType));
         documentFileManagementPutDocumentFileParameters.Add("FileName", new ElredorTextAttribute(fileName));
         documentFileManagementPutDocumentFile.ExecuteNonQuery(documentFileManagementPutDocumentFileParameters);
         // The outputs are read in the same order as they were added, though each lookup is by
         // key. Every entry must be an ElredorAlphaAttribute for its read to succeed.
         docClass = (documentFileManagementPutDocumentFileParameters["DocClass"] as ElredorAlphaAttribute).GetValue();
         docNo = (documentFileManagementPutDocumentFileParameters["DocNo"] as ElredorAlphaAttribute).GetValue();
         docSheet = (documentFileManagementPutDocumentFileParameters["DocSheet"] as ElredorAlphaAttribute).GetValue();
         docRev = (documentFileManagementPutDocumentFileParameters["DocRev"] as ElredorAlphaAttribute).GetValue();
         docType = (documentFileManagementPutDocumentFileParameters["DocType"] as ElredorAlphaAttribute).GetValue();
         fileName = (documentFileManagementPutDocumentFileParameters["FileName"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Adds the document key, DocType, FileName and TransferTicket as text, then executes.
      /// Nothing is read back.
      /// </summary>
      void IDocumentFileManagement.PutFile(string docClass, string docNo, string docSheet, string docRev, string docType, string fileName, string transferTicket)
      {
         ElredorDataRow documentFileManagementPutFileParameters =
            new ElredorDataRow("DOCUMENTFILEMANAGEMENT_PUTFILE_PARAMETERS");
         documentFileManagementPutFileParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentFileManagementPutFileParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentFileManagementPutFileParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentFileManagementPutFileParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentFileManagementPutFileParameters.Add("DocType", new ElredorTextAttribute(docType));
         documentFileManagementPutFileParameters.Add("FileName", new ElredorTextAttribute(fileName));
         documentFileManagementPutFileParameters.Add("TransferTicket", new ElredorTextAttribute(transferTicket));
         documentFileManagementPutFile.ExecuteNonQuery(documentFileManagementPutFileParameters);
      }

      /// <summary>
      /// Returns a newly created table filled through the overload that takes a destination.
      /// </summary>
      DocumentFileTable IDocumentFileManagement.QueryDocumentFileReference(DocumentFile condition, ElredorQueryOptions options)
      {
         DocumentFileTable destination = new DocumentFileTable();
         ((IDocumentFileManagement)this).QueryDocumentFileReference(condition, options, destination);
         return destination;
      }

      /// <summary>
      /// Executes the query reader with the condition, options and the caller's destination packed
      /// into one ElredorActivityQueryRow.
      /// </summary>
      void IDocumentFileManagement.QueryDocumentFileReference(DocumentFile condition, ElredorQueryOptions options, DocumentFileTable destination)
      {
         documentFileManagementQueryDocumentFileReference.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Passes the DocumentFile straight to the save command; the ref variable is left unchanged.
      /// </summary>
      void IDocumentFileManagement.SaveDocumentFileReference(ref DocumentFile documentFile)
      {
         documentFileManagementSaveDocumentFileReference.ExecuteNonQuery(documentFile);
      }

      /// <summary>
      /// Adds the four-part document key and UserId, then executes. The method returns nothing.
      /// </summary>
      void IDocumentIssueManagement.CopyAccess(string docClass, string docNo, string docSheet, string docRev, string userId)
      {
         ElredorDataRow documentIssueManagementCopyAccessParameters =
            new ElredorDataRow("DOCUMENTISSUEMANAGEMENT_COPYACCESS_PARAMETERS");
         documentIssueManagementCopyAccessParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentIssueManagementCopyAccessParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentIssueManagementCopyAccessParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentIssueManagementCopyAccessParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentIssueManagementCopyAccessParameters.Add("UserId", new ElredorTextAttribute(userId));
         documentIssueManagementCopyAccess.ExecuteNonQuery(documentIssueManagementCopyAccessParameters);
      }

      /// <summary>
      /// Sends the given DocumentIssue and a new one to the command, and returns the new one.
      /// </summary>
      DocumentIssue IDocumentIssueManagement.GetDocumentRevision(DocumentIssue documentIssue)
      {
         DocumentIssue documentIssueLocal = new DocumentIssue();
         documentIssueManagementGetDocumentRevision.ExecuteNonQuery(documentIssue, documentIssueLocal);
         return documentIssueLocal;
      }

      /// <summary>
      /// Keys on class, number and sheet only, with no DocRev. The string result comes from
      /// "__RESULT".
      /// </summary>
      string IDocumentIssueManagement.GetLatestDocRev(string docClass, string docNo, string docSheet)
      {
         ElredorDataRow documentIssueManagementGetLatestDocRevParameters =
            new ElredorDataRow("DOCUMENTISSUEMANAGEMENT_GETLATESTDOCREV_PARAMETERS");
         documentIssueManagementGetLatestDocRevParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentIssueManagementGetLatestDocRevParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentIssueManagementGetLatestDocRevParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentIssueManagementGetLatestDocRev.ExecuteNonQuery(documentIssueManagementGetLatestDocRevParameters);
         return (documentIssueManagementGetLatestDocRevParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Takes the same inputs as GetLatestDocRev but runs a separate command,
      /// "DocumentIssueManagement.GetLatestRevision". The two can return different values.
      /// </summary>
      string IDocumentIssueManagement.GetLatestRevision(string docClass, string docNo, string docSheet)
      {
         ElredorDataRow documentIssueManagementGetLatestRevisionParameters =
            new ElredorDataRow("DOCUMENTISSUEMANAGEMENT_GETLATESTREVISION_PARAMETERS");
         documentIssueManagementGetLatestRevisionParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentIssueManagementGetLatestRevisionParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentIssueManagementGetLatestRevisionParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentIssueManagementGetLatestRevision.ExecuteNonQuery(documentIssueManagementGetLatestRevisionParameters);
         return (documentIssueManagementGetLatestRevisionParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// The row holds only OldDocSheet, and the new sheet string comes back in "__RESULT".
      /// </summary>
      string IDocumentIssueManagement.CalcNewDocSheet(string oldDocSheet)
      {
         ElredorDataRow documentIssueManagementCalcNewDocSheetParameters =
            new ElredorDataRow("DOCUMENTISSUEMANAGEMENT_CALCNEWDOCSHEET_PARAMETERS");
         documentIssueManagementCalcNewDocSheetParameters.Add("OldDocSheet", new ElredorTextAttribute(oldDocSheet));
         documentIssueManagementCalcNewDocSheet.ExecuteNonQuery(documentIssueManagementCalcNewDocSheetParameters);
         return (documentIssueManagementCalcNewDocSheetParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Sends the given DocumentIssue and a fresh one to the populate command, and returns the
      /// fresh one.
      /// </summary>
      DocumentIssue IDocumentIssueManagement.PopulateDocumentRevision(DocumentIssue documentIssue)
      {
         DocumentIssue documentIssueLocal = new DocumentIssue();
         documentIssueManagementPopulateDocumentRevision.ExecuteNonQuery(documentIssue, documentIssueLocal);
         return documentIssueLocal;
      }

      /// <summary>
      /// Hands the caller's DocumentIssue to the prepare command. The ref variable is never
      /// reassigned.
      /// </summary>
      void IDocumentIssueManagement.PrepareDocumentRevision(ref DocumentIssue documentIssue)
      {
         documentIssueManagementPrepareDocumentRevision.ExecuteNonQuery(documentIssue);
      }

      /// <summary>
      /// Creates an empty DocumentIssueTable, fills it through the overload that takes a
      /// destination, and returns it.
      /// </summary>
      DocumentIssueTable IDocumentIssueManagement.QueryDocumentRevision(DocumentIssue condition, ElredorQueryOptions options)
      {
         DocumentIssueTable destination = new DocumentIssueTable();
         ((IDocumentIssueManagement)this).QueryDocumentRevision(condition, options, destination);
         return destination;
      }

      /// <summary>
      /// Runs the query reader into the caller's destination table, passing the condition and
      /// options with it in one ElredorActivityQueryRow.
      /// </summary>
      void IDocumentIssueManagement.QueryDocumentRevision(DocumentIssue condition, ElredorQueryOptions options, DocumentIssueTable destination)
      {
         documentIssueManagementQueryDocumentRevision.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Passes the DocumentIssue to the save command. The ref variable is never reassigned.
      /// </summary>
      void IDocumentIssueManagement.SaveDocumentRevision(ref DocumentIssue documentIssue)
      {
         documentIssueManagementSaveDocumentRevision.ExecuteNonQuery(documentIssue);
      }

      /// <summary>
      /// Sends thirteen values, but only docRev is ref and read back. It is sent in as "DocRev" and
      /// replaced from the same key afterwards. All other arguments are input only.
      /// </summary>
      void IDocumentIssueManagement.CreateNewSheet(string docClass, string docNo, string docSheet, ref string docRev, string preDocSheet, string nextDocSheet, string revNote, double sheetOrder, double copyMeth, double setRev, double copyRec, string formatSize, string newDocRev)
      {
         ElredorDataRow documentIssueManagementCreateNewSheetParameters =
            new ElredorDataRow("DOCUMENTISSUEMANAGEMENT_CREATENEWSHEET_PARAMETERS");
         documentIssueManagementCreateNewSheetParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentIssueManagementCreateNewSheetParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentIssueManagementCreateNewSheetParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         // NewDocRev is added separately below, so the row carries two revision values: the
         // caller's docRev and the newDocRev argument.
         documentIssueManagementCreateNewSheetParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentIssueManagementCreateNewSheetParameters.Add("PreDocSheet", new ElredorTextAttribute(preDocSheet));
         documentIssueManagementCreateNewSheetParameters.Add("NextDocSheet", new ElredorTextAttribute(nextDocSheet));
         documentIssueManagementCreateNewSheetParameters.Add("RevNote", new ElredorTextAttribute(revNote));
         // SheetOrder, CopyMeth, SetRev and CopyRec are numbers, while FormatSize and NewDocRev,
         // which follow, are text.
         documentIssueManagementCreateNewSheetParameters.Add("SheetOrder", new ElredorNumberAttribute(sheetOrder));
         documentIssueManagementCreateNewSheetParameters.Add("CopyMeth", new ElredorNumberAttribute(copyMeth));
         documentIssueManagementCreateNewSheetParameters.Add("SetRev", new ElredorNumberAttribute(setRev));
         documentIssueManagementCreateNewSheetParameters.Add("CopyRec", new ElredorNumberAttribute(copyRec));
         documentIssueManagementCreateNewSheetParameters.Add("FormatSize", new ElredorTextAttribute(formatSize));
         documentIssueManagementCreateNewSheetParameters.Add("NewDocRev", new ElredorTextAttribute(newDocRev));
         documentIssueManagementCreateNewSheet.ExecuteNonQuery(documentIssueManagementCreateNewSheetParameters);
         // The output is read from "DocRev", not from "__RESULT". This method has no return value.
         docRev = (documentIssueManagementCreateNewSheetParameters["DocRev"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Adds seven text values, including both the new and the old owner, then executes. Nothing
      /// is read back.
      /// </summary>
      void IDocumentIssueManagement.UpdateRespPerson(string docClass, string docNo, string docSheet, string docRev, string newOwner, string oldOwner, string delAccLine)
      {
         ElredorDataRow documentIssueManagementUpdateRespPersonParameters =
            new ElredorDataRow("DOCUMENTISSUEMANAGEMENT_UPDATERESPPERSON_PARAMETERS");
         documentIssueManagementUpdateRespPersonParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentIssueManagementUpdateRespPersonParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentIssueManagementUpdateRespPersonParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentIssueManagementUpdateRespPersonParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentIssueManagementUpdateRespPersonParameters.Add("NewOwner", new ElredorTextAttribute(newOwner));
         documentIssueManagementUpdateRespPersonParameters.Add("OldOwner", new ElredorTextAttribute(oldOwner));
         // DelAccLine is passed as text like the other arguments.
         documentIssueManagementUpdateRespPersonParameters.Add("DelAccLine", new ElredorTextAttribute(delAccLine));
         documentIssueManagementUpdateRespPerson.ExecuteNonQuery(documentIssueManagementUpdateRespPersonParameters);
      }

      /// <summary>
      /// Sends the given connection record and a fresh one to the command, and returns the fresh
      /// one.
      /// </summary>
      DocumentObjectConnection IDocumentObjectConnectionManagement.GetDocumentObjectConnection(DocumentObjectConnection documentObjectConnection)
      {
         DocumentObjectConnection documentObjectConnectionLocal = new DocumentObjectConnection();
         documentObjectConnectionManagementGetDocumentObjectConnection.ExecuteNonQuery(documentObjectConnection, documentObjectConnectionLocal);
         return documentObjectConnectionLocal;
      }

      /// <summary>
      /// Combines the ref table handling of ImportDocClasses with plain inputs. docReferences and
      /// logs are set up and read back by the null-or-wrap rule. docRefKeyValues, standard, plant
      /// and luName go in only.
      /// </summary>
      void IDocumentObjectConnectionManagement.ImportDocsReferences(ref DocumentObjectConnectionTable docReferences, DocReferenceKeyValuesTable docRefKeyValues, double standard, double plant, string luName, ref DocLogTable logs)
      {
         ElredorDataRow documentObjectConnectionManagementImportDocsReferencesParameters =
            new ElredorDataRow("DOCUMENTOBJECTCONNECTIONMANAGEMENT_IMPORTDOCSREFERENCES_PARAMETERS");
         if (docReferences == null)
         {
            // A null docReferences becomes an empty Array column described by
            // DocumentObjectConnection.Schema, so the command has a typed "DocReferences" slot to
            // fill.
            documentObjectConnectionManagementImportDocsReferencesParameters.Columns.Add("DocReferences", ElredorAttributeType.Array).ContainedRecordMeta = DocumentObjectConnection.Schema;
         }
         else
         {
            documentObjectConnectionManagementImportDocsReferencesParameters.Add("DocReferences", new ElredorArrayAttribute(docReferences));
         }
         // docRefKeyValues is always wrapped, with no null branch and no schema column. It is
         // never read back, so changes the command makes to it do not reach the caller.
         documentObjectConnectionManagementImportDocsReferencesParameters.Add("DocRefKeyValues", new ElredorArrayAttribute(docRefKeyValues));
         // Standard and Plant are doubles sent as number attributes. LuName is sent as text.
         documentObjectConnectionManagementImportDocsReferencesParameters.Add("Standard", new ElredorNumberAttribute(standard));
         documentObjectConnectionManagementImportDocsReferencesParameters.Add("Plant", new ElredorNumberAttribute(plant));
         documentObjectConnectionManagementImportDocsReferencesParameters.Add("LuName", new ElredorTextAttribute(luName));
         // Logs follow the same null-or-wrap rule, using DocLog.Schema when no table is supplied.
         if (logs == null)
         {
            documentObjectConnectionManagementImportDocsReferencesParameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = DocLog.Schema;
         }
         else
         {
            documentObjectConnectionManagementImportDocsReferencesParameters.Add("Logs", new ElredorArrayAttribute(logs));
         }
         // All inputs and every array slot must be in the row before this call. The ref tables are
         // read back from the same row afterwards.
         documentObjectConnectionManagementImportDocsReferences.ExecuteNonQuery(documentObjectConnectionManagementImportDocsReferencesParameters);
         // Checks the original ref value again, so the read-back branch matches the setup branch:
         // a new table is assigned when the caller passed null, and the caller's table is refilled
         // otherwise.
         if (docReferences == null)
         {
            docReferences = (DocumentObjectConnectionTable)(documentObjectConnectionManagementImportDocsReferencesParameters["DocReferences"] as ElredorArrayAttribute).GetValue();
         }
         else
         {
            docReferences.LoadDataTable((documentObjectConnectionManagementImportDocsReferencesParameters["DocReferences"] as ElredorArrayAttribute).GetValue());
         }
         // Logs are read back the same way, either assigned as a new DocLogTable or loaded into
         // the caller's table.
         if (logs == null)
         {
            logs = (DocLogTable)(documentObjectConnectionManagementImportDocsReferencesParameters["Logs"] as ElredorArrayAttribute).GetValue();
         }
         else
         {
            logs.LoadDataTable((documentObjectConnectionManagementImportDocsReferencesParameters["Logs"] as ElredorArrayAttribute).GetValue());
         }
      }

      /// <summary>
      /// Sends the given connection record and a fresh one to the populate command, and returns the
      /// fresh one.
      /// </summary>
      DocumentObjectConnection IDocumentObjectConnectionManagement.PopulateDocumentObjectConnection(DocumentObjectConnection documentObjectConnection)
      {
         DocumentObjectConnection documentObjectConnectionLocal = new DocumentObjectConnection();
         documentObjectConnectionManagementPopulateDocumentObjectConnection.ExecuteNonQuery(documentObjectConnection, documentObjectConnectionLocal);
         return documentObjectConnectionLocal;
      }

      /// <summary>
      /// Hands the caller's connection record to the prepare command. The ref variable is never
      /// reassigned.
      /// </summary>
      void IDocumentObjectConnectionManagement.PrepareDocumentObjectConnection(ref DocumentObjectConnection documentObjectConnection)
      {
         documentObjectConnectionManagementPrepareDocumentObjectConnection.ExecuteNonQuery(documentObjectConnection);
      }

      /// <summary>
      /// Creates an empty table, fills it through the overload that takes a destination, and
      /// returns it.
      /// </summary>
      DocumentObjectConnectionTable IDocumentObjectConnectionManagement.QueryDocumentObjectConnection(DocumentObjectConnection condition, ElredorQueryOptions options)
      {
         DocumentObjectConnectionTable destination = new DocumentObjectConnectionTable();
         ((IDocumentObjectConnectionManagement)this).QueryDocumentObjectConnection(condition, options, destination);
         return destination;
      }

      /// <summary>
      /// Runs the query reader into the caller's destination, with the condition and options in one
      /// ElredorActivityQueryRow.
      /// </summary>
      void IDocumentObjectConnectionManagement.QueryDocumentObjectConnection(DocumentObjectConnection condition, ElredorQueryOptions options, DocumentObjectConnectionTable destination)
      {
         documentObjectConnectionManagementQueryDocumentObjectConnection.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Passes the record to the save command. The ref variable is never reassigned.
      /// </summary>
      void IDocumentObjectConnectionManagement.SaveDocumentObjectConnection(ref DocumentObjectConnection documentObjectConnection)
      {
         documentObjectConnectionManagementSaveDocumentObjectConnection.ExecuteNonQuery(documentObjectConnection);
      }

      /// <summary>
      /// Sends the four-part key, Title, LuNameObject, Info, a numeric Structure, FormatSize and
      /// DocAttr, then executes. The method returns nothing, so any generated values are not passed
      /// back here.
      /// </summary>
      void IDocumentOperationsManagement.CreateNewDocument(string docClass, string docNo, string docSheet, string docRev, string title, string luNameObject, string info, double structure, string formatSize, string docAttr)
      {
         ElredorDataRow documentOperationsManagementCreateNewDocumentParameters =
            new ElredorDataRow("DOCUMENTOPERATIONSMANAGEMENT_CREATENEWDOCUMENT_PARAMETERS");
         documentOperationsManagementCreateNewDocumentParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentOperationsManagementCreateNewDocumentParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentOperationsManagementCreateNewDocumentParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentOperationsManagementCreateNewDocumentParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentOperationsManagementCreateNewDocumentParameters.Add("Title", new ElredorTextAttribute(title));
         documentOperationsManagementCreateNewDocumentParameters.Add("LuNameObject", new ElredorTextAttribute(luNameObject));
         documentOperationsManagementCreateNewDocumentParameters.Add("Info", new ElredorTextAttribute(info));
         // Structure is the only number among these inputs and is sent as the caller's double
         // unchanged.
         documentOperationsManagementCreateNewDocumentParameters.Add("Structure", new ElredorNumberAttribute(structure));
         documentOperationsManagementCreateNewDocumentParameters.Add("FormatSize", new ElredorTextAttribute(formatSize));
         documentOperationsManagementCreateNewDocumentParameters.Add("DocAttr", new ElredorTextAttribute(docAttr));
         documentOperationsManagementCreateNewDocument.ExecuteNonQuery(documentOperationsManagementCreateNewDocumentParameters);
      }

      /// <summary>
      /// Sends DocClass, BookingList, Id1, Id2 and Attr as text and returns "__RESULT" as a string.
      /// None of the inputs is read back.
      /// </summary>
      string IDocumentOperationsManagement.GenerateDocNumber(string docClass, string bookingList, string id1, string id2, string attr)
      {
         ElredorDataRow documentOperationsManagementGenerateDocNumberParameters =
            new ElredorDataRow("DOCUMENTOPERATIONSMANAGEMENT_GENERATEDOCNUMBER_PARAMETERS");
         documentOperationsManagementGenerateDocNumberParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentOperationsManagementGenerateDocNumberParameters.Add("BookingList", new ElredorTextAttribute(bookingList));
         documentOperationsManagementGenerateDocNumberParameters.Add("Id1", new ElredorTextAttribute(id1));
         documentOperationsManagementGenerateDocNumberParameters.Add("Id2", new ElredorTextAttribute(id2));
         documentOperationsManagementGenerateDocNumberParameters.Add("Attr", new ElredorTextAttribute(attr));
         documentOperationsManagementGenerateDocNumber.ExecuteNonQuery(documentOperationsManagementGenerateDocNumberParameters);
         return (documentOperationsManagementGenerateDocNumberParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Takes DocClass, LuName and EntryCode and returns the "__RESULT" string from the row.
      /// </summary>
      string IDocumentOperationsManagement.GetDocClassDefault(string docClass, string luName, string entryCode)
      {
         ElredorDataRow documentOperationsManagementGetDocClassDefaultParameters =
            new ElredorDataRow("DOCUMENTOPERATIONSMANAGEMENT_GETDOCCLASSDEFAULT_PARAMETERS");
         documentOperationsManagementGetDocClassDefaultParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentOperationsManagementGetDocClassDefaultParameters.Add("LuName", new ElredorTextAttribute(luName));
         documentOperationsManagementGetDocClassDefaultParameters.Add("EntryCode", new ElredorTextAttribute(entryCode));
         documentOperationsManagementGetDocClassDefault.ExecuteNonQuery(documentOperationsManagementGetDocClassDefaultParameters);
         return (documentOperationsManagementGetDocClassDefaultParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Has the same shape as GetDocClassDefault without DocClass. The row holds LuName and
      /// EntryCode.
      /// </summary>
      string IDocumentOperationsManagement.GetDocmanDefault(string luName, string entryCode)
      {
         ElredorDataRow documentOperationsManagementGetDocmanDefaultParameters =
            new ElredorDataRow("DOCUMENTOPERATIONSMANAGEMENT_GETDOCMANDEFAULT_PARAMETERS");
         documentOperationsManagementGetDocmanDefaultParameters.Add("LuName", new ElredorTextAttribute(luName));
         documentOperationsManagementGetDocmanDefaultParameters.Add("EntryCode", new ElredorTextAttribute(entryCode));
         documentOperationsManagementGetDocmanDefault.ExecuteNonQuery(documentOperationsManagementGetDocmanDefaultParameters);
         return (documentOperationsManagementGetDocmanDefaultParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Takes DocClass and Process and returns the "__RESULT" string.
      /// </summary>
      string IDocumentOperationsManagement.GetExtendedFileTypes(string docClass, string process)
      {
         ElredorDataRow documentOperationsManagementGetExtendedFileTypesParameters =
            new ElredorDataRow("DOCUMENTOPERATIONSMANAGEMENT_GETEXTENDEDFILETYPES_PARAMETERS");
         documentOperationsManagementGetExtendedFileTypesParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentOperationsManagementGetExtendedFileTypesParameters.Add("Process", new ElredorTextAttribute(process));
         documentOperationsManagementGetExtendedFileTypes.ExecuteNonQuery(documentOperationsManagementGetExtendedFileTypesParameters);
         return (documentOperationsManagementGetExtendedFileTypesParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Returns the "__RESULT" string as is, not a bool, so callers must read the text value
      /// themselves.
      /// </summary>
      string IDocumentOperationsManagement.IsUserAccessOwner(string docClass, string docNo, string docSheet, string docRev, string userId)
      {
         ElredorDataRow documentOperationsManagementIsUserAccessOwnerParameters =
            new ElredorDataRow("DOCUMENTOPERATIONSMANAGEMENT_ISUSERACCESSOWNER_PARAMETERS");
         documentOperationsManagementIsUserAccessOwnerParameters.Add("DocClass", new ElredorTextAttribute(docClass));
         documentOperationsManagementIsUserAccessOwnerParameters.Add("DocNo", new ElredorTextAttribute(docNo));
         documentOperationsManagementIsUserAccessOwnerParameters.Add("DocSheet", new ElredorTextAttribute(docSheet));
         documentOperationsManagementIsUserAccessOwnerParameters.Add("DocRev", new ElredorTextAttribute(docRev));
         documentOperationsManagementIsUserAccessOwnerParameters.Add("UserId", new ElredorTextAttribute(userId));
         documentOperationsManagementIsUserAccessOwner.ExecuteNonQuery(documentOperationsManagementIsUserAccessOwnerParameters);
         return (documentOperationsManagementIsUserAccessOwnerParameters["__RESULT"] as ElredorAlphaAttribute).GetValue();
      }

      /// <summary>
      /// Sends the given structure record and a fresh one to the command, and returns the fresh
      /// one.
      /// </summary>
      DocumentStructure IDocumentStructureManagement.GetDocStructure(DocumentStructure documentStructure)
      {
         DocumentStructure documentStructureLocal = new DocumentStructure();
         documentStructureManagementGetDocStructure.ExecuteNonQuery(documentStructure, documentStructureLocal);
         return documentStructureLocal;
      }

      /// <summary>
      /// Applies the null-or-wrap rule to four ref tables, one after another. Each gets a
      /// schema-typed empty column when null, or its table wrapped when supplied, and each is read
      /// back by the same branch after the single execution.
      /// </summary>
      void IDocumentStructureManagement.ImportDocStructures(ref DocumentStructureTable docStructures, ref DocumentIssueTable subDocIssues, ref DocumentIssueTable superDocIssues, ref DocLogTable logs)
      {
         ElredorDataRow documentStructureManagementImportDocStructuresParameters =
            new ElredorDataRow("DOCUMENTSTRUCTUREMANAGEMENT_IMPORTDOCSTRUCTURES_PARAMETERS");
         // DocStructures uses DocumentStructure.Schema when no table is given.
         if (docStructures == null)
         {
            documentStructureManagementImportDocStructuresParameters.Columns.Add("DocStructures", ElredorAttributeType.Array).ContainedRecordMeta = DocumentStructure.Schema;
         }
         else
         {
            documentStructureManagementImportDocStructuresParameters.Add("DocStructures", new ElredorArrayAttribute(docStructures));
         }
         // SubDocIssues and SuperDocIssues share the DocumentIssue.Schema element type but stay
         // under separate keys, so their contents do not mix.
         if (subDocIssues == null)
         {
            documentStructureManagementImportDocStructuresParameters.Columns.Add("SubDocIssues", ElredorAttributeType.Array).ContainedRecordMeta = DocumentIssue.Schema;
         }
         else
         {
            documentStructureManagementImportDocStructuresParameters.Add("SubDocIssues", new ElredorArrayAttribute(subDocIssues));
         }
         if (superDocIssues == null)
         {
            documentStructureManagementImportDocStructuresParameters.Columns.Add("SuperDocIssues", ElredorAttributeType.Array).ContainedRecordMeta = DocumentIssue.Schema;
         }
         else
         {
            documentStructureManagementImportDocStructuresParameters.Add("SuperDocIssues", new ElredorArrayAttribute(superDocIssues));
         }
         // Logs are set up last, with DocLog.Schema for the empty case.
         if (logs == null)
         {
            documentStructureManagementImportDocStructuresParameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = DocLog.Schema;
         }
         else
         {
            documentStructureManagementImportDocStructuresParameters.Add("Logs", new ElredorArrayAttribute(logs));
         }
         // A single execution serves all four tables. Every read that follows takes its data from
         // this row.
         documentStructureManagementImportDocStructures.ExecuteNonQuery(documentStructureManagementImportDocStructuresParameters);
         // Each of the four read-backs repeats the null test on the original ref value. A table
         // the caller passed in is refilled through LoadDataTable instead of being replaced.
         if (docStructures == null)
         {
            docStructures = (DocumentStructureTable)(documentStructureManagementImportDocStructuresParameters["DocStructures"] as ElredorArrayAttribute).GetValue();
         }
         else
         {
            docStructures.LoadDataTable((documentStructureManagementImportDocStructuresParameters["DocStructures"] as ElredorArrayAttribute).GetValue());
         }
         // SubDocIssues is read back the same way, cast to DocumentIssueTable when the caller
         // passed null.
         if (subDocIssues == null)
         {
            subDocIssues = (DocumentIssueTable)(documentStructureManagementImportDocStructuresParameters["SubDocIssues"] as ElredorArrayAttribute).GetValue();
         }
         else
         {
            subDocIssues.LoadDataTable((documentStructureManagementImportDocStructuresParameters["SubDocIssues"] as ElredorArrayAttribute).GetValue());
         }
         // SuperDocIssues follows the same rule under its own key.
         if (superDocIssues == null)
         {
            superDocIssues = (DocumentIssueTable)(documentStructureManagementImportDocStructuresParameters["SuperDocIssues"] as ElredorArrayAttribute).GetValue();
         }
         else
         {
            superDocIssues.LoadDataTable((documentStructureManagementImportDocStructuresParameters["SuperDocIssues"] as ElredorArrayAttribute).GetValue());
         }
         // Logs are read back the same way as in the other import methods.
         if (logs == null)
         {
            logs = (DocLogTable)(documentStructureManagementImportDocStructuresParameters["Logs"] as ElredorArrayAttribute).GetValue();
         }
         else
         {
            logs.LoadDataTable((documentStructureManagementImportDocStructuresParameters["Logs"] as ElredorArrayAttribute).GetValue());
         }
      }

      /// <summary>
      /// Sends the given structure and a fresh one to the populate command, and returns the fresh
      /// one.
      /// </summary>
      DocumentStructure IDocumentStructureManagement.PopulateDocStructure(DocumentStructure documentStructure)
      {
         DocumentStructure documentStructureLocal = new DocumentStructure();
         documentStructureManagementPopulateDocStructure.ExecuteNonQuery(documentStructure, documentStructureLocal);
         return documentStructureLocal;
      }

      /// <summary>
      /// Hands the caller's DocumentStructure to the prepare command. The ref variable is never
      /// reassigned.
      /// </summary>
      void IDocumentStructureManagement.PrepareDocStructure(ref DocumentStructure documentStructure)
      {
         documentStructureManagementPrepareDocStructure.ExecuteNonQuery(documentStructure);
      }

      /// <summary>
      /// Creates an empty DocumentStructureTable, fills it through the overload that takes a
      /// destination, and returns it.
      /// </summary>
      DocumentStructureTable IDocumentStructureManagement.QueryDocStructure(DocumentStructure condition, ElredorQueryOptions options)
      {
         DocumentStructureTable destination = new DocumentStructureTable();
         ((IDocumentStructureManagement)this).QueryDocStructure(condition, options, destination);
         return destination;
      }

      /// <summary>
      /// Runs the query reader into the caller's destination, with the condition and options in one
      /// ElredorActivityQueryRow.
      /// </summary>
      void IDocumentStructureManagement.QueryDocStructure(DocumentStructure condition, ElredorQueryOptions options, DocumentStructureTable destination)
      {
         documentStructureManagementQueryDocStructure.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Passes the DocumentStructure to the save command. The ref variable is never reassigned.
      /// </summary>
      void IDocumentStructureManagement.SaveDocStructure(ref DocumentStructure documentStructure)
      {
         documentStructureManagementSaveDocStructure.ExecuteNonQuery(documentStructure);
      }

      /// <summary>
      /// Sends the given DocumentTitle and a fresh one to the command, and returns the fresh one.
      /// </summary>
      DocumentTitle IDocumentTitleManagement.GetDocumentTitle(DocumentTitle documentTitle)
      {
         DocumentTitle documentTitleLocal = new DocumentTitle();
         documentTitleManagementGetDocumentTitle.ExecuteNonQuery(documentTitle, documentTitleLocal);
         return documentTitleLocal;
      }

      /// <summary>
      /// Has the same shape as GetDocumentTitle but runs the populate command.
      /// </summary>
      DocumentTitle IDocumentTitleManagement.PopulateDocumentTitle(DocumentTitle documentTitle)
      {
         DocumentTitle documentTitleLocal = new DocumentTitle();
         documentTitleManagementPopulateDocumentTitle.ExecuteNonQuery(documentTitle, documentTitleLocal);
         return documentTitleLocal;
      }

      /// <summary>
      /// Hands the caller's DocumentTitle to the prepare command. The ref variable is never
      /// reassigned.
      /// </summary>
      void IDocumentTitleManagement.PrepareDocumentTitle(ref DocumentTitle documentTitle)
      {
         documentTitleManagementPrepareDocumentTitle.ExecuteNonQuery(documentTitle);
      }

      /// <summary>
      /// Creates an empty DocumentTitleTable, fills it through the overload that takes a
      /// destination, and returns it.
      /// </summary>
      DocumentTitleTable IDocumentTitleManagement.QueryDocumentTitle(DocumentTitle condition, ElredorQueryOptions options)
      {
         DocumentTitleTable destination = new DocumentTitleTable();
         ((IDocumentTitleManagement)this).QueryDocumentTitle(condition, options, destination);
         return destination;
      }

      /// <summary>
      /// Runs the query reader into the caller's destination, with the condition and options in one
      /// ElredorActivityQueryRow.
      /// </summary>
      void IDocumentTitleManagement.QueryDocumentTitle(DocumentTitle condition, ElredorQueryOptions options, DocumentTitleTable destination)
      {
         documentTitleManagementQueryDocumentTitle.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Passes the DocumentTitle to the save command. The ref variable is never reassigned.
      /// </summary>
      void IDocumentTitleManagement.SaveDocumentTitle(ref DocumentTitle documentTitle)
      {
         documentTitleManagementSaveDocumentTitle.ExecuteNonQuery(documentTitle);
      }
   }
}
