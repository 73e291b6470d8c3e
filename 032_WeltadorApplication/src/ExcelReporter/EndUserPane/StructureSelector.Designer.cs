namespace Weltador.Application.ExcelReporter.EndUserPane
{
    partial class StructureSelector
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StructureSelector));
            this.structureTreeView = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelSelectedNode = new System.Windows.Forms.Label();
            this.labelSelectedLevel = new System.Windows.Forms.Label();
            this.checkBoxNodeSelection = new System.Windows.Forms.CheckBox();
            this.checkBoxShowAll = new System.Windows.Forms.CheckBox();
            this.labelLevelSelection = new System.Windows.Forms.Label();
            this.comboBoxLevels = new System.Windows.Forms.ComboBox();
            this.headerToolStrip1 = new Weltador.Application.ExcelReporter.CommonControls.HeaderToolStrip(this.components);
            this.toolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.headerToolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // structureTreeView
            // 
            resources.ApplyResources(this.structureTreeView, "structureTreeView");
            this.structureTreeView.Name = "structureTreeView";
            this.structureTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.structureTreeView_AfterSelect);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelSelectedNode
            // 
            resources.ApplyResources(this.labelSelectedNode, "labelSelectedNode");
            this.labelSelectedNode.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelSelectedNode.Name = "labelSelectedNode";
            // 
            // labelSelectedLevel
            // 
            resources.ApplyResources(this.labelSelectedLevel, "labelSelectedLevel");
            this.labelSelectedLevel.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelSelectedLevel.Name = "labelSelectedLevel";
            // 
            // checkBoxNodeSelection
            // 
            resources.ApplyResources(this.checkBoxNodeSelection, "checkBoxNodeSelection");
            this.checkBoxNodeSelection.Checked = true;
            this.checkBoxNodeSelection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxNodeSelection.Name = "checkBoxNodeSelection";
            this.checkBoxNodeSelection.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowAll
            // 
            resources.ApplyResources(this.checkBoxShowAll, "checkBoxShowAll");
            this.checkBoxShowAll.Checked = true;
            this.checkBoxShowAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowAll.Name = "checkBoxShowAll";
            this.checkBoxShowAll.UseVisualStyleBackColor = true;
            this.checkBoxShowAll.CheckedChanged += new System.EventHandler(this.checkBoxShowAll_CheckedChanged);
            // 
            // labelLevelSelection
            // 
            resources.ApplyResources(this.labelLevelSelection, "labelLevelSelection");
            this.labelLevelSelection.Name = "labelLevelSelection";
            // 
            // comboBoxLevels
            // 
            resources.ApplyResources(this.comboBoxLevels, "comboBoxLevels");
            this.comboBoxLevels.FormattingEnabled = true;
            this.comboBoxLevels.Name = "comboBoxLevels";
            // 
            // headerToolStrip1
            // 
            this.headerToolStrip1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.headerToolStrip1, "headerToolStrip1");
            this.headerToolStrip1.ForeColor = System.Drawing.Color.Black;
            this.headerToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.headerToolStrip1.HeaderStyle = Weltador.Application.ExcelReporter.CommonControls.HeaderStyle.Small;
            this.headerToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel});
            this.headerToolStrip1.Name = "headerToolStrip1";
            // 
            // toolStripLabel
            // 
            resources.ApplyResources(this.toolStripLabel, "toolStripLabel");
            this.toolStripLabel.Name = "toolStripLabel";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.labelSelectedLevel);
            this.panel1.Controls.Add(this.comboBoxLevels);
            this.panel1.Controls.Add(this.labelSelectedNode);
            this.panel1.Controls.Add(this.labelLevelSelection);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.checkBoxShowAll);
            this.panel1.Controls.Add(this.checkBoxNodeSelection);
            this.panel1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.structureTreeView);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // StructureSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.headerToolStrip1);
            this.Controls.Add(this.panel1);
            this.Name = "StructureSelector";
            this.headerToolStrip1.ResumeLayout(false);
            this.headerToolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Weltador.Application.ExcelReporter.CommonControls.HeaderToolStrip headerToolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel;
        private System.Windows.Forms.TreeView structureTreeView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelSelectedNode;
        private System.Windows.Forms.Label labelSelectedLevel;
        private System.Windows.Forms.CheckBox checkBoxNodeSelection;
        private System.Windows.Forms.CheckBox checkBoxShowAll;
        private System.Windows.Forms.Label labelLevelSelection;
        private System.Windows.Forms.ComboBox comboBoxLevels;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
    }
}
