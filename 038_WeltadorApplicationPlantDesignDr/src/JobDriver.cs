/*
 * Keeps the current user's default job and its property rows in memory and forwards job create,
 * query, save and delete calls to the job management service. Setting Connection must come first:
 * it builds the service objects and the three helper drivers, and loads the lookup data and the
 * help URL. The DEFAULTJOB user property is the source of the default job, and propertyTable is
 * always reloaded for that job. SetJobPropertyValue edits rows in memory and raises DirtyProperty;
 * SaveAIIMJob and SaveJobProperties write them back and raise CurrentJobSaved. Errors from the
 * service calls are rethrown as new exceptions that carry the caught exception's InnerException.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using Weltador.Application.AiimJobManagement;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesign.CommonControls;

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// Holds state for one user session: the connection, the default job id and the property table
    /// loaded for it. None of it is synchronized, so callers are expected to use an instance from
    /// one thread.
    /// </summary>
    public class JobDriver
    {
        // Service Provider
        private ServerInterface serverInterface;
        /// <summary>
        /// Taken from serverInterface in the Connection setter; every private job wrapper below
        /// calls through it, so those wrappers need Connection to have been set.
        /// </summary>
        private IAiimJobManagement aIIMJobManagement;

        // Application objects
        private ElredorActivityContext activityContext;
        private ElredorConnection connection;

        // Aiim Objects
        private string defaultJob;
        /// <summary>
        /// Rows of settings for the job in defaultJob. It is null whenever defaultJob is null, and
        /// the property accessors then return false, "" or null.
        /// </summary>
        private AiimJobPropertiesTable propertyTable;

        private JobPropertyDriver jobPropertyDriver;

        private AiimJobHistoryTable historyTable;

        private JobHistoryDriver jobHistoryDriver;

        private JobUtilityDriver jobUtilityDriver;

        // PD data

        private System.Collections.Hashtable plantDesignBasicData;

        /// <summary>
        /// Maps the keys "1" to "16" (strings, not integers) to two-element arrays of relation
        /// wording.
        /// </summary>
        private System.Collections.Hashtable hardCodedRelTypes;

        //Localization Engine
        private LocalizeEngine translator;

        /// <summary>
        /// Replaced by a new DriverBase each time the lookup data or the help URL is loaded.
        /// </summary>
        private DriverBase db;

        private string projectPath;

        private string helpUrl;

        // Job properties file paths
        private string exportPath;

        private string importPath;

        private string logPath;

        private string defaultFilePath;

        public event EventHandler ConnectionChanged;

        public event EventHandler DefaultJobChanged;

        public event EventHandler DirtyProperty;

        public event EventHandler CurrentJobSaved;

        /// <summary>
        /// Constructor.
        /// </summary>
        public JobDriver(string ProjectPath)
        {
            this.projectPath = ProjectPath;
        }

        /// <summary>
        /// Each raiser checks for subscribers before invoking, so raising with no handlers is a
        /// no-op; handlers run synchronously on the caller's thread.
        /// </summary>
        private void OnConnectionChanged()
        {
            if (ConnectionChanged != null)
                ConnectionChanged(this, new EventArgs());
        }

        private void OnDefaultJobChanged()
        {
            if (DefaultJobChanged != null)
                DefaultJobChanged(this, new EventArgs());
        }

        private void OnDirtyProperty()
        {
            if (DirtyProperty != null)
                DirtyProperty(this, new EventArgs());
        }

        private void OnCurrentJobSaved()
        {
            if (CurrentJobSaved != null)
                CurrentJobSaved(this, new EventArgs());
        }

        /// <summary>
        /// Set the Default Job for the user
        /// </summary>
        public void SetDefaultJobForUser(string jobId)
        {
            // The user property is written first, so if it fails, defaultJob, the property table
            // and the event are left untouched.
            try
            {
                jobUtilityDriver.SetUserProperty(GetElredorUser(), "DEFAULTJOB", jobId);
            }
            catch (Exception)
            {
                // The error text comes from the translator, so Translator must be set before this
                // path can build its message.
                throw new System.Exception(this.translator.LoadString("TEXT_ERROR") + translator.LoadString("TEXT_FAIL_SET_DEF_JOB"));
            }

            // Passing null clears the field, and LoadCurrentJobProperties then sets propertyTable
            // to null.
            this.defaultJob = jobId;
            this.LoadCurrentJobProperties();

            this.OnDefaultJobChanged();
        }

        /// <summary>
        /// Retrives the default job for the current user
        /// </summary>
        public void QueryDefaultJob(AiimJobTable aIIMJobTable)
        {
            try
            {
                // IsDefaultJobAvailable is not a pure check: it overwrites defaultJob from the
                // user property and reloads propertyTable before answering.
                if (IsDefaultJobAvailable() == true)
                {
                    // The condition job carries only the id, so the query narrows to that single
                    // job and fills the caller's table in place.
                    AiimJob aIIMJob = new AiimJob();
                    ((ElredorAlphaAttribute)aIIMJob.JobId).SetValue(defaultJob);

                    this.QueryAiimJob(aIIMJob, aIIMJobTable);
                }
                else
                {
                    // With no default job, the caller's table is emptied rather than left with
                    // rows from an earlier query.
                    aIIMJobTable.Rows.Clear();
                }
            }
            catch (Exception e)
            {
                throw new Exception("Get Default Job For User Failed", e.InnerException);
            }
        }


        /// <summary>
        /// Query jobs matching the condition
        /// </summary>
        public AiimJobTable QueryAIIMJobs(AiimJob aIIMJob)
        {
            return QueryAiimJob(aIIMJob);
        }


        /// <summary>
        /// Query all the jobs in the database
        /// </summary>
        public AiimJobTable QueryAIIMJobs()
        {
            // Passes a freshly constructed AiimJob with no fields set as the query condition.
            return QueryAiimJob(new AiimJob());
        }

        /// <summary>
        /// Create or modify a job and save it
        /// </summary>
        public void SaveAIIMJob(AiimJob aIIMJob, ref bool isSuccess)
        {
            isSuccess = true;
            // Progress runs from 0 to propertyTable.Count + 2: step 1 before the job save, 2 after
            // it, and the maximum after the properties. With 3 property rows the range is 0..5 and
            // the reported steps are 1, 2, 5. propertyTable must be non-null here because Count is
            // read.
            ApplicationProgress.Instance().OnApplicationProgressStart((0), (this.propertyTable.Count + 2));
            ApplicationProgress.Instance().OnApplicationProgressProgress(1);
            try
            {
                // The job goes by ref, so after saving it holds the id the service assigned, and
                // the loop below reads that id.
                this.SaveAiimJob(ref aIIMJob);
            }
            catch (Exception e)
            {
                isSuccess = false;
                // The progress display is closed before rethrowing, so a failed save does not
                // leave it open.
                ApplicationProgress.Instance().OnApplicationProgressFinnish();
                throw new Exception("Save Job Failed", e.InnerException);
            }
            ApplicationProgress.Instance().OnApplicationProgressProgress(2);
            try
            {
                // A new job's first settings were set under its temporary id (JobDetail.OnNewJobCreate):
                // the rows not saved yet go under the id the job is saved with.
                foreach (AiimJobProperties property in this.propertyTable.Rows)
                    if (property.RowState == ElredorDataRowState.Added)
                        property.JobId.SetValue(((ElredorAlphaAttribute)aIIMJob.JobId).GetValue());
                // Only rows in the Added state are re-stamped; rows already loaded for an existing
                // job keep their stored JobId.
                this.SaveJobProperties();

            }
            catch (Exception e)
            {
                isSuccess = false;
                ApplicationProgress.Instance().OnApplicationProgressFinnish();
                throw new Exception("Save Job Properties Failed", e.InnerException);
            }
            ApplicationProgress.Instance().OnApplicationProgressProgress((this.propertyTable.Count + 2));
            try
            {
                // Saving a job always makes it the user's default. That also reloads propertyTable
                // from the database and raises DefaultJobChanged.
                this.SetDefaultJobForUser(((ElredorAlphaAttribute)aIIMJob.JobId).GetValue());
            }
            catch (Exception)
            {
                isSuccess = false;
                throw;
            }
            
            ApplicationProgress.Instance().OnApplicationProgressFinnish();
        }


        /// <summary>
        /// Save the properties in the property container for the current job
        /// </summary>
        public void SaveJobProperties()
        {
            // Persists every row of the in-memory table for the current job, then tells listeners
            // the job is no longer dirty.
            this.jobPropertyDriver.SaveJobProperties(propertyTable);
            this.OnCurrentJobSaved();
        }


        /// <summary>
        /// Delete a job
        /// </summary>
        public void DeleteJob(AiimJob aIIMJob)
        {
            // The service delete happens first; the default is cleared only if the deleted job's
            // id, compared as a string, equals the stored default.
            this.DeleteAiimJob(((ElredorAlphaAttribute)aIIMJob.JobId).GetValue());

            if (aIIMJob.JobId.ToString().Equals(this.defaultJob))
                SetDefaultJobForUser(null);
        }


        /// <summary>
        /// Get the current logged in username
        /// </summary>
        public string GetElredorUser()
        {
            AiimJob aIIMJob = new AiimJob();

            try
            {
                // Queries the server on every call; the user name is not cached, and CurrentUser
                // calls this as well.
                return this.jobUtilityDriver.GetElredorUser();
            }
            catch (Exception e)
            {
                throw new Exception("Getting the current user failed", e.InnerException);
            }
        }

        /// <summary>
        /// Get the job description for the job id
        /// </summary>
        public string GetJobDescription(string jobId)
        {
            try
            {
                return this.GetAiimJobDescription(jobId);
            }
            catch (Exception e)
            {
                throw new Exception("Getting Job description failed", e.InnerException);
            }
        }
        /// <summary>
        /// Get the Language Description 
        /// </summary>
        public string GetLanguageDesc(string langCode, string languageCode)
        {
            try
            {
                // Only langCode is passed to the utility driver.
                return this.jobUtilityDriver.GetLanguageDescription(langCode);
            }
            catch (Exception e)
            {
                throw new Exception("Getting Language Description failed", e.InnerException);
            }

        }

        /// <summary>
        /// Get the Language Code 
        /// </summary>
        public string GetLanguageRfcValue(string language)
        {
            try
            {
                return this.jobUtilityDriver.GetLanguageRfcValue(language);
            }
            catch (Exception e)
            {
                throw new Exception("Getting Language Code failed", e.InnerException);
            }

        }

        /// <summary>
        /// Gets the valid job file path with the replaced
        /// application root. This will automatically check for
        /// the substutition pattern {ApplicationRoot} and replace
        /// it with the root path.
        /// </summary>
        public string GetValidFilePath(FilePath path)
        {
            // Each case substitutes DefaultFilePath for the {ApplicationRoot} token. For example,
            // "{ApplicationRoot}\Export" with a root of "C:\App" gives "C:\App\Export", and paths
            // without the token come back unchanged. The matching path property must have been
            // set, since Replace is called on it.
            switch (path)
            {
                case FilePath.ExportPath:
                    return this.exportPath.Replace("{ApplicationRoot}", DefaultFilePath);
                case FilePath.ImportPath:
                    return this.importPath.Replace("{ApplicationRoot}", DefaultFilePath);
                case FilePath.LogPath:
                    return this.logPath.Replace("{ApplicationRoot}", DefaultFilePath);
                default:
                   // Any FilePath value other than the three handled ones yields an empty string.
                   return ""; 
            }
        }

        /// <summary>
        /// Load and initialize current job properties
        /// </summary>
        void LoadCurrentJobProperties()
        {
            // A null id means no default job. The table is dropped so the property accessors
            // report "no table" instead of showing rows of an earlier job.
            if (defaultJob == null)
            {
                propertyTable = null;
                return;
            }

            // An empty-string id is not treated as absent and is passed to the property driver as
            // is.
            this.propertyTable = jobPropertyDriver.GetJobProperty(this.defaultJob);
        }


        /// <summary>
        /// Load and initialize current job history
        /// </summary>
        void LoadCurrentJobHistory()
        {
            // Same null handling as the property load: history is only fetched for a non-null
            // default job, and HistoryTable exposes the result.
            if (defaultJob == null)
            {
                historyTable = null;
                return;
            }

            this.historyTable = jobHistoryDriver.GetJobHistory(this.defaultJob);
        }


        /// <summary>
        /// QueryDefaultJobAvailable for currentuser
        /// </summary>
        /// <returns>True if the user has a default job, otherwise false</returns>
        bool IsDefaultJobAvailable()
        {
            try
            {
                // The stored user property replaces whatever defaultJob held before, even one set
                // through the DefaultJob setter.
                this.defaultJob =
                    jobUtilityDriver.GetUserProperty(GetElredorUser(), "DEFAULTJOB");
            }
            catch (Exception e)
            {
                throw new Exception("Get Default Job For User Failed", e.InnerException);
            }

            // Properties are reloaded before the length check, so an empty id still goes through
            // LoadCurrentJobProperties.
            this.LoadCurrentJobProperties();

            // An empty string counts as "no default job" and returns false.
            if (this.defaultJob.Length != 0)
                return true;

            return false;
        }



        /// <summary>
        /// Each entry maps a key to the table returned by GetRecordsExecute for a source and its
        /// column list, with an optional filter as the third argument. Consumers look entries up by
        /// these exact key strings. A new Hashtable is created on every call, so Hashtable.Add
        /// never sees a duplicate key across repeated Connection changes.
        /// </summary>
        private void LoadPlantDesignBasicData()
        {
            db = new DriverBase(connection);
            plantDesignBasicData = new Hashtable();

            plantDesignBasicData.Add("CLASS_OBJ_TYPE", db.GetRecordsExecute("equipment_obj_type", "MCH_TYPE"));

            plantDesignBasicData.Add("CLASS_OBJ_LEVEL", db.GetRecordsExecute("equipment_object_level", "OBJ_LEVEL"));

            plantDesignBasicData.Add("OBJ_COST_CENTER", db.GetRecordsExecute("CODE_B", "COMPANY, CODE_B"));

            plantDesignBasicData.Add("OBJ_SITE", db.GetRecordsExecute("USER_ALLOWED_SITE_LOV", "CONTRACT"));

            // The only joined source: two aliased tables matched on the manufacturer id, returning
            // id, part number and name.
            plantDesignBasicData.Add("DESING_PART_MANUFACTURER",
                db.GetRecordsExecute("manufacturer_info m, part_manufacturer p",
                "m.MANUFACTURER_ID, p.PART_NO, m.NAME", "m.MANUFACTURER_ID = p.MANUFACTURER_NO"));

            plantDesignBasicData.Add("DESING_PART_SUPPLIER", db.GetRecordsExecute("SUPPLIER_INFO", "SUPPLIER_ID"));

            plantDesignBasicData.Add("DESING_PART_SITE", db.GetRecordsExecute("USER_ALLOWED_SITE_LOV", "CONTRACT"));

            plantDesignBasicData.Add("DOC_REASON_FOR_ISSUE", db.GetRecordsExecute("document_reason_for_issue", "REASON_FOR_ISSUE"));

            plantDesignBasicData.Add("DOC_LANG_CODE", db.GetRecordsExecute("edm_file_template", "LANGUAGE_CODE"));

            plantDesignBasicData.Add("DOC_FORMAT_SIZE", db.GetRecordsExecute("DOC_CLASS_FORMAT", "FORMAT_SIZE"));

            plantDesignBasicData.Add("DOC_OBJ_CONN_CAT", db.GetRecordsExecute("DOC_REFERENCE_CATEGORY", "CATEGORY"));

            plantDesignBasicData.Add("OBJ_CLASS", db.GetRecordsExecute("PLANT_CLASS", "CLASS"));

            plantDesignBasicData.Add("DESING_PART_NO", db.GetRecordsExecute("PLANT_ARTICLE", "PART_NO"));

            plantDesignBasicData.Add("OBJ_CONN_TYPE", db.GetRecordsExecute("EQUIPMENT_OBJ_CONN_TYPE", "CONNECTION_TYPE"));
        }

        private void LoadHelpBaseUrl()
        {
            // Guarded because this may run with no connection. In that case helpUrl keeps its
            // previous value.
            if (connection != null)
            {
                db = new DriverBase(connection);
                ElredorDataTable dataTable = db.GetRecordsExecute("Elredor_setting", "VALUE", "PARAMETER like 'URL_HELP_BASE'");
                // Takes the VALUE column of the first returned row as the help base URL.
                helpUrl = dataTable.Rows[0]["VALUE"].ToString();
            }
        }

        /// <summary>
        /// Loads the hardcoded relationship types
        /// </summary>
        private void LoadHardCodedRelationTypes()
        {
            // Each array pairs a phrase for one direction of a relation with its reverse. For key
            // "1", index 0 is "can consist of" and index 1 is "can belong to".
            hardCodedRelTypes = new Hashtable();

            hardCodedRelTypes.Add("1", new String[]{ "can consist of", 
                                                     "can belong to"});
            hardCodedRelTypes.Add("2", new String[]{ "can have a design part",
                                                     "can be a design part for"});
            hardCodedRelTypes.Add("3", new String[]{ "can have leaving from",
                                                     "can leave from"});
            hardCodedRelTypes.Add("4", new String[]{ "can have arriving at",
                                                     "can arrive at"});
            hardCodedRelTypes.Add("5", new String[]{ "can be process data for",
                                                     "can have process data"});
            hardCodedRelTypes.Add("6", new String[]{ "can have free functional children",
                                                     "can have a free functional parent"});
            hardCodedRelTypes.Add("7", new String[]{ "can have free locational children",
                                                     "can have a free locational parent"});
            hardCodedRelTypes.Add("8", new String[]{ "can use signals from",
                                                     "can be a signal for"});
            hardCodedRelTypes.Add("9", new String[]{ "can have an additional part",
                                                     "can be an additional part for"});
            hardCodedRelTypes.Add("10", new String[]{ "can consist of process component",
                                                      "can be process component for"});
            hardCodedRelTypes.Add("11", new String[]{ "can have functional children",
                                                      "can have a functional parent"});
            hardCodedRelTypes.Add("12", new String[]{ "can have locational children",
                                                      "can have a locational parent"});
            hardCodedRelTypes.Add("13", new String[]{ "can have product children",
                                                      "can have a product parent"});
            hardCodedRelTypes.Add("14", new String[]{ "can have control children",
                                                      "can have a control parent"});
            hardCodedRelTypes.Add("15", new String[]{ "can have topographical children",
                                                      "can have a topographical parent"});
            hardCodedRelTypes.Add("16", new String[]{ "can have pipe parts",
                                                      "can have a pipe parent"});
        }


        /// <summary>
        /// Delete a job
        /// </summary>
        private void DeleteAiimJob(String jobId)
        {
            try
            {
                // The wrapper below passes on only the caught exception's InnerException, not the
                // exception itself; every private job wrapper in this class follows the same
                // pattern.
                this.aIIMJobManagement.DeleteJob(jobId);
            }
            catch (Exception e)
            {
                throw new System.Exception("WELTADOR Error: Method failure: DeleteJob()", e.InnerException);
            }
        }

        /// <summary>
        /// Retrieve the AiimJob for mentioned AiimJob.
        /// </summary>
        private AiimJob GetAiimJob(AiimJob aiimJob)
        {
            try
            {
                return this.aIIMJobManagement.GetAiimJob(aiimJob);
            }
            catch (Exception e)
            {
                throw new System.Exception("WELTADOR Error: Method failure: GetAiimJob()", e.InnerException);
            }
        }

        /// <summary>
        /// Retrieve the description for the mentioned job id.
        /// </summary>
        private String GetAiimJobDescription(string jobId)
        {
            try
            {
                return this.aIIMJobManagement.GetJobDescription(jobId);
            }
            catch (Exception e)
            {
                throw new System.Exception("WELTADOR Error: Method failure: GetJobDescription()", e.InnerException);
            }
        }

        /// <summary>
        /// Populates the all fields in AIIM Job
        /// </summary>
        private AiimJob PopulateAiimJob(AiimJob aiimJob)
        {
            try
            {
                return this.aIIMJobManagement.PopulateAiimJob(aiimJob);
            }
            catch (Exception e)
            {
                throw new System.Exception("WELTADOR Error: Method failure: PopulateAiimJob()", e.InnerException);
            }
        }

        /// <summary>
        /// Prepare Aiim Job
        /// </summary>
        private void PrepareAiimJob(ref AiimJob aiimJob)
        {
            try
            {
                this.aIIMJobManagement.PrepareAiimJob(ref aiimJob);
            }
            catch (Exception e)
            {
                throw new System.Exception("WELTADOR Error: Method failure: PrepareAiimJob()", e.InnerException);
            }
        }

        /// <summary>
        /// Query Aiim Job
        /// </summary>
        private AiimJobTable QueryAiimJob(AiimJob condition)
        {
            try
            {
                // Both query overloads share the options field, which is fixed when the instance
                // is created.
                return this.aIIMJobManagement.QueryAiimJob(condition, this.options);
            }
            catch (Exception e)
            {
                throw new System.Exception("WELTADOR Error: Method failure: QueryAiimJob()", e.InnerException);
            }
        }

        /// <summary>
        /// Query Aiim Job
        /// </summary>
        private void QueryAiimJob(AiimJob condition, AiimJobTable destination)
        {
            try
            {
                // This overload fills the caller's table instead of returning a new one;
                // QueryDefaultJob uses it.
                this.aIIMJobManagement.QueryAiimJob(condition, options, destination);
            }
            catch (Exception e)
            {
                throw new System.Exception("WELTADOR Error: Method failure: QueryAiimJob()", e.InnerException);
            }
        }

        /// <summary>
        /// Save AIIM Job
        /// </summary>
        private void SaveAiimJob(ref AiimJob aiimJob)
        {
            try
            {
                // By ref so the job returned by the service, with its saved id, reaches
                // SaveAIIMJob.
                this.aIIMJobManagement.SaveAiimJob(ref aiimJob);
            }
            catch (Exception e)
            {
                throw new System.Exception("WELTADOR Error: Method failure: SaveAiimJob()", e.InnerException);
            }
        }


        /// <summary>
        /// Set value for a property. In case the corresponding property does
        /// not exist in the property container a new entry will be added
        /// </summary>
        /// <param name="process">Process name</param>
        /// <param name="subGrp">Sub-group name</param>
        /// <param name="key">Property key</param>
        /// <param name="val">Value</param>
        /// <returns>True on success of false on failure.</returns>
        public bool SetJobPropertyValue(string process, string subGrp, string key, string val)
        {
            // Returns false only when no default job is loaded; otherwise the value is always set
            // or added.
            if (this.propertyTable == null)
                return false;

            // Matching needs all three of process, sub-group and key to be equal, and only the
            // first matching row is updated.
            foreach (AiimJobProperties property in this.propertyTable.Rows)
            {
                if (property.Process.GetValue().Equals(process) &&
                    property.SubGroup.GetValue().Equals(subGrp) &&
                    property.Key.GetValue().Equals(key))
                {
                    property.Value.SetValue(val);
                    this.OnDirtyProperty();//Raise the event that a property has been changed
                    return true;
                }
            }

            // No row matched, so a new row is built for the current default job id. For a job not
            // yet saved, SaveAIIMJob later re-stamps this id.
            AiimJobProperties prop = new AiimJobProperties();
            prop.JobId.SetValue(this.defaultJob);
            prop.Process.SetValue(process);
            prop.SubGroup.SetValue(subGrp);
            prop.Key.SetValue(key);
            prop.Value.SetValue(val);

            // The row lives only in memory until SaveJobProperties writes the table.
            this.propertyTable.Add(prop);

            this.OnDirtyProperty();//Raise the event that a property has been changed
            return true;
        }

        /// <summary>
        /// Notifies listeners that a property value has been changed
        /// </summary>
        public void PropertyValueChanged()
        {
            // For callers that edit rows through PropertiesTable directly and need listeners to
            // mark the job dirty.
            this.OnDirtyProperty();
        }

        /// <summary>
        /// Get value for a given process, subgroup and key combination
        /// </summary>
        public string GetJobPropertyValue(string process, string subGrp, string key)
        {
            // Returns "" both when no table is loaded and when no row matches, so a stored empty
            // value cannot be told apart from a missing one.
            if (this.propertyTable == null)
                return "";

            foreach (AiimJobProperties property in this.propertyTable.Rows)
            {
                if (property.Process.GetValue().Equals(process) &&
                    property.SubGroup.GetValue().Equals(subGrp) &&
                    property.Key.GetValue().Equals(key))
                {
                    return property.Value.GetValue();
                }
            }

            return "";
        }

        public ArrayList GetPropertiesWithValues(string process, string subGrp)
        {
            // Each added element is a string[2] holding { key, value }. Rows whose value is "" are
            // skipped.
            ArrayList ret = new ArrayList();
            // Unlike the other accessors, this returns null rather than an empty result when no
            // table is loaded; with a table and no matches it returns an empty list.
            if (this.propertyTable == null)
                return null;

            foreach (AiimJobProperties property in this.propertyTable.Rows)
            {
                if (property.Process.GetValue().Equals(process) &&
                    property.SubGroup.GetValue().Equals(subGrp) && !property.Value.GetValue().Equals(""))
                {
                    string[] keyValue = { property.Key.GetValue(), property.Value.GetValue() };
                    ret.Add(keyValue);
                }
            }

            return ret;
        }

        /// <summary>
        /// Database connection
        /// </summary>
        public ElredorConnection Connection
        {
            get { return this.connection; }
            // Order matters: the activity context, server interface and job management come first,
            // then the three drivers get the same connection, then lookup data is loaded, and the
            // event fires last so handlers see a fully built driver. Setting a connection does not
            // reload the default job or its properties.
            set
            {
                this.connection = value;
                activityContext = new ElredorActivityContext(this.connection, "");
                serverInterface = new ServerInterface(activityContext);

                aIIMJobManagement = serverInterface.AiimJobManagement;
                jobPropertyDriver = new JobPropertyDriver();
                jobPropertyDriver.Connection = value;
                jobHistoryDriver = new JobHistoryDriver();
                jobHistoryDriver.Connection = value;
                jobUtilityDriver = new JobUtilityDriver();
                jobUtilityDriver.Connection = value;

                LoadPlantDesignBasicData();
                LoadHardCodedRelationTypes();
                LoadHelpBaseUrl();

                OnConnectionChanged();
            }
        }

        /// <summary>
        /// Property setter and getter for Localize engine
        /// </summary>
        public LocalizeEngine Translator
        {
            set { this.translator = value; }
            get { return this.translator; }

        }
        /// <summary>
        /// Default job id to use
        /// </summary>
        public string DefaultJob
        {
            get { return this.defaultJob; }
            // Reloads the properties for the new id but neither writes the DEFAULTJOB user
            // property nor raises DefaultJobChanged, unlike SetDefaultJobForUser.
            set
            {
                this.defaultJob = value;
                this.LoadCurrentJobProperties();
            }
        }

        /// <summary>
        /// Current job history items
        /// </summary>
        public JobHistoryDriver JobHistoryDriver
        {
            get { return jobHistoryDriver; }
        }

        /// <summary>
        /// Elredor User that will be added as "creator" OR "last modified by" for objects
        /// </summary>
        public string CurrentUser
        {
            // Not a stored value: each read makes a server call through GetElredorUser.
            get
            {
                return this.GetElredorUser();
            }
        }
        /// <summary>
        /// Projects work path
        /// </summary>
        public string ProjectPath
        {
            get
            {
                return this.projectPath;
            }
        }

        /// <summary>
        /// Returns the plant design basic data
        /// </summary>
        public System.Collections.Hashtable PlantDesignBasicData
        {
            get
            {
                return this.plantDesignBasicData;
            }
        }

        /// <summary>
        /// Returns the hard coded relationship types
        /// </summary>
        public System.Collections.Hashtable HardCodedRelationTypes
        {
            get
            {
                return this.hardCodedRelTypes;
            }
        }

        /// <summary>
        /// Returns the container with the properties
        /// </summary>
        internal AiimJobPropertiesTable PropertiesTable
        {
            get { return this.propertyTable; }
        }

        /// <summary>
        /// Returns the container with the job history items
        /// </summary>
        internal AiimJobHistoryTable HistoryTable
        {
            // Remains null unless LoadCurrentJobHistory has run for a non-null default job.
            get { return this.historyTable; }
        }

        public String URL_HELP_BASE
        {
            // Set only by LoadHelpBaseUrl during a Connection change; it stays null before that.
            get { return this.helpUrl; }
        }

        /// <summary>
        /// Property getter and setter for export path
        /// </summary>
        public string ExportPath
        {
            get { return this.exportPath; }
            set { this.exportPath = value; }
        }

        /// <summary>
        /// Property getter and setter for import path
        /// </summary>
        public string ImportPath
        {
            get { return this.importPath; }
            set { this.importPath = value; }
        }

        /// <summary>
        /// Property getter and setter for log path 
        /// </summary>
        public string LogPath
        {
            get { return this.logPath; }
            set { this.logPath = value; }
        }

        public string DefaultFilePath
        {
            get
            {
                // A null or empty value falls back to the application's startup folder, which is
                // also what GetValidFilePath substitutes for {ApplicationRoot}.
                if (string.IsNullOrEmpty(defaultFilePath))
                    return System.Windows.Forms.Application.StartupPath;
                else return defaultFilePath;
            }
            set { defaultFilePath = value; }
        }

        /// <summary>
        /// Used as the query options for every QueryAiimJob call made by this driver.
        /// </summary>
        private ElredorQueryOptions options = new ElredorQueryOptions(-1, -1);
    }
}
