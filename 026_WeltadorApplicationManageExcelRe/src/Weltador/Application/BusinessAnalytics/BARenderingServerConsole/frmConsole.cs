/*
 * Runs a desktop console that controls the "RenderingServer" service through a ServiceController,
 * shows its event-log entries and configures optional cloud access. The constructor wires these in
 * order: it opens the service controller and event log, fills the log view, loads saved cloud
 * settings and connection details, then picks the layout from the RenderingMode setting. A
 * five-second timer keeps the status label current and reloads the log on every second tick. Start
 * signs the user in through LoginDialog, checks the "OrderXlrReport" grant, saves cloud settings
 * and passes credentials and base64-encoded cloud values to the service as start arguments. The
 * cloud buttons share one CloudExecutor, rebuilt lazily after client id or authority changes, and
 * EnableDisableCloudControls recomputes their state after each change.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Net;
using System.Windows.Forms;
using Weltador.Application.BusinessAnalytics.Rendering;
using Weltador.Application.Br.NonInteractiveApi;
using Weltador.Application.Biserv.Common;
using RenderingMode = Weltador.Application.Br.ExcelInterface.Enumerations.RenderingMode;
// No Windows service manager here: the stand-in in stubs/ServiceControl starts the service under mono-service.
using ServiceController = ServiceControl.ServiceController;

namespace Weltador.Application.BusinessAnalytics.BARenderingServerConsole
{
   public partial class frmConsole : Form
   {
      /// <summary>
      /// Source name for entries written and read here; the constructor registers it under LOG_NAME
      /// when that log does not exist yet.
      /// </summary>
      public const string LOG_SOURCE = "Business Reporter Execution Server";
      public const string LOG_NAME = "WELTADOR BR Execution";
      /// <summary>
      /// Log name that the constructor deletes at startup if it still exists, before LOG_NAME is
      /// checked.
      /// </summary>
      public const string PREV_LOG_NAME = "Business Reporter Rendering";
      /// <summary>
      /// Keys of the key=value start arguments built in GetStatrupParameters; the three cloud keys
      /// also prefix the lines of the settings file.
      /// </summary>
      private const string CONNECT_STRING = "connectstring";
      private const string USER_ID = "userid";
      private const string PASSWORD = "password";
      private const string AUTO_LOGON = "autologon";
      private const string REMEMBER_PASSWORD = "rememberpassword";
      private const string EQUAL = "=";
      private const string CLOUD_ADDITIONAL_FOLDER = "cloudadditionalfolder";
      private const string CLOUD_CLIENT_ID = "cloudclientid";
      private const string CLOUD_AUTHORITY_URI = "cloudauthorityuri";
      private const string CLOUD_CRED_CACHE_COPY_FROM = "cloudcredcachecopyfrom";
      /// <summary>
      /// Passed to every CloudExecutor built here: up to 5 retries, 5000 ms apart.
      /// </summary>
      private const int CLOUD_RETRY_COUNT = 5;
      private const int CLOUD_RETRY_INTERVAL_MILLISECONDS = 5000;
      /// <summary>
      /// Format string: {0} is the user name, {1} the activity name.
      /// </summary>
      private const string NO_ACEESS_MESSAGE = "User {0} has not been granted access to activity {1}";
      public const string PRODUCT_TITLE = "WELTADOR Business Reporter Execution Server";
      private const string BRES_FOLDER = "BR Execution Server";
      /// <summary>
      /// Workbook copied from the executable's folder into the test folder before each cloud test.
      /// </summary>
      private const string TEST_FILE = "CloudTestFile.xlsx";
      /// <summary>
      /// Text file beside the executable whose lines are connection string, user name and an
      /// optional installer marker; read by FetchConnectionDetailsInUserProfile.
      /// </summary>
      public const string BAES_CONNECTION_DATA = "BAESConn.txt";
      /// <summary>
      /// Placeholder shown in the search box; PopulateEventEntries treats it like empty text, so it
      /// never filters the log.
      /// </summary>
      private const string MSG_LOG_SEARCH = "Type here to search in event log messages...";
      /// <summary>
      /// Lets PrintCloudStatus re-invoke itself on the UI thread; every CloudExecutor built here
      /// also receives the instance for its own messages.
      /// </summary>
      private delegate void PrintCloudStatusMessages(string message);
      private PrintCloudStatusMessages printMessagesDelegate;
      /// <summary>
      /// Shared by all cloud handlers; set to null when client id or authority changes so the next
      /// action builds a new one from current values.
      /// </summary>
      private CloudExecutor cloudApp;
      /// <summary>
      /// Per-user credential cache handed to CloudExecutor; its path is also sent to the service on
      /// start when a client id is set.
      /// </summary>
      internal string CloudCredentialCacheFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WELTADOR\\BRES\\CloudCredentialCache.msalcache.bin3");
      /// <summary>
      /// Machine-wide file of three key=value lines, read in the constructor and rewritten on every
      /// successful start.
      /// </summary>
      internal string CloudSettingsFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WELTADOR\\BRES\\CloudSettings.txt");
      private string[] scopes = { "Files.ReadWrite" };          // We are not using ".default" as we would wish to not get consent for Sites.ReadWrite.All just because its a higher permission
      private System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
      private string CloudAdditionalFolder = string.Empty;
      private string CloudClientId = string.Empty;
      private string CloudAuthorityUri = string.Empty;
      /// <summary>
      /// True after a cloud value edit or sign-out and false after a successful start; FormClosing
      /// asks for confirmation while it is true.
      /// </summary>
      private bool cloudInfoModified = false;
      /// <summary>
      /// Mirrors the Auto Refresh check box; timer1_Tick reloads the log only while this is true.
      /// </summary>
      private bool autoRefresh = true;
      private EventLog eventLog;
      private ServiceController barsService;
      /// <summary>
      /// Set by FetchConnectionDetailsInUserProfile when the connection file has a non-blank third
      /// line; the labels then come from that file instead of LoginDialog.
      /// </summary>
      private bool silentInstaller = false;
      /// <summary>
      /// Counts timer ticks since the last automatic log reload.
      /// </summary>
      private int timerCount = 0;
      /// <summary>
      /// Detail window reused across double-clicks while it is still visible.
      /// </summary>
      private EventDetail eventDetail;

      /// <summary>
      /// Rows currently in the log view, at most 100 unless Show All was used.
      /// </summary>
      public int LogCount
      {
         get { return this.listViewLog.Items.Count; }
      }

      public frmConsole()
      {
         this.InitializeComponent();
         // Placeholder stays until the search box gets focus.
         this.textBoxLogSearch.Text = MSG_LOG_SEARCH;
         try
         {
            // If this throws, barsService stays null, which UpdateBARSStatus shows as "Status:
            // N/A" and Stop treats as not stoppable.
            this.barsService = new ServiceController("RenderingServer");
         }
         catch
         {
            MessageBox.Show("BR Execution Service is not installed");
         }
         try
         {
            // Delete the Previous version of the log if existing.
            if (EventLog.Exists(PREV_LOG_NAME))
            {
               EventLog.Delete(PREV_LOG_NAME);
            }
         }
         catch (Exception)
         {
         }

         // Registers LOG_SOURCE under LOG_NAME the first time the console runs where that log is
         // absent.
         if (!EventLog.Exists(LOG_NAME))
         {
            EventLog.CreateEventSource(LOG_SOURCE, LOG_NAME);
         }
         this.eventLog = new EventLog();
         this.eventLog.Source = LOG_SOURCE;
         // With OverwriteAsNeeded the retention-days argument has no effect. Old entries are
         // overwritten once the size limit below is reached.
         // MaximumKilobytes is in kilobytes, so 4 * 1024 caps the log at 4 MB. Mono's event logs
         // (the host here) keep no size or overflow policy and refuse both.
         try { this.eventLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 4); this.eventLog.MaximumKilobytes = 4 * 1024; } catch (NotSupportedException) { }

         // Changing Checked raises CheckedChanged, which disables the Refresh button while auto
         // refresh is on.
         this.checkBoxAutoRefresh.Checked = this.autoRefresh;
         this.timer1.Start();
         // Fills the view with the newest 100 entries before the first tick.
         this.PopulateEventEntries(false);
         // Setting buttonStart.Enabled here can already raise EnabledChanged and so
         // EnableDisableCloudControls, while the cloud text boxes are still empty and only the
         // text boxes are enabled.
         this.UpdateBARSStatus();
         this.eventDetail = new EventDetail();

         // Created before any CloudExecutor so each executor receives a non-null message callback.
         this.printMessagesDelegate = new PrintCloudStatusMessages(this.PrintCloudStatus);
         this.GetCloudSettings();
         this.textBoxAdditionalFolderPath.Text = this.CloudAdditionalFolder;
         this.textBoxClientId.Text = this.CloudClientId;
         this.textBoxAuthorityUri.Text = this.CloudAuthorityUri;
         try
         {
            // An executor is built only when both saved values exist; a constructor failure is
            // swallowed and leaves cloudApp null, to be built lazily later.
            if (!string.IsNullOrEmpty(this.CloudAuthorityUri) && !string.IsNullOrEmpty(this.CloudClientId))
            {
               this.cloudApp = new CloudExecutor(this.textBoxClientId.Text, this.textBoxAuthorityUri.Text, this.scopes, this.printMessagesDelegate, this.CloudCredentialCacheFilePath, CLOUD_RETRY_COUNT, CLOUD_RETRY_INTERVAL_MILLISECONDS);
            }
         }
         catch (Exception)
         {
         }
         // Runs after the text boxes are filled, so the buttons reflect the saved settings and any
         // cached token.
         this.EnableDisableCloudControls();

         try
         {
            // Initialize labelEnvironment and labelUser based on value in the file or the appconfig
            Tuple<string, string> connectionDetails = this.FetchConnectionDetailsInUserProfile();
            // Silent install: labels come from the connection file; otherwise from the credentials
            // and settings LoginDialog has stored.
            if (this.silentInstaller)
            {
               this.labelEnvironment.Text = "Environment: " + connectionDetails.Item1;
               this.labelUser.Text = "User: " + connectionDetails.Item2.ToUpper();
            }
            else
            {
               var loginDialog = new LoginDialog();
               loginDialog.FetchCredentialsAndSettings();
               this.labelEnvironment.Text = "Environment: " + loginDialog.ConnectionString;
               this.labelUser.Text = "User: " + loginDialog.UserName.ToUpper();
            }
            this.toolStripStatusLabelVersion.Text = "File Version: " + this.GetAssemblyFileVersion();
            this.toolStripStatusLabelBuildDate.Text = "Build Date: " + this.GetBuildDate();
         }
         catch (Exception)
         {
         }
         // Done last so the layout chosen from RenderingMode overrides the initial control sizes
         // and visibility.
         this.SwitchClientMode();
      }

      /// <summary>
      /// Any RenderingMode value other than "OOXML", including a missing one, selects VSTO. VSTO
      /// hides all cloud UI and widens the service and log group boxes to 600 pixels; OOXML shows
      /// the info label, link and status label and narrows the boxes to 391, while the cloud group
      /// box stays hidden until the link is clicked.
      /// </summary>
      private void SwitchClientMode()
      {
         string renderingModeValue = RenderingServer.GetConfigAppSetting("RenderingMode");
         RenderingMode renderingMode;

         switch (renderingModeValue)
         {
            case "VSTO":
               renderingMode = RenderingMode.VSTO;
               break;

            case "OOXML":
               renderingMode = RenderingMode.OOXML;
               break;

            default:
               renderingMode = RenderingMode.VSTO;
               break;
         }

         if (renderingMode == RenderingMode.VSTO)
         {
            this.labelInfo.Visible = false;
            this.linkLblCloudAccessOptions.Visible = false;
            this.lblCloudAccessStatus.Visible = false;
            this.groupBoxCloudAccess.Visible = false;
            this.groupBoxCloudAccess.SendToBack();
            this.groupBoxService.Width = 600;
            this.groupBoxService.BringToFront();
            this.groupBoxEventLog.Width = 600;
            this.groupBoxEventLog.BringToFront();
         }
         else
         {
            this.labelInfo.Visible = true;
            this.linkLblCloudAccessOptions.Visible = true;
            this.lblCloudAccessStatus.Visible = true;
            this.groupBoxService.Width = 391;
            this.groupBoxEventLog.Width = 391;
         }
      }

      /// <summary>
      /// Refreshes the cached service state and derives Start and Stop from it: Start is enabled in
      /// every state except Running, Stop only in Running. The state is shown in brackets, e.g.
      /// "[Running]" in green, pending states in orange, all others in red.
      /// </summary>
      private void UpdateBARSStatus()
      {
         if (this.barsService != null)
         {
            this.barsService.Refresh();
            this.buttonStart.Enabled = (this.barsService.Status != ServiceControllerStatus.Running);
            this.buttonStop.Enabled = (this.barsService.Status == ServiceControllerStatus.Running);
            if (barsService.Status == ServiceControllerStatus.Running)
            {
               this.labelServiceStatusValue.ForeColor = Color.Green;
            }
            else if (barsService.Status == ServiceControllerStatus.StartPending || barsService.Status == ServiceControllerStatus.StopPending)
            {
               this.labelServiceStatusValue.ForeColor = Color.Orange;
            }
            else
            {
               this.labelServiceStatusValue.ForeColor = Color.Red;
            }
            this.labelServiceStatusValue.Text = "[" + this.barsService.Status.ToString() + "]";
         }
         else
         {
            // Without a controller the caption label itself reads "Status: N/A" and the value
            // label turns orange.
            this.labelServiceStatusValue.ForeColor = Color.Orange;
            this.labelServiceStatus.Text = "Status: N/A";
         }
      }

      private void checkBoxAutoRefresh_CheckedChanged(object sender, EventArgs e)
      {
         // Manual refresh is disabled while auto refresh is on.
         this.buttonRefreshLog.Enabled = !this.checkBoxAutoRefresh.Checked;
      }

      /// <summary>
      /// Steps run in order: optional log clear, sign-in, grant check; only when the grant is found
      /// are cloud settings saved and the service started with the credentials as arguments.
      /// </summary>
      private void buttonStart_Click(object sender, EventArgs e)
      {
         if (this.checkBoxClearBeforeStart.Checked)
         {
            this.eventLog.Clear();
            this.PopulateEventEntries(false);
         }

         LoginDialog loginDialog = new LoginDialog();
         loginDialog.FetchCredentialsAndSettings();
         // Makes the dialog keep the password when it stores credentials below.
         loginDialog.SavePassword = true;
         // Authenticate is handed to the dialog as a callback with the signature (user, password,
         // connection string, out error).
         if (loginDialog.ShowDialog(this.Authenticate, false) == DialogResult.OK)
         {
            loginDialog.StoreCredentialsAndSettings();

            // check the user has been granted permission to Order Excel Report Activity
            Weltador.Application.ManageExcelReport.ServerInterface activityAccessInterface = new Weltador.Application.ManageExcelReport.ServerInterface(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityContext(new Weltador.Elredor.AccessProvider.ElredorConnection(loginDialog.ConnectionString, loginDialog.UserName, loginDialog.Password)
            {
               ConnectionTimeout = -1,
               CatchExceptions = false
            }, ""));
            // The request table holds one row naming the activity; GetActivityGrants fills it by
            // reference with the grant rows returned.
            Weltador.Application.ManageExcelReport.ActivityGrantTable activityGrantTable = new Weltador.Application.ManageExcelReport.ActivityGrantTable();
            Weltador.Application.ManageExcelReport.ActivityGrant activityGrant = new Weltador.Application.ManageExcelReport.ActivityGrant();
            activityGrant.ActivityName.SetValue("OrderXlrReport");
            activityGrantTable.Add(activityGrant);
            activityAccessInterface.UserGrants.GetActivityGrants(ref activityGrantTable);
            // found becomes true when a granted row names "OrderXlrReport"; a granted row with any
            // other name ends the handler at once, without starting the service or showing a
            // message.
            bool found = false;
            foreach (Weltador.Application.ManageExcelReport.ActivityGrant row in activityGrantTable.Rows)
            {
               if (row.Granted.GetValue())
               {
                  if (row.ActivityName.GetValue().Equals("OrderXlrReport"))
                  {
                     found = true;
                  }
                  else
                  {
                     return;
                  }
               }
            }
            if (found)
            {
               this.SaveCloudSettings();
               // A new controller is made here even when the constructor's attempt failed.
               this.barsService = new ServiceController("RenderingServer");
               this.barsService.Start(this.GetStatrupParameters(loginDialog));
               this.UpdateBARSStatus();
               // The start has just saved the cloud settings, so closing no longer asks for
               // confirmation.
               this.cloudInfoModified = false;
               this.labelEnvironment.Text = "Environment: " + loginDialog.ConnectionString;
               this.labelUser.Text = "User: " + loginDialog.UserName.ToUpper();
            }
            else
            {
               MessageBox.Show(string.Format(NO_ACEESS_MESSAGE, loginDialog.UserName, "OrderXlrReport"), LOG_SOURCE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
               return;
            }
         }
      }

      /// <summary>
      /// Reads the first 2048 bytes of the executing assembly's file, takes the 32-bit value at
      /// byte 60 as an offset, and reads at that offset plus 8 a count of seconds added to the Unix
      /// epoch. The result uses DateTime.ToString with the current culture.
      /// </summary>
      private string GetBuildDate()
      {
         var buffer = new byte[2048];
         FileStream stream = null;

         var callingAssembly = Assembly.GetExecutingAssembly();
         try
         {
            stream = new FileStream(callingAssembly.Location, FileMode.Open, FileAccess.Read);
            stream.Read(buffer, 0, 2048);
         }
         catch (Exception)
         {
            if (stream != null)
            {
               stream.Close();
            }
         }

         stream.Close();
         int offset = BitConverter.ToInt32(buffer, 60);
         int secondsSince1970 = BitConverter.ToInt32(buffer, offset + 8);
         var dt = new DateTime(1970, 1, 1, 0, 0, 0);

         dt = dt.AddSeconds(secondsSince1970);
         return dt.ToString();
      }

      private string GetAssemblyFileVersion()
      {
         // Returns this assembly's AssemblyFileVersion attribute value.
         return typeof(frmConsole).Assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false).OfType<AssemblyFileVersionAttribute>().FirstOrDefault().Version;
      }

      /// <summary>
      /// Reads up to three lines of BAESConn.txt beside the executable; a non-blank third line sets
      /// silentInstaller. A missing file or read error returns two empty strings and leaves
      /// silentInstaller unchanged.
      /// </summary>
      private Tuple<string, string> FetchConnectionDetailsInUserProfile()
      {
         try
         {
            string filePath = Path.Combine((new FileInfo(Assembly.GetExecutingAssembly().Location)).DirectoryName, BAES_CONNECTION_DATA);
            if (File.Exists(filePath))
            {
               using (StreamReader sr = new StreamReader(filePath))
               {
                  string connectionString = sr.ReadLine();
                  string userName = sr.ReadLine();
                  string installer = sr.ReadLine();
                  this.silentInstaller = !string.IsNullOrWhiteSpace(installer);
                  return Tuple.Create(connectionString, userName);
               }
            }
         }
         catch (Exception)
         {
         }
         return Tuple.Create(string.Empty, string.Empty);
      }

      /// <summary>
      /// Opens a connection without timeout or interactive prompts and calls IdentifyCurrentUser
      /// with an empty row; any exception means failure. The error text prefers a non-empty inner
      /// exception message over the outer one.
      /// </summary>
      private bool Authenticate(string userName, string password, string connectionString, out string errorMessage)
      {
         errorMessage = string.Empty;
         try
         {
            Weltador.Elredor.AccessProvider.ElredorConnection conn = new Weltador.Elredor.AccessProvider.ElredorConnection(connectionString, userName, password);
                conn.ConnectionTimeout = -1;
                conn.InteractiveMode = false;
                conn.CatchExceptions = false;
            Weltador.Elredor.Data.ElredorDataRow nullRow = new Weltador.Elredor.Data.ElredorDataRow();
            conn.Invoke("ClientApplication", "IdentifyCurrentUser", nullRow);
         }
         catch (Exception exc)
         {
            errorMessage = exc.InnerException != null && !string.IsNullOrEmpty(exc.InnerException.Message) ? exc.InnerException.Message : exc.Message;
            return false;
         }

         return true;
      }

      /// <summary>
      /// Rebuilds the view newest first by walking entries from the last index down to 0. When the
      /// search box holds real text, only messages containing it (case-sensitive ordinal match) are
      /// added. Without showAll the loop stops after 100 added rows, so 500 unfiltered entries show
      /// only the last 100. Error entries are drawn in red.
      /// </summary>
      private void PopulateEventEntries(bool showAll)
      {
         listViewLog.Items.Clear();
         int entryCount = this.eventLog.Entries.Count;
         EventLogEntry entry;
         int count = 0;

         if (entryCount > 0)
         {
            for (int i = entryCount - 1; i >= 0; i--)
            {
               entry = this.eventLog.Entries[i];
               if (!string.IsNullOrEmpty(this.textBoxLogSearch.Text) && !this.textBoxLogSearch.Text.Equals(MSG_LOG_SEARCH))
               {
                  if (entry.Message.Contains(this.textBoxLogSearch.Text))
                  {
                     string[] array = new string[]
                     {
                     entry.TimeGenerated.ToShortDateString(),
                     entry.TimeGenerated.ToLongTimeString(),
                     entry.Message
                     };
                     var viewItem = new ListViewItem(array);
                     if (entry.EntryType == EventLogEntryType.Error)
                     {
                        viewItem.ForeColor = Color.Red;
                     }
                     this.listViewLog.Items.Add(viewItem);
                     count++;
                     if (count == 100 && !showAll)
                     {
                        break;
                     }
                  }
               }
               else
               {
                  string[] array = new string[]
                  {
                  entry.TimeGenerated.ToShortDateString(),
                  entry.TimeGenerated.ToLongTimeString(),
                  entry.Message
                  };
                  var viewItem = new ListViewItem(array);
                  if (entry.EntryType == EventLogEntryType.Error)
                  {
                     viewItem.ForeColor = Color.Red;
                  }
                  this.listViewLog.Items.Add(viewItem);
                  count++;
                  if (count == 100 && !showAll)
                  {
                     break;
                  }
               }
            }
         }
         // Based on the whole log, not on the filtered view: Clear stays enabled even when the
         // filter matched nothing.
         this.buttonClearLog.Enabled = (entryCount > 0);
      }

      /// <summary>
      /// Clear Log handler; after a Yes it empties the whole event log and reloads the view.
      /// </summary>
      private void button4_Click(object sender, EventArgs e)
      {
         if (MessageBox.Show("Do you want to clear the event log ?", PRODUCT_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
         {
            this.eventLog.Clear();
            this.PopulateEventEntries(false);
         }
      }

      private void buttonRefreshLog_Click(object sender, EventArgs e)
      {
         this.PopulateEventEntries(false);
      }

      /// <summary>
      /// After confirmation, stops the service if a controller exists and reports CanStop. A failed
      /// stop is written to the event log as an error and the view is reloaded so that entry
      /// appears.
      /// </summary>
      private void buttonStop_Click(object sender, EventArgs e)
      {
         if (MessageBox.Show("Do you want to stop the BR Execution Server ?", PRODUCT_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
         {
            if (this.barsService != null && this.barsService.CanStop)
            {
               try
               {
                  this.barsService.Stop();
               }
               catch (Exception exc)
               {
                  this.UpdateBARSStatus();
                  EventLog.WriteEntry(LOG_SOURCE, "An error occured while trying to stop BR Execution Server. Reported error is, " + (exc.InnerException != null ? exc.InnerException.Message : exc.Message), EventLogEntryType.Error);
                  this.PopulateEventEntries(false);
                  this.UpdateBARSStatus();
               }
            }
            else
            {
               MessageBox.Show("BR Execution Server cannot be stopped right now. You may try again in a few minutes.", PRODUCT_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
         }
         // Runs on every path, including when the user answered No.
         this.UpdateBARSStatus();
      }

      /// <summary>
      /// Fires every timer1 Interval of 5000 ms. Status refreshes on each tick; the log reloads on
      /// every second tick, about every 10 s. With auto refresh off the counter is not reset, so
      /// turning it back on reloads at the next tick.
      /// </summary>
      private void timer1_Tick(object sender, EventArgs e)
      {
         this.UpdateBARSStatus();
         this.timerCount++;
         if (this.timerCount >= 2)
         {
            if (this.autoRefresh)
            {
               this.PopulateEventEntries(false);
               this.timerCount = 0;
            }
         }
      }

      private void checkBoxAutoRefresh_Click(object sender, EventArgs e)
      {
         // Handled on Click, so programmatic changes of Checked do not update the flag.
         this.autoRefresh = this.checkBoxAutoRefresh.Checked;
      }

      private void exitToolStripMenuItem_Click(object sender, EventArgs e)
      {
         Close();
      }

      private string[] GetStatrupParameters(LoginDialog loginDIalog)
      {
         // Credentials go as plain key=value text; cloud values are ASCII bytes in base64, e.g. an
         // additional folder "abc" becomes "cloudadditionalfolder=YWJj". The cache path is sent
         // only when a client id is set; otherwise the value is base64 of an empty string, which
         // is empty.
         return new string[] {USER_ID + EQUAL + loginDIalog.UserName, 
                              PASSWORD + EQUAL + loginDIalog.Password, 
                              CONNECT_STRING + EQUAL + loginDIalog.ConnectionString, 
                              AUTO_LOGON + EQUAL + "false", 
                              REMEMBER_PASSWORD + EQUAL + "true", 
                              CLOUD_ADDITIONAL_FOLDER + EQUAL + Convert.ToBase64String(ASCIIEncoding.ASCII.GetBytes(CloudAdditionalFolder)),
                              CLOUD_AUTHORITY_URI + EQUAL + Convert.ToBase64String(ASCIIEncoding.ASCII.GetBytes(CloudAuthorityUri)), 
                              CLOUD_CLIENT_ID + EQUAL + Convert.ToBase64String(ASCIIEncoding.ASCII.GetBytes(CloudClientId)), 
                              CLOUD_CRED_CACHE_COPY_FROM + EQUAL + Convert.ToBase64String(ASCIIEncoding.ASCII.GetBytes(string.IsNullOrWhiteSpace(CloudClientId) ? string.Empty : CloudCredentialCacheFilePath)) };
      }

      #region Group Box B Event Handlers
      /// <summary>
      /// Runs on the UI thread; calls from worker threads are re-invoked there synchronously.
      /// Incomplete settings or a non-absolute authority enable only the text boxes; valid settings
      /// without a cached token enable Grant; with a cached token Test, Sign Out and Delete are
      /// enabled and client id and authority are locked.
      /// </summary>
      private void EnableDisableCloudControls()
      {
         if (this.InvokeRequired)
         {
            this.Invoke(new MethodInvoker(this.EnableDisableCloudControls));
            return;
         }
         // The message box is output only.
         this.textBoxCloudMessages.ReadOnly= true;
         if (!string.IsNullOrEmpty(this.textBoxClientId.Text) && !string.IsNullOrEmpty(this.textBoxAuthorityUri.Text) && Uri.IsWellFormedUriString(this.textBoxAuthorityUri.Text, UriKind.Absolute))
         {
            this.buttonGrantCloudAccess.Enabled = false;
            this.buttonTestCloud.Enabled = false;
            this.buttonSignOut.Enabled = false;
            this.buttonDeleteFilesFromFolder.Enabled = false;
            this.textBoxAdditionalFolderPath.Enabled = true;
            this.textBoxAuthorityUri.Enabled = true;
            this.textBoxClientId.Enabled = false;
            // Built lazily here so its token cache can be queried.
            if (cloudApp == null)
            {
               this.cloudApp = new CloudExecutor(this.textBoxClientId.Text, this.textBoxAuthorityUri.Text, this.scopes, this.printMessagesDelegate, this.CloudCredentialCacheFilePath, CLOUD_RETRY_COUNT, CLOUD_RETRY_INTERVAL_MILLISECONDS);
            }
            if (this.cloudApp.TokenExistsInCache())
            {
               this.buttonGrantCloudAccess.Enabled = false;
               this.buttonTestCloud.Enabled = true;
               this.buttonSignOut.Enabled = true;
               this.textBoxAdditionalFolderPath.Enabled = true;
               this.textBoxAuthorityUri.Enabled = false;
               this.textBoxClientId.Enabled = false;
               this.buttonDeleteFilesFromFolder.Enabled = true;
               this.lblCloudAccessStatus.Text = "[Cloud Access has been setup successfully]";
               this.lblCloudAccessStatus.ForeColor = Color.Green;
            }
            else
            {
               this.buttonGrantCloudAccess.Enabled = true;
               this.buttonTestCloud.Enabled = false;
               this.buttonSignOut.Enabled = false;
               this.buttonDeleteFilesFromFolder.Enabled = false;
               this.textBoxAuthorityUri.Enabled = true;
               this.textBoxClientId.Enabled = true;
               this.textBoxAdditionalFolderPath.Enabled = true;
               this.lblCloudAccessStatus.Text = "[Cloud Access has not been setup yet]";
               this.lblCloudAccessStatus.ForeColor = Color.Red;
            }

         }
         else
         {
            this.buttonGrantCloudAccess.Enabled = false;
            this.buttonTestCloud.Enabled = false;
            this.buttonSignOut.Enabled = false;
            this.buttonDeleteFilesFromFolder.Enabled = false;
            this.textBoxAdditionalFolderPath.Enabled = true;
            this.textBoxAuthorityUri.Enabled = true;
            this.textBoxClientId.Enabled = true;
            this.lblCloudAccessStatus.Text = "[Cloud Access has not been setup yet]";
            this.lblCloudAccessStatus.ForeColor = Color.Red;
         }
         // Start is disabled while the service runs; then every cloud button and text box is
         // locked, whatever the branch above chose.
         if (!this.buttonStart.Enabled)
         {
            this.buttonGrantCloudAccess.Enabled = false;
            this.buttonTestCloud.Enabled = false;
            this.buttonSignOut.Enabled = false;
            this.buttonDeleteFilesFromFolder.Enabled = false;
            this.textBoxAdditionalFolderPath.Enabled = false;
            this.textBoxAuthorityUri.Enabled = false;
            this.textBoxClientId.Enabled = false;
         }
      }

      /// <summary>
      /// Reads three lines in fixed order, additional folder, client id, authority, and strips each
      /// key prefix. A missing file or read error leaves the fields unchanged; errors go only to
      /// console output.
      /// </summary>
      private void GetCloudSettings()
      {
         try
         {
            if (File.Exists(this.CloudSettingsFilePath))
            {
               using (FileStream fs = new FileStream(this.CloudSettingsFilePath, FileMode.OpenOrCreate))
               {
                  using (StreamReader sr = new StreamReader(fs))
                  {
                     if (!sr.EndOfStream)
                     {
                        string fileLine = sr.ReadLine();
                        if (fileLine != null)
                        {
                           // Replace removes the prefix, e.g. "cloudadditionalfolder=Reports"
                           // yields "Reports".
                           this.CloudAdditionalFolder = fileLine.Replace(CLOUD_ADDITIONAL_FOLDER + "=", string.Empty);
                        }
                        fileLine = sr.ReadLine();
                        if (fileLine != null)
                        {
                           this.CloudClientId = fileLine.Replace(CLOUD_CLIENT_ID + "=", string.Empty);
                        }
                        fileLine = sr.ReadLine();
                        if (fileLine != null)
                        {
                           this.CloudAuthorityUri = fileLine.Replace(CLOUD_AUTHORITY_URI + "=", string.Empty);
                        }
                     }
                  }
               }
            }
         }
         catch (Exception exc)
         {
            Console.WriteLine(exc);
         }
      }

      /// <summary>
      /// Writes the three cloud fields in the order GetCloudSettings reads them, creating the
      /// folder first; called only after the grant check passes on Start.
      /// </summary>
      private void SaveCloudSettings()
      {
         FileInfo fileInfo = new FileInfo(this.CloudSettingsFilePath);
         if (!Directory.Exists(fileInfo.DirectoryName))
         {
            Directory.CreateDirectory(fileInfo.DirectoryName);
         }
         using (FileStream fs = new FileStream(this.CloudSettingsFilePath, FileMode.OpenOrCreate))
         {
            using (StreamWriter sw = new StreamWriter(fs))
            {
               sw.WriteLine(CLOUD_ADDITIONAL_FOLDER + EQUAL + this.CloudAdditionalFolder);
               sw.WriteLine(CLOUD_CLIENT_ID + EQUAL + this.CloudClientId);
               sw.WriteLine(CLOUD_AUTHORITY_URI + EQUAL + this.CloudAuthorityUri);
            }
         }
      }

      private void buttonShowAll_Click(object sender, EventArgs e)
      {
         // Same search filter as Refresh, without the 100-row cap.
         this.PopulateEventEntries(true);
      }

      /// <summary>
      /// index must be between 0 and LogCount - 1; the view's indexer throws otherwise.
      /// </summary>
      public ListViewItem SetDetails(int index)
      {
         return this.listViewLog.Items[index];
      }

      /// <summary>
      /// Shows the selected row's date, time and message, its index and this form in the detail
      /// window, creating a new window when the previous one is not visible.
      /// </summary>
      private void listViewLog_MouseDoubleClick(object sender, MouseEventArgs e)
      {
         if (this.listViewLog.SelectedItems.Count > 0)
         {
            var selectedRow = this.listViewLog.SelectedItems[0];
            if (!this.eventDetail.Visible)
            {
               this.eventDetail = new EventDetail();
            }
            this.eventDetail.Show();
            this.eventDetail.Focus();
            this.eventDetail.ShowDetails(selectedRow.SubItems[0].Text, selectedRow.SubItems[1].Text, selectedRow.SubItems[2].Text, selectedRow.Index, this);
         }
      }

      /// <summary>
      /// Grant is disabled first so it cannot be pressed again during the flow. The ThreadStart is
      /// a combined delegate: the worker runs AcquireTokensUsingDeviceCode and then
      /// EnableDisableCloudControls, which marshals itself to the UI thread.
      /// </summary>
      private void buttonGrantCloudAccess_Click(object sender, EventArgs e)
      {
         if (cloudApp == null)
         {
            this.cloudApp = new CloudExecutor(this.textBoxClientId.Text, this.textBoxAuthorityUri.Text, this.scopes, this.printMessagesDelegate, this.CloudCredentialCacheFilePath, CLOUD_RETRY_COUNT, CLOUD_RETRY_INTERVAL_MILLISECONDS);
         }

         this.buttonGrantCloudAccess.Enabled = false;

         Thread workerThread = new Thread(new ThreadStart(this.AcquireTokensUsingDeviceCode) + new ThreadStart(this.EnableDisableCloudControls));
         workerThread.Start();
      }

      /// <summary>
      /// Runs on the worker thread; on failure it refreshes the controls and reports the error, and
      /// the combined delegate then refreshes them once more.
      /// </summary>
      private void AcquireTokensUsingDeviceCode()
      {
         try
         {
            this.cloudApp.AcquireTokensUsingDeviceCode();
            this.PrintCloudStatus("Cloud Access Grant Flow completed successfully.");
         }
         catch (Exception exc)
         {
            this.EnableDisableCloudControls();
            this.HandleGrantCloudErrors(exc);
         }
      }

      /// <summary>
      /// Inner exception first: an inner AggregateException lists each message with three tabs, an
      /// inner WebException with an HTTP response prints the response body, others print their
      /// message. The outer exception follows, listed with one tab if it is an AggregateException,
      /// else as an "Error occured..." line. Since PrintCloudStatus prepends, the outer report ends
      /// up above the inner one.
      /// </summary>
      private void HandleGrantCloudErrors(Exception ex)
      {
         string cloudMessage = string.Empty;
         if (ex.InnerException != null)
         {
            if (ex.InnerException is AggregateException)
            {
               foreach (Exception innerExc in (ex.InnerException as AggregateException).InnerExceptions)
               {
                  // Adds a newline only between items, so inner errors A and B give A and B on
                  // separate lines.
                  cloudMessage = string.IsNullOrEmpty(cloudMessage) ? cloudMessage : cloudMessage + Environment.NewLine;
                  cloudMessage = cloudMessage + "\t\t\t" + innerExc.Message;
               }
               this.PrintCloudStatus(cloudMessage);
            }
            else if (ex.InnerException is WebException)
            {
               var webExc = ex.InnerException as WebException;
               if (webExc.Response is HttpWebResponse)
               {
                  using (Stream stream = (webExc.Response as HttpWebResponse).GetResponseStream())
                  {
                     try
                     {
                        StreamReader readStream = new StreamReader(stream, Encoding.UTF8);
                        cloudMessage = cloudMessage + "\t\t\t" + readStream.ReadToEnd();
                        this.PrintCloudStatus(cloudMessage);
                     }
                     catch (Exception)
                     {
                        this.PrintCloudStatus("\t\t" + ex.InnerException.Message);
                     }
                  }
               }
               else
               {
                  this.PrintCloudStatus("\t\t" + ex.InnerException.Message);
               }
            }
            else
            {
               this.PrintCloudStatus("\t\t" + ex.InnerException.Message);
            }
         }

         if (ex is AggregateException)
         {
            cloudMessage = string.Empty;
            foreach (Exception innerExc in (ex as AggregateException).InnerExceptions)
            {
               cloudMessage = string.IsNullOrEmpty(cloudMessage) ? cloudMessage : cloudMessage + Environment.NewLine;
               cloudMessage = cloudMessage + "\t" + innerExc.Message;
            }
            this.PrintCloudStatus(cloudMessage);
         }
         else if (ex is WebException)
         {
            var webExc = ex as WebException;
            if (webExc.Response is HttpWebResponse)
            {
               using (Stream stream = (webExc.Response as HttpWebResponse).GetResponseStream())
               {
                  try
                  {
                     StreamReader readStream = new StreamReader(stream, Encoding.UTF8);
                     this.PrintCloudStatus("Error occured during Cloud Grant Flow. Reported error is " + cloudMessage);
                  }
                  catch (Exception)
                  {
                     this.PrintCloudStatus("Error occured during Cloud Grant Flow. Reported error is " + ex.Message);
                  }
               }
            }
            else
            {
               this.PrintCloudStatus("Error occured during Cloud Grant Flow. Reported error is " + ex.Message);
            }
         }
         else
         {
            this.PrintCloudStatus("Error occured during Cloud Grant Flow. Reported error is " + ex.Message);
         }
      }

      /// <summary>
      /// Marshals to the UI thread and prepends a timestamped line, so the newest message is at the
      /// top.
      /// </summary>
      private void PrintCloudStatus(string message)
      {
         if (this.InvokeRequired)
         {
            this.Invoke(this.printMessagesDelegate, message);
            return;
         }
         this.textBoxCloudMessages.Text = DateTime.Now + " : " + message + Environment.NewLine + this.textBoxCloudMessages.Text;
      }

      private void TestCloud_Click(object sender, EventArgs e)
      {
         // Both buttons stay disabled until the worker calls EnableDisableCloudControls, on
         // success and on failure alike.
         this.buttonTestCloud.Enabled = false;
         this.buttonSignOut.Enabled = false;

         // The success message and the control refresh run only after TestStoreAndDownloadFiles
         // has returned; both are passed to the UI thread.
         Thread workerThread = new Thread(() =>
         {
            try
            {
               this.TestStoreAndDownloadFiles();
               this.PrintCloudStatus("Cloud Test Flow completed successfully.");
            }
            catch (Exception exc)
            {
               this.PrintCloudStatus("Error occured during Cloud Test Flow. Reported error is " + exc.Message);
            }
            this.EnableDisableCloudControls();
         });
         workerThread.Start();
      }

      /// <summary>
      /// Copies the test workbook into the test folder, overwriting any earlier copy, then runs the
      /// executor's store-and-download and blocks the worker with Wait, so failures arrive as
      /// AggregateException. The eighth argument swaps "xlsx" for "pdf", e.g.
      /// ...\CloudTestFile.xlsx becomes ...\CloudTestFile.pdf.
      /// </summary>
      private void TestStoreAndDownloadFiles()
      {
         if (cloudApp == null)
         {
            this.cloudApp = new CloudExecutor(this.CloudClientId, this.CloudAuthorityUri, this.scopes, this.printMessagesDelegate, this.CloudCredentialCacheFilePath, CLOUD_RETRY_COUNT, CLOUD_RETRY_INTERVAL_MILLISECONDS);
         }

         string fileFullName = Path.Combine(this.GetTestPath(), TEST_FILE);
         File.Copy(Path.Combine((new FileInfo(Assembly.GetExecutingAssembly().Location)).DirectoryName, TEST_FILE), fileFullName, true);

         FileInfo fileInfo = new FileInfo(fileFullName);
         cloudApp.StoreAndDownloadFiles("123456", fileFullName, fileInfo.Name, "Sheet1", true, fileFullName, fileFullName.Replace("xlsx", "pdf"), this.CloudAdditionalFolder, null).Wait(); 
      }

      private string GetTestPath()
      {
         // The test files live under the roaming ApplicationData folder, in WELTADOR\BR Execution
         // Server, and both folder levels are created on demand.
         string testFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WELTADOR");

         if (!Directory.Exists(testFolderName))
         {
            Directory.CreateDirectory(testFolderName);
         }

         string testPath = Path.Combine(testFolderName, BRES_FOLDER);
         if (!Directory.Exists(testPath))
         {
            Directory.CreateDirectory(testPath);
         }

         return testPath;
      }

      /// <summary>
      /// Signs out through the executor, marks the settings changed so closing asks first, and
      /// refreshes the controls, which show the Grant state once TokenExistsInCache reports false.
      /// </summary>
      private void buttonSignOut_Click(object sender, EventArgs e)
      {
         if (cloudApp == null)
         {
            this.cloudApp = new CloudExecutor(this.textBoxClientId.Text, this.textBoxAuthorityUri.Text, this.scopes, this.printMessagesDelegate, this.CloudCredentialCacheFilePath, CLOUD_RETRY_COUNT, CLOUD_RETRY_INTERVAL_MILLISECONDS);
         }

         this.cloudApp.SignOut();

         MessageBox.Show("It is required to Stop (if running) and Start the service for the credential cache to be cleared.", PRODUCT_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
         this.cloudInfoModified = true;
         this.EnableDisableCloudControls();
      }

      private void buttonDeleteFilesFromFolder_Click(object sender, EventArgs e)
      {
         if (cloudApp == null)
         {
            this.cloudApp = new CloudExecutor(this.textBoxClientId.Text, this.textBoxAuthorityUri.Text, this.scopes, this.printMessagesDelegate, this.CloudCredentialCacheFilePath, CLOUD_RETRY_COUNT, CLOUD_RETRY_INTERVAL_MILLISECONDS);
         }

         // Runs on the UI thread with the current time and the stored additional folder.
         this.cloudApp.DeleteFiles(DateTime.Now, this.CloudAdditionalFolder);
      }

      /// <summary>
      /// Accepts empty text or a GUID; anything else cancels validation and keeps focus in the box.
      /// A changed value is stored, marks the settings modified and drops the executor so the next
      /// action uses it.
      /// </summary>
      private void textBoxClientId_Validating(object sender, CancelEventArgs e)
      {
         Guid guidValue;
         if (!string.IsNullOrEmpty(this.textBoxClientId.Text) && !Guid.TryParse(this.textBoxClientId.Text, out guidValue))
         {
            MessageBox.Show("The value entered is not a valid GUID.", PRODUCT_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            e.Cancel = true;
         }
         else
         {
            if (!this.textBoxClientId.Text.Equals(this.CloudClientId))
            {
               this.CloudClientId = this.textBoxClientId.Text;
               this.cloudInfoModified = true;
               this.cloudApp = null;
            }
            this.EnableDisableCloudControls();
         }
      }

      /// <summary>
      /// Rejects non-empty text that Uri cannot parse; empty text passes.
      /// EnableDisableCloudControls further requires a well-formed absolute URI before enabling any
      /// cloud action.
      /// </summary>
      private void textBoxAuthorityUri_Validating(object sender, CancelEventArgs e)
      {
         if (!string.IsNullOrEmpty(this.textBoxAuthorityUri.Text))
         {
            try
            {
               Uri testUri = new Uri(this.textBoxAuthorityUri.Text);
            }
            catch (Exception exc)
            {
               MessageBox.Show(string.Format("The value entered is not a valid. Reported error is {0}{1}", Environment.NewLine, exc.Message), PRODUCT_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
               e.Cancel = true;
               return;
            }
         }
         if (!this.textBoxAuthorityUri.Text.Equals(this.CloudAuthorityUri))
         {
            this.CloudAuthorityUri = this.textBoxAuthorityUri.Text;
            this.cloudInfoModified = true;
            this.cloudApp = null;
         }
         this.EnableDisableCloudControls();
      }

      /// <summary>
      /// Empty, or letters and digits only: "Reports2" passes, "Reports/2" fails. The executor is
      /// kept, since the folder is passed on each call rather than at construction.
      /// </summary>
      private void textBoxAdditionalFolderPath_Validating(object sender, CancelEventArgs e)
      {
         var regexItem = new Regex("^[a-zA-Z0-9]*$");
         if (!string.IsNullOrEmpty(this.textBoxAdditionalFolderPath.Text) && !regexItem.IsMatch(this.textBoxAdditionalFolderPath.Text))
         {
            MessageBox.Show("The value entered is not a valid folder name. Only numbers and characters between A-Z and a-z are allowed.", PRODUCT_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            e.Cancel = true;
         }
         else
         {
            if (!this.textBoxAdditionalFolderPath.Text.Equals(this.CloudAdditionalFolder))
            {
               this.CloudAdditionalFolder = this.textBoxAdditionalFolderPath.Text;
               this.cloudInfoModified = true;
            }
            this.EnableDisableCloudControls();
         }
      }
      #endregion  //Group Box B Event Handlers

      private void frmConsole_FormClosing(object sender, FormClosingEventArgs e)
      {
         // Cancels closing while unsaved cloud changes exist, unless the user confirms with OK.
         if (this.cloudInfoModified &&
             MessageBox.Show("Cloud settings were changed. These settings will only be saved when the service is stopped (if running) and started. Press \"OK\" to close without saving the modifications.", PRODUCT_TITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
         {
            e.Cancel = true;
         }
      }

      private void linkLblCloudAccessOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // The cloud group box and the info panel occupy the same area, so the link swaps one for
         // the other and updates its own text.
         if (this.groupBoxCloudAccess.Visible)
         {
            this.linkLblCloudAccessOptions.Text = "Show Cloud Access configuration... (Optional)";
            this.groupBoxCloudAccess.Visible = false;
            this.panelInfo.Visible = true;
         }
         else
         {
            this.linkLblCloudAccessOptions.Text = "Hide Cloud Access configuration... (Optional)";
            this.groupBoxCloudAccess.Visible = true;
            this.panelInfo.Visible = false;
         }
      }

      private void buttonStart_EnabledChanged(object sender, EventArgs e)
      {
         // Start's enablement changes when the service enters or leaves Running, so the cloud
         // controls are locked or unlocked to match.
         this.EnableDisableCloudControls();
      }

      private void textBoxLogSearch_Enter(object sender, EventArgs e)
      {
         // Clears the placeholder on focus so typing starts from empty text.
         if (this.textBoxLogSearch.Text.Equals(MSG_LOG_SEARCH))
         {
            this.textBoxLogSearch.Text = "";
         }
      }

      private void textBoxLogSearch_Leave(object sender, EventArgs e)
      {
         // Restores the placeholder when the box is left empty; PopulateEventEntries ignores it.
         if (string.IsNullOrEmpty(this.textBoxLogSearch.Text))
         {
            this.textBoxLogSearch.Text = MSG_LOG_SEARCH;
         }
      }
   }
}
