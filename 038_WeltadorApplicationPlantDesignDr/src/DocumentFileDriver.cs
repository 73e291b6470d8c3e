using System;
using System.Collections.Specialized;
using System.IO;
using Weltador.Application.DocumentManagement;
using Weltador.Application.Docman.FileManagement;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.CommonControls.Log;

namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	/// The files of a document issue (revision). Export writes each file into the job's export folder
	/// (subfolder "files") and gives a DocumentFile instance (FileNumber, Name, Path) per file; import
	/// sends the files named by those instances back to the issue. Files travel through the document
	/// file-transfer server of the document class's location, with a ticket from the server (027).
	/// </summary>
	public class DocumentFileDriver : DriverBase
	{
		private const string FILES_FOLDER = "files";

		private ServerInterface serverInterface;
		private IDocumentFileManagement documentFileManagement;
		private StringCollection documentFileNames = new StringCollection();

		internal DocumentFileDriver(ElredorConnection Connection)
			: base(Connection)
		{
			serverInterface = new ServerInterface(ActivityContext);
			documentFileManagement = serverInterface.DocumentFileManagement;
		}

		/// <summary>
		/// Names of the files written by this export, so that two files of the same name get
		/// different names in the files folder.
		/// </summary>
		internal StringCollection DocumentFileNames
		{
			get { return documentFileNames; }
		}

		/// <summary>
		/// Reads the file references of the issue, fetches each file and returns the DocumentFile instances.
		/// </summary>
		internal BusinessObjectInstanceCollection Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager, DocumentIssue docIssue)
		{
			JobDriver jobDriver = (JobDriver)serializer.JobDriver;
			AIBusinessObject fileSchema = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.DocumentFile];
			BusinessObjectInstanceCollection files = new BusinessObjectInstanceCollection();

			string folder = jobDriver.GetValidFilePath(FilePath.ExportPath) + "\\" + jobDriver.DefaultJob + "\\" + FILES_FOLDER;
			DocumentFileTable references = QueryFiles(docIssue.DocClass.GetValue(), docIssue.DocNo.GetValue(), docIssue.DocSheet.GetValue(), docIssue.DocRev.GetValue(), ExportedDocType(jobDriver));
			foreach (DocumentFile reference in references.Rows)
			{
				serializer.OnCheckingAbort();
				string fileName = UniqueFileName(reference.FileName.GetValue());
				try
				{
					if (!Directory.Exists(folder))
					{
						Directory.CreateDirectory(folder);
					}
					FileTransfer transfer = new FileTransfer(documentFileManagement.GetCurrentLocation(reference.DocClass.GetValue()));
					transfer.DownloadFile(reference.FileName.GetValue(), folder + "\\" + fileName, documentFileManagement.GetFileTransferTicket());
				}
				catch (Exception exp)
				{
					LogManager.Instance().LogError(LogFlow.Instance, LogType.Instance, Translator.LoadString("TEXT_ERROR_BO_EXPORT_GEN", Translator.LoadString("AIBOType.DocumentFile"), reference.FileName.GetValue()), exp.InnerException != null ? exp.InnerException.Message : exp.Message);
					continue;
				}
				documentFileNames.Add(fileName);

				BusinessObjectInstance instance = new BusinessObjectInstance(fileSchema);
				instance.Tag = reference;
				instance.Properties["FileNumber"].Value = reference.FileNo.GetValue(0).ToString();
				instance.Properties["Name"].Value = fileName;
				instance.Properties["Path"].Value = FILES_FOLDER;
				files.Add(instance);
			}
			return files;
		}

		/// <summary>
		/// Sends the files of an imported issue instance to revision docRev of that issue; given newRevisionFrom, the
		/// server's latest revision (a Preliminary issue under "Create new revision and check in file(s)"), to a new
		/// revision made first from that one, as the Import tab's Document issue page says.
		/// </summary>
		internal void Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager, BusinessObjectInstance instance, string docRev, string newRevisionFrom)
		{
			JobDriver jobDriver = (JobDriver)serializer.JobDriver;
			BusinessObjectInstanceCollection files = instance.Properties["Files"].Value as BusinessObjectInstanceCollection;
			if (files == null)
				return;

			string docClass = instance.Properties["Class"].ToString();
			string docNo = instance.Properties["Number"].ToString().ToUpper();
			string docSheet = instance.Properties["Sheet"].ToString();
			string root = jobDriver.GetValidFilePath(FilePath.ExportPath) + "\\" + jobDriver.DefaultJob;
			if (newRevisionFrom != null)
			{
				docRev = CreateNewRevision(jobDriver, instance, docRev, newRevisionFrom);
				if (docRev == null)
					return;
			}

			foreach (BusinessObjectInstance file in files)
			{
				serializer.OnCheckingAbort();
				string fileName = file.Properties["Name"].ToString();
				try
				{
					string localFile = GetFilePath(file.Properties["Path"].ToString(), root) + "\\" + fileName;
					string fileExt = System.IO.Path.GetExtension(fileName).TrimStart('.').ToUpper();
					string docType = documentFileManagement.GetDocumentType(ref fileExt);
					string ticket = documentFileManagement.GetFileTransferTicket();
					FileTransfer transfer = new FileTransfer(documentFileManagement.GetCurrentLocation(docClass));
					transfer.UploadFile(localFile, ticket);
					documentFileManagement.PutFile(docClass, docNo, docSheet, docRev, docType, fileName, ticket);
					file.ImportState = AIBusinessObjectImportState.Update;
				}
				catch (Exception exp)
				{
					file.ImportState = AIBusinessObjectImportState.Failed;
					LogManager.Instance().LogError(LogFlow.Instance, LogType.Instance, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentFile"), docClass + " - " + docNo + " - " + docSheet + " - " + docRev + " - " + fileName), exp.InnerException != null ? exp.InnerException.Message : exp.Message);
				}
			}
		}

		/// <summary>
		/// A new revision of the issue (the instance's Tag, with the package's values) from its revision oldRev,
		/// carrying the package's revision text, with what "Copy the following from previous revisions" ticks: Record Data
		/// (copyRec), Document Structure, Approval Process and Document Access (CopyInfo); the files are the
		/// package's, none is copied. Its number is the package's (docRev) with "Use revision number in Integration
		/// Package", else the server generates it and it is read back as the issue's latest revision. Null when the
		/// server refuses (logged, the issue Failed).
		/// </summary>
		private string CreateNewRevision(JobDriver jobDriver, BusinessObjectInstance instance, string docRev, string oldRev)
		{
			DocumentIssue issue = (DocumentIssue)instance.Tag;
			string newRev = jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingNewRevision").Equals("IntegrationPackage") ? docRev : "";
			try
			{
				documentFileManagement.CreateNewRevision(issue.DocClass.GetValue(), issue.DocNo.GetValue(), issue.DocSheet.GetValue(), newRev, oldRev, issue.DocRevText.GetValue(), 0, issue.ApprovalUpdate.GetValue().Equals("TRUE") ? 1 : 0, Copied(jobDriver, "RecordData"), issue.FormatSize.GetValue());
				if (newRev.Equals(""))
				{
					newRev = serverInterface.DocumentIssueManagement.GetLatestRevision(issue.DocClass.GetValue(), issue.DocNo.GetValue(), issue.DocSheet.GetValue());
				}
				documentFileManagement.CopyInfo(issue.DocClass.GetValue(), issue.DocNo.GetValue(), issue.DocSheet.GetValue(), newRev, oldRev, Copied(jobDriver, "DocumentStructure"), Copied(jobDriver, "ApprovalProcess"), 0, Copied(jobDriver, "DocumentAccess"), 1);
				return newRev;
			}
			catch (Exception exp)
			{
				instance.ImportState = AIBusinessObjectImportState.Failed;
				LogManager.Instance().LogError(LogFlow.Instance, LogType.Instance, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentIssue"), issue.DocClass.GetValue() + " - " + issue.DocNo.GetValue() + " - " + issue.DocSheet.GetValue() + " - " + oldRev), exp.InnerException != null ? exp.InnerException.Message : exp.Message);
				return null;
			}
		}

		/// <summary>
		/// IMPORT/DocumentIssue/&lt;copy&gt;: "True" (the box ticked) copies it from the previous revision.
		/// </summary>
		private static double Copied(JobDriver jobDriver, string copy)
		{
			return jobDriver.GetJobPropertyValue("IMPORT", "DocumentIssue", copy).Equals("True") ? 1 : 0;
		}

		/// <summary>
		/// The folder of a file named in a package: a relative path lies below root (the job's
		/// export folder). Throws when the path is not a valid path.
		/// </summary>
		internal string GetFilePath(string path, string root)
		{
			if (path == null || path.Trim() == "")
			{
				throw new ArgumentException(Translator.LoadString("TEXT_ERROR_NULLPATH"));
			}
			if (System.IO.Path.IsPathRooted(path))
			{
				return System.IO.Path.GetFullPath(path);
			}
			return System.IO.Path.GetFullPath(root + "\\" + path);
		}

		/// <summary>
		/// Number of files of the given document type ("" = all types) of the issues.
		/// </summary>
		internal long Count(string docType, DocumentIssueTable docIssues)
		{
			long count = 0;
			if (docIssues == null)
				return count;
			foreach (DocumentIssue docIssue in docIssues.Rows)
			{
				count += QueryFiles(docIssue.DocClass.GetValue(), docIssue.DocNo.GetValue(), docIssue.DocSheet.GetValue(), docIssue.DocRev.GetValue(), docType).Rows.Count;
			}
			return count;
		}

		private DocumentFileTable QueryFiles(string docClass, string docNo, string docSheet, string docRev, string docType)
		{
			DocumentFile condition = new DocumentFile();
			condition.DocClass.SetValue(docClass);
			condition.DocNo.SetValue(docNo);
			condition.DocSheet.SetValue(docSheet);
			condition.DocRev.SetValue(docRev);
			if (docType != "")
			{
				condition.DocType.SetValue(docType);
			}
			return documentFileManagement.QueryDocumentFileReference(condition, ElredorQueryOptions.DefaultOptions);
		}

		/// <summary>
		/// EXPORT/DocumentFile/ExportFiles: "OriginalFiles" (or not set) exports the original files only.
		/// </summary>
		private string ExportedDocType(JobDriver jobDriver)
		{
			string exportFiles = jobDriver.GetJobPropertyValue("EXPORT", "DocumentFile", "ExportFiles");
			return (exportFiles == null || exportFiles.Equals("") || exportFiles.Equals("OriginalFiles")) ? "ORIGINAL" : "";
		}

		private string UniqueFileName(string fileName)
		{
			string name = System.IO.Path.GetFileName(fileName);
			string candidate = name;
			for (int i = 1; documentFileNames.Contains(candidate); i++)
			{
				candidate = System.IO.Path.GetFileNameWithoutExtension(name) + "_" + i + System.IO.Path.GetExtension(name);
			}
			return candidate;
		}
	}
}
