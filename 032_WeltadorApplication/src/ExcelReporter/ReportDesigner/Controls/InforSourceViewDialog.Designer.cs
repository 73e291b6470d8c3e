namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    partial class InforSourceViewDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Instance Variable declaration
        private Weltador.Application.ExcelReporter.CommonControls.SelectionViewDisplayFields selectionViewDisplayFields1;
        private System.Windows.Forms.Panel panelTitle;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton buttonUndock;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton titleButtonInformationSources;
        #endregion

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InforSourceViewDialog));
            this.panelTitle = new System.Windows.Forms.Panel();
            this.titleButtonInformationSources = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.buttonUndock = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.selectionViewDisplayFields1 = new Weltador.Application.ExcelReporter.CommonControls.SelectionViewDisplayFields();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.SlateBlue;
            this.panelTitle.Controls.Add(this.titleButtonInformationSources);
            this.panelTitle.Controls.Add(this.buttonUndock);
            resources.ApplyResources(this.panelTitle, "panelTitle");
            this.panelTitle.Name = "panelTitle";
            // 
            // titleButtonInformationSources
            // 
            resources.ApplyResources(this.titleButtonInformationSources, "titleButtonInformationSources");
            this.titleButtonInformationSources.Name = "titleButtonInformationSources";
            this.titleButtonInformationSources.UseVisualStyleBackColor = false;
            // 
            // buttonUndock
            // 
            resources.ApplyResources(this.buttonUndock, "buttonUndock");
            this.buttonUndock.FlatAppearance.BorderSize = 0;
            this.buttonUndock.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.undock;
            this.buttonUndock.Name = "buttonUndock";
            this.buttonUndock.UseVisualStyleBackColor = true;
            this.buttonUndock.Click += new System.EventHandler(this.buttonUndock_Click);
            // 
            // selectionViewDisplayFields1
            // 
            resources.ApplyResources(this.selectionViewDisplayFields1, "selectionViewDisplayFields1");
            this.selectionViewDisplayFields1.Name = "selectionViewDisplayFields1";
            // 
            // InforSourceViewDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.selectionViewDisplayFields1);
            this.Controls.Add(this.panelTitle);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InforSourceViewDialog";
            this.panelTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
