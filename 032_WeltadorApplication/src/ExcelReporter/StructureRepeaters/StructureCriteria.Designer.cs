namespace Weltador.Application.ExcelReporter.StructureRepeaters
{
    partial class StructureCriteria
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxFilter = new System.Windows.Forms.GroupBox();
            this.radioButtonExclude = new System.Windows.Forms.RadioButton();
            this.radioButtonInclude = new System.Windows.Forms.RadioButton();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.checkedListBoxNodes = new System.Windows.Forms.CheckedListBox();
            this.groupBoxFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFilter
            // 
            this.groupBoxFilter.Controls.Add(this.radioButtonExclude);
            this.groupBoxFilter.Controls.Add(this.radioButtonInclude);
            this.groupBoxFilter.Controls.Add(this.radioButtonAll);
            this.groupBoxFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFilter.Name = "groupBoxFilter";
            this.groupBoxFilter.Size = new System.Drawing.Size(200, 90);
            this.groupBoxFilter.Text = "Nodes";
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.Location = new System.Drawing.Point(10, 18);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(180, 20);
            this.radioButtonAll.Text = "All nodes";
            this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButtonAll_CheckedChanged);
            // 
            // radioButtonInclude
            // 
            this.radioButtonInclude.Location = new System.Drawing.Point(10, 40);
            this.radioButtonInclude.Name = "radioButtonInclude";
            this.radioButtonInclude.Size = new System.Drawing.Size(180, 20);
            this.radioButtonInclude.Text = "Include checked nodes";
            // 
            // radioButtonExclude
            // 
            this.radioButtonExclude.Location = new System.Drawing.Point(10, 62);
            this.radioButtonExclude.Name = "radioButtonExclude";
            this.radioButtonExclude.Size = new System.Drawing.Size(180, 20);
            this.radioButtonExclude.Text = "Exclude checked nodes";
            // 
            // checkedListBoxNodes
            // 
            this.checkedListBoxNodes.CheckOnClick = true;
            this.checkedListBoxNodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxNodes.Name = "checkedListBoxNodes";
            // 
            // StructureCriteria
            // 
            this.Controls.Add(this.checkedListBoxNodes);
            this.Controls.Add(this.groupBoxFilter);
            this.Name = "StructureCriteria";
            this.Size = new System.Drawing.Size(200, 300);
            this.groupBoxFilter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxFilter;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.RadioButton radioButtonInclude;
        private System.Windows.Forms.RadioButton radioButtonExclude;
        private System.Windows.Forms.CheckedListBox checkedListBoxNodes;
    }
}
