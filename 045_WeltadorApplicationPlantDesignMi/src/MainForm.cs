/*
 * Hosts the application's main window. Main parses an optional semicolon-separated argument string
 * and starts the form. MainForm_Load then builds the schema, the plugin manager, the job driver
 * and one instance of each child view, wires their events back to this form, hands all of them one
 * shared translator, and logs on. Task pane clicks and job portlet links go through LoadControl to
 * ViewControl, which swaps the single control shown in controlPanel and asks SaveOnLeave before
 * leaving the current one. Handlers share state through fields: currentView, currentPlugin,
 * connection, and the isTask and onClose flags that steer how the job detail view saves. Language,
 * timeout, paths and servers are re-read from Server.xml under applicationDataPath on each use, so
 * SetDefaultPathBasedOnOS must run before any of them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;

using Weltador.Application.PlantDesign.PluginManager;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Migration;
using Weltador.Application.PlantDesign.CommonControls.Task;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.CommonControls.Help;
using Weltador.Application.AiimJobManagement;

namespace Weltador.Application.PlantDesign.Migration.Manager
{
    /// <summary>
    /// Defines the MainForm in AIIM
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Negative status codes that LogOn compares with the log-in dialog's CheckUserErrorStatus;
        /// any value above zero counts as a successful log on.
        /// </summary>
        private const int PASSWORD_EXPIRED = -1;
        private const int INVALID_CREDENTIALS = -2;
        private const int ACCOUNT_LOCKED = -3;

        #region User Code

        //=============================================================================
        //  Controls
        //=============================================================================
        private System.Windows.Forms.Panel mainPanel;
        /// <summary>
        /// Holds the header strip, the thin border labels and controlPanel, which hosts the one
        /// view currently shown.
        /// </summary>
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.Label labelTasks;
        private System.Windows.Forms.Label clientLabel;
        private System.ComponentModel.IContainer components;

        // header lables
        private Task taskGeneralHeader;
        private Task taskOIPHeader, taskAnalyzeIntegrationPackage,
                       taskExportIntegrationPackage, taskOPPHeader,
                       taskExportPluginPackage, taskIPPHeader,
                       taskImportPluginPackage, taskAnalyzeInboundIntegrationPackage,
                       taskIIPHeader, taskImportIntegrationPackage;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.MainMenu mainMenu1;
        private TaskPane taskPane;

        /// <summary>
        /// The view last passed to ViewControl; it keeps its value after log off even though it is
        /// removed from controlPanel, and SaveOnExit, SaveOnLeave and the language change switch on
        /// its Name.
        /// </summary>
        private System.Windows.Forms.Control currentView;
        private System.Windows.Forms.Panel leftPanel;
        private JobPortlet jobPortlet1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel controlPanel2;
        private System.Windows.Forms.Panel controlPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Splitter splitter2;

        /// <summary>
        /// Set only when LogOn completes with a connection and cleared on log off or failure; LogOn
        /// does nothing while it is true.
        /// </summary>
        private bool isConnected = false;
        /// <summary>
        /// Set by a task pane click or the overview link; SaveOnLeave asks the job detail view to
        /// save only while it is set, then clears it.
        /// </summary>
        private bool isTask=false;
        /// <summary>
        /// Passed to jobDetail.SaveOnExit so the job detail knows the form is closing or logging
        /// off; reset to false after that call.
        /// </summary>
        private bool onClose = false;

        /// <summary>
        /// Root for Server.xml, the job driver's xml folder and the logs folder; assigned by
        /// SetDefaultPathBasedOnOS at load.
        /// </summary>
        private string applicationDataPath;

        /// <summary>
        /// Connection returned by the log-in dialog, shared with the job driver and given its
        /// locale by ChangeServerLanguage; null while logged off.
        /// </summary>
        private ElredorConnection connection;
        private Weltador.Application.PlantDesign.Driver.JobDriver jobDriver;
        private LocalizeEngine translator;
        private string user;

        private JobDetail jobDetail;
        private JobOverview jobOverview;
        private Task taskViewSchema;

        /// <summary>
        /// Schema loaded once at start-up and passed to the views that need it and to the current
        /// plugin.
        /// </summary>
        private AISchema schema;

        private Weltador.Application.PlantDesign.PluginManager.PluginManager pluginManager;
        /// <summary>
        /// Plugin named by the default job's first row, or null when there is no job or no plugin
        /// of that name; it controls the plug-in package tasks.
        /// </summary>
        private Weltador.Application.PlantDesign.PluginManager.Plugin currentPlugin;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSchema;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelConnect;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelPath;
        private Task taskManageInstanceXML;
        private AnalyzeInboundIntegrationPackage analyzeInboundIntegrationPackage;
        private AnalyzeOutboundIntegrationPackage analyzeOutboundIntegrationPackage;
        private ExecuteOutboundIntegrationPackage executeOutboundIntegrationPackage;
        private ExecuteInboundIntegrationPackage executeInboundIntegrationPackage;
        private ExecuteOutboundPluginPackage executeOutboundPluginPackage;
        private ExecuteInboundPluginPackage executeInboundPluginPackage;
        private ProgressBar progressBar1;
        private HelpLink helpLink1;
        private System.Windows.Forms.MenuItem menuItemFile;
        private System.Windows.Forms.MenuItem menuItemHelp;
        private System.Windows.Forms.MenuItem menuItemSplitterFile;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemLogOn;
        private System.Windows.Forms.MenuItem menuItemLogOff;
        private System.Windows.Forms.MenuItem menuItemTools;
        private System.Windows.Forms.MenuItem menuItemOptions;
        private System.Windows.Forms.MenuItem menuItemContents;
        private System.Windows.Forms.MenuItem menuItemAbout;
        private InstanceView instanceView;

        /// <summary>
        /// Filled by Main only when a command-line argument is given; its presence switches load to
        /// the command-line log on and skips the close prompt.
        /// </summary>
        private static AIIMCommandLineArgs arguments;
        #endregion

        /// <summary>
        /// Constructor for the MainForm
        /// </summary>
        public MainForm()
        {
            // The handler is attached before the form is built, so unhandled exceptions on the UI
            // thread show a message box with the stack trace.
            System.Windows.Forms.Application.ThreadException +=new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            InitializeComponent();
            // ApplicationProgress is a shared instance; its start, progress and finish events
            // drive progressBar1 for any component that reports progress.
            Weltador.Application.PlantDesign.CommonControls.ApplicationProgress.Instance().ApplicationProgressStart+=new Weltador.Application.PlantDesign.CommonControls.ApplicationProgressStartHandler(MainForm_ApplicationProgressStart);
            Weltador.Application.PlantDesign.CommonControls.ApplicationProgress.Instance().ApplicationProgressProgress+=new Weltador.Application.PlantDesign.CommonControls.ApplicationProgressHandler(MainForm_ApplicationProgressProgress);
            Weltador.Application.PlantDesign.CommonControls.ApplicationProgress.Instance().ApplicationProgressFinnish+=new System.EventHandler(MainForm_ApplicationProgressFinnish);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Disposing</param>
        protected override void Dispose( bool disposing )
        {
            // Disposing is true only for an explicit Dispose; components owns the designer-created
            // items such as the image list.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.controlPanel2 = new System.Windows.Forms.Panel();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.controlPanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.helpLink1 = new Weltador.Application.PlantDesign.CommonControls.Help.HelpLink();
            this.clientLabel = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.taskPane = new Weltador.Application.PlantDesign.CommonControls.Task.TaskPane();
            this.taskGeneralHeader = new Weltador.Application.PlantDesign.CommonControls.Task.Task();
            this.taskViewSchema = new Weltador.Application.PlantDesign.CommonControls.Task.Task();
            this.taskManageInstanceXML = new Weltador.Application.PlantDesign.CommonControls.Task.Task();
            this.taskOIPHeader = new Weltador.Application.PlantDesign.CommonControls.Task.Task();
            this.taskAnalyzeIntegrationPackage = new Weltador.Application.PlantDesign.CommonControls.Task.Task();
            this.taskExportIntegrationPackage = new Weltador.Application.PlantDesign.CommonControls.Task.Task();
            this.taskOPPHeader = new Weltador.Application.PlantDesign.CommonControls.Task.Task();
            this.taskExportPluginPackage = new Weltador.Application.PlantDesign.CommonControls.Task.Task();
            this.taskIPPHeader = new Weltador.Application.PlantDesign.CommonControls.Task.Task();
            this.taskImportPluginPackage = new Weltador.Application.PlantDesign.CommonControls.Task.Task();
            this.taskIIPHeader = new Weltador.Application.PlantDesign.CommonControls.Task.Task();
            this.taskAnalyzeInboundIntegrationPackage = new Weltador.Application.PlantDesign.CommonControls.Task.Task();
            this.taskImportIntegrationPackage = new Weltador.Application.PlantDesign.CommonControls.Task.Task();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.jobPortlet1 = new Weltador.Application.PlantDesign.Migration.Manager.JobPortlet();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.labelTasks = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemFile = new System.Windows.Forms.MenuItem();
            this.menuItemLogOn = new System.Windows.Forms.MenuItem();
            this.menuItemLogOff = new System.Windows.Forms.MenuItem();
            this.menuItemSplitterFile = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItemTools = new System.Windows.Forms.MenuItem();
            this.menuItemOptions = new System.Windows.Forms.MenuItem();
            this.menuItemHelp = new System.Windows.Forms.MenuItem();
            this.menuItemContents = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelSchema = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelConnect = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelPath = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainPanel.SuspendLayout();
            this.controlPanel2.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // '---------
            // 'statusStrip1
            // '---------
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabelPath, this.toolStripStatusLabelSchema, this.toolStripStatusLabelConnect });
            this.statusStrip1.Location = new System.Drawing.Point(0, 411);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(432, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            //
            // 'toolStripStatusLabelSchema
            // '
            this.toolStripStatusLabelSchema.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabelSchema.BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.toolStripStatusLabelSchema.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelSchema.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.toolStripStatusLabelSchema.Name = "toolStripStatusLabelSchema";
            this.toolStripStatusLabelSchema.Size = new System.Drawing.Size(58, 17);
            this.toolStripStatusLabelSchema.Text = "";
            this.toolStripStatusLabelSchema.BackColor = System.Drawing.SystemColors.Control;
            //
            // 'toolStripStatusLabelConnect
            // '
            this.toolStripStatusLabelConnect.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabelConnect.BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.toolStripStatusLabelConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelConnect.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.toolStripStatusLabelConnect.Name = "toolStripStatusLabelConnect";
            this.toolStripStatusLabelConnect.Size = new System.Drawing.Size(73, 17);
            this.toolStripStatusLabelConnect.Text = "";
            this.toolStripStatusLabelConnect.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabelConnect.AutoSize = true;
            //
            // 'toolStripStatusLabelPath
            // '
            this.toolStripStatusLabelPath.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabelPath.BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.toolStripStatusLabelPath.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelPath.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.toolStripStatusLabelPath.Name = "toolStripStatusLabelPath";
            this.toolStripStatusLabelPath.Size = new System.Drawing.Size(83, 17);
            this.toolStripStatusLabelPath.Text = "";
            this.toolStripStatusLabelPath.BackColor = System.Drawing.SystemColors.Control;
            //
            // 'mainPanel
            // '
            this.mainPanel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.mainPanel.Controls.Add(this.controlPanel2);
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(648, 464);
            this.mainPanel.TabIndex = 4;
            //
            // 'controlPanel2
            // '
            this.controlPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.controlPanel2.Controls.Add(this.rightPanel);
            this.controlPanel2.Controls.Add(this.splitter1);
            this.controlPanel2.Controls.Add(this.leftPanel);
            this.controlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPanel2.Location = new System.Drawing.Point(0, 0);
            this.controlPanel2.Name = "controlPanel2";
            this.controlPanel2.Size = new System.Drawing.Size(648, 464);
            this.controlPanel2.TabIndex = 7;
            //
            // 'rightPanel
            // '
            this.rightPanel.Controls.Add(this.controlPanel);
            this.rightPanel.Controls.Add(this.label3);
            this.rightPanel.Controls.Add(this.label2);
            this.rightPanel.Controls.Add(this.label1);
            this.rightPanel.Controls.Add(this.panel1);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightPanel.Location = new System.Drawing.Point(268, 0);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(380, 464);
            this.rightPanel.TabIndex = 2;
            //
            // 'controlPanel
            // '
            this.controlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPanel.Location = new System.Drawing.Point(2, 16);
            this.controlPanel.Name = "controlPanel";
            this.controlPanel.Size = new System.Drawing.Size(376, 446);
            this.controlPanel.TabIndex = 10;
            //
            // 'label3
            // '
            this.label3.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.Info;
            this.label3.Location = new System.Drawing.Point(2, 462);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(376, 2);
            this.label3.TabIndex = 13;
            this.label3.Text = "...";
            //
            // 'label2
            // '
            this.label2.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.Info;
            this.label2.Location = new System.Drawing.Point(0, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(2, 448);
            this.label2.TabIndex = 12;
            this.label2.Text = "...";
            //
            // 'label1
            // '
            this.label1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.Info;
            this.label1.Location = new System.Drawing.Point(378, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(2, 448);
            this.label1.TabIndex = 11;
            this.label1.Text = "...";
            //
            // 'panel1
            // '
            this.panel1.Controls.Add(this.helpLink1);
            this.panel1.Controls.Add(this.clientLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(380, 16);
            this.panel1.TabIndex = 9;
            //
            // 'helpLink1
            // '
            this.helpLink1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.helpLink1.Dock = System.Windows.Forms.DockStyle.Right;
            this.helpLink1.Enabled = false;
            this.helpLink1.Location = new System.Drawing.Point(361, 0);
            this.helpLink1.Name = "helpLink1";
            this.helpLink1.Size = new System.Drawing.Size(19, 16);
            this.helpLink1.TabIndex = 7;
            //
            // 'clientLabel
            // '
            this.clientLabel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.clientLabel.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.clientLabel.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clientLabel.ForeColor = System.Drawing.SystemColors.Info;
            this.clientLabel.Location = new System.Drawing.Point(0, 0);
            this.clientLabel.Name = "clientLabel";
            this.clientLabel.Size = new System.Drawing.Size(380, 16);
            this.clientLabel.TabIndex = 6;
            this.clientLabel.Text = "...";
            //
            // 'splitter1
            // '
            this.splitter1.Location = new System.Drawing.Point(264, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 464);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler((object sender, System.Windows.Forms.SplitterEventArgs e) => this.splitter1_SplitterMoved(sender, e));
            //
            // 'leftPanel
            // '
            this.leftPanel.Controls.Add(this.taskPane);
            this.leftPanel.Controls.Add(this.splitter2);
            this.leftPanel.Controls.Add(this.jobPortlet1);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(264, 464);
            this.leftPanel.TabIndex = 4;
            //
            // 'taskPane
            // '
            this.taskPane.BackColor = System.Drawing.Color.Gainsboro;
            this.taskPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskPane.Location = new System.Drawing.Point(0, 131);
            this.taskPane.Name = "taskPane";
            this.taskPane.Size = new System.Drawing.Size(264, 333);
            this.taskPane.TabIndex = 3;
            this.taskPane.Load += new System.EventHandler(this.taskPane_Load);
            this.taskPane.TaskClick += new System.EventHandler(this.leftPanel_TaskClick);
            //
            // 'taskGeneralHeader
            // '
            this.taskGeneralHeader.Image = null;
            this.taskGeneralHeader.Key = "General";
            this.taskGeneralHeader.Style = TaskStyle.Header;
            this.taskGeneralHeader.Tag = null;
            this.taskGeneralHeader.Text = "General";
            this.taskGeneralHeader.Visible = true;
            //
            // 'taskViewSchema
            // '
            this.taskViewSchema.Image = (Image)resources.GetObject("taskViewSchema.Image");
            this.taskViewSchema.Key = "ViewSchema";
            this.taskViewSchema.Style = TaskStyle.Default;
            this.taskViewSchema.Tag = null;
            this.taskViewSchema.Text = "View Schema";
            this.taskViewSchema.Visible = true;
            //
            // 'taskManageInstanceXML
            // '
            this.taskManageInstanceXML.Image = (Image)resources.GetObject("taskManageInstanceXML.Image");
            this.taskManageInstanceXML.Key = "ManageInstances";
            this.taskManageInstanceXML.Style = TaskStyle.Default;
            this.taskManageInstanceXML.Tag = null;
            this.taskManageInstanceXML.Text = "Manage Integration Package";
            this.taskManageInstanceXML.Visible = true;
            //
            // 'taskOIPHeader
            // '
            this.taskOIPHeader.Image = null;
            this.taskOIPHeader.Key = "OIPHeader";
            this.taskOIPHeader.Style = TaskStyle.Header;
            this.taskOIPHeader.Tag = null;
            this.taskOIPHeader.Text = "Outbound Integration package";
            this.taskOIPHeader.Visible = true;
            //
            // 'taskAnalyzeIntegrationPackage
            // '
            this.taskAnalyzeIntegrationPackage.Image = (Image)resources.GetObject("taskAnalyzeIntegrationPackage.Image");
            this.taskAnalyzeIntegrationPackage.Key = "AnalyzeOIP";
            this.taskAnalyzeIntegrationPackage.Style = TaskStyle.Default;
            this.taskAnalyzeIntegrationPackage.Tag = null;
            this.taskAnalyzeIntegrationPackage.Text = "Analyze";
            this.taskAnalyzeIntegrationPackage.Visible = true;
            //
            // 'taskExportIntegrationPackage
            // '
            this.taskExportIntegrationPackage.Image = (Image)resources.GetObject("taskExportIntegrationPackage.Image");
            this.taskExportIntegrationPackage.Key = "ExportOIP";
            this.taskExportIntegrationPackage.Style = TaskStyle.Default;
            this.taskExportIntegrationPackage.Tag = null;
            this.taskExportIntegrationPackage.Text = "Export";
            this.taskExportIntegrationPackage.Visible = true;
            //
            // 'taskOPPHeader
            // '
            this.taskOPPHeader.Image = null;
            this.taskOPPHeader.Key = "OPPHeader";
            this.taskOPPHeader.Style = TaskStyle.Header;
            this.taskOPPHeader.Tag = null;
            this.taskOPPHeader.Text = "Outbound Plug-in package";
            this.taskOPPHeader.Visible = true;
            //
            // 'taskExportPluginPackage
            // '
            this.taskExportPluginPackage.Image = (Image)resources.GetObject("taskExportPluginPackage.Image");
            this.taskExportPluginPackage.Key = "ExportOPP";
            this.taskExportPluginPackage.Style = TaskStyle.Default;
            this.taskExportPluginPackage.Tag = null;
            this.taskExportPluginPackage.Text = "Convert";
            this.taskExportPluginPackage.Visible = true;
            //
            // 'taskIPPHeader
            // '
            this.taskIPPHeader.Image = null;
            this.taskIPPHeader.Key = "IPPHeader";
            this.taskIPPHeader.Style = TaskStyle.Header;
            this.taskIPPHeader.Tag = null;
            this.taskIPPHeader.Text = "Inbound Plug-in package";
            this.taskIPPHeader.Visible = true;
            //
            // 'taskImportPluginPackage
            // '
            this.taskImportPluginPackage.Image = (Image)resources.GetObject("taskImportPluginPackage.Image");
            this.taskImportPluginPackage.Key = "ImportIPP";
            this.taskImportPluginPackage.Style = TaskStyle.Default;
            this.taskImportPluginPackage.Tag = null;
            this.taskImportPluginPackage.Text = "Convert";
            this.taskImportPluginPackage.Visible = true;
            //
            // 'taskIIPHeader
            // '
            this.taskIIPHeader.Image = null;
            this.taskIIPHeader.Key = "IIPHeader";
            this.taskIIPHeader.Style = TaskStyle.Header;
            this.taskIIPHeader.Tag = null;
            this.taskIIPHeader.Text = "Inbound Integration package";
            this.taskIIPHeader.Visible = true;
            //
            // 'taskAnalyzeInboundIntegrationPackage
            // '
            this.taskAnalyzeInboundIntegrationPackage.Image = (Image)resources.GetObject("taskAnalyzeInboundIntegrationPackage.Image");
            this.taskAnalyzeInboundIntegrationPackage.Key = "AnalyzeIIP";
            this.taskAnalyzeInboundIntegrationPackage.Style = TaskStyle.Default;
            this.taskAnalyzeInboundIntegrationPackage.Tag = null;
            this.taskAnalyzeInboundIntegrationPackage.Text = "Analyze";
            this.taskAnalyzeInboundIntegrationPackage.Visible = true;
            //
            // 'taskImportIntegrationPackage
            // '
            this.taskImportIntegrationPackage.Image = (Image)resources.GetObject("taskImportIntegrationPackage.Image");
            this.taskImportIntegrationPackage.Key = "ImportIIP";
            this.taskImportIntegrationPackage.Style = TaskStyle.Default;
            this.taskImportIntegrationPackage.Tag = null;
            this.taskImportIntegrationPackage.Text = "Import";
            this.taskImportIntegrationPackage.Visible = true;
            //
            // 'splitter2
            // '
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 128);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(264, 3);
            this.splitter2.TabIndex = 4;
            this.splitter2.TabStop = false;
            //
            // 'jobPortlet1
            // '
            this.jobPortlet1.BackColor = System.Drawing.SystemColors.Control;
            this.jobPortlet1.Dock = System.Windows.Forms.DockStyle.Top;
            this.jobPortlet1.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.jobPortlet1.Location = new System.Drawing.Point(0, 0);
            this.jobPortlet1.Name = "jobPortlet1";
            this.jobPortlet1.Size = new System.Drawing.Size(264, 128);
            this.jobPortlet1.TabIndex = 0;
            this.jobPortlet1.Visible = false;
            this.jobPortlet1.OverviewClicked += new System.EventHandler(this.jobPortlet1_OverviewClicked);
            this.jobPortlet1.DetailClicked += new System.EventHandler(this.jobPortlet1_DetailClicked);
            //
            // 'imageList1
            // '
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream"));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            //
            // 'labelTasks
            // '
            this.labelTasks.BackColor = System.Drawing.SystemColors.ControlDark;
            this.labelTasks.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTasks.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTasks.ForeColor = System.Drawing.SystemColors.Info;
            this.labelTasks.Location = new System.Drawing.Point(0, 0);
            this.labelTasks.Name = "labelTasks";
            this.labelTasks.Size = new System.Drawing.Size(150, 18);
            this.labelTasks.TabIndex = 5;
            this.labelTasks.Text = "Tasks";
            //
            // 'mainMenu1
            // '
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                    this.menuItemFile,
                                                    this.menuItemTools,
                                                    this.menuItemHelp});
            //
            // 'menuItemFile
            // '
            this.menuItemFile.Index = 0;
            this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                      this.menuItemLogOn,
                                                      this.menuItemLogOff,
                                                      this.menuItemSplitterFile,
                                                      this.menuItemExit});
            this.menuItemFile.Text = " ";
            //
            // 'menuItemLogOn
            // '
            this.menuItemLogOn.Index = 0;
            this.menuItemLogOn.Text = "&Log on...";
            this.menuItemLogOn.Click += new System.EventHandler(this.menuLogOn_Click);
            //
            // 'menuItemLogOff
            // '
            this.menuItemLogOff.Index = 1;
            this.menuItemLogOff.Text = "Log off";
            this.menuItemLogOff.Click += new System.EventHandler(this.menuLogOff_Click);
            //
            // 'menuItemSplitterFile
            // '
            this.menuItemSplitterFile.Index = 2;
            this.menuItemSplitterFile.Text = "-";
            //
            // 'menuItemExit
            // '
            this.menuItemExit.Index = 3;
            this.menuItemExit.Text = "&Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItem7_Click);
            //
            // 'menuItemTools
            // '
            this.menuItemTools.Index = 1;
            this.menuItemTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                       this.menuItemOptions});
            this.menuItemTools.Text = " ";
            //
            // 'menuItemOptions
            // '
            this.menuItemOptions.Index = 0;
            this.menuItemOptions.Text = "&Options...";
            this.menuItemOptions.Click += new System.EventHandler(this.menuItem33_Click);
            //
            // 'menuItemHelp
            // '
            this.menuItemHelp.Index = 2;
            this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                      this.menuItemContents,
                                                      this.menuItemAbout});
            this.menuItemHelp.Text = " ";
            //
            // 'menuItemContents
            // '
            this.menuItemContents.Index = 0;
            this.menuItemContents.Text = "WELTADOR AIIM &Help";
            this.menuItemContents.Click += new System.EventHandler(this.menuItemContents_Click);
            //
            // 'menuItemAbout
            // '
            this.menuItemAbout.Index = 1;
            this.menuItemAbout.Text = "&About...";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItem29_Click);
            //
            // 'progressBar1
            // '
            this.progressBar1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.progressBar1.Location = new System.Drawing.Point(0, 464);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(328, 16);
            this.progressBar1.TabIndex = 5;
            //
            // 'MainForm
            // '
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(648, 481);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.progressBar1);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler((object sender, System.Windows.Forms.HelpEventArgs hlpevent) => this.MainForm_HelpRequested(sender, hlpevent));
            this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.Menu = this.mainMenu1;
            this.Name = "MainForm";
            this.Text = " ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.controlPanel2.ResumeLayout(false);
            this.rightPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.leftPanel.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args) 
        {
            // Only args[0] is read. It is split on ';' and each piece is matched by prefix. For
            // example "username=ann;host=srv;x=1" sets Username to "ann" and Host to "srv" and
            // ignores "x=1". A key that appears twice keeps its last value.
            if (args.Length > 0)
            {
                string commandLineArgs = args[0];
                string[] argumentList = commandLineArgs.Split(';');

                arguments = new AIIMCommandLineArgs();

                foreach (var arg in argumentList)
                {
                    if (arg.StartsWith("username="))
                    {
                        arguments.Username = arg.Substring("username=".Length);
                    }
                    else if (arg.StartsWith("password="))
                    {
                        arguments.Password = arg.Substring("password=".Length);
                    }
                    else if (arg.StartsWith("host="))
                    {
                        arguments.Host = arg.Substring("host=".Length);
                    }
                    else if (arg.StartsWith("job="))
                    {
                        arguments.Job = arg.Substring("job=".Length);
                    }
                    else if (arg.StartsWith("task="))
                    {
                        arguments.Task = arg.Substring("task=".Length);
                    }
                }

                // The command-line path starts the form minimised and without the splash screen.
                MainForm _mainForm = new MainForm();
                _mainForm.WindowState = FormWindowState.Minimized;
                System.Windows.Forms.Application.Run(_mainForm);
            }
            else
            {
                // With no arguments, SplashAppContext runs the form together with a Splash window.
                SplashAppContext sac = new SplashAppContext(new MainForm(), new Splash());
                System.Windows.Forms.Application.Run(sac);
            }
        }

        /// <summary>
        /// TaskClick event for TaskPane
        /// </summary>
        private void leftPanel_TaskClick(object sender, System.EventArgs e)
        {
            // Calling SetLinks with no argument resets the portlet links, presumably because a
            // task view is about to replace the job views.
            jobPortlet1.SetLinks();
            // The TaskPane raises TaskClick with the clicked Task as sender, and its Key selects
            // the view in LoadControl.
            Weltador.Application.PlantDesign.CommonControls.Task.Task task = (Weltador.Application.PlantDesign.CommonControls.Task.Task) sender;
            // Marks the switch as task driven, so SaveOnLeave makes the job detail view save
            // before it is left.
            isTask=true;
            LoadControl(task.Key);
        }

        /// <summary>
        /// DetailClicked event for JobPortlet
        /// </summary>
        private void jobPortlet1_DetailClicked(object sender, System.EventArgs e)
        {
            helpLink1.Portlet = "ManageJob";
            ViewControl(jobDetail, translator.GetTermValue("ClientLabel.JobDetail"));
            // The link of the view now shown goes inactive (ViewControl leaves the view when it can't be left).
            if (currentView == jobDetail) jobPortlet1.SetLinks(true);
        }

        /// <summary>
        /// OverviewClicked event for JobPortlet
        /// </summary>
        private void jobPortlet1_OverviewClicked(object sender, System.EventArgs e)
        {
            // Setting isTask here lets SaveOnLeave save the job detail before the overview
            // replaces it.
            helpLink1.Portlet = "JobOverview";
            isTask = true;
            ViewControl(jobOverview, translator.GetTermValue("ClientLabel.JobOverview"));
            // Only flips the portlet links when ViewControl actually switched; a refused save
            // leaves the job detail shown.
            if (currentView == jobOverview) jobPortlet1.SetLinks(false);
        }

        /// <summary>
        /// Options... Menu Item Click Event
        /// </summary>
        private void menuItem33_Click(object sender, System.EventArgs e)
        {
            // A new modal Options dialog is built on each click. It raises LanguageChange and
            // PathChange back to this form while it is open.
            Options optionsDialog = new Options();
            optionsDialog.JobDriver = jobDriver;
            optionsDialog.Translator = translator;
            optionsDialog.DefaultFilePath = applicationDataPath;
            optionsDialog.LanguageChange += new System.EventHandler(this.optionsDialog_LanguageChange);
            optionsDialog.PathChange +=new EventHandler(optionsDialog_PathChange);
            optionsDialog.ShowDialog();
        }

        /// <summary>
        /// Form Load Event
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // Turns off the check that throws when a control is touched from a thread other than
            // the one that created it.
            CheckForIllegalCrossThreadCalls = false;
            string workingDirectory = System.Windows.Forms.Application.StartupPath;
            // The schema file and the plugin folder are read from the executable's folder, not
            // from applicationDataPath.
            schema = new AISchema(workingDirectory + "\\schema\\WELTADORAssetInformationSchema.xml");
            pluginManager = new Weltador.Application.PlantDesign.PluginManager.PluginManager(workingDirectory + "\\plugins\\");

            // Must run before the job driver is created and before GetCurrentLanguage, because
            // both read applicationDataPath.
            SetDefaultPathBasedOnOS();
            jobDriver = new JobDriver(applicationDataPath + "\\xml\\");
            jobDriver.DefaultFilePath = applicationDataPath;

            // register and translate the events in Task Pane
            taskPane.HelpKeyWordSetter += new TaskPane.ActiveHelpHandler(HelpKeyWordSetter);

            // Create child forms
            jobDetail = new JobDetail();
            // Each child view is created once here and reused, except SchemaView and
            // NotImplementedYet, which LoadControl creates anew on each use.
            jobOverview = new JobOverview();
            executeOutboundIntegrationPackage = new ExecuteOutboundIntegrationPackage(schema);
            executeInboundIntegrationPackage = new ExecuteInboundIntegrationPackage(schema);
            analyzeOutboundIntegrationPackage = new AnalyzeOutboundIntegrationPackage();
            analyzeInboundIntegrationPackage = new AnalyzeInboundIntegrationPackage();
            executeOutboundPluginPackage = new ExecuteOutboundPluginPackage(schema);
            executeInboundPluginPackage = new ExecuteInboundPluginPackage(schema);
            instanceView = new InstanceView();

            // register events in JobDetail
            jobDetail.OpenJobOverview += new JobDetail.OpenJobOverviewHandler(this.jobDetail_OpenJobOverview);
            jobDetail.PluginStateChange += new JobDetail.ActivePluginHandler(jobDetail_PluginStateChange);
            jobDetail.PlugInInitialize += new JobDetail.PlugInInitializeHandler(this.jobDetail_PlugInInitialize);
            jobDetail.Click += new EventHandler(this.jobDetail_Click);
            jobDetail.HelpKeyWordSetter += new JobDetail.ActiveHelpHandler(HelpKeyWordSetter);

            // register events in JobOverview
            jobOverview.OpenJobDetail += new System.EventHandler(this.jobOverview_OpenJobDetail);
            jobOverview.OpenNewJobDetail += new System.EventHandler(this.jobOverview_OpenNewJobDetail);
            jobOverview.Click += new EventHandler(this.jobDetail_Click);

            // Register events in Job Driver
            jobDriver.DefaultJobChanged += new System.EventHandler(this.jobDriver_DefaultJobChanged);
            jobDriver.ConnectionChanged += new System.EventHandler(this.jobDriver_ConnectionChanged);

            // Register events in views
            executeOutboundIntegrationPackage.TaskStatusChange += new ExecuteOutboundIntegrationPackage.ActiveTaskStatusHandler(this.TaskStatusChange);
            executeOutboundIntegrationPackage.HelpKeyWordSetter += new ExecuteOutboundIntegrationPackage.ActiveHelpHandler(HelpKeyWordSetter);
            executeOutboundIntegrationPackage.ScheduledTaskLogEntry += new ExecuteOutboundIntegrationPackage.ActiveScheduledTaskLogHandler(ScheduledTaskLogEntry);
            executeInboundIntegrationPackage.TaskStatusChange += new ExecuteInboundIntegrationPackage.ActiveTaskStatusHandler(this.TaskStatusChange);
            executeInboundIntegrationPackage.HelpKeyWordSetter += new ExecuteInboundIntegrationPackage.ActiveHelpHandler(HelpKeyWordSetter);
            executeInboundIntegrationPackage.ScheduledTaskLogEntry += new ExecuteInboundIntegrationPackage.ActiveScheduledTaskLogHandler(ScheduledTaskLogEntry);
            analyzeOutboundIntegrationPackage.TaskStatusChange += new AnalyzeOutboundIntegrationPackage.ActiveTaskStatusHandler(this.TaskStatusChange);
            analyzeOutboundIntegrationPackage.HelpKeyWordSetter += new AnalyzeOutboundIntegrationPackage.ActiveHelpHandler(HelpKeyWordSetter);
            analyzeInboundIntegrationPackage.TaskStatusChange += new AnalyzeInboundIntegrationPackage.ActiveTaskStatusHandler(this.TaskStatusChange);
            analyzeInboundIntegrationPackage.HelpKeyWordSetter += new AnalyzeInboundIntegrationPackage.ActiveHelpHandler(HelpKeyWordSetter);
            executeOutboundPluginPackage.HelpKeyWordSetter += new ExecuteOutboundPluginPackage.ActiveHelpHandler(HelpKeyWordSetter);
            executeInboundPluginPackage.HelpKeyWordSetter += new ExecuteInboundPluginPackage.ActiveHelpHandler(HelpKeyWordSetter);

            // assign PlugInManager to Job Detail
            jobDetail.PluginManager = pluginManager;

            // Assign PlugInManager and JobDriver to Job Portlet
            jobPortlet1.PluginManager = pluginManager;
            jobPortlet1.JobDriver = jobDriver;

            // Register events in views
            jobPortlet1.HelpKeyWordSetter += new JobPortlet.ActiveHelpHandler(HelpKeyWordSetter);

            // Provide reference of object being executed
            jobDetail.JobDriver = jobDriver;
            // Every view gets the same JobDriver instance, so connection, paths and default job
            // are shared state across all views.
            jobOverview.JobDriver = jobDriver;

            executeOutboundIntegrationPackage.JobDriver = jobDriver;
            executeInboundIntegrationPackage.JobDriver = jobDriver;
            analyzeOutboundIntegrationPackage.JobDriver = jobDriver;
            analyzeInboundIntegrationPackage.JobDriver = jobDriver;
            executeOutboundPluginPackage.JobDriver = jobDriver;
            executeInboundPluginPackage.JobDriver = jobDriver;
            instanceView.JobDriver = jobDriver;
            instanceView.HelpKeyWordSetter += new InstanceView.ActiveHelpHandler(HelpKeyWordSetter);

            jobDetail.DefaultFilePath = applicationDataPath;

            try
            {
                // Any failure loading the language file shows the error and closes the form without
                // logging on. The default language "en" is loaded instead, as the close and the finally
                // block use the translator.
                translator = new LocalizeEngine(this.GetCurrentLanguage());
            }
            catch (Exception ex)
            {
                // The default language engine replaces the failed one so that the finally block
                // and the close can still look up text.
                translator = new LocalizeEngine("en");
                MessageBox.Show("There has being an error with the selected language.  Please check whether the appropriate language file is existing." +
                    "\nApplication will now close.", "Application Close - Error in Language File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
            finally
            {
                // assign translator to task pane
                taskPane.Translator = translator;

                // The translation must follow the assignment of the translator above; the task
                // texts below are also translated before the tasks are added to the pane.
                translator.TranslateForm("MainForm", this);
                translator.TransformMenu("MainForm", this, mainMenu1);

                    // init status bar
                    toolStripStatusLabelSchema.Text = translator.LoadString("TEXT_SCHEMA") + ": " + schema.Name + " " + translator.LoadString("TEXT_VERSION") + ": " + schema.Version;

                helpLink1.Translator = translator;


                // assign translator instance to child forms
                jobDriver.Translator = translator;
                schema.Translator = translator;
                jobPortlet1.Translator = translator;
                jobDetail.Translator = translator;
                jobOverview.Translator = translator;
                executeOutboundIntegrationPackage.Translator = translator;
                executeInboundIntegrationPackage.Translator = translator;
                analyzeOutboundIntegrationPackage.Translator = translator;
                analyzeInboundIntegrationPackage.Translator = translator;
                executeOutboundPluginPackage.Translator = translator;
                executeInboundPluginPackage.Translator = translator;
                instanceView.Translator = translator;

                // create header tasks
                taskOIPHeader.Text = translator.GetTermValue("MainForm.task.OIPHeader");
                taskAnalyzeIntegrationPackage.Text = translator.GetTermValue("MainForm.task.AnalyzeOIP");
                taskExportIntegrationPackage.Text = translator.GetTermValue("MainForm.task.ExportOIP");
                taskOPPHeader.Text = translator.GetTermValue("MainForm.task.OPPHeader");
                taskExportPluginPackage.Text = translator.GetTermValue("MainForm.task.ExportOPP");
                taskIPPHeader.Text = translator.GetTermValue("MainForm.task.IPPHeader");
                taskImportPluginPackage.Text = translator.GetTermValue("MainForm.task.ImportIPP");
                taskIIPHeader.Text = translator.GetTermValue("MainForm.task.IIPHeader");
                taskAnalyzeInboundIntegrationPackage.Text = translator.GetTermValue("MainForm.task.AnalyzeIIP");
                taskImportIntegrationPackage.Text = translator.GetTermValue("MainForm.task.ImportIIP");
                taskGeneralHeader.Text = translator.GetTermValue("MainForm.task.General");
                taskViewSchema.Text = translator.GetTermValue("MainForm.task.ViewSchema");
                taskManageInstanceXML.Text = translator.GetTermValue("MainForm.task.ManageInstances");

                // The order in which tasks are added is the order in which the pane lists them;
                // InitializeTaskPane lays them out after all are added.
                taskPane.Tasks.Add(taskOIPHeader);
                taskPane.Tasks.Add(taskAnalyzeIntegrationPackage);
                taskPane.Tasks.Add(taskExportIntegrationPackage);
                taskPane.Tasks.Add(taskOPPHeader);
                taskPane.Tasks.Add(taskExportPluginPackage);
                taskPane.Tasks.Add(taskIPPHeader);
                taskPane.Tasks.Add(taskImportPluginPackage);
                taskPane.Tasks.Add(taskIIPHeader);
                taskPane.Tasks.Add(taskAnalyzeInboundIntegrationPackage);
                taskPane.Tasks.Add(taskImportIntegrationPackage);
                taskPane.Tasks.Add(taskGeneralHeader);
                taskPane.Tasks.Add(taskViewSchema);
                taskPane.Tasks.Add(taskManageInstanceXML);
                taskPane.InitializeTaskPane();
            }

            // Runs after the finally block. When the language load failed, the return in the catch
            // block skips this, so no log on is attempted.
            if (arguments != null)
            {
                LogOnFromCommandLine();
            }
            else
            {
                LogOn();
            }
         }

        /// <summary>
        /// Log On... Menu Item Click Event
        /// </summary>
        private void menuLogOn_Click(object sender, System.EventArgs e)
        {
            LogOn();
        }

        /// <summary>
        /// Logoff MenuItem Click Event
        /// </summary>
        private void menuLogOff_Click(object sender, System.EventArgs e)
        {
            // Log off goes ahead only when the current view agrees to save. With no current view,
            // SaveOnExit returns false and nothing changes.
            onClose = true;
            if (SaveOnExit())
            {
                toolStripStatusLabelConnect.Text = translator.LoadString("TEXT_STATUS_DISCONNECT");
                EnableDisableButtons(false);
                EnableDisableTasks(false);
                EnableDisableMenuItems(false);
                // Clearing the driver's connection does not trigger the default job refresh,
                // because jobDriver_ConnectionChanged ignores a null connection.
                connection = null;
                jobDriver.Connection = null;
                isConnected = false;
                // After log off the User property returns an empty string; before the first log on
                // it returns null.
                user = "";
            }
        }

        /// <summary>
        /// Job Overview OpenJobDetail Event
        /// </summary>
        private void jobOverview_OpenJobDetail(object sender, System.EventArgs e)
        {
            // The view switches first, so the packages are initialised on a job detail that is
            // already shown.
            ViewControl(jobDetail, translator.GetTermValue("ClientLabel.JobDetail"));
            jobDetail.InitializeIntegrationPackages();
            jobPortlet1.SetLinks(true);
        }

        /// <summary>
        /// Job Overview OpenNewJobDetail Event
        /// </summary>
        private void jobOverview_OpenNewJobDetail(object sender, System.EventArgs e)
        {
            ViewControl(jobDetail, translator.GetTermValue("ClientLabel.JobDetail"));
            jobPortlet1.SetLinks(true);

            // Create new record with defaults and used technology view
            jobDetail.NewRecord();
        }

        private void jobDetail_OpenJobOverview(object sender, OpenJobOverviewEventArgs e)
        {
            ViewControl(jobOverview, translator.GetTermValue("ClientLabel.JobOverview"));
            jobPortlet1.SetLinks(false);
            // The job table carried by the event is displayed in the overview that has just been
            // shown.
            jobOverview.ShowQueryResult(e.JobTable);
        }

        // Handling In Job Driver
        private void jobDriver_DefaultJobChanged(object sender, System.EventArgs e)
        {
            // A fresh table is queried each time. If the query throws, the message is shown and
            // the table stays empty, so currentPlugin becomes null.
            AiimJobTable jobTableSingle = new AiimJobTable();

            try
            {
                jobDriver.QueryDefaultJob(jobTableSingle);
            }
            catch (Exception ex)
            {
                // Prefers the inner exception's message as the body and uses the outer message as
                // the caption when an inner one exists.
                if (ex.InnerException == null)
                {
                    MessageBox.Show(ex.Message, "AIIM Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(ex.InnerException.Message, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            if (jobTableSingle.Count > 0)
            {
                // Only the first returned row is used. Its PluginName selects the plugin by name,
                // and the null check covers a name the manager does not know.
                currentPlugin = pluginManager.Plugins[jobTableSingle[0].PluginName.ToString()];
                if (currentPlugin != null)
                {
                    // The plugin gets the shared schema each time it becomes current.
                    currentPlugin.Schema = schema;
                }
            }
            else
            {
                currentPlugin = null;
            }

            // Layout is suspended while the task visibility changes in several steps, then the
            // pane is laid out once.
            taskPane.SuspendLayout();
            executeOutboundPluginPackage.CurrentPlugin = currentPlugin;
            executeInboundPluginPackage.CurrentPlugin = currentPlugin;
            ChangeExportImportMenuItemState();
            ChangePluginMenuItemState();
            // Plain concatenation. For example ProjectPath "C:\p\" and DefaultJob "J1" show
            // "C:\p\J1\", so the path relies on ProjectPath ending in a separator.
            toolStripStatusLabelPath.Text = translator.LoadString("TEXT_CURRENTPATH") + ": " + jobDriver.ProjectPath + jobDriver.DefaultJob + "\\";
            taskPane.InitializeTaskPane();
            taskPane.ResumeLayout();
        }

        private void jobDriver_ConnectionChanged(object sender, System.EventArgs e)
        {
            // Only a new, non-null connection reloads the default job; clearing the connection on
            // log off leaves the task state as it was.
            if (jobDriver.Connection != null)
            {
                jobDriver_DefaultJobChanged(sender, e);
            }
        }

        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // In command-line mode the form closes without asking and without saving.
            if (arguments == null)
            {
                if (MessageBox.Show(translator.LoadString("TEXT_INFO_APP_CLOSE"), translator.LoadString("TEXT_INFO_MSG"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information).Equals(DialogResult.OK))
                {
                    onClose = true;

                    // The close is cancelled only when saving fails while a view is shown; with no
                    // view, SaveOnExit returns false but the form still closes.
                    if (!SaveOnExit())
                    {
                        if (currentView != null)
                        {
                            e.Cancel = true;
                        }
                    }
                }
                else
                {
                    // Choosing Cancel in the prompt keeps the form open.
                    e.Cancel = true;
                }
            }
        }

        private void menuItem7_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void menuItem29_Click(object sender, System.EventArgs e)
        {
            // The About dialog is given the current translator before it is shown modally.
            About aboutDialog = new About();
            aboutDialog.Translator = translator;
            aboutDialog.ShowDialog();
        }

        private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Shows the message and the stack trace but does not end the application.
            MessageBox.Show(e.Exception.Message + "\n" + e.Exception.StackTrace.ToString(), "WELTADOR Error", 
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void MainForm_ApplicationProgressStart(object sender, Weltador.Application.PlantDesign.CommonControls.ApplicationProgressStartEventArgs e)
        {
            // The bar is sized to the path label and brought in front of the status strip while
            // work is running.
            progressBar1.Width = toolStripStatusLabelPath.Width-1;
            progressBar1.BringToFront();
            progressBar1.Minimum=e.Min;
            progressBar1.Maximum=e.Max;
        }

        private void MainForm_ApplicationProgressProgress(object sender, Weltador.Application.PlantDesign.CommonControls.ApplicationProgressEventArgs e)
        {
            progressBar1.Value=e.CurrentValue;
        }

        private void MainForm_ApplicationProgressFinnish(object sender, System.EventArgs e)
        {
            // Resetting to Minimum and sending the bar back hides it behind the status strip until
            // the next start.
            progressBar1.Value=progressBar1.Minimum;
            progressBar1.SendToBack();
        }

        #region Properties
        public string User
        {
            get
            {
                return user;
            }
        }

        /// <summary>
        /// Set once during load, so it is null if read before MainForm_Load has run.
        /// </summary>
        public string DefaultApplicationFilePath
        {
            get
            {
                return applicationDataPath;
            }
        }

        #endregion

        /// <summary>
        /// Export toggles the two outbound integration tasks and their header, Import the two
        /// inbound ones; any other plugin type changes nothing.
        /// </summary>
        private void jobDetail_PluginStateChange(object sender, ActivePluginEventArgs e)
        {
            // Export drives the outbound tasks and Import the inbound tasks.
            switch (e.ActivePluginType)
            {
                case ActivePluginType.Export:
                    taskAnalyzeIntegrationPackage.Visible = e.IsActive;
                    taskExportIntegrationPackage.Visible = e.IsActive;
                    taskOIPHeader.Enable = e.IsActive;
                    break;

                case ActivePluginType.Import:
                    taskAnalyzeInboundIntegrationPackage.Visible = e.IsActive;
                    taskImportIntegrationPackage.Visible = e.IsActive;
                    taskIIPHeader.Enable = e.IsActive;
                    break;
            }
        }

        /// <summary>
        /// One flag drives both the outbound and inbound plug-in tasks, matching what
        /// ChangePluginMenuItemState does from currentPlugin.
        /// </summary>
        private void jobDetail_PlugInInitialize(object sender, bool exist)
        {
            taskExportPluginPackage.Visible = exist;
            taskImportPluginPackage.Visible = exist;
            taskOPPHeader.Enable = exist;
            taskIPPHeader.Enable = exist;
        }

        private void menuItemContents_Click(object sender, System.EventArgs e)
        {
            helpLink1.LoadAboutPage();
        }

        /// <summary>
        /// Marking the event handled stops the help request from going on to the form's default
        /// handling after the help page is loaded.
        /// </summary>
        private void MainForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            helpLink1.LoadHelpPage(this);

            hlpevent.Handled = true;
        }

        /// <summary>
        /// Shared handler that child views raise to set which help page the help link opens.
        /// </summary>
        private void HelpKeyWordSetter(object sender, String name)
        {
            helpLink1.Portlet = name;
        }

        private void taskPane_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Used for clicks on both the job detail and the job overview, and it sets the job
        /// management help page for both.
        /// </summary>
        private void jobDetail_Click(object sender, System.EventArgs e)
        {
            helpLink1.Portlet = "ManageJob";
        }

        private void TaskStatusChange(object sender, ActiveTaskStateArgs e)
        {
            // Dispatches on the runtime class name of the sender, so a renamed or subclassed view
            // would match no case and be ignored.
            string currentClassName = sender.GetType().Name;
            switch (currentClassName)
            {
                case "AnalyzeOutboundIntegrationPackage":
                    // Each status change is written as a history record on the job detail. If
                    // writing fails, the matching view's abort flag is set so its run stops.
                    if (!jobDetail.AddNewHistoryRecord(TaskTypeEnumeration.Analyze, e.StateDesc))
                    {
                        analyzeOutboundIntegrationPackage.AnalyzeAbort = true;
                    }
                    break;

                case "ExecuteOutboundIntegrationPackage":
                    if (!jobDetail.AddNewHistoryRecord(TaskTypeEnumeration.Export, e.StateDesc))
                    {
                        executeOutboundIntegrationPackage.ExportAbort = true;
                    }
                    break;

                case "ExecuteInboundIntegrationPackage":
                    if (!jobDetail.AddNewHistoryRecord(TaskTypeEnumeration.Import, e.StateDesc))
                    {
                        executeInboundIntegrationPackage.ImportAbort = true;
                    }
                    break;

                case "AnalyzeInboundIntegrationPackage":
                    if (!jobDetail.AddNewHistoryRecord(TaskTypeEnumeration.Analyze2, e.StateDesc))
                    {
                        analyzeInboundIntegrationPackage.AnalyzeAbort = true;
                    }
                    break;
            }
        }

        private void ScheduledTaskLogEntry(object sender, String name)
        {
            // Scheduled tasks only log their state text; the message part is left empty.
            CreateLogForSchedule(name, "");
        }

        private void optionsDialog_LanguageChange(object sender, System.EventArgs e)
        {
            // to store place holder values of Job Detail Page first.
            SaveOnExit();

            GetCurrentLanguage();

            try
            {
                translator = new LocalizeEngine(this.GetCurrentLanguage());
            }
            catch (Exception ex)
            {
                // The fallback engine is loaded so that the error text and the rest of the refresh
                // still have a translator.
                translator = new LocalizeEngine("prog");
                MessageBox.Show(translator.LoadString("TEXT_MISSING_LANG_FILE"), translator.LoadString("TEXT_ERROR_MSG"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The connection is handed back to the driver before anything is translated again.
                jobDriver.Connection = connection;

                translator.TranslateForm("MainForm", this);
                translator.TransformMenu("MainForm", this, mainMenu1);

                    // update status bar
                    toolStripStatusLabelSchema.Text = translator.LoadString("TEXT_SCHEMA") + ": " + schema.Name + " " + translator.LoadString("TEXT_VERSION") + ": " + schema.Version;

                taskPane.Translator = translator;

                // assign translator instance to child forms
                jobDriver.Translator = translator;
                schema.Translator = translator;
                jobPortlet1.Translator = translator;
                jobDetail.Translator = translator;
                jobOverview.Translator = translator;
                analyzeOutboundIntegrationPackage.Translator = translator;
                executeOutboundIntegrationPackage.Translator = translator;
                executeInboundIntegrationPackage.Translator = translator;
                analyzeInboundIntegrationPackage.Translator = translator;
                executeOutboundPluginPackage.Translator = translator;
                executeInboundPluginPackage.Translator = translator;
                instanceView.Translator = translator;

                // The sender is the Options dialog that raised the event; it gets the new
                // translator so its own text can update while it stays open.
                Weltador.Application.PlantDesign.Migration.Manager.Options optionsForm = (Weltador.Application.PlantDesign.Migration.Manager.Options)sender;
                optionsForm.Translator = translator;

                // The current view is shown again through the same path that first opened it, so
                // it picks up the new language. Unknown names fall to the NotImplementedYet view.
                switch (currentView.Name)
                {
                    case "JobDetail":
                        helpLink1.Portlet = "ManageJob";
                        ViewControl(jobDetail, translator.GetTermValue("ClientLabel.JobDetail"));
                        break;
                    case "JobOverview":
                        helpLink1.Portlet = "JobOverview";
                        ViewControl(jobOverview, translator.GetTermValue("ClientLabel.JobOverview"));
                        break;
                    case "SchemaView":
                        LoadControl("ViewSchema");
                        break;
                    case "InstanceView":
                        LoadControl("ManageInstances");
                        break;
                    case "AnalyzeOutboundIntegrationPackage":
                        LoadControl("AnalyzeOIP");
                        break;
                    case "ExecuteOutboundIntegrationPackage":
                        LoadControl("ExportOIP");
                        break;
                    case "AnalyzeInboundIntegrationPackage":
                        LoadControl("AnalyzeIIP");
                        break;
                    case "ExecuteInboundIntegrationPackage":
                        LoadControl("ImportIIP");
                        break;
                    case "ExecuteOutboundPluginPackage":
                        LoadControl("ExportOPP");
                        break;
                    case "ExecuteInboundPluginPackage":
                        LoadControl("ImportIPP");
                        break;
                    default:
                        LoadControl("NotImplementedYet");
                        break;
                }

                // Task texts were set at load, so this only lays the pane out again.
                taskPane.InitializeTaskPane();

                if (isConnected)
                {
                    // GetLogOnData supplies the upper-cased user name and the default server as
                    // the arguments of the connected message.
                    toolStripStatusLabelConnect.Text = translator.LoadString("TEXT_STATUS_CONNECT", GetLogOnData());                    
                }
                else
                {
                    toolStripStatusLabelConnect.Text = translator.LoadString("TEXT_STATUS_DISCONNECT");
                }

                // Load language specific server data 
                ChangeServerLanguage();
            }
        }

        private void optionsDialog_PathChange(object sender, EventArgs e)
        {
            // Re-reads the export, import and log paths from Server.xml after the Options dialog
            // changes them.
            SetPaths(jobDriver);
        }

        private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            // The task pane is laid out again to fit its new width after the splitter moves.
            taskPane.InitializeTaskPane();
        }

        #region Private Methods

        /// <summary>
        /// This method will check the Export and Import Active property of the main job file and set it to 
        /// applicable tasks visibility
        /// </summary>
        private void ChangeExportImportMenuItemState()
        {
            string Export_Active;
            string Import_Active;
            // Reads the ACTIVE property from the EXPORT and IMPORT sections, under MAIN, of the
            // default job's file; ParseBool turns a missing or malformed value into false.
            Export_Active = jobDriver.GetJobPropertyValue("EXPORT", "MAIN", "ACTIVE");
            Import_Active = jobDriver.GetJobPropertyValue("IMPORT", "MAIN", "ACTIVE");

            taskAnalyzeIntegrationPackage.Visible = ParseBool(Export_Active);
            taskExportIntegrationPackage.Visible = ParseBool(Export_Active);

            taskAnalyzeInboundIntegrationPackage.Visible = ParseBool(Import_Active);
            taskImportIntegrationPackage.Visible = ParseBool(Import_Active);
            taskOIPHeader.Enable = ParseBool(Export_Active);
            taskIIPHeader.Enable = ParseBool(Import_Active);
        }

        /// <summary>
        /// This method will parse Boolean for provided string
        /// </summary>
        /// <param name="boolValue">Boolean Value as a string</param>
        /// <returns>Parsed Boolean value</returns>
        private bool ParseBool(string boolValue)
        {
            try
            {
                if (boolValue != null)
                {
                    // bool.Parse ignores case and surrounding spaces, so "True" and " false "
                    // parse, while "1" or "yes" throw and fall to the catch, which returns false.
                    return bool.Parse(boolValue);
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This method will check the current plugin and set export and import plugins based on it
        /// </summary>
        private void ChangePluginMenuItemState()
        {
            // With no plugin for the default job, the plug-in package tasks are hidden and their
            // headers disabled.
            if (currentPlugin == null)
            {
                taskExportPluginPackage.Visible = false;
                taskImportPluginPackage.Visible = false;
                taskOPPHeader.Enable = false;
                taskIPPHeader.Enable = false;
            }
            else
            {
                taskExportPluginPackage.Visible = true;
                taskImportPluginPackage.Visible = true;
                taskOPPHeader.Enable = true;
                taskIPPHeader.Enable = true;
        }
        }

        /// <summary>
        /// Method to View Control inside control panel
        /// </summary>
        /// <param name="control">Control being viewed</param>
        /// <param name="label">Description of control</param>
        private void ViewControl(Control control, string label)
        {
            // A null control leaves the current view untouched.
            if (control == null)
            {
                return;
            }

            // The new control stays hidden until it is docked and added, and stays hidden if the
            // switch is refused.
            control.Visible = false;

            if (currentView != null)
            {
                // A view already removed from the panel, such as after log off, is replaced
                // without being asked to save.
                if (controlPanel.Controls.Contains(currentView))
            {
                    // Showing the same control again skips the save check and only removes it, so
                    // it is re-added with the new label.
                    if (currentView == control || SaveOnLeave())
                    {
                        controlPanel.Controls.Remove(currentView);
            }
                    else
                {
                        // When the save is refused, currentView and the label stay unchanged and
                        // the requested control is not added.
                        return;
                    }
                }
            }

            clientLabel.Text = label;
            control.Dock = DockStyle.Fill;
            // currentView is updated before the Add, so the new control is the one that later save
            // checks will ask.
            currentView = control;
            controlPanel.Controls.Add(control);
            control.Visible=true;
        }

        private void LoadControl(string control)
        {
            // Resets the job portlet links before any task view is shown.
            jobPortlet1.SetLinks();
            switch (control)
            {
                    case "ViewSchema":
                        // A new SchemaView is built on each visit, so its help handler and schema
                        // setup happen each time.
                        SchemaView schemaView = new SchemaView();
                        schemaView.Translator = translator;
                        schemaView.JobDriver = jobDriver;
                        schemaView.HelpKeyWordSetter += new SchemaView.ActiveHelpHandler(HelpKeyWordSetter);
                        schemaView.Initialize(schema);
                        helpLink1.Portlet = "ViewSchema";
                        ViewControl(schemaView, translator.GetTermValue("ClientLabel.ViewSchema"));
                        break;

                    case "ManageInstances":
                        helpLink1.Portlet = "ViewIntegrationPackage";
                        // The shared instance view is set up with the schema again on each visit
                        // before it is shown.
                        instanceView.Initialize(schema);
                        ViewControl(instanceView, translator.GetTermValue("ClientLabel.ManageView"));
                        break;

                    case "AnalyzeOIP":
                        helpLink1.Portlet = "AnalyzeOIP";
                        ViewControl(analyzeOutboundIntegrationPackage, translator.GetTermValue("ClientLabel.AnalyzeOIP"));
                        break;

                    case "ExportOIP":
                        helpLink1.Portlet = "ExportOIP";
                        ViewControl(executeOutboundIntegrationPackage, translator.GetTermValue("ClientLabel.ExecuteOIP"));
                        break;

                    // The Customize keys only clear the help page and show no view, so the current
                    // view stays.
                    case "CustomizeOIP":
                        helpLink1.Portlet = "";
                        break;

                    case "AnalyzeIIP":
                        // The inbound analysis view is set up with the schema on each visit, while
                        // the outbound one is reused as it is.
                        analyzeInboundIntegrationPackage.Initialize(schema);
                        helpLink1.Portlet = "AnalyzeIIP";
                        ViewControl(analyzeInboundIntegrationPackage, translator.GetTermValue("ClientLabel.AnalyzeIIP"));
                        break;

                    case "CustomizeIIP":
                        helpLink1.Portlet = "";
                        break;

                    case "ImportIIP":
                        helpLink1.Portlet = "ImportIIP";
                        ViewControl(executeInboundIntegrationPackage, translator.GetTermValue("ClientLabel.ImportIIP"));
                        break;

                    case "ExportOPP":
                        // The export plug-in view gets the current plugin and is initialised on
                        // each visit; the import view below only gets the plugin.
                        executeOutboundPluginPackage.CurrentPlugin = currentPlugin;
                        executeOutboundPluginPackage.Initialize();
                        helpLink1.Portlet = "";
                        ViewControl(executeOutboundPluginPackage, translator.GetTermValue("ClientLabel.ExportOPP"));
                        break;

                    case "CustomizeOPP":
                        helpLink1.Portlet = "";
                        break;

                    case "ImportIPP":
                        executeInboundPluginPackage.CurrentPlugin = currentPlugin;
                        helpLink1.Portlet = "";
                        ViewControl(executeInboundPluginPackage, translator.GetTermValue("ClientLabel.ImportIPP"));
                        break;

                    case "CustomizeIPP":
                        helpLink1.Portlet = "";
                        break;

                    default:
                        helpLink1.Portlet = "";
                        // Any key without its own case gets a fresh placeholder view.
                        NotImplementedYet notImplemented = new NotImplementedYet();
                        notImplemented.HelpKeyWordSetter += new NotImplementedYet.ActiveHelpHandler(HelpKeyWordSetter);
                        ViewControl(notImplemented, translator.GetTermValue("ClientLabel.NotImplemented"));
                        break;
            }
        }

        /// <summary>
        /// Shows the log on dialog and connects to the server
        /// </summary>
        private void LogOn()
        {
            try
            {
                // Does nothing while already connected, so the menu item cannot open a second
                // session.
                if (!isConnected)
                {
                    LogIn logInDialog = new LogIn(applicationDataPath);
                    logInDialog.Translator = translator;
                    // Paths from Server.xml are pushed to the driver before the dialog is shown.
                    SetPaths(jobDriver);

                    if (logInDialog.ShowDialog() == DialogResult.OK)
                    {
                        // A positive status means the dialog holds a connection. Zero or a
                        // negative value goes to the error branch.
                        if (logInDialog.CheckUserErrorStatus > 0)
                        {
                            connection = logInDialog.connection;
                            if (connection != null)
                            {
                                // Exceptions raised by the connection are left to propagate to the
                                // caller instead of being caught by the connection.
                                connection.CatchExceptions = false;
                                // The timeout in Server.xml is a count of seconds, multiplied by
                                // 1000. For example "60", also the default when the file is
                                // missing, gives 60000. A non-numeric value throws and lands in
                                // the catch block.
                                connection.ConnectionTimeout = int.Parse(GetTimeOutPeriod()) * 1000;
                                user = logInDialog.User;
                                // Hands the connection to the driver before the UI is enabled,
                                // which raises the default job refresh through ConnectionChanged.
                                InitializeDefaultDataSet();
                                isConnected = true;
                                toolStripStatusLabelConnect.Text = translator.LoadString("TEXT_STATUS_CONNECT", GetLogOnData());
                                EnableDisableButtons(true);
                                EnableDisableMenuItems(true);
                                // Runs last because it sets the locale on the connection assigned
                                // above.
                                ChangeServerLanguage();
                            }
                        }
                        else
                        {
                            // Only the three known codes show a message; any other non-positive
                            // status is just logged.
                            switch (logInDialog.CheckUserErrorStatus)
                            {
                                case PASSWORD_EXPIRED:
                                    MessageBox.Show(this, translator.LoadString("TEXT_INFO_PASSWORD_EXPIRED"), translator.LoadString("TEXT_INFO_MSG"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;

                                case INVALID_CREDENTIALS:
                                    MessageBox.Show(this, translator.LoadString("TEXT_INFO_INVALID_CREDENTIALS"), translator.LoadString("TEXT_INFO_MSG"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;

                                case ACCOUNT_LOCKED:
                                    MessageBox.Show(this, translator.LoadString("TEXT_INFO_ACCOUNT_LOCKED"), translator.LoadString("TEXT_INFO_MSG"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                            }

                            // After logging the failure the dialog opens again, so a failed
                            // attempt repeats until a log on succeeds or the dialog is cancelled.
                            menuItemLogOff.Enabled = false;
                            menuItemLogOn.Enabled = true;
                            isConnected = false;
                            LogManager.Instance().LogError(LogFlow.General, LogType.Error, logInDialog.CheckUserErrorInfo, "");
                            toolStripStatusLabelConnect.Text = translator.LoadString("TEXT_STATUS_DISCONNECT");

                            // Ask for the credentials again
                            LogOn();
                        }
                    }
                    else
                    {
                        // Cancelling the dialog leaves the form disconnected, with views, tasks
                        // and the Options menu disabled.
                        toolStripStatusLabelConnect.Text = translator.LoadString("TEXT_STATUS_DISCONNECT");
                        EnableDisableButtons(false);
                        EnableDisableTasks(false);
                        EnableDisableMenuItems(false);
                    }
                }
            }
            catch (Exception ex)
            {
                menuItemLogOff.Enabled = false;
                menuItemLogOn.Enabled = true;
                isConnected = false;
                LogManager.Instance().LogError(LogFlow.General, LogType.Error, ex);

                // The first message shows the inner exception's text when there is one. Answering
                // Yes shows the full messages and stack traces of both exceptions.
                string errorMessage = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                if (MessageBox.Show(this, errorMessage + "\n\n" + translator.LoadString("TEXT_INFO_MORE"), translator.LoadString("TEXT_ERROR_MSG"), MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    toolStripStatusLabelConnect.Text = translator.LoadString("TEXT_STATUS_DISCONNECT");

                    // Show the full details of the error
                    if (ex.InnerException != null)
                    {
                        MessageBox.Show(this, ex.InnerException.Message + "\n\n" + ex.InnerException.StackTrace + "\n\n" + ex.Message + "\n\n" + ex.StackTrace,
                            translator.LoadString("TEXT_ERROR_MSG"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(this, ex.Message + "\n\n" + ex.StackTrace, translator.LoadString("TEXT_ERROR_MSG"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                toolStripStatusLabelConnect.Text = translator.LoadString("TEXT_STATUS_DISCONNECT");
                // After an exception the log-on dialog is offered again, through the same
                // repetition as a failed attempt.
                LogOn();
            }
        }

        /// <summary>
        /// Enables or Disables buttons depending on Log On State
        /// </summary>
        private void EnableDisableButtons(bool status)
        {
            if (status)
            {
                // Logged on: log on is disabled, log off enabled, and the portlet, help link and
                // splitter shown, with the job detail view displayed.
                menuItemLogOn.Enabled = false;
                menuItemLogOff.Enabled = true;
                ((System.Windows.Forms.Control)jobPortlet1).Visible = true;
                ((System.Windows.Forms.Control)helpLink1).Enabled = true;
                taskPane.EnableHelp = true;
                jobPortlet1.SetLinks(true);
                splitter2.Show();

                // Show job detail after login
                ViewControl(jobDetail, translator.GetTermValue("ClientLabel.JobDetail"));
            }
            else
            {
                ((System.Windows.Forms.Control)helpLink1).Enabled = false;
                taskPane.EnableHelp = false;
                menuItemLogOff.Enabled = false;
                menuItemLogOn.Enabled = true;
                // The view is removed from the panel but currentView keeps pointing at it, so the
                // next ViewControl adds its control without a save check.
                controlPanel.Controls.Remove(currentView);
                splitter2.Hide();
                clientLabel.Text = "";
                ((System.Windows.Forms.Control)jobPortlet1).Visible = false;
            }
        }

        /// <summary>
        /// Enables or Disables tasks depending on Log On State
        /// </summary>
        private void EnableDisableTasks(bool status)
        {
            // One flag sets the integration and plug-in tasks and their headers together, then the
            // pane is laid out again.
            taskAnalyzeIntegrationPackage.Visible = status;
            taskExportIntegrationPackage.Visible = status;

            taskAnalyzeInboundIntegrationPackage.Visible = true;

            taskImportIntegrationPackage.Visible = status;
            taskIIPHeader.Enable = status;
            taskOIPHeader.Enable = status;
            taskExportPluginPackage.Visible = status;
            taskImportPluginPackage.Visible = status;
            taskOPPHeader.Enable = status;
            taskIPPHeader.Enable = status;
            taskPane.InitializeTaskPane();
        }

        /// <summary>
        /// Enables or Disables Menu Items depending on Log On State
        /// </summary>
        private void EnableDisableMenuItems(bool status)
        {
            // Options is the only menu item tied to the log-on state here.
            menuItemOptions.Enabled = status;
        }

        /// <summary>
        /// On exit event of Job Detail Form
        /// </summary>
        /// <returns>Returns true if there is no error in exiting the form</returns>
        private bool SaveOnExit()
        {
            // With no current view this returns false, so callers treat "nothing shown" like a
            // failed save.
            bool retVal = false;

            if (currentView != null)
            {
                switch (currentView.Name)
                {
                    case "JobDetail":
                        // Passes onClose so the job detail can tell a close or log off from an
                        // ordinary save, then clears the flag.
                        retVal = jobDetail.SaveOnExit(onClose);
                    onClose = false;
                        break;

                    case "JobOverview":
                        retVal = jobOverview.SaveOnExit();
                        break;

                    case "InstanceView":
                        retVal = instanceView.SaveOnExit();
                        break;

                    // Views that hold nothing to save always allow the exit.
                    default:
                        retVal = true;
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Save event of Job Detail Form
        /// </summary>
        /// <returns>Returns true if there is no error in saving the file</returns>
        private bool SaveOnLeave()
        {
            // As in SaveOnExit, no current view yields false, but ViewControl only calls this when
            // a current view exists.
            bool retVal = false;

            if (currentView != null)
            {
                switch (currentView.Name)
                {
                    // A failed save on the instance view sets SetBothLinks to false on the
                    // portlet, and the switch is refused.
                    case "InstanceView":
                        retVal = instanceView.SaveOnExit();
                        if (!retVal)
                        {
                            jobPortlet1.SetBothLinks = false;
                        }
                        break;

                    case "JobDetail":
                        // The job detail is saved only when a task click or the overview link
                        // started the switch; other switches leave it without saving.
                        if (isTask)
                        {
                            retVal = jobDetail.SaveOnExit(onClose);
                            onClose = false;
                            if (!retVal)
                            {
                                // A refused save puts the portlet back in the job detail state and
                                // blocks the link change; a successful one allows it.
                                jobPortlet1.SetLinks(true);
                                jobPortlet1.ChangeLink = false;
                            }
                            else
                            {
                                jobPortlet1.ChangeLink = true;
                            }
                            // The flag covers one switch only.
                            isTask = false;
                        }
                        else
                        {
                            retVal = true;
                        }
                        break;

                    default:
                        retVal = true;
                        break;
                }
            }

            return retVal;
        }

        private string GetCurrentLanguage()
        {
            // Reads the language code from Server.xml on each call. Without the file, "en" is
            // used.
            string serverDataPath = applicationDataPath + "\\Server.xml";
            ConfigurationData currentServerData = new ConfigurationData();
            XmlSerializer deserializer = new XmlSerializer(typeof(ConfigurationData));

            if (File.Exists(serverDataPath))
            {
                // The file is opened for reading only while it is deserialised and is closed right
                // after.
                FileStream fstream = new FileStream(serverDataPath, FileMode.Open);
                currentServerData = (ConfigurationData)deserializer.Deserialize(fstream);
                fstream.Close();

                return currentServerData.CurrentLanguage;
            }
            else
            {
                return "en";
            }
        }

        private bool ApplyLanguageOnlyInClient()
        {
            string serverDataPath = applicationDataPath + "\\Server.xml";
            ConfigurationData currentServerData = new ConfigurationData();
            XmlSerializer deserializer = new XmlSerializer(typeof(ConfigurationData));

            if (File.Exists(serverDataPath))
            {
                FileStream fstream = new FileStream(serverDataPath, FileMode.Open);
                currentServerData = (ConfigurationData)deserializer.Deserialize(fstream);
                fstream.Close();
            }

            // Requires the exact text "TRUE"; any other text, including "True", gives false.
            // Without the file, a default ConfigurationData is checked instead.
            if (currentServerData.ApplyLanguageOnlyInClient.ToString().Equals("TRUE"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private string GetTimeOutPeriod()
        {
            string serverDataPath = applicationDataPath + "\\Server.xml";
            ConfigurationData currentServerData = new ConfigurationData();
            XmlSerializer deserializer = new XmlSerializer(typeof(ConfigurationData));

            if (File.Exists(serverDataPath))
            {
                FileStream fstream = new FileStream(serverDataPath, FileMode.Open);
                currentServerData = (ConfigurationData)deserializer.Deserialize(fstream);
                fstream.Close();

                // Returned as text and parsed by LogOn; "60" is used when Server.xml does not
                // exist.
                return currentServerData.Timeout;
            }
            else
            {
                return "60";
            }
        }

        private string[] GetLogOnData()
        {
            // Two slots, user name then default server; both stay null when Server.xml does not
            // exist.
            string[] result = new String[2];
            string serverDataPath = applicationDataPath + "\\Server.xml";
            ConfigurationData currentServerData = new ConfigurationData();
            XmlSerializer deserializer = new XmlSerializer(typeof(ConfigurationData));

            if (File.Exists(serverDataPath))
            {
                FileStream fstream = new FileStream(serverDataPath, FileMode.Open);
                currentServerData = (ConfigurationData)deserializer.Deserialize(fstream);
                fstream.Close();

                // The user name is upper-cased for display in the connected status text.
                result[0]= currentServerData.Username.ToUpper();
                result[1]= currentServerData.DefaultServer;
            }
            return result;
        }

        private void SetPaths(JobDriver jobDriver)
        {
            string serverDataPath = applicationDataPath + "\\Server.xml";
            ConfigurationData currentServerData = new ConfigurationData();
            XmlSerializer deserializer = new XmlSerializer(typeof(ConfigurationData));

            if (File.Exists(serverDataPath))
            {
                FileStream fstream = new FileStream(serverDataPath, FileMode.Open);
                currentServerData = (ConfigurationData)deserializer.Deserialize(fstream);
                fstream.Close();
            }

            // Each entry is matched on its exact FileType text. Unknown types are skipped, and a
            // later entry of the same type overrides an earlier one.
            FileLocation[] locations = currentServerData.Paths;
            for (int i = 0; i < locations.Length; i++)
            {
                if (locations[i].FileType.Equals("Export Root Path"))
                {
                    jobDriver.ExportPath = locations[i].Location;
                }
                else if (locations[i].FileType.Equals("Import Root Path"))
                {
                    jobDriver.ImportPath = locations[i].Location;
                }
                else if (locations[i].FileType.Equals("Log Files"))
                {
                    jobDriver.LogPath = locations[i].Location;
                }
            }
        }

        private void SaveCommandLineConfig(string username, string defaultServer)
        {
            string serverDataPath = applicationDataPath + "\\Server.xml";

            ConfigurationData currentServerData = new ConfigurationData();
            XmlSerializer deserializer = new XmlSerializer(typeof(ConfigurationData));

            if (File.Exists(serverDataPath))
            {
                FileStream fstream = new FileStream(serverDataPath, FileMode.Open);
                currentServerData = (ConfigurationData)deserializer.Deserialize(fstream);
                fstream.Close();
            }

            // The user name is replaced outright. The server list below is rebuilt so the new
            // default server is not also listed as an alternative.
            currentServerData.Username = username;

            // Collects the saved server list plus the previous default, when there is one. For
            // example list [A, B] with default C and new default B gives [A, B, C], then list [A,
            // C] with default B.
            System.Collections.ArrayList existingServerNames = new System.Collections.ArrayList();
            for (int i = 0; i < currentServerData.ConnectString.Count; i++)
            {
                existingServerNames.Add(currentServerData.ConnectString[i]);
            }

            // The list is cleared before it is rebuilt, so entries equal to the new default are
            // dropped.
            currentServerData.ConnectString.Clear();

            if (currentServerData.DefaultServer.ToString() != "")
            {
                existingServerNames.Add(currentServerData.DefaultServer);
            }

            for (int i = 0; i < existingServerNames.Count; i++)
            {
                if (!(existingServerNames[i].Equals(defaultServer)))
                {
                    currentServerData.ConnectString.Add(existingServerNames[i].ToString());
                }
            }
            currentServerData.DefaultServer = defaultServer;

            // The folder may not exist yet on the first run, so it is created before the file is
            // written.
            if (!Directory.Exists(applicationDataPath))
            {
                Directory.CreateDirectory(applicationDataPath);
            }

            XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationData));
            // false overwrites Server.xml in full with the updated settings.
            TextWriter textWriter = new StreamWriter(serverDataPath, false);
            serializer.Serialize(textWriter, currentServerData);
            textWriter.Close();
        }

        private void CreateLogForSchedule(string logState, string logMsg)
        {
            try
            {
                // The logs folder under the driver's default path is created when it is missing.
                if (!Directory.Exists(jobDriver.DefaultFilePath + "\\logs\\"))
                {
                    Directory.CreateDirectory(jobDriver.DefaultFilePath + "\\logs\\");
                }

                //'create the file if it doesn't exist , and open it for writing 
                FileStream tfile = new FileStream(jobDriver.DefaultFilePath + "\\logs\\ScheduledTaskLog.txt",
                    FileMode.OpenOrCreate, FileAccess.Write);
                StreamWriter w = new StreamWriter(tfile);

                //'seek the end of the file 
                w.BaseStream.Seek(0, SeekOrigin.End);

                // Seeking to the end makes each call append. With state "Started" the line reads
                // "Started :" plus the current time, then " :" and the message, followed by "\n"
                // and the writer's own line end.
                w.WriteLine(logState + " :" + System.DateTime.Now.ToString() + " :" + logMsg + " \n");

                //'write the updated text to the end of the file and close it 
                w.Flush();
                w.Close();
            }
            catch (Exception e)
            {
                this.Close();
            }
        }

        private void ChangeServerLanguage()
        {
            // In client-only mode the connection gets no locale. Otherwise the driver maps the
            // client language code, and an empty mapping falls back to "en-US". The connection
            // must already be set.
            if (ApplyLanguageOnlyInClient())
            {
                // Make the rfc header empty
                connection.Locale = null;
            }
            else
            {
                // Update server data and make the connection refresh
                string currentLanguage = jobDriver.GetLanguageRfcValue(GetCurrentLanguage());

                // If the value is given otherwise connect with out specifying a value
                if (currentLanguage != "")
                {
                    connection.Locale = currentLanguage;
                }
                else
                {
                    // Default it back to English
                    connection.Locale = "en-US";
                }
            }
        }

        private void InitializeDefaultDataSet()
        {
            // Handing the connection to the driver must come first, because the help base address
            // read next comes from the driver.
            jobDriver.Connection = connection;

            // The help base is copied to the help link, the portlet, the job detail and the task
            // pane, so all of them open pages from one place.
            helpLink1.BaseURL = jobDriver.URL_HELP_BASE;
            helpLink1.Portlet = "ManageJob";

            jobPortlet1.URL_Help_Base = jobDriver.URL_HELP_BASE;
            jobDetail.URL_Help_Base = jobDriver.URL_HELP_BASE;
            taskPane.URL_Help_Base = jobDriver.URL_HELP_BASE;

            // Show job detail after login
            ViewControl(jobDetail, translator.GetTermValue("ClientLabel.JobDetail"));

            // Display the Job Portlet after log on
            ((System.Windows.Forms.Control)jobPortlet1).Visible = true;
        }

        private void SetDefaultPathBasedOnOS()
        {
            // Starts from the executable's folder and moves to the roaming application data folder
            // only for Windows NT versions 6.1 and above. For example 6.0 keeps the executable
            // folder, while 6.1 and 10.0 use application data.
            OperatingSystem osInfo = System.Environment.OSVersion;
            applicationDataPath = System.Windows.Forms.Application.StartupPath;

            if (osInfo.Platform.Equals(PlatformID.Win32NT))
            {
                if (osInfo.Version.Major.Equals(6))
                {
                    if (osInfo.Version.Minor >= 1)
                    {
                        // For example, this resolves to "%APPDATA%\WELTADOR Applications\Asset
                        // Information Integration Manager 1.4.0". Server.xml, xml and logs live
                        // below it.
                        applicationDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\WELTADOR Applications\Asset Information Integration Manager 1.4.0";
                    }
                }
                else if (osInfo.Version.Major > 6)
                {
                    applicationDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\WELTADOR Applications\Asset Information Integration Manager 1.4.0";
                }
            }
        }

        #endregion
    }
}
