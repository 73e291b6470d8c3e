namespace Weltador.Application.BusinessAnalytics.BARenderingServerConsole
{
   partial class frmConsole
   {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConsole));
         this.panel1 = new System.Windows.Forms.Panel();
         this.groupBoxCloudAccess = new System.Windows.Forms.GroupBox();
         this.buttonDeleteFilesFromFolder = new System.Windows.Forms.Button();
         this.textBoxAdditionalFolderPath = new System.Windows.Forms.TextBox();
         this.labelAdditionalFolder = new System.Windows.Forms.Label();
         this.buttonSignOut = new System.Windows.Forms.Button();
         this.buttonTestCloud = new System.Windows.Forms.Button();
         this.textBoxCloudMessages = new System.Windows.Forms.TextBox();
         this.textBoxAuthorityUri = new System.Windows.Forms.TextBox();
         this.labelAuthorityUri = new System.Windows.Forms.Label();
         this.buttonGrantCloudAccess = new System.Windows.Forms.Button();
         this.textBoxClientId = new System.Windows.Forms.TextBox();
         this.labelClientId = new System.Windows.Forms.Label();
         this.panelInfo = new System.Windows.Forms.Panel();
         this.labelInfo = new System.Windows.Forms.Label();
         this.groupBoxEventLog = new System.Windows.Forms.GroupBox();
         this.buttonRefreshLog = new System.Windows.Forms.Button();
         this.buttonClearLog = new System.Windows.Forms.Button();
         this.buttonShowAll = new System.Windows.Forms.Button();
         this.checkBoxAutoRefresh = new System.Windows.Forms.CheckBox();
         this.lblCloudAccessStatus = new System.Windows.Forms.Label();
         this.linkLblCloudAccessOptions = new System.Windows.Forms.LinkLabel();
         this.groupBoxService = new System.Windows.Forms.GroupBox();
         this.labelServiceStatusValue = new System.Windows.Forms.Label();
         this.checkBoxClearBeforeStart = new System.Windows.Forms.CheckBox();
         this.buttonStart = new System.Windows.Forms.Button();
         this.labelUser = new System.Windows.Forms.Label();
         this.buttonStop = new System.Windows.Forms.Button();
         this.labelEnvironment = new System.Windows.Forms.Label();
         this.labelServiceStatus = new System.Windows.Forms.Label();
         this.panel2 = new System.Windows.Forms.Panel();
         this.textBoxLogSearch = new System.Windows.Forms.TextBox();
         this.statusStrip1 = new System.Windows.Forms.StatusStrip();
         this.toolStripStatusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
         this.toolStripStatusLabelBuildDate = new System.Windows.Forms.ToolStripStatusLabel();
         this.listViewLog = new System.Windows.Forms.ListView();
         this.columnDate = new System.Windows.Forms.ColumnHeader();
         this.columnTime = new System.Windows.Forms.ColumnHeader();
         this.columnMessage = new System.Windows.Forms.ColumnHeader();
         this.timer1 = new System.Windows.Forms.Timer(this.components);
         this.panel1.SuspendLayout();
         this.groupBoxCloudAccess.SuspendLayout();
         this.panelInfo.SuspendLayout();
         this.groupBoxEventLog.SuspendLayout();
         this.groupBoxService.SuspendLayout();
         this.panel2.SuspendLayout();
         this.statusStrip1.SuspendLayout();
         this.SuspendLayout();
         // 
         // panel1
         // 
         this.panel1.Controls.Add(this.groupBoxCloudAccess);
         this.panel1.Controls.Add(this.panelInfo);
         this.panel1.Controls.Add(this.groupBoxEventLog);
         this.panel1.Controls.Add(this.lblCloudAccessStatus);
         this.panel1.Controls.Add(this.linkLblCloudAccessOptions);
         this.panel1.Controls.Add(this.groupBoxService);
         this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel1.Location = new System.Drawing.Point(0, 0);
         this.panel1.Name = "panel1";
         this.panel1.Size = new System.Drawing.Size(914, 282);
         this.panel1.TabIndex = 1;
         // 
         // groupBoxCloudAccess
         // 
         this.groupBoxCloudAccess.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         this.groupBoxCloudAccess.Controls.Add(this.buttonDeleteFilesFromFolder);
         this.groupBoxCloudAccess.Controls.Add(this.textBoxAdditionalFolderPath);
         this.groupBoxCloudAccess.Controls.Add(this.labelAdditionalFolder);
         this.groupBoxCloudAccess.Controls.Add(this.buttonSignOut);
         this.groupBoxCloudAccess.Controls.Add(this.buttonTestCloud);
         this.groupBoxCloudAccess.Controls.Add(this.textBoxCloudMessages);
         this.groupBoxCloudAccess.Controls.Add(this.textBoxAuthorityUri);
         this.groupBoxCloudAccess.Controls.Add(this.labelAuthorityUri);
         this.groupBoxCloudAccess.Controls.Add(this.buttonGrantCloudAccess);
         this.groupBoxCloudAccess.Controls.Add(this.textBoxClientId);
         this.groupBoxCloudAccess.Controls.Add(this.labelClientId);
         this.groupBoxCloudAccess.Location = new System.Drawing.Point(404, 47);
         this.groupBoxCloudAccess.Name = "groupBoxCloudAccess";
         this.groupBoxCloudAccess.Size = new System.Drawing.Size(502, 228);
         this.groupBoxCloudAccess.TabIndex = 10;
         this.groupBoxCloudAccess.TabStop = false;
         this.groupBoxCloudAccess.Text = "Cloud Access for [PDF generation] and [Excel previewing]";
         this.groupBoxCloudAccess.Visible = false;
         // 
         // buttonDeleteFilesFromFolder
         // 
         this.buttonDeleteFilesFromFolder.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.buttonDeleteFilesFromFolder.Location = new System.Drawing.Point(255, 95);
         this.buttonDeleteFilesFromFolder.Margin = new System.Windows.Forms.Padding(2);
         this.buttonDeleteFilesFromFolder.Name = "buttonDeleteFilesFromFolder";
         this.buttonDeleteFilesFromFolder.Size = new System.Drawing.Size(116, 23);
         this.buttonDeleteFilesFromFolder.TabIndex = 15;
         this.buttonDeleteFilesFromFolder.Text = "Delete Cloud Files";
         this.buttonDeleteFilesFromFolder.UseVisualStyleBackColor = true;
         this.buttonDeleteFilesFromFolder.Click += new System.EventHandler(this.buttonDeleteFilesFromFolder_Click);
         // 
         // textBoxAdditionalFolderPath
         // 
         this.textBoxAdditionalFolderPath.Location = new System.Drawing.Point(100, 68);
         this.textBoxAdditionalFolderPath.Name = "textBoxAdditionalFolderPath";
         this.textBoxAdditionalFolderPath.Size = new System.Drawing.Size(395, 20);
         this.textBoxAdditionalFolderPath.TabIndex = 12;
         this.textBoxAdditionalFolderPath.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAdditionalFolderPath_Validating);
         // 
         // labelAdditionalFolder
         // 
         this.labelAdditionalFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         this.labelAdditionalFolder.AutoSize = true;
         this.labelAdditionalFolder.Location = new System.Drawing.Point(8, 71);
         this.labelAdditionalFolder.Name = "labelAdditionalFolder";
         this.labelAdditionalFolder.Size = new System.Drawing.Size(88, 13);
         this.labelAdditionalFolder.TabIndex = 13;
         this.labelAdditionalFolder.Text = "Additional Folder:";
         // 
         // buttonSignOut
         // 
         this.buttonSignOut.Location = new System.Drawing.Point(380, 95);
         this.buttonSignOut.Name = "buttonSignOut";
         this.buttonSignOut.Size = new System.Drawing.Size(116, 23);
         this.buttonSignOut.TabIndex = 16;
         this.buttonSignOut.Text = "Sign Out from Cloud";
         this.buttonSignOut.UseVisualStyleBackColor = true;
         this.buttonSignOut.Click += new System.EventHandler(this.buttonSignOut_Click);
         // 
         // buttonTestCloud
         // 
         this.buttonTestCloud.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.buttonTestCloud.Location = new System.Drawing.Point(130, 95);
         this.buttonTestCloud.Margin = new System.Windows.Forms.Padding(2);
         this.buttonTestCloud.Name = "buttonTestCloud";
         this.buttonTestCloud.Size = new System.Drawing.Size(116, 23);
         this.buttonTestCloud.TabIndex = 14;
         this.buttonTestCloud.Text = "Test Cloud Access";
         this.buttonTestCloud.UseVisualStyleBackColor = true;
         this.buttonTestCloud.Click += new System.EventHandler(this.TestCloud_Click);
         // 
         // textBoxCloudMessages
         // 
         this.textBoxCloudMessages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         this.textBoxCloudMessages.Location = new System.Drawing.Point(7, 124);
         this.textBoxCloudMessages.Margin = new System.Windows.Forms.Padding(2);
         this.textBoxCloudMessages.Multiline = true;
         this.textBoxCloudMessages.Name = "textBoxCloudMessages";
         this.textBoxCloudMessages.ScrollBars = System.Windows.Forms.ScrollBars.Both;
         this.textBoxCloudMessages.Size = new System.Drawing.Size(488, 97);
         this.textBoxCloudMessages.TabIndex = 17;
         // 
         // textBoxAuthorityUri
         // 
         this.textBoxAuthorityUri.Location = new System.Drawing.Point(100, 44);
         this.textBoxAuthorityUri.Name = "textBoxAuthorityUri";
         this.textBoxAuthorityUri.Size = new System.Drawing.Size(395, 20);
         this.textBoxAuthorityUri.TabIndex = 11;
         this.textBoxAuthorityUri.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAuthorityUri_Validating);
         // 
         // labelAuthorityUri
         // 
         this.labelAuthorityUri.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         this.labelAuthorityUri.AutoSize = true;
         this.labelAuthorityUri.Location = new System.Drawing.Point(8, 47);
         this.labelAuthorityUri.Name = "labelAuthorityUri";
         this.labelAuthorityUri.Size = new System.Drawing.Size(73, 13);
         this.labelAuthorityUri.TabIndex = 5;
         this.labelAuthorityUri.Text = "Authority URI:";
         // 
         // buttonGrantCloudAccess
         // 
         this.buttonGrantCloudAccess.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.buttonGrantCloudAccess.Location = new System.Drawing.Point(6, 95);
         this.buttonGrantCloudAccess.Name = "buttonGrantCloudAccess";
         this.buttonGrantCloudAccess.Size = new System.Drawing.Size(116, 23);
         this.buttonGrantCloudAccess.TabIndex = 13;
         this.buttonGrantCloudAccess.Text = "Grant Cloud Access";
         this.buttonGrantCloudAccess.UseVisualStyleBackColor = true;
         this.buttonGrantCloudAccess.Click += new System.EventHandler(this.buttonGrantCloudAccess_Click);
         // 
         // textBoxClientId
         // 
         this.textBoxClientId.Location = new System.Drawing.Point(100, 20);
         this.textBoxClientId.Name = "textBoxClientId";
         this.textBoxClientId.Size = new System.Drawing.Size(395, 20);
         this.textBoxClientId.TabIndex = 10;
         this.textBoxClientId.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxClientId_Validating);
         // 
         // labelClientId
         // 
         this.labelClientId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         this.labelClientId.AutoSize = true;
         this.labelClientId.Location = new System.Drawing.Point(8, 25);
         this.labelClientId.Name = "labelClientId";
         this.labelClientId.Size = new System.Drawing.Size(50, 13);
         this.labelClientId.TabIndex = 0;
         this.labelClientId.Text = "Client ID:";
         // 
         // panelInfo
         // 
         this.panelInfo.Controls.Add(this.labelInfo);
         this.panelInfo.Location = new System.Drawing.Point(405, 47);
         this.panelInfo.Name = "panelInfo";
         this.panelInfo.Size = new System.Drawing.Size(500, 228);
         this.panelInfo.TabIndex = 15;
         // 
         // labelInfo
         // 
         this.labelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
         this.labelInfo.Location = new System.Drawing.Point(0, 0);
         this.labelInfo.Name = "labelInfo";
         this.labelInfo.Size = new System.Drawing.Size(500, 228);
         this.labelInfo.TabIndex = 9;
         this.labelInfo.Text = resources.GetString("labelInfo.Text");
         // 
         // groupBoxEventLog
         // 
         this.groupBoxEventLog.Controls.Add(this.buttonRefreshLog);
         this.groupBoxEventLog.Controls.Add(this.buttonClearLog);
         this.groupBoxEventLog.Controls.Add(this.buttonShowAll);
         this.groupBoxEventLog.Controls.Add(this.checkBoxAutoRefresh);
         this.groupBoxEventLog.Location = new System.Drawing.Point(7, 189);
         this.groupBoxEventLog.Name = "groupBoxEventLog";
         this.groupBoxEventLog.Size = new System.Drawing.Size(391, 86);
         this.groupBoxEventLog.TabIndex = 14;
         this.groupBoxEventLog.TabStop = false;
         this.groupBoxEventLog.Text = "Event Log";
         // 
         // buttonRefreshLog
         // 
         this.buttonRefreshLog.Location = new System.Drawing.Point(6, 22);
         this.buttonRefreshLog.Name = "buttonRefreshLog";
         this.buttonRefreshLog.Size = new System.Drawing.Size(116, 23);
         this.buttonRefreshLog.TabIndex = 4;
         this.buttonRefreshLog.Text = "Refresh";
         this.buttonRefreshLog.UseVisualStyleBackColor = true;
         this.buttonRefreshLog.Click += new System.EventHandler(this.buttonRefreshLog_Click);
         // 
         // buttonClearLog
         // 
         this.buttonClearLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.buttonClearLog.Location = new System.Drawing.Point(269, 51);
         this.buttonClearLog.Name = "buttonClearLog";
         this.buttonClearLog.Size = new System.Drawing.Size(116, 23);
         this.buttonClearLog.TabIndex = 7;
         this.buttonClearLog.Text = "Clear Log";
         this.buttonClearLog.UseVisualStyleBackColor = true;
         this.buttonClearLog.Click += new System.EventHandler(this.button4_Click);
         // 
         // buttonShowAll
         // 
         this.buttonShowAll.Location = new System.Drawing.Point(6, 51);
         this.buttonShowAll.Name = "buttonShowAll";
         this.buttonShowAll.Size = new System.Drawing.Size(116, 23);
         this.buttonShowAll.TabIndex = 6;
         this.buttonShowAll.Text = "Show All";
         this.buttonShowAll.UseVisualStyleBackColor = true;
         this.buttonShowAll.Click += new System.EventHandler(this.buttonShowAll_Click);
         // 
         // checkBoxAutoRefresh
         // 
         this.checkBoxAutoRefresh.AutoSize = true;
         this.checkBoxAutoRefresh.Location = new System.Drawing.Point(135, 26);
         this.checkBoxAutoRefresh.Name = "checkBoxAutoRefresh";
         this.checkBoxAutoRefresh.Size = new System.Drawing.Size(88, 17);
         this.checkBoxAutoRefresh.TabIndex = 5;
         this.checkBoxAutoRefresh.Text = "Auto Refresh";
         this.checkBoxAutoRefresh.UseVisualStyleBackColor = true;
         this.checkBoxAutoRefresh.CheckedChanged += new System.EventHandler(this.checkBoxAutoRefresh_CheckedChanged);
         this.checkBoxAutoRefresh.Click += new System.EventHandler(this.checkBoxAutoRefresh_Click);
         // 
         // lblCloudAccessStatus
         // 
         this.lblCloudAccessStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblCloudAccessStatus.Location = new System.Drawing.Point(637, 20);
         this.lblCloudAccessStatus.Name = "lblCloudAccessStatus";
         this.lblCloudAccessStatus.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.lblCloudAccessStatus.Size = new System.Drawing.Size(270, 24);
         this.lblCloudAccessStatus.TabIndex = 13;
         this.lblCloudAccessStatus.Tag = "";
         // 
         // linkLblCloudAccessOptions
         // 
         this.linkLblCloudAccessOptions.AutoSize = true;
         this.linkLblCloudAccessOptions.Location = new System.Drawing.Point(404, 20);
         this.linkLblCloudAccessOptions.Name = "linkLblCloudAccessOptions";
         this.linkLblCloudAccessOptions.Size = new System.Drawing.Size(223, 13);
         this.linkLblCloudAccessOptions.TabIndex = 8;
         this.linkLblCloudAccessOptions.TabStop = true;
         this.linkLblCloudAccessOptions.Text = "Show Cloud Access configuration... (Optional)";
         this.linkLblCloudAccessOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLblCloudAccessOptions_LinkClicked);
         // 
         // groupBoxService
         // 
         this.groupBoxService.Controls.Add(this.labelServiceStatusValue);
         this.groupBoxService.Controls.Add(this.checkBoxClearBeforeStart);
         this.groupBoxService.Controls.Add(this.buttonStart);
         this.groupBoxService.Controls.Add(this.labelUser);
         this.groupBoxService.Controls.Add(this.buttonStop);
         this.groupBoxService.Controls.Add(this.labelEnvironment);
         this.groupBoxService.Controls.Add(this.labelServiceStatus);
         this.groupBoxService.Location = new System.Drawing.Point(7, 13);
         this.groupBoxService.Name = "groupBoxService";
         this.groupBoxService.Size = new System.Drawing.Size(391, 165);
         this.groupBoxService.TabIndex = 11;
         this.groupBoxService.TabStop = false;
         this.groupBoxService.Text = "Service";
         // 
         // labelServiceStatusValue
         // 
         this.labelServiceStatusValue.AutoSize = true;
         this.labelServiceStatusValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelServiceStatusValue.Location = new System.Drawing.Point(48, 22);
         this.labelServiceStatusValue.Name = "labelServiceStatusValue";
         this.labelServiceStatusValue.Size = new System.Drawing.Size(0, 13);
         this.labelServiceStatusValue.TabIndex = 8;
         this.labelServiceStatusValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // checkBoxClearBeforeStart
         // 
         this.checkBoxClearBeforeStart.AutoSize = true;
         this.checkBoxClearBeforeStart.Location = new System.Drawing.Point(136, 50);
         this.checkBoxClearBeforeStart.Name = "checkBoxClearBeforeStart";
         this.checkBoxClearBeforeStart.Size = new System.Drawing.Size(158, 17);
         this.checkBoxClearBeforeStart.TabIndex = 2;
         this.checkBoxClearBeforeStart.Text = "Clear Event Log before start";
         this.checkBoxClearBeforeStart.UseVisualStyleBackColor = true;
         // 
         // buttonStart
         // 
         this.buttonStart.Location = new System.Drawing.Point(6, 46);
         this.buttonStart.Name = "buttonStart";
         this.buttonStart.Size = new System.Drawing.Size(116, 23);
         this.buttonStart.TabIndex = 1;
         this.buttonStart.Text = "Start";
         this.buttonStart.UseVisualStyleBackColor = true;
         this.buttonStart.EnabledChanged += new System.EventHandler(this.buttonStart_EnabledChanged);
         this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
         // 
         // labelUser
         // 
         this.labelUser.AutoSize = true;
         this.labelUser.Location = new System.Drawing.Point(10, 138);
         this.labelUser.Name = "labelUser";
         this.labelUser.Size = new System.Drawing.Size(35, 13);
         this.labelUser.TabIndex = 0;
         this.labelUser.Text = "User: ";
         // 
         // buttonStop
         // 
         this.buttonStop.Location = new System.Drawing.Point(6, 75);
         this.buttonStop.Name = "buttonStop";
         this.buttonStop.Size = new System.Drawing.Size(116, 23);
         this.buttonStop.TabIndex = 3;
         this.buttonStop.Text = "Stop";
         this.buttonStop.UseVisualStyleBackColor = true;
         this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
         // 
         // labelEnvironment
         // 
         this.labelEnvironment.AutoSize = true;
         this.labelEnvironment.Location = new System.Drawing.Point(10, 119);
         this.labelEnvironment.Name = "labelEnvironment";
         this.labelEnvironment.Size = new System.Drawing.Size(72, 13);
         this.labelEnvironment.TabIndex = 0;
         this.labelEnvironment.Text = "Environment: ";
         // 
         // labelServiceStatus
         // 
         this.labelServiceStatus.AutoSize = true;
         this.labelServiceStatus.Location = new System.Drawing.Point(8, 22);
         this.labelServiceStatus.Name = "labelServiceStatus";
         this.labelServiceStatus.Size = new System.Drawing.Size(40, 13);
         this.labelServiceStatus.TabIndex = 7;
         this.labelServiceStatus.Text = "Status:";
         // 
         // panel2
         // 
         this.panel2.Controls.Add(this.textBoxLogSearch);
         this.panel2.Controls.Add(this.statusStrip1);
         this.panel2.Controls.Add(this.listViewLog);
         this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panel2.Location = new System.Drawing.Point(0, 282);
         this.panel2.Name = "panel2";
         this.panel2.Size = new System.Drawing.Size(914, 274);
         this.panel2.TabIndex = 2;
         // 
         // textBoxLogSearch
         // 
         this.textBoxLogSearch.Dock = System.Windows.Forms.DockStyle.Top;
         this.textBoxLogSearch.ForeColor = System.Drawing.SystemColors.WindowFrame;
         this.textBoxLogSearch.Location = new System.Drawing.Point(0, 0);
         this.textBoxLogSearch.Name = "textBoxLogSearch";
         this.textBoxLogSearch.Size = new System.Drawing.Size(914, 20);
         this.textBoxLogSearch.TabIndex = 8;
         this.textBoxLogSearch.Enter += new System.EventHandler(this.textBoxLogSearch_Enter);
         this.textBoxLogSearch.Leave += new System.EventHandler(this.textBoxLogSearch_Leave);
         // 
         // statusStrip1
         // 
         this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelVersion,
            this.toolStripStatusLabelBuildDate});
         this.statusStrip1.Location = new System.Drawing.Point(0, 252);
         this.statusStrip1.Name = "statusStrip1";
         this.statusStrip1.Size = new System.Drawing.Size(914, 22);
         this.statusStrip1.TabIndex = 7;
         this.statusStrip1.Text = "statusStrip1";
         // 
         // toolStripStatusLabelVersion
         // 
         this.toolStripStatusLabelVersion.Name = "toolStripStatusLabelVersion";
         this.toolStripStatusLabelVersion.Size = new System.Drawing.Size(72, 17);
         this.toolStripStatusLabelVersion.Text = "File Version: ";
         this.toolStripStatusLabelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // toolStripStatusLabelBuildDate
         // 
         this.toolStripStatusLabelBuildDate.Name = "toolStripStatusLabelBuildDate";
         this.toolStripStatusLabelBuildDate.Size = new System.Drawing.Size(67, 17);
         this.toolStripStatusLabelBuildDate.Text = "Build Date: ";
         // 
         // listViewLog
         // 
         this.listViewLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         this.listViewLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnDate,
            this.columnTime,
            this.columnMessage});
         this.listViewLog.FullRowSelect = true;
         this.listViewLog.GridLines = true;
         this.listViewLog.Location = new System.Drawing.Point(0, 18);
         this.listViewLog.MultiSelect = false;
         this.listViewLog.Name = "listViewLog";
         this.listViewLog.Size = new System.Drawing.Size(914, 256);
         this.listViewLog.TabIndex = 9;
         this.listViewLog.UseCompatibleStateImageBehavior = false;
         this.listViewLog.View = System.Windows.Forms.View.Details;
         this.listViewLog.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewLog_MouseDoubleClick);
         // 
         // columnDate
         // 
         this.columnDate.Text = "Date";
         // 
         // columnTime
         // 
         this.columnTime.Text = "Time";
         this.columnTime.Width = 79;
         // 
         // columnMessage
         // 
         this.columnMessage.Text = "Message";
         this.columnMessage.Width = 599;
         // 
         // timer1
         // 
         this.timer1.Enabled = true;
         this.timer1.Interval = 5000;
         this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
         // 
         // frmConsole
         // 
         this.AcceptButton = this.buttonShowAll;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(914, 556);
         this.Controls.Add(this.panel2);
         this.Controls.Add(this.panel1);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MinimumSize = new System.Drawing.Size(930, 595);
         this.Name = "frmConsole";
         this.Text = "WELTADOR Business Reporter Execution Server Console";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConsole_FormClosing);
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         this.groupBoxCloudAccess.ResumeLayout(false);
         this.groupBoxCloudAccess.PerformLayout();
         this.panelInfo.ResumeLayout(false);
         this.groupBoxEventLog.ResumeLayout(false);
         this.groupBoxEventLog.PerformLayout();
         this.groupBoxService.ResumeLayout(false);
         this.groupBoxService.PerformLayout();
         this.panel2.ResumeLayout(false);
         this.panel2.PerformLayout();
         this.statusStrip1.ResumeLayout(false);
         this.statusStrip1.PerformLayout();
         this.ResumeLayout(false);
      }

      #endregion

      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.CheckBox checkBoxClearBeforeStart;
      private System.Windows.Forms.Button buttonStop;
      private System.Windows.Forms.Button buttonStart;
      private System.Windows.Forms.Label labelServiceStatus;
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.ListView listViewLog;
      private System.Windows.Forms.Button buttonClearLog;
      private System.Windows.Forms.Button buttonRefreshLog;
      private System.Windows.Forms.CheckBox checkBoxAutoRefresh;
      private System.Windows.Forms.ColumnHeader columnDate;
      private System.Windows.Forms.ColumnHeader columnTime;
      private System.Windows.Forms.ColumnHeader columnMessage;
      private System.Windows.Forms.Timer timer1;
      private System.Windows.Forms.Button buttonShowAll;
      private System.Windows.Forms.GroupBox groupBoxService;
      private System.Windows.Forms.GroupBox groupBoxCloudAccess;
      private System.Windows.Forms.TextBox textBoxAuthorityUri;
      private System.Windows.Forms.Label labelAuthorityUri;
      private System.Windows.Forms.Button buttonGrantCloudAccess;
      private System.Windows.Forms.TextBox textBoxClientId;
      private System.Windows.Forms.Label labelClientId;
      private System.Windows.Forms.TextBox textBoxCloudMessages;
      private System.Windows.Forms.Button buttonTestCloud;
      private System.Windows.Forms.Button buttonSignOut;
      private System.Windows.Forms.Label labelAdditionalFolder;
      private System.Windows.Forms.TextBox textBoxAdditionalFolderPath;
      private System.Windows.Forms.Label lblCloudAccessStatus;
      private System.Windows.Forms.LinkLabel linkLblCloudAccessOptions;
      private System.Windows.Forms.GroupBox groupBoxEventLog;
      private System.Windows.Forms.Label labelUser;
      private System.Windows.Forms.Label labelEnvironment;
      private System.Windows.Forms.StatusStrip statusStrip1;
      private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVersion;
      private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelBuildDate;
      private System.Windows.Forms.Label labelServiceStatusValue;
      private System.Windows.Forms.Label labelInfo;
      private System.Windows.Forms.Panel panelInfo;
      private System.Windows.Forms.Button buttonDeleteFilesFromFolder;
      private System.Windows.Forms.TextBox textBoxLogSearch;
   }
}
