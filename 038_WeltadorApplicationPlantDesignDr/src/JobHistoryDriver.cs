using System;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.AiimJobManagement;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.CommonControls;

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    ///  The Driver class that handle the communications between
    ///  server and presentation layers
    /// 
    /// </summary>
    public class JobHistoryDriver 
	{
		/// <summary>
		/// The Activitycontext
		/// </summary>
		private ElredorActivityContext activityContext;

		/// <summary>
		/// The connection for database accessing
		/// </summary>
		private ElredorConnection connection;

		/// <summary>
		/// The serverInterface for database connection
		/// </summary>
		private ServerInterface serverInterface;

		/// <summary>
		/// The AIIMRelation
		/// </summary>
		private IAiimJobHistoryManagement jobHistoryManagement;

		/// <summary>
		/// The Qyery Recored
		/// </summary>
		private AiimJobHistory recJobHistory;

		/// <summary>
		/// The Querty Option
		/// </summary>
		private ElredorQueryOptions options = new ElredorQueryOptions(-1, -1);


        /// <summary>
        /// Initializes a new instance of the <see cref="JobHistoryDriver"/> class.
        /// </summary>
        public JobHistoryDriver()
		{
		}

		/// <summary>
		/// getJob history of current job
		/// </summary>
		/// <param name="jobId">the jobid</param>
		/// <returns></returns>
		public AiimJobHistoryTable GetJobHistory(string jobId)
		{
			// Builds a query record that filters only on job id; the other fields are left unset
			// so the server query matches every entry of that job.
			AiimJobHistory jh = new AiimJobHistory();
			jh.JobId.SetValue(jobId);
			AiimJobHistoryTable jbTab = this.QueryAiimJobHistory(jh);
			// QueryAiimJobHistory logs and returns null when the server call fails, so a failure
			// gives the caller an empty table rather than an exception.
			if (jbTab != null)
				return jbTab;
			else
				return new AiimJobHistoryTable();
		}


		/// <summary>
		/// save job history of current operation
		/// </summary>
		/// <param name="jobHistory"></param>
		/// <returns></returns>
		public bool SaveHistory(AiimJobHistory jobHistory)
		{
			// The ref is passed to the server call, but the updated record is not handed back to
			// the caller, who only learns success or failure.
			return SaveAiimJobHistory(ref jobHistory);
		}

        /// <summary>
        /// To get the seq if jobhistory of the current job
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public int GetNextSequence(string jobId)
		{
			AiimJobHistory his = new AiimJobHistory();
			his.JobId.SetValue(jobId);

			// The count of existing entries plus one is only a starting guess; gaps or
			// out-of-order numbers mean that number may already be in use. For example, entries 1,
			// 2 and 4 give a count of 3, so the search starts at 4, finds it taken and returns 5.
			AiimJobHistoryTable existing = QueryAiimJobHistory(his);
			int next = (existing != null ? existing.Count : 0) + 1;
			bool unique =true;
			// Steps upward one number at a time until no entry has that job id and sequence
			// number, which is one server query for each number that is already taken.
			while(unique)
			{
				AiimJobHistory jbHis = new AiimJobHistory();
				jbHis.JobId.SetValue(jobId);
				jbHis.SeqNo.SetValue(next);
				// If a query fails, QueryAiimJobHistory returns null and the result is treated as
				// an empty table; the same applies to the first query above.
				AiimJobHistoryTable found = QueryAiimJobHistory(jbHis);
				if (found != null && !found.Count.Equals(0))
				{
					next++;
				}
				else
				{
					unique = false;
				}
			}

			return next;
		}


		/// <summary>
		/// get AIMJobHistory
		/// </summary>
		/// <param name="aiimJobHistory"></param>
		/// <returns></returns>
		private AiimJobHistory GetAiimJobHistory(AiimJobHistory aiimJobHistory)
		{
			try
			{
				return jobHistoryManagement.GetAiimJobHistory(aiimJobHistory);
			}
			catch (Exception ex)
			{
				LogManager.Instance().LogError(LogFlow.Window, LogType.Failure, ex);
				return null;
			}
		}


		/// <summary>
		/// populate AIMJobHistory
		/// </summary>
		/// <param name="aiimJobHistory"></param>
		/// <returns></returns>
		private AiimJobHistory PopulateAiimJobHistory(AiimJobHistory aiimJobHistory)
		{
			try
			{
				return jobHistoryManagement.PopulateAiimJobHistory(aiimJobHistory);
			}
			catch (Exception ex)
			{
				LogManager.Instance().LogError(LogFlow.Window, LogType.Failure, ex);
				return null;
			}
		}


		/// <summary>
		/// Preapare the AIMJobHistory Record
		/// </summary>
		/// <param name="aiimJobHistory"></param>
		private void PrepareAiimJobHistory(ref AiimJobHistory aiimJobHistory)
		{
			try
			{
				jobHistoryManagement.PrepareAiimJobHistory(ref aiimJobHistory);
			}
			catch (Exception ex)
			{
				LogManager.Instance().LogError(LogFlow.Window, LogType.Failure, ex);
			}
		}

		/// <summary>
		/// Query AIMJobHistory
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		private AiimJobHistoryTable QueryAiimJobHistory(AiimJobHistory condition)
		{
			try
			{
				return jobHistoryManagement.QueryAiimJobHistory(condition, options);
			}
			catch (Exception ex)
			{
                // Failures are logged and turned into null, so every caller has to handle a null
                // table.
                LogManager.Instance().LogError(LogFlow.Window, LogType.Failure, ex);
				return null;
			}
		}

		/// <summary>
		/// Query AIMJobHistory
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		private void QueryAiimJobHistory(AiimJobHistory condition, AiimJobHistoryTable destination)
		{
			try
			{
                jobHistoryManagement.QueryAiimJobHistory(condition, options, destination);
			}
			catch (Exception ex)
            {
                LogManager.Instance().LogError(LogFlow.Window, LogType.Failure, ex);
			}
		}

		/// <summary>
		/// Sava AIMJobHistory
		/// </summary>
		/// <param name="aiimJobHistory"></param>
		private bool SaveAiimJobHistory(ref AiimJobHistory aiimJobHistory)
		{
			try
			{
				jobHistoryManagement.SaveAiimJobHistory(ref aiimJobHistory);
				return true;
			}
			catch (Exception ex)
			{
                // The exception is logged and the caller sees only false, with no reason given.
                LogManager.Instance().LogError(LogFlow.Window, LogType.Failure, ex);
                return false;
			}
		}


		/// <summary>
		/// Deletes the AIMJobHistory  record
		/// </summary>
		/// <param name="deleteHistoryTab">The Deleted Record</param>
		public void DeleteHistory(AiimJobHistoryTable deleteHistoryTab)
		{
			try
			{
				// Failures are logged and not rethrown, so the caller cannot tell whether the
				// delete happened.
				jobHistoryManagement.DeleteHistory(ref deleteHistoryTab);
			}
			catch (Exception ex)
			{
                LogManager.Instance().LogError(LogFlow.Window, LogType.Failure, ex);
			}
		}

		/// <summary>
		/// Sets or gets the Connection for database access.
		/// </summary>
		public ElredorConnection Connection
		{
			set
			{
				connection = value;
				// Setting the connection rebuilds the activity context and the server interface;
				// until this setter runs, jobHistoryManagement is null and every call fails.
				activityContext = new ElredorActivityContext(connection, "");
				serverInterface = new ServerInterface (activityContext);
				this.jobHistoryManagement = serverInterface.AiimJobHistoryManagement;

			}
			get
			{
				return connection;
			}
		}
	}
}
