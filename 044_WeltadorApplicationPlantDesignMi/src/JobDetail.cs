/*
 * A Windows Forms user control that shows and edits one migration job's header record and hosts
 * export and import integration-package pages plus a history list. When the JobDriver reports a
 * connection or a new default job, QueryDefaultJob loads the job row into dataSet. bindingList
 * carries that row into the text boxes, and the job's ACTIVE flags and history rows are then read
 * back. A private CurrentState value, changed only through SetCurrentState, decides which boxes
 * are editable, which toolbar buttons work and whether the job-type check boxes and tabs respond.
 * Toolbar clicks reach NewRecord, SaveChanges, DeleteRecord or QueryJob, and the host hears about
 * changes through four public events. JobDriver, PluginManager and Translator are dereferenced
 * without null checks, so the host assigns them before the control loads or a connection arrives.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Data;
using Weltador.Elredor.Data;
using Weltador.Application.AiimJobManagement;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.PluginManager;
using Weltador.Application.PlantDesign.CommonControls;
using Weltador.Application.PlantDesign.CommonControls.Help;
using Weltador.Application.PlantDesign.CommonControls.Task;

namespace Weltador.Application.PlantDesign.Migration
{
	/// <summary>
	/// The job header panel sits above a tab control. The Export and Import pages of that tab
	/// control can only be selected while the matching job property ACTIVE is "True", and the
	/// History page can always be selected.
	/// </summary>
	public class JobDetail : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// PlugInInitializeHandler passes true when a plug-in object is currently resolved for the
        /// job; ActiveHelpHandler passes the help keyword, which is always "ManageJob" here.
        /// </summary>
        public delegate void OpenJobOverviewHandler(object sender, OpenJobOverviewEventArgs e);
        public delegate void ActivePluginHandler(object sender, ActivePluginEventArgs e);
        public delegate void ActiveHelpHandler(object sender, string name);
        public delegate void PlugInInitializeHandler(object sender, bool existPlugIn);

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.Panel ompPanel;
        private System.Windows.Forms.Panel impPanel;

        private OutboundIntegrationPackage outboundIntegrationPackage1;
        private InboundIntegrationPackage inboundIntegrationPackage1;
        private System.ComponentModel.IContainer components;

        private AiimJobDataSet dataSet;
        private ElredorMasterBindingList bindingList;
        private AiimJobHistoryTable jobHistoryTable;
        private JobDriver jobDriver;        
        private LocalizeEngine translator;
        private CurrencyManager cm;
        /// <summary>
        /// Folder searched for Server.xml by GetMaxRecords; starts as the application startup
        /// folder and can be replaced through DefaultFilePath.
        /// </summary>
        private string defaultFilePath = System.Windows.Forms.Application.StartupPath;
        /// <summary>
        /// Holds a fresh GUID string that OnNewJobCreate installs as the driver's default job while
        /// a new job is being entered.
        /// </summary>
        private string tempJob;
        /// <summary>
        /// Last tab OnTabSelection settled on; it is the first fallback when the user picks a
        /// job-type tab whose type is inactive.
        /// </summary>
        private TabPage selectedTab;

        public event ActivePluginHandler PluginStateChange;
        public event OpenJobOverviewHandler OpenJobOverview;
        public event ActiveHelpHandler HelpKeyWordSetter;
        public event PlugInInitializeHandler PlugInInitialize;
        /// <summary>
        /// Characters rejected in a new job id by CheckJobIDInvalidChars; they are the characters
        /// Windows does not allow in file names.
        /// </summary>
        private string[] invalidChars = new string[] { @"\" , @"/" , @":" , @"*" , @"?" , @"<" , @">" , @"|" , "\""};
        private ListViewColumnSorter lvwSorter;
        /// <summary>
        /// ID picked in the plug-in dialog. tbPluginGUID_TextChanged falls back to it when the
        /// bound PluginName text does not resolve. It is reset to "" by save, new, delete and
        /// query.
        /// </summary>
        private string selectedPlugin = "";
        private PluginManager.PluginManager pluginManager;
        /// <summary>
        /// Plug-in resolved for the loaded job, or null; its null-ness is what OnPlugInInitialize
        /// reports to the host.
        /// </summary>
        private Plugin currentPlugin;
        private TextBox tbDescLong;
        private TextBox tbContact;
        private TextBox tbCompany;
        private TextBox tbDesc;
        private TextBox tbCreated;
        private TextBox tbCreatedBy;
        private TextBox tbJob;
        private TextBox tbPlugin;
        private ToolBarButton tbbNew;
        private ToolBarButton tbbSave;
        private ToolBarButton tbbSearch;
        private ToolBarButton tbbDelete;
        private ToolBarButton tbbSeparator;
        private TabPage tabConvertFromPlugin;
        /// <summary>
        /// IsUndefined means no job is loaded; the effect of each value on the controls is laid out
        /// in SetCurrentState.
        /// </summary>
        private enum CurrentState { IsNew, IsModified, IsUnchanged, IsDeleted, IsUndefined };
        /// <summary>
        /// fontDeleted strikes through the edit boxes while a job is marked for deletion but not
        /// yet saved.
        /// </summary>
        private Font fontRegular, fontDeleted;
        private TextBox tbPluginGUID;
        private HelpFile helpFile;
        /// <summary>
        /// Built in the constructor rather than in InitializeComponent so that its Format handler
        /// can render the CreatedDay value as short date and time.
        /// </summary>
        private Binding dateTimeBinding;
        private CheckBox chkExportActive;
        private CheckBox chkImportActive;
        private TabControl tabControlJobTypes;
        private TabPage tabPageExport;
        private TabPage tabPageImport;
        private TabPage tabPageHistory;
        private ColumnHeader colDate;
        private ColumnHeader colCreator;
        private ColumnHeader colAction;
        private ColumnHeader colInfo;
        /// <summary>
        /// Id of the loaded job, used to load and append history. Only QueryDefaultJob sets it, and
        /// only when a row was found, so otherwise it keeps its previous value.
        /// </summary>
        private string currentJobId;
        private ErrorProvider mandatoryJob;
        private ErrorProvider mandatoryDesc;
        private Button btnPlugIn;
        private GroupBox groupBoxOption;
        private Label labelDescriptionLong;
        private Label labelPlugInConfig;
        private Label labelCreatedBy;
        private Label labelDescription;
        private Label labelCreated;
        private Label labelCompany;
        private Label labelContact;
        private Label labelPlugIn;
        private Label labelJob;      
        private Label labelPlugInConfigView;
        private Panel panelJobDetails;
        private ListView listViewHistory;
        private ContextMenuStrip contextMenuHistory;
        private ToolStripMenuItem menuItemClearHistory;
        private CurrentState currentState;

        public JobDetail()
		{
            fontRegular = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            fontDeleted = new Font("Tahoma", 8.25F, FontStyle.Strikeout, GraphicsUnit.Point, ((Byte)(0)));

            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();

            // These three boxes are read-only in the designer; removing them from the tab order
            // makes Tab move only between editable fields.
            tbPlugin.TabStop = false;
            tbCreated.TabStop = false;
            tbCreatedBy.TabStop = false;
            // lvwSorter is still null here; InitializeSortingListView installs the working sorter
            // once the driver reports a connection.
            listViewHistory.ListViewItemSorter = lvwSorter;

            // The portlet name matches the keyword this control raises through HelpKeyWordSetter.
            helpFile = new HelpFile();
            helpFile.Portlet = "ManageJob";

            // formattingEnabled is true so the Format event fires; this must follow
            // InitializeComponent because bindingList is created there.
            dateTimeBinding = new Binding("Text", bindingList, "CreatedDay", true);
            dateTimeBinding.Format += new ConvertEventHandler(dateTimeBinding_Format);
            tbCreated.DataBindings.Add(dateTimeBinding);
		}

		
		/// <summary>
		/// Disposing components also releases everything registered with it in InitializeComponent:
		/// the binding list, image list, context menu and both error providers.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Docks the toolbar at the top, the details panel below it and the tab control into the
		/// remaining space. The text boxes bind to the bindingList columns JobId, Description,
		/// DescriptionLong, Company, Contract, CreatedBy and PluginName. Toolbar button Tags
		/// ("NEW", "SAVE", "SEARCH", "DELETE") drive toolBar1_ButtonClick, and tab Tags ("Export",
		/// "Import", "History") drive OnTabSelection. The Save button starts disabled.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobDetail));
            this.tabControlJobTypes = new System.Windows.Forms.TabControl();
            this.tabPageExport = new System.Windows.Forms.TabPage();
            this.outboundIntegrationPackage1 = new Weltador.Application.PlantDesign.Migration.OutboundIntegrationPackage();
            this.tabPageImport = new System.Windows.Forms.TabPage();
            this.inboundIntegrationPackage1 = new Weltador.Application.PlantDesign.Migration.InboundIntegrationPackage();
            this.tabPageHistory = new System.Windows.Forms.TabPage();
            this.listViewHistory = new System.Windows.Forms.ListView();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colCreator = new System.Windows.Forms.ColumnHeader();
            this.colAction = new System.Windows.Forms.ColumnHeader();
            this.colInfo = new System.Windows.Forms.ColumnHeader();
            this.contextMenuHistory = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemClearHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.ompPanel = new System.Windows.Forms.Panel();
            this.labelPlugInConfigView = new System.Windows.Forms.Label();
            this.tabConvertFromPlugin = new System.Windows.Forms.TabPage();
            this.impPanel = new System.Windows.Forms.Panel();
            this.labelPlugInConfig = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbbSeparator = new System.Windows.Forms.ToolBarButton();
            this.tbbNew = new System.Windows.Forms.ToolBarButton();
            this.tbbSave = new System.Windows.Forms.ToolBarButton();
            this.tbbSearch = new System.Windows.Forms.ToolBarButton();
            this.tbbDelete = new System.Windows.Forms.ToolBarButton();
            this.panelJobDetails = new System.Windows.Forms.Panel();
            this.groupBoxOption = new System.Windows.Forms.GroupBox();
            this.chkImportActive = new System.Windows.Forms.CheckBox();
            this.chkExportActive = new System.Windows.Forms.CheckBox();
            this.tbPlugin = new System.Windows.Forms.TextBox();
            this.tbPluginGUID = new System.Windows.Forms.TextBox();
            this.bindingList = new Weltador.Elredor.Data.ElredorMasterBindingList(this.components);
            this.dataSet = new Weltador.Application.AiimJobManagement.AiimJobDataSet();
            this.btnPlugIn = new System.Windows.Forms.Button();
            this.labelDescriptionLong = new System.Windows.Forms.Label();
            this.labelPlugIn = new System.Windows.Forms.Label();
            this.tbDescLong = new System.Windows.Forms.TextBox();
            this.tbContact = new System.Windows.Forms.TextBox();
            this.labelContact = new System.Windows.Forms.Label();
            this.tbCompany = new System.Windows.Forms.TextBox();
            this.labelCompany = new System.Windows.Forms.Label();
            this.tbDesc = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.tbCreated = new System.Windows.Forms.TextBox();
            this.labelCreated = new System.Windows.Forms.Label();
            this.tbCreatedBy = new System.Windows.Forms.TextBox();
            this.labelCreatedBy = new System.Windows.Forms.Label();
            this.tbJob = new System.Windows.Forms.TextBox();
            this.labelJob = new System.Windows.Forms.Label();
            this.mandatoryJob = new System.Windows.Forms.ErrorProvider(this.components);
            this.mandatoryDesc = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControlJobTypes.SuspendLayout();
            this.tabPageExport.SuspendLayout();
            this.tabPageImport.SuspendLayout();
            this.tabPageHistory.SuspendLayout();
            this.contextMenuHistory.SuspendLayout();
            this.tabConvertFromPlugin.SuspendLayout();
            this.impPanel.SuspendLayout();
            this.panelJobDetails.SuspendLayout();
            this.groupBoxOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mandatoryJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mandatoryDesc)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlJobTypes
            // 
            this.tabControlJobTypes.Controls.Add(this.tabPageExport);
            this.tabControlJobTypes.Controls.Add(this.tabPageImport);
            this.tabControlJobTypes.Controls.Add(this.tabPageHistory);
            this.tabControlJobTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlJobTypes.HotTrack = true;
            this.tabControlJobTypes.Location = new System.Drawing.Point(0, 216);
            this.tabControlJobTypes.Name = "tabControlJobTypes";
            this.tabControlJobTypes.SelectedIndex = 0;
            this.tabControlJobTypes.Size = new System.Drawing.Size(672, 312);
            this.tabControlJobTypes.TabIndex = 5;
            this.tabControlJobTypes.SelectedIndexChanged += new System.EventHandler(this.tabControlJobTypes_SelectedIndexChanged);
            this.tabControlJobTypes.MouseEnter += new System.EventHandler(this.Form_Click);
            // 
            // tabPageExport
            // 
            this.tabPageExport.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageExport.Controls.Add(this.outboundIntegrationPackage1);
            this.tabPageExport.Location = new System.Drawing.Point(4, 22);
            this.tabPageExport.Name = "tabPageExport";
            this.tabPageExport.Size = new System.Drawing.Size(664, 286);
            this.tabPageExport.TabIndex = 0;
            this.tabPageExport.Tag = "Export";
            this.tabPageExport.Text = "Export";
            // 
            // outboundIntegrationPackage1
            // 
            this.outboundIntegrationPackage1.BackColor = System.Drawing.SystemColors.Control;
            this.outboundIntegrationPackage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outboundIntegrationPackage1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.outboundIntegrationPackage1.Location = new System.Drawing.Point(0, 0);
            this.outboundIntegrationPackage1.Name = "outboundIntegrationPackage1";
            this.outboundIntegrationPackage1.Size = new System.Drawing.Size(664, 286);
            this.outboundIntegrationPackage1.TabIndex = 6;
            this.outboundIntegrationPackage1.MouseEnter += new System.EventHandler(this.Form_Click);
            // 
            // tabPageImport
            // 
            this.tabPageImport.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageImport.Controls.Add(this.inboundIntegrationPackage1);
            this.tabPageImport.Location = new System.Drawing.Point(4, 22);
            this.tabPageImport.Name = "tabPageImport";
            this.tabPageImport.Size = new System.Drawing.Size(664, 286);
            this.tabPageImport.TabIndex = 3;
            this.tabPageImport.Tag = "Import";
            this.tabPageImport.Text = "Import";
            this.tabPageImport.Click += new System.EventHandler(this.tabPageImport_Click);
            // 
            // inboundIntegrationPackage1
            // 
            this.inboundIntegrationPackage1.BackColor = System.Drawing.SystemColors.Control;
            this.inboundIntegrationPackage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inboundIntegrationPackage1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inboundIntegrationPackage1.Location = new System.Drawing.Point(0, 0);
            this.inboundIntegrationPackage1.Name = "inboundIntegrationPackage1";
            this.inboundIntegrationPackage1.Size = new System.Drawing.Size(664, 286);
            this.inboundIntegrationPackage1.TabIndex = 7;
            this.inboundIntegrationPackage1.MouseEnter += new System.EventHandler(this.Form_Click);
            // 
            // tabPageHistory
            // 
            this.tabPageHistory.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageHistory.Controls.Add(this.listViewHistory);
            this.tabPageHistory.Location = new System.Drawing.Point(4, 22);
            this.tabPageHistory.Name = "tabPageHistory";
            this.tabPageHistory.Size = new System.Drawing.Size(664, 286);
            this.tabPageHistory.TabIndex = 4;
            this.tabPageHistory.Tag = "History";
            this.tabPageHistory.Text = "History";
            // 
            // listViewHistory
            // 
            this.listViewHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDate,
            this.colCreator,
            this.colAction,
            this.colInfo});
            this.listViewHistory.ContextMenuStrip = this.contextMenuHistory;
            this.listViewHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewHistory.Location = new System.Drawing.Point(0, 0);
            this.listViewHistory.MultiSelect = false;
            this.listViewHistory.Name = "listViewHistory";
            this.listViewHistory.Size = new System.Drawing.Size(664, 286);
            this.listViewHistory.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewHistory.TabIndex = 7;
            this.listViewHistory.UseCompatibleStateImageBehavior = false;
            this.listViewHistory.View = System.Windows.Forms.View.Details;
            this.listViewHistory.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewHistory_ColumnClick);
            this.listViewHistory.MouseEnter += new System.EventHandler(this.Form_Click);
            // 
            // colDate
            // 
            this.colDate.Text = "Created Date";
            this.colDate.Width = 150;
            // 
            // colCreator
            // 
            this.colCreator.Text = "Created By";
            this.colCreator.Width = 125;
            // 
            // colAction
            // 
            this.colAction.Text = "Action";
            this.colAction.Width = 125;
            // 
            // colInfo
            // 
            this.colInfo.Text = "Info";
            this.colInfo.Width = 500;
            // 
            // contextMenuHistory
            // 
            this.contextMenuHistory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuHistory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemClearHistory});
            this.contextMenuHistory.Name = "contextMenuHistory";
            this.contextMenuHistory.Size = new System.Drawing.Size(216, 26);
            this.contextMenuHistory.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuHistory_Opening);
            // 
            // menuItemClearHistory
            // 
            this.menuItemClearHistory.Name = "menuItemClearHistory";
            this.menuItemClearHistory.Size = new System.Drawing.Size(215, 22);
            this.menuItemClearHistory.Text = "Clear History for the Job...";
            this.menuItemClearHistory.Click += new System.EventHandler(this.menuItemClearHistory_Click);
            // 
            // ompPanel
            // 
            this.ompPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ompPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ompPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ompPanel.Location = new System.Drawing.Point(0, 32);
            this.ompPanel.Name = "ompPanel";
            this.ompPanel.Size = new System.Drawing.Size(672, 150);
            this.ompPanel.TabIndex = 7;
            // 
            // labelPlugInConfigView
            // 
            this.labelPlugInConfigView.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlugInConfigView.Location = new System.Drawing.Point(8, 8);
            this.labelPlugInConfigView.Name = "labelPlugInConfigView";
            this.labelPlugInConfigView.Size = new System.Drawing.Size(328, 32);
            this.labelPlugInConfigView.TabIndex = 0;
            this.labelPlugInConfigView.Text = "Plug-in configuration view!";
            // 
            // tabConvertFromPlugin
            // 
            this.tabConvertFromPlugin.BackColor = System.Drawing.SystemColors.Control;
            this.tabConvertFromPlugin.Controls.Add(this.impPanel);
            this.tabConvertFromPlugin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabConvertFromPlugin.Location = new System.Drawing.Point(4, 22);
            this.tabConvertFromPlugin.Name = "tabConvertFromPlugin";
            this.tabConvertFromPlugin.Size = new System.Drawing.Size(672, 182);
            this.tabConvertFromPlugin.TabIndex = 2;
            this.tabConvertFromPlugin.Text = "Convert from plug-in";
            // 
            // impPanel
            // 
            this.impPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.impPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.impPanel.Controls.Add(this.labelPlugInConfig);
            this.impPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.impPanel.Location = new System.Drawing.Point(0, 32);
            this.impPanel.Name = "impPanel";
            this.impPanel.Size = new System.Drawing.Size(672, 150);
            this.impPanel.TabIndex = 8;
            // 
            // labelPlugInConfig
            // 
            this.labelPlugInConfig.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlugInConfig.Location = new System.Drawing.Point(8, 8);
            this.labelPlugInConfig.Name = "labelPlugInConfig";
            this.labelPlugInConfig.Size = new System.Drawing.Size(328, 32);
            this.labelPlugInConfig.TabIndex = 0;
            this.labelPlugInConfig.Text = "Plug-in configuration view!";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbSeparator,
            this.tbbNew,
            this.tbbSave,
            this.tbbSearch,
            this.tbbDelete});
            this.toolBar1.Divider = false;
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(672, 26);
            this.toolBar1.TabIndex = 9;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // tbbSeparator
            // 
            this.tbbSeparator.Name = "tbbSeparator";
            this.tbbSeparator.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbNew
            // 
            this.tbbNew.ImageIndex = 0;
            this.tbbNew.Name = "tbbNew";
            this.tbbNew.Tag = "NEW";
            // 
            // tbbSave
            // 
            this.tbbSave.Enabled = false;
            this.tbbSave.ImageIndex = 1;
            this.tbbSave.Name = "tbbSave";
            this.tbbSave.Tag = "SAVE";
            // 
            // tbbSearch
            // 
            this.tbbSearch.ImageIndex = 2;
            this.tbbSearch.Name = "tbbSearch";
            this.tbbSearch.Tag = "SEARCH";
            // 
            // tbbDelete
            // 
            this.tbbDelete.ImageIndex = 3;
            this.tbbDelete.Name = "tbbDelete";
            this.tbbDelete.Tag = "DELETE";
            // 
            // panelJobDetails
            // 
            this.panelJobDetails.BackColor = System.Drawing.SystemColors.Control;
            this.panelJobDetails.Controls.Add(this.groupBoxOption);
            this.panelJobDetails.Controls.Add(this.tbPlugin);
            this.panelJobDetails.Controls.Add(this.tbPluginGUID);
            this.panelJobDetails.Controls.Add(this.btnPlugIn);
            this.panelJobDetails.Controls.Add(this.labelDescriptionLong);
            this.panelJobDetails.Controls.Add(this.labelPlugIn);
            this.panelJobDetails.Controls.Add(this.tbDescLong);
            this.panelJobDetails.Controls.Add(this.tbContact);
            this.panelJobDetails.Controls.Add(this.labelContact);
            this.panelJobDetails.Controls.Add(this.tbCompany);
            this.panelJobDetails.Controls.Add(this.labelCompany);
            this.panelJobDetails.Controls.Add(this.tbDesc);
            this.panelJobDetails.Controls.Add(this.labelDescription);
            this.panelJobDetails.Controls.Add(this.tbCreated);
            this.panelJobDetails.Controls.Add(this.labelCreated);
            this.panelJobDetails.Controls.Add(this.tbCreatedBy);
            this.panelJobDetails.Controls.Add(this.labelCreatedBy);
            this.panelJobDetails.Controls.Add(this.tbJob);
            this.panelJobDetails.Controls.Add(this.labelJob);
            this.panelJobDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelJobDetails.Location = new System.Drawing.Point(0, 26);
            this.panelJobDetails.Name = "panelJobDetails";
            this.panelJobDetails.Size = new System.Drawing.Size(672, 190);
            this.panelJobDetails.TabIndex = 10;
            this.panelJobDetails.Click += new System.EventHandler(this.panelJobDetails_Click);
            this.panelJobDetails.MouseEnter += new System.EventHandler(this.Form_Click);
            // 
            // groupBoxOption
            // 
            this.groupBoxOption.Controls.Add(this.chkImportActive);
            this.groupBoxOption.Controls.Add(this.chkExportActive);
            this.groupBoxOption.Location = new System.Drawing.Point(8, 136);
            this.groupBoxOption.Name = "groupBoxOption";
            this.groupBoxOption.Size = new System.Drawing.Size(180, 48);
            this.groupBoxOption.TabIndex = 38;
            this.groupBoxOption.TabStop = false;
            this.groupBoxOption.Text = "Job Type";
            // 
            // chkImportActive
            // 
            this.chkImportActive.Location = new System.Drawing.Point(95, 16);
            this.chkImportActive.Name = "chkImportActive";
            this.chkImportActive.Size = new System.Drawing.Size(80, 24);
            this.chkImportActive.TabIndex = 1;
            this.chkImportActive.Text = "Import";
            this.chkImportActive.CheckedChanged += new System.EventHandler(this.chkBoxImportActive_CheckedChanged);
            // 
            // chkExportActive
            // 
            this.chkExportActive.Location = new System.Drawing.Point(9, 16);
            this.chkExportActive.Name = "chkExportActive";
            this.chkExportActive.Size = new System.Drawing.Size(80, 24);
            this.chkExportActive.TabIndex = 0;
            this.chkExportActive.Text = "Export";
            this.chkExportActive.CheckedChanged += new System.EventHandler(this.chkBoxExportActive_CheckedChanged);
            // 
            // tbPlugin
            // 
            this.tbPlugin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPlugin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPlugin.Location = new System.Drawing.Point(320, 104);
            this.tbPlugin.MaxLength = 20;
            this.tbPlugin.Name = "tbPlugin";
            this.tbPlugin.ReadOnly = true;
            this.tbPlugin.Size = new System.Drawing.Size(288, 21);
            this.tbPlugin.TabIndex = 35;
            // 
            // tbPluginGUID
            // 
            this.tbPluginGUID.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingList, "PluginName", true));
            this.tbPluginGUID.Location = new System.Drawing.Point(320, 104);
            this.tbPluginGUID.Name = "tbPluginGUID";
            this.tbPluginGUID.Size = new System.Drawing.Size(152, 21);
            this.tbPluginGUID.TabIndex = 36;
            this.tbPluginGUID.TextChanged += new System.EventHandler(this.tbPluginGUID_TextChanged);
            // 
            // bindingList
            // 
            this.bindingList.ContainerControl = this;
            this.bindingList.DataSet = this.dataSet;
            // 
            // btnPlugIn
            // 
            this.btnPlugIn.Location = new System.Drawing.Point(616, 104);
            this.btnPlugIn.Name = "btnPlugIn";
            this.btnPlugIn.Size = new System.Drawing.Size(24, 21);
            this.btnPlugIn.TabIndex = 37;
            this.btnPlugIn.Text = "...";
            this.btnPlugIn.Click += new System.EventHandler(this.btnPlugIn_Click);
            // 
            // labelDescriptionLong
            // 
            this.labelDescriptionLong.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescriptionLong.Location = new System.Drawing.Point(320, 8);
            this.labelDescriptionLong.Name = "labelDescriptionLong";
            this.labelDescriptionLong.Size = new System.Drawing.Size(250, 16);
            this.labelDescriptionLong.TabIndex = 34;
            this.labelDescriptionLong.Text = "Description Long";
            // 
            // labelPlugIn
            // 
            this.labelPlugIn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlugIn.Location = new System.Drawing.Point(320, 88);
            this.labelPlugIn.Name = "labelPlugIn";
            this.labelPlugIn.Size = new System.Drawing.Size(250, 16);
            this.labelPlugIn.TabIndex = 32;
            this.labelPlugIn.Text = "Plug-in:";
            // 
            // tbDescLong
            // 
            this.tbDescLong.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDescLong.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDescLong.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingList, "DescriptionLong", true));
            this.tbDescLong.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDescLong.Location = new System.Drawing.Point(320, 24);
            this.tbDescLong.MaxLength = 2000;
            this.tbDescLong.Multiline = true;
            this.tbDescLong.Name = "tbDescLong";
            this.tbDescLong.Size = new System.Drawing.Size(280, 61);
            this.tbDescLong.TabIndex = 31;
            this.tbDescLong.TextChanged += new System.EventHandler(this.editBox_TextChanged);
            // 
            // tbContact
            // 
            this.tbContact.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbContact.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingList, "Contract", true));
            this.tbContact.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbContact.Location = new System.Drawing.Point(160, 104);
            this.tbContact.MaxLength = 40;
            this.tbContact.Name = "tbContact";
            this.tbContact.Size = new System.Drawing.Size(152, 21);
            this.tbContact.TabIndex = 30;
            this.tbContact.TextChanged += new System.EventHandler(this.editBox_TextChanged);
            // 
            // labelContact
            // 
            this.labelContact.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelContact.Location = new System.Drawing.Point(160, 88);
            this.labelContact.Name = "labelContact";
            this.labelContact.Size = new System.Drawing.Size(152, 16);
            this.labelContact.TabIndex = 29;
            this.labelContact.Text = "Contact";
            // 
            // tbCompany
            // 
            this.tbCompany.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCompany.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingList, "Company", true));
            this.tbCompany.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCompany.Location = new System.Drawing.Point(160, 64);
            this.tbCompany.MaxLength = 40;
            this.tbCompany.Name = "tbCompany";
            this.tbCompany.Size = new System.Drawing.Size(152, 21);
            this.tbCompany.TabIndex = 28;
            this.tbCompany.TextChanged += new System.EventHandler(this.editBox_TextChanged);
            // 
            // labelCompany
            // 
            this.labelCompany.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCompany.Location = new System.Drawing.Point(160, 48);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.Size = new System.Drawing.Size(152, 16);
            this.labelCompany.TabIndex = 27;
            this.labelCompany.Text = "Company";
            // 
            // tbDesc
            // 
            this.tbDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDesc.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingList, "Description", true));
            this.tbDesc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDesc.Location = new System.Drawing.Point(160, 24);
            this.tbDesc.MaxLength = 80;
            this.tbDesc.Name = "tbDesc";
            this.tbDesc.Size = new System.Drawing.Size(152, 21);
            this.tbDesc.TabIndex = 26;
            this.tbDesc.TextChanged += new System.EventHandler(this.editBox_TextChanged);
            // 
            // labelDescription
            // 
            this.labelDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescription.Location = new System.Drawing.Point(160, 8);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(152, 16);
            this.labelDescription.TabIndex = 25;
            this.labelDescription.Text = "Description";
            // 
            // tbCreated
            // 
            this.tbCreated.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCreated.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCreated.Location = new System.Drawing.Point(8, 104);
            this.tbCreated.Name = "tbCreated";
            this.tbCreated.ReadOnly = true;
            this.tbCreated.Size = new System.Drawing.Size(136, 21);
            this.tbCreated.TabIndex = 24;
            // 
            // labelCreated
            // 
            this.labelCreated.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCreated.Location = new System.Drawing.Point(8, 88);
            this.labelCreated.Name = "labelCreated";
            this.labelCreated.Size = new System.Drawing.Size(136, 16);
            this.labelCreated.TabIndex = 23;
            this.labelCreated.Text = "Created";
            // 
            // tbCreatedBy
            // 
            this.tbCreatedBy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCreatedBy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingList, "CreatedBy", true));
            this.tbCreatedBy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCreatedBy.Location = new System.Drawing.Point(8, 64);
            this.tbCreatedBy.MaxLength = 40;
            this.tbCreatedBy.Name = "tbCreatedBy";
            this.tbCreatedBy.ReadOnly = true;
            this.tbCreatedBy.Size = new System.Drawing.Size(136, 21);
            this.tbCreatedBy.TabIndex = 22;
            // 
            // labelCreatedBy
            // 
            this.labelCreatedBy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCreatedBy.Location = new System.Drawing.Point(8, 48);
            this.labelCreatedBy.Name = "labelCreatedBy";
            this.labelCreatedBy.Size = new System.Drawing.Size(136, 16);
            this.labelCreatedBy.TabIndex = 21;
            this.labelCreatedBy.Text = "Created by";
            // 
            // tbJob
            // 
            this.tbJob.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbJob.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingList, "JobId", true));
            this.tbJob.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbJob.Location = new System.Drawing.Point(8, 24);
            this.tbJob.MaxLength = 20;
            this.tbJob.Name = "tbJob";
            this.tbJob.Size = new System.Drawing.Size(136, 21);
            this.tbJob.TabIndex = 20;
            this.tbJob.TextChanged += new System.EventHandler(this.editBox_TextChanged);
            // 
            // labelJob
            // 
            this.labelJob.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelJob.Location = new System.Drawing.Point(8, 8);
            this.labelJob.Name = "labelJob";
            this.labelJob.Size = new System.Drawing.Size(136, 16);
            this.labelJob.TabIndex = 19;
            this.labelJob.Text = "Job";
            // 
            // mandatoryJob
            // 
            this.mandatoryJob.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mandatoryJob.ContainerControl = this;
            // 
            // mandatoryDesc
            // 
            this.mandatoryDesc.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mandatoryDesc.ContainerControl = this;
            // 
            // JobDetail
            // 
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.tabControlJobTypes);
            this.Controls.Add(this.panelJobDetails);
            this.Controls.Add(this.toolBar1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "JobDetail";
            this.Size = new System.Drawing.Size(672, 528);
            this.Load += new System.EventHandler(this.JobDetail_Load);
            this.VisibleChanged += new System.EventHandler(this.JobDetail_VisibleChanged);
            this.tabControlJobTypes.ResumeLayout(false);
            this.tabPageExport.ResumeLayout(false);
            this.tabPageImport.ResumeLayout(false);
            this.tabPageHistory.ResumeLayout(false);
            this.contextMenuHistory.ResumeLayout(false);
            this.tabConvertFromPlugin.ResumeLayout(false);
            this.impPanel.ResumeLayout(false);
            this.panelJobDetails.ResumeLayout(false);
            this.panelJobDetails.PerformLayout();
            this.groupBoxOption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mandatoryJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mandatoryDesc)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #region public properties

        /// <summary>
        /// QueryDefaultJob and tbPluginGUID_TextChanged index into this manager's Plugins, so it
        /// must be assigned before any job is loaded.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PluginManager.PluginManager PluginManager
        {
            get { return pluginManager; }
            set {pluginManager = value;}
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public JobDriver JobDriver 
        { 
            get { return jobDriver; }
            set
            {
                // Handlers are attached on every assignment, and the same driver is passed on to
                // both integration packages.
                jobDriver = value;

                // ConnectionChanged triggers the first load, DefaultJobChanged reloads when the
                // default job switches, and DirtyProperty marks the job modified after any job
                // property change.
                jobDriver.ConnectionChanged += new EventHandler(this.jobDriver_ConnectionChanged);
                jobDriver.DefaultJobChanged += new EventHandler(this.jobDriver_DefaultJobChanged);
                jobDriver.DirtyProperty += new EventHandler(jobDriver_DirtyProperty);

                outboundIntegrationPackage1.JobDriver = jobDriver;
                inboundIntegrationPackage1.JobDriver  = jobDriver;

                // Both packages stay disabled until a job is loaded and its check box is ticked;
                // the CheckedChanged handlers enable them again.
                outboundIntegrationPackage1.Enabled = false;
                inboundIntegrationPackage1.Enabled = false;

                // Ends with no job loaded: edit boxes locked, only New and Search enabled, and the
                // History tab selected.
                SetCurrentState(CurrentState.IsUndefined);
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string URL_Help_Base
        {
            // Write-only; only the two packages receive this base URL. The control's own helpFile
            // takes its base from jobDriver.URL_HELP_BASE when a connection arrives.
            set
            {
                outboundIntegrationPackage1.URL_Help_Base = value;
                inboundIntegrationPackage1.URL_Help_Base = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LocalizeEngine Translator
        {
            get { return this.translator; }
            set
            {
                // Must be assigned before the control loads, because JobDetail_Load and every
                // message box read strings from it.
                this.translator = value;
                this.translator.TranslateForm("JobDetail", this);
                ArrayList columnHeaders = this.translator.TransformColumnHeaders("JobDetail.listViewHistory", listViewHistory.Columns.Count);
                // Headers are replaced only when the translator returns exactly one entry per
                // column (four). With three entries, for example, all four designer captions stay
                // in English.
                if (columnHeaders != null)
                {
                    if (columnHeaders.Count.Equals(this.listViewHistory.Columns.Count))
                    {
                        colDate.Text = columnHeaders[0].ToString();
                        colCreator.Text = columnHeaders[1].ToString();
                        colAction.Text = columnHeaders[2].ToString();
                        colInfo.Text = columnHeaders[3].ToString();
                    }
                }
                this.tbbNew.ToolTipText = translator.GetToolTip("New");
                this.tbbSave.ToolTipText = translator.GetToolTip("Save");
                // The Search button takes the "Query" tooltip term.
                this.tbbSearch.ToolTipText = translator.GetToolTip("Query");
                this.tbbDelete.ToolTipText = translator.GetToolTip("Delete");
                menuItemClearHistory.Text = translator.GetTermValue("JobDetail.menuItemClearHistory");

                this.outboundIntegrationPackage1.Translator = this.translator;
                this.inboundIntegrationPackage1.Translator = this.translator;
                this.helpFile.Translator = this.translator;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DefaultFilePath
        {
            // Write-only; only GetMaxRecords reads the stored path.
            set { this.defaultFilePath = value; }
            
        }
        #endregion
        #region private events

        private void jobDriver_ConnectionChanged(object sender, EventArgs e)
        {
            // Nothing happens when the connection is cleared. On a live connection the default job
            // and its history are loaded first, and then InitializeSortingListView sorts the
            // already filled history list by column 0.
            if (this.jobDriver.Connection != null)
            {
                QueryDefaultJob();
                InitializeSortingListView();
                helpFile.BaseURL = jobDriver.URL_HELP_BASE;
            }
        }
        
        private void jobDriver_DefaultJobChanged(object sender, EventArgs e)
        {
            // Reloads the header, flags and history for whatever job the driver now treats as
            // default.
            QueryDefaultJob();
        }

        private void jobDriver_DirtyProperty(object sender, EventArgs e)
        {
            // Only edit rights and buttons change (Save becomes enabled); the check boxes and tabs
            // keep the state they had.
            SetCurrentState(CurrentState.IsModified);
        }

        private void QueryDefaultJob()
        {
            try
            {
                // The driver fills a fresh table, whose rows are then loaded into the bound
                // dataSet so the text boxes show them.
                AiimJobTable aiimJobTable = new AiimJobTable();
                this.jobDriver.QueryDefaultJob(aiimJobTable);

                this.dataSet.AiimJobTable.LoadDataTable(aiimJobTable);
            }
            catch (Exception exc)
            {
                // With an inner exception its message becomes the text and the outer message the
                // caption. The method then carries on with whatever dataSet holds.
                if (exc.InnerException == null) MessageBox.Show(exc.Message, "AIIM Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else MessageBox.Show(exc.InnerException.Message, exc.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // With no row the state becomes IsUndefined, and currentJobId keeps its previous value
            // for the LoadJobHistory call below.
            if (this.dataSet.AiimJobTable.Count < 1)
            {
                SetCurrentState(CurrentState.IsUndefined);
                currentPlugin = null;
            }
            else
            {
                SetCurrentState(CurrentState.IsUnchanged);
                // Only the first row is used; any further rows are ignored.
                this.currentJobId = ((ElredorAlphaAttribute)(dataSet.AiimJobTable[0].JobId)).GetValue();
                currentPlugin = this.pluginManager.Plugins[((ElredorAlphaAttribute)(dataSet.AiimJobTable[0].PluginName)).GetValue()];
            }

            // The state is already set here, so ticking the boxes fires their CheckedChanged
            // handlers: under IsUnchanged they write the flags back and select tabs, under
            // IsUndefined they do nothing. The handlers run only if a box's value actually
            // changes.
            GetActiveInfo();
            LoadJobHistory(currentJobId);
        }

        private void InitializeProcessStates()
        {
            // Defaults for a new job: export and import off, history on. Values are stored as
            // "True"/"False" strings because OnTabSelection reads them back with bool.Parse.
            jobDriver.SetJobPropertyValue("EXPORT", "MAIN", "ACTIVE", "False");
            jobDriver.SetJobPropertyValue("IMPORT", "MAIN", "ACTIVE", "False");
            jobDriver.SetJobPropertyValue("HISTORY", "MAIN", "ACTIVE", "True");
        }
        
        private void tabPageImport_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the same embedded 8x8 icon on both error providers. The errors are set on the
        /// labels, not the text boxes, so the icons stay permanently beside "Job" and "Description"
        /// as markers of mandatory fields rather than as validation results.
        /// </summary>
        private void JobDetail_Load(object sender, System.EventArgs e)
        {
            System.Reflection.Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            // Embedded resource names carry the default namespace as a prefix, followed by the
            // file name.
            System.IO.Stream file = thisExe.GetManifestResourceStream("Weltador.Application.PlantDesign.Migration.Mandatory 8x8.ico");
            System.Drawing.Image image = System.Drawing.Image.FromStream(file);
            System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)image;
            
            IntPtr Hicon = bitmap.GetHicon();

            mandatoryJob.Icon = System.Drawing.Icon.FromHandle(Hicon);
            mandatoryJob.SetError(labelJob, translator.LoadString("TEXT_ERROR_MANDATORY_FIELD"));
            mandatoryJob.SetIconAlignment(labelJob, ErrorIconAlignment.BottomLeft);

            mandatoryDesc.Icon = System.Drawing.Icon.FromHandle(Hicon);
            mandatoryDesc.SetError(labelDescription, translator.LoadString("TEXT_ERROR_MANDATORY_FIELD"));
            mandatoryDesc.SetIconAlignment(labelDescription, ErrorIconAlignment.BottomLeft);
        }
        /// <summary>Selects the tab at the given index if its job type is active.
        /// Otherwise another permitted tab is selected: the previously selected one,
        /// the other active job type, or the history tab.
        /// </summary>
        public void OnTabSelection(int index)
        {
            // Tab indexes follow the order of Controls.Add: Export 0, Import 1, History 2.
            // bool.Parse throws unless the driver returns "True" or "False" (any case). Setting
            // SelectedTab raises SelectedIndexChanged, which calls back into this method; that
            // nested call ends at once because the new tab is allowed.
            switch (tabControlJobTypes.TabPages[index].Tag.ToString())
            {
                case "Export":
                        if (bool.Parse(jobDriver.GetJobPropertyValue("EXPORT", "MAIN", "ACTIVE")))
                        { 
                            tabControlJobTypes.SelectedTab = tabControlJobTypes.TabPages[index];
                        }
                        else
                        {
                            // Example: Import is selected and remembered, and the user clicks
                            // Export while export is inactive. SelectedTab now differs from
                            // selectedTab, so selection returns to Import. When the two are equal,
                            // for instance when the export box was just unticked on its own page,
                            // the code moves to Import if import is active and otherwise to
                            // History.
                            if (tabControlJobTypes.SelectedTab != null)
                            {
                                if (tabControlJobTypes.SelectedTab.Equals(selectedTab))
                                {
                                    if (bool.Parse(jobDriver.GetJobPropertyValue("IMPORT", "MAIN", "ACTIVE")))
                                    {
                                        tabControlJobTypes.SelectedTab = tabPageImport;
                                    }
                                    else
                                    {
                                        tabControlJobTypes.SelectedTab = tabPageHistory;
                                    }
                                }
                                else
                                {
                                    tabControlJobTypes.SelectedTab = selectedTab;
                                }
                            }
                            else
                            {
                                // With no selected tab the remembered tab is restored.
                                tabControlJobTypes.SelectedTab = selectedTab;
                            }
                        }
                        break;
                case "Import":
                        if (bool.Parse(jobDriver.GetJobPropertyValue("IMPORT", "MAIN", "ACTIVE")))
                        { 
                            tabControlJobTypes.SelectedTab = tabControlJobTypes.TabPages[index];
                        }
                        else
                        {
                            if (tabControlJobTypes.SelectedTab != null)
                            {
                                if (tabControlJobTypes.SelectedTab.Equals(selectedTab))
                                {
                                    if (bool.Parse(jobDriver.GetJobPropertyValue("EXPORT", "MAIN", "ACTIVE")))
                                    {
                                        tabControlJobTypes.SelectedTab = tabPageExport;
                                    }
                                    else
                                    {
                                        tabControlJobTypes.SelectedTab = tabPageHistory;
                                    }
                                }
                                else
                                {
                                    tabControlJobTypes.SelectedTab = selectedTab;
                                }
                            }
                            else
                            {
                                tabControlJobTypes.SelectedTab = selectedTab;
                            }
                            
                        }
                        break;

                case "History":
                        tabControlJobTypes.SelectedTab = tabPageHistory;
                        break;
            }
            // Called for every index change, so selectedTab always ends up as the tab actually
            // shown.
            selectedTab = tabControlJobTypes.SelectedTab;
        }

        private void editBox_TextChanged(object sender, EventArgs e)
        {
            // An enabled Save button marks unsaved changes for SaveOnExit, QueryJob and NewRecord.
            // Text pushed in by the binding during a load also fires this handler, and loading
            // paths then call SetCurrentState, which sets Save again.
            this.tbbSave.Enabled = true;
        }

        private void JobDetail_VisibleChanged(object sender, System.EventArgs e)
		{
            // Each time the control becomes visible, Save is disabled and any pending-change mark
            // is dropped.
            if (this.Visible)
            this.tbbSave.Enabled = false;
		}
        
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // The button's Tag string set in InitializeComponent selects the action; the separator
            // has no Tag.
            switch(e.Button.Tag.ToString())
            {
                case "NEW":    NewRecord(); break;
                case "SAVE":   SaveChanges(); break;
                case "DELETE": DeleteRecord(); break;
                case "SEARCH": QueryJob(); break;
                default: break;
            }
        }
        
        private void tbPluginGUID_TextChanged(object sender, System.EventArgs e)
        {
            // The text is the bound PluginName. When it does not resolve, the ID last chosen in
            // the dialog is tried. Failing that, an empty box shows "not selected" and a non-empty
            // box shows "not installed".
            currentPlugin = pluginManager.Plugins[tbPluginGUID.Text];

            if (currentPlugin != null)
            {
                tbPlugin.Text = currentPlugin.ProductName + " " + currentPlugin.ProductVersion;
            }
            else 
            {
                currentPlugin = pluginManager.Plugins[selectedPlugin];
                if (currentPlugin != null)
                {
                    tbPlugin.Text = currentPlugin.ProductName + " " + currentPlugin.ProductVersion;                    
                }
                else if (tbPluginGUID.Text.Length > 0)
                {
                    tbPlugin.Text = translator.LoadString("TEXT_CURRENT_PLUGIN_NOT_INSTALLED");
                }
                else
                {
                    tbPlugin.Text = translator.LoadString("TEXT_PLUGIN_NOT_SELECTED");
                }
            }
            // Runs for every text change, so the host learns at once whether a plug-in is
            // resolved.
            OnPlugInInitialize();
        }
        
        private void btnPlugIn_Click(object sender, System.EventArgs e)
        {
            // A job marked for deletion keeps its plug-in until the delete is saved.
            if (!currentState.Equals(CurrentState.IsDeleted))
            {
                PluginSelector pluginDialog = new PluginSelector(pluginManager);
                pluginDialog.Translator = this.translator;
                pluginDialog.JobDriver = this.jobDriver;
                pluginDialog.SelectedPlugin = GetCurrentPlugin();

                DialogResult dialogresult = pluginDialog.ShowDialog();
                if (dialogresult == DialogResult.OK)
                {
                    // Setting tbPluginGUID.Text fires tbPluginGUID_TextChanged, which resolves and
                    // displays the plug-in. A new job stays IsNew so its id remains editable and
                    // New stays disabled.
                    selectedPlugin = pluginDialog.SelectedPlugin.ID;
                    tbPluginGUID.Text = pluginDialog.SelectedPlugin.ID;
                    if (currentState != CurrentState.IsNew)
                    {
                        SetCurrentState(CurrentState.IsModified);
                    }
                }
                else if (dialogresult == DialogResult.No)
                {
                    // DialogResult.No means the user removed the plug-in; any other result, such
                    // as Cancel, leaves everything unchanged.
                    selectedPlugin = "";
                    tbPluginGUID.Text = "";
                    if (currentState != CurrentState.IsNew)
                    {
                        SetCurrentState(CurrentState.IsModified);
                    }
                }
            }
        }

        /// <summary>
        /// Matches by the display text "ProductName ProductVersion" in tbPlugin rather than by ID,
        /// so it returns null while tbPlugin shows a "not installed" or "not selected" message.
        /// </summary>
        private Plugin GetCurrentPlugin()
        {
            if (currentPlugin == null)
            {
                return null;
            }

            foreach (Plugin plugin in pluginManager.Plugins)
            {
                if ((plugin.ProductName + " " + plugin.ProductVersion).Equals(tbPlugin.Text))
                {
                    return plugin;
                }
            }

            return null;
        }

        private string GetMaxRecords()
        {
            // MaxRecords comes back as text, or "200" when the file does not exist.
            string filePath = defaultFilePath + "\\Server.xml";
            ConfigurationData serverXml = new ConfigurationData();
            XmlSerializer ser = new XmlSerializer(typeof(ConfigurationData));

            // menuItemClearHistory_Click parses this value with int.Parse, so the configured value
            // must be a whole number.
            if (File.Exists(filePath))
            {
                FileStream fs = new FileStream(filePath,FileMode.Open);
                serverXml = (ConfigurationData)ser.Deserialize(fs);

                fs.Close();
                return serverXml.MaxRecords;
            }
            return "200";
        }
        #endregion

        #region private methods

        /// <summary>
        /// Tells the host that the export or import job type was switched on or off.
        /// </summary>
        private void OnPluginStateChange(ActivePluginType activePluginType, bool isActive)
        {
            if (this.PluginStateChange != null)
                this.PluginStateChange (this, new ActivePluginEventArgs(activePluginType,isActive));
        }

        private void OnActiveHelpChange(string name)
        {
            if (this.HelpKeyWordSetter != null)
                this.HelpKeyWordSetter (this, name);
        }

        private void chkBoxImportActive_CheckedChanged(object sender, System.EventArgs e)
        {
            // Under IsUndefined no job is loaded, so a tick change only alters the box and is not
            // written to the driver.
            if (currentState != CurrentState.IsUndefined)
            {
                jobDriver.SetJobPropertyValue("IMPORT", "MAIN", "ACTIVE", this.chkImportActive.Checked.ToString());
                // Re-evaluates the Import tab with the new flag, which moves the selection
                // elsewhere if import was just switched off and the Import tab is shown.
                this.OnTabSelection(1);
                OnPluginStateChange(ActivePluginType.Import, chkImportActive.Checked);
                this.inboundIntegrationPackage1.Enabled = this.chkImportActive.Checked;
                // When import is switched on and the job's IntegrationPackage site setting is
                // empty, it defaults to "Use"; the export handler sets no such default.
                if (chkImportActive.Checked && jobDriver.GetJobPropertyValue("IMPORT", "Site", "IntegrationPackage").Equals(""))
                {
                    jobDriver.SetJobPropertyValue("IMPORT", "Site", "IntegrationPackage", "Use");
                }
            }
        }

        private void chkBoxExportActive_CheckedChanged(object sender, System.EventArgs e)
        {
            if (currentState != CurrentState.IsUndefined)
            {
                jobDriver.SetJobPropertyValue("EXPORT", "MAIN", "ACTIVE", this.chkExportActive.Checked.ToString());
                this.OnTabSelection(0);
                OnPluginStateChange(ActivePluginType.Export, chkExportActive.Checked);
                this.outboundIntegrationPackage1.Enabled = this.chkExportActive.Checked;
            }
        }

        private void dateTimeBinding_Format(object sender, ConvertEventArgs e)
        {
            // The value is shown as short date and short time in the current culture, joined by a
            // space.
            // Under Mono the binding hands over the row's typed attribute, not the column value.
            DateTime created = e.Value is ElredorTimeStampAttribute ? ((ElredorTimeStampAttribute)e.Value).GetValue(default(DateTime)) : (DateTime)e.Value;
            e.Value = created.ToShortDateString() + " " + created.ToShortTimeString();
        }

        private void listViewHistory_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The new order is the opposite of the previous sorter's order, whichever column that
            // sorter used. Example: after an ascending sort on column 0, clicking column 2 sorts
            // column 2 descending.
            if (lvwSorter.Order == SortOrder.Ascending)
            {
                lvwSorter = new ListViewColumnSorter(e.Column, SortOrder.Descending);
            }
            else
            {
                lvwSorter = new ListViewColumnSorter(e.Column, SortOrder.Ascending);
            }
            listViewHistory.ListViewItemSorter = lvwSorter;
            listViewHistory.Sort();
        }

        private void tabControlJobTypes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The clicked index is only a request; OnTabSelection may pick another tab.
            this.OnTabSelection(((TabControl)sender).SelectedIndex);
        }

        private void panelJobDetails_Click(object sender, System.EventArgs e)
        {
            // Focusing the panel moves focus away from the edit boxes when the empty panel area is
            // clicked.
            OnActiveHelpChange("ManageJob");
            panelJobDetails.Focus();
        }

        private void Form_Click(object sender, System.EventArgs e)
        {
            // Wired to MouseEnter of the tabs, pages and panel, so merely hovering resets the help
            // keyword.
            OnActiveHelpChange("ManageJob");
        }

        private void menuItemClearHistory_Click(object sender, System.EventArgs e)
        {
            if (jobHistoryTable.Count > 0)
            {
                if (MessageBox.Show(translator.LoadString("TEXT_CLEAR_HISTORY"), translator.LoadString("TEXT_INFO_MSG"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    listViewHistory.Items.Clear();

                    // Deletes in batches of at most maxRecords rows. Example: 450 rows with
                    // maxRecords 200 gives counter = ceil(2.25) = 3 and batches 0–199, 200–399 and
                    // 400–449, because the last batch always runs to Rows.Count. With 150 rows
                    // counter is 1 and one batch holds all rows.
                    int maxRecords = int.Parse(GetMaxRecords());
                    int counter = jobHistoryTable.Rows.Count > maxRecords ? (int)Math.Ceiling((double)jobHistoryTable.Rows.Count / maxRecords) : 1;
                    for (int i = 0; i < counter; i++)
                    {
                        int maxIndex = maxRecords * (i + 1);
                        if (i.Equals(counter - 1)) 
                        {
                            maxIndex = jobHistoryTable.Rows.Count;
                        }
                        AiimJobHistoryTable tempHistoryTable = new AiimJobHistoryTable();
                        for (int j = maxRecords * i; j < maxIndex; j++)
                        {
                            tempHistoryTable.Add((AiimJobHistory)jobHistoryTable.Rows[j]);
                        }
                        jobDriver.JobHistoryDriver.DeleteHistory(tempHistoryTable);
                    }
                    // The list view was emptied before the deletes started; the in-memory table is
                    // emptied only after all batches have been sent.
                    jobHistoryTable.Rows.Clear();
                }
            }
        }

        private void contextMenuHistory_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The clear item is disabled whenever the list is empty.
            if (listViewHistory.Items.Count > 0)
            {
                menuItemClearHistory.Enabled = true;
            }
            else
            {
                menuItemClearHistory.Enabled = false;
            }
        }
        #endregion
        #region public methods
        /// <summary>
        /// A false result tells the caller to stay put. A true result is returned when nothing was
        /// pending, when the save succeeded, or when the user chose No. On No without closing,
        /// edits are dropped by reloading the default job and reinitializing both packages.
        /// </summary>
        public bool SaveOnExit(bool onClose)
        {
            if (this.tbbSave.Enabled)
            {
                DialogResult pressedBtn;
                pressedBtn
                    = MessageBox.Show(translator.LoadString("TEXT_INFO_SAVE_CHANGES"), translator.LoadString("TEXT_INFO_SAVE_CHANGES_TITLE"),
                                                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                if (pressedBtn.Equals(DialogResult.Yes))
                {
                    if (!SaveChanges()) return false;
                }
                else if (pressedBtn.Equals(DialogResult.Cancel))
                    return false;
                else
                {
                    if (!onClose)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        QueryDefaultJob();
                        SetCurrentState(CurrentState.IsUnchanged);
                        this.InitializeIntegrationPackages();
                        this.outboundIntegrationPackage1.InitializeJobProperties();
                        this.inboundIntegrationPackage1.InitializeJobProperties();
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            return true;
        }

        public void InitializeIntegrationPackages()
        {
            // Both packages reread their settings for the driver's current default job.
            this.outboundIntegrationPackage1.OnDefaultJobChanged();
            this.inboundIntegrationPackage1.OnDefaultJobChanged();
        }

        public void InitializeJobDetail()
        {
            // Public entry point for the host to reload the default job, its flags and its
            // history.
            QueryDefaultJob();
        }

        private void OnNewJobCreate()
        {
            // The placeholder GUID becomes the default job, so the packages' property reads and
            // writes go to it until the job is saved.
            this.tempJob = Guid.NewGuid().ToString();
            this.jobDriver.DefaultJob = this.tempJob;
            this.outboundIntegrationPackage1.RemoveCurrentView();
            this.outboundIntegrationPackage1.InitializeJobProperties();
            this.outboundIntegrationPackage1.SetInitialValues();
            
            this.inboundIntegrationPackage1.RemoveCurrentView();
            this.inboundIntegrationPackage1.InitializeJobProperties();
            this.inboundIntegrationPackage1.SetInitialValues();

            this.listViewHistory.Items.Clear();
            // The flags are written before the boxes are unticked. The earlier state may still be
            // active here, so the box handlers can write "False" again, which agrees with these
            // defaults.
            InitializeProcessStates();
            this.chkExportActive.Checked = false;
            this.chkImportActive.Checked = false;
            // IsNew makes the id editable, disables New and locks the check boxes and tabs.
            this.SetCurrentState(CurrentState.IsNew);
            OnPlugInInitialize();
            this.tbJob.ReadOnly = false;
            
        }

        private void OnPlugInInitialize()
        {
            // Passes true only while currentPlugin is non-null.
            if (this.PlugInInitialize != null)
                this.PlugInInitialize(this, currentPlugin != null);
        }

        private void GetActiveInfo()
        {
            string exportActive = this.jobDriver.GetJobPropertyValue("EXPORT", "MAIN", "ACTIVE");
            string importActive = this.jobDriver.GetJobPropertyValue("IMPORT", "MAIN", "ACTIVE");

            // A missing or unparsable flag counts as false.
            chkImportActive.Checked = GetBoolValue(importActive, false);
            chkExportActive.Checked = GetBoolValue(exportActive, false);

        }

        private bool GetBoolValue(string stringValue, bool defaultValue)
        {
            try
            {
                // bool.Parse accepts "True" or "False" in any case with surrounding white space;
                // null or any other text falls to the default.
                return bool.Parse(stringValue);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// With more than one match the host receives the whole table to show as an overview.
        /// </summary>
        private void OnOpenJobOverview(AiimJobTable jobs)
        {
            if(this.OpenJobOverview != null)
                this.OpenJobOverview(this,new OpenJobOverviewEventArgs(jobs));
        }

        private void InitializeSortingListView()
        {
            // A fresh sorter on column 0 replaces any column-click sorting each time a connection
            // arrives.
            this.lvwSorter = new ListViewColumnSorter(0);
            listViewHistory.ListViewItemSorter = lvwSorter;
            listViewHistory.Sort();
        }

        private void QueryJob()
        {
            DialogResult result;
            if (this.tbbSave.Enabled)
            {
                result
                     = MessageBox.Show(translator.LoadString("TEXT_INFO_SAVE_CHANGES"), translator.LoadString("TEXT_INFO_SAVE_CHANGES_TITLE"),
                                                             MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                // Yes saves first and stops if the save fails; Cancel aborts; No continues, and
                // the edits are discarded after the dialog closes.
                if (result.Equals(DialogResult.Yes))
                {
                    if (!SaveChanges()) return;
                }
                else if (result.Equals(DialogResult.Cancel))
                    return;
            }

            QueryJob queryJobForm = new QueryJob(jobDriver, this.translator as LocalizeEngine);
            result = queryJobForm.ShowDialog();

            // Save still enabled here means the user chose No, so the current job is reloaded to
            // throw away the edits whatever the dialog returns.
            if (this.tbbSave.Enabled)
            {
                selectedPlugin = "";
                this.QueryDefaultJob();
                SetCurrentState(CurrentState.IsUnchanged);
            }

            if (result.Equals(DialogResult.Cancel))
                return;

            AiimJobTable jobs = queryJobForm.Jobs;

            if (jobs == null)
            {
                SetCurrentState(CurrentState.IsUndefined);
                return;
            }

            // A single match becomes the user's default job; no match shows a message and leaves
            // no job loaded.
            if (jobs.Count == 1)
            {
                jobDriver.SetDefaultJobForUser(jobs[0].JobId.GetValue());
                SetCurrentState(CurrentState.IsUnchanged);
                InitializeIntegrationPackages();
            }
            else if (jobs.Count == 0)
            {
                MessageBox.Show(translator.LoadString("TEXT_INFO_NO_RECORDS"));
                SetCurrentState(CurrentState.IsUndefined);
            }
            else OnOpenJobOverview(jobs);
        }

        /// <summary>
        /// Save data to database
        /// </summary>
        /// <returns>If save return True</returns>
        private bool SaveChanges()
        {
            
            // Only new ids are checked for invalid characters, before the wait cursor is shown, so
            // a rejected id returns with the normal cursor.
            if (CheckJobIDInvalidChars()) return false;

            this.Cursor = Cursors.WaitCursor;
            // Validating the text boxes pushes their pending edits into the row (Mono's EndEdit
            // does not), and EndEdit ends the row's edit before it is validated or saved.
            this.ValidateChildren();
            this.bindingList.EndEdit();
            // Later plug-in resolution then depends only on the bound PluginName.
            selectedPlugin = "";

            bool alreadyExists = false;
            try
            {
                if (currentState == CurrentState.IsDeleted)
                {
                    // Clearing the plug-in text runs tbPluginGUID_TextChanged before the first row
                    // is deleted.
                    tbPluginGUID.Text = "";
                    jobDriver.DeleteJob(dataSet.AiimJobTable[0]);
                    SetCurrentState(CurrentState.IsUndefined);
                }
                else if (currentState == CurrentState.IsNew)
                {
                    // Checks the same two fields that carry the mandatory icons, reading the box
                    // text directly.
                    if (tbJob.Text.Equals(""))
                    {
                        MessageBox.Show(translator.LoadString("TEXT_ERROR_MISSING_JOBID"), translator.LoadString("TEXT_ERROR_MSG"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.tbJob.Focus();
                        this.Cursor = Cursors.Default;
                        return false;
                    }
                    else if (tbDesc.Text.Equals(""))
                    {
                        MessageBox.Show(translator.LoadString("TEXT_ERROR_MISSING_JOBDESC"), translator.LoadString("TEXT_ERROR_MSG"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.tbDesc.Focus();
                        this.Cursor = Cursors.Default;
                        return false;
                    }

                    // The driver sets alreadyExists. Only when it is true are the default flags
                    // written, the job properties saved, the job folder created and the state set
                    // to IsUnchanged; otherwise the job stays IsNew with Save enabled.
                    jobDriver.SaveAIIMJob(dataSet.AiimJobTable[0], ref alreadyExists);
                    if (alreadyExists)
                    {
                        InitializeProcessStates();
                        jobDriver.SaveJobProperties();
                        try
                        {
                            // A folder that cannot be created does not make the save report
                            // failure.
                            CreateJobFolder();
                        }
                        catch
                        { }
                        SetCurrentState(CurrentState.IsUnchanged);
                    }
                }
                else
                {
                    jobDriver.SaveAIIMJob(dataSet.AiimJobTable[0], ref alreadyExists);
                    if (alreadyExists)
                        SetCurrentState(CurrentState.IsUnchanged);
                }
            }
            catch (Exception exc)
            {
                // A false result makes SaveOnExit, QueryJob and NewRecord abort their action.
                if (exc.InnerException == null) MessageBox.Show(exc.Message, "AIIM Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else MessageBox.Show(exc.InnerException.Message, exc.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Cursor = Cursors.Default;
                return false;
            }
            this.Cursor = Cursors.Default;
            return true;
        }

        private bool CheckJobIDInvalidChars()
        {
            // Returns true when a character is rejected. Example: "A/B" fails at "/". Ids of
            // loaded jobs are read-only and are not checked.
            if (this.currentState == CurrentState.IsNew)
            {
                for (int i = 0; i < invalidChars.Length; i++)
                {
                    if (!tbJob.Text.IndexOf(invalidChars[i].ToString()).Equals(-1))
                    {
                        MessageBox.Show(translator.LoadString("TEXT_ERROR_INVALID_CHARS_IN_JOBID") + " / \\ : * ? \" < > |", translator.LoadString("TEXT_ERROR_INVALID_CHARACTERS"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.tbJob.Focus();
                        return true;
                    }
                }
            }
            return false;
        }
        public bool AddNewHistoryRecord(TaskTypeEnumeration taskTypeEnumeration, string taskDesc)
        {
            AiimJobHistory jobHistory = new AiimJobHistory();
            // The sequence number comes from the driver for the current job id; the history row is
            // not linked to the header row in dataSet.
            jobHistory.JobId.SetValue(this.currentJobId);
            jobHistory.SeqNo.SetValue(jobDriver.JobHistoryDriver.GetNextSequence(this.currentJobId));
            try
            {
                jobHistory.CreatedBy.SetValue(this.jobDriver.CurrentUser);
            }
            catch(Exception exc)
            {
                MessageBox.Show(exc.InnerException.Message, exc.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);         
                jobHistory.CreatedBy.SetValue(this.jobDriver.CurrentUser);
            }
            jobHistory.CreatedDate.SetValue(System.DateTime.Now);
            // The enum name is stored as the action; CreateHistoryOverviewRec later looks up its
            // display text under "TaskTypeEnumeration." plus that name.
            jobHistory.Action.SetValue(taskTypeEnumeration.ToString());
            jobHistory.Info.SetValue(taskDesc);
            
            // On a failed save the list is not reloaded; on success the whole history is reloaded
            // from the driver instead of one item being appended.
            if(!jobDriver.JobHistoryDriver.SaveHistory(jobHistory))
                return false;
            LoadJobHistory(this.currentJobId);
            this.listViewHistory.Refresh();
            return true;
        }

        private void CreateJobFolder() 
        {
            // ProjectPath is joined directly to the job name, so it must already end with a path
            // separator.
            string folderPath = jobDriver.ProjectPath + jobDriver.DefaultJob + "\\";
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
        }

        /// <summary>Loads jobHistory table from database. Writes those records to
        /// listViewHistory on the users screen.</summary>
        /// <param name = "jobId">The job id that we would like to reload.</param>
        private void LoadJobHistory(string jobId)
        {
            // The previous items are cleared first, and jobHistoryTable is replaced with the
            // driver's table, which menuItemClearHistory_Click later deletes from.
            listViewHistory.Items.Clear();
            this.jobHistoryTable = jobDriver.JobHistoryDriver.GetJobHistory(jobId);

            foreach (AiimJobHistory jobHistory in jobHistoryTable.Rows)
            {
                this.CreateHistoryOverviewRec(jobHistory);
            }
        }

        /// <summary>Creates a listviewItem to be added to the users listViewHistory. The 
        /// parameters in the created listviewItem will be the same as the ones in the 
        /// corresponding job history record.</summary>
        private ListViewItem CreateHistoryOverviewRec(AiimJobHistory jobHistory)
        {
            // The date column uses the attribute's own ToString, not the short date and time
            // format used for tbCreated. The action column shows the translated enum name.
            string[] itemParameters = new string[] {
                                                       jobHistory.CreatedDate.ToString(),
                                                       jobHistory.CreatedBy.ToString(),
                                                       translator.LoadString("TaskTypeEnumeration."+jobHistory.Action.ToString()),
                                                       jobHistory.Info.ToString()
                                                   };
            ListViewItem listViewItem = new ListViewItem(itemParameters, -1);
            listViewHistory.Items.Add(listViewItem);
            return listViewItem;
        }

        public void NewRecord()
        {
            // Ending the edit first pushes any pending box edit into the row before the
            // unsaved-changes check.
            this.bindingList.EndEdit();

            DialogResult result;
            if (this.tbbSave.Enabled)
            {
               result
                    = MessageBox.Show(translator.LoadString("TEXT_INFO_SAVE_CHANGES"), translator.LoadString("TEXT_INFO_SAVE_CHANGES_TITLE"), 
                                                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
               if (result.Equals(DialogResult.Yes))
               {
                   if (!SaveChanges()) return;
               }
               else if (result.Equals(DialogResult.Cancel))
                   return;
            }
            // The new row is added before OnNewJobCreate runs, so the bound boxes already show it,
            // with creation time and current user filled in, when the state becomes IsNew.
            this.dataSet.AiimJobTable.Rows.Clear();
            selectedPlugin = "";

            AiimJob aiimJob = (AiimJob)this.dataSet.AiimJobTable.NewRow();
            aiimJob.CreatedDay.SetValue(DateTime.Now);
            aiimJob.CreatedBy.SetValue(jobDriver.CurrentUser);
            this.dataSet.AiimJobTable.Add(aiimJob);

            OnNewJobCreate();
        }

        private void DeleteRecord()
        {
            this.bindingList.EndEdit();
            selectedPlugin = "";
            // Expects at least one row. An unsaved new row is discarded by reloading the default
            // job; the state becomes IsUnchanged only if that load returned a job, otherwise
            // QueryDefaultJob has already set IsUndefined.
            if (this.dataSet.AiimJobTable[0].RowState == ElredorDataRowState.Added)
            {
                QueryDefaultJob();
                this.outboundIntegrationPackage1.InitializeJobProperties();
                this.inboundIntegrationPackage1.InitializeJobProperties();
                if (this.dataSet.AiimJobTable.Count > 0)
                    SetCurrentState(CurrentState.IsUnchanged);
            }
            else SetCurrentState(CurrentState.IsDeleted);
        }

        private void SetEditBoxFont(Font font)
        {
            // All eight boxes share one font, so switching to fontDeleted strikes through the
            // whole header at once.
            tbJob.Font = font;
            tbCompany.Font = font;
            tbContact.Font = font;
            tbDesc.Font = font;
            tbDescLong.Font = font;
            tbCreated.Font = font;
            tbCreatedBy.Font = font;
            tbPlugin.Font = font;
        }

        private void SetEditEnableState(bool newMode, bool editMode)
        {
            // The job id can be typed only in new mode; the other four fields follow editMode. The
            // creator, created-date and plug-in boxes stay read-only from the designer.
            tbJob.ReadOnly = !newMode;
            tbCompany.ReadOnly = !editMode;
            tbContact.ReadOnly = !editMode; 
            tbDesc.ReadOnly = !editMode;
            tbDescLong.ReadOnly = !editMode;
        }

        private void SetToolBarButtonsState(bool NewEnabled, bool SaveEnabled, bool DeleteEnabled, bool SearchEnabled)
        {
            tbbNew.Enabled      = NewEnabled;
            tbbSave.Enabled     = SaveEnabled;
            tbbDelete.Enabled   = DeleteEnabled;
            tbbSearch.Enabled   = SearchEnabled;
        }

        private void SetTreeState(bool activeMode)
        {
            // Enables or locks the job-type boxes and the whole tab control together.
            chkExportActive.Enabled = activeMode;
            chkImportActive.Enabled = activeMode;
            tabControlJobTypes.Enabled = activeMode;
        }

        private void SetCurrentState(CurrentState state)
        {
            // IsModified and IsDeleted leave the check boxes and tabs as they were. IsUndefined
            // also forces the History tab, and IsNew disables New so a second new job cannot be
            // started before this one is saved or deleted.
            currentState = state;
            switch (currentState)
            {
                case CurrentState.IsUndefined:
                    SetEditBoxFont(fontRegular);
                    SetEditEnableState(false, false);
                    SetToolBarButtonsState(true, false, false, true);
                    this.OnTabSelection(2);
                    SetTreeState(false);
                    break;
                case CurrentState.IsUnchanged:
                    SetEditBoxFont(fontRegular);
                    SetEditEnableState(false, true);
                    SetToolBarButtonsState(true, false, true, true);
                    SetTreeState(true);
                    break;
                case CurrentState.IsModified:
                    SetEditBoxFont(fontRegular);
                    SetEditEnableState(false, true);
                    SetToolBarButtonsState(true, true, true, true);
                    break;
                case CurrentState.IsNew:
                    SetEditBoxFont(fontRegular);
                    SetEditEnableState(true, true);
                    SetToolBarButtonsState(false, true, true, true);
                    SetTreeState(false);
                    break;
                case CurrentState.IsDeleted:
                    SetEditBoxFont(fontDeleted);
                    SetEditEnableState(false, false);
                    SetToolBarButtonsState(true, true, false, true);
                    break;
            }
        }
        #endregion

    }

}
