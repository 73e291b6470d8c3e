/*
 * Exports, imports and pre-checks document issues, each identified by class, number, sheet and
 * revision, moving them between the document-management server and a schema instance of business
 * objects. Serialize queries the issues of the exported document titles in batches, keeps the
 * highest revision per class, number and sheet, and attaches their files. Deserialize walks the
 * imported issues sheet by sheet: it creates missing sheets, updates revisions that may still be
 * edited, and hands files to DocumentFileDriver. AnalyzeImport checks raw import records against a
 * server cache that QueryDocumentIssues(ArrayList) must fill first. The Count methods leave their
 * deduplicated results in a field that AnalyseExecuteResults reads.
 */
namespace Weltador.Application.PlantDesign.Driver
{
  using Weltador.Application.DocumentManagement;
  using Weltador.Application.PlantDesign.CommonControls.Log;
  using Weltador.Application.PlantDesign.Exceptions;
  using Weltador.Application.PlantDesign.Instance;
  using Weltador.Application.PlantDesign.Instance.Serialization;
  using Weltador.Application.PlantDesign.Schema;
  using Weltador.Application.PlantDesign.XmlLocalization;
  using Weltador.Elredor.AccessProvider;
  using Weltador.Elredor.Data;
  using System;
  using System.Collections;
  using System.Xml;

  public class DocumentIssueDriver : DriverBase
  {
    /// <summary>
    /// Import user read from the job in Deserialize. CopyAccess and IsUserAccessOwner use it
    /// upper-cased, and fall back to GetUser() while it is still empty.
    /// </summary>
    private string elredorUser = "";
    /// <summary>
    /// Built once in the constructor from the base class's ActivityContext. The issue, operations
    /// and title management interfaces used throughout are all taken from it.
    /// </summary>
    private Weltador.Application.DocumentManagement.ServerInterface serverInterface;
    private Weltador.Application.DocumentManagement.IDocumentIssueManagement documentIssueManagement;
    private Weltador.Application.DocumentManagement.IDocumentOperationsManagement docActivitiesManagement;
    /// <summary>
    /// Result of the last CountByDocTitles or Count(DocumentIssue, DocumentTitleTable) call,
    /// holding one issue per class, number and sheet. AnalyseExecuteResults exposes it.
    /// </summary>
    private Weltador.Application.DocumentManagement.DocumentIssueTable documentIssueTable;
    /// <summary>
    /// Issue that the last AnalyzeImport call found on the server or built anew.
    /// DocumentIssueObject returns it.
    /// </summary>
    private Weltador.Application.DocumentManagement.DocumentIssue docIssue;
    /// <summary>
    /// Server issues cached by QueryDocumentIssues(ArrayList). GetAllDocumentIssueVersions filters
    /// this cache instead of querying again, so it stays null until that method has run.
    /// </summary>
    private Weltador.Application.DocumentManagement.DocumentIssueTable docIssuesInAnalyzeImport;

    internal DocumentIssueDriver(ElredorConnection Connection)
      : base(Connection)
    {
      // The two management interfaces are fetched once here and reused by every query and save
      // below. The title management interface is fetched on demand in PrepairNewDocumentIssue.
      serverInterface = new Weltador.Application.DocumentManagement.ServerInterface(ActivityContext);
      documentIssueManagement = serverInterface.DocumentIssueManagement;
      docActivitiesManagement = serverInterface.DocumentOperationsManagement;
    }

    /// <summary>
    /// Performs serialization of all businessobjects in a schema instance using the provided serializer.
    /// </summary>
    /// <param name="serializer"></param>
    /// <param name="businessObjectManager"></param>
    /// <returns></returns>
    internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
    {
      // Gives the serializer a chance to stop the job before any query runs.
      serializer.OnCheckingAbort();

      // When the job does not export DocumentIssue, nothing is queried and false is returned to
      // the caller.
      if (!this.ExportBusinessObject((JobDriver)serializer.JobDriver, "DocumentIssue"))
      {
        return false;
      }

      serializer.OnSerializationProgress(AIBusinessObjectType.DocumentIssue);

      // Schema definition of the DocumentIssue business object. Every exported issue instance
      // created below is built from it.
      AIBusinessObject docTitleBO = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.DocumentIssue];

      // One file driver serves every issue in this run. Its file name list is cleared so names
      // from an earlier serialization do not carry over.
      DocumentFileDriver docFileDriver = new DocumentFileDriver(this.ElredorConnection);
      docFileDriver.Translator = Translator;

      // Clear data on last serialization
      docFileDriver.DocumentFileNames.Clear();

      // what attributes are read from db
      DocumentIssue docQueryTemplate = new DocumentIssue();

      // retrieve all results which will be included in instance..
      BusinessObjectInstance[] instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentTitle];
      // Issues are exported only for document titles already serialized into the manager, so a run
      // with no titles stops here with false.
      if (instances == null)
      {
        return false;
      }

      // Only the side effect is wanted: the job's export criteria are added as a condition on the
      // template, and every batch clone below inherits it. The returned where string is discarded.
      GetQueryRecord(serializer, docQueryTemplate);

      // The serializer's row limit is set to 1000 for the batched queries and put back once the
      // batches are done.
      int tempMaxRows = serializer.MaxRows;
      serializer.MaxRows = 1000;

      // string collection of document number, document classes are equal
      System.Collections.Specialized.StringCollection docNos = new System.Collections.Specialized.StringCollection();

      foreach (BusinessObjectInstance instance in instances)
      {
        // Title numbers are collected as strings. The batch query helper upper-cases them and
        // leaves blank entries out of the IN list.
        docNos.Add(instance.Properties["Number"].Value.ToString());
      }

      // Query document issue based on document title documents
      Hashtable newRevs = new Hashtable();

      ArrayList docIssues = new ArrayList();

      // The number count decides how many batches DevideQueryIn holds and which offsets
      // SkipRows(j) returns.
      this.InitializeDevidedQuery(serializer, docNos.Count);

      for (int j = 0; j < DevideQueryIn; j++)
      {
        // Each batch gets its own clone, so that batch's DOC_NO condition lands on a fresh copy
        // and does not pile up on the template.
        DocumentIssue qry = (DocumentIssue)docQueryTemplate.Clone();

        // A failed query returns null. The whole export then reports false, and the issues
        // gathered so far are not added to the manager.
        DocumentIssueTable docIssueTable = this.QueryDocumentIssues(qry, docNos, this.MaxRows, this.SkipRows(j));
        if (docIssueTable == null)
        {
          return false;
        }

        // Find document issue which are in an document issue table
        foreach (DocumentIssue docIssueToCompare in docIssueTable.Rows)
        {
          // An instance is built for every row up front. Only the row that wins the revision
          // comparison below is kept; the others are dropped.
          BusinessObjectInstance newRevObject = new BusinessObjectInstance(docTitleBO);
          this.InitializeColumnProperties(newRevObject, docIssueToCompare);
          newRevObject.Tag = docIssueToCompare;

          // The key is class#number#sheet, so all revisions of one sheet compete for it. For
          // example, rows of sheet A#100#1 with RevNo 1 and then 3: RevNo 1 is stored first, and
          // RevNo 3 replaces it in all three collections. If they come in the opposite order, the
          // RevNo 1 row is ignored. When RevNo is equal, the first row seen stays.
          if (newRevs.Contains(docIssueToCompare.DocClass.GetValue() + "#" + docIssueToCompare.DocNo.GetValue() + "#" + docIssueToCompare.DocSheet.GetValue()))
          {
            BusinessObjectInstance prevRev = (BusinessObjectInstance)newRevs[docIssueToCompare.DocClass.GetValue() + "#" + docIssueToCompare.DocNo.GetValue() + "#" + docIssueToCompare.DocSheet.GetValue()];
            DocumentIssue docIssueObj = (DocumentIssue)prevRev.Tag;

            if (docIssueObj.RevNo.GetValue(0) < docIssueToCompare.RevNo.GetValue(0))
            {
              // The serializer map keys on class#number#sheet#revision. The loser's entry is taken
              // out under its own revision before the winner is added under its revision.
              serializer.DocumentsByClassNoSheetRev.Remove(docIssueObj.DocClass.GetValue() + "#" + docIssueObj.DocNo.GetValue() + "#" + docIssueObj.DocSheet.GetValue() + "#" + docIssueObj.DocRev.GetValue());
              newRevs.Remove(docIssueObj.DocClass.GetValue() + "#" + docIssueObj.DocNo.GetValue() + "#" + docIssueObj.DocSheet.GetValue());
              docIssues.Remove(docIssueObj);

              newRevs.Add(docIssueToCompare.DocClass.GetValue() + "#" + docIssueToCompare.DocNo.GetValue() + "#" + docIssueToCompare.DocSheet.GetValue(), newRevObject);
              serializer.DocumentsByClassNoSheetRev.Add(docIssueToCompare.DocClass.GetValue() + "#" + docIssueToCompare.DocNo.GetValue() + "#" + docIssueToCompare.DocSheet.GetValue() + "#" + docIssueToCompare.DocRev.GetValue(), newRevObject);
              docIssues.Add(docIssueToCompare);
            }
          }
          else
          {
            newRevs.Add(docIssueToCompare.DocClass.GetValue() + "#" + docIssueToCompare.DocNo.GetValue() + "#" + docIssueToCompare.DocSheet.GetValue(), newRevObject);
            serializer.DocumentsByClassNoSheetRev.Add(docIssueToCompare.DocClass.GetValue() + "#" + docIssueToCompare.DocNo.GetValue() + "#" + docIssueToCompare.DocSheet.GetValue() + "#" + docIssueToCompare.DocRev.GetValue(), newRevObject);
            docIssues.Add(docIssueToCompare);
          }
        }
      }

      serializer.MaxRows = tempMaxRows;

      // Update businessObjectManagar with only serialized document issues
      for (int i = 0; i < docIssues.Count; i++)
      {
        DocumentIssue docIssue = (DocumentIssue)docIssues[i];

        BusinessObjectInstance instance = (BusinessObjectInstance)newRevs[docIssue.DocClass.GetValue() + "#" + docIssue.DocNo.GetValue() + "#" + docIssue.DocSheet.GetValue()];

        // Files are serialized for each issue only when the job exports DocumentFile. Otherwise
        // the Files property is left as it was built.
        if (this.BusinessObjectChecked((JobDriver)serializer.JobDriver, "DocumentFile", "EXPORT"))
        {
          instance.Properties["Files"].Value = docFileDriver.Serialize(serializer, businessObjectManager, docIssue);
        }

        businessObjectManager.BusinessObjects.Add(instance);
      }

      // Ends the batching that InitializeDevidedQuery started. The early returns above leave it
      // without this call.
      this.FinalizeDevidedQuery();

