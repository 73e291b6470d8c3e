/*
 * Client-side proxy that carries out four job-related interfaces by forwarding every call to a
 * named ElredorActivityCommand. The context constructor creates one command per operation, named
 * "Interface.Method", and each method only packs its arguments for that command and unpacks what
 * comes back. Record operations follow fixed shapes: Get and Populate pass the input plus a fresh
 * empty result object and return that result; Prepare, Save and DeleteHistory pass a single
 * object; Query wraps condition, options and a destination table in an ElredorActivityQueryRow for
 * ExecuteReader. Scalar operations build an ElredorDataRow of named text parameters, then read
 * back in/out values and the "__RESULT" entry.
 */
using System.Data;
using System.Runtime.CompilerServices;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
namespace Weltador.Application.AiimJobManagement
{
    /// <summary>
    /// All interface members are implemented explicitly, so they are reachable only through an
    /// interface-typed reference, such as the properties below.
    /// </summary>
    public class ServerInterface : ElredorActivityHandlerBase, IAiimJobHistoryManagement, IAiimJobManagement, IAiimJobPropertiesManagement, IAiimJobUtilityManagement
    {
        /// <summary>
        /// Each of these four properties returns this same instance typed as one interface, letting
        /// callers reach the explicit implementations without casting.
        /// </summary>
        public IAiimJobHistoryManagement AiimJobHistoryManagement
        {
            get
            {
                return this;
            }
        }
        public IAiimJobManagement AiimJobManagement
        {
            get
            {
                return this;
            }
        }
        public IAiimJobPropertiesManagement AiimJobPropertiesManagement
        {
            get
            {
                return this;
            }
        }
        public IAiimJobUtilityManagement AiimJobUtilityManagement
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// One command per interface operation, all created by the context constructor; with the
        /// parameterless constructor every field stays null and any operation throws
        /// NullReferenceException.
        /// </summary>
        private ElredorActivityCommand aiimJobHistoryManagementDeleteHistory;
        private ElredorActivityCommand aiimJobHistoryManagementGetAiimJobHistory;
        private ElredorActivityCommand aiimJobHistoryManagementPopulateAiimJobHistory;
        private ElredorActivityCommand aiimJobHistoryManagementPrepareAiimJobHistory;
        private ElredorActivityCommand aiimJobHistoryManagementQueryAiimJobHistory;
        private ElredorActivityCommand aiimJobHistoryManagementSaveAiimJobHistory;
        private ElredorActivityCommand aiimJobManagementDeleteJob;
        private ElredorActivityCommand aiimJobManagementGetAiimJob;
        private ElredorActivityCommand aiimJobManagementGetJobDescription;
        private ElredorActivityCommand aiimJobManagementPopulateAiimJob;
        private ElredorActivityCommand aiimJobManagementPrepareAiimJob;
        private ElredorActivityCommand aiimJobManagementQueryAiimJob;
        private ElredorActivityCommand aiimJobManagementSaveAiimJob;
        private ElredorActivityCommand aiimJobPropertiesManagementGetAiimJobProperties;
        private ElredorActivityCommand aiimJobPropertiesManagementPopulateAiimJobProperties;
        private ElredorActivityCommand aiimJobPropertiesManagementPrepareAiimJobProperties;
        private ElredorActivityCommand aiimJobPropertiesManagementQueryAiimJobProperties;
        private ElredorActivityCommand aiimJobPropertiesManagementSaveAiimJobProperties;
        private ElredorActivityCommand aiimJobUtilityManagementGetDescription;
        private ElredorActivityCommand aiimJobUtilityManagementGetElredorSessionUser;
        private ElredorActivityCommand aiimJobUtilityManagementGetElredorUser;
        private ElredorActivityCommand aiimJobUtilityManagementGetISOLanguage;
        private ElredorActivityCommand aiimJobUtilityManagementGetUserPropertyValue;
        private ElredorActivityCommand aiimJobUtilityManagementPopulateElredorUser;
        private ElredorActivityCommand aiimJobUtilityManagementPrepareElredorUser;
        private ElredorActivityCommand aiimJobUtilityManagementQueryElredorUser;
        private ElredorActivityCommand aiimJobUtilityManagementSaveElredorUser;
        private ElredorActivityCommand aiimJobUtilityManagementSetUserPropertyValue;
        private ElredorActivityCommand aiimJobUtilityManagementQueryLanguageCode;

