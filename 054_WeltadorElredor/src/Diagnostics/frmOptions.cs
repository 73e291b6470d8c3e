/*
 * Modal dialog that edits the settings of debug-console modes held in a list passed in by the
 * caller. Choosing a DebugConsoleMode in the mode combo runs SetMode, which copies that mode's
 * settings into the checkboxes and log-level combos. Each registered control change then rebuilds
 * a throwaway settings object to update the Reset and Save buttons. Edits stay only in the
 * controls until SaveCurrentMode copies them into the current mode's Settings. That happens
 * directly from Save, or after a Yes/No prompt when the combo drops down, a mode is added or the
 * form closes. The initialized flag stops change tracking while the form itself is writing control
 * values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Buffer;
using Weltador.Elredor.AccessProvider;

namespace Weltador.Elredor.Diagnostics
{
	internal class frmOptions : System.Windows.Forms.Form
	{
		#region VControls

		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.TabControl tabControlOptions;
		private System.ComponentModel.IContainer components;
        private Button elredorBtnClear;
        private Label lbText;
        private TextBox tbHomePage;
        private Button pbUseCurrent;
        private Button pbUseDefault;
        private Button pbUseBlank;
        private Button elredorButtonRestorePreferences;
        private Label elredorLabelRestorePreferences;
        private Label elredorLabelCacheSize;
        private CheckBox checkBoxReportSYS;
        private CheckBox checkBoxTransactionSYS;
        private CheckBox checkBoxTraceSYS;
        private CheckBox checkBoxEventSYS;
        private CheckBox checkBoxReferenceSYS;
        private CheckBox checkBoxPLSQLMethod;
        private CheckBox checkBoxTranslation;
        private CheckBox checkBoxOtherFramework;
        private CheckBox checkBoxProfile;
        private CheckBox checkBoxUserMessages;
        private CheckBox checkBoxSecurity;
        private CheckBox checkBoxDBCalls;
        private Label label3;
        private ComboBox comboBoxModeSelection;
        private Button buttonCreateCustomMode;
        /// <summary>
        /// The caller's list itself, not a copy, so adding and removing modes here changes the
        /// caller's list.
        /// </summary>
        private List<DebugConsoleMode> modes;
        private Button buttonRemove;
        private TabPage tabPageClient;
        private TabPage tabPageServer;
        private CheckBox checkBoxRWCFrameworkMessages;
        private CheckBox checkBoxRWCApplicationMessages;
        private CheckBox checkBoxEnableServerTrace;
        private CheckBox checkBoxServerCalls;
        private CheckBox checkBoxPLSQLServerCalls;
        private GroupBox groupBoxServerTrace;
        private ComboBox comboBoxDatabaseAccess;
        private Label label9;
        private ComboBox comboBoxResponseHeaderBody;
        private Label label8;
        private ComboBox comboBoxRequestHeaderBody;
        private Label label7;
        private ComboBox comboBoxCallSequence;
        private Label label6;
        private Label label5;
        private ComboBox comboBoxApplicationCode;
        private GroupBox groupBoxDBMS;
        private TabPage tabPageManageDetailViews;
        private CheckBox checkBoxTabServerTrace;
        private CheckBox checkBoxTabHeaderBuffer;
        private CheckBox checkBoxTabBodyBufferNative;
        private CheckBox checkBoxTabBodyBufferString;
        private CheckBox checkBoxTabPLSql;
        private CheckBox checkBoxTabPLSqlTrace;
        private CheckBox checkBoxTabRecord;
        private Label label10;
        private CheckBox checkBoxTabException;
        private CheckBox checkBoxTabClientCallStack;
        private Button buttonResetMode;
        /// <summary>
        /// Set by user edits and by Reset, and cleared by SetMode and SaveCurrentMode;
        /// SaveCurrentMode asks before saving only while this is true.
        /// </summary>
        private bool changesMade;
        private Button buttonSaveMode;
        private Button buttonBrowseLogFile;
        private Label label4;
        private TextBox textBoxLogFilePath;
        private CheckBox checkBoxTabInfo;
        private GroupBox groupBox1;
        private CheckBox checkBoxAPFApplicationMessages;
        private GroupBox groupBox2;
        private CheckBox checkBoxAPFFrameworkMessages;
        private Label label12;
        private Label label2;
        private Label label1;
        private Label label14;
        private Label label13;
        /// <summary>
        /// While false, controlValueChanged ignores control events, so values written by the form
        /// are not counted as user edits.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Assigned only in SetMode; ApplySettings and controlValueChanged read its TraceMode, so
        /// it must be set before either runs.
        /// </summary>
        private DebugConsoleMode currentMode;
        /// <summary>
        /// SaveUIChanges indexes this map for every DetailTab value, so each enum value needs an
        /// entry here or the indexer throws.
        /// </summary>
        private Dictionary<DetailTab, CheckBox> detailTabCheckBoxes = new Dictionary<DetailTab, CheckBox>();

		#endregion

        public frmOptions(DebugConsoleMode currentMode, List<DebugConsoleMode> modes)
		{
			InitializeComponent();
            

            detailTabCheckBoxes.Add(DetailTab.Info, checkBoxTabInfo);
            detailTabCheckBoxes.Add(DetailTab.BodyBufferRRNative, checkBoxTabBodyBufferNative);
            detailTabCheckBoxes.Add(DetailTab.BodyBufferRRString, checkBoxTabBodyBufferString);
            detailTabCheckBoxes.Add(DetailTab.ClientCallStack, checkBoxTabClientCallStack);
            detailTabCheckBoxes.Add(DetailTab.Exception, checkBoxTabException);
            detailTabCheckBoxes.Add(DetailTab.HeaderBufferRR, checkBoxTabHeaderBuffer);
            detailTabCheckBoxes.Add(DetailTab.PLSQLDetails, checkBoxTabPLSql);
            detailTabCheckBoxes.Add(DetailTab.PLSQLTrace, checkBoxTabPLSqlTrace);
            detailTabCheckBoxes.Add(DetailTab.RecordRR, checkBoxTabRecord);
            detailTabCheckBoxes.Add(DetailTab.ServerTrace, checkBoxTabServerTrace);

            // Hooks the controls before the combo is bound, so the values written during binding
            // reach controlValueChanged; it ignores them until initialized is set.
            RegisterControlsForChanges();
            
            this.modes = modes;
            // Binding and selecting raise SelectedIndexChanged, and that handler's SetMode call is
            // what assigns the currentMode field; the constructor parameter is never stored
            // directly.
            comboBoxModeSelection.DataSource = modes;
            comboBoxModeSelection.DisplayMember = "DisplayNameWithEditState";
            comboBoxModeSelection.SelectedItem = currentMode;

            initialized = true;
        }

        private void RegisterControlsForChanges()
        {
            foreach (TabPage tabControl in tabControlOptions.TabPages)
            {
                RegisterControlsInContainer(tabControl);
            }
        }

        /// <summary>
        /// Recurses into GroupBox and ContainerControl children, so the nested groupBox1 inside
        /// groupBoxServerTrace is reached. Container controls themselves are not hooked, and
        /// controls outside the tab pages, such as the mode combo, are never registered.
        /// </summary>
        private void RegisterControlsInContainer(Control cc)
        {
            foreach (Control control in cc.Controls)
            {
                if (control is ContainerControl || control is GroupBox)
                {
                    RegisterControlsInContainer(control);
                }
                else
                {
                    if (control is TextBox)
                        (control as TextBox).TextChanged += new EventHandler(controlValueChanged);

                    if (control is ComboBox)
                        (control as ComboBox).SelectedValueChanged += new EventHandler(controlValueChanged);
                    if (control is CheckBox)
                        (control as CheckBox).CheckStateChanged += new EventHandler(controlValueChanged);
                }
            }
        }

        private void controlValueChanged(object sender, EventArgs e)
        {
            if (initialized)
            {
                // A fresh object is filled from the controls only to compare it with the mode's
                // TraceMode; the mode's own Settings are left untouched.
                DebugConsoleModeSettings newSettings = new DebugConsoleModeSettings();
                SaveUIChanges(newSettings);
                buttonResetMode.Enabled = DebugConsoleModeSettings.DiffSettings(newSettings, currentMode.TraceMode);
                changesMade = true;
                // Must follow SaveUIChanges, which disables Save at its end; in the other order
                // the button would stay disabled after an edit.
                buttonSaveMode.Enabled = true;
            }

        }

        private void SetMode(DebugConsoleMode mode)
        {
            // Assigned first because ApplySettings reads currentMode.TraceMode.
            currentMode = mode;
            ApplySettings(mode.Settings);
            changesMade = false;
            buttonSaveMode.Enabled = false;
        }

        private void ApplySettings(DebugConsoleModeSettings settings)
        {         
            SetClientControlValues(settings);
            SetServerControlValues(settings);
            SetDetailViewPanes(settings);
            // Reset is enabled from DiffSettings comparing the applied settings with the mode's
            // TraceMode.
            buttonResetMode.Enabled = DebugConsoleModeSettings.DiffSettings(settings, currentMode.TraceMode);
      
        }

        private void SetClientControlValues(DebugConsoleModeSettings settings)
        {
            checkBoxRWCFrameworkMessages.Checked = settings.RWCFrameworkMessages;
            checkBoxAPFFrameworkMessages.Checked = settings.APFFrameworkMessages;
            checkBoxRWCApplicationMessages.Checked = settings.RWCFeatureMessages;
            checkBoxAPFApplicationMessages.Checked = settings.APFFeatureMessages;

        }

        private void SetServerControlValues(DebugConsoleModeSettings settings)
        {
            checkBoxPLSQLServerCalls.Checked = settings.PLSQLServerCalls;
            checkBoxServerCalls.Checked = settings.ServerCalls;
            checkBoxEnableServerTrace.Checked = settings.ServerTraceEnabled;
            // Set here as well as in the CheckedChanged handler, because that handler does not run
            // when the checkbox value stays the same.
            groupBoxServerTrace.Enabled = checkBoxEnableServerTrace.Checked;

            comboBoxApplicationCode.DataSource = Enum.GetValues(typeof(LogLevel));
            comboBoxCallSequence.DataSource = Enum.GetValues(typeof(LogLevel));
            comboBoxRequestHeaderBody.DataSource = Enum.GetValues(typeof(LogLevel));
            comboBoxResponseHeaderBody.DataSource = Enum.GetValues(typeof(LogLevel));
            comboBoxDatabaseAccess.DataSource = Enum.GetValues(typeof(LogLevel));

            // SelectedItem matches by value against the boxed enum array bound just above, so each
            // combo shows the stored level.
            comboBoxApplicationCode.SelectedItem = settings.ApplicationCodeLogLevel;
            comboBoxCallSequence.SelectedItem = settings.CallSequenceLogLevel;
            comboBoxRequestHeaderBody.SelectedItem = settings.SkeletonArgumentsLogLevel;
            comboBoxResponseHeaderBody.SelectedItem = settings.StubArgumentsLogLevel;
            comboBoxDatabaseAccess.SelectedItem = settings.DBAccessSequenceLogLevel;

        }

        /// <summary>
        /// Only tabs present in both maps are written. A checkbox whose tab is missing from
        /// settings.DetailPanels keeps its previous state.
        /// </summary>
        private void SetDetailViewPanes(DebugConsoleModeSettings settings)
        {
            foreach (DetailTab tabId in Enum.GetValues(typeof(DetailTab)))
                if (detailTabCheckBoxes.ContainsKey(tabId) && settings.DetailPanels.ContainsKey(tabId))
                    detailTabCheckBoxes[tabId].Checked = settings.DetailPanels[tabId];
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.tabControlOptions = new System.Windows.Forms.TabControl();
            this.tabPageClient = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.checkBoxAPFApplicationMessages = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxRWCApplicationMessages = new System.Windows.Forms.CheckBox();
            this.checkBoxAPFFrameworkMessages = new System.Windows.Forms.CheckBox();
            this.checkBoxRWCFrameworkMessages = new System.Windows.Forms.CheckBox();
            this.tabPageServer = new System.Windows.Forms.TabPage();
            this.checkBoxEnableServerTrace = new System.Windows.Forms.CheckBox();
            this.checkBoxServerCalls = new System.Windows.Forms.CheckBox();
            this.checkBoxPLSQLServerCalls = new System.Windows.Forms.CheckBox();
            this.groupBoxServerTrace = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxApplicationCode = new System.Windows.Forms.ComboBox();
            this.comboBoxResponseHeaderBody = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxCallSequence = new System.Windows.Forms.ComboBox();
            this.comboBoxRequestHeaderBody = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBoxDBMS = new System.Windows.Forms.GroupBox();
            this.comboBoxDatabaseAccess = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tabPageManageDetailViews = new System.Windows.Forms.TabPage();
            this.checkBoxTabPLSqlTrace = new System.Windows.Forms.CheckBox();
            this.checkBoxTabInfo = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.checkBoxTabException = new System.Windows.Forms.CheckBox();
            this.checkBoxTabClientCallStack = new System.Windows.Forms.CheckBox();
            this.checkBoxTabServerTrace = new System.Windows.Forms.CheckBox();
            this.checkBoxTabHeaderBuffer = new System.Windows.Forms.CheckBox();
            this.checkBoxTabBodyBufferNative = new System.Windows.Forms.CheckBox();
            this.checkBoxTabBodyBufferString = new System.Windows.Forms.CheckBox();
            this.checkBoxTabPLSql = new System.Windows.Forms.CheckBox();
            this.checkBoxTabRecord = new System.Windows.Forms.CheckBox();
            this.elredorLabelRestorePreferences = new System.Windows.Forms.Label();
            this.elredorButtonRestorePreferences = new System.Windows.Forms.Button();
            this.pbUseBlank = new System.Windows.Forms.Button();
            this.pbUseDefault = new System.Windows.Forms.Button();
            this.pbUseCurrent = new System.Windows.Forms.Button();
            this.tbHomePage = new System.Windows.Forms.TextBox();
            this.lbText = new System.Windows.Forms.Label();
            this.elredorLabelCacheSize = new System.Windows.Forms.Label();
            this.elredorBtnClear = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.checkBoxReportSYS = new System.Windows.Forms.CheckBox();
            this.checkBoxTransactionSYS = new System.Windows.Forms.CheckBox();
            this.checkBoxTraceSYS = new System.Windows.Forms.CheckBox();
            this.checkBoxEventSYS = new System.Windows.Forms.CheckBox();
            this.checkBoxReferenceSYS = new System.Windows.Forms.CheckBox();
            this.checkBoxPLSQLMethod = new System.Windows.Forms.CheckBox();
            this.checkBoxTranslation = new System.Windows.Forms.CheckBox();
            this.checkBoxOtherFramework = new System.Windows.Forms.CheckBox();
            this.checkBoxProfile = new System.Windows.Forms.CheckBox();
            this.checkBoxUserMessages = new System.Windows.Forms.CheckBox();
            this.checkBoxSecurity = new System.Windows.Forms.CheckBox();
            this.checkBoxDBCalls = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxModeSelection = new System.Windows.Forms.ComboBox();
            this.buttonCreateCustomMode = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonResetMode = new System.Windows.Forms.Button();
            this.buttonSaveMode = new System.Windows.Forms.Button();
            this.buttonBrowseLogFile = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxLogFilePath = new System.Windows.Forms.TextBox();
            this.tabControlOptions.SuspendLayout();
            this.tabPageClient.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPageServer.SuspendLayout();
            this.groupBoxServerTrace.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxDBMS.SuspendLayout();
            this.tabPageManageDetailViews.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlOptions
            // 
            this.tabControlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlOptions.Controls.Add(this.tabPageClient);
            this.tabControlOptions.Controls.Add(this.tabPageServer);
            this.tabControlOptions.Controls.Add(this.tabPageManageDetailViews);
            this.tabControlOptions.Location = new System.Drawing.Point(8, 39);
            this.tabControlOptions.Name = "tabControlOptions";
            this.tabControlOptions.SelectedIndex = 0;
            this.tabControlOptions.Size = new System.Drawing.Size(495, 427);
            this.tabControlOptions.TabIndex = 1;
            // 
            // tabPageClient
            // 
            this.tabPageClient.Controls.Add(this.groupBox2);
            this.tabPageClient.Location = new System.Drawing.Point(4, 22);
            this.tabPageClient.Name = "tabPageClient";
            this.tabPageClient.Size = new System.Drawing.Size(487, 401);
            this.tabPageClient.TabIndex = 5;
            this.tabPageClient.Text = "Client Trace";
            this.tabPageClient.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.checkBoxAPFApplicationMessages);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.checkBoxRWCApplicationMessages);
            this.groupBox2.Controls.Add(this.checkBoxAPFFrameworkMessages);
            this.groupBox2.Controls.Add(this.checkBoxRWCFrameworkMessages);
            this.groupBox2.Location = new System.Drawing.Point(6, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(478, 382);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Settings for Framework and Application messages";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(20, 181);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(428, 47);
            this.label14.TabIndex = 15;
            this.label14.Text = resources.GetString("label14.Text");
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(21, 141);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(427, 29);
            this.label13.TabIndex = 14;
            this.label13.Text = "Framework/Application trace is the output from using ElredorTrace.WriteLine or cCons" +
    "ole.TextAdd in framework/application components. ";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(19, 237);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(427, 59);
            this.label1.TabIndex = 13;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(20, 88);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(143, 13);
            this.label12.TabIndex = 12;
            this.label12.Text = "Enable Application trace for:";
            // 
            // checkBoxAPFApplicationMessages
            // 
            this.checkBoxAPFApplicationMessages.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxAPFApplicationMessages.Location = new System.Drawing.Point(388, 83);
            this.checkBoxAPFApplicationMessages.Name = "checkBoxAPFApplicationMessages";
            this.checkBoxAPFApplicationMessages.Size = new System.Drawing.Size(60, 24);
            this.checkBoxAPFApplicationMessages.TabIndex = 9;
            this.checkBoxAPFApplicationMessages.Text = "APF";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Enable Framework trace for:";
            // 
            // checkBoxRWCApplicationMessages
            // 
            this.checkBoxRWCApplicationMessages.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxRWCApplicationMessages.Location = new System.Drawing.Point(317, 83);
            this.checkBoxRWCApplicationMessages.Name = "checkBoxRWCApplicationMessages";
            this.checkBoxRWCApplicationMessages.Size = new System.Drawing.Size(75, 24);
            this.checkBoxRWCApplicationMessages.TabIndex = 8;
            this.checkBoxRWCApplicationMessages.Text = "RWC";
            // 
            // checkBoxAPFFrameworkMessages
            // 
            this.checkBoxAPFFrameworkMessages.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxAPFFrameworkMessages.Location = new System.Drawing.Point(388, 34);
            this.checkBoxAPFFrameworkMessages.Name = "checkBoxAPFFrameworkMessages";
            this.checkBoxAPFFrameworkMessages.Size = new System.Drawing.Size(60, 24);
            this.checkBoxAPFFrameworkMessages.TabIndex = 6;
            this.checkBoxAPFFrameworkMessages.Text = "APF";
            // 
            // checkBoxRWCFrameworkMessages
            // 
            this.checkBoxRWCFrameworkMessages.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxRWCFrameworkMessages.Location = new System.Drawing.Point(317, 34);
            this.checkBoxRWCFrameworkMessages.Name = "checkBoxRWCFrameworkMessages";
            this.checkBoxRWCFrameworkMessages.Size = new System.Drawing.Size(75, 24);
            this.checkBoxRWCFrameworkMessages.TabIndex = 5;
            this.checkBoxRWCFrameworkMessages.Text = "RWC";
            // 
            // tabPageServer
            // 
            this.tabPageServer.Controls.Add(this.checkBoxEnableServerTrace);
            this.tabPageServer.Controls.Add(this.checkBoxServerCalls);
            this.tabPageServer.Controls.Add(this.checkBoxPLSQLServerCalls);
            this.tabPageServer.Controls.Add(this.groupBoxServerTrace);
            this.tabPageServer.Location = new System.Drawing.Point(4, 22);
            this.tabPageServer.Name = "tabPageServer";
            this.tabPageServer.Size = new System.Drawing.Size(487, 401);
            this.tabPageServer.TabIndex = 6;
            this.tabPageServer.Text = "Server Trace";
            this.tabPageServer.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableServerTrace
            // 
            this.checkBoxEnableServerTrace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxEnableServerTrace.Location = new System.Drawing.Point(26, 74);
            this.checkBoxEnableServerTrace.Name = "checkBoxEnableServerTrace";
            this.checkBoxEnableServerTrace.Size = new System.Drawing.Size(142, 24);
            this.checkBoxEnableServerTrace.TabIndex = 10;
            this.checkBoxEnableServerTrace.Text = "Enable Trace Messages";
            this.checkBoxEnableServerTrace.CheckedChanged += new System.EventHandler(this.checkBoxEnableServerTrace_CheckedChanged);
            // 
            // checkBoxServerCalls
            // 
            this.checkBoxServerCalls.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxServerCalls.Location = new System.Drawing.Point(14, 17);
            this.checkBoxServerCalls.Name = "checkBoxServerCalls";
            this.checkBoxServerCalls.Size = new System.Drawing.Size(214, 24);
            this.checkBoxServerCalls.TabIndex = 8;
            this.checkBoxServerCalls.Text = "Framework and Feature Server Calls";
            // 
            // checkBoxPLSQLServerCalls
            // 
            this.checkBoxPLSQLServerCalls.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxPLSQLServerCalls.Location = new System.Drawing.Point(14, 47);
            this.checkBoxPLSQLServerCalls.Name = "checkBoxPLSQLServerCalls";
            this.checkBoxPLSQLServerCalls.Size = new System.Drawing.Size(149, 24);
            this.checkBoxPLSQLServerCalls.TabIndex = 9;
            this.checkBoxPLSQLServerCalls.Text = "PL/SQL Server Calls";
            // 
            // groupBoxServerTrace
            // 
            this.groupBoxServerTrace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxServerTrace.Controls.Add(this.groupBox1);
            this.groupBoxServerTrace.Controls.Add(this.groupBoxDBMS);
            this.groupBoxServerTrace.Location = new System.Drawing.Point(14, 80);
            this.groupBoxServerTrace.Name = "groupBoxServerTrace";
            this.groupBoxServerTrace.Size = new System.Drawing.Size(466, 234);
            this.groupBoxServerTrace.TabIndex = 11;
            this.groupBoxServerTrace.TabStop = false;
            this.groupBoxServerTrace.Text = "                                            ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.comboBoxApplicationCode);
            this.groupBox1.Controls.Add(this.comboBoxResponseHeaderBody);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.comboBoxCallSequence);
            this.groupBox1.Controls.Add(this.comboBoxRequestHeaderBody);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(17, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(443, 134);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Middle Tier Trace";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Application Code";
            // 
            // comboBoxApplicationCode
            // 
            this.comboBoxApplicationCode.FormattingEnabled = true;
            this.comboBoxApplicationCode.Location = new System.Drawing.Point(153, 20);
            this.comboBoxApplicationCode.Name = "comboBoxApplicationCode";
            this.comboBoxApplicationCode.Size = new System.Drawing.Size(121, 21);
            this.comboBoxApplicationCode.TabIndex = 0;
            // 
            // comboBoxResponseHeaderBody
            // 
            this.comboBoxResponseHeaderBody.FormattingEnabled = true;
            this.comboBoxResponseHeaderBody.Location = new System.Drawing.Point(153, 101);
            this.comboBoxResponseHeaderBody.Name = "comboBoxResponseHeaderBody";
            this.comboBoxResponseHeaderBody.Size = new System.Drawing.Size(121, 21);
            this.comboBoxResponseHeaderBody.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Call Sequence";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(23, 104);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(119, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Response Header Body";
            // 
            // comboBoxCallSequence
            // 
            this.comboBoxCallSequence.FormattingEnabled = true;
            this.comboBoxCallSequence.Location = new System.Drawing.Point(153, 47);
            this.comboBoxCallSequence.Name = "comboBoxCallSequence";
            this.comboBoxCallSequence.Size = new System.Drawing.Size(121, 21);
            this.comboBoxCallSequence.TabIndex = 3;
            // 
            // comboBoxRequestHeaderBody
            // 
            this.comboBoxRequestHeaderBody.FormattingEnabled = true;
            this.comboBoxRequestHeaderBody.Location = new System.Drawing.Point(153, 74);
            this.comboBoxRequestHeaderBody.Name = "comboBoxRequestHeaderBody";
            this.comboBoxRequestHeaderBody.Size = new System.Drawing.Size(121, 21);
            this.comboBoxRequestHeaderBody.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(112, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Request Header Body";
            // 
            // groupBoxDBMS
            // 
            this.groupBoxDBMS.Controls.Add(this.comboBoxDatabaseAccess);
            this.groupBoxDBMS.Controls.Add(this.label9);
            this.groupBoxDBMS.Location = new System.Drawing.Point(17, 165);
            this.groupBoxDBMS.Name = "groupBoxDBMS";
            this.groupBoxDBMS.Size = new System.Drawing.Size(443, 53);
            this.groupBoxDBMS.TabIndex = 19;
            this.groupBoxDBMS.TabStop = false;
            this.groupBoxDBMS.Text = "PL/SQL Trace";
            // 
            // comboBoxDatabaseAccess
            // 
            this.comboBoxDatabaseAccess.FormattingEnabled = true;
            this.comboBoxDatabaseAccess.Location = new System.Drawing.Point(155, 20);
            this.comboBoxDatabaseAccess.Name = "comboBoxDatabaseAccess";
            this.comboBoxDatabaseAccess.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDatabaseAccess.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(25, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Database Access";
            // 
            // tabPageManageDetailViews
            // 
            this.tabPageManageDetailViews.Controls.Add(this.checkBoxTabPLSqlTrace);
            this.tabPageManageDetailViews.Controls.Add(this.checkBoxTabInfo);
            this.tabPageManageDetailViews.Controls.Add(this.label10);
            this.tabPageManageDetailViews.Controls.Add(this.checkBoxTabException);
            this.tabPageManageDetailViews.Controls.Add(this.checkBoxTabClientCallStack);
            this.tabPageManageDetailViews.Controls.Add(this.checkBoxTabServerTrace);
            this.tabPageManageDetailViews.Controls.Add(this.checkBoxTabHeaderBuffer);
            this.tabPageManageDetailViews.Controls.Add(this.checkBoxTabBodyBufferNative);
            this.tabPageManageDetailViews.Controls.Add(this.checkBoxTabBodyBufferString);
            this.tabPageManageDetailViews.Controls.Add(this.checkBoxTabPLSql);
            this.tabPageManageDetailViews.Controls.Add(this.checkBoxTabRecord);
            this.tabPageManageDetailViews.Location = new System.Drawing.Point(4, 22);
            this.tabPageManageDetailViews.Name = "tabPageManageDetailViews";
            this.tabPageManageDetailViews.Size = new System.Drawing.Size(487, 401);
            this.tabPageManageDetailViews.TabIndex = 7;
            this.tabPageManageDetailViews.Text = "Customize panes";
            this.tabPageManageDetailViews.UseVisualStyleBackColor = true;
            // 
            // checkBoxTabPLSqlTrace
            // 
            this.checkBoxTabPLSqlTrace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTabPLSqlTrace.Location = new System.Drawing.Point(27, 120);
            this.checkBoxTabPLSqlTrace.Name = "checkBoxTabPLSqlTrace";
            this.checkBoxTabPLSqlTrace.Size = new System.Drawing.Size(149, 24);
            this.checkBoxTabPLSqlTrace.TabIndex = 15;
            this.checkBoxTabPLSqlTrace.Text = "PL/SQL Trace";
            // 
            // checkBoxTabInfo
            // 
            this.checkBoxTabInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTabInfo.Location = new System.Drawing.Point(27, 45);
            this.checkBoxTabInfo.Name = "checkBoxTabInfo";
            this.checkBoxTabInfo.Size = new System.Drawing.Size(149, 24);
            this.checkBoxTabInfo.TabIndex = 12;
            this.checkBoxTabInfo.Text = "Info";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(97, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = "Visible detail panes";
            // 
            // checkBoxTabException
            // 
            this.checkBoxTabException.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTabException.Location = new System.Drawing.Point(27, 270);
            this.checkBoxTabException.Name = "checkBoxTabException";
            this.checkBoxTabException.Size = new System.Drawing.Size(149, 24);
            this.checkBoxTabException.TabIndex = 22;
            this.checkBoxTabException.Text = "Exception";
            // 
            // checkBoxTabClientCallStack
            // 
            this.checkBoxTabClientCallStack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTabClientCallStack.Location = new System.Drawing.Point(27, 245);
            this.checkBoxTabClientCallStack.Name = "checkBoxTabClientCallStack";
            this.checkBoxTabClientCallStack.Size = new System.Drawing.Size(149, 24);
            this.checkBoxTabClientCallStack.TabIndex = 21;
            this.checkBoxTabClientCallStack.Text = "Client Call Stack";
            // 
            // checkBoxTabServerTrace
            // 
            this.checkBoxTabServerTrace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTabServerTrace.Location = new System.Drawing.Point(27, 220);
            this.checkBoxTabServerTrace.Name = "checkBoxTabServerTrace";
            this.checkBoxTabServerTrace.Size = new System.Drawing.Size(149, 24);
            this.checkBoxTabServerTrace.TabIndex = 19;
            this.checkBoxTabServerTrace.Text = "Server Trace";
            // 
            // checkBoxTabHeaderBuffer
            // 
            this.checkBoxTabHeaderBuffer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTabHeaderBuffer.Location = new System.Drawing.Point(27, 195);
            this.checkBoxTabHeaderBuffer.Name = "checkBoxTabHeaderBuffer";
            this.checkBoxTabHeaderBuffer.Size = new System.Drawing.Size(238, 24);
            this.checkBoxTabHeaderBuffer.TabIndex = 18;
            this.checkBoxTabHeaderBuffer.Text = "Header Buffer Request/Response";
            // 
            // checkBoxTabBodyBufferNative
            // 
            this.checkBoxTabBodyBufferNative.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTabBodyBufferNative.Location = new System.Drawing.Point(27, 170);
            this.checkBoxTabBodyBufferNative.Name = "checkBoxTabBodyBufferNative";
            this.checkBoxTabBodyBufferNative.Size = new System.Drawing.Size(238, 24);
            this.checkBoxTabBodyBufferNative.TabIndex = 17;
            this.checkBoxTabBodyBufferNative.Text = "Body Buffer Request/Response (Native)";
            // 
            // checkBoxTabBodyBufferString
            // 
            this.checkBoxTabBodyBufferString.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTabBodyBufferString.Location = new System.Drawing.Point(27, 145);
            this.checkBoxTabBodyBufferString.Name = "checkBoxTabBodyBufferString";
            this.checkBoxTabBodyBufferString.Size = new System.Drawing.Size(238, 24);
            this.checkBoxTabBodyBufferString.TabIndex = 16;
            this.checkBoxTabBodyBufferString.Text = "Body Buffer Request/Response (String)";
            // 
            // checkBoxTabPLSql
            // 
            this.checkBoxTabPLSql.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTabPLSql.Location = new System.Drawing.Point(27, 95);
            this.checkBoxTabPLSql.Name = "checkBoxTabPLSql";
            this.checkBoxTabPLSql.Size = new System.Drawing.Size(149, 24);
            this.checkBoxTabPLSql.TabIndex = 14;
            this.checkBoxTabPLSql.Text = "PL/SQL Details";
            // 
            // checkBoxTabRecord
            // 
            this.checkBoxTabRecord.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTabRecord.Location = new System.Drawing.Point(27, 70);
            this.checkBoxTabRecord.Name = "checkBoxTabRecord";
            this.checkBoxTabRecord.Size = new System.Drawing.Size(149, 24);
            this.checkBoxTabRecord.TabIndex = 13;
            this.checkBoxTabRecord.Text = "Record Request/Response";
            // 
            // elredorLabelRestorePreferences
            // 
            this.elredorLabelRestorePreferences.Location = new System.Drawing.Point(8, 24);
            this.elredorLabelRestorePreferences.Name = "elredorLabelRestorePreferences";
            this.elredorLabelRestorePreferences.Size = new System.Drawing.Size(216, 32);
            this.elredorLabelRestorePreferences.TabIndex = 0;
            this.elredorLabelRestorePreferences.Text = "To restore the application default look and behavior, click Restore.";
            // 
            // elredorButtonRestorePreferences
            // 
            this.elredorButtonRestorePreferences.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.elredorButtonRestorePreferences.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.elredorButtonRestorePreferences.Location = new System.Drawing.Point(240, 32);
            this.elredorButtonRestorePreferences.Name = "elredorButtonRestorePreferences";
            this.elredorButtonRestorePreferences.Size = new System.Drawing.Size(75, 23);
            this.elredorButtonRestorePreferences.TabIndex = 1;
            this.elredorButtonRestorePreferences.Text = "&Restore...";
            // 
            // pbUseBlank
            // 
            this.pbUseBlank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbUseBlank.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.pbUseBlank.Location = new System.Drawing.Point(240, 80);
            this.pbUseBlank.Name = "pbUseBlank";
            this.pbUseBlank.Size = new System.Drawing.Size(80, 23);
            this.pbUseBlank.TabIndex = 5;
            this.pbUseBlank.Text = "Use &Blank";
            // 
            // pbUseDefault
            // 
            this.pbUseDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbUseDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.pbUseDefault.Location = new System.Drawing.Point(152, 80);
            this.pbUseDefault.Name = "pbUseDefault";
            this.pbUseDefault.Size = new System.Drawing.Size(80, 23);
            this.pbUseDefault.TabIndex = 4;
            this.pbUseDefault.Text = "Use &Default";
            // 
            // pbUseCurrent
            // 
            this.pbUseCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbUseCurrent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.pbUseCurrent.Location = new System.Drawing.Point(64, 80);
            this.pbUseCurrent.Name = "pbUseCurrent";
            this.pbUseCurrent.Size = new System.Drawing.Size(80, 23);
            this.pbUseCurrent.TabIndex = 3;
            this.pbUseCurrent.Text = "Use &Current";
            // 
            // tbHomePage
            // 
            this.tbHomePage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbHomePage.Location = new System.Drawing.Point(64, 48);
            this.tbHomePage.Name = "tbHomePage";
            this.tbHomePage.Size = new System.Drawing.Size(256, 20);
            this.tbHomePage.TabIndex = 2;
            // 
            // lbText
            // 
            this.lbText.Location = new System.Drawing.Point(8, 48);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(56, 23);
            this.lbText.TabIndex = 1;
            this.lbText.Text = "&Address:";
            this.lbText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // elredorLabelCacheSize
            // 
            this.elredorLabelCacheSize.AutoSize = true;
            this.elredorLabelCacheSize.Location = new System.Drawing.Point(16, 32);
            this.elredorLabelCacheSize.Name = "elredorLabelCacheSize";
            this.elredorLabelCacheSize.Size = new System.Drawing.Size(81, 16);
            this.elredorLabelCacheSize.TabIndex = 2;
            this.elredorLabelCacheSize.Text = "Cached terms: ";
            // 
            // elredorBtnClear
            // 
            this.elredorBtnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.elredorBtnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.elredorBtnClear.Location = new System.Drawing.Point(184, 33);
            this.elredorBtnClear.Name = "elredorBtnClear";
            this.elredorBtnClear.Size = new System.Drawing.Size(88, 23);
            this.elredorBtnClear.TabIndex = 1;
            this.elredorBtnClear.Text = "&Clear Cache...";
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(415, 472);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(88, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "Close";
            // 
            // checkBoxReportSYS
            // 
            this.checkBoxReportSYS.AutoSize = true;
            this.checkBoxReportSYS.Location = new System.Drawing.Point(165, 31);
            this.checkBoxReportSYS.Name = "checkBoxReportSYS";
            this.checkBoxReportSYS.Size = new System.Drawing.Size(83, 17);
            this.checkBoxReportSYS.TabIndex = 2;
            this.checkBoxReportSYS.Text = "Report_SYS";
            this.checkBoxReportSYS.UseVisualStyleBackColor = true;
            // 
            // checkBoxTransactionSYS
            // 
            this.checkBoxTransactionSYS.AutoSize = true;
            this.checkBoxTransactionSYS.Location = new System.Drawing.Point(165, 65);
            this.checkBoxTransactionSYS.Name = "checkBoxTransactionSYS";
            this.checkBoxTransactionSYS.Size = new System.Drawing.Size(106, 17);
            this.checkBoxTransactionSYS.TabIndex = 3;
            this.checkBoxTransactionSYS.Text = "Transaction_SYS";
            this.checkBoxTransactionSYS.UseVisualStyleBackColor = true;
            // 
            // checkBoxTraceSYS
            // 
            this.checkBoxTraceSYS.AutoSize = true;
            this.checkBoxTraceSYS.Location = new System.Drawing.Point(42, 99);
            this.checkBoxTraceSYS.Name = "checkBoxTraceSYS";
            this.checkBoxTraceSYS.Size = new System.Drawing.Size(77, 17);
            this.checkBoxTraceSYS.TabIndex = 1;
            this.checkBoxTraceSYS.Text = "Trace_SYS";
            this.checkBoxTraceSYS.UseVisualStyleBackColor = true;
            // 
            // checkBoxEventSYS
            // 
            this.checkBoxEventSYS.AutoSize = true;
            this.checkBoxEventSYS.Location = new System.Drawing.Point(165, 99);
            this.checkBoxEventSYS.Name = "checkBoxEventSYS";
            this.checkBoxEventSYS.Size = new System.Drawing.Size(78, 17);
            this.checkBoxEventSYS.TabIndex = 4;
            this.checkBoxEventSYS.Text = "Event_SYS";
            this.checkBoxEventSYS.UseVisualStyleBackColor = true;
            // 
            // checkBoxReferenceSYS
            // 
            this.checkBoxReferenceSYS.AutoSize = true;
            this.checkBoxReferenceSYS.Location = new System.Drawing.Point(42, 65);
            this.checkBoxReferenceSYS.Name = "checkBoxReferenceSYS";
            this.checkBoxReferenceSYS.Size = new System.Drawing.Size(100, 17);
            this.checkBoxReferenceSYS.TabIndex = 0;
            this.checkBoxReferenceSYS.Text = "Reference_SYS";
            this.checkBoxReferenceSYS.UseVisualStyleBackColor = true;
            // 
            // checkBoxPLSQLMethod
            // 
            this.checkBoxPLSQLMethod.AutoSize = true;
            this.checkBoxPLSQLMethod.Location = new System.Drawing.Point(42, 31);
            this.checkBoxPLSQLMethod.Name = "checkBoxPLSQLMethod";
            this.checkBoxPLSQLMethod.Size = new System.Drawing.Size(99, 17);
            this.checkBoxPLSQLMethod.TabIndex = 5;
            this.checkBoxPLSQLMethod.Text = "PL/SQL Method";
            this.checkBoxPLSQLMethod.UseVisualStyleBackColor = true;
            // 
            // checkBoxTranslation
            // 
            this.checkBoxTranslation.AutoSize = true;
            this.checkBoxTranslation.Location = new System.Drawing.Point(165, 31);
            this.checkBoxTranslation.Name = "checkBoxTranslation";
            this.checkBoxTranslation.Size = new System.Drawing.Size(79, 17);
            this.checkBoxTranslation.TabIndex = 2;
            this.checkBoxTranslation.Text = "Translation";
            this.checkBoxTranslation.UseVisualStyleBackColor = true;
            // 
            // checkBoxOtherFramework
            // 
            this.checkBoxOtherFramework.AutoSize = true;
            this.checkBoxOtherFramework.Location = new System.Drawing.Point(165, 65);
            this.checkBoxOtherFramework.Name = "checkBoxOtherFramework";
            this.checkBoxOtherFramework.Size = new System.Drawing.Size(160, 17);
            this.checkBoxOtherFramework.TabIndex = 3;
            this.checkBoxOtherFramework.Text = "Other Framework Messages";
            this.checkBoxOtherFramework.UseVisualStyleBackColor = true;
            // 
            // checkBoxProfile
            // 
            this.checkBoxProfile.AutoSize = true;
            this.checkBoxProfile.Location = new System.Drawing.Point(42, 99);
            this.checkBoxProfile.Name = "checkBoxProfile";
            this.checkBoxProfile.Size = new System.Drawing.Size(56, 17);
            this.checkBoxProfile.TabIndex = 1;
            this.checkBoxProfile.Text = "Profile";
            this.checkBoxProfile.UseVisualStyleBackColor = true;
            // 
            // checkBoxUserMessages
            // 
            this.checkBoxUserMessages.AutoSize = true;
            this.checkBoxUserMessages.Location = new System.Drawing.Point(165, 99);
            this.checkBoxUserMessages.Name = "checkBoxUserMessages";
            this.checkBoxUserMessages.Size = new System.Drawing.Size(98, 17);
            this.checkBoxUserMessages.TabIndex = 4;
            this.checkBoxUserMessages.Text = "User Messages";
            this.checkBoxUserMessages.UseVisualStyleBackColor = true;
            // 
            // checkBoxSecurity
            // 
            this.checkBoxSecurity.AutoSize = true;
            this.checkBoxSecurity.Location = new System.Drawing.Point(42, 65);
            this.checkBoxSecurity.Name = "checkBoxSecurity";
            this.checkBoxSecurity.Size = new System.Drawing.Size(65, 17);
            this.checkBoxSecurity.TabIndex = 0;
            this.checkBoxSecurity.Text = "Security";
            this.checkBoxSecurity.UseVisualStyleBackColor = true;
            // 
            // checkBoxDBCalls
            // 
            this.checkBoxDBCalls.AutoSize = true;
            this.checkBoxDBCalls.Location = new System.Drawing.Point(42, 31);
            this.checkBoxDBCalls.Name = "checkBoxDBCalls";
            this.checkBoxDBCalls.Size = new System.Drawing.Size(97, 17);
            this.checkBoxDBCalls.TabIndex = 5;
            this.checkBoxDBCalls.Text = "Database Calls";
            this.checkBoxDBCalls.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Mode:";
            // 
            // comboBoxModeSelection
            // 
            this.comboBoxModeSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModeSelection.FormattingEnabled = true;
            this.comboBoxModeSelection.Location = new System.Drawing.Point(53, 12);
            this.comboBoxModeSelection.Name = "comboBoxModeSelection";
            this.comboBoxModeSelection.Size = new System.Drawing.Size(121, 21);
            this.comboBoxModeSelection.TabIndex = 4;
            this.comboBoxModeSelection.DropDown += new System.EventHandler(this.comboBoxModeSelection_DropDown);
            this.comboBoxModeSelection.SelectedIndexChanged += new System.EventHandler(this.comboBoxModeSelection_SelectedIndexChanged);
            // 
            // buttonCreateCustomMode
            // 
            this.buttonCreateCustomMode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCreateCustomMode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCreateCustomMode.Location = new System.Drawing.Point(180, 12);
            this.buttonCreateCustomMode.Name = "buttonCreateCustomMode";
            this.buttonCreateCustomMode.Size = new System.Drawing.Size(24, 21);
            this.buttonCreateCustomMode.TabIndex = 5;
            this.buttonCreateCustomMode.Text = "+";
            this.buttonCreateCustomMode.UseVisualStyleBackColor = true;
            this.buttonCreateCustomMode.Click += new System.EventHandler(this.buttonCreateCustomMode_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonRemove.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRemove.Location = new System.Drawing.Point(210, 12);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(24, 21);
            this.buttonRemove.TabIndex = 6;
            this.buttonRemove.Text = "-";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonResetMode
            // 
            this.buttonResetMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonResetMode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonResetMode.Location = new System.Drawing.Point(8, 472);
            this.buttonResetMode.Name = "buttonResetMode";
            this.buttonResetMode.Size = new System.Drawing.Size(100, 23);
            this.buttonResetMode.TabIndex = 7;
            this.buttonResetMode.Text = "Reset mode";
            this.buttonResetMode.UseVisualStyleBackColor = true;
            this.buttonResetMode.Click += new System.EventHandler(this.buttonResetMode_Click);
            // 
            // buttonSaveMode
            // 
            this.buttonSaveMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveMode.Location = new System.Drawing.Point(321, 472);
            this.buttonSaveMode.Name = "buttonSaveMode";
            this.buttonSaveMode.Size = new System.Drawing.Size(88, 23);
            this.buttonSaveMode.TabIndex = 8;
            this.buttonSaveMode.Text = "Save";
            this.buttonSaveMode.Click += new System.EventHandler(this.buttonSaveMode_Click);
            // 
            // buttonBrowseLogFile
            // 
            this.buttonBrowseLogFile.Location = new System.Drawing.Point(438, 32);
            this.buttonBrowseLogFile.Name = "buttonBrowseLogFile";
            this.buttonBrowseLogFile.Size = new System.Drawing.Size(27, 21);
            this.buttonBrowseLogFile.TabIndex = 3;
            this.buttonBrowseLogFile.Text = "...";
            this.buttonBrowseLogFile.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 23);
            this.label4.TabIndex = 2;
            this.label4.Text = "Filepath";
            // 
            // textBoxLogFilePath
            // 
            this.textBoxLogFilePath.Location = new System.Drawing.Point(86, 32);
            this.textBoxLogFilePath.Name = "textBoxLogFilePath";
            this.textBoxLogFilePath.Size = new System.Drawing.Size(348, 20);
            this.textBoxLogFilePath.TabIndex = 0;
            // 
            // frmOptions
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.buttonOk;
            this.ClientSize = new System.Drawing.Size(513, 512);
            this.Controls.Add(this.buttonSaveMode);
            this.Controls.Add(this.buttonResetMode);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonCreateCustomMode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxModeSelection);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.tabControlOptions);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Debug Console Options - WELTADOR Applications";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOptions_FormClosing);
            this.tabControlOptions.ResumeLayout(false);
            this.tabPageClient.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPageServer.ResumeLayout(false);
            this.groupBoxServerTrace.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxDBMS.ResumeLayout(false);
            this.groupBoxDBMS.PerformLayout();
            this.tabPageManageDetailViews.ResumeLayout(false);
            this.tabPageManageDetailViews.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private void SaveChanges(DebugConsoleMode mode)
        {
            // Writes straight into the mode's own Settings object, which is what makes a save
            // persist in the shared modes list.
            SaveUIChanges(mode.Settings);
        }

        private void SaveUIChanges(DebugConsoleModeSettings settings)
        {
            settings.RWCFrameworkMessages = checkBoxRWCFrameworkMessages.Checked;
            settings.APFFrameworkMessages = checkBoxAPFFrameworkMessages.Checked;
            settings.RWCFeatureMessages = checkBoxRWCApplicationMessages.Checked;
            settings.APFFeatureMessages = checkBoxAPFApplicationMessages.Checked;
            settings.ServerCalls = checkBoxServerCalls.Checked;
            settings.PLSQLServerCalls = checkBoxPLSQLServerCalls.Checked;
            settings.ServerTraceEnabled = checkBoxEnableServerTrace.Checked;
            // Unboxing casts: a combo with no selected item makes these lines throw.
            settings.ApplicationCodeLogLevel = (LogLevel)comboBoxApplicationCode.SelectedItem;
            settings.CallSequenceLogLevel = (LogLevel)comboBoxCallSequence.SelectedItem;
            settings.SkeletonArgumentsLogLevel = (LogLevel)comboBoxRequestHeaderBody.SelectedItem;
            settings.StubArgumentsLogLevel = (LogLevel)comboBoxResponseHeaderBody.SelectedItem;
            settings.DBAccessSequenceLogLevel = (LogLevel)comboBoxDatabaseAccess.SelectedItem;

            foreach (DetailTab tabId in Enum.GetValues(typeof(DetailTab)))
                settings.DetailPanels[tabId] = detailTabCheckBoxes[tabId].Checked;
            // Also runs when controlValueChanged fills its throwaway object, which is why that
            // handler re-enables Save afterwards.
            buttonSaveMode.Enabled = false;
        }

        private void ReloadModesToCombo()
        {
            // Reassigning the same list while binding is suspended is how additions and removals
            // in modes reach the combo. The selection is then restored to currentMode.
            BindingManagerBase bm = comboBoxModeSelection.BindingContext[modes];
            bm.SuspendBinding();
            comboBoxModeSelection.DataSource = modes;
            bm.ResumeBinding();
            comboBoxModeSelection.SelectedItem = currentMode;
        }

        private void comboBoxModeSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared so that SetMode's writes to the controls do not set changesMade or enable
            // Save; it is turned back on right after.
            initialized = false;
            if(comboBoxModeSelection.SelectedItem != null)
                SetMode(comboBoxModeSelection.SelectedItem as DebugConsoleMode);
            initialized = true;

            // The first two entries can never be removed: index 0 or 1 disables the button, index
            // 2 and above enables it.
            buttonRemove.Enabled = comboBoxModeSelection.SelectedIndex >= 2;
        }

        private void buttonCreateCustomMode_Click(object sender, EventArgs e)
        {
            // Offers to save pending edits before the new mode becomes current.
            SaveCurrentMode(true, false);
            NameNewModeDialog nammeNewModeDialogue = new NameNewModeDialog();
            if (nammeNewModeDialogue.ShowDialog(this) == DialogResult.OK)
            {
                // The name gets a leading "*". The mode is appended, so with 3 existing modes it
                // lands at index 3, and selecting Count - 1 switches to it through SetMode.
                DebugConsoleMode mode = DebugConsoleMode.CreateCustomMode("*"+nammeNewModeDialogue.ModeName);
                modes.Add(mode);
                ReloadModesToCombo();
                comboBoxModeSelection.SelectedIndex = modes.Count - 1;
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (comboBoxModeSelection.SelectedItem is DebugConsoleMode && 
                MessageBox.Show("Are you sure want to delete \"" + (comboBoxModeSelection.SelectedItem as DebugConsoleMode).DisplayName + "\"?", "Validation", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                modes.Remove(comboBoxModeSelection.SelectedItem as DebugConsoleMode);
                ReloadModesToCombo();
                // currentMode may be the mode just removed, so selection falls back to index 0,
                // which SetMode then applies.
                comboBoxModeSelection.SelectedIndex = 0;
            }
        }

        private void checkBoxEnableServerTrace_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxServerTrace.Enabled = checkBoxEnableServerTrace.Checked;
        }

        private void buttonResetMode_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Are you sure you want to reset the mode?", "Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Only the controls are reset; the mode's Settings keep their old values until a
                // save. Because initialized is true here, each changed control also fires
                // controlValueChanged.
                ApplySettings(currentMode.DefaultSettings());
                changesMade = true;
            }
        }

        private void comboBoxModeSelection_DropDown(object sender, EventArgs e)
        {
            // Runs before the list opens, so pending edits can be saved before the user picks
            // another mode.
            SaveCurrentMode(true, true);
        }

        private void SaveCurrentMode(bool showConfirmDialog, bool reloadData)
        {
            // With showConfirmDialog false the mode is always saved (Save button). With it true,
            // the prompt appears only if changesMade is set, e.g. (true, true) with no edits does
            // nothing.
            if (currentMode != null && (changesMade || !showConfirmDialog))
            {
                if (!showConfirmDialog ||
                    MessageBox.Show(this, string.Format("Save changes for \"{0}\"?", currentMode.DisplayName), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveChanges(currentMode);

                    if (reloadData)
                    {
                        ReloadModesToCombo();
                    }
                }
            }
            // Cleared even when the user answers No, so the same edits are not offered again; they
            // remain only in the controls until another mode is applied.
            changesMade = false;
        }


        private void frmOptions_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closing with unsaved edits asks once whether to keep them; the close goes ahead
            // either way.
            SaveCurrentMode(true, false);
        }

        private void buttonSaveMode_Click(object sender, EventArgs e)
        {
            // Saves without asking, then reloads the combo so that the mode names it shows are
            // rebuilt.
            SaveCurrentMode(false, true);
        }
    }
}
