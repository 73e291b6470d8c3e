/*
 * Runs as a Windows service that polls a reporting server for queued reports assigned to this
 * machine and renders each one on its own thread, up to a configured limit. On start it logs in
 * with credentials taken from the start parameters or from DPAPI-protected isolated storage, loads
 * this machine's settings from the server, and then enables timers: a one-shot first poll, a
 * recurring poll, and a periodic cleanup of old cloud files. The ResultKey of each report links
 * reportsRendering, activeRenderers and the thread counter, which are filled when work is fetched
 * and emptied when the renderer raises ReportRendered. Renderers also report the process ids they
 * open, and these are tracked in openedProcesses until the processes exit. When refresh mode is
 * on, the service stops fetching after a threshold of reports, waits for all work to drain, and
 * then launches an external helper with its own service name.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.NonInteractiveApi;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Server.BrClientBrExecutionServerHandler;
using Weltador.Application.Br.Server.Impl;
using Weltador.Application.Br.Server.Interfaces;
using Microsoft.OData.Client;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Enumerations = Weltador.Application.Br.Authenticator.Enumerations;

namespace Weltador.Application.BusinessAnalytics.Rendering
{
    /// <summary>
    /// Lifecycle: the constructor reads the local config file and builds the timers, OnStart logs
    /// in and arms them, OnPause and OnContinue toggle the recurring timers, and OnStop and
    /// OnShutdown tear them down. Much of the state is static, so every instance in the process
    /// shares it.
    /// </summary>
    public class RenderingServer : ServiceBase
    {
        /// <summary>
        /// Event source and log are created in the constructor, and every WriteToBARSLog entry is
        /// written under this source.
        /// </summary>
        public const String LOG_SOURCE = "Business Reporter Execution Server";
        public const String LOG_NAME = "WELTADOR BR Execution";
        /// <summary>
        /// Older log name; if it still exists at construction, its event source is deleted.
        /// </summary>
        public const String PREV_LOG_NAME = "Business Reporter Rendering";
        public static string WorkingFolder;
        public static string ErrorReportsFolder;
        public static string ExecutedReportsFolder;
        public static string DistributionFolder;
        /// <summary>
        /// Isolated-storage file that holds the saved login.
        /// StoreConnectionCredentialsInIsolatedStorage writes it, and a start with no parameters
        /// reads it back.
        /// </summary>
        private const String BAES_CONNECTION_FILE = "BAESStore.txt";
        /// <summary>
        /// These key names serve two purposes. With EQUAL appended, they are the start-parameter
        /// prefixes, matched case-insensitively (for example "userid="). They are also the tag
        /// stored in front of each protected credential value.
        /// </summary>
        private const String CONNECT_STRING = "connectstring";
        private const String USER_ID = "userid";
        private const String PASSWORD = "password";
        private const String AUTO_LOGON = "autologon";
        private const String REMEMBER_PASSWORD = "rememberpassword";
        private const String EQUAL = "=";
        private const String ENCODED_CRED = "encodedcredentials";
        private const String CLOUD_ADDITIONAL_FOLDER = "cloudadditionalfolder";
        private const String CLOUD_CLIENT_ID = "cloudclientid";
        private const String CLOUD_AUTHORITY_URI = "cloudauthorityuri";
        private const String CLOUD_CRED_CACHE_COPY_FROM = "cloudcredcachecopyfrom";
        /// <summary>
        /// Passed to CloudExecutor. The 5000 ms interval is also used as the settle delay in
        /// RenderThread_ExcelProcessClosed.
        /// </summary>
        private const int CLOUD_RETRY_COUNT = 5;
        private const int CLOUD_RETRY_INTERVAL_MILLISECONDS = 5000;

        /// <summary>
        /// Upper bound on renderer threads running at once. It starts at 1, MaxExcelApplications in
        /// the config file can override it, and the server record can override it again (a null
        /// value there gives 5).
        /// </summary>
        private int MAX_THREADS = 1;
        /// <summary>
        /// Seconds between polls. timerMain's interval is this value times 1000, so the default 20
        /// gives 20000 ms.
        /// </summary>
        private int PollingInterval = 20;
        private string serviceName = string.Empty;
        /// <summary>
        /// Maps ResultKey (int) to ReportId for every report currently rendering; guarded by
        /// reportsRenderingLock. OnStop passes whatever remains to SetReportRenderingStatus before
        /// clearing it.
        /// </summary>
        private Hashtable reportsRendering = new Hashtable();
        private readonly object reportsRenderingLock = new object();

        private String userId = null;
        private String password = null;
        private String connectString = null;
        private String encodedCredentials = null;
        private bool rememberPassword = false;
        private bool autoLogon = false;
        private int parameterCount = 0;

        private EventLog eventLog;
        public static event LogMessageHandler LogMessage = null;
        /// <summary>
        /// Isolated store scoped to the current user and this assembly, so the saved login is only
        /// visible to the account the service runs under.
        /// </summary>
        private IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForAssembly();
        /// <summary>
        /// Extra DPAPI entropy made from the Unicode bytes of the running executable's file name.
        /// Data protected under one file name cannot be unprotected under another, so renaming the
        /// executable makes the saved login unreadable.
        /// </summary>
        private byte[] optionalEntropy = Encoding.Unicode.GetBytes(Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName));
        private const int RETRIES = 4;
        /// <summary>
        /// Maps each process id reported through ExcelProcessOpened to its report. An entry is
        /// removed once its process is found to have exited.
        /// </summary>
        public static ConcurrentDictionary<int, ReportIdMonitorLogPair> openedProcesses = new ConcurrentDictionary<int, ReportIdMonitorLogPair>();
        private static string baClientVersion = string.Empty;

        private const String LOG_MESSAGE1 = "BR Execution Server was stopped after {0} re-tries";
        private const String LOG_MESSAGE2 = "Initializing Rendering Queue";
        private const String LOG_MESSAGE3 = "IO errror : {0}";
        private const String LOG_MESSAGE4 = "BR Execution Server will start in DEBUG Mode";
        private const String LOG_MESSAGE5 = "Report {0} with ResultKey {1} rendering status was reset";
        private const String LOG_MESSAGE6 = "Initializing rendering queue completed";
        private const String LOG_MESSAGE7 = "Error initializing rendering queue , {0} , {1} ";
        private const String LOG_MESSAGE8 = "Error reading start up Parameter {0}";
        private const String LOG_MESSAGE9 = "BR Execution Server connected to {0}, started in Automatic Mode with Single Sign On";
        private const String LOG_MESSAGE10 = "Startup Parameter connect string cannot be NULL";
        private const String LOG_MESSAGE11 = "BR Execution Server cannot be started. userid, password and connectstring must be supplied.";
        private const String LOG_MESSAGE12 = "BR Execution Server connected to {0}, started in Automatic Mode with user {1}";
        private const String LOG_MESSAGE13 = "BR Execution Server connected to {0}, started in Manual Mode with Single Sign On";
        private const String LOG_MESSAGE14 = "BR Execution Server connected to {0}, started in Manual Mode with user {1}";
        private const String LOG_MESSAGE15 = "Service Status : Thread Limit {0} , Active Threads {1} ";
        private const String LOG_MESSAGE16 = "BR Execution Server was stopped, operated for {0}";
        private const String LOG_MESSAGE17 = "WELTADOR BR Execution Server (WELTADOR BRES) cannot run in parallel with WELTADOR Business Reporter (WELTADOR BR) on the same host. Please make sure to uninstall WELTADOR BR before starting WELTADOR BRES. ";
        private const String LOG_MESSAGE18 = "IO errror for {0} -'{1}': {2}";
        private const String LOG_MESSAGE19 = "Setting {0} to default Value '{1}'";
        private const String LOG_MESSAGE20 = "Error while fetching configuration parameters. This is the expected behavior when setting up WELTADOR BR Execution Server for the first time." +
                                             "\nIf this is the first time setting up the server, re-login to the server to fetch parameters after modifying the parameter values from WELTADOR EE." +
                                             "\nReported Error is \n\n\"{0} - {1}" +
                                             "\n\n{2}\"";
        private const string LOG_MESSAGE21 = "Runtime Parameter Values:\n\n{0}";
        private const String LOG_MESSAGE22 = "Only Database authentication is supported.";
        private const String LOG_MESSAGE23 = "Error while creating the folder \"{0}\", reported error is" +
                                             "{1}\"{2}\"." +
                                             "{3}" +
                                             "{3}The default folder \"{4}\" will be used instead.";
        private const String LOG_MESSAGE24 = "Some processes are not responding. Check the WELTADOR EE - Applications Monitoring Console";
        private const String LOG_MESSAGE25 = "Exception occured while checking for frozen processes - {0}. Please investigate" +
                                                                    " this issue to avoid stability issues in BA Execution Server." +
                                                     "{1}{2}";

        private const String LOG_MESSAGE26 = "BR Execution Server Monitoring Exception: ";
        private const String LOG_MESSAGE27 = "BR Execution Server refreshed. Environment {0}, User {1}";
        private const String LOG_MESSAGE28 = "BR Execution Server will be refreshed once the current rendering processes are done.";
        private const String LOG_MESSAGE29 = "The monitoring task did not finish within the allocated timeout during cleanup.";
        private const String LOG_MESSAGE30 = "Error while accessing server , {0} , {1} ";
        
        /// <summary>
        /// LoggingOn only gates writes to the local event log; WriteToBARSLog forwards to
        /// LogMessage subscribers either way. The server record can overwrite these switches after
        /// login.
        /// </summary>
        public static bool LoggingOn = true;
        public static bool SaveErrorReports = false;
        public static bool Debug = false;
        public static bool SaveExecutedReports = false;
        public static bool DistributeReports = false;
        public static ArrayList renderThreadsList = new ArrayList();
        /// <summary>
        /// Number of renderer threads started and not yet reported finished. This class changes it
        /// through Interlocked and reads it with Volatile.Read.
        /// </summary>
        public static int threadCounter = 0;
        public static int MaxReportExecutionLifeTime = 3600; // 1 hour default
        public static int MaxReportCloudLifeTime = 600; // 10 Minutes Default

        /// <summary>
        /// Defaults to OOXML, but a RenderingMode setting other than "OOXML", including an unknown
        /// value, selects VSTO. Only OOXML can create a CloudExecutor, and only VSTO allows
        /// ServiceRefresh.
        /// </summary>
        public static RenderingMode RenderingMode = RenderingMode.OOXML;
        public static CloudExecutor CloudExecutor = null;
        /// <summary>
        /// Location of the cloud token cache. A file named by the cloudcredcachecopyfrom parameter
        /// is copied to CloudCredentialCacheFilePath, and InitCloudExecutor requires that file to
        /// exist.
        /// </summary>
        internal static string CloudCredentialCacheDirectory = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WELTADOR", "BRES");
        internal string CloudCredentialCacheFilePath = Path.Combine(CloudCredentialCacheDirectory, "CloudCredentialCache.msalcache.bin3");
        public static string CloudAdditionalFolder = null;
        private string CloudClientId = null;
        private string CloudAuthorityUri = null;
        /// <summary>
        /// Separator placed between the key name and the value inside each protected credential
        /// line.
        /// </summary>
        private char SPLIT_CHAR_FOR_ENCRYPTION = Convert.ToChar(11);
        private string[] CloudScopes = { "Files.ReadWrite" };

        /// <summary>
        /// Authenticated session that every ReportRenderer and server call uses; null until OnStart
        /// logs in.
        /// </summary>
        public static ISessionContext SessionContext = null;

        /// <summary>
        /// One entry per started renderer thread, found by ResultKey. Completion uses it to unhook
        /// events and to join or abort the thread.
        /// </summary>
        private readonly System.Collections.Generic.List<ReportRendererInfo> activeRenderers = new System.Collections.Generic.List<ReportRendererInfo>();
        private readonly object activeRenderersLock = new object();

        private XlrBaes xlrBaesServer;

        private bool applicationStarted = false;
        private System.Timers.Timer timerMain;
        private System.Timers.Timer timerInitial;
        private System.Timers.Timer timerMonitorFrozenProcess;
        private System.Timers.Timer timerDeleteCloudReports;
        /// <summary>
        /// Set once the server-side queue has been initialized. It is cleared on failure so the
        /// next tick retries.
        /// </summary>
        private Boolean initializeQueue = false;
        private DateTime startTime;

        /// <summary>
        /// Count of reports fetched while ServiceRefresh is on. Reaching ServiceRefreshThreshold
        /// sets _serviceRefreshRequired, which blocks further fetching until the monitoring cleanup
        /// clears it.
        /// </summary>
        private int _fetchedReports;
        private bool _serviceRefreshRequired;
        /// <summary>
        /// True only when RenderingMode is VSTO and the ServiceRefresh setting is true. It also
        /// gates IsNoLogFlagSet.
        /// </summary>
        private static bool ServiceRefresh = false;
        private static int ServiceRefreshThreshold = 10; // min = 10; max = int.MaxValue as per dashboard config
        private CancellationTokenSource _cts;
        private Task _monitoringTask;

        /// <summary>
        /// True when OnStart found nolog.flag. It suppresses routine startup messages until
        /// InitializeQueue clears it.
        /// </summary>
        private bool _nologFlag;
        public RenderingServer()
        {

            InitializeComponent();
            ServerImplDependencyLoader.Init();
            Weltador.Application.Br.Authorizer.AuthorizerDependencyLoader.Init();
            Weltador.Application.Br.Authenticator.AuthenticatorDependencyLoader.Init();
            // Forces TLS 1.2 for this process's outgoing HTTPS before any server call is made.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            //Hack to check if the log name has changed due to the name change. Current log should be deleted
            try
            {
                if (EventLog.Exists(PREV_LOG_NAME))
                {
                    EventLog.DeleteEventSource(PREV_LOG_NAME);
                }
            }
            catch (Exception)
            {
                //Ignore , cannot do much , as this problem will be auto corrected gradually
            }

            // The source must exist before eventLog.Source is assigned and before WriteToBARSLog
            // writes under it.
            if (!EventLog.Exists(LOG_NAME))
            {
                EventLog.CreateEventSource(new EventSourceCreationData(LOG_SOURCE, LOG_NAME));
            }

            eventLog = new EventLog();
            eventLog.Source = LOG_SOURCE;
            // The log is capped at 4096 KB and the oldest entries are overwritten when full.
            // Mono's event logs (the host here) keep no size or overflow policy and refuse both.
            try { eventLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 4); eventLog.MaximumKilobytes = 4096; } catch (NotSupportedException) { }
            // Each group of settings is read in its own try block. For a missing key,
            // Settings["key"] returns null, .Value throws, and the catch keeps the defaults.
            // Within one block, a missing key skips the rest of that block: without
            // MaxExcelApplications, MaxReportExecutionLifeTime is not read either.
            System.Configuration.Configuration appConfig = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            try
            {
                MAX_THREADS = Convert.ToInt32(appConfig.AppSettings.Settings["MaxExcelApplications"].Value);
                MaxReportExecutionLifeTime = Convert.ToInt32(appConfig.AppSettings.Settings["MaxReportExecutionLifeTime"].Value);
                // A lifetime of zero or less falls back to 3600 seconds.
                if (MaxReportExecutionLifeTime <= 0) MaxReportExecutionLifeTime = 3600;
            }
            catch (Exception)
            {
                //using defulat 
            }
            try
            {
                WorkingFolder = appConfig.AppSettings.Settings["WorkingFolder"].Value;
                ErrorReportsFolder = appConfig.AppSettings.Settings["ErrorReportsFolder"].Value;
                ExecutedReportsFolder = appConfig.AppSettings.Settings["ExecutedReportsFolder"].Value;
            }
            catch (Exception)
            {
                //using defulat 
            }
            try
            {
                PollingInterval = Convert.ToInt32(appConfig.AppSettings.Settings["PollingInterval"].Value);
            }
            catch (Exception)
            {
                //using defulat (quitely)
            }
            try
            {
                LoggingOn = Convert.ToBoolean(appConfig.AppSettings.Settings["LoggingOn"].Value);
                SaveErrorReports = Convert.ToBoolean(appConfig.AppSettings.Settings["SaveErrorReports"].Value);
                SaveExecutedReports = Convert.ToBoolean(appConfig.AppSettings.Settings["SaveExecutedReports"].Value);
                ServiceRefreshThreshold = Convert.ToInt32(appConfig.AppSettings.Settings["ServiceRefreshThreshold"].Value);
                // Clamped to at least 10, so a configured 5 becomes 10.
                ServiceRefreshThreshold = ServiceRefreshThreshold < 10 ? 10 : ServiceRefreshThreshold;
                ServiceRefreshThreshold = ServiceRefreshThreshold > int.MaxValue ? int.MaxValue : ServiceRefreshThreshold;

                // VSTO and OOXML map directly and any other value selects VSTO. A missing key
                // throws instead, which keeps OOXML and leaves ServiceRefresh false.
                RenderingMode = (appConfig.AppSettings.Settings["RenderingMode"].Value) switch
                {
                    "VSTO" => RenderingMode.VSTO,
                    "OOXML" => RenderingMode.OOXML,
                    _ => RenderingMode.VSTO,
                };

                // Refresh is only possible in VSTO mode, whatever the ServiceRefresh setting says.
                ServiceRefresh = RenderingMode == RenderingMode.VSTO && Convert.ToBoolean(appConfig.AppSettings.Settings["ServiceRefresh"].Value);
            }
            catch
            {
                //using defulat (quitely)
            }

            try
            {
                DistributeReports = Convert.ToBoolean(appConfig.AppSettings.Settings["DistributeReports"].Value);
                DistributionFolder = appConfig.AppSettings.Settings["DistributionFolder"].Value;
            }
            catch
            {
            }

            try
            {
                // A missing or non-boolean DEBUG value turns debug logging off. When it is on,
                // RunRenderingThreads logs the thread status on every poll.
                Debug = Convert.ToBoolean(appConfig.AppSettings.Settings["DEBUG"].Value);

                if (Debug)
                {
                    WriteToBARSLog(LOG_MESSAGE4, EventLogEntryType.Information);
                }
            }
            catch
            {
                //using defulat (quitely)
                Debug = false;

            }

            // Recurring poll with AutoReset left true, so ticks repeat on pool threads and can
            // overlap when one poll runs longer than the interval.
            timerMain = new System.Timers.Timer(PollingInterval * 1000);
            timerMain.Elapsed += new System.Timers.ElapsedEventHandler(this.timerMain_Elapsed);
            // One-shot first poll, one second after OnStart enables it, so work starts without
            // waiting a full PollingInterval.
            timerInitial = new System.Timers.Timer(1000);
            timerInitial.AutoReset = false;
            timerInitial.Elapsed += new System.Timers.ElapsedEventHandler(this.timerInitial_Elapsed);
            GC.KeepAlive(timerMain);

            // Frozen-process check period in milliseconds, capped at 15 minutes. The default 3600
            // s gives 3600000 ms, which is capped to 900000.
            var time = MaxReportExecutionLifeTime * 1000;
            if (time > 900000)
            {
                time = 900000;
            }
            timerMonitorFrozenProcess = new System.Timers.Timer(time);
            timerMonitorFrozenProcess.Elapsed += new System.Timers.ElapsedEventHandler(this.timerMonitorFrozenProcess_Elapsed);
            GC.KeepAlive(timerMonitorFrozenProcess);
            // Cloud cleanup period: the default 600 s gives 600000 ms.
            timerDeleteCloudReports = new System.Timers.Timer(MaxReportCloudLifeTime * 1000);
            timerDeleteCloudReports.Elapsed += new System.Timers.ElapsedEventHandler(TimerDeleteCloudReports_Elapsed);
            timerMain.InitializeLifetimeService();
            timerMonitorFrozenProcess.InitializeLifetimeService();
            timerDeleteCloudReports.InitializeLifetimeService();
        }

        private void TimerDeleteCloudReports_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            DeleteCloudReports();
        }

        private void timerMonitorFrozenProcess_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
        }
        /// <summary>
        /// Runs the first poll, then unhooks and disposes its own timer and nulls the field. For
        /// that reason OnPause, OnContinue and OnStop do not handle timerInitial.
        /// </summary>
        private void timerInitial_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            RenderReports();
            timerInitial.Enabled = false;

            if (timerInitial != null)
            {
                timerInitial.Stop();
                timerInitial.Elapsed -= new System.Timers.ElapsedEventHandler(this.timerInitial_Elapsed);
                timerInitial.Dispose();
                timerInitial = null;
            }

        }
        private void timerMain_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            RenderReports();
        }

        /// <summary>
        /// Does nothing until OnStart has set applicationStarted. Queue initialization runs on the
        /// first tick, and again on later ticks while it keeps failing, before any reports are
        /// fetched.
        /// </summary>
        private void RenderReports()
        {
            if (applicationStarted)
            {
                if (!initializeQueue)
                {
                    InitializeQueue();
                }
                RunRenderingThreads();
            }
        }
        /// <summary>
        /// Asks the server to initialize this machine's rendering queue. It then logs each report
        /// whose rendering status the server reset, with "_REP" removed from the id.
        /// </summary>
        private void InitializeQueue()
        {
            
            if (!_nologFlag) WriteToBARSLog(LOG_MESSAGE2, EventLogEntryType.Information);

            // Set before the server call, so a tick that arrives while the call runs skips
            // initialization. The catch clears it again so the next tick retries.
            initializeQueue = true;
            try
            {
                var service = SessionContext.GetService<IBrClientBrExecutionServerService>();
                var container = service.StartCrudOperation();

                var returnMsg = service.InitializeRenderingQueue(container, Environment.MachineName);

                // The message returned by InitializeRenderingQueue identifies the queue members to
                // list.
                foreach (var item in service.QueryXlrBresReportQueueMembers(container, returnMsg))
                {
                    WriteToBARSLog(String.Format(LOG_MESSAGE5, item.ReportId.Replace("_REP", ""), item.ResultKey.ToString()), EventLogEntryType.Information);
                }
                if (!_nologFlag) WriteToBARSLog(LOG_MESSAGE6, EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                initializeQueue = false;
                String innerExceptionMessage = String.Empty;
                if(ex.InnerException != null)
                {
                    innerExceptionMessage = ex.InnerException.Message;
                }
                WriteToBARSLog(String.Format(LOG_MESSAGE7, ex.Message, innerExceptionMessage), EventLogEntryType.Error);
            }
            finally
            {
                // Runs whether or not initialization succeeded: quiet-start mode ends here and
                // nolog.flag is deleted. Only the first initialization after a flagged start is
                // therefore silent.
                _nologFlag = false;
                IsNoLogFlagSet(true);

            }
        }

        /// <summary>
        /// Loads this machine's XlrBaes record, matched on MachineName, and overrides the local
        /// settings with it when the record has a machine name. A query failure is logged, and the
        /// current values, together with any record loaded earlier, stay in place.
        /// </summary>
        private void InitializeConfigParameters()
        {
            var xlrBaes = new XlrBaes();
            try
            {
                var service = SessionContext.GetService<IBrClientBrExecutionServerService>();
                var container = service.StartCrudOperation();
                DataServiceCollection<XlrBaes> records = service.QueryXlrBaes(container, new Dictionary<String, object>()
                {
                    { "MachineName" ,System.Environment.MachineName }
                });
                xlrBaesServer = records.FirstOrDefault();
            }
            catch (Exception ex)
            {
                WriteToBARSLog(String.Format(LOG_MESSAGE20, ex.Message, ex.InnerException != null ? ex.InnerException.Message : string.Empty, ex.StackTrace), EventLogEntryType.Error);
            }

            if (xlrBaesServer != null && !string.IsNullOrEmpty(xlrBaesServer.MachineName))
            {
                LoggingOn = xlrBaesServer.LogEnabled ?? true;
                // timerMain.Interval is reassigned only when the polling value actually changed.
                var previousPollingInterval = PollingInterval;
                // A null or negative value from the server becomes 20 seconds.
                this.PollingInterval = (int)(xlrBaesServer.PollingInterval ?? 20);
                this.PollingInterval = this.PollingInterval < 0 ? 20 : this.PollingInterval;
                if (previousPollingInterval != PollingInterval)
                {
                    timerMain.Interval = PollingInterval * 1000;
                }

                // A null or negative value becomes 3600 seconds. The frozen-process timer
                // interval, set in the constructor, is not recalculated.
                MaxReportExecutionLifeTime = (int)(xlrBaesServer.MaxReportExecutionLifeTime ?? 3600);
                MaxReportExecutionLifeTime = MaxReportExecutionLifeTime < 0 ? 3600 : MaxReportExecutionLifeTime;

                // A null or negative value becomes 5 threads. The new limit applies from the next
                // poll, because the loop rereads MAX_THREADS.
                this.MAX_THREADS = (int)(xlrBaesServer.MaxExcelApplications ?? 5);
                this.MAX_THREADS = this.MAX_THREADS < 0 ? 5 : this.MAX_THREADS;
                // Each folder passes through ValidateAndGetFolder, which creates it if missing or
                // falls back to the given hard-coded default path.
                RenderingServer.WorkingFolder = xlrBaesServer.WorkingFolder;
                RenderingServer.WorkingFolder = this.ValidateAndGetFolder(RenderingServer.WorkingFolder, @"C:\WELTADOR_BRES\Work", "Working Folder");
                RenderingServer.SaveExecutedReports = xlrBaesServer.SaveExecutedReports ?? false;
                RenderingServer.ExecutedReportsFolder = xlrBaesServer.ExecutedReportsFolder;
                RenderingServer.ExecutedReportsFolder = this.ValidateAndGetFolder(RenderingServer.ExecutedReportsFolder, @"C:\WELTADOR_BRES\ExecutedReports", "Executed Reports Folder");
                RenderingServer.SaveErrorReports = xlrBaesServer.SaveErrorReports ?? false;
                RenderingServer.ErrorReportsFolder = xlrBaesServer.ErrorReportsFolder;
                RenderingServer.ErrorReportsFolder = this.ValidateAndGetFolder(RenderingServer.ErrorReportsFolder, @"C:\WELTADOR_BRES\ErrorReports", "Error Reports Folder");
                RenderingServer.DistributeReports = xlrBaesServer.DistributeReports ?? false;
                RenderingServer.DistributionFolder = xlrBaesServer.DistributionFolder;
                // The distribution folder has an empty default, so a missing or uncreatable folder
                // yields an empty string, and distribution is then switched off.
                RenderingServer.DistributionFolder = this.ValidateAndGetFolder(RenderingServer.DistributionFolder, string.Empty, "Path of the Shared Folder");
                if (string.IsNullOrEmpty(RenderingServer.DistributionFolder))
                {
                    RenderingServer.DistributeReports = false;
                }

                // The runtime summary is skipped during a quiet start.
                if (!_nologFlag) WriteToBARSLog(String.Format(LOG_MESSAGE21,
                    String.Format("LogEnabled                     - {0}{1}", LoggingOn.ToString(), Environment.NewLine) +
                    String.Format("PollingInterval (s)            - {0}{1}", this.PollingInterval.ToString(), Environment.NewLine) +
                    String.Format("MaxExcelApplications           - {0}{1}", this.MAX_THREADS.ToString(), Environment.NewLine) +
                    String.Format("WorkingFolder                  - {0}{1}", RenderingServer.WorkingFolder.ToString(), Environment.NewLine) +
                    String.Format("SaveExecutedReports            - {0}{1}", RenderingServer.SaveExecutedReports.ToString(), Environment.NewLine) +
                    String.Format("ExecutedReportsFolder          - {0}{1}", RenderingServer.ExecutedReportsFolder.ToString(), Environment.NewLine) +
                    String.Format("SaveErrorReports               - {0}{1}", RenderingServer.SaveErrorReports.ToString(), Environment.NewLine) +
                    String.Format("ErrorReportsFolder             - {0}{1}", RenderingServer.ErrorReportsFolder.ToString(), Environment.NewLine) +
                    String.Format("DistributeReports              - {0}{1}", RenderingServer.DistributeReports.ToString(), Environment.NewLine) +
                    String.Format("DistributionFolder             - {0}{1}", RenderingServer.DistributionFolder.ToString(), Environment.NewLine) +
                    String.Format("MaxReportExecutionLifeTime (s) - {0}{1}", MaxReportExecutionLifeTime.ToString(), Environment.NewLine)),
                EventLogEntryType.Information);

            }
        }

        /// <summary>
        /// Returns folderName if it exists or can be created, otherwise defaultFolder. The fallback
        /// is then created too; a failure there is logged and rethrown to the caller. With an empty
        /// default, the result is empty and nothing is created. For example, a null WorkingFolder
        /// returns the default working path after creating it.
        /// </summary>
        private string ValidateAndGetFolder(string folderName, string defaultFolder, string parameterName)
        {
            string validatedFolderName = folderName;
            try
            {
                try
                {
                    // Creation errors are logged and swallowed; the Exists check that follows then
                    // selects the default.
                    if (!string.IsNullOrEmpty(validatedFolderName) && !Directory.Exists(validatedFolderName))
                    {
                        Directory.CreateDirectory(validatedFolderName);
                    }
                }
                catch (Exception ex)
                {
                    WriteToBARSLog(string.Format(LOG_MESSAGE23, validatedFolderName, System.Environment.NewLine, ex.Message, System.Environment.NewLine, defaultFolder), EventLogEntryType.Error);
                }

                validatedFolderName = (string.IsNullOrEmpty(validatedFolderName) || !Directory.Exists(validatedFolderName)) ? defaultFolder : validatedFolderName;
            }
            catch (IOException e)
            {
                validatedFolderName = defaultFolder;
                WriteToBARSLog(String.Format(LOG_MESSAGE18, parameterName, folderName, e.Message), EventLogEntryType.Error);
                WriteToBARSLog(String.Format(LOG_MESSAGE19, parameterName, folderName), EventLogEntryType.Information);
            }

            if (!string.IsNullOrEmpty(validatedFolderName) && !Directory.Exists(validatedFolderName))
            {
                try
                {
                    Directory.CreateDirectory(validatedFolderName);
                }
                catch (Exception ex)
                {
                    WriteToBARSLog(String.Format(LOG_MESSAGE3, ex.Message), EventLogEntryType.Error);
                    throw ex;
                }

            }

            return validatedFolderName;
        }
        private void InitializeComponent()
        {
            this.CanPauseAndContinue = true;
            this.CanShutdown = true;
            this.ServiceName = "RenderingServer";
        }
        /// <summary>
        /// Entry point: hands a single service instance to the Service Control Manager, which then
        /// calls OnStart and the other overrides.
        /// </summary>
        static void Main()
        {
            RenderingServer service1 = new RenderingServer();
            System.ServiceProcess.ServiceBase.Run(new ServiceBase[] { service1 });
        }

        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);
        }
        /// <summary>
        /// Restarts the three recurring timers that OnPause stopped.
        /// </summary>
        protected override void OnContinue()
        {
            timerMain.Start();
            timerMonitorFrozenProcess.Start();
            timerDeleteCloudReports.Start();
            base.OnContinue();
        }

        /// <summary>
        /// Last result of GetBaClientVersion. An empty value means no conflicting installation was
        /// found.
        /// </summary>
        internal static string BaClientVersion
        {
            get
            {
                return baClientVersion;
            }
        }

        /// <summary>
        /// Parses name=value start parameters. Names are matched case-insensitively as prefixes,
        /// and the value is everything after the first '=', so "UserId=abc=1" gives userId "abc=1".
        /// The cloud values arrive as Base64-encoded ASCII. A parameter that fails to convert (bad
        /// boolean or Base64) is logged with its text and skipped, and unknown parameters are
        /// ignored.
        /// </summary>
        private void ReadParameters(string[] parameters)
        {
            // Fields are reset first so that values from an earlier call do not carry over.
            connectString = String.Empty;
            userId = String.Empty;
            password = String.Empty;
            autoLogon = false;
            rememberPassword = false;


            foreach (var parameter in parameters)
            {
                try
                {
                    if (parameter.StartsWith(CONNECT_STRING + EQUAL, StringComparison.InvariantCultureIgnoreCase))
                    {
                        connectString = parameter.Substring(CONNECT_STRING.Length + 1);
                    }
                    else if (parameter.StartsWith(USER_ID + EQUAL, StringComparison.InvariantCultureIgnoreCase))
                    {
                        userId = parameter.Substring(USER_ID.Length + 1);
                    }
                    else if (parameter.StartsWith(PASSWORD + EQUAL, StringComparison.InvariantCultureIgnoreCase))
                    {
                        password = parameter.Substring(PASSWORD.Length + 1);
                    }
                    else if (parameter.StartsWith(AUTO_LOGON + EQUAL, StringComparison.InvariantCultureIgnoreCase))
                    {
                        autoLogon = Convert.ToBoolean(parameter.Substring(AUTO_LOGON.Length + 1));
                    }
                    else if (parameter.StartsWith(REMEMBER_PASSWORD + EQUAL, StringComparison.InvariantCultureIgnoreCase))
                    {
                        rememberPassword = Convert.ToBoolean(parameter.Substring(REMEMBER_PASSWORD.Length + 1));
                    }
                    else if (parameter.StartsWith(CLOUD_ADDITIONAL_FOLDER + EQUAL, StringComparison.InvariantCultureIgnoreCase))
                    {
                        CloudAdditionalFolder = Encoding.ASCII.GetString(Convert.FromBase64String(parameter.Substring(CLOUD_ADDITIONAL_FOLDER.Length + 1)));
                    }
                    else if (parameter.StartsWith(CLOUD_AUTHORITY_URI + EQUAL, StringComparison.InvariantCultureIgnoreCase))
                    {
                        CloudAuthorityUri = Encoding.ASCII.GetString(Convert.FromBase64String(parameter.Substring(CLOUD_AUTHORITY_URI.Length + 1)));
                    }
                    else if (parameter.StartsWith(CLOUD_CLIENT_ID + EQUAL, StringComparison.InvariantCultureIgnoreCase))
                    {
                        CloudClientId = Encoding.ASCII.GetString(Convert.FromBase64String(parameter.Substring(CLOUD_CLIENT_ID.Length + 1)));
                    }
                    else if (parameter.StartsWith(CLOUD_CRED_CACHE_COPY_FROM + EQUAL, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The named cache file is copied over the service's own cache path unless
                        // it already is that path. A copy failure is logged and parsing continues.
                        var userInputCredentialCacheFile = Encoding.ASCII.GetString(Convert.FromBase64String(parameter.Substring(CLOUD_CRED_CACHE_COPY_FROM.Length + 1)));
                        try
                        {
                            if (!string.IsNullOrEmpty(userInputCredentialCacheFile) && !userInputCredentialCacheFile.Equals(CloudCredentialCacheFilePath))
                            {
                                if (!Directory.Exists(CloudCredentialCacheDirectory))
                                {
                                    Directory.CreateDirectory(CloudCredentialCacheDirectory);
                                }
                                File.Copy(userInputCredentialCacheFile, CloudCredentialCacheFilePath, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteToBARSLog(String.Format(LOG_MESSAGE8, ex.Message), EventLogEntryType.Error);
                        }
                    }
                }
                catch
                {
                    WriteToBARSLog(String.Format(LOG_MESSAGE8, parameter), EventLogEntryType.Error);
                }
            }

        }

        /// <summary>
        /// Start sequence: reject a conflicting installation, log in, hook server-side logging,
        /// load server settings, create the cloud executor, then enable the timers. Login uses
        /// isolated storage when there are no parameters and the parameters otherwise. An exception
        /// thrown here, including an authentication failure, fails the service start.
        /// </summary>
        protected override void OnStart(String[] args)
        {
            startTime = DateTime.Now;

            baClientVersion = GetBaClientVersion();

            // When the result is non-empty, GetBaClientVersion has already logged it and requested
            // Stop.
            if (!string.IsNullOrEmpty(baClientVersion))
            {
                return;
            }

            parameterCount = args.Length;

            // No parameters: the login saved by an earlier start with parameters is used.
            if (parameterCount == 0)
            {
                if (autoLogon)
                {
                    throw new Exception(LOG_MESSAGE22);
                }
                else
                {
                    // If the storage file is missing, this logs and requests Stop, the fields stay
                    // null, and the null check below fires as well.
                    GetConnectionCredentialsInIsolatedStorage();

                    if ((password == null) || (userId == null) || (connectString == null))
                    {
                        WriteToBARSLog(LOG_MESSAGE11, EventLogEntryType.Error);
                        this.Stop();
                        return;
                    }

                    // Builds a database-authenticated session against the connect string and
                    // authenticates before anything else uses SessionContext.
                    SessionContext = new SessionContext(Enumerations.AuthTypeEnum.Database, Enumerations.EndpointTypeEnum.Core, new Uri(connectString), "v1");
                    var authorizeEndpointUrl = OidcUtil.GetAuthorizeEndPoint(connectString);
                    SessionContext.SetSessionProperty(Enumerations.SessionPropertyNamesEnum.UserName, userId);
                    SessionContext.SetSessionProperty(Enumerations.SessionPropertyNamesEnum.UserPassword, password);
                    SessionContext.SetSessionProperty(Enumerations.SessionPropertyNamesEnum.AuthorityUrl, authorizeEndpointUrl);
                    SessionContext.AuthenticationService.Authenticate();

                    // Subscribed only after login, so messages logged before this point reach only
                    // the local event log.
                    LogMessage += new LogMessageHandler(RenderingServer_LogMessage);
                    // When nolog.flag is present, the refreshed message replaces the normal start
                    // message, and later startup messages stay quiet.
                    _nologFlag = IsNoLogFlagSet(false);

                    if (_nologFlag) WriteToBARSLog(String.Format(LOG_MESSAGE27, connectString, userId), EventLogEntryType.Information);
                    else WriteToBARSLog(String.Format(LOG_MESSAGE12, connectString, userId), EventLogEntryType.Information);
                }
            }
            else
            {
                // Start with parameters: after login, the values are saved to isolated storage for
                // later starts without parameters.
                ReadParameters(args);
                if (autoLogon)
                {
                    throw new Exception(LOG_MESSAGE22);
                }
                else
                {
                    if ((password == null) || (userId == null) || (connectString == null))
                    {
                        WriteToBARSLog(LOG_MESSAGE11, EventLogEntryType.Error);
                        this.Stop();
                        return;
                    }

                    SessionContext = new SessionContext(Enumerations.AuthTypeEnum.Database, Enumerations.EndpointTypeEnum.Core, new Uri(connectString), "v1");
                    var authorizeEndpointUrl = OidcUtil.GetAuthorizeEndPoint(connectString);
                    SessionContext.SetSessionProperty(Enumerations.SessionPropertyNamesEnum.UserName, userId);
                    SessionContext.SetSessionProperty(Enumerations.SessionPropertyNamesEnum.UserPassword, password);
                    SessionContext.SetSessionProperty(Enumerations.SessionPropertyNamesEnum.AuthorityUrl, authorizeEndpointUrl);
                    SessionContext.AuthenticationService.Authenticate();

                    LogMessage += new LogMessageHandler(RenderingServer_LogMessage);
                    StoreConnectionCredentialsInIsolatedStorage(connectString, userId, password);
                    WriteToBARSLog(String.Format(LOG_MESSAGE14, connectString, userId), EventLogEntryType.Information);
                }
            }

            // Server settings are loaded after login because they are queried through
            // SessionContext. RenderingServer_LogMessage stores nothing until xlrBaesServer is set
            // here, so the start messages above reach only the event log.
            InitializeConfigParameters();
            InitCloudExecutor();

            // Must be set before the timers fire, or RenderReports ignores every tick.
            applicationStarted = true;

            timerInitial.Enabled = true;
            timerMain.Enabled = true;
            timerMonitorFrozenProcess.Enabled = true;
            timerDeleteCloudReports.Enabled = true;
        }

        /// <summary>
        /// LogMessage subscriber that stores each entry on the server as an XlrBresServerLog row,
        /// but only after this machine's XlrBaes record has been loaded. Messages are cut to 3900
        /// characters, so a 5000-character message keeps its first 3900. logType is an
        /// EventLogEntryType name parsed into BresMessageType; a name that enum lacks throws, and
        /// WriteToBARSLog catches that and writes it to the event log.
        /// </summary>
        private void RenderingServer_LogMessage(string machineId, string message, string logType)
        {
            var service = SessionContext.GetService<IBrClientBrExecutionServerService>(); 
            var container = service.StartCrudOperation(typeof(XlrBresServerLog));
            var msgTrim = string.IsNullOrEmpty(message) ? message : message.Substring(0, message.Length > 3900 ? 3900 : message.Length);
            if (xlrBaesServer != null)
            {
                var dbObj = new XlrBresServerLog();
                service.AddXlrBresServerLogMessage(container, dbObj);
                dbObj.MachineName = machineId;
                dbObj.LogMessage = msgTrim;
                dbObj.MessageType = (BresMessageType)Enum.Parse(typeof(BresMessageType), logType);
                service.SaveContexts(container);
            }
        }

        /// <summary>
        /// Creates the shared CloudExecutor only in OOXML mode and only when the client id, the
        /// authority and an existing cache file are all present. Otherwise CloudExecutor stays null
        /// and DeleteCloudReports does nothing.
        /// </summary>
        private void InitCloudExecutor()
        {
            if (RenderingMode == RenderingMode.OOXML &&
                !string.IsNullOrEmpty(CloudAuthorityUri) &&
                !string.IsNullOrEmpty(CloudClientId) &&
                !string.IsNullOrEmpty(CloudCredentialCacheFilePath) &&
                File.Exists(CloudCredentialCacheFilePath))
            {
                CloudExecutor = new CloudExecutor(CloudClientId, CloudAuthorityUri, CloudScopes, null, CloudCredentialCacheFilePath, CLOUD_RETRY_COUNT, CLOUD_RETRY_INTERVAL_MILLISECONDS);
            }
        }

        /// <summary>
        /// Reads the login that StoreConnectionCredentialsInIsolatedStorage saved. Each of the
        /// first three lines is Base64 of DPAPI-protected Unicode text "key&lt;sep&gt;value". Each
        /// field comes from the first line containing its key name, falling back to the third line,
        /// and the value is the second part after splitting. A line that cannot be unprotected, for
        /// example under another user or executable name, throws out of OnStart.
        /// </summary>
        private void GetConnectionCredentialsInIsolatedStorage()
        {
            if (isoStore.FileExists(BAES_CONNECTION_FILE))
            {
                using (var isoStream = new IsolatedStorageFileStream(BAES_CONNECTION_FILE, FileMode.Open, isoStore))
                {
                    using (var reader = new System.IO.StreamReader(isoStream))
                    {
                        var line1 = reader.ReadLine();
                        var unprotectedData1 = System.Text.Encoding.Unicode.GetString(ProtectedData.Unprotect(System.Convert.FromBase64String(line1), optionalEntropy, DataProtectionScope.CurrentUser));

                        var line2 = reader.ReadLine();
                        var unprotectedData2 = System.Text.Encoding.Unicode.GetString(ProtectedData.Unprotect(System.Convert.FromBase64String(line2), optionalEntropy, DataProtectionScope.CurrentUser));

                        var line3 = reader.ReadLine();
                        var unprotectedData3 = System.Text.Encoding.Unicode.GetString(ProtectedData.Unprotect(System.Convert.FromBase64String(line3), optionalEntropy, DataProtectionScope.CurrentUser));

                        connectString = unprotectedData1.Contains(CONNECT_STRING) == true ? 
                            unprotectedData1.Split(SPLIT_CHAR_FOR_ENCRYPTION)[1] : unprotectedData2.Contains(CONNECT_STRING) ? 
                            unprotectedData2.Split(SPLIT_CHAR_FOR_ENCRYPTION)[1] : unprotectedData3.Split(SPLIT_CHAR_FOR_ENCRYPTION)[1];
                        userId = unprotectedData1.Contains(USER_ID) == true ? unprotectedData1.Split(SPLIT_CHAR_FOR_ENCRYPTION)[1] : unprotectedData2.Contains(USER_ID) ? unprotectedData2.Split(SPLIT_CHAR_FOR_ENCRYPTION)[1] : unprotectedData3.Split(SPLIT_CHAR_FOR_ENCRYPTION)[1];
                        password = unprotectedData1.Contains(PASSWORD) == true ? unprotectedData1.Split(SPLIT_CHAR_FOR_ENCRYPTION)[1] : unprotectedData2.Contains(PASSWORD) ? unprotectedData2.Split(SPLIT_CHAR_FOR_ENCRYPTION)[1] : unprotectedData3.Split(SPLIT_CHAR_FOR_ENCRYPTION)[1];

                        // A file without cloud lines ends after the third line and leaves the
                        // cloud fields unchanged. A value saved as null comes back as an empty
                        // string, which InitCloudExecutor treats as absent.
                        if (!reader.EndOfStream)
                        {
                            var cloudLine = reader.ReadLine();
                            if (cloudLine != null) CloudAdditionalFolder = cloudLine.Replace("cloudadditionalfolder=", string.Empty);
                            cloudLine = reader.ReadLine();
                            if (cloudLine != null) CloudClientId = cloudLine.Replace("cloudclientid=", string.Empty);
                            cloudLine = reader.ReadLine();
                            if (cloudLine != null) CloudAuthorityUri = cloudLine.Replace("cloudauthorityuri=", string.Empty);
                        }
                    }
                }
            }
            else
            {
                WriteToBARSLog(LOG_MESSAGE11, EventLogEntryType.Error);
                this.Stop();
            }
        }

        /// <summary>
        /// Overwrites the storage file (FileMode.Create) with six lines. The first three are the
        /// protected credentials, in the order GetConnectionCredentialsInIsolatedStorage reads
        /// them. The last three are the cloud values in plain text, and a null cloud value is
        /// written as its prefix alone.
        /// </summary>
        private void StoreConnectionCredentialsInIsolatedStorage(String connectString, String username, String password)
        {
            var encodedConnectString = System.Convert.ToBase64String(ProtectedData.Protect(System.Text.Encoding.Unicode.GetBytes(CONNECT_STRING + SPLIT_CHAR_FOR_ENCRYPTION + connectString), optionalEntropy, DataProtectionScope.CurrentUser));
            var encodedUserId = System.Convert.ToBase64String(ProtectedData.Protect(System.Text.Encoding.Unicode.GetBytes(USER_ID + SPLIT_CHAR_FOR_ENCRYPTION + username), optionalEntropy, DataProtectionScope.CurrentUser));
            var encodedPassword = System.Convert.ToBase64String(ProtectedData.Protect(System.Text.Encoding.Unicode.GetBytes(PASSWORD + SPLIT_CHAR_FOR_ENCRYPTION + password), optionalEntropy, DataProtectionScope.CurrentUser));
            using (var isoStream = new IsolatedStorageFileStream(BAES_CONNECTION_FILE, FileMode.Create, isoStore))
            {
                using (var writer = new System.IO.StreamWriter(isoStream))
                {
                    writer.WriteLine(encodedConnectString);
                    writer.WriteLine(encodedUserId);
                    writer.WriteLine(encodedPassword);
                    writer.WriteLine("cloudadditionalfolder=" + CloudAdditionalFolder);
                    writer.WriteLine("cloudclientid=" + CloudClientId);
                    writer.WriteLine("cloudauthorityuri=" + CloudAuthorityUri);
                }
            }
        }

        /// <summary>
        /// Stops only the recurring timers; renderer threads that are already running carry on to
        /// completion.
        /// </summary>
        protected override void OnPause()
        {
            timerMain.Stop();
            timerMonitorFrozenProcess.Stop();
            timerDeleteCloudReports.Stop();
            base.OnPause();
        }

        protected override void OnCustomCommand(Int32 command)
        {
            base.OnCustomCommand(command);
        }

        /// <summary>
        /// Teardown order: stop and dispose the timers so no new poll starts, and delete the
        /// working folder. Then hand reports still marked as rendering to SetReportRenderingStatus
        /// and forget renderer threads without joining them. Finally stop refresh monitoring and
        /// log the running time unless nolog.flag exists.
        /// </summary>
        protected override void OnStop()
        {

            if (timerMain != null)
            {
                timerMain.Stop();
                timerMain.Elapsed -= new System.Timers.ElapsedEventHandler(this.timerMain_Elapsed);
                timerMain.Dispose();
                timerMain = null;
            }

            RemoveWorkingFolder();

            if (timerMonitorFrozenProcess != null)
            {
                timerMonitorFrozenProcess.Stop();
                timerMonitorFrozenProcess.Elapsed -= new System.Timers.ElapsedEventHandler(this.timerMonitorFrozenProcess_Elapsed);
                timerMonitorFrozenProcess.Dispose();
                timerMonitorFrozenProcess = null;
            }

            if (timerDeleteCloudReports != null)
            {
                timerDeleteCloudReports.Stop();
                timerDeleteCloudReports.Elapsed -= new System.Timers.ElapsedEventHandler(TimerDeleteCloudReports_Elapsed);
                timerDeleteCloudReports.Dispose();
                timerDeleteCloudReports = null;
            }

            RemoveWorkingFolder();

            // SessionContext is null if Stop runs before login has completed; in that case no
            // status is sent.
            var service = SessionContext?.GetService<IBrClientBrExecutionServerService>();
            var container = service?.StartCrudOperation();

            lock (reportsRenderingLock)
            {
                if (reportsRendering.Count > 0 && service != null)
                {
                    List<ExcelReportArchive> rendering = new List<ExcelReportArchive>();

                    foreach (DictionaryEntry item in reportsRendering)
                    {
                        // Hashtable entries hold the ResultKey as key and the ReportId as value,
                        // as RunRenderingThreads added them.
                        var rend = new ExcelReportArchive()
                        {
                            ReportId = item.Value.ToString(),
                            ResultKey = Convert.ToDecimal(item.Key),
                        };

                        rendering.Add(rend);
                    }

                    service.SetReportRenderingStatus(container, rendering);
                }
                reportsRendering.Clear();
            }

            lock (activeRenderersLock)
            {
                activeRenderers.Clear();
            }

            StopAndCleanupMonitoring();

            if (!IsNoLogFlagSet(false))
            {
                WriteToBARSLog(String.Format(LOG_MESSAGE16, GetRunningTime()), EventLogEntryType.Information);
            }

            base.OnStop();
        }
        /// <summary>
        /// Same timer, folder and monitoring teardown as OnStop, but without handing in-flight
        /// reports to the server or logging the running time.
        /// </summary>
        protected override void OnShutdown()
        {

            if (timerMain != null)
            {
                timerMain.Stop();
                timerMain.Elapsed -= new System.Timers.ElapsedEventHandler(this.timerMain_Elapsed);
                timerMain.Dispose();
                timerMain = null;
            }

            if (timerMonitorFrozenProcess != null)
            {
                timerMonitorFrozenProcess.Stop();
                timerMonitorFrozenProcess.Elapsed -= new System.Timers.ElapsedEventHandler(this.timerMonitorFrozenProcess_Elapsed);
                timerMonitorFrozenProcess.Dispose();
                timerMonitorFrozenProcess = null;
            }

            if (timerDeleteCloudReports != null)
            {
                timerDeleteCloudReports.Stop();
                timerDeleteCloudReports.Elapsed -= new System.Timers.ElapsedEventHandler(TimerDeleteCloudReports_Elapsed);
                timerDeleteCloudReports.Dispose();
                timerDeleteCloudReports = null;
            }

            RemoveWorkingFolder();

            StopAndCleanupMonitoring();

            base.OnShutdown();
        }
        private void timerMain_Tick(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Formats the time since OnStart, leaving out zero parts. For example, 1 day, 2 hours, 0
        /// minutes and 5 seconds gives "1 Days:2 Hours:5 Seconds", and anything under one second
        /// gives an empty string.
        /// </summary>
        private string GetRunningTime()
        {
            TimeSpan ExchangeFetchTime = DateTime.Now - startTime;
            String timeTaken = String.Empty;
            if (ExchangeFetchTime.Days > 0)
            {
                timeTaken = ExchangeFetchTime.Days.ToString() + " Days:";
            }
            if (ExchangeFetchTime.Hours > 0)
            {
                timeTaken = timeTaken + ExchangeFetchTime.Hours.ToString() + " Hours:";
            }
            if (ExchangeFetchTime.Minutes > 0)
            {
                timeTaken = timeTaken + ExchangeFetchTime.Minutes.ToString() + " Minutes:";
            }
            if (ExchangeFetchTime.Seconds > 0)
            {
                timeTaken = timeTaken + ExchangeFetchTime.Seconds.ToString() + " Seconds";
            }

            return timeTaken;
        }

        /// <summary>
        /// One poll. While fewer renderer threads run than MAX_THREADS, it asks the server for the
        /// next report for this machine and service name. It starts a ReportRenderer thread for
        /// each queue member returned. A fetch error is logged and leaves the collection empty,
        /// which ends the loop just as an empty result does. The limit is tested before each fetch,
        /// not for each member of a batch.
        /// </summary>
        private void RunRenderingThreads()
        {
            if (Debug)
            {
                WriteToBARSLog(string.Format(LOG_MESSAGE15, MAX_THREADS, GetThreadCounter()), EventLogEntryType.Information);
            }

            if (_serviceRefreshRequired)
            {
                // This service process will be subject for refresh.
                // Returning here to avoid fetching new work to this service process.
                return;
            }

            // Checked again on every poll, so a conflicting installation that appears later stops
            // the service.
            baClientVersion = GetBaClientVersion();

            if (!string.IsNullOrEmpty(baClientVersion))
            {
                return;
            }

            var service = SessionContext.GetService<IBrClientBrExecutionServerService>();
            var container = service.StartCrudOperation();

            while (GetThreadCounter() < MAX_THREADS)
            {
                DataServiceCollection<XlrBresReportQueueMember> xlrReportQueueMembers = new DataServiceCollection<XlrBresReportQueueMember>();
                try
                {
                    // The message returned by GetReportToRender is used to query the queue members
                    // it refers to.
                    var returnMsg = service.GetReportToRender(container, Environment.MachineName, serviceName);
                    xlrReportQueueMembers = service.QueryXlrBresReportQueueMembers(container, returnMsg);
                }
                catch (Exception ex)
                {
                    string mssgInner = string.Empty;
                    if (ex.InnerException != null)
                        mssgInner = ex.InnerException.Message;

                    WriteToBARSLog(string.Format(LOG_MESSAGE30, ex.Message, mssgInner), EventLogEntryType.Error);
                }

                if (xlrReportQueueMembers.Count <= 0)
                {
                    break;
                }

                foreach (var xlrReportQueueMember in xlrReportQueueMembers)
                {
                    lock (reportsRenderingLock)
                    {
                        // Hashtable.Add throws ArgumentException if this ResultKey is already
                        // present. A missing ResultKey is stored here as -1, but the renderer and
                        // activeRenderers receive 0.
                        reportsRendering.Add((int)(xlrReportQueueMember.ResultKey ?? -1), xlrReportQueueMember.ReportId);
                    }

                    // ResultKey is a nullable decimal, and the int cast drops any fractional part.
                    var renderThread = new ReportRenderer(xlrReportQueueMember.ReportId, (int)(xlrReportQueueMember.ResultKey ?? 0.000M), SessionContext);

                    renderThread.ReportRendered += new ReportRenderer.ReportRenderedHandler(renderThread_ReportRendered);
                    renderThread.ExcelProcessOpened += new ReportRenderer.ExcelProcessHandler(RenderThread_ExcelProcessOpened);
                    renderThread.ExcelProcessClosed += new ReportRenderer.ExcelProcessHandler(RenderThread_ExcelProcessClosed);
                    Thread startRendering = new Thread(new ThreadStart(renderThread.StartReportRenderer));

                    // Registered before the thread starts, so a completion event raised straight
                    // away can already find this entry.
                    lock (activeRenderersLock)
                    {
                        activeRenderers.Add(new ReportRendererInfo
                        {
                            Renderer = renderThread,
                            Thread = startRendering,
                            ResultKey = (int)(xlrReportQueueMember.ResultKey ?? 0.000M)
                        });
                    }

                    startRendering.Start();
                    // Counted after Start. The matching decrement happens in ReportRendered when
                    // the renderer raises ReportRendered.
                    IncrementThreadCounter();
                    
                    // The fetched-report count only advances in refresh mode.
                    if(ServiceRefresh)
                        IncrementFetchedReportsCount();
                }
            }
        }

        /// <summary>
        /// Under the lock, removes the renderer entry for resultKey and unhooks its events. Outside
        /// the lock, it gives a still-running thread 5 seconds and aborts it if it is still alive.
        /// skipThreadAbort must be true when called on the renderer's own thread; otherwise that
        /// thread would wait out its own join and then abort itself.
        /// </summary>
        private void CleanupRenderer(int resultKey, bool skipThreadAbort = false)
        {
            ReportRendererInfo renderer;
            lock (activeRenderersLock)
            {
                renderer = activeRenderers.Find(r => r.ResultKey == resultKey);
                if (renderer != null)
                {
                    renderer.Renderer.ReportRendered -= renderThread_ReportRendered;
                    renderer.Renderer.ExcelProcessOpened -= RenderThread_ExcelProcessOpened;
                    renderer.Renderer.ExcelProcessClosed -= RenderThread_ExcelProcessClosed;
                    activeRenderers.Remove(renderer);
                }
            }

            if (renderer != null && !skipThreadAbort && renderer.Thread.IsAlive)
            {
                renderer.Thread.Join(TimeSpan.FromSeconds(5));
                if (renderer.Thread.IsAlive)
                {
                    renderer.Thread.Abort();
                }
            }
        }

        /// <summary>
        /// Blocks the raising thread for 5000 ms before checking the process. A process that is
        /// still alive gets an Exited handler that removes its id later. Any error is swallowed,
        /// for example when the process vanishes between the check and the lookup.
        /// </summary>
        private void RenderThread_ExcelProcessClosed(int excelProcessId, String reportId, int resultKey)
        {
            // This method is intended to reduce the consumption of CPU while closing 
            // Excel processes
            try
            {
                Thread.Sleep(CLOUD_RETRY_INTERVAL_MILLISECONDS);
                if (!IsExcelProcessRunning(excelProcessId))
                {
                    RemoveProcIdFromList(excelProcessId);
                }
                else
                {
                    var runningExcelProc = Process.GetProcessById(excelProcessId);
                    runningExcelProc.Exited += new EventHandler(runningExcelProcess_Exited);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Removes the exited process id, then unhooks and disposes the Process object that raised
        /// the event.
        /// </summary>
        private void runningExcelProcess_Exited(object sender, EventArgs e)
        {
            Process process = (Process)sender;
            RemoveProcIdFromList(process.Id);

            if (process != null)
            {
                process.Exited -= new EventHandler(runningExcelProcess_Exited);
                process.Dispose();
                process = null;
            }
        }

        /// <summary>
        /// Records which report opened the process. A reused id replaces the old entry and resets
        /// HasLoggedToMonitor to false.
        /// </summary>
        private void RenderThread_ExcelProcessOpened(int excelProcessId, String reportId, int resultKey)
        {
            openedProcesses.AddOrUpdate(excelProcessId, new ReportIdMonitorLogPair() { ReportId = reportId, ResultKey = resultKey, HasLoggedToMonitor = false },
                (key, oldValue) => new ReportIdMonitorLogPair() { ReportId = reportId, ResultKey = resultKey, HasLoggedToMonitor = false });
        }

        /// <summary>
        /// Completion handler raised by a renderer. It first frees the thread slot and the
        /// reportsRendering entry. It then cleans up the renderer, skipping join and abort when
        /// running on the renderer's own thread, and finally drops ids of processes that have
        /// exited.
        /// </summary>
        private void renderThread_ReportRendered(bool status, int resultKey, string reportId)
        {
            ReportRendered(status, resultKey, reportId);

            bool isSameThreadCleanup = false;
            lock (activeRenderersLock)
            {
                var renderer = activeRenderers.Find(r => r.ResultKey == resultKey);
                if (renderer != null)
                {
                    isSameThreadCleanup = Thread.CurrentThread == renderer.Thread;
                }
            }

            CleanupRenderer(resultKey, isSameThreadCleanup);

            if (openedProcesses.Count > 0)
            {
                ClearOpenedProcesses();
            }
        }

        private void RemoveProcIdFromList(int pId)
        {
            ReportIdMonitorLogPair excelProcValue;
            openedProcesses.TryRemove(pId, out excelProcValue);
        }
        /// <summary>
        /// True only for a positive id whose process exists and has not exited; lookup errors count
        /// as not running. The Process handle is disposed in every case.
        /// </summary>
        private bool IsExcelProcessRunning(int excelProcessId)
        {
            Process process = null;
            try
            {
                if (excelProcessId <= 0)
                {
                    return false;
                }
                process = Process.GetProcessById(excelProcessId);
                return !(process?.HasExited ?? true);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (process != null)
                {
                    process.Dispose();
                    process = null;
                }
            }
        }

        /// <summary>
        /// status is not used: success and failure both free the slot and the reportsRendering
        /// entry.
        /// </summary>
        private void ReportRendered(bool status, int resultKey, string reportId)
        {
            DecrementThreadCounter();
            lock (reportsRenderingLock)
            {
                reportsRendering.Remove(resultKey);
            }
        }

        /// <summary>
        /// Deletes the folder and its contents. On an IOException, such as a file still in use, it
        /// yields the time slice and tries once more, ignoring a second failure.
        /// </summary>
        private void DeleteBAESFolder(string folderPath)
        {
            try
            {
                if (Directory.Exists(folderPath))
                {
                    Directory.Delete(folderPath, true);
                }
            }
            catch (IOException)
            {
                Thread.Sleep(0);
                try
                {
                    Directory.Delete(folderPath, true);
                }
                catch (Exception)
                {            
                }
            }
        }

        /// <summary>
        /// Deletes cloud files older than five minutes before now, within CloudAdditionalFolder. It
        /// does so only when a CloudExecutor exists and holds a cached token.
        /// </summary>
        private void DeleteCloudReports()
        {
            if (CloudExecutor != null && CloudExecutor.TokenExistsInCache())
            {
                CloudExecutor.DeleteFiles(DateTime.Now.Subtract(new TimeSpan(0, 0, 5, 0)), CloudAdditionalFolder);
            }
        }

        /// <summary>
        /// OnStop calls this both before and after disposing the last two timers.
        /// </summary>
        private void RemoveWorkingFolder()
        {
            this.DeleteBAESFolder(WorkingFolder);
        }
        /// <summary>
        /// Central logger, callable from any thread. It writes to the local event log only when
        /// LoggingOn is true, then forwards to LogMessage subscribers regardless. A subscriber
        /// failure is written to the event log, preferring the inner exception, even when LoggingOn
        /// is false.
        /// </summary>
        public static void WriteToBARSLog(String message, EventLogEntryType entrytype)
        {
            if (LoggingOn)
            {
                EventLog.WriteEntry(LOG_SOURCE, message, entrytype);
            }
            if (LogMessage != null)
            {
                try
                {
                    LogMessage(System.Environment.MachineName, message, entrytype.ToString());
                }
                catch (Exception ex)
                {
                    if (ex.InnerException != null)
                    {
                        EventLog.WriteEntry(LOG_SOURCE, ex.InnerException.Message + ex.InnerException.StackTrace, EventLogEntryType.Error);
                    }
                    else
                    {
                        EventLog.WriteEntry(LOG_SOURCE, ex.Message + ex.StackTrace, EventLogEntryType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Asks FileProcessor for the client version. A non-empty result is treated as a
        /// conflicting installation: it is logged, Stop is requested, and the value is returned so
        /// that callers can stop work.
        /// </summary>
        private string GetBaClientVersion()
        {
            var messageBac = FileProcessor.GetBAClientVersion();
            if (!string.IsNullOrEmpty(messageBac))
            {
                WriteToBARSLog(LOG_MESSAGE17 , EventLogEntryType.Error);
                this.Stop();

                return messageBac;
            }

            return messageBac;
        }
        /// <summary>
        /// Looks up an appSetting in the config of each executable name in turn and returns the
        /// first non-null value, or null. A config that cannot be opened is skipped.
        /// </summary>
        public static string GetConfigAppSetting(string settingId)
        {
            foreach (var config in new string[] { "BAExecutionServer.exe", "BAExecutionServer_x86.exe" })
            {
                try
                {
                    var setting = ConfigurationManager.OpenExeConfiguration(config).AppSettings.Settings[settingId];
                    if (setting != null)
                    {
                        return setting.Value;
                    }
                }
                catch (Exception)
                {
                }
            }

            return null;
        }

        private void IncrementThreadCounter()
        {

            Interlocked.Increment(ref threadCounter);
        }

        /// <summary>
        /// Decrements only when the current count is above zero, so an extra completion at zero
        /// leaves the count at zero.
        /// </summary>
        public static void DecrementThreadCounter()
        {
            if (GetThreadCounter() > 0)
            {
                Interlocked.Decrement(ref threadCounter);
            }
        }

        // Used inside the timer - needs memory barrier
        private static Int32 GetThreadCounter()
        {
            return Volatile.Read(ref threadCounter);
        }

        /// <summary>
        /// Starts the health monitor with a fresh CancellationTokenSource. However the task ends,
        /// its continuation clears the monitoring fields and _serviceRefreshRequired. Exceptions
        /// while starting are caught and not logged.
        /// </summary>
        private void StartMonitoringAsync()
        {
            try
            {
                _cts = new CancellationTokenSource();
                _monitoringTask = MonitorServiceHealthAsync(_cts.Token);

                _monitoringTask.ContinueWith(task => { CleanupMonitoringResources(); }, TaskScheduler.Default);
            }
            catch (Exception ex)
            {
                string mssgInner = string.Empty;
                if (ex.InnerException != null)
                    mssgInner = ex.InnerException.Message;
            }
        }

        /// <summary>
        /// Every 30 seconds, checks whether any renderer thread or tracked process remains. The
        /// first time none do, it launches the refresh helper and ends. Cancellation ends the loop;
        /// other errors are logged, and the loop waits 30 seconds before checking again.
        /// </summary>
        private async Task MonitorServiceHealthAsync(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    var anyProcessRunning = AreProcessesRunning();

                    // Refresh the service processes
                    // If no threads and processes are running
                    if (!anyProcessRunning)
                    {
                        TriggerServiceRefresh();
                        break; 
                    }
                    await Task.Delay(TimeSpan.FromSeconds(30), cancellationToken);
                }
                catch (TaskCanceledException)
                {
                    break;
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    string mssgInner = string.Empty;
                    if (ex.InnerException != null)
                        mssgInner = ex.InnerException.Message;

                    WriteToBARSLog($"{LOG_MESSAGE26} {ex.Message}, {mssgInner}.", EventLogEntryType.Error);
                    // Continue monitoring
                    try
                    {
                        await Task.Delay(TimeSpan.FromSeconds(30), cancellationToken);
                    }
                    catch (OperationCanceledException)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when the thread counter is zero and, after exited process ids have
        /// been pruned, no tracked process remains.
        /// </summary>
        private bool AreProcessesRunning()
        {
            if (GetThreadCounter() == 0)
            {
                // Excel Resources need a final cleanup before deciding if any active processes.
                // For the time being this might not be neccessary but it is added as 
                // a precaution
                if (openedProcesses.Count > 0)
                    ClearOpenedProcesses();

                if (GetThreadCounter() == 0 && openedProcesses.Count == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the keys first so the concurrent dictionary can change during the scan, then
        /// removes every id whose process is no longer running.
        /// </summary>
        private void ClearOpenedProcesses()
        {
            var openProcKeys = new List<int>(openedProcesses.Keys);
            var closedProcs = new List<int>();

            foreach (var item in openProcKeys)
            {
                if (!IsExcelProcessRunning(item))
                {
                    closedProcs.Add(item);
                }
            }
            
            if (openProcKeys != null)
            {
                openProcKeys.Clear();
                openProcKeys = null;
            }

            foreach (var item in closedProcs)
            {
                RemoveProcIdFromList(item);
            }

            if (closedProcs != null)
            {
                closedProcs.Clear();
                closedProcs = null;
            }
        }

        /// <summary>
        /// Launches BARenderingServerRefresh.exe without a window, passing this service's name as
        /// the argument, and does not wait for it; the using only releases the process handle. If
        /// the launch fails, the error is logged. Fetching then resumes once the monitor task's
        /// continuation clears _serviceRefreshRequired.
        /// </summary>
        private void TriggerServiceRefresh()
        {
            try
            {
                // Start the restart agent to switch Rendering Service Processes
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = @"BARenderingServerRefresh.exe";
                startInfo.Arguments = this.ServiceName;
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                using (Process process = Process.Start(startInfo))
            {
                }
            }
            catch (Exception ex)
            {
                string mssgInner = string.Empty;
                if (ex.InnerException != null)
                    mssgInner = ex.InnerException.Message;

                WriteToBARSLog($"{LOG_MESSAGE26} {ex.Message}, {mssgInner}. \r\n{"The refresh process did not start."}", EventLogEntryType.Error);
            }
        }

        private void ResetFetchedReportsCount()
        {
            _fetchedReports = 0;
            _serviceRefreshRequired = false;
        }

        /// <summary>
        /// Called once per started renderer in refresh mode. With the threshold at its minimum of
        /// 10, the tenth fetched report sets _serviceRefreshRequired, logs that a refresh is
        /// pending, and starts the monitor if none is running.
        /// </summary>
        private void IncrementFetchedReportsCount()
        {
            _fetchedReports++;
            if (_fetchedReports >= ServiceRefreshThreshold && !_serviceRefreshRequired)
            {
                _serviceRefreshRequired = true;
                WriteToBARSLog(LOG_MESSAGE28, EventLogEntryType.Information);
                if (_monitoringTask == null)
                    StartMonitoringAsync();
            }
        }

        /// <summary>
        /// Cancellation is requested only while a token source exists and has not already been
        /// cancelled.
        /// </summary>
        private void RequestMonitoringCancellation()
        {
            if (_cts != null && !_cts.IsCancellationRequested)
            {
                _cts.Cancel(); 
            }
        }

        /// <summary>
        /// Both the task continuation and StopAndCleanupMonitoring call this, and the null checks
        /// keep the second call from disposing again. Clearing _serviceRefreshRequired lets
        /// RunRenderingThreads fetch work again.
        /// </summary>
        private void CleanupMonitoringResources()
        {
            if (_cts != null)
            {
                _cts.Dispose();
                _cts = null;
            }

            if (_monitoringTask != null)
            {
                _monitoringTask = null;
            }

            _serviceRefreshRequired = false;
        }

        /// <summary>
        /// Called from OnStop and OnShutdown. It cancels the monitor, waits up to 5 seconds for it,
        /// logs a warning if it has not finished, then clears the monitoring state. Errors are
        /// logged rather than thrown, so teardown continues.
        /// </summary>
        private void StopAndCleanupMonitoring()
        {
            try
            {                
                RequestMonitoringCancellation();

                if (_monitoringTask != null)
                {
                    if (!_monitoringTask.IsCompleted)
                    {
                        var finished = _monitoringTask.Wait(TimeSpan.FromSeconds(5));
                        if (!finished)
                        {
                            WriteToBARSLog(LOG_MESSAGE29, EventLogEntryType.Warning);
                        }
                    }
                }
                CleanupMonitoringResources();
            }
            catch (Exception ex)
            {

                string mssgInner = string.Empty;
                if (ex.InnerException != null)
                    mssgInner = ex.InnerException.Message;

                WriteToBARSLog($"{LOG_MESSAGE26} {ex.Message}, {mssgInner}. \r\n{"The stop and cleanup monitoring process was unsuccessful."}", EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Reports whether nolog.flag exists in the REFRESH_LOGS folder under common application
        /// data, and deletes it when asked. It returns false whenever ServiceRefresh is off, and
        /// also on any file-system error.
        /// </summary>
        private bool IsNoLogFlagSet(bool deleteFlagIfExists = false)
        {
            try
            {
                if (!ServiceRefresh) return false;

                var commonApp = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WELTADOR", "BRES", "REFRESH_LOGS");

                var flagFile = Path.Combine(commonApp, "nolog.flag");

                var flagExist = File.Exists(flagFile);

                // The non-short-circuit & evaluates both operands; the file is deleted only when
                // it exists and deletion was requested.
                if (flagExist & deleteFlagIfExists)
                {
                    File.Delete(flagFile);
                }

                return flagExist;
            }
            catch (Exception)
            {

            }

            return false;
        }

        /// <summary>
        /// Signature for LogMessage subscribers; logType carries an EventLogEntryType name.
        /// </summary>
        public delegate void LogMessageHandler(string machineId, string message, string logType);
    }
}