        /// <summary>
        /// Passes a null context to the base and creates no commands; only the context constructor
        /// yields an instance whose operations can run.
        /// </summary>
        public ServerInterface()
            : base(null)
        {
        }

        public ServerInterface(ElredorActivityContext ctx)
            : base(ctx)
        {
            // Each string is the activity name the command runs, written as interface name, dot,
            // method name; it must stay in step with the method that uses the field.
            this.aiimJobHistoryManagementDeleteHistory = new ElredorActivityCommand(ctx, "AiimJobHistoryManagement.DeleteHistory");
            this.aiimJobHistoryManagementGetAiimJobHistory = new ElredorActivityCommand(ctx, "AiimJobHistoryManagement.GetAiimJobHistory");
            this.aiimJobHistoryManagementPopulateAiimJobHistory = new ElredorActivityCommand(ctx, "AiimJobHistoryManagement.PopulateAiimJobHistory");
            this.aiimJobHistoryManagementPrepareAiimJobHistory = new ElredorActivityCommand(ctx, "AiimJobHistoryManagement.PrepareAiimJobHistory");
            this.aiimJobHistoryManagementQueryAiimJobHistory = new ElredorActivityCommand(ctx, "AiimJobHistoryManagement.QueryAiimJobHistory");
            this.aiimJobHistoryManagementSaveAiimJobHistory = new ElredorActivityCommand(ctx, "AiimJobHistoryManagement.SaveAiimJobHistory");
            this.aiimJobManagementDeleteJob = new ElredorActivityCommand(ctx, "AiimJobManagement.DeleteJob");
            this.aiimJobManagementGetAiimJob = new ElredorActivityCommand(ctx, "AiimJobManagement.GetAiimJob");
            this.aiimJobManagementGetJobDescription = new ElredorActivityCommand(ctx, "AiimJobManagement.GetJobDescription");
            this.aiimJobManagementPopulateAiimJob = new ElredorActivityCommand(ctx, "AiimJobManagement.PopulateAiimJob");
            this.aiimJobManagementPrepareAiimJob = new ElredorActivityCommand(ctx, "AiimJobManagement.PrepareAiimJob");
            this.aiimJobManagementQueryAiimJob = new ElredorActivityCommand(ctx, "AiimJobManagement.QueryAiimJob");
            this.aiimJobManagementSaveAiimJob = new ElredorActivityCommand(ctx, "AiimJobManagement.SaveAiimJob");
            this.aiimJobPropertiesManagementGetAiimJobProperties = new ElredorActivityCommand(ctx, "AiimJobPropertiesManagement.GetAiimJobProperties");
            this.aiimJobPropertiesManagementPopulateAiimJobProperties = new ElredorActivityCommand(ctx, "AiimJobPropertiesManagement.PopulateAiimJobProperties");
            this.aiimJobPropertiesManagementPrepareAiimJobProperties = new ElredorActivityCommand(ctx, "AiimJobPropertiesManagement.PrepareAiimJobProperties");
            this.aiimJobPropertiesManagementQueryAiimJobProperties = new ElredorActivityCommand(ctx, "AiimJobPropertiesManagement.QueryAiimJobProperties");
            this.aiimJobPropertiesManagementSaveAiimJobProperties = new ElredorActivityCommand(ctx, "AiimJobPropertiesManagement.SaveAiimJobProperties");
            this.aiimJobUtilityManagementGetDescription = new ElredorActivityCommand(ctx, "AiimJobUtilityManagement.GetDescription");
            this.aiimJobUtilityManagementGetElredorSessionUser = new ElredorActivityCommand(ctx, "AiimJobUtilityManagement.GetElredorSessionUser");
            this.aiimJobUtilityManagementGetElredorUser = new ElredorActivityCommand(ctx, "AiimJobUtilityManagement.GetElredorUser");
            this.aiimJobUtilityManagementGetISOLanguage = new ElredorActivityCommand(ctx, "AiimJobUtilityManagement.GetISOLanguage");
            this.aiimJobUtilityManagementGetUserPropertyValue = new ElredorActivityCommand(ctx, "AiimJobUtilityManagement.GetUserPropertyValue");
            this.aiimJobUtilityManagementPopulateElredorUser = new ElredorActivityCommand(ctx, "AiimJobUtilityManagement.PopulateElredorUser");
            this.aiimJobUtilityManagementPrepareElredorUser = new ElredorActivityCommand(ctx, "AiimJobUtilityManagement.PrepareElredorUser");
            this.aiimJobUtilityManagementQueryElredorUser = new ElredorActivityCommand(ctx, "AiimJobUtilityManagement.QueryElredorUser");
            this.aiimJobUtilityManagementSaveElredorUser = new ElredorActivityCommand(ctx, "AiimJobUtilityManagement.SaveElredorUser");
            this.aiimJobUtilityManagementSetUserPropertyValue = new ElredorActivityCommand(ctx, "AiimJobUtilityManagement.SetUserPropertyValue");
            this.aiimJobUtilityManagementQueryLanguageCode = new ElredorActivityCommand(ctx, "AiimJobUtilityManagement.QueryLanguageCode");
        }

