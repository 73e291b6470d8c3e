namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    partial class SaveReportDialog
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveReportDialog));
            this.panelReportTree = new System.Windows.Forms.Panel();
            this.reportFolderStructure1 = new ReportFolderStructure();
            this.panelLocation = new System.Windows.Forms.Panel();
            this.textBoxLocation = new System.Windows.Forms.TextBox();
            this.labelLocation = new System.Windows.Forms.Label();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxReportName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxReportDefinitionId = new System.Windows.Forms.TextBox();
            this.panelButton = new System.Windows.Forms.Panel();
            this.textBoxRevComment = new System.Windows.Forms.TextBox();
            this.labelRevComment = new System.Windows.Forms.Label();
            this.checkBoxPublish = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.panelReportTree.SuspendLayout();
            this.panelLocation.SuspendLayout();
            this.panelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelReportTree
            // 
            this.panelReportTree.Controls.Add(this.reportFolderStructure1);
            this.panelReportTree.Controls.Add(this.panelLocation);
            resources.ApplyResources(this.panelReportTree, "panelReportTree");
            this.panelReportTree.Name = "panelReportTree";
            // 
            // reportFolderStructure1
            // 
            resources.ApplyResources(this.reportFolderStructure1, "reportFolderStructure1");
            this.reportFolderStructure1.Name = "reportFolderStructure1";
            // 
            // panelLocation
            // 
            this.panelLocation.BackColor = System.Drawing.SystemColors.Control;
            this.panelLocation.Controls.Add(this.textBoxLocation);
            this.panelLocation.Controls.Add(this.labelLocation);
            resources.ApplyResources(this.panelLocation, "panelLocation");
            this.panelLocation.Name = "panelLocation";
            // 
            // textBoxLocation
            // 
            resources.ApplyResources(this.textBoxLocation, "textBoxLocation");
            this.textBoxLocation.Name = "textBoxLocation";
            // 
            // labelLocation
            // 
            resources.ApplyResources(this.labelLocation, "labelLocation");
            this.labelLocation.Name = "labelLocation";
            // 
            // textBoxVersion
            // 
            resources.ApplyResources(this.textBoxVersion, "textBoxVersion");
            this.textBoxVersion.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxVersion.Name = "textBoxVersion";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxReportName
            // 
            resources.ApplyResources(this.textBoxReportName, "textBoxReportName");
            this.textBoxReportName.Name = "textBoxReportName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxReportDefinitionId
            // 
            resources.ApplyResources(this.textBoxReportDefinitionId, "textBoxReportDefinitionId");
            this.textBoxReportDefinitionId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxReportDefinitionId.Name = "textBoxReportDefinitionId";
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.textBoxRevComment);
            this.panelButton.Controls.Add(this.labelRevComment);
            this.panelButton.Controls.Add(this.checkBoxPublish);
            this.panelButton.Controls.Add(this.textBoxReportName);
            this.panelButton.Controls.Add(this.label2);
            this.panelButton.Controls.Add(this.textBoxVersion);
            this.panelButton.Controls.Add(this.textBoxReportDefinitionId);
            this.panelButton.Controls.Add(this.buttonCancel);
            this.panelButton.Controls.Add(this.label3);
            this.panelButton.Controls.Add(this.buttonOk);
            this.panelButton.Controls.Add(this.label1);
            resources.ApplyResources(this.panelButton, "panelButton");
            this.panelButton.Name = "panelButton";
            // 
            // textBoxRevComment
            // 
            resources.ApplyResources(this.textBoxRevComment, "textBoxRevComment");
            this.textBoxRevComment.Name = "textBoxRevComment";
            // 
            // labelRevComment
            // 
            resources.ApplyResources(this.labelRevComment, "labelRevComment");
            this.labelRevComment.Name = "labelRevComment";
            // 
            // checkBoxPublish
            // 
            resources.ApplyResources(this.checkBoxPublish, "checkBoxPublish");
            this.checkBoxPublish.Name = "checkBoxPublish";
            this.checkBoxPublish.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // SaveReportDialog
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panelReportTree);
            this.Controls.Add(this.panelButton);
            this.Name = "SaveReportDialog";
            this.panelReportTree.ResumeLayout(false);
            this.panelLocation.ResumeLayout(false);
            this.panelLocation.PerformLayout();
            this.panelButton.ResumeLayout(false);
            this.panelButton.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelReportTree;
        private System.Windows.Forms.Panel panelButton;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.TextBox textBoxVersion;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxReportName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxReportDefinitionId;
        private System.Windows.Forms.TextBox textBoxLocation;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.Panel panelLocation;
        private ReportFolderStructure reportFolderStructure1;
        private System.Windows.Forms.CheckBox checkBoxPublish;
        private System.Windows.Forms.TextBox textBoxRevComment;
        private System.Windows.Forms.Label labelRevComment;
    }
}
