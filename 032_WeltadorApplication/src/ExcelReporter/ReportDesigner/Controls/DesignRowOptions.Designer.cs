namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    partial class DesignRowOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkBoxSkipGroupBy;
        private System.Windows.Forms.Label labelCellStyle;
        private System.Windows.Forms.ComboBox comboBoxCellStyle;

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
            this.checkBoxSkipGroupBy = new System.Windows.Forms.CheckBox();
            this.labelCellStyle = new System.Windows.Forms.Label();
            this.comboBoxCellStyle = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // checkBoxSkipGroupBy
            // 
            this.checkBoxSkipGroupBy.AutoSize = true;
            this.checkBoxSkipGroupBy.Location = new System.Drawing.Point(8, 10);
            this.checkBoxSkipGroupBy.Name = "checkBoxSkipGroupBy";
            this.checkBoxSkipGroupBy.Size = new System.Drawing.Size(240, 17);
            this.checkBoxSkipGroupBy.TabIndex = 0;
            this.checkBoxSkipGroupBy.Text = "Skip group by (show each transaction)";
            this.checkBoxSkipGroupBy.UseVisualStyleBackColor = true;
            this.checkBoxSkipGroupBy.CheckedChanged += new System.EventHandler(this.checkBoxSkipGroupBy_CheckedChanged);
            // 
            // labelCellStyle
            // 
            this.labelCellStyle.AutoSize = true;
            this.labelCellStyle.Location = new System.Drawing.Point(8, 40);
            this.labelCellStyle.Name = "labelCellStyle";
            this.labelCellStyle.Size = new System.Drawing.Size(120, 13);
            this.labelCellStyle.TabIndex = 1;
            this.labelCellStyle.Text = "Transaction cell style:";
            // 
            // comboBoxCellStyle
            // 
            this.comboBoxCellStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCellStyle.FormattingEnabled = true;
            this.comboBoxCellStyle.Location = new System.Drawing.Point(8, 58);
            this.comboBoxCellStyle.Name = "comboBoxCellStyle";
            this.comboBoxCellStyle.Size = new System.Drawing.Size(420, 21);
            this.comboBoxCellStyle.TabIndex = 2;
            // 
            // DesignRowOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxCellStyle);
            this.Controls.Add(this.labelCellStyle);
            this.Controls.Add(this.checkBoxSkipGroupBy);
            this.Name = "DesignRowOptions";
            this.Size = new System.Drawing.Size(440, 269);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