        /// <summary>
        /// The ref parameter is never reassigned, so the caller keeps the same table object; the
        /// command receives that object as is.
        /// </summary>
        void IAiimJobHistoryManagement.DeleteHistory(ref AiimJobHistoryTable jobHistoryRecs)
        {
            this.aiimJobHistoryManagementDeleteHistory.ExecuteNonQuery(jobHistoryRecs);
        }
        /// <summary>
        /// The input record is passed alongside a new empty AiimJobHistory, and that new object,
        /// not the input, is returned after the command runs.
        /// </summary>
        AiimJobHistory IAiimJobHistoryManagement.GetAiimJobHistory(AiimJobHistory aiimJobHistory)
        {
            AiimJobHistory result = new AiimJobHistory();
            this.aiimJobHistoryManagementGetAiimJobHistory.ExecuteNonQuery(aiimJobHistory, result);
            return result;
        }
        AiimJobHistory IAiimJobHistoryManagement.PopulateAiimJobHistory(AiimJobHistory aiimJobHistory)
        {
            AiimJobHistory result = new AiimJobHistory();
            this.aiimJobHistoryManagementPopulateAiimJobHistory.ExecuteNonQuery(aiimJobHistory, result);
            return result;
        }
        /// <summary>
        /// As with the other Prepare and Save methods, the ref argument is handed to the command
        /// and never reassigned here, so any change reaches the caller only through the object
        /// itself.
        /// </summary>
        void IAiimJobHistoryManagement.PrepareAiimJobHistory(ref AiimJobHistory aiimJobHistory)
        {
            this.aiimJobHistoryManagementPrepareAiimJobHistory.ExecuteNonQuery(aiimJobHistory);
        }
        /// <summary>
        /// Creates an empty table and delegates to the three-argument overload; the cast to the
        /// interface is needed because the explicit implementation cannot be called through this
        /// class's own type.
        /// </summary>
        AiimJobHistoryTable IAiimJobHistoryManagement.QueryAiimJobHistory(AiimJobHistory condition, ElredorQueryOptions options)
        {
            AiimJobHistoryTable aiimJobHistoryTable = new AiimJobHistoryTable();
            ((IAiimJobHistoryManagement)this).QueryAiimJobHistory(condition, options, aiimJobHistoryTable);
            return aiimJobHistoryTable;
        }
        void IAiimJobHistoryManagement.QueryAiimJobHistory(AiimJobHistory condition, ElredorQueryOptions options, AiimJobHistoryTable destination)
        {
            // Rows land in the caller-supplied destination, so the caller can pass an existing
            // table instead of taking a new one from the two-argument overload.
            this.aiimJobHistoryManagementQueryAiimJobHistory.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
        }
        void IAiimJobHistoryManagement.SaveAiimJobHistory(ref AiimJobHistory aiimJobHistory)
        {
            this.aiimJobHistoryManagementSaveAiimJobHistory.ExecuteNonQuery(aiimJobHistory);
        }
        /// <summary>
        /// Scalar operations send a row whose name identifies the parameter set, with one named
        /// text attribute per argument; this one adds only JobId and returns nothing.
        /// </summary>
        void IAiimJobManagement.DeleteJob(string jobId)
        {
            ElredorDataRow elredorDataRow = new ElredorDataRow("AIIMJOBMANAGEMENT_DELETEJOB_PARAMETERS");
            elredorDataRow.Add("JobId", new ElredorTextAttribute(jobId));
            this.aiimJobManagementDeleteJob.ExecuteNonQuery(elredorDataRow);
        }
        /// <summary>
        /// Same pattern as GetAiimJobHistory: a fresh AiimJob receives the output and is returned,
        /// leaving the argument as the lookup input.
        /// </summary>
        AiimJob IAiimJobManagement.GetAiimJob(AiimJob aiimJob)
        {
            AiimJob result = new AiimJob();
            this.aiimJobManagementGetAiimJob.ExecuteNonQuery(aiimJob, result);
            return result;
        }
        string IAiimJobManagement.GetJobDescription(string jobId)
        {
            // "__RESULT" is never added to this row here; it is read back from the row after the
            // command runs, and the cast to ElredorAlphaAttribute throws if the entry has another
            // type.
            ElredorDataRow elredorDataRow = new ElredorDataRow("AIIMJOBMANAGEMENT_GETJOBDESCRIPTION_PARAMETERS");
            elredorDataRow.Add("JobId", new ElredorTextAttribute(jobId));
            this.aiimJobManagementGetJobDescription.ExecuteNonQuery(elredorDataRow);
            return ((ElredorAlphaAttribute)elredorDataRow["__RESULT"]).GetValue();
        }
        /// <summary>
        /// Populate mirrors Get in shape: input record in, a new AiimJob returned.
        /// </summary>
        AiimJob IAiimJobManagement.PopulateAiimJob(AiimJob aiimJob)
        {
            AiimJob result = new AiimJob();
            this.aiimJobManagementPopulateAiimJob.ExecuteNonQuery(aiimJob, result);
            return result;
        }
        void IAiimJobManagement.PrepareAiimJob(ref AiimJob aiimJob)
        {
            this.aiimJobManagementPrepareAiimJob.ExecuteNonQuery(aiimJob);
        }
        /// <summary>
        /// Convenience overload: builds a new AiimJobTable and fills it through the overload below.
        /// </summary>
        AiimJobTable IAiimJobManagement.QueryAiimJob(AiimJob condition, ElredorQueryOptions options)
        {
            AiimJobTable aiimJobTable = new AiimJobTable();
            ((IAiimJobManagement)this).QueryAiimJob(condition, options, aiimJobTable);
            return aiimJobTable;
        }
        /// <summary>
        /// The query row bundles filter record, options and target table into the one argument
        /// ExecuteReader takes.
        /// </summary>
        void IAiimJobManagement.QueryAiimJob(AiimJob condition, ElredorQueryOptions options, AiimJobTable destination)
        {
            this.aiimJobManagementQueryAiimJob.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
        }
        void IAiimJobManagement.SaveAiimJob(ref AiimJob aiimJob)
        {
            this.aiimJobManagementSaveAiimJob.ExecuteNonQuery(aiimJob);
        }
        /// <summary>
        /// Job properties follow the same Get, Populate, Prepare, Query and Save shapes as the job
        /// and history records above.
        /// </summary>
        AiimJobProperties IAiimJobPropertiesManagement.GetAiimJobProperties(AiimJobProperties aiimJobProperties)
        {
            AiimJobProperties result = new AiimJobProperties();
            this.aiimJobPropertiesManagementGetAiimJobProperties.ExecuteNonQuery(aiimJobProperties, result);
            return result;
        }
        AiimJobProperties IAiimJobPropertiesManagement.PopulateAiimJobProperties(AiimJobProperties aiimJobProperties)
        {
            AiimJobProperties result = new AiimJobProperties();
            this.aiimJobPropertiesManagementPopulateAiimJobProperties.ExecuteNonQuery(aiimJobProperties, result);
            return result;
        }
        void IAiimJobPropertiesManagement.PrepareAiimJobProperties(ref AiimJobProperties aiimJobProperties)
        {
            this.aiimJobPropertiesManagementPrepareAiimJobProperties.ExecuteNonQuery(aiimJobProperties);
        }
        /// <summary>
        /// Two-argument overload creates the table; the three-argument one fills a table the caller
        /// supplies.
        /// </summary>
        AiimJobPropertiesTable IAiimJobPropertiesManagement.QueryAiimJobProperties(AiimJobProperties condition, ElredorQueryOptions options)
        {
            AiimJobPropertiesTable aiimJobPropertiesTable = new AiimJobPropertiesTable();
            ((IAiimJobPropertiesManagement)this).QueryAiimJobProperties(condition, options, aiimJobPropertiesTable);
            return aiimJobPropertiesTable;
        }
        void IAiimJobPropertiesManagement.QueryAiimJobProperties(AiimJobProperties condition, ElredorQueryOptions options, AiimJobPropertiesTable destination)
        {
            this.aiimJobPropertiesManagementQueryAiimJobProperties.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
        }
        void IAiimJobPropertiesManagement.SaveAiimJobProperties(ref AiimJobProperties aiimJobProperties)
        {
            this.aiimJobPropertiesManagementSaveAiimJobProperties.ExecuteNonQuery(aiimJobProperties);
        }
        /// <summary>
        /// langCode is in/out: it is sent as "LangCode", replaced by whatever that entry holds
        /// after the command, and the description comes from "__RESULT".
        /// </summary>
        string IAiimJobUtilityManagement.GetDescription(ref string langCode)
        {
            ElredorDataRow elredorDataRow = new ElredorDataRow("AIIMJOBUTILITYMANAGEMENT_GETDESCRIPTION_PARAMETERS");
            elredorDataRow.Add("LangCode", new ElredorTextAttribute(langCode));
            this.aiimJobUtilityManagementGetDescription.ExecuteNonQuery(elredorDataRow);
            langCode = ((ElredorAlphaAttribute)elredorDataRow["LangCode"]).GetValue();
            return ((ElredorAlphaAttribute)elredorDataRow["__RESULT"]).GetValue();
        }
        string IAiimJobUtilityManagement.GetElredorSessionUser()
        {
            // The parameter row carries no inputs; the session user is read only from "__RESULT"
            // after execution.
            ElredorDataRow elredorDataRow = new ElredorDataRow("AIIMJOBUTILITYMANAGEMENT_GETFNDSESSIONUSER_PARAMETERS");
            this.aiimJobUtilityManagementGetElredorSessionUser.ExecuteNonQuery(elredorDataRow);
            return ((ElredorAlphaAttribute)elredorDataRow["__RESULT"]).GetValue();
        }
        /// <summary>
        /// ElredorUser records reuse the record shapes: Get and Populate return a fresh
        /// ElredorUser, Prepare and Save pass the ref argument unchanged.
        /// </summary>
        ElredorUser IAiimJobUtilityManagement.GetElredorUser(ElredorUser elredorUser)
        {
            ElredorUser result = new ElredorUser();
            this.aiimJobUtilityManagementGetElredorUser.ExecuteNonQuery(elredorUser, result);
            return result;
        }
        ISOLanguage IAiimJobUtilityManagement.GetISOLanguage(ISOLanguage isoLanguage)
        {
            ISOLanguage result = new ISOLanguage();
            this.aiimJobUtilityManagementGetISOLanguage.ExecuteNonQuery(isoLanguage, result);
            return result;
        }
        /// <summary>
        /// Both inputs are in/out: after the call, elredorUser and name hold whatever the server left
        /// in the row, then the property value is returned.
        /// </summary>
        string IAiimJobUtilityManagement.GetUserPropertyValue(ref string elredorUser, ref string name)
        {
            ElredorDataRow elredorDataRow = new ElredorDataRow("AIIMJOBUTILITYMANAGEMENT_GETUSERPROPERTYVALUE_PARAMETERS");
            elredorDataRow.Add("ElredorUser", new ElredorTextAttribute(elredorUser));
            elredorDataRow.Add("Name", new ElredorTextAttribute(name));
            // Values are read back in the order ElredorUser, Name, then "__RESULT", each cast to
            // ElredorAlphaAttribute.
            this.aiimJobUtilityManagementGetUserPropertyValue.ExecuteNonQuery(elredorDataRow);
            elredorUser = ((ElredorAlphaAttribute)elredorDataRow["ElredorUser"]).GetValue();
            name = ((ElredorAlphaAttribute)elredorDataRow["Name"]).GetValue();
            return ((ElredorAlphaAttribute)elredorDataRow["__RESULT"]).GetValue();
        }
        ElredorUser IAiimJobUtilityManagement.PopulateElredorUser(ElredorUser elredorUser)
        {
            ElredorUser result = new ElredorUser();
            this.aiimJobUtilityManagementPopulateElredorUser.ExecuteNonQuery(elredorUser, result);
            return result;
        }
        void IAiimJobUtilityManagement.PrepareElredorUser(ref ElredorUser elredorUser)
        {
            this.aiimJobUtilityManagementPrepareElredorUser.ExecuteNonQuery(elredorUser);
        }
        /// <summary>
        /// Returns a new ElredorUserTable filled by the three-argument overload.
        /// </summary>
        ElredorUserTable IAiimJobUtilityManagement.QueryElredorUser(ElredorUser condition, ElredorQueryOptions options)
        {
            ElredorUserTable elredorUserTable = new ElredorUserTable();
            ((IAiimJobUtilityManagement)this).QueryElredorUser(condition, options, elredorUserTable);
            return elredorUserTable;
        }
        void IAiimJobUtilityManagement.QueryElredorUser(ElredorUser condition, ElredorQueryOptions options, ElredorUserTable destination)
        {
            this.aiimJobUtilityManagementQueryElredorUser.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
        }
        void IAiimJobUtilityManagement.SaveElredorUser(ref ElredorUser elredorUser)
        {
            this.aiimJobUtilityManagementSaveElredorUser.ExecuteNonQuery(elredorUser);
        }
        /// <summary>
        /// All three arguments are in/out and there is no return value; after the command each ref
        /// is replaced by the matching row entry, so the caller may see changed identifier, name or
        /// value.
        /// </summary>
        void IAiimJobUtilityManagement.SetUserPropertyValue(ref string identifier, ref string name, ref string value)
        {
            ElredorDataRow elredorDataRow = new ElredorDataRow("AIIMJOBUTILITYMANAGEMENT_SETUSERPROPERTYVALUE_PARAMETERS");
            elredorDataRow.Add("Identifier", new ElredorTextAttribute(identifier));
            elredorDataRow.Add("Name", new ElredorTextAttribute(name));
            elredorDataRow.Add("Value", new ElredorTextAttribute(value));
            this.aiimJobUtilityManagementSetUserPropertyValue.ExecuteNonQuery(elredorDataRow);
            identifier = ((ElredorAlphaAttribute)elredorDataRow["Identifier"]).GetValue();
            name = ((ElredorAlphaAttribute)elredorDataRow["Name"]).GetValue();
            value = ((ElredorAlphaAttribute)elredorDataRow["Value"]).GetValue();
        }
        /// <summary>
        /// Language codes offer only a query, in both the new-table and caller-table forms.
        /// </summary>
        LanguageCodeTable IAiimJobUtilityManagement.QueryLanguageCode(LanguageCode condition, ElredorQueryOptions options)
        {
            LanguageCodeTable languageCodeTable = new LanguageCodeTable();
            ((IAiimJobUtilityManagement)this).QueryLanguageCode(condition, options, languageCodeTable);
            return languageCodeTable;
        }
        void IAiimJobUtilityManagement.QueryLanguageCode(LanguageCode condition, ElredorQueryOptions options, LanguageCodeTable destination)
        {
            // Fills the caller's table through ExecuteReader, the same way as the other Query
            // overloads.
            this.aiimJobUtilityManagementQueryLanguageCode.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
        }
    }
}
