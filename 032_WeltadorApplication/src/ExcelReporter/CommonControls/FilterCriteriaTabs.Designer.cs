namespace Weltador.Application.ExcelReporter.CommonControls
{
    partial class FilterCriteriaTabs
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
            this.tabControlCriteria = new System.Windows.Forms.TabControl();
            this.tabPageCriteria = new System.Windows.Forms.TabPage();
            this.dataGridViewCriteria = new Weltador.Application.ExcelReporter.CommonControls.CustomDataGridView();
            this.columnField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnCondition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnLov = new System.Windows.Forms.DataGridViewButtonColumn();
            this.toolStripCriteria = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.textBoxAdvanced = new System.Windows.Forms.TextBox();
            this.checkBoxAdvanced = new System.Windows.Forms.CheckBox();
            this.labelCombined = new System.Windows.Forms.Label();
            this.textBoxCombined = new System.Windows.Forms.TextBox();
            this.tabControlCriteria.SuspendLayout();
            this.tabPageCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCriteria)).BeginInit();
            this.toolStripCriteria.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlCriteria
            // 
            this.tabControlCriteria.Controls.Add(this.tabPageCriteria);
            this.tabControlCriteria.Controls.Add(this.tabPageAdvanced);
            this.tabControlCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlCriteria.Name = "tabControlCriteria";
            this.tabControlCriteria.SelectedIndex = 0;
            this.tabControlCriteria.TabIndex = 0;
            this.tabControlCriteria.SelectedIndexChanged += new System.EventHandler(this.tabControlCriteria_SelectedIndexChanged);
            // 
            // tabPageCriteria
            // 
            this.tabPageCriteria.Controls.Add(this.dataGridViewCriteria);
            this.tabPageCriteria.Controls.Add(this.toolStripCriteria);
            this.tabPageCriteria.Name = "tabPageCriteria";
            this.tabPageCriteria.Text = "Criteria";
            this.tabPageCriteria.UseVisualStyleBackColor = true;
            // 
            // dataGridViewCriteria
            // 
            this.dataGridViewCriteria.AllowUserToAddRows = true;
            this.dataGridViewCriteria.AllowUserToDeleteRows = true;
            this.dataGridViewCriteria.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewCriteria.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnField,
            this.columnCondition,
            this.columnLov});
            this.dataGridViewCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCriteria.Name = "dataGridViewCriteria";
            this.dataGridViewCriteria.TabIndex = 1;
            this.dataGridViewCriteria.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCriteria_CellContentClick);
            this.dataGridViewCriteria.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCriteria_CellValueChanged);
            this.dataGridViewCriteria.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridViewCriteria_UserDeletedRow);
            // 
            // columnField
            // 
            this.columnField.FillWeight = 45F;
            this.columnField.HeaderText = "Field";
            this.columnField.Name = "columnField";
            // 
            // columnCondition
            // 
            this.columnCondition.FillWeight = 45F;
            this.columnCondition.HeaderText = "Criteria";
            this.columnCondition.Name = "columnCondition";
            // 
            // columnLov
            // 
            this.columnLov.FillWeight = 10F;
            this.columnLov.HeaderText = "";
            this.columnLov.Name = "columnLov";
            this.columnLov.Text = "...";
            this.columnLov.UseColumnTextForButtonValue = true;
            // 
            // toolStripCriteria
            // 
            this.toolStripCriteria.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripCriteria.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonDelete});
            this.toolStripCriteria.Name = "toolStripCriteria";
            this.toolStripCriteria.TabIndex = 0;
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonDelete.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.DeleteFilterCriteria16x16;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.Controls.Add(this.textBoxAdvanced);
            this.tabPageAdvanced.Controls.Add(this.checkBoxAdvanced);
            this.tabPageAdvanced.Controls.Add(this.textBoxCombined);
            this.tabPageAdvanced.Controls.Add(this.labelCombined);
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.Text = "Advanced";
            this.tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // textBoxAdvanced
            // 
            this.textBoxAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxAdvanced.Multiline = true;
            this.textBoxAdvanced.Name = "textBoxAdvanced";
            this.textBoxAdvanced.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxAdvanced.TabIndex = 1;
            this.textBoxAdvanced.TextChanged += new System.EventHandler(this.textBoxAdvanced_TextChanged);
            // 
            // checkBoxAdvanced
            // 
            this.checkBoxAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxAdvanced.Height = 22;
            this.checkBoxAdvanced.Name = "checkBoxAdvanced";
            this.checkBoxAdvanced.TabIndex = 0;
            this.checkBoxAdvanced.Text = "Use advanced criteria";
            this.checkBoxAdvanced.UseVisualStyleBackColor = true;
            this.checkBoxAdvanced.CheckedChanged += new System.EventHandler(this.checkBoxAdvanced_CheckedChanged);
            // 
            // labelCombined
            // 
            this.labelCombined.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelCombined.Height = 18;
            this.labelCombined.Name = "labelCombined";
            this.labelCombined.Text = "Criteria in effect:";
            // 
            // textBoxCombined
            // 
            this.textBoxCombined.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxCombined.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxCombined.Height = 70;
            this.textBoxCombined.Multiline = true;
            this.textBoxCombined.Name = "textBoxCombined";
            this.textBoxCombined.ReadOnly = true;
            this.textBoxCombined.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxCombined.TabIndex = 2;
            this.textBoxCombined.TabStop = false;
            // 
            // FilterCriteriaTabs
            // 
            this.Controls.Add(this.tabControlCriteria);
            this.Name = "FilterCriteriaTabs";
            this.Size = new System.Drawing.Size(300, 260);
            this.tabControlCriteria.ResumeLayout(false);
            this.tabPageCriteria.ResumeLayout(false);
            this.tabPageCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCriteria)).EndInit();
            this.toolStripCriteria.ResumeLayout(false);
            this.toolStripCriteria.PerformLayout();
            this.tabPageAdvanced.ResumeLayout(false);
            this.tabPageAdvanced.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControlCriteria;
        private System.Windows.Forms.TabPage tabPageCriteria;
        private Weltador.Application.ExcelReporter.CommonControls.CustomDataGridView dataGridViewCriteria;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnField;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnCondition;
        private System.Windows.Forms.DataGridViewButtonColumn columnLov;
        private System.Windows.Forms.ToolStrip toolStripCriteria;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.TabPage tabPageAdvanced;
        private System.Windows.Forms.TextBox textBoxAdvanced;
        private System.Windows.Forms.CheckBox checkBoxAdvanced;
        private System.Windows.Forms.Label labelCombined;
        private System.Windows.Forms.TextBox textBoxCombined;
    }
}
