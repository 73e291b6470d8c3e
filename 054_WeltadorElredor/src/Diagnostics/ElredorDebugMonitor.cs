/*
 * Hosts a WinForms debug console that runs on its own STA thread and shows trace events from
 * ElredorTrace in a list view, with one filter combo per column and a detail pane.
 * StartDebugMonitor creates the thread. ThreadProcedure builds the single form instance and runs
 * its message loop, and StopDebugMonitor marshals a close back onto that thread. Trace events
 * arrive on other threads and are re-posted with BeginInvoke, so the list, the buffer and the
 * filters are changed on the form's thread. Every accepted row is cloned into an unfiltered buffer
 * (debugItems) and, if it passes the filters, added to the visible list; ApplyFilter rebuilds the
 * list from that buffer. The Advanced panels switch remote debugging, profiling and SQL tracing
 * through the shared static debug settings.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Weltador.Elredor.Data;
using Weltador.Elredor.Core;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.PLSQL;


namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// Summary description for DebugMonitor.
	/// </summary>
	public sealed class ElredorDebugMonitor : System.Windows.Forms.Form
	{
		// =====================================================
		// Private Const fields
		// Purpose : To name the checkboxes and filters.
		// ====================================================
		private const string ServerCalls						= "Trace Server Calls";
		private const string ServerCallsPLSQL					= "Trace PLSQL Server Calls"; 	
		private const string FrameworkMessage					= "Trace Framework Messages";
		private const string FeatureMessage						= "Trace Feature Message";	
		private const string CallSequence						= "Trace Call Sequence";
		private const string DBAccess							= "Trace DBAccess";
		private const string ReqHeadBody						= "Trace request header and body";
		private const string ResHeadBody						= "Trace response header and body";
		private const string AppCode							= "Trace application code";
		private const string LogFile							= "Write to log file";
		private const string SQLTrace							= "Write sql trace file";
		private const string AppForms							= "Enable App Forms Message";
		private const string AFDBCalls							= "App Forms DB Calls";
		private const string AFSecurity							= "App Forms Security";
		private const string AFProfile							= "App Forms Profile";
		private const string AFTranslation						= "App Forms Translation";
		private const string AFOther							= "App Forms Other framework messages";
		private const string AFUser								= "App forms user messages";
		private const string DBMSOutput							= "Enable dbms output";
		private const string DBPLSQL							= "DBMS PLSQL";   	
		private const string DBRef								= "Reference_SYS";
		private const string DBTrac								= "Trace_SYS";
		private const string DBRep								= "Report_SYS";
		private const string DBTrans							= "Transaction_SYS";
		private const string DBEvent							= "Event_SYS";
		/// <summary>
		/// PassFilter lets a row through unconditionally when its first-column text equals this
		/// value, and AddToListView skips severity counting for it, so a page-break row is
		/// recognised by this text alone.
		/// </summary>
		private const string pageBreakString					= "[Page Break]";
		/// <summary>
		/// Index 0 of every filter combo; PassFilter treats a combo that shows this text as
		/// matching any value in its column.
		/// </summary>
		private const string filterAllString					= "(All)";

		/// <summary>
		/// Container for the timer and context menus created in InitializeComponent; Dispose
		/// releases it when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel3;
		private System.Windows.Forms.StatusBarPanel statusBarPanel4;
		private System.Windows.Forms.StatusBarPanel statusBarPanel5;
		private System.Windows.Forms.StatusBarPanel statusBarPanel6;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.SplitContainer splitContainerList;
		/// <summary>
		/// Wraps TraceEventAfterInvoke; the after-invoke and client trace handlers pass it to
		/// BeginInvoke so the list work runs on the form's thread.
		/// </summary>
		private ElredorTraceEventHandler afterInvokeEventHandlerDelegate;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripSettings;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripDetailPane;
		private System.Windows.Forms.ToolStripMenuItem menuItemDetaiPaneCopy;
		private System.Windows.Forms.ToolStripMenuItem menuItemDetailPaneHide;
		private ToolStripEx toolStripDebugConsole;
		private System.Windows.Forms.ToolStripButton toolStripButtonPlay;
		private System.Windows.Forms.ToolStripButton toolStripButtonPause;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripButtonClear;
		private System.Windows.Forms.ToolStripButton toolStripButtonResetFilters;
		private System.Windows.Forms.ToolStripButton toolStripButtonClearFilters;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripListView;
		private System.Windows.Forms.ToolStripMenuItem cmenuListViewDebugItemsViewDetail;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemCopy;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemListItems;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLICategory;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLISubCategory;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIInfo;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIThread;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIReqURL;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIRedURL;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIReqID;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIStartTime;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIDuration;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIDBStateExec;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIDBRowsFetched;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIExtCalls;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIGZip;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIBytesSent;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIBytesSentCompressed;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIBytesSentCompressionRatio;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIBytesReceived;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIBufferParsing;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIRecordParsing;
		private System.Windows.Forms.ToolStripMenuItem cmenuItemLIException;
		private System.Windows.Forms.MenuStrip menuStripMainMenu;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEdit;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTools;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWindow;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFileClose;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEditClearConsole;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEditClearFilters;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemToolsLoadedAssemblies;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemToolsSystemInfo;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWindowTopmost;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemToolsOptions;
		
		/// <summary>
		/// Maps column positions 0..n-1 to filter ComboBoxes. PassFilter and UpdateFilters read it
		/// with the same index as a row's sub-items, so combo i always belongs to visible column i.
		/// </summary>
		private System.Collections.Specialized.HybridDictionary filterCombos;

		/// <summary>
		/// Extra Tools menu items registered through AddMenuItem. AddDynamicToolMenuItems inserts
		/// them only while the form is constructed, so an item added to a running console shows up
		/// only after the monitor is recreated.
		/// </summary>
		private static System.Collections.ArrayList menuItems = new System.Collections.ArrayList();
		/// <summary>
		/// The one live form, assigned and cleared by ThreadProcedure on the monitor thread;
		/// StopDebugMonitor reads it from the caller's thread.
		/// </summary>
		private static ElredorDebugMonitor debugMonitor;
		/// <summary>
		/// When null, the constructor disables the Help menu and NavigateToHelp does nothing.
		/// </summary>
		private static DebugConsoleHelpSettings helpSettings;
		/// <summary>
		/// The thread running the console's message loop; IsDebugMonitorAlive checks it to allow at
		/// most one console.
		/// </summary>
		private static System.Threading.Thread debugMonitorThread;
		/// <summary>
		/// Delegate for ExitDebugMonitorThread, created in StartDebugMonitor and run on the monitor
		/// thread through Invoke.
		/// </summary>
		private static System.Windows.Forms.MethodInvoker stopDebugMonitorThreadHandler;
		/// <summary>
		/// Set at the end of DebugMonitor_Load; StartDebugMonitor waits on it for up to 2000 ms so
		/// the caller returns after the form is up or the wait expires.
		/// </summary>
		private static System.Threading.EventWaitHandle debugMonitorStarted = new AutoResetEvent(false);
		/// <summary>
		/// Shared with the connection. Its DebugMode flag decides whether trace events are
		/// forwarded to the list, and the advanced features write their switches into it.
		/// </summary>
		private static ElredorDebugSettings debugSettings = null;
		/// <summary>
		/// Holds the most recent detail viewer opened by ViewDetail; earlier viewers stay open but
		/// are no longer referenced here.
		/// </summary>
		private DebugItemViewer div;
		/// <summary>
		/// The three trace handlers are kept in fields so the exact delegate instances added in
		/// OnHandleCreated can be removed again in OnHandleDestroyed and Dispose.
		/// </summary>
		private ElredorTraceEventHandler traceBeforeInvokeEventHandler;
		private ElredorTraceEventHandler traceAfterInvokeEventHandler;
		private ElredorTraceEventHandler traceClientEventHandler;
		/// <summary>
		/// Wraps TraceEventBeforeInvoke for BeginInvoke from DebugMonitor_TraceEventBeforeInvoke.
		/// </summary>
		private ElredorTraceEventHandler beforeInvokeEventHandlerDelegate;
		/// <summary>
		/// Clones of the designer columns, taken in DebugMonitor_Load. SetVisibleColumns rebuilds
		/// the list view's columns from this array each time the column choice changes.
		/// </summary>
		private System.Windows.Forms.ColumnHeader[] listViewColumns;
		/// <summary>
		/// Original positions of the columns currently shown. AddToListView removes every sub-item
		/// whose index is not in this array, so rows line up with the visible columns.
		/// </summary>
		private int[] selectedListColumnIndexes;
		private System.Windows.Forms.ToolStripButton toolStripButtonExport;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ToolStripButton toolStripButtonInsertPageBreak;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem navigateToHelpPageToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripDownloadSeparator;
		private System.Windows.Forms.ToolStripMenuItem downloadAllPackagesToolStripMenuItem;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBoxDebugModes;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private DebugMainTraceView listViewDebugItems;
		private System.Windows.Forms.ColumnHeader columnHeaderCategory;
		private System.Windows.Forms.ColumnHeader columnHeaderSubCategory;
		private System.Windows.Forms.ColumnHeader columnHeaderInfo;
		private System.Windows.Forms.ColumnHeader columnHeaderThread;
		private System.Windows.Forms.ColumnHeader columnHeaderReqURL;
		private System.Windows.Forms.ColumnHeader columnHeaderRedirURL;
		private System.Windows.Forms.ColumnHeader columnHeaderRequestID;
		private System.Windows.Forms.ColumnHeader columnHeaderStartTime;
		private System.Windows.Forms.ColumnHeader columnHeaderDuration;
		private System.Windows.Forms.ColumnHeader columnHeaderDBSE;
		private System.Windows.Forms.ColumnHeader columnHeaderDBRF;
		private System.Windows.Forms.ColumnHeader columnHeaderEXC;
		private System.Windows.Forms.ColumnHeader columnHeaderGZip;
		private System.Windows.Forms.ColumnHeader columnHeaderBS;
		private System.Windows.Forms.ColumnHeader columnHeaderBSC;
		private System.Windows.Forms.ColumnHeader columnHeaderBSCR;
		private System.Windows.Forms.ColumnHeader columnHeaderBR;
		private System.Windows.Forms.ColumnHeader columnHeaderBUFP;
		private ColumnHeader columnHeaderRECP;
		private ColumnHeader columnHeaderException;
		private ToolStripMenuItem createMemoryDumpToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItemClearTrace;
		private ToolStripMenuItem toolStripMenuItemGeneralOptions;
		private ToolStripButton toolStripButton1;
		private DebugItemViewPanel debugItemViewPanel1;
		private ToolStripMenuItem importSettingsToolStripMenuItem;
		private ToolStripMenuItem exportSettingsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private Panel panel2;
		private Panel filterPanel;
		private Panel panelRemoteDebugging;
		private Panel panelSQLTrace;
		private Panel panelProfileServerInvokes;
		private ToolStripSeparator toolStripSeparatorTools;
		private ElredorConnection connection;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripSeparator toolStripSeparator5;
		/// <summary>
		/// Row to scroll into view on the next Application.Idle; AddItemToConsole sets it so that
		/// scrolling waits until the queued work has drained.
		/// </summary>
		private ListViewItem pendingEnsureVisibleItem;

		private ToolStripMenuItem advancedDebugToolStripMenuItem;
		private ToolStripMenuItem remoteDebugToolStripMenuItem;
		private ToolStripMenuItem profileServerInvokesToolStripMenuItem;
		private ToolStripMenuItem SQLTraceToolStripMenuItem;
		private ToolStripMenuItem forceReauthenticationToolStripMenuItem;
		private ToolStripDropDownButton toolStripDropDownButton1;
		private ToolStripMenuItem remoteDebugToolStripMenuItem2;
		private ToolStripMenuItem profileServerInvokesToolStripMenuItem2;
		private ToolStripMenuItem SQLTraceToolStripMenuItem2;
		private RemoteDebugControl remoteDebugControl;
		private SQLTraceControl sqlTraceControl;
		private ProfileServerInvokesControl profileServerInvokesControl;
		private ToolStrip toolStripPLSQLTrace;
		private ToolStripButton toolStripButtonInformation;
		private ToolStripButton toolStripButtonWarning;
		private ToolStripButton toolStripButtonError;

        /// <summary>
        /// Exposes the detail panel so that callers can refresh it, as menuItemToolsOptions_Click
        /// does with UpdateMode.
        /// </summary>
        public DebugItemViewPanel DetailTabPanel
        {
			get { return debugItemViewPanel1; }
        }

		/// <summary>
		/// Severity counts shown on the three severity buttons; ApplyFilter resets them and
		/// AddToListView increments them for every buffered row it processes, whether or not the
		/// row is shown.
		/// </summary>
		int numInformationTraces = 0;
		int numWarningTraces = 0;
		int numErrorTraces = 0;

		#region Constructors
		
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="connection"></param>
		private ElredorDebugMonitor(ElredorConnection connection)
		{
			//Required for WinForm Designer support
			InitializeComponent();

			#region progammatic initialization
			// These delegates run the list-building work; the trace handlers below hand them to
			// BeginInvoke.
			beforeInvokeEventHandlerDelegate = new ElredorTraceEventHandler(TraceEventBeforeInvoke);
			afterInvokeEventHandlerDelegate = new ElredorTraceEventHandler(TraceEventAfterInvoke);

			// The handlers are created here but subscribed only in OnHandleCreated, because
			// BeginInvoke needs a window handle to post to.
			this.traceBeforeInvokeEventHandler = new ElredorTraceEventHandler(this.DebugMonitor_TraceEventBeforeInvoke);
			this.traceAfterInvokeEventHandler = new ElredorTraceEventHandler(this.DebugMonitor_TraceEventAfterInvoke);
			this.traceClientEventHandler = new ElredorTraceEventHandler(this.DebugMonitor_TraceEventClient);

            // With a session already initialized, the connection-dependent menus are enabled at
            // once; otherwise the static SessionInitialized event enables them later.
            if (connection != null && connection.IsSessionInitialized)
            {
				this.connection = connection;
				EnableConnectionDependentSettings();
            }
            else
            {
				// Static subscription; DebugMonitor_Closing removes it so a closed console is not
				// called back.
				ElredorConnection.SessionInitialized += connection_SessionInitialized;
            }

			#endregion

			#region Dynamic tool menu items
			// Runs before the help check and mode binding so that registered items are already in
			// the Tools menu when the form first shows.
			this.AddDynamicToolMenuItems();
			#endregion

			#region help settings
			if (helpSettings == null)
			{
				helpToolStripMenuItem.Enabled = false;
			}
			#endregion

			// The controller is built on the static debugSettings. RefreshDebugModes binds its
			// modes to the combo and selects one, which fires the combo's SelectedIndexChanged and
			// lets the controller apply that mode.
			this.controller = new DebugConsoleController(debugSettings, this);
			RefreshDebugModes();

			//The visibility of this controls dependes on if the ClickOnce Framework assemblies are available.
			this.downloadAllPackagesToolStripMenuItem.Visible = this.toolStripDownloadSeparator.Visible = ElredorDeploymentUtilities.IsClickOnceDeployed;

			// Each mode is shown by its DisplayNameWithEditState property rather than by ToString.
			toolStripComboBoxDebugModes.ComboBox.DisplayMember = "DisplayNameWithEditState";

			// Links the detail panel back to this form so it can reach members such as
			// SelectedDebugMode.
			this.debugItemViewPanel1.View = this;

			// Replaces the texts set in the designer with the real counts, all zero at this point.
			toolStripButtonInformation.Text = string.Format("Information ({0})", numInformationTraces);
			toolStripButtonWarning.Text = string.Format("Warning ({0})", numWarningTraces);
			toolStripButtonError.Text = string.Format("Error ({0})", numErrorTraces);

			// Application.Idle is a static, per-thread event; Dispose removes this handler so the
			// disposed form is not kept alive or called.
			Application.Idle += Application_Idle;
		}

		/// <summary>
		/// Runs when this thread's message queue is empty. It scrolls to the last added row once
		/// and then clears the field, so later idle passes do not keep scrolling.
		/// </summary>
		private void Application_Idle(object sender, EventArgs e)
		{
			if (pendingEnsureVisibleItem != null)
			{
				pendingEnsureVisibleItem.EnsureVisible();
				pendingEnsureVisibleItem = null;
			}
		}

		/// <summary>
		/// The Advanced menu and the Advanced toolbar drop-down start disabled in the designer and
		/// become usable only here, once a connection exists.
		/// </summary>
		private void EnableConnectionDependentSettings()
        {
			advancedDebugToolStripMenuItem.Enabled = toolStripDropDownButton1.Enabled = true;
			UpdateWindowTitle();
		}

		/// <summary>
		/// Base title captured from the designer text on the first UpdateWindowTitle call; later
		/// calls build on this base instead of on the already-decorated Text.
		/// </summary>
		private string windowTitle;

		/// <summary>
		/// At most one feature suffix is added: profiling wins, then SQL trace, then remote
		/// debugging. For example, with connection string X and profiling on, the title becomes the
		/// base title + " @ X (Profiling Server Invokes)".
		/// </summary>
		private void UpdateWindowTitle()
		{
			if (string.IsNullOrEmpty(windowTitle)) windowTitle = this.Text;

			string text = windowTitle;
			if (connection != null && ElredorString.HasValue(connection.ConnectionString))
			{
				text += " @ " + connection.ConnectionString;
			}
			if (debugSettings.ProfilingEnabled)
			{
				text += " (Profiling Server Invokes)";
			}
			else if (debugSettings.WriteSqlTraceFile)
			{
				text += " (SQL Tracing Server Invokes)";
			}
			else if (!string.IsNullOrEmpty(debugSettings.PlsqlDebugger))
			{
				text += " (Remote Debugging Server Invokes)";
			}
			this.Text = text;
		}

		/// <summary>
		/// Raised on whichever thread initializes the session. The connection is stored right away
		/// and the menu update is posted to the form's thread with BeginInvoke, which needs the
		/// form's handle to exist.
		/// </summary>
		private void connection_SessionInitialized(object sender, ElredorSessionInitializedEventArgs e)
		{
			connection = e.Connection;
			MethodInvoker method = new MethodInvoker(EnableConnectionDependentSettings);
			BeginInvoke(method);
		}

		/// <summary>
		/// Called from the constructor and after an import; rebinds the mode list and chooses which
		/// mode is selected.
		/// </summary>
		private void RefreshDebugModes()
		{
			// Setting the data source replaces the designer's Client, Middleware and Server
			// strings with the controller's mode objects.
			this.DebugModesDatasource = controller.Settings.Modes;

			// SHIFT key has a special function?
			if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
			{
				// Select and reset the Audit Mode
				toolStripComboBoxDebugModes.SelectedIndex = 1;
				// A limit of 0 means unlimited: AddToBuffer and AddToListView trim only when the
				// limit is greater than 0.
				controller.Settings.RowsInBuffer = 0;
				controller.Settings.RowsInDisplay = 0;
			}
			else if (controller.Settings.SelectedDebugModeIndex < toolStripComboBoxDebugModes.Items.Count)
			{
				//Select mode which was previously set before closing the monitor
				toolStripComboBoxDebugModes.SelectedIndex = controller.Settings.SelectedDebugModeIndex;
			}
		}

		// =====================================================
		// Protected overridden methods
		// =====================================================
		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Idle and ElredorTrace events are static, so a handler left subscribed would keep
			// this form reachable and call into it after disposal.
			Application.Idle -= Application_Idle;

			// Removes the same delegate instances that OnHandleCreated added, in case the form is
			// disposed without its handle being destroyed first.
			ElredorTrace.TraceEventBeforeInvoke -= this.traceBeforeInvokeEventHandler;
			ElredorTrace.TraceEventAfterInvoke -= this.traceAfterInvokeEventHandler;
			ElredorTrace.TraceEventClient -= this.traceClientEventHandler;

			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}


		// =====================================================
		// Private methods
		// =====================================================
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElredorDebugMonitor));
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel4 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel6 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel5 = new System.Windows.Forms.StatusBarPanel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStripSettings = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.splitContainerList = new System.Windows.Forms.SplitContainer();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.contextMenuStripListView = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmenuListViewDebugItemsViewDetail = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemClearTrace = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemListItems = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIStartTime = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLICategory = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLISubCategory = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIThread = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIReqURL = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIRedURL = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIReqID = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIDuration = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIDBStateExec = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIDBRowsFetched = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIExtCalls = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIGZip = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIBytesSent = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIBytesSentCompressed = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIBytesSentCompressionRatio = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIBytesReceived = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIBufferParsing = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIRecordParsing = new System.Windows.Forms.ToolStripMenuItem();
			this.cmenuItemLIException = new System.Windows.Forms.ToolStripMenuItem();
			this.panel2 = new System.Windows.Forms.Panel();
			this.filterPanel = new System.Windows.Forms.Panel();
			this.panelRemoteDebugging = new System.Windows.Forms.Panel();
			this.panelProfileServerInvokes = new System.Windows.Forms.Panel();
			this.panelSQLTrace = new System.Windows.Forms.Panel();
			this.toolStripPLSQLTrace = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonInformation = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonWarning = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonError = new System.Windows.Forms.ToolStripButton();
			this.contextMenuStripDetailPane = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemDetaiPaneCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemDetailPaneHide = new System.Windows.Forms.ToolStripMenuItem();
			this.panel3 = new System.Windows.Forms.Panel();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.menuStripMainMenu = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.importSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemFileClose = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemEditClearConsole = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemEditClearFilters = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemTools = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemToolsLoadedAssemblies = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemToolsSystemInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparatorTools = new System.Windows.Forms.ToolStripSeparator();
			this.createMemoryDumpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.advancedDebugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.remoteDebugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.profileServerInvokesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SQLTraceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.forceReauthenticationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemGeneralOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripDownloadSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.downloadAllPackagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemWindowTopmost = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.navigateToHelpPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.listViewDebugItems = new Weltador.Elredor.Diagnostics.DebugMainTraceView();
			this.columnHeaderStartTime = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderCategory = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSubCategory = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderInfo = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderThread = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderReqURL = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderRedirURL = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderRequestID = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDuration = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDBSE = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDBRF = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderEXC = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderGZip = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderBS = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderBSC = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderBSCR = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderBR = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderBUFP = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderRECP = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderException = new System.Windows.Forms.ColumnHeader();
			this.remoteDebugControl = new Weltador.Elredor.Diagnostics.RemoteDebugControl();
			this.profileServerInvokesControl = new Weltador.Elredor.Diagnostics.ProfileServerInvokesControl();
			this.sqlTraceControl = new Weltador.Elredor.Diagnostics.SQLTraceControl();
			this.debugItemViewPanel1 = new Weltador.Elredor.Diagnostics.DebugItemViewPanel();
			this.toolStripDebugConsole = new Weltador.Elredor.Diagnostics.ToolStripEx();
			this.toolStripComboBoxDebugModes = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripButtonPlay = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonPause = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonClear = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonInsertPageBreak = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonResetFilters = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonClearFilters = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonExport = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.remoteDebugToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.profileServerInvokesToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.SQLTraceToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerList)).BeginInit();
			this.splitContainerList.Panel1.SuspendLayout();
			this.splitContainerList.Panel2.SuspendLayout();
			this.splitContainerList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.contextMenuStripListView.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelRemoteDebugging.SuspendLayout();
			this.panelProfileServerInvokes.SuspendLayout();
			this.panelSQLTrace.SuspendLayout();
			this.toolStripPLSQLTrace.SuspendLayout();
			this.contextMenuStripDetailPane.SuspendLayout();
			this.panel3.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.menuStripMainMenu.SuspendLayout();
			this.toolStripDebugConsole.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 494);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel1,
            this.statusBarPanel2,
            this.statusBarPanel3,
            this.statusBarPanel4,
            this.statusBarPanel6,
            this.statusBarPanel5});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(944, 16);
			this.statusBar1.TabIndex = 5;
			this.statusBar1.Text = "statusBar1";
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanel1.Name = "statusBarPanel1";
			this.statusBarPanel1.Text = "Total Bytes Sent: ";
			this.statusBarPanel1.ToolTipText = "Bytes Sent [Compressed Bytes Sent  (Compression Ratio)]";
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanel2.Name = "statusBarPanel2";
			this.statusBarPanel2.Text = "Total Bytes Received: ";
			this.statusBarPanel2.ToolTipText = "Bytes Received [Compressed Bytes Received  (Compression Ratio)]";
			this.statusBarPanel2.Width = 124;
			// 
			// statusBarPanel3
			// 
			this.statusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanel3.Name = "statusBarPanel3";
			this.statusBarPanel3.Text = "Invoke Count: ";
			this.statusBarPanel3.Width = 84;
			// 
			// statusBarPanel4
			// 
			this.statusBarPanel4.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel4.Name = "statusBarPanel4";
			this.statusBarPanel4.Text = "Rows in Display: ";
			this.statusBarPanel4.Width = 498;
			// 
			// statusBarPanel6
			// 
			this.statusBarPanel6.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanel6.Name = "statusBarPanel6";
			this.statusBarPanel6.Text = "User:";
			this.statusBarPanel6.Width = 41;
			// 
			// statusBarPanel5
			// 
			this.statusBarPanel5.Name = "statusBarPanel5";
			this.statusBarPanel5.Text = "Time: ";
			this.statusBarPanel5.Width = 80;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// contextMenuStripSettings
			// 
			this.contextMenuStripSettings.Name = "contextMenuStripSettings";
			this.contextMenuStripSettings.Size = new System.Drawing.Size(61, 4);
			// 
			// splitContainerList
			// 
			this.splitContainerList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerList.Location = new System.Drawing.Point(0, 0);
			this.splitContainerList.Name = "splitContainerList";
			this.splitContainerList.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerList.Panel1
			// 
			this.splitContainerList.Panel1.Controls.Add(this.splitContainer1);
			// 
			// splitContainerList.Panel2
			// 
			this.splitContainerList.Panel2.Controls.Add(this.debugItemViewPanel1);
			this.splitContainerList.Size = new System.Drawing.Size(944, 445);
			this.splitContainerList.SplitterDistance = 254;
			this.splitContainerList.TabIndex = 14;
			this.splitContainerList.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainerList_SplitterMoved);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.listViewDebugItems);
			this.splitContainer1.Panel1.Controls.Add(this.toolStripPLSQLTrace);
			this.splitContainer1.Panel1.Controls.Add(this.panel2);
			this.splitContainer1.Panel1.Controls.Add(this.panelRemoteDebugging);
			this.splitContainer1.Panel1.Controls.Add(this.panelProfileServerInvokes);
			this.splitContainer1.Panel1.Controls.Add(this.panelSQLTrace);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2Collapsed = true;
			this.splitContainer1.Size = new System.Drawing.Size(944, 254);
			this.splitContainer1.SplitterDistance = 208;
			this.splitContainer1.TabIndex = 18;
			// 
			// contextMenuStripListView
			// 
			this.contextMenuStripListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuListViewDebugItemsViewDetail,
            this.toolStripMenuItemClearTrace,
            this.cmenuItemCopy,
            this.cmenuItemListItems});
			this.contextMenuStripListView.Name = "contextMenuStripListView";
			this.contextMenuStripListView.Size = new System.Drawing.Size(133, 92);
			// 
			// cmenuListViewDebugItemsViewDetail
			// 
			this.cmenuListViewDebugItemsViewDetail.Name = "cmenuListViewDebugItemsViewDetail";
			this.cmenuListViewDebugItemsViewDetail.Size = new System.Drawing.Size(132, 22);
			this.cmenuListViewDebugItemsViewDetail.Text = "View &Detail";
			this.cmenuListViewDebugItemsViewDetail.Click += new System.EventHandler(this.menuListViewDebugItemsViewDetail_Click);
			// 
			// toolStripMenuItemClearTrace
			// 
			this.toolStripMenuItemClearTrace.Name = "toolStripMenuItemClearTrace";
			this.toolStripMenuItemClearTrace.Size = new System.Drawing.Size(132, 22);
			this.toolStripMenuItemClearTrace.Text = "Clear";
			this.toolStripMenuItemClearTrace.Click += new System.EventHandler(this.menuEditClear_Click);
			// 
			// cmenuItemCopy
			// 
			this.cmenuItemCopy.Image = ((System.Drawing.Image)(resources.GetObject("cmenuItemCopy.Image")));
			this.cmenuItemCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmenuItemCopy.Name = "cmenuItemCopy";
			this.cmenuItemCopy.Size = new System.Drawing.Size(132, 22);
			this.cmenuItemCopy.Text = "&Copy";
			this.cmenuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
			// 
			// cmenuItemListItems
			// 
			this.cmenuItemListItems.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuItemLIStartTime,
            this.cmenuItemLICategory,
            this.cmenuItemLISubCategory,
            this.cmenuItemLIInfo,
            this.cmenuItemLIThread,
            this.cmenuItemLIReqURL,
            this.cmenuItemLIRedURL,
            this.cmenuItemLIReqID,
            this.cmenuItemLIDuration,
            this.cmenuItemLIDBStateExec,
            this.cmenuItemLIDBRowsFetched,
            this.cmenuItemLIExtCalls,
            this.cmenuItemLIGZip,
            this.cmenuItemLIBytesSent,
            this.cmenuItemLIBytesSentCompressed,
            this.cmenuItemLIBytesSentCompressionRatio,
            this.cmenuItemLIBytesReceived,
            this.cmenuItemLIBufferParsing,
            this.cmenuItemLIRecordParsing,
            this.cmenuItemLIException});
			this.cmenuItemListItems.Name = "cmenuItemListItems";
			this.cmenuItemListItems.Size = new System.Drawing.Size(132, 22);
			this.cmenuItemListItems.Text = "&List Items";
			// 
			// cmenuItemLIStartTime
			// 
			this.cmenuItemLIStartTime.CheckOnClick = true;
			this.cmenuItemLIStartTime.Name = "cmenuItemLIStartTime";
			this.cmenuItemLIStartTime.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIStartTime.Tag = "menuItemLIStartTime";
			this.cmenuItemLIStartTime.Text = "Start Time";
			this.cmenuItemLIStartTime.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLICategory
			// 
			this.cmenuItemLICategory.CheckOnClick = true;
			this.cmenuItemLICategory.Name = "cmenuItemLICategory";
			this.cmenuItemLICategory.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLICategory.Tag = "menuItemLICategory";
			this.cmenuItemLICategory.Text = "Category";
			this.cmenuItemLICategory.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLISubCategory
			// 
			this.cmenuItemLISubCategory.CheckOnClick = true;
			this.cmenuItemLISubCategory.Name = "cmenuItemLISubCategory";
			this.cmenuItemLISubCategory.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLISubCategory.Tag = "menuItemLISubCategory";
			this.cmenuItemLISubCategory.Text = "Sub Category";
			this.cmenuItemLISubCategory.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIInfo
			// 
			this.cmenuItemLIInfo.CheckOnClick = true;
			this.cmenuItemLIInfo.Name = "cmenuItemLIInfo";
			this.cmenuItemLIInfo.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIInfo.Tag = "menuItemLIInfo";
			this.cmenuItemLIInfo.Text = "Info";
			this.cmenuItemLIInfo.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIThread
			// 
			this.cmenuItemLIThread.CheckOnClick = true;
			this.cmenuItemLIThread.Name = "cmenuItemLIThread";
			this.cmenuItemLIThread.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIThread.Tag = "menuItemLIThread";
			this.cmenuItemLIThread.Text = "Thread";
			this.cmenuItemLIThread.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIReqURL
			// 
			this.cmenuItemLIReqURL.CheckOnClick = true;
			this.cmenuItemLIReqURL.Name = "cmenuItemLIReqURL";
			this.cmenuItemLIReqURL.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIReqURL.Tag = "menuItemLIReqURL";
			this.cmenuItemLIReqURL.Text = "Requested URL";
			this.cmenuItemLIReqURL.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIRedURL
			// 
			this.cmenuItemLIRedURL.CheckOnClick = true;
			this.cmenuItemLIRedURL.Name = "cmenuItemLIRedURL";
			this.cmenuItemLIRedURL.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIRedURL.Tag = "menuItemLIRedURL";
			this.cmenuItemLIRedURL.Text = "Redirected URL";
			this.cmenuItemLIRedURL.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIReqID
			// 
			this.cmenuItemLIReqID.CheckOnClick = true;
			this.cmenuItemLIReqID.Name = "cmenuItemLIReqID";
			this.cmenuItemLIReqID.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIReqID.Tag = "menuItemLIReqID";
			this.cmenuItemLIReqID.Text = "Request ID";
			this.cmenuItemLIReqID.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIDuration
			// 
			this.cmenuItemLIDuration.CheckOnClick = true;
			this.cmenuItemLIDuration.Name = "cmenuItemLIDuration";
			this.cmenuItemLIDuration.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIDuration.Tag = "menuItemLIDuration";
			this.cmenuItemLIDuration.Text = "Duration (ms)";
			this.cmenuItemLIDuration.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIDBStateExec
			// 
			this.cmenuItemLIDBStateExec.CheckOnClick = true;
			this.cmenuItemLIDBStateExec.Name = "cmenuItemLIDBStateExec";
			this.cmenuItemLIDBStateExec.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIDBStateExec.Tag = "menuItemLIDBStateExec";
			this.cmenuItemLIDBStateExec.Text = "DB Statements Executed";
			this.cmenuItemLIDBStateExec.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIDBRowsFetched
			// 
			this.cmenuItemLIDBRowsFetched.CheckOnClick = true;
			this.cmenuItemLIDBRowsFetched.Name = "cmenuItemLIDBRowsFetched";
			this.cmenuItemLIDBRowsFetched.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIDBRowsFetched.Tag = "menuItemLIDBRowsFetched";
			this.cmenuItemLIDBRowsFetched.Text = "DB Rows Fetched";
			this.cmenuItemLIDBRowsFetched.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIExtCalls
			// 
			this.cmenuItemLIExtCalls.CheckOnClick = true;
			this.cmenuItemLIExtCalls.Name = "cmenuItemLIExtCalls";
			this.cmenuItemLIExtCalls.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIExtCalls.Tag = "menuItemLIExtCalls";
			this.cmenuItemLIExtCalls.Text = "External Calls";
			this.cmenuItemLIExtCalls.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIGZip
			// 
			this.cmenuItemLIGZip.CheckOnClick = true;
			this.cmenuItemLIGZip.Name = "cmenuItemLIGZip";
			this.cmenuItemLIGZip.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIGZip.Tag = "menuItemLIGZip";
			this.cmenuItemLIGZip.Text = "GZip Acc/Req/Resp";
			this.cmenuItemLIGZip.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIBytesSent
			// 
			this.cmenuItemLIBytesSent.CheckOnClick = true;
			this.cmenuItemLIBytesSent.Name = "cmenuItemLIBytesSent";
			this.cmenuItemLIBytesSent.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIBytesSent.Tag = "menuItemLIBytesSent";
			this.cmenuItemLIBytesSent.Text = "Bytes Sent";
			this.cmenuItemLIBytesSent.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIBytesSentCompressed
			// 
			this.cmenuItemLIBytesSentCompressed.CheckOnClick = true;
			this.cmenuItemLIBytesSentCompressed.Name = "cmenuItemLIBytesSentCompressed";
			this.cmenuItemLIBytesSentCompressed.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIBytesSentCompressed.Tag = "menuItemLIBytesSentCompressed";
			this.cmenuItemLIBytesSentCompressed.Text = "Bytes Sent Compressed";
			this.cmenuItemLIBytesSentCompressed.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIBytesSentCompressionRatio
			// 
			this.cmenuItemLIBytesSentCompressionRatio.CheckOnClick = true;
			this.cmenuItemLIBytesSentCompressionRatio.Name = "cmenuItemLIBytesSentCompressionRatio";
			this.cmenuItemLIBytesSentCompressionRatio.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIBytesSentCompressionRatio.Tag = "menuItemLIBytesSentCompressionRatio";
			this.cmenuItemLIBytesSentCompressionRatio.Text = "Bytes Sent Compression Ratio";
			this.cmenuItemLIBytesSentCompressionRatio.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIBytesReceived
			// 
			this.cmenuItemLIBytesReceived.CheckOnClick = true;
			this.cmenuItemLIBytesReceived.Name = "cmenuItemLIBytesReceived";
			this.cmenuItemLIBytesReceived.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIBytesReceived.Tag = "menuItemLIBytesReceived";
			this.cmenuItemLIBytesReceived.Text = "Bytes Received";
			this.cmenuItemLIBytesReceived.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIBufferParsing
			// 
			this.cmenuItemLIBufferParsing.CheckOnClick = true;
			this.cmenuItemLIBufferParsing.Name = "cmenuItemLIBufferParsing";
			this.cmenuItemLIBufferParsing.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIBufferParsing.Tag = "menuItemLIBufferParsing";
			this.cmenuItemLIBufferParsing.Text = "Buffer Parsing (ms)";
			this.cmenuItemLIBufferParsing.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIRecordParsing
			// 
			this.cmenuItemLIRecordParsing.CheckOnClick = true;
			this.cmenuItemLIRecordParsing.Name = "cmenuItemLIRecordParsing";
			this.cmenuItemLIRecordParsing.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIRecordParsing.Tag = "menuItemLIRecordParsing";
			this.cmenuItemLIRecordParsing.Text = "Record Parsing (ms)";
			this.cmenuItemLIRecordParsing.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// cmenuItemLIException
			// 
			this.cmenuItemLIException.CheckOnClick = true;
			this.cmenuItemLIException.Name = "cmenuItemLIException";
			this.cmenuItemLIException.Size = new System.Drawing.Size(231, 22);
			this.cmenuItemLIException.Tag = "menuItemLIException";
			this.cmenuItemLIException.Text = "Exception";
			this.cmenuItemLIException.Click += new System.EventHandler(this.menuItemListItem_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.filterPanel);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 90);
			this.panel2.Margin = new System.Windows.Forms.Padding(0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(944, 21);
			this.panel2.TabIndex = 19;
			// 
			// filterPanel
			// 
			this.filterPanel.Location = new System.Drawing.Point(0, 0);
			this.filterPanel.Name = "filterPanel";
			this.filterPanel.Size = new System.Drawing.Size(697, 21);
			this.filterPanel.TabIndex = 0;
			// 
			// panelRemoteDebugging
			// 
			this.panelRemoteDebugging.Controls.Add(this.remoteDebugControl);
			this.panelRemoteDebugging.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelRemoteDebugging.Location = new System.Drawing.Point(0, 60);
			this.panelRemoteDebugging.Name = "panelRemoteDebugging";
			this.panelRemoteDebugging.Size = new System.Drawing.Size(944, 30);
			this.panelRemoteDebugging.TabIndex = 18;
			this.panelRemoteDebugging.Visible = false;
			// 
			// panelProfileServerInvokes
			// 
			this.panelProfileServerInvokes.Controls.Add(this.profileServerInvokesControl);
			this.panelProfileServerInvokes.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelProfileServerInvokes.Location = new System.Drawing.Point(0, 30);
			this.panelProfileServerInvokes.Name = "panelProfileServerInvokes";
			this.panelProfileServerInvokes.Size = new System.Drawing.Size(944, 30);
			this.panelProfileServerInvokes.TabIndex = 18;
			this.panelProfileServerInvokes.Visible = false;
			// 
			// panelSQLTrace
			// 
			this.panelSQLTrace.Controls.Add(this.sqlTraceControl);
			this.panelSQLTrace.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSQLTrace.Location = new System.Drawing.Point(0, 0);
			this.panelSQLTrace.Name = "panelSQLTrace";
			this.panelSQLTrace.Size = new System.Drawing.Size(944, 30);
			this.panelSQLTrace.TabIndex = 18;
			this.panelSQLTrace.Visible = false;
			// 
			// toolStripPLSQLTrace
			// 
			this.toolStripPLSQLTrace.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStripPLSQLTrace.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripPLSQLTrace.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonInformation,
            this.toolStripButtonWarning,
            this.toolStripButtonError});
			this.toolStripPLSQLTrace.Location = new System.Drawing.Point(0, 223);
			this.toolStripPLSQLTrace.Name = "toolStripPLSQLTrace";
			this.toolStripPLSQLTrace.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.toolStripPLSQLTrace.Size = new System.Drawing.Size(944, 31);
			this.toolStripPLSQLTrace.TabIndex = 20;
			this.toolStripPLSQLTrace.Text = "toolStrip1";
			// 
			// toolStripButtonInformation
			// 
			this.toolStripButtonInformation.Checked = true;
			this.toolStripButtonInformation.CheckOnClick = true;
			this.toolStripButtonInformation.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripButtonInformation.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInformation.Image")));
			this.toolStripButtonInformation.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonInformation.Name = "toolStripButtonInformation";
			this.toolStripButtonInformation.Padding = new System.Windows.Forms.Padding(1);
			this.toolStripButtonInformation.Size = new System.Drawing.Size(121, 22);
			this.toolStripButtonInformation.Text = "Information (999)";
			this.toolStripButtonInformation.Click += new System.EventHandler(this.toolStripButtonInformation_Click);
			// 
			// toolStripButtonWarning
			// 
			this.toolStripButtonWarning.Checked = true;
			this.toolStripButtonWarning.CheckOnClick = true;
			this.toolStripButtonWarning.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripButtonWarning.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonWarning.Image")));
			this.toolStripButtonWarning.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonWarning.Name = "toolStripButtonWarning";
			this.toolStripButtonWarning.Size = new System.Drawing.Size(95, 22);
			this.toolStripButtonWarning.Text = "Warning (32)";
			this.toolStripButtonWarning.Click += new System.EventHandler(this.toolStripButtonWarning_Click);
			// 
			// toolStripButtonError
			// 
			this.toolStripButtonError.Checked = true;
			this.toolStripButtonError.CheckOnClick = true;
			this.toolStripButtonError.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripButtonError.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonError.Image")));
			this.toolStripButtonError.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonError.Name = "toolStripButtonError";
			this.toolStripButtonError.Size = new System.Drawing.Size(69, 22);
			this.toolStripButtonError.Text = "Error (2)";
			this.toolStripButtonError.Click += new System.EventHandler(this.toolStripButtonError_Click);
			// 
			// contextMenuStripDetailPane
			// 
			this.contextMenuStripDetailPane.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemDetaiPaneCopy,
            this.menuItemDetailPaneHide});
			this.contextMenuStripDetailPane.Name = "contextMenuStripDetailPane";
			this.contextMenuStripDetailPane.Size = new System.Drawing.Size(145, 48);
			// 
			// menuItemDetaiPaneCopy
			// 
			this.menuItemDetaiPaneCopy.Image = ((System.Drawing.Image)(resources.GetObject("menuItemDetaiPaneCopy.Image")));
			this.menuItemDetaiPaneCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuItemDetaiPaneCopy.Name = "menuItemDetaiPaneCopy";
			this.menuItemDetaiPaneCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.menuItemDetaiPaneCopy.Size = new System.Drawing.Size(144, 22);
			this.menuItemDetaiPaneCopy.Text = "Copy";
			// 
			// menuItemDetailPaneHide
			// 
			this.menuItemDetailPaneHide.Image = ((System.Drawing.Image)(resources.GetObject("menuItemDetailPaneHide.Image")));
			this.menuItemDetailPaneHide.Name = "menuItemDetailPaneHide";
			this.menuItemDetailPaneHide.Size = new System.Drawing.Size(144, 22);
			this.menuItemDetailPaneHide.Text = "Hide";
			this.menuItemDetailPaneHide.Click += new System.EventHandler(this.buttonDetailPane_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.splitContainerList);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(944, 445);
			this.panel3.TabIndex = 16;
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.BottomToolStripPanel
			// 
			this.toolStripContainer1.BottomToolStripPanel.ContextMenuStrip = this.contextMenuStripSettings;
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.panel3);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(944, 445);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// toolStripContainer1.LeftToolStripPanel
			// 
			this.toolStripContainer1.LeftToolStripPanel.ContextMenuStrip = this.contextMenuStripSettings;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			// 
			// toolStripContainer1.RightToolStripPanel
			// 
			this.toolStripContainer1.RightToolStripPanel.ContextMenuStrip = this.contextMenuStripSettings;
			this.toolStripContainer1.Size = new System.Drawing.Size(944, 494);
			this.toolStripContainer1.TabIndex = 17;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.ContextMenuStrip = this.contextMenuStripSettings;
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripDebugConsole);
			// 
			// menuStripMainMenu
			// 
			this.menuStripMainMenu.Dock = System.Windows.Forms.DockStyle.Top;
			this.menuStripMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItemEdit,
            this.toolStripMenuItemTools,
            this.toolStripMenuItemWindow,
            this.helpToolStripMenuItem});
			this.menuStripMainMenu.Location = new System.Drawing.Point(0, 0);
			this.menuStripMainMenu.Name = "menuStripMainMenu";
			this.menuStripMainMenu.Size = new System.Drawing.Size(944, 24);
			this.menuStripMainMenu.TabIndex = 2;
			this.menuStripMainMenu.Text = "menuStrip1";
			// 
			// toolStripMenuItemFile
			// 
			this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importSettingsToolStripMenuItem,
            this.exportSettingsToolStripMenuItem,
            this.toolStripSeparator3,
            this.toolStripMenuItemFileClose});
			this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
			this.toolStripMenuItemFile.Size = new System.Drawing.Size(37, 20);
			this.toolStripMenuItemFile.Text = "&File";
			// 
			// importSettingsToolStripMenuItem
			// 
			this.importSettingsToolStripMenuItem.Name = "importSettingsToolStripMenuItem";
			this.importSettingsToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
			this.importSettingsToolStripMenuItem.Text = "Import from file...";
			this.importSettingsToolStripMenuItem.Click += new System.EventHandler(this.importSettingsToolStripMenuItem_Click);
			// 
			// exportSettingsToolStripMenuItem
			// 
			this.exportSettingsToolStripMenuItem.Name = "exportSettingsToolStripMenuItem";
			this.exportSettingsToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
			this.exportSettingsToolStripMenuItem.Text = "Export to file...";
			this.exportSettingsToolStripMenuItem.Click += new System.EventHandler(this.exportSettingsToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(164, 6);
			// 
			// toolStripMenuItemFileClose
			// 
			this.toolStripMenuItemFileClose.Name = "toolStripMenuItemFileClose";
			this.toolStripMenuItemFileClose.Size = new System.Drawing.Size(167, 22);
			this.toolStripMenuItemFileClose.Text = "&Close";
			this.toolStripMenuItemFileClose.Click += new System.EventHandler(this.menuFileClose_Click);
			// 
			// toolStripMenuItemEdit
			// 
			this.toolStripMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemEditClearConsole,
            this.toolStripMenuItemEditClearFilters});
			this.toolStripMenuItemEdit.Name = "toolStripMenuItemEdit";
			this.toolStripMenuItemEdit.Size = new System.Drawing.Size(39, 20);
			this.toolStripMenuItemEdit.Text = "&Edit";
			// 
			// toolStripMenuItemEditClearConsole
			// 
			this.toolStripMenuItemEditClearConsole.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemEditClearConsole.Image")));
			this.toolStripMenuItemEditClearConsole.Name = "toolStripMenuItemEditClearConsole";
			this.toolStripMenuItemEditClearConsole.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItemEditClearConsole.Text = "&Clear Console";
			this.toolStripMenuItemEditClearConsole.Click += new System.EventHandler(this.menuEditClear_Click);
			// 
			// toolStripMenuItemEditClearFilters
			// 
			this.toolStripMenuItemEditClearFilters.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemEditClearFilters.Image")));
			this.toolStripMenuItemEditClearFilters.Name = "toolStripMenuItemEditClearFilters";
			this.toolStripMenuItemEditClearFilters.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItemEditClearFilters.Text = "Clear &Filters";
			this.toolStripMenuItemEditClearFilters.Click += new System.EventHandler(this.menuEditClearFilters_Click);
			// 
			// toolStripMenuItemTools
			// 
			this.toolStripMenuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemToolsLoadedAssemblies,
            this.toolStripMenuItemToolsSystemInfo,
            this.toolStripSeparatorTools,
            this.createMemoryDumpToolStripMenuItem,
            this.advancedDebugToolStripMenuItem,
            this.toolStripSeparator4,
            this.toolStripMenuItemGeneralOptions,
            this.toolStripMenuItemToolsOptions,
            this.toolStripDownloadSeparator,
            this.downloadAllPackagesToolStripMenuItem});
			this.toolStripMenuItemTools.Name = "toolStripMenuItemTools";
			this.toolStripMenuItemTools.Size = new System.Drawing.Size(48, 20);
			this.toolStripMenuItemTools.Text = "&Tools";
			// 
			// toolStripMenuItemToolsLoadedAssemblies
			// 
			this.toolStripMenuItemToolsLoadedAssemblies.Name = "toolStripMenuItemToolsLoadedAssemblies";
			this.toolStripMenuItemToolsLoadedAssemblies.Size = new System.Drawing.Size(206, 22);
			this.toolStripMenuItemToolsLoadedAssemblies.Text = "&Loaded Assemblies...";
			this.toolStripMenuItemToolsLoadedAssemblies.Click += new System.EventHandler(this.menuOptionsDisplayLoadedAsm_Click);
			// 
			// toolStripMenuItemToolsSystemInfo
			// 
			this.toolStripMenuItemToolsSystemInfo.Name = "toolStripMenuItemToolsSystemInfo";
			this.toolStripMenuItemToolsSystemInfo.Size = new System.Drawing.Size(206, 22);
			this.toolStripMenuItemToolsSystemInfo.Text = "System &Information...";
			this.toolStripMenuItemToolsSystemInfo.Click += new System.EventHandler(this.menuOptionsSystemInformation_Click);
			// 
			// toolStripSeparatorTools
			// 
			this.toolStripSeparatorTools.Name = "toolStripSeparatorTools";
			this.toolStripSeparatorTools.Size = new System.Drawing.Size(203, 6);
			// 
			// createMemoryDumpToolStripMenuItem
			// 
			this.createMemoryDumpToolStripMenuItem.Name = "createMemoryDumpToolStripMenuItem";
			this.createMemoryDumpToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.createMemoryDumpToolStripMenuItem.Text = "Create &Memory Dump...";
			this.createMemoryDumpToolStripMenuItem.Click += new System.EventHandler(this.createMemoryDumpToolStripMenuItem_Click);
			// 
			// advancedDebugToolStripMenuItem
			// 
			this.advancedDebugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.remoteDebugToolStripMenuItem,
            this.profileServerInvokesToolStripMenuItem,
            this.SQLTraceToolStripMenuItem,
            this.forceReauthenticationToolStripMenuItem});
			this.advancedDebugToolStripMenuItem.Enabled = false;
			this.advancedDebugToolStripMenuItem.Name = "advancedDebugToolStripMenuItem";
			this.advancedDebugToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.advancedDebugToolStripMenuItem.Text = "Advanced";
			this.advancedDebugToolStripMenuItem.DropDownOpening += new System.EventHandler(this.advancedDebugToolStripMenuItem_DropDownOpening);
			// 
			// remoteDebugToolStripMenuItem
			// 
			this.remoteDebugToolStripMenuItem.Name = "remoteDebugToolStripMenuItem";
			this.remoteDebugToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.remoteDebugToolStripMenuItem.Text = "Remote Debug...";
			this.remoteDebugToolStripMenuItem.Click += new System.EventHandler(this.advancedOptionToolStripMenuItem_Click);
			// 
			// profileServerInvokesToolStripMenuItem
			// 
			this.profileServerInvokesToolStripMenuItem.Name = "profileServerInvokesToolStripMenuItem";
			this.profileServerInvokesToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.profileServerInvokesToolStripMenuItem.Text = "Profile Server Invokes...";
			this.profileServerInvokesToolStripMenuItem.Click += new System.EventHandler(this.advancedOptionToolStripMenuItem_Click);
			// 
			// SQLTraceToolStripMenuItem
			// 
			this.SQLTraceToolStripMenuItem.Name = "SQLTraceToolStripMenuItem";
			this.SQLTraceToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.SQLTraceToolStripMenuItem.Text = "SQL Trace...";
			this.SQLTraceToolStripMenuItem.Click += new System.EventHandler(this.advancedOptionToolStripMenuItem_Click);
			// 
			// forceReauthenticationToolStripMenuItem
			// 
			this.forceReauthenticationToolStripMenuItem.Name = "forceReauthenticationToolStripMenuItem";
			this.forceReauthenticationToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.forceReauthenticationToolStripMenuItem.Text = "Force reauthentication";
			this.forceReauthenticationToolStripMenuItem.Click += new System.EventHandler(this.advancedOptionToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(203, 6);
			// 
			// toolStripMenuItemGeneralOptions
			// 
			this.toolStripMenuItemGeneralOptions.Name = "toolStripMenuItemGeneralOptions";
			this.toolStripMenuItemGeneralOptions.Size = new System.Drawing.Size(206, 22);
			this.toolStripMenuItemGeneralOptions.Text = "&Options...";
			this.toolStripMenuItemGeneralOptions.Click += new System.EventHandler(this.toolStripMenuItemGeneralOptions_Click);
			// 
			// toolStripMenuItemToolsOptions
			// 
			this.toolStripMenuItemToolsOptions.Name = "toolStripMenuItemToolsOptions";
			this.toolStripMenuItemToolsOptions.Size = new System.Drawing.Size(206, 22);
			this.toolStripMenuItemToolsOptions.Text = "&Configure Modes...";
			this.toolStripMenuItemToolsOptions.Click += new System.EventHandler(this.menuItemToolsOptions_Click);
			// 
			// toolStripDownloadSeparator
			// 
			this.toolStripDownloadSeparator.Name = "toolStripDownloadSeparator";
			this.toolStripDownloadSeparator.Size = new System.Drawing.Size(203, 6);
			// 
			// downloadAllPackagesToolStripMenuItem
			// 
			this.downloadAllPackagesToolStripMenuItem.Name = "downloadAllPackagesToolStripMenuItem";
			this.downloadAllPackagesToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.downloadAllPackagesToolStripMenuItem.Text = "&Download All Packages...";
			this.downloadAllPackagesToolStripMenuItem.Click += new System.EventHandler(this.downloadAllPackagesToolStripMenuItem_Click);
			// 
			// toolStripMenuItemWindow
			// 
			this.toolStripMenuItemWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemWindowTopmost});
			this.toolStripMenuItemWindow.Name = "toolStripMenuItemWindow";
			this.toolStripMenuItemWindow.Size = new System.Drawing.Size(63, 20);
			this.toolStripMenuItemWindow.Text = "&Window";
			// 
			// toolStripMenuItemWindowTopmost
			// 
			this.toolStripMenuItemWindowTopmost.CheckOnClick = true;
			this.toolStripMenuItemWindowTopmost.Name = "toolStripMenuItemWindowTopmost";
			this.toolStripMenuItemWindowTopmost.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemWindowTopmost.Text = "Always On &Top";
			this.toolStripMenuItemWindowTopmost.Click += new System.EventHandler(this.menuWindowOnTop_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.navigateToHelpPageToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// navigateToHelpPageToolStripMenuItem
			// 
			this.navigateToHelpPageToolStripMenuItem.Name = "navigateToHelpPageToolStripMenuItem";
			this.navigateToHelpPageToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.navigateToHelpPageToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
			this.navigateToHelpPageToolStripMenuItem.Text = "Navigate To Help Page";
			this.navigateToHelpPageToolStripMenuItem.Click += new System.EventHandler(this.navigateToHelpPageToolStripMenuItem_Click);
			// 
			// listViewDebugItems
			// 
			this.listViewDebugItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderStartTime,
            this.columnHeaderCategory,
            this.columnHeaderSubCategory,
            this.columnHeaderInfo,
            this.columnHeaderThread,
            this.columnHeaderReqURL,
            this.columnHeaderRedirURL,
            this.columnHeaderRequestID,
            this.columnHeaderDuration,
            this.columnHeaderDBSE,
            this.columnHeaderDBRF,
            this.columnHeaderEXC,
            this.columnHeaderGZip,
            this.columnHeaderBS,
            this.columnHeaderBSC,
            this.columnHeaderBSCR,
            this.columnHeaderBR,
            this.columnHeaderBUFP,
            this.columnHeaderRECP,
            this.columnHeaderException});
			this.listViewDebugItems.ContextMenuStrip = this.contextMenuStripListView;
			this.listViewDebugItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewDebugItems.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewDebugItems.FullRowSelect = true;
			this.listViewDebugItems.GridLines = true;
			this.listViewDebugItems.HideSelection = false;
			this.listViewDebugItems.Location = new System.Drawing.Point(0, 111);
			this.listViewDebugItems.Name = "listViewDebugItems";
			this.listViewDebugItems.Size = new System.Drawing.Size(944, 112);
			this.listViewDebugItems.TabIndex = 1;
			this.listViewDebugItems.UseCompatibleStateImageBehavior = false;
			this.listViewDebugItems.View = System.Windows.Forms.View.Details;
			this.listViewDebugItems.SelectedIndexChanged += new System.EventHandler(this.listViewDebugItems_SelectedIndexChanged);
			this.listViewDebugItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewDebugItems_KeyDown);
			this.listViewDebugItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewDebugItems_MouseDoubleClick);
			// 
			// columnHeaderStartTime
			// 
			this.columnHeaderStartTime.DisplayIndex = 7;
			this.columnHeaderStartTime.Tag = "menuItemLIStartTime";
			this.columnHeaderStartTime.Text = "Start Time";
			this.columnHeaderStartTime.Width = 80;
			// 
			// columnHeaderCategory
			// 
			this.columnHeaderCategory.DisplayIndex = 0;
			this.columnHeaderCategory.Tag = "menuItemLICategory";
			this.columnHeaderCategory.Text = "Category";
			this.columnHeaderCategory.Width = 175;
			// 
			// columnHeaderSubCategory
			// 
			this.columnHeaderSubCategory.DisplayIndex = 1;
			this.columnHeaderSubCategory.Tag = "menuItemLISubCategory";
			this.columnHeaderSubCategory.Text = "Sub Category";
			this.columnHeaderSubCategory.Width = 99;
			// 
			// columnHeaderInfo
			// 
			this.columnHeaderInfo.DisplayIndex = 2;
			this.columnHeaderInfo.Tag = "menuItemLIInfo";
			this.columnHeaderInfo.Text = "Info";
			this.columnHeaderInfo.Width = 370;
			// 
			// columnHeaderThread
			// 
			this.columnHeaderThread.DisplayIndex = 3;
			this.columnHeaderThread.Tag = "menuItemLIThread";
			this.columnHeaderThread.Text = "Thread";
			this.columnHeaderThread.Width = 58;
			// 
			// columnHeaderReqURL
			// 
			this.columnHeaderReqURL.DisplayIndex = 4;
			this.columnHeaderReqURL.Tag = "menuItemLIReqURL";
			this.columnHeaderReqURL.Text = "Requested URL";
			this.columnHeaderReqURL.Width = 91;
			// 
			// columnHeaderRedirURL
			// 
			this.columnHeaderRedirURL.DisplayIndex = 5;
			this.columnHeaderRedirURL.Tag = "menuItemLIRedURL";
			this.columnHeaderRedirURL.Text = "Redirected URL";
			this.columnHeaderRedirURL.Width = 113;
			// 
			// columnHeaderRequestID
			// 
			this.columnHeaderRequestID.DisplayIndex = 6;
			this.columnHeaderRequestID.Tag = "menuItemLIReqID";
			this.columnHeaderRequestID.Text = "Request Id";
			this.columnHeaderRequestID.Width = 70;
			// 
			// columnHeaderDuration
			// 
			this.columnHeaderDuration.Tag = "menuItemLIDuration";
			this.columnHeaderDuration.Text = "Duration (ms)";
			this.columnHeaderDuration.Width = 42;
			// 
			// columnHeaderDBSE
			// 
			this.columnHeaderDBSE.Tag = "menuItemLIDBStateExec";
			this.columnHeaderDBSE.Text = "DB Statements Executed";
			this.columnHeaderDBSE.Width = 47;
			// 
			// columnHeaderDBRF
			// 
			this.columnHeaderDBRF.Tag = "menuItemLIDBRowsFetched";
			this.columnHeaderDBRF.Text = "DB Rows Fetched ";
			this.columnHeaderDBRF.Width = 46;
			// 
			// columnHeaderEXC
			// 
			this.columnHeaderEXC.Tag = "menuItemLIExtCalls";
			this.columnHeaderEXC.Text = "External Calls";
			this.columnHeaderEXC.Width = 41;
			// 
			// columnHeaderGZip
			// 
			this.columnHeaderGZip.Tag = "menuItemLIGZip";
			this.columnHeaderGZip.Text = "GZip Acc/Req/Resp";
			this.columnHeaderGZip.Width = 41;
			// 
			// columnHeaderBS
			// 
			this.columnHeaderBS.Tag = "menuItemLIBytesSent";
			this.columnHeaderBS.Text = "Bytes Sent";
			this.columnHeaderBS.Width = 39;
			// 
			// columnHeaderBSC
			// 
			this.columnHeaderBSC.Tag = "menuItemLIBytesSentCompressed";
			this.columnHeaderBSC.Text = "Bytes Sent Compressed";
			this.columnHeaderBSC.Width = 39;
			// 
			// columnHeaderBSCR
			// 
			this.columnHeaderBSCR.Tag = "menuItemLIBytesSentCompressionRatio";
			this.columnHeaderBSCR.Text = "Bytes Sent Compression Ratio";
			this.columnHeaderBSCR.Width = 40;
			// 
			// columnHeaderBR
			// 
			this.columnHeaderBR.Tag = "menuItemLIBytesReceived";
			this.columnHeaderBR.Text = "Bytes Received";
			this.columnHeaderBR.Width = 42;
			// 
			// columnHeaderBUFP
			// 
			this.columnHeaderBUFP.Tag = "menuItemLIBufferParsing";
			this.columnHeaderBUFP.Text = "Buffer Parsing (ms)";
			this.columnHeaderBUFP.Width = 40;
			// 
			// columnHeaderRECP
			// 
			this.columnHeaderRECP.Tag = "menuItemLIRecordParsing";
			this.columnHeaderRECP.Text = "Record Parsing (ms)";
			this.columnHeaderRECP.Width = 41;
			// 
			// columnHeaderException
			// 
			this.columnHeaderException.Tag = "menuItemLIException";
			this.columnHeaderException.Text = "Exception";
			this.columnHeaderException.Width = 548;
			// 
			// remoteDebugControl
			// 
			this.remoteDebugControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.remoteDebugControl.Location = new System.Drawing.Point(0, 0);
			this.remoteDebugControl.Name = "remoteDebugControl";
			this.remoteDebugControl.Size = new System.Drawing.Size(944, 30);
			this.remoteDebugControl.TabIndex = 3;
			this.remoteDebugControl.RemoteDebug += new Weltador.Elredor.Diagnostics.RemoteDebugControl.RemoteDebugEventHandler(this.remoteDebugControl_RemoteDebug);
			// 
			// profileServerInvokesControl
			// 
			this.profileServerInvokesControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.profileServerInvokesControl.Location = new System.Drawing.Point(0, 0);
			this.profileServerInvokesControl.Name = "profileServerInvokesControl";
			this.profileServerInvokesControl.Size = new System.Drawing.Size(944, 30);
			this.profileServerInvokesControl.TabIndex = 2;
			this.profileServerInvokesControl.ProfileServerInvokes += new Weltador.Elredor.Diagnostics.ProfileServerInvokesControl.ProfileServerInvokesEventHandler(this.profileServerInvokesControl_ProfileServerInvokes);
			// 
			// sqlTraceControl
			// 
			this.sqlTraceControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sqlTraceControl.Location = new System.Drawing.Point(0, 0);
			this.sqlTraceControl.Name = "sqlTraceControl";
			this.sqlTraceControl.Size = new System.Drawing.Size(944, 30);
			this.sqlTraceControl.TabIndex = 1;
			this.sqlTraceControl.SQLTrace += new Weltador.Elredor.Diagnostics.SQLTraceControl.SQLTraceEventHandler(this.sqlTraceControl_SQLTrace);
			// 
			// debugItemViewPanel1
			// 
			this.debugItemViewPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.debugItemViewPanel1.Location = new System.Drawing.Point(0, 0);
			this.debugItemViewPanel1.Name = "debugItemViewPanel1";
			this.debugItemViewPanel1.Size = new System.Drawing.Size(944, 187);
			this.debugItemViewPanel1.TabIndex = 19;
			this.debugItemViewPanel1.View = null;
			// 
			// toolStripDebugConsole
			// 
			this.toolStripDebugConsole.ContextMenuStrip = this.contextMenuStripSettings;
			this.toolStripDebugConsole.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStripDebugConsole.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBoxDebugModes,
            this.toolStripButtonPlay,
            this.toolStripButtonPause,
            this.toolStripSeparator1,
            this.toolStripButtonClear,
            this.toolStripButtonInsertPageBreak,
            this.toolStripButtonResetFilters,
            this.toolStripButtonClearFilters,
            this.toolStripSeparator2,
            this.toolStripButtonExport,
            this.toolStripSeparator5,
            this.toolStripDropDownButton1,
            this.toolStripButton1});
			this.toolStripDebugConsole.Location = new System.Drawing.Point(3, 0);
			this.toolStripDebugConsole.Name = "toolStripDebugConsole";
			this.toolStripDebugConsole.Size = new System.Drawing.Size(506, 25);
			this.toolStripDebugConsole.TabIndex = 1;
			// 
			// toolStripComboBoxDebugModes
			// 
			this.toolStripComboBoxDebugModes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolStripComboBoxDebugModes.Items.AddRange(new object[] {
            "Client",
            "Middleware",
            "Server"});
			this.toolStripComboBoxDebugModes.Name = "toolStripComboBoxDebugModes";
			this.toolStripComboBoxDebugModes.Size = new System.Drawing.Size(121, 25);
			this.toolStripComboBoxDebugModes.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
			// 
			// toolStripButtonPlay
			// 
			this.toolStripButtonPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonPlay.Enabled = false;
			this.toolStripButtonPlay.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPlay.Image")));
			this.toolStripButtonPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPlay.Name = "toolStripButtonPlay";
			this.toolStripButtonPlay.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonPlay.ToolTipText = "Attach Debugger";
			this.toolStripButtonPlay.Click += new System.EventHandler(this.toolStripButtonGeneral_Click);
			// 
			// toolStripButtonPause
			// 
			this.toolStripButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonPause.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPause.Image")));
			this.toolStripButtonPause.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPause.Name = "toolStripButtonPause";
			this.toolStripButtonPause.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonPause.ToolTipText = "Detach Debugger";
			this.toolStripButtonPause.Click += new System.EventHandler(this.toolStripButtonGeneral_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonClear
			// 
			this.toolStripButtonClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonClear.Image")));
			this.toolStripButtonClear.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonClear.Name = "toolStripButtonClear";
			this.toolStripButtonClear.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonClear.ToolTipText = "Clear all rows";
			this.toolStripButtonClear.Click += new System.EventHandler(this.toolStripButtonGeneral_Click);
			// 
			// toolStripButtonInsertPageBreak
			// 
			this.toolStripButtonInsertPageBreak.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonInsertPageBreak.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInsertPageBreak.Image")));
			this.toolStripButtonInsertPageBreak.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonInsertPageBreak.Name = "toolStripButtonInsertPageBreak";
			this.toolStripButtonInsertPageBreak.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonInsertPageBreak.Text = "Insert page break";
			this.toolStripButtonInsertPageBreak.Click += new System.EventHandler(this.toolStripButtonGeneral_Click);
			// 
			// toolStripButtonResetFilters
			// 
			this.toolStripButtonResetFilters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonResetFilters.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonResetFilters.Image")));
			this.toolStripButtonResetFilters.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonResetFilters.Name = "toolStripButtonResetFilters";
			this.toolStripButtonResetFilters.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonResetFilters.ToolTipText = "Set all filters to (All)";
			this.toolStripButtonResetFilters.Click += new System.EventHandler(this.toolStripButtonGeneral_Click);
			// 
			// toolStripButtonClearFilters
			// 
			this.toolStripButtonClearFilters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonClearFilters.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonClearFilters.Image")));
			this.toolStripButtonClearFilters.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonClearFilters.Name = "toolStripButtonClearFilters";
			this.toolStripButtonClearFilters.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonClearFilters.ToolTipText = "Clear all entries in filters combos";
			this.toolStripButtonClearFilters.Click += new System.EventHandler(this.toolStripButtonGeneral_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonExport
			// 
			this.toolStripButtonExport.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExport.Image")));
			this.toolStripButtonExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonExport.Name = "toolStripButtonExport";
			this.toolStripButtonExport.Size = new System.Drawing.Size(60, 22);
			this.toolStripButtonExport.Text = "Export";
			this.toolStripButtonExport.ToolTipText = "Export";
			this.toolStripButtonExport.Click += new System.EventHandler(this.toolStripButtonExport_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripDropDownButton1
			// 
			this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.remoteDebugToolStripMenuItem2,
            this.profileServerInvokesToolStripMenuItem2,
            this.SQLTraceToolStripMenuItem2});
			this.toolStripDropDownButton1.Enabled = false;
			this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
			this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			this.toolStripDropDownButton1.Size = new System.Drawing.Size(73, 22);
			this.toolStripDropDownButton1.Text = "Advanced";
			this.toolStripDropDownButton1.DropDownOpening += new System.EventHandler(this.advancedDebugToolStripMenuItem_DropDownOpening);
			// 
			// remoteDebugToolStripMenuItem2
			// 
			this.remoteDebugToolStripMenuItem2.Name = "remoteDebugToolStripMenuItem2";
			this.remoteDebugToolStripMenuItem2.Size = new System.Drawing.Size(186, 22);
			this.remoteDebugToolStripMenuItem2.Text = "Remote Debug";
			this.remoteDebugToolStripMenuItem2.Click += new System.EventHandler(this.advancedOptionToolStripMenuItem_Click);
			// 
			// profileServerInvokesToolStripMenuItem2
			// 
			this.profileServerInvokesToolStripMenuItem2.Name = "profileServerInvokesToolStripMenuItem2";
			this.profileServerInvokesToolStripMenuItem2.Size = new System.Drawing.Size(186, 22);
			this.profileServerInvokesToolStripMenuItem2.Text = "Profile Server Invokes";
			this.profileServerInvokesToolStripMenuItem2.Click += new System.EventHandler(this.advancedOptionToolStripMenuItem_Click);
			// 
			// SQLTraceToolStripMenuItem2
			// 
			this.SQLTraceToolStripMenuItem2.Name = "SQLTraceToolStripMenuItem2";
			this.SQLTraceToolStripMenuItem2.Size = new System.Drawing.Size(186, 22);
			this.SQLTraceToolStripMenuItem2.Text = "SQL Trace";
			this.SQLTraceToolStripMenuItem2.Click += new System.EventHandler(this.advancedOptionToolStripMenuItem_Click);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(82, 22);
			this.toolStripButton1.Text = "Toggle panes";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// ElredorDebugMonitor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(944, 510);
			this.Controls.Add(this.toolStripContainer1);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.menuStripMainMenu);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStripMainMenu;
			this.Name = "ElredorDebugMonitor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Debug Console - WELTADOR Applications";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DebugMonitor_Closing);
			this.Load += new System.EventHandler(this.DebugMonitor_Load);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel5)).EndInit();
			this.splitContainerList.Panel1.ResumeLayout(false);
			this.splitContainerList.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerList)).EndInit();
			this.splitContainerList.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.contextMenuStripListView.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panelRemoteDebugging.ResumeLayout(false);
			this.panelProfileServerInvokes.ResumeLayout(false);
			this.panelSQLTrace.ResumeLayout(false);
			this.toolStripPLSQLTrace.ResumeLayout(false);
			this.toolStripPLSQLTrace.PerformLayout();
			this.contextMenuStripDetailPane.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.menuStripMainMenu.ResumeLayout(false);
			this.menuStripMainMenu.PerformLayout();
			this.toolStripDebugConsole.ResumeLayout(false);
			this.toolStripDebugConsole.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		

		#region Load/Save settings
		/// <summary>
		/// LoadForm
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DebugMonitor_Load(object sender, System.EventArgs e)
		{
			// Display the current user
			statusBar1.Panels[(int)StatusBarPanelId.User].Text = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
			// The panel index comes from casting StatusBarPanelId, so its values must follow the
			// order in which InitializeComponent filled statusBar1.Panels.
			statusBar1.Panels[(int)StatusBarPanelId.User].ToolTipText = "Current Windows User";
			
			// Retrieve Debug Console settings
			this.SetDebugConsoleSettings();

			// Restore window position
			ElredorUserSettings.LoadWindowPosition(this);

			// store the columns (after designer has created them)
			this.listViewColumns = new ColumnHeader[listViewDebugItems.Columns.Count];
			// The designer columns are cloned so SetVisibleColumns can clear and re-add them
			// freely. Tag is assigned explicitly because it holds the key, such as
			// menuItemLICategory, that links a column to its context-menu item and to the mode's
			// DisplayColumns.
			for(int i=0;i<listViewDebugItems.Columns.Count; i++)
			{
				this.listViewColumns[i] = (ColumnHeader)listViewDebugItems.Columns[i].Clone();
				this.listViewColumns[i].Tag = listViewDebugItems.Columns[i].Tag;
			}

			// CheckVisibleColumns ticks the menu items first. SetVisibleColumns needs
			// listViewColumns filled, so it must run after the loop above.
			this.CheckVisibleColumns();
			this.SetVisibleColumns();

			// The width handlers are attached only after the columns are built, so the initial
			// column setup does not write widths back into the mode settings.
			listViewDebugItems.ColumnWidthChanged += new ColumnWidthChangedEventHandler(listViewDebugItems_OnColumnWidthChanged);
			listViewDebugItems.ResizeColumnHeaders += new VScrollChangedEventHandler(listViewDebugItems_OnResizeColumnHeaders);

			// Runs after SetVisibleColumns, so this half-height split replaces any distance
			// RestoreColumnSizes applied from the mode settings.
			splitContainerList.Orientation = Orientation.Horizontal;
			splitContainerList.SplitterDistance = (splitContainerList.Height / 2);
			// Releases StartDebugMonitor, which is waiting on the caller's thread.
			debugMonitorStarted.Set();
		}

		/// <summary>
		/// SaveForm
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DebugMonitor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A new delegate for the same target and method still removes the handler added in the
			// constructor, because delegates compare by target and method. Then the window
			// position and mode settings are saved, and SQL trace, remote debugging and profiling
			// are switched off in the shared settings so they do not stay active after the console
			// closes.
			ElredorConnection.SessionInitialized -= new ElredorSessionInitializedEventHandler(connection_SessionInitialized);

			// save the window position
			ElredorUserSettings.SaveWindowPosition(this);			
			
			// save the current settings
			controller.StoreSettings();

			StartSQLTrace(false);
			StartRemoteDebug(false, string.Empty, string.Empty);
			StartProfileServerInvokes(false, string.Empty);
		}

		/// <summary>
		/// Reads enableDebugMonitorOnStartUp from the settings; a missing key counts as true.
		/// </summary>
		public static bool IsDebugMonitorEnabledInSettings
		{
			get
			{
				return ElredorSettingsReader.GetBoolValue("enableDebugMonitorOnStartUp", true);
			}
		}
		#endregion


		#region Static methods - Start/Stop

		/// <summary>
		/// Both obsolete overloads store the given settings and then start without a connection, so
		/// the settings passed here are the ones on which StartDebugMonitor sets DebugMode.
		/// </summary>
		[Obsolete("To be Removed when all components are synced in system test environments")]
		public static void StartDebugMonitor(ElredorDebugSettings settings)
		{
			debugSettings = settings;
			StartDebugMonitor((ElredorConnection)null, null);
		}

		[Obsolete("To be Removed when all components are synced in system test environments")]
		public static void StartDebugMonitor(ElredorDebugSettings settings, DebugConsoleHelpSettings consoleHelpSettings)
		{
			debugSettings = settings;
			StartDebugMonitor((ElredorConnection)null, consoleHelpSettings);
		}

		/// <summary>
		/// StartDebugMonitor
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="consoleHelpSettings"></param>
		public static void StartDebugMonitor(ElredorConnection connection, DebugConsoleHelpSettings consoleHelpSettings)
		{  
			// Help settings are replaced even when a console is already running, but the
			// constructor reads them only once, so a running console's Help menu state does not
			// change.
			helpSettings = consoleHelpSettings;

			// Ensures at most one console: a second call returns while the monitor thread is still
			// alive.
			if (IsDebugMonitorAlive())
			{
				return;
			}

			if (connection != null)
			{
				// A connection's own debug settings replace any settings stored earlier through
				// the obsolete overloads.
				debugSettings = connection.DebugSettings;
			}

			// DebugMode is switched on before the thread starts, so events raised while the form
			// is being built already pass the gate in the trace handlers.
			debugSettings.DebugMode = true;
			debugMonitorThread = new Thread(new ParameterizedThreadStart(ThreadProcedure));
			stopDebugMonitorThreadHandler = new MethodInvoker(ExitDebugMonitorThread);
			debugMonitorThread.Name = "Debug Monitor";
			// WinForms controls, the clipboard and the common dialogs require a single-threaded
			// apartment.
			debugMonitorThread.SetApartmentState(ApartmentState.STA);
			debugMonitorThread.Start(connection);

			// Blocks for up to 2000 ms until DebugMonitor_Load signals. The result is ignored, so
			// on timeout the caller continues while the form may still be loading.
			WaitHandle.WaitAny(new WaitHandle[]{debugMonitorStarted}, 2000, true);
		}

		/// <summary>
		/// Stops the monitor (if alive)
		/// </summary>
		public static void StopDebugMonitor()
		{
			// Does nothing when no monitor thread is running.
			if (IsDebugMonitorAlive())
			{
				// Invoke needs a window handle; reading Handle creates one if the form does not
				// have it yet.
				if(!debugMonitor.IsHandleCreated)
					debugMonitor.Handle.GetType(); // Create a window handle.

				// Invoke blocks until ExitDebugMonitorThread has run on the monitor thread.
				debugMonitor.Invoke(stopDebugMonitorThreadHandler);
				// Clearing the field makes IsDebugMonitorAlive report false at once, even if the
				// thread is still unwinding.
				debugMonitorThread = null;
			}
		}

		/// <summary>
		/// IsDebugMonitorAlive
		/// </summary>
		/// <returns></returns>
		public static bool IsDebugMonitorAlive()
		{
			// False before the first start and after ThreadProcedure returns.
			if (debugMonitorThread != null && debugMonitorThread.IsAlive)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// debugMode
		/// </summary>
		/// <param name="connection"></param>
		private static void ThreadProcedure(object connection)
		{   
			// Runs on the monitor thread. Application.Run blocks until the form closes or the
			// thread's loop exits; afterwards DebugMode is switched off so trace handlers stop
			// forwarding, and the form is disposed and released.
			debugMonitor = new ElredorDebugMonitor((ElredorConnection)connection);
			Application.Run(debugMonitor);

			// DebugMonitor has been closed
			debugSettings.DebugMode = false;
			debugMonitor.Dispose();
			debugMonitor = null;
		}

		
		/// <summary>
		/// exitDebugMode
		/// </summary>
		private static void ExitDebugMonitorThread()
		{
			// Close raises FormClosing, which saves settings and stops the advanced features;
			// ExitThread then ends the message loop on this thread.
			debugMonitor.Close();
			Application.ExitThread();
		}
		
		/// <summary>
		/// Registration only takes effect for a console constructed afterwards, since
		/// AddDynamicToolMenuItems runs in the constructor.
		/// </summary>
		public static void AddMenuItem(ToolStripMenuItem item)
		{
			menuItems.Add(item);
		}
		
		public static void RemoveMenuItem(ToolStripMenuItem item)
		{
			menuItems.Remove(item);
		}
		

		#endregion


		private void AddDynamicToolMenuItems()
		{
			// Each item is inserted at the separator's current index, which pushes the separator
			// down by one, so the items land directly above it in registration order. Example:
			// separator at 2, the first item goes to 2 and the separator to 3, then the second
			// item goes to 3.
			for(int i=0; i < menuItems.Count; i++)
			{
				this.toolStripMenuItemTools.DropDownItems.Insert
					(
						this.toolStripMenuItemTools.DropDownItems.IndexOf(this.toolStripSeparatorTools),
						(ToolStripMenuItem)menuItems[i]
					);
			}
		}
        
		/// <summary>
		/// Update settings for the debug console based on the selected debug mode and on the general settings
		/// </summary>
		private void SetDebugConsoleSettings()
		{
			// Handle Always On Top flag
			TopMost = controller.Settings.AlwaysOnTop;
			// Menu check state and TopMost both follow the saved setting.
			toolStripMenuItemWindowTopmost.Checked = controller.Settings.AlwaysOnTop;

			// Handle modes
			debugSettings.ServerTraceEnabled =  SelectedDebugMode.Settings.ServerTraceEnabled;
			// Copies the log levels of the selected mode into the shared settings;
			// SelectedDebugMode must be non-null here.
			debugSettings.CallSequenceLogLevel = SelectedDebugMode.Settings.CallSequenceLogLevel;
			debugSettings.DBAccessSequenceLogLevel = SelectedDebugMode.Settings.DBAccessSequenceLogLevel;
			debugSettings.SkeletonArgumentsLogLevel = SelectedDebugMode.Settings.SkeletonArgumentsLogLevel;
			debugSettings.StubArgumentsLogLevel = SelectedDebugMode.Settings.StubArgumentsLogLevel;
			debugSettings.ApplicationCodeLogLevel = SelectedDebugMode.Settings.ApplicationCodeLogLevel;

			// Handle trace log files
			if (debugSettings.WriteTraceLogFile && ElredorString.IsEmpty(debugSettings.TraceLogFilePath))
			{
				// Writing a trace log is turned off when no log path is set.
				debugSettings.WriteTraceLogFile = false;
			}
		}

		/// <summary>
		/// Subscribes only once a handle exists, because the handlers post work with BeginInvoke.
		/// OnHandleDestroyed removes them, so a recreated handle subscribes once again.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			ElredorTrace.TraceEventBeforeInvoke += this.traceBeforeInvokeEventHandler;
			ElredorTrace.TraceEventAfterInvoke += this.traceAfterInvokeEventHandler;
			ElredorTrace.TraceEventClient += this.traceClientEventHandler;
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
			ElredorTrace.TraceEventBeforeInvoke -= this.traceBeforeInvokeEventHandler;
			ElredorTrace.TraceEventAfterInvoke -= this.traceAfterInvokeEventHandler;
			ElredorTrace.TraceEventClient -= this.traceClientEventHandler;
		}

		/// <summary>
		/// Writes the selected rows, or all rows currently in the list when nothing is selected, as
		/// one XML-like file. Buffered rows hidden by filters are not written.
		/// </summary>
		private void toolStripButtonExport_Click(object sender, System.EventArgs e)
		{
			saveFileDialog1.Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*";


			if(System.Windows.Forms.DialogResult.OK == saveFileDialog1.ShowDialog(this))
			{
				string filePath = saveFileDialog1.FileName;
				ICollection items;

				if(listViewDebugItems.SelectedItems.Count <= 0)
					items = listViewDebugItems.Items;
				else
					items = listViewDebugItems.SelectedItems;

				int counter = 0;
				// FileMode.Create replaces an existing file of the same name.
				System.IO.FileStream writer = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
				// Despite the variable name, this is the XML declaration and the opening root tag;
				// Encoding.GetBytes adds no byte order mark.
				byte[] bom = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><TraceItems xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
				writer.Write( bom, 0, bom.Length);
				foreach(System.Windows.Forms.ListViewItem i in items)
				{
					// Page-break rows have a null Tag, so the type check skips them and they use
					// no Id.
					object t = i.Tag;
					if(t is ElredorTraceEventArgs)
					{
						DebugItemEntry item = new DebugItemEntry((ElredorTraceEventArgs)t);
						counter++;
						StringBuilder xml = new StringBuilder();
						xml.AppendLine("<Entry>");
						// Ids number the exported entries from 1 in list order.
						xml.AppendLine("<Id>" + counter.ToString() + "</Id>");
						xml.AppendLine("<HeaderInfo>" + (item.HeaderInfo == null ? "" : item.HeaderInfo) + "</HeaderInfo>");
						xml.AppendLine("<ExtendedInfo>");

						xml.AppendLine("<HeaderBufferRequest>");
						// Pending text is flushed before each buffer, because the raw request and
						// response bytes are written straight to the stream between the opening
						// and closing tags.
						byte[] b = System.Text.Encoding.UTF8.GetBytes(xml.ToString());
						xml = new StringBuilder();
						writer.Write( b, 0, b.Length);
						if(item.LastServerOutput != null && item.LastServerOutput.RequestHeaderBytes != null)
							writer.Write( item.LastServerOutput.RequestHeaderBytes, 0, item.LastServerOutput.RequestHeaderBytes.Length);
						xml.AppendLine("</HeaderBufferRequest>");

						xml.AppendLine("<BodyBufferRequest>");
						b = System.Text.Encoding.UTF8.GetBytes(xml.ToString());
						xml = new StringBuilder();
						writer.Write( b, 0, b.Length);
						if(item.LastServerOutput != null && item.LastServerOutput.RequestBodyBytes != null)
							writer.Write( item.LastServerOutput.RequestBodyBytes, 0, item.LastServerOutput.RequestBodyBytes.Length);
						xml.AppendLine("</BodyBufferRequest>");

						xml.AppendLine("<CustomHttpHeaders>");
						if(item.LastServerOutput != null && item.LastServerOutput.HttpRequestHeaders != null)
						{
							// Writes one "key : value" line per custom HTTP header.
							foreach(string customHttpHeaderKey in item.LastServerOutput.HttpRequestHeaders)
							{
								xml.Append(customHttpHeaderKey);
								xml.AppendLine(" : " + item.LastServerOutput.HttpRequestHeaders[customHttpHeaderKey]);
							}
						}
						xml.AppendLine("</CustomHttpHeaders>");

						xml.AppendLine("<HeaderBufferResponse>");
						b = System.Text.Encoding.UTF8.GetBytes(xml.ToString());
						xml = new StringBuilder();
						writer.Write( b, 0, b.Length);
						if(item.LastServerOutput != null && item.LastServerOutput.ResponseHeaderBytes != null)
							writer.Write( item.LastServerOutput.ResponseHeaderBytes, 0, item.LastServerOutput.ResponseHeaderBytes.Length);
						xml.AppendLine("</HeaderBufferResponse>");

						xml.AppendLine("<BodyBufferResponse>");
						b = System.Text.Encoding.UTF8.GetBytes(xml.ToString());
						xml = new StringBuilder();
						writer.Write( b, 0, b.Length);
						if(item.LastServerOutput != null && item.LastServerOutput.ResponseBodyBytes != null)
							writer.Write( item.LastServerOutput.ResponseBodyBytes, 0, item.LastServerOutput.ResponseBodyBytes.Length);
						xml.AppendLine("</BodyBufferResponse>");
						
						xml.AppendLine("</ExtendedInfo>");
						xml.AppendLine("</Entry>");
						b = System.Text.Encoding.UTF8.GetBytes(xml.ToString());
						writer.Write( b, 0, b.Length);
					}
				}
				// Closes the root element after the last entry.
				bom = System.Text.Encoding.UTF8.GetBytes("</TraceItems>");
				writer.Write( bom, 0, bom.Length);
				writer.Close();
			}
		}
	
		/// <summary>
		/// The Hide item of the detail pane menu toggles the lower pane; calling it again shows the
		/// pane.
		/// </summary>
		private void buttonDetailPane_Click(object sender, System.EventArgs e)
		{
			splitContainerList.Panel2Collapsed = !splitContainerList.Panel2Collapsed;
		}

		#region Event handlers

		/// <summary>
		/// Runs on the thread that raised the trace. Events are dropped, not queued, while
		/// DebugMode is off (Pause). BeginInvoke posts without waiting, so the tracing thread is
		/// not held up by UI work.
		/// </summary>
		private void DebugMonitor_TraceEventBeforeInvoke (object sender, ElredorTraceEventArgs e)
		{
			if (debugSettings.DebugMode)
			{
				this.BeginInvoke(beforeInvokeEventHandlerDelegate, new object[] {sender, e});
			}
		}

		private void DebugMonitor_TraceEventAfterInvoke (object sender, ElredorTraceEventArgs e)
		{
			if (debugSettings.DebugMode)
			{
				this.BeginInvoke(afterInvokeEventHandlerDelegate, new object[] {sender, e});
			}
		}

		/// <summary>
		/// Client events take the after-invoke path, which handles the framework, feature and
		/// data-row categories.
		/// </summary>
		private void DebugMonitor_TraceEventClient (object sender, ElredorTraceEventArgs e)
		{
			if (debugSettings.DebugMode)
			{
				this.BeginInvoke(afterInvokeEventHandlerDelegate, new object[] {sender, e});
			}
		}

		/// <summary>
		/// Shows the first selected row in the detail panel; when the selection becomes empty the
		/// panel keeps its last item.
		/// </summary>
		private void listViewDebugItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(listViewDebugItems.SelectedItems.Count > 0)
			{
				ListViewItem clickedItem = listViewDebugItems.SelectedItems[0];
                debugItemViewPanel1.ShowItemInfo(clickedItem);
			}
		}

		#endregion
		#region Splitter Moved
		/// <summary>
		/// The splitter distance is saved per mode, and RestoreColumnSizes applies it again.
		/// </summary>
		private void splitContainerList_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			if (this.SelectedDebugMode != null)
            {
				this.SelectedDebugMode.Settings.ListSplitterDistance = splitContainerList.SplitterDistance;
            }
		}
		#endregion
		#region Filter functions

		/// <summary>
		/// Create Comboboxes for all items to filter ...
		/// </summary>
		private void CreateFilterCombos()
		{	
			// Old combos are removed from the panel before the dictionary is replaced, so a
			// rebuild does not leave stale controls behind.
			if (filterCombos != null)
			{
				for(int i=0; i<this.filterCombos.Count; i++)
				{ 
					if (filterCombos[i] != null)
					{
						this.filterPanel.Controls.Remove((ComboBox)filterCombos[i]);
					}
				}
			}
			
			this.filterCombos = new HybridDictionary(listViewDebugItems.Columns.Count);
			for(int i=0; i < listViewDebugItems.Columns.Count; i++)
			{
				ComboBox combobox = new ComboBox();
				combobox.Location = new System.Drawing.Point(0, 0);
				combobox.Size = new System.Drawing.Size(100,21);
				// Tab order follows column order, starting at 1.
				combobox.TabIndex = 1 + i;
				combobox.Text = "";
				combobox.Dock = DockStyle.Left;
				combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				// A combo never gets a drop-down narrower than 100 pixels, so values stay readable
				// under narrow columns.
				if (combobox.DropDownWidth < 100)
					combobox.DropDownWidth = 100;
				combobox.Items.Add(ElredorDebugMonitor.filterAllString);
				combobox.SelectedIndex = 0;
				combobox.Name = "comboBoxFilter" + i.ToString();
				combobox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
				this.filterPanel.Controls.Add(combobox);
				combobox.BringToFront();
				// BringToFront after each add makes every new combo dock to the right of the
				// earlier ones, so combo i sits under column i, and the key i matches the sub-item
				// index.
				filterCombos.Add(i, combobox);
			}
		}

        /// <summary>
        /// Method to Add new entries to Comboboxes.
        /// </summary>
        /// <param name="lvi">the list view item to be evaluated</param>
        private void UpdateFilters(ListViewItem lvi)
		{
			// Adds each distinct sub-item text to the combo with the same index; rows with fewer
			// sub-items than combos leave the extra combos alone. Values build up until
			// ClearFilters or CreateFilterCombos drops them; for example, many Framework rows add
			// "Framework" only once.
			for(int i=0; i< filterCombos.Count; i++)	
			{
				ComboBox comboBox = (ComboBox)filterCombos[i];
				if (lvi.SubItems.Count > i && !comboBox.Items.Contains(lvi.SubItems[i].Text))
				{
					comboBox.Items.Add(lvi.SubItems[i].Text);
				}
			}
		}

		/// <summary>
		/// clear filter values for all columns in ComboBoxes
		/// </summary>
		private void ClearFilters()
		{
			// ignoreSelectionChange suppresses comboBox_SelectedIndexChanged while every combo is
			// set to index 0, so the list is rebuilt once instead of once per combo. ApplyFilter
			// does not call UpdateFilters, so the combos hold only "(All)" until new rows arrive.
			this.Cursor = Cursors.WaitCursor;
			// flag to prevent trigger of selection change event on the filter combo-boxes
			ignoreSelectionChange = true;
			
			for(int i = 0; i < filterCombos.Count; i++)
			{
				ComboBox comboBox = (ComboBox)filterCombos[i];
				comboBox.Items.Clear();
				comboBox.Items.Add(ElredorDebugMonitor.filterAllString);
				comboBox.SelectedIndex = 0;
			}
			
			ignoreSelectionChange = false;
			ApplyFilter();
			EnsureLastItemVisible();
			this.Cursor = Cursors.Default;
		}

        /// <summary>
        /// ReSet filter values for all columns in comboboxes
        /// Sets all filters to '(All)'
        /// </summary>
        private void ResetFilters() 
		{
			// Unlike ClearFilters, the collected values stay in the combos; only the selection
			// goes back to "(All)".
			this.Cursor = Cursors.WaitCursor;

			// flag to prevent trigger of selection change event on the filter combo-boxes
			ignoreSelectionChange = true;

			for(int i=0; i<filterCombos.Count; i++)	
			{
				ComboBox comboBox = (ComboBox)filterCombos[i];
				comboBox.SelectedIndex = 0;
			}
			
			ignoreSelectionChange = false;
			ApplyFilter();
			EnsureLastItemVisible();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// ApplyFilter
		/// </summary>
		private void ApplyFilter() 
		{			
			// dontSize stops the width-change handler from storing widths and resizing combos
			// during the rebuild.
			dontSize = true;
			listViewDebugItems.BeginUpdate();
			listViewDebugItems.Items.Clear();

			this.numInformationTraces = 0;
			this.numWarningTraces = 0;
			this.numErrorTraces = 0;

			// Each buffered row is cloned because a ListViewItem can belong to one list at a time
			// and AddToListView removes sub-items from the item it gets; the buffer keeps its full
			// copies. The RowsInDisplay cap also applies during this replay, so at most that many
			// of the newest passing rows stay.
			foreach(DebugItem item in debugItems)
			{
				ListViewItem lvi = (ListViewItem)item.ListViewItem.Clone();
				AddToListView(lvi);
			}
			
			listViewDebugItems.EndUpdate();
			dontSize = false;

			toolStripButtonInformation.Text = string.Format("Information ({0})", numInformationTraces);
			toolStripButtonWarning.Text = string.Format("Warning ({0})", numWarningTraces);
			toolStripButtonError.Text = string.Format("Error ({0})", numErrorTraces);
		}

		/// <summary>
		/// PassFilter
		/// </summary>
		/// <param name="lvi"></param>
		/// <returns></returns>
		private bool PassFilter(ListViewItem lvi) 
		{
			// Returns true only if every filter combo matches and the row's severity button is on;
			// page breaks skip both checks.
			bool result = false;
			bool severityShown = false;
			int i;
			if(lvi.Text.Equals(pageBreakString))
				return true;
			
			// Combos are combined with AND: any combo set to a value other than "(All)" that
			// differs from the row's sub-item at the same index rejects the row. With no combos at
			// all, result stays false and only page breaks pass.
			for(i=0; i<filterCombos.Count; i++)	
			{
				ComboBox comboBox = (ComboBox)filterCombos[i];
				
				string str = (string)comboBox.Items[comboBox.SelectedIndex];
				if(str.Equals(ElredorDebugMonitor.filterAllString))
				{
					result = true;
					continue;
				}
				
				if(i < lvi.SubItems.Count && lvi.SubItems[i].Text.Equals(str))
				{
					result = true;
					continue;
				}
				else
				{
					result = false;
					break;
				}
			}

			// The severity check runs even when the column filters already rejected the row.
			ElredorTraceEventArgs e = (ElredorTraceEventArgs)lvi.Tag;
			if (this.showInformationTraces && e.Severity == ElredorTraceSeverityId.Normal)
            {
				severityShown = true;
			}
			if (this.showWarningTraces && e.Severity == ElredorTraceSeverityId.Warning)
			{
				severityShown = true;
			}
			if (this.showErrorTraces)
			{
				// With the error filter on, an output that caused an exception or carries server
				// error messages also counts as an error, and Error is written back into the event
				// args, so later severity counts treat it as an error.
				if (e.Severity == ElredorTraceSeverityId.Error ||
					e != null && e.LastServerOutput != null && (((ElredorLastServerOutput)e.LastServerOutput).CausedException || !string.IsNullOrEmpty(((ElredorLastServerOutput)e.LastServerOutput).ServerErrorMessages)))
				{
					severityShown = true;
					e.Severity = ElredorTraceSeverityId.Error;
				}
			}

			// The column filters and the severity check must both pass.
			if (result == false)
				return false;

			return severityShown;
		}

		/// <summary>
		/// SizeCombos
		/// </summary>
		private void SizeCombos()
		{
			// Moves the filter panel left by the list's horizontal scroll offset and sizes each
			// combo to its column. Example: widths 80, 175 and 99 with a scroll of 50 give Left =
			// -50 and a panel 354 pixels wide.
			this.filterPanel.Left = -listViewDebugItems.ScrollPosition;
			int totalWidth = 0;

			for(int i=0; i<filterCombos.Count; i++)	
			{
				ComboBox comboBox = (ComboBox)filterCombos[i];
				comboBox.Width = listViewDebugItems.Columns[i].Width;
				totalWidth += comboBox.Width;

				if (comboBox.DropDownWidth < 100)
					comboBox.DropDownWidth = 100;
			}

			this.filterPanel.Width = totalWidth;
		}

		#endregion
		#region Column resizing functions

		/// <summary>
		/// Handle column width and resize combos
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listViewDebugItems_OnColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e) 
		{
			// Skipped while dontSize is set, that is during bulk rebuilds of rows or columns.
			if (!dontSize)
			{
				StoreColumnSizes();
				SizeCombos();
			}
		}

		/// <summary>
		/// OnResizeColumnHeaders
		/// </summary>
		/// <param name="offset"></param>
		private void listViewDebugItems_OnResizeColumnHeaders(int offset)
		{
			// Raised when the list scrolls; reuses the width handler, with null arguments, to
			// store widths and realign the combos.
			this.listViewDebugItems_OnColumnWidthChanged(null, null);
		}

		/// <summary>
		/// Store column sizes in settings
		/// </summary>
		private void StoreColumnSizes() 
		{
			// Builds the visible column widths in display order as a comma list and removes the
			// trailing comma; widths 80, 175, 99 give "80,175,99". With no columns, an empty
			// string is stored.
			string columnWidths = "";

			if(listViewDebugItems.Columns.Count > 0)
			{
				for(int i=0; i<listViewDebugItems.Columns.Count; i++)
				{
					columnWidths += listViewDebugItems.Columns[i].Width + ",";
				}
				columnWidths = columnWidths.Substring(0, columnWidths.LastIndexOf(",")); //Make sure to remove any unwanted comma.
			}
            SelectedDebugMode.Settings.ColumnsWidths = columnWidths;
		}

		/// <summary>
		/// RestoreColumnSizes
		/// </summary>
		private void RestoreColumnSizes() 
		{
			// do not set width changed event while initializing column widths
			this.SuspendLayout();
			// Saved widths are applied by position. Extra saved values are ignored, and missing
			// ones leave the later columns as they are; for example, "80,175" with three columns
			// sets only the first two. Convert.ToInt32 throws on a non-numeric entry.
			if (!ElredorString.IsEmpty(this.SelectedDebugMode.Settings.ColumnsWidths))
			{
				string widths = this.SelectedDebugMode.Settings.ColumnsWidths;
				char[] commaChar={','};

				string [] columnWidths;
				columnWidths = widths.Split(commaChar);

				if(columnWidths.Length > listViewDebugItems.Columns.Count)
				{
					for(int i=0; i<listViewDebugItems.Columns.Count; i++)
					{
						listViewDebugItems.Columns[i].Width = System.Convert.ToInt32(columnWidths.GetValue(i));
					}
				}
				else
				{
					for(int i=0; i<columnWidths.Length; i++)
					{
						listViewDebugItems.Columns[i].Width = System.Convert.ToInt32(columnWidths.GetValue(i));
					}
				}
			}
			// resume width changed event activation
			this.ResumeLayout();

			// We now have correct column widths but the maches column will not stay the widt you saved
			// prior to shutdown, to fix this we set position of splitContainerList.SplitterDistance
			// to what we got when closing this form
			if (splitContainerList.SplitterDistance != this.SelectedDebugMode.Settings.ListSplitterDistance)
			{
				// Applies the per-mode splitter distance saved by
				// splitContainerList_SplitterMoved.
				splitContainerList.SplitterDistance = this.SelectedDebugMode.Settings.ListSplitterDistance;
			}
		}
		#endregion

		#region ComboBox functions

		/// <summary>
		/// SelectedIndexChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e) 
		{
			// a filter has been changed
			if (!ignoreSelectionChange)
			{
				// A user change to a filter rebuilds the list, scrolls to the last row and resyncs
				// the combo offset with the list's scroll position.
				ApplyFilter();
				EnsureLastItemVisible();
                listViewDebugItems.UpdateScrollPosition();
			}
		}

        /// <summary>
        /// Ensures that the last item in the list view remains visible.
        /// </summary>
		private void EnsureLastItemVisible()
		{
			// Does nothing on an empty list.
			if(listViewDebugItems.Items.Count > 0)
				listViewDebugItems.Items[listViewDebugItems.Items.Count - 1].EnsureVisible();
		}

		#endregion

		#region TraceEvent handling

		/// <summary>
		/// TraceEventBeforeInvoke
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TraceEventBeforeInvoke(object sender, ElredorTraceEventArgs e)
		{
			// Runs on the form's thread through BeginInvoke. It adds a provisional "Invoking
			// server..." row without the statistics columns; when the after-invoke event arrives,
			// FindRequestItem finds it by request id and replaces it.
			ListViewItem lvi;
			ElredorLastServerOutput lastServerOutput;

			if(e.Category.Equals(ElredorCategoryType.ServerInvoke) && SelectedDebugMode.Settings.ServerCalls)
			{
				// server call
				lastServerOutput = (ElredorLastServerOutput)e.LastServerOutput;
				
				lvi = CreateListViewItem("Invoking server...");
				lvi.Tag = e;
				
				// AddToBuffer must come before AddToListView, because AddToListView removes
				// hidden-column sub-items from the item itself, while the buffer should keep the
				// full clone.
				ShowServerInvoke(e, lvi, false);
				this.AddToBuffer(lvi);
				this.AddToListView(lvi);
				this.UpdateFilters(lvi);

				lvi.EnsureVisible();
			}
			else if(e.Category.Equals(ElredorCategoryType.PLSQLServerInvoke) && SelectedDebugMode.Settings.PLSQLServerCalls)
			{
				// server call : PLSQL command
				lastServerOutput = (ElredorLastServerOutput)e.LastServerOutput;

				lvi = CreateListViewItem("Invoking server[PL/SQL Command]...");
				lvi.Tag = e;
				
				ShowServerInvoke(e, lvi, false);
				this.AddToBuffer(lvi);
				this.AddToListView(lvi);
				this.UpdateFilters(lvi);
				lvi.EnsureVisible();
			}
		}

		/// <summary>
		/// Creates a new ListViewItem with the given text.
		/// </summary>
		/// <param name="text">text</param>
		/// <returns>a new ListViewItem</returns>
		private ListViewItem CreateListViewItem(string text)
		{
			// Kept as the single place where rows are created, so that every row starts with its
			// category text as the first column.
			return new ListViewItem(text);
		}

		/// <summary>
		/// Add given item to the ListView
		/// </summary>
		/// <param name="lvi">the list view item</param>
		private void AddToListView(ListViewItem lvi)
		{
			// Walks backwards so RemoveAt never shifts an index still to be visited. Example: with
			// shown indexes {3,1}, a row of 5 sub-items keeps only those at 1 and 3, in that
			// order, matching the columns left by SetVisibleColumns.
			int subItemsCount = lvi.SubItems.Count;
			for(int i=subItemsCount-1;i>=0;i--)
			{
				if(!CheckColumnIndexExistance(i))
				{
					lvi.SubItems.RemoveAt(i);
				}
			}
			
			if(this.PassFilter(lvi)) 
			{
				// With RowsInDisplay greater than 0, the oldest visible row is dropped first; at a
				// limit of 500 with 500 rows shown, row 0 goes and the new row is added at the
				// end.
				if(controller.Settings.RowsInDisplay > 0 && this.listViewDebugItems.Items.Count + 1 > controller.Settings.RowsInDisplay)
				{
					this.listViewDebugItems.Items.RemoveAt(0);
				}

				this.listViewDebugItems.Items.Add(lvi);
			}

			// Counts severity for every non-page-break row, shown or not, so the button counts
			// cover the whole buffer; Tag must be ElredorTraceEventArgs here.
			if (!lvi.Text.Equals(ElredorDebugMonitor.pageBreakString))
			{
				ElredorTraceEventArgs e = (ElredorTraceEventArgs)lvi.Tag;
				if (e.Severity == ElredorTraceSeverityId.Normal)
                {
					this.numInformationTraces++;
				}
				if (e.Severity == ElredorTraceSeverityId.Warning)
				{
					this.numWarningTraces++;
				}
				if (e.Severity == ElredorTraceSeverityId.Error)
				{
					this.numErrorTraces++;
				}
			}
			
			toolStripButtonInformation.Text = string.Format("Information ({0})", numInformationTraces);
			toolStripButtonWarning.Text = string.Format("Warning ({0})", numWarningTraces);
			toolStripButtonError.Text = string.Format("Error ({0})", numErrorTraces);
		}

		/// <summary>
		/// Check column index existence in the list view.
		/// </summary>
		/// <param name="index">column index</param>
		/// <returns></returns>
		private bool CheckColumnIndexExistance(int index)
		{
			// Linear search; the array holds one entry per displayed column, and unused -1 slots
			// never match a sub-item index.
			for(int i=0; i<selectedListColumnIndexes.Length; i++)
			{
				if(index == selectedListColumnIndexes[i])
					return true;
			}

			return false;
		}
		
		/// <summary>
		/// Find Request Item in the current list of items.
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public ListViewItem FindRequestItem (ElredorTraceEventArgs e)
		{
			// Compares event args with Equals, oldest buffer entry first, and returns the buffered
			// row without removing it.
			for (int i=0; i<this.debugItems.Count; i++)
			{
				ListViewItem lvi = this.debugItems[i].ListViewItem;
				ElredorTraceEventArgs eventArgs = lvi.Tag as ElredorTraceEventArgs;
				
				if (eventArgs != null && eventArgs.Equals(e))
					return this.debugItems[i].ListViewItem;
			}
			
			return null;
		}

        /// <summary>
        /// Finds item according to the request in the current list of items.
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        private ListViewItem FindRequestItem (ElredorLastServerOutput l)
		{
			// Searches newest first by RequestId; a null or empty id never matches. On a match,
			// the buffered row is cloned, the visible row with the same id is removed, and the
			// buffer entry found at i is dropped, so the caller can fill the clone and add it
			// again as the completed invoke.
			for (int i = (this.debugItems.Count-1); i >= 0; i--)
			{
				ListViewItem lvi = this.debugItems[i].ListViewItem;
				ElredorTraceEventArgs eventArgs = lvi.Tag as ElredorTraceEventArgs;
				
				if (eventArgs != null)
				{
					ElredorLastServerOutput lastServerOutput = eventArgs.LastServerOutput as ElredorLastServerOutput;
					if (lastServerOutput != null)
					{
						string reqId = ((ElredorLastServerOutput)eventArgs.LastServerOutput).RequestId;

						if (ElredorString.HasValue(reqId) && reqId == l.RequestId)
						{
							ListViewItem clonedLvi = (ListViewItem)lvi.Clone();
							this.RemoveListViewItem(l);
							this.debugItems.Remove(i);
							return clonedLvi;
						}
					}
				}
			}
			
			return null;
		}

        /// <summary>
        /// Removes ListView Items from the list.
        /// </summary>
        /// <param name="l"></param>
        private void RemoveListViewItem(ElredorLastServerOutput l)
		{
			// Removes only the newest visible row with the matching request id, then stops.
			for (int i=this.listViewDebugItems.Items.Count-1; i >= 0; i--)
			{
				ListViewItem lvi = this.listViewDebugItems.Items[i];
				ElredorTraceEventArgs eventArgs = lvi.Tag as ElredorTraceEventArgs;
				
				if (eventArgs != null)
				{
					ElredorLastServerOutput lastServerOutput = eventArgs.LastServerOutput as ElredorLastServerOutput;
					if (lastServerOutput != null)
					{
						string reqId = ((ElredorLastServerOutput)eventArgs.LastServerOutput).RequestId;

						if (ElredorString.HasValue(reqId) && reqId == l.RequestId)
						{
							this.listViewDebugItems.Items.RemoveAt(i);
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// TraceEventAfterInvoke
		/// </summary>
		private void TraceEventAfterInvoke(object sender, ElredorTraceEventArgs e)
		{
			// Dispatches on the category and the selected mode's flags; if no branch creates a
			// row, lvi stays null and nothing is added.
			ListViewItem lvi = null;

			if(e.Category.Equals(ElredorCategoryType.ServerInvoke) && SelectedDebugMode.Settings.ServerCalls)
			{
				// server call
				ElredorLastServerOutput lastServerOutput = (ElredorLastServerOutput)e.LastServerOutput;

				lvi = FindRequestItem(lastServerOutput);

				// No matching row exists when the before-invoke row was never added (server calls
				// were off at the time), was trimmed from the buffer, or was cleared.
				if(lvi == null)
				{
					lvi = CreateListViewItem("Orphan Server Invoke");
				}
				else
				{
					lvi.SubItems.Clear();
					// ShowServerInvoke reads this text as the category and replaces it with the
					// start time.
					lvi.Text = "Server Invoke";
				}

				ShowServerInvoke(e, lvi, true);
			}
			else if(e.Category.Equals(ElredorCategoryType.PLSQLServerInvoke) && SelectedDebugMode.Settings.PLSQLServerCalls)
			{
				// server call : PLSQL command
				ElredorLastServerOutput lastServerOutput = (ElredorLastServerOutput)e.LastServerOutput;

				lvi = FindRequestItem(lastServerOutput);

				if(lvi == null)
				{
					// The same fallback as above, for PL/SQL command invokes.
					lvi = CreateListViewItem("Orphan Server Invoke[PL/SQL Command]");
				}
				else
				{
					lvi.SubItems.Clear();
					lvi.Text = "Server Invoke[PL/SQL Command]";
				}

				ShowServerInvoke(e, lvi, true);
			}
			else if (e.Category == ElredorCategoryType.APFFrameworkMessage)
			{
				// frmaework messages
				if (this.CurrentAppFormsClientCategory(e.Subcategory) == AppFormsClientCategories.User)
				{
					// forms user message
					if (SelectedDebugMode.Settings.APFFeatureMessages)
					{
						// Only the "User" subcategory is routed through the feature-message flag;
						// every other Application Forms subcategory uses the framework flag.
						lvi = CreateListViewItem("Application Forms");
						this.AddInfoMessage(lvi, e);
					}
				}
				else
				{
					// framework related messages
					if (SelectedDebugMode.Settings.APFFrameworkMessages)
					{
						lvi = CreateListViewItem("Framework");
						this.AddInfoMessage(lvi, e);
					}
				}
			}
			else if (e.Category == ElredorCategoryType.RWCFrameworkMessage)
			{
				// framework related messages
				if (SelectedDebugMode.Settings.RWCFrameworkMessages)
				{
					lvi = CreateListViewItem("Framework");
					this.AddInfoMessage(lvi, e);
				}
			}
			else if ((e.Category == ElredorCategoryType.RWCFeatureMessage && SelectedDebugMode.Settings.RWCFeatureMessages) ||
				     (e.Category == ElredorCategoryType.APFFeatureMessage && SelectedDebugMode.Settings.APFFeatureMessages))
			{
				// feature related messages or framework(framework/middleware) debug messages.
				lvi = CreateListViewItem("Feature");
				this.AddInfoMessage(lvi, e);
			}
			else if (e.Category.Equals(ElredorCategoryType.DataRow))
			{
				if (SelectedDebugMode.Settings.RWCFeatureMessages || SelectedDebugMode.Settings.APFFeatureMessages)
				{
					lvi = CreateListViewItem("DataRow");
					// The stored event gets a clone of the data row, so it no longer refers to the
					// caller's row object.
					ElredorDataRow fdr = e.DataRow as ElredorDataRow;
					if(fdr != null)
					{
						e.DataRow = fdr.Clone();
					}
					this.AddInfoMessage(lvi, e);
				}
			}

			if (lvi != null)
			{
				this.AddItemToConsole(e, lvi);
			}
		}

		/// <summary>
		/// AddItemToConsole
		/// </summary>
		/// <param name="eventArgs"></param>
		/// <param name="lvi"></param>
		private void AddItemToConsole(ElredorTraceEventArgs eventArgs, ListViewItem lvi)
		{
			// The status text is updated before this row is added, so it shows the count without
			// the new row.
			this.statusBar1.Panels[(int)StatusBarPanelId.RowsInDisplay].Text = "Rows in Display: " + listViewDebugItems.Items.Count;

			if (lvi != null)
			{
				lvi.Tag = eventArgs;
				AddToBuffer(lvi);
				// A new row is added and its values go into the filter combos; if the row is
				// somehow already shown, the whole list is filtered again instead.
				if(!this.listViewDebugItems.Items.Contains(lvi))
				{
					this.AddToListView(lvi);
					UpdateFilters(lvi);
				}
				else
				{
					ApplyFilter();
				}
			}

			// Scrolling waits for Application_Idle, so a burst of posted events scrolls once at
			// the end.
			this.pendingEnsureVisibleItem = lvi;
		}

		/// <summary>
		/// Determine the current Application Forms Client category
		/// </summary>
		/// <param name="subCategory"></param>
		/// <seealso cref="ElredorCategoryType"/>
		/// <returns></returns>
		private AppFormsClientCategories CurrentAppFormsClientCategory(string subCategory)
		{
			// Maps the trimmed subcategory; "Client" and unknown values both give OtherFramework,
			// and None is never returned.
			AppFormsClientCategories returnCategory = AppFormsClientCategories.None;

			switch(subCategory.Trim())
			{
				case "Client DB call":
					returnCategory = AppFormsClientCategories.DatabaseCalls;
					break;
				case "Client":
					returnCategory = AppFormsClientCategories.OtherFramework;
					break;
				case "User":
					returnCategory = AppFormsClientCategories.User;
					break;
				default:
					returnCategory = AppFormsClientCategories.OtherFramework;
					break;
			}

			return returnCategory;
		}

		/// <summary>
		/// Add Trace Items to the Buffer.
		/// </summary>
		/// <param name="lvi"></param>
		private void AddToBuffer(ListViewItem lvi)
		{
			// With RowsInBuffer greater than 0, the oldest entry is dropped first; at a limit of
			// 1000 and 1000 entries, one goes and the count stays 1000. A limit of 0 lets the
			// buffer grow without bound.
			if(controller.Settings.RowsInBuffer > 0 && this.debugItems.Count + 1 > controller.Settings.RowsInBuffer)
			{
				debugItems.RemoveAt(0);
			}
			debugItems.Add(new DebugItem((ListViewItem)lvi.Clone()));
		}

		private void AddInfoMessage(ListViewItem lvi, ElredorTraceEventArgs e)
		{
			// The timestamp is the time the form's thread handles the event, not the time it was
			// raised.
			DateTime start = DateTime.Now;

			string text = lvi.Text;
			// Pads the milliseconds with a single zero only below 100, so 5 ms gives ",05", 50 ms
			// gives ",050" and 123 ms gives ",123".
			lvi.Text = start.ToLongTimeString() + "," + (start.Millisecond < 100 ? "0" : "") + start.Millisecond;
			lvi.SubItems.Add(text);						// category
			lvi.SubItems.Add(e.Subcategory);			// subcategory
			lvi.SubItems.Add(e.Info);					// info
			lvi.SubItems.Add(e.ThreadInfo);				// thread
			lvi.SubItems.Add("");						// requested URL
			lvi.SubItems.Add("");						// redirected URL
			lvi.SubItems.Add("");						// requestId
			// Fills the columns up to Duration; later statistics columns stay absent for these
			// rows.
			lvi.SubItems.Add(e.Duration.TotalMilliseconds.ToString());	// duration

			switch(e.Severity)
			{
				case ElredorTraceSeverityId.Error:
					lvi.BackColor = System.Drawing.Color.Tomato;
					break;
				case ElredorTraceSeverityId.Warning:
					lvi.BackColor = System.Drawing.Color.Yellow;
					break;
				case ElredorTraceSeverityId.Normal:
					// default color
					break;
			}

			// Entries that took more than 3000 ms get a salmon foreground whatever their severity
			// colour.
			if(e.Duration.TotalMilliseconds > 3000)
			{
				lvi.ForeColor = Color.Salmon;
			}
		}

		/// <summary>
		/// A page break has blank columns up to Request Id, black and white colours, and a null
		/// Tag, which export, ViewDetail and the severity count all rely on.
		/// </summary>
		private void PageBreak()
		{
			ListViewItem lvi = CreateListViewItem(ElredorDebugMonitor.pageBreakString);
			lvi.SubItems.Add("");						// category
			lvi.SubItems.Add("");						// subcategory
			lvi.SubItems.Add("");						// info
			lvi.SubItems.Add("");						// thread
			lvi.SubItems.Add("");						// requested URL
			lvi.SubItems.Add("");						// redirected URL
			lvi.SubItems.Add("");						// requestId
			lvi.BackColor = System.Drawing.Color.Black;
			lvi.ForeColor = System.Drawing.Color.White;
			AddItemToConsole(null, lvi);
		}

		/// <summary>
		/// Extract command text from ElredorLastServerOutput
		/// </summary>
		/// <param name="lastServerOutput"></param>
		/// <returns></returns>
		private string GetCommandText(ElredorLastServerOutput lastServerOutput)
		{
			// Parses the raw request body into a data row, rebuilds the PL/SQL commands from it
			// and returns the last command's text, or an empty string if there are none.
			ElredorDataRow dataRow = new ElredorDataRow();
			dataRow.LoadBytes(lastServerOutput.RequestBodyBytes);

			ElredorPLSQLCommandCollection l = ElredorPLSQLCommandCollection.CreateFromRow(dataRow);
			
			if(l.Count > 0)
			{
				ElredorPLSQLCommand command = l[l.Count-1];
				return command.CommandText;
			}

			return string.Empty;
		}

		/// <summary>
		/// ShowServerInvoke
		/// </summary>
		/// <param name="e"></param>
		/// <param name="lvi"></param>
		/// <param name="isComplete"></param>
		private void ShowServerInvoke(ElredorTraceEventArgs e, ListViewItem lvi, bool isComplete)
		{
			// Without a server output the row keeps only its original text.
			ElredorLastServerOutput l = (ElredorLastServerOutput)e.LastServerOutput;
			if(l == null)
				return;

			string category = lvi.Text;
			// Uses the invoke's own start time, with the same millisecond padding as
			// AddInfoMessage.
			lvi.Text =	l.StartTime.ToLongTimeString() + "," + (l.StartTime.Millisecond < 100 ? "0" : "") + l.StartTime.Millisecond;
			lvi.SubItems.Add(category);						// category
			lvi.SubItems.Add(e.Subcategory);				// subcategory

			if(e.Category.Equals(ElredorCategoryType.PLSQLServerInvoke)
					&& SelectedDebugMode.Settings.PLSQLServerCalls
					&& l.RequestBodyBytes != null) 
			{
				string commandText = this.GetCommandText(l);
				// Collapses runs of spaces step by step: "a    b" becomes "a  b" and then "a b".
				while (commandText.IndexOf("  ") != -1)
					commandText = commandText.Replace("  "," ");
				lvi.SubItems.Add(commandText);				// info
			}
			else
				lvi.SubItems.Add(e.Info);						// info
			lvi.SubItems.Add(e.ThreadInfo);					// thread
			lvi.SubItems.Add(l.RequestUrl);					// requested URL
			// The redirected URL column stays empty unless the response URL differs from the
			// request URL.
			if(l.RequestUrl != l.RespondUrl)				// redirected URL
				lvi.SubItems.Add(l.RespondUrl);
			else
				lvi.SubItems.Add("");
			lvi.SubItems.Add(l.RequestId);					// requestId

			// Duration and statistics are known only after the call, so the provisional
			// before-invoke row stops at the Request Id column.
			if(isComplete)
			{
				// The "#" format rounds to whole milliseconds and gives an empty string for 0;
				// 12.6 ms shows as "13".
				lvi.SubItems.Add(l.Duration.TotalMilliseconds.ToString("#")); // duration

				lvi.SubItems.Add(l.Statistics.LastInvokeSqlStatementCount.ToString());	// DB stmt exec
				lvi.SubItems.Add(l.Statistics.LastInvokeSqlFetchCount.ToString());		// DB stmt fetch

				lvi.SubItems.Add(l.Statistics.LastInvokeExternalCallCount.ToString());	// external calls

				// Three flags, 1 or 0 each, in the order accepted/request/response; for example
				// "1/0/1".
				string GZipFlags = (l.GZipAcceptedInResponse ? "1" : "0") + "/";		// whether GZIP was supported in request headers
				GZipFlags += (l.GZipUsedInRequest ? "1" : "0") + "/";					// whether GZIP was used on request
				GZipFlags += (l.GZipUsedInResponse ? "1" : "0");						// whether GZIP was used on response
				lvi.SubItems.Add(GZipFlags);
				lvi.SubItems.Add(l.Statistics.LastInvokeBytesSent.ToString());			// bytes sent
				lvi.SubItems.Add(this.BytesCompressed(l.Statistics.LastInvokeBytesSentCompressed));	// bytes sent compressed
				lvi.SubItems.Add(l.Statistics.LastInvokeBytesSentCompressionRatio);		// bytes sent compression
				lvi.SubItems.Add(l.Statistics.LastInvokeBytesReceived.ToString());		// bytes received
				// TimeSpan.Milliseconds is only the millisecond part, so an unmarshal time of 1.25
				// s shows 250.
				lvi.SubItems.Add(l.Statistics.LastInvokeTimeToUnmarshal.Milliseconds.ToString()); // buffer unmarshalling (parsing) in miliseconds
				lvi.SubItems.Add("");													// record unmarshalling (parsing) in miliseconds

				// Sub-item 2 is the Sub Category column, overwritten with the exception kind.
				// System and security exceptions are coloured tomato, and any other exception dark
				// salmon with the evaluation result text.
				if(l.CausedException)
				{
					lvi.ForeColor = Color.Black;
					if(l.Exception.GetBaseException() is ElredorSystemException
						|| l.Exception.GetBaseException() is ElredorSecurityException)
					{
						// hard exception
						lvi.SubItems[2].Text = "Error exception!";
						lvi.SubItems.Add(l.Exception.Message);				// exception
						lvi.BackColor = Color.Tomato;
					}
					else
					{
						lvi.BackColor = Color.DarkSalmon;
						// soft exception
						lvi.SubItems[2].Text = "Soft exception";
						lvi.SubItems.Add(l.Statistics.LastInvokeEvaluationResultText);
					}
					lvi.SubItems.Add(l.Exception.Message);					// exception
				}
				else if (!String.IsNullOrEmpty(l.ServerErrorMessages))
				{
					lvi.ForeColor = Color.Black;
					lvi.SubItems[2].Text = "Server side exceptions occured!";
					lvi.SubItems.Add("N/A");
					lvi.BackColor = Color.Tomato;
				}
				else
				{
					// A successful call is coloured yellow-green while SQL trace, profiling or
					// remote debugging is active on the connection.
					lvi.SubItems.Add("");
		    		if(connection != null)
		    		{
		    			if(connection.DebugSettings.WriteSqlTraceFile || connection.DebugSettings.ProfilingEnabled || connection.DebugSettings.PlsqlDebugger != String.Empty)
		    				lvi.BackColor = Color.YellowGreen;
		    		}
				}
			}

			// Status bar totals come from the cumulative statistics carried by this invoke's
			// output, so each completed or provisional invoke refreshes them.
			statusBar1.Panels[(int)StatusBarPanelId.BytesSent].Text = "Total Bytes Sent: " + l.Statistics.TotalInvokeBytesSent + " [" + this.BytesCompressed(l.Statistics.TotalInvokeBytesSentCompressed) + " (" + l.Statistics.TotalInvokeBytesSentCompressionRatio + ")]";
			statusBar1.Panels[(int)StatusBarPanelId.BytesReceived].Text = "Total Bytes Received: " + l.Statistics.TotalInvokeBytesReceived + " [" + this.BytesCompressed(l.Statistics.TotalInvokeBytesReceivedCompressed) + " (" + l.Statistics.TotalInvokeBytesReceivedCompressionRatio + ")]";
			statusBar1.Panels[(int)StatusBarPanelId.InvokeCount].Text = "Invoke Count: " + l.Statistics.TotalInvokeCount;
		}
		#endregion


		#region Menu event handlers
		/// <summary>
		/// Clears all items in the console
		/// </summary>
		private void ClearConsole()
		{
			// After the buffer is emptied, ApplyFilter resets the severity counts to zero; the
			// filter combos keep their collected values.
			listViewDebugItems.Items.Clear();
			debugItems.Clear();
        	debugItemViewPanel1.ShowItemInfo(null);
			ApplyFilter();
		}

		/// <summary>
		/// SetConsoleBufferSize
		/// </summary>
		private void SetConsoleBufferSize()
		{
			// Trims the oldest buffered rows after the limit may have been lowered, then rebuilds
			// the list.
			if (controller.Settings.RowsInBuffer > 0)
			{
				while (debugItems.Count > controller.Settings.RowsInBuffer)
				{
					debugItems.RemoveAt(0);
				}
			}
			ApplyFilter();
		}

		/// <summary>
		/// View Detail ~ Double Click
		/// </summary>
		/// <param name="lvi"></param>
		private void ViewDetail(ListViewItem lvi)
		{
			// Page breaks have a null Tag and open nothing. Each call opens a new non-modal viewer
			// owned by this form.
			ElredorTraceEventArgs e = (ElredorTraceEventArgs)lvi.Tag;
			if (e != null)
			{
				div = new DebugItemViewer(lvi, this);
				div.Show(this);
			}
		}
		
		/// <summary>
		/// listViewDoubleClicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listViewDebugItems_DoubleClick(object sender, System.EventArgs e)
		{
			this.HandleListViewItemAction();
		}
		
		/// <summary>
		/// manage key actions
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listViewDebugItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter acts like a double-click on the selection.
			if(e.KeyCode == Keys.Return)
			{
				this.HandleListViewItemAction();
			}
		}

		/// <summary>
		/// act on selected item in list view
		/// </summary>
		private void HandleListViewItemAction()
		{
			// Acts only on a single selection; any exception is shown to the user instead of
			// escaping the event handler.
			try
			{
				if(listViewDebugItems.SelectedItems.Count == 1)
				{
					// view detail by default ...
					this.ViewDetail(listViewDebugItems.SelectedItems[0]);
				}
			}
			catch(Exception ex)
			{
				ElredorException.Show(ex);
			}
		}

		/// <summary>
		/// Close
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuFileClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Clear Console
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuEditClear_Click(object sender, System.EventArgs e)
		{
			ClearConsole();
		}


		/// <summary>
		/// Clear Filters
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuEditClearFilters_Click(object sender, System.EventArgs e)
		{
			ClearFilters();
		}

		/// <summary>
		/// always on top
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuWindowOnTop_Click(object sender, System.EventArgs e)
		{
			// CheckOnClick has already toggled the item, so its new state is copied to both
			// TopMost and the saved setting.
			controller.Settings.AlwaysOnTop = this.TopMost = toolStripMenuItemWindowTopmost.Checked;
		}

		/// <summary>
		/// view seleceted item details
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuListViewDebugItemsViewDetail_Click(object sender, System.EventArgs e)
		{
			this.HandleListViewItemAction();
		}

		/// <summary>
		/// Copy
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItemCopy_Click(object sender, System.EventArgs e)
		{
			// The header row takes as many column captions as the first selected row has
			// sub-items, all tab-separated; rows follow, one per line.
			if (listViewDebugItems.SelectedItems.Count < 1)
				return;

			StringBuilder sb = new StringBuilder();

			for(int i=0; i<listViewDebugItems.SelectedItems[0].SubItems.Count; i++)
			{
				sb.Append(listViewDebugItems.Columns[i].Text).Append("\t");
			}
			sb.Append(System.Environment.NewLine);

			foreach(ListViewItem item in listViewDebugItems.SelectedItems)
			{
				for(int i=0; i<item.SubItems.Count; i++)
				{
					sb.Append(item.SubItems[i].Text).Append("\t");
				}
				sb.Append(System.Environment.NewLine);
			}

			Clipboard.SetDataObject(sb.ToString());
		}

		/// <summary>
		/// Show the Loaded Assemblies
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuOptionsDisplayLoadedAsm_Click(object sender, System.EventArgs e)
		{
			frmLoadedAssemblies frm = new frmLoadedAssemblies();
			frm.ShowDialog(this);
		}

		/// <summary>
		/// Show the System Information Dialog
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuOptionsSystemInformation_Click(object sender, System.EventArgs e)
		{
			frmSystemInfo frm = new frmSystemInfo();
			frm.ShowDialog(this);
		}

		/// <summary>
		/// Show the options dialog
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItemToolsOptions_Click(object sender, System.EventArgs e)
		{
			// After the dialog, the buffer is trimmed to the possibly changed limit. The combo is
			// rebound to controller.Modes with binding suspended around the swap, and the earlier
			// mode is selected again by reference.
			controller.ShowConfigureModesDialog(this);
			this.SetConsoleBufferSize();

			DebugConsoleMode selectedDebugMode = toolStripComboBoxDebugModes.SelectedItem as DebugConsoleMode;

			BindingManagerBase bindingmanager = toolStripComboBoxDebugModes.ComboBox.BindingContext[controller.Modes];
			bindingmanager.SuspendBinding();
			toolStripComboBoxDebugModes.ComboBox.DataSource = controller.Modes;
			bindingmanager.ResumeBinding();
			toolStripComboBoxDebugModes.ComboBox.SelectedItem = selectedDebugMode;

			DetailTabPanel.UpdateMode(toolStripComboBoxDebugModes.SelectedItem as DebugConsoleMode);
		}
		#endregion


		#region List Item Menu event handlers

		private void menuItemListItem_Click(object sender, EventArgs e)
		{
			// CheckOnClick has already flipped Checked. The item's Tag key is added to or removed
			// from the mode's DisplayColumns, and the columns are rebuilt.
			ToolStripMenuItem mit = (ToolStripMenuItem)sender;
			string tag = mit.Tag.ToString();
			
			if(mit.Checked && !SelectedDebugMode.Settings.DisplayColumns.Contains(tag))
			{
                SelectedDebugMode.Settings.DisplayColumns.Add(tag);
			}
			else if(SelectedDebugMode.Settings.DisplayColumns.Contains(tag))
			{
                SelectedDebugMode.Settings.DisplayColumns.Remove(tag);
			}

			// The rebuild recreates the filter combos, so the current filter selections are lost.
			this.SetVisibleColumns();
		}
		#endregion

		#region Toolbar and Statusbar functions

		/// <summary>
		/// toolStripButtonGeneral_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripButtonGeneral_Click(object sender, System.EventArgs e)
		{
			// Dispatches on the designer Name, so renaming a button silently disconnects it. Play
			// and Pause set DebugMode, which the trace handlers check; events raised while paused
			// are dropped, not stored.
			ToolStripButton button = (ToolStripButton)sender;

			switch(button.Name)
			{
				case "toolStripButtonPlay":
					debugSettings.DebugMode = true;
					toolStripButtonPlay.Enabled = false;
					toolStripButtonPause.Enabled = true;
					break;
				case "toolStripButtonPause":
					debugSettings.DebugMode = false;
					toolStripButtonPause.Enabled = false;
					toolStripButtonPlay.Enabled = true;
					break;
				case "toolStripButtonClear":
					this.ClearConsole();
					break;
				case "toolStripButtonInsertPageBreak":
					this.PageBreak();
					break;
				case "toolStripButtonResetFilters":
					this.ResetFilters();
					break;
				case "toolStripButtonClearFilters":
					this.ClearFilters();
					break;
			}
		}
		#endregion


		/// <summary>
		/// navigates to help page
		/// </summary>
		private void NavigateToHelp()
		{
			// The URL is built from this assembly's name and the form's type name; failures are
			// only traced, not shown.
			if (helpSettings != null)
			{
				try 
				{
					string assemblyName = System.Reflection.Assembly.GetAssembly(this.GetType()).GetName().Name;
					string windowName = this.GetType().Name;

					System.Diagnostics.Process.Start(helpSettings.GetFullHelpURL(assemblyName, windowName));
				}
				catch (Exception)
				{
					ElredorTrace.WriteLine("Failed to navigate to help page!");
				}
			}
		}

		/// <summary>
		/// SetColumnsSortTypes
		/// </summary>
		private void SetColumnsSortTypes()
		{
			// Sort types follow each visible column's Tag: the start time sorts as time, counters
			// and timings as numbers, and everything else, including GZip flags and the
			// compression ratio, as text. Each matched case uses continue to skip the text
			// fallback.
			listViewDebugItems.ClearColumnDataTypes();

			for(int i=0;i<listViewDebugItems.Columns.Count;i++)
			{
				string column = listViewDebugItems.Columns[i].Tag as string;
				if (column != null)
				{
					switch (listViewDebugItems.Columns[i].Tag as string)
					{
						case "menuItemLIStartTime":
							listViewDebugItems.SetColumnDataType(i, ElredorAttributeType.Time);
							continue;

						case "menuItemLIDuration":
						case "menuItemLIDBStateExec":
						case "menuItemLIDBRowsFetched":
						case "menuItemLIExtCalls":
						case "menuItemLIBytesSent":
						case "menuItemLIBytesSentCompressed":
						case "menuItemLIBytesReceived":
						case "menuItemLIBufferParsing":
						case "menuItemLIRecordParsing":
							listViewDebugItems.SetColumnDataType(i, ElredorAttributeType.Number);
							continue;
					}

					listViewDebugItems.SetColumnDataType(i, ElredorAttributeType.Text);
				}
			}
		}

		/// <summary>
		/// Rebuilds the columns from the stored clones, keeping only those whose Tag is in the
		/// mode's DisplayColumns, and then rebuilds the sort types, the filter combos and the
		/// widths.
		/// </summary>
		private void SetVisibleColumns()
		{
			dontSize = true;
			listViewDebugItems.BeginUpdate();
			listViewDebugItems.Columns.Clear();
			listViewDebugItems.Columns.AddRange(this.listViewColumns);

			int numColumns = listViewDebugItems.Columns.Count;

			// The array has one slot per DisplayColumns entry; a key that matches no column leaves
			// its slot at -1.
			selectedListColumnIndexes = new int[SelectedDebugMode.Settings.DisplayColumns.Count];

			for(int i=0; i<selectedListColumnIndexes.Length; i++)
			{
				selectedListColumnIndexes[i] = -1;
			}

			// Walks backwards so removals do not shift columns still to be visited; the kept
			// indexes are therefore stored in descending order. Example: showing only Category and
			// Info keeps original columns 1 and 3, and the array becomes {3,1}.
			for(int i=numColumns-1; i>=0; i--)
			{
				if(!SelectedDebugMode.Settings.DisplayColumns.Contains(listViewDebugItems.Columns[i].Tag.ToString()))
				{
					listViewDebugItems.Columns.RemoveAt(i);
				}
				else
				{
					for(int j=0; j<selectedListColumnIndexes.Length; j++)
					{
						if(selectedListColumnIndexes[j] == -1)
						{
							selectedListColumnIndexes[j] = i;
							break;
						}
					}
				}
			}
			SetColumnsSortTypes();
			CreateFilterCombos();
			// ResetFilters calls ApplyFilter, which rebuilds the rows from the buffer with the new
			// trimming, so the loop below reads rows that already match the new columns.
			ResetFilters();

			foreach(ListViewItem item in listViewDebugItems.Items)
			{
				UpdateFilters(item);
			}
			
			listViewDebugItems.EndUpdate();
			dontSize = false;

			// Runs after dontSize is cleared, so the restored widths are stored back and the
			// combos are aligned.
			RestoreColumnSizes();
			SizeCombos();
		}

		/// <summary>
		/// CheckVisibleColumns
		/// </summary>
		private void CheckVisibleColumns()
		{
			// Only ticks items whose keys are listed; it never unticks, which is enough when
			// called once on a fresh menu in DebugMonitor_Load.
			for(int i=0; i<SelectedDebugMode.Settings.DisplayColumns.Count; i++)
			{
				switch(SelectedDebugMode.Settings.DisplayColumns[i])
				{
					case "menuItemLICategory":
						cmenuItemLICategory.Checked = true;
						break;
					case "menuItemLISubCategory":
						cmenuItemLISubCategory.Checked = true;
						break;
					case "menuItemLIInfo":
						cmenuItemLIInfo.Checked = true;
						break;
					case "menuItemLIThread":
						cmenuItemLIThread.Checked = true;
						break;
					case "menuItemLIReqURL":
						cmenuItemLIReqURL.Checked = true;
						break;
					case "menuItemLIRedURL":
						cmenuItemLIRedURL.Checked = true;
						break;
					case "menuItemLIReqID":
						cmenuItemLIReqID.Checked = true;
						break;
					case "menuItemLIStartTime":
						cmenuItemLIStartTime.Checked = true;
						break;
					case "menuItemLIDuration":
						cmenuItemLIDuration.Checked = true;
						break;
					case "menuItemLIDBStateExec":
						cmenuItemLIDBStateExec.Checked = true;
						break;
					case "menuItemLIDBRowsFetched":
						cmenuItemLIDBRowsFetched.Checked = true;
						break;
					case "menuItemLIExtCalls":
						cmenuItemLIExtCalls.Checked = true;
						break;
					case "menuItemLIGZip":
						cmenuItemLIGZip.Checked = true;
						break;
					case "menuItemLIBytesSent":
						cmenuItemLIBytesSent.Checked = true;
						break;
					case "menuItemLIBytesSentCompressed":
						cmenuItemLIBytesSentCompressed.Checked = true;
						break;
					case "menuItemLIBytesSentCompressionRatio":
						cmenuItemLIBytesSentCompressionRatio.Checked = true;
						break;
					case "menuItemLIBytesReceived":
						cmenuItemLIBytesReceived.Checked = true;
						break;
					case "menuItemLIBufferParsing":
						cmenuItemLIBufferParsing.Checked = true;
						break;
					case "menuItemLIRecordParsing":
						cmenuItemLIRecordParsing.Checked = true;
						break;
					case "menuItemLIException":
						cmenuItemLIException.Checked = true;
						break;
				}
			}
		}

		private string BytesCompressed(long compressed)
		{
			// -1 is the statistics value for "no compressed size", shown as N/A.
			if(compressed == -1)
				return "N/A";

			return compressed.ToString();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The timer is enabled in the designer with no interval set, so it ticks at the
            // default interval and keeps the clock panel current.
            statusBar1.Panels[(int)StatusBarPanelId.Time].Text = DateTime.Now.ToLongTimeString();
		}

		private void navigateToHelpPageToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			NavigateToHelp();
		}

		private void downloadAllPackagesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			CheckManifestAndDownloadAllGroups();
		}

		/// <summary>
		/// ApplicationDeployment.CurrentDeployment throws when the application is not
		/// network-deployed; the catch below shows that error, and the menu item is hidden in that
		/// case anyway.
		/// </summary>
		private void CheckManifestAndDownloadAllGroups()
		{
			try
			{
				System.Deployment.Application.ApplicationDeployment appDep = System.Deployment.Application.ApplicationDeployment.CurrentDeployment;

				CheckDownloadCache check = new CheckDownloadCache(appDep);
				DialogResult result = check.ShowDialog(this);

				if(result != DialogResult.Cancel)
				{
					System.Collections.Generic.SortedList<string, string> groupsToDownload = check.MissingGroups;
					int totalBytes = check.TotalMissingBytes;
					check.Dispose();

					using(DownloadAllFileGroups download = new DownloadAllFileGroups(appDep, groupsToDownload, totalBytes))
					{
						// The download dialog is owned by the explorer form when one exists on
						// this thread.
						Weltador.Elredor.Explorer.Interfaces.IElredorExplorer explorer = Weltador.Elredor.Explorer.Interfaces.IElredorApplication.GetExplorerFromCurrentThread();
						if(explorer != null)
							download.Owner = explorer.ExplorerForm;

						DialogResult resultDownload = download.ShowDialog(this);

						// Error in thread handling is raised in the main thread
						if(download.Error != null)
							throw download.Error;

						if(resultDownload == DialogResult.Cancel)
						{
							ElredorTrace.WriteLine("Download file groups cancelled");
						}
					}
				}
			}
			catch(Exception ex)
			{
				ElredorException.Show(ex);
			}
		}

		private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index -1 appears while the combo is being rebound; only a real selection makes the
			// controller apply the mode.
			if (toolStripComboBoxDebugModes.SelectedIndex != -1)
			{
				controller.UpdateSettings();
			}
		}

		private void createMemoryDumpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// TopMost is turned off while the dump dialog is open so it is not hidden behind this
			// window, and restored afterwards.
			bool topMostPreviousValue = this.TopMost;

			this.TopMost = false;
			ElredorMiniDumpDialog.ShowMemoryDumpDialog(this);
			
			this.TopMost = topMostPreviousValue;
		}

        private void listViewDebugItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
			this.HandleListViewItemAction();
		}

		private void toolStripMenuItemGeneralOptions_Click(object sender, EventArgs e)
		{
			controller.ShowOptionsDialog(this);
		}

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Switches between a top/bottom and a left/right split and puts the splitter in the
            // middle; at a width of 944 it goes to 472.
            if (this.splitContainerList.Orientation == Orientation.Horizontal)
            {
                this.splitContainerList.Orientation = Orientation.Vertical;
                splitContainerList.SplitterDistance = (splitContainerList.Width / 2);
            }
            else
            {
                this.splitContainerList.Orientation = Orientation.Horizontal;
                splitContainerList.SplitterDistance = (splitContainerList.Height / 2);
            }
        }

        private void importSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "DebugConsol settings|*.dcs";
            fileDialog.Title = "Import to File";
            fileDialog.FileName = "MyDebugSettings.dcs";

            if (System.Windows.Forms.DialogResult.OK == fileDialog.ShowDialog(this))
            {
                // On success the modes are rebound and the saved selection is restored, and a
                // confirmation is shown; a failed load changes nothing.
                if (controller.LoadFromFile(fileDialog.FileName))
                {
                    this.RefreshDebugModes();
                    MessageBox.Show("Settings imported successfully!", "Confirmation", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show("Error: Could not load settings!", "Error occured", MessageBoxButtons.OK);
                }
            }
        }

        private void exportSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "DebugConsol settings|*.dcs";
            fileDialog.Title = "Export to File";
            fileDialog.FileName = "MyDebugSettings.dcs";

            if (System.Windows.Forms.DialogResult.OK == fileDialog.ShowDialog(this))
            {
                // Writes the controller's settings to the chosen file and reports the result in a
                // message box.
                if (controller.SaveToFile(fileDialog.FileName))
                {
                    MessageBox.Show("Settings exported successfully!", "Confirmation", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show("Error: Could not save settings!", "Error occured", MessageBoxButtons.OK);

                }
            }
        }

        #region Advanced Debug Features
		/// <summary>
		/// None means no advanced panel is shown; the other values each show exactly one panel.
		/// </summary>
		private enum AdvancedDebugOption
		{
			None,
			RemoteDebug,
			ProfileServerInvokes,
			SQLTrace
		}
		/// <summary>
		/// Which advanced panel is showing; it starts as None, the default enum value.
		/// </summary>
		AdvancedDebugOption advancedDebugOptionPanel;

		/// <summary>
		/// Shows at most one advanced panel. If the user declines to stop the feature that is
		/// running, nothing changes; otherwise the panel's visibility and the check marks of both
		/// menu copies follow the new option.
		/// </summary>
		private void ShowAdvancedDebugOptionPanel(AdvancedDebugOption option)
		{
			if (!StopActiveDebugOption(option))
			{
				return;
			}

			advancedDebugOptionPanel = option;

			this.panelProfileServerInvokes.Visible = this.profileServerInvokesToolStripMenuItem.Checked = this.profileServerInvokesToolStripMenuItem2.Checked = (advancedDebugOptionPanel == AdvancedDebugOption.ProfileServerInvokes);
			this.panelRemoteDebugging.Visible = this.remoteDebugToolStripMenuItem.Checked = this.remoteDebugToolStripMenuItem2.Checked = (advancedDebugOptionPanel == AdvancedDebugOption.RemoteDebug);
			this.panelSQLTrace.Visible = this.SQLTraceToolStripMenuItem.Checked = this.SQLTraceToolStripMenuItem2.Checked = (advancedDebugOptionPanel == AdvancedDebugOption.SQLTrace);

			// The SQL trace panel needs the connection's client id.
			if (this.panelSQLTrace.Visible && this.connection != null)
			{
				this.sqlTraceControl.ClientId = this.connection.ClientId;
			}
		}

		/// <summary>
		/// Returns true when switching away is allowed: the same option, no current panel, or an
		/// idle feature. A running feature is stopped only after the user confirms; Cancel returns
		/// false. Hiding all panels (None) goes through this check as well.
		/// </summary>
		private bool StopActiveDebugOption(AdvancedDebugOption option)
		{
			if (option == advancedDebugOptionPanel)
			{
				return true;
			}

			switch (advancedDebugOptionPanel)
			{
				case AdvancedDebugOption.None:
					return true;

				case AdvancedDebugOption.RemoteDebug:
					if (this.remoteDebugControl.IsRemoteDebugStarted)
					{
						if(MessageBox.Show("Remote Debug will be stopped!", "Remote Debug", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
						{
							StartRemoteDebug(false, string.Empty, string.Empty);
							return true;
						}
						else
						{
							return false;
						}
					}
					break;

				case AdvancedDebugOption.ProfileServerInvokes:
					if (this.profileServerInvokesControl.IsProfileServerInvokesStarted)
					{
						if(MessageBox.Show("Profiling of Server Invokes will be stopped!", "Profile Server Invokes", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
						{
							StartProfileServerInvokes(false, string.Empty);
							return true;
						}
						else
						{
							return false;
						}
					}
					break;

				case AdvancedDebugOption.SQLTrace:
					if (this.sqlTraceControl.IsSQLTraceStarted)
					{
						if(MessageBox.Show("SQL Trace will be stopped!?", "SQL Trace", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
						{
							StartSQLTrace(false);
							return true;
						}
						else
						{
							return false;
						}
					}
					break;
			}

			return true;
		}

		/// <summary>
		/// Both menu copies map to the same option. A checked item means its panel is showing, so
		/// clicking it again passes None and hides the panels. Force reauthentication leaves the
		/// option at None, so it also closes any open panel.
		/// </summary>
		private void advancedOptionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
			if (tsmi == null)
			{
				return;
			}

			AdvancedDebugOption option = AdvancedDebugOption.None;
			if (tsmi == this.profileServerInvokesToolStripMenuItem || tsmi == this.profileServerInvokesToolStripMenuItem2)
			{
				option = AdvancedDebugOption.ProfileServerInvokes;
			}
			if (tsmi == this.remoteDebugToolStripMenuItem || tsmi == this.remoteDebugToolStripMenuItem2)
			{
				option = AdvancedDebugOption.RemoteDebug;
			}
			if (tsmi == this.SQLTraceToolStripMenuItem || tsmi == this.SQLTraceToolStripMenuItem2)
			{
				option = AdvancedDebugOption.SQLTrace;
			}
			if (tsmi == this.forceReauthenticationToolStripMenuItem)
			{
				ElredorConnection.DebugForceReauthentication();
			}

			this.ShowAdvancedDebugOptionPanel(tsmi.Checked ? AdvancedDebugOption.None: option);
		}

		/// <summary>
		/// A feature is offered only when its system setting exists and equals exactly "ON"; None
		/// and unknown options are always allowed.
		/// </summary>
		private bool IsAdvancedOptionAllowed(AdvancedDebugOption ado)
		{
			string elredorApplicationSettingKey = string.Empty;
			switch (ado)
			{
				case AdvancedDebugOption.RemoteDebug:
					elredorApplicationSettingKey = "REMOTE_DEBUGGING"; break;
				case AdvancedDebugOption.ProfileServerInvokes:
					elredorApplicationSettingKey = "PROFILING"; break;
				case AdvancedDebugOption.SQLTrace:
					elredorApplicationSettingKey = "SQL_TRACE"; break;
				default:
					return true;
			}
			string elredorApplicationSettingValue = string.Empty;
			return Weltador.Elredor.Explorer.Interfaces.IElredorApplication.ElredorApplication.SystemSettings.TryGetValue(elredorApplicationSettingKey, out elredorApplicationSettingValue) && elredorApplicationSettingValue == "ON";
		}

        /// <summary>
        /// Keeps the control's state and the shared settings in step; the comment is stored only
        /// when profiling starts.
        /// </summary>
        private void StartProfileServerInvokes(bool start, string comment)
        {
            debugSettings.ProfilingEnabled = profileServerInvokesControl.IsProfileServerInvokesStarted = start;
			if (start)
			{
                debugSettings.ProfilingComment = comment;
				ElredorTrace.WriteLine("Profiling of Server Invokes Started");
			}
			else
				ElredorTrace.WriteLine("Profiling of Server Invokes Stopped");
			UpdateWindowTitle();
        }

		/// <summary>
		/// The debugger address is stored as "host:port", for example "dbhost:4000"; stopping
		/// stores an empty string, which UpdateWindowTitle reads as off.
		/// </summary>
		private void StartRemoteDebug(bool start, string host, string port)
		{
			remoteDebugControl.IsRemoteDebugStarted = start;
			if (start)
			{
				debugSettings.PlsqlDebugger = String.Format("{0}:{1}", host, port);
				ElredorTrace.WriteLine("Remote Debug Started");
			}
			else
			{
				debugSettings.PlsqlDebugger = String.Empty;
				ElredorTrace.WriteLine("Remote Debug Stopped");
			}
			UpdateWindowTitle();
		}

        /// <summary>
        /// The trace directory is queried only on the first start while the control has no
        /// directory text.
        /// </summary>
        private void StartSQLTrace(bool start)
        {
            debugSettings.WriteSqlTraceFile = sqlTraceControl.IsSQLTraceStarted = start;
			if (start)
			{
				ElredorTrace.WriteLine("SQL Trace Started");
				if (this.sqlTraceControl.TraceDirectory == string.Empty) FetchTraceDirectory();
			}
			else
				ElredorTrace.WriteLine("SQL Trace Stopped");
			UpdateWindowTitle();
        }

        /// <summary>
        /// Runs a PL/SQL block that binds the directory to an output variable. On failure the
        /// control shows an error text and the exception is displayed; because that text is not
        /// empty, later starts do not query again.
        /// </summary>
        private void FetchTraceDirectory()
        {
			ElredorTrace.WriteLine("Quering for SQL Trace Directory");
            try
            {
                ElredorPLSQLCommand plsqlCommand = new ElredorPLSQLCommand(connection, ":dir := Database_SYS.Get_SQL_Trace_Dir;");
                ElredorBindVariable dirVariable = new ElredorBindVariable(ElredorBindVariableDirection.Output, "dir", new ElredorTextAttribute(""));
                plsqlCommand.BindVariables.Add(dirVariable);
                plsqlCommand.ExecuteNonQuery();
                sqlTraceControl.TraceDirectory = ((ElredorTextAttribute)dirVariable.Value).GetValue();
            }
            catch (Exception e)
            {
                sqlTraceControl.TraceDirectory = "Could not be evaluated!";
                ElredorSystemException sysEx = new ElredorSystemException("Exception during Quering for SQL Trace Directory", e);
                sysEx.Show();
            }
        }
        #endregion

        /// <summary>
        /// Availability is re-evaluated each time a menu opens, for whichever copy is opening; with
        /// no connection the items keep their previous state.
        /// </summary>
        private void advancedDebugToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (this.connection == null)
            {
                return;
            }
            if (sender == advancedDebugToolStripMenuItem)
            {
                this.remoteDebugToolStripMenuItem.Enabled = IsAdvancedOptionAllowed(AdvancedDebugOption.RemoteDebug);
                this.profileServerInvokesToolStripMenuItem.Enabled = IsAdvancedOptionAllowed(AdvancedDebugOption.ProfileServerInvokes);
                this.SQLTraceToolStripMenuItem.Enabled = IsAdvancedOptionAllowed(AdvancedDebugOption.SQLTrace);
            }
            if (sender == toolStripDropDownButton1)
            {
                this.remoteDebugToolStripMenuItem2.Enabled = IsAdvancedOptionAllowed(AdvancedDebugOption.RemoteDebug);
                this.profileServerInvokesToolStripMenuItem2.Enabled = IsAdvancedOptionAllowed(AdvancedDebugOption.ProfileServerInvokes);
                this.SQLTraceToolStripMenuItem2.Enabled = IsAdvancedOptionAllowed(AdvancedDebugOption.SQLTrace);
            }
        }

        /// <summary>
        /// Start and stop requests from the panel are ignored until a connection exists.
        /// </summary>
        private void sqlTraceControl_SQLTrace(object sender, SQLTraceEventArgs e)
        {
            if (this.connection == null)
            {
                return;
            }

            StartSQLTrace(e.Start);
        }

        private void remoteDebugControl_RemoteDebug(object sender, RemoteDebugEventArgs e)
        {
            if (this.connection == null)
            {
                return;
            }

            StartRemoteDebug(e.Start, e.Host, e.Port);
        }

        private void profileServerInvokesControl_ProfileServerInvokes(object sender, ProfileServerInvokesEventArgs e)
        {
            if (this.connection == null)
            {
                return;
            }

            StartProfileServerInvokes(e.Start, e.Comment);
        }

		/// <summary>
		/// Each severity button flips its flag and rebuilds the list; the buttons start checked, in
		/// step with the fields below.
		/// </summary>
		private void toolStripButtonInformation_Click(object sender, EventArgs e)
		{
			this.showInformationTraces = !this.showInformationTraces;
			toolStripButtonInformation.Checked = showInformationTraces;
			ApplyFilter();
        }

		private void toolStripButtonWarning_Click(object sender, EventArgs e)
		{
			this.showWarningTraces = !this.showWarningTraces;
			toolStripButtonWarning.Checked = showWarningTraces;
			ApplyFilter();
        }

		private void toolStripButtonError_Click(object sender, EventArgs e)
		{
			this.showErrorTraces = !this.showErrorTraces;
			toolStripButtonError.Checked = showErrorTraces;
			ApplyFilter();
        }

        /// <summary>
        /// Null when nothing is selected; many members dereference it without a check, so a mode
        /// must be selected before they run.
        /// </summary>
        public DebugConsoleMode SelectedDebugMode
        {
            get { return toolStripComboBoxDebugModes.SelectedItem as DebugConsoleMode; }
		}

		/// <summary>
		/// The getter assumes the data source is a List of DebugConsoleMode, as RefreshDebugModes
		/// sets it.
		/// </summary>
		public System.Collections.Generic.List<DebugConsoleMode> DebugModesDatasource
		{
			get 
			{
				if (toolStripComboBoxDebugModes != null && toolStripComboBoxDebugModes.ComboBox != null)
				{
					return (System.Collections.Generic.List<DebugConsoleMode>) toolStripComboBoxDebugModes.ComboBox.DataSource;
				}
				return null;
			}
			set
			{
				if (toolStripComboBoxDebugModes != null && toolStripComboBoxDebugModes.ComboBox != null)
				{
					toolStripComboBoxDebugModes.ComboBox.DataSource = value;
				}
			}
		}

		#region Data members 

		/// <summary>
		/// Unfiltered store of cloned rows with all their sub-items; ApplyFilter replays it, and
		/// FindRequestItem pairs completed invokes with their provisional rows from it.
		/// </summary>
		private DebugItemCollection debugItems = new DebugItemCollection();
		/// <summary>
		/// The three severity filters start on, matching the buttons' Checked state in the
		/// designer.
		/// </summary>
		private bool showInformationTraces = true;
		private bool showErrorTraces = true;
		private bool showWarningTraces = true;

		/// <summary>
		/// Owns the mode list and the console settings (row limits, always-on-top, selected index)
		/// and persists them.
		/// </summary>
		DebugConsoleController controller;
		/// <summary>
		/// Set during bulk column or row rebuilds so width-change events do not store widths or
		/// resize the combos.
		/// </summary>
		bool dontSize = false;
		/// <summary>
		/// Set by ClearFilters and ResetFilters so that their own combo changes do not each trigger
		/// a rebuild.
		/// </summary>
		bool ignoreSelectionChange;
		#endregion
    }
}
