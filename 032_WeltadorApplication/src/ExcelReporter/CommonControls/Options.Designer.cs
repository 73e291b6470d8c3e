namespace Weltador.Application.ExcelReporter.CommonControls
{
    partial class Options
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelSections = new System.Windows.Forms.Panel();
            this.buttonApply = new System.Windows.Forms.Button();
            this.titleButtonConsole = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.debugConsole = new Weltador.Application.ExcelReporter.CommonControls.DebugConsole();
            this.titleButtonSavePublish = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.savePublishOptions = new Weltador.Application.ExcelReporter.SavePublishOptions();
            this.titleButtonHighlight = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.panelHighlight = new System.Windows.Forms.Panel();
            this.buttonHighlight = new System.Windows.Forms.Button();
            this.titleButtonWriteback = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.writebackOptions = new Weltador.Application.ExcelReporter.BAWritebackOptions();
            this.titleButtonDebug = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.debugOptions = new Weltador.Application.ExcelReporter.BADebugOptions();
            this.titleButtonSettings = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.panelSettings = new System.Windows.Forms.Panel();
            this.buttonRefreshSettings = new System.Windows.Forms.Button();
            this.titleButtonGlobalParameters = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.panelGlobalParameters = new System.Windows.Forms.Panel();
            this.buttonRefreshGlobal = new System.Windows.Forms.Button();
            this.panelSections.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSections
            // 
            this.panelSections.AutoScroll = true;
            this.panelSections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSections.Name = "panelSections";
            this.panelSections.Controls.Add(this.panelGlobalParameters);
            this.panelSections.Controls.Add(this.titleButtonGlobalParameters);
            this.panelSections.Controls.Add(this.panelSettings);
            this.panelSections.Controls.Add(this.titleButtonSettings);
            this.panelSections.Controls.Add(this.debugOptions);
            this.panelSections.Controls.Add(this.titleButtonDebug);
            this.panelSections.Controls.Add(this.writebackOptions);
            this.panelSections.Controls.Add(this.titleButtonWriteback);
            this.panelSections.Controls.Add(this.panelHighlight);
            this.panelSections.Controls.Add(this.titleButtonHighlight);
            this.panelSections.Controls.Add(this.savePublishOptions);
            this.panelSections.Controls.Add(this.titleButtonSavePublish);
            this.panelSections.Controls.Add(this.debugConsole);
            this.panelSections.Controls.Add(this.titleButtonConsole);
            // 
            // titleButtonConsole
            // 
            this.titleButtonConsole.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleButtonConsole.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.titleButtonConsole.Height = 23;
            this.titleButtonConsole.Name = "titleButtonConsole";
            this.titleButtonConsole.Text = "Debug Console";
            this.titleButtonConsole.UseVisualStyleBackColor = false;
            // 
            // debugConsole
            // 
            this.debugConsole.Dock = System.Windows.Forms.DockStyle.Top;
            this.debugConsole.Height = 220;
            this.debugConsole.Name = "debugConsole";
            // 
            // titleButtonSavePublish
            // 
            this.titleButtonSavePublish.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleButtonSavePublish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.titleButtonSavePublish.Height = 23;
            this.titleButtonSavePublish.Name = "titleButtonSavePublish";
            this.titleButtonSavePublish.Text = "Save and Publish";
            this.titleButtonSavePublish.UseVisualStyleBackColor = false;
            // 
            // savePublishOptions
            // 
            this.savePublishOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.savePublishOptions.Height = 150;
            this.savePublishOptions.Name = "savePublishOptions";
            // 
            // titleButtonHighlight
            // 
            this.titleButtonHighlight.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleButtonHighlight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.titleButtonHighlight.Height = 23;
            this.titleButtonHighlight.Name = "titleButtonHighlight";
            this.titleButtonHighlight.Text = "Highlight Colors";
            this.titleButtonHighlight.UseVisualStyleBackColor = false;
            // 
            // panelHighlight
            // 
            this.panelHighlight.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHighlight.Height = 34;
            this.panelHighlight.Name = "panelHighlight";
            this.panelHighlight.Controls.Add(this.buttonHighlight);
            // 
            // buttonHighlight
            // 
            this.buttonHighlight.AutoSize = true;
            this.buttonHighlight.Location = new System.Drawing.Point(6, 5);
            this.buttonHighlight.Name = "buttonHighlight";
            this.buttonHighlight.Text = "Colors...";
            this.buttonHighlight.UseVisualStyleBackColor = true;
            this.buttonHighlight.Click += new System.EventHandler(this.buttonHighlight_Click);
            // 
            // titleButtonWriteback
            // 
            this.titleButtonWriteback.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleButtonWriteback.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.titleButtonWriteback.Height = 23;
            this.titleButtonWriteback.Name = "titleButtonWriteback";
            this.titleButtonWriteback.Text = "Writeback";
            this.titleButtonWriteback.UseVisualStyleBackColor = false;
            // 
            // writebackOptions
            // 
            this.writebackOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.writebackOptions.Height = 260;
            this.writebackOptions.Name = "writebackOptions";
            // 
            // titleButtonDebug
            // 
            this.titleButtonDebug.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleButtonDebug.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.titleButtonDebug.Height = 23;
            this.titleButtonDebug.Name = "titleButtonDebug";
            this.titleButtonDebug.Text = "Debug";
            this.titleButtonDebug.UseVisualStyleBackColor = false;
            // 
            // debugOptions
            // 
            this.debugOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.debugOptions.Height = 150;
            this.debugOptions.Name = "debugOptions";
            // 
            // titleButtonSettings
            // 
            this.titleButtonSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleButtonSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.titleButtonSettings.Height = 23;
            this.titleButtonSettings.Name = "titleButtonSettings";
            this.titleButtonSettings.Text = "Settings";
            this.titleButtonSettings.UseVisualStyleBackColor = false;
            // 
            // panelSettings
            // 
            this.panelSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSettings.Height = 34;
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Controls.Add(this.buttonRefreshSettings);
            // 
            // buttonRefreshSettings
            // 
            this.buttonRefreshSettings.AutoSize = true;
            this.buttonRefreshSettings.Location = new System.Drawing.Point(6, 5);
            this.buttonRefreshSettings.Name = "buttonRefreshSettings";
            this.buttonRefreshSettings.Text = "Refresh Settings";
            this.buttonRefreshSettings.UseVisualStyleBackColor = true;
            this.buttonRefreshSettings.Click += new System.EventHandler(this.buttonRefreshSettings_Click);
            // 
            // titleButtonGlobalParameters
            // 
            this.titleButtonGlobalParameters.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleButtonGlobalParameters.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.titleButtonGlobalParameters.Height = 23;
            this.titleButtonGlobalParameters.Name = "titleButtonGlobalParameters";
            this.titleButtonGlobalParameters.Text = "Global Parameters";
            this.titleButtonGlobalParameters.UseVisualStyleBackColor = false;
            // 
            // panelGlobalParameters
            // 
            this.panelGlobalParameters.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGlobalParameters.Height = 34;
            this.panelGlobalParameters.Name = "panelGlobalParameters";
            this.panelGlobalParameters.Controls.Add(this.buttonRefreshGlobal);
            // 
            // buttonRefreshGlobal
            // 
            this.buttonRefreshGlobal.AutoSize = true;
            this.buttonRefreshGlobal.Location = new System.Drawing.Point(6, 5);
            this.buttonRefreshGlobal.Name = "buttonRefreshGlobal";
            this.buttonRefreshGlobal.Text = "Refresh Global Parameters";
            this.buttonRefreshGlobal.UseVisualStyleBackColor = true;
            this.buttonRefreshGlobal.Click += new System.EventHandler(this.buttonRefreshGlobal_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonApply.Height = 26;
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // Options
            // 
            this.Controls.Add(this.panelSections);
            this.Controls.Add(this.buttonApply);
            this.Name = "Options";
            this.Size = new System.Drawing.Size(300, 400);
            this.panelSections.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelSections;
        private System.Windows.Forms.Button buttonApply;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton titleButtonConsole;
        private Weltador.Application.ExcelReporter.CommonControls.DebugConsole debugConsole;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton titleButtonSavePublish;
        private Weltador.Application.ExcelReporter.SavePublishOptions savePublishOptions;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton titleButtonHighlight;
        private System.Windows.Forms.Panel panelHighlight;
        private System.Windows.Forms.Button buttonHighlight;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton titleButtonWriteback;
        private Weltador.Application.ExcelReporter.BAWritebackOptions writebackOptions;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton titleButtonDebug;
        private Weltador.Application.ExcelReporter.BADebugOptions debugOptions;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton titleButtonSettings;
        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.Button buttonRefreshSettings;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton titleButtonGlobalParameters;
        private System.Windows.Forms.Panel panelGlobalParameters;
        private System.Windows.Forms.Button buttonRefreshGlobal;
    }
}
