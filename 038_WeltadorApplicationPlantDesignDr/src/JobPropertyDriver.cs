using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.AiimJobManagement;
using Weltador.Elredor.Data;
using System;

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    ///  The Driver class that handle the communications between
    ///  server and presentation layers
    /// 
    /// </summary>
    public class JobPropertyDriver
    {
        /// <summary>
        /// The serverInterface for database connection
        /// </summary>
        private ServerInterface serverInterface;

        /// <summary>
        /// The AIIMRelation
        /// </summary>
        private IAiimJobPropertiesManagement jobPropertyManagement;

        /// <summary>
        /// The Activitycontext
        /// </summary>
        private ElredorActivityContext activityContext;

        /// <summary>
        /// The connection for database accessing
        /// </summary>
        private ElredorConnection connection;

        /// <summary>
        /// The Qyery Recored
        /// </summary>
        private AiimJobProperties recJobProperty;

        /// <summary>
        /// The Querty Option
        /// </summary>
        private ElredorQueryOptions options = new ElredorQueryOptions(-1, -1);

        /// <summary>
        /// Initializes a new instance of the <see cref="JobPropertyDriver"/> class.
        /// </summary>
        public JobPropertyDriver()
        {
        }

        /// <summary>
        /// Returns a job property.aiimjob table wit value steading a parameteerized method.
        /// This is for checking in client when the parameter is param:$JOB_ID...
        /// </summary>
        /// <param name="jobId">The JobId</param>
        /// <param name="process">The Process</param>
        /// <param name="subGrp">The SubGroup</param>
        /// <param name="key">The Key</param>
        /// <returns></returns>
        public AiimJobProperties GetJobProperty(string jobId, string process, string subGrp, string key)
        {
            AiimJobProperties jb = new AiimJobProperties();
            jb.JobId.SetValue(jobId);
            jb.Process.SetValue(process);
            jb.SubGroup.SetValue(subGrp);
            jb.Key.SetValue(key);
            AiimJobPropertiesTable jbTab = this.QueryAiimJobProperties(jb);
            // jbTab[0] is only read when the query returned at least one row; otherwise an empty
            // record is returned. QueryAiimJobProperties throws on failure
            // instead of returning null.
            if (jbTab != null && jbTab.Count > 0)
                return jbTab[0];
            else
                return new AiimJobProperties();
        }

        /// <summary>
        /// Returns a table filled with all the AiimJobProperties for a particular job.
        /// </summary>
        /// <param name="jobId">The JobId</param>
        /// <returns></returns>
        public AiimJobPropertiesTable GetJobProperty(string jobId)
        {
            AiimJobProperties jb = new AiimJobProperties();
            jb.JobId.SetValue(jobId);
            AiimJobPropertiesTable jbTab = this.QueryAiimJobProperties(jb);
            if (jbTab != null)
                return jbTab;
            else
                return new AiimJobPropertiesTable();
        }


        /// <summary>
        /// Does Save a List of <see cref="AiimJobPropertiesTable"/>
        /// </summary>
        /// <param name="table">the table</param>
        public void SaveJobProperties(AiimJobPropertiesTable table)
        {
            // The progress counter starts at 2 and goes up by one for each row, whether or not
            // that row is saved.
            int progress = 2;
            foreach (AiimJobProperties record in table.Rows)
            {
                CommonControls.ApplicationProgress.Instance().OnApplicationProgressProgress(progress++);
                AiimJobProperties jb = record;
                // Only new or modified rows are sent to the server; unchanged rows are skipped,
                // and deleted rows are never removed through this method.
                if (record.RowState == Weltador.Elredor.Data.ElredorDataRowState.Added || record.RowState == Weltador.Elredor.Data.ElredorDataRowState.Modified)
                {
                    // SaveAiimJobProperties rethrows a failed save, so the loop stops at the
                    // first row that fails.
                    this.SaveAiimJobProperties(ref jb);
                }
            }
        }

        /// <summary>
        /// Saves the Job Property.If job doesnt exit a new property is
        /// created for it otherwise the existing JobProperty is taken 
        /// and the value is changed accordingly.
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="process"></param>
        /// <param name="subGrp"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public void SaveJobProperty(string jobId, string process, string subGrp, string key, string val)
        {
            AiimJobProperties jobp;
            // ExistJobProperty stores the first match in recJobProperty as a side effect; the else
            // branch below depends on that call having just run.
            bool result = ExistJobProperty(jobId, process, subGrp, key);
            if (!result)
            {
                jobp = new AiimJobProperties();
                jobp.JobId.SetValue(jobId);
                jobp.Process.SetValue(process);
                jobp.SubGroup.SetValue(subGrp);
                jobp.Key.SetValue(key);
            }
            else
            {
                // Reuses the stored record, so the save updates the existing row instead of adding
                // a duplicate under the same job id, process, sub group and key.
                jobp = recJobProperty;
            }
            jobp.Value.SetValue(val);
            // Save errors are rethrown, so the caller learns when the value was not stored.
            this.SaveAiimJobProperties(ref jobp);
        }

        /// <summary>
        ///  To get job value according to the key
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="subGrp"></param>
        /// <param name="process"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetJobPropertyValue(string jobId, string process, string subGrp, string key)
        {
            AiimJobProperties aimProp = GetJobProperty(jobId, process, subGrp, key);
            // GetJobProperty never returns null, so the empty-string branch below is not reached
            // by that path.
            if ( aimProp != null ) {
                return aimProp.Value.ToString ();
            }
            else {
                return "";
            }
        }

        /// <summary>
        /// Gives the same answer as the private ExistJobProperty, but does not set recJobProperty.
        /// </summary>
        public bool ExistAIIMJobProperty(string jobId, string process, string subGrp, string key)
        {
            AiimJobProperties SearchAiimJobProperty = new AiimJobProperties();
            SearchAiimJobProperty.JobId.SetValue(jobId);
            SearchAiimJobProperty.Process.SetValue(process);
            SearchAiimJobProperty.SubGroup.SetValue(subGrp);
            SearchAiimJobProperty.Key.SetValue(key);
            AiimJobPropertiesTable objJobPropTab = this.QueryAiimJobProperties(SearchAiimJobProperty);
            if (objJobPropTab.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the aiimProrertyTable
        /// </summary>
        public AiimJobPropertiesTable AIIMJobPropertiesTable
        {
            get
            {
                return this.QueryAllJobProperties();
            }
        }

        /// <summary>
        /// Gets the Full JobProperty Table
        /// </summary>
        /// <returns></returns>
        private AiimJobPropertiesTable QueryAllJobProperties()
        {
            // A record with no fields set is used as the condition, so this queries every job
            // property row. The property getter runs this query again on each read.
            AiimJobProperties jb = new AiimJobProperties();
            return this.QueryAiimJobProperties(jb);
        }

        /// <summary>
        /// Returns true if a job property for a particular jobid already exists.
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="process"></param>
        /// <param name="subGrp"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool ExistJobProperty(string jobId, string process, string subGrp, string key)
        {
            AiimJobProperties exProp = new AiimJobProperties();
            exProp.JobId.SetValue(jobId);
            exProp.Process.SetValue(process);
            exProp.SubGroup.SetValue(subGrp);
            exProp.Key.SetValue(key);
            AiimJobPropertiesTable jbTab = this.QueryAiimJobProperties(exProp);
            if (jbTab.Count > 0)
            {
                recJobProperty = jbTab[0];
                return true;
            }
            else
                return false;
        }

        #region Private Methods

        /// <summary>
        /// Gets the Aiim Job properties based on value of aiimJobProperties
        /// </summary>
        /// <param name="aiimJobProperties">The AiimJobProperties</param>
        /// <returns></returns>
        private AiimJobProperties GetAiimJobProperties(AiimJobProperties aiimJobProperties)
        {
            try
            {
                return jobPropertyManagement.GetAiimJobProperties(aiimJobProperties);
            }
            catch(Exception e)
            {
                // Only the inner exception is wrapped, so the top-level message is lost, and the
                // cause is null when the original exception had no inner one. The same pattern is
                // used in the other wrappers below.
                throw new Exception("WELTADOR Error: Method failure: GetAiimJobProperties()",e.InnerException);
            }
        }

        /// <summary>
        ///  Populates the AiimproProperties
        /// </summary>
        /// <param name="aiimJobProperties">The aiim Propertie</param>
        /// <returns></returns>
        private AiimJobProperties PopulateAiimJobProperties(AiimJobProperties aiimJobProperties)
        {
            try
            {
                return jobPropertyManagement.PopulateAiimJobProperties(aiimJobProperties);
            }
            catch (Exception e)
            {
                throw new Exception("WELTADOR Error: Method failure: PopulateAiimJobProperties()",e.InnerException);
            }
        }

        /// <summary>
        /// Preapare the Aim Job Property
        /// </summary>
        /// <param name="aiimJobProperties">The Aim jobproperties</param>
        private void PrepareAiimJobProperties(ref AiimJobProperties aiimJobProperties)
        {
            try
            {
                jobPropertyManagement.PrepareAiimJobProperties(ref aiimJobProperties);
            }
            catch (Exception e)
            {
                throw new Exception("WELTADOR Error: Method failure: PrepareAiimJobProperties()",e.InnerException);
            }
        }

        /// <summary>
        /// Query the Aim Job property
        /// </summary>
        /// <param name="condition">The condition</param>
        /// <returns></returns>
        private AiimJobPropertiesTable QueryAiimJobProperties(AiimJobProperties condition)
        {
            try
            {
                return jobPropertyManagement.QueryAiimJobProperties(condition, options);
            }
            catch (Exception e)
            {
                throw new Exception("WELTADOR Error: Method failure: QueryAiimJobProperties()",e.InnerException);
            }
        }

        /// <summary>
        /// Query the Aim Job property
        /// </summary>
        /// <param name="condition">The condition</param>
        private void QueryAiimJobProperties(AiimJobProperties condition, AiimJobPropertiesTable destination)
        {
            try
            {
                jobPropertyManagement.QueryAiimJobProperties(condition, options, destination);
            }
            catch (Exception e)
            {
                throw new Exception("WELTADOR Error: Method failure: QueryAiimJobProperties()",e.InnerException);
            }
        }

        /// <summary>
        /// Saves the Save Aiim Job Property
        /// </summary>
        /// <param name="aiimJobProperties">the changed Job Property</param>
        private void SaveAiimJobProperties(ref AiimJobProperties aiimJobProperties)
        {
            try
            {
                // Exceptions are wrapped and rethrown here, like the other private wrappers.
                jobPropertyManagement.SaveAiimJobProperties(ref aiimJobProperties);
            }
            catch (System.Exception e)
            {                                
                throw new Exception("WELTADOR Error: Method failure: SaveAiimJobProperties()",e.InnerException);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets or gets the Connection for database access.
        /// </summary>
        public ElredorConnection Connection
        {
            set
            {
                // Every property set creates a new context and server interface; the management
                // object is only available after the connection has been assigned.
                connection = value;
                activityContext = new ElredorActivityContext(connection, "");
                serverInterface = new ServerInterface(activityContext);
                this.jobPropertyManagement = serverInterface.AiimJobPropertiesManagement;
            }
            get
            {
                return connection;
            }
        }

        #endregion
    }
}
