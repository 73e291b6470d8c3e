namespace Weltador.Application.ExcelReporter.CommonControls
{
    partial class ParameterTree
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
            this.treeViewParameters = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // treeViewParameters
            // 
            this.treeViewParameters.BackColor = System.Drawing.SystemColors.Info;
            this.treeViewParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewParameters.HideSelection = false;
            this.treeViewParameters.ImageList = this.imageList;
            this.treeViewParameters.Name = "treeViewParameters";
            this.treeViewParameters.TabIndex = 0;
            this.treeViewParameters.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewParameters_AfterSelect);
            // 
            // ParameterTree
            // 
            this.Controls.Add(this.treeViewParameters);
            this.Name = "ParameterTree";
            this.Size = new System.Drawing.Size(260, 200);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeView treeViewParameters;
        private System.Windows.Forms.ImageList imageList;
    }
}