      return true;
    }

    /// <summary>
    /// Performs deserialization of all businessobjects in a schema instance using the provided serializer.
    /// </summary>
    internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
    {
      serializer.OnCheckingAbort();

      // Import runs only when the job has DocumentIssue ticked for IMPORT. Otherwise false is
      // returned before any progress events.
      if (!this.BusinessObjectChecked((JobDriver)serializer.JobDriver, "DocumentIssue", "IMPORT"))
      {
        return false;
      }

      BusinessObjectInstance[] instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.DocumentIssue];
      if (instances == null)
      {
        return false;
      }
      serializer.OnSerializationProgress(AIBusinessObjectType.DocumentIssue);

      // Paired with OnSubSerializationFinnish at the end. Progress is reported once per top-level
      // instance, not once per sheet.
      serializer.OnSubSerializationStart(instances.Length);

      BusinessObjectInstance instance;
      DocumentIssue docIssueObj;
      string latestRevision = "";
      string latestDocRev = "";
      string prevDocSheet = "";
      string prevDocRev = "";
      string prevFormatSize = "";

      bool docissueSaved = true;
      bool createNewDocSheet = false;
      DocumentFileDriver docFileDriver = new DocumentFileDriver(ElredorConnection);
      docFileDriver.Translator = Translator;

      // Job setting that selects how new sheets are numbered and linked. BasicData and
      // IntegrationPackage are the two values tested below and in PrepairNewDocumentIssue.
      string creatingDocTitleorSheet = ((JobDriver)serializer.JobDriver).GetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingDocTitleorSheet");
      this.elredorUser = ((JobDriver)serializer.JobDriver).GetElredorUser();

      BusinessObjectInstanceCollection allSheets;

      // Change ImpotState for each instance
      instances = this.SetImportStateForNotLatestVersion(instances);

      foreach (BusinessObjectInstance currentInstance in instances)
      {
        instance = currentInstance;
        serializer.OnSubSerializationProgress(AIBusinessObjectType.DocumentIssue);

        if (instance.ImportState.Equals(AIBusinessObjectImportState.Ignore))
        {
          continue;
        }

        // Instances missing mandatory values are marked Ignore. This also keeps them out of the
        // sheet groups that GetAllSheets builds for later instances.
        if (!this.CheckMandatoryValues(instance))
        {
          instance.ImportState = AIBusinessObjectImportState.Ignore;
          continue;
        }

        // Every other non-ignored sheet of the same class and number is gathered with this one, so
        // a multi-sheet document is handled as a group.
        allSheets = this.GetAllSheets(businessObjectManager, instance);

        // A single sheet whose Files collection is non-empty but holds no file not yet imported
        // has nothing new to import, so it is skipped. A single sheet with no files at all still
        // goes on to be imported.
        if (allSheets.Count.Equals(1))
        {
          BusinessObjectInstanceCollection tempInstanceCol = (BusinessObjectInstanceCollection)allSheets[0].Properties["Files"].Value;
          if (tempInstanceCol != null && tempInstanceCol.Count > 0)
          {
            bool containFiles = false;
            foreach (BusinessObjectInstance objectInstance in tempInstanceCol)
            {
              if (objectInstance.ImportState.Equals(AIBusinessObjectImportState.NotImported))
              {
                containFiles = true;
                break;
              }
            }
            if (!containFiles)
            {
              continue;
            }
          }
        }
        else
        {
          // Sheets already marked Update were handled while an earlier instance of the same
          // document was processed. When every sheet in the group is Update, the group is skipped.
          if (this.AllSheetsImported(allSheets))
          {
            continue;
          }
          // Sheets are sorted by ascending SheetOrder. Each new sheet can then find the sheet it
          // follows already created on the server.
          allSheets = this.OrderedSheets(allSheets);
        }

        for (int i = 0; i < allSheets.Count; i++)
        {
          instance = allSheets[i];
          docissueSaved = true;
          createNewDocSheet = false;

          // The class is upper-cased in place, so the server queries below and later group matches
          // use the same case.
          instance.Properties["Class"].Value = (instance.Properties["Class"]).ToString().ToUpper();

          if (instance.Properties["Class"].ToString() == "")
          {
            instance.ImportState = AIBusinessObjectImportState.Ignore;
            continue;
          }

          // latestDocRev keeps the revision from the import file for the file driver.
          // latestRevision is then replaced by the server's latest revision of this sheet.
          latestRevision = instance.Properties["Revision"].ToString();
          latestDocRev = latestRevision;

          latestRevision = this.GetLatestRevision(instance.Properties["Class"].ToString(), instance.Properties["Number"].ToString().ToUpper(), instance.Properties["Sheet"].ToString());

          string sheetOrder = instance.Properties["SheetOrder"].ToString();

          // When the server has no revision for the sheet, or the lookup failed, the imported
          // revision is used.
          if (latestRevision.Equals(""))
          {
            latestRevision = instance.Properties["Revision"].ToString();
          }

          docIssueObj = this.ExistDocumentIssue(instance.Properties["Class"].ToString(), instance.Properties["Number"].ToString().ToUpper(), instance.Properties["Sheet"].ToString(), latestRevision);

          // No issue matches the server's latest revision. Whether the sheet exists at all decides
          // between adding a revision and creating a whole new sheet.
          if (docIssueObj == null)
          {
            createNewDocSheet = this.IsNewSheet(instance.Properties["Class"].ToString(), instance.Properties["Number"].ToString().ToUpper(), instance.Properties["Sheet"].ToString());
            if (createNewDocSheet)
            {
              // For a brand-new sheet, the preceding sheet on the server is found: the highest
              // SheetOrder not above this one. Its sheet, revision and format size fill the three
              // ref strings.
              this.GetPreviousDocSheetNumber(instance, ref prevDocSheet, ref prevDocRev, ref prevFormatSize);
            }
            docIssueObj = this.PrepairNewDocumentIssue(serializer, instance, docFileDriver, createNewDocSheet, prevDocSheet);
            // Null means the title or any revision of the document is missing, or a query failed.
            // The error has been logged, and the sheet is skipped.
            if (docIssueObj == null)
            {
              continue;
            }

            // The class default decides whether the issue may be updated during approval. "Y" or
            // no default at all (null) sets ApprovalUpdate to TRUE. Any other value leaves it
            // unset.
            String defaultValue = docActivitiesManagement.GetDocClassDefault(docIssueObj.DocClass.GetValue(), "DocIssue", "UPDATE_DURING_APPROVAL");
            if (defaultValue != null)
            {
              if (defaultValue.Equals("Y"))
              {
                docIssueObj.ApprovalUpdate.SetValue("TRUE");
              }
            }
            else
            {
              docIssueObj.ApprovalUpdate.SetValue("TRUE");
            }
          }

          if (instance.Properties["RevisionText"].Value == null)
          {
            // A missing revision text becomes the default job name, two spaces, and a timestamp in
            // year-month-day hour:minute form.
            instance.Properties["RevisionText"].Value = ((JobDriver)serializer.JobDriver).DefaultJob + "  " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
          }

          if (createNewDocSheet)
          {
            // Format size falls back to the previous sheet's value when the import gives none.
            string formatSize = instance.Properties["FormatSize"].Value != null ? instance.Properties["FormatSize"].ToString() : prevFormatSize;
            try
            {
              // The issue's own SheetOrder is used when set; otherwise the imported SheetOrder
              // string is parsed. A blank or non-numeric string throws here and lands in the catch
              // below.
              Double docSheetOrder = docIssueObj.SheetOrder.GetValue(Double.Parse(sheetOrder));

              string nextSheet = string.Empty;

              // In IntegrationPackage mode the next-sheet link comes from the prepared issue. The
              // previous sheet is then looked up again among the imported sheets, by their
              // NextSheet links, instead of on the server. The ref strings are cleared first, so
              // no match leaves them empty.
              if (creatingDocTitleorSheet.Equals("IntegrationPackage"))
              {
                nextSheet = docIssueObj.NextDocSheet.GetValue();

                prevDocSheet = string.Empty;
                prevDocRev = string.Empty;
                prevFormatSize = string.Empty;
                this.GetPreviousDocDetails(allSheets, instance, ref prevDocSheet, ref prevDocRev, ref prevFormatSize);
              }

              formatSize = instance.Properties["FormatSize"].Value != null ? instance.Properties["FormatSize"].ToString() : prevFormatSize;

              // Creates the sheet on the server, linked between prevDocSheet and nextSheet.
              // prevDocRev is passed by ref, so the server call may change it.
              documentIssueManagement.CreateNewSheet(docIssueObj.DocClass.GetValue(), 
                                                     docIssueObj.DocNo.GetValue(),    
                                                     docIssueObj.DocSheet.GetValue(), 
                                                     ref prevDocRev,
                                                     prevDocSheet,
                                                     nextSheet, 
                                                     instance.Properties["RevisionText"].ToString(), 
                                                     docSheetOrder, 
                                                     1,
                                                     0,
                                                     1,
                                                     formatSize, 
                                                     docIssueObj.DocRev.GetValue());

              // Access rights are copied onto the new sheet for the import user, upper-cased,
              // before the issue is read back.
              documentIssueManagement.CopyAccess(docIssueObj.DocClass.GetValue(), docIssueObj.DocNo.GetValue(), docIssueObj.DocSheet.GetValue(), docIssueObj.DocRev.GetValue(), !this.elredorUser.Equals("") ? this.elredorUser.ToUpper() : this.GetUser().ToUpper());

              // Re-reads the created row, so the state and update checks below work on the
              // server's copy rather than the local template.
              docIssueObj = this.ExistDocumentIssue(docIssueObj);
              docissueSaved = true;
            }
            catch (System.Exception exp)
            {
              // Any failure while creating the sheet is logged with the class, number, sheet and
              // revision. The sheet is marked Ignore, and docissueSaved stays false, so nothing
              // else is done for it.
              LogManager manager = LogManager.Instance();
              manager.LogError(LogFlow.Instance, LogType.Instance, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentIssue"), docIssueObj.DocClass.GetValue() + " - " + docIssueObj.DocNo.GetValue() + " - " + docIssueObj.DocSheet.GetValue() + " - " + docIssueObj.DocRev.GetValue()), new Exception(exp.InnerException != null ? exp.InnerException.Message : exp.Message));
              instance.ImportState = AIBusinessObjectImportState.Ignore;
              docissueSaved = false;
            }
          }

          if (docissueSaved)
          {
            // Imported values are copied onto the issue only while it can still be edited:
            // Preliminary, not yet saved (empty state), or Approval In Progress with
            // ApprovalUpdate TRUE. Otherwise the server's values are kept.
            if (docIssueObj.Objstate.GetValue().Equals("Preliminary") || docIssueObj.Objstate.GetValue().Equals("") || (docIssueObj.Objstate.GetValue().Equals("Approval In Progress") && docIssueObj.ApprovalUpdate.GetValue().Equals("TRUE")))
            {
              // Date properties are cut to the date part before they are written to the columns.
              instance = this.CorrectDateTimeValues(instance);
              this.SetColumnValues(docIssueObj, instance);

              if (creatingDocTitleorSheet.Equals("BasicData"))
              {
                // In BasicData mode a new sheet is saved without a next-sheet link.
                if (createNewDocSheet)
                {
                  docIssueObj.NextDocSheet.SetValue(string.Empty);
                }
              }
            }

            if (instance.Properties["RevisionText"].Value == null)
            {
              docIssueObj.DocRevText.SetValue(((JobDriver)serializer.JobDriver).GetJobDescription(((JobDriver)serializer.JobDriver).DefaultJob) + System.DateTime.Now);
            }
            else
            {
              docIssueObj.DocRevText.SetValue(instance.Properties["RevisionText"].ToString());
            }
            // The issue is stored on the instance, so the file driver and later steps can reach
            // the server row.
            instance.Tag = docIssueObj;

            BusinessObjectInstanceCollection instances2 = (BusinessObjectInstanceCollection)instance.Properties["Files"].Value;
            // Files go through the file driver only when DocumentFile import is ticked and this
            // sheet carries at least one file. Otherwise the issue is just saved in the else
            // branch.
            if (this.BusinessObjectChecked((JobDriver)serializer.JobDriver, "DocumentFile", "IMPORT") && instances2 != null && instances2.Count > 0)
            {
              string objectState = docIssueObj.Objstate.ToString();
              // Objstate decides how files are handled. Any state not listed, including an empty
              // one, matches no case, so neither the issue nor its files are touched in this
              // branch.
              switch (objectState)
              {
                case "Released":
                case "Approved":
                case "Obsolete":
                case "Approval In Progress":
                  // In these states the issue is not saved. The sheet is marked Update, and only
                  // its files are handed to the file driver, against the imported revision.
                  instance.ImportState = AIBusinessObjectImportState.Update;
                  docFileDriver.Deserialize(serializer, businessObjectManager, instance, latestDocRev, null);
                  break;

                case "Preliminary":
                  // The CheckInCondition job setting for DocumentFile decides whether files go
                  // into a new revision or into the saved current one.
                  string condition = ((JobDriver)serializer.JobDriver).GetJobPropertyValue("IMPORT", "DocumentFile", "CheckInCondition");
                  // With CreateNew&CheckIn the file import makes a new revision from this one and
                  // checks the files in there, and this revision is not saved. A sheet or document
                  // this import created (a new sheet, or Imported by the title's import) is no
                  // existing one: its files go into it.
                  if (condition.Equals("CreateNew&CheckIn"))
                  {
                    string newRevisionFrom = createNewDocSheet || instance.ImportState.Equals(AIBusinessObjectImportState.Imported) ? null : latestRevision;
                    instance.ImportState = AIBusinessObjectImportState.Update;
                    docFileDriver.Deserialize(serializer, businessObjectManager, instance, latestDocRev, newRevisionFrom);
                  }
                  else if (this.SaveDocumentIssue(ref docIssueObj, instance))
                  {
                    // The instance is refreshed from the saved row, so it shows the values the
                    // server stored.
                    this.InitializeColumnProperties(instance, docIssueObj);

                    instance.Properties["NumberOfSheets"].Value = string.Empty;

                    instance.ImportState = AIBusinessObjectImportState.Update;

                    // The ContainsKey guard keeps a sheet already registered, for example during
                    // export, from being added twice to the class#number#sheet#revision map.
                    if (!serializer.DocumentsByClassNoSheetRev.ContainsKey(docIssueObj.DocClass.GetValue() + "#" + docIssueObj.DocNo.GetValue() + "#" + docIssueObj.DocSheet.GetValue() + "#" + docIssueObj.DocRev.GetValue()))
                    {
                      serializer.DocumentsByClassNoSheetRev.Add(docIssueObj.DocClass.GetValue() + "#" + docIssueObj.DocNo.GetValue() + "#" + docIssueObj.DocSheet.GetValue() + "#" + docIssueObj.DocRev.GetValue(), instance);
                    }
                    docFileDriver.Deserialize(serializer, businessObjectManager, instance, latestDocRev, null);
                  }
                  break;
              }
            }
            else
            {
              // Without files to import, the issue is saved, the instance refreshed and marked
              // Update, and the revision registered like in the Preliminary path.
              if (this.SaveDocumentIssue(ref docIssueObj, instance))
              {
                this.InitializeColumnProperties(instance, docIssueObj);

                instance.ImportState = AIBusinessObjectImportState.Update;
                
                if (!serializer.DocumentsByClassNoSheetRev.ContainsKey(docIssueObj.DocClass.GetValue() + "#" + docIssueObj.DocNo.GetValue() + "#" + docIssueObj.DocSheet.GetValue() + "#" + docIssueObj.DocRev.GetValue()))
                {
                  serializer.DocumentsByClassNoSheetRev.Add(docIssueObj.DocClass.GetValue() + "#" + docIssueObj.DocNo.GetValue() + "#" + docIssueObj.DocSheet.GetValue() + "#" + docIssueObj.DocRev.GetValue(), instance);
                }
              }
            }
          }
        }
      }

      serializer.OnSubSerializationFinnish();
      return true;
    }

    /// <summary>
    /// Used to build a querytemplate based on the jobdriver criteria information
    /// </summary>
    /// <param name="driver"></param>
    /// <returns></returns>
    public DocumentIssue GetQueryRecord(JobDriver driver)
    {
      // Returns a fresh template that carries the job's EXPORT criteria as a query condition. The
      // where string built along the way is not returned.
      DocumentIssue documentIssue = new DocumentIssue();
      this.GetQueryRecord(driver, documentIssue);
      return documentIssue;
    }

    /// <summary>
    /// Gets the where condition from job driver criteria information
    /// </summary>
    /// <param name="driver"></param>
    /// <returns></returns>
    public string GetQueryRecordString(JobDriver driver)
    {
      // Returns only the where string. The template the condition was added to is discarded.
      DocumentIssue documentIssue = new DocumentIssue();
      return this.GetQueryRecord(driver, documentIssue);
    }

    /// <summary>
    /// Analyzes importable businessobject from the schema file
    /// </summary>
    /// <param name="paramValues"></param>
    /// <param name="jobDriver"></param>
    /// <param name="docIssuesForDocTitle"></param>
    /// <param name="migrationDriver"></param>
    public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, ArrayList docIssuesForDocTitle, MigrationDriver migrationDriver)
    {
      // A fresh issue is set up for every record. Any early return below leaves
      // DocumentIssueObject pointing at this empty object.
      this.docIssue = new DocumentIssue();
      BusinessObject = this.docIssue;
      Identifier = GetIdentifier(paramValues);

      if (!CheckMandatoryValues(paramValues))
        return;

      string latestRev = "A1";
      // All values come from the record's "Instance" hashtable, keyed by database column name.
      // SHEET_ORDER may be absent and then becomes an empty string.
      string docClass = ((Hashtable)paramValues["Instance"])["DOC_CLASS"].ToString();
      string docNo = ((Hashtable)paramValues["Instance"])["DOC_NO"].ToString();
      string docRev = ((Hashtable)paramValues["Instance"])["DOC_REV"].ToString();
      string docSheet = ((Hashtable)paramValues["Instance"])["DOC_SHEET"].ToString();
      string sheetOrdr = ((Hashtable)paramValues["Instance"])["SHEET_ORDER"] != null ? ((Hashtable)paramValues["Instance"])["SHEET_ORDER"].ToString() : "";

      if (docClass == null || docNo == null || docRev == null || docSheet == null)
      {
        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentIssue.ToString()), Translator.LoadString("TEXT_AI_DOCISSUE_NOT_IMPORT", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentIssue.ToString()), docClass + "-" + docNo + "-" + docSheet + "-" + docRev));
        return;
      }

      // A missing sheet order is only an error when the document has more than one distinct sheet.
      // A single-sheet document may leave it out.
      if (sheetOrdr.Equals("") && this.ManySheets(docIssuesForDocTitle))
      {
        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentIssue.ToString()), Translator.LoadString("TEXT_AI_DOCISSUE_ERR_MISSINGSHEETORDER", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentIssue.ToString()), docClass + "-" + docNo + "-" + docSheet + "-" + docRev));
        return;
      }

      // Uses the cache filled by QueryDocumentIssues(ArrayList). Without that call, the table is
      // empty, and every record looks new.
      DocumentIssueTable docIssueTab = this.GetAllDocumentIssueVersions(docClass, docNo, docSheet);
      // Provides the server's newest issue for this sheet. The next line then replaces latestRev
      // with the highest revision among the import records, so the check below compares against
      // the import data.
      this.docIssue = this.GetLatestDocVersion(docIssueTab, ref latestRev);

      latestRev = this.GetLatestRevisionNumber(paramValues, docIssuesForDocTitle);

      // Check if parameter revisionNumber value is the same as latest revision number
      // found for that docClass, docNo, docRev
      if (latestRev.Equals(docRev))
      {
        // The server has no version of this sheet, so a new business object is built from the
        // record and reported as New.
        if (this.docIssue == null)
        {
          this.docIssue = new DocumentIssue();
          this.createBusinessObject(this.docIssue, paramValues);
          OnAnalyzeImportStateMessage(AnalyzeMessageState.New, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentIssue.ToString()), Translator.LoadString("TEXT_AI_NEW_DOCISSUE_IMPORTED", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentIssue.ToString()), docClass + "-" + docNo + "-" + docSheet + "-" + docRev));
        }
        else
        {
          // An existing issue has its imported property values compared against the server copy.
          AnalyseInstanceProperties(docIssue, paramValues, migrationDriver, AIBusinessObjectType.DocumentIssue);
        }
        // the issue found or built is what the structures and connections analysed later read
        BusinessObject = this.docIssue;

        // File details are checked only when the record carries a Files XML node.
        XmlNode xmlNode = ((Hashtable)paramValues["Instance"])["Files"] as XmlNode;
        if (xmlNode != null)
        {
          this.AnalyzeImportDocumentFiles(docIssue, xmlNode, jobDriver);
        }
      }
      else
      {
        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentIssue.ToString()), Translator.LoadString("TEXT_AI_DOCISSUE_ERR_LATESTREV", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentIssue.ToString()), docClass + "-" +  docNo + "-" + docSheet + "-" + docRev));
      }
    }

    /// <summary>
    /// Queries all business objects which are relevant for AnalyzeImport()
    /// </summary>
    /// <param name="documents"></param>
    public void QueryDocumentIssues(ArrayList documents)
    {
      // string collection of document number, document classes are equal
      System.Collections.Specialized.StringCollection docNos = new System.Collections.Specialized.StringCollection();

      this.docIssuesInAnalyzeImport = new DocumentIssueTable();
      // The max-rows setting must be an integer string, since int.Parse throws otherwise.
      int maxRows = int.Parse(this.GetMaxRows());

      for (int i = 0; i < documents.Count; i++)
      {
        // Records without DOC_NO are left out of the number list. The batch count below still
        // counts every record.
        if (((Hashtable)((Hashtable)documents[i])["Instance"])["DOC_NO"] != null)
        {
          docNos.Add(((Hashtable)((Hashtable)documents[i])["Instance"])["DOC_NO"].ToString());
        }
      }

      // Number of batches of maxRows numbers each. For example, 2500 records with maxRows 1000
      // give three queries, skipping 0, 1000 and 2000 numbers.
      double temp = System.Math.Ceiling((double)documents.Count / (double)maxRows);

      for (int j = 0; j < (int)temp; j++)
      {
        DocumentIssueTable docIssues = this.QueryDocumentIssues(docNos, maxRows, maxRows * j);

        for (int k = 0; k < docIssues.Rows.Count; k++)
        {
          DocumentIssue docIssue = (DocumentIssue)docIssues.Rows[k];
          // Rows from every batch are appended into one cache, which GetAllDocumentIssueVersions
          // later filters per sheet.
          docIssuesInAnalyzeImport.Add(docIssue);
        }
      }
    }

    /// <summary>
    /// Used to get the where criteria from the migration driver
    /// </summary>
    /// <param name="serializer"></param>
    /// <returns></returns>
    public string GetDocIssueWhereCondition(DatabaseSerialization serializer)
    {
      // Returns the job's where condition. The template it was added to is thrown away.
      return this.GetQueryRecord(serializer, new DocumentIssue());
    }

    private BusinessObjectInstance[] SetImportStateForNotLatestVersion(BusinessObjectInstance[] instances)
    {
      BusinessObjectInstance instance;

      for (int i = 0; i < instances.Length; i++)
      {
        instance = instances[i];

        // Instances already marked Update are never demoted. Any other instance with a higher
        // RevisionSequence elsewhere in the array is ignored. For example, sequences 1, 2 and 3 of
        // one sheet leave only 3 active.
        if (!instance.ImportState.Equals(AIBusinessObjectImportState.Update) &&
            !this.IsLatestRevision(instances, instance.Properties["Class"].ToString(), instance.Properties["Number"].ToString(), instance.Properties["Sheet"].ToString(), instance.Properties["RevisionSequence"].ToString()))
        {
          instance.ImportState = AIBusinessObjectImportState.Ignore;
        }
      }

      return instances;
    }

    private BusinessObjectInstanceCollection GetAllSheets(BusinessObjectManager manager, BusinessObjectInstance docIssueInstance)
    {
      // Assumes the manager holds DocumentIssue instances. The calling Deserialize has already
      // checked that this array is not null.
      BusinessObjectInstance[] instances = manager.BusinessObjects[AIBusinessObjectType.DocumentIssue];
      BusinessObjectInstance instance;
      BusinessObjectInstanceCollection oInsCol = new BusinessObjectInstanceCollection();
      // The given instance always comes first. Others join only if their class and number match
      // exactly (case-sensitive), their sheet differs, and they are not ignored.
      oInsCol.Add(docIssueInstance);

      for (int i = 0; i < instances.Length; i++)
      {
        instance = instances[i];
        
        if (instance.Properties["Class"].ToString().Equals(docIssueInstance.Properties["Class"].ToString()) &&
            instance.Properties["Number"].ToString().Equals(docIssueInstance.Properties["Number"].ToString()) &&
            !instance.Properties["Sheet"].ToString().Equals(docIssueInstance.Properties["Sheet"].ToString()) &&
            !instance.ImportState.Equals(AIBusinessObjectImportState.Ignore))
        {
          oInsCol.Add(instance);
        }
      }

      return oInsCol;
    }
    
    private bool AllSheetsImported(BusinessObjectInstanceCollection instances)
    {
      // True only when every sheet is Update. One sheet in any other state sends the group through
      // import again.
      bool allSheetsImported = true;
      foreach (BusinessObjectInstance instance in instances)
      {
        if (!instance.ImportState.Equals(AIBusinessObjectImportState.Update))
        {
          allSheetsImported = false;
          break;
        }
      }
      return allSheetsImported;
    }

    private BusinessObjectInstanceCollection OrderedSheets(BusinessObjectInstanceCollection sheets)
    {
      BusinessObjectInstanceCollection orderedCol = new BusinessObjectInstanceCollection();
      ArrayList tempBOIArray = new ArrayList();

      // An insertion sort on SheetOrder parsed as a double. A sheet goes before the first entry
      // with a strictly larger order, so equal orders keep their input order. For example, orders
      // 2, 1, 2 come out as 1, the first 2, then the second 2. A blank SheetOrder makes
      // double.Parse throw.
      foreach (BusinessObjectInstance col in sheets)
      {
        if (tempBOIArray.Count.Equals(0))
        {
          tempBOIArray.Add(col);
        }
        else
        {
          int temp = -1;

          for (int i = 0; i < tempBOIArray.Count; i++)
          {
            if (double.Parse(((BusinessObjectInstance)tempBOIArray[i]).Properties["SheetOrder"].ToString()) > double.Parse(col.Properties["SheetOrder"].ToString()))
            {
              temp = i;
              break;
            }
          }

          if (temp.Equals(-1))
          {
            tempBOIArray.Add(col);
          }
          else
          {
            tempBOIArray.Insert(temp, col);
          }
        }
      }

      for (int j = 0; j < tempBOIArray.Count; j++)
      {
        orderedCol.Add((BusinessObjectInstance)tempBOIArray[j]);
      }

      return orderedCol;
    }

    private void GetPreviousDocDetails(BusinessObjectInstanceCollection sheets, BusinessObjectInstance sheet, ref string previousDocSheet, ref string previousDocRev, ref string prevFormatSize)
    {
      string docNo = sheet.Properties["Number"].ToString();
      string docSheet = sheet.Properties["Sheet"].ToString();

      // Finds the imported sheet of the same document whose NextSheet points at this sheet. Its
      // sheet, revision and format size become the previous-sheet details. With no match, the ref
      // strings are left as the caller set them.
      for (int i = 0; i < sheets.Count; i++)
      {
        string temp = sheets[i].Properties["Number"].ToString();
        string tempNextSheet = sheets[i].Properties["NextSheet"].ToString();

        if (temp == docNo && tempNextSheet == docSheet)
        {
          previousDocSheet = sheets[i].Properties["Sheet"].ToString();
          previousDocRev = sheets[i].Properties["Revision"].ToString();
          prevFormatSize = sheets[i].Properties["FormatSize"].ToString();
          return;
        }
      }
    }

    private void GetPreviousDocSheetNumber(BusinessObjectInstance docIssueInstance, ref string prevDocSheet, ref string prevDocRev, ref string prevFormatSize)
    {
      string sheet = "";
      string revision = "";
      string formatSize = "";
      // A missing SheetOrder counts as -1, so only server sheets with an order of -1 or less, or
      // none, can come before it.
      double tempDocSheetOrder = Double.Parse(docIssueInstance.Properties["SheetOrder"].Value != null ? docIssueInstance.Properties["SheetOrder"].Value.ToString() : "-1");
      DocumentIssue tempDocIssue = null;

      DocumentIssue docIssueTest = new DocumentIssue();
      docIssueTest.DocClass.SetValue(docIssueInstance.Properties["Class"].ToString());
      docIssueTest.DocNo.SetValue(docIssueInstance.Properties["Number"].ToString());
      // Asks the server for every sheet of this class and number other than the one being created.
      ElredorCondition otherSheetCondition = new ElredorSimpleCondition(docIssueTest.DocSheet.Column, Weltador.Elredor.Data.ElredorConditionOperatorType.NotEqual, docIssueInstance.Properties["Sheet"].ToString());

      docIssueTest.AddCondition(otherSheetCondition);

      DocumentIssueTable otherSheets = null;

      /*
      The try catch here is because of the new analyze used for documents; if they pass any version of the document, which can be an older version, we might not find
      that document as the find is performed with latest version => new analyze functionality for document issues should solve this bug
      */
      try
      {
        otherSheets = documentIssueManagement.QueryDocumentRevision(docIssueTest, Weltador.Elredor.Data.ElredorQueryOptions.DefaultOptions);
      }
      catch (Exception) { }

      if (otherSheets != null)
      {
        // Keeps the server sheet with the highest SheetOrder not above this one; on equal order,
        // the more recent creation date wins. For example, this order 3 and others at 1, 2 and 5
        // picks the sheet at 2.
        for (int i = 0; i < otherSheets.Count; i++)
        {
          if (tempDocIssue == null && otherSheets[i].SheetOrder.GetValue(-1) <= tempDocSheetOrder)
          {
            tempDocIssue = otherSheets[i];
          }

          if (otherSheets[i].SheetOrder.GetValue(-1) <= tempDocSheetOrder)
          {
            if (otherSheets[i].SheetOrder.GetValue(-1) > tempDocIssue.SheetOrder.GetValue(-1))
            {
              tempDocIssue = otherSheets[i];
            }
            else if (otherSheets[i].SheetOrder.GetValue(-1).Equals(tempDocIssue.SheetOrder.GetValue(-1)) && otherSheets[i].DtCre.GetValue(DateTime.MinValue) > tempDocIssue.DtCre.GetValue(DateTime.MinValue))
            {
              tempDocIssue = otherSheets[i];
            }
          }
        }
      }

      if (tempDocIssue != null)
      {
        sheet = tempDocIssue.DocSheet.GetValue();
        revision = tempDocIssue.DocRev.GetValue();
        formatSize = tempDocIssue.FormatSize.GetValue();
      }

      // When no candidate is found, or the query failed, all three ref values come back as empty
      // strings.
      prevDocSheet = sheet;
      prevDocRev = revision;
      prevFormatSize = formatSize;
    }

    private void SetColumnValues(ElredorDataRow dataRow, BusinessObjectInstance instance)
    {
      AIProperty property;
      ElredorDataColumn column;

      // And the Properties...
      foreach (BusinessObjectPropertyInstance propertyInstance in instance.Properties)
      {
        property = propertyInstance.Property;

        // Only properties mapped to a column, writable and nillable are copied. Of those, values
        // are written only when the column exists on the row and the value is not null.
        if ((property.Column != null) && (property.Column.Length > 0) && (!property.IsReadOnly) && property.IsNillable)
        {
          column = dataRow.Columns[property.Column];
          // The responsible-person column is skipped here. SaveDocumentIssue changes it after
          // saving, through ChangeResponsiblePerson.
          if ((column != null) && (column.Name != "DocRespSign") && (propertyInstance.Value != null))
          {
            if (propertyInstance.Property.Type.Equals("bool"))
            {
              // Boolean properties are converted by SetBooleanVal from their string form before
              // they are written.
              column.SetValue(dataRow, SetBooleanVal(propertyInstance.Value.ToString(), instance));
            }
            else
            {
              column.SetValue(dataRow, propertyInstance.Value);
            }
          }
        }
      }
    }

    /// <summary>
    /// Same as the JobDriver overload, using the serializer's job driver.
    /// </summary>
    private string GetQueryRecord(DatabaseSerialization serializer, DocumentIssue documentIssue)
    {
      JobDriver driver = (JobDriver)serializer.JobDriver;
      return this.GetQueryRecord(driver, documentIssue);
    }

    private string GetQueryRecord(JobDriver driver, DocumentIssue documentIssue)
    {
      // Each ParseConditionString call adds its criterion to documentIssueCond by ref and returns
      // a text part. AddNewAndPart joins those parts with AND. The combined condition is then
      // attached to the given template, and the text is returned.
      string where = null;
      ElredorCondition documentIssueCond = null;

      string docNo = driver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DOCUMENT_NUMBER");
      string @class = driver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "CLASS");

      string description = driver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION1");
      string description2 = driver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION2");
      string description3 = driver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION3");
      string description4 = driver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION4");
      string description5 = driver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION5");
      string description6 = driver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "DESCRIPTION6");
      string note = driver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "NOTE");

      // Add to where clause
      where = this.AddNewAndPart(where, this.ParseConditionString(ref documentIssueCond, docNo, documentIssue.Columns["DOC_NO"], "DOC_NO"));
      where = this.AddNewAndPart(where, this.ParseConditionString(ref documentIssueCond, @class, documentIssue.Columns["DOC_CLASS"], "DOC_CLASS"));

      where = this.AddNewAndPart(where, this.ParseConditionString(ref documentIssueCond, description, documentIssue.Columns["DESCRIPTION1"], "DESCRIPTION1"));
      where = this.AddNewAndPart(where, this.ParseConditionString(ref documentIssueCond, description2, documentIssue.Columns["DESCRIPTION2"], "DESCRIPTION2"));
      where = this.AddNewAndPart(where, this.ParseConditionString(ref documentIssueCond, description3, documentIssue.Columns["DESCRIPTION3"], "DESCRIPTION3"));
      where = this.AddNewAndPart(where, this.ParseConditionString(ref documentIssueCond, description4, documentIssue.Columns["DESCRIPTION4"], "DESCRIPTION4"));
      where = this.AddNewAndPart(where, this.ParseConditionString(ref documentIssueCond, description5, documentIssue.Columns["DESCRIPTION5"], "DESCRIPTION5"));
      where = this.AddNewAndPart(where, this.ParseConditionString(ref documentIssueCond, description6, documentIssue.Columns["DESCRIPTION6"], "DESCRIPTION6"));
      where = this.AddNewAndPart(where, this.ParseConditionString(ref documentIssueCond, note, documentIssue.Columns["INFO"], "INFO"));

      // Add clause to query recordset
      documentIssue.AddCondition(documentIssueCond);

      return where;
    }

    /// <summary>
    /// True when any title has the same class and number as the issue. Sheet and revision play no
    /// part.
    /// </summary>
    private bool DocumentIssueInDocumentTitle(BusinessObjectInstance[] docTitles, DocumentIssue docIssue)
    {
      foreach (BusinessObjectInstance docTitle in docTitles)
      {
        if (docIssue.DocClass.GetValue().Equals(docTitle.Properties["Class"].ToString())
          && docIssue.DocNo.GetValue().Equals(docTitle.Properties["Number"].ToString()))
        {
          return true;
        }
      }

      return false;
    }

    private bool DocumentIssueInDocumentTitle(DocumentTitleTable titleTable, DocumentIssue docIssue)
    {
      foreach (DocumentTitle title in titleTable.Rows)
      {
        if (docIssue.DocClass.GetValue().Equals(title.DocClass.GetValue())
          && docIssue.DocNo.GetValue().Equals(title.DocNo.GetValue()))
        {
          return true;
        }
      }

      return false;
    }

    // Create a new document issue object from bo instance and calculate new document issue number
    private DocumentIssue PrepairNewDocumentIssue(DatabaseSerialization serializer, BusinessObjectInstance docIssueInstance, DocumentFileDriver docFileDriver, bool isNewSheet, string previousDocSheet)
    {
      // Builds the local issue template. The title check and the existence query below must both
      // succeed before it is returned.
      DocumentIssue docIssueObj = new DocumentIssue();

      docIssueObj.DocClass.SetValue(docIssueInstance.Properties["Class"].ToString());
      docIssueObj.DocNo.SetValue(docIssueInstance.Properties["Number"].ToString().ToUpper());

      JobDriver driver = (JobDriver)serializer.JobDriver;
      string creatingDocTitleorSheet = driver.GetJobPropertyValue("IMPORT", "DocumentIssue", "CreatingDocTitleorSheet");

      // Query title and check existence
      Weltador.Application.DocumentManagement.IDocumentTitleManagement docTitleMgr = serverInterface.DocumentTitleManagement;
      DocumentTitle docTitle = new DocumentTitle();
      docTitle.DocClass.SetValue(docIssueInstance.Properties["Class"].ToString());
      docTitle.DocNo.SetValue(docIssueInstance.Properties["Number"].ToString().ToUpper());
      DocumentTitleTable titleTab = null;
      try
      {
        titleTab = docTitleMgr.QueryDocumentTitle(docTitle, new ElredorQueryOptions(-1, -1));
      }

      catch (System.Exception exp)
      {
        Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
        manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Instance, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentIssue"), ""), exp.InnerException != null ? exp.InnerException.Message.Split('\n')[0] : exp.Message);
        return null;
      }
      // Without a document title there is nothing to attach the issue to. The instance is marked
      // Ignore and null is returned.
      if (titleTab.Count.Equals(0))
      {
        Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
        manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Instance, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentIssue"), docIssueInstance.Properties["Class"].ToString() + " - " + docIssueInstance.Properties["Number"].ToString()), Translator.GetTermValue("TEXT_ERROR_NODOCTITLE"));
        docIssueInstance.ImportState = AIBusinessObjectImportState.Ignore;
        return null;
      }

      // Query document issue to get existance
      DocumentIssue queryDocIssue = new DocumentIssue();
      queryDocIssue.DocClass.SetValue(docIssueInstance.Properties["Class"].ToString());
      queryDocIssue.DocNo.SetValue(docIssueInstance.Properties["Number"].ToString().ToUpper());
      DocumentIssueTable temp = null;

      try
      {
        // Queries every revision of the document, across all sheets. An empty result means the
        // document has no issue yet, and null is returned without marking the instance.
        temp = documentIssueManagement.QueryDocumentRevision(queryDocIssue, new ElredorQueryOptions(-1, -1));
      }
      catch (System.Exception exp)
      {
        Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
        manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Instance, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentIssue"), ""), exp.InnerException != null ? exp.InnerException.Message.Split('\n')[0] : exp.Message);
        return null;
      }

      if (temp.Count.Equals(0))
      {
        Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
        manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Instance, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentIssue"), docIssueInstance.Properties["Class"].ToString() + " - " + docIssueInstance.Properties["Number"].ToString()), Translator.GetTermValue("TEXT_ERROR_NODOCISSUE"));
        return null;
      }

      docIssueObj.DocSheet.SetValue(docIssueInstance.Properties["Sheet"].ToString());
      // In BasicData mode the revision is the class's DOC_REV default, written back to the
      // instance so later steps use it. An empty string is used when that default cannot be read.
      if (creatingDocTitleorSheet.Equals("BasicData"))
      {
        string defaultRev = this.GetDocClassDefaultValue(docIssueInstance.Properties["Class"].ToString(), "DocTitle", "DOC_REV");
        docIssueObj.DocRev.SetValue(defaultRev);
        docIssueInstance.Properties["Revision"].Value = defaultRev;

        if (isNewSheet)
        {
          string docSheetNo = "";
          try
          {
            // The server numbers the new sheet after the previous one. On failure the error is
            // logged, and the sheet becomes an empty string.
            docSheetNo = documentIssueManagement.CalcNewDocSheet(previousDocSheet);
          }
          catch (System.Exception exp)
          {
            Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
            manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Instance, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentIssue"), ""), exp.InnerException != null ? exp.InnerException.Message.Split('\n')[0] : exp.Message);
          }
          docIssueObj.DocSheet.SetValue(docSheetNo);
          docIssueInstance.Properties["Sheet"].Value = docSheetNo;
        }
      }
      else if (creatingDocTitleorSheet.Equals("IntegrationPackage"))
      {
        // In IntegrationPackage mode the imported revision is used as given. Any other mode leaves
        // DocRev unset.
        docIssueObj.DocRev.SetValue(docIssueInstance.Properties["Revision"].ToString());
      }

      docIssueObj.RevNo.SetValue(Convert.ToDouble(docIssueInstance.Properties["RevisionSequence"].ToString()));
      docIssueObj.DocRevText.SetValue(docIssueInstance.Properties["RevisionText"].Value != null ? docIssueInstance.Properties["RevisionText"].Value.ToString() : (driver.GetJobDescription(driver.DefaultJob) + DateTime.Now.ToString()));
      // Fills server defaults before the caller saves or creates the sheet.
      this.PrepareDocumentIssue(ref docIssueObj);

      return docIssueObj;
    }

    private BusinessObjectInstance CorrectDateTimeValues(BusinessObjectInstance instance)
    {
      // Each of the three dates, when present and not blank, is parsed, cut to its short date
      // string, and parsed again. A value with a time part becomes the same day at midnight. Both
      // parses use the current culture.
      if (instance.Properties["PlannedStartDate"].Value != null && instance.Properties["PlannedStartDate"].Value.ToString() != "")
      {
        instance.Properties["PlannedStartDate"].Value = System.DateTime.Parse(this.SetDateTimeValue(instance.Properties["PlannedStartDate"].Value.ToString()));
      }
      if (instance.Properties["PlannedFinishDate"].Value != null && instance.Properties["PlannedFinishDate"].Value.ToString() != "")
      {
        instance.Properties["PlannedFinishDate"].Value = System.DateTime.Parse(this.SetDateTimeValue(instance.Properties["PlannedFinishDate"].Value.ToString()));
      }
      if (instance.Properties["ActualFinishDate"].Value != null && instance.Properties["ActualFinishDate"].Value.ToString() != "")
      {
        instance.Properties["ActualFinishDate"].Value = System.DateTime.Parse(this.SetDateTimeValue(instance.Properties["ActualFinishDate"].Value.ToString()));
      }

      return instance;
    }

    private string SetDateTimeValue(string dateTimeVal)
    {
      return DateTime.Parse(dateTimeVal).ToShortDateString();
    }

    //Used for AnalyzeImport method 
    private string GetIdentifier(System.Collections.Hashtable paramValues)
    {
      // The record is labelled by its document number in square brackets, or by its GUID when the
      // number is missing or blank.
      object objClass = ((Hashtable)paramValues["Instance"])["DOC_NO"];
      if (objClass == null || objClass.ToString().Equals(""))
        return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
      else
        return "[" + objClass.ToString() + "]";
    }

    // Method checks for 'Path', 'FileNumber'  element in XmlNode , 
    // Check weather path from XmlNode is exist in job properties System path
    private void AnalyzeImportDocumentFiles(DocumentIssue docIssue, XmlNode xmlNode, JobDriver jobDriver)
    {
      string docTitle;

      // Files are checked only when the job's IMPORT DocumentFile CHECKED setting is exactly
      // "True".
      if (jobDriver.GetJobPropertyValue("IMPORT", "DocumentFile", "CHECKED").Equals("True"))
      {
        docTitle = "[" + docIssue.DocClass.GetValue() + "-" + docIssue.DocNo.GetValue() + "-" + docIssue.DocSheet.GetValue() + "-" +
              docIssue.DocRev.GetValue() + "]";
        foreach (XmlNode xmlNodeChild in xmlNode.ChildNodes)
        {
          // These are plain text searches on the child's inner XML. An element written in
          // self-closing form does not count as present.
          if (!xmlNodeChild.InnerXml.Contains("<FileNumber>"))
          {
            OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentFile.ToString()), Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentFile.ToString()) + docTitle + " : " + Translator.LoadString("TEXT_LOG_MANDATORY_MISSING_VAL", Translator.GetTermValue("DocumentFile.FileNumber")));
          }
          else if (!xmlNodeChild.InnerXml.Contains("<Path>"))
          {
            OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentFile.ToString()), Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentFile.ToString()) + docTitle + " : " + Translator.LoadString("TEXT_ERROR_NULLPATH") + ". " + Translator.LoadString("TEXT_ERROR_SAME_FOLDER_IN_IMPORT"));
          }
          else
          {
            DocumentFileDriver docFileDriver = new DocumentFileDriver(ElredorConnection);
            docFileDriver.Translator = Translator;
            string importFilePath = "";

            foreach (XmlNode node in xmlNodeChild.ChildNodes)
            {
              if (node.Name.Equals("Path"))
              {
                try
                {
                  // The Path text is resolved against the job's export path joined with the
                  // default job name. A resolving error is reported, and that Path node is
                  // skipped.
                  importFilePath = docFileDriver.GetFilePath(node.InnerText, jobDriver.GetValidFilePath(FilePath.ExportPath) + "\\" + jobDriver.DefaultJob);
                }
                catch (System.Exception exp)
                {
                  OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentFile.ToString()), Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentFile.ToString()) + docTitle + " : " + exp.Message);
                  continue;
                }
                if (xmlNodeChild["Name"] != null)
                {
                  // The file must exist at the resolved folder plus the child's Name element. A
                  // missing Name is reported on its own.
                  if (!System.IO.File.Exists(importFilePath + "\\" + xmlNodeChild["Name"].InnerText))
                  {
                    OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentFile.ToString()), Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentFile.ToString()) + docTitle + " : " + Translator.LoadString("TEXT_LOG_TARGET_FILE_NOT_EXIST"));
                  }
                }
                else
                {
                  OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentFile.ToString()), Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentFile.ToString()) + docTitle + " : " + Translator.LoadString("TEXT_LOG_MISSING_FILENAME"));
                }
              }
            }
          }
        }
      }
    }

    // Return the last revision document object and document revision of last revision
    // Also sets latest revision number to docRev
    DocumentIssue GetLatestDocVersion(DocumentIssueTable docIssueTab, ref string docRev)
    {
      if (docIssueTab != null && docIssueTab.Count != 0)
      {
        double denum = 0;
        double nume = 0;
        DocumentIssue docIssue = null;

        // Keeps the row with the highest RevNo above zero, with the first row winning ties. For
        // example, RevNo 1, 3 and 2 return the 3 row and its DocRev. If no RevNo is above zero,
        // null is returned and docRev keeps its value.
        foreach (DocumentIssue tempDocIssue in docIssueTab.Rows)
        {
          nume = tempDocIssue.RevNo.GetValue(0);
          if (nume > denum)
          {
            denum = nume;
            docRev = tempDocIssue.DocRev.GetValue();
            docIssue = tempDocIssue;
          }
        }

        return docIssue;
      }

      return null;
    }

    // Get latest revision number for document issue sheet
    private string GetLatestRevisionNumber(Hashtable docIssue, ArrayList allRelDocIssues)
    {
      string docRev = "";
      string revNo = "";
      string temp = "";

      ArrayList tempArr = new ArrayList();
      tempArr.AddRange(this.GetDocRevisionsForDocIssue(docIssue, allRelDocIssues));

      // Among the import records of the same class, number and sheet, returns the DOC_REV with the
      // highest integer REV_NO; the first record wins ties. With no matches the result is an empty
      // string.
      for (int i = 0; i < tempArr.Count; i++)
      {
        Hashtable revHashTable = (Hashtable)tempArr[i];
        revNo = ((Hashtable)revHashTable["Instance"])["REV_NO"].ToString();

        if (i.Equals(0))
        {
          temp = revNo;
          docRev = ((Hashtable)revHashTable["Instance"])["DOC_REV"].ToString();
        }
        else
        {
          if (int.Parse(revNo) > int.Parse(temp))
          {
            temp = revNo;
            docRev = ((Hashtable)revHashTable["Instance"])["DOC_REV"].ToString();
          }
        }
      }

      return docRev;
    }

    // Get all available versions of the document from document temp table for the selected doc_Sheet
    private ArrayList GetDocRevisionsForDocIssue(Hashtable docIssue, ArrayList allDocIssues)
    {
      ArrayList tempArr = new ArrayList();

      for (int i = 0; i < allDocIssues.Count; i++)
      {
        Hashtable tempDocIss = (Hashtable)allDocIssues[i];

        // Exact, case-sensitive matches on class, number and sheet. The record passed in is
        // included when it is in the list.
        if (((Hashtable)tempDocIss["Instance"])["DOC_CLASS"].ToString().Equals(((Hashtable)docIssue["Instance"])["DOC_CLASS"].ToString()) &&
            ((Hashtable)tempDocIss["Instance"])["DOC_NO"].ToString().Equals(((Hashtable)docIssue["Instance"])["DOC_NO"].ToString()) &&
            ((Hashtable)tempDocIss["Instance"])["DOC_SHEET"].ToString().Equals(((Hashtable)docIssue["Instance"])["DOC_SHEET"].ToString()))
        {
          tempArr.Add(tempDocIss);
        }
      }

      return tempArr;
    }

    // Check whether more than one sheets exist
    private bool ManySheets(ArrayList docIssues)
    {
      string prev = "";
      string temp = "";

      // Check whether more than one sheets exist
      if (docIssues.Count.Equals(1))
        return false;

      for (int i = 0; i < docIssues.Count; i++)
      {
        Hashtable docIssue = (Hashtable)docIssues[i];

        if (i.Equals(0))
        {
          prev = ((Hashtable)docIssue["Instance"])["DOC_SHEET"].ToString();
        }
        else
        {
          temp = ((Hashtable)docIssue["Instance"])["DOC_SHEET"].ToString();

          if (!temp.ToUpper().Equals(prev.ToUpper()))
            return true;
        }
      }

      return false;
    }

    // Get document object which contain all document versions of specific doc_Number and doc_Sheet
    private DocumentIssueTable GetAllDocumentIssueVersions(string docClass, string docNo, string docSheet)
    {
      DocumentIssueTable sortedTable = new DocumentIssueTable();

      if (this.docIssuesInAnalyzeImport != null)
      {
        // Filters the cached server rows. No server query is made here.
        foreach (DocumentIssue tempDocIssue in docIssuesInAnalyzeImport.Rows)
        {
          if (tempDocIssue.DocClass.GetValue().Equals(docClass) &&
            tempDocIssue.DocNo.GetValue().Equals(docNo) &&
            tempDocIssue.DocSheet.GetValue().Equals(docSheet))
          {
            sortedTable.Add(tempDocIssue);
          }
        }
      }

      return sortedTable;
    }

    private bool IsNewSheet(string docClass, string docNo, string docSheet)
    {
      DocumentIssue docIssue = new DocumentIssue();
      docIssue.DocClass.SetValue(docClass);
      docIssue.DocNo.SetValue(docNo);
      docIssue.DocSheet.SetValue(docSheet);

      // A failed query returns null and is treated like an empty result, so the sheet counts as
      // new.
      DocumentIssueTable docIssueTab = this.QueryDocumentIssues(docIssue);
      if (docIssueTab != null && docIssueTab.Count > 0)
      {
        return false;
      }

      return true;
    }

    private bool IsLatestRevision(BusinessObjectInstance[] docIssueInstances, string docClass, string docNo, string docSheet, string docRev)
    {
      bool isLatest = true;
      string latestDocRev = "";

      foreach (BusinessObjectInstance docIssueInstance in docIssueInstances)
      {
        if (docIssueInstance.Properties["Class"].ToString().Equals(docClass) &&
          docIssueInstance.Properties["Number"].ToString().Equals(docNo) &&
          docIssueInstance.Properties["Sheet"].ToString().Equals(docSheet))
        {
          latestDocRev = docIssueInstance.Properties["RevisionSequence"].ToString();

          // RevisionSequence values must be integer strings. An equal sequence does not make an
          // instance non-latest, so duplicates of the top sequence all stay.
          if (int.Parse(latestDocRev) > int.Parse(docRev))
          {
            isLatest = false;
            break;
          }
        }
      }
      return isLatest;
    }

    // Get default document rev for a docClass
    private string GetDocClassDefaultValue(string docClass, string luName, string entryCode)
    {
      try
      {
        // A failed lookup is logged as a warning and returns an empty string, which callers then
        // use as the value.
        return docActivitiesManagement.GetDocClassDefault(docClass, luName, entryCode);
      }
      catch (System.Exception exp)
      {
        Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
        manager.LogWarning(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.General, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Warning, Translator.LoadString("Type.DocumentIssue"), exp.InnerException != null ? exp.InnerException.Message.Split('\n')[0] : exp.Message);
      }
      return "";
    }

    /// <summary>
    /// Gets count of queryrecord depending on documenttitle table
    /// </summary>
    /// <param name="driver"></param>
    /// <param name="docTitles"></param>
    /// <returns></returns>
    internal long CountByDocTitles(JobDriver driver, DocumentTitleTable docTitles)
    {
      // Get SQL where-condition
      DocumentIssue documentIssueCond = new DocumentIssue();
      this.GetQueryRecord(driver, documentIssueCond);

      // string collection of document number, document classes are equal
      System.Collections.Specialized.StringCollection docNos = new System.Collections.Specialized.StringCollection();

      foreach (DocumentTitle doc in docTitles)
      {
        docNos.Add(doc.DocNo.GetValue());
      }

      // Title numbers go into batches of 1000. For example, 2500 numbers give three queries, at
      // offsets 0, 1000 and 2000.
      int devideBy = 1000;
      int tempDevideQueryIn = 1;
      if (docNos.Count > devideBy)
        tempDevideQueryIn = (int)System.Math.Ceiling((double)docNos.Count / devideBy);

      DocumentIssueTable docIssues;
      Hashtable newRevs = new Hashtable();

      for (int j = 0; j < tempDevideQueryIn; j++)
      {
        // Each batch works on a clone, so its DOC_NO condition does not pile up on the criteria
        // template.
        DocumentIssue qry = (DocumentIssue)documentIssueCond.Clone();

        docIssues = this.QueryDocumentIssues(qry, docNos, devideBy, j * devideBy);

        // Find document issue which are in an document issue table
        foreach (DocumentIssue docIssueToCompare in docIssues.Rows)
        {
          // The same highest-RevNo-per-class#number#sheet rule as Serialize, here on the issue
          // rows alone.
          if (newRevs.Contains((docIssueToCompare.DocClass).GetValue() + "#" + (docIssueToCompare.DocNo).GetValue() + "#" + (docIssueToCompare.DocSheet).GetValue()))
          {
            DocumentIssue docIssueObj = (DocumentIssue)newRevs[(docIssueToCompare.DocClass).GetValue() + "#" + (docIssueToCompare.DocNo).GetValue() + "#" + (docIssueToCompare.DocSheet).GetValue()];
            if (docIssueObj.RevNo.GetValue(0) < docIssueToCompare.RevNo.GetValue(0))
            {
              newRevs.Remove((docIssueObj.DocClass).GetValue() + "#" + (docIssueObj.DocNo).GetValue() + "#" + (docIssueObj.DocSheet).GetValue());
              newRevs.Add((docIssueToCompare.DocClass).GetValue() + "#" + (docIssueToCompare.DocNo).GetValue() + "#" + (docIssueToCompare.DocSheet).GetValue(), docIssueToCompare);
            }
          }
          else
          {
            newRevs.Add((docIssueToCompare.DocClass).GetValue() + "#" + (docIssueToCompare.DocNo).GetValue() + "#" + (docIssueToCompare.DocSheet).GetValue(), docIssueToCompare);
          }
        }
      }
      // The winners replace the field's table, so AnalyseExecuteResults reflects this count.
      documentIssueTable = new DocumentIssueTable();

      IEnumerator e = newRevs.Values.GetEnumerator();
      while (e.MoveNext())
      {
        documentIssueTable.Add((DocumentIssue)e.Current);
      }

      return documentIssueTable.Rows.Count;

    }

    /// <summary>
    /// Gets count of queryrecord depending on documenttitle table
    /// </summary>
    /// <param name="documentIssue"> DocumentIssue </param> 
    /// <param name="titleTable"> DocumentTitleTable </param> 
    /// <returns>int the say of match queryrecord</returns>
    internal long Count(DocumentIssue documentIssue, DocumentTitleTable titleTable)
    {
      // string collection of document number, document classes are equal
      Hashtable newRevs = new Hashtable();

      try
      {
        // A single query with the given template. The field is then rebuilt from only those rows
        // whose class and number appear in the title table.
        this.documentIssueTable = this.QueryDocumentIssues(documentIssue);
        if (null == this.documentIssueTable) return 0;

        string hashkey;
        DocumentIssue docIssueObj;
        // Find document issue which are in an document Title
        foreach (DocumentIssue docIssueToCompare in this.documentIssueTable.Rows)
        {
          // The key joins class, number and sheet without a separator, unlike the # keys used
          // elsewhere.
          hashkey = docIssueToCompare.DocClass.GetValue() + docIssueToCompare.DocNo.GetValue() + docIssueToCompare.DocSheet.GetValue();

          if (this.DocumentIssueInDocumentTitle(titleTable, docIssueToCompare))
          {
            docIssueObj = (DocumentIssue)newRevs[hashkey];
            if (null != docIssueObj)
            {
              if (docIssueObj.RevNo.GetValue(0) < docIssueToCompare.RevNo.GetValue(0))
              {
                newRevs.Remove(hashkey);
                newRevs.Add(hashkey, docIssueToCompare);
              }
            }
            else
            {
              newRevs.Add(hashkey, docIssueToCompare);
            }

          }
        }

        this.documentIssueTable = new DocumentIssueTable();

        IEnumerator e = newRevs.Values.GetEnumerator();
        while (e.MoveNext())
        {
          this.documentIssueTable.Add((DocumentIssue)e.Current);
        }

        return this.documentIssueTable.Rows.Count;
      }
      catch (System.Exception exp)
      {
        // Any failure is logged and counts as zero. The field may still hold the raw query result
        // at that point.
        Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance().LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.General, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Instance, exp);
        return 0;
      }
    }

    /// <summary>
    /// Gets count of queryrecord depending on document a where condition string
    /// </summary>
    /// <param name="sWhere">string</param>
    /// <returns>long count</returns>
    internal long Count(string sWhere)
    {
      // Runs a count on the DOC_ISSUE table with the caller's where text.
      return this.CountExecute("DOC_ISSUE", sWhere);
    }

    /// <summary>
    /// Returns all DocumentIssues (DocumentIssue) within given doc issue number range
    /// </summary>
    /// <param name="docNos"></param>
    /// <param name="maxRows"></param>
    /// <param name="skipRows"></param>
    /// <returns></returns>
    private DocumentIssueTable QueryDocumentIssues(System.Collections.Specialized.StringCollection docNos, int maxRows, int skipRows)
    {
      DocumentIssue documentIssue = new DocumentIssue();

      // Takes the slice of numbers from skipRows up to skipRows + maxRows, capped at the list
      // size. Blank entries leave null slots in the array.
      int tempCount = skipRows + maxRows;
      if (tempCount > (docNos.Count))
      {
        tempCount = docNos.Count;
      }

      string[] tempDocNo = new string[(tempCount - skipRows)];
      for (int i = skipRows; i < tempCount; i++)
      {
        if (!docNos[i].Equals(""))
        {
          tempDocNo[i - skipRows] = docNos[i].ToUpper();
        }
      }

      //NOTE : In query fail some very large documents, so query is deviding to several queries
      System.Collections.ArrayList tempNumberArray = new System.Collections.ArrayList();
      System.Collections.ArrayList tempDocNumberArray = new System.Collections.ArrayList();
      System.Collections.ArrayList numberArray = new System.Collections.ArrayList();

      int fixCount = 0;
      int tempRest = 0;

      // Slices longer than MAXROWSINCONDITION are split into IN conditions of that size each, with
      // one more for the remainder, joined with Or. For a limit N and 2N + 5 numbers, this gives
      // two full chunks and one chunk of 5.
      if ((tempDocNo.Length != 0) && (tempDocNo.Length > AIConstants.MAXROWSINCONDITION))
      {
        tempRest = tempDocNo.Length / AIConstants.MAXROWSINCONDITION;
        numberArray.AddRange(tempDocNo);

        for (int i = 1; i <= tempRest; i++)
        {
          tempDocNumberArray = numberArray.GetRange(fixCount, AIConstants.MAXROWSINCONDITION);
          tempNumberArray.Add(new ElredorSimpleCondition(documentIssue.Columns["DOC_NO"],
                                                     Weltador.Elredor.Data.ElredorConditionOperatorType.ValueIn,
                                                     tempDocNumberArray.ToArray(typeof(string))));
          fixCount = fixCount + AIConstants.MAXROWSINCONDITION;
        }

        if (tempRest * AIConstants.MAXROWSINCONDITION < numberArray.Count)
        {
          tempDocNumberArray = numberArray.GetRange(fixCount, numberArray.Count - (tempRest * AIConstants.MAXROWSINCONDITION));
          tempNumberArray.Add(new ElredorSimpleCondition(documentIssue.Columns["DOC_NO"],
                                                     Weltador.Elredor.Data.ElredorConditionOperatorType.ValueIn,
                                                     tempDocNumberArray.ToArray(typeof(string))));
        }
      }

      // An empty slice adds no DOC_NO condition, so the query is not limited by number.
      if (tempDocNo.Length != 0)
      {
        if (tempRest != 0)
        {
          foreach (ElredorSimpleCondition elredorCondition in tempNumberArray)
          {
            documentIssue.AddCondition(elredorCondition, Weltador.Elredor.Data.ElredorConditionCategoryType.Or);
          }
        }
        else
        {
          ElredorSimpleCondition tempCondi = new ElredorSimpleCondition(documentIssue.Columns["DOC_NO"],
                                                                Weltador.Elredor.Data.ElredorConditionOperatorType.ValueIn,
                                                                tempDocNo);
          documentIssue.AddCondition(tempCondi);
        }
      }

      return QueryDocumentIssue(documentIssue);
    }

    /// <summary>
    /// Returns all DocumentIssues (DocumentIssue) within given doc issue number range
    /// </summary>
    /// <param name="queryRec"></param>
    /// <param name="docNos"></param>
    /// <param name="maxRows"></param>
    /// <param name="skipRows"></param>
    /// <returns></returns>
    private DocumentIssueTable QueryDocumentIssues(DocumentIssue queryRec, System.Collections.Specialized.StringCollection docNos, int maxRows, int skipRows)
    {
      int tempCount = skipRows + maxRows;
      if (tempCount > (docNos.Count))
      {
        tempCount = docNos.Count;
      }

      // Same slicing as the overload above, but always a single IN condition, added to the
      // caller's template. The template is changed in place, which is why callers pass a clone.
      string[] tempDocNo = new string[(tempCount - skipRows)];
      for (int i = skipRows; i < tempCount; i++)
      {
        if (!docNos[i].Equals(""))
        {
          tempDocNo[i - skipRows] = docNos[i].ToUpper();
        }
      }

      ElredorSimpleCondition tempCondi = new ElredorSimpleCondition(queryRec.Columns["DOC_NO"],
                                                            Weltador.Elredor.Data.ElredorConditionOperatorType.ValueIn,
                                                            tempDocNo);
      queryRec.AddCondition(tempCondi);

      return QueryDocumentIssue(queryRec);
    }

    /// <summary>
    /// Gets unpacked version of DocumentIssues based on provided DocumentIssue
    /// </summary>
    /// <param name="documentIssue"></param>
    /// <returns> DocumentIssueTable </returns>
    private DocumentIssueTable QueryDocumentIssues(DocumentIssue documentIssue)
    {
      try
      {
        // The number is upper-cased on the caller's object before the query. A failure is logged
        // and returns null instead of throwing.
        if (!(documentIssue.DocNo.GetValue()).Equals(""))
        {
          string docNo = documentIssue.DocNo.GetValue();
          documentIssue.DocNo.SetValue(docNo.ToUpper());
        }

        return documentIssueManagement.QueryDocumentRevision(documentIssue, this.Options);
      }
      catch (System.Exception exp)
      {
        Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
        manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Instance, Translator.LoadString("Type.DocumentIssue"), Translator.LoadString("TEXT_ERROR_IN_OP", Translator.LoadString("TEXT_QUERY"), exp.InnerException != null ? exp.InnerException.Message.Split('\n')[0] : exp.Message));
        return null;
      }
    }

    private DocumentIssueTable QueryDocumentIssues(DocumentIssue documentIssue, int maxRows, int skipRows)
    {
      try
      {
        if (!(documentIssue.DocNo.GetValue()).Equals(""))
        {
          string docNo = documentIssue.DocNo.GetValue();
          documentIssue.DocNo.SetValue(docNo.ToUpper());
        }

        // Like the overload above, but with paging options built from maxRows and skipRows instead
        // of the driver's Options.
        return documentIssueManagement.QueryDocumentRevision(documentIssue, new ElredorQueryOptions(maxRows, skipRows));
      }
      catch (System.Exception exp)
      {
        Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
        manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Instance, Translator.LoadString("Type.DocumentIssue"), Translator.LoadString("TEXT_ERROR_IN_OP", Translator.LoadString("TEXT_QUERY"), exp.InnerException != null ? exp.InnerException.Message.Split('\n')[0] : exp.Message));
        return null;
      }
    }

    private DocumentIssueTable QueryDocumentIssue(DocumentIssue documentIssue)
    {
      try
      {
        // Runs the template as given, without changing case. A failure is logged and returns null.
        return documentIssueManagement.QueryDocumentRevision(documentIssue, this.Options);
      }
      catch (System.Exception exp)
      {
        Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
        manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Instance, Translator.LoadString("Type.DocumentIssue"), Translator.LoadString("TEXT_ERROR_IN_OP", Translator.LoadString("TEXT_QUERY"), exp.InnerException != null ? exp.InnerException.Message.Split('\n')[0] : exp.Message));
        return null;
      }
    }

    //Saves document issue instance in database
    private bool SaveDocumentIssue(ref DocumentIssue documentIssue, BusinessObjectInstance docSheetInstance)
    {
      try
      {
        // A sheet count of zero, or none, is saved as 1.
        if (documentIssue.NumberOfSheets.GetValue(0).Equals(0))
          documentIssue.NumberOfSheets.SetValue(1);

        // Passed by ref, so after saving, the caller's variable refers to the issue the server
        // returns.
        documentIssueManagement.SaveDocumentRevision(ref documentIssue);
      }
      catch (System.Exception exp)
      {
        Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
        manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Instance, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentIssue"), documentIssue.DocClass.GetValue() + " - " + documentIssue.DocNo.GetValue() + " - " + documentIssue.DocSheet.GetValue() + " - " + documentIssue.DocRev.GetValue()), new Exception(exp.Message, exp.InnerException));
        return false;
      }

      // Responsible person has to be changed after save
      if (this.ChangeResponsiblePerson(docSheetInstance) && docSheetInstance.Properties["ResponsiblePerson"].Value != null)
      {
        documentIssue.DocRespSign.SetValue(docSheetInstance.Properties["ResponsiblePerson"].Value.ToString());
      }

      return true;
    }

    private bool ChangeResponsiblePerson(BusinessObjectInstance docSheetInstance)
    {
      string isAccessOwner = "";

      // Looks up the saved row under the imported revision first. Only then does it try the
      // server's latest revision.
      DocumentIssue docSheetTable = this.ExistDocumentIssue(docSheetInstance.Properties["Class"].ToString(), docSheetInstance.Properties["Number"].ToString().ToUpper(), docSheetInstance.Properties["Sheet"].ToString(), docSheetInstance.Properties["Revision"].ToString());
      if (docSheetTable == null)
      {
        // The saved revision may be the server's latest revision rather than the imported one.
        docSheetTable = this.ExistDocumentIssue(docSheetInstance.Properties["Class"].ToString(), docSheetInstance.Properties["Number"].ToString().ToUpper(), docSheetInstance.Properties["Sheet"].ToString(), this.GetLatestRevision(docSheetInstance.Properties["Class"].ToString(), docSheetInstance.Properties["Number"].ToString().ToUpper(), docSheetInstance.Properties["Sheet"].ToString()));
      }

      // Nothing happens when no responsible person is imported or it equals the current sign, and
      // true is returned.
      if (docSheetInstance.Properties["ResponsiblePerson"].Value != null && docSheetInstance.Properties["ResponsiblePerson"].Value.ToString() != docSheetTable.DocRespSign.GetValue())
      {
        try
        {
          isAccessOwner = docActivitiesManagement.IsUserAccessOwner(docSheetTable.DocClass.GetValue(), docSheetTable.DocNo.GetValue(), docSheetTable.DocSheet.GetValue(), docSheetTable.DocRev.GetValue(), !this.elredorUser.Equals("") ? this.elredorUser.ToUpper() : this.GetUser().ToUpper());          
        }
        catch (Exception exp)
        {
          Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
          manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Warning, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentIssue"), docSheetTable.DocClass.GetValue() + " - " + docSheetTable.DocNo.GetValue() + " - " + docSheetTable.DocSheet.GetValue() + " - " + docSheetTable.DocRev.GetValue()), new Exception(Translator.LoadString("TEXT_ERROR_BO_IMP_ISSUE_ACCESS") + exp.Message));
          return false;
        }

        // The import user must own access to the revision, returned as the string "TRUE".
        // Otherwise the change is logged and refused.
        if (isAccessOwner != "TRUE")
        {
          Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
          manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Warning, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentIssue"), docSheetTable.DocClass.GetValue() + " - " + docSheetTable.DocNo.GetValue() + " - " + docSheetTable.DocSheet.GetValue() + " - " + docSheetTable.DocRev.GetValue()), new Exception(Translator.LoadString("TEXT_ERROR_BO_IMP_ISSUE_NO_ACCESS")));
          return false;
        }

        try
        {
          // Passes the new and the current sign to the server. Any failure is logged and returns
          // false.
          documentIssueManagement.UpdateRespPerson(docSheetTable.DocClass.GetValue(), docSheetTable.DocNo.GetValue(), docSheetTable.DocSheet.GetValue(), docSheetTable.DocRev.GetValue(), docSheetInstance.Properties["ResponsiblePerson"].Value.ToString(), docSheetTable.DocRespSign.GetValue(), "TRUE");
        }
        catch (Exception exp)
        {
          Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
          manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Warning, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentIssue"), docSheetTable.DocClass.GetValue() + " - " + docSheetTable.DocNo.GetValue() + " - " + docSheetTable.DocSheet.GetValue() + " - " + docSheetTable.DocRev.GetValue()), new Exception(Translator.LoadString("TEXT_ERROR_BO_IMP_ISSUE_UPD_RESP") + exp.Message));
          return false;
        }
      }

      return true;
    }

    // Check whether a doc issue exist in DB
    internal DocumentIssue ExistDocumentIssue(DocumentIssue docIssue)
    {
      // Looks the issue up by its own class, number, sheet and revision.
      return this.ExistDocumentIssue(docIssue.DocClass.GetValue(), docIssue.DocNo.GetValue(), docIssue.DocSheet.GetValue(), docIssue.DocRev.GetValue());
    }

    /// <summary>
    /// Check the existence of a document issue
    /// </summary>
    /// <param name="docClass"></param>
    /// <param name="docNo"></param>
    /// <param name="docSheet"></param>
    /// <param name="docRev"></param>
    /// <returns></returns>
    internal DocumentIssue ExistDocumentIssue(string docClass, string docNo, string docSheet, string docRev)
    {
      // The number is upper-cased, but class, sheet and revision are matched as given. The first
      // row is returned; an empty result or a failed query returns null.
      DocumentIssue docIssue = new DocumentIssue();
      docIssue.DocClass.SetValue(docClass);
      docIssue.DocNo.SetValue(docNo.ToUpper());
      docIssue.DocSheet.SetValue(docSheet);
      docIssue.DocRev.SetValue(docRev);

      DocumentIssueTable docIssueTable = this.QueryDocumentIssues(docIssue);
      if (docIssueTable != null && docIssueTable.Count > 0)
      {
        return docIssueTable[0];
      }

      return null;
    }

    /// <summary>
    /// Prepare document issue for save
    /// </summary>
    /// <param name="DocumentIssue"></param>
    internal void PrepareDocumentIssue(ref DocumentIssue docIssue)
    {
      // Local defaults are requested first, then the server fills the rest. A server failure is
      // logged, and the issue keeps only the local defaults.
      docIssue.RequestDefaultValues();

      try // for initializing the datamemberes
      {
        documentIssueManagement.PrepareDocumentRevision(ref docIssue);
      }
      catch (System.Exception exp)
      {
        Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
        manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Instance, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.DocumentIssue"), ""), exp.InnerException != null ? exp.InnerException.Message.Split('\n')[0] : exp.Message);
      }
    }

    /// <summary>
    /// Get latest revision number from the server
    /// </summary>
    /// <param name="docClass"></param>
    /// <param name="docNo"></param>
    /// <param name="docSheet"></param>
    /// <returns></returns>
    internal string GetLatestRevision(string docClass, string docNo, string docSheet)
    {
      try
      {
        // Returns an empty string on failure. Deserialize then falls back to the imported
        // revision.
        return documentIssueManagement.GetLatestRevision(docClass, docNo, docSheet);
      }
      catch (Exception exp)
      {
        Weltador.Application.PlantDesign.CommonControls.Log.LogManager manager = Weltador.Application.PlantDesign.CommonControls.Log.LogManager.Instance();
        manager.LogError(Weltador.Application.PlantDesign.CommonControls.Log.LogFlow.Instance, Weltador.Application.PlantDesign.CommonControls.Log.LogType.Instance, Translator.LoadString("Type.DocumentIssue"), exp.InnerException != null ? exp.InnerException.Message.Split('\n')[0] : exp.Message);
        return "";
      }
    }

    #region public properties

    /// <summary>
    /// Executed query get results
    /// </summary>
    public DocumentIssueTable AnalyseExecuteResults
    {
      // Holds whatever the last Count call built; null before any Count.
      get { return this.documentIssueTable; }
    }

    /// <summary>
    /// document issue object
    /// </summary>
    public DocumentIssue DocumentIssueObject
    {
      get { return this.docIssue; }
    }

    public DocumentIssueTable DocIssuesInAnalyzeImport
    {
      get
      {
        // Null until QueryDocumentIssues(ArrayList) has run.
        if (this.docIssuesInAnalyzeImport != null)
          return this.docIssuesInAnalyzeImport;
        else
          return null;
      }
    }

    #endregion
  }
}
